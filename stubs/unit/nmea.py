"""nmea.py - GNSS receiver output of the unit STAND-IN (unit.py).

Stands in for the satellite-navigation receiver whose NMEA 0183 sentences a unit passes on over
its serial line, which the program shows on its Visualise card (src/Main/NavSat.2.cs,
NMEA_sentences.cs, NavSat_*_NMEA.cs). Written from those parsers; it computes every sentence
from a positions file, nothing is canned.

    src = NmeaSource("positions.txt")
    for line in src.sentences(time.time()):    # each "$....*HH\r\n"
        link.write(line.encode("ascii"))

Positions file (plain text, one item a line, '#' starts a comment, blank lines ignored):

    epoch SECONDS
        Starts a timed epoch. SECONDS counts from the first sentences() call. The epoch with the
        greatest SECONDS not after the elapsed time is in force; before the first epoch the first
        one is used, after the last the last one stays. Lines before any 'epoch' line belong to
        an epoch at 0 s.
    pos LAT LON ALT [sep=METRES] [sog=KNOTS] [cog=DEGREES]
        Receiver position: latitude and longitude in signed decimal degrees (north and east
        positive), ALT = height above mean sea level in metres, sep = geoid separation (the
        geoid's height above the WGS84 ellipsoid, default 0), sog / cog = speed over
        ground in knots and true course (default 0). An epoch without a 'pos' line keeps the
        position of the epoch before it.
    sat SYSTEM ID ELEV AZIM SNR USED
        One satellite in view. SYSTEM: GPS|GP, GLONASS|GL, GALILEO|GA, BEIDOU|BDS|GB|BD.
        ID: the satellite number (GPS PRN 1-32, GLONASS slot 1-32 which becomes NMEA ID 65-96,
        an ID 65-96 is taken as it is; Galileo 1-36; BeiDou 1-63). ELEV -90..90 and AZIM 0..359
        in degrees, SNR in dB-Hz (0 or '-' = not tracked, field left empty), USED 1/0 (also
        Y/N, yes/no): satellite used in the fix. An epoch has the 'sat' lines written in it.

Sentences for one call, in this order (position sentence first, course sentence last, as the
program's parser needs: NMEA_sentences.cs builds its display record from the data collected so far
when a GGA or RMC with a new time stamp arrives, and ProcessMsgRMC zeroes speed and course before
it builds, so a record built by RMC always shows speed 0; built by GGA it carries the last RMC's
speed and course):
    xxGGA, xxGNS           xx = the one constellation's talker (GP/GL/GA/GB) when all satellites
                           in view belong to one, else GN (combined)
    ttGSA                  one per constellation in view (12 IDs each, more used satellites
                           give further GSA sentences of that talker), each with the
                           PDOP/HDOP/VDOP of the combined solution and the NMEA 4.10 system ID
    ttGSV                  per constellation, 4 satellites a message, any number of messages
    xxRMC
Talkers: GPS GP, GLONASS GL, Galileo GA, BeiDou GB.

Fix: a 3D fix needs at least 3 + (number of constellations used) used satellites with a solvable
geometry; DOPs come from the used satellites' elevations/azimuths (east/north/up line-of-sight
rows plus one clock column per constellation). Without a fix: GGA quality 0, RMC status V,
GSA mode 1, DOPs 99.99, position fields empty.
UTC time and date come from t (seconds since 1970); times carry hundredths.

Python 3 standard library only.
"""

import math
import time

SYSTEMS = {
    'GPS': 'GP', 'GP': 'GP',
    'GLONASS': 'GL', 'GL': 'GL',
    'GALILEO': 'GA', 'GA': 'GA',
    'BEIDOU': 'GB', 'BDS': 'GB', 'GB': 'GB', 'BD': 'GB',
}
TALKER_ORDER = ['GP', 'GL', 'GA', 'GB']          # also the order of GNS mode letters
SYSTEM_ID = {'GP': 1, 'GL': 2, 'GA': 3, 'GB': 4}  # NMEA 4.10 GSA system ID
NO_DOP = 99.99


def checksum(body):
    """XOR of the characters between '$' and '*', two upper-case hex digits."""
    c = 0
    for ch in body:
        c ^= ord(ch)
    return '%02X' % c


def sentence(body):
    return '$%s*%s\r\n' % (body, checksum(body))


class Sat:
    def __init__(self, talker, nmea_id, elev, azim, snr, used):
        self.talker = talker
        self.id = nmea_id
        self.elev = elev
        self.azim = azim
        self.snr = snr
        self.used = used


class Epoch:
    def __init__(self, at):
        self.at = at
        self.pos = None          # (lat, lon, alt, sep, sog, cog)
        self.sats = []


def _flag(text):
    t = text.strip().upper()
    if t in ('1', 'Y', 'YES', 'TRUE', 'U'):
        return True
    if t in ('0', 'N', 'NO', 'FALSE', '-'):
        return False
    raise ValueError('used flag %r is not 1/0' % text)


def load_positions(path):
    """Reads a positions file into a list of Epoch, sorted by time."""
    epochs = []
    current = None
    with open(path, 'r', encoding='utf-8') as f:
        for lineno, raw in enumerate(f, 1):
            line = raw.split('#', 1)[0].strip()
            if not line:
                continue
            words = line.split()
            key = words[0].lower()
            try:
                if key == 'epoch':
                    if len(words) != 2:
                        raise ValueError('epoch takes one number')
                    current = Epoch(float(words[1]))
                    epochs.append(current)
                    continue
                if current is None:
                    current = Epoch(0.0)
                    epochs.append(current)
                if key == 'pos':
                    if len(words) < 4:
                        raise ValueError('pos needs LAT LON ALT')
                    lat, lon, alt = float(words[1]), float(words[2]), float(words[3])
                    if not -90.0 <= lat <= 90.0 or not -180.0 <= lon <= 180.0:
                        raise ValueError('latitude/longitude out of range')
                    opts = {'sep': 0.0, 'sog': 0.0, 'cog': 0.0}
                    for w in words[4:]:
                        name, eq, value = w.partition('=')
                        if not eq or name.lower() not in opts:
                            raise ValueError('unknown pos option %r' % w)
                        opts[name.lower()] = float(value)
                    current.pos = (lat, lon, alt, opts['sep'], opts['sog'], opts['cog'] % 360.0)
                elif key == 'sat':
                    if len(words) != 7:
                        raise ValueError('sat needs SYSTEM ID ELEV AZIM SNR USED')
                    talker = SYSTEMS.get(words[1].upper())
                    if talker is None:
                        raise ValueError('unknown system %r' % words[1])
                    sid = int(words[2])
                    if talker == 'GL' and 1 <= sid <= 32:
                        sid += 64
                    limit = {'GP': (1, 32), 'GL': (65, 96), 'GA': (1, 36), 'GB': (1, 63)}[talker]
                    if not limit[0] <= sid <= limit[1]:
                        raise ValueError('satellite ID %s out of range for %s'
                                         % (words[2], words[1]))
                    elev = float(words[3])
                    azim = float(words[4]) % 360.0
                    if not -90.0 <= elev <= 90.0:
                        raise ValueError('elevation out of range')
                    snr = 0 if words[5] == '-' else int(round(float(words[5])))
                    if not 0 <= snr <= 99:
                        raise ValueError('SNR out of range 0..99')
                    current.sats.append(Sat(talker, sid, elev, azim, snr, _flag(words[6])))
                else:
                    raise ValueError('unknown item %r' % words[0])
            except ValueError as e:
                raise ValueError('%s line %d: %s' % (path, lineno, e))
    if not epochs:
        raise ValueError('%s: no epochs' % path)
    epochs.sort(key=lambda e: e.at)
    previous = None
    for e in epochs:
        if e.pos is None:
            e.pos = previous
        previous = e.pos
    if epochs[0].pos is None:
        raise ValueError('%s: the first epoch has no pos line' % path)
    return epochs


def _invert(m):
    """Gauss-Jordan inverse of a small square matrix; None if singular."""
    n = len(m)
    a = [list(row) + [1.0 if i == j else 0.0 for j in range(n)] for i, row in enumerate(m)]
    for col in range(n):
        pivot = max(range(col, n), key=lambda r: abs(a[r][col]))
        if abs(a[pivot][col]) < 1e-12:
            return None
        a[col], a[pivot] = a[pivot], a[col]
        p = a[col][col]
        a[col] = [v / p for v in a[col]]
        for r in range(n):
            if r != col and a[r][col] != 0.0:
                f = a[r][col]
                a[r] = [v - f * w for v, w in zip(a[r], a[col])]
    return [row[n:] for row in a]


def dops(used):
    """(PDOP, HDOP, VDOP) of the used satellites, or None when no 3D solution is possible."""
    systems = [t for t in TALKER_ORDER if any(s.talker == t for s in used)]
    ncols = 3 + len(systems)
    if len(used) < ncols:
        return None
    rows = []
    for s in used:
        el, az = math.radians(s.elev), math.radians(s.azim)
        row = [-math.cos(el) * math.sin(az), -math.cos(el) * math.cos(az), -math.sin(el)]
        row += [1.0 if s.talker == t else 0.0 for t in systems]
        rows.append(row)
    hth = [[sum(r[i] * r[j] for r in rows) for j in range(ncols)] for i in range(ncols)]
    q = _invert(hth)
    if q is None or min(q[0][0], q[1][1], q[2][2]) < 0:
        return None
    hdop = math.sqrt(q[0][0] + q[1][1])
    vdop = math.sqrt(q[2][2])
    pdop = math.sqrt(q[0][0] + q[1][1] + q[2][2])
    if pdop > 99.99:
        return None
    return pdop, hdop, vdop


def _lat(deg):
    a = abs(deg)
    d = int(a)
    m = (a - d) * 60.0
    if round(m, 5) >= 60.0:
        d, m = d + 1, 0.0
    return '%02d%08.5f' % (d, m), ('N' if deg >= 0 else 'S')


def _lon(deg):
    a = abs(deg)
    d = int(a)
    m = (a - d) * 60.0
    if round(m, 5) >= 60.0:
        d, m = d + 1, 0.0
    return '%03d%08.5f' % (d, m), ('E' if deg >= 0 else 'W')


class NmeaSource:
    def __init__(self, path):
        self.epochs = load_positions(path)
        self.t0 = None

    def epoch_at(self, t):
        if self.t0 is None:
            self.t0 = t
        elapsed = t - self.t0
        chosen = self.epochs[0]
        for e in self.epochs:
            if e.at <= elapsed:
                chosen = e
            else:
                break
        return chosen

    def sentences(self, t):
        ep = self.epoch_at(t)
        lat, lon, alt, sep, sog, cog = ep.pos
        used = [s for s in ep.sats if s.used]
        dop = dops(used)
        fix = dop is not None
        pdop, hdop, vdop = dop if fix else (NO_DOP, NO_DOP, NO_DOP)

        # UTC from t, hundredths of a second
        cs = int(round(t * 100.0))
        secs, hund = divmod(cs, 100)
        tm = time.gmtime(secs)
        hhmmss = '%02d%02d%02d.%02d' % (tm.tm_hour, tm.tm_min, tm.tm_sec, hund)
        ddmmyy = '%02d%02d%02d' % (tm.tm_mday, tm.tm_mon, tm.tm_year % 100)

        in_view = [t_ for t_ in TALKER_ORDER if any(s.talker == t_ for s in ep.sats)]
        pos_talker = in_view[0] if len(in_view) == 1 else 'GN'

        if fix:
            la, ns = _lat(lat)
            lo, ew = _lon(lon)
        else:
            la = ns = lo = ew = ''
        out = []

        # GGA: time, lat, N/S, lon, E/W, quality, satellites used, HDOP, alt, M, sep, M, age,
        # station
        out.append(sentence('%sGGA,%s,%s,%s,%s,%s,%d,%02d,%.2f,%s,M,%s,M,,' % (
            pos_talker, hhmmss, la, ns, lo, ew, 1 if fix else 0, len(used), hdop,
            ('%.1f' % alt) if fix else '', ('%.1f' % sep) if fix else '')))

        # GNS: time, lat, N/S, lon, E/W, mode (one letter per constellation), used, HDOP, alt,
        # sep, age, station
        if pos_talker == 'GN':
            mode = ''.join('A' if fix and any(s.talker == t_ for s in used) else 'N'
                           for t_ in TALKER_ORDER)
        else:
            mode = 'A' if fix else 'N'
        out.append(sentence('%sGNS,%s,%s,%s,%s,%s,%s,%02d,%.2f,%s,%s,,' % (
            pos_talker, hhmmss, la, ns, lo, ew, mode, len(used), hdop,
            ('%.1f' % alt) if fix else '', ('%.1f' % sep) if fix else '')))

        # GSA per constellation in view (GP alone when none is): mode, fix type, 12 IDs, PDOP,
        # HDOP, VDOP, system ID
        for t_ in (in_view or ['GP']):
            ids = [s.id for s in used if s.talker == t_]
            groups = [ids[i:i + 12] for i in range(0, len(ids), 12)] or [[]]
            for g in groups:
                slots = ['%02d' % i for i in g] + [''] * (12 - len(g))
                out.append(sentence('%sGSA,A,%d,%s,%.2f,%.2f,%.2f,%d' % (
                    t_, 3 if fix else 1, ','.join(slots), pdop, hdop, vdop, SYSTEM_ID[t_])))

        # GSV per constellation: messages, message number, satellites in view, then per
        # satellite ID, elevation, azimuth, SNR (4 a message)
        for t_ in in_view:
            sats = [s for s in ep.sats if s.talker == t_]
            nmsg = (len(sats) + 3) // 4
            for m in range(nmsg):
                part = sats[m * 4:m * 4 + 4]
                fields = []
                for s in part:
                    fields.append('%02d,%02d,%03d,%s' % (
                        s.id, int(round(s.elev)), int(round(s.azim)) % 360,
                        ('%02d' % s.snr) if s.snr > 0 else ''))
                out.append(sentence('%sGSV,%d,%d,%02d,%s' % (
                    t_, nmsg, m + 1, len(sats), ','.join(fields))))
        # RMC: time, status, lat, N/S, lon, E/W, speed (kn), course, date, magvar, E/W, mode
        out.append(sentence('%sRMC,%s,%s,%s,%s,%s,%s,%s,%s,%s,,,%s' % (
            pos_talker, hhmmss, 'A' if fix else 'V', la, ns, lo, ew,
            ('%.3f' % sog) if fix else '', ('%.2f' % cog) if fix else '', ddmmyy,
            'A' if fix else 'N')))
        return out
