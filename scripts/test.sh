#!/usr/bin/env bash
# Builds the solution and runs the xunit tests under Mono (and Xvfb, for the Windows Forms test).
# The last line is "N passed, N failed"; the exit code is non-zero on a build error or a failed test.
set -uo pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
if ! dotnet build Obnevio.Forms.sln -nologo -v:q -clp:ErrorsOnly; then
  echo "build failed"; echo "0 passed, 1 failed"; exit 1
fi
RUNNER="$(ls -d "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)"
OUT="$(mktemp)"
xvfb-run -a mono "$RUNNER" tests/Obnevio.Forms.Tests/bin/Debug/Obnevio.Forms.Tests.dll -noshadow -parallel none "$@" 2>&1 | tee "$OUT"
rc=${PIPESTATUS[0]}
summary="$(grep -E 'Total: [0-9]+' "$OUT" | tail -1)"
rm -f "$OUT"
if [ -z "$summary" ]; then echo "0 passed, 1 failed"; exit 1; fi
total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$summary"); failed=$(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$summary")
errors=$(sed -E 's/.*Errors: ([0-9]+).*/\1/' <<<"$summary"); skipped=$(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$summary")
failed=$((failed + errors))
echo "$((total - failed - skipped)) passed, $failed failed"
[ "$rc" -eq 0 ] && [ "$failed" -eq 0 ]
