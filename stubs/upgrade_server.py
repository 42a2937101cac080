#!/usr/bin/env python3
"""upgrade_server.py - STAND-IN for the upgrade server.

Stands in for the web server the program asks for firmware versions, firmware text and user
guide links (src/Main/URLStore.cs genUpgradeURL, UpgradesGUI.cs ui_doCheckAsync /
ui_doUpgradeAsync, UserGuides.cs OpenUserGuide_async / SetUserGuides / checkWebDataError).
Written from those callers; every reply is built from the firmware folder named on the command
line. It listens on 127.0.0.1 only and never connects anywhere.

    python3 stubs/upgrade_server.py --port N --firmware DIR

The program reaches it as an HTTP proxy (http_proxy=http://127.0.0.1:N), so request lines come
as absolute URIs ("GET http://<host>/aslupgrade-request.php?... HTTP/1.1"); plain paths
("GET /aslupgrade-request.php?...") are taken the same way. The host in the URI is ignored.
Any other path gets 404; other methods (CONNECT included) get 501.

REQUEST  GET /aslupgrade-request.php?V=1&PID=&SN=&CURVER=&TARGETVER=&ATPVER=&SINGLE=&VERONLY=
             &ACC=&OPTS=&DB=&VC=
  Used here: PID (product ID), SINGLE (1 = single-channel firmware, only ever 1 for PID 16),
  VERONLY (1 = "check for upgrade" or user guide lookup, 0 = "upgrade now": send the firmware).
  Not used: V (must be 1), SN, CURVER, TARGETVER (the program always sends it empty), ATPVER,
  ACC (0 upgrade, 1 user guide), OPTS, DB, VC (a check code; not checked).

FIRMWARE FOLDER (DIR)
  PID_<pid>_V<version>.txt     firmware text for product <pid>
  PID_<pid>s_V<version>.txt    single-channel firmware text for product <pid>
      <version> as the program's ASLVersion reads it: <major>.<minor>[.<subminor>][letter],
      e.g. PID_16_V4.12.txt, PID_16s_V3.10.txt, PID_23_V2.05b.txt. Versions are ordered the
      way ASLVersion compares them (numbers, then the letter); the newest one is offered.
  userguides.txt (optional)    one link a line: "<key> <url>", key 16, 16s, 17, 22, 23, 27
      (the keys UserGuides.SetUserGuides reads); sent as "UserGuide_<key>: <url>". The program
      drops links shorter than 28 characters, adds its own query to links ending ".php", and
      opens only absolute http/https links from the side-menu picture.
  warnings.txt (optional)      one warning a line: "<pid>[s] <version> <text>"; when that
      firmware is the one offered, "Warning: <text>" is sent (the program splits it at ',').
  In the .txt lists blank lines and lines starting with '#' are skipped. Files are read on
  every request, so the folder may change while the server runs.

REPLY  (text/plain, LF line ends)
  Msg: OK
  Ver: <version>                 the newest firmware of the kind asked for (SINGLE)
  Warning: <text>                if warnings.txt has one for that firmware
  UserGuide_<key>: <url>         every line of userguides.txt
  and for VERONLY=0 (upgrade now):
  "<CODE>" LF, the firmware file content as stored (byte for byte), "</CODE>" LF
  Errors (the program shows the Msg text): no firmware file for the PID at all
  -> "Msg: Unknown product ID <pid>"; a known PID without firmware of the kind asked for -> for a
  check the reply is OK with the guide lines but no "Ver:" line (the program then reports "No
  version information available"), for an upgrade "Msg: No <single channel >firmware available
  for product <pid>"; a missing or bad PID or V -> "Msg: Bad request: <field>".
  Note for firmware files: the program takes the text only if "</CODE>" sits at character 1024
  of the reply or later, so short files are refused by the program ("Upgrade data missing").

Python 3 standard library only.
"""

import argparse
import os
import re
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit, parse_qs

FIRMWARE_RE = re.compile(r'^PID_(\d+)(s?)_V(.+)\.txt$')
REQUEST_PATH = '/aslupgrade-request.php'


def parse_version(text):
    """(major, minor, subminor, revision) as ASLVersion.Set reads text, None if it is invalid."""
    m = re.fullmatch(r'[vV]?(\d+)[._](\d+)(?:[._](\d+))?([A-Za-z])?', text.strip())
    if m is None or int(m.group(1)) == 0:
        return None
    rev = ord(m.group(4).upper()) - ord('A') if m.group(4) else 0
    return (int(m.group(1)), int(m.group(2)), int(m.group(3) or 0), rev)


def read_list(path):
    """Lines of a list file split into (first word, rest), comments and blank lines skipped."""
    items = []
    try:
        with open(path, encoding='utf-8') as f:
            for line in f:
                line = line.strip()
                if not line or line.startswith('#'):
                    continue
                parts = line.split(None, 1)
                items.append((parts[0], parts[1].strip() if len(parts) > 1 else ''))
    except FileNotFoundError:
        pass
    return items


def firmware_files(folder, pid):
    """{single(bool): [(version key, version text, file name)]} for the product."""
    found = {False: [], True: []}
    for name in sorted(os.listdir(folder)):
        m = FIRMWARE_RE.match(name)
        if m is None or int(m.group(1)) != pid:
            continue
        key = parse_version(m.group(3))
        if key is None:
            continue
        found[m.group(2) == 's'].append((key, m.group(3), name))
    return found


def build_reply(folder, query):
    """Reply body (bytes) for an aslupgrade-request.php query."""
    def arg(name):
        values = query.get(name)
        return values[0] if values else ''

    if arg('V') != '1':
        return b'Msg: Bad request: V\n'
    try:
        pid = int(arg('PID'))
    except ValueError:
        return b'Msg: Bad request: PID\n'
    single = arg('SINGLE') == '1'
    upgrade = arg('VERONLY') == '0'

    found = firmware_files(folder, pid)
    if not found[False] and not found[True]:
        return ('Msg: Unknown product ID %d\n' % pid).encode()
    kind = found[single]
    if upgrade and not kind:
        return ('Msg: No %sfirmware available for product %d\n'
                % ('single channel ' if single else '', pid)).encode()

    lines = ['Msg: OK']
    newest = max(kind, key=lambda item: item[0]) if kind else None
    if newest is not None:
        lines.append('Ver: ' + newest[1])
        pid_key = '%d%s' % (pid, 's' if single else '')
        for who, rest in read_list(os.path.join(folder, 'warnings.txt')):
            parts = rest.split(None, 1)
            if (who == pid_key and len(parts) == 2
                    and parse_version(parts[0]) == newest[0]):
                lines.append('Warning: ' + parts[1])
                break
    for key, url in read_list(os.path.join(folder, 'userguides.txt')):
        lines.append('UserGuide_%s: %s' % (key, url))
    body = ('\n'.join(lines) + '\n').encode()

    if upgrade:
        with open(os.path.join(folder, newest[2]), 'rb') as f:
            firmware = f.read()
        body += b'<CODE>\n' + firmware + b'</CODE>\n'
    return body


class Handler(BaseHTTPRequestHandler):
    protocol_version = 'HTTP/1.1'
    folder = '.'

    def do_GET(self):
        parts = urlsplit(self.path)
        if parts.path != REQUEST_PATH:
            self.reply(404, b'Not found\n')
            return
        body = build_reply(self.folder, parse_qs(parts.query, keep_blank_values=True))
        self.reply(200, body)

    def reply(self, code, body):
        self.send_response(code)
        self.send_header('Content-Type', 'text/plain; charset=utf-8')
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)


def main():
    ap = argparse.ArgumentParser(description='Stand-in for the upgrade server.')
    ap.add_argument('--port', type=int, required=True)
    ap.add_argument('--firmware', required=True, help='folder of firmware files')
    args = ap.parse_args()
    if not os.path.isdir(args.firmware):
        sys.exit('no such folder: ' + args.firmware)
    Handler.folder = args.firmware
    server = ThreadingHTTPServer(('127.0.0.1', args.port), Handler)
    print('upgrade server on 127.0.0.1:%d, firmware in %s'
          % (server.server_address[1], args.firmware), file=sys.stderr, flush=True)
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass


if __name__ == '__main__':
    main()
