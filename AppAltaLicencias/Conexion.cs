/*
 * Wraps one SQL Server connection built from the ConexionSql app setting. Ejecutar runs a raw
 * query string and fills a new DataSet under the given table name. Fill opens the connection by
 * itself when Abrir was not called.
 */
using System.Configuration;
using System.Data.SqlClient;
using System.Data;

namespace AppAltaLicencias
{
    class Conexion
    {
        private SqlConnection Con;
        public Conexion()
        {
            string Cadena = ConfigurationManager.AppSettings["ConexionSql"];
            Con = new SqlConnection(Cadena);
        }
        public void Abrir()
        {
            Con.Open();
        }
        public void Cerrar()
        {
            Con.Close();
        }

        public DataSet Ejecutar(string Comando, string Tabla)
        {
            SqlDataAdapter Adaptador = new SqlDataAdapter(Comando, Con);
            DataSet DS = new DataSet();
            Adaptador.Fill(DS, Tabla);
            return DS;
        }

    }
}
