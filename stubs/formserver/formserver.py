#!/usr/bin/env python3
"""STAND-IN for the forms server that NorroTor sends to (https://<NorroTorAddress>/liveforms/appserver/api/v1/).

An HTTPS server on localhost with a self-signed certificate, made at start and trusted for Mono with
`cert-sync --user`. Basic auth for the one user it is started with. Its answers are computed from what
it receives: the page addresses are read from the posted data (the text stand-ins in stubs/README.md)
and grouped into booklets by the small forms table below. What it receives is kept in --data.
"""
import argparse, base64, itertools, json, os, ssl, subprocess, sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

API = "/liveforms/appserver/api/v1/"
FORMS = [
    {"app_id": "101", "app_name": "Inspection", "label": "Inspection report", "pages": ["70.0.0.0", "70.0.0.1"]},
    {"app_id": "102", "app_name": "Timesheet", "label": "", "pages": ["70.0.0.2"]},
]
EXTENSIONS = {"application/x-stf2": ".stf2", "application/x-pgc": ".pgc",
              "application/x-encrypted-stf2": ".encrypted-stf2", "application/x-encrypted-pgc": ".encrypted-pgc"}


def form_of(page):
    return next((f for f in FORMS if page in f["pages"]), None)


def read_pages(data):
    """Page addresses in the posted data, and whether any page holds strokes."""
    pages, strokes = [], False
    for line in data.decode("utf-8", "replace").splitlines():
        words = line.split()
        if len(words) > 1 and words[0] == "page" and words[1] not in pages:
            pages.append(words[1])
        strokes = strokes or (words[:1] == ["stroke"] and len(words) > 1)
    return pages, strokes


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def answer(self, code, body, headers=None):
        data = body.encode() if isinstance(body, str) else json.dumps(body).encode()
        self.send_response(code)
        self.send_header("Content-Type", "text/plain" if isinstance(body, str) else "application/json")
        self.send_header("Content-Length", str(len(data)))
        for name, value in (headers or {}).items():
            self.send_header(name, value)
        self.end_headers()
        self.wfile.write(data)

    def authorized(self):
        expected = "Basic " + base64.b64encode(("%s:%s" % (args.user, args.password)).encode()).decode()
        if self.headers.get("Authorization") == expected:
            return True
        self.answer(401, "Unauthorized", {"WWW-Authenticate": 'Basic realm="liveforms"'})
        return False

    def do_GET(self):
        if not self.authorized():
            return
        if self.path == API + "ping/":
            return self.answer(200, {"pong": [{"user_id": args.user}]})
        self.answer(404, "Not found")

    def do_POST(self):
        data = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        if not self.authorized():
            return
        pages, strokes = read_pages(data)
        if self.path == API + "pages/":
            if not strokes:
                return self.answer(412, {"status": "stf_missing_strokes"})
            booklets = []
            for form in FORMS:
                requested = [p for p in pages if p in form["pages"]]
                if requested:
                    booklets.append({"status": "COMPLETE", "first_page": form["pages"][0], "last_page": form["pages"][-1],
                                     "app_id": form["app_id"], "label": form["label"], "app_name": form["app_name"],
                                     "requested_pages": requested})
            return self.answer(200, {"booklets": booklets, "unknown": [p for p in pages if not form_of(p)]})
        if self.path == API + "documents/":
            included = [p for p in self.headers.get("X-XMS-pagesToInclude", "").split("|") if p] or pages
            known = [p for p in included if form_of(p)]
            if not known:
                return self.answer(400, "No page of a known form", {"X-XMS-AutoRetry": str(args.retry)})
            form, doc_id = form_of(known[0]), next(document_ids)
            name = form["label"] or form["app_name"]
            base = os.path.join(documents, str(doc_id))
            with open(base + EXTENSIONS.get(self.headers.get("Content-Type"), ".bin"), "wb") as f:
                f.write(data)
            with open(base + ".json", "w") as f:
                json.dump({"name": name, "pages": known}, f)
            return self.answer(200, {"responses": [{"document_id": doc_id, "document_pages": known, "name": name,
                                                    "path": "", "message_mime": "text/plain", "message": "Received"}]})
        self.answer(404, "Not found")


def make_certificate(folder):
    """A new certificate at every start (its subject names this server), trusted for Mono."""
    cert, key = os.path.join(folder, "server.crt"), os.path.join(folder, "server.key")
    subprocess.run(["openssl", "req", "-x509", "-newkey", "rsa:2048", "-nodes", "-days", "30",
                    "-subj", "/CN=localhost/O=formserver %d" % os.getpid(), "-addext", "subjectAltName=DNS:localhost",
                    "-keyout", key, "-out", cert], check=True, capture_output=True)
    subprocess.run(["cert-sync", "--quiet", "--user", cert], check=True, capture_output=True)
    return cert, key


if __name__ == "__main__":
    parser = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    parser.add_argument("--port", type=int, default=8443)
    parser.add_argument("--user", required=True)
    parser.add_argument("--password", required=True)
    parser.add_argument("--data", default=os.path.join(os.path.expanduser("~"), "formserver-data"))
    parser.add_argument("--retry", type=int, default=-1, help="X-XMS-AutoRetry seconds sent with a 400 (-1: give up)")
    args = parser.parse_args()
    documents = os.path.join(args.data, "documents")
    os.makedirs(documents, exist_ok=True)
    # ids number on from the documents kept by earlier starts
    document_ids = itertools.count(1 + max([int(name.split(".")[0]) for name in os.listdir(documents)], default=0))
    context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    context.load_cert_chain(*make_certificate(args.data))
    server = ThreadingHTTPServer(("localhost", args.port), Handler)
    server.socket = context.wrap_socket(server.socket, server_side=True)
    print("formserver: https://localhost:%d%s as %s, data in %s" % (args.port, API, args.user, args.data), flush=True)
    server.serve_forever()
