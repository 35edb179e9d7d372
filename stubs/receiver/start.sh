#!/usr/bin/env bash
# Builds and starts the receiver stand-in on a socat pseudo-terminal pair whose program side is
# linked as /dev/ttyUSB9, and builds the pty shim the program needs to open it (LD_PRELOAD).
set -eu
here=$(cd "$(dirname "$0")" && pwd)
D="${RECEIVER_DIR:-/tmp/tormelio-receiver}"
PORT="${RECEIVER_PORT:-/dev/ttyUSB9}"
bash "$here/stop.sh" >/dev/null 2>&1 || true
mkdir -p "$D"
gcc -shared -fPIC -O2 -o "$D/libptyshim.so" "$here/../ptyshim.c" -ldl
mcs -nologo -out:"$D/receiver.exe" "$here/Receiver.cs"
rm -f "$PORT" "$D/receiver-pty"
setsid socat pty,raw,echo=0,link="$PORT" pty,raw,echo=0,link="$D/receiver-pty" >"$D/socat.log" 2>&1 < /dev/null &
echo $! > "$D/socat.pid"
for i in $(seq 50); do [ -e "$PORT" ] && [ -e "$D/receiver-pty" ] && break; sleep 0.1; done
setsid mono "$D/receiver.exe" "$D/receiver-pty" "$PORT" >"$D/receiver.log" 2>&1 < /dev/null &
echo $! > "$D/receiver.pid"
echo "receiver stand-in on $PORT (LD_PRELOAD=$D/libptyshim.so)"
