#!/usr/bin/env bash
# Starts the Reports program (building it first when needed) with the report-server and web API stand-ins beside it;
# starts Xvfb when no DISPLAY is set. Arguments go to the program (e.g. frmCustomReport).
set -e
cd "$(dirname "$0")"
server=stubs/ReportServer/bin/Debug/net48/ReportServer.exe
webapi=stubs/WebApi/bin/Debug/net48/WebApi.exe
[ -f bin/Reports.exe ] && [ -f "$server" ] && [ -f "$webapi" ] || dotnet build Reports.sln -nologo -v q
if [ -z "$DISPLAY" ]; then
  n=99
  while [ -e /tmp/.X$n-lock ]; do n=$((n + 1)); done
  Xvfb :$n -screen 0 1280x1024x24 >/dev/null 2>&1 &
  xvfb=$!
  export DISPLAY=:$n
  echo "Xvfb on display :$n"
  sleep 1
fi
export MONO_IOMAP=all
reports="${REPORT_FOLDER:-$HOME/.local/share/Reports/ReportFiles}"
mkdir -p "$reports"
mono "$server" "$reports" "${REPORT_SERVER_PREFIX:-http://127.0.0.1:8085/ReportServer/}" >/dev/null 2>&1 &
server_pid=$!
mono "$webapi" >/dev/null 2>&1 &
webapi_pid=$!
mkdir -p /tmp/reports-mail
trap 'kill $server_pid $webapi_pid ${xvfb:-} 2>/dev/null' EXIT
mono bin/Reports.exe "$@"
