#!/usr/bin/env bash
# Starts the site with start.sh, checks its jobs with curl through nginx, and stops what it started.
cd "$(dirname "$0")/.."
site=http://127.0.0.1:8080
out=$(mktemp)
./start.sh >"$out" 2>&1 &
started=$!
trap 'kill $started' EXIT
for i in $(seq 120); do curl -sf -o /dev/null "$site/MDTMonitorEvent/Index" && break; sleep 1; done
passed=0 failed=0
check() {
	if eval "$2"; then passed=$((passed + 1)); echo "ok - $1"; else failed=$((failed + 1)); echo "FAIL - $1"; fi
}

check "GetSettings answers its result model as XML" \
	'curl -s -i "$site/MDTMonitorEvent/GetSettings?uniqueID=7" | tr -d "\r" | grep -q "^Content-Type: text/xml" &&
	curl -s "$site/MDTMonitorEvent/GetSettings?uniqueID=7" | grep -q "<MonitorResult>HelloWorld</MonitorResult>"'
check "Index answers 200 with an empty body" \
	'[ "$(curl -s -w "%{http_code}" "$site/MDTMonitorEvent/Index")" = 200 ]'
check "the site root reaches PostEvent" \
	'curl -s "$site/?computerName=RootPC" | grep -q "<string>.\+</string>"'

echo "$passed passed, $failed failed"
[ "$failed" = 0 ] || { cat "$out"; exit 1; }
