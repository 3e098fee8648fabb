/*
 * Looks up the license rows for one machine identifier in the MySQL licencias table and returns
 * them as a DataTable. Fill opens and closes the connection on its own, so an empty table just
 * means there was no match.
 */
using MySql.Data.MySqlClient;
using System.Configuration;
using System.Data;

namespace AppAltaLicencias
{
    class BuscarDatoMysql
    {

        public static DataTable Buscar(string num_mac)
        {
            DataTable tabla = new DataTable();
            MySqlConnection cnn_mysql = new MySqlConnection(ConfigurationManager.AppSettings["ConexionMysql"]);
            MySqlCommand comando = new MySqlCommand(@"SELECT lic_num_mac, lic_numero, lic_mail_confirmado FROM licencias WHERE lic_num_mac=@num_mac", cnn_mysql);
            comando.Parameters.AddWithValue("@num_mac", num_mac);

            MySqlDataAdapter adapt = new MySqlDataAdapter(comando);
            adapt.Fill(tabla);
            return tabla;
        }

    }
}
