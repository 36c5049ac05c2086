#!/usr/bin/env bash
# Starts or stops the stand-in for Microsoft SQL Server: a throw-away PostgreSQL cluster holding the MitaLor database
# (MitaLor/sql/), and the stand-in (this folder) that SqlClient talks to on 127.0.0.1,$SQLSERVER_PORT.
#   stubs/SqlServer/sqlserver.sh start|stop
# Environment: PGPORT (default 55432), SQLSERVER_PORT (default 14330),
#   SQLSERVER_SCRATCH (default /tmp/sqlserver-standin-$SQLSERVER_PORT-$PGPORT: cluster, logs, pid file, build).
# Several copies can run at once on other ports. Run as root (the cluster then runs as the postgres user) or as a
# user who may run PostgreSQL.
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
sql="$(cd "$here/../.." && pwd)/MitaLor/sql"
PGPORT="${PGPORT:-55432}"
SQLSERVER_PORT="${SQLSERVER_PORT:-14330}"
scratch="${SQLSERVER_SCRATCH:-/tmp/sqlserver-standin-$SQLSERVER_PORT-$PGPORT}"
database=mitalor

as_postgres() { if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$@"; else "$@"; fi; }

pgbin() {
  local dir
  dir="$(ls -d /usr/lib/postgresql/*/bin 2>/dev/null | sort -V | tail -1)"
  [ -n "$dir" ] || { echo "sqlserver.sh: PostgreSQL is not installed (apt-get install postgresql)" >&2; exit 1; }
  echo "$dir"
}

stop() {
  if [ -f "$scratch/sqlserver.pid" ]; then
    kill "$(cat "$scratch/sqlserver.pid")" 2>/dev/null || true
    rm -f "$scratch/sqlserver.pid"
  fi
  if [ -f "$scratch/data/postmaster.pid" ]; then
    as_postgres "$(pgbin)/pg_ctl" -D "$scratch/data" -m fast -w stop >/dev/null || true
  fi
  rm -rf "$scratch/data"
}

start() {
  local bin psql f
  bin="$(pgbin)"
  stop
  rm -rf "$scratch"
  mkdir -p "$scratch"
  [ "$(id -u)" = 0 ] && chown postgres: "$scratch"
  as_postgres "$bin/initdb" -D "$scratch/data" -U postgres --auth=trust -E UTF8 --no-locale >"$scratch/initdb.log" 2>&1 \
    || { cat "$scratch/initdb.log" >&2; exit 1; }
  as_postgres "$bin/pg_ctl" -D "$scratch/data" -l "$scratch/postgres.log" -w \
    -o "-c listen_addresses=127.0.0.1 -c port=$PGPORT -c unix_socket_directories=$scratch -c fsync=off" start >/dev/null \
    || { cat "$scratch/postgres.log" >&2; exit 1; }

  export PGOPTIONS="-c client_min_messages=warning"
  psql=("$bin/psql" -X -q -h 127.0.0.1 -p "$PGPORT" -U postgres -v ON_ERROR_STOP=1)
  "${psql[@]}" -d postgres -c "CREATE DATABASE $database" \
    -c "ALTER DATABASE $database SET search_path = dbo, tsql, public"
  # Tables and T-SQL shims, then one routine per stored procedure, then seed rows; each file in its own session.
  shopt -s nullglob
  for f in "$sql"/schema/*.sql "$sql"/routines/*.sql "$sql"/data/*.sql; do
    "${psql[@]}" -d "$database" -f "$f" >/dev/null \
      || { echo "sqlserver.sh: loading ${f#"$sql"/} failed (PostgreSQL's error is above); nothing started" >&2; stop; exit 1; }
  done

  # One build at a time (copies on other ports share obj/), each copy run from its own folder.
  flock /tmp/sqlserver-standin-build.lock \
    dotnet build "$here/SqlServer.csproj" -c Release -nologo -v q -o "$scratch/standin" >"$scratch/build.log" 2>&1 \
    || { cat "$scratch/build.log" >&2; stop; exit 1; }
  nohup dotnet "$scratch/standin/SqlServerStandIn.dll" "$SQLSERVER_PORT" \
    "Host=127.0.0.1;Port=$PGPORT;Username=postgres;Database=$database" >"$scratch/sqlserver.log" 2>&1 &
  echo $! >"$scratch/sqlserver.pid"
  for _ in $(seq 1 150); do
    if (exec 3<>"/dev/tcp/127.0.0.1/$SQLSERVER_PORT") 2>/dev/null; then
      echo "SQL Server stand-in on 127.0.0.1,$SQLSERVER_PORT (PostgreSQL on 127.0.0.1:$PGPORT, log $scratch/sqlserver.log)"
      return 0
    fi
    kill -0 "$(cat "$scratch/sqlserver.pid")" 2>/dev/null || break
    sleep 0.2
  done
  cat "$scratch/sqlserver.log" >&2
  echo "sqlserver.sh: the stand-in did not start" >&2
  stop
  exit 1
}

case "${1:-}" in
  start) start ;;
  stop) stop ;;
  *) echo "usage: $0 start|stop" >&2; exit 2 ;;
esac
