#!/usr/bin/env bash
# Starts the program as a user would: builds it, starts the stub exam server (stubs/ExamServer) on
# 127.0.0.1:8090 unless one already answers there, and runs ExamSystem.UI.exe under Mono on the
# current DISPLAY, or under Xvfb (1366x768) with the openbox window manager when none is set.
set -euo pipefail
cd "$(dirname "$0")"
root=$PWD
dotnet build ExamSystem.UI -v q -nologo
dotnet build stubs/ExamServer -v q -nologo
if ! curl -sf --noproxy '*' http://127.0.0.1:8090/UpdateList.xml > /dev/null; then
  dotnet stubs/ExamServer/bin/Debug/net10.0/ExamServer.dll 8090 > "${TMPDIR:-/tmp}/examserver.log" 2>&1 &
  server=$!
  trap 'kill $server 2>/dev/null || true' EXIT
  for i in $(seq 1 60); do curl -sf --noproxy '*' http://127.0.0.1:8090/UpdateList.xml > /dev/null && break; sleep 1; done
fi
export MONO_IOMAP=all Temp="${Temp:-${TMPDIR:-/tmp}}" FONTCONFIG_FILE="$root/fonts.conf" PATH="$root/stubs/bin:$PATH"
cd ExamSystem.UI/bin/Debug/net48
if [ -n "${DISPLAY:-}" ]; then
  mono ExamSystem.UI.exe
else
  xvfb-run -a -s "-screen 0 1366x768x24" sh -c 'openbox & mono ExamSystem.UI.exe'
fi
