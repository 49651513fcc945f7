#!/usr/bin/env bash
# Builds the web application and serves it on http://127.0.0.1:$PORT (8080 unless set) through
# fastcgi-mono-server4 and nginx until stopped. WEB_ROOT serves another copy of the web root.
set -e
cd "$(dirname "$0")"
dotnet build web/Northwind.Web.csproj -nologo -v q
root=$(realpath "${WEB_ROOT:-web}")
[ -f "$root/App_Data/northwind.db" ] || sqlite3 "$root/App_Data/northwind.db" < web/App_Data/northwind.sql
run=$(mktemp -d)
trap 'kill $(jobs -p) 2>/dev/null; wait; rm -rf "$run"' EXIT
trap 'exit 0' INT TERM
cat > "$run/nginx.conf" <<CONF
daemon off;
user $(id -un);
pid $run/nginx.pid;
error_log stderr;
events {}
http {
    access_log off;
    client_body_temp_path $run;
    fastcgi_temp_path $run;
    server {
        listen 127.0.0.1:${PORT:-8080};
        root $root;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_pass unix:$run/fcgi.sock;
        }
    }
}
CONF
fastcgi-mono-server4 /applications=/:"$root" /socket=unix:"$run/fcgi.sock" &
nginx -c "$run/nginx.conf" -p "$run" &
wait -n
