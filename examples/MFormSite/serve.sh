#!/usr/bin/env bash
# Starts the example site on http://127.0.0.1:${PORT:-8080}/ : mono-fastcgi-server4 behind nginx,
# both bound to 127.0.0.1. Installs mono-complete, mono-fastcgi-server4 and nginx-light if missing.
set -eu
if ! command -v fastcgi-mono-server4 >/dev/null || [ ! -x /usr/sbin/nginx ]; then
  sudo=""; [ "$(id -u)" -eq 0 ] || sudo=sudo
  $sudo apt-get update && $sudo apt-get install -y mono-complete mono-fastcgi-server4 nginx-light
fi
site=$(cd "$(dirname "$0")" && pwd)
port=${PORT:-8080}
fastcgi_port=${FASTCGI_PORT:-9000}
run=$(mktemp -d)

dotnet build "$site/MFormSite.csproj" -v quiet -nologo
cat > "$run/nginx.conf" <<CONF
daemon off;
pid $run/nginx.pid;
error_log $run/error.log;
events {}
http {
  access_log off;
  client_body_temp_path $run;
  fastcgi_temp_path $run;
  server {
    listen 127.0.0.1:$port;
    root $site;
    location / {
      index Default.aspx;
      include /etc/nginx/fastcgi_params;
      fastcgi_index Default.aspx;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
      fastcgi_pass 127.0.0.1:$fastcgi_port;
    }
  }
}
CONF
fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:$fastcgi_port &
trap 'kill $! 2>/dev/null' EXIT
echo "MForm example on http://127.0.0.1:$port/"
/usr/sbin/nginx -e "$run/error.log" -c "$run/nginx.conf"
