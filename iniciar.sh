#!/usr/bin/env bash
# Starts the program: builds it, starts the stand-in of the store's web server on 127.0.0.1 with a
# copy of the seed data, and runs the app in the stand-in device (commands on standard input).
#   ./iniciar.sh [porta]        (default port 8080)
set -e
cd "$(dirname "$0")"
PORTA=${1:-8080}
dotnet build GalvaVan.sln -nologo -v q > /dev/null
DADOS=$(mktemp -d)
cp -r stubs/Servidor/dados/. "$DADOS"/
mono stubs/Servidor/bin/Debug/net48/Servidor.exe "$PORTA" "$DADOS" > "$DADOS/servidor.log" 2>&1 &
SERVIDOR=$!
trap 'kill $SERVIDOR 2>/dev/null' EXIT
echo "Servidor em 127.0.0.1:$PORTA, dados em $DADOS"
mono stubs/Aparelho/bin/Debug/net48/Aparelho.exe 005_GalvaVan/bin/Debug/net48/GalvaVan.dll
