#!/usr/bin/env bash
# Starts the site with start.sh, checks its jobs with curl through nginx, and stops what it started.
cd "$(dirname "$0")/.."
site=http://127.0.0.1:8080
log=src/MDT_MonitoringService_MVCDemo/logs/MDTMonitor.log
out=$(mktemp)
./start.sh >"$out" 2>&1 &
started=$!
trap 'kill $started; rm -f "$out"' EXIT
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

answer() { curl -s "$site/MDTMonitorEvent/PostEvent?$1" | sed -n 's:.*<string>\(.*\)</string>.*:\1:p'; }
id=$(answer "computerName=PC1&stepName=Install&currentStep=3&totalSteps=10&message=Copying%20files&messageId=41000")
check "PostEvent forwards the step, answers the ID from the service's reply past its XML declaration and logs the step" \
	'[[ $id =~ ^[0-9]+$ ]] && tail -n 1 "$log" | grep -q "PC1 - Install (3/10) - Copying files (41000) - $id$" &&
	grep -q "computerName=PC1&messageId=41000&severity=&stepName=Install&currentStep=3&totalSteps=10&id=&message=Copying+files" "$out"'
check "PostEvent without computerName forwards and logs nothing and answers an empty body" \
	'[ "$(curl -s -w "%{http_code}" "$site/MDTMonitorEvent/PostEvent?stepName=NoComputer")" = 200 ] &&
	! grep -q NoComputer "$out" && ! tail -n 1 "$log" | grep -q NoComputer'
kill $(pgrep -P $started -f MDTMonitoringService.exe)
id=$(answer "computerName=PC2&stepName=Offline")
check "PostEvent answers and logs a new GUID when the service is down" \
	'[[ $id =~ ^[0-9a-f]{8}(-[0-9a-f]{4}){3}-[0-9a-f]{12}$ ]] && tail -n 1 "$log" | grep -q "PC2 - Offline (/) -  () - $id$"'

echo "$passed passed, $failed failed"
[ "$failed" = 0 ] || { cat "$out"; exit 1; }
