#!/usr/bin/env bash
# Starts MariaDB on 127.0.0.1 (data under run/mariadb), creates the Forms database and its user, and
# (re)loads db/schema.sql. Idempotent: when the server already answers, it only reloads the schema. The server adds MSSQL
# to MariaDB's default sql_mode, so the given T-SQL's bracketed names parse.
# Settings: FORMS_DB_PORT (3306), FORMS_DB_NAME (forms), FORMS_DB_USER (forms), FORMS_DB_PASSWORD (forms).
set -euo pipefail
cd "$(dirname "$0")/.."
PORT="${FORMS_DB_PORT:-3306}"; NAME="${FORMS_DB_NAME:-forms}"; USER_="${FORMS_DB_USER:-forms}"; PASS="${FORMS_DB_PASSWORD:-forms}"
DATA="$PWD/run/mariadb"; SOCK="$DATA/mysqld.sock"
mkdir -p "$DATA"
client() { mariadb --protocol=socket -S "$SOCK" -uroot "$@"; }
if ! client -e 'select 1' >/dev/null 2>&1; then
  if [ ! -d "$DATA/db/mysql" ]; then
    mariadb-install-db --no-defaults --datadir="$DATA/db" --auth-root-authentication-method=socket --user="$(id -un)" >/dev/null
  fi
  (mariadbd --no-defaults --datadir="$DATA/db" --socket="$SOCK" --bind-address=127.0.0.1 --port="$PORT" \
     --pid-file="$DATA/mysqld.pid" --old-mode=NO_NULL_COLLATION_IDS --lower-case-table-names=1 \
     --sql-mode=STRICT_TRANS_TABLES,ERROR_FOR_DIVISION_BY_ZERO,NO_AUTO_CREATE_USER,NO_ENGINE_SUBSTITUTION,MSSQL \
     --log-error="$DATA/error.log" --user="$(id -un)" >/dev/null 2>&1 &)
  for i in $(seq 1 60); do client -e 'select 1' >/dev/null 2>&1 && break; sleep 0.5; done
fi
client <<SQL
CREATE DATABASE IF NOT EXISTS \`$NAME\` CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS '$USER_'@'127.0.0.1' IDENTIFIED BY '$PASS';
CREATE USER IF NOT EXISTS '$USER_'@'localhost' IDENTIFIED BY '$PASS';
GRANT ALL PRIVILEGES ON \`$NAME\`.* TO '$USER_'@'127.0.0.1';
GRANT ALL PRIVILEGES ON \`$NAME\`.* TO '$USER_'@'localhost';
-- the configuration site's database wizard creates databases named after the first one
GRANT ALL PRIVILEGES ON \`${NAME}\\_%\`.* TO '$USER_'@'127.0.0.1';
GRANT ALL PRIVILEGES ON \`${NAME}\\_%\`.* TO '$USER_'@'localhost';
SQL
if [ -f db/schema.sql ]; then client "$NAME" < db/schema.sql; fi
echo "MariaDB on 127.0.0.1:$PORT, database $NAME"
