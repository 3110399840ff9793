#!/usr/bin/env bash
# Starts one program of the system: ./start.sh <program> [arguments...]
# Builds it if needed, starts the stand-ins it needs and runs it under Mono
# (GUI programs under xvfb-run when there is no display).
set -uo pipefail
cd "$(dirname "$0")"
. ./scripts/common.sh
programa=${1:-}; shift || true
case "$programa" in
  001|AtualizaDesinstalador) proj=001_AtualizaDesinstalador/AtualizaDesinstalador.csproj
     exe=001_AtualizaDesinstalador/bin/Debug/AtualizaDesinstalador.exe; tipo=console ;;
  *) echo "usage: ./start.sh <program> [args]   programs: 001"; exit 2 ;;
esac
instala_dependencias || exit 1
export MONO_IOMAP=all
[ -f "$exe" ] || dotnet build "$proj" -nologo -v q || exit 1
inicia_standins
trap para_standins EXIT
if [ "$tipo" = gui ] && [ -z "${DISPLAY:-}" ]; then
  xvfb-run -a mono "$exe" "$@"
else
  mono "$exe" "$@"
fi
