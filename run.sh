#!/usr/bin/env bash
# Starts one program with what it needs on this machine: ./run.sh inpatient | ./run.sh sivitcare
# (./run.sh redis starts only Redis, as .ci/run does for the SivitCare tests)
# (the database from db/setup.sh, the stand-ins it calls, then the API on 127.0.0.1 with its appsettings.json).
set -euo pipefail
ROOT="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
LOGS="$ROOT/.run"
mkdir -p "$LOGS"

# start_bg NAME PROJECT_DIR PORT: builds and starts a stand-in in the background unless its port answers already.
start_bg() {
  local name="$1" dir="$2" port="$3"
  if (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; then return 0; fi
  [ -d "$dir" ] || { echo "run.sh: $name missing ($dir)" >&2; return 1; }
  (cd "$dir" && dotnet run -c Release --no-launch-profile >"$LOGS/$name.log" 2>&1 &)
  for _ in $(seq 1 120); do
    (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null && return 0
    sleep 1
  done
  echo "run.sh: $name did not open 127.0.0.1:$port (see $LOGS/$name.log)" >&2
  return 1
}

# Redis (Debian's redis-server) for the IDistributedCache that SivitCare's caches use.
start_redis() {
  if ! command -v redis-server >/dev/null; then
    DEBIAN_FRONTEND=noninteractive apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq redis-server >/dev/null
  fi
  if ! (exec 3<>/dev/tcp/127.0.0.1/6379) 2>/dev/null; then
    redis-server --bind 127.0.0.1 --port 6379 --save "" --appendonly no --daemonize yes >/dev/null
  fi
}

case "${1:-}" in
  inpatient)
    bash "$ROOT/db/setup.sh"
    start_bg c4server "$ROOT/stubs/C4Server" 5101
    start_bg authapi "$ROOT/stubs/AuthApi" 5102
    cd "$ROOT/005_LanroNixInpatientApi"
    exec dotnet run -c Release --no-launch-profile
    ;;
  sivitcare)
    bash "$ROOT/db/setup.sh"
    start_redis
    start_bg c4server "$ROOT/stubs/C4Server" 5101
    start_bg authapi "$ROOT/stubs/AuthApi" 5102
    start_bg hbysapi "$ROOT/stubs/HbysApi" 5103
    start_bg ussservice "$ROOT/stubs/UssService" 5104
    cd "$ROOT/008_LanronixSivitCareApi"
    exec dotnet run -c Release --no-launch-profile
    ;;
  redis)
    start_redis
    ;;
  *)
    echo "usage: $0 inpatient|sivitcare|redis" >&2
    exit 2
    ;;
esac
