#!/bin/bash
# Compila, arranca el sitio sobre una base de datos nueva, pasa las pruebas (tests/) y para lo que arranco
set -e
cd "$(dirname "$0")"
./start.sh stop
rm -rf /var/tmp/quinielon/pg-test App_Data/facebook.log
trap './start.sh stop' EXIT
DATOS=/var/tmp/quinielon/pg-test ./start.sh
dotnet test tests/tests.csproj -nologo
