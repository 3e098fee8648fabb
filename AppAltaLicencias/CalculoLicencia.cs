/*
 * Derives a numeric license code from a hexadecimal machine string. Each sliding window of three
 * characters produces one decimal digit, and the last three characters produce one more, so an
 * input of length n yields n-2 digits. Input shorter than three characters makes the final
 * Substring call throw.
 */
using System;

namespace AppAltaLicencias
{
    class CalculoLicencia
    {
        public static string ArmaLicencia(string txtMac)
        {
            string codigo = "";
            // For each position i-1, digit = (a*b + c) % 10 over three neighbours. With "12AB" the
            // loop runs only for i=1 and uses '1','2','A': 1*2+10 = 12, which appends "2".
            for (int i = 1; i <= (txtMac.Length - 3); i++)
            {
                int var_a = ConversorHexa(txtMac.Substring(i-1, 1));
                int var_b = ConversorHexa(txtMac.Substring(i, 1));
                int var_c = ConversorHexa(txtMac.Substring(i+1, 1));

                codigo += Convert.ToString( ((var_a * var_b) + var_c) % 10);
            }

            // The last three characters are read in reverse order. For "12AB" this gives B=11,
            // A=10 and '2'=2, so 11*10+2 = 112 and the appended digit is 2, giving "22" in total.
            int x1 = ConversorHexa(txtMac.Substring(txtMac.Length - 1, 1));
            int x2 = ConversorHexa(txtMac.Substring(txtMac.Length - 2, 1));
            int x3 = ConversorHexa(txtMac.Substring(txtMac.Length - 3, 1));

            codigo += Convert.ToString(((x1 * x2) + x3) % 10);

            return codigo;

        }

        /// <summary>
        /// Maps one uppercase hex character to its value. Lowercase letters, separators such as ':'
        /// or '-', and anything else fall to the default and count as 0, so they still add a digit
        /// to the code.
        /// </summary>
        private static int ConversorHexa(string txtHexa)
        {
            int conv = 0;
            switch (txtHexa)
            {
                case "0":
                    conv = 0;
                    break;
                case "1":
                    conv = 1;
                    break;
                case "2":
                    conv = 2;
                    break;
                case "3":
                    conv = 3;
                    break;
                case "4":
                    conv = 4;
                    break;
                case "5":
                    conv = 5;
                    break;
                case "6":
                    conv = 6;
                    break;
                case "7":
                    conv = 7;
                    break;
                case "8":
                    conv = 8;
                    break;
                case "9":
                    conv = 9;
                    break;
                case "A":
                    conv = 10;
                    break;
                case "B":
                    conv = 11;
                    break;
                case "C":
                    conv = 12;
                    break;
                case "D":
                    conv = 13;
                    break;
                case "E":
                    conv = 14;
                    break;
                case "F":
                    conv = 15;
                    break;
                default:
                    conv = 0;
                    break;

            }

            return conv;

        }
    }
}
