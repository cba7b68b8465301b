#!/usr/bin/env bash
# Starts the mail server the mail tests talk to: SMTP (postfix) on 127.0.0.1:25 and POP3 (dovecot) on
# 127.0.0.1:110, with the local user fenvitra (password fenvitra), whose address is fenvitra@localhost;
# berit@localhost takes mail and drops it.
# Installs the Debian packages if they are missing; run as root. Safe to run again.
set -e
export DEBIAN_FRONTEND=noninteractive
if ! command -v postfix >/dev/null || ! [ -x /usr/sbin/dovecot ] || ! [ -e /usr/lib/dovecot/pop3 ]; then
	echo "postfix postfix/main_mailer_type select Local only" | debconf-set-selections
	echo "postfix postfix/mailname string localhost" | debconf-set-selections
	apt-get install -y --no-install-recommends postfix dovecot-pop3d
fi
id fenvitra >/dev/null 2>&1 || useradd -m -s /usr/sbin/nologin fenvitra
echo "fenvitra:fenvitra" | chpasswd
touch /var/mail/fenvitra && chown fenvitra:mail /var/mail/fenvitra && chmod 660 /var/mail/fenvitra

postconf -e "inet_interfaces = loopback-only" "inet_protocols = ipv4" "mydestination = localhost, localhost.localdomain" \
	"myhostname = localhost" "mynetworks = 127.0.0.0/8" "relayhost =" "home_mailbox =" "mailbox_command =" \
	"smtpd_tls_security_level = none" "message_size_limit = 20480000"
# Mail to the other addresses the tests write to is taken and thrown away, so nothing bounces back.
grep -q '^berit:' /etc/aliases 2>/dev/null || echo 'berit: /dev/null' >> /etc/aliases
newaliases
cat > /etc/dovecot/local.conf <<'CONF'
listen = 127.0.0.1
protocols = pop3
ssl = no
disable_plaintext_auth = no
auth_mechanisms = plain login
mail_location = mbox:~/mail:INBOX=/var/mail/%u
mail_privileged_group = mail
CONF

postfix status >/dev/null 2>&1 && postfix reload || postfix start
if [ -e /run/dovecot/master.pid ] && kill -0 "$(cat /run/dovecot/master.pid)" 2>/dev/null; then dovecot reload; else dovecot; fi
for i in $(seq 1 50); do
	if (exec 3<>/dev/tcp/127.0.0.1/25) 2>/dev/null && (exec 3<>/dev/tcp/127.0.0.1/110) 2>/dev/null; then exit 0; fi
	sleep 0.2
done
echo "mail server did not start" >&2
exit 1
