#!/bin/sh
# Makes the fax queue database on this machine (Debian: postgresql, odbc-postgresql, unixodbc):
# starts PostgreSQL, creates the login and the database, loads fax_result.sql and adds the
# ODBC system DSN to /etc/odbc.ini. Run it as root; running it again is safe.
#
#   setup-postgres.sh [LOGIN [PASSWORD [DATABASE [DSN]]]]
#   defaults:          faxuser  faxpass   faxqueue   FaxQueueDB
set -e

LOGIN=${1:-faxuser}
PASSWORD=${2:-faxpass}
DATABASE=${3:-faxqueue}
DSN=${4:-FaxQueueDB}
PORT=5432
HERE=$(cd "$(dirname "$0")" && pwd)
ODBCINI=/etc/odbc.ini
ODBCINST=/etc/odbcinst.ini

if [ "$(id -u)" != 0 ]; then
    echo "Run this as root (sudo $0)." >&2
    exit 1
fi
cd /

# 1. The PostgreSQL server
if ! pg_isready -q -h localhost -p $PORT; then
    if command -v pg_lsclusters >/dev/null 2>&1; then
        if [ -z "$(pg_lsclusters -h)" ]; then
            pg_createcluster "$(ls /usr/lib/postgresql | sort -n | tail -n 1)" main
        fi
        pg_lsclusters -h | while read -r version cluster port status rest; do
            if [ "$port" = "$PORT" ] && [ "${status#online}" = "$status" ]; then
                pg_ctlcluster "$version" "$cluster" start
            fi
        done
    else
        service postgresql start
    fi
    tries=0
    until pg_isready -q -h localhost -p $PORT; do
        tries=$((tries + 1))
        if [ $tries -ge 30 ]; then
            echo "PostgreSQL does not answer on port $PORT." >&2
            exit 1
        fi
        sleep 1
    done
fi

# 2. The login and the database (the password is set again on each run)
runuser -u postgres -- psql -X -q -v ON_ERROR_STOP=1 -p $PORT \
    -v login="$LOGIN" -v password="$PASSWORD" -v database="$DATABASE" <<'SQL'
SELECT format('CREATE ROLE %I LOGIN', :'login')
 WHERE NOT EXISTS (SELECT 1 FROM pg_roles WHERE rolname = :'login') \gexec
SELECT format('ALTER ROLE %I LOGIN PASSWORD %L', :'login', :'password') \gexec
SELECT format('CREATE DATABASE %I OWNER %I', :'database', :'login')
 WHERE NOT EXISTS (SELECT 1 FROM pg_database WHERE datname = :'database') \gexec
SQL

# 3. The schema, loaded as the login over TCP, the way the ODBC driver connects
PGPASSWORD="$PASSWORD" PGOPTIONS="--client-min-messages=warning" psql -X -q -v ON_ERROR_STOP=1 -h localhost -p $PORT \
    -U "$LOGIN" -d "$DATABASE" -f "$HERE/fax_result.sql"

# 4. The ODBC driver and the system DSN
if ! grep -q '^\[PostgreSQL Unicode\]' "$ODBCINST" 2>/dev/null; then
    odbcinst -i -d -f /usr/share/psqlodbc/odbcinst.ini.template
fi
touch "$ODBCINI"
awk -v section="[$DSN]" '
    /^[ \t]*\[/ { skip = ($0 == section) }
    !skip' "$ODBCINI" > "$ODBCINI.tmp"
cat >> "$ODBCINI.tmp" <<INI
[$DSN]
Description=GalraNo fax queue database
Driver=PostgreSQL Unicode
Servername=localhost
Port=$PORT
Database=$DATABASE
INI
cat "$ODBCINI.tmp" > "$ODBCINI"
rm -f "$ODBCINI.tmp"

echo "Database $DATABASE (login $LOGIN) is ready as ODBC system DSN $DSN."
