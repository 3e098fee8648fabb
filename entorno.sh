#!/usr/bin/env bash
# Deja esta máquina lista para los dos programas: instala lo que falta, arranca MariaDB con esquema.sql,
# los sustitutos de stubs/ y Xvfb en :99, y compila la solución. Con "pruebas", además corre las pruebas.
set -euo pipefail
cd "$(dirname "$0")"
faltan=""
for paquete in mono-complete xvfb mariadb-server python3-pyftpdlib python3-aiosmtpd; do
    dpkg -s "$paquete" >/dev/null 2>&1 || faltan="$faltan $paquete"
done
if [ -n "$faltan" ]; then
    apt-get update -q
    DEBIAN_FRONTEND=noninteractive apt-get install -y -q $faltan
fi
mysqladmin ping >/dev/null 2>&1 || service mariadb start
mysql < esquema.sql
bash stubs/servidores.sh
pgrep -x Xvfb >/dev/null || (setsid Xvfb :99 -screen 0 1024x768x24 >/dev/null 2>&1 &)
export DISPLAY=:99
dotnet build Aplicaciones.sln
if [ "${1:-}" = pruebas ]; then
    dotnet test Aplicaciones.sln --no-build
fi
