#!/usr/bin/env python3
"""Stand-in for the route planner SOAP service (rpc/encoded, namespace http://www.webservices.nl/soap/)
that LANTERIX.wsRouteplanner.Webservicesnl calls. The real service can't be reached from here.

Every answer is computed from the request: login checks the account the stand-in was started with and
hands out a session id (also as a HeaderAuthenticate response header); every other operation needs that
id and answers a SOAP Fault without it or after logout. Postcodes come from a small table of real Dutch
postcodes with approximate RD coordinates. Distances are straight lines in metres (great circle for
latitude/longitude), times in seconds at the routetype's speed, and the map is a blank PNG image.
Usage: routeplanner.py PORT USERNAME PASSWORD
"""
import base64
import math
import secrets
import struct
import sys
import xml.etree.ElementTree as ET
import zlib
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

NS = 'http://www.webservices.nl/soap/'
POSTCODES = {'1012JS': (121400, 487400), '3011AD': (92800, 437600), '3511AD': (136500, 455900),
             '2511AA': (81000, 455000), '9711AA': (233500, 582000)}
SPEEDS = {'fastest': 100, 'shortest': 70}  # km/h; any other routetype drives at 80
SESSIONS = set()


class Fault(Exception):
    pass


def local(tag):
    return tag.rsplit('}', 1)[-1]


def point(args, suffix):
    """The point's coordinates, and the postcode that named it, if any."""
    if 'postcode' + suffix in args:
        postcode = args['postcode' + suffix].replace(' ', '').upper()
        if postcode not in POSTCODES:
            raise Fault('Unknown postcode: ' + postcode)
        return POSTCODES[postcode], postcode
    if 'x' + suffix in args:
        return (int(args['x' + suffix]), int(args['y' + suffix])), None
    return (float(args['latitude' + suffix]), float(args['longitude' + suffix])), None


def route(operation, args):
    latlon = 'latitudefrom' in args
    (a, postcode_from), (b, postcode_to) = point(args, 'from'), point(args, 'to')
    if latlon:
        dlat, dlon = math.radians(b[0] - a[0]), math.radians(b[1] - a[1])
        h = math.sin(dlat / 2) ** 2 + math.cos(math.radians(a[0])) * math.cos(math.radians(b[0])) * math.sin(dlon / 2) ** 2
        distance = round(2 * 6371000 * math.asin(math.sqrt(h)))
    else:
        distance = round(math.hypot(b[0] - a[0], b[1] - a[1]))
    routetype = args.get('routetype', 'shortest' if operation.endswith('Shortest') else 'fastest')
    time = round(distance / (SPEEDS.get(routetype, 80) / 3.6))
    coordinates = [('%g,%g' if latlon else '%d,%d') % p for p in (a, b)]
    english = args.get('english') == 'true' or args.get('language', '').lower() == 'en'
    texts = ('Depart from %s', 'Drive %.1f km to %s') if english else ('Vertrek vanaf %s', 'Rijd %.1f km naar %s')
    parts = [(texts[0] % (postcode_from or coordinates[0]), 0, 0), (texts[1] % (distance / 1000, postcode_to or coordinates[1]), time, distance)]
    return parts, time, distance, ' '.join(coordinates)


def xml_parts(parts):
    items = ''.join('<item xsi:type="tns:RoutePart"><description xsi:type="xsd:string">%s</description>'
                    '<time xsi:type="xsd:int">%d</time><distance xsi:type="xsd:int">%d</distance></item>' % p for p in parts)
    return 'xsi:type="soapenc:Array" soapenc:arrayType="tns:RoutePart[%d]">%s' % (len(parts), items)


def png(width, height):
    def chunk(kind, data):
        return struct.pack('>I', len(data)) + kind + data + struct.pack('>I', zlib.crc32(kind + data))
    rows = b''.join(b'\x00' + b'\xff\xff\xff' * width for _ in range(height))
    return b'\x89PNG\r\n\x1a\n' + chunk(b'IHDR', struct.pack('>IIBBBBB', width, height, 8, 2, 0, 0, 0)) + chunk(b'IDAT', zlib.compress(rows)) + chunk(b'IEND', b'')


def answer(operation, args, headers):
    """Returns the response header XML and the result element for one call."""
    if operation == 'login':
        if (args.get('username'), args.get('password')) != (sys.argv[2], sys.argv[3]):
            raise Fault('Login failed')
        session = secrets.token_hex(8)
        SESSIONS.add(session)
        return session, '<reactid xsi:type="xsd:string">%s</reactid>' % session
    session = headers.get('reactid')
    if session not in SESSIONS:
        raise Fault('Not authenticated')
    if operation == 'logout':
        SESSIONS.discard(session)
        return None, ''
    parts, time, distance, coordinates = route(operation, args)
    if operation == 'routePlannerEUMap':
        if args.get('format', '').lower() != 'png':
            raise Fault('Unsupported image format: ' + args.get('format', ''))
        image = base64.b64encode(png(int(args['width']), int(args['height']))).decode()
        return session, '<image xsi:type="xsd:base64Binary">%s</image>' % image
    if operation.endswith('Information'):
        return session, '<route xsi:type="tns:RouteInfo"><time xsi:type="xsd:int">%d</time><distance xsi:type="xsd:int">%d</distance></route>' % (time, distance)
    if 'Coordinates' in operation:
        kind = 'LatLon' if operation.endswith('LatLon') else 'RD'
        return session, ('<route xsi:type="tns:RouteDescriptionCoordinates%s"><routecoordinates xsi:type="tns:RouteCoordinates%s">'
                         '<number xsi:type="xsd:int">2</number><coordinates xsi:type="xsd:string">%s</coordinates></routecoordinates>'
                         '<parts %s</parts></route>') % (kind, kind, coordinates, xml_parts(parts))
    return session, '<route %s</route>' % xml_parts(parts)


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        envelope = ET.fromstring(self.rfile.read(int(self.headers['Content-Length'])))
        headers, call = {}, None
        for part in envelope:
            if local(part.tag) == 'Header':
                headers = {local(e.tag): e.text for e in part.iter()}
            elif local(part.tag) == 'Body':
                call = part[0]
        operation = local(call.tag)
        status = 200
        try:
            session, result = answer(operation, {local(e.tag): (e.text or '') for e in call}, headers)
            header = '<soap:Header><tns:HeaderAuthenticate><reactid xsi:type="xsd:string">%s</reactid></tns:HeaderAuthenticate></soap:Header>' % session if session else ''
            body = '<tns:%sResponse>%s</tns:%sResponse>' % (operation, result, operation)
        except (Fault, KeyError, ValueError) as e:
            status, header = 500, ''
            body = '<soap:Fault><faultcode>soap:Client</faultcode><faultstring>%s</faultstring><detail/></soap:Fault>' % e
        reply = ('<?xml version="1.0" encoding="utf-8"?><soap:Envelope xmlns:soap="http://schemas.xmlsoap.org/soap/envelope/" '
                 'xmlns:soapenc="http://schemas.xmlsoap.org/soap/encoding/" xmlns:tns="%s" xmlns:xsd="http://www.w3.org/2001/XMLSchema" '
                 'xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance">%s<soap:Body soap:encodingStyle="http://schemas.xmlsoap.org/soap/encoding/">'
                 '%s</soap:Body></soap:Envelope>') % (NS, header, body)
        data = reply.encode('utf-8')
        self.send_response(status)
        self.send_header('Content-Type', 'text/xml; charset=utf-8')
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def log_message(self, *args):
        pass


if __name__ == '__main__':
    ThreadingHTTPServer(('127.0.0.1', int(sys.argv[1])), Handler).serve_forever()
