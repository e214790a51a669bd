# Stand-in for the mail server smtp.aliyun.com that MailTools sends to, which this machine can't reach.
# Debian's aiosmtpd serves ports 25 (SendEmail) and 587 (SendAsync): STARTTLS comes before AUTH and
# MAIL, any login is taken, and each mail is stored in the maildir /tmp/smtp-maildir/PORT with the
# login name in an X-Login header.  Usage: python3 smtp.py CERTFILE KEYFILE
import asyncio
import ssl
import sys

from aiosmtpd.handlers import Mailbox
from aiosmtpd.smtp import SMTP, AuthResult


class LoginMailbox(Mailbox):
    def prepare_message(self, session, envelope):
        message = super().prepare_message(session, envelope)
        message["X-Login"] = session.auth_data.login.decode()
        return message


def take_any_login(server, session, envelope, mechanism, auth_data):
    return AuthResult(success=True, auth_data=auth_data)


async def main():
    context = ssl.create_default_context(ssl.Purpose.CLIENT_AUTH)
    context.load_cert_chain(sys.argv[1], sys.argv[2])
    # OpenSSL's default security level refuses the handshake of Mono's SmtpClient.
    context.set_ciphers("DEFAULT:@SECLEVEL=0")
    loop = asyncio.get_running_loop()
    for port in (25, 587):
        handler = LoginMailbox("/tmp/smtp-maildir/%d" % port)
        await loop.create_server(
            lambda handler=handler: SMTP(handler, tls_context=context, require_starttls=True,
                                         auth_required=True, authenticator=take_any_login),
            "127.0.0.1", port)
    await asyncio.Event().wait()


asyncio.run(main())
