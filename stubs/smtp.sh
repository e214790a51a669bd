#!/usr/bin/env bash
# Starts the stand-in for the mail server smtp.aliyun.com (stubs/smtp.py) in the background: maps that
# name to 127.0.0.1, makes it a certificate that Mono trusts (through ca-certificates-mono) and waits
# until ports 25 and 587 listen.
set -e
cd "$(dirname "$0")"
grep -q ' smtp.aliyun.com$' /etc/hosts || echo '127.0.0.1 smtp.aliyun.com' >> /etc/hosts
mkdir -p /tmp/smtp-maildir
if [ ! -f /tmp/smtp-maildir/key.pem ]; then
  openssl req -x509 -newkey rsa:2048 -nodes -days 365 -subj /CN=smtp.aliyun.com \
    -addext subjectAltName=DNS:smtp.aliyun.com -keyout /tmp/smtp-maildir/key.pem \
    -out /usr/local/share/ca-certificates/smtp-stub.crt 2>/dev/null
  update-ca-certificates > /dev/null
fi
listening() { (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; }
if ! listening 25; then
  nohup /usr/bin/python3 smtp.py /usr/local/share/ca-certificates/smtp-stub.crt \
    /tmp/smtp-maildir/key.pem > /tmp/smtp-stub.log 2>&1 &
fi
for port in 25 587; do
  for i in $(seq 50); do listening $port && break; sleep 0.2; done
  listening $port
done
