/*
 * ASLComPort_JNI.c - STAND-IN for the native serial library "ASLComPort_JNI.dll".
 *
 * The program (src/Main/ASLComPort.cs) imports this library with DllImport("ASLComPort_JNI.dll"),
 * cdecl, ANSI strings. The library itself is not part of the source; this file replaces it on
 * Linux with a small library over termios. Mono resolves "ASLComPort_JNI.dll" to
 * libASLComPort_JNI.so placed beside the exe. Only the functions ASLComPort.cs imports and calls
 * are here, written from how its callers use them. C# bool returns are int, C# long is int64.
 *
 * Build (from /work/main):
 *   gcc -shared -fPIC -O2 -Wall -o libASLComPort_JNI.so stubs/ASLComPort_JNI.c
 *
 * Return conventions
 *   version()                 2000 (AntiTerm.ResourceCheck needs >= 2000)
 *   init()                    0
 *   open(name,baud,data,par,stop)
 *                             0 ok, -1 failure (text in getErrorString). name arrives as
 *                             "\\.\NAME"; the prefix is stripped; NAME starting with '/' is a
 *                             path, otherwise /dev/NAME. parity 0 None,1 Odd,2 Even,3 Mark,4 Space;
 *                             stopBits 0 one, 1 one-and-a-half (termios: two), 2 two. A baud
 *                             rate termios has no constant for uses the next lower standard rate
 *                             on the line; getPortBaud still reports the rate asked for.
 *   close()                   0
 *   changeBaudRate
 *                             0 ok, -1 failure (port closed or tcsetattr failed)
 *   getErrorString(str,max)   length of the last error text
 *   isHighSpeedSupported()    1 (termios rates up to 921600)
 *   getPortName(str,max)      length; the name as given to open, without "\\.\"
 *   getPortBaud/DataBits/Parity/StopBits
 *                             current values, in the numbering open() takes
 *   getByte(timeout)          byte 0..255, -1 on timeout (timeouts in ms, -1 = forever)
 *   buildString(str,max,timeout)
 *                             any CR/LF-ended line (ends not included, empty lines skipped)
 *   buildNMEA(str,max,timeout) a '$'-started line ended by CR/LF (ends not included)
 *   buildASLCMD(str,max,timeout)
 *                             a '#'-started line ended by CR/LF, given back without CR/LF but
 *                             with its "*HH" (ASLCmdMsg strips it). A line whose "*HH" does not
 *                             check is dropped. Text outside '#' lines is dropped.
 *                             All three accumulate bytes across calls; they return the length
 *                             (>= 0) of a whole line, or -1 with str = "" when none is whole yet.
 *   writeByte / writeBytes
 *                             number of bytes written, -1 on error
 *
 * XModem-CRC receiving (the unit sends)
 *   XModemStart()             clears the input and the receiver state; sends nothing (the
 *                             caller writes the first 'C' itself). Returns 0.
 *   getXModemBlock(buf2048, timeout, blockNumber)
 *                             waits up to timeout ms for SOH (128-byte) or STX (1024-byte)
 *                             block number blockNumber (mod 256): blk, ~blk, data, CRC16-CCITT
 *                             (poly 0x1021, init 0, high byte first).
 *                               good block: ACK sent; buf[0] = SOH/STX, buf[1] = blk,
 *                                 buf[2] = ~blk, buf[3] = 0, buf[4..5] = data length
 *                                 little-endian (128 or 1024), data from buf[6];
 *                                 returns the data length (> 0).
 *                               repeat of the previous block: ACKed and skipped.
 *                               timeout or bad block: 'C' (before the first good block) or
 *                                 NAK sent, returns -1.
 *                               EOT: ACK sent, returns -2 (end of transfer).
 *                               CAN CAN from the sender, or a block out of sequence (CAN CAN
 *                                 sent): returns -3.
 *
 * ASLMTx2 (this stand-in's own plain framing; the unit stand-in stubs/unit/transfers.py speaks
 * the same)
 *   Every message both ways is one frame:
 *     0x16 (SYN) | type (1 byte) | length (u16 LE) | payload | CRC16-CCITT (2 bytes, high first)
 *   The CRC (same as XModem's) covers type, length and payload. Numbers are little-endian.
 *   Host -> unit:
 *     'M' payload "MTX2"      start: the unit enters ASLMTx2 serving (sent by ASLMTx2startup;
 *                             its 10 bytes are MTX2_START in transfers.py)
 *     'B' u32 host max baud   speed negotiation (ASLMTx2getCFG)
 *     'D' (empty)             ask for the directory (ASLMTx2getDir)
 *     'G' (empty)             start sending data blocks: the unit sends block 0
 *     'A' u32 n               block n received: the unit sends block n+1 if there is one
 *     'R' u32 n               send block n again
 *     'Q' (empty)             end of session; the unit goes back to its normal state
 *   Unit -> host:
 *     'B' u32 baud            chosen rate (0 = keep the rate); both sides switch after it
 *     'D' u64 length, 512 bytes
 *                             length = media bytes after the directory sector (for a media
 *                             image: image length - 512), then the directory sector
 *     'K' u32 n, u16 count, 512 bytes
 *                             data block n = media bytes 512*n .. 512*n+511 after the
 *                             directory sector; count = bytes of it in use (512 but for a short
 *                             last block, which is padded with zeros)
 *   Transfer is lock-step: one block in flight, the ACK asks for the next.
 *   A bus unit is also started by "#MTX,<address>" (sent by ASLComPort.cs through TermTx after
 *   ASLMTx2startup).
 *   Library calls:
 *     ASLMTx2startup()        clears input and state, sends 'M'. Returns 0.
 *     ASLMTx2getCFG()         sends 'B' 921600, waits up to 1 s for 'B' (3 tries); on an answer
 *                             drains output and switches the port to the chosen rate (kept
 *                             until quit). 0 ok, -3 no answer.
 *     ASLMTx2getDir(buf)      sends 'D', waits up to 1 s (3 tries). Fills buf[0..511] with the
 *                             directory sector and returns the length (>= 0); -3 no answer.
 *     ASLMTx2startBlock()     sends 'G'. Returns 0.
 *     ASLMTx2getBlock(buf,n)  waits up to 1 s for block n (other frames are skipped); fills
 *                             buf[0..511], sends 'A' n, returns count. -1 timeout, -5 bad CRC.
 *     ASLMTx2retryBlock(n)    sends 'R' n. Returns 0.
 *     ASLMTx2flushInput()     drops received input. Returns 0.
 *     ASLMTx2flushOutput()    waits until written output has left (tcdrain). Returns 0.
 *     ASLMTx2quit()           sends 'Q', drains, puts back the rate from before getCFG. Returns 0.
 */
#define _GNU_SOURCE
#include <errno.h>
#include <fcntl.h>
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <sys/select.h>
#include <termios.h>
#include <time.h>
#include <unistd.h>

#define EXPORT __attribute__((visibility("default")))

#define ASCII_SOH 0x01
#define ASCII_STX 0x02
#define ASCII_EOT 0x04
#define ASCII_ACK 0x06
#define ASCII_NAK 0x15
#define ASCII_SYN 0x16
#define ASCII_CAN 0x18

#define MTX_HOST_MAX_BAUD 921600
#define MTX_TIMEOUT_MS 1000
#define MTX_TRIES 3

static int fd = -1;
static char port_name[256];
static char err_str[512];
static int port_baud = 115200;
static int port_databits = 8;
static int port_parity = 0;
static int port_stopbits = 0;
static int mtx_saved_baud;
static int xm_started;

static unsigned char rx_buf[4096];
static int rx_head;
static int rx_tail;

struct line_buf {
	char buf[1024];
	int len;
	int active;
};
static struct line_buf lb_string, lb_nmea, lb_aslcmd;

/* ---------------------------------------------------------------- helpers */

static int64_t now_ms(void)
{
	struct timespec ts;
	clock_gettime(CLOCK_MONOTONIC, &ts);
	return (int64_t)ts.tv_sec * 1000 + ts.tv_nsec / 1000000;
}

static void set_error(const char *what, int err)
{
	snprintf(err_str, sizeof(err_str), "%s %s: %s", what, port_name, strerror(err));
}

static int copy_out(char *str, int maxLen, const char *src, int len)
{
	if (str == NULL || maxLen <= 0)
		return len;
	if (len > maxLen - 1)
		len = maxLen - 1;
	memcpy(str, src, len);
	str[len] = 0;
	return len;
}

static const struct { int baud; speed_t speed; } speeds[] = {
	{ 50, B50 }, { 75, B75 }, { 110, B110 }, { 134, B134 }, { 150, B150 }, { 200, B200 },
	{ 300, B300 }, { 600, B600 }, { 1200, B1200 }, { 1800, B1800 }, { 2400, B2400 },
	{ 4800, B4800 }, { 9600, B9600 }, { 19200, B19200 }, { 38400, B38400 },
	{ 57600, B57600 }, { 115200, B115200 }, { 230400, B230400 }, { 460800, B460800 },
	{ 500000, B500000 }, { 576000, B576000 }, { 921600, B921600 },
};

static speed_t baud_to_speed(int baud)
{
	speed_t sp = B50;
	unsigned i;
	for (i = 0; i < sizeof(speeds) / sizeof(speeds[0]); i++)
		if (speeds[i].baud <= baud)
			sp = speeds[i].speed;
	return sp;
}

static int apply_settings(int baud, int dataBits, int parity, int stopBits)
{
	struct termios tio;

	if (fd < 0) {
		snprintf(err_str, sizeof(err_str), "Port not open");
		return -1;
	}
	if (tcgetattr(fd, &tio) != 0) {
		set_error("Cannot read settings of", errno);
		return -1;
	}
	cfmakeraw(&tio);
	tio.c_cflag |= CLOCAL | CREAD;
	tio.c_cflag &= ~(CSIZE | PARENB | PARODD | CMSPAR | CSTOPB | CRTSCTS);
	switch (dataBits) {
	case 5: tio.c_cflag |= CS5; break;
	case 6: tio.c_cflag |= CS6; break;
	case 7: tio.c_cflag |= CS7; break;
	default: tio.c_cflag |= CS8; break;
	}
	switch (parity) {
	case 1: tio.c_cflag |= PARENB | PARODD; break;
	case 2: tio.c_cflag |= PARENB; break;
	case 3: tio.c_cflag |= PARENB | CMSPAR | PARODD; break;
	case 4: tio.c_cflag |= PARENB | CMSPAR; break;
	}
	if (stopBits != 0)
		tio.c_cflag |= CSTOPB;
	tio.c_cc[VMIN] = 1;
	tio.c_cc[VTIME] = 0;
	cfsetispeed(&tio, baud_to_speed(baud));
	cfsetospeed(&tio, baud_to_speed(baud));
	if (tcsetattr(fd, TCSANOW, &tio) != 0) {
		set_error("Cannot apply settings to", errno);
		return -1;
	}
	return 0;
}

/* Makes input available in rx_buf. 1 when there is some, 0 on timeout. */
static int rx_wait(int timeout_ms)
{
	int64_t deadline = now_ms() + timeout_ms;

	if (rx_head < rx_tail)
		return 1;
	for (;;) {
		fd_set set;
		struct timeval tv, *tvp = NULL;
		int64_t left = deadline - now_ms();
		int n;

		if (fd < 0) {
			if (timeout_ms >= 0 && left > 0)
				usleep(left * 1000);
			return 0;
		}
		if (timeout_ms >= 0) {
			if (left < 0)
				left = 0;
			tv.tv_sec = left / 1000;
			tv.tv_usec = (left % 1000) * 1000;
			tvp = &tv;
		}
		FD_ZERO(&set);
		FD_SET(fd, &set);
		n = select(fd + 1, &set, NULL, NULL, tvp);
		if (n < 0 && errno == EINTR)
			continue;
		if (n <= 0)
			return 0;
		n = read(fd, rx_buf, sizeof(rx_buf));
		if (n > 0) {
			rx_head = 0;
			rx_tail = n;
			return 1;
		}
		/* Hung up or read error: wait out the time instead of spinning. */
		left = deadline - now_ms();
		if (timeout_ms >= 0 && left > 0)
			usleep(left * 1000);
		else if (timeout_ms < 0)
			usleep(100000);
		if (timeout_ms >= 0)
			return 0;
	}
}

static int rx_byte(int timeout_ms)
{
	if (!rx_wait(timeout_ms))
		return -1;
	return rx_buf[rx_head++];
}

/* Reads len bytes, each within timeout_ms of the one before. 0 ok, -1 timeout. */
static int rx_exact(unsigned char *dst, int len, int timeout_ms)
{
	int i, c;
	for (i = 0; i < len; i++) {
		if ((c = rx_byte(timeout_ms)) < 0)
			return -1;
		dst[i] = (unsigned char)c;
	}
	return 0;
}

static void rx_flush(void)
{
	rx_head = rx_tail = 0;
	if (fd >= 0)
		tcflush(fd, TCIFLUSH);
}

/* Drops input until the line has been quiet for quiet_ms. */
static void rx_purge(int quiet_ms)
{
	while (rx_byte(quiet_ms) >= 0)
		;
}

static int tx(const void *data, int len)
{
	const unsigned char *p = data;
	int done = 0;

	if (fd < 0)
		return -1;
	while (done < len) {
		int n = write(fd, p + done, len - done);
		if (n < 0) {
			if (errno == EINTR)
				continue;
			if (errno == EAGAIN) {
				fd_set set;
				FD_ZERO(&set);
				FD_SET(fd, &set);
				select(fd + 1, NULL, &set, NULL, NULL);
				continue;
			}
			set_error("Cannot write to", errno);
			return -1;
		}
		done += n;
	}
	return done;
}

static int tx_byte(int b)
{
	unsigned char c = (unsigned char)b;
	return tx(&c, 1);
}

static unsigned short crc16(const unsigned char *p, int len, unsigned short crc)
{
	int i;
	while (len-- > 0) {
		crc ^= (unsigned short)(*p++) << 8;
		for (i = 0; i < 8; i++)
			crc = (crc & 0x8000) ? (unsigned short)((crc << 1) ^ 0x1021) : (unsigned short)(crc << 1);
	}
	return crc;
}

static uint32_t get_u32(const unsigned char *p)
{
	return (uint32_t)p[0] | (uint32_t)p[1] << 8 | (uint32_t)p[2] << 16 | (uint32_t)p[3] << 24;
}

static void put_u32(unsigned char *p, uint32_t v)
{
	p[0] = v; p[1] = v >> 8; p[2] = v >> 16; p[3] = v >> 24;
}

/* ------------------------------------------------------------ port calls */

EXPORT int ASLComPort_version(void)
{
	return 2000;
}

EXPORT int ASLComPort_init(void)
{
	rx_head = rx_tail = 0;
	memset(&lb_string, 0, sizeof(lb_string));
	memset(&lb_nmea, 0, sizeof(lb_nmea));
	memset(&lb_aslcmd, 0, sizeof(lb_aslcmd));
	err_str[0] = 0;
	return 0;
}

EXPORT int ASLComPort_close(void)
{
	if (fd >= 0)
		close(fd);
	fd = -1;
	rx_head = rx_tail = 0;
	mtx_saved_baud = 0;
	return 0;
}

EXPORT int ASLComPort_open(const char *deviceName, int baudRate, int dataBits, int parity, int stopBits)
{
	char path[300];
	const char *name = deviceName ? deviceName : "";
	int flags;

	ASLComPort_close();
	if (strncmp(name, "\\\\.\\", 4) == 0)
		name += 4;
	snprintf(port_name, sizeof(port_name), "%s", name);
	if (name[0] == '/')
		snprintf(path, sizeof(path), "%s", name);
	else
		snprintf(path, sizeof(path), "/dev/%s", name);

	fd = open(path, O_RDWR | O_NOCTTY | O_NONBLOCK);
	if (fd < 0) {
		set_error("Cannot open", errno);
		return -1;
	}
	flags = fcntl(fd, F_GETFL);
	fcntl(fd, F_SETFL, flags & ~O_NONBLOCK);
	if (apply_settings(baudRate, dataBits, parity, stopBits) != 0) {
		ASLComPort_close();
		return -1;
	}
	tcflush(fd, TCIOFLUSH);
	port_baud = baudRate;
	port_databits = dataBits;
	port_parity = parity;
	port_stopbits = stopBits;
	err_str[0] = 0;
	return 0;
}

EXPORT int ASLComPort_changeBaudRate(int newBaudRate)
{
	if (apply_settings(newBaudRate, port_databits, port_parity, port_stopbits) != 0)
		return -1;
	port_baud = newBaudRate;
	return 0;
}

EXPORT int ASLComPort_getErrorString(char *str, int maxLen)
{
	return copy_out(str, maxLen, err_str, strlen(err_str));
}

EXPORT int ASLComPort_isHighSpeedSupported(void)
{
	return 1;
}

EXPORT int ASLComPort_getPortName(char *str, int maxLen)
{
	return copy_out(str, maxLen, port_name, strlen(port_name));
}

EXPORT int ASLComPort_getPortBaud(void) { return port_baud; }
EXPORT int ASLComPort_getPortDataBits(void) { return port_databits; }
EXPORT int ASLComPort_getPortParity(void) { return port_parity; }
EXPORT int ASLComPort_getPortStopBits(void) { return port_stopbits; }

EXPORT int ASLComPort_getByte(int timeOut)
{
	return rx_byte(timeOut);
}

/* start == 0: any line; otherwise a line begins at the start character. check: validate "*HH". */
static int aslcmd_check(const char *s, int len)
{
	int sum = 0, i, hi, lo;

	if (len < 4 || s[len - 3] != '*')
		return 1;
	hi = s[len - 2];
	lo = s[len - 1];
	hi = hi >= 'A' ? hi - 'A' + 10 : hi - '0';
	lo = lo >= 'A' ? lo - 'A' + 10 : lo - '0';
	if (hi < 0 || hi > 15 || lo < 0 || lo > 15)
		return 0;
	for (i = 1; i < len - 3; i++)
		sum += (unsigned char)s[i];
	return ((sum + hi * 16 + lo) & 0xFF) == 0;
}

static int build_line(struct line_buf *lb, char start, int check, char *str, int maxLen, int timeOut)
{
	int64_t deadline = now_ms() + timeOut;

	if (str != NULL && maxLen > 0)
		str[0] = 0;
	for (;;) {
		int left = timeOut < 0 ? -1 : (int)(deadline - now_ms());
		int c;
		if (timeOut >= 0 && left < 0)
			left = 0;
		if ((c = rx_byte(left)) < 0)
			return -1;
		if (c == '\r' || c == '\n') {
			if (lb->active && lb->len > 0 && (!check || aslcmd_check(lb->buf, lb->len))) {
				int len = lb->len;
				lb->active = 0;
				lb->len = 0;
				return copy_out(str, maxLen, lb->buf, len);
			}
			lb->active = 0;
			lb->len = 0;
			continue;
		}
		if (start != 0 && c == start) {
			lb->active = 1;
			lb->len = 0;
		} else if (start == 0 && !lb->active) {
			lb->active = 1;
			lb->len = 0;
		} else if (!lb->active) {
			continue;
		}
		if (lb->len < (int)sizeof(lb->buf) - 1) {
			lb->buf[lb->len++] = (char)c;
		} else {
			lb->active = 0;
			lb->len = 0;
		}
	}
}

EXPORT int ASLComPort_buildString(char *str, int maxLen, int timeOut)
{
	return build_line(&lb_string, 0, 0, str, maxLen, timeOut);
}

EXPORT int ASLComPort_buildNMEA(char *str, int maxLen, int timeOut)
{
	return build_line(&lb_nmea, '$', 0, str, maxLen, timeOut);
}

EXPORT int ASLComPort_buildASLCMD(char *str, int maxLen, int timeOut)
{
	return build_line(&lb_aslcmd, '#', 1, str, maxLen, timeOut);
}

EXPORT int ASLComPort_writeByte(int bvalue)
{
	return tx_byte(bvalue);
}

EXPORT int ASLComPort_writeBytes(const unsigned char *buffer, int len)
{
	return tx(buffer, len);
}

/* ---------------------------------------------------------------- XModem */

EXPORT int ASLComPort_XModemStart(void)
{
	xm_started = 0;
	rx_flush();
	return 0;
}

EXPORT int ASLComPort_getXModemBlock(unsigned char *buffer2048, int timeOut, int blockNumber)
{
	int64_t deadline = now_ms() + timeOut;
	int expected = blockNumber & 0xFF;

	for (;;) {
		unsigned char hdr[2], crc[2];
		unsigned char *data = buffer2048 + 6;
		int left = timeOut < 0 ? -1 : (int)(deadline - now_ms());
		int c, size;

		if (timeOut >= 0 && left < 0)
			left = 0;
		c = rx_byte(left);
		if (c < 0) {
			tx_byte(xm_started ? ASCII_NAK : 'C');
			return -1;
		}
		if (c == ASCII_EOT) {
			tx_byte(ASCII_ACK);
			return -2;
		}
		if (c == ASCII_CAN) {
			if (rx_byte(1000) == ASCII_CAN)
				return -3;
			continue;
		}
		if (c == ASCII_SOH)
			size = 128;
		else if (c == ASCII_STX)
			size = 1024;
		else
			continue;
		if (rx_exact(hdr, 2, 1000) != 0 || rx_exact(data, size, 1000) != 0 ||
		    rx_exact(crc, 2, 1000) != 0 || (hdr[0] ^ hdr[1]) != 0xFF ||
		    crc16(data, size, 0) != ((crc[0] << 8) | crc[1])) {
			rx_purge(100);
			tx_byte(xm_started ? ASCII_NAK : 'C');
			return -1;
		}
		if (hdr[0] == ((expected - 1) & 0xFF) && xm_started) {
			tx_byte(ASCII_ACK);
			continue;
		}
		if (hdr[0] != expected) {
			tx_byte(ASCII_CAN);
			tx_byte(ASCII_CAN);
			return -3;
		}
		tx_byte(ASCII_ACK);
		xm_started = 1;
		buffer2048[0] = (unsigned char)c;
		buffer2048[1] = hdr[0];
		buffer2048[2] = hdr[1];
		buffer2048[3] = 0;
		buffer2048[4] = size & 0xFF;
		buffer2048[5] = size >> 8;
		return size;
	}
}

/* ------------------------------------------------------------- ASLMTx2 */

static int mtx_send(int type, const unsigned char *payload, int len)
{
	unsigned char frame[16 + 1024];
	unsigned short crc;

	frame[0] = ASCII_SYN;
	frame[1] = (unsigned char)type;
	frame[2] = len & 0xFF;
	frame[3] = len >> 8;
	if (len > 0)
		memcpy(frame + 4, payload, len);
	crc = crc16(frame + 1, 3 + len, 0);
	frame[4 + len] = crc >> 8;
	frame[5 + len] = crc & 0xFF;
	return tx(frame, 6 + len) < 0 ? -1 : 0;
}

/*
 * Waits up to timeout_ms for a frame of type want; frames of other types are read and skipped.
 * Returns the payload length, -1 on timeout, -5 on a bad CRC of a frame of type want.
 */
static int mtx_recv(int want, unsigned char *payload, int maxLen, int timeout_ms)
{
	int64_t deadline = now_ms() + timeout_ms;
	int c = -1;

	for (;;) {
		unsigned char hdr[3], crc[2];
		int left, len;

		if (c != ASCII_SYN) {
			left = (int)(deadline - now_ms());
			if (left < 0)
				left = 0;
			if ((c = rx_byte(left)) < 0)
				return -1;
			if (c != ASCII_SYN)
				continue;
		}
		c = -1;
		if (rx_exact(hdr, 1, 500) != 0)
			return -1;
		if (hdr[0] == ASCII_SYN) {
			c = ASCII_SYN;
			continue;
		}
		if (rx_exact(hdr + 1, 2, 500) != 0)
			return -1;
		len = hdr[1] | hdr[2] << 8;
		if (len > maxLen)
			continue;
		if (rx_exact(payload, len, 500) != 0 || rx_exact(crc, 2, 500) != 0)
			return -1;
		if (crc16(payload, len, crc16(hdr, 3, 0)) != ((crc[0] << 8) | crc[1])) {
			if (hdr[0] == want)
				return -5;
			continue;
		}
		if (hdr[0] == want)
			return len;
	}
}

EXPORT int ASLComPort_ASLMTx2startup(void)
{
	mtx_saved_baud = 0;
	rx_flush();
	mtx_send('M', (const unsigned char *)"MTX2", 4);
	return 0;
}

EXPORT int ASLComPort_ASLMTx2getCFG(void)
{
	unsigned char p[8];
	int i;

	for (i = 0; i < MTX_TRIES; i++) {
		put_u32(p, MTX_HOST_MAX_BAUD);
		mtx_send('B', p, 4);
		if (mtx_recv('B', p, sizeof(p), MTX_TIMEOUT_MS) == 4) {
			int baud = (int)get_u32(p);
			if (baud > 0 && baud != port_baud) {
				tcdrain(fd);
				if (mtx_saved_baud == 0)
					mtx_saved_baud = port_baud;
				if (ASLComPort_changeBaudRate(baud) != 0)
					return -1;
				usleep(20000);
			}
			return 0;
		}
	}
	return -3;
}

EXPORT int64_t ASLComPort_ASLMTx2getDir(unsigned char *buffer512)
{
	unsigned char p[8 + 512];
	int i;

	for (i = 0; i < MTX_TRIES; i++) {
		mtx_send('D', NULL, 0);
		if (mtx_recv('D', p, sizeof(p), MTX_TIMEOUT_MS) == (int)sizeof(p)) {
			memcpy(buffer512, p + 8, 512);
			return (int64_t)((uint64_t)get_u32(p) | (uint64_t)get_u32(p + 4) << 32);
		}
	}
	return -3;
}

EXPORT int ASLComPort_ASLMTx2startBlock(void)
{
	mtx_send('G', NULL, 0);
	return 0;
}

EXPORT int ASLComPort_ASLMTx2getBlock(unsigned char *buffer512, int blockNumber)
{
	unsigned char p[6 + 512];
	int64_t deadline = now_ms() + MTX_TIMEOUT_MS;

	for (;;) {
		int left = (int)(deadline - now_ms());
		int rc;
		if (left < 0)
			return -1;
		rc = mtx_recv('K', p, sizeof(p), left);
		if (rc < 0)
			return rc;
		if (rc == (int)sizeof(p) && get_u32(p) == (uint32_t)blockNumber) {
			memcpy(buffer512, p + 6, 512);
			mtx_send('A', p, 4);
			return p[4] | p[5] << 8;
		}
	}
}

EXPORT int ASLComPort_ASLMTx2retryBlock(int blockNumber)
{
	unsigned char p[4];
	put_u32(p, (uint32_t)blockNumber);
	mtx_send('R', p, 4);
	return 0;
}

EXPORT int ASLComPort_ASLMTx2flushInput(void)
{
	rx_flush();
	return 0;
}

EXPORT int ASLComPort_ASLMTx2flushOutput(void)
{
	if (fd >= 0)
		tcdrain(fd);
	return 0;
}

EXPORT int ASLComPort_ASLMTx2quit(void)
{
	mtx_send('Q', NULL, 0);
	if (fd >= 0)
		tcdrain(fd);
	if (mtx_saved_baud != 0) {
		ASLComPort_changeBaudRate(mtx_saved_baud);
		mtx_saved_baud = 0;
	}
	return 0;
}
