#!/usr/bin/env bash
# Installs what the builds and runs need from Debian's packages. Idempotent; quiet when all is there.
set -euo pipefail
PKGS=(openjdk-17-jre-headless mono-complete mono-xsp4 libmono-system-web-mvc3.0-cil mono-fastcgi-server4 nginx-light xvfb xauth mariadb-server chromium python3-aiosmtpd dovecot-imapd)
missing=()
for p in "${PKGS[@]}"; do
  dpkg-query -W -f='${Status}' "$p" 2>/dev/null | grep -q "install ok installed" || missing+=("$p")
done
if [ ${#missing[@]} -gt 0 ]; then
  echo "installing: ${missing[*]}"
  export DEBIAN_FRONTEND=noninteractive
  apt-get update -qq >/dev/null
  apt-get install -y -qq --no-install-recommends "${missing[@]}" >/dev/null
  # The package may start the system's own MariaDB on port 3306; scripts/db-start.sh runs the project's own.
  if [[ " ${missing[*]} " == *" mariadb-server "* ]]; then service mariadb stop >/dev/null 2>&1 || true; fi
  # Likewise the system's IMAP server; the mail scripts run their own receivers.
  if [[ " ${missing[*]} " == *" dovecot-imapd "* ]]; then service dovecot stop >/dev/null 2>&1 || true; fi
fi
# The code converts times with Windows time-zone ids; Mono finds a zone by its file name under /usr/share/zoneinfo.
[ -e "/usr/share/zoneinfo/Pacific Standard Time" ] || ln -sfn America/Los_Angeles "/usr/share/zoneinfo/Pacific Standard Time"
