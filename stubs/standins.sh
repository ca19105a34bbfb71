# Builds, starts and stops the stand-in servers in stubs/ (sourced by start.sh and tests/run.sh).
# The SQL Server stand-in listens on 127.0.0.1:1433, the web-service stand-ins on 127.0.0.1:7120
# (their mail server, SMTP, on 127.0.0.1:7125), the Rappi API stand-in on 127.0.0.1:7130.

standin_projects="stubs/SqlServer/SqlServer.csproj stubs/Services/Services.csproj stubs/Rappi/Rappi.csproj"

build_standins() {
  for p in $standin_projects; do
    [ -f "$p" ] || continue
    dotnet build "$p" -c Release -nologo -v q || return 1
  done
}

# The program prints text documents through Windows Forms printing to named printers
# (appSettings nombreimpresorafacturas = POS); under Mono that needs a CUPS queue of that name.
# A printer is a device, so the stand-ins start their own CUPS scheduler (cupsd, as the user who
# runs them, listening only on a socket in FOLDER/cups) with one queue, POS, that takes each job
# and throws it away (its log, FOLDER/cups/page_log, lists the jobs). CUPS_SERVER points the
# program at it.
start_printer() {
  command -v cupsd > /dev/null || return 0
  local d
  d=$(mkdir -p "$1/cups" && cd "$1/cups" && pwd)
  mkdir -p "$d/spool/tmp" "$d/cache" "$d/state"
  cat > "$d/cupsd.conf" <<EOF
Listen $d/cups.sock
LogLevel warn
Browsing No
<Policy default>
<Limit All>
Order Deny,Allow
</Limit>
</Policy>
EOF
  cat > "$d/cups-files.conf" <<EOF
ServerRoot $d
CacheDir $d/cache
StateDir $d/state
RequestRoot $d/spool
TempDir $d/spool/tmp
ErrorLog $d/error_log
AccessLog $d/access_log
PageLog $d/page_log
ServerBin /usr/lib/cups
DataDir /usr/share/cups
EOF
  # cupsd runs its backends as lp when root starts it, and refuses to run them as root.
  [ "$(id -u)" = 0 ] || printf 'User %s\nGroup %s\nSystemGroup %s\n' "$(id -un)" "$(id -gn)" "$(id -gn)" >> "$d/cups-files.conf"
  cat > "$d/printers.conf" <<EOF
<DefaultPrinter POS>
DeviceURI file:///dev/null
State Idle
Accepting Yes
Shared No
</DefaultPrinter>
EOF
  export CUPS_SERVER="$d/cups.sock"
  cupsd -f -c "$d/cupsd.conf" -s "$d/cups-files.conf" &
  standin_pids="$standin_pids $!"
  for _ in $(seq 1 100); do
    lpstat -r > /dev/null 2>&1 && return 0
    sleep 0.2
  done
  echo "the CUPS scheduler did not start: see $d/error_log" >&2
}

# start_standins FOLDER: the stand-ins keep their data in FOLDER (a new database when it is new).
start_standins() {
  mkdir -p "$1"
  standin_pids=""
  start_printer "$1"
  if [ -f stubs/SqlServer/SqlServer.csproj ]; then
    dotnet stubs/SqlServer/bin/Release/net10.0/SqlServer.dll 1433 "$1/selrazo.db" db > "$1/sqlserver.log" 2>&1 &
    standin_pids="$standin_pids $!"
  fi
  if [ -f stubs/Services/Services.csproj ]; then
    dotnet stubs/Services/bin/Release/net10.0/Services.dll 7120 "$1/services" 7125 > "$1/services.log" 2>&1 &
    standin_pids="$standin_pids $!"
  fi
  if [ -f stubs/Rappi/Rappi.csproj ]; then
    dotnet stubs/Rappi/bin/Release/net10.0/Rappi.dll 7130 "$1/rappi" > "$1/rappi.log" 2>&1 &
    standin_pids="$standin_pids $!"
  fi
  for port in 1433 7120 7125 7130; do
    for _ in $(seq 1 100); do
      (echo > /dev/tcp/127.0.0.1/$port) 2>/dev/null && break
      sleep 0.2
    done
  done
}

stop_standins() {
  for pid in $standin_pids; do kill "$pid" 2>/dev/null; done
  wait 2>/dev/null
}
