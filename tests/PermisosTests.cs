/*
 * Drives frmPermisos and the program's entry point the way a user would: it picks groups in
 * cmbGrupos, ticks checkboxes named after a table plus an action, and clicks save buttons. It then
 * reads tbl_Permisos and tbl_Sesiones straight from the database. GlobalVars.strGrupoID stands for
 * the logged-in group, and the tests switch it to check who may save. Groups come from
 * Ayuda.NuevoGrupo, so their starting permission rows are known.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WinVisorApp.Tests
{
    public class PermisosTests
    {
        /// <summary>
        /// The search covers nested containers too. Single throws when no control or more than one
        /// control has that name, so a renamed control fails the test instead of being skipped.
        /// </summary>
        static T Control<T>(Form frm, String strNombre) where T : Control
        {
            return (T)frm.Controls.Find(strNombre, true).Single();
        }

        /// <summary>
        /// Setting SelectedItem raises the combo's selection events as a user's pick would, and the
        /// assertions after each call rely on the form reloading its boxes at that moment.
        /// </summary>
        static void Elegir(Form frm, String GrupoID)
        {
            ComboBox cmb = Control<ComboBox>(frm, "cmbGrupos");
            cmb.SelectedItem = cmb.Items.Cast<ComboBoxItem>().Single(x => x.HiddenValue == GrupoID);
        }

        /// <summary>
        /// Gives "Agregar,Actualizar,Eliminar" for the single row, for example "True,False,False",
        /// and "" when the group has no row for that table.
        /// </summary>
        static String Permisos(String strTabla, String GrupoID)
        {
            return Ayuda.Consulta("SELECT Agregar, Actualizar, Eliminar FROM tbl_Permisos WHERE TableName = '" + strTabla + "' AND GrupoID = " + GrupoID);
        }

        [Fact]
        public void InicioConGrupoYPassword()
        {
            bool fVentana = true;
            // A wrong password must show exactly one message titled Informacion and never open the
            // permissions window. Ayuda.Mensajes closes that modal box so that Main can return.
            Assert.Equal(new[] { "Informacion" }, Ayuda.Mensajes(() => fVentana = Iniciar("1", "mala")));
            Assert.False(fVentana);

            Assert.True(Iniciar("1", "admin"));
            // Iniciar saw the session active while the window was open. Once Main has returned, no
            // session may be left active or without HoraFin.
            Assert.Equal("0", Ayuda.Consulta("SELECT COUNT(*) FROM tbl_Sesiones WHERE Activa = 1 OR HoraFin IS NULL"));
        }

        [Fact]
        public void PantallaDePermisos()
        {
            GlobalVars.strGrupoID = "1";
            // The new group starts with a single row, which allows only adding on tbl_Usuarios.
            String GrupoID = Ayuda.NuevoGrupo("CAPTURA", "tbl_Usuarios,1,0,0");

            using (frmPermisos frm = new frmPermisos())
            {
                frm.Show();
                ComboBox cmb = Control<ComboBox>(frm, "cmbGrupos");
                Assert.Contains("ADMINISTRADORES", cmb.Items.Cast<ComboBoxItem>().Select(x => x.ToString()));

                Elegir(frm, GrupoID);
                Assert.True(Control<CheckBox>(frm, "tbl_UsuariosAgregar").Checked);
                Assert.False(Control<CheckBox>(frm, "tbl_UsuariosActualizar").Checked);
                Elegir(frm, "1");
                Assert.True(Control<CheckBox>(frm, "tbl_FlujoDeTrabajoEliminar").Checked);

                // Con renglon: UPDATE; sin renglon: INSERT.
                Elegir(frm, GrupoID);
                Control<CheckBox>(frm, "tbl_UsuariosActualizar").Checked = true;
                Control<Button>(frm, "btnSaveUserPermit").PerformClick();
                Control<CheckBox>(frm, "tbl_ConfigActualizar").Checked = true;
                Control<Button>(frm, "button1").PerformClick();
                // tbl_Usuarios already had a row, so its update flag changed and its add flag
                // stayed. tbl_Config had no row, so a new one was inserted holding only the ticked
                // box.
                Assert.Equal("True,True,False", Permisos("tbl_Usuarios", GrupoID));
                Assert.Equal("False,True,False", Permisos("tbl_Config", GrupoID));

                // Moving to group 1 and back reloads the boxes from the database, which proves the
                // saves were written. tbl_Grupos2, which has no row, shows up unticked.
                Elegir(frm, "1");
                Elegir(frm, GrupoID);
                Assert.True(Control<CheckBox>(frm, "tbl_UsuariosActualizar").Checked);
                Assert.True(Control<CheckBox>(frm, "tbl_ConfigActualizar").Checked);
                Assert.False(Control<CheckBox>(frm, "tbl_Grupos2Agregar").Checked);

                Control<Button>(frm, "button3").PerformClick();
                // button3 must leave the window hidden or closed.
                Assert.False(frm.Visible);
            }
        }

        [Fact]
        public void SinPermisosNoSeGuarda()
        {
            String GrupoID = Ayuda.NuevoGrupo("SIN PERMISOS", "tbl_Usuarios,1,0,0");
            // The logged-in group is the one being edited, and its only right is adding users.
            // Both saves must then be refused with an Informacion message each and leave the rows
            // as they were.
            GlobalVars.strGrupoID = GrupoID;

            using (frmPermisos frm = new frmPermisos())
            {
                frm.Show();
                Elegir(frm, GrupoID);
                Control<CheckBox>(frm, "tbl_UsuariosEliminar").Checked = true;
                Control<CheckBox>(frm, "tbl_Grupos2Eliminar").Checked = true;
                Assert.Equal(new[] { "Informacion", "Informacion" }, Ayuda.Mensajes(() =>
                {
                    Control<Button>(frm, "btnSaveUserPermit").PerformClick();
                    Control<Button>(frm, "btnSaveGroup").PerformClick();
                }));
            }
            Assert.Equal("True,False,False", Permisos("tbl_Usuarios", GrupoID));
            Assert.Equal("", Permisos("tbl_Grupos2", GrupoID));
        }

        [Fact]
        public void LlaveSoloParaElGrupoUno()
        {
            String GrupoID = Ayuda.NuevoGrupo("LLAVE", "tbl_Permisos,1,1,0");

            using (frmPermisos frm = new frmPermisos())
            {
                frm.Show();
                Elegir(frm, GrupoID);
                Control<CheckBox>(frm, "tbl_PCKeyActualizar").Checked = true;

                GlobalVars.strGrupoID = GrupoID;
                // A group other than 1 may not save tbl_PCKey rights, even with add and update on
                // tbl_Permisos. The refusal is silent: no message and no row.
                Assert.Empty(Ayuda.Mensajes(() => Control<Button>(frm, "button2").PerformClick()));
                Assert.Equal("", Permisos("tbl_PCKey", GrupoID));

                GlobalVars.strGrupoID = "1";
                Control<Button>(frm, "button2").PerformClick();
                Assert.Equal("False,True,False", Permisos("tbl_PCKey", GrupoID));
            }
        }

        [Fact]
        public void SinGrupoElegidoNoSeGuarda()
        {
            GlobalVars.strGrupoID = "1";
            String Antes = Ayuda.Consulta("SELECT * FROM tbl_Permisos");

            using (frmPermisos frm = new frmPermisos())
            {
                frm.Show();
                Assert.Null(Control<ComboBox>(frm, "cmbGrupos").SelectedItem);
                // Only the direct children of groupBox1 are ticked.
                foreach (CheckBox chk in frm.Controls.Find("groupBox1", false).Single().Controls.OfType<CheckBox>())
                {
                    chk.Checked = true;
                }
                // None of these clicks is wrapped in Ayuda.Mensajes, so any modal message from
                // these buttons would block the test. With no group chosen, the table must come
                // out unchanged.
                foreach (String btn in new[] { "btnSaveUserPermit", "btnSaveGroup", "btnSabePermit", "btnSaveUsrGpo", "button1", "button2", "btnSaveFujoDeTrabajo" })
                {
                    Control<Button>(frm, btn).PerformClick();
                }
            }
            Assert.Equal(Antes, Ayuda.Consulta("SELECT * FROM tbl_Permisos"));
        }

        // Arranca el programa con sus argumentos; cierra PERMISOS y dice si habia una sesion activa.
        static bool Iniciar(params String[] args)
        {
            // Stays false when no permissions window ever appears, which happens on a failed
            // login.
            bool fAbierta = false;
            using (Timer timer = new Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (frmPermisos frm in Application.OpenForms.OfType<frmPermisos>().ToList())
                    {
                        fAbierta = Ayuda.Consulta("SELECT COUNT(*) FROM tbl_Sesiones WHERE Activa = 1 AND GrupoID = 1") == "1";
                        frm.Close();
                    }
                };
                timer.Start();
                // Main runs in this thread. The 200 ms timer only ticks inside Main's message
                // loops (Application.Run or MessageBox), where it reads the sessions of group 1
                // while the window is open and then closes the window so that Run returns.
                typeof(frmPermisos).Assembly.EntryPoint.Invoke(null, new Object[] { args });
            }
            return fAbierta;
        }
    }
}
