/*
 * Tests the AppAltaLicencias form. Opening it records this machine's MAC and licence in the
 * licencias table and fills the fields from instalacion.txt. It checks each field as it is typed.
 * Requesting a licence saves the data and sends two mails, and registering writes the installation
 * file. xunit builds a new instance for each test, so every test gets its own working folder, its
 * own dialog recorder and no row for this MAC at the start.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AppAltaLicencias;
using Xunit;

namespace Pruebas
{
    public class LicenciasPruebas : IDisposable
    {
        /// <summary>
        /// The tests key every query on the MAC read here, so Fila can match the row the form
        /// creates with it.
        /// </summary>
        private readonly string mac = LeerMacAddress.LeerMac();
        private readonly string licencia;
        /// <summary>
        /// Field initializers run before the constructor body, so the working folder and
        /// instalacion.txt are in place before any form opens.
        /// </summary>
        private readonly Carpeta carpeta = new Carpeta();
        private readonly Dialogos dialogos = new Dialogos();

        public LicenciasPruebas()
        {
            licencia = CalculoLicencia.ArmaLicencia(mac);
            // The row is deleted first, so opening a form always inserts a new one and Fila can
            // expect exactly one.
            Base.Consulta("DELETE FROM licencias WHERE lic_num_mac = @p0", mac);
        }

        public void Dispose()
        {
            // Open forms are closed before the folder is deleted and the previous working
            // directory is restored.
            foreach (Form abierto in Application.OpenForms.Cast<Form>().ToList()) abierto.Close();
            dialogos.Dispose();
            carpeta.Dispose();
        }

        private static Form1 Abrir(string idioma, string modo)
        {
            // Show is used instead of ShowDialog so the test keeps running with the form open;
            // Load has already run when Show returns.
            var formulario = new Form1(idioma, modo);
            formulario.Show();
            return formulario;
        }

        private static T Control<T>(Form1 formulario, string nombre)
        {
            // Private controls are read by reflection, so the names must match the form's fields
            // exactly.
            return Privado.Campo<T>(formulario, nombre);
        }

        /// <summary>
        /// The defaults pass every check, and a test can spoil a single field through a named
        /// argument.
        /// </summary>
        private static void Completar(Form1 formulario, string nombre = "Juan", string apellido = "Perez", string mail = "juan@correo.example")
        {
            Control<TextBox>(formulario, "txtNombre").Text = nombre;
            Control<TextBox>(formulario, "txtApellido").Text = apellido;
            Control<TextBox>(formulario, "txtMail").Text = mail;
            Control<TextBox>(formulario, "txtTelefonos").Text = "555-1234";
            Control<TextBox>(formulario, "txtPais").Text = "Argentina";
            Control<TextBox>(formulario, "txtDireccion").Text = "Calle 1";
            Control<TextBox>(formulario, "txtProvincia").Text = "Cordoba";
            Control<TextBox>(formulario, "txtCiudad").Text = "Rio Cuarto";
            Control<TextBox>(formulario, "txtCodigoPostal").Text = "5800";
        }

        private DataRow Fila()
        {
            // Single throws if the MAC has no row or more than one.
            return Base.Consulta("SELECT * FROM licencias WHERE lic_num_mac = @p0", mac).Rows.Cast<DataRow>().Single();
        }

        [Fact]
        public void AbrirDaDeAltaElEquipoYMuestraElFormularioEnSuIdiomaYModo()
        {
            // In mode L the form shows the licence request, and the new row holds the licence
            // calculated from the MAC, mail unconfirmed and today's date.
            var formulario = Abrir("Spanish", "L");
            Assert.Equal("Obtener su licencia para implanter", formulario.Text);
            Assert.Equal("Solicitar licencia", Control<Button>(formulario, "botAceptar").Text);
            Assert.Equal("Pendiente confirmar mail", Control<TextBox>(formulario, "txtLicencia").Text);
            DataRow fila = Fila();
            Assert.Equal(licencia, fila["lic_numero"]);
            Assert.Equal("NO", fila["lic_mail_confirmado"]);
            Assert.Equal(DateTime.Today, fila["lic_f_instal"]);
            formulario.Close();

            // Mode A with English changes the title and labels, and still nothing asks a question.
            formulario = Abrir("English", "A");
            Assert.Equal("User data update", formulario.Text);
            Assert.Equal("First name", Control<Label>(formulario, "lblNombre").Text);
            Assert.Equal("Mail confirmation pending", Control<TextBox>(formulario, "txtLicencia").Text);
            formulario.Close();
            Assert.Empty(dialogos.Textos);
        }

        [Fact]
        public void AbrirLlenaLosCamposConLosDatosDeInstalacion()
        {
            // The file has 17 lines: path, language, MAC, version and licence, then the user data
            // and "FINAL". With an empty licence the box shows the pending text.
            File.WriteAllLines("instalacion.txt", new[] { "C:\\Aplicacion", "Spanish", "XX-XX-XX-XX-XX-XX", "1.0.0", "",
                "Ana", "Gomez", "ana@correo.example", "555-9876", "Chile", "Calle 2", "Region", "Santiago", "8320000", "9 a 18", "Empresa", "FINAL" });
            var formulario = Abrir("Spanish", "A");
            Assert.Equal("Ana", Control<TextBox>(formulario, "txtNombre").Text);
            Assert.Equal("Santiago", Control<TextBox>(formulario, "txtCiudad").Text);
            Assert.Equal("Empresa", Control<TextBox>(formulario, "txtNombreCompania").Text);
            Assert.Equal("Pendiente confirmar mail", Control<TextBox>(formulario, "txtLicencia").Text);
            formulario.Close();
        }

        [Fact]
        public void AbrirSinInstalacionAvisaYCierra()
        {
            // Without instalacion.txt the form warns during Load and is already disposed when Show
            // returns.
            File.Delete("instalacion.txt");
            var formulario = Abrir("English", "L");
            Assert.Equal(new[] { "Installation error" }, dialogos.Textos);
            Assert.True(formulario.IsDisposed);
        }

        [Fact]
        public void SolicitarLicenciaGuardaLosDatosYMandaElMailDeConfirmacionYLaCopia()
        {
            var formulario = Abrir("Spanish", "L");
            Completar(formulario);
            var boton = Control<Button>(formulario, "botAceptar");
            // The button is clicked twice, and each click must repeat the whole request: one
            // message, the caption "Registrar" and two new mails.
            for (int vez = 1; vez <= 2; vez++)
            {
                string[] antes = Correo.Recibidos();
                boton.PerformClick();

                Assert.Equal("Se le ha enviado un email para su verificación como usuario. Revise su casilla de correo para habilitar su licencia.", dialogos.Textos.Last());
                Assert.Equal("Registrar", boton.Text);
                var mails = Correo.LlegadosDespues(antes);
                Assert.Equal(2, mails.Count);
                // The mail stub's X-RcptTo header tells the user's confirmation link apart from
                // the copy sent to sales.
                Assert.Contains("v_lic=" + licencia + "&v_lang=Spanish", mails.Single(m => m.Contains("X-RcptTo: juan@correo.example")));
                Assert.Contains("Licencia=" + licencia, mails.Single(m => m.Contains("X-RcptTo: ventas@implanter.example")));
            }
            DataRow fila = Fila();
            Assert.Equal("Juan", fila["lic_nombres"]);
            Assert.Equal("5800", fila["lic_cd_postal"]);
            Assert.Equal("Spanish", fila["lic_cd_leng"]);
            Assert.Equal("NO", fila["lic_mail_confirmado"]);
            // Two dialogs in total means exactly one message per click.
            Assert.Equal(2, dialogos.Textos.Count);
            formulario.Close();
        }

        // Lo que hace botAceptar con el mail ya confirmado, que solo confirma el servidor del fabricante.
        [Fact]
        public void RegistrarGrabaInstalacionYLosDatosDelUsuario()
        {
            var formulario = Abrir("Spanish", "L");
            Completar(formulario);
            // Registering needs a confirmed mail, so the private steps are called directly, in the
            // same order botAceptar would use.
            Privado.Llamar(formulario, "CierroTxtHabilitado");
            Privado.Llamar(formulario, "GrabaTxt");
            Assert.True((bool)Privado.Llamar(formulario, "UpdateTablaLicencia"));

            // The MAC and licence fill the third and fifth lines. The two fields Completar leaves
            // empty come out as empty lines.
            Assert.Equal(new[] { "C:\\Aplicacion", "Spanish", mac, "1.0.0", licencia, "Juan", "Perez", "juan@correo.example", "555-1234",
                "Argentina", "Calle 1", "Cordoba", "Rio Cuarto", "5800", "", "", "FINAL" }, File.ReadAllLines("instalacion.txt"));
            Assert.Equal("Perez", Fila()["lic_apellido"]);
            formulario.Close();
        }

        [Fact]
        public void LasEtiquetasSeVuelvenRojasConUnCampoVacioOMalEscrito()
        {
            var formulario = Abrir("Spanish", "L");
            foreach (string campo in new[] { "Nombre", "Apellido", "Telefonos", "Pais", "Direccion", "Provincia", "Ciudad", "CodigoPostal" })
            {
                var texto = Control<TextBox>(formulario, "txt" + campo);
                var etiqueta = Control<Label>(formulario, "lbl" + campo);
                // "Rio" counts as a valid value in every field, even phone and postal code, so
                // only an empty field turns the label red.
                texto.Text = "Rio";
                Assert.Equal(Color.Black, etiqueta.ForeColor);
                texto.Text = "";
                Assert.Equal(Color.Red, etiqueta.ForeColor);
            }
            // Digits or punctuation in a name or surname turn the label red, and so does a mail
            // with no @.
            Control<TextBox>(formulario, "txtNombre").Text = "Juan2";
            Assert.Equal(Color.Red, Control<Label>(formulario, "lblNombre").ForeColor);
            Control<TextBox>(formulario, "txtApellido").Text = "Perez!";
            Assert.Equal(Color.Red, Control<Label>(formulario, "lblApellido").ForeColor);
            Control<TextBox>(formulario, "txtMail").Text = "juan@correo.example";
            Assert.Equal(Color.Black, Control<Label>(formulario, "lblMail").ForeColor);
            Control<TextBox>(formulario, "txtMail").Text = "juan correo";
            Assert.Equal(Color.Red, Control<Label>(formulario, "lblMail").ForeColor);
            formulario.Close();
        }

        [Fact]
        public void DatosMalIngresadosOSinConexionNoGuardanNiMandanNada()
        {
            var formulario = Abrir("Spanish", "L");
            string[] antes = Correo.Recibidos();
            // Completar refills every field before each click, so each click fails on exactly one
            // problem. The expected messages follow that order, ending with the unreachable
            // control URL.
            Completar(formulario, apellido: "Perez2");
            Control<Button>(formulario, "botAceptar").PerformClick();
            Completar(formulario, nombre: "Juan_");
            Control<Button>(formulario, "botAceptar").PerformClick();
            Completar(formulario, mail: "juan.correo.example");
            Control<Button>(formulario, "botAceptar").PerformClick();
            Completar(formulario);
            Control<TextBox>(formulario, "txtCiudad").Text = "";
            Control<Button>(formulario, "botAceptar").PerformClick();
            Completar(formulario);
            using (new Ajuste("UrlControl", "http://127.0.0.1:9/administracion/CONTROL.TXT"))
                Control<Button>(formulario, "botAceptar").PerformClick();

            Assert.Equal(new[] { "Por favor, revise el Apellido ingresado", "Por favor, revise el Nombre ingresado",
                "Por favor, revise el Correo Electrónico ingresado", "Verifique campos obligatorios.", "No se actualizaron los datos en Internet" }, dialogos.Textos);
            // The row made when the form opened still has no name, so nothing was saved, and no
            // mail arrived.
            Assert.Equal(DBNull.Value, Fila()["lic_nombres"]);
            Assert.Empty(Correo.LlegadosDespues(antes));
            formulario.Close();
        }

        [Fact]
        public void SalirCierraElFormulario()
        {
            var formulario = Abrir("Spanish", "L");
            // Cancel disposes the form, and it cannot be shown again.
            Control<Button>(formulario, "botCancelar").PerformClick();
            Assert.True(formulario.IsDisposed);
        }
    }
}
