#!/usr/bin/env bash
# Builds everything, starts the stub exam server (stubs/ExamServer) on 127.0.0.1:8090 and runs all
# tests under Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all Temp=/tmp FONTCONFIG_FILE="$PWD/fonts.conf"
dotnet build ExamSystem.slnx
dotnet build stubs/ExamServer
state=$(mktemp -d)
EXAMSERVER_STATE="$state" dotnet stubs/ExamServer/bin/Debug/net10.0/ExamServer.dll 8090 > "$state/server.log" 2>&1 &
server=$!
trap 'kill $server 2>/dev/null || true' EXIT
for i in $(seq 1 60); do curl -sf --noproxy "*" http://127.0.0.1:8090/UpdateList.xml > /dev/null && break; sleep 1; done
xvfb-run -a -s "-screen 0 1366x768x24" dotnet test ExamSystem.Tests --no-build | tee "$state/test.log" || rc=$?
# The runner's summary as the plain 'N passed, N failed' line.
sed -n 's/.*Failed: *\([0-9]*\), Passed: *\([0-9]*\),.*/\2 passed, \1 failed/p' "$state/test.log"
exit ${rc:-0}
