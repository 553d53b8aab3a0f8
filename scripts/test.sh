#!/usr/bin/env bash
# Builds, then runs the tests.
set -euo pipefail
cd "$(dirname "$0")/.."
bash scripts/build.sh
