#!/usr/bin/env bash
# Starts the routing service (017) in the foreground under mono-service, after what it talks to, all on 127.0.0.1:
# MariaDB (scripts/db-start.sh), the License Manager stand-in (the directory the user sync reads), the push notification
# stand-in, an SMTP receiver (Debian's python3-aiosmtpd, writing each mail to the maildir run/service/mail/box) and an IMAP
# server for e-mail approval (Debian's dovecot-imapd: its own config under run/service/imap, user "approval" with password
# "approval" in a passwd-file, maildir run/service/imap/mail; plain login on 127.0.0.1), each when installed.
# The built service is copied to run/service/bin (the XLSX template to run/service/Template); its
# RoutingEngineServiceHost.exe.config gets the ports below. When the
# database has no directory server yet (options LFDSServer, LFDSDb, which the site's sign-in page sets), the stand-in is
# named there. Ctrl-C (SIGTERM) stops the service; the stand-ins keep running (their pids under run/service).
# Settings: FORMS_DB_PORT (3306), FORMS_LM_PORT (5048), FORMS_PORT_OFFSET (0: added to every WCF port of the config,
# 8733-8740, the push stand-in's 8734 included), FORMS_SMTP_PORT (2525), FORMS_IMAP_PORT (1143). Argument /console: the service's console mode instead (the routing service alone).
set -euo pipefail
cd "$(dirname "$0")/.."
ROOT="$PWD"; DB_PORT="${FORMS_DB_PORT:-3306}"; LM_PORT="${FORMS_LM_PORT:-5048}"; OFFSET="${FORMS_PORT_OFFSET:-0}"
PUSH_PORT=$((8734 + OFFSET)); SMTP_PORT="${FORMS_SMTP_PORT:-2525}"; IMAP_PORT="${FORMS_IMAP_PORT:-1143}"
RUN="$ROOT/run/service"; BIN="$RUN/bin"
export MONO_IOMAP=all
bash scripts/db-start.sh
for p in 017_ObnevioFormsService/ObnevioFormsService.csproj stubs/LicenseManagerServer/LicenseManagerServer.csproj stubs/PushNotificationServer/PushNotificationServer.csproj; do
  dotnet build "$p" -nologo -v:q -clp:ErrorsOnly
done
mkdir -p "$BIN" "$RUN/mail"
cp -r 017_ObnevioFormsService/bin/Debug/net48/* "$BIN/" 2>/dev/null || cp -r 017_ObnevioFormsService/bin/Debug/* "$BIN/"
cp -r 017_ObnevioFormsService/bin/Template "$RUN/"   # XlsxExporter's template: ../Template beside the program's folder
ports=(); for p in $(seq 8733 8740); do ports+=(-e "s|127.0.0.1:$p/|127.0.0.1:$((p + OFFSET))/|g"); done
sed -e "s|port=3306;|port=$DB_PORT;|" -e "s|127.0.0.1:5048/|127.0.0.1:$LM_PORT/|g" "${ports[@]}" 017_ObnevioFormsService/App.config > "$BIN/RoutingEngineServiceHost.exe.config"
alive() { [ -f "$1" ] && kill -0 "$(cat "$1")" 2>/dev/null; }
# The stand-ins run until their standard input closes: they read from a sleep that this script leaves running.
if ! alive "$RUN/lm.pid"; then
  (sleep infinity 2>/dev/null | mono stubs/LicenseManagerServer/bin/Debug/LicenseManagerServer.exe "$LM_PORT" > "$RUN/lm.log" 2>&1 & echo $! > "$RUN/lm.pid")
fi
if ! alive "$RUN/push.pid"; then
  (sleep infinity 2>/dev/null | mono stubs/PushNotificationServer/bin/Debug/PushNotificationServer.exe "$PUSH_PORT" > "$RUN/push.log" 2>&1 & echo $! > "$RUN/push.pid")
fi
if /usr/bin/python3 -c 'import aiosmtpd' 2>/dev/null; then
  alive "$RUN/smtp.pid" || (cd "$RUN/mail"; nohup /usr/bin/python3 -m aiosmtpd -n -l "127.0.0.1:$SMTP_PORT" -c aiosmtpd.handlers.Mailbox "$RUN/mail/box" \
    > "$RUN/smtp.log" 2>&1 & echo $! > "$RUN/smtp.pid")
else
  echo "python3-aiosmtpd is not installed: no SMTP receiver (mail to 127.0.0.1:$SMTP_PORT is refused)"
fi
if command -v dovecot > /dev/null && [ -x /usr/lib/dovecot/imap ]; then
  alive "$RUN/imap/base/master.pid" || bash scripts/imap-start.sh "$RUN/imap" "$IMAP_PORT"
else
  echo "dovecot-imapd is not installed: no IMAP server for e-mail approval (127.0.0.1:$IMAP_PORT)"
fi
mariadb --protocol=socket -S run/mariadb/mysqld.sock -uroot "${FORMS_DB_NAME:-forms}" -e \
  "INSERT INTO cf_options (optionname, optionvalue) SELECT 'LFDSServer', '127.0.0.1:$LM_PORT' FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM cf_options WHERE optionname = 'LFDSServer');
   INSERT INTO cf_options (optionname, optionvalue) SELECT 'LFDSDb', 'LFDS' FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM cf_options WHERE optionname = 'LFDSDb');"
for i in $(seq 1 40); do grep -q ready "$RUN/lm.log" 2>/dev/null && grep -q ready "$RUN/push.log" 2>/dev/null && break; sleep 0.5; done
cd "$BIN"
if [ "${1:-}" = "/console" ]; then
  exec mono --debug RoutingEngineServiceHost.exe /console
fi
rm -f "$RUN/service.lock"
exec mono-service --debug -l:"$RUN/service.lock" RoutingEngineServiceHost.exe
