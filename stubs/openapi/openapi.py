#!/usr/bin/env python3
"""Stand-in for the open API server that ORCode asks for the signed-in account's company.

It serves on 127.0.0.1 at the port given (default 8765) and reads its accounts from accounts.json
beside it. A POST whose form fields app_key, app_secret and token match an account gets 200 with
{"company_name": ...}; anything else gets 403.

    python3 stubs/openapi/openapi.py 8765
"""
import json
import os
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import parse_qs

ACCOUNTS = os.path.join(os.path.dirname(os.path.abspath(__file__)), 'accounts.json')


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        body = self.rfile.read(int(self.headers.get('Content-Length', 0))).decode('utf-8')
        form = {k: v[0] for k, v in parse_qs(body).items()}
        with open(ACCOUNTS, encoding='utf-8') as f:
            accounts = json.load(f)
        for account in accounts:
            if all(form.get(k) == account[k] for k in ('app_key', 'app_secret', 'token')):
                self.reply(200, {'company_name': account['company_name']})
                return
        self.reply(403, {'error': 'refused'})

    def reply(self, status, data):
        payload = json.dumps(data, ensure_ascii=False).encode('utf-8')
        self.send_response(status)
        self.send_header('Content-Type', 'application/json; charset=utf-8')
        self.send_header('Content-Length', str(len(payload)))
        self.end_headers()
        self.wfile.write(payload)


if __name__ == '__main__':
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 8765
    HTTPServer(('127.0.0.1', port), Handler).serve_forever()
