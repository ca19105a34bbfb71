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
salida=$PWD/tests/bin/Release/net48
cp "$(ls -d "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48 | head -n 1)"/xunit.* "$salida"/
cp "$salida/SELRAZO.Tests.dll.config" "$salida/xunit.console.exe.config"
# Mono has once crashed natively after the summary (libgdiplus freeing a font at exit) and then hung
# in its crash report: two minutes after the summary or a native crash, the runner is stopped.
( until grep -q -E "TEST EXECUTION SUMMARY|Native Crash Reporting" run/tests/xunit.log 2> /dev/null; do sleep 5; done
  sleep 120; pkill -KILL -f "^mono $salida/xunit.console.exe" ) > /dev/null 2>&1 &
vigia=$!
MONO_IOMAP=all xvfb-run -a mono "$salida/xunit.console.exe" "$salida/SELRAZO.Tests.dll" -noappdomain -noshadow "$@" 2>&1 | tee run/tests/xunit.log
status=${PIPESTATUS[0]}
kill $vigia 2> /dev/null
stop_standins
summary=$(grep -E "Total: [0-9]+" run/tests/xunit.log | tail -n 1)
total=$(echo "$summary" | sed -E 's/.*Total: ([0-9]+).*/\1/')
failed=$(echo "$summary" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
errors=$(echo "$summary" | sed -E 's/.*Errors: ([0-9]+).*/\1/')
skipped=$(echo "$summary" | sed -E 's/.*Skipped: ([0-9]+).*/\1/')
[ -n "$total" ] || { echo "0 passed, 1 failed"; exit 1; }
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed"
# A crash after a summary with no failure is the runtime's, not a test's.
[ "$status" -ne 0 ] && [ "$((failed + errors))" -eq 0 ] && { echo "Mono ended with status $status after its summary"; status=0; }
exit $status
