#!/usr/bin/env bash
# Builds the program if needed and starts it from its own folder, under xvfb-run when there is no DISPLAY.
set -euo pipefail
cd "$(dirname "$0")"
out=001_Optimizer/bin/Release/net48
[ -f "$out/Optimizer.exe" ] || dotnet build 001_Optimizer/Optimizer.csproj -c Release -nologo -v q
cd "$out"
export MONO_IOMAP=all
if [ -z "${DISPLAY:-}" ]; then
  exec xvfb-run -a -s "-screen 0 1280x1024x24" mono Optimizer.exe "$@"
else
  exec mono Optimizer.exe "$@"
fi
