#!/usr/bin/env bash
# The retry job's run (from the project's root): the server stand-in and the Player as
# stubs/Player/run.sh starts them, but the server is stopped 5 s after the home screen opens and
# started again 12 s later. Usage: GAME_SERVER_PORT=N bash tests/inputs/common/retry.sh [LOG]
set -euo pipefail
cd "$(dirname "$0")/../../.."
port="${GAME_SERVER_PORT:-5080}" log="${1:-retry.log}"
rm -rf .server-data .player-data
dotnet build stubs/Player/Player.csproj -v q -nologo '-clp:ErrorsOnly;NoSummary'
dotnet build stubs/Server/Server.csproj -v q -nologo '-clp:ErrorsOnly;NoSummary'
server() { GAME_SERVER_PORT="$port" dotnet stubs/Server/bin/Debug/net10.0/Server.dll >> "$log.server" 2>&1 & }
: > "$log.server"; server; pid=$!
until (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; do sleep 0.2; done
GAME_SERVER_URL="http://127.0.0.1:$port" dotnet stubs/Player/bin/Debug/net10.0/Player.dll --input tests/inputs/common/retry.txt > "$log" 2>&1 &
player=$!
until grep -q "home screen opened" "$log"; do sleep 0.2; done
sleep 5; kill "$pid"; wait "$pid" || true; echo "Server: stopped" >> "$log.server"
sleep 12; server; pid=$!
wait "$player"; kill "$pid"
