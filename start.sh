#!/usr/bin/env bash
# Starts the program: builds it and its stand-ins, starts the stand-in servers in the background
# (their data in run/), then the program under Mono; stops the stand-ins when the program ends.
set -u
cd "$(dirname "$0")"
. stubs/standins.sh
dotnet build SELRAZO.csproj -c Release -nologo -v q || exit 1
build_standins || exit 1
start_standins "run"
cd bin/Release/net48
if [ -n "${DISPLAY:-}" ]; then MONO_IOMAP=all mono SELRAZO.exe; else MONO_IOMAP=all xvfb-run -a mono SELRAZO.exe; fi
cd - > /dev/null
stop_standins
