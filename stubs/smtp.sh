#!/usr/bin/env bash
# Stand-in for the mail server smtp.aliyun.com that MailTools sends to, which this machine can't reach:
# maps that name to 127.0.0.1 and starts Debian's SMTP server aiosmtpd on ports 25 (SendEmail) and
# 587 (SendAsync), in the background; each message is stored in the maildir /tmp/smtp-maildir/PORT.
set -e
grep -q ' smtp.aliyun.com$' /etc/hosts || echo '127.0.0.1 smtp.aliyun.com' >> /etc/hosts
mkdir -p /tmp/smtp-maildir
listening() { (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; }
for port in 25 587; do
  listening $port || nohup /usr/bin/python3 -m aiosmtpd -n -l 127.0.0.1:$port \
    -c aiosmtpd.handlers.Mailbox /tmp/smtp-maildir/$port > /tmp/smtp-$port.log 2>&1 &
done
for port in 25 587; do
  for i in $(seq 50); do listening $port && break; sleep 0.2; done
  listening $port
done
