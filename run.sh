#!/usr/bin/env bash
# Builds, starts the game-server stand-in, runs the player once per argument (each argument holds one run's
# commands, e.g. "wait 2 tap Login/bg/loginBase/CenterAnchor/login wait 3 show"), then stops the server.
# The runs share the server (it keeps accounts in memory) and ./player-prefs.txt (the saved account).
# Settings: PORT (default 5000), SERVER_LOG (the server's log file; default none).
set -ef
root="$(cd "$(dirname "$0")" && pwd)"
port="${PORT:-5000}"
out=$(dotnet build "$root/Game.sln" -nologo -v q) || { echo "$out"; exit 1; }
dotnet "$root/stubs/GameServer/bin/Debug/net10.0/GameServer.dll" "$port" > "${SERVER_LOG:-/dev/null}" 2>&1 &
server=$!
trap 'kill $server 2>/dev/null' EXIT
for i in $(seq 50); do (echo > "/dev/tcp/127.0.0.1/$port") 2>/dev/null && break; sleep 0.2; done
for run in "$@"; do
	dotnet "$root/player/bin/Debug/net10.0/Player.dll" --server "http://127.0.0.1:$port" $run
done
