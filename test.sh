#!/usr/bin/env bash
# Builds everything and runs all tests under Mono.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build EvlelixDiagnosisPlatform.slnx -c Release -nologo -v q
export MONO_IOMAP=all
export MONO_REGISTRY_PATH="${MONO_REGISTRY_PATH:-$(mktemp -d)}"
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
log="$(mktemp)"
status=0
mono "$runner" tests/bin/Release/net48/Evlelix.Tests.dll -parallel none -noappdomain "$@" | tee "$log" || status=$?
# the plain closing line: N passed, N failed
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' "$log" |
  awk '{ print "tests: " ($1 - $2 - $3 - $4) " passed, " ($2 + $3) " failed, " $4 " skipped" }'
rm -f "$log"
exit "$status"
