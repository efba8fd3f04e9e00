#!/usr/bin/env bash
# Starts page UID02184A: builds it, creates App_Data/lot.db from schema.sql when it is missing,
# and serves it with fastcgi-mono-server4 behind nginx on 127.0.0.1:$PORT (default 8080).
# The PIDs go to .run/fastcgi.pid and .run/nginx.pid.
set -eu
cd "$(dirname "$0")"
root=$(pwd)
PORT=${PORT:-8080}
FASTCGI_PORT=${FASTCGI_PORT:-9000}
dotnet build UID02184A.csproj -nologo -v q
mkdir -p App_Data .run
[ -f App_Data/lot.db ] || sqlite3 App_Data/lot.db < schema.sql
cat > .run/nginx.conf <<CONF
pid $root/.run/nginx.pid;
error_log $root/.run/nginx.log;
events {}
http {
    access_log off;
    client_body_buffer_size 1m;
    server {
        listen 127.0.0.1:$PORT;
        root $root;
        location = /UID02184A.aspx {
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_pass 127.0.0.1:$FASTCGI_PORT;
        }
        location / { return 404; }
    }
}
CONF
nohup fastcgi-mono-server4 --applications=/:"$root" --socket=tcp:127.0.0.1:"$FASTCGI_PORT" > .run/fastcgi.log 2>&1 &
echo $! > .run/fastcgi.pid
nginx -p "$root/.run" -e "$root/.run/nginx.log" -c "$root/.run/nginx.conf"
echo "http://127.0.0.1:$PORT/UID02184A.aspx?ZZLiveBlock=DEMO"
