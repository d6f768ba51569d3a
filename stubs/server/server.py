#!/usr/bin/env python3
"""Stand-in HTTP server for the vendor, Yahoo and licence hosts (python3, standard library only).

The program reaches it as its HTTP proxy (http_proxy=http://127.0.0.1:PORT), so each request
line carries the full address and the host picks the answer. It answers from the request and
its data files, never with fixed values:
  data/<TICKER>.txt           one price a line, "yyyy-mm-dd<TAB>price", oldest first
                              (CURRENCY_<pair> for currency_class)
  ../../001_Optimizer/lists.txt  market, sub category, ticker and name of each equity
  ../../001_Optimizer/App.config the protocol key (ProtocolKey), as the program reads it
  server.conf (or the file given after PORT)  latest_version, the newest program version
The licence call always refuses.
The vendor's payloads are TripleDES (ECB, PKCS7) in base64 with '+' as '.' and '/' as ',', as
Module1.EncryptStringTripleDes writes them; openssl does the cipher.
Usage: server.py PORT [CONFIG]
"""
import base64
import datetime
import os
import re
import subprocess
import sys
import urllib.parse
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

HERE = os.path.dirname(os.path.abspath(__file__))
PROGRAM = os.path.join(HERE, "..", "..", "001_Optimizer")
SETTINGS = {e.get("key"): e.get("value") for e in ET.parse(os.path.join(PROGRAM, "App.config")).iter("add")}
KEY = base64.b64decode(SETTINGS["ProtocolKey"]).hex()


def cipher(data, decrypt=False):
    args = ["openssl", "enc", "-des-ede3", "-K", KEY, "-nosalt"] + (["-d"] if decrypt else [])
    return subprocess.run(args, input=data, capture_output=True, check=True).stdout


def setting(name):
    path = sys.argv[2] if len(sys.argv) > 2 else os.path.join(HERE, "server.conf")
    with open(path) as f:
        for line in f:
            key, _, value = line.partition("=")
            if key.strip() == name:
                return value.strip()
    return None


def decrypt(text):
    return cipher(base64.b64decode(text.replace(".", "+").replace(",", "/")), True).decode("cp1252")


def encrypt(text):
    return base64.b64encode(cipher(text.encode("cp1252"))).decode().replace("+", ".").replace("/", ",")


def prices(ticker):
    """The (date, price text) pairs of a ticker, oldest first; None when it has no data file."""
    path = os.path.join(HERE, "data", os.path.basename(ticker) + ".txt")
    if not ticker or not os.path.isfile(path):
        return None
    rows = []
    with open(path) as f:
        for line in f:
            day, price = line.split()
            rows.append((datetime.date.fromisoformat(day), price))
    return rows


def listed(ticker):
    with open(os.path.join(PROGRAM, "lists.txt"), encoding="utf-8") as f:
        for line in f:
            fields = line.rstrip("\n").split("\t")
            if len(fields) >= 4 and fields[2] == ticker:
                return fields
    return None


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.0"

    def answer(self, body, kind="text/xml; charset=utf-8", status=200):
        data = body.encode("cp1252", "replace") if isinstance(body, str) else body
        self.send_response(status)
        self.send_header("Content-Type", kind)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def fail(self, status, text):
        self.answer(text, "text/plain", status)

    def do_GET(self):
        self.route({})

    def do_POST(self):
        length = int(self.headers.get("Content-Length") or 0)
        form = urllib.parse.parse_qs(self.rfile.read(length).decode("cp1252"), keep_blank_values=True)
        self.route({k: v[0] for k, v in form.items()})

    def route(self, form):
        url = urllib.parse.urlsplit(self.path)
        query = {k: v[0] for k, v in urllib.parse.parse_qs(url.query).items()}
        where = (url.hostname or self.headers.get("Host", "")).split(":")[0] + url.path
        handlers = {
            "www.vendor.example/Yahoo.asmx/gp": self.vendor_quotes,
            "www.vendor.example/Yahoo.asmx/get_name_country": self.vendor_name,
            "www.vendor.example/Yahoo.asmx/eup": self.vendor_update,
            "www.vendor.example/Yahoo.asmx/register": self.vendor_licence,
            "ichart.yahoo.com/table.csv": self.yahoo_history,
            "download.finance.yahoo.com/d/quotes.csv": self.yahoo_quote,
            "finance.yahoo.com/q": self.yahoo_summary,
        }
        if where not in handlers:
            return self.fail(404, "no such address: " + where)
        handlers[where](form, query)

    def vendor_quotes(self, form, query):
        rows = prices(form.get("a", ""))
        try:
            start = datetime.date(int(form.get("b")), int(form.get("c")), int(form.get("d")))
        except (TypeError, ValueError):
            return self.fail(500, "bad start date")
        if rows is None:
            return self.fail(500, "unknown ticker")
        rows = [r for r in rows if r[0] >= start]
        payload = "<kurs_str>%s</kurs_str><date_str>%s</date_str><ver>u</ver>" % (
            " ".join(p for _, p in rows), " ".join(d.isoformat() for d, _ in rows))
        self.answer('<?xml version="1.0" encoding="utf-8"?>\n<string xmlns="velteren">%s</string>' % encrypt(payload))

    def vendor_name(self, form, query):
        fields = listed(form.get("name_short", ""))
        if fields is None:
            return self.fail(500, "unknown ticker")
        self.answer('<?xml version="1.0" encoding="utf-8"?>\n<string xmlns="velteren"><items_str>%s--XX--%s</items_str></string>'
                    % (fields[0], fields[3]))

    def vendor_update(self, form, query):
        """1 when the program's version (ui) is the latest, else 0, with today's date."""
        def parts(version):
            return [int(p) for p in version.split(".")]
        try:
            current = parts(decrypt(form.get("ui", "")))
        except (ValueError, subprocess.CalledProcessError):
            return self.fail(500, "bad version")
        state = "1" if current >= parts(setting("latest_version")) else "0"
        self.answer('<?xml version="1.0" encoding="utf-8"?>\n<string xmlns="velteren">%s</string>'
                    % encrypt("%s %s" % (state, datetime.date.today().isoformat())))

    def vendor_licence(self, form, query):
        self.answer('<?xml version="1.0" encoding="utf-8"?>\n<string xmlns="velteren">refused</string>')

    def yahoo_history(self, form, query):
        rows = prices(query.get("s", ""))
        try:
            start = datetime.date(int(query["c"]), int(query["a"]) + 1, int(query["b"]))
            end = datetime.date(int(query["f"]), int(query["d"]) + 1, int(query["e"]))
        except (KeyError, ValueError):
            return self.fail(400, "bad dates")
        if rows is None:
            return self.fail(404, "unknown symbol")
        lines = ["Date,Open,High,Low,Close,Volume,Adj Close"]
        for day, price in reversed([r for r in rows if start <= r[0] <= end]):
            lines.append("%s,%s,%s,%s,%s,0,%s" % (day.isoformat(), price, price, price, price, price))
        self.answer("\n".join(lines) + "\n", "text/csv")

    def yahoo_quote(self, form, query):
        symbol = query.get("s", "")
        rows = prices(symbol)
        if not rows:
            return self.fail(404, "unknown symbol")
        day, price = rows[-1]
        self.answer('"%s",%s,"%d/%d/%d","4:00pm",0,%s,%s,%s,0\r\n' % (symbol, price, day.month, day.day, day.year, price, price, price), "text/csv")

    def yahoo_summary(self, form, query):
        symbol = query.get("s", "")
        fields = listed(symbol)
        if fields is None:
            return self.fail(404, "unknown symbol")
        self.answer("<html><head><title>%s: Summary for %s - Yahoo! Finance</title></head><body></body></html>" % (symbol.upper(), fields[3]), "text/html")

    def log_message(self, fmt, *args):
        sys.stderr.write("server: " + (fmt % args) + "\n")


if __name__ == "__main__":
    ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
