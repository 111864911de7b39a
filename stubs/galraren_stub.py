#!/usr/bin/env python3
"""Stand-in for the two services CyvoRa talks to and that cannot be reached here: the GalraRen
update service (ApiUrl) and the public-IP check (IpCheckUrl). Python 3 standard library only.

Usage: galraren_stub.py PORT [TOKEN=IP ...]
It listens on 127.0.0.1:PORT and knows the tokens given, each with its stored IP, in this
process only.
  GET /api/update.php?token=T&action=get  {"success": true, "old_ip": <the IP stored for T>}
  GET /api/update.php?token=T             stores the caller's address for T and answers
                                          {"success": true, "old_ip": <before>, "new_ip": <caller>}
  an unknown token, for either            {"success": false, "message": "Invalid token"}
  GET /                                   the caller's address as plain text
  any other path                          404
"""
import json
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import parse_qs, urlsplit

stored = dict(pair.split("=", 1) for pair in sys.argv[2:])


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        query = parse_qs(url.query)
        token = query.get("token", [""])[0]
        caller = self.client_address[0]
        if url.path == "/":
            self.reply(200, "text/plain", caller)
        elif url.path != "/api/update.php":
            self.reply(404, "text/plain", "Not found")
        elif token not in stored:
            self.reply(200, "application/json", json.dumps({"success": False, "message": "Invalid token"}))
        elif query.get("action") == ["get"]:
            self.reply(200, "application/json", json.dumps({"success": True, "old_ip": stored[token]}))
        else:
            answer = {"success": True, "old_ip": stored[token], "new_ip": caller}
            stored[token] = caller
            self.reply(200, "application/json", json.dumps(answer))

    def reply(self, status, content_type, text):
        body = text.encode()
        self.send_response(status)
        self.send_header("Content-Type", content_type)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


server = HTTPServer(("127.0.0.1", int(sys.argv[1])), Handler)
print("listening", flush=True)
server.serve_forever()
