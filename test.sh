#!/usr/bin/env bash
# Builds everything, starts the stub exam server (stubs/ExamServer) on 127.0.0.1:8090 and runs all
# tests under Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all Temp=/tmp
dotnet build ExamSystem.slnx
dotnet build stubs/ExamServer
state=$(mktemp -d)
EXAM_SERVER_STATE="$state" dotnet run --no-build --project stubs/ExamServer -- 8090 > "$state/server.log" 2>&1 &
server=$!
trap 'kill $server 2>/dev/null || true' EXIT
for i in $(seq 1 60); do curl -sf http://127.0.0.1:8090/UpdateList.xml > /dev/null && break; sleep 1; done
xvfb-run -a -s "-screen 0 1366x768x24" dotnet test ExamSystem.Tests --no-build
