#!/usr/bin/env bash
# Builds the installer, starts the update-server stand-in and runs the installer under Mono, each case in a fresh folder.
root=$(cd "$(dirname "$0")/.." && pwd); cd "$root"
dotnet build src >/dev/null || exit 1
port=8765; url=http://127.0.0.1:$port/release
bash stubs/update-server $port >/dev/null 2>&1 & server=$!
trap 'kill $server' EXIT
for i in $(seq 300); do (: </dev/tcp/127.0.0.1/$port) 2>/dev/null && break; sleep 1; done
latest=$root/stubs/www/release/latest.exe
passed=0; failed=0
run() { cd "$(mktemp -d)"; echo old > SevenX.exe; out=$(mono "$root/src/bin/Debug/net48/SevenX_Installer.exe" "$1" </dev/null 2>&1); }
check() { if eval "$2"; then passed=$((passed+1)); else failed=$((failed+1)); echo "FAIL: $1"; echo "$out"; fi; }
updated='[[ $out == *"Deleted old SevenX.exe."*"Successfully replaced with new SevenX.exe."*"SevenX started."* ]] && cmp -s SevenX.exe "$latest" && [ ! -e SevenX_new.exe ]'

run $url/latest.exe
check "update over an old SevenX.exe" "$updated"

sleeper=$(mktemp -d)/SevenX; cp /bin/sleep "$sleeper"; "$sleeper" 60 & sevenx=$!
run $url/latest.exe
check "update while SevenX runs" '[[ $out == *"SevenX is currently running. Please close it"* ]] && '"$updated"
kill $sevenx

run $url/missing.exe
check "failed download" '[[ $out == *"An error has occurred. Error Message:"* ]] && [ "$(cat SevenX.exe)" = old ]'

echo "$passed passed, $failed failed"
[ $failed = 0 ]
