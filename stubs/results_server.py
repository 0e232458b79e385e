#!/usr/bin/env python3
"""Stand-in for the game's results server (app.splatoon2.nintendo.net), which cannot be reached here.

It listens on 127.0.0.1 as an HTTPS proxy. A CONNECT to app.splatoon2.nintendo.net:443 is answered
200 and the connection is wrapped in TLS with the given certificate; GET /api/<path> is then served
from <data folder>/<path>.json. A request whose iksm_session cookie is not the given one gets 403,
an unknown path 404, and a CONNECT to any other host is refused.

With --recent, every start_time, end_time and play_time is moved by one offset, so that the
newest start_time or play_time in the data folder lies five minutes before the stand-in started:
the sample player has just played.

usage: results_server.py PORT DATA_FOLDER COOKIE CERT KEY [--recent]
"""
import http.cookies
import http.server
import json
import os
import ssl
import sys
import time

HOST = "app.splatoon2.nintendo.net"
TIME_KEYS = ("start_time", "end_time", "play_time")


def walk(node):
    """Yields every (dict, key) pair in the tree whose key holds a time."""
    if isinstance(node, dict):
        for key, value in node.items():
            if key in TIME_KEYS and isinstance(value, int):
                yield node, key
            else:
                yield from walk(value)
    elif isinstance(node, list):
        for item in node:
            yield from walk(item)


def recent_offset(folder):
    newest = 0
    for top, _, files in os.walk(folder):
        for name in files:
            if name.endswith(".json"):
                with open(os.path.join(top, name), encoding="utf-8") as f:
                    for node, key in walk(json.load(f)):
                        if key != "end_time":
                            newest = max(newest, node[key])
    return int(time.time()) - 300 - newest


class Handler(http.server.BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def do_CONNECT(self):
        if self.path != f"{HOST}:443":
            self.send_error(403, "Only " + HOST + ":443 is served here")
            return
        self.send_response(200, "Connection Established")
        self.end_headers()
        self.connection = self.server.tls.wrap_socket(self.connection, server_side=True)
        self.rfile = self.connection.makefile("rb")
        self.wfile = self.connection.makefile("wb", buffering=0)

    def do_GET(self):
        cookie = http.cookies.SimpleCookie(self.headers.get("Cookie", ""))
        session = cookie["iksm_session"].value if "iksm_session" in cookie else None
        if session != self.server.cookie:
            self.send_error(403, "iksm_session not accepted")
            return
        path = self.path.split("?")[0]
        file = os.path.join(self.server.data, path[len("/api/"):] + ".json")
        if not path.startswith("/api/") or not os.path.isfile(file):
            self.send_error(404)
            return
        with open(file, encoding="utf-8") as f:
            body = f.read()
        if self.server.offset:
            tree = json.loads(body)
            for node, key in walk(tree):
                node[key] += self.server.offset
            body = json.dumps(tree, separators=(",", ":"), ensure_ascii=False)
        data = body.encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "application/json; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)


def main():
    port, data, cookie, cert, key = sys.argv[1:6]
    server = http.server.ThreadingHTTPServer(("127.0.0.1", int(port)), Handler)
    server.data = data
    server.cookie = cookie
    server.offset = recent_offset(data) if "--recent" in sys.argv[6:] else 0
    server.tls = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    server.tls.load_cert_chain(cert, key)
    server.serve_forever()


if __name__ == "__main__":
    main()
