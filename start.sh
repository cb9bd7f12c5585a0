#!/usr/bin/env bash
# Builds the site, makes its database from App_Data/MF.sql when absent, and serves it on
# 127.0.0.1:PORT (default 8080) through fastcgi-mono-server4 behind nginx, both in the
# background. SITE_DIR serves another copy of the built site; NO_BUILD=1 skips the build.
# `./start.sh stop` stops what it started.
set -e
root=$(cd "$(dirname "$0")" && pwd)
site=$(cd "${SITE_DIR:-$root/src}" && pwd)
run=$site/App_Data/run
if [ "${1:-}" = stop ]; then
    kill $(cat "$run"/*.pid) 2>/dev/null || true
    exit 0
fi
port=${PORT:-8080}
[ -n "${NO_BUILD:-}" ] || dotnet build "$root/src/NFO.csproj" -v q -nologo
[ -f "$site/App_Data/MF.db" ] || sqlite3 "$site/App_Data/MF.db" < "$site/App_Data/MF.sql"
mkdir -p "$run"
sed -e "s|@RUN@|$run|g; s|@SITE@|$site|g; s|@STUBS@|$root/stubs|g; s|@PORT@|$port|g; s|@FCGI_PORT@|$((port + 1))|g" \
    "$root/host/nginx.conf" > "$run/nginx.conf"
nohup fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:$((port + 1)) \
    > "$run/fastcgi.log" 2>&1 < /dev/null &
echo $! > "$run/fastcgi.pid"
nginx -c "$run/nginx.conf" -p "$run" -e "$run/nginx-error.log"
echo "Serving http://127.0.0.1:$port/MF/frmNFO.aspx"
