#!/usr/bin/env bash
# Starts ColdCallBlocker (built by the README's build-and-test command) with its stand-ins: the
# Caller-ID modem (modem/), the network and update service (NetworkService/) on 127.0.0.1, the
# Windows registry values (RegistrySeed/), and the browser and msiexec.exe (windows/). Both service
# URLs are pointed at the stand-in in the program's ColdCallBlocker.exe.config. It runs on the
# current DISPLAY, or on Xvfb with a system tray (trayer) when there is none. When the program exits,
# the stand-ins it started are stopped.
# Usage: stubs/start.sh [--newest-version VERSION] [--poll-seconds SECONDS] [--port PORT]
#   --newest-version  the version the update stand-in announces (default: none newer)
#   --poll-seconds    how long the program waits between update checks (default 86400)
# The stand-ins keep their files in /tmp/coldcallblocker-<uid>: modem (the port), modem.log,
# browser.log, bin/msiexec.log.
set -eu
top=$(cd "$(dirname "$0")/.." && pwd)
newest=""
poll=86400
port=18080
while [ $# -gt 0 ]; do
    case "$1" in
        --newest-version) newest=$2; shift 2 ;;
        --poll-seconds) poll=$2; shift 2 ;;
        --port) port=$2; shift 2 ;;
        *) echo "usage: $0 [--newest-version VERSION] [--poll-seconds SECONDS] [--port PORT]" >&2; exit 2 ;;
    esac
done

# The browser's path is read from the registry in lower case, so this folder's name is lower case.
run=/tmp/coldcallblocker-$(id -u)
bin=$top/ColdCallBlocker/bin/Debug/net48
mkdir -p "$run/bin"
cp "$top/stubs/windows/browser.exe" "$run/browser.exe"
cp "$top/stubs/windows/msiexec.exe" "$run/bin/msiexec.exe"
make -s -C "$top/stubs/modem"

pids=()
trap 'kill "${pids[@]}" 2>/dev/null || true' EXIT

bash "$top/stubs/modem/modem.sh" "$run/modem" "$run/modem.log" &
pids+=($!)
mono "$top/stubs/NetworkService/bin/Debug/net48/NetworkService.exe" "$port" "$newest" \
    "http://127.0.0.1:$port/ColdCallBlocker-$newest.msi" "$poll" > "$run/service.log" 2>&1 &
pids+=($!)
mono "$top/stubs/RegistrySeed/bin/Debug/net48/RegistrySeed.exe" "$run/modem" "$run/browser.exe"

sed -i -e "s|<value>[^<]*/ws/AutoUpdateWS.asmx</value>|<value>http://127.0.0.1:$port/ws/AutoUpdateWS.asmx</value>|" \
    -e "s|<value>[^<]*/ws/ColdCallBlockerClientWS.asmx</value>|<value>http://127.0.0.1:$port/ws/ColdCallBlockerClientWS.asmx</value>|" \
    "$bin/ColdCallBlocker.exe.config"

if [ -z "${DISPLAY:-}" ]; then
    display=:$((90 + $(id -u) % 100))
    Xvfb "$display" -screen 0 1280x800x24 > "$run/xvfb.log" 2>&1 &
    pids+=($!)
    export DISPLAY=$display
    sleep 1
    trayer --edge bottom --align right --widthtype request > "$run/trayer.log" 2>&1 &
    pids+=($!)
fi

echo "Stand-in modem: $run/modem (ring it with: bash $top/stubs/modem/ring.sh $run/modem NUMBER [NAME])"
echo "Display: $DISPLAY"
cd "$bin"
PATH="$run/bin:$PATH" MONO_IOMAP=all LD_PRELOAD="$top/stubs/modem/libptyioctl.so" mono ColdCallBlocker.exe &
app=$!
# Mono 6.8 can stay in its own shutdown after the program has ended (its finalizer thread loops in
# Xlib). While the program runs it has a thread of its own besides Mono's three (main, finalizer, GC
# worker); once it has had one and only Mono's three are left, the program has ended.
running=0
idle=0
while kill -0 "$app" 2>/dev/null; do
    sleep 2
    threads=$(ls "/proc/$app/task" 2>/dev/null | wc -l)
    if [ "$threads" -gt 3 ]; then
        running=1
        idle=0
    elif [ "$running" = 1 ]; then
        idle=$((idle + 1))
        [ "$idle" -lt 3 ] || kill "$app" 2>/dev/null
    fi
done
