/*
 * Registers or updates the licence of this machine, working against a local file and a MySQL table
 * of licences. At load the form localizes its texts by language and mode ("L" or "A"), checks that
 * a configured URL answers, and reads instalacion.txt up to its "FINAL" line. It then derives a
 * licence from the MAC that LeerMacAddress reads, and looks that pair up in the licencias table,
 * inserting a row when none matches. The save button validates the boxes and checks whether the
 * mail is confirmed. If it is, the file and the row are rewritten and the form closes; if not, the
 * row is updated and a confirmation mail is sent. Load must run first, since it sets the MAC,
 * licence, date and connection string that the click handler and its helpers use.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Management;
using System.Net;
using System.Net.Mail;
using System.Security.Cryptography;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace AppAltaLicencias
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Slot 0 of the installation file; GrabaTxt writes it back unchanged.
        /// </summary>
        private string strDirectorio;
        /// <summary>
        /// Starts as the constructor language, is replaced by slot 1 of the file, and is replaced
        /// again by lic_cd_leng when a confirmed row is read. It is what UpdateTablaLicencia stores
        /// and what the confirmation mail receives.
        /// </summary>
        private string strLenguaje;
        /// <summary>
        /// Language fixed at construction; it picks every caption and message. Only "Spanish",
        /// "English" and "Portugues" are tested, so any other value leaves the designer texts and
        /// shows no messages.
        /// </summary>
        private string este_strLenguaje;
        /// <summary>
        /// Slot 2 of the file. CierroTxtHabilitado overwrites it with the MAC read from the
        /// hardware, and GrabaTxt writes it back as slot 2.
        /// </summary>
        private string strMac;
        /// <summary>
        /// Slot 4 of the file; when it is not "FINAL", Load refills the boxes from the copied
        /// slots.
        /// </summary>
        private string strFinal;
        /// <summary>
        /// MAC read from the hardware in Load; it keys every query, insert and update on the
        /// licencias table.
        /// </summary>
        private string sacaMac;
        /// <summary>
        /// Licence that CalculoLicencia.ArmaLicencia derives from sacaMac; it is the value
        /// inserted, shown once confirmed and sent in the mail.
        /// </summary>
        private string strLicenciaCalculada;
        /// <summary>
        /// Date as "yyyy/MM/dd"; taking characters 0-3, 5-6 and 8-9 drops the slashes and leaves
        /// eight digits, year then month then day.
        /// </summary>
        private string strFecha;
        /// <summary>
        /// Slot 3 of the file; GrabaTxt writes it back, and Load compares it with lic_numero.
        /// </summary>
        private string strVersion;
        /// <summary>
        /// Mode passed in: "L" gives request-licence texts and "A" gives update texts. Other values
        /// leave the designer captions.
        /// </summary>
        private string modalidad_app;
        /// <summary>
        /// Localized offline message, shown when the file's MAC or licence differ from the computed
        /// ones and the URL check failed. Only the Spanish and English blocks set it for a given
        /// mode.
        /// </summary>
        private string txConexionAInternet;
        private string lic_num_mac;
        private string lic_numero;
        /// <summary>
        /// "SI" marks a confirmed mail. It decides whether the licence code is shown and the mail
        /// box is locked, or a pending text replaces the licence.
        /// </summary>
        private string lic_mail_confirmado;

        /// <summary>
        /// Static connection string, read in Load from the "ConexionMysql" app setting.
        /// UpdateTablaLicencia depends on Load having set it.
        /// </summary>
        private static string connetionString = null;
        /// <summary>
        /// True when a licencias row matches the MAC and the licence. Still false after the lookup
        /// means Load inserts a new row.
        /// </summary>
        private bool boolLicenciaEncontrado;

        /// <summary>
        /// Public static flag: set by the URL check, set true when a row is read, and set false
        /// when a MySQL call fails.
        /// </summary>
        public static bool bConectadoAInternet;
        /// <summary>
        /// Stores the language twice: one copy stays fixed for the UI, the other can be replaced
        /// from the file or the database. The mode is also kept for Load.
        /// </summary>
        public Form1(string idioma, string modo)
        {
            InitializeComponent();
            strLenguaje = idioma;
            este_strLenguaje = idioma;
            modalidad_app = modo;
        }
        /// <summary>
        /// Runs the whole start-up in order: captions, URL check, file read, licence calculation,
        /// database lookup, optional insert, then filling the boxes. Each step reads the fields the
        /// earlier ones set.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            // "Indefinido" is treated like Spanish for the window caption only; the later text
            // blocks test "Spanish" alone.
            if(new[] { "Spanish", "Indefinido" }.Any((x) => x == este_strLenguaje))
            {
                if (modalidad_app == "L") { this.Text = "Obtener su licencia para implanter"; }
                if (modalidad_app == "A") { this.Text = "Actualizar datos del usuario"; }
            }
            if (este_strLenguaje == "English")
            {
                if (modalidad_app == "L") { this.Text = "License request form"; }
                if (modalidad_app == "A") { this.Text = "User data update"; }
            }

            // Without a control box and with a fixed border, the form can be left only through its
            // own buttons.
            this.ControlBox = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;

            // The URL check below is synchronous, so disabling the form blocks input while the
            // request waits.
            this.Enabled = false;
            bConectadoAInternet = VerificarConexionURL();
            this.Enabled = true;
            strFecha = DateTime.Now.ToString("yyyy/MM/dd");
            string instalacionPath = "instalacion.txt";
            // ReadAllText only probes that the file can be read; any exception shows a message,
            // closes the form and ends Load.
            try
            {
                File.ReadAllText(instalacionPath);
            }
            catch (Exception ex)
            {
                if (este_strLenguaje == "Spanish") { MessageBox.Show("Problemas con instalación", "No se encuentra el archivo de instalación del Implanter"); }
                if (este_strLenguaje == "English") { MessageBox.Show("Installation error", "The installation file of the implanter doesn't exist"); }
                this.Close();
                return;
            }
            string[] leerArchivo = File.ReadAllLines(instalacionPath);
            // Takes up to 50 lines, copying each one until the line that equals "FINAL". The while
            // loop then sets every slot from that index on to an empty string, so the FINAL slot
            // is emptied too. For example, if "FINAL" is at index 16, slots 0-15 keep the file
            // lines and 16-49 become "".
            string[] escribirArchivo = new string[50];
            File.WriteAllLines("instalacion1.txt", escribirArchivo);
            int i = 0;
            for (; i <= 49; i++)
            {
                escribirArchivo[i] = leerArchivo[i];
                if (leerArchivo[i] == "FINAL") { break; }
            }
            while (i <= 49)
            {
                escribirArchivo[i] = "";
                i += 1;
            }
            // Slots 0-4 hold directory, language, MAC, version and the value kept in strFinal.
            // Slots 5-15 hold the user fields in the order GrabaTxt writes them.
            strDirectorio = escribirArchivo[0];
            strLenguaje = escribirArchivo[1];
            strMac = escribirArchivo[2];
            strVersion = escribirArchivo[3];
            strFinal = escribirArchivo[4];
            
            if (este_strLenguaje == "Spanish")
            {
                if (modalidad_app == "L")
                { strExplicacion.Text = "Por favor, complete la información solicitada (los campos en rojo son de caracter obligatorio). Luego presione 'Solicitar licencia' y aguarde unos instantes. El instalador le inidicará cómo continuar."; }
                if (modalidad_app == "A")
                { strExplicacion.Text = "Para actualizar su información personal, reescriba los campos que desee.  Haga click en el botón ´Guardar´ antes de salir de la ventana y aguarde unos instantes."; }
                if (modalidad_app == "L") { txConexionAInternet = "Debe conectarse a Internet para proceder a la activación de la aplicación Implanter"; }
                if (modalidad_app == "A") { txConexionAInternet = "Debe conectarse a Internet para proceder a la actualización de sus datos."; }
                groupBox1.Text = "Datos de la Licencia";
                groupBox2.Text = "Código de licencia";
                lblNombre.Text = "Nombre";
                lblApellido.Text = "Apellido";
                lblMail.Text = "Correo electrónico";
                lblCiudad.Text = "Ciudad";
                lblCodigoPostal.Text = "Código postal";
                lblDireccion.Text = "Dirección";
                lblHorasOficina.Text = "Horario de trabajo";
                lblNombreCompania.Text = "Nombre de la compañía";
                lblPais.Text = "País";
                lblProvincia.Text = "Provincia/Estado";
                lblTelefonos.Text = "Teléfono";
                if (modalidad_app == "L") { botAceptar.Text = "Solicitar licencia"; }
                if (modalidad_app == "A") { botAceptar.Text = "Guardar"; }
                botCancelar.Text = "Salir";
            }
            if (este_strLenguaje == "English")
            {
                if (modalidad_app == "L")
                { strExplicacion.Text = "Please, complete the requiered data (fields in red are mandatory). Then, press 'Request license' and wait a moment. The installer will guide how to continue."; }
                if (modalidad_app == "A")
                { strExplicacion.Text = "To update your personal information, rewrite the necesary fields. Press the button 'Save' ´and wait a moment."; }
                if (modalidad_app == "L") { txConexionAInternet = "You must connect to the Internet to proceed with the activation of the Implanter"; }
                if (modalidad_app == "A") { txConexionAInternet = "You must connect to the Internet to update your user data."; }
                groupBox1.Text = "License data";
                groupBox2.Text = "License code";
                lblNombre.Text = "First name";
                lblApellido.Text = "Last name";
                lblMail.Text = "Email address";
                lblCiudad.Text = "City";
                lblCodigoPostal.Text = "Postal code";
                lblDireccion.Text = "Address";
                lblHorasOficina.Text = "Office hours";
                lblNombreCompania.Text = "Company name";
                lblPais.Text = "Country";
                lblProvincia.Text = "State/Province";
                lblTelefonos.Text = "Phone";
                botAceptar.Text = "Request license";
                botCancelar.Text = "Exit";
            }
            if (este_strLenguaje == "Portugues")
            {
                strExplicacion.Text = "Preencha todos os campos obrigatórios (em vermelho) e pressione 'Record'. Você receberá um email de confirmação, " +
                "quando você clicar no link a licença será habilitada";
                txConexionAInternet = "Você deve se conectar à Internet para prosseguir com a ativação do aplicativo Implanter";
                groupBox1.Text = "License Data";
                groupBox2.Text = "License Code";
                lblNombre.Text = "Name";
                lblApellido.Text = "Last name";
                lblMail.Text = "E-Mail";
                lblCiudad.Text = "City";
                lblCodigoPostal.Text = "Zip Code";
                lblDireccion.Text = "Address";
                lblHorasOficina.Text = "Office Hours";
                lblNombreCompania.Text = "Company Name";
                lblPais.Text = "Country";
                lblProvincia.Text = "Stat/Province";
                lblTelefonos.Text = "Phone";
                botAceptar.Text = "Record";
                botCancelar.Text = "Exit";

            }
            
            // The licence is derived from the hardware MAC, so the same machine always gets the
            // same lookup key pair.
            sacaMac = LeerMacAddress.LeerMac();
            strLicenciaCalculada = CalculoLicencia.ArmaLicencia(sacaMac);
            // A mismatch between the stored MAC or slot 4 and the computed values needs the
            // server; without a connection the offline text is shown and Close is requested.
            if (escribirArchivo[2] != sacaMac || escribirArchivo[4] != strLicenciaCalculada)
            {
                if (bConectadoAInternet == false)
                { MessageBox.Show(txConexionAInternet); Close(); }
            }
            // A file that already holds this machine's MAC and licence is taken as confirmed
            // locally.
            if (escribirArchivo[2] == sacaMac && escribirArchivo[4] == strLicenciaCalculada)
            { lic_mail_confirmado = "SI"; boolLicenciaEncontrado = true; lic_numero = strLicenciaCalculada; }


            connetionString = ConfigurationManager.AppSettings["ConexionMysql"];
            // The flag is cleared before the lookup, so only the database result below decides
            // whether a row exists.
            boolLicenciaEncontrado = false;
            MySqlConnection cnn = new MySqlConnection(connetionString);
            try
            {
                cnn.Open();
                // Parameters bind the computed MAC and licence, so a row made for another machine
                // or licence never matches.
                MySqlCommand command = new MySqlCommand("SELECT * FROM licencias WHERE lic_num_mac=@lic_num_mac and lic_numero=@lic_numero", cnn);
                command.Parameters.AddWithValue("@lic_num_mac", sacaMac);
                command.Parameters.AddWithValue("@lic_numero", strLicenciaCalculada);
                MySqlDataReader rdr = command.ExecuteReader();
                // Only the first matching row is read.
                if (rdr.Read())
                {
                    lic_num_mac = rdr["lic_num_mac"].ToString();
                    lic_mail_confirmado = rdr["lic_mail_confirmado"].ToString();
                    lic_numero = rdr["lic_numero"].ToString();
                    boolLicenciaEncontrado = true;
                    // Getting a row proves the server is reachable, even if the earlier URL check
                    // failed.
                    bConectadoAInternet = true;
                    // Only a confirmed row fills the boxes and the language from the database; an
                    // unconfirmed row leaves them as they are.
                    if (lic_mail_confirmado == "SI")
                    {
                        txtNombre.Text = rdr["lic_nombres"].ToString();
                        txtApellido.Text = rdr["lic_apellido"].ToString();
                        txtMail.Text = rdr["lic_mail"].ToString();
                        txtTelefonos.Text = rdr["lic_telefono"].ToString();
                        txtPais.Text = rdr["lic_pais"].ToString();
                        txtDireccion.Text = rdr["lic_direccion"].ToString();
                        txtProvincia.Text = rdr["lic_provincia"].ToString();
                        txtCodigoPostal.Text = rdr["lic_cd_postal"].ToString();
                        txtCiudad.Text = rdr["lic_ciudad"].ToString();
                        txtHorasOficina.Text = rdr["lic_horas_oficina"].ToString();
                        txtNombreCompania.Text = rdr["lic_compania"].ToString();
                        strLenguaje = rdr["lic_cd_leng"].ToString();
                        // Copies each box whose Funciones.Len of Funciones.Alltrim is non-zero
                        // into slots 4-15 and marks slot 16 "FINAL". The block further down then
                        // reads the database values from the same slots as file values.
                        if (Funciones.Len(Funciones.Alltrim(txtLicencia.Text)) != 0) { escribirArchivo[4] = txtLicencia.Text; }
                        if (Funciones.Len(Funciones.Alltrim(txtNombre.Text)) != 0) { escribirArchivo[5] = txtNombre.Text; }
                        if (Funciones.Len(Funciones.Alltrim(txtApellido.Text)) != 0) { escribirArchivo[6] = txtApellido.Text; }
                        if (Funciones.Len(Funciones.Alltrim(txtMail.Text)) != 0) { escribirArchivo[7] = txtMail.Text; }
                        if (Funciones.Len(Funciones.Alltrim(txtTelefonos.Text)) != 0) { escribirArchivo[8] = txtTelefonos.Text; }
                        if (Funciones.Len(Funciones.Alltrim(txtPais.Text)) != 0) { escribirArchivo[9] = txtPais.Text; }
                        if (Funciones.Len(Funciones.Alltrim(txtDireccion.Text)) != 0) { escribirArchivo[10] = txtDireccion.Text; }
                        if (Funciones.Len(Funciones.Alltrim(txtProvincia.Text)) != 0) { escribirArchivo[11] = txtProvincia.Text; }
                        if (Funciones.Len(Funciones.Alltrim(txtCiudad.Text)) != 0) { escribirArchivo[12] = txtCiudad.Text; }
                        if (Funciones.Len(Funciones.Alltrim(txtCodigoPostal.Text)) != 0) { escribirArchivo[13] = txtCodigoPostal.Text; }
                        if (Funciones.Len(Funciones.Alltrim(txtHorasOficina.Text)) != 0) { escribirArchivo[14] = txtHorasOficina.Text; }
                        if (Funciones.Len(Funciones.Alltrim(txtNombreCompania.Text)) != 0) { escribirArchivo[15] = txtNombreCompania.Text; }
                        escribirArchivo[16] = "FINAL";
                    }
                }
                else
                {
                    // No match: the three row fields are cleared, so the mail counts as
                    // unconfirmed and the insert below runs.
                    lic_num_mac = "";
                    lic_numero = "";
                    lic_mail_confirmado = "";
                    boolLicenciaEncontrado = false;
                }
            }
            catch (MySqlException ex)
            {
                if (este_strLenguaje == "Spanish")
                { MessageBox.Show("No esta conectado a Internet", "Actualización de datos del usuario"); }
                if (este_strLenguaje == "English")
                { MessageBox.Show("It is not connected to Internet", "User information update"); }
                if (este_strLenguaje == "Portugues") { MessageBox.Show("No esta ligado a Internet", "Actualización de datos del usuario"); }
                bConectadoAInternet = false;
            }
            finally
            {
                if (cnn != null)
                {
                    cnn.Close();
                }

            }

            // Warns whenever the flag is false after the lookup, whether the URL check or the
            // query cleared it.
            if (bConectadoAInternet == false)
            {
                if (este_strLenguaje == "Spanish")
                { MessageBox.Show("No esta conectado a Internet", "Actualización de datos del usuario"); }
                if (este_strLenguaje == "English")
                { MessageBox.Show("It is not connected to Internet", "User information update"); }
                if (este_strLenguaje == "Portugues") { MessageBox.Show("No esta ligado a Internet", "Actualización de datos del usuario"); }
            }
            // A confirmed mail locks the mail box and shows the licence. Otherwise a localized
            // pending text takes the licence's place; with Portuguese lic_numero keeps its current
            // value.
            if (lic_mail_confirmado == "SI")
            { txtMail.ReadOnly = true; boolLicenciaEncontrado = true; txtLicencia.Text = lic_numero; }
            else
            { 
                if (este_strLenguaje == "Spanish") { lic_numero = "Pendiente confirmar mail"; }
                if (este_strLenguaje == "English") { lic_numero = "Mail confirmation pending"; }
                txtLicencia.Text = lic_numero;
            }
            // First run for this MAC and licence: a row is created with only the MAC, the licence
            // and the install date, and UpdateTablaLicencia later fills in the user fields.
            if (boolLicenciaEncontrado == false)
            {
                cnn = new MySqlConnection(connetionString);
                try
                {
                    cnn.Open();
                    MySqlCommand cmd = new MySqlCommand
                    {
                        Connection = cnn,
                        CommandText = "INSERT INTO licencias(lic_num_mac,lic_numero,lic_f_instal) VALUES(@lic_num_mac,@lic_numero,@lic_f_instal)"
                    };
                    cmd.Parameters.AddWithValue("@lic_num_mac", sacaMac);
                    cmd.Parameters.AddWithValue("@lic_numero", strLicenciaCalculada);
                    // The date turns into eight digits, year, month and day, by skipping the
                    // slashes at positions 4 and 7.
                    cmd.Parameters.AddWithValue("@lic_f_instal", strFecha.Substring(0, 4) + strFecha.Substring(5, 2) + strFecha.Substring(8, 2));
                    cmd.Prepare();
                    cmd.ExecuteNonQuery();
                }
                catch (MySqlException ex)
                {
                    if (este_strLenguaje == "Spanish") { MessageBox.Show("Problemas con conexión a Internet", "Actualización datos insertar"); }
                    if (este_strLenguaje == "English") { MessageBox.Show("Problems with Internet connection", "Update data insert"); }
                    if (este_strLenguaje == "Portugues") { MessageBox.Show("Conexión a Internet", "Actualización datos"); }
                    bConectadoAInternet = false;
                }
                finally
                {
                    if (cnn != null)
                    {
                        cnn.Close();
                    }
                }
            }
            // Unless strFinal is "FINAL", the boxes take slots 5-15. These are either the file
            // lines or the database values copied above, and slot 16 then becomes strFinal.
            if (strFinal != "FINAL")
            {
                txtLicencia.Text = lic_numero;
                txtNombre.Text = escribirArchivo[5];
                txtApellido.Text = escribirArchivo[6];
                txtMail.Text = escribirArchivo[7];
                txtTelefonos.Text = escribirArchivo[8];
                txtPais.Text = escribirArchivo[9];
                txtDireccion.Text = escribirArchivo[10];
                txtProvincia.Text = escribirArchivo[11];
                txtCiudad.Text = escribirArchivo[12];
                txtCodigoPostal.Text = escribirArchivo[13];
                txtHorasOficina.Text = escribirArchivo[14];
                txtNombreCompania.Text = escribirArchivo[15];
                strFinal = escribirArchivo[16];
            }
            // With a confirmed mail, any of three cases hands over to CierroTxtHabilitado: strMac
            // is the literal XX-XX-XX-XX-XX-XX, the licence differs from slot 3, or the database
            // MAC differs from the file MAC. That puts the computed licence in the box and adopts
            // the hardware MAC.
            if (lic_mail_confirmado == "SI")
            {
                if ((strMac == "XX-XX-XX-XX-XX-XX") || (lic_numero != escribirArchivo[3]) || (lic_num_mac != strMac))
                { CierroTxtHabilitado(); }
            }
            else
            {
                // An unconfirmed mail leaves the licence box showing the pending text, whatever
                // was put there above.
                if (este_strLenguaje == "Spanish") { lic_numero = "Pendiente confirmar mail"; }
                if (este_strLenguaje == "English") { lic_numero = "Mail confirmation pending"; }
                txtLicencia.Text = lic_numero;
            }
        }
        /// <summary>
        /// Rewrites instalacion.txt as exactly 17 lines, ending in "FINAL", so the next Load stops
        /// its copy at index 16. Slot 1 takes the constructor language, not the one read from the
        /// database. Slot 4 takes whatever the licence box shows.
        /// </summary>
        private void GrabaTxt()
        {
            string[] escribirArchivo = new string[17];
            escribirArchivo[0] = strDirectorio;
            escribirArchivo[1] = este_strLenguaje;
            escribirArchivo[2] = strMac;
            escribirArchivo[3] = strVersion;
            escribirArchivo[4] = txtLicencia.Text;
            escribirArchivo[5] = txtNombre.Text;
            escribirArchivo[6] = txtApellido.Text;
            escribirArchivo[7] = txtMail.Text;
            escribirArchivo[8] = txtTelefonos.Text;
            escribirArchivo[9] = txtPais.Text;
            escribirArchivo[10] = txtDireccion.Text;
            escribirArchivo[11] = txtProvincia.Text;
            escribirArchivo[12] = txtCiudad.Text;
            escribirArchivo[13] = txtCodigoPostal.Text;
            escribirArchivo[14] = txtHorasOficina.Text;
            escribirArchivo[15] = txtNombreCompania.Text;
            escribirArchivo[16] = "FINAL";
            
            File.WriteAllLines("instalacion.txt", escribirArchivo);
            return;
        }

        /// <summary>
        /// Writes the boxes and strLenguaje to the row whose lic_num_mac equals sacaMac. It returns
        /// true whenever ExecuteNonQuery finishes without a MySqlException, whatever the number of
        /// rows matched. A failure shows a localized message and returns false, and the connection
        /// is closed in every case.
        /// </summary>
        private bool UpdateTablaLicencia()
        {
            bool updateRealizado = false;
            MySqlConnection connection = new MySqlConnection(connetionString);
            try
            {
                connection.Open();
                MySqlCommand cmd = new MySqlCommand
                {
                    Connection = connection,
                    CommandText = "UPDATE licencias SET lic_nombres=@lic_nombres,lic_apellido=@lic_apellido,lic_mail=@lic_mail,lic_telefono=@lic_telefono,lic_pais=@lic_pais," +
                        "lic_direccion=@lic_direccion,lic_provincia=@lic_provincia,lic_cd_postal=@lic_cd_postal,lic_ciudad=@lic_ciudad,lic_horas_oficina=@lic_horas_oficina,lic_compania=@lic_compania,lic_cd_leng=@lic_cd_leng " +
                        "WHERE lic_num_mac=@lic_num_mac"
                };
                cmd.Parameters.AddWithValue("@lic_num_mac", sacaMac);
                cmd.Parameters.AddWithValue("@lic_f_instal", strFecha.Substring(0, 4) + strFecha.Substring(5, 2) + strFecha.Substring(8, 2));
                cmd.Parameters.AddWithValue("@lic_nombres", txtNombre.Text);
                cmd.Parameters.AddWithValue("@lic_apellido", txtApellido.Text);
                cmd.Parameters.AddWithValue("@lic_mail", txtMail.Text);
                cmd.Parameters.AddWithValue("@lic_telefono", txtTelefonos.Text);
                cmd.Parameters.AddWithValue("@lic_pais", txtPais.Text);
                cmd.Parameters.AddWithValue("@lic_direccion", txtDireccion.Text);
                cmd.Parameters.AddWithValue("@lic_provincia", txtProvincia.Text);
                cmd.Parameters.AddWithValue("@lic_cd_postal", txtCodigoPostal.Text);
                cmd.Parameters.AddWithValue("@lic_ciudad", txtCiudad.Text);
                cmd.Parameters.AddWithValue("@lic_horas_oficina", txtHorasOficina.Text);
                cmd.Parameters.AddWithValue("@lic_compania", txtNombreCompania.Text);
                cmd.Parameters.AddWithValue("@lic_cd_leng", strLenguaje);
                cmd.Parameters.AddWithValue("@lic_numero", strLicenciaCalculada);
                cmd.Prepare();
                cmd.ExecuteNonQuery();
                updateRealizado = true;
            }
            catch (MySqlException ex)
            {
                if (este_strLenguaje == "Spanish") { MessageBox.Show("Conexión a Internet", "Actualización datos insertar"); }
                if (este_strLenguaje == "English") { MessageBox.Show("Problems with Internet connection", "Update data insert"); }
                if (este_strLenguaje == "Portugues") { MessageBox.Show("Conexión a Internet", "Actualización datos"); }
                updateRealizado = false;
            }
            finally
            {
                if (connection != null)
                {
                    connection.Close();
                }
            }
            return updateRealizado;
        }
        /// <summary>
        /// Shows the computed licence and adopts the hardware MAC. A GrabaTxt that follows then
        /// stores both values in slots 4 and 2.
        /// </summary>
        private void CierroTxtHabilitado()
        {
            txtLicencia.Text = strLicenciaCalculada;
            strMac = sacaMac;
        }
        /// <summary>
        /// Nine boxes are required, the ones with red labels; company and office hours may stay
        /// empty. The test is an exact "" comparison, so a box holding only spaces counts as
        /// filled.
        /// </summary>
        private bool EntradaTodosLosCampos()
        {
            bool entradaCompleta = true;
            if (this.txtCodigoPostal.Text == "") { entradaCompleta = false; }
            if (this.txtNombre.Text == "") { entradaCompleta = false; }
            if (this.txtApellido.Text == "") { entradaCompleta = false; }
            if (this.txtMail.Text == "") { entradaCompleta = false; }
            if (this.txtTelefonos.Text == "") { entradaCompleta = false; }
            if (this.txtPais.Text == "") { entradaCompleta = false; }
            if (this.txtDireccion.Text == "") { entradaCompleta = false; }
            if (this.txtProvincia.Text == "") { entradaCompleta = false; }
            if (this.txtCiudad.Text == "") { entradaCompleta = false; }
            return entradaCompleta;
        }
        /// <summary>
        /// Works in a fixed order: formats, then required fields, then URL reachability, then the
        /// confirmation state in the database. Each failing step shows its message and stops before
        /// anything is written.
        /// </summary>
        private void botAceptar_Click(object sender, EventArgs e)
        {
            if(!ValidarDatosIngresados())
            {
                return;
            }
                
            if ( !EntradaTodosLosCampos())
            { 
                if (este_strLenguaje == "Spanish") { MessageBox.Show("Verifique campos obligatorios.", "Datos Incompletos"); }
                if (este_strLenguaje == "English") { MessageBox.Show("Verify required fields", "Incomplete data"); }
                if (este_strLenguaje == "Portugues") { MessageBox.Show("Update complete"); }
                return;
            }
            if (!VerificarConexionURL())
            {
                if (este_strLenguaje == "Spanish") { MessageBox.Show("No se actualizaron los datos en Internet"); }
                if (este_strLenguaje == "English") { MessageBox.Show("Update incomplete. Is not connected to internet"); }
                if (este_strLenguaje == "Portugues") { MessageBox.Show("Update complete"); }
                return;
            }

            // Looks up the row by hardware MAC alone; when no row comes back, lic_mail_confirmado
            // stays "" and the unconfirmed branch runs.
            DataTable buscarMAC = BuscarDatoMysql.Buscar(sacaMac);
                
            // verifico si el mail esta confirmado en la base Mysql
            lic_mail_confirmado = "";
            if (buscarMAC.Rows.Count > 0)
            {
                DataRow row = buscarMAC.Rows[0];
                lic_mail_confirmado = Convert.ToString(row["lic_mail_confirmado"]);
            }

            if (lic_mail_confirmado == "SI")
            {
                // CierroTxtHabilitado must run before GrabaTxt so that the file gets the computed
                // licence and the hardware MAC. The form closes after this branch whether or not
                // the database update succeeded.
                CierroTxtHabilitado();
                GrabaTxt();
                if (UpdateTablaLicencia())
                {
                    if (este_strLenguaje == "Spanish")
                    {
                        if (modalidad_app == "L")
                        {
                            MessageBox.Show("Sus datos ya han sido actualizados en nuestra base de datos. Ud. ya puede empezar a usar implanter en este " +
                                "equipo.\nLe deseamos una excelente experiencia y siéntase libre para compartir con nosotros sus comentarios y necesidades.", "¡Registración exitosa!");
                        }
                        if (modalidad_app == "A")
                        {
                            MessageBox.Show("Sus datos ya han sido actualizados en nuestra base de datos. ¡Actualización exitosa!");
                        }
                    }


                    if (este_strLenguaje == "English")
                    {
                        if (modalidad_app == "L")
                        {
                            MessageBox.Show("Your user information has been registered in our database. You can start using Implanter Planning Software in this device. " +
                                "We would like to wish you an excellent experience. Please, feel free to share any comments.", "Successful registration!");
                        }
                        if (modalidad_app == "A")
                        {
                            MessageBox.Show("Your user information has been updated in our data base. Sucessful updating!");
                        }
                    }
                    if (este_strLenguaje == "Portugues") { MessageBox.Show("Update complete"); }
                }
                txtMail.ReadOnly = true;
                this.Close();
                return;
            }
            else
            {
                // The row is updated before the mail goes out, with its result ignored; the mail
                // receives strMac, which is the MAC from the file unless CierroTxtHabilitado
                // replaced it.
                UpdateTablaLicencia();
                if (txtMail.Text != "")
                {
                    // envio mail para habilitar la licencia
                    if (EnviarMailLicencia.EnviaMailConfirmacionLicencia(txtMail.Text, txtNombre.Text + " " + txtApellido.Text, strMac, strLicenciaCalculada, strLenguaje))
                    {
                        if (este_strLenguaje == "Spanish")
                        {
                            MessageBox.Show("Se le ha enviado un email para su verificación como usuario. Revise su casilla de correo para habilitar su licencia.", "Verificación del usuario");
                            strExplicacion.Text = "Implanter le acaba de mandar un email con un link para que ud. confirme la solicitud. Una vez que lo haya hecho, " +
                                    "presione 'Registrar' para terminar con el proceso de registración de la licencia.";
                            botAceptar.Text = "Registrar";
                        }
                        if (este_strLenguaje == "English")
                        {
                            MessageBox.Show("Shortly you will receive an email to confirm your license request. Please, check your inbox.", "User verification");
                            strExplicacion.Text = "Implanter sent an email with a link. Please, click the link to confirm your registration request. " +
                                "Then press ´Register´ to finish the registration process.";
                            botAceptar.Text = "Register";

                        }
                        // This test uses the replaceable language field, unlike the tests around
                        // it, and returns right after its message.
                        if (strLenguaje == "Portugues")
                        {
                            MessageBox.Show("Mail Enviado. Verifique su casilla para habilitar Licencia"); return;
                        }
                    }
                    else
                    {
                        if (este_strLenguaje == "Spanish")
                        {
                            MessageBox.Show("Implanter no ha podido enviar el email de confirmación a su casilla de correo.", "¡Error al enviar el email de confirmación!");
                        }
                        if (este_strLenguaje == "English")
                        {
                            MessageBox.Show("Implanter could not send the confirmation e-mail to your inbox.", "Sending error!");
                        }
                        if (este_strLenguaje == "Portugues") { MessageBox.Show("Update complete"); }
                    }
                }
            }
        }
        /// <summary>
        /// The label turns black only for non-empty text made of letters, separator characters or
        /// hyphens. For example, "Ana-María" turns it black, while "Ana2" or an empty box leaves it
        /// red.
        /// </summary>
        private void txtNombre_TextChanged(object sender, EventArgs e)
        {
            if (txtNombre.TextLength != 0)
            {
                if (txtNombre.Text.All(c => char.IsLetter(c) || char.IsSeparator(c) || c.Equals('-')))
                {
                    lblNombre.ForeColor = Color.Black;
                }
                else
                {

                    lblNombre.ForeColor = Color.Red;
                }
            }
            else { lblNombre.ForeColor = Color.Red; }
        }
        private void botCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Checks surname, then first name, then mail, and stops at the first failure. An empty
        /// name passes here because All is true for an empty string; EntradaTodosLosCampos catches
        /// it. For Portuguese no message appears, but false is still returned.
        /// </summary>
        private bool ValidarDatosIngresados()
        {
            if (!txtApellido.Text.All(c => char.IsLetter(c) || char.IsSeparator(c) || c.Equals('-')))
            {
                if (este_strLenguaje == "Spanish") { MessageBox.Show("Por favor, revise el Apellido ingresado", "Revisar datos ingresados"); }
                if (este_strLenguaje == "English") { MessageBox.Show("Please, check the entered data 'Last name'", "Input data revision"); }
                return false;
            }
            if (!txtNombre.Text.All(c => char.IsLetter(c) || char.IsSeparator(c) || c.Equals('-')))
            {
                if (este_strLenguaje == "Spanish") { MessageBox.Show("Por favor, revise el Nombre ingresado", "Revisar datos ingresados"); }
                if (este_strLenguaje == "English") { MessageBox.Show("Please, check the entered data 'First name'", "Input data revision"); }
                return false;
            }
            if (
                !(txtMail.Text.All(c => char.IsLetterOrDigit(c) || c.Equals('_') || c.Equals('.') || c.Equals('@') || c.Equals('-'))
                && txtMail.Text.Contains('@')))
            {
                if (este_strLenguaje == "Spanish") { MessageBox.Show("Por favor, revise el Correo Electrónico ingresado", "Revisar datos ingresados"); }
                if (este_strLenguaje == "English") { MessageBox.Show("Please, check the entered data 'Email address'", "Input data revision"); }
                return false;
            }
            return true;
        }
        /// <summary>
        /// Uses the same mail rule as ValidarDatosIngresados to turn the label red or black as the
        /// user types.
        /// </summary>
        private void txtMail_TextChanged(object sender, EventArgs e)
        {
            if (!(txtMail.Text.All(c => char.IsLetterOrDigit(c) || c.Equals('_') || c.Equals('.') || c.Equals('@') || c.Equals('-')) &&
                      txtMail.Text.Contains('@')))
            {
                lblMail.ForeColor = Color.Red;
            }
            else { if (txtMail.TextLength != 0) { lblMail.ForeColor = Color.Black; } }
        }
        private void txtMail_Validating(object sender, CancelEventArgs e)
        {
        }
        /// <summary>
        /// Turns the label black as soon as any text is present, with no format check; the same
        /// rule holds for the phone, country, address, province and city boxes below.
        /// </summary>
        private void txtCodigoPostal_TextChanged(object sender, EventArgs e)
        {
            if (txtCodigoPostal.TextLength != 0) { lblCodigoPostal.ForeColor = Color.Black; }
            else { lblCodigoPostal.ForeColor = Color.Red; }
        }
        /// <summary>
        /// Uses the same letters, separators and hyphen rule as the first-name box.
        /// </summary>
        private void txtApellido_TextChanged(object sender, EventArgs e)
        {
            if (txtApellido.TextLength != 0)
            {
                if (txtApellido.Text.All(c => char.IsLetter(c) || char.IsSeparator(c) || c.Equals('-')))
                {
                    lblApellido.ForeColor = Color.Black;
                }
                else
                {

                    lblApellido.ForeColor = Color.Red;
                }
            }
            else { lblApellido.ForeColor = Color.Red; }
        }
        private void txtTelefonos_TextChanged(object sender, EventArgs e)
        {
            if (txtTelefonos.TextLength != 0) { lblTelefonos.ForeColor = Color.Black; }
            else { lblTelefonos.ForeColor = Color.Red; }
        }
        private void txtPais_TextChanged(object sender, EventArgs e)
        {
            if (txtPais.TextLength != 0) { lblPais.ForeColor = Color.Black; }
            else { lblPais.ForeColor = Color.Red; }
        }
        private void txtDireccion_TextChanged(object sender, EventArgs e)
        {
            if (txtDireccion.TextLength != 0) { lblDireccion.ForeColor = Color.Black; }
            else { lblDireccion.ForeColor = Color.Red; }
        }
        private void txtProvincia_TextChanged(object sender, EventArgs e)
        {
            if (txtProvincia.TextLength != 0) { lblProvincia.ForeColor = Color.Black; }
            else { lblProvincia.ForeColor = Color.Red; }
        }
        private void txtCiudad_TextChanged(object sender, EventArgs e)
        {
            if (txtCiudad.TextLength != 0) { lblCiudad.ForeColor = Color.Black; }
            else { lblCiudad.ForeColor = Color.Red; }
        }

        /// <summary>
        /// Sends a request to the "UrlControl" app setting and closes the response, returning true
        /// for any answer and false on a WebException. An HTTP error status also ends in a
        /// WebException. A missing or malformed URL throws a different exception, which is not
        /// caught here.
        /// </summary>
        public bool VerificarConexionURL()
        {
            string script = ConfigurationManager.AppSettings["UrlControl"];
            try
            {
                WebRequest request = WebRequest.Create(script);
                request.GetResponse().Close();
                return true;
            }
            catch (WebException)
            {
                return false;
            }
        }

        /// <summary>
        /// Shows the MAC that LeerMacAddress.LeerMac returns in a message box.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            MessageBox.Show(LeerMacAddress.LeerMac());
        }
    }
}
