#!/usr/bin/env bash
# Stand-in for the Caller-ID modem. socat makes a pseudo-terminal whose end is linked at PORT (the
# port name the monitor opens) and runs this script again on the modem's side of the line: each AT
# command line received there is appended to LOG and answered with OK, and what ring.sh writes to
# the FIFO PORT.ring is passed on to the line as a call.
# Usage: modem.sh PORT LOG   (runs until it is stopped)
set -u
if [ "$1" = --line ]; then
    exec 4<>"$2.ring"
    cat <&4 &
    while IFS= read -r -d $'\r' line; do
        line=${line//$'\n'/}
        [ -n "$line" ] || continue
        printf '%s\n' "$line" >> "$3"
        printf '\r\nOK\r\n'
    done
    kill $!
    exit 0
fi
port=$1
log=$2
rm -f "$port" "$port.ring"
mkfifo "$port.ring"
touch "$log"
exec socat pty,raw,echo=0,link="$port" SYSTEM:"exec \"$0\" --line \"$port\" \"$log\""
