#!/usr/bin/env bash
# Starts the server stand-in and the Player against it, from the project's root. Both keep their data
# in the current directory (.server-data, .player-data), so a second run logs in as the user the
# first run registered. Its arguments go on to the Player (--input FILE: the user's actions; --seconds N).
# Settings: GAME_SERVER_PORT (default 5080), PLAYER_SECONDS (game seconds the Player runs; default 60,
# and without a limit when an input file is given).
set -euo pipefail
cd "$(dirname "$0")/../.."
port="${GAME_SERVER_PORT:-5080}"
dotnet build stubs/Server/Server.csproj -v q -nologo '-clp:ErrorsOnly;NoSummary'
dotnet build stubs/Player/Player.csproj -v q -nologo '-clp:ErrorsOnly;NoSummary'
GAME_SERVER_PORT="$port" dotnet stubs/Server/bin/Debug/net10.0/Server.dll &
server=$!
trap 'kill "$server" 2>/dev/null' EXIT
until (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; do sleep 0.2; done
limit=(--seconds "${PLAYER_SECONDS:-60}")
[[ " $* " == *" --input "* && -z "${PLAYER_SECONDS:-}" ]] && limit=()
GAME_SERVER_URL="http://127.0.0.1:$port" dotnet stubs/Player/bin/Debug/net10.0/Player.dll "${limit[@]}" "$@"
