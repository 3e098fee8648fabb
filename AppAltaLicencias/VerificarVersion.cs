/*
 * Checks a MySQL versiones table for a newer program version and, once the user agrees, downloads
 * the named archive over FTP and extracts it with rar.exe. ComparaVersion reads the connection
 * string, shows the prompts and calls BajarArchivo for the download. It writes the new number back
 * through the ref parameter only after a successful download. Messages appear only when sLenguaje
 * is exactly "Spanish", "English" or "Portugues".
 */
using MySqlX.XDevAPI.Relational;
using System;
using System.Configuration;
using System.IO.Compression;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Net;

namespace AppAltaLicencias
{
    class VerificarVersion
    {
        public Boolean ComparaVersion(ref String sVersion, String sLenguaje)
        { 
            Boolean bTodoBien = true;
            String sBajarEjecutable = "NINGUNO"; 
            String sVerNueva = "";
            MySqlConnection cCon = new MySqlConnection(ConfigurationManager.AppSettings["ConexionMysql"]);
            try
            {
                cCon.Open();
                MySqlDataReader dr = new MySqlCommand("SELECT * FROM versiones", cCon).ExecuteReader();
                // Only the first row returned is used. With no row, sBajarEjecutable stays
                // "NINGUNO" and the method returns false.
                if (dr.Read())
                {
                    sVerNueva = dr["ver_numero"].ToString();
                    // System.Version compares each component as a number, so "1.10.0" is newer
                    // than "1.9.0". A number that cannot be parsed throws here and lands in the
                    // catch below, which reports it as no Internet connection.
                    if (new Version(sVerNueva) > new Version(sVersion)) sBajarEjecutable = dr["ver_ejecutable"].ToString();
                }
            }
            catch
            {
                if (sLenguaje == "Spanish") MessageBox.Show("No esta conectado a Internet");
                if (sLenguaje == "English") MessageBox.Show("Is not connected to Internet"); 
                if (sLenguaje == "Portugues") MessageBox.Show("No esta conectado a Internet");
                cCon.Close();
                return false;
            }
            if (sBajarEjecutable != "NINGUNO")
            {
                // Each prompt runs only for its own language, and answering No closes the
                // connection and returns false. Any other sLenguaje skips all prompts and goes
                // straight to the download.
                if (sLenguaje == "Spanish" && MessageBox.Show("¿Actualiza a versión:" + sVerNueva + "?", "Consulta Actualización", MessageBoxButtons.YesNo) == DialogResult.No) { cCon.Close(); return false; }
                if (sLenguaje == "English" && MessageBox.Show("¿Actualiza a versión:" + sVerNueva + "?", "Consulta instalación versión", MessageBoxButtons.YesNo) == DialogResult.No) { cCon.Close(); return false; }
                if (sLenguaje == "Portugues" && MessageBox.Show("¿Actualiza a versión:" + sVerNueva + "?", "Consulta instalación versión", MessageBoxButtons.YesNo) == DialogResult.No) { cCon.Close(); return false; }
 
                bTodoBien = BajarArchivo(sBajarEjecutable, sLenguaje);
                if (bTodoBien)
                {
                    if (sLenguaje == "Spanish") MessageBox.Show("Actualización a versión:" + sVerNueva);
                    if (sLenguaje == "English") MessageBox.Show("Actualización a versión:" + sVerNueva);
                    if (sLenguaje == "Portugues") MessageBox.Show("Actualización a versión:" + sVerNueva);
                    // The rar x command extracts the archive, and -y answers yes to overwrite
                    // prompts. Quotes are stripped so the name stays a single quoted argument.
                    // Process.Start returns without waiting for the extraction to finish.
                    Process.Start("rar.exe", "x -y \"" + sBajarEjecutable.Replace("\"", "") + "\"");
                    sVersion = sVerNueva;
                }
            }
            else 
            { 
                bTodoBien = false;
            }
            cCon.Close();
            return bTodoBien;
        }

        /// <summary>
        /// Downloads sArchivo from the fixed FTP folder into a file of the same name relative to
        /// the working directory, using FTP credentials from the app settings. Any failure shows
        /// the no-Internet message and returns false.
        /// </summary>
        private Boolean BajarArchivo(String sArchivo, String sLenguaje)
        {
            Boolean b = true;
            try
            {
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create("ftp://files.example/public_html/implanter/administracion/programas/" + sArchivo);
                request.Method = WebRequestMethods.Ftp.DownloadFile;

                request.Credentials = new NetworkCredential(ConfigurationManager.AppSettings["UsuarioFtp"], ConfigurationManager.AppSettings["ClaveFtp"]);

                using (Stream responseStream = request.GetResponse().GetResponseStream())
                using (Stream fileStream = File.Create(sArchivo))
                {
                    responseStream.CopyTo(fileStream);
                    responseStream.Close();
                }
            }
            catch (Exception ex)
            {
                b = false;
                if (sLenguaje == "Spanish") MessageBox.Show("No esta conectado a Internet");
                if (sLenguaje == "English") MessageBox.Show("Is not connected to Internet");
                if (sLenguaje == "Portugues") MessageBox.Show("No esta conectado a Internet");
            }
            return b;
        }
    }

}
