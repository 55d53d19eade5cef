#!/bin/bash
# Builds, serves a copy of web/ with a fresh database on http://127.0.0.1:8180/, runs the xunit tests in
# tests/ against it, and stops the server. Exits non-zero when a test fails.
set -e
cd "$(dirname "$0")"
dotnet build ExamBible.csproj -nologo -v q
TMP=$(mktemp -d)
cp -r web "$TMP/web"
rm -rf "$TMP"/web/App_Data/*.db "$TMP/web/App_Data/TK" "$TMP/web/App_Data/ExamLog"
PORT=8180 WEB="$TMP/web" NO_BUILD=1 ./start.sh > "$TMP/server.log" 2>&1 &
SERVER=$!
trap 'kill $SERVER; wait $SERVER; rm -rf "$TMP"' EXIT
for i in $(seq 60); do curl -s -o /dev/null http://127.0.0.1:8180/Index.aspx && break; sleep 1; done
EXAMBIBLE_URL=http://127.0.0.1:8180/ EXAMBIBLE_WEB="$TMP/web" dotnet test tests
