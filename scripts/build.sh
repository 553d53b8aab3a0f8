#!/usr/bin/env bash
# Builds the data layer, the stand-ins and the site's DLLs into site/bin.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build -nologo -v q eTimeMate.Web.csproj
dotnet build -nologo -v q PullDataCollectorService/PullDataCollectorService.csproj
