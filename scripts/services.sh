#!/usr/bin/env bash
# The services the program runs on here, started from the work tree: MariaDB (its own data
# folder under .run/), the database loaded from db/, the SQL Server stand-in (stubs/SqlServer),
# the mail sink, and for the web service fastcgi-mono-server4 behind nginx. Sourced by start.sh
# and test.sh.
set -euo pipefail
ROOT="$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)"
RUN="$ROOT/.run"
export MARIADB_SOCKET="$RUN/mysqld.sock"
MARIADB_PORT="${MARIADB_PORT:-3307}"
export SQLSTUB_PORT="${SQLSTUB_PORT:-1433}"
export SQLSTUB_MARIADB="Server=127.0.0.1;Port=$MARIADB_PORT;User ID=root;Database=TALTAREL;AllowUserVariables=true;SslMode=None"
WEB_PORT="${WEB_PORT:-8080}"
export TMPDIR="$RUN/tmp"
mkdir -p "$RUN/logs" "$RUN/kycimg" "$TMPDIR"

build() { # project [options]: a build whose output is shown only when it fails
  dotnet build "$@" -nologo -nodeReuse:false -p:UseSharedCompilation=false >"$RUN/build.log" 2>&1 || { cat "$RUN/build.log"; return 1; }
}

wait_port() { # host port seconds
  for _ in $(seq 1 $(( $3 * 10 ))); do
    (exec 3<>"/dev/tcp/$1/$2") 2>/dev/null && return 0
    sleep 0.1
  done
  echo "nothing answers on $1:$2" >&2; return 1
}

start_database() {
  if [ ! -d "$RUN/mariadb/mysql" ]; then
    mariadb-install-db --user=root --datadir="$RUN/mariadb" --auth-root-authentication-method=normal >"$RUN/mariadb-install.log" 2>&1
  fi
  mariadbd --no-defaults --user=root --datadir="$RUN/mariadb" --socket="$MARIADB_SOCKET" \
    --port="$MARIADB_PORT" --bind-address=127.0.0.1 --log-error="$RUN/mariadb.log" --pid-file="$RUN/mariadb.pid" >/dev/null 2>&1 &
  wait_port 127.0.0.1 "$MARIADB_PORT" 30
  bash "$ROOT/db/load.sh"
  build "$ROOT/stubs/SqlServer/SqlServer.csproj" -c Release -o "$RUN/sqlserver"
  dotnet "$RUN/sqlserver/SqlServer.dll" >"$RUN/sqlserver.log" 2>&1 &
  echo $! >"$RUN/sqlserver.pid"
  wait_port 127.0.0.1 "$SQLSTUB_PORT" 30
}

start_mail() {
  /usr/bin/python3 -u -m aiosmtpd -n -l 127.0.0.1:2525 >>"$RUN/mail.log" 2>&1 &
  echo $! >"$RUN/mail.pid"
  wait_port 127.0.0.1 2525 10
}

start_web() {
  build "$ROOT/src/TALTAREL.csproj"
  (cd "$ROOT" && exec fastcgi-mono-server4 /applications=/:"$ROOT/src" /socket=tcp:127.0.0.1:9000) >"$RUN/fastcgi.log" 2>&1 </dev/null &
  echo $! >"$RUN/fastcgi.pid"
  wait_port 127.0.0.1 9000 60
  sed -e "s#@ROOT@#$ROOT#g" -e "s#@RUN@#$RUN#g" -e "s#@PORT@#$WEB_PORT#g" "$ROOT/scripts/nginx.conf" >"$RUN/nginx.conf"
  nginx -c "$RUN/nginx.conf" >/dev/null 2>&1
  wait_port 127.0.0.1 "$WEB_PORT" 30
}

stop_all() {
  [ -f "$RUN/nginx.pid" ] && nginx -c "$RUN/nginx.conf" -s stop 2>/dev/null || true
  for p in fastcgi mail sqlserver mariadb; do
    if [ -f "$RUN/$p.pid" ]; then kill "$(cat "$RUN/$p.pid")" 2>/dev/null || true; rm -f "$RUN/$p.pid"; fi
  done
  pkill -f "mono.*fastcgi-mono-server4.*$ROOT" 2>/dev/null || true
  sleep 1
}
