#!/usr/bin/env bash
# Starts one program of the system: ./start.sh <program> [arguments...]
# Builds it if needed, starts the stand-ins it needs and runs it under Mono
# (GUI programs under xvfb-run when there is no display).
set -uo pipefail
cd "$(dirname "$0")"
. ./scripts/common.sh
programa=${1:-}; shift || true
standins=:
case "$programa" in
  001|AtualizaDesinstalador) proj=001_AtualizaDesinstalador/AtualizaDesinstalador.csproj
     exe=001_AtualizaDesinstalador/bin/Debug/AtualizaDesinstalador.exe; tipo=console ;;
  021|UpdateLmpService) proj=021_part/UpdateLmpService.csproj
     exe=021_part/bin/Debug/UpdateLmpService.exe; tipo=console; standins=inicia_cloud ;;
  013|014|player|AlnolorMITPlayer) proj=014_AlnolorMITPlayer/AlnolorMITPlayer.csproj
     exe=014_AlnolorMITPlayer/bin/Debug/AlnolorMITPlayer.exe; tipo=gui ;;
  cloud|sql) proj=; exe=; tipo=standin ;;
  *) echo "usage: ./start.sh <program> [args]   programs: 001 021 player cloud sql"; exit 2 ;;
esac
instala_dependencias || exit 1
export MONO_IOMAP=all
if [ "$tipo" = standin ]; then inicia_$programa && echo "$programa stand-in running (Ctrl+C stops it)" && wait; exit; fi
[ -f "$exe" ] || dotnet build "$proj" -nologo -v q || exit 1
trap para_standins EXIT
$standins || exit 1
exe=$(cd "$(dirname "$exe")" && pwd)/$(basename "$exe")
cd "$(dirname "$exe")"   # the programs read their files beside the exe
if [ "$tipo" = gui ] && [ -z "${DISPLAY:-}" ]; then
  xvfb-run -a -s "-screen 0 1280x720x24" mono "$exe" "$@"
else
  mono "$exe" "$@"
fi
