#!/usr/bin/env bash
# Starts the whole site in the background: MariaDB, the SQL Server stand-in, fastcgi-mono-server4 and nginx.
# `./start.sh stop` stops them. Everything runs in ./run (git-ignored). The site: http://127.0.0.1:8080/Default.aspx
set -u
ROOT=$(cd "$(dirname "$0")" && pwd)
RUN=$ROOT/run
APP=$ROOT/Onlineexam/src/Onlineexam
mkdir -p "$RUN"

stop() {
  for p in nginx fastcgi sms sqlserver; do
    [ -f "$RUN/$p.pid" ] && kill "$(cat "$RUN/$p.pid")" 2>/dev/null; rm -f "$RUN/$p.pid"
  done
  [ -f "$RUN/mariadb.pid" ] && kill "$(cat "$RUN/mariadb.pid")" 2>/dev/null
  sleep 2
}

wait_port() {
  for _ in $(seq 1 60); do (echo > /dev/tcp/127.0.0.1/$1) 2>/dev/null && return 0; sleep 1; done
  echo "port $1 did not open" >&2; return 1
}

if [ "${1:-}" = stop ]; then stop; exit 0; fi

# The code asks for the Windows zone id; Mono reads it as a file name.
[ -e "/usr/share/zoneinfo/India Standard Time" ] || ln -s Asia/Kolkata "/usr/share/zoneinfo/India Standard Time"

# MariaDB with its own data folder; the schema is loaded on first start.
if [ ! -d "$RUN/mariadb" ]; then
  mariadb-install-db --no-defaults --datadir="$RUN/mariadb" --user=root --auth-root-authentication-method=socket > "$RUN/mariadb-install.log" 2>&1
  fresh=1
fi
mariadbd --no-defaults --datadir="$RUN/mariadb" --socket="$RUN/mysqld.sock" --pid-file="$RUN/mariadb.pid" \
  --bind-address=127.0.0.1 --port=3306 --user=root --lower-case-table-names=1 > "$RUN/mariadb.log" 2>&1 &
wait_port 3306 || exit 1
if [ "${fresh:-0}" = 1 ]; then
  { echo "CREATE DATABASE cvonlineexam2; USE cvonlineexam2;"; cat "$ROOT"/DAL/sql/*.sql; } | mariadb --socket="$RUN/mysqld.sock" -u root || exit 1
fi

# The SQL Server stand-in on 127.0.0.1:1433, handing on to MariaDB.
dotnet "$ROOT/stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll" "Server=$RUN/mysqld.sock;Protocol=Unix;User ID=root;Database=cvonlineexam2" > "$RUN/sqlserver.log" 2>&1 &
echo $! > "$RUN/sqlserver.pid"
wait_port 1433 || exit 1

# The SMS service stand-in (balance requests).
dotnet "$ROOT/stubs/SmsService/bin/Debug/net10.0/SmsService.dll" > "$RUN/sms.log" 2>&1 &
echo $! > "$RUN/sms.pid"
wait_port 8090 || exit 1

# fastcgi-mono-server4 and nginx.
MONO_IOMAP=all fastcgi-mono-server4 /applications=/:"$APP" /socket=tcp:127.0.0.1:9000 /printlog=true > "$RUN/fastcgi.log" 2>&1 &
echo $! > "$RUN/fastcgi.pid"
wait_port 9000 || exit 1
sed "s|@APP@|$APP|g; s|@RUN@|$RUN|g" "$ROOT/nginx.conf" > "$RUN/nginx.conf"
nginx -c "$RUN/nginx.conf" || exit 1
wait_port 8080 || exit 1
echo "site: http://127.0.0.1:8080/Default.aspx"
