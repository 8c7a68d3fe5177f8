#!/usr/bin/env python3
"""Stand-in for the SMS gateways that FenraRel talks to, for tests and the example only.

One HTTP server on a loopback port speaks each protocol as FenraRel's classes use it:

    POST /magfa              Magfa SOAP, rpc/encoded, HTTP Basic: enqueue, getCredit,
                             getRealMessageStatuses
    POST /adp                ADP SOAP, rpc/encoded: getBalance, sendMultiple, getStatus
    POST /fp                 FP SOAP, document/literal: SendMultipleSMS2, GetDeliveries,
                             GetInboxCount
    POST /payamsms/token     payamsms REST: password-grant token
    POST /payamsms/send      payamsms REST: send with the Bearer token
    POST /ippanel/send       ippanel REST: send with the API key
    POST /ippanel/webservice ippanel REST: op=send with user name and password
    GET  anything            200, for the connection tests

Accounts (user name, password, domain, API key, sender numbers, credit) come from a JSON file,
sms_accounts.json beside this script unless another is named. Each accepted message gets a new id,
costs one credit, goes to the outbox (and is printed), and is what the status calls report on. The
error codes are those of FenraRel's own tables.

    python3 stubs/sms_gateway_standin.py PORT [ACCOUNTS_FILE]
"""
import base64
import http.server
import itertools
import json
import os
import re
import sys
import threading
import urllib.parse
import uuid
import xml.etree.ElementTree as ET

SOAP_ENV = "http://schemas.xmlsoap.org/soap/envelope/"
SOAP_ENC = "http://schemas.xmlsoap.org/soap/encoding/"
XSI = "http://www.w3.org/2001/XMLSchema-instance"
MAGFA_NS = "http://magfa.com/soap/SOAPSmsQueue"
ADP_NS = "urn:JaxRpcMessagingService"
FP_NS = "http://tempuri.org/"
MOBILE = re.compile(r"^(\+?98|0)?9\d{9}$")

# MagfaErrorCodes
MAGFA_BAD_RECIPIENT, MAGFA_BAD_SENDER, MAGFA_EMPTY, MAGFA_NO_CREDIT = 1, 2, 13, 14
MAGFA_BAD_LOGIN, MAGFA_NOT_OWN_SENDER = 19, 20
MAGFA_UNKNOWN_ID, MAGFA_DELIVERED = -1, 1
# ADPErrorCodes
ADP_BAD_USER, ADP_BAD_PASSWORD, ADP_BAD_SHORT_NUMBER, ADP_NO_CREDIT, ADP_ILLEGAL = 1, 2, 3, 5, 7
ADP_NO_INFORMATION, ADP_SENT = -1, 4
ADP_NAMES = {1: "INVALID USER NAME", 2: "INVALID_PASSWORD", 3: "INVALID SHORT NUMBER",
             5: "NOT ENOUGH CREDIT", 7: "ILLEGAL PARAMETERS"}
# FPErrorCodes
FP_BAD_LOGIN, FP_SENT, FP_NO_CREDIT, FP_BAD_SENDER = 0, 1, 2, 5
FP_NO_REPORT, FP_REACHED_PHONE = -1, 1
# ModirpayamakErrorCodes
IPPANEL_EMPTY, IPPANEL_NOT_OWN_LINE, IPPANEL_NO_RECIPIENTS, IPPANEL_NO_CREDIT = 1, 3, 4, 5
IPPANEL_BAD_MOBILE, IPPANEL_BAD_LOGIN, IPPANEL_BAD_ACCESS = 315, 962, 963


class Gateway:
    """Accounts and the outbox, shared by every protocol."""

    def __init__(self, accounts):
        self.accounts = accounts
        self.outbox = {}
        self.tokens = {}
        # Message ids are 64-bit; they start above the 32-bit range.
        self.ids = itertools.count(3000000001)
        self.lock = threading.Lock()

    def account(self, **match):
        for account in self.accounts:
            if all(account[key] == value for key, value in match.items()):
                return account
        return None

    def login(self, user, password):
        account = self.account(user=user)
        return account if account is not None and account["password"] == password else None

    @staticmethod
    def owns(account, sender):
        sender = sender or ""
        # ADP and payamsms senders come with a 98 prefix.
        return sender in account["senders"] or (sender.startswith("98") and sender[2:] in account["senders"])

    def accept(self, account, sender, recipient, text):
        """Takes one message from the account's credit; returns its new id."""
        with self.lock:
            message_id = next(self.ids)
            account["credit"] -= 1
            self.outbox[message_id] = account["user"]
        print("accepted %d from %s to %s: %s" % (message_id, sender, recipient, text), flush=True)
        return message_id

    def has_sent(self, account, message_id):
        return account is not None and self.outbox.get(message_id) == account["user"]

    def check(self, account, sender, recipient, text, codes):
        """The first rule a message breaks, as the gateway's code, or None.

        codes: (sender not owned, empty text, bad recipient, no credit); a None code is not checked.
        """
        not_own, empty, bad_recipient, no_credit = codes
        if not self.owns(account, sender):
            return not_own
        if empty is not None and not (text or "").strip():
            return empty
        if bad_recipient is not None and not MOBILE.match(recipient or ""):
            return bad_recipient
        if account["credit"] < 1:
            return no_credit
        return None


def local(tag):
    return tag.rsplit("}", 1)[-1]


def soap_body(data):
    root = ET.fromstring(data)
    return next(child for child in root if local(child.tag) == "Body")


def rpc_call(data):
    """An rpc/encoded request: the operation's name and its parameters, hrefs followed."""
    body = soap_body(data)
    refs = {element.get("id"): element for element in body.iter() if element.get("id")}

    def value(element):
        if element.get("href"):
            element = refs[element.get("href")[1:]]
        if element.get("{%s}nil" % XSI) in ("true", "1") or element.get("{%s}null" % XSI) in ("true", "1"):
            return None
        children = list(element)
        if element.get("{%s}arrayType" % SOAP_ENC) is not None:
            return [value(child) for child in children]
        if children:
            return {local(child.tag): value(child) for child in children}
        return element.text or ""

    operation = next(child for child in body if not child.get("id"))
    return local(operation.tag), {local(child.tag): value(child) for child in operation}


def literal_call(data):
    """A document/literal request: the operation's name and its parameters."""
    operation = list(soap_body(data))[0]
    params = {}
    for child in operation:
        items = list(child)
        params[local(child.tag)] = [item.text or "" for item in items] if items else (child.text or "")
    return local(operation.tag), params


def envelope(body, encoded):
    style = ' soapenv:encodingStyle="%s"' % SOAP_ENC if encoded else ""
    return ('<?xml version="1.0" encoding="utf-8"?>'
            '<soapenv:Envelope xmlns:soapenv="%s" xmlns:soapenc="%s" '
            'xmlns:xsd="http://www.w3.org/2001/XMLSchema" xmlns:xsi="%s">'
            '<soapenv:Body%s>%s</soapenv:Body></soapenv:Envelope>' % (SOAP_ENV, SOAP_ENC, XSI, style, body))


def rpc_response(namespace, operation, content):
    return envelope('<ns1:%sResponse xmlns:ns1="%s">%s</ns1:%sResponse>'
                    % (operation, namespace, content, operation), True)


def rpc_array(name, xsd_type, values):
    items = "".join('<item xsi:type="xsd:%s">%s</item>' % (xsd_type, v) for v in values)
    return ('<%s soapenc:arrayType="xsd:%s[%d]" xsi:type="soapenc:Array">%s</%s>'
            % (name, xsd_type, len(values), items, name))


def to_long(text):
    try:
        return int(text)
    except (TypeError, ValueError):
        return None


class Handler(http.server.BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    @property
    def gateway(self):
        return self.server.gateway

    def log_message(self, format, *args):
        pass

    def reply(self, status, content, content_type, headers=()):
        data = content.encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", content_type)
        self.send_header("Content-Length", str(len(data)))
        for name, value in headers:
            self.send_header(name, value)
        self.end_headers()
        self.wfile.write(data)

    def reply_json(self, status, value):
        self.reply(status, json.dumps(value, ensure_ascii=False), "application/json; charset=utf-8")

    def reply_xml(self, content):
        self.reply(200, content, "text/xml; charset=utf-8")

    def do_GET(self):
        self.reply(200, "OK", "text/plain")

    def do_POST(self):
        data = self.rfile.read(int(self.headers.get("Content-Length") or 0))
        path = urllib.parse.urlsplit(self.path).path.rstrip("/")
        routes = {"/magfa": self.magfa, "/adp": self.adp, "/fp": self.fp,
                  "/payamsms/token": self.payamsms_token, "/payamsms/send": self.payamsms_send,
                  "/ippanel/send": self.ippanel_send, "/ippanel/webservice": self.ippanel_webservice}
        if path not in routes:
            self.reply(404, "Not found", "text/plain")
            return
        routes[path](data)

    # Magfa SOAP ------------------------------------------------------------------------------

    def magfa(self, data):
        authorization = self.headers.get("Authorization", "")
        if not authorization.startswith("Basic "):
            self.reply(401, "", "text/plain", [("WWW-Authenticate", 'Basic realm="SOAPSmsQueue"')])
            return
        user, _, password = base64.b64decode(authorization[6:]).decode("utf-8").partition(":")
        account = self.gateway.login(user, password)
        operation, params = rpc_call(data)
        if operation == "getCredit":
            credit = account["credit"] if account and account["domain"] == params.get("domain") else MAGFA_BAD_LOGIN
            content = '<getCreditReturn xsi:type="xsd:float">%s</getCreditReturn>' % float(credit)
        elif operation == "enqueue":
            content = rpc_array("enqueueReturn", "long", self.magfa_enqueue(account, params))
        elif operation == "getRealMessageStatuses":
            statuses = [MAGFA_DELIVERED if self.gateway.has_sent(account, to_long(i)) else MAGFA_UNKNOWN_ID
                        for i in params.get("messagesId") or []]
            content = rpc_array("getRealMessageStatusesReturn", "int", statuses)
        else:
            content = rpc_array(operation + "Return", "long", [25])  # invalid method name
        self.reply_xml(rpc_response(MAGFA_NS, operation, content))

    def magfa_enqueue(self, account, params):
        """One code for a request that is rejected whole, else an id or a code per message."""
        if account is None or account["domain"] != params.get("domain"):
            return [MAGFA_BAD_LOGIN]
        recipients = params.get("recipientNumbers") or []
        bodies = params.get("messageBodies") or []
        senders = params.get("senderNumbers") or []
        if not recipients:
            return [106]
        if not senders:
            return [108]
        if len(recipients) > 100:
            return [107]
        lengths = [("messageBodies", 101, True), ("senderNumbers", 103, True), ("messageClasses", 102, False),
                   ("udhs", 104, False), ("priorities", 105, False), ("encodings", 109, False),
                   ("checkingMessageIds", 110, False)]
        for name, code, required in lengths:
            values = params.get(name) or []
            # Empty optional arrays mean defaults.
            if (required or values) and len(values) != len(recipients):
                return [code]
        results = []
        for body, recipient, sender in zip(bodies, recipients, senders):
            code = self.gateway.check(account, sender, recipient, body,
                                      (MAGFA_NOT_OWN_SENDER, MAGFA_EMPTY, MAGFA_BAD_RECIPIENT, MAGFA_NO_CREDIT))
            results.append(code if code is not None else self.gateway.accept(account, sender, recipient, body))
        return results

    # ADP SOAP --------------------------------------------------------------------------------

    def adp_login(self, params):
        account = self.gateway.account(user=params.get("userName"))
        if account is None:
            return None, ADP_BAD_USER
        if account["password"] != params.get("password"):
            return None, ADP_BAD_PASSWORD
        return account, 0

    def adp(self, data):
        operation, params = rpc_call(data)
        if operation == "getBalance":
            _, status = self.adp_login(params)
            content = '<getBalanceReturn><status xsi:type="xsd:int">%d</status></getBalanceReturn>' % status
        elif operation == "getStatus":
            status = ADP_SENT if to_long(params.get("messageId")) in self.gateway.outbox else ADP_NO_INFORMATION
            content = '<getStatusReturn xsi:type="xsd:short">%d</getStatusReturn>' % status
        elif operation == "sendMultiple":
            status, ids = self.adp_send(params)
            content = ('<sendMultipleReturn>%s<status xsi:type="xsd:int">%d</status></sendMultipleReturn>'
                       % (rpc_array("id", "long", ids), status))
        else:
            self.reply(500, "Unknown operation " + operation, "text/plain")
            return
        self.reply_xml(rpc_response(ADP_NS, operation, content))

    def adp_send(self, params):
        """A status for the whole request, and the new ids when it is 0."""
        account, status = self.adp_login(params)
        if account is None:
            return status, []
        sender = params.get("shortNumber")
        messages = [(m.get("content"), number) for m in params.get("messages") or []
                    for number in m.get("phoneNumbers") or []]
        if not messages:
            return ADP_ILLEGAL, []
        for text, number in messages:
            code = self.gateway.check(account, sender, number, text,
                                      (ADP_BAD_SHORT_NUMBER, ADP_ILLEGAL, ADP_ILLEGAL, ADP_NO_CREDIT))
            if code is not None:
                return code, []
        if account["credit"] < len(messages):
            return ADP_NO_CREDIT, []
        return 0, [self.gateway.accept(account, sender, number, text) for text, number in messages]

    # FP SOAP ---------------------------------------------------------------------------------

    def fp(self, data):
        operation, params = literal_call(data)
        account = self.gateway.login(params.get("username"), params.get("password"))
        if operation == "SendMultipleSMS2":
            results, ids, states = [], [], []
            for recipient, sender, text in zip(params.get("to") or [], params.get("from") or [],
                                               params.get("text") or []):
                code = FP_BAD_LOGIN if account is None else self.gateway.check(
                    account, sender, recipient, text, (FP_BAD_SENDER, None, None, FP_NO_CREDIT))
                accepted = code is None
                results.append(FP_SENT if accepted else code)
                ids.append(self.gateway.accept(account, sender, recipient, text) if accepted else 0)
                states.append(1 if accepted else 0)
            content = ("<SendMultipleSMS2Result>%s</SendMultipleSMS2Result><recId>%s</recId><status>%s</status>"
                       % ("".join("<int>%d</int>" % r for r in results),
                          "".join("<long>%d</long>" % i for i in ids),
                          base64.b64encode(bytes(states)).decode("ascii")))
        elif operation == "GetDeliveries":
            statuses = [FP_REACHED_PHONE if self.gateway.has_sent(account, to_long(i)) else FP_NO_REPORT
                        for i in params.get("recIds") or []]
            content = "<GetDeliveriesResult>%s</GetDeliveriesResult>" % "".join("<int>%d</int>" % s for s in statuses)
        elif operation == "GetInboxCount":
            content = "<GetInboxCountResult>%d</GetInboxCountResult>" % (-1 if account is None else 0)
        else:
            self.reply(500, "Unknown operation " + operation, "text/plain")
            return
        self.reply_xml(envelope('<%sResponse xmlns="%s">%s</%sResponse>' % (operation, FP_NS, content, operation),
                                False))

    # payamsms REST ---------------------------------------------------------------------------

    def payamsms_token(self, data):
        form = dict(urllib.parse.parse_qsl(data.decode("utf-8")))
        authorization = self.headers.get("Authorization", "")
        basic = base64.b64decode(authorization[6:]).decode("utf-8") if authorization.startswith("Basic ") else ""
        user, _, api_key = basic.partition(":")
        account = self.gateway.login(form.get("username"), form.get("password"))
        if (account is None or form.get("grant_type") != "password" or user != account["user"]
                or api_key != account["apiKey"]):
            self.reply_json(401, {"error": "invalid_grant", "error_description": "Bad credentials"})
            return
        token = uuid.uuid4().hex
        self.gateway.tokens[token] = account
        self.reply_json(200, {"access_token": token, "token_type": "bearer", "expires_in": 3600,
                              "scope": form.get("scope")})

    def payamsms_send(self, data):
        authorization = self.headers.get("Authorization", "")
        account = self.gateway.tokens.get(authorization[7:]) if authorization.startswith("Bearer ") else None
        if account is None:
            self.reply_json(401, {"error": "invalid_token"})
            return
        results = []
        for message in json.loads(data.decode("utf-8")):
            code = self.gateway.check(account, message.get("from"), message.get("to"), message.get("text"),
                                      (ADP_BAD_SHORT_NUMBER, ADP_ILLEGAL, ADP_ILLEGAL, ADP_NO_CREDIT))
            if code is not None:
                self.reply_json(400, {"errorCode": code, "message": ADP_NAMES[code]})
                return
            results.append({"serverId": self.gateway.accept(account, message["from"], message["to"], message["text"]),
                            "userMessageId": message.get("userMessageId")})
        self.reply_json(200, results)

    # ippanel REST ----------------------------------------------------------------------------

    def ippanel_check(self, account, sender, recipients, text):
        if not recipients:
            return IPPANEL_NO_RECIPIENTS
        for recipient in recipients:
            code = self.gateway.check(account, sender, recipient, text,
                                      (IPPANEL_NOT_OWN_LINE, IPPANEL_EMPTY, IPPANEL_BAD_MOBILE, IPPANEL_NO_CREDIT))
            if code is not None:
                return code
        return None

    def ippanel_send(self, data):
        request = json.loads(data.decode("utf-8"))
        account = self.gateway.account(apiKey=self.headers.get("Authorization", ""))
        sender, text = request.get("from_number"), request.get("message")
        recipients = (request.get("messages") or {}).get("recipients") or []
        code = IPPANEL_BAD_ACCESS if account is None else self.ippanel_check(account, sender, recipients, text)
        if code is not None:
            self.reply_json(200, {"meta": {"status": False, "message": "rejected", "message_code": str(code)},
                                  "data": None})
            return
        ids = [self.gateway.accept(account, sender, recipient, text) for recipient in recipients]
        self.reply_json(200, {"meta": {"status": True, "message": "sent", "message_code": "200"},
                              "data": {"message_outbox_ids": ids}})

    def ippanel_webservice(self, data):
        request = json.loads(data.decode("utf-8"))
        account = self.gateway.login(request.get("uname"), request.get("pass"))
        sender, text, recipients = request.get("from"), request.get("message"), request.get("to") or []
        if request.get("op") != "send":
            self.reply_json(200, [str(IPPANEL_BAD_ACCESS), "unknown op"])
            return
        code = IPPANEL_BAD_LOGIN if account is None else self.ippanel_check(account, sender, recipients, text)
        if code is not None:
            self.reply_json(200, [str(code), "rejected"])
            return
        ids = [self.gateway.accept(account, sender, recipient, text) for recipient in recipients]
        self.reply_json(200, [str(ids[0]), "sent"])


class Server(http.server.ThreadingHTTPServer):
    allow_reuse_address = True
    daemon_threads = True


def main():
    port = int(sys.argv[1])
    path = sys.argv[2] if len(sys.argv) > 2 else os.path.join(os.path.dirname(os.path.abspath(__file__)),
                                                               "sms_accounts.json")
    with open(path, encoding="utf-8") as accounts:
        gateway = Gateway(json.load(accounts))
    server = Server(("127.0.0.1", port), Handler)
    server.gateway = gateway
    print("SMS gateway stand-in on 127.0.0.1:%d" % port, flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
