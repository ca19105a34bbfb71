# Builds, starts and stops the stand-in servers in stubs/ (sourced by start.sh and tests/run.sh).
# The SQL Server stand-in listens on 127.0.0.1:1433, the web-service stand-ins on 127.0.0.1:7120.

standin_projects="stubs/SqlServer/SqlServer.csproj stubs/Services/Services.csproj"

build_standins() {
  for p in $standin_projects; do
    [ -f "$p" ] || continue
    dotnet build "$p" -c Release -nologo -v q || return 1
  done
}

# The program prints text documents through Windows Forms printing to named printers
# (appSettings nombreimpresorafacturas = POS); under Mono that needs a CUPS queue of that name.
# A printer is a device, so the queue is a PDF printer (cups-pdf): it writes each job as a PDF.
start_printer() {
  command -v cupsd > /dev/null || return 0
  lpstat -r > /dev/null 2>&1 || { cupsd; sleep 1; }
  lpstat -p POS > /dev/null 2>&1 || lpadmin -p POS -E -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd
  lpstat -d 2>/dev/null | grep -q POS || lpadmin -d POS
}

# start_standins FOLDER: the stand-ins keep their data in FOLDER (a new database when it is new).
start_standins() {
  mkdir -p "$1"
  start_printer
  standin_pids=""
  if [ -f stubs/SqlServer/SqlServer.csproj ]; then
    dotnet stubs/SqlServer/bin/Release/net10.0/SqlServer.dll 1433 "$1/selrazo.db" db > "$1/sqlserver.log" 2>&1 &
    standin_pids="$standin_pids $!"
  fi
  if [ -f stubs/Services/Services.csproj ]; then
    dotnet stubs/Services/bin/Release/net10.0/Services.dll 7120 "$1/services" > "$1/services.log" 2>&1 &
    standin_pids="$standin_pids $!"
  fi
  for port in 1433 7120; do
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
