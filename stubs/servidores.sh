#!/usr/bin/env bash
# Sustitutos de los servidores web, FTP y de correo del fabricante, en 127.0.0.1, con paquetes de Debian.
# Ninguno confirma una licencia: lic_mail_confirmado no se toca desde aquí.
# - web (python3 -m http.server, puerto 8080): sirve stubs/web; administracion/CONTROL.TXT es el archivo
#   que los programas piden para saber si hay conexión (UrlControl).
# - FTP (python3-pyftpdlib, puerto 2121): acepta el usuario y la clave de UsuarioFtp y ClaveFtp (App.config de WindowsFormsApp1) y
#   sirve /tmp/stubs/ftp; en su carpeta programas/ van los archivos de actualización (UrlProgramas).
# - SMTP (python3-aiosmtpd, puerto 26): guarda cada mensaje que recibe en el Maildir /tmp/stubs/correo (ServidorSmtp).
set -euo pipefail
cd "$(dirname "$0")"
escucha() { (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; }
mkdir -p /tmp/stubs/ftp/programas /tmp/stubs/correo/cur /tmp/stubs/correo/new /tmp/stubs/correo/tmp
escucha 8080 || (setsid /usr/bin/python3 -m http.server 8080 --bind 127.0.0.1 --directory web >/tmp/stubs/web.log 2>&1 &)
escucha 2121 || (setsid /usr/bin/python3 -m pyftpdlib -i 127.0.0.1 -p 2121 -d /tmp/stubs/ftp \
    -u FTP_USER_PLACEHOLDER -P FTP_PASSWORD_PLACEHOLDER >/tmp/stubs/ftp.log 2>&1 &)
escucha 26 || (setsid /usr/bin/python3 -m aiosmtpd -n -l 127.0.0.1:26 -c aiosmtpd.handlers.Mailbox /tmp/stubs/correo \
    >/tmp/stubs/smtp.log 2>&1 &)
for puerto in 8080 2121 26; do
    for i in $(seq 50); do escucha "$puerto" && break; sleep 0.2; done
    escucha "$puerto" || { echo "no escucha el puerto $puerto" >&2; exit 1; }
done
