# Shared by test.sh and start.sh: installing what the programs need and starting the stand-ins in stubs/.
RAIZ=$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)

instala_dependencias() {
  local faltam=()
  command -v mono >/dev/null || faltam+=(mono-complete)
  command -v xvfb-run >/dev/null || faltam+=(xvfb)
  command -v xauth >/dev/null || faltam+=(xauth)
  [ -e /usr/lib/libgdiplus.so.0 ] || faltam+=(libgdiplus)
  if [ ${#faltam[@]} -gt 0 ]; then
    apt-get update -q && DEBIAN_FRONTEND=noninteractive apt-get install -y -q "${faltam[@]}" || return 1
  fi
}

# Stand-ins: none yet.
inicia_standins() { :; }
para_standins() { :; }
