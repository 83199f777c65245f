#!/usr/bin/env bash
# Serves the project's web applications on 127.0.0.1 with nginx in front of fastcgi-mono-server4
# (IIS is not on these machines). Every virtual directory that InstallToolboxControls -Install
# recorded ($IIS_VROOTS, default ~/.iis-vroots) is served at /<name>/, and so is each
# argument given as <name>=<folder>.
# Usage: scripts/web-start.sh [name=folder ...]
# Settings: WEB_PORT (8080), FCGI_PORT (9000), WEB_RUN (run folder, /tmp/sydemex-web-$WEB_PORT).
# Runs in the foreground until stopped; Ctrl+C or a TERM stops both servers.
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
WEB_PORT=${WEB_PORT:-8080}
FCGI_PORT=${FCGI_PORT:-9000}
WEB_RUN=${WEB_RUN:-/tmp/sydemex-web-$WEB_PORT}
vroots=${IIS_VROOTS:-$HOME/.iis-vroots}
mkdir -p "$WEB_RUN/tmp"

apps=()
locations=""
add_app() {   # virtual path (ending in /), physical folder
  apps+=("$1:$2")
  locations+="    location $1 { alias $2/; fastcgi_pass 127.0.0.1:$FCGI_PORT; include /etc/nginx/fastcgi_params; fastcgi_param PATH_INFO \"\"; fastcgi_param SCRIPT_FILENAME \$request_filename; }
"
}
if [ -f "$vroots" ]; then
  while IFS=$'\t' read -r name folder; do
    [ -n "$name" ] && add_app "/$name/" "$folder"
  done < "$vroots"
fi
for arg in "$@"; do
  add_app "/${arg%%=*}/" "$(cd "${arg#*=}" && pwd)"
done
[ ${#apps[@]} -gt 0 ] || { echo "nothing to serve: no virtual directory recorded in $vroots" >&2; exit 1; }

cat > "$WEB_RUN/nginx.conf" <<CONF
daemon off;
pid $WEB_RUN/nginx.pid;
error_log $WEB_RUN/nginx-error.log;
events {}
http {
  access_log $WEB_RUN/access.log;
  client_body_temp_path $WEB_RUN/tmp/body;
  fastcgi_temp_path $WEB_RUN/tmp/fastcgi;
  proxy_temp_path $WEB_RUN/tmp/proxy;
  uwsgi_temp_path $WEB_RUN/tmp/uwsgi;
  scgi_temp_path $WEB_RUN/tmp/scgi;
  include /etc/nginx/mime.types;
  server {
    listen 127.0.0.1:$WEB_PORT;
$locations  }
}
CONF

list=$(IFS=,; echo "${apps[*]}")
# </dev/null: the server would otherwise read stdin, taking the input of the shell that started it
fastcgi-mono-server4 /applications="$list" /socket=tcp:127.0.0.1:$FCGI_PORT < /dev/null > "$WEB_RUN/fastcgi.log" 2>&1 &
fcgi=$!
trap 'kill $fcgi 2>/dev/null; kill $(cat "$WEB_RUN/nginx.pid" 2>/dev/null) 2>/dev/null' EXIT INT TERM
echo "serving on http://127.0.0.1:$WEB_PORT/ :"; printf '  %s\n' "${apps[@]}"
nginx -c "$WEB_RUN/nginx.conf" < /dev/null &
wait $!
