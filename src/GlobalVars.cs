/*
 * Holds one string and three flags as static fields that any code in the application can read or
 * change.
 */
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Management;

namespace WinVisorApp
{
    public static class GlobalVars
    {
        /// <summary>
        /// Starts null until assigned, and the flags start false, as static field defaults.
        /// </summary>
        public static string strGrupoID;
        public static bool fAgregando;
        public static bool fEditando;

        public static bool fSesionIniciada;
    }

}
