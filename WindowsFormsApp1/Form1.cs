using MySql.Data.MySqlClient;
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Windows.Forms;

namespace WindowsFormsApp1
{
    public partial class Form1 : Form
    {
        // ruta de la licencia
        private string strDirectorio;
        // lenguaje
        private string strLenguaje;
        private string este_strLenguaje;
        // MAC proveido
        private string strMac;
        // marca de fin de datos
        private string strFinal;
        // MAC de la maquina
        private string sacaMac;
        // licencia calculada
        private string strLicenciaCalculada;
        // fecha de hoy
        private string strFecha;
        //versión del Implanter
        private string strVersion;
        //Modalidad de la aplicacion
        private string modalidad_app;
        //Tipo de conexión a Internet
        private string txConexionAInternet;
        //MAC rta
        private string lic_num_mac;
        //Licencia a buscar o encontrada
        private string lic_numero;
        //Email validado
        private string lic_mail_confirmado;
        //string de conexion
        private static string connetionString;
        //variable intermedia para busquedaz
        private bool boolLicenciaEncontrado;
        public static bool bConectadoAInternet;

        public Form1()
        {
            InitializeComponent();
        }
        private void Form1_Load(object sender, EventArgs e)
        {
            Close();
            return;
        }
        public bool VerificarConexionURL()
        {
            string checkURL = ConfigurationManager.AppSettings["UrlControl"];
            try
            {
                var request = WebRequest.Create(checkURL);
                using (var response = request.GetResponse())
                    return true;
            }
            catch (WebException)
            {
                return false;
            }
        }

        private void Form1_Load_1(object sender, EventArgs e)
        {
            //conectado a internet ?
            bConectadoAInternet = VerificarConexionURL();

            this.Hide();
            //capturamos fecha de hoy
            strFecha = DateTime.Now.ToString("yyyy/MM/dd");
            
            //leemos datos de archivo TXT
            try
            {
                File.ReadAllText("instalacion.txt");
            }
            catch (Exception)
            {
                Close();
                return;
            }
            string[] leerArchivo = File.ReadAllLines("instalacion.txt");
            //preparamos salida de datos
            string[] escribirArchivo = new string[50];
            File.WriteAllLines("instalacion1.txt", escribirArchivo);
            //leemos todos los datos que hay
            //y guardamos en el array escribirArchivo[]
            int i;
            for (i = 0; i <= 49; i++)
            {
                escribirArchivo[i] = leerArchivo[i];
                if (leerArchivo[i] == "FINAL")
                    break;
            };
            for (; i <= 49; i++)
            {
                escribirArchivo[i] = "";
            };
            strDirectorio = escribirArchivo[0];
            strLenguaje = escribirArchivo[1];
            este_strLenguaje = escribirArchivo[1];
            strMac = escribirArchivo[2];
            strVersion = escribirArchivo[3];
            strFinal = escribirArchivo[4];

            //si no hay conexion a internet, terminamos programita
            if (bConectadoAInternet == false)
            {
                if (este_strLenguaje == "Spanish")
                {
                    MessageBox.Show("No esta conectado a Internet", "¡Actualización de implanter fallida!");
                }
                if (este_strLenguaje == "English")
                {
                    MessageBox.Show("It is not connected to Internet", "Updating Implanter failed!");
                }
            }
            else
            {
                //si está conectado a Internet
                //si tiene MAC porque está licenciado y hay una nueva versión
                //de implanter
                if (strMac != "XX-XX-XX-XX-XX-XX" && new VerificarVersion().ComparaVersion(ref strVersion, strLenguaje))
                {
                    //grabamos la nueva versión del Implanter en el txt
                    //queda leido en strVersion
                    escribirArchivo[3] = strVersion;
                    File.WriteAllLines("instalacion.txt", escribirArchivo);
                    //El usuario aceptó y se realizaron los pasos para actualizar la nueva versión
                    if (este_strLenguaje == "Spanish")
                    {
                        MessageBox.Show("Su nueva versión es " + strVersion, "¡Actualización de Implanter realizada!");
                    }
                    if (este_strLenguaje == "English")
                    {
                        MessageBox.Show("Your new version is " + strVersion, "Updating of Implanter done!");
                    }
                    Close();
                    return;
                }
            }
            Close();
        }
    }
}
