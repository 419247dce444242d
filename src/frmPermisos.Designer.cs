using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WinVisorApp
{
    partial class frmPermisos
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.button3 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbGrupos = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnSaveUserPermit = new System.Windows.Forms.Button();
            this.tbl_UsuariosEliminar = new System.Windows.Forms.CheckBox();
            this.tbl_UsuariosActualizar = new System.Windows.Forms.CheckBox();
            this.tbl_UsuariosAgregar = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnSaveGroup = new System.Windows.Forms.Button();
            this.tbl_Grupos2Eliminar = new System.Windows.Forms.CheckBox();
            this.tbl_Grupos2Actualizar = new System.Windows.Forms.CheckBox();
            this.tbl_Grupos2Agregar = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnSabePermit = new System.Windows.Forms.Button();
            this.tbl_permisosEliminar = new System.Windows.Forms.CheckBox();
            this.tbl_permisosActualizar = new System.Windows.Forms.CheckBox();
            this.tbl_permisosAgregar = new System.Windows.Forms.CheckBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btnSaveUsrGpo = new System.Windows.Forms.Button();
            this.tbl_UsuariosGrupoEliminar = new System.Windows.Forms.CheckBox();
            this.tbl_UsuariosGrupoActualizar = new System.Windows.Forms.CheckBox();
            this.tbl_UsuariosGrupoAgregar = new System.Windows.Forms.CheckBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.tbl_ConfigEliminar = new System.Windows.Forms.CheckBox();
            this.tbl_ConfigActualizar = new System.Windows.Forms.CheckBox();
            this.tbl_ConfigAgregar = new System.Windows.Forms.CheckBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.button2 = new System.Windows.Forms.Button();
            this.tbl_PCKeyEliminar = new System.Windows.Forms.CheckBox();
            this.tbl_PCKeyActualizar = new System.Windows.Forms.CheckBox();
            this.tbl_PCKeyAgregar = new System.Windows.Forms.CheckBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.btnSaveFujoDeTrabajo = new System.Windows.Forms.Button();
            this.tbl_FlujoDeTrabajoEliminar = new System.Windows.Forms.CheckBox();
            this.tbl_FlujoDeTrabajoActualizar = new System.Windows.Forms.CheckBox();
            this.tbl_FlujoDeTrabajoAgregar = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.SuspendLayout();
            // 
            // button3
            // 
            this.button3.BackColor = System.Drawing.Color.Transparent;
            this.button3.BackgroundImage = global::WinVisorApp.Properties.Resources.Close01;
            this.button3.FlatAppearance.BorderSize = 0;
            this.button3.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button3.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.button3.ForeColor = System.Drawing.Color.Transparent;
            this.button3.Location = new System.Drawing.Point(748, 3);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(64, 64);
            this.button3.TabIndex = 15;
            this.button3.UseVisualStyleBackColor = false;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(39, 13);
            this.label1.TabIndex = 16;
            this.label1.Text = "Grupo:";
            // 
            // cmbGrupos
            // 
            this.cmbGrupos.FormattingEnabled = true;
            this.cmbGrupos.Location = new System.Drawing.Point(74, 26);
            this.cmbGrupos.Name = "cmbGrupos";
            this.cmbGrupos.Size = new System.Drawing.Size(326, 21);
            this.cmbGrupos.TabIndex = 17;
            this.cmbGrupos.SelectedIndexChanged += new System.EventHandler(this.cmbGrupos_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnSaveUserPermit);
            this.groupBox1.Controls.Add(this.tbl_UsuariosEliminar);
            this.groupBox1.Controls.Add(this.tbl_UsuariosActualizar);
            this.groupBox1.Controls.Add(this.tbl_UsuariosAgregar);
            this.groupBox1.Location = new System.Drawing.Point(15, 163);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(385, 83);
            this.groupBox1.TabIndex = 18;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "USUARIOS: ";
            // 
            // btnSaveUserPermit
            // 
            this.btnSaveUserPermit.Image = global::WinVisorApp.Properties.Resources.SaveBar;
            this.btnSaveUserPermit.Location = new System.Drawing.Point(317, 27);
            this.btnSaveUserPermit.Name = "btnSaveUserPermit";
            this.btnSaveUserPermit.Size = new System.Drawing.Size(25, 25);
            this.btnSaveUserPermit.TabIndex = 3;
            this.btnSaveUserPermit.UseVisualStyleBackColor = true;
            this.btnSaveUserPermit.Click += new System.EventHandler(this.btnSaveUserPermit_Click);
            // 
            // tbl_UsuariosEliminar
            // 
            this.tbl_UsuariosEliminar.AutoSize = true;
            this.tbl_UsuariosEliminar.Location = new System.Drawing.Point(236, 31);
            this.tbl_UsuariosEliminar.Name = "tbl_UsuariosEliminar";
            this.tbl_UsuariosEliminar.Size = new System.Drawing.Size(62, 17);
            this.tbl_UsuariosEliminar.TabIndex = 2;
            this.tbl_UsuariosEliminar.Text = "Eliminar";
            this.tbl_UsuariosEliminar.UseVisualStyleBackColor = true;
            // 
            // tbl_UsuariosActualizar
            // 
            this.tbl_UsuariosActualizar.AutoSize = true;
            this.tbl_UsuariosActualizar.Location = new System.Drawing.Point(128, 31);
            this.tbl_UsuariosActualizar.Name = "tbl_UsuariosActualizar";
            this.tbl_UsuariosActualizar.Size = new System.Drawing.Size(72, 17);
            this.tbl_UsuariosActualizar.TabIndex = 1;
            this.tbl_UsuariosActualizar.Text = "Actualizar";
            this.tbl_UsuariosActualizar.UseVisualStyleBackColor = true;
            // 
            // tbl_UsuariosAgregar
            // 
            this.tbl_UsuariosAgregar.AutoSize = true;
            this.tbl_UsuariosAgregar.Location = new System.Drawing.Point(24, 31);
            this.tbl_UsuariosAgregar.Name = "tbl_UsuariosAgregar";
            this.tbl_UsuariosAgregar.Size = new System.Drawing.Size(63, 17);
            this.tbl_UsuariosAgregar.TabIndex = 0;
            this.tbl_UsuariosAgregar.Text = "Agregar";
            this.tbl_UsuariosAgregar.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnSaveGroup);
            this.groupBox2.Controls.Add(this.tbl_Grupos2Eliminar);
            this.groupBox2.Controls.Add(this.tbl_Grupos2Actualizar);
            this.groupBox2.Controls.Add(this.tbl_Grupos2Agregar);
            this.groupBox2.Location = new System.Drawing.Point(15, 252);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(385, 83);
            this.groupBox2.TabIndex = 19;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "GRUPOS: ";
            // 
            // btnSaveGroup
            // 
            this.btnSaveGroup.Image = global::WinVisorApp.Properties.Resources.SaveBar;
            this.btnSaveGroup.Location = new System.Drawing.Point(317, 27);
            this.btnSaveGroup.Name = "btnSaveGroup";
            this.btnSaveGroup.Size = new System.Drawing.Size(25, 25);
            this.btnSaveGroup.TabIndex = 3;
            this.btnSaveGroup.UseVisualStyleBackColor = true;
            this.btnSaveGroup.Click += new System.EventHandler(this.btnSaveGroup_Click);
            // 
            // tbl_Grupos2Eliminar
            // 
            this.tbl_Grupos2Eliminar.AutoSize = true;
            this.tbl_Grupos2Eliminar.Location = new System.Drawing.Point(236, 31);
            this.tbl_Grupos2Eliminar.Name = "tbl_Grupos2Eliminar";
            this.tbl_Grupos2Eliminar.Size = new System.Drawing.Size(62, 17);
            this.tbl_Grupos2Eliminar.TabIndex = 2;
            this.tbl_Grupos2Eliminar.Text = "Eliminar";
            this.tbl_Grupos2Eliminar.UseVisualStyleBackColor = true;
            // 
            // tbl_Grupos2Actualizar
            // 
            this.tbl_Grupos2Actualizar.AutoSize = true;
            this.tbl_Grupos2Actualizar.Location = new System.Drawing.Point(128, 31);
            this.tbl_Grupos2Actualizar.Name = "tbl_Grupos2Actualizar";
            this.tbl_Grupos2Actualizar.Size = new System.Drawing.Size(72, 17);
            this.tbl_Grupos2Actualizar.TabIndex = 1;
            this.tbl_Grupos2Actualizar.Text = "Actualizar";
            this.tbl_Grupos2Actualizar.UseVisualStyleBackColor = true;
            // 
            // tbl_Grupos2Agregar
            // 
            this.tbl_Grupos2Agregar.AutoSize = true;
            this.tbl_Grupos2Agregar.Location = new System.Drawing.Point(24, 31);
            this.tbl_Grupos2Agregar.Name = "tbl_Grupos2Agregar";
            this.tbl_Grupos2Agregar.Size = new System.Drawing.Size(63, 17);
            this.tbl_Grupos2Agregar.TabIndex = 0;
            this.tbl_Grupos2Agregar.Text = "Agregar";
            this.tbl_Grupos2Agregar.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnSabePermit);
            this.groupBox3.Controls.Add(this.tbl_permisosEliminar);
            this.groupBox3.Controls.Add(this.tbl_permisosActualizar);
            this.groupBox3.Controls.Add(this.tbl_permisosAgregar);
            this.groupBox3.Location = new System.Drawing.Point(15, 74);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(385, 83);
            this.groupBox3.TabIndex = 20;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "PERMISOS:";
            // 
            // btnSabePermit
            // 
            this.btnSabePermit.Image = global::WinVisorApp.Properties.Resources.SaveBar;
            this.btnSabePermit.Location = new System.Drawing.Point(317, 27);
            this.btnSabePermit.Name = "btnSabePermit";
            this.btnSabePermit.Size = new System.Drawing.Size(25, 25);
            this.btnSabePermit.TabIndex = 3;
            this.btnSabePermit.UseVisualStyleBackColor = true;
            this.btnSabePermit.Click += new System.EventHandler(this.btnSabePermit_Click);
            // 
            // tbl_permisosEliminar
            // 
            this.tbl_permisosEliminar.AutoSize = true;
            this.tbl_permisosEliminar.Location = new System.Drawing.Point(236, 31);
            this.tbl_permisosEliminar.Name = "tbl_permisosEliminar";
            this.tbl_permisosEliminar.Size = new System.Drawing.Size(62, 17);
            this.tbl_permisosEliminar.TabIndex = 2;
            this.tbl_permisosEliminar.Text = "Eliminar";
            this.tbl_permisosEliminar.UseVisualStyleBackColor = true;
            // 
            // tbl_permisosActualizar
            // 
            this.tbl_permisosActualizar.AutoSize = true;
            this.tbl_permisosActualizar.Location = new System.Drawing.Point(128, 31);
            this.tbl_permisosActualizar.Name = "tbl_permisosActualizar";
            this.tbl_permisosActualizar.Size = new System.Drawing.Size(72, 17);
            this.tbl_permisosActualizar.TabIndex = 1;
            this.tbl_permisosActualizar.Text = "Actualizar";
            this.tbl_permisosActualizar.UseVisualStyleBackColor = true;
            // 
            // tbl_permisosAgregar
            // 
            this.tbl_permisosAgregar.AutoSize = true;
            this.tbl_permisosAgregar.Location = new System.Drawing.Point(24, 31);
            this.tbl_permisosAgregar.Name = "tbl_permisosAgregar";
            this.tbl_permisosAgregar.Size = new System.Drawing.Size(63, 17);
            this.tbl_permisosAgregar.TabIndex = 0;
            this.tbl_permisosAgregar.Text = "Agregar";
            this.tbl_permisosAgregar.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.btnSaveUsrGpo);
            this.groupBox4.Controls.Add(this.tbl_UsuariosGrupoEliminar);
            this.groupBox4.Controls.Add(this.tbl_UsuariosGrupoActualizar);
            this.groupBox4.Controls.Add(this.tbl_UsuariosGrupoAgregar);
            this.groupBox4.Location = new System.Drawing.Point(427, 163);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(385, 83);
            this.groupBox4.TabIndex = 20;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "USUARIOS Y GRUPOS: ";
            // 
            // btnSaveUsrGpo
            // 
            this.btnSaveUsrGpo.Image = global::WinVisorApp.Properties.Resources.SaveBar;
            this.btnSaveUsrGpo.Location = new System.Drawing.Point(317, 27);
            this.btnSaveUsrGpo.Name = "btnSaveUsrGpo";
            this.btnSaveUsrGpo.Size = new System.Drawing.Size(25, 25);
            this.btnSaveUsrGpo.TabIndex = 3;
            this.btnSaveUsrGpo.UseVisualStyleBackColor = true;
            this.btnSaveUsrGpo.Click += new System.EventHandler(this.btnSaveUsrGpo_Click);
            // 
            // tbl_UsuariosGrupoEliminar
            // 
            this.tbl_UsuariosGrupoEliminar.AutoSize = true;
            this.tbl_UsuariosGrupoEliminar.Location = new System.Drawing.Point(236, 31);
            this.tbl_UsuariosGrupoEliminar.Name = "tbl_UsuariosGrupoEliminar";
            this.tbl_UsuariosGrupoEliminar.Size = new System.Drawing.Size(62, 17);
            this.tbl_UsuariosGrupoEliminar.TabIndex = 2;
            this.tbl_UsuariosGrupoEliminar.Text = "Eliminar";
            this.tbl_UsuariosGrupoEliminar.UseVisualStyleBackColor = true;
            // 
            // tbl_UsuariosGrupoActualizar
            // 
            this.tbl_UsuariosGrupoActualizar.AutoSize = true;
            this.tbl_UsuariosGrupoActualizar.Location = new System.Drawing.Point(128, 31);
            this.tbl_UsuariosGrupoActualizar.Name = "tbl_UsuariosGrupoActualizar";
            this.tbl_UsuariosGrupoActualizar.Size = new System.Drawing.Size(72, 17);
            this.tbl_UsuariosGrupoActualizar.TabIndex = 1;
            this.tbl_UsuariosGrupoActualizar.Text = "Actualizar";
            this.tbl_UsuariosGrupoActualizar.UseVisualStyleBackColor = true;
            // 
            // tbl_UsuariosGrupoAgregar
            // 
            this.tbl_UsuariosGrupoAgregar.AutoSize = true;
            this.tbl_UsuariosGrupoAgregar.Location = new System.Drawing.Point(24, 31);
            this.tbl_UsuariosGrupoAgregar.Name = "tbl_UsuariosGrupoAgregar";
            this.tbl_UsuariosGrupoAgregar.Size = new System.Drawing.Size(63, 17);
            this.tbl_UsuariosGrupoAgregar.TabIndex = 0;
            this.tbl_UsuariosGrupoAgregar.Text = "Agregar";
            this.tbl_UsuariosGrupoAgregar.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.button1);
            this.groupBox5.Controls.Add(this.tbl_ConfigEliminar);
            this.groupBox5.Controls.Add(this.tbl_ConfigActualizar);
            this.groupBox5.Controls.Add(this.tbl_ConfigAgregar);
            this.groupBox5.Location = new System.Drawing.Point(427, 74);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(385, 83);
            this.groupBox5.TabIndex = 21;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "CONFIGURACIÓN: ";
            // 
            // button1
            // 
            this.button1.Image = global::WinVisorApp.Properties.Resources.SaveBar;
            this.button1.Location = new System.Drawing.Point(317, 27);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(25, 25);
            this.button1.TabIndex = 3;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // tbl_ConfigEliminar
            // 
            this.tbl_ConfigEliminar.AutoSize = true;
            this.tbl_ConfigEliminar.Enabled = false;
            this.tbl_ConfigEliminar.Location = new System.Drawing.Point(236, 31);
            this.tbl_ConfigEliminar.Name = "tbl_ConfigEliminar";
            this.tbl_ConfigEliminar.Size = new System.Drawing.Size(62, 17);
            this.tbl_ConfigEliminar.TabIndex = 2;
            this.tbl_ConfigEliminar.Text = "Eliminar";
            this.tbl_ConfigEliminar.UseVisualStyleBackColor = true;
            // 
            // tbl_ConfigActualizar
            // 
            this.tbl_ConfigActualizar.AutoSize = true;
            this.tbl_ConfigActualizar.Location = new System.Drawing.Point(128, 31);
            this.tbl_ConfigActualizar.Name = "tbl_ConfigActualizar";
            this.tbl_ConfigActualizar.Size = new System.Drawing.Size(72, 17);
            this.tbl_ConfigActualizar.TabIndex = 1;
            this.tbl_ConfigActualizar.Text = "Actualizar";
            this.tbl_ConfigActualizar.UseVisualStyleBackColor = true;
            // 
            // tbl_ConfigAgregar
            // 
            this.tbl_ConfigAgregar.AutoSize = true;
            this.tbl_ConfigAgregar.Enabled = false;
            this.tbl_ConfigAgregar.Location = new System.Drawing.Point(24, 31);
            this.tbl_ConfigAgregar.Name = "tbl_ConfigAgregar";
            this.tbl_ConfigAgregar.Size = new System.Drawing.Size(63, 17);
            this.tbl_ConfigAgregar.TabIndex = 0;
            this.tbl_ConfigAgregar.Text = "Agregar";
            this.tbl_ConfigAgregar.UseVisualStyleBackColor = true;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.button2);
            this.groupBox6.Controls.Add(this.tbl_PCKeyEliminar);
            this.groupBox6.Controls.Add(this.tbl_PCKeyActualizar);
            this.groupBox6.Controls.Add(this.tbl_PCKeyAgregar);
            this.groupBox6.Location = new System.Drawing.Point(427, 252);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(385, 83);
            this.groupBox6.TabIndex = 22;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "CONFIGURACIÓN LLAVE: ";
            // 
            // button2
            // 
            this.button2.Image = global::WinVisorApp.Properties.Resources.SaveBar;
            this.button2.Location = new System.Drawing.Point(317, 27);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(25, 25);
            this.button2.TabIndex = 3;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // tbl_PCKeyEliminar
            // 
            this.tbl_PCKeyEliminar.AutoSize = true;
            this.tbl_PCKeyEliminar.Enabled = false;
            this.tbl_PCKeyEliminar.Location = new System.Drawing.Point(236, 31);
            this.tbl_PCKeyEliminar.Name = "tbl_PCKeyEliminar";
            this.tbl_PCKeyEliminar.Size = new System.Drawing.Size(62, 17);
            this.tbl_PCKeyEliminar.TabIndex = 2;
            this.tbl_PCKeyEliminar.Text = "Eliminar";
            this.tbl_PCKeyEliminar.UseVisualStyleBackColor = true;
            // 
            // tbl_PCKeyActualizar
            // 
            this.tbl_PCKeyActualizar.AutoSize = true;
            this.tbl_PCKeyActualizar.Location = new System.Drawing.Point(128, 31);
            this.tbl_PCKeyActualizar.Name = "tbl_PCKeyActualizar";
            this.tbl_PCKeyActualizar.Size = new System.Drawing.Size(72, 17);
            this.tbl_PCKeyActualizar.TabIndex = 1;
            this.tbl_PCKeyActualizar.Text = "Actualizar";
            this.tbl_PCKeyActualizar.UseVisualStyleBackColor = true;
            // 
            // tbl_PCKeyAgregar
            // 
            this.tbl_PCKeyAgregar.AutoSize = true;
            this.tbl_PCKeyAgregar.Enabled = false;
            this.tbl_PCKeyAgregar.Location = new System.Drawing.Point(24, 31);
            this.tbl_PCKeyAgregar.Name = "tbl_PCKeyAgregar";
            this.tbl_PCKeyAgregar.Size = new System.Drawing.Size(63, 17);
            this.tbl_PCKeyAgregar.TabIndex = 0;
            this.tbl_PCKeyAgregar.Text = "Agregar";
            this.tbl_PCKeyAgregar.UseVisualStyleBackColor = true;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.btnSaveFujoDeTrabajo);
            this.groupBox7.Controls.Add(this.tbl_FlujoDeTrabajoEliminar);
            this.groupBox7.Controls.Add(this.tbl_FlujoDeTrabajoActualizar);
            this.groupBox7.Controls.Add(this.tbl_FlujoDeTrabajoAgregar);
            this.groupBox7.Location = new System.Drawing.Point(15, 347);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(385, 83);
            this.groupBox7.TabIndex = 23;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "FLUJO DE TRABAJO: ";
            // 
            // btnSaveFujoDeTrabajo
            // 
            this.btnSaveFujoDeTrabajo.Image = global::WinVisorApp.Properties.Resources.SaveBar;
            this.btnSaveFujoDeTrabajo.Location = new System.Drawing.Point(317, 27);
            this.btnSaveFujoDeTrabajo.Name = "btnSaveFujoDeTrabajo";
            this.btnSaveFujoDeTrabajo.Size = new System.Drawing.Size(25, 25);
            this.btnSaveFujoDeTrabajo.TabIndex = 3;
            this.btnSaveFujoDeTrabajo.UseVisualStyleBackColor = true;
            this.btnSaveFujoDeTrabajo.Click += new System.EventHandler(this.btnSaveFujoDeTrabajo_Click);
            // 
            // tbl_FlujoDeTrabajoEliminar
            // 
            this.tbl_FlujoDeTrabajoEliminar.AutoSize = true;
            this.tbl_FlujoDeTrabajoEliminar.Location = new System.Drawing.Point(236, 31);
            this.tbl_FlujoDeTrabajoEliminar.Name = "tbl_FlujoDeTrabajoEliminar";
            this.tbl_FlujoDeTrabajoEliminar.Size = new System.Drawing.Size(62, 17);
            this.tbl_FlujoDeTrabajoEliminar.TabIndex = 2;
            this.tbl_FlujoDeTrabajoEliminar.Text = "Eliminar";
            this.tbl_FlujoDeTrabajoEliminar.UseVisualStyleBackColor = true;
            // 
            // tbl_FlujoDeTrabajoActualizar
            // 
            this.tbl_FlujoDeTrabajoActualizar.AutoSize = true;
            this.tbl_FlujoDeTrabajoActualizar.Location = new System.Drawing.Point(128, 31);
            this.tbl_FlujoDeTrabajoActualizar.Name = "tbl_FlujoDeTrabajoActualizar";
            this.tbl_FlujoDeTrabajoActualizar.Size = new System.Drawing.Size(72, 17);
            this.tbl_FlujoDeTrabajoActualizar.TabIndex = 1;
            this.tbl_FlujoDeTrabajoActualizar.Text = "Actualizar";
            this.tbl_FlujoDeTrabajoActualizar.UseVisualStyleBackColor = true;
            // 
            // tbl_FlujoDeTrabajoAgregar
            // 
            this.tbl_FlujoDeTrabajoAgregar.AutoSize = true;
            this.tbl_FlujoDeTrabajoAgregar.Location = new System.Drawing.Point(24, 31);
            this.tbl_FlujoDeTrabajoAgregar.Name = "tbl_FlujoDeTrabajoAgregar";
            this.tbl_FlujoDeTrabajoAgregar.Size = new System.Drawing.Size(63, 17);
            this.tbl_FlujoDeTrabajoAgregar.TabIndex = 0;
            this.tbl_FlujoDeTrabajoAgregar.Text = "Agregar";
            this.tbl_FlujoDeTrabajoAgregar.UseVisualStyleBackColor = true;
            // 
            // frmPermisos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(827, 442);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cmbGrupos);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button3);
            this.Name = "frmPermisos";
            this.Text = "PERMISOS";
            this.Load += new System.EventHandler(this.frmPermisos_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbGrupos;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnSaveUserPermit;
        private System.Windows.Forms.CheckBox tbl_UsuariosEliminar;
        private System.Windows.Forms.CheckBox tbl_UsuariosActualizar;
        private System.Windows.Forms.CheckBox tbl_UsuariosAgregar;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnSaveGroup;
        private System.Windows.Forms.CheckBox tbl_Grupos2Eliminar;
        private System.Windows.Forms.CheckBox tbl_Grupos2Actualizar;
        private System.Windows.Forms.CheckBox tbl_Grupos2Agregar;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnSabePermit;
        private System.Windows.Forms.CheckBox tbl_permisosEliminar;
        private System.Windows.Forms.CheckBox tbl_permisosActualizar;
        private System.Windows.Forms.CheckBox tbl_permisosAgregar;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button btnSaveUsrGpo;
        private System.Windows.Forms.CheckBox tbl_UsuariosGrupoEliminar;
        private System.Windows.Forms.CheckBox tbl_UsuariosGrupoActualizar;
        private System.Windows.Forms.CheckBox tbl_UsuariosGrupoAgregar;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.CheckBox tbl_ConfigEliminar;
        private System.Windows.Forms.CheckBox tbl_ConfigActualizar;
        private System.Windows.Forms.CheckBox tbl_ConfigAgregar;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.CheckBox tbl_PCKeyEliminar;
        private System.Windows.Forms.CheckBox tbl_PCKeyActualizar;
        private System.Windows.Forms.CheckBox tbl_PCKeyAgregar;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.Button btnSaveFujoDeTrabajo;
        private System.Windows.Forms.CheckBox tbl_FlujoDeTrabajoEliminar;
        private System.Windows.Forms.CheckBox tbl_FlujoDeTrabajoActualizar;
        private System.Windows.Forms.CheckBox tbl_FlujoDeTrabajoAgregar;
    }
}
