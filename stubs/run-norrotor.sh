#!/bin/bash
# Starts NorroTor (built by the README's build command) under Mono with what it needs from stubs/:
# the forms-server stand-in on localhost:8443 (its certificate made and trusted with cert-sync --user),
# the pen-dock folder, and an X display (Xvfb) when none is set.
set -e
[ -n "$DISPLAY" ] || exec xvfb-run -a -s "-screen 0 1280x1024x24" "$0" "$@"
top=$(cd "$(dirname "$0")/.." && pwd)
export EVMETIX_PEN_DOCK="${EVMETIX_PEN_DOCK:-$HOME/pen-dock}"
mkdir -p "$EVMETIX_PEN_DOCK"
python3 "$top/stubs/formserver/formserver.py" --port "${FORMSERVER_PORT:-8443}" \
    --user "${FORMSERVER_USER:-alice}" --password "${FORMSERVER_PASSWORD:-secret}" &
server=$!
trap 'kill $server 2>/dev/null' EXIT
until (exec 3<>"/dev/tcp/localhost/${FORMSERVER_PORT:-8443}") 2>/dev/null; do sleep 0.2; done
cd "$top/NorroTor/bin/Debug/net48"
# Log out restarts NorroTor in a new process: the server stays while one runs, whatever Mono's exit status
mono NorroTor.exe || true
while pgrep -f "$PWD/NorroTor.exe" > /dev/null; do sleep 1; done
