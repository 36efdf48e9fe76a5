#!/usr/bin/env python3
# Stand-in for ExMRP's licence server, for trying the licence tab on this machine.
# It always refuses: every POST gets a reply that never contains the posted key,
# so ライセンス登録 and ライセンス解除 end in "not found(002)" and the program stays a trial.
# HTTPS on 127.0.0.1:8443 (App.config ACT1 and ACT2); on its first start it makes a
# self-signed certificate for localhost with the openssl command, beside this file.
import http.server
import os
import ssl
import subprocess
import urllib.parse

HERE = os.path.dirname(os.path.abspath(__file__))
CERT = os.path.join(HERE, "licence-server.crt")
KEY = os.path.join(HERE, "licence-server.key")
PORT = 8443


class Refuse(http.server.BaseHTTPRequestHandler):
    def do_POST(self):
        length = int(self.headers.get("Content-Length") or 0)
        form = urllib.parse.parse_qs(self.rfile.read(length).decode("ascii", "replace"))
        print("job", form.get("job", [""])[0], flush=True)
        body = b"NG"
        self.send_response(200)
        self.send_header("Content-Type", "text/plain; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


if not os.path.exists(CERT):
    subprocess.run(["openssl", "req", "-x509", "-newkey", "rsa:2048", "-nodes", "-days", "3650",
                    "-keyout", KEY, "-out", CERT, "-subj", "/CN=localhost",
                    "-addext", "subjectAltName=DNS:localhost,IP:127.0.0.1"], check=True)
server = http.server.HTTPServer(("127.0.0.1", PORT), Refuse)
context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
context.load_cert_chain(CERT, KEY)
server.socket = context.wrap_socket(server.socket, server_side=True)
print("licence server stand-in (always refuses) on https://127.0.0.1:%d" % PORT, flush=True)
server.serve_forever()
