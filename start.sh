#!/usr/bin/env bash
# Starts the program with the database stand-ins, and stops them when the program closes.
# Without a DISPLAY the program runs on a virtual screen (Xvfb).
set -euo pipefail
cd "$(dirname "$0")"
bash stubs/db.sh start
trap 'bash stubs/db.sh stop' EXIT
dotnet build src/TestTrueDBApp -nologo -v q
program="mono src/TestTrueDBApp/bin/Debug/net48/TestTrueDBApp.exe"
export MONO_IOMAP=all
if [ -n "${DISPLAY:-}" ]; then $program; else xvfb-run -a $program; fi
