#!/usr/bin/env bash
# Stops the receiver stand-in and its socat pseudo-terminals by their PIDs.
D="${RECEIVER_DIR:-/tmp/tormelio-receiver}"
for p in receiver socat; do
  [ -f "$D/$p.pid" ] && kill "$(cat "$D/$p.pid")" 2>/dev/null
  rm -f "$D/$p.pid"
done
exit 0
