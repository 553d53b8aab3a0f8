#!/usr/bin/env bash
# MariaDB for eTimeMate: own data directory under .run/, 127.0.0.1:3307, database/user etimemate and the tests' database etimemate_test.
# Usage: scripts/db.sh start|stop|status
set -euo pipefail
ROOT="$(cd "$(dirname "$0")/.." && pwd)"
RUN="$ROOT/.run"
DATA="$RUN/mysql"
SOCK="$RUN/mysql.sock"
PIDF="$RUN/mysql.pid"
LOG="$RUN/mysql.log"
PORT=3307
export PATH="$PATH:/usr/sbin:/usr/bin"

pick() { for b in "$@"; do command -v "$b" >/dev/null 2>&1 && { echo "$b"; return; }; done; echo "db.sh: none of $* found (apt-get install mariadb-server)" >&2; exit 1; }
SERVER="$(pick mariadbd mysqld)"
CLIENT="$(pick mariadb mysql)"
ADMIN="$(pick mariadb-admin mysqladmin)"

sql() { "$CLIENT" --no-defaults --socket="$SOCK" -uroot "$@"; }
alive() { [ -f "$PIDF" ] && kill -0 "$(cat "$PIDF")" 2>/dev/null; }
up() { "$ADMIN" --no-defaults --socket="$SOCK" -uroot --connect-timeout=2 ping >/dev/null 2>&1; }

start() {
    if alive && up; then
        echo "MariaDB already running on 127.0.0.1:$PORT"
    else
        launch
    fi
    setup
}

launch() {
    mkdir -p "$RUN"
    if [ ! -d "$DATA/mysql" ]; then
        rm -rf "$DATA"
        "$(pick mariadb-install-db mysql_install_db)" --no-defaults --datadir="$DATA" --user=root \
            --auth-root-authentication-method=normal --skip-test-db --lower-case-table-names=1 >"$RUN/mysql-install.log" 2>&1 \
            || { cat "$RUN/mysql-install.log" >&2; exit 1; }
    fi
    rm -f "$SOCK" "$PIDF"
    setsid "$SERVER" --no-defaults --datadir="$DATA" --socket="$SOCK" --pid-file="$PIDF" --log-error="$LOG" \
        --user=root --bind-address=127.0.0.1 --port=$PORT --skip-networking=0 --lower-case-table-names=1 \
        --character-set-server=utf8mb4 --collation-server=utf8mb4_general_ci --sql-mode=NO_ENGINE_SUBSTITUTION \
        --max-allowed-packet=64M </dev/null >/dev/null 2>&1 &
    for _ in $(seq 1 60); do up && break; sleep 1; done
    up || { echo "db.sh: MariaDB did not start; see $LOG" >&2; tail -n 20 "$LOG" >&2; exit 1; }
    echo "MariaDB running on 127.0.0.1:$PORT"
}

# a database owned by etimemate, with the SQL file $2 loaded when it has no tables
database() {
    sql -e "CREATE DATABASE IF NOT EXISTS $1 CHARACTER SET utf8mb4 COLLATE utf8mb4_general_ci;
        GRANT ALL PRIVILEGES ON $1.* TO 'etimemate'@'127.0.0.1';
        GRANT ALL PRIVILEGES ON $1.* TO 'etimemate'@'localhost';"
    if [ "$(sql -N -e "SELECT COUNT(*) FROM information_schema.TABLES WHERE TABLE_SCHEMA='$1'")" = "0" ]; then
        sql "$1" <"$2" || { sql -e "DROP DATABASE $1"; echo "db.sh: $2 failed" >&2; exit 1; }
        echo "Loaded $2 into $1"
    fi
}

# user etimemate; the program's database etimemate and the tests' own etimemate_test from db/schema.sql; the source databases two
# pages read from stubs/Databases/: etimetracklite (MigrationFromeTimeTrackLite) and smartoffice (FetchControllerLogsPage)
setup() {
    sql -e "CREATE USER IF NOT EXISTS 'etimemate'@'127.0.0.1' IDENTIFIED BY 'etimemate';
        CREATE USER IF NOT EXISTS 'etimemate'@'localhost' IDENTIFIED BY 'etimemate';"
    database etimemate "$ROOT/db/schema.sql"
    database etimemate_test "$ROOT/db/schema.sql"
    database etimetracklite "$ROOT/stubs/Databases/etimetracklite.sql"
    database smartoffice "$ROOT/stubs/Databases/smartoffice.sql"
}

stop() {
    if ! alive; then echo "MariaDB not running"; return; fi
    local pid; pid="$(cat "$PIDF")"
    "$ADMIN" --no-defaults --socket="$SOCK" -uroot shutdown >/dev/null 2>&1 || kill "$pid" 2>/dev/null || true
    for _ in $(seq 1 60); do kill -0 "$pid" 2>/dev/null || break; sleep 1; done
    if kill -0 "$pid" 2>/dev/null; then echo "db.sh: MariaDB (pid $pid) did not stop" >&2; exit 1; fi
    echo "MariaDB stopped"
}

case "${1:-}" in
    start) start ;;
    stop) stop ;;
    status) if alive && up; then echo "MariaDB running on 127.0.0.1:$PORT (pid $(cat "$PIDF"))"; else echo "MariaDB not running"; exit 1; fi ;;
    *) echo "usage: $0 start|stop|status" >&2; exit 2 ;;
esac
