#!/usr/bin/env bash
# Starts the program with what it needs: builds it, starts MariaDB (127.0.0.1:3306, database
# tormelio, user tormelio, password tormelio) and the receiver stand-in on /dev/ttyUSB9, and runs
# it under Mono with the pty shim. With no display it starts Xvfb on :99 (screenshots:
# DISPLAY=:99 import -window root shot.png).
set -eu
cd "$(dirname "$0")"
dotnet build -c Release -v q src/TormeLio.csproj
bash .ci/mariadb.sh start
bash stubs/receiver/start.sh
export MONO_IOMAP=all LD_PRELOAD=/tmp/tormelio-receiver/libptyshim.so
if [ -z "${DISPLAY:-}" ]; then
  Xvfb :99 -screen 0 1280x1024x24 -nolisten tcp >/dev/null 2>&1 &
  export DISPLAY=:99
  sleep 1
fi
exec mono src/bin/Release/net48/TormeLio.exe
