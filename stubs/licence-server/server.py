#!/usr/bin/env python3
"""Stand-in for the activation and licensing services (activation-service.example and
licensing.example, /service/app.ashx). It serves HTTPS and always refuses: Not_Success to
type=check and allused to type=check1. Each request it answers is logged to standard error."""
import http.server
import ssl
import sys
import urllib.parse

ANSWERS = {"check": "Not_Success", "check1": "allused"}


class Handler(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        url = urllib.parse.urlsplit(self.path)
        kind = urllib.parse.parse_qs(url.query).get("type", [""])[0]
        answer = ANSWERS.get(kind) if url.path == "/service/app.ashx" else None
        body = (answer or "unknown request").encode()
        self.send_response(200 if answer else 400)
        self.send_header("Content-Type", "text/plain")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


def main():
    cert, key = sys.argv[1], sys.argv[2]
    server = http.server.ThreadingHTTPServer(("127.0.0.1", 443), Handler)
    context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    context.load_cert_chain(cert, key)
    server.socket = context.wrap_socket(server.socket, server_side=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
