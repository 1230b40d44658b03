#!/bin/bash
# Stops what scripts/start.sh started: nginx, mono-fastcgi-server4 and PostgreSQL ("stop.sh web": only the first two).
ROOT="$(cd "$(dirname "$0")/.." && pwd)"
RUN="$ROOT/.run"
if [ -f "$RUN/nginx.pid" ]; then
  nginx -c "$RUN/nginx.conf" -p "$RUN" -e "$RUN/nginx-error.log" -s stop 2> /dev/null
  for i in $(seq 1 20); do [ -f "$RUN/nginx.pid" ] || break; sleep 0.25; done
fi
if [ -f "$RUN/fastcgi.pid" ]; then
  pid=$(cat "$RUN/fastcgi.pid")
  kill "$pid" 2> /dev/null
  for i in $(seq 1 20); do kill -0 "$pid" 2> /dev/null || break; sleep 0.25; done
  kill -9 "$pid" 2> /dev/null
  rm -f "$RUN/fastcgi.pid"
fi
[ "$1" = web ] && exit 0
PGRUN="$(getent passwd postgres | cut -d: -f6)/obvevio/$(printf %s "$ROOT" | md5sum | cut -c1-16)"
if [ -f "$PGRUN/pgdata/postmaster.pid" ]; then
  cd / && su postgres -c "/usr/lib/postgresql/15/bin/pg_ctl -D '$PGRUN/pgdata' -m fast -w stop" > /dev/null
fi
exit 0
