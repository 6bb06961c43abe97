#!/usr/bin/env bash
# Builds the program and runs its tests against the database stand-ins, which it starts and stops,
# on a virtual X display (Xvfb) that tells its number once it accepts clients.
set -euo pipefail
cd "$(dirname "$0")"
bash stubs/db.sh start
display=$(mktemp)
Xvfb -displayfd 3 -screen 0 1280x1024x24 -nolisten tcp 3>"$display" 2>/dev/null &
trap "kill $!; rm -f $display; bash stubs/db.sh stop" EXIT
dotnet build tests/TestTrueDBApp.Tests -nologo -v q
until [ -s "$display" ]; do sleep 0.1; done
DISPLAY=:$(cat "$display") MONO_IOMAP=all NO_COLOR=1 mono tests/TestTrueDBApp.Tests/bin/Debug/net48/TestTrueDBApp.Tests.exe
