#!/usr/bin/env bash
# Builds everything and runs all tests: starts PostgreSQL, makes the nav role and database, builds the
# programs, the stand-ins and the tests (Release), then runs the xunit tests under Mono. The tests start
# the stand-ins themselves and load the schema through the SQL Server stand-in.
set -euo pipefail
cd "$(dirname "$0")/.."

pg_ctlcluster 15 main start 2>/dev/null || pg_ctlcluster 15 main status >/dev/null
psql_admin() { su postgres -c "psql -v ON_ERROR_STOP=1 -tAc \"$1\""; }
[ "$(psql_admin "SELECT 1 FROM pg_roles WHERE rolname='nav'")" = 1 ] || psql_admin "CREATE ROLE nav LOGIN PASSWORD 'nav'"
for db in nav navtest; do
  [ "$(psql_admin "SELECT 1 FROM pg_database WHERE datname='$db'")" = 1 ] || psql_admin "CREATE DATABASE $db OWNER nav"
done

dotnet build EInvoiceReporter.sln -c Release -v q -nologo
set +e
dotnet test EInvoiceReporter.sln -c Release --no-build -nologo 2>&1 | tee /tmp/einvoice-test.log
rc=${PIPESTATUS[0]}
set -e
summary=$(grep -E 'Passed!|Failed!' /tmp/einvoice-test.log | tail -1)
passed=$(sed -nE 's/.*Passed: *([0-9]+).*/\1/p' <<<"$summary")
failed=$(sed -nE 's/.*Failed: *([0-9]+).*/\1/p' <<<"$summary")
echo "${passed:-0} passed, ${failed:-0} failed"
exit "$rc"
