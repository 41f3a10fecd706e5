#!/usr/bin/env bash
# Builds the program and its tests, then runs the tests under Mono inside Xvfb.
# Prints a closing line "N passed, N failed"; exits non-zero on a build error or a failed test.
set -eu
cd "$(dirname "$0")"
dotnet build tests/LuckyDraw.Tests/LuckyDraw.Tests.csproj -nologo -v q
out=tests/LuckyDraw.Tests/bin/Debug
# The program finds its database, schemes and settings beside the entry program
# (Application.StartupPath), so the runner runs from the test output folder.
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
cp -r "$packages/xunit.runner.console/2.9.3/tools/net48/." "$out/"
cd "$out"
rm -rf database log config.ini result.cache 中奖结果 test.tmp
set +e
MONO_IOMAP=all xvfb-run -a -s "-screen 0 1280x800x24" mono xunit.console.exe LuckyDraw.Tests.dll -noshadow -parallel none -xml results.xml > run.log 2>&1
code=$?
set -e
cat run.log
total=$(grep -o 'total="[0-9]*"' results.xml | head -1 | grep -o '[0-9]*' || echo 0)
failed=$(grep -o 'failed="[0-9]*"' results.xml | head -1 | grep -o '[0-9]*' || echo 0)
errors=$(grep -o 'errors="[0-9]*"' results.xml | head -1 | grep -o '[0-9]*' || echo 0)
skipped=$(grep -o 'skipped="[0-9]*"' results.xml | head -1 | grep -o '[0-9]*' || echo 0)
failed=$((failed + errors))
echo "$((total - failed - skipped)) passed, $failed failed"
[ "$code" -eq 0 ] && [ "$failed" -eq 0 ] && [ "$total" -gt 0 ]
