#!/usr/bin/env bash
# Starts the whole program and leaves it running: MariaDB (db/ loaded), the SQL Server stand-in,
# the mail sink, and the web service (fastcgi-mono-server4 behind nginx on 127.0.0.1).
# `./start.sh stop` stops them.
source "$(dirname "$0")/scripts/services.sh"
stop_all
[ "${1:-}" = "stop" ] && exit 0
start_database
start_mail
start_web
echo "web service: http://127.0.0.1:$WEB_PORT/WS_MobileAPI.asmx"
