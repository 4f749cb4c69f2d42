#!/usr/bin/env python3
"""Stand-in for the softhub server (https://www.softhub.example), which can't be reached from here.
Answers GET and POST /api/login and /api/Checkupdate on 127.0.0.1 from a JSON data file, read at each request.
Usage: softhub.py [port, 8080] [data file, data.json beside this file]"""
import json
import os
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import parse_qs, urlparse

PORT = int(sys.argv[1]) if len(sys.argv) > 1 else 8080
DATA = sys.argv[2] if len(sys.argv) > 2 else os.path.join(os.path.dirname(os.path.abspath(__file__)), "data.json")


def version(text):
    return [int(part) for part in text.split(".")]


def login(query, data):
    for user in data["users"]:
        if user["phone"] == query.get("phone") and user["password"] == query.get("password"):
            return {"code": 0, "data": {"user_data": {"nickname": user["nickname"], "uid": user["uid"]}}}
    return {"code": 1, "msg": "账号或密码错误"}


def checkupdate(query, data):
    software = data["software"].get(query.get("software_alias"))
    if software is None:
        return {"code": 1, "msg": "软件不存在"}
    current = version(query.get("version", "0"))
    return {"code": 0, "data": {"check_data": {
        "update_flag": int(current < version(software["latest"])),
        "force_update": int(current < version(software["oldest"])),
        "down_url": software["down_url"]}}}


ROUTES = {"/api/login": login, "/api/Checkupdate": checkupdate}


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        self.rfile.read(int(self.headers.get("Content-Length", 0)))
        url = urlparse(self.path)
        if url.path not in ROUTES:
            self.send_error(404)
            return
        with open(DATA, encoding="utf-8") as f:
            answer = ROUTES[url.path]({k: v[0] for k, v in parse_qs(url.query).items()}, json.load(f))
        body = json.dumps(answer, ensure_ascii=False).encode()
        self.send_response(200)
        self.send_header("Content-Type", "application/json; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    do_GET = do_POST


server = HTTPServer(("127.0.0.1", PORT), Handler)
print(f"softhub stand-in on http://127.0.0.1:{PORT}, data from {DATA}", flush=True)
server.serve_forever()
