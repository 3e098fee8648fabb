using System;
using System.Windows.Forms;

namespace WindowsFormsApp1
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // ShowDialog y no Application.Run: Form1 puede cerrarse en su Load, y Application.Run de Mono falla entonces
            new Form1().ShowDialog();
        }
    }
}
