"""transfers.py - unit side of the two file-transfer protocols, for the unit STAND-IN (unit.py).

Stands in for the sending half that lives in the data-recording unit: XModem-CRC sending of a
file, and ASLMTx2 serving of a media image. The receiving half is the stand-in native library
stubs/ASLComPort_JNI.c (which replaces the missing ASLComPort_JNI.dll); the ASLMTx2 framing is
that library's own plain one, described at the top of ASLComPort_JNI.c and repeated here.

How the program starts each transfer (src/Main/ASLComPort.cs):
  XModem:  with the unit at its text menu, the program sends 'C' (ASLComPort.commode_doXModem
           writes it after XModemStart) and repeats 'C' every second until the first block comes.
           The unit answers a 'C' at its menu with xmodem_send(). After the transfer the program
           sends CAN CAN CAN (0x18 x3).
  ASLMTx2: ASLMTx2startup() sends MTX2_START (below) in any mode; a bus unit also gets
           "#MTX,<address>*HH\r\n" just after it. Either starts mtx2_serve().

ASLMTx2 frame, both ways:
  0x16 | type (1) | length (u16 LE) | payload | CRC16-CCITT of type+length+payload (high first)
  host -> unit: 'M' "MTX2" start, 'B' u32 host max baud, 'D' directory request, 'G' send block 0,
                'A' u32 n (block n received, send n+1), 'R' u32 n (send block n again), 'Q' quit.
  unit -> host: 'B' u32 chosen baud, 'D' u64 length + 512-byte directory sector,
                'K' u32 n + u16 count + 512 bytes (data block n).
  length = bytes after the directory sector (len(image) - 512); block n = those bytes
  512*n .. 512*n+511 (a short last block is padded with zeros, count tells the bytes in use).

Python 3 standard library only.
"""

import os
import select
import struct
import termios
import time

SOH, STX, EOT, ACK, NAK, SYN, CAN, SUB = 0x01, 0x02, 0x04, 0x06, 0x15, 0x16, 0x18, 0x1A

UNIT_MAX_BAUD = 921600
MTX2_IDLE_S = 10.0

_SPEEDS = {
    50: termios.B50, 75: termios.B75, 110: termios.B110, 134: termios.B134, 150: termios.B150,
    200: termios.B200, 300: termios.B300, 600: termios.B600, 1200: termios.B1200,
    1800: termios.B1800, 2400: termios.B2400, 4800: termios.B4800, 9600: termios.B9600,
    19200: termios.B19200, 38400: termios.B38400, 57600: termios.B57600,
    115200: termios.B115200, 230400: termios.B230400, 460800: termios.B460800,
    500000: termios.B500000, 576000: termios.B576000, 921600: termios.B921600,
}


class Link:
    """A raw serial fd: read(n, timeout_s) gives what arrived (b'' on timeout), write(data)
    writes all. unread(data) puts bytes back in front of the next read."""

    def __init__(self, fd):
        self.fd = fd
        self.pending = b''

    def read(self, n, timeout_s):
        if self.pending:
            data, self.pending = self.pending[:n], self.pending[n:]
            return data
        r, _, _ = select.select([self.fd], [], [], max(0.0, timeout_s))
        if not r:
            return b''
        try:
            return os.read(self.fd, n)
        except OSError:
            time.sleep(max(0.0, timeout_s))
            return b''

    def unread(self, data):
        self.pending = data + self.pending

    def write(self, data):
        view = memoryview(data)
        while view:
            try:
                n = os.write(self.fd, view)
            except BlockingIOError:
                select.select([], [self.fd], [])
                continue
            view = view[n:]

    def drain(self):
        try:
            termios.tcdrain(self.fd)
        except (termios.error, OSError):
            pass

    def get_baud(self):
        try:
            speed = termios.tcgetattr(self.fd)[5]
        except (termios.error, OSError):
            return 0
        for baud, sp in _SPEEDS.items():
            if sp == speed:
                return baud
        return 0

    def set_baud(self, baud):
        if baud not in _SPEEDS:
            return
        try:
            attrs = termios.tcgetattr(self.fd)
            attrs[4] = attrs[5] = _SPEEDS[baud]
            termios.tcsetattr(self.fd, termios.TCSANOW, attrs)
        except (termios.error, OSError):
            pass


def read_exact(link, n, timeout_s):
    """n bytes, each part arriving within timeout_s of the one before; None on timeout."""
    data = b''
    while len(data) < n:
        part = link.read(n - len(data), timeout_s)
        if not part:
            return None
        data += part
    return data


def crc16(data, crc=0):
    for b in data:
        crc ^= b << 8
        for _ in range(8):
            crc = ((crc << 1) ^ 0x1021) & 0xFFFF if crc & 0x8000 else (crc << 1) & 0xFFFF
    return crc


# ------------------------------------------------------------------------------------- XModem

def _xm_blocks(data):
    """1024-byte blocks while 1024 bytes remain, then 128-byte blocks; the last padded with
    0x1A (the program's "strip padding" option drops a trailing run of 0x1A)."""
    pos = 0
    while len(data) - pos >= 1024:
        yield STX, data[pos:pos + 1024]
        pos += 1024
    while pos < len(data):
        yield SOH, data[pos:pos + 128].ljust(128, bytes([SUB]))
        pos += 128


def _xm_reply(link, timeout_s, accept):
    """Next byte in accept within timeout_s; 'CAN' on CAN CAN; None on timeout."""
    end = time.monotonic() + timeout_s
    while True:
        left = end - time.monotonic()
        if left <= 0:
            return None
        b = link.read(1, left)
        if not b:
            return None
        if b[0] == CAN:
            if link.read(1, 1.0) == bytes([CAN]):
                return 'CAN'
            continue
        if b[0] in accept:
            return b[0]


def xmodem_send(link, data, bad_block=0):
    """Standard XModem-CRC sender. Waits for 'C', sends the blocks, EOT. True on success.
    Block number bad_block (if any) is first sent with a wrong CRC, as a noisy line would."""
    if _xm_reply(link, 30.0, (ord('C'),)) != ord('C'):
        return False
    number = 1
    for head, block in _xm_blocks(data):
        frame = bytes([head, number & 0xFF, 0xFF - (number & 0xFF)]) + block + struct.pack('>H', crc16(block))
        bad = number == bad_block
        for _ in range(10):
            link.write(frame[:-1] + bytes([frame[-1] ^ 0xFF]) if bad else frame)
            bad = False
            reply = _xm_reply(link, 5.0, (ACK, NAK))
            if reply == ACK:
                break
            if reply == 'CAN':
                return False
        else:
            link.write(bytes([CAN, CAN]))
            return False
        number += 1
    for _ in range(10):
        link.write(bytes([EOT]))
        reply = _xm_reply(link, 5.0, (ACK, NAK))
        if reply == ACK:
            return True
        if reply == 'CAN':
            return False
    return False


# ------------------------------------------------------------------------------------ ASLMTx2

def mtx2_frame(ftype, payload=b''):
    body = ftype.encode('ascii') + struct.pack('<H', len(payload)) + payload
    return bytes([SYN]) + body + struct.pack('>H', crc16(body))


MTX2_START = mtx2_frame('M', b'MTX2')


def _mtx2_read_frame(link, timeout_s):
    """(type, payload) of the next good frame; None when nothing arrives for timeout_s."""
    end = time.monotonic() + timeout_s
    b = b''
    while True:
        if b != bytes([SYN]):
            left = end - time.monotonic()
            if left <= 0:
                return None
            b = link.read(1, left)
            if not b:
                return None
            if b[0] != SYN:
                continue
            end = time.monotonic() + timeout_s
        b = b''
        ftype = read_exact(link, 1, 0.5)
        if ftype is None:
            continue
        if ftype[0] == SYN:
            b = ftype
            continue
        size = read_exact(link, 2, 0.5)
        if size is None:
            continue
        n = struct.unpack('<H', size)[0]
        if n > 1024:
            continue
        rest = read_exact(link, n + 2, 0.5)
        if rest is None:
            continue
        payload, crc = rest[:n], struct.unpack('>H', rest[n:])[0]
        if crc16(ftype + size + payload) != crc:
            continue
        return chr(ftype[0]), payload


def mtx2_serve(link, image):
    """Serves an ASLMTx2 session for a media image (512-byte directory sector, then the data
    sectors) until the host sends 'Q' or is silent for MTX2_IDLE_S seconds."""
    directory = image[:512].ljust(512, b'\0')
    media = image[512:]
    nblocks = (len(media) + 511) // 512
    start_baud = link.get_baud() if hasattr(link, 'get_baud') else 0
    changed = False

    def send_block(n):
        if 0 <= n < nblocks:
            chunk = media[512 * n:512 * n + 512]
            link.write(mtx2_frame('K', struct.pack('<IH', n, len(chunk)) + chunk.ljust(512, b'\0')))

    while True:
        frame = _mtx2_read_frame(link, MTX2_IDLE_S)
        if frame is None or frame[0] == 'Q':
            break
        ftype, payload = frame
        if ftype == 'B' and len(payload) == 4:
            baud = min(struct.unpack('<I', payload)[0], UNIT_MAX_BAUD)
            if not hasattr(link, 'set_baud') or baud not in _SPEEDS:
                baud = 0
            link.write(mtx2_frame('B', struct.pack('<I', baud)))
            if baud:
                getattr(link, 'drain', lambda: None)()
                link.set_baud(baud)
                changed = True
        elif ftype == 'D':
            link.write(mtx2_frame('D', struct.pack('<Q', len(media)) + directory))
        elif ftype == 'G':
            send_block(0)
        elif ftype == 'A' and len(payload) == 4:
            send_block(struct.unpack('<I', payload)[0] + 1)
        elif ftype == 'R' and len(payload) == 4:
            send_block(struct.unpack('<I', payload)[0])
    if changed and start_baud:
        getattr(link, 'drain', lambda: None)()
        link.set_baud(start_baud)
