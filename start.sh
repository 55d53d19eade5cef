#!/bin/bash
# Builds and serves web/ on http://127.0.0.1:8080/ with fastcgi-mono-server4 behind nginx until stopped
# (Ctrl-C stops both). PORT and WEB choose another port or site folder (test.sh serves a copy of web/
# this way); the FastCGI server listens on PORT+1. NO_BUILD=1 skips the build.
set -e
cd "$(dirname "$0")"
PORT=${PORT:-8080}
WEB=$(realpath "${WEB:-web}")
[ -n "$NO_BUILD" ] || dotnet build ExamBible.csproj -nologo -v q
[ -f "$WEB/App_Data/ExamBible.db" ] || sqlite3 "$WEB/App_Data/ExamBible.db" < "$WEB/App_Data/ExamBible.sql"
RUN=$(mktemp -d)
mkdir "$RUN/tmp"
cat > "$RUN/nginx.conf" <<EOF
daemon off;
master_process off;
pid nginx.pid;
error_log error.log;
events {}
http {
  access_log off;
  charset utf-8;
  client_body_temp_path tmp; fastcgi_temp_path tmp; proxy_temp_path tmp; uwsgi_temp_path tmp; scgi_temp_path tmp;
  include /etc/nginx/mime.types;
  server {
    listen 127.0.0.1:$PORT;
    root $WEB;
    location = / { return 302 /Index.aspx; }
    location ~* ^/image/.*\.gif\$ { }
    location ~* ^/(App_Data|bin)/ { return 403; }
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
      fastcgi_pass 127.0.0.1:$((PORT + 1));
    }
  }
}
EOF
fastcgi-mono-server4 /applications=/:"$WEB" /socket=tcp:127.0.0.1:$((PORT + 1)) &
MONO=$!
nginx -p "$RUN" -c nginx.conf -e "$RUN/error.log" &
NGINX=$!
trap 'kill $MONO $NGINX 2>/dev/null; rm -rf "$RUN"' EXIT
trap 'exit 0' INT TERM
echo "Serving $WEB on http://127.0.0.1:$PORT/"
wait
