#!/bin/sh
# start.sh - starts the STAND-IN for the data-recording unit: a socat pseudo-terminal pair whose
# near end is linked at PORT (default /dev/ttyUSB9; the program opens it like a serial port) and
# unit.py on the far end. Stands in for the unit and its serial cable.
#
#   stubs/unit/start.sh [--port PORT] [unit.py options...]
#
# Every option other than --port goes to unit.py (see the top of unit.py). Runs until it is
# stopped (SIGTERM/SIGINT to this script ends socat and unit.py).
set -u
HERE=$(cd "$(dirname "$0")" && pwd)
PORT=/dev/ttyUSB9
if [ "${1:-}" = "--port" ]; then
    PORT=$2
    shift 2
fi
FAR=${TMPDIR:-/tmp}/unit-far.$$

socat pty,raw,echo=0,link="$PORT" pty,raw,echo=0,link="$FAR" &
SOCAT=$!
UNIT=
stop() {
    [ -n "$UNIT" ] && kill "$UNIT" 2>/dev/null
    kill "$SOCAT" 2>/dev/null
    wait 2>/dev/null
    rm -f "$FAR"
    exit 0
}
trap stop INT TERM

i=0
while [ ! -e "$FAR" ] || [ ! -e "$PORT" ]; do
    i=$((i + 1))
    if [ $i -gt 100 ] || ! kill -0 "$SOCAT" 2>/dev/null; then
        echo "start.sh: socat did not make $PORT / $FAR" >&2
        kill "$SOCAT" 2>/dev/null
        exit 1
    fi
    sleep 0.05
done

python3 "$HERE/unit.py" --tty "$FAR" "$@" &
UNIT=$!
wait "$UNIT"
stop
