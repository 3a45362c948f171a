#!/usr/bin/env bash
# Starts velreLin with its stand-ins: builds where needed, starts the sign-in stand-in on AppUrl's
# port, puts stubs/bin (explorer.exe) on PATH and runs velreLin.exe under Mono from its folder.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build velreLin.sln -v q -nologo
port=$(sed -n 's#.*key="AppUrl" value="http://127.0.0.1:\([0-9]*\)/".*#\1#p' velreLin/App.config)
mono stubs/LoginServer/bin/Debug/net48/LoginServer.exe "$port" &
server=$!
trap 'kill $server' EXIT
export PATH="$PWD/stubs/bin:$PATH"
cd velreLin/bin/Debug/net48
mono velreLin.exe
