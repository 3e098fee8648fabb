using System;
using System.Windows.Forms;

namespace AppAltaLicencias
{
    static class Program
    {
        // args[0]: idioma (Spanish, English o Portugues); args[1]: modo (L licencia, A actualizar datos)
        [STAThread]
        static void Main(string[] args)
        {
            new Form1(args[0], args[1]).ShowDialog();
        }
    }
}
