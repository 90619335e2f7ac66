#!/usr/bin/env python3
"""Stand-in for the Mollie SMS gateway's XML interface (http://www.mollie.nl/xml/sms/), which can't be
reached from here. It serves 127.0.0.1 as an HTTP proxy, so that LANTERIX.Mail.MollieSMS keeps its own
address and the http_proxy setting points Mono's requests at it. It takes the form as MollieSMS sends it:
URL-encoded in the body of a POST.

The answer is computed from the request: the account it was started with is accepted, a wrong username or
password, a missing recipient or message, or a deliverydate not in yyyyMMddHHmmss form is refused with a
code and message of its own, and the recipients counted in the '|'-separated list are reported as sent.
Usage: mollie_gateway.py PORT USERNAME PASSWORD
"""
import datetime
import re
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlsplit
from xml.sax.saxutils import escape


def answer(query):
    """Returns recipients sent, success, result code and result message."""
    field = lambda name: query.get(name, [''])[0]
    if (field('username'), field('password')) != (sys.argv[2], sys.argv[3]):
        return 0, False, 30, 'Incorrect username or password.'
    recipients = [r for r in field('recipients').split('|') if r.strip()]
    if not recipients:
        return 0, False, 23, 'No recipients given.'
    if not field('message'):
        return 0, False, 24, 'No message given.'
    try:
        delivery = datetime.datetime.strptime(field('deliverydate'), '%Y%m%d%H%M%S')
    except ValueError:
        return 0, False, 29, 'Invalid deliverydate: ' + field('deliverydate')
    return len(recipients), True, 10, 'Message sent by %s, delivered from %s.' % (field('originator'), delivery.isoformat(' '))


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        url = urlsplit(self.path)
        # Repeated slashes are merged, as web servers do: MollieSMS asks for http://www.mollie.nl//xml/sms/.
        if (url.hostname, re.sub('/+', '/', url.path)) not in (('www.mollie.nl', '/xml/sms/'), ('secure.mollie.nl', '/xml/sms/')):
            self.send_error(502, 'The stand-in only serves the Mollie SMS gateway')
            return
        form = self.rfile.read(int(self.headers.get('Content-Length', 0))).decode('ascii')
        recipients, success, code, message = answer(parse_qs(form))
        body = ('<?xml version="1.0" ?>\n<response>\n  <item type="sms">\n    <recipients>%d</recipients>\n'
                '    <success>%s</success>\n    <resultcode>%d</resultcode>\n    <resultmessage>%s</resultmessage>\n'
                '  </item>\n</response>\n') % (recipients, 'true' if success else 'false', code, escape(message))
        data = body.encode('utf-8')
        self.send_response(200)
        self.send_header('Content-Type', 'text/xml; charset=utf-8')
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def log_message(self, *args):
        pass


if __name__ == '__main__':
    ThreadingHTTPServer(('127.0.0.1', int(sys.argv[1])), Handler).serve_forever()
