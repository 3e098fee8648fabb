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
            // ShowDialog y no Application.Run: Form1 puede cerrarse en su Load, y Application.Run de Mono falla entonces
            new Form1(args[0], args[1]).ShowDialog();
        }
    }
}
