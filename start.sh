#!/usr/bin/env bash
# Starts one program of the system: ./start.sh <program> [arguments...]
# Builds it if needed, starts the stand-ins it needs and runs it under Mono
# (GUI programs under xvfb-run when there is no display).
set -uo pipefail
cd "$(dirname "$0")"
. ./scripts/common.sh
programa=${1:-}; shift || true
export MANTEM_DADOS=1
standins=:
case "$programa" in
  001|AtualizaDesinstalador) proj=001_AtualizaDesinstalador/AtualizaDesinstalador.csproj
     exe=001_AtualizaDesinstalador/bin/Debug/AtualizaDesinstalador.exe; tipo=console ;;
  020|UpdateDB) proj=020_UpdateDB/UpdateDB.csproj
     exe=bin/MIT/UpdateDB.exe; tipo=gui; standins=inicia_sql ;;
  021|UpdateLmpService) proj=021_part/UpdateLmpService.csproj
     exe=bin/LMP/UpdateLmpService.exe; tipo=console; standins=inicia_cloud ;;
  002|CidadesCPTEC) proj=002_CidadesCPTEC/CidadesCPTEC.csproj
     exe=bin/MIT/CidadesCPTEC.exe; tipo=console; standins=inicia_standins ;;
  004|LMPService) proj=004_LMPService/LMPService.csproj
     exe=bin/LMP/LMPService.exe; tipo=servico; standins=inicia_standins ;;
  005|LMPStatus) proj=005_LMPStatus/LMPStatus.csproj
     exe=bin/LMP/LMPStatus.exe; tipo=gui; standins=inicia_cloud ;;
  006|LMPWizard) proj=006_LMPWizard/LMPWizard.csproj
     exe=bin/LMP/LMPWizard.exe; tipo=gui; standins=inicia_cloud ;;
  007|MITMAN|MIT_MAN) proj=007_MITMAN/MIT_MAN.csproj
     exe=bin/MIT/MIT_MAN.exe; tipo=gui; standins=inicia_standins ;;
  008|MitService7) proj=008_MITMANSRV/MitService7.csproj
     exe=bin/MIT/MitService7.exe; tipo=servico; standins=inicia_sql ;;
  009|MitServiceWCF) proj=009_MITMANSRVWCF/MitServiceWCF.csproj
     exe=bin/MIT/MitServiceWCF.exe; tipo=servico; standins=inicia_sql ;;
  010|MitServiceWebHoster) proj=010_MITMANSRVWEBHOSTER/MitServiceWebHoster.csproj
     exe=bin/MIT/MitServiceWebHoster.exe; tipo=servico ;;
  012|MitPlayerW) proj=012_MITMANWEB/MitPlayerW.csproj
     exe=bin/MIT/WEB_SITES/MitPlayerW.exe; tipo=console ;;
  013|014|player|AlnolorMITPlayer) proj=014_AlnolorMITPlayer/AlnolorMITPlayer.csproj
     exe=014_AlnolorMITPlayer/bin/Debug/AlnolorMITPlayer.exe; tipo=gui ;;
  cloud|sql) proj=; exe=; tipo=standin ;;
  *) echo "usage: ./start.sh <program> [args]   programs: 001 002 004 005 006 007 008 009 010 012 020 021 player cloud sql"; exit 2 ;;
esac
instala_dependencias || exit 1
export MONO_IOMAP=all
if [ "$tipo" = standin ]; then inicia_$programa && echo "$programa stand-in running (Ctrl+C stops it)" && wait; exit; fi
[ -f "$exe" ] || dotnet build "$proj" -nologo -v q || exit 1
trap para_standins EXIT
$standins || exit 1
exe=$(cd "$(dirname "$exe")" && pwd)/$(basename "$exe")
cd "$(dirname "$exe")"   # the programs read their files beside the exe (one folder per product line, bin/MIT, bin/LMP)
[ "$PWD" = "$RAIZ/bin/LMP" ] && export MONO_REGISTRY_PATH="$PWD/registro"   # one registry for the LMP programs
if [ "$tipo" = servico ]; then   # a Windows service, in the foreground under mono-service
  mkdir -p "$DADOS"; rm -f "$DADOS/$programa.lock"
  x=(); [ -n "${DISPLAY:-}" ] || x=(xvfb-run -a)   # CheckBanco makes a form: services need a display
  "${x[@]}" mono-service --no-daemon -l:"$DADOS/$programa.lock" -d:"$PWD" "$exe" "$@"
elif [ "$tipo" = gui ] && [ -z "${DISPLAY:-}" ]; then
  xvfb-run -a -s "-screen 0 1280x720x24" mono "$exe" "$@"
else
  mono "$exe" "$@"
fi
