#!/usr/bin/env bash
# Builds and starts the site on http://127.0.0.1:8080: the SQL Server stand-in (stubs/SqlServer)
# on 127.0.0.1,14330 with the schema files, any .sql files named on the command line and
# .run/devicelogs.db, then Mono's FastCGI server and nginx.
set -e
cd "$(dirname "$0")"
root=$(pwd)
mkdir -p .run
dotnet build BelroVan.sln -v q -nologo
trap 'kill $(jobs -p) 2>/dev/null' EXIT
dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll 14330 .run/devicelogs.db BelroVan/sql/*.sql Business/sql/*.sql "$@" &
fastcgi-mono-server4 /applications=/:"$root/PrilaRia" /socket=tcp:127.0.0.1:9000 &
nginx -p "$root/" -c host/nginx.conf &
wait
