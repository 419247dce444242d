/*
 * Edits per-group permissions. On load it fills the group combo box from tbl_Grupos2 and passes
 * this form and the selected group's HiddenValue to SQLClass.LoadPermits, and it repeats that load
 * whenever the selection changes. Each save button sends one table name, the selected group's
 * HiddenValue, and its own panel's Agregar, Actualizar and Eliminar checkbox states to
 * ActualizarInsertarPermisos.
 */
using System;
using System.Windows.Forms;

namespace WinVisorApp
{
    public partial class frmPermisos : Form
    {
        /// <summary>
        /// Every handler here assigns a new SQLClass to this field before using it, so no state is
        /// carried between calls through it.
        /// </summary>
        SQLClass SQL;

        public frmPermisos()
        {
            InitializeComponent();
        }



        private void button3_Click(object sender, EventArgs e)
        {
			
			this.Close();
        }

        private void frmPermisos_Load(object sender, EventArgs e)
        {
            SQL = new SQLClass();
			
            // Group names are trimmed in the query so padded values show cleanly in the combo box.
            string Command = "SELECT ID, TRIM(NombreGrupo) AS NombreGrupo FROM tbl_Grupos2";

            SQL.FillCombo(cmbGrupos, Command);
			
			cmbGrupos.SelectedText = ""; 
			
            // With no rows in tbl_Grupos2 nothing is selected, so no permits are loaded at
            // startup.
            if (cmbGrupos.SelectedItem != null)
            {
                SQL.LoadPermits(this, ((ComboBoxItem)cmbGrupos.SelectedItem).HiddenValue);
            }
			
            this.CenterToScreen();

        }

        /// <summary>
        /// Reloads the permits for the newly chosen group, using that item's HiddenValue as the
        /// group ID.
        /// </summary>
        private void cmbGrupos_SelectedIndexChanged(object sender, EventArgs e)
        {
            SQL = new SQLClass();

            SQL.LoadPermits(this,((ComboBoxItem) cmbGrupos.SelectedItem).HiddenValue);

        }

        /// <summary>
        /// Saves the USUARIOS panel for the selected group; with no selection the click does
        /// nothing.
        /// </summary>
        private void btnSaveUserPermit_Click(object sender, EventArgs e)
        {
            if (cmbGrupos.SelectedItem != null)
            {
                SQL = new SQLClass();

                string TableName = "tbl_Usuarios";
                string GrupoUsuarioID = ((ComboBoxItem)cmbGrupos.SelectedItem).HiddenValue;

                SQL.ActualizarInsertarPermisos(TableName, GrupoUsuarioID, tbl_UsuariosAgregar.Checked,tbl_UsuariosActualizar.Checked,tbl_UsuariosEliminar.Checked);
            }
        }

        private void btnSaveGroup_Click(object sender, EventArgs e)
        {
            if (cmbGrupos.SelectedItem != null)
            {
                SQL = new SQLClass();

                string TableName = "tbl_Grupos2";
                string GrupoUsuarioID = ((ComboBoxItem)cmbGrupos.SelectedItem).HiddenValue;

                SQL.ActualizarInsertarPermisos(TableName, GrupoUsuarioID, tbl_Grupos2Agregar.Checked, tbl_Grupos2Actualizar.Checked, tbl_Grupos2Eliminar.Checked);
            }
        }

        private void btnSabePermit_Click(object sender, EventArgs e)
        {
            if (cmbGrupos.SelectedItem != null)
            {
                SQL = new SQLClass();

                string TableName = "tbl_Permisos";
                string GrupoUsuarioID = ((ComboBoxItem)cmbGrupos.SelectedItem).HiddenValue;

                SQL.ActualizarInsertarPermisos(TableName, GrupoUsuarioID, tbl_permisosAgregar.Checked, tbl_permisosActualizar.Checked, tbl_permisosEliminar.Checked);
            }
        }

        private void btnSaveUsrGpo_Click(object sender, EventArgs e)
        {
            if (cmbGrupos.SelectedItem != null)
            {
                SQL = new SQLClass();

                string TableName = "tbl_UsuariosGrupo";
                string GrupoUsuarioID = ((ComboBoxItem)cmbGrupos.SelectedItem).HiddenValue;

                SQL.ActualizarInsertarPermisos(TableName, GrupoUsuarioID, tbl_UsuariosGrupoAgregar.Checked, tbl_UsuariosGrupoActualizar.Checked, tbl_UsuariosGrupoEliminar.Checked);
            }
        }

        /// <summary>
        /// Saves the CONFIGURACIÓN panel to tbl_Config. Its Agregar and Eliminar boxes are disabled
        /// in the designer, so the user can only change Actualizar, but all three states are still
        /// sent.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (cmbGrupos.SelectedItem != null)
            {
                SQL = new SQLClass();

                string TableName = "tbl_Config";
                string GrupoUsuarioID = ((ComboBoxItem)cmbGrupos.SelectedItem).HiddenValue;

                SQL.ActualizarInsertarPermisos(TableName, GrupoUsuarioID, tbl_ConfigAgregar.Checked, tbl_ConfigActualizar.Checked, tbl_ConfigEliminar.Checked);
            }
        }

        /// <summary>
        /// Saves the CONFIGURACIÓN LLAVE panel to tbl_PCKey. This is the only save that also
        /// requires GlobalVars.strGrupoID to equal "1"; otherwise the click does nothing. As with
        /// tbl_Config, only its Actualizar box is enabled.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            if (cmbGrupos.SelectedItem != null && GlobalVars.strGrupoID == "1")
            {
                SQL = new SQLClass();

                string TableName = "tbl_PCKey";
                string GrupoUsuarioID = ((ComboBoxItem)cmbGrupos.SelectedItem).HiddenValue;

                SQL.ActualizarInsertarPermisos(TableName, GrupoUsuarioID, tbl_PCKeyAgregar.Checked, tbl_PCKeyActualizar.Checked, tbl_PCKeyEliminar.Checked);
            }
        }

		/// <summary>
		/// Saves the FLUJO DE TRABAJO panel to tbl_FlujoDeTrabajo for the selected group.
		/// </summary>
		private void btnSaveFujoDeTrabajo_Click(object sender, EventArgs e)
        {
            if (cmbGrupos.SelectedItem != null)
            {
                SQL = new SQLClass();

                string TableName = "tbl_FlujoDeTrabajo";
                string GrupoUsuarioID = ((ComboBoxItem)cmbGrupos.SelectedItem).HiddenValue;

                SQL.ActualizarInsertarPermisos(TableName, GrupoUsuarioID, tbl_FlujoDeTrabajoAgregar.Checked, tbl_FlujoDeTrabajoActualizar.Checked, tbl_FlujoDeTrabajoEliminar.Checked);
            }
        }
    }
}
