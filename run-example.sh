#!/usr/bin/env bash
# Builds and starts the example program under Mono; arguments go to the example.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build example/Example.csproj -c Release -nologo -v q
export MONO_IOMAP=all
export MONO_REGISTRY_PATH="${MONO_REGISTRY_PATH:-$(mktemp -d)}"
# the sample configuration files lie beside the program: they are read from the working directory
cd example/bin/Release/net48
export EVLELIX_WMI_FILE="$PWD/wmi.xml"
mono Example.exe "$@"
