/*
 * Logs in from the command line and, when that works, runs the permissions window until it closes
 * and then ends the session; a failed or malformed login only shows a message.
 */
using System;
using System.Windows.Forms;

namespace WinVisorApp
{
    static class Program
    {
        /// <summary>
        /// Inicia sesion con el grupo y su contraseña: WinVisorApp.exe GrupoID Password
        /// </summary>
        [STAThread]
        static void Main(String[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            SQLClass SQL = new SQLClass();
            // Any argument count other than two gives an empty ID, which is the failure case;
            // LogIn receives the password first, then the group ID.
            String strSesionID = args.Length == 2 ? SQL.LogIn(args[1], args[0]) : "";

            if (strSesionID != "")
            {
                GlobalVars.strGrupoID = args[0];
                GlobalVars.fSesionIniciada = true;
                Application.Run(new frmPermisos());
                SQL.CloseSession();
            }
            else
            {
                MessageBox.Show("Grupo o contraseña incorrectos", "Informacion", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}
