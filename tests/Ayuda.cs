using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace WinVisorApp.Tests
{
    /// <summary>
    /// Lo que comparten las pruebas: datos propios en la base y el cierre de los mensajes.
    /// </summary>
    static class Ayuda
    {
        static readonly String Cadena = ConfigurationManager.ConnectionStrings["WinVisorApp.Properties.Settings.DBVisorConnectionString"].ConnectionString;

        // Ejecuta la consulta directamente en la base; devuelve los renglones como "a,b;c,d".
        public static String Consulta(String strConsulta)
        {
            List<String> Renglones = new List<String>();
            using (SqlConnection cn = new SqlConnection(Cadena))
            {
                cn.Open();
                SqlDataReader dr = new SqlCommand(strConsulta, cn).ExecuteReader();
                while (dr.Read())
                {
                    Renglones.Add(String.Join(",", Enumerable.Range(0, dr.FieldCount).Select(i => dr[i].ToString())));
                }
            }
            return String.Join(";", Renglones);
        }

        // Un grupo nuevo con sus permisos, cada uno "Tabla,Agregar,Actualizar,Eliminar"; devuelve su ID.
        public static String NuevoGrupo(String strNombre, params String[] Permisos)
        {
            String ID = Consulta("INSERT INTO tbl_Grupos2 (NombreGrupo, Password) VALUES ('" + strNombre + "', 'x'); SELECT MAX(ID) FROM tbl_Grupos2");
            foreach (String p in Permisos)
            {
                String[] v = p.Split(',');
                Consulta(String.Format("INSERT INTO tbl_Permisos (TableName, GrupoID, Agregar, Actualizar, Eliminar) VALUES ('{0}', {1}, {2}, {3}, {4})", v[0], ID, v[1], v[2], v[3]));
            }
            return ID;
        }

        // Ejecuta la accion cerrando cada mensaje que muestre; devuelve sus titulos.
        public static List<String> Mensajes(Action accion)
        {
            List<String> Titulos = new List<String>();
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form frm in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        Titulos.Add(frm.Text);
                        frm.Close();
                    }
                };
                timer.Start();
                accion();
            }
            return Titulos;
        }
    }
}
