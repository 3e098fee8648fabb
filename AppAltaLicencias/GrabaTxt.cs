/*
 * Declares an empty class whose constructor does nothing.
 */
using MySqlX.XDevAPI.Relational;
using System.Windows.Forms;

namespace AppAltaLicencias
{
    class GrabaTxt
    {
        public GrabaTxt()
        {
        }
    }
}
