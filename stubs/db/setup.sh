#!/usr/bin/env bash
# Stand-in for the site's Oracle server: starts a PostgreSQL 15 cluster "dis" on 127.0.0.1:5433
# when none runs there, creates role sysadm and database dis, and applies oracle.sql beside this
# script. Safe to run again. Needs Debian's postgresql package and root (it runs psql as postgres).
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
port=5433
password=${DIS_DB_PASSWORD:-sysadm}
if ! pg_isready -q -h 127.0.0.1 -p "$port"; then
    pg_lsclusters -h | awk '{print $2}' | grep -qx dis || pg_createcluster 15 dis -p "$port" >/dev/null
    # A server that was killed leaves its socket lock behind; nothing answers on the port now.
    rm -f "/var/run/postgresql/.s.PGSQL.$port.lock"
    pg_ctlcluster 15 dis start
    for _ in $(seq 30); do pg_isready -q -h 127.0.0.1 -p "$port" && break; sleep 1; done
fi
as_postgres() { runuser -u postgres -- psql -q -p "$port" -v ON_ERROR_STOP=1 "$@"; }
as_postgres -d postgres -v pw="$password" <<'SQL'
SELECT format('CREATE ROLE sysadm LOGIN PASSWORD %L', :'pw') WHERE NOT EXISTS (SELECT 1 FROM pg_roles WHERE rolname = 'sysadm')\gexec
SELECT 'CREATE DATABASE dis OWNER sysadm' WHERE NOT EXISTS (SELECT 1 FROM pg_database WHERE datname = 'dis')\gexec
SQL
PGOPTIONS="-c client_min_messages=warning" PGPASSWORD=$password psql -q -h 127.0.0.1 -p "$port" -U sysadm -d dis -v ON_ERROR_STOP=1 -f "$here/oracle.sql"
