#!/usr/bin/env bash
# Builds the site if needed and serves it at http://127.0.0.1:8080/ (nginx in front of fastcgi-mono-server4),
# with the stand-in MDT monitoring service of stubs/ at Web.config's MDTMonitoringURL, in the foreground until stopped.
set -e
cd "$(dirname "$0")"
site=$PWD/src/MDT_MonitoringService_MVCDemo
dotnet build "$site" -nologo -v q
[ stubs/MDTMonitoringService.exe -nt stubs/MDTMonitoringService.cs ] || mcs stubs/MDTMonitoringService.cs
trap 'kill $(jobs -p) 2>/dev/null' EXIT
trap exit INT TERM
mono stubs/MDTMonitoringService.exe "$(sed -n 's/.*"MDTMonitoringURL" value="\([^"]*\)".*/\1/p' "$site/Web.config")" &
fastcgi-mono-server4 --applications=/:"$site" --socket=tcp:127.0.0.1:9001 &
nginx -p "$PWD" -c nginx.conf &
wait
