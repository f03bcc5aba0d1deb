#!/bin/bash
# Builds the site, creates its database from web/App_Data/schema.sql when absent, and serves it on
# 127.0.0.1:$PORT (default 8080) with fastcgi-mono-server4 behind nginx until Ctrl-C.
# EXAM_DB names another database file.
set -e
cd "$(dirname "$0")"
PORT=${PORT:-8080}
export EXAM_DB=${EXAM_DB:-$PWD/web/App_Data/exam.db}
dotnet build -v q -nologo EvreTix.csproj
[ -f "$EXAM_DB" ] || sqlite3 "$EXAM_DB" < web/App_Data/schema.sql
TMP=$(mktemp -d)
trap 'kill $(jobs -p) 2>/dev/null; wait; rm -rf "$TMP"' EXIT
trap 'exit 0' INT TERM
sed "s|PORT|$PORT|; s|SOCKET|$TMP/fcgi.sock|; s|TMP|$TMP|g" nginx.conf > "$TMP/nginx.conf"
fastcgi-mono-server4 /applications=/:"$PWD/web" /socket=unix:"$TMP/fcgi.sock" &
nginx -p "$TMP" -c "$TMP/nginx.conf" &
echo "Serving http://127.0.0.1:$PORT/"
wait
