#!/usr/bin/env bash
# Starts the local PostgreSQL 15 cluster that the SQL Server stand-in (stubs/Smo) reads, and makes
# the two logins it is used with: a role for the operating-system user (Windows authentication is
# peer authentication over the local socket) and the SQL login sqldog / sqldog over TCP.
set -euo pipefail
pg_lsclusters -h | grep -q online || pg_ctlcluster 15 main start
me=$(id -un)
su postgres -c "psql -qAt -d postgres" <<SQL
SELECT 'CREATE ROLE "$me" SUPERUSER LOGIN' WHERE NOT EXISTS (SELECT 1 FROM pg_roles WHERE rolname = '$me') \gexec
SELECT 'CREATE ROLE sqldog SUPERUSER LOGIN PASSWORD ''sqldog''' WHERE NOT EXISTS (SELECT 1 FROM pg_roles WHERE rolname = 'sqldog') \gexec
SQL
