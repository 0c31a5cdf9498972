#!/usr/bin/env bash
# Sets up the project's PostgreSQL: installs postgresql-15 if missing (Debian, as root), starts the 15/main
# cluster if it is down, creates the role and database `hbys` (password hbys) if missing, then loads
# db/schema/*.sql and db/seed/*.sql in name order as role hbys over TCP 127.0.0.1:5432. Idempotent.
set -euo pipefail

DIR="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
# One setup at a time (./run.sh inpatient and ./run.sh sivitcare may start together).
exec 9>/tmp/hbys-db-setup.lock
flock 9
PGVER=15

as_postgres() {
  if [ "$(id -u)" = 0 ]; then
    runuser -u postgres -- env -u PGHOST "$@"
  else
    sudo -u postgres env -u PGHOST "$@"
  fi
}

if [ ! -x "/usr/lib/postgresql/$PGVER/bin/postgres" ]; then
  echo "db/setup.sh: installing postgresql-$PGVER"
  export DEBIAN_FRONTEND=noninteractive
  apt-get update -qq
  apt-get install -y -qq "postgresql-$PGVER" >/dev/null
fi

if ! pg_lsclusters -h 2>/dev/null | awk -v v="$PGVER" '$1==v && $2=="main"' | grep -q .; then
  pg_createcluster "$PGVER" main >/dev/null
fi

if ! pg_lsclusters -h | awk -v v="$PGVER" '$1==v && $2=="main" {print $4}' | grep -q online; then
  pg_ctlcluster "$PGVER" main start 9>&-   # the server must not keep the setup lock
fi

for _ in $(seq 1 30); do
  pg_isready -q -h 127.0.0.1 -p 5432 && break
  sleep 1
done
pg_isready -h 127.0.0.1 -p 5432

cd /tmp
role="$(as_postgres psql -p 5432 -X -tAc "SELECT 1 FROM pg_roles WHERE rolname='hbys'")"
if [ "$role" != 1 ]; then
  as_postgres psql -p 5432 -q -v ON_ERROR_STOP=1 -c "CREATE ROLE hbys LOGIN PASSWORD 'hbys'"
fi
db="$(as_postgres psql -p 5432 -X -tAc "SELECT 1 FROM pg_database WHERE datname='hbys'")"
if [ "$db" != 1 ]; then
  as_postgres psql -p 5432 -q -v ON_ERROR_STOP=1 -c "CREATE DATABASE hbys OWNER hbys"
fi

export PGHOST=127.0.0.1 PGPORT=5432 PGUSER=hbys PGPASSWORD=hbys PGDATABASE=hbys PGOPTIONS="-c client_min_messages=warning"
shopt -s nullglob
for f in "$DIR"/schema/*.sql "$DIR"/seed/*.sql; do
  psql -q -X -v ON_ERROR_STOP=1 -f "$f" >/dev/null
done
echo "db/setup.sh: PostgreSQL $PGVER ready on 127.0.0.1:5432, database hbys"
