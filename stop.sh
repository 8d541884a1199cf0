#!/usr/bin/env bash
# Ends the processes that ./start.sh started, by the pids it wrote to .run/pids.
cd "$(dirname "$0")"
[ -f .run/pids ] || exit 0
while read -r pid; do
  [ -n "$pid" ] && kill "$pid" 2>/dev/null
done < .run/pids
for i in $(seq 1 20); do
  alive=0
  while read -r pid; do [ -n "$pid" ] && kill -0 "$pid" 2>/dev/null && alive=1; done < .run/pids
  [ $alive = 0 ] && break
  sleep 0.5
done
while read -r pid; do
  [ -n "$pid" ] && kill -KILL "$pid" 2>/dev/null
done < .run/pids
[ -f .run/pgdata ] && rm -rf "$(cat .run/pgdata)"
rm -f .run/pids .run/pgdata
