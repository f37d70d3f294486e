#!/bin/bash
# Arranca el sitio en 127.0.0.1: PostgreSQL (un cluster propio, con el esquema al crearlo),
# fastcgi-mono-server4 y nginx delante. "./start.sh stop" para todo lo que arranco.
# DATOS elige la carpeta del cluster (por defecto /var/tmp/quinielon/pg).
set -e
RAIZ="$(cd "$(dirname "$0")" && pwd)"
RUN="$RAIZ/run"
DATOS="${DATOS:-/var/tmp/quinielon/pg}"
PG=/usr/lib/postgresql/15/bin
PUERTO_PG=5433 PUERTO_FCGI=9000 PUERTO_WEB=8080
mkdir -p "$RUN"

parar() {
    [ -f "$RUN/nginx.pid" ] && nginx -c "$RUN/nginx.conf" -s stop 2>/dev/null || true
    [ -f "$RUN/fastcgi.pid" ] && kill "$(cat "$RUN/fastcgi.pid")" 2>/dev/null || true
    rm -f "$RUN/fastcgi.pid" "$RUN/nginx.pid"
    for d in /var/tmp/quinielon/*/; do
        [ -f "$d/postmaster.pid" ] && runuser -u postgres -- $PG/pg_ctl -D "$d" -m fast -w stop >/dev/null || true
    done
}
if [ "$1" = stop ]; then parar; exit 0; fi

dotnet build "$RAIZ/chiquiniela.csproj" -v q -nologo

# PostgreSQL, como el usuario postgres
if [ ! -f "$DATOS/PG_VERSION" ]; then
    mkdir -p "$DATOS" && chown postgres: "$DATOS" "$(dirname "$DATOS")"
    runuser -u postgres -- $PG/initdb -D "$DATOS" -E UTF8 --locale=C.UTF-8 -A trust >/dev/null
    NUEVO=1
fi
if ! runuser -u postgres -- $PG/pg_ctl -D "$DATOS" status >/dev/null 2>&1; then
    runuser -u postgres -- $PG/pg_ctl -D "$DATOS" -l "$DATOS/../$(basename "$DATOS").log" -w \
        -o "-p $PUERTO_PG -k $DATOS -c listen_addresses=127.0.0.1" start >/dev/null
fi
if [ -n "$NUEVO" ]; then
    psql -q -h 127.0.0.1 -p $PUERTO_PG -U postgres -c "CREATE DATABASE quinielon"
    psql -q -h 127.0.0.1 -p $PUERTO_PG -U postgres -d quinielon -v ON_ERROR_STOP=1 \
        -f "$RAIZ/quinielonModel/src/quinielonModel/quinielonModel.sql"
fi

# fastcgi-mono-server4 (xsp4 no arranca con el Mono de Debian)
if [ ! -f "$RUN/fastcgi.pid" ] || ! kill -0 "$(cat "$RUN/fastcgi.pid")" 2>/dev/null; then
    nohup fastcgi-mono-server4 /applications=/:"$RAIZ" /socket=tcp:127.0.0.1:$PUERTO_FCGI \
        > "$RUN/fastcgi.log" 2>&1 &
    echo $! > "$RUN/fastcgi.pid"
fi

# nginx: todas las peticiones van a ASP.NET
cat > "$RUN/nginx.conf" <<CONF
user root;
pid $RUN/nginx.pid;
error_log $RUN/nginx-error.log;
events {}
http {
    access_log $RUN/nginx-access.log;
    client_body_temp_path $RUN/tmp; fastcgi_temp_path $RUN/tmp;
    proxy_temp_path $RUN/tmp; uwsgi_temp_path $RUN/tmp; scgi_temp_path $RUN/tmp;
    server {
        listen 127.0.0.1:$PUERTO_WEB;
        root $RAIZ;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_pass 127.0.0.1:$PUERTO_FCGI;
        }
    }
}
CONF
mkdir -p "$RUN/tmp"
[ -f "$RUN/nginx.pid" ] && kill -0 "$(cat "$RUN/nginx.pid")" 2>/dev/null || nginx -c "$RUN/nginx.conf"

# Espera a que ASP.NET conteste
for i in $(seq 60); do
    curl -sf -o /dev/null "http://127.0.0.1:$PUERTO_WEB/invitado.aspx" && break
    sleep 1
done
echo "http://127.0.0.1:$PUERTO_WEB/index.aspx"
