#!/usr/bin/env bash
# Runs COMMAND with the controller stand-ins: builds the pty shim (ptymodem.c), starts a servo
# stand-in as port 3 and a stepper stand-in as port 4 in a temporary folder, points
# COMM_PORT_NAME there, and runs COMMAND (under xvfb-run -a when there is no DISPLAY).
# Usage: stubs/host.sh COMMAND...
set -u
here=$(cd "$(dirname "$0")" && pwd)
tmp=$(mktemp -d)
servo= stepper=
leall() { kill $servo $stepper 2>/dev/null; wait 2>/dev/null; rm -rf "$tmp"; }
trap leall EXIT
trap 'exit 143' INT TERM
cc -shared -fPIC -o "$tmp/ptymodem.so" "$here/ptymodem.c" -ldl || exit 1
python3 "$here/servo_device.py" 1 "$tmp/port3" & servo=$!
python3 "$here/servo_device.py" 2 "$tmp/port4" & stepper=$!
for i in $(seq 50); do [ -e "$tmp/port3" ] && [ -e "$tmp/port4" ] && break; sleep 0.1; done
export COMM_PORT_NAME="$tmp/port{0}" MONO_IOMAP=all LD_PRELOAD="$tmp/ptymodem.so" FONTCONFIG_FILE="$here/fonts.conf"
if [ -n "${DISPLAY:-}" ]; then "$@"; else xvfb-run -a "$@"; fi
