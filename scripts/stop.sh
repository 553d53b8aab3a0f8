#!/usr/bin/env bash
# Stops what start.sh started.
cd "$(dirname "$0")/.."
bash scripts/web.sh stop
bash scripts/db.sh stop
