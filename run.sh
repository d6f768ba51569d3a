#!/usr/bin/env bash
# Builds the program if needed, starts the stand-in server (stubs/server) on a free port as the
# program's proxy, and starts the program from its own folder, under xvfb-run when there is no
# DISPLAY.
set -euo pipefail
cd "$(dirname "$0")"
root=$(pwd)
out=001_Optimizer/bin/Release/net48
dotnet build 001_Optimizer/Optimizer.csproj -c Release -nologo -v q
port=$(python3 -c 'import socket; s = socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')
python3 stubs/server/server.py "$port" 2>/dev/null &
server=$!
trap 'kill $server 2>/dev/null' EXIT
export http_proxy="http://127.0.0.1:$port" MONO_IOMAP=all
cd "$out"
if [ -z "${DISPLAY:-}" ]; then
  xvfb-run -a -s "-screen 0 1280x1024x24" mono Optimizer.exe "$@"
else
  mono Optimizer.exe "$@"
fi
