#!/usr/bin/env bash
# Builds when needed, starts MariaDB, fastcgi-mono-server4 and nginx, prints the login page's address.
set -euo pipefail
cd "$(dirname "$0")/.."
[ -f site/bin/eTimeMate.Web.dll ] || bash scripts/build.sh
bash scripts/db.sh start
bash scripts/web.sh start
