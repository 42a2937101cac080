#!/usr/bin/env python3
"""unit.py - STAND-IN for the data-recording unit ("ElsaLix" products) on the far end of the
serial line (a socat pty pair, see start.sh).

Stands in for the unit(s) the program talks to: the text menus it reads in DownloadControl
(ASLMenu*.cs, ASLProductInfo.cs, ZENDADORConfig.cs), the bus frames of the Downloads, Upgrades
and Multiple Unit cards (ASLCmdMsg.cs, ASLCmdData.cs, UnitInfo.cs, MultiUnitControl.cs,
BusGUI*.cs, TestTargetSetup.cs), the settings lock, XModem and ASLMTx2 downloads (via
transfers.py), GNSS output (via nmea.py) and the bootloader (via bootloader.py). Written from
those callers; every answer is worked out from the unit's state and the files it is given.

    python3 unit.py --tty FAR_END [options]        (start.sh makes the pty pair and runs this)

Options
  --tty PATH            far end of the pty pair (required)
  --product NAME|PID    product: a name of ZENDADORConfig.configNames or its id (default 23)
  --serial N[,N..]      serial number(s); one number: the units get N, N+1, ... (default 100)
  --version V           firmware version, e.g. v3.01 (default v3.01)
  --build-date D        build date of the VER reply (default 2021/05/27)
  --build-num S         build number of the VER reply (default: the version's digits)
  --flags S             feature letters (ZENDADORConfig), never empty (default D; P for 17/22)
  --units A[,A..]       bus addresses the stand-in plays, 1..10 (default 1)
  --multiunit           report MULTIUNIT in VER even when playing one unit
  --mode M              run mode at start: Menu, Record, Playback Menu, Playback
                        (default Playback Menu for media products, else Menu), or Bootloader:
                        the (first) unit is held in its bootloader until "#BLR" or a firmware
  --locked              settings lock on at start
  --unlock-press S      seconds after the Unlock User Options menu appears until the 'On' button
                        counts as pressed (default 1.0; negative: never)
  --image FILE[,FILE..] media image per unit (512-byte directory sector, then data sectors)
  --capacity SIZE       media card capacity, e.g. 1.9G, 512M or bytes (default 1.9G)
  --media-state S       ok | absent | badtype | badformat | fail (default ok)
  --xmodem FILE         file sent by XModem (default: the recorded channel 1 data of the image)
  --xmodem-bad-block N  XModem block N is first sent with a wrong CRC (a retry follows)
  --supported LIST      product ids a production programmer can test (default 16,18,23,27,24,26)
  --clock-offset S      seconds the units' clocks are off at start (default 0)
  --nmea FILE           positions file for nmea.NmeaSource: sentences once a second
  --firmware-out DIR    where bootloader.py stores received firmware
  --verbose             log to stderr

Text menu (a single unit, or the unit chosen by "#CON,a,MENU" when several are played)
  CAN, ESC  back to the main menu, silently (ESC in a yes/no menu means no); they and ' ' stop a
            playback stream. '?', ' ' and CR ask for the current menu; requests that arrive
            together give one print (printed once the line is quiet for 50 ms). TAB is ignored.
  Other keys are echoed with CR LF; an option key then does its work and prints the next menu.
  Main menu     title, media line(s), " !LOCKED! ..." when locked, <P> playback options,
                <C> X-Modem download (X-Modem aware units: ElsaLix up to V3, or --xmodem given;
                'C' is also what the program's XModem receiver sends), <L> unlock.
  "==== Playback Options ====" [X] hex, [T] time stamps, [H] session headers ('*' = on),
                <S> start playback (the channel 1 data of the image, hex text with X).
  "==== Are you sure? ====" <Y>/<N>, asked before unlock (L).
  "==== Unlock User Options ====" waits for the 'On' button; then the lock is off and the main
                menu is printed. ' ' reprints it, ESC/CAN cancel.
  In Record mode menu keys are ignored; '#' commands are always taken.

Bus frames "#CMD,addr[,args]*HH\r\n" (HH: upper-case hex of -(sum of the characters after '#')
& 0xFF; a line whose checksum fails is ignored). Only the addressed unit answers. Address 0 is
broadcast: settings apply to every unit with no reply; a query with address 0 is answered only
when one unit is played. Commands a unit does not have, or bad arguments, give
"#ERR,a,<code>,<CMD>,<text>" (and become its last error; codes 1 unknown command, 2 bad
argument, 3 settings locked, 4 media not available, 5 emergency stop, 10 test failed, -1 busy).
  #<CMD>,a,HDGS             #<CMD>,a,HDGS,<name[:units]>,...  (columns: HEADINGS below)
  #VER,a                    #VER,a,<product>,<version>,<build date>,<S/N>,<flags>,<build num>
                            [,MULTIUNIT]
  #DIR,a                    #DIR,a,<capacity>,<R|->,<sessions>,<ch1>,<ch2>,<used %>[,Y]
                            (or #DIR,a,No Media / Bad Card Type / Bad Card Format / Card Failure)
  #MOD,a[,<mode>]           #MOD,a,<Menu|Record|Playback Menu|Playback>; modes taken: RECORD,
                            PLAYBACK, PBMENU, PLAYBACK MENU, MENU (any case)
  #STG,a,LOCK               #STG,a,LOCK,<ON|OFF>
  #ERR,a / #ERR,a,CLEAR     #ERR,a,<code>,<command>,<text> / #ERR,a,CLEAR
  #ERA,a,ERASE|RECOVERY     #ERA,a,<kind>,OK (refused while locked or not in a menu mode)
  #RTC,a[,<fmt>,<dd-MMM-yyyy HH:mm:ss.fff>]   #RTC,a,0,<date and time>,<Y|N>;
                            "#RTC,0" alone latches every clock for the next polls (5 s)
  #TST,a[,<pid>[,<S/N>,<features>,"<options>"]] / #TST,a,FULL|RUNFN,<n>
                            #TST,a,<target>,<S/N>,<features>,"<options>","<supported>",<state>
                            (S/N empty until one is set)
  #RES,a #MEA,a #GLM,a[,MAX|MIN] #ADC,a #DIO,a #THP,a #COM,a[,RECORD|PLAYBACK|PBMENU|MULTIBUS]
  #REV,a                    #<CMD>,a,<values...> from the unit's state and clock
  #!!!,a                    #!!!,a,OK (test stopped, playback stopped, error 5)
  #CON,a,MENU               #CON,a,MENU, then unit a's main menu; its menu is now the one on
                            the line
  #BLR,a                    bootloader.run(link, unit) until the unit leaves the bootloader
  #MTX,a (after MTX2_START) transfers.mtx2_serve(link, image of unit a)
Media products (18-21,23,24,26,27) have DIR STG ERA; production programmers (17,22,25) have
TST RES MEA GLM; all have VER ERR ADC DIO THP COM RTC REV MOD !!!. Product 16 out of its
bootloader is menu-only: it takes #BLR and ignores every other '#' line.

Python 3 standard library only.
"""

import argparse
import math
import os
import signal
import sys
import termios
import time
import tty

sys.dont_write_bytecode = True     # no __pycache__ beside the stand-ins
HERE = os.path.dirname(os.path.abspath(__file__))
if HERE not in sys.path:
    sys.path.insert(0, HERE)

try:
    import transfers
except ImportError:                 # written by another helper; loaded again when first needed
    transfers = None

CAN, ESC, TAB, SYN, CR, LF = 0x18, 0x1B, 0x09, 0x16, 0x0D, 0x0A

# ZENDADORConfig.configNames, index = product id - 16
CONFIG_NAMES = ['ElsaLix', 'ElsaLixPrg', 'ElsaLix DCARD', 'ElsaLix DCARD Battery Tester',
                'ElsaLix2', 'ElsaLix2 DCARD', 'ElsaLixPrgPro', 'ElsaLixPro', 'ElsaLixPro DCARD',
                'ElsaLixPrg DCARD adapter', 'ElsaLix GPS RxSim', 'ElsaLixPro2']
PROGRAMMER_PIDS = (17, 22, 25)
MODES = ['Bootloader', 'Menu', 'Record', 'Playback Menu', 'Playback']   # ElsaLixRunMode
MOD_KEYWORDS = {'RECORD': 'Record', 'PLAYBACK': 'Playback', 'PBMENU': 'Playback Menu',
                'PLAYBACK MENU': 'Playback Menu', 'MENU': 'Menu'}
MONTHS = ['Jan', 'Feb', 'Mar', 'Apr', 'May', 'Jun', 'Jul', 'Aug', 'Sep', 'Oct', 'Nov', 'Dec']

# media states: DIR argument 2 (ASLMediaState short texts) and the menu line (SetFromText)
MEDIA_STATES = {
    'ok': (None, None),
    'absent': ('No Media', '(media not present)'),
    'badtype': ('Bad Card Type', '(card type not supported)'),
    'badformat': ('Bad Card Format', '(card format not supported)'),
    'fail': ('Card Failure', '(card failure)'),
}

ERR_UNKNOWN, ERR_ARG, ERR_LOCKED, ERR_MEDIA, ERR_STOP, ERR_TEST = 1, 2, 3, 4, 5, 10

# headings per command (ASLCmdHeadings "name:units")
HEADINGS = {
    'VER': ['Product', 'Version', 'Build Date', 'S/N', 'Flags:csv', 'Build Num'],
    'ERR': ['Error Code', 'Command', 'Error Message'],
    'TST': ['Target Product', 'Target S/N', 'Features', 'Production Test Options:csv',
            'Supported Products:csv', 'Test State'],
    'RES': ['Pass', 'Pwr', 'Prg', 'Menu', 'iMenu', 'RTC', 'RTSCTS', 'DIN', 'ADC', 'PDown',
            'BatBackup'],
    'MEA': ['PID:pid', 'SN', 'VER:ver', '3V3:mV', 'iMenu:mA', 'RTSL:mV', 'RTSH:mV', 'ADCRAW',
            'ADCCal:mV', 'timCal', 'rtcCal', 'ADCRAWP'],
    'GLM': ['3V3:mV', 'iMenu:mA', 'RTSL:mV', 'RTSH:mV', 'ADCRAW', 'ADCCal:mV', 'timCal',
            'rtcCal', 'ADCRAWP'],
    'DIR': ['Capacity:bytes', 'Method', 'Sessions', 'Ch1:bytes', 'Ch2:bytes', 'Used:%'],
    'ADC': ['Chan 1:mV', 'Chan 2:mV', 'Chan 3:mV', 'Chan 4:mV'],
    'DIO': ['D0', 'D1', 'D2', 'D3', 'D4', 'D5', 'D6', 'D7'],
    'THP': ['Device', 'Temperature:TempC', 'Humidity:%', 'Pressure:hPa'],
    'COM': ['Port Type', 'Ch1 Port', 'Ch1 Mode', 'Ch2 Port', 'Ch2 Mode'],
    'RTC': ['Format', 'Date and Time:datetime', 'Valid'],
    'REV': ['Board', 'Revision', 'MCU', 'RTC'],
    'MOD': ['Operating Mode'],
}
COMMON_CMDS = ('VER', 'ERR', 'ADC', 'DIO', 'THP', 'COM', 'RTC', 'REV', 'MOD', '!!!')
MEDIA_CMDS = ('DIR', 'STG', 'ERA')
PROGRAMMER_CMDS = ('TST', 'RES', 'MEA', 'GLM')

# limits (GLM MAX / MIN) and the middle of each measurement, in GLM column order
LIMITS_MAX = [3465, 30, 600, 3400, 4000, 2600, 110, 110, 4000]
LIMITS_MIN = [3135, 5, 0, 2800, 100, 2400, 90, 90, 100]
TESTS = HEADINGS['RES'][1:]             # the checks a production test runs
PLAYBACK_RATE = 11520                   # bytes/s of a playback (115200 baud)

VERBOSE = False


def log(*parts):
    if VERBOSE:
        sys.stderr.write('unit: ' + ' '.join(str(p) for p in parts) + '\n')
        sys.stderr.flush()


# ------------------------------------------------------------------------------- bus framing

def frame(body):
    """'#...' -> '#...*HH\\r\\n' (ASLCmdMsg.ToString)."""
    cs = (-sum(body[1:].encode('latin-1'))) & 0xFF
    return '%s*%02X\r\n' % (body, cs)


def checked_body(line):
    """The line without '*HH' when its checksum holds (ASLCmdMsg.ValidatedASLCMDLine)."""
    if len(line) < 9 or line[0] != '#' or line[-3] != '*':
        return None
    try:
        cs = int(line[-2:], 16)
    except ValueError:
        return None
    body = line[:-3]
    if (sum(body[1:].encode('latin-1')) + cs) & 0xFF:
        return None
    return body


def parse_args(body):
    """Comma split where '"' toggles quoting and is dropped (ASLCmdMsg.ParseArgs)."""
    args, buf, quoted = [], [], False
    for c in body:
        if c == '"':
            quoted = not quoted
        elif c == ',' and not quoted:
            args.append(''.join(buf))
            buf = []
        else:
            buf.append(c)
    args.append(''.join(buf))
    return args


def quoted(text):
    return '"%s"' % text if ',' in text else text


def parse_capacity(text):
    """Bytes of '1.9G', '512M', '1024K' or a plain number (GarviTec ALDirEntry.ParseCapacity)."""
    cap, scale = 0, 0
    for c in text:
        if c in ' \t,':
            continue
        if c == '.':
            scale = 1
        elif c.isdigit():
            cap = cap * 10 + int(c)
            if scale:
                scale *= 10
        else:
            mult = {'K': 1 << 10, 'M': 1 << 20, 'G': 1 << 30, 'T': 1 << 40}.get(c.upper())
            if mult is None:
                raise ValueError('bad capacity: %r' % text)
            cap *= mult
            break
    return cap // scale if scale else cap


def version_major(version):
    digits = ''
    for c in version.lstrip('vV '):
        if not c.isdigit():
            break
        digits += c
    return int(digits) if digits else 0


# ------------------------------------------------------------------------------------ media

def u16(b, o):
    return b[o] | b[o + 1] << 8


def u32(b, o):
    return u16(b, o) | u16(b, o + 2) << 16


def u40(b, o):
    return u32(b, o) | b[o + 4] << 32


def timestamp(t):
    """6-byte ALTimeStamp: u32 milliseconds since midnight (flags 0), u16 day since 2000-01-01."""
    days, secs = divmod(t - 946684800.0, 86400.0)
    return int(secs * 1000).to_bytes(4, 'little') + int(days).to_bytes(2, 'little')


class Media:
    """The unit's media card: an image file's directory entry (V5, GarviTec layout), or an empty
    card of --capacity when no image is given."""

    def __init__(self, path, capacity_text, state):
        self.capacity_text = capacity_text
        self.capacity = parse_capacity(capacity_text)
        self.state = state
        self.previous = None                # image before the last erase, for RECOVERY
        if path:
            with open(path, 'rb') as f:
                self.image = f.read()
        else:
            self.image = self.blank_directory(0)
        if self.state == 'ok' and self.parse() is None:
            self.state = 'badformat'
        if self.state == 'ok' and len(self.image) > self.capacity:
            self.capacity = len(self.image)
            self.capacity_text = str(self.capacity)

    def parse(self):
        d = self.image[:512]
        if len(d) < 39 or sum(d[:39]) & 0xFF:
            return None
        rev, flags = d[2], d[3]
        if rev < 9 and u32(d, 14) != 0x26A9FC29:
            return None
        return {'seq': u16(d, 0), 'flags': flags, 'sessions': u32(d, 4),
                'ch1': u40(d, 18), 'ch2': u40(d, 23) if flags & 0x02 else 0}

    def blank_directory(self, seq):
        """Empty V5 directory entry at revision D (ALDirEntry.GetBlankDirEntrySectorV5)."""
        b = bytearray(512)
        seq = (seq + 1) & 0xFFFE or 1
        b[0:2] = seq.to_bytes(2, 'little')
        b[2] = 3
        b[8:14] = timestamp(time.time())
        b[14:18] = (0x26A9FC29).to_bytes(4, 'little')
        b[32:38] = b[8:14]
        b[38] = (-sum(b[:38])) & 0xFF
        return bytes(b)

    def ok(self):
        return self.state == 'ok'

    def info(self):
        d = self.parse() if self.ok() else None
        if d is None:
            return {'seq': 0, 'flags': 0, 'sessions': 0, 'ch1': 0, 'ch2': 0}
        return d

    def is_ring(self):
        return self.info()['flags'] & 0x0C == 0x0C

    def is_overrun(self):
        return bool(self.info()['flags'] & 0x40)

    def used_percent(self):
        d = self.info()
        return (d['ch1'] + d['ch2']) * 100 // self.capacity if self.capacity else 0

    def dir_fields(self):
        """DIR arguments 2..: capacity, R|-, sessions, ch1, ch2, used % [,Y] (UnitInfo)."""
        if not self.ok():
            return [MEDIA_STATES[self.state][0]]
        d = self.info()
        fields = [str(self.capacity), 'R' if self.is_ring() else '-', str(d['sessions']),
                  str(d['ch1']), str(d['ch2']), str(self.used_percent())]
        if self.is_overrun():
            fields.append('Y')
        return fields

    def menu_lines(self, dual):
        """Media line(s) of the main menu (ASLMenu_MAIN.Process_media)."""
        if not self.ok():
            return [MEDIA_STATES[self.state][1]]
        d = self.info()
        amount = ('Ch1=%d Ch2=%d' % (d['ch1'], d['ch2'])) if dual else str(d['ch1'])
        use = ('%dM RING' % (self.capacity >> 20)) if self.is_ring() else \
            ('%d%%' % self.used_percent())
        lines = ['(%s bytes recorded in %d sessions, %s of %s)' % (
            amount, d['sessions'], use, self.capacity_text)]
        if self.is_overrun():
            lines.append('- Buffer overrun -')
        return lines

    def erase(self):
        self.previous = self.image
        self.image = self.blank_directory(self.info()['seq'])

    def recover(self):
        if self.previous is None:
            return False
        self.image, self.previous = self.previous, None
        return True

    def channel1(self, headers=False):
        """Channel 1 bytes of the data sectors in order (MediaExtractHandler's layout); session
        headers kept only when headers is true."""
        if not self.ok():
            return b''
        seq = self.info()['seq']
        out = bytearray()
        for pos in range(512, len(self.image) - 511, 512):
            s = self.image[pos:pos + 512]
            if u16(s, 0) != seq:
                break
            used = u16(s, 2)
            n = min(used & 0x1FF, 506 if used & 0x1000 else 508)
            start = 0
            if used & 0x8000 and not headers:
                size = u16(s, 12)
                if 14 <= size <= 128:
                    start = min(size, n)
            out += s[4 + start:4 + n]
        return bytes(out)


# ------------------------------------------------------------------------------------- unit

class Unit:
    """One unit's state. Also the state object bootloader.run() takes: version, product, pid,
    serial, firmware_dir, address, set_baud()."""

    def __init__(self, opts, address, serial, image):
        self.opts = opts
        self.address = address
        self.pid = opts.pid
        self.product = CONFIG_NAMES[self.pid - 16] if 16 <= self.pid <= 27 else str(self.pid)
        self.serial = serial
        self.version = opts.version
        self.firmware_dir = opts.firmware_out
        self.flags = opts.flags
        self.programmer = self.pid in PROGRAMMER_PIDS
        self.has_media = not self.programmer
        self.media = Media(image, opts.capacity, opts.media_state) if self.has_media else None
        self.locked = opts.locked
        self.start = time.monotonic()
        self.error = (0, '', '')
        self.rtc_offset = opts.clock_offset
        self.rtc_valid = True
        self.rtc_latch = None               # (unit time, monotonic) of the last "#RTC,0"
        self.pb = {'X': False, 'T': False, 'H': False}
        self.stream = b''                   # playback bytes still to go
        self.stream_end = 0.0               # end of a playback not on this line
        self.press_at = None                # when the 'On' button counts as pressed
        # production programmer
        self.target_pid = 23
        self.target_sn = 0
        self.target_features = ''
        self.target_options = ','.join('%s=%s' % (t, 'N' if t == 'BatBackup' else 'Y')
                                       for t in TESTS)
        self.supported = opts.supported
        self.test_state = 'Idle'
        self.test_end = None
        self.test_kind = None
        self.results = ['-'] * len(HEADINGS['RES'])
        self.reset_run()

    def set_baud(self, n):
        """Baud change asked by the bootloader: nothing to do on a pty but log it (--verbose)."""
        log('unit', self.address, 'baud', n)

    def reset_run(self):
        if self.opts.mode and self.opts.mode != 'Bootloader':
            self.mode = self.opts.mode
        else:
            self.mode = 'Menu' if self.programmer else 'Playback Menu'
        self.menu = 'main'
        self.stream = b''

    # ------------------------------------------------------------------ identity and text

    def dual(self):
        """UnitInfo.IsDualChannel."""
        return self.pid in (20, 23, 27) or (self.pid == 16 and version_major(self.version) >= 4)

    def xmodem_aware(self):
        """UnitInfo.IsXModemCompatible, or an XModem file given."""
        return bool(self.opts.xmodem) or (self.pid == 16 and version_major(self.version) <= 3)

    def config_string(self):
        """ZENDADORConfig.SerialNumberToString: ZENDADOR/pid/sn, sn at least 3 digits."""
        return 'ZENDADOR/%d/%03d' % (self.pid, int(self.serial))

    def title(self):
        """Main menu title (ASLProductInfo.SetFromTitle and its sub-parsers)."""
        if self.pid in (17, 22):
            return '%s Production Programmer %s S/N %d' % (
                'ElsaLixPro' if self.pid == 22 else 'ElsaLix', self.version, int(self.serial))
        token = self.product.replace(' ', '')
        if 'O' in self.flags:
            token += '_OEM'
        rest = self.flags.replace('O', '')
        if rest:
            token += '-' + rest
        return '%s %s Serial number %s' % (token, self.version, self.config_string())

    def menu_text(self):
        if self.menu == 'playback':
            lines = ['==== Playback Options ====']
            for key, text in (('X', 'Hex output'), ('T', 'Embedded time stamps'),
                              ('H', 'Session headers')):
                lines.append('%s[%s] %s' % ('*' if self.pb[key] else ' ', key, text))
            lines += [' <S> Start playback', ' ESC returns to the main menu']
        elif self.menu == 'yesno':
            lines = ['==== Are you sure? ====', ' <Y> Yes', ' <N> No']
        elif self.menu == 'unlock':
            lines = ['==== Unlock User Options ====',
                     " Briefly press the 'On' button to unlock the settings",
                     ' ESC cancels']
        else:
            lines = [self.title()]
            if self.has_media:
                lines += self.media.menu_lines(self.dual())
            if self.locked:
                lines.append(' !LOCKED! Settings are locked, <L> asks for an unlock')
            if self.has_media:
                lines.append(' <P> Playback options')
                if self.xmodem_aware():
                    lines.append(' <C> Start X-Modem download (X-Modem aware)')
            if self.locked:
                lines.append(' <L> Unlock settings')
            if self.programmer:
                lines.append(' Test target %s S/N %d, test %s' % (
                    self.name_of(self.target_pid), self.target_sn, self.test_state))
        return '\r\n' + '\r\n'.join(lines) + '\r\n? '

    @staticmethod
    def name_of(pid):
        return CONFIG_NAMES[pid - 16] if 16 <= pid <= 27 else str(pid)

    # ------------------------------------------------------------------------ values

    def uptime(self):
        return time.monotonic() - self.start

    def jitter(self, k, span):
        """Small deterministic variation of reading k, changing every half second."""
        n = (int(self.serial) * 7919 + int(self.uptime() * 2) * 104729 + k * 15485863) % 2001
        return int(round((n - 1000) * span / 1000.0))

    def clock(self):
        return time.time() + self.rtc_offset

    def set_error(self, code, cmd, text):
        self.error = (code, cmd, text)

    def err(self, code, cmd, text):
        self.set_error(code, cmd, text)
        return '#ERR,%d,%d,%s,%s' % (self.address, code, cmd, text)

    def ver_fields(self):
        build = self.opts.build_num or (''.join(c for c in self.version if c.isdigit()) or '0')
        fields = [self.product, self.version, self.opts.build_date, str(self.serial),
                  quoted(self.flags), build]
        if self.opts.multi:
            fields.append('MULTIUNIT')
        return fields

    def tst_fields(self):
        return [self.name_of(self.target_pid), str(self.target_sn) if self.target_sn else '',
                self.target_features,
                '"%s"' % self.target_options, '"%s"' % ','.join(str(p) for p in self.supported),
                self.test_state]

    def mea_fields(self):
        fields = [str(self.target_pid), str(self.target_sn),
                  self.version if self.test_state == 'Pass' else '-']
        for k, (hi, lo) in enumerate(zip(LIMITS_MAX, LIMITS_MIN)):
            fields.append(str((hi + lo) // 2 + self.jitter(k, max(1, (hi - lo) // 20))))
        return fields

    def data_fields(self, cmd, keyword):
        t = self.uptime()
        if cmd == 'VER':
            return self.ver_fields()
        if cmd == 'ERR':
            code, c, text = self.error
            if self.test_end is not None:
                code, c, text = -1, 'TST', 'Test running'
            return [str(code), c, text]
        if cmd == 'DIR':
            return self.media.dir_fields()
        if cmd == 'MOD':
            return [self.mode]
        if cmd == 'TST':
            return self.tst_fields()
        if cmd == 'RES':
            return list(self.results)
        if cmd == 'MEA':
            return self.mea_fields()
        if cmd == 'GLM':
            return [str(v) for v in (LIMITS_MIN if keyword == 'MIN' else LIMITS_MAX)]
        if cmd == 'ADC':
            return [str(int(1650 + 1200 * math.sin(t / (8.0 + 4 * k) + k)) + self.jitter(k, 3))
                    for k in range(4)]
        if cmd == 'DIO':
            bits = int(t / 2)
            return ['1' if (k == 0 or (bits >> k) & 1) else '0' for k in range(8)]
        if cmd == 'THP':
            return ['BME280', '%.1f' % (21.0 + 1.5 * math.sin(t / 60.0) + self.jitter(0, 1) / 10.0),
                    '%.0f' % (45.0 + 5 * math.sin(t / 90.0)),
                    '%.1f' % (1013.2 + 0.8 * math.sin(t / 120.0))]
        if cmd == 'COM':
            kw = keyword or {'Record': 'RECORD', 'Playback': 'PLAYBACK'}.get(
                self.mode, 'MULTIBUS' if self.opts.multi else 'PBMENU')
            if kw == 'MULTIBUS':
                return ['MULTIBUS', '115200', '8N1', '-', '-']
            if kw == 'PBMENU':
                return ['RS232', '115200', '8N1', '-', '-']
            return ['RS232', '115200', '8N1', '115200', '8N1']
        if cmd == 'RTC':
            when = self.clock()
            if self.rtc_latch and time.monotonic() - self.rtc_latch[1] < 5.0:
                when = self.rtc_latch[0]
            return ['0', format_time(when), 'Y' if self.rtc_valid else 'N']
        if cmd == 'REV':
            board = {23: '3194.A00.113.C', 27: '3123.B00.002.A', 22: '3123.A00.002.B'}.get(
                self.pid, '4125.A.000.C')
            return [board, 'A', 'HJ', '3']
        return []

    def commands(self):
        cmds = COMMON_CMDS + (PROGRAMMER_CMDS if self.programmer else MEDIA_CMDS)
        return cmds

    # ------------------------------------------------------------------------- commands

    def command(self, cmd, args, broadcast):
        """(reply body '#...' without '*HH', query). A query's reply to a broadcast goes out
        only when one unit is played; other replies to a broadcast never do."""
        a = self.address
        rest = args[2:]
        kw = rest[0].strip().upper() if rest else ''
        if cmd not in self.commands():
            return self.err(ERR_UNKNOWN, cmd, 'Unknown command'), True

        if kw == 'HDGS' and cmd in HEADINGS:
            return '#%s,%d,HDGS,%s' % (cmd, a, ','.join(HEADINGS[cmd])), True

        if cmd == 'MOD' and rest:
            mode = MOD_KEYWORDS.get(' '.join(rest[0].upper().split()))
            if mode is None:
                return self.err(ERR_ARG, cmd, 'Unknown mode'), False
            self.set_mode(mode)
            return '#MOD,%d,%s' % (a, self.mode), False

        if cmd == 'ERR' and kw == 'CLEAR':
            self.set_error(0, '', '')
            return '#ERR,%d,CLEAR' % a, False

        if cmd == 'STG':
            if kw not in ('', 'LOCK'):
                return self.err(ERR_ARG, cmd, 'Unknown setting'), True
            return '#STG,%d,LOCK,%s' % (a, 'ON' if self.locked else 'OFF'), True

        if cmd == 'ERA':
            if kw not in ('ERASE', 'RECOVERY'):
                return self.err(ERR_ARG, cmd, 'Unknown erase type'), False
            if self.locked:
                return self.err(ERR_LOCKED, cmd, 'Settings locked'), False
            if self.mode not in ('Menu', 'Playback Menu') or not self.media.ok():
                return self.err(ERR_MEDIA, cmd, 'Media not available'), False
            if kw == 'ERASE':
                self.media.erase()
                log('unit', a, 'media erased')
            elif not self.media.recover():
                return self.err(ERR_MEDIA, cmd, 'Nothing to recover'), False
            return '#ERA,%d,%s,OK' % (a, kw), False

        if cmd == 'RTC' and len(rest) >= 2:
            when = parse_time(rest[1])
            if when is None:
                return self.err(ERR_ARG, cmd, 'Bad date and time'), False
            self.rtc_offset = when - time.time()
            self.rtc_valid = True
            self.rtc_latch = None
            return '#RTC,%d,%s' % (a, ','.join(self.data_fields('RTC', ''))), False

        if cmd == 'TST' and rest:
            return self.tst_command(rest), False

        if cmd == '!!!':
            self.emergency_stop()
            return '#!!!,%d,OK' % a, False

        if cmd in ('GLM', 'COM') and kw and kw not in (
                ('MAX', 'MIN') if cmd == 'GLM' else ('RECORD', 'PLAYBACK', 'PBMENU', 'MULTIBUS')):
            return self.err(ERR_ARG, cmd, 'Unknown keyword'), True

        if cmd in HEADINGS:
            return '#%s,%d,%s' % (cmd, a, ','.join(self.data_fields(cmd, kw))), True
        return self.err(ERR_ARG, cmd, 'Bad arguments'), True

    def tst_command(self, rest):
        a = self.address
        kw = rest[0].strip().upper()
        if kw in ('FULL', 'RUNFN'):
            if self.test_end is not None:
                return self.err(ERR_TEST, 'TST', 'Test already running')
            self.test_kind = kw
            self.test_state = 'Testing'
            self.results = ['-'] * len(HEADINGS['RES'])
            self.test_end = time.monotonic() + (4.0 if kw == 'FULL' else 2.0)
            log('unit', a, kw, 'test started')
            return '#TST,%d,%s' % (a, kw)
        try:
            pid = int(rest[0])
        except ValueError:
            return self.err(ERR_ARG, 'TST', 'Bad target')
        if pid not in self.supported:
            return self.err(ERR_ARG, 'TST', 'Target not supported')
        self.target_pid = pid
        if len(rest) >= 2:
            try:
                self.target_sn = int(rest[1])
            except ValueError:
                return self.err(ERR_ARG, 'TST', 'Bad serial number')
            if len(rest) >= 3:
                self.target_features = rest[2]
            if len(rest) >= 4:
                self.target_options = rest[3]
        self.test_state = 'Idle'
        return '#TST,%d,%s' % (a, ','.join(self.tst_fields()))

    def test_options(self):
        opts = {}
        for item in self.target_options.split(','):
            if '=' in item:
                name, value = item.split('=', 1)
                opts[name.strip()] = value[:1] in ('Y', 'y')
        return opts

    def finish_test(self):
        opts = self.test_options()
        results = []
        for name in TESTS:
            if not opts.get(name, True) or (self.test_kind == 'RUNFN' and name == 'Prg'):
                results.append('-')
            elif name == 'Prg' and (self.target_sn <= 0 or self.target_pid not in self.supported):
                results.append('FAIL')
            else:
                results.append('PASS')
        passed = 'FAIL' not in results
        self.results = ['PASS' if passed else 'FAIL'] + results
        self.test_state = 'Pass' if passed else 'Fail'
        self.test_end = None
        if passed:
            self.set_error(0, '', '')
        else:
            failed = [n for n, r in zip(TESTS, results) if r == 'FAIL']
            self.set_error(ERR_TEST, 'TST', 'Test failed: ' + ' '.join(failed))
        log('unit', self.address, 'test', self.test_state)

    def emergency_stop(self):
        if self.test_end is not None:
            self.test_end = None
            self.test_state = 'Stopped'
        self.stream = b''
        self.stream_end = 0.0
        if self.mode == 'Playback':
            self.mode = 'Playback Menu'
        self.set_error(ERR_STOP, '!!!', 'Emergency stop')

    def set_mode(self, mode):
        if mode == self.mode:
            return
        log('unit', self.address, 'mode', self.mode, '->', mode)
        self.mode = mode
        self.menu = 'main'
        self.stream = b''
        self.stream_end = 0.0
        if mode == 'Playback':
            self.start_playback()

    def start_playback(self, on_line=None):
        """Channel 1 data streamed on the line when the unit's menu is the one connected to it;
        otherwise it goes out of the unit's own data port and only takes its time here."""
        self.mode = 'Playback'
        data = self.media.channel1(self.pb['H']) if self.has_media else b''
        if self.pb['X']:
            data = b''.join(data[i:i + 16].hex(' ').upper().encode('ascii') + b'\r\n'
                            for i in range(0, len(data), 16))
        if on_line:
            self.stream = data
        else:
            self.stream_end = time.monotonic() + len(data) / PLAYBACK_RATE

    def press_button(self):
        """The 'On' button: ends a pending unlock."""
        self.press_at = None
        if self.menu == 'unlock':
            self.locked = False
            self.menu = 'main'
            log('unit', self.address, 'settings unlocked')
            return True
        return False


def format_time(t):
    tm = time.localtime(t)
    return '%02d-%s-%04d %02d:%02d:%02d.%03d' % (tm.tm_mday, MONTHS[tm.tm_mon - 1], tm.tm_year,
                                                tm.tm_hour, tm.tm_min, tm.tm_sec,
                                                int((t % 1) * 1000))


def parse_time(text):
    """'dd-MMM-yyyy HH:mm:ss.fff' (MultiUnitControl.requestASLCMD_SetDateTime) -> seconds."""
    try:
        date, clock = text.strip().split()
        d, mon, y = date.split('-')
        month = [m.upper() for m in MONTHS].index(mon[:3].upper()) + 1
        hms, _, frac = clock.partition('.')
        hh, mm, ss = (int(x) for x in hms.split(':'))
        t = time.mktime((int(y), month, int(d), hh, mm, ss, 0, 0, -1))
        return t + (int(frac) / 10 ** len(frac) if frac else 0.0)
    except (ValueError, OverflowError):
        return None


# -------------------------------------------------------------------------------------- line

class Line:
    """The serial line with the units on it: reads bytes, runs menus and commands."""

    def __init__(self, link, units, opts):
        self.link = link
        self.units = units                  # address -> Unit
        self.opts = opts
        self.single = len(units) == 1
        self.menu_unit = next(iter(units.values())) if self.single else None
        self.redisplay = False
        self.nmea = None
        self.next_nmea = 0.0
        self.last_stream = time.monotonic()
        if opts.nmea:
            try:
                import nmea
                self.nmea = nmea.NmeaSource(opts.nmea)
            except ImportError:
                log('nmea.py not found: no GNSS output')

    def write(self, text):
        self.link.write(text.encode('latin-1') if isinstance(text, str) else text)

    def send(self, body):
        log('->', body)
        self.write(frame(body))

    def show_menu(self, unit):
        self.redisplay = False
        if unit.menu == 'unlock' and unit.press_at is None and self.opts.unlock_press >= 0:
            unit.press_at = time.monotonic() + self.opts.unlock_press
        self.write(unit.menu_text())

    # ------------------------------------------------------------------------ main loop

    def run(self):
        while True:
            b = self.link.read(1, 0.05 if self.redisplay else 0.1)
            if b:
                self.byte(b[0])
            elif self.redisplay and self.menu_unit:
                self.show_menu(self.menu_unit)
            self.tick()

    def tick(self):
        now = time.monotonic()
        last_stream, self.last_stream = self.last_stream, now
        for u in self.units.values():
            if u.test_end is not None and now >= u.test_end:
                u.finish_test()
            if u.press_at is not None and now >= u.press_at:
                if u.press_button() and u is self.menu_unit:
                    self.show_menu(u)
            if u.mode == 'Playback':
                if u.stream and u is self.menu_unit:
                    n = max(64, int(PLAYBACK_RATE * (now - last_stream)))
                    chunk, u.stream = u.stream[:n], u.stream[n:]
                    self.write(chunk)
                    if not u.stream:
                        u.mode = 'Playback Menu'
                elif not u.stream and now >= u.stream_end:
                    u.mode = 'Playback Menu'
        if self.nmea and now >= self.next_nmea:
            self.next_nmea = now + 1.0
            for s in self.nmea.sentences(time.time()):
                self.write(s)

    def byte(self, c):
        if c == ord('#'):
            line = self.read_line('#')
            if line is not None:
                self.command_line(line)
            return
        if c == SYN:
            self.syn()
            return
        unit = self.menu_unit
        if unit is not None:
            self.key(unit, c)

    def read_line(self, first):
        """Rest of a '#' line up to CR/LF (a CR LF pair is taken whole); None on a 1 s gap."""
        text = first
        while True:
            b = self.link.read(1, 1.0)
            if not b:
                return None
            if b[0] in (CR, LF):
                if b[0] == CR:
                    nxt = self.link.read(1, 0.02)
                    if nxt and nxt[0] != LF:
                        self.link.unread(nxt)
                return text
            text += chr(b[0])
            if len(text) > 512:
                return None

    # ----------------------------------------------------------------------- bus frames

    def command_line(self, line):
        body = checked_body(line.strip())
        if body is None:
            log('ignored', repr(line))
            return
        log('<-', body)
        args = parse_args(body)
        cmd = args[0][1:].upper()
        try:
            addr = int(args[1])
        except (IndexError, ValueError):
            return
        broadcast = addr == 0
        if broadcast:
            targets = list(self.units.values())
        elif addr in self.units:
            targets = [self.units[addr]]
        else:
            return

        if cmd == 'BLR':
            self.bootloader(targets[0])
            return
        if targets[0].pid == 16:           # its application is menu-only: no bus commands
            return
        if cmd == 'MTX':
            if not broadcast:
                self.serve_mtx2(targets[0])
            return
        if cmd == 'CON':
            if broadcast:
                return
            unit = targets[0]
            self.menu_unit = unit
            unit.menu = 'main'
            self.send('#CON,%d,%s' % (unit.address, ','.join(args[2:]) or 'MENU'))
            self.show_menu(unit)
            return
        if cmd == 'RTC' and len(args) == 2:
            if broadcast:                   # "#RTC,0": every unit latches its clock
                for u in targets:
                    u.rtc_latch = (u.clock(), time.monotonic())
                return

        for unit in targets:
            reply, query = unit.command(cmd, args, broadcast)
            if reply and (not broadcast or (query and self.single)):
                self.send(reply)

    def bootloader(self, unit):
        try:
            import bootloader
        except ImportError:
            log('bootloader.py not found: #BLR ignored')
            return
        log('unit', unit.address, 'enters the bootloader')
        unit.mode = 'Bootloader'
        bootloader.run(self.link, unit)
        unit.reset_run()
        self.redisplay = False
        log('unit', unit.address, 'leaves the bootloader, version', unit.version)

    # --------------------------------------------------------------------------- ASLMTx2

    def syn(self):
        """A SYN starts an ASLMTx2 frame: MTX2_START starts serving, other frames (host
        frames left over when no unit serves) are dropped whole."""
        t = load_transfers()
        head = self.read_some(3)
        if len(head) < 3:
            self.link.unread(head)
            return
        n = head[1] | head[2] << 8
        rest = self.read_some(n + 2) if n <= 1024 else b''
        if len(rest) < n + 2 or t.crc16(head + rest[:n]) != (rest[n] << 8 | rest[n + 1]):
            self.link.unread(head + rest)
            return
        if bytes([SYN]) + head + rest != t.MTX2_START:
            return
        # a bus unit gets "#MTX,<address>" just after the start frame
        nxt = self.link.read(1, 0.15)
        unit = self.menu_unit
        if nxt == b'#':
            line = self.read_line('#')
            body = checked_body(line.strip()) if line else None
            args = parse_args(body) if body else []
            if args and args[0].upper() == '#MTX':
                try:
                    unit = self.units.get(int(args[1]))
                except (IndexError, ValueError):
                    unit = None
            elif body:
                self.command_line(line)
        elif nxt:
            self.link.unread(nxt)
        if unit is not None:
            self.serve_mtx2(unit)

    def read_some(self, n):
        data = b''
        while len(data) < n:
            part = self.link.read(n - len(data), 0.3)
            if not part:
                break
            data += part
        return data

    def serve_mtx2(self, unit):
        if not unit.has_media or not unit.media.ok():
            log('unit', unit.address, 'ASLMTx2 refused: no media')
            return
        log('unit', unit.address, 'ASLMTx2 serving', len(unit.media.image), 'bytes')
        load_transfers().mtx2_serve(self.link, unit.media.image)
        log('unit', unit.address, 'ASLMTx2 done')

    # ------------------------------------------------------------------------ text menu

    def key(self, unit, c):
        if unit.mode == 'Record':
            return
        if unit.mode == 'Playback':
            if c in (CAN, ESC, ord(' ')):
                unit.stream = b''
                unit.mode = 'Playback Menu'
                unit.menu = 'main'
            return
        if c in (CAN, ESC):
            unit.menu = 'main'
            unit.press_at = None
            self.redisplay = False
            return
        if c in (ord('?'), ord(' '), CR):
            self.redisplay = True
            return
        if c < 0x20 or c > 0x7E:
            return
        ch = chr(c).upper()
        if unit.menu in ('main', 'unlock') and ch == 'C' and unit.has_media and \
                unit.xmodem_aware():
            self.xmodem(unit)
            return
        self.write(chr(c) + '\r\n')
        self.redisplay = False
        handler = {'main': self.key_main, 'playback': self.key_playback,
                   'yesno': self.key_yesno, 'unlock': lambda u, k: None}[unit.menu]
        handler(unit, ch)

    def key_main(self, unit, ch):
        if ch == 'P' and unit.has_media:
            unit.menu = 'playback'
        elif ch == 'L' and unit.locked:
            unit.menu = 'yesno'
        else:
            return
        self.show_menu(unit)

    def key_playback(self, unit, ch):
        if ch in unit.pb:
            unit.pb[ch] = not unit.pb[ch]
            self.show_menu(unit)
        elif ch == 'S':
            unit.menu = 'main'
            unit.start_playback(on_line=True)

    def key_yesno(self, unit, ch):
        if ch in 'YN':
            unit.menu = 'unlock' if ch == 'Y' else 'main'
            self.show_menu(unit)

    def xmodem(self, unit):
        if unit.locked:
            self.write(' !LOCKED! X-Modem download refused\r\n')
            log('unit', unit.address, 'X-Modem refused: locked')
            return
        if self.opts.xmodem:
            with open(self.opts.xmodem, 'rb') as f:
                data = f.read()
        else:
            data = unit.media.channel1()
        if not data:
            self.write(' No recorded data\r\n')
            return
        log('unit', unit.address, 'X-Modem sending', len(data), 'bytes')
        self.link.unread(b'C')
        ok = load_transfers().xmodem_send(self.link, data, self.opts.xmodem_bad_block)
        log('unit', unit.address, 'X-Modem', 'done' if ok else 'failed')
        unit.menu = 'main'


def load_transfers():
    global transfers
    if transfers is None:
        import transfers as t
        transfers = t
    return transfers


# -------------------------------------------------------------------------------------- main

def product_id(text):
    if text.isdigit():
        return int(text)
    key = text.replace(' ', '').upper()
    for i, name in enumerate(CONFIG_NAMES):
        if name.replace(' ', '').upper() == key:
            return 16 + i
    raise argparse.ArgumentTypeError('unknown product %r' % text)


def id_list(text):
    return [int(x) for x in text.split(',') if x.strip()]


def main():
    global VERBOSE
    p = argparse.ArgumentParser(description='Stand-in for the data-recording unit.')
    p.add_argument('--tty', required=True)
    p.add_argument('--product', default='23', type=product_id, dest='pid')
    p.add_argument('--serial', default='100')
    p.add_argument('--version', default='v3.01')
    p.add_argument('--build-date', default='2021/05/27')
    p.add_argument('--build-num', default=None)
    p.add_argument('--flags', default=None)
    p.add_argument('--units', default='1', type=id_list)
    p.add_argument('--multiunit', action='store_true')
    p.add_argument('--mode', default=None, choices=MODES)
    p.add_argument('--locked', action='store_true')
    p.add_argument('--unlock-press', default=1.0, type=float)
    p.add_argument('--image', default='')
    p.add_argument('--capacity', default='1.9G')
    p.add_argument('--media-state', default='ok', choices=list(MEDIA_STATES))
    p.add_argument('--xmodem', default=None)
    p.add_argument('--xmodem-bad-block', default=0, type=int)
    p.add_argument('--supported', default='16,18,23,27,24,26', type=id_list)
    p.add_argument('--clock-offset', default=0.0, type=float)
    p.add_argument('--nmea', default=None)
    p.add_argument('--firmware-out', default=None)
    p.add_argument('--verbose', action='store_true')
    opts = p.parse_args()
    VERBOSE = opts.verbose
    parse_capacity(opts.capacity)
    if not opts.flags:
        opts.flags = 'P' if opts.pid in PROGRAMMER_PIDS else 'D'
    addresses = [a for a in opts.units if 1 <= a <= 10] or [1]
    opts.multi = opts.multiunit or len(addresses) > 1
    serials = id_list(opts.serial)
    if len(serials) == 1:
        serials = [serials[0] + i for i in range(len(addresses))]
    images = opts.image.split(',') if opts.image else []
    units = {}
    for i, a in enumerate(addresses):
        units[a] = Unit(opts, a, serials[i] if i < len(serials) else serials[-1] + i,
                        images[i] if i < len(images) else None)

    fd = os.open(opts.tty, os.O_RDWR | os.O_NOCTTY)
    try:
        tty.setraw(fd)
    except termios.error:
        pass
    link = load_transfers().Link(fd)
    line = Line(link, units, opts)

    signal.signal(signal.SIGTERM, lambda s, f: sys.exit(0))
    log('ready on', opts.tty, 'units', ', '.join('%d: %s S/N %s' % (a, u.product, u.serial)
                                                 for a, u in units.items()))
    try:
        if opts.mode == 'Bootloader':
            first = next(iter(units.values()))
            first.hold = True
            line.bootloader(first)
        line.run()
    except KeyboardInterrupt:
        pass


if __name__ == '__main__':
    main()
