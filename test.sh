#!/usr/bin/env bash
# Builds, starts the stack (./start.sh), runs the tests against http://127.0.0.1:8080/ and stops it.
set -euo pipefail
cd "$(dirname "$0")"
./start.sh
trap ./stop.sh EXIT
set +e
dotnet test tests/person.Tests.csproj -nologo -v q --logger "console;verbosity=normal" 2>&1 | tee .run/test.log
status=${PIPESTATUS[0]}
set -e
count() { n=$(sed -n "s/^ *$1: *\([0-9]*\)\$/\1/p" .run/test.log | tail -1); echo "${n:-0}"; }
echo "$(count Passed) passed, $(count Failed) failed"
exit "$status"
