#!/usr/bin/env python3
# Stand-in for the exchange's HTTP servers (not the project's code): serves the folder www/ beside it
# on 127.0.0.1 with Debian's python3 http.server.
#  GET  /<path>                 files of www/ with Range (update server of LiveUpdate:
#                               www/update/<PROJECT>/version, version_<v>, <head>/<file>)
#  POST /report/query, /report/load   report server of Manage.Enquiry's MemberControl: lists / sends www/report/<path>
#  POST /bill/query, /bill/download   bill server of the trade controls' BillPage: lists / sends www/bill/<path>
# A POST body is the client's tp_code parameter (ReportManagement.GetRepostParam of Manage.Enquiry and of the trade controls, each with its own
# key: KEYS); the path is its third field. Usage: webserver.py [port]   (default 8090)
import base64, os, sys, urllib.parse
from http.server import ThreadingHTTPServer, SimpleHTTPRequestHandler

ROOT = os.path.join(os.path.dirname(os.path.abspath(__file__)), 'www')
CODER64 = bytes.maketrans(b'0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz+/',
                          b'ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/')

# REPORT_DEFAULT_KEY of each client: Manage.Enquiry (report) 19 zero bytes, the trade controls (bill) its ASCII text
KEYS = {'report': bytes(19), 'bill': b'REPORT_DEFAULT_KEY_PLACEHOLDER'}

def xor(data, key):
    return bytes(b ^ key[i % len(key)] for i, b in enumerate(data))

def fields(area, body):
    """tp_code = Coder64(time text XOR KEY, 0, user fields XOR (KEY XOR time text));
    fields: operator, member, path, start, end."""
    code = urllib.parse.unquote(body.decode('latin-1').split('tp_code=', 1)[1])
    raw = base64.b64decode(code.encode('latin-1').translate(CODER64))
    time, user = raw.split(b'\0', 1)
    key = xor(KEYS[area], xor(time, KEYS[area]))
    return xor(user, key).decode('utf-8', 'replace').split('\0')

def local(area, path):
    full = os.path.normpath(os.path.join(ROOT, area, path.strip('/')))
    if not full.startswith(os.path.join(ROOT, area)):
        raise ValueError(path)
    return full

class Handler(SimpleHTTPRequestHandler):
    def __init__(self, *a, **k):
        super().__init__(*a, directory=ROOT, **k)

    def send_file(self, full, status=200):
        size = os.path.getsize(full)
        start = 0
        rng = self.headers.get('Range', '')
        if rng.startswith('bytes=') and rng[6:].split('-')[0].isdigit():
            start, status = min(int(rng[6:].split('-')[0]), size), 206
        self.send_response(status)
        self.send_header('Content-Length', str(size - start))
        if status == 206:
            self.send_header('Content-Range', 'bytes %d-%d/%d' % (start, size - 1, size))
        self.end_headers()
        with open(full, 'rb') as f:
            f.seek(start)
            self.wfile.write(f.read())

    def do_GET(self):
        full = local('', urllib.parse.unquote(self.path.split('?')[0]))
        if not os.path.isfile(full):
            return self.send_error(404)
        self.send_file(full)

    def do_POST(self):
        area, action = (self.path.strip('/').split('/') + [''])[:2]
        try:
            path = fields(area, self.rfile.read(int(self.headers.get('Content-Length', 0))))[2]
            full = local(area, path)
        except Exception:
            return self.send_error(400)
        if action in ('load', 'download'):
            return self.send_file(full) if os.path.isfile(full) else self.send_error(404)
        # 1 = folder, 0 = file; entries joined by the two characters backslash and n, as the clients split them;
        # a folder that isn't there (no bill that day) lists nothing
        names = sorted(os.listdir(full)) if os.path.isdir(full) else []
        text = '\\n'.join(('1 ' if os.path.isdir(os.path.join(full, n)) else '0 ') + n for n in names)
        data = text.encode('utf-8')
        self.send_response(200)
        self.send_header('Content-Type', 'text/plain; charset=utf-8')
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)

if __name__ == '__main__':
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 8090
    print('web stand-in on http://127.0.0.1:%d/ serving %s' % (port, ROOT))
    ThreadingHTTPServer(('127.0.0.1', port), Handler).serve_forever()
