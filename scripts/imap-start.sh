#!/usr/bin/env bash
# Writes a dovecot configuration for e-mail approval into the folder $1 and starts dovecot with it on 127.0.0.1:$2:
# IMAP only, no SSL, plain login; user "approval" with password "approval" (a passwd-file), a maildir per user under
# $1/mail; its master's pid in $1/base/master.pid, its log $1/dovecot.log. scripts/service-start.sh and the e-mail
# approval tests start theirs with it.
set -euo pipefail
IMAP="$1"
mkdir -p "$IMAP/base" "$IMAP/state" "$IMAP/mail"
# As root, dovecot's own accounts (it refuses root for logins and mail); as another user, that user for everything.
if [ "$(id -u)" = 0 ]; then MAIL_USER=dovecot; LOGIN_USER=dovenull; chown dovecot:dovecot "$IMAP/mail"; else MAIL_USER="$(id -un)"; LOGIN_USER="$MAIL_USER"; fi
MAIL_GROUP="$(id -gn "$MAIL_USER")"
echo "approval:{PLAIN}approval" > "$IMAP/users"
cat > "$IMAP/dovecot.conf" <<EOF
base_dir = $IMAP/base
state_dir = $IMAP/state
log_path = $IMAP/dovecot.log
protocols = imap
listen = 127.0.0.1
ssl = no
disable_plaintext_auth = no
auth_mechanisms = plain login
default_internal_user = $MAIL_USER
default_internal_group = $MAIL_GROUP
default_login_user = $LOGIN_USER
first_valid_uid = 1
mail_location = maildir:$IMAP/mail/%u
passdb {
  driver = passwd-file
  args = scheme=PLAIN username_format=%u $IMAP/users
}
userdb {
  driver = static
  args = uid=$MAIL_USER gid=$MAIL_GROUP home=$IMAP/mail/%u
}
service imap-login {
  chroot =
  inet_listener imap {
    address = 127.0.0.1
    port = $2
  }
  inet_listener imaps {
    port = 0
  }
}
service anvil {
  chroot =
}
EOF
dovecot -c "$IMAP/dovecot.conf"
