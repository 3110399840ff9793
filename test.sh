#!/usr/bin/env bash
# Builds Enterprise.sln on a clean checkout and runs every test project under Mono.
# Installs what is missing (Debian: mono-complete, xvfb, xauth, libgdiplus), starts the stand-ins in stubs/
# that the tests use, and stops them at the end.
set -uo pipefail
cd "$(dirname "$0")"
. ./scripts/common.sh
instala_dependencias || exit 1
export MONO_IOMAP=all
dotnet build Enterprise.sln -nologo -v q || exit 1
inicia_standins
trap para_standins EXIT
# Mono's file dialog remembers its last folder here; once an earlier run's clone is gone, it stops on a "does not exist" box.
rm -f "$HOME/.mono/mwf_config"
saida=$(mktemp)
# One test project at a time: some start services on fixed ports (MitPlayerW, 010 stops every MitPlayerW).
xvfb-run -a dotnet test Enterprise.sln --no-build -nologo -m:1 2>&1 | tee "$saida"
rc=${PIPESTATUS[0]}
# Mono's System.Drawing draws text through pango, whose own threads match fonts in fontconfig beside the UI thread;
# now and then (here about once in 45 runs of the 005 forms tests) that native race aborts the test host. With no
# failed test, a project whose host aborted runs once more on its own; a failed test is not run again.
abortados=$(awk '/^Test run for /{ dll = $4 } /Test host process crashed/ && !/Unhandled Exception/ { print dll }' "$saida")
if [ -n "$abortados" ] && ! grep -q "Failed!" "$saida"; then
  rc=0
  for dll in $abortados; do
    echo "the test host of $(basename "$dll") aborted: running it once more"
    xvfb-run -a dotnet test "tests/$(basename "$dll" .dll)" --no-build -nologo 2>&1 | tee -a "$saida"
    [ "${PIPESTATUS[0]}" -eq 0 ] || rc=1
  done
fi
# One closing line for all test projects: "N passed, N failed".
awk '/(Passed|Failed)!/ { for (i = 1; i <= NF; i++) { if ($i == "Failed:") f += $(i+1); if ($i == "Passed:") p += $(i+1) } }
     END { printf "tests: %d passed, %d failed\n", p, f }' FS='[ ,]+' "$saida"
rm -f "$saida"
exit $rc
