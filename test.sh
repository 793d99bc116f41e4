#!/usr/bin/env bash
# Builds everything and runs the tests against the real chain: MariaDB with db/ loaded from
# scratch, the SQL Server stand-in, and the mail sink; stops what it started.
source "$(dirname "$0")/scripts/services.sh"
stop_all
rm -f "$RUN/mail.log"
trap stop_all EXIT
start_database
start_mail
dotnet test "$ROOT/TALTAREL.sln" "$@"
