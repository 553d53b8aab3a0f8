#!/usr/bin/env bash
# Builds, starts the services on a copy of the site that holds the test-only login handler and
# uses the tests' own database etimemate_test, runs the tests, and stops the services.
set -euo pipefail
cd "$(dirname "$0")/.."
bash scripts/build.sh
bash scripts/web.sh stop >/dev/null 2>&1 || true
bash scripts/db.sh start
rm -rf .run/testsite && mkdir -p .run && cp -r site .run/testsite && cp tests/site/* .run/testsite/
sed -i '4s/^etimemate$/etimemate_test/' .run/testsite/DatabaseSettings.txt && sed -i 's/Initial Catalog=etimemate;/Initial Catalog=etimemate_test;/' .run/testsite/web.config
trap 'bash scripts/web.sh stop' EXIT
SITE_DIR=.run/testsite bash scripts/web.sh start
dotnet test tests/eTimeMate.Tests.csproj --logger "console;verbosity=normal"
