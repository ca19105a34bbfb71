#!/usr/bin/env bash
# The test command: builds the program, its stand-ins and the tests, starts the stand-ins the
# tests need (on a new database), runs the tests under Mono and Xvfb, then stops the stand-ins.
set -u
cd "$(dirname "$0")/.."
. stubs/standins.sh
dotnet build tests/SELRAZO.Tests.csproj -c Release -nologo -v q || exit 1
build_standins || exit 1
rm -rf run/tests
start_standins "run/tests" || { stop_standins; exit 1; }
# Mono's file windows open first on the desktop folder and, where it is missing, say so in a message
# (a Windows user always has one).
mkdir -p "$HOME/Desktop"
# The runner runs the tests in its own AppDomain (-noappdomain): under Mono, the SOAP proxies empty
# the settings of a second AppDomain. So it runs from the tests' folder with the tests' settings.
salida=tests/bin/Release/net48
cp "$(ls -d "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48 | head -n 1)"/xunit.* "$salida"/
cp "$salida/SELRAZO.Tests.dll.config" "$salida/xunit.console.exe.config"
MONO_IOMAP=all xvfb-run -a mono "$salida/xunit.console.exe" "$salida/SELRAZO.Tests.dll" -noappdomain -noshadow "$@" | tee run/tests/xunit.log
status=${PIPESTATUS[0]}
stop_standins
summary=$(grep -E "Total: [0-9]+" run/tests/xunit.log | tail -n 1)
total=$(echo "$summary" | sed -E 's/.*Total: ([0-9]+).*/\1/')
failed=$(echo "$summary" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
errors=$(echo "$summary" | sed -E 's/.*Errors: ([0-9]+).*/\1/')
skipped=$(echo "$summary" | sed -E 's/.*Skipped: ([0-9]+).*/\1/')
[ -n "$total" ] || { echo "0 passed, 1 failed"; exit 1; }
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed"
exit $status
