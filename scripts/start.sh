#!/bin/bash
# Starts obvevio on this machine: PostgreSQL 15 (own cluster for this checkout, owned by the postgres user in
# ~postgres/obvevio/<checkout hash>, databases recreated from 002_obvevio/db/*.sql), mono-fastcgi-server4
# (cwd 002_obvevio) and nginx in front of it, all on 127.0.0.1.
# Ports and names come from 002_obvevio/wserp30.ini. Safe to run again: it restarts the web host and reloads the data.
set -e
ROOT="$(cd "$(dirname "$0")/.." && pwd)"
SITE="$ROOT/002_obvevio"
INI="$SITE/wserp30.ini"
RUN="$ROOT/.run"
PGBIN=/usr/lib/postgresql/15/bin
# the postgres user cannot enter a private checkout: the cluster and its logs live in its own home, one per checkout
PGRUN="$(getent passwd postgres | cut -d: -f6)/obvevio/$(printf %s "$ROOT" | md5sum | cut -c1-16)"
pgsu() { (cd / && su postgres -c "$1"); }

# ini SECTION KEY: value of KEY in [SECTION]
ini() {
  awk -v s="[$1]" -v k="$2" '{ sub(/\r$/, "") } $0 == s { f = 1; next } /^\[/ { f = 0 }
    f && index($0, k "=") == 1 { print substr($0, length(k) + 2); exit }' "$INI"
}

PGPORT=$(ini BaseDatos Puerto)
WEBPORT=$(ini Web Puerto)
FCGIPORT=$(ini Web PuertoFastCgi)
mkdir -p "$RUN" "$SITE/log" "$SITE/descargas"

# a previous start's web host
bash "$ROOT/scripts/stop.sh" web > /dev/null 2>&1 || true

# PostgreSQL
pgsu "mkdir -p '$PGRUN'"
if [ ! -f "$PGRUN/pgdata/PG_VERSION" ]; then
  pgsu "$PGBIN/initdb -D '$PGRUN/pgdata' -U postgres -A trust -E UTF8 --locale=C > '$PGRUN/initdb.log'"
fi
if ! pgsu "$PGBIN/pg_ctl -D '$PGRUN/pgdata' status" > /dev/null 2>&1; then
  pgsu "$PGBIN/pg_ctl -D '$PGRUN/pgdata' -l '$PGRUN/postgresql.log' -w \
    -o \"-p $PGPORT -c listen_addresses=127.0.0.1 -c unix_socket_directories=''\" start" > /dev/null
fi
PSQL="env PGOPTIONS=-cclient_min_messages=warning psql -h 127.0.0.1 -p $PGPORT -U postgres -v ON_ERROR_STOP=1 -q"

# roles and databases named in the [API_n] sections (distinct names); each database from its .sql files
ROLES=(); DBS=()
for api in $(sed -n 's/\r$//; s/^\[\(API_[^]]*\)\]$/\1/p' "$INI"); do
  for k in Erp_UsuarioBBDD Erp_UsuarioBBDD_API Conta_UsuarioBBDD Conta_UsuarioBBDD_API Dyn_UsuarioBBDD; do
    v=$(ini "$api" $k); [ -n "$v" ] && [[ " ${ROLES[*]} " != *" $v "* ]] && ROLES+=("$v")
  done
  for k in Erp_DataSource Conta_DataSource Dyn_DataSource; do
    v=$(ini "$api" $k); [ -n "$v" ] && [[ " ${DBS[*]} " != *" $v "* ]] && DBS+=("$v")
  done
done
for r in "${ROLES[@]}"; do
  $PSQL -d postgres -c "DO \$\$ BEGIN IF NOT EXISTS (SELECT 1 FROM pg_roles WHERE rolname = '$r')
    THEN CREATE ROLE \"$r\" LOGIN; END IF; END \$\$;"
done
for d in "${DBS[@]}"; do
  $PSQL -d postgres -c "DROP DATABASE IF EXISTS \"$d\" WITH (FORCE)" -c "CREATE DATABASE \"$d\" TEMPLATE template0"
  for f in "$SITE"/db/*.sql; do
    $PSQL -d "$d" -f "$f"
  done
  for r in "${ROLES[@]}"; do
    $PSQL -d "$d" -c "GRANT ALL ON DATABASE \"$d\" TO \"$r\"; GRANT ALL ON SCHEMA public TO \"$r\";
      GRANT ALL ON ALL TABLES IN SCHEMA public TO \"$r\"; GRANT ALL ON ALL SEQUENCES IN SCHEMA public TO \"$r\""
  done
done

# ASP.NET host: the application reads wserp30.ini from its current directory
cd "$SITE"
MONO_IOMAP=all nohup fastcgi-mono-server4 /applications=/:"$SITE" /socket=tcp:127.0.0.1:$FCGIPORT \
  /logfile="$RUN/fastcgi.log" /loglevels=Standard > "$RUN/fastcgi.out" 2>&1 < /dev/null &
echo $! > "$RUN/fastcgi.pid"
cd "$ROOT"

# nginx (workers as this user, who can read the checkout): /descargas/ from 002_obvevio/descargas,
# everything else to the FastCGI server
mkdir -p "$RUN/nginx"
cat > "$RUN/nginx.conf" <<EOF
user $(id -un) $(id -gn);
worker_processes 1;
pid $RUN/nginx.pid;
error_log $RUN/nginx-error.log;
events { worker_connections 64; }
http {
  include /etc/nginx/mime.types;
  access_log $RUN/nginx-access.log;
  client_body_temp_path $RUN/nginx/body;
  proxy_temp_path $RUN/nginx/proxy;
  fastcgi_temp_path $RUN/nginx/fastcgi;
  uwsgi_temp_path $RUN/nginx/uwsgi;
  scgi_temp_path $RUN/nginx/scgi;
  client_max_body_size 50m;
  server {
    listen 127.0.0.1:$WEBPORT;
    root $SITE;
    location /descargas/ { }
    location / {
      fastcgi_pass 127.0.0.1:$FCGIPORT;
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
      fastcgi_read_timeout 300;
    }
  }
}
EOF
nginx -c "$RUN/nginx.conf" -p "$RUN" -e "$RUN/nginx-error.log"

# wait for the web host (the first request also starts the application)
URL="http://127.0.0.1:$WEBPORT/"
for i in $(seq 1 120); do
  code=$(curl -s -o /dev/null -w '%{http_code}' -m 60 "${URL}WSDocSeg.asmx" || true)
  [ "$code" != 000 ] && [ "$code" != 502 ] && [ "$code" != 504 ] && break
  if ! kill -0 "$(cat "$RUN/fastcgi.pid")" 2> /dev/null; then echo "fastcgi-mono-server4 died: see $RUN/fastcgi.out" >&2; exit 1; fi
  sleep 1
done
[ "$code" != 000 ] && [ "$code" != 502 ] && [ "$code" != 504 ] || { echo "web host not answering on $URL" >&2; exit 1; }
echo "obvevio at $URL"
