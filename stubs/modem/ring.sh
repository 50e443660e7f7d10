#!/usr/bin/env bash
# Rings the stand-in Caller-ID modem of modem.sh: writes RING, then NMBR = <number> (P when the
# number is withheld) and NAME = <name>, each ended with CR LF, as a Caller-ID modem reports a call.
# Usage: ring.sh PORT NUMBER [NAME]
set -u
number=${2:-P}
name=${3:-}
{
    printf 'RING\r\n'
    sleep 1
    printf 'NMBR = %s\r\n' "$number"
    [ -z "$name" ] || { sleep 1; printf 'NAME = %s\r\n' "$name"; }
} > "$1.ring"
