#!/bin/bash
# Starts (start) or stops (stop) the app's database: a PostgreSQL cluster on 127.0.0.1:54329 with the
# database Test, and the SQL Server stand-in (stubs/SqlServer) on 127.0.0.1:14330 that hands it the calls.
# start first installs from Debian's packages what a new machine lacks to build, test and run the program.
set -e
cd "$(dirname "$0")/.."
BIN=/usr/lib/postgresql/15/bin
DIR=${TMPDIR:-/tmp}/testtruedb-db
PSQL="$BIN/psql -q -X -h 127.0.0.1 -p 54329 -U postgres"
export PGOPTIONS="-c client_min_messages=warning"
as_postgres() { if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$@"; else "$@"; fi; }

case "$1" in
start)
    command -v mono >/dev/null && command -v xvfb-run >/dev/null && command -v xauth >/dev/null && [ -x "$BIN/postgres" ] ||
        { apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-complete xvfb xauth postgresql >/dev/null; }
    mkdir -p "$DIR"
    [ "$(id -u)" = 0 ] && chown postgres "$DIR"
    [ -f "$DIR/data/PG_VERSION" ] || as_postgres "$BIN/initdb" -D "$DIR/data" -U postgres -A trust >/dev/null
    as_postgres "$BIN/pg_ctl" -D "$DIR/data" status >/dev/null ||
        as_postgres "$BIN/pg_ctl" -D "$DIR/data" -l "$DIR/postgres.log" -w -o "-h 127.0.0.1 -p 54329 -k $DIR" start >/dev/null
    [ -n "$($PSQL -tAc "select 1 from pg_database where datname = 'Test'")" ] || $PSQL -c 'create database "Test"'
    $PSQL -v ON_ERROR_STOP=1 -d Test -f db/schema.sql
    if ! kill -0 "$(cat "$DIR/sqlserver.pid" 2>/dev/null)" 2>/dev/null; then
        dotnet build stubs/SqlServer -nologo -v q --disable-build-servers -o "$DIR/sqlserver" >/dev/null
        nohup dotnet "$DIR/sqlserver/SqlServer.dll" 14330 "Host=127.0.0.1;Port=54329;Username=postgres" \
            </dev/null >"$DIR/sqlserver.log" 2>&1 &
        echo $! >"$DIR/sqlserver.pid"
        for i in $(seq 100); do
            (exec 3<>/dev/tcp/127.0.0.1/14330) 2>/dev/null && exit 0
            sleep 0.2
        done
        echo "the SQL Server stand-in did not start: see $DIR/sqlserver.log" >&2
        exit 1
    fi
    ;;
stop)
    kill "$(cat "$DIR/sqlserver.pid" 2>/dev/null)" 2>/dev/null || true
    rm -f "$DIR/sqlserver.pid"
    [ ! -f "$DIR/data/PG_VERSION" ] || as_postgres "$BIN/pg_ctl" -D "$DIR/data" -m fast stop >/dev/null 2>&1 || true
    ;;
*)
    echo "usage: $0 start|stop" >&2
    exit 1
    ;;
esac
