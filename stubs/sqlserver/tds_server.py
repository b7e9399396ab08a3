#!/usr/bin/env python3
"""Stand-in for SQL Server, which these machines lack: a small TDS server that hands each statement to SQLite.

Start it as `python3 tds_server.py PORT`; it listens on 127.0.0.1 only. It speaks as much TDS 7.4 as the managed
SqlClient sends: PRELOGIN (answered with encryption not supported, so no TLS follows), LOGIN7 and SQL batches.
Each database name of a login gets one in-memory SQLite database, kept while the server runs.
"""
import socketserver
import sqlite3
import struct
import sys
import threading

PRELOGIN, LOGIN7, SQL_BATCH, ATTENTION, REPLY = 0x12, 0x10, 0x01, 0x06, 0x04
DONE_ERROR, DONE_COUNT, DONE_ATTN = 0x02, 0x10, 0x20
PACKET_SIZE = 4096

databases = {}
databases_lock = threading.Lock()


def us_varchar(text):
    return struct.pack("<H", len(text)) + text.encode("utf-16-le")


def b_varchar(text):
    return struct.pack("<B", len(text)) + text.encode("utf-16-le")


def done(status, count=0):
    return struct.pack("<BHHQ", 0xFD, status, 0, count)


def prelogin_reply():
    # VERSION, ENCRYPTION (not supported), INSTOPT (instance matches), MARS (off), then the terminator.
    options = [(0x00, bytes([15, 0, 0, 0, 0, 0])), (0x01, b"\x02"), (0x02, b"\x00"), (0x04, b"\x00")]
    offset = 5 * len(options) + 1
    head, data = b"", b""
    for token, value in options:
        head += struct.pack(">BHH", token, offset + len(data), len(value))
        data += value
    return head + b"\xff" + data


def login_reply():
    body = struct.pack(">BI", 1, 0x74000004) + b_varchar("SQLite") + bytes([15, 0, 0, 0])
    return struct.pack("<BH", 0xAD, len(body)) + body + done(0)


def error(message):
    body = struct.pack("<IBB", 50000, 1, 16) + us_varchar(message) + b_varchar("tds_server") + b_varchar("")
    body += struct.pack("<I", 1)
    return struct.pack("<BH", 0xAA, len(body)) + body + done(DONE_ERROR)


def results(cursor):
    if cursor.description is None:
        return done(DONE_COUNT, cursor.rowcount) if cursor.rowcount >= 0 else done(0)
    reply = struct.pack("<BH", 0x81, len(cursor.description))
    for column in cursor.description:
        # nvarchar(4000), nullable, with a Latin1_General collation.
        reply += struct.pack("<IHBH", 0, 0x0001, 0xE7, 8000) + bytes([0x09, 0x04, 0xD0, 0x00, 0x34])
        reply += b_varchar(column[0])
    count = 0
    for row in cursor:
        reply += b"\xd1"
        for value in row:
            if value is None:
                reply += b"\xff\xff"
            else:
                data = str(value).encode("utf-16-le")
                reply += struct.pack("<H", len(data)) + data
        count += 1
    return reply + done(DONE_COUNT, count)


class Handler(socketserver.BaseRequestHandler):
    def receive(self):
        """Reads one whole message, over as many packets as it takes: (packet type, payload), or (None, None)."""
        kind, payload = None, b""
        while True:
            header = self.read(8)
            if header is None:
                return None, None
            kind, status, length = struct.unpack(">BBH", header[:4])
            payload += self.read(length - 8) or b""
            if status & 0x01:
                return kind, payload

    def read(self, size):
        data = b""
        while len(data) < size:
            chunk = self.request.recv(size - len(data))
            if not chunk:
                return None
            data += chunk
        return data

    def send(self, payload):
        step = PACKET_SIZE - 8
        for start in range(0, max(len(payload), 1), step):
            chunk = payload[start:start + step]
            last = start + step >= len(payload)
            self.request.sendall(struct.pack(">BBHHBB", REPLY, 1 if last else 0, len(chunk) + 8, 0, 1, 0) + chunk)

    def handle(self):
        database = None
        while True:
            kind, payload = self.receive()
            if kind is None:
                return
            if kind == PRELOGIN:
                self.send(prelogin_reply())
            elif kind == LOGIN7:
                offset, length = struct.unpack("<HH", payload[68:72])
                name = payload[offset:offset + 2 * length].decode("utf-16-le").lower()
                with databases_lock:
                    if name not in databases:
                        databases[name] = sqlite3.connect(":memory:", isolation_level=None, check_same_thread=False)
                    database = databases[name]
                self.send(login_reply())
            elif kind == SQL_BATCH:
                # The statement follows the ALL_HEADERS block, whose first four bytes give its length.
                headers = struct.unpack("<I", payload[:4])[0]
                statement = payload[headers:].decode("utf-16-le")
                with databases_lock:
                    try:
                        reply = results(database.execute(statement))
                    except sqlite3.Error as e:
                        reply = error(str(e))
                self.send(reply)
            elif kind == ATTENTION:
                self.send(done(DONE_ATTN))


class Server(socketserver.ThreadingTCPServer):
    allow_reuse_address = True
    daemon_threads = True


if __name__ == "__main__":
    with Server(("127.0.0.1", int(sys.argv[1])), Handler) as server:
        server.serve_forever()
