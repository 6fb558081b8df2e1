#!/usr/bin/env bash
# Builds every part and runs the tests under mono inside xvfb-run; ends with "N passed, N failed".
set -uo pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
dotnet build JALRITIA.sln -nologo -v:q -clp:NoSummary || exit 1
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
out=$(mktemp)
xvfb-run -a mono "$runner" tests/bin/Debug/JALRITIA.Tests.dll -noshadow -parallel none "$@" 2>&1 | tee "$out"
rc=${PIPESTATUS[0]}
line=$(grep -E "Total: [0-9]+" "$out" | tail -1)
total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$line"); failed=$(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$line"); skipped=$(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$line")
summary="$((total-failed-skipped)) passed, ${failed:-0} failed, ${skipped:-0} skipped"; echo "$summary"; echo "$summary" > tests/bin/summary.txt
exit $rc
