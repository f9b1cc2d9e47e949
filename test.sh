#!/usr/bin/env bash
# Builds everything and runs all tests under Mono.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build EvlelixDiagnosisPlatform.slnx -c Release -nologo -v q
export MONO_IOMAP=all
export MONO_REGISTRY_PATH="${MONO_REGISTRY_PATH:-$(mktemp -d)}"
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
mono "$runner" tests/bin/Release/net48/Evlelix.Tests.dll -parallel none -noappdomain "$@"
