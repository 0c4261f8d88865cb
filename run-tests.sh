#!/usr/bin/env bash
# The test command: installs what is missing (as root), starts a throwaway PostgreSQL on
# 127.0.0.1, runs the tests against it and stops it again, pass or fail.
set -euo pipefail
cd "$(dirname "$0")"

pg_version=15
pg_bin=/usr/lib/postgresql/$pg_version/bin
pg_extensions=/usr/share/postgresql/$pg_version/extension
port=54329

if [ ! -x "$pg_bin/initdb" ] || [ ! -f "$pg_extensions/pg_partman.control" ]; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y "postgresql-$pg_version" "postgresql-$pg_version-partman"
fi
install -m 644 stubs/pgroonga/* "$pg_extensions/"

cluster=$(mktemp -d)
chown postgres "$cluster"
stop() {
    runuser -u postgres -- "$pg_bin/pg_ctl" -D "$cluster/data" -m fast stop || true
    rm -rf "$cluster"
}
trap stop EXIT
runuser -u postgres -- "$pg_bin/initdb" -D "$cluster/data" -U postgres -A trust >/dev/null
runuser -u postgres -- "$pg_bin/pg_ctl" -D "$cluster/data" -l "$cluster/log" -w \
    -o "-c listen_addresses=127.0.0.1 -p $port -k $cluster" start

export CORE_PERSISTENCE_CONNECTION="Host=127.0.0.1;Port=$port;Database=core;Username=postgres"
dotnet tool restore
dotnet test tests/Core.Persistence.Tests
