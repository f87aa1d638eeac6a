# Stand-in for the telescope's hand control: answers the serial command set of design.md section 7 on stdin/stdout.
"""Plain telescope hand-control stand-in.

Reads raw command bytes on stdin and writes the replies on stdout.  Run it behind a
pseudo-terminal with socat, e.g.

    socat pty,raw,echo=0,link=/tmp/pnsc/scope \
          EXEC:"python3 stubs/handcontrol.py --model 12 --version 4.21",pty,raw,echo=0

Commands (bytes in, bytes out; every reply ends with '#'):
  K c          -> c #                      echo
  m            -> model #                  model byte (--model)
  V            -> major minor #            firmware version (--version)
  J            -> 0|1 #                    aligned (--unaligned gives 0)
  t            -> mode #                   tracking mode 0-3
  T mode       -> #                        set tracking mode
  e / z        -> RRRRRRRR,DDDDDDDD#       RA/Dec or Azm/Alt, fraction of a turn in 32-bit hex
  r/b/s + 17   -> #                        goto RA/Dec, goto Azm/Alt, sync RA/Dec ("XXXXXXXX,YYYYYYYY")
  L            -> '0'|'1' #                goto in progress
  M            -> #                        cancel goto
  w            -> 8 bytes #                lat d m s N/S(0/1), lon d m s E/W(0/1)
  W + 8 bytes  -> #                        set location (hemisphere bytes kept as 0/1)
  h            -> 8 bytes #                hour min sec month day year-2000 zone(byte) dst
  H + 8 bytes  -> #                        set time
  P + 7 bytes  -> reply-length bytes #     P n dest id a1 a2 a3 rlen: id 254 motor version,
                                           id 36/37 (dest 16 azm, 17 alt) move at rate a1 (0 stops)
  anything else (one byte) -> #
"""
import argparse
import calendar
import math
import os
import select
import sys
import time

TURN = 2 ** 32
# degrees per second for slew rates 0-9 (multiples of the sidereal rate, then fixed speeds)
RATES = [0.0, 0.0083, 0.0167, 0.0333, 0.0667, 0.1333, 0.3, 1.0, 2.0, 4.0]
CMD_LEN = {ord('K'): 2, ord('T'): 2, ord('r'): 18, ord('b'): 18, ord('s'): 18,
           ord('W'): 9, ord('H'): 9, ord('P'): 8}


def version_bytes(text):
    v = float(text)
    major = int(v)
    return bytes([major & 0xFF, int(round((v - major) * 100)) & 0xFF])


def dms_bytes(value):
    a = abs(value)
    total = int(round(a * 3600))
    return [min(total // 3600, 255), (total // 60) % 60, total % 60, 1 if value < 0 else 0]


class HandControl:
    def __init__(self, opts):
        self.model = opts.model & 0xFF
        self.version = version_bytes(opts.version)
        self.motor = version_bytes(opts.motor_version)
        self.aligned = 0 if opts.unaligned else 1
        self.track = opts.track
        self.slew_time = opts.slew_time
        self.slew_until = 0.0
        self.location = bytes(dms_bytes(opts.lat) + dms_bytes(opts.lon))
        lt = time.localtime()
        self.dst = 1 if lt.tm_isdst > 0 else 0
        self.zone = int(round((lt.tm_gmtoff or 0) / 3600.0)) - self.dst
        self.clock_offset = 0.0          # seconds added to the system clock (UTC)
        self.rates = {16: 0.0, 17: 0.0}  # deg/s on the azm and alt axes
        self.last = time.monotonic()
        # position: kept in RA/Dec while tracking, in Azm/Alt when tracking is off
        self.frame = 'azalt'
        self.pos = (0.0, 0.0)            # level, pointing north
        if self.track:
            self.pos, self.frame = self.radec(), 'radec'

    # --- sky geometry -------------------------------------------------------
    def lat_lon(self):
        b = self.location
        lat = b[0] + b[1] / 60.0 + b[2] / 3600.0
        lon = b[4] + b[5] / 60.0 + b[6] / 3600.0
        return (-lat if b[3] else lat), (-lon if b[7] else lon)

    def utc(self):
        return time.time() + self.clock_offset

    def lst(self):
        jd = self.utc() / 86400.0 + 2440587.5
        return (280.46061837 + 360.98564736629 * (jd - 2451545.0) + self.lat_lon()[1]) % 360.0

    def radec(self):
        if self.frame == 'radec':
            return self.pos
        az, alt = (math.radians(x) for x in self.pos)
        lat = math.radians(self.lat_lon()[0])
        dec = math.asin(max(-1.0, min(1.0, math.sin(alt) * math.sin(lat) + math.cos(alt) * math.cos(lat) * math.cos(az))))
        ha = math.atan2(-math.sin(az) * math.cos(alt), math.sin(alt) * math.cos(lat) - math.cos(alt) * math.sin(lat) * math.cos(az))
        return ((self.lst() - math.degrees(ha)) % 360.0, math.degrees(dec))

    def azalt(self):
        if self.frame == 'azalt':
            return self.pos
        ra, dec = self.pos
        ha = math.radians(self.lst() - ra)
        dec = math.radians(dec)
        lat = math.radians(self.lat_lon()[0])
        alt = math.asin(max(-1.0, min(1.0, math.sin(dec) * math.sin(lat) + math.cos(dec) * math.cos(lat) * math.cos(ha))))
        az = math.atan2(-math.cos(dec) * math.sin(ha), math.sin(dec) * math.cos(lat) - math.cos(dec) * math.sin(lat) * math.cos(ha))
        return (math.degrees(az) % 360.0, math.degrees(alt))

    def set_radec(self, ra, dec):
        self.frame, self.pos = 'radec', (ra % 360.0, dec)
        if not self.track:
            self.frame, self.pos = 'azalt', self.azalt()

    def set_azalt(self, az, alt):
        self.frame, self.pos = 'azalt', (az % 360.0, max(-90.0, min(90.0, alt)))
        if self.track:
            self.frame, self.pos = 'radec', self.radec()

    def advance(self):
        """Apply the slew-rate motion since the last call."""
        now = time.monotonic()
        dt, self.last = now - self.last, now
        if self.rates[16] or self.rates[17]:
            az, alt = self.azalt()
            self.set_azalt(az + self.rates[16] * dt, alt + self.rates[17] * dt)

    # --- encoding -------------------------------------------------------------
    @staticmethod
    def hex_pair(a, b):
        return ('%08X,%08X#' % (int(round(a % 360.0 / 360.0 * TURN)) % TURN,
                                int(round(b % 360.0 / 360.0 * TURN)) % TURN)).encode('ascii')

    @staticmethod
    def parse_pair(data):
        a, b = data.decode('ascii').split(',')
        x, y = int(a, 16) / TURN * 360.0, int(b, 16) / TURN * 360.0
        return x, (y - 360.0 if y >= 180.0 else y)

    # --- commands -------------------------------------------------------------
    def answer(self, cmd):
        self.advance()
        c = chr(cmd[0])
        if c == 'K':
            return cmd[1:2] + b'#'
        if c == 'm':
            return bytes([self.model]) + b'#'
        if c == 'V':
            return self.version + b'#'
        if c == 'J':
            return bytes([self.aligned]) + b'#'
        if c == 't':
            return bytes([self.track]) + b'#'
        if c == 'T':
            if cmd[1] <= 3:
                ra, dec = self.radec()
                self.track = cmd[1]
                self.set_radec(ra, dec)
            return b'#'
        if c == 'e':
            return self.hex_pair(*self.radec())
        if c == 'z':
            return self.hex_pair(*self.azalt())
        if c in 'rbs':
            try:
                x, y = self.parse_pair(cmd[1:])
            except ValueError:
                return b'#'
            (self.set_azalt if c == 'b' else self.set_radec)(x, y)
            if c != 's':
                self.slew_until = time.monotonic() + self.slew_time
            return b'#'
        if c == 'L':
            return (b'1' if time.monotonic() < self.slew_until else b'0') + b'#'
        if c == 'M':
            self.slew_until = 0.0
            return b'#'
        if c == 'w':
            return self.location + b'#'
        if c == 'W':
            b = cmd[1:9]
            az, alt = self.azalt()  # a new site or time does not move the mount
            self.location = bytes([b[0], b[1], b[2], 1 if b[3] else 0, b[4], b[5], b[6], 1 if b[7] else 0])
            self.set_azalt(az, alt)
            return b'#'
        if c == 'h':
            return self.time_bytes() + b'#'
        if c == 'H':
            az, alt = self.azalt()
            self.set_time(cmd[1:9])
            self.set_azalt(az, alt)
            return b'#'
        if c == 'P':
            dest, ident, arg, rlen = cmd[2], cmd[3], cmd[4], cmd[7]
            if ident == 254:
                return self.motor + b'#'
            if ident in (36, 37) and dest in self.rates:
                speed = RATES[arg] if arg < len(RATES) else RATES[-1]
                self.rates[dest] = speed if ident == 36 else -speed
            return bytes(rlen) + b'#'
        return b'#'

    def time_bytes(self):
        t = time.gmtime(self.utc() + (self.zone + self.dst) * 3600)
        return bytes([t.tm_hour, t.tm_min, t.tm_sec, t.tm_mon, t.tm_mday,
                      (t.tm_year - 2000) & 0xFF, self.zone & 0xFF, self.dst])

    def set_time(self, b):
        zone = b[6] - 256 if b[6] > 127 else b[6]
        dst = 1 if b[7] else 0
        if not (1 <= b[3] <= 12 and 1 <= b[4] <= 31 and b[0] < 24 and b[1] < 60 and b[2] < 60):
            return
        local = calendar.timegm((2000 + b[5], b[3], b[4], b[0], b[1], b[2], 0, 0, 0))
        self.zone, self.dst = zone, dst
        self.clock_offset = local - (zone + dst) * 3600 - time.time()


def main():
    p = argparse.ArgumentParser(description='Telescope hand-control stand-in (stdin/stdout).')
    p.add_argument('--model', type=int, default=12, help='model byte 1-12 (default 12)')
    p.add_argument('--version', default='4.21', help='firmware version major.minor (default 4.21)')
    p.add_argument('--motor-version', default='5.07', help='motor firmware version (default 5.07)')
    p.add_argument('--unaligned', action='store_true', help='answer J with 0')
    p.add_argument('--track', type=int, default=1, choices=range(4), help='initial tracking mode 0-3 (default 1)')
    p.add_argument('--lat', type=float, default=48.8566, help='initial latitude, north positive')
    p.add_argument('--lon', type=float, default=2.3522, help='initial longitude, east positive')
    p.add_argument('--slew-time', type=float, default=2.0, help='seconds a goto reports slewing (default 2)')
    p.add_argument('--log', help='append each command and reply (hex) to this file')
    p.add_argument('--silent', action='store_true', help='answer nothing, as a scope that is switched off')
    opts = p.parse_args([a for a in sys.argv[1:] if a])  # socat passes "" for a trailing space

    hc = HandControl(opts)
    fin, fout = sys.stdin.fileno(), sys.stdout.fileno()
    if os.isatty(fin):
        import termios, tty
        tty.setraw(fin, termios.TCSANOW)
    log = open(opts.log, 'a', buffering=1) if opts.log else None
    buf, since = b'', 0.0
    while True:
        ready = select.select([fin], [], [], 0.5)[0]
        if ready:
            try:
                data = os.read(fin, 512)
            except OSError:
                data = b''
            if not data:
                break
            if not buf:
                since = time.monotonic()
            buf += data
        elif buf and time.monotonic() - since > 2.0:
            buf = b''  # drop an incomplete command, as a real hand control times out
        while buf:
            need = CMD_LEN.get(buf[0], 1)
            if len(buf) < need:
                break
            cmd, buf = buf[:need], buf[need:]
            since = time.monotonic()
            reply = b'' if opts.silent else hc.answer(cmd)
            os.write(fout, reply)
            if log:
                log.write('%s -> %s\n' % (cmd.hex(' '), reply.hex(' ')))


if __name__ == '__main__':
    main()
