#!/usr/bin/env bash
# Builds the program and its tests; `./build.sh test` also runs the tests under Mono and Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build tests/Optimizer.Tests/Optimizer.Tests.csproj -c Release -nologo -v q
if [ "${1:-}" = "test" ]; then
  out=tests/Optimizer.Tests/bin/Release/net48
  runner=$(ls -d "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48)
  export XDG_DATA_HOME; XDG_DATA_HOME=$(mktemp -d)
  cd "$out"
  # The runner is copied beside the tests and runs them without a test app domain: Mono can hang
  # while it unloads one whose timer thread is still sorting, and the program looks for its data
  # files beside the running executable.
  cp "$runner"/* .
  cmd=(mono xunit.console.exe Optimizer.Tests.dll -parallel none -noshadow -appdomains denied)
  if [ -z "${DISPLAY:-}" ]; then
    MONO_IOMAP=all xvfb-run -a -s "-screen 0 1280x1024x24" "${cmd[@]}"
  else
    MONO_IOMAP=all "${cmd[@]}"
  fi
fi
