"""bootloader.py - bootloader of the unit STAND-IN (unit.py).

Stands in for the bootloader of a data-recording unit: the side that takes a firmware upgrade
from the program's Upgrades card (src/Main/UpgradesGUI.cs, DownloadControl.RunUnitUpgrade /
RunUnitUpgrade_BL6, TermTx.cs) and answers the program's polls while the unit is in bootloader
mode (DownloadControl.requestMenu_MAIN / RunBusUpgrades, ASLProductInfo.SetFromASLCMD_VER/_BLI/
_BLV). Written from those callers; it works from the unit's state and what arrives on the line.

    run(link, state)    link.read(n, timeout_s) -> bytes (b'' on timeout), link.write(bytes),
                        and link.unread(bytes) if the link has it (bytes read past the point
                        where run() returns, a partial line included, are handed back; without
                        it run() reads one byte at a time).
                        state: version, product, pid, serial, firmware_dir (None = do not
                        store), set_baud(n); state.address (default 1) if the state has it;
                        state.hold: held at start (stays until "#BLR" or a firmware).

WHEN TO CALL IT. unit.py calls run() when, in application mode, it receives
"#BLR,<0|its address>*HH" - the first line of every firmware text (below). The line is the
unit's restart through its bootloader; it must be consumed by unit.py, and any bytes read after
it must stay readable for run() (Link.unread). run() returns when the unit leaves the bootloader
for its application, with state.version updated if a new firmware was taken.

THE PROGRAM'S SIDE (what this answers to):
  * The Upgrades card fetches the firmware text from the upgrade server (the text between
    "<CODE>" + one separator character and "</CODE>"; "</CODE>" must sit at offset >= 1024 of
    the reply) and DownloadControl.RunUnitUpgrade writes it to the port, unchanged, at full
    speed, with no flow control and no waiting for answers. The upgrade counts as finished when
    the program's own send queue is empty; it then polls the unit again (menu request, then
    "#VER,1", "#BLI,1") and shows "Firmware Upgrade Process Complete" when it finds the same
    product ID and serial number again (application, or bootloader with "Code=" valid).
  * BL6 path: if the text holds "#REM,0,BL<n>," with n >= 6 at an index > 0 and the serial
    library says high speed is supported, the program switches its port to command mode, sends
    the text up to the first "#BLH,", then "#BLI,0,M*54", and waits 200 ms for a command line:
    a "#VER" line is skipped (100 ms more), a "#BLI" line's argument 2 is the new baud rate. It
    changes to that rate, sends the rest of the text (from "#BLH,"), drains, and returns to its
    terminal baud rate.
  * Cancel (status line button): TermTx.CancelUpgrade drops the queued raw text up to the first
    queued command block and puts "#BLI,0,S*HH" in front of it. Only the BL6 path has command
    blocks, so only there does "#BLI,0,S" reach the unit (and, if it lands before the baud
    change, the rest of the text is still sent after it).
  * Downloads card, bootloader tab, "Start existing software up in Playback Menu mode"
    (MainForm.BusAndDownloadButtons.cs, enabled only while the code is valid) sends "#BLR,0":
    here it restarts the unit through the bootloader, which starts the existing code when no
    firmware follows.

DIALOGUE (unit side; <a> = the unit's address, 1 unless state.address says otherwise):
  on (re)start      prints the bootloader's VER line, for the products that have one:
                    "#VER,<a>,<name>,v3.16,2021/03/01,<serial>,b,316*HH", name by state.pid:
                    23 AL_BootloaderXM, 27 AL4_BootloaderXM, 22 ALPrgProBootloader,
                    16 ElsaLix_Bootloader (others print nothing)
                    then listens LISTEN_S seconds: no firmware line in that time and valid code
                    -> leaves (run() returns). With invalid code it never leaves on its own.
  "#VER,<0|a>"      the VER line above (nothing for products without one)
  "#BLI,<0|a>"      "#BLI,<a>,SN=<serial>,PID=<pid>,Code=<Valid|Not_Valid>,MCU=HJ,RTC=3,BCv3.16*HH"
                    (no "HW=": ASLProductInfo reads argument 1 as a hardware number then)
  "#BLI,<0|a>,M"    "#BLI,<a>,<BL6_BAUD>*HH", then state.set_baud(BL6_BAUD)
  "#BLI,<0|a>,S"    stop: the image being received is dropped, baud back to BOOT_BAUD,
                    "#BLE,<a>,ERR,<line>,STOPPED*HH"
  "#BLV,<0|a>"      (pid 16/17 only) "#BLV,<serial in hex>,v3.16*HH"
  "#BLR,<0|a>"      restart (see above)
  firmware lines    stored, checked; nothing is echoed per line. An image starts at "#BLH" or
                    at the first Intel-HEX line; while one is open, any other "#"
                    line that is not a command above counts as one of its records.
  end of image      "#BLE,<a>,OK,<data records>,<version>*HH", baud back to BOOT_BAUD, leave
  bad image         "#BLE,<a>,ERR,<line>,<reason>*HH" (line = the firmware text line number,
                    counting the lines this bootloader received), baud back, stays in the
                    bootloader with Code=Not_Valid until a good image comes
  Anything else (menu requests CAN/ESC/TAB/'?', other commands, outside an image lines with a
  bad "*HH") is ignored; inside an image a line with a bad checksum makes the image bad.
  All "#" lines end "*HH\r\n", HH = upper-case hex of -(sum of the characters after '#').

FIRMWARE TEXT (what the upgrade server's firmware files hold, CRLF or LF line ends):
    #BLR,0*HH                              restart into the bootloader (taken by the application)
    #REM,0,BL6,<free text>*HH              remarks, any number; "BL<n>," with n >= 6 makes the
                                           program use the BL6 path (needs an index > 0, which
                                           the #BLR line gives)
    #BLH,0,<product>,<version>,<records>,<check>*HH
                                           image header: <version> e.g. v3.02, <records> = number
                                           of data records up to the end record (not counted),
                                           <check> is opaque: stored, never decoded
    :LLAAAATT<data>CC                      Intel-HEX records (or further "#...*HH" lines), each
                                           checked by its own checksum
    :00000001FF                            end record ends the image
  Checks made: every line's own checksum (ASLCMD "*HH", Intel-HEX), the record count
  of the header when it is a number, and the end record. An image of "#" lines only ends when
  the sender stops for IMAGE_IDLE_S; an image cut short (no end record within IMAGE_IDLE_S of
  its last line) is bad.
  Version: the header's <version> (argument 3), else the first "v<digits>.<digits>" or
  "Ver=<x.yy>" argument of a #REM line. state.version takes it, in the style state.version
  already had (with or without the leading 'v').
  Stored: the lines received from the first #REM/#BLH up to the end record, as received, CRLF
  ended, in firmware_dir/<version>.txt (characters other than letters, digits, '.', '_', '-'
  become '_'), or firmware_dir/firmware-<n>.txt (next free n) when the text names no version.

Python 3 standard library only.
"""

import os
import re
import time

BOOT_BAUD = 115200          # ComSettings.BOOTLOADER_BAUDRATE
BL6_BAUD = 921600           # rate offered in answer to "#BLI,x,M"
BL_VERSION = 'v3.16'
BL_DATE = '2021/03/01'
BL_BUILD = '316'
LISTEN_S = 1.5              # after a (re)start: time for a firmware line to arrive
IMAGE_IDLE_S = 3.0          # an image without a new line for this long has ended

BL_NAMES = {23: 'AL_BootloaderXM', 27: 'AL4_BootloaderXM', 22: 'ALPrgProBootloader',
            16: 'ElsaLix_Bootloader'}

VERSION_RE = re.compile(r'^[vV]?\d+\.\d+[0-9A-Za-z.]*$')
REM_VERSION_RE = re.compile(
    r'^(?:[vV]\d+\.\d+[0-9A-Za-z.]*|(?:Ver|Version)[=:]\s*[vV]?\d+\.\d+\S*)$')


def frame(body):
    """"#..." body -> "#...*HH\\r\\n" with the bus checksum."""
    total = sum(ord(c) for c in body[1:])
    return '%s*%02X\r\n' % (body, (-total) & 0xFF)


def check_frame(line):
    """Body of a "#...*HH" line without "*HH" if its checksum is right, else None."""
    if len(line) < 5 or line[0] != '#' or line[-3] != '*':
        return None
    try:
        hh = int(line[-2:], 16)
    except ValueError:
        return None
    if line[-2:] != line[-2:].upper():
        return None
    body = line[:-3]
    if (sum(ord(c) for c in body[1:]) + hh) & 0xFF != 0:
        return None
    return body


def _hex_bytes(text):
    if len(text) % 2 or not re.fullmatch(r'[0-9A-Fa-f]*', text):
        return None
    return bytes.fromhex(text)


def check_ihex(line):
    """Record type of a valid Intel-HEX line, else None."""
    b = _hex_bytes(line[1:])
    if b is None or len(b) < 5 or len(b) != b[0] + 5 or sum(b) & 0xFF != 0:
        return None
    return b[3]


class _Lines:
    """Lines from the link: CR or LF ends a line, CAN/ESC drop the partial line."""

    def __init__(self, link):
        self.link = link
        self.chunk = 256 if hasattr(link, 'unread') else 1
        self.buf = bytearray()      # the line so far, control characters taken out
        self.raw = bytearray()      # the same bytes as they came, for give_back
        self.rest = b''

    def get(self, timeout_s):
        end = time.monotonic() + timeout_s
        while True:
            while self.rest:
                c, self.rest = self.rest[0], self.rest[1:]
                if c in (0x0D, 0x0A):
                    self.raw.clear()
                    if self.buf:
                        line = self.buf.decode('latin-1')
                        self.buf.clear()
                        return line
                    continue
                self.raw.append(c)
                if c in (0x18, 0x1B):
                    self.buf.clear()
                else:
                    self.buf.append(c)
            left = end - time.monotonic()
            if left <= 0:
                return None
            self.rest = self.link.read(self.chunk, min(left, 0.5))

    def give_back(self):
        """Hands the unused bytes (a partial line included) back to the link, if it can."""
        data = bytes(self.raw) + self.rest
        if data and hasattr(self.link, 'unread'):
            self.link.unread(data)
        self.raw.clear()
        self.buf.clear()
        self.rest = b''


class _Image:
    def __init__(self):
        self.lines = []             # firmware lines as received
        self.started = False        # header or first record seen
        self.records = 0
        self.expected = None        # record count from the header
        self.version = None
        self.needs_end = False      # Intel-HEX records were used
        self.ended = False
        self.error = None           # (line number, reason)
        self.last = 0.0

    def fail(self, reason):
        if self.error is None:
            self.error = (len(self.lines), reason)


def _version_style(new, old):
    new = new.strip()
    bare = new[1:] if new[:1] in 'vV' else new
    if isinstance(old, str) and old[:1] in 'vV':
        return old[0] + bare
    return bare


def _store(state, image):
    folder = getattr(state, 'firmware_dir', None)
    if not folder:
        return None
    os.makedirs(folder, exist_ok=True)
    if image.version:
        name = re.sub(r'[^A-Za-z0-9._-]', '_', image.version) + '.txt'
    else:
        n = 1
        while os.path.exists(os.path.join(folder, 'firmware-%d.txt' % n)):
            n += 1
        name = 'firmware-%d.txt' % n
    path = os.path.join(folder, name)
    with open(path, 'w', encoding='latin-1', newline='') as f:
        for line in image.lines:
            f.write(line + '\r\n')
    return path


def run(link, state):
    addr = getattr(state, 'address', 1) or 1
    lines = _Lines(link)
    code_valid = True
    high_baud = False
    image = _Image()

    def send(body):
        link.write(frame(body).encode('latin-1'))

    def ver_line():
        name = BL_NAMES.get(state.pid)
        if name:
            send('#VER,%d,%s,%s,%s,%s,b,%s' % (addr, name, BL_VERSION, BL_DATE, state.serial,
                                                 BL_BUILD))

    def back_to_boot_baud():
        nonlocal high_baud
        if high_baud:
            state.set_baud(BOOT_BAUD)
            high_baud = False

    def finish():
        """Ends the image in progress; True when it was good (and taken)."""
        nonlocal image, code_valid
        img, image = image, _Image()
        if img.error is None and img.needs_end and not img.ended:
            img.fail('NO_END_RECORD')
        if img.error is None and img.expected is not None and img.records != img.expected:
            img.fail('RECORD_COUNT')
        if img.error is None and img.records == 0:
            img.fail('NO_DATA')
        if img.error is not None:
            code_valid = False
            send('#BLE,%d,ERR,%d,%s' % (addr, img.error[0], img.error[1]))
            back_to_boot_baud()
            return False
        _store(state, img)
        if img.version:
            state.version = _version_style(img.version, state.version)
        code_valid = True
        send('#BLE,%d,OK,%d,%s' % (addr, img.records, img.version or ''))
        back_to_boot_baud()
        return True

    def image_line(line, kind):
        """A firmware line that belongs to the image (kind: '#' or ':')."""
        nonlocal code_valid
        if not image.started:
            image.started = True
            code_valid = False          # the old code is being replaced
        image.lines.append(line)
        image.last = time.monotonic()
        if image.ended:
            image.fail('AFTER_END')
            return
        if kind == ':':
            image.needs_end = True
            rtype = check_ihex(line)
            if rtype is None:
                image.fail('CHECKSUM')
            elif rtype == 1:
                image.ended = True
            else:
                image.records += 1
        else:
            if check_frame(line) is None:
                image.fail('CHECKSUM')
            else:
                image.records += 1

    def restart():
        nonlocal listen_until
        ver_line()
        listen_until = time.monotonic() + LISTEN_S

    listen_until = 0.0
    restart()
    if getattr(state, 'hold', False):
        state.hold = False
        listen_until = float('inf')
    try:
        while True:
            now = time.monotonic()
            if image.ended:
                wait = 0.0
            elif image.started or image.lines:
                wait = image.last + IMAGE_IDLE_S - now
            elif code_valid:
                wait = listen_until - now
            else:
                wait = 1.0
            line = lines.get(wait) if wait > 0 else None
            if line is None:
                if image.started:
                    if finish():
                        return
                elif image.lines:
                    image = _Image()            # remarks only, no image followed
                    if code_valid:
                        return
                elif code_valid and time.monotonic() >= listen_until:
                    return
                continue

            # drop what came before a command or record start (menu request TABs, '?', spaces)
            starts = [i for i in (line.find('#'), line.find(':')) if i >= 0]
            line = line[min(starts):].rstrip() if starts else line.strip()
            if not line:
                continue

            if line[0] == ':':
                image_line(line, ':')
                continue
            if line[0] != '#':
                continue                        # no command or record in it

            body = check_frame(line)
            if body is None:
                if image.started:
                    image_line(line, '#')       # counted as a bad image line
                continue
            args = body.split(',')
            cmd = args[0][1:].upper()
            to = args[1] if len(args) > 1 else ''
            if cmd in ('VER', 'BLI', 'BLV', 'BLR') and to not in ('0', str(addr)):
                continue

            if cmd == 'VER':
                ver_line()
            elif cmd == 'BLI':
                mode = args[2].upper() if len(args) > 2 else ''
                if mode == 'M':
                    send('#BLI,%d,%d' % (addr, BL6_BAUD))
                    state.set_baud(BL6_BAUD)
                    high_baud = True
                elif mode == 'S':
                    if image.started:
                        image.fail('STOPPED')
                        finish()
                    else:
                        image = _Image()
                        send('#BLE,%d,ERR,0,STOPPED' % addr)
                        back_to_boot_baud()
                else:
                    send('#BLI,%d,SN=%s,PID=%s,Code=%s,MCU=HJ,RTC=3,BC%s' % (
                        addr, state.serial, state.pid, 'Valid' if code_valid else 'Not_Valid',
                        BL_VERSION))
            elif cmd == 'BLV':
                if state.pid in (16, 17):
                    send('#BLV,%X,%s' % (int(state.serial), BL_VERSION))
            elif cmd == 'BLR':
                if image.started:
                    image.fail('RESTARTED')
                    finish()
                image = _Image()
                restart()
            elif cmd == 'REM':
                image.lines.append(line)
                image.last = time.monotonic()
                if not image.started:
                    if image.version is None:
                        for a in args[2:]:
                            if REM_VERSION_RE.match(a.strip()):
                                v = a.strip()
                                image.version = re.sub(r'^(?:Ver|Version)[=:]\s*', '', v)
                                break
            elif cmd == 'BLH':
                if image.started:
                    image.fail('SECOND_HEADER')
                    finish()
                head = _Image()
                head.lines = image.lines          # keep the remarks before it
                head.version = image.version
                image = head
                image.started = True
                code_valid = False
                image.lines.append(line)
                image.last = time.monotonic()
                if len(args) > 3 and VERSION_RE.match(args[3].strip()):
                    image.version = args[3].strip()
                if len(args) > 4 and args[4].strip().isdigit():
                    image.expected = int(args[4])
            elif image.started:
                image_line(line, '#')
            # other commands: not known to the bootloader, ignored
    finally:
        back_to_boot_baud()
        lines.give_back()
