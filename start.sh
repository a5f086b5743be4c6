#!/usr/bin/env bash
# Starts the server stand-in on 127.0.0.1 with its shipped data folder, then the game against it.
# The server logs to server.log and reads pushes from the pipe server.in (see README).
set -e
root="$(cd "$(dirname "$0")" && pwd)"
# The build's output is shown when it fails.
out="$(dotnet build "$root" -v q --nologo)" || { echo "$out"; exit 1; }
port="${GAME_SERVER_PORT:-7301}"
rm -f server.in && mkfifo server.in
exec 3<> server.in
dotnet "$root/stubs/GameServer/bin/Debug/net10.0/GameServer.dll" "$port" "$root/stubs/GameServer/data" < server.in > server.log 2>&1 &
server=$!
trap 'kill $server; rm -f server.in' EXIT
sleep 1
GAME_SERVER_PORT="$port" dotnet "$root/stubs/Player/bin/Debug/net10.0/Player.dll"
