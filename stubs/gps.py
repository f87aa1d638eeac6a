# Stand-in for a GPS receiver: writes NMEA $GPRMC sentences for a fixed position to stdout once a second.
"""Plain GPS receiver stand-in.

    socat pty,raw,echo=0,link=/tmp/pnsc/gps EXEC:"python3 stubs/gps.py --lat 48.8566 --lon 2.3522",pty,raw,echo=0

Each sentence: $GPRMC,hhmmss.00,A|V,ddmm.mmmm,N|S,dddmm.mmmm,E|W,0.0,0.0,ddmmyy,,,A|N*CS<CR><LF>
with the UTC time and date of the clock.
"""
import argparse
import os
import sys
import time


def nmea_angle(value, width):
    minutes = round(abs(value) * 60, 4)
    deg = int(minutes // 60)
    return '%0*d%07.4f' % (width, deg, minutes - deg * 60)


def sentence(lat, lon, valid, now):
    t = time.gmtime(now)
    body = 'GPRMC,%s.00,%s,%s,%s,%s,%s,0.0,0.0,%s,,,%s' % (
        time.strftime('%H%M%S', t), 'A' if valid else 'V',
        nmea_angle(lat, 2), 'S' if lat < 0 else 'N',
        nmea_angle(lon, 3), 'W' if lon < 0 else 'E',
        time.strftime('%d%m%y', t), 'A' if valid else 'N')
    check = 0
    for ch in body.encode('ascii'):
        check ^= ch
    return ('$%s*%02X\r\n' % (body, check)).encode('ascii')


def main():
    p = argparse.ArgumentParser(description='GPS receiver stand-in: $GPRMC sentences on stdout.')
    p.add_argument('--lat', type=float, default=48.8566, help='latitude in degrees, north positive')
    p.add_argument('--lon', type=float, default=2.3522, help='longitude in degrees, east positive')
    p.add_argument('--invalid', action='store_true', help="report no fix (status 'V')")
    p.add_argument('--interval', type=float, default=1.0, help='seconds between sentences (default 1)')
    p.add_argument('--count', type=int, default=0, help='stop after this many sentences (0: never)')
    opts = p.parse_args([a for a in sys.argv[1:] if a])  # socat passes "" for a trailing space

    out = sys.stdout.fileno()
    if os.isatty(out):
        import termios, tty
        tty.setraw(out, termios.TCSANOW)
    sent = 0
    while opts.count <= 0 or sent < opts.count:
        try:
            os.write(out, sentence(opts.lat, opts.lon, not opts.invalid, time.time()))
        except OSError:
            break
        sent += 1
        if opts.count <= 0 or sent < opts.count:
            time.sleep(opts.interval)


if __name__ == '__main__':
    main()
