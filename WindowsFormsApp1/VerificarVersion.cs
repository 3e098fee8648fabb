/*
 * Looks in a MySQL table of released versions for one newer than the installed version, asks the
 * user to confirm, and downloads that release's executable by FTP into the current working
 * directory. ComparaVersion scans every row and keeps the highest version with its file name, then
 * passes the file name to BajarArchivo. The ref version is replaced only when that download
 * returns true. The connection string, FTP base address and credentials all come from appSettings,
 * and messages follow the Spanish or English language string passed in.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace WindowsFormsApp1
{
    class VerificarVersion
    {
        public bool ComparaVersion(ref string sVersion, string sLenguaje)
        {
            //    devuelve:
            //        el número de versión de implanter en la BD                        por referencia el num de versión                False

            bool bRespuesta = true;
            string sIncluirArchivo = "NINGUNO";
            // Starts from the installed version, so a row counts only if it is strictly newer than
            // both this value and every earlier winner.
            string strNuevaVersion = sVersion;

            MySqlConnection myConnection = new MySqlConnection(ConfigurationManager.AppSettings["ConexionMysql"]);

            try
            {
                myConnection.Open();
                MySqlCommand myCommand = new MySqlCommand("SELECT * FROM versiones", myConnection);
                MySqlDataReader myReader = myCommand.ExecuteReader();
                while (myReader.Read())
                {
                    string strVersionLeida = myReader["ver_numero"].ToString();
                    // System.Version compares component by component as numbers, not as text:
                    // starting from 1.2, rows 1.3, 1.10 and 1.1 end with 1.10 chosen. A malformed
                    // ver_numero makes the constructor throw, and the catch below handles it.
                    if (new Version(strVersionLeida) > new Version(strNuevaVersion))
                    {
                        strNuevaVersion = strVersionLeida;
                        sIncluirArchivo = myReader["ver_ejecutable"].ToString();
                    }
                }
            }
            catch
            {
                // Any failure while opening or reading, including a bad version string, is
                // reported as no Internet connection and yields false with the version left
                // unchanged.
                if (sLenguaje == "Spanish")
                {
                    MessageBox.Show("No esta conectado a Internet", "Consultando actualizaciones de Implanter");
                }
                if (sLenguaje == "English")
                {
                    MessageBox.Show("Is not connected to Internet", "Check for Implanter updating");
                }
                myConnection.Close();
                return false;
            };
            //si encontramos una versión más nueva, abrimos consulta
            if (sIncluirArchivo != "NINGUNO")
            {
                // The question is asked only for Spanish or English; with any other language
                // string no dialog appears and the download goes ahead.
                if (sLenguaje == "Spanish")
                {
                    var result = MessageBox.Show("¿Desea actualizar Implanter con la versión " + strNuevaVersion + "?", "Hay disponible una actualización de Implanter", MessageBoxButtons.YesNo);
                    if (result == DialogResult.No)
                    {
                        myConnection.Close();
                        return false;
                    }
                }
                if (sLenguaje == "English")
                {
                    var result = MessageBox.Show("Do you want to update Implanter with the version " + strNuevaVersion + "?", "A new uptade of Implanter is available", MessageBoxButtons.YesNo);
                    if (result == DialogResult.No)
                    {
                        myConnection.Close();
                        return false;
                    }
                }

                //actualizamos Implanter
                //descargamos la nueva versión asygnada
                bRespuesta = BajarArchivo(sIncluirArchivo, sLenguaje);
                if (bRespuesta)
                {
                    // Only a successful download changes the caller's version, which the caller
                    // then saves.
                    sVersion = strNuevaVersion;
                }
            }
            else
            {
                //ya tenemos la última verión o la BD no contesta
                bRespuesta = false;
            };

            myConnection.Close();

            return bRespuesta;
        }
        private bool BajarArchivo(string sArchivo, string sLenguaje)
        {
            bool bRespuesta = true;
            bool bError = false;
            try
            {
                string sCarpetaBase = Path.GetFullPath(Directory.GetCurrentDirectory());
                // The trailing separator makes the prefix check below respect folder boundaries,
                // so a base of C:\app does not also match C:\app2.
                if (!sCarpetaBase.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    sCarpetaBase += Path.DirectorySeparatorChar;
                }
                string sDestino = Path.GetFullPath(Path.Combine(sCarpetaBase, sArchivo));
                // If sArchivo is ..\x.exe with base C:\app\, the result is C:\x.exe, which fails
                // this check. The exception lands in the catch and returns false without a
                // message, because bError is still false.
                if (!sDestino.StartsWith(sCarpetaBase, StringComparison.OrdinalIgnoreCase))
                {
                    throw new InvalidOperationException();
                }
                string SourceURI = (ConfigurationManager.AppSettings["UrlProgramas"] + sArchivo);
                FtpWebRequest downloadRequest = (FtpWebRequest)WebRequest.Create(SourceURI);
                downloadRequest.Method = WebRequestMethods.Ftp.DownloadFile;
                downloadRequest.Credentials = new NetworkCredential(ConfigurationManager.AppSettings["UsuarioFtp"], ConfigurationManager.AppSettings["ClaveFtp"]);
                using (Stream contentStream = downloadRequest.GetResponse().GetResponseStream())
                using (Stream fileStream = File.Create(sDestino))
                {
                    if (contentStream != null)
                    {
                        contentStream.CopyTo(fileStream);
                    }
                    else
                    {
                        // When the stream is null, the Close call below throws. The catch then
                        // sees bError set and shows the connection message. Other failures return
                        // false silently.
                        bError = true;
                    }

                    contentStream.Close();
                }
                downloadRequest.Abort();
            }
            catch
            {
                bRespuesta = false;
                if (bError)
                {
                    if (sLenguaje == "Spanish")
                    {
                        MessageBox.Show("No esta conectado a Internet", "Actualizando Implanter ...");
                    }
                    if (sLenguaje == "English")
                    {
                        MessageBox.Show("Is not connected to Internet", "Implanter updating ...");
                    }
                }
            }
            return bRespuesta;
        }
    }
}
