# Stand-in for the object-database web server (www.skyobjects.example), reached as an HTTP proxy.
"""Plain object-database web server stand-in.

    python3 stubs/objectserver.py --port 8123 --root /tmp/pnsc-run/www

Serves the files under --root for any URL, whatever the host: the program reaches it through
http_proxy, so a request line reads `GET http://www.skyobjects.example/objects/messier.csv HTTP/1.1`
and the URL's path (objects/messier.csv) is looked up under the root. Missing files give 404.
"""
import argparse
import functools
import http.server
import os
import urllib.parse


class Handler(http.server.SimpleHTTPRequestHandler):
    extensions_map = dict(http.server.SimpleHTTPRequestHandler.extensions_map,
                          **{'.csv': 'text/csv', '.txt': 'text/plain'})

    def translate_path(self, path):
        # drop scheme and host of an absolute (proxy-style) URL, then map the path as usual
        path = urllib.parse.urlsplit(path).path or '/'
        return super().translate_path(path)

    def log_message(self, fmt, *args):
        if not self.server.quiet:
            super().log_message(fmt, *args)


def main():
    p = argparse.ArgumentParser(description='Object-database web server stand-in.')
    p.add_argument('--port', type=int, default=8123, help='loopback port (default 8123)')
    p.add_argument('--root', default='.', help='folder whose files are served (default .)')
    p.add_argument('--quiet', action='store_true', help='do not log requests to stderr')
    opts = p.parse_args()
    handler = functools.partial(Handler, directory=os.path.abspath(opts.root))
    server = http.server.ThreadingHTTPServer(('127.0.0.1', opts.port), handler)
    server.quiet = opts.quiet
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass


if __name__ == '__main__':
    main()
