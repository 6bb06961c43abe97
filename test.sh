#!/usr/bin/env bash
# Builds the program and runs its tests against the database stand-ins, which it starts and stops.
set -euo pipefail
cd "$(dirname "$0")"
bash stubs/db.sh start
trap 'bash stubs/db.sh stop' EXIT
dotnet build tests/TestTrueDBApp.Tests -nologo -v q
MONO_IOMAP=all xvfb-run -a mono tests/TestTrueDBApp.Tests/bin/Debug/net48/TestTrueDBApp.Tests.exe -noColor
