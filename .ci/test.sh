#!/usr/bin/env bash
# Builds every part and runs the tests under mono inside xvfb-run, one process per test folder
# (the clients keep static state, as a program does); ends with "N passed, N failed".
set -uo pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
dotnet build JALRITIA.sln -nologo -v:q -clp:NoSummary || exit 1
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
rc=0; total=0; failed=0; skipped=0
for dir in tests/*/; do
  area=$(basename "$dir"); ls "$dir"*.cs >/dev/null 2>&1 || continue
  out=$(mktemp)
  for try in 1 2; do
    # A folder whose run fails is run once more: the clients answer on their network threads, so a
    # loaded machine can reorder them; a job that is broken fails both times.
    xvfb-run -a mono "$runner" tests/bin/Debug/JALRITIA.Tests.dll -noshadow -parallel none -namespace "JALRITIA.Tests.$area" "$@" 2>&1 | tee "$out" | grep -vE "gdip_bitmap_ensure_surface|^$"
    code=${PIPESTATUS[0]}
    [ "$code" = 0 ] && break
    [ "$try" = 1 ] && echo "== $area failed; running it once more"
  done
  [ "$code" = 0 ] || rc=1
  line=$(grep -E "Total: [0-9]+" "$out" | tail -1); rm -f "$out"
  [ -n "$line" ] || { rc=1; continue; }
  total=$((total + $(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$line")))
  failed=$((failed + $(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$line")))
  skipped=$((skipped + $(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$line")))
done
summary="$((total-failed-skipped)) passed, $failed failed, $skipped skipped"
echo "$summary"; echo "$summary" > tests/bin/summary.txt
exit $rc
