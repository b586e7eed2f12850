#!/usr/bin/env bash
# Starts the Reports program (building it first when needed); starts Xvfb when no DISPLAY is set.
set -e
cd "$(dirname "$0")"
[ -f bin/Reports.exe ] || dotnet build Reports.csproj -nologo -v q
if [ -z "$DISPLAY" ]; then
  Xvfb :99 -screen 0 1280x1024x24 >/dev/null 2>&1 &
  export DISPLAY=:99
  sleep 1
fi
export MONO_IOMAP=all
exec mono bin/Reports.exe "$@"
