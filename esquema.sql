-- Base de datos que leen y escriben los dos programas (ConexionMysql en cada App.config).
CREATE DATABASE IF NOT EXISTS licencias_db;
CREATE USER IF NOT EXISTS 'licencias_user'@'%' IDENTIFIED BY 'licencias_clave';
GRANT ALL PRIVILEGES ON licencias_db.* TO 'licencias_user'@'%';
USE licencias_db;

-- Una fila por equipo: la alta la hace Form1 de AppAltaLicencias al abrir, los datos del usuario UpdateTablaLicencia.
-- lic_mail_confirmado pasa a 'SI' solo desde el servidor del fabricante, al confirmar el mail.
CREATE TABLE IF NOT EXISTS licencias (
    lic_num_mac VARCHAR(50) NOT NULL PRIMARY KEY,
    lic_numero VARCHAR(50) NOT NULL,
    lic_f_instal DATE,
    lic_mail_confirmado VARCHAR(2) NOT NULL DEFAULT 'NO',
    lic_nombres VARCHAR(50),
    lic_apellido VARCHAR(50),
    lic_mail VARCHAR(100),
    lic_telefono VARCHAR(100),
    lic_pais VARCHAR(100),
    lic_direccion VARCHAR(100),
    lic_provincia VARCHAR(100),
    lic_cd_postal VARCHAR(100),
    lic_ciudad VARCHAR(100),
    lic_horas_oficina VARCHAR(100),
    lic_compania VARCHAR(100),
    lic_cd_leng VARCHAR(20)
);

-- Versiones publicadas: VerificarVersion de WindowsFormsApp1 baja por FTP el ver_ejecutable de la más nueva.
CREATE TABLE IF NOT EXISTS versiones (
    ver_numero VARCHAR(20) NOT NULL PRIMARY KEY,
    ver_ejecutable VARCHAR(100) NOT NULL
);
