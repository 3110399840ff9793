# Shared by test.sh and start.sh: installing what the programs need and starting the stand-ins in stubs/.
RAIZ=$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)
DADOS="$RAIZ/.data"
PIDS_STANDINS=()

instala_dependencias() {
  local faltam=()
  command -v mono >/dev/null || faltam+=(mono-complete)
  command -v xvfb-run >/dev/null || faltam+=(xvfb)
  command -v xauth >/dev/null || faltam+=(xauth)
  [ -e /usr/lib/libgdiplus.so.0 ] || faltam+=(libgdiplus)
  [ -d /usr/share/fonts/truetype/dejavu ] || faltam+=(fonts-dejavu-core)
  # libvlc-dev gives libvlc.so, the name LibVLCSharp's DllImport("libvlc") resolves to under Mono
  dpkg -s libvlc5 libvlc-dev vlc-plugin-base vlc-plugin-video-output >/dev/null 2>&1 ||
    faltam+=(libvlc5 libvlc-dev vlc-plugin-base vlc-plugin-video-output)
  # libasound2: Mono's SoundPlayer plays through ALSA
  ldconfig -p 2>/dev/null | grep -q 'libasound\.so\.2 ' || faltam+=(libasound2)
  if [ ${#faltam[@]} -gt 0 ]; then
    apt-get update -q && DEBIAN_FRONTEND=noninteractive apt-get install -y -q "${faltam[@]}" || return 1
  fi
  saida_de_som_nula
}

# On a machine without a sound card ALSA's default output is a null device (scripts/alsa-sem-placa.conf), unless
# ALSA is already configured there (ALSA_CONFIG_PATH, /etc/asound.conf, ~/.asoundrc): the programs' sounds then
# end at once instead of keeping a thread busy each.
saida_de_som_nula() {
  grep -qs '^ *[0-9]' /proc/asound/cards && return 0
  if [ -z "${ALSA_CONFIG_PATH:-}" ] && [ ! -e /etc/asound.conf ] && [ ! -e "$HOME/.asoundrc" ]; then
    export ALSA_CONFIG_PATH="$RAIZ/scripts/alsa-sem-placa.conf"
  fi
  return 0
}

# Whether something listens on 127.0.0.1:$1.
responde() { (exec 3<>/dev/tcp/127.0.0.1/"$1") 2>/dev/null; }

# Waits until something listens on 127.0.0.1:$1 (at most 30 s).
espera_porta() {
  for _ in $(seq 1 60); do
    responde "$1" && return 0
    sleep 0.5
  done
  echo "stand-in on port $1 did not start" >&2; return 1
}

# The cloud stand-in (stubs/Cloud) on 127.0.0.1:8091, on a fresh copy of its data folder in .data/cloud;
# one already answering there (started for another program) is used as it is, data and all.
inicia_cloud() {
  responde 8091 && return 0
  local dll="$RAIZ/stubs/Cloud/bin/Debug/CloudStandIn.dll"
  [ -f "$dll" ] || dotnet build "$RAIZ/stubs/Cloud/Cloud.csproj" -nologo -v q || return 1
  rm -rf "$DADOS/cloud"; mkdir -p "$DADOS"; cp -r "$RAIZ/stubs/Cloud/dados" "$DADOS/cloud"
  dotnet "$dll" 8091 "$DADOS/cloud" > "$DADOS/cloud.log" 2>&1 &
  PIDS_STANDINS+=($!)
  espera_porta 8091
}

# The SQL Server stand-in (stubs/SqlServer) on 127.0.0.1:1433, data in .data/sql: fresh for the tests,
# kept between program starts (MANTEM_DADOS=1, set by start.sh); one already answering is used as it is.
inicia_sql() {
  responde 1433 && return 0
  local dll="$RAIZ/stubs/SqlServer/bin/Debug/SqlServerStandIn.dll"
  [ -f "$dll" ] || dotnet build "$RAIZ/stubs/SqlServer/SqlServer.csproj" -nologo -v q || return 1
  [ "${MANTEM_DADOS:-0}" = 1 ] || rm -rf "$DADOS/sql"; mkdir -p "$DADOS/sql"
  dotnet "$dll" --data "$DADOS/sql" --port 1433 > "$DADOS/sql.log" 2>&1 &
  PIDS_STANDINS+=($!)
  espera_porta 1433
}

inicia_standins() { inicia_sql && inicia_cloud; }
para_standins() { [ ${#PIDS_STANDINS[@]} -eq 0 ] || kill "${PIDS_STANDINS[@]}" 2>/dev/null; wait 2>/dev/null; true; }
