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
saida=$(mktemp)
# One test project at a time: some start services on fixed ports (MitPlayerW, 010 stops every MitPlayerW).
xvfb-run -a dotnet test Enterprise.sln --no-build -nologo -m:1 2>&1 | tee "$saida"
rc=${PIPESTATUS[0]}
# One closing line for all test projects: "N passed, N failed".
awk '/(Passed|Failed)!/ { for (i = 1; i <= NF; i++) { if ($i == "Failed:") f += $(i+1); if ($i == "Passed:") p += $(i+1) } }
     END { printf "tests: %d passed, %d failed\n", p, f }' FS='[ ,]+' "$saida"
rm -f "$saida"
exit $rc
