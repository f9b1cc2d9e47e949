#!/usr/bin/env bash
# Builds and starts the example program under Mono; arguments go to the example.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build example/Example.csproj -c Release -nologo -v q
export MONO_IOMAP=all
mono example/bin/Release/net48/Example.exe "$@"
