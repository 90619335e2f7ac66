#!/usr/bin/env python3
"""Stand-in for SQL Server: a TDS 7.4 server on 127.0.0.1 for the tests of LANTERIX.Databases.SQL.

No SQL Server can be had here. This server logs any client in without encryption, runs SQL batches on
an SQLite database and runs stored procedures read from a file of definitions:

    PROCEDURE name
    <SQLite statement using @parameter names>;
    SET @output = <SQLite expression>;
    RETURN <SQLite expression>;

Result sets, the return status and output values are those SQLite computes.
Usage: tds_server.py PORT DATABASE PROCEDURES
"""
import datetime
import decimal
import re
import socketserver
import sqlite3
import struct
import sys
import threading

COLLATION = bytes([0x09, 0x04, 0xD0, 0x00, 0x34])


def b_varchar(text):
    return bytes([len(text)]) + text.encode('utf-16-le')


def us_varchar(text):
    return struct.pack('<H', len(text)) + text.encode('utf-16-le')


def done(token, status, count=0):
    return struct.pack('<BHHQ', token, status, 0xC1, count)


def error(message, number=50000):
    body = struct.pack('<iBB', number, 1, 16) + us_varchar(message) + b_varchar('stand-in') + b_varchar('') + struct.pack('<i', 1)
    return b'\xAA' + struct.pack('<H', len(body)) + body


def load_procedures(path):
    procedures = {}
    name = None
    for line in open(path, encoding='utf-8'):
        match = re.match(r'\s*PROCEDURE\s+(\S+)\s*$', line, re.I)
        if match:
            name = match.group(1).lower()
            procedures[name] = ''
        elif name:
            procedures[name] += line
    return {k: [s.strip() for s in v.split(';') if s.strip()] for k, v in procedures.items()}


class Reader:
    def __init__(self, data, pos=0):
        self.data, self.pos = data, pos

    def take(self, n):
        chunk = self.data[self.pos:self.pos + n]
        self.pos += n
        return chunk

    def unpack(self, fmt):
        return struct.unpack(fmt, self.take(struct.calcsize(fmt)))[0]

    def plp(self):
        if self.unpack('<Q') == 0xFFFFFFFFFFFFFFFF:
            return None
        chunks = b''
        while True:
            size = self.unpack('<I')
            if size == 0:
                return chunks
            chunks += self.take(size)

    def param(self):
        """Reads one RPC parameter: its name, whether it is output, its value and its type."""
        name = self.take(self.unpack('<B') * 2).decode('utf-16-le')
        output = self.unpack('<B') & 1
        kind = self.unpack('<B')
        if kind in (0x26, 0x68, 0x6D, 0x6F):
            self.take(1)
            raw = self.take(self.unpack('<B'))
            if not raw:
                value = None
            elif kind == 0x6D:
                value = struct.unpack('<d' if len(raw) == 8 else '<f', raw)[0]
            elif kind == 0x6F:
                days, ticks = struct.unpack('<iI', raw)
                value = str(datetime.datetime(1900, 1, 1) + datetime.timedelta(days=days, milliseconds=ticks * 10 / 3))
            else:
                value = int.from_bytes(raw, 'little', signed=True)
        elif kind in (0x6A, 0x6C):
            _, _, scale = struct.unpack('<BBB', self.take(3))
            raw = self.take(self.unpack('<B'))
            value = None
            if raw:
                magnitude = decimal.Decimal(int.from_bytes(raw[1:], 'little')).scaleb(-scale)
                value = float(magnitude if raw[0] else -magnitude)
        elif kind in (0xA7, 0xAF, 0xE7, 0xEF, 0xA5):
            size = self.unpack('<H')
            if kind != 0xA5:
                self.take(5)
            if size == 0xFFFF:
                raw = self.plp()
            else:
                length = self.unpack('<H')
                raw = None if length == 0xFFFF else self.take(length)
            value = raw
            if raw is not None and kind in (0xE7, 0xEF):
                value = raw.decode('utf-16-le')
            elif raw is not None and kind != 0xA5:
                value = raw.decode('cp1252')
        else:
            raise ValueError('parameter type 0x%02X is not supported by the stand-in' % kind)
        return name, output, value, kind


def column_type(values):
    """TYPE_INFO and a value encoder for a result column, from the values SQLite gave."""
    present = [v for v in values if v is not None]
    if present and all(isinstance(v, int) for v in present):
        size = 4 if all(-2 ** 31 <= v < 2 ** 31 for v in present) else 8
        return bytes([0x26, size]), lambda v: b'\x00' if v is None else bytes([size]) + v.to_bytes(size, 'little', signed=True)
    if present and all(isinstance(v, (int, float)) for v in present):
        return bytes([0x6D, 8]), lambda v: b'\x00' if v is None else b'\x08' + struct.pack('<d', v)
    return b'\xE7' + struct.pack('<H', 8000) + COLLATION, encode_nvarchar


def encode_nvarchar(value):
    if value is None:
        return b'\xFF\xFF'
    raw = str(value).encode('utf-16-le')
    return struct.pack('<H', len(raw)) + raw


def result_set(cursor):
    rows = cursor.fetchall()
    names = [d[0] for d in cursor.description]
    types = [column_type([r[i] for r in rows]) for i in range(len(names))]
    out = b'\x81' + struct.pack('<H', len(names))
    for name, (info, _) in zip(names, types):
        out += struct.pack('<IH', 0, 0x0001) + info + b_varchar(name)
    for row in rows:
        out += b'\xD1' + b''.join(encode(v) for (_, encode), v in zip(types, row))
    return out, len(rows)


class Handler(socketserver.BaseRequestHandler):
    def read_message(self):
        message, kind = b'', None
        while True:
            header = self.receive(8)
            if header is None:
                return None, None
            kind, status, length = header[0], header[1], struct.unpack('>H', header[2:4])[0]
            message += self.receive(length - 8)
            if status & 0x01:
                return kind, message

    def receive(self, n):
        data = b''
        while len(data) < n:
            chunk = self.request.recv(n - len(data))
            if not chunk:
                return None
            data += chunk
        return data

    def send(self, payload):
        for i in range(0, max(len(payload), 1), 4088):
            chunk = payload[i:i + 4088]
            last = 1 if i + 4088 >= len(payload) else 0
            self.request.sendall(struct.pack('>BBHHBB', 0x04, last, len(chunk) + 8, 0, 1, 0) + chunk)

    def handle(self):
        while True:
            kind, message = self.read_message()
            if kind is None:
                return
            if kind == 0x12:
                self.send(struct.pack('>BHHBHHBHH', 0, 16, 6, 1, 22, 1, 4, 23, 1) + b'\xFF' + bytes([15, 0, 0x07, 0xD0, 0, 0]) + b'\x02\x00')
            elif kind == 0x10:
                envchange = b'\x07' + bytes([5]) + COLLATION + b'\x00'
                loginack = b'\x01' + bytes([0x74, 0, 0, 4]) + b_varchar('LANTERIX stand-in') + bytes([15, 0, 0, 0])
                self.send(b'\xE3' + struct.pack('<H', len(envchange)) + envchange + b'\xAD' + struct.pack('<H', len(loginack)) + loginack + done(0xFD, 0))
            elif kind == 0x01:
                reader = Reader(message)
                reader.take(reader.unpack('<I') - 4)
                self.send(self.server.batch(message[reader.pos:].decode('utf-16-le')))
            elif kind == 0x03:
                self.send(self.server.rpc(message))
            else:
                self.send(error('message type 0x%02X is not supported by the stand-in' % kind) + done(0xFD, 0x02))


class Server(socketserver.ThreadingTCPServer):
    allow_reuse_address = True
    daemon_threads = True

    def __init__(self, port, database, procedures):
        super().__init__(('127.0.0.1', port), Handler)
        self.db = sqlite3.connect(database, check_same_thread=False, isolation_level=None)
        self.procedures = load_procedures(procedures)
        self.lock = threading.Lock()

    def run(self, statement, values, token):
        """Runs one statement: its result set, or its row count, closed by a DONE-type token."""
        cursor = self.db.execute(statement, values)
        if cursor.description:
            rows, count = result_set(cursor)
            return rows + done(token, 0x11, count)
        return done(token, 0x11, max(cursor.rowcount, 0))

    def batch(self, text):
        out = b''
        with self.lock:
            try:
                for statement in [s for s in text.split(';') if s.strip()]:
                    out += self.run(statement, {}, 0xFD)
            except sqlite3.Error as e:
                return out + error(str(e)) + done(0xFD, 0x02)
        return out + done(0xFD, 0)

    def rpc(self, message):
        reader = Reader(message)
        reader.take(reader.unpack('<I') - 4)
        name = reader.take(reader.unpack('<H') * 2).decode('utf-16-le')
        reader.take(2)
        params = []
        try:
            while reader.pos < len(message):
                params.append(reader.param())
        except ValueError as e:
            return error(str(e)) + done(0xFE, 0x02)
        procedure = self.procedures.get(name.split('.')[-1].strip('[]').lower())
        if procedure is None:
            return error("Could not find stored procedure '%s'." % name, 2812) + done(0xFE, 0x02)
        values = {p[0].lstrip('@').lower(): p[2] for p in params}
        out, status = b'', 0
        with self.lock:
            try:
                for statement in procedure:
                    bound = re.sub(r'@(\w+)', lambda m: '@' + m.group(1).lower(), statement)
                    command = re.match(r'(SET\s+@(\w+)\s*=|RETURN)\s*(.*)', bound, re.I | re.S)
                    if command:
                        value = self.db.execute('SELECT ' + command.group(3), values).fetchone()[0]
                        if command.group(2):
                            values[command.group(2)] = value
                        else:
                            status = int(value)
                            break
                        continue
                    out += self.run(bound, values, 0xFF)
            except sqlite3.Error as e:
                return out + error(str(e)) + done(0xFE, 0x02)
        out += b'\x79' + struct.pack('<i', status)
        for ordinal, (pname, output, _, kind) in enumerate(params):
            if output:
                out += self.return_value(ordinal, pname, kind, values[pname.lstrip('@').lower()])
        return out + done(0xFE, 0)

    @staticmethod
    def return_value(ordinal, name, kind, value):
        head = b'\xAC' + struct.pack('<H', ordinal) + b_varchar(name) + b'\x01' + struct.pack('<IH', 0, 0x0001)
        if kind == 0x26:
            return head + b'\x26\x04' + (b'\x00' if value is None else b'\x04' + struct.pack('<i', int(value)))
        return head + b'\xE7' + struct.pack('<H', 8000) + COLLATION + encode_nvarchar(value)


if __name__ == '__main__':
    Server(int(sys.argv[1]), sys.argv[2], sys.argv[3]).serve_forever()
