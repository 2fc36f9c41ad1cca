#!/usr/bin/env bash
# Stand-in for the Oracle database: starts Debian's PostgreSQL, creates the login role and the
# database "alert" when absent, and loads src/Schema.sql as that role. Run as root; safe to run again.
set -e
cd "$(dirname "$0")/.."
if ! command -v pg_lsclusters >/dev/null; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y postgresql
fi
read -r version cluster _ status _ < <(pg_lsclusters -h | head -n 1)
[ "$status" = online ] || pg_ctlcluster "$version" "$cluster" start
sql() { runuser -u postgres -- psql -v ON_ERROR_STOP=1 -tAc "$1"; }
[ -n "$(sql "SELECT 1 FROM pg_roles WHERE rolname = 'alert'")" ] || sql "CREATE ROLE alert LOGIN PASSWORD 'alert'"
[ -n "$(sql "SELECT 1 FROM pg_database WHERE datname = 'alert'")" ] || sql "CREATE DATABASE alert OWNER alert"
PGPASSWORD=alert PGOPTIONS=--client-min-messages=warning psql -h localhost -U alert -d alert -v ON_ERROR_STOP=1 -q -f src/Schema.sql
