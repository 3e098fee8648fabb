using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Xunit;

// Los formularios, el directorio de trabajo y la base son uno solo: las pruebas van de a una.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Pruebas
{
    // Contesta, en orden, los MessageBox que muestra el código (OK si no quedan respuestas) y anota su texto.
    class Dialogos : IDisposable
    {
        public readonly List<string> Textos = new List<string>();
        private readonly Timer reloj = new Timer { Interval = 100 };
        private bool terminado;

        public Dialogos(params DialogResult[] respuestas)
        {
            var pendientes = new Queue<DialogResult>(respuestas);
            var contestados = new HashSet<Form>();
            reloj.Tick += (s, e) =>
            {
                if (terminado)
                {
                    reloj.Stop();
                    return;
                }
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f.GetType().Name != "MessageBoxForm" || !f.Visible || !contestados.Add(f)) continue;
                    Textos.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                    f.DialogResult = pendientes.Count > 0 ? pendientes.Dequeue() : DialogResult.OK;
                }
            };
            reloj.Start();
        }

        // xunit puede terminar la prueba en otro hilo, donde el reloj no se deja parar: se para en su próximo tic.
        public void Dispose()
        {
            terminado = true;
        }
    }

    // Una carpeta nueva como directorio de trabajo, con el instalacion.txt que deja el instalador.
    class Carpeta : IDisposable
    {
        public static readonly string Instalacion = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "instalacion.txt");
        public readonly string Ruta = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly string anterior = Directory.GetCurrentDirectory();

        public Carpeta(bool conInstalacion = true)
        {
            Directory.CreateDirectory(Ruta);
            if (conInstalacion) File.Copy(Instalacion, Path.Combine(Ruta, "instalacion.txt"));
            Directory.SetCurrentDirectory(Ruta);
        }

        public void Dispose()
        {
            Directory.SetCurrentDirectory(anterior);
            Directory.Delete(Ruta, true);
        }
    }

    // Cambia, en memoria y mientras dura, un ajuste del App.config de las pruebas
    // (la configuración que Mono guarda ya leída se reemplaza por una copia cambiada).
    class Ajuste : IDisposable
    {
        private readonly object sistema = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        private readonly FieldInfo leida;
        private readonly object anterior;

        public Ajuste(string clave, string valor)
        {
            leida = sistema.GetType().GetField("cfg", BindingFlags.NonPublic | BindingFlags.Instance);
            anterior = leida.GetValue(sistema);
            var mapa = new ExeConfigurationFileMap { ExeConfigFilename = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile };
            var cambiada = ConfigurationManager.OpenMappedExeConfiguration(mapa, ConfigurationUserLevel.None);
            cambiada.AppSettings.Settings[clave].Value = valor;
            leida.SetValue(sistema, cambiada);
        }

        public void Dispose()
        {
            leida.SetValue(sistema, anterior);
        }
    }

    static class Base
    {
        // Ejecuta la sentencia con los valores como @p0, @p1, ... y devuelve lo que lea.
        public static DataTable Consulta(string sentencia, params object[] valores)
        {
            using (var cnn = new MySqlConnection(ConfigurationManager.AppSettings["ConexionMysql"]))
            {
                var cmd = new MySqlCommand(sentencia, cnn);
                for (int i = 0; i < valores.Length; i++) cmd.Parameters.AddWithValue("@p" + i, valores[i]);
                var tabla = new DataTable();
                new MySqlDataAdapter(cmd).Fill(tabla);
                return tabla;
            }
        }
    }

    static class Privado
    {
        public static T Campo<T>(object objeto, string nombre)
        {
            return (T)objeto.GetType().GetField(nombre, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(objeto);
        }

        public static object Llamar(object objeto, string nombre)
        {
            return objeto.GetType().GetMethod(nombre, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(objeto, null);
        }
    }

    // Los mensajes que guarda el sustituto del servidor de correo (stubs/servidores.sh).
    static class Correo
    {
        private const string Nuevos = "/tmp/stubs/correo/new";

        public static string[] Recibidos()
        {
            return Directory.GetFiles(Nuevos);
        }

        // Encabezados y cuerpo, ya decodificado, de cada mensaje llegado después de "antes".
        public static List<string> LlegadosDespues(string[] antes)
        {
            return Recibidos().Except(antes).Select(archivo =>
            {
                string texto = File.ReadAllText(archivo).Replace("\r\n", "\n");
                int corte = texto.IndexOf("\n\n");
                string encabezados = texto.Substring(0, corte), cuerpo = texto.Substring(corte + 2);
                if (encabezados.Contains("Content-Transfer-Encoding: base64"))
                    cuerpo = Encoding.UTF8.GetString(Convert.FromBase64String(cuerpo));
                return encabezados + "\n\n" + cuerpo;
            }).ToList();
        }
    }
}
