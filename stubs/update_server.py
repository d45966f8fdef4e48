#!/usr/bin/env python3
"""Stand-in for the maker's update server (not part of the product).

Serves /briefclips/updatecheck.aspx, the update file that Help > Check for update reads, over
HTTPS on this machine with a self-made certificate for vendor.example. The file holds the four
elements the program reads: Version_Full, Download_Page, Download_URL and Release_Date.

    python3 stubs/update_server.py --version 3.2 [--port 443] [--cert-dir DIR]

The certificate (vendor.example.pem) and key are made with openssl in DIR the first time.
"""
import argparse
import http.server
import os
import ssl
import subprocess
from xml.sax.saxutils import escape

UPDATE_PATH = '/briefclips/updatecheck.aspx'


def update_file(version):
    fields = [('Version_Full', version),
              ('Download_Page', 'https://vendor.example/briefclips/download.aspx'),
              ('Download_URL', 'https://vendor.example/briefclips/BriefClipsSetup.exe'),
              ('Release_Date', '2026-12-01')]
    body = ''.join('<%s>%s</%s>' % (name, escape(value), name) for name, value in fields)
    return ('<?xml version="1.0" encoding="utf-8"?><BriefClips>%s</BriefClips>' % body).encode()


def make_certificate(cert_dir):
    cert = os.path.join(cert_dir, 'vendor.example.pem')
    key = os.path.join(cert_dir, 'vendor.example.key')
    if not os.path.exists(cert):
        os.makedirs(cert_dir, exist_ok=True)
        subprocess.run(['openssl', 'req', '-x509', '-newkey', 'rsa:2048', '-nodes', '-days', '365',
                        '-subj', '/CN=vendor.example', '-addext', 'subjectAltName=DNS:vendor.example',
                        '-keyout', key, '-out', cert], check=True, capture_output=True)
    return cert, key


def main():
    parser = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    parser.add_argument('--version', required=True, help='version the update file offers')
    parser.add_argument('--port', type=int, default=443)
    parser.add_argument('--cert-dir', default=os.path.join(os.path.dirname(os.path.abspath(__file__)), 'cert'))
    args = parser.parse_args()

    content = update_file(args.version)

    class Handler(http.server.BaseHTTPRequestHandler):
        def do_GET(self):
            if self.path.split('?')[0] != UPDATE_PATH:
                self.send_error(404)
                return
            self.send_response(200)
            self.send_header('Content-Type', 'text/xml; charset=utf-8')
            self.send_header('Content-Length', str(len(content)))
            self.end_headers()
            self.wfile.write(content)

    cert, key = make_certificate(args.cert_dir)
    context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    context.load_cert_chain(cert, key)
    server = http.server.HTTPServer(('127.0.0.1', args.port), Handler)
    server.socket = context.wrap_socket(server.socket, server_side=True)
    print('serving version %s at https://vendor.example:%d%s (certificate %s)' % (args.version, args.port, UPDATE_PATH, cert), flush=True)
    server.serve_forever()


if __name__ == '__main__':
    main()
