#!/usr/bin/env bash
# WinVisorApp, with the SQL Server stand-in of stubs/ (see README.md):
#   bash run.sh test                        builds everything and runs the tests
#   bash run.sh start GRUPO_ID PASSWORD     starts the stand-in and the program, logged in as that group
set -e
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build stubs/SqlServerStandIn -c Release -v q -nologo

# Starts the stand-in on 127.0.0.1,PORT over the SQLite file DATAFILE and waits for it.
standin() {
    dotnet stubs/SqlServerStandIn/bin/Release/net10.0/SqlServerStandIn.dll "$1" "$2" src/DBVisor.sql visor visor &
    trap "kill $!" EXIT
    for i in $(seq 100); do
        (exec 3<>/dev/tcp/127.0.0.1/"$1") 2>/dev/null && return
        sleep 0.2
    done
    echo "the SQL Server stand-in did not start" >&2
    exit 1
}

case "$1" in
    test)
        dotnet build tests -v q -nologo
        db=$(mktemp -u /tmp/DBVisor-test-XXXXXX.db)
        standin 14331 "$db"
        xvfb-run -a dotnet test tests --no-build
        ;;
    start)
        dotnet build src -v q -nologo
        standin 14330 DBVisor.db
        mono src/bin/Debug/net48/WinVisorApp.exe "$2" "$3"
        ;;
    *)
        sed -n '2,4p' "$0"
        exit 2
        ;;
esac
