#!/usr/bin/env bash
# Starts (start) or stops (stop) a private MariaDB server on 127.0.0.1:3306 with the database
# and user the tests use (database tormelio, user tormelio, password tormelio). Table names are
# compared without case, as MySQL does on Windows, where the program's SQL was written.
set -u
D="${MARIADB_DIR:-/tmp/tormelio-mariadb}"
case "${1:-start}" in
start)
  if [ -f "$D/run/server.pid" ] && kill -0 "$(cat "$D/run/server.pid")" 2>/dev/null; then exit 0; fi
  rm -rf "$D"; mkdir -p "$D/data" "$D/run"
  mariadb-install-db --no-defaults --user=root --datadir="$D/data" --auth-root-authentication-method=normal \
    --lower-case-table-names=1 --skip-test-db >"$D/install.log" 2>&1 || { cat "$D/install.log"; exit 1; }
  setsid mariadbd --no-defaults --user=root --datadir="$D/data" --socket="$D/run/mysqld.sock" \
    --pid-file="$D/run/mysqld.pid" --port=3306 --bind-address=127.0.0.1 --skip-name-resolve \
    --character-set-server=utf8mb4 --collation-server=utf8mb4_general_ci --lower-case-table-names=1 --log-error="$D/err.log" >/dev/null 2>&1 &
  echo $! > "$D/run/server.pid"
  for i in $(seq 60); do mariadb-admin --socket="$D/run/mysqld.sock" -uroot ping >/dev/null 2>&1 && break; sleep 0.5; done
  mariadb --socket="$D/run/mysqld.sock" -uroot -e "CREATE DATABASE IF NOT EXISTS tormelio;
    CREATE DATABASE IF NOT EXISTS tormelio2;
    CREATE USER IF NOT EXISTS 'tormelio'@'%' IDENTIFIED BY 'tormelio';
    GRANT ALL ON tormelio.* TO 'tormelio'@'%'; GRANT ALL ON tormelio2.* TO 'tormelio'@'%'; FLUSH PRIVILEGES;"
  ;;
stop)
  [ -f "$D/run/server.pid" ] && kill "$(cat "$D/run/server.pid")" 2>/dev/null
  rm -f "$D/run/server.pid"
  ;;
esac
