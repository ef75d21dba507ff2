#!/usr/bin/env bash
# Builds everything and runs all tests under Mono with a virtual display, after starting the
# local PostgreSQL server that the SQL Server stand-in (stubs/Smo) reads.
set -euo pipefail
cd "$(dirname "$0")"
bash stubs/postgres-start.sh
dotnet build tests/Tests.csproj -nologo -v q
dotnet build 002_part/Updater.csproj -nologo -v q
out=tests/bin/Debug/net48
cp 001_part/bin/Debug/net48/Updater.exe "$out/"
runner=$(ls -d ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48)/xunit.console.exe
status=0
rm -f "$out/results.xml"
# A window manager (openbox) runs on the virtual display, as on a desktop: without one no window is ever activated.
(cd "$out" && MONO_IOMAP=all xvfb-run -a sh -c "openbox >/dev/null 2>&1 & sleep 1; mono '$runner' Tests.dll -noshadow -xml results.xml") || status=$?
python3 - "$out/results.xml" <<'PY' || status=1
import sys, xml.etree.ElementTree as ET
a = ET.parse(sys.argv[1]).getroot().find("assembly")
print(f"{a.get('passed')} passed, {int(a.get('failed')) + int(a.get('errors', 0))} failed, {a.get('skipped')} skipped")
PY
exit $status
