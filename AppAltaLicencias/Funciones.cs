/*
 * Static string and number helpers that take 1-based positions, clamp lengths instead of throwing,
 * left-pad trimmed text and treat zero as blank. The two-argument Substr passes the full length to
 * the three-argument one, which trims it.
 */
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;


namespace AppAltaLicencias
{
    public class Funciones
    {

        public static String Substr(String valor, Int32 desde, Int32 longitud)
        {
            // Clamps the length to what remains after the 1-based start: for Substr("abcdef", 3,
            // 10), 3+10-1=12 exceeds 6, so the length becomes 6-3+1=4 and the result is "cdef".
            if (desde + longitud - 1 > valor.Length) longitud = valor.Length - desde + 1;
            if (longitud <= 0) return "";
            else return valor.Substring(desde-1, longitud);
        }

        public static String Substr(String valor, Int32 desde)
        {
            Int32 longitud = valor.Length;
            if (longitud <= 0 || desde > longitud) return "";
            return Substr(valor, desde, longitud);
        }

        public static Int32 Len(String valor)
        {
            return valor.Length;
        }

        public static String Alltrim(String valor)
        {
            return valor.Trim();
        }
        public static String Rellenar(String valor, Char caracter, Int32 cantidad)
        {
            // Trimmed text longer than cantidad comes back untrimmed. Otherwise the text is
            // trimmed and left-padded, so Rellenar(" 42", '0', 5) gives "00042".
            if (valor.Trim().Length > cantidad) return valor;
            if (cantidad < 1) return valor;
            else return new String(caracter, cantidad - valor.Trim().Length) + valor.Trim();
        }
        public static String Space(Int32 longitud)
        {
            return new String(' ', longitud);
        }
        public static Boolean En_Blanco(Int16 iEntrada)
        {
            if (iEntrada == 0) return true;
            return false;
        }
        public static Boolean En_Blanco(Int32 iEntrada)
        {
            if (iEntrada == 0) return true;
            return false;
        }
        public static Boolean En_Blanco(Decimal iEntrada)
        {
            if (iEntrada == 0) return true;
            return false;
        }
    }
}
