#!/usr/bin/env bash
# Builds, starts the stack (./start.sh), runs the tests against http://127.0.0.1:8080/ and stops it.
set -euo pipefail
cd "$(dirname "$0")"
./start.sh
trap ./stop.sh EXIT
dotnet test tests/person.Tests.csproj -nologo -v q --logger "console;verbosity=normal"
