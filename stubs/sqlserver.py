# Stand-in for SQL Server: TDS 7.4 on 127.0.0.1:1433, each statement run on SQLite in memory.
import socketserver, sqlite3, struct, sys

db = sqlite3.connect(':memory:', check_same_thread=False)
db.executescript(open(sys.argv[1]).read().replace('identity', ''))
COLL = b'\x09\x04\xd0\0\x34'
nv = lambda s, w=2, f='<H': struct.pack(f, w * len(s)) + s.encode('utf-16le')
done = lambda st, n: struct.pack('<BHHq', 0xFD, st, 0, n)

def run(sql, p):
    try:
        c = db.execute(sql, p)
    except Exception as e:
        m = nv(str(e), 1)
        return struct.pack('<BHIBB', 0xAA, 12 + len(m), 50000, 1, 16) + m + bytes(6) + done(2, 0)
    rows = c.fetchall()
    if not c.description:
        return done(0x10, c.rowcount)
    k = [any(type(x[i]) is int for x in rows) for i in range(len(c.description))]
    r = struct.pack('<BH', 0x81, len(k))
    for d, i in zip(c.description, k):
        r += b'\0\0\0\0\1\0' + (b'\x26\4' if i else b'\xe7\x40\x1f' + COLL) + nv(d[0], 1, 'B')
    for x in rows:
        r += b'\xd1' + b''.join(b'\4' + struct.pack('<i', v) if i else nv(v) for v, i in zip(x, k))
    return r + done(0x10, len(rows))

def rpc(d):
    i, p = 6, []
    while i < len(d):
        n = 2 * d[i] + 2
        name = d[i + 3:i + n - 1].decode('utf-16le')
        i += n
        if d[i] == 0x26:
            l = d[i + 2]
            p.append((name, int.from_bytes(d[i + 3:i + 3 + l], 'little', signed=True)))
            i += 3 + l
        else:
            l = struct.unpack_from('<H', d, i + 8)[0]
            p.append((name, d[i + 10:i + 10 + l].decode('utf-16le')))
            i += 10 + l
    return run(p[0][1], dict(p[2:]))

class Klijent(socketserver.StreamRequestHandler):
    def handle(self):
        while True:
            d, st = b'', 0
            while not st & 1:
                h = self.rfile.read(8)
                if len(h) < 8:
                    return
                t, st, n = struct.unpack('>BBH4x', h)
                d += self.rfile.read(n - 8)
            if t == 0x12:
                r = b'\0\0\x0b\0\x06\x01\0\x11\0\x01\xff\x0c\0\0\0\0\0\x02'
            elif t == 0x10:
                r = b'\xad\x0a\0\x01\x74\0\0\x04\0\0\0\0\0\xe3\x08\0\x07\x05' + COLL + b'\0' + done(0, 0)
            else:
                d = d[struct.unpack_from('<I', d)[0]:]
                r = rpc(d) if t == 3 else run(d.decode('utf-16le'), {})
            self.wfile.write(struct.pack('>BBHI', 4, 1, len(r) + 8, 0) + r)

socketserver.ThreadingTCPServer(('127.0.0.1', 1433), Klijent).serve_forever()
