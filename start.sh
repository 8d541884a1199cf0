#!/usr/bin/env bash
# Builds if needed and starts the whole site: a private PostgreSQL on 127.0.0.1:5433 with
# db/schema.sql in database person, the SQL Server stand-in on 127.0.0.1:1433,
# fastcgi-mono-server4 on 127.0.0.1:9000 and nginx serving site/ on http://127.0.0.1:8080/.
# The pids go to .run/pids; ./stop.sh ends those processes.
set -euo pipefail
cd "$(dirname "$0")"
top=$PWD
run=$top/.run
if [ -s "$run/pids" ]; then ./stop.sh; fi
mkdir -p "$run"
: > "$run/pids"

if [ ! -f site/bin/person.dll ] || [ -n "$(find src stubs/DevCenter StringResource.txt person.csproj -newer site/bin/person.dll -type f | head -1)" ]; then
  dotnet build -nologo -v q person.csproj
fi
stand_in=stubs/SqlServer/bin/Release/net10.0/SqlServer.dll
if [ ! -f "$stand_in" ] || [ -n "$(find stubs/SqlServer -name '*.cs*' -newer "$stand_in" -not -path '*/obj/*' | head -1)" ]; then
  dotnet build -nologo -v q -c Release stubs/SqlServer/SqlServer.csproj
fi

# PostgreSQL: a fresh cluster in a temporary folder owned by postgres.
pgbin=$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -1)
pgdata=$(mktemp -d /tmp/person-pg.XXXXXX)
echo "$pgdata" > "$run/pgdata"
chown postgres "$pgdata"
su postgres -c "$pgbin/initdb -D $pgdata -U postgres -A trust -E UTF8 --locale=C.UTF-8" > "$run/initdb.log"
su postgres -c "$pgbin/pg_ctl -D $pgdata -l $pgdata/log -w -o '-h 127.0.0.1 -p 5433 -k $pgdata' start" > /dev/null
head -1 "$pgdata/postmaster.pid" >> "$run/pids"
psql -h 127.0.0.1 -p 5433 -U postgres -q -c "create database person"
psql -h 127.0.0.1 -p 5433 -U postgres -q -v ON_ERROR_STOP=1 -d person -f db/schema.sql

# The SQL Server stand-in.
TDS_LISTEN=127.0.0.1:1433 PG_CONN="Host=127.0.0.1;Port=5433;Username=postgres;Database=person" \
  nohup dotnet "$stand_in" > "$run/sqlserver.log" 2>&1 &
echo $! >> "$run/pids"

# The site under fastcgi-mono-server4, behind nginx.
MONO_IOMAP=all nohup fastcgi-mono-server4 /applications=/:"$top/site" /socket=tcp:127.0.0.1:9000 \
  /loglevels=Standard /printlog=true > "$run/fastcgi.log" 2>&1 &
echo $! >> "$run/pids"
cat > "$run/nginx.conf" <<CONF
daemon off;
pid $run/nginx.pid;
error_log $run/nginx-error.log;
events { worker_connections 64; }
http {
  access_log $run/nginx-access.log;
  client_body_temp_path $run; fastcgi_temp_path $run; proxy_temp_path $run;
  # Mono names no charset: the pages are UTF-8, but the search page sets gb2312.
  map \$uri \$page_charset { ~*^/admin/findmybbs\.aspx\$ gb2312; default utf-8; }
  server {
    listen 127.0.0.1:8080;
    root $top/site;
    charset \$page_charset;
    location / {
      rewrite ^/admin/(.*)\$ /Admin/\$1 break;
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$uri;
      fastcgi_param PATH_INFO "";
      fastcgi_pass 127.0.0.1:9000;
    }
  }
}
CONF
nohup nginx -c "$run/nginx.conf" > "$run/nginx.log" 2>&1 &
echo $! >> "$run/pids"

for i in $(seq 1 120); do
  if curl -fs -o /dev/null http://127.0.0.1:8080/uLogin.aspx; then
    echo "person is running on http://127.0.0.1:8080/"
    exit 0
  fi
  sleep 1
done
echo "the site did not answer on http://127.0.0.1:8080/; see $run/*.log" >&2
exit 1
