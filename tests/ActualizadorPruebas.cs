using System.IO;
using System.Windows.Forms;
using WindowsFormsApp1;
using Xunit;

namespace Pruebas
{
    public class ActualizadorPruebas
    {
        /// <summary>
        /// The FTP stub serves files from this directory, so a file written here can be downloaded
        /// by the code under test.
        /// </summary>
        private const string Programas = "/tmp/stubs/ftp/programas";

        // Una versión más nueva en versiones y su archivo en el FTP, mientras dura la prueba.
        private static void ConVersionNueva(System.Action prueba)
        {
            File.WriteAllText(Path.Combine(Programas, "version_9.9.9.zip"), "contenido de la 9.9.9");
            Base.Consulta("INSERT INTO versiones (ver_numero, ver_ejecutable) VALUES (@p0, @p1)", "9.9.9", "version_9.9.9.zip");
            // The finally block removes the row and the file even when an assertion fails, so a
            // leftover 9.9.9 cannot reach later tests.
            try { prueba(); }
            finally
            {
                Base.Consulta("DELETE FROM versiones WHERE ver_numero = @p0", "9.9.9");
                File.Delete(Path.Combine(Programas, "version_9.9.9.zip"));
            }
        }

        [Fact]
        public void SinInstalacionOSinLicenciaCierraSinMensajesNiActualizar()
        {
            ConVersionNueva(() =>
            {
                // The first form opens with no instalacion.txt, and the second opens with the
                // default one copied in, which has no licence. Dialogos is set to accept any
                // update offer, so a missing zip shows that no offer was made.
                using (var carpeta = new Carpeta(false))
                using (var dialogos = new Dialogos(DialogResult.Yes))
                {
                    new Form1().ShowDialog();
                    File.Copy(Carpeta.Instalacion, "instalacion.txt");
                    new Form1().ShowDialog();

                    Assert.Empty(dialogos.Textos);
                    // The installation file must come out unchanged, line by line.
                    Assert.Equal(File.ReadAllLines(Carpeta.Instalacion), File.ReadAllLines("instalacion.txt"));
                    Assert.False(File.Exists("version_9.9.9.zip"));
                }
            });
        }

        [Fact]
        public void SinConexionAvisaEnElIdiomaDeLaInstalacion()
        {
            // The first form reads the default installation and warns in Spanish. After the second
            // line of instalacion.txt is rewritten to English, the same warning comes in English.
            using (new Ajuste("UrlControl", "http://127.0.0.1:9/administracion/CONTROL.TXT"))
            using (var carpeta = new Carpeta())
            using (var dialogos = new Dialogos())
            {
                new Form1().ShowDialog();
                File.WriteAllLines("instalacion.txt", new[] { "C:\\Aplicacion", "English", "XX-XX-XX-XX-XX-XX", "1.0.0", "FINAL" });
                new Form1().ShowDialog();

                Assert.Equal(new[] { "No esta conectado a Internet", "It is not connected to Internet" }, dialogos.Textos);
            }
        }

        [Fact]
        public void ComparaVersionBajaPorFtpLaVersionNuevaSiSeAcepta()
        {
            ConVersionNueva(() =>
            {
                using (var carpeta = new Carpeta())
                using (var dialogos = new Dialogos(DialogResult.Yes))
                {
                    // The version is passed by ref, and accepting the offer replaces it with the
                    // new number.
                    string version = "1.0.0";
                    Assert.True(new VerificarVersion().ComparaVersion(ref version, "Spanish"));

                    Assert.Equal("9.9.9", version);
                    // The download is checked against the content written into the FTP stub.
                    Assert.Equal("contenido de la 9.9.9", File.ReadAllText("version_9.9.9.zip"));
                    Assert.Equal(new[] { "¿Desea actualizar Implanter con la versión 9.9.9?" }, dialogos.Textos);
                }
            });
        }

        [Fact]
        public void ComparaVersionNoBajaNadaSiSeRechazaOYaEstaAlDia()
        {
            ConVersionNueva(() =>
            {
                using (var carpeta = new Carpeta())
                using (var dialogos = new Dialogos(DialogResult.No))
                {
                    // Rejecting the offer returns false and leaves the version as it was.
                    string version = "1.0.0";
                    Assert.False(new VerificarVersion().ComparaVersion(ref version, "English"));
                    Assert.Equal("1.0.0", version);

                    // An equal version (9.9.9) and a higher one (10.0.0) each return false without
                    // asking, so only the first call adds a text.
                    version = "9.9.9";
                    Assert.False(new VerificarVersion().ComparaVersion(ref version, "English"));
                    version = "10.0.0";
                    Assert.False(new VerificarVersion().ComparaVersion(ref version, "English"));

                    Assert.Equal(new[] { "Do you want to update Implanter with the version 9.9.9?" }, dialogos.Textos);
                    Assert.False(File.Exists("version_9.9.9.zip"));
                }
            });
        }

        [Fact]
        public void ComparaVersionDeAltaLicenciasOfreceSoloUnNumeroMayor()
        {
            ConVersionNueva(() =>
            {
                // Two No answers are queued, but only 1.0.0 leads to a question. The text differs
                // from the one in WindowsFormsApp1.
                using (var dialogos = new Dialogos(DialogResult.No, DialogResult.No))
                {
                    string version = "10.0.0";
                    Assert.False(new AppAltaLicencias.VerificarVersion().ComparaVersion(ref version, "Spanish"));
                    version = "1.0.0";
                    Assert.False(new AppAltaLicencias.VerificarVersion().ComparaVersion(ref version, "Spanish"));

                    Assert.Equal(new[] { "¿Actualiza a versión:9.9.9?" }, dialogos.Textos);
                }
            });
        }

        [Fact]
        public void ComparaVersionSinBaseDeDatosAvisaYDevuelveFalso()
        {
            // A database that cannot be reached gives the same "no Internet" warning as a failed
            // connection.
            using (new Ajuste("ConexionMysql", "server=127.0.0.1;port=9;database=licencias_db;uid=licencias_user;pwd=licencias_clave;"))
            using (var dialogos = new Dialogos())
            {
                string version = "1.0.0";
                Assert.False(new VerificarVersion().ComparaVersion(ref version, "Spanish"));
                Assert.Equal(new[] { "No esta conectado a Internet" }, dialogos.Textos);
            }
        }
    }
}
