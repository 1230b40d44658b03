#!/bin/bash
# Builds everything and runs every test assembly under Mono; ends with "N passed, N failed".
set -e
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
dotnet build Solution.sln -c Release -nologo -v q
RUNNER=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe)
mkdir -p tests/results
passed=0; failed=0
for dll in tests/*/bin/Release/net48/*.Tests.dll; do
  name=$(basename "$dll" .dll)
  set +e
  if [ "$name" = obvevio.Tests ]; then bash scripts/start.sh > tests/results/start.log 2>&1; fi
  xvfb-run -a mono "$RUNNER" "$dll" -noshadow -xml "tests/results/$name.xml"
  if [ "$name" = obvevio.Tests ]; then bash scripts/stop.sh > /dev/null 2>&1; fi
  set -e
  p=$(grep -o 'passed="[0-9]*"' "tests/results/$name.xml" | head -1 | tr -dc 0-9)
  f=$(grep -o 'failed="[0-9]*"' "tests/results/$name.xml" | head -1 | tr -dc 0-9)
  e=$(grep -o 'errors="[0-9]*"' "tests/results/$name.xml" | head -1 | tr -dc 0-9)
  passed=$((passed + ${p:-0})); failed=$((failed + ${f:-1} + ${e:-0}))
done
echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ] && [ "$passed" -gt 0 ]
