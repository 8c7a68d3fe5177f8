#!/usr/bin/env python3
"""Stand-in for SQL Server, for tests and the example only: not a database.

Speaks just enough TDS 7.4 on a loopback port for a .NET SqlConnection to log in (no encryption),
run `SELECT SERVERPROPERTY(N'Collation')` and close. That query is answered with the collation the
stand-in was started with, as a real server answers with its own; any other statement gets a SQL
error. Any login is accepted.

    python3 stubs/tds_standin.py PORT [COLLATION]
"""
import socketserver
import struct
import sys

PRELOGIN, LOGIN7, SQL_BATCH, REPLY = 0x12, 0x10, 0x01, 0x04
COLLATION_QUERY = "SELECT SERVERPROPERTY(N'Collation')"
# LCID 1033 with case-insensitive flags and sort id 52, sent with every character column.
COLLATION_BYTES = bytes([0x09, 0x04, 0xD0, 0x00, 0x34])
DONE_FINAL, DONE_ERROR, DONE_COUNT = 0x00, 0x02, 0x10


def b_varchar(text):
    return bytes([len(text)]) + text.encode("utf-16-le")


def us_varchar(text):
    return struct.pack("<H", len(text)) + text.encode("utf-16-le")


def done(status, command=0, rows=0):
    return b"\xFD" + struct.pack("<HHQ", status, command, rows)


def token(token_type, body):
    return bytes([token_type]) + struct.pack("<H", len(body)) + body


def prelogin_reply():
    # VERSION, ENCRYPTION (not supported), INSTOPT, MARS (off).
    options = [(0x00, bytes([16, 0, 0, 0, 0, 0])), (0x01, b"\x02"), (0x02, b"\x00"), (0x04, b"\x00")]
    offset = len(options) * 5 + 1
    head, data = b"", b""
    for kind, value in options:
        head += struct.pack(">BHH", kind, offset + len(data), len(value))
        data += value
    return head + b"\xFF" + data


def login_reply():
    database = "master"
    env_database = bytes([1]) + b_varchar(database) + b_varchar(database)
    env_collation = bytes([7, len(COLLATION_BYTES)]) + COLLATION_BYTES + b"\x00"
    loginack = (b"\x01" + struct.pack(">I", 0x74000004) + b_varchar("TDS stand-in")
                + bytes([16, 0, 0, 0]))
    return (token(0xE3, env_database) + token(0xE3, env_collation) + token(0xAD, loginack)
            + done(DONE_FINAL))


def collation_reply(collation):
    value = collation.encode("utf-16-le")
    metadata = (b"\x81" + struct.pack("<H", 1) + struct.pack("<IH", 0, 0x0001)
                + b"\xE7" + struct.pack("<H", 256) + COLLATION_BYTES + b_varchar(""))
    row = b"\xD1" + struct.pack("<H", len(value)) + value
    return metadata + row + done(DONE_COUNT, 0xC1, 1)


def error_reply(message):
    body = (struct.pack("<IBB", 2812, 1, 16) + us_varchar(message) + b_varchar("tds-standin")
            + b_varchar("") + struct.pack("<I", 1))
    return token(0xAA, body) + done(DONE_ERROR)


class Connection(socketserver.BaseRequestHandler):
    def read_message(self):
        """Reads packets up to the end-of-message flag; returns (type, payload) or None."""
        payload, kind = b"", None
        while True:
            header = self.read_exactly(8)
            if header is None:
                return None
            kind, status, length = header[0], header[1], struct.unpack(">H", header[2:4])[0]
            body = self.read_exactly(length - 8)
            if body is None:
                return None
            payload += body
            if status & 0x01:
                return kind, payload

    def read_exactly(self, count):
        data = b""
        while len(data) < count:
            chunk = self.request.recv(count - len(data))
            if not chunk:
                return None
            data += chunk
        return data

    def send(self, payload):
        self.request.sendall(struct.pack(">BBHHBB", REPLY, 0x01, len(payload) + 8, 0, 1, 0) + payload)

    def handle(self):
        while True:
            message = self.read_message()
            if message is None:
                return
            kind, payload = message
            if kind == PRELOGIN:
                self.send(prelogin_reply())
            elif kind == LOGIN7:
                self.send(login_reply())
            elif kind == SQL_BATCH:
                # TDS 7.2 and later put ALL_HEADERS, led by its total length, before the text.
                headers_length = struct.unpack("<I", payload[:4])[0]
                statement = payload[headers_length:].decode("utf-16-le").strip()
                if statement == COLLATION_QUERY:
                    self.send(collation_reply(self.server.collation))
                else:
                    self.send(error_reply("The stand-in runs only: " + COLLATION_QUERY))
            else:
                self.send(done(DONE_FINAL))


class Server(socketserver.ThreadingTCPServer):
    allow_reuse_address = True
    daemon_threads = True


def main():
    port = int(sys.argv[1])
    server = Server(("127.0.0.1", port), Connection)
    server.collation = sys.argv[2] if len(sys.argv) > 2 else "SQL_Latin1_General_CP1_CI_AS"
    print("TDS stand-in on 127.0.0.1:%d" % port, flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
