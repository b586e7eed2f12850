#!/usr/bin/env bash
# Builds everything and runs every test (xunit under Mono, under Xvfb when there is no display).
set -e
cd "$(dirname "$0")"
dotnet build Reports.sln -nologo -v q
packages=$(dotnet nuget locals global-packages -l | sed 's/^[^:]*: *//')
runner=(mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" tests/bin/Reports.Tests.dll -noshadow "$@")
export MONO_IOMAP=all
if [ -z "$DISPLAY" ]; then xvfb-run -a -s "-screen 0 1280x1024x24" "${runner[@]}"; else "${runner[@]}"; fi
