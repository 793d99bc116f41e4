#!/usr/bin/env bash
# Loads the TALTAREL database into a running MariaDB: drops and recreates it (utf8mb4), then feeds
# db/tables.sql, db/functions.sql (helper functions the procedures share), every
# db/procedures/*.sql (sorted) and db/seed.sql through the mariadb client.
# Socket: $MARIADB_SOCKET, default <repo root>/.run/mysqld.sock. Stops at the first failing file.
set -euo pipefail

ROOT="$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)"
DB_DIR="$ROOT/db"
SOCKET="${MARIADB_SOCKET:-$ROOT/.run/mysqld.sock}"
DB=TALTAREL

run_file() {
    if ! mariadb --socket="$SOCKET" --default-character-set=utf8mb4 -uroot "$DB" < "$1"; then
        echo "db/load.sh: loading $1 failed" >&2
        exit 1
    fi
}

if ! mariadb --socket="$SOCKET" --default-character-set=utf8mb4 -uroot -e \
    "DROP DATABASE IF EXISTS \`$DB\`; CREATE DATABASE \`$DB\` CHARACTER SET utf8mb4 COLLATE utf8mb4_general_ci;"; then
    echo "db/load.sh: cannot recreate database $DB through socket $SOCKET" >&2
    exit 1
fi

run_file "$DB_DIR/tables.sql"
run_file "$DB_DIR/functions.sql"
while IFS= read -r -d '' f; do
    run_file "$f"
done < <(find "$DB_DIR/procedures" -maxdepth 1 -name '*.sql' -print0 | LC_ALL=C sort -z)
run_file "$DB_DIR/seed.sql"
echo "db/load.sh: database $DB loaded"
