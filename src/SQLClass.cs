/*
 * Wraps one SQL Server connection, read from the application configuration, and uses it for the
 * program's data access and for binding results to WinForms controls. Most public methods call
 * getConexion to create or reopen the shared connection, run their commands and finish with
 * CloseConexion, so each call starts from a closed connection. The transactional writes pair the
 * data change with a tbl_Logs row in one SqlTransaction, so both commit or both roll back. Several
 * writes first call VerificarPermisos, which checks the group held in GlobalVars.strGrupoID and
 * closes the connection again, so callers reopen it afterwards. Errors on most write paths are
 * shown in message boxes and turned into a false, -1 or empty result instead of being thrown. The
 * class also draws QR bitmaps and attaches key handlers that limit TextBox input to the column
 * types read from INFORMATION_SCHEMA.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Configuration;
using System.Data;
using QRCoder;
using System.Drawing;
using System.IO;

namespace WinVisorApp
{
    class SQLClass
    {
        /// <summary>
        /// Shared by every method: created on the first getConexion call and then reused, with each
        /// operation opening and closing this same instance.
        /// </summary>
        SqlConnection conexion;
        /// <summary>
        /// Set once by the constructor and used only when the connection object is first created.
        /// </summary>
        String CadenaConexion;
        public SQLClass()
        {
            // ConnectionStrings returns null for an unknown name, so a missing entry makes this
            // line throw NullReferenceException when the class is constructed.
            CadenaConexion = ConfigurationManager.ConnectionStrings["WinVisorApp.Properties.Settings.DBVisorConnectionString"].ConnectionString;
        }

        /// <summary>
        /// Creates the connection on first use and opens it when its state is Closed. If Open
        /// fails, the error is shown and the still-closed connection is returned. Callers that then
        /// check State and call Open themselves get the exception a second time, this time
        /// unhandled.
        /// </summary>
        private SqlConnection getConexion()
        {
            if (conexion==null)
            {
                conexion = new SqlConnection(CadenaConexion);                
            }
            try
            {
                if (conexion.State== System.Data.ConnectionState.Closed)
                {                    
                    conexion.Open();
                }

            } catch (Exception e)
            {

                System.Windows.Forms.MessageBox.Show(e.Message);
            }
            return conexion;
        }

        /// <summary>
        /// Closes the connection but keeps the object, so the next getConexion reopens the same
        /// instance. Returns true whenever a connection object exists, even if it was already
        /// closed, and false only before the first getConexion.
        /// </summary>
        private Boolean CloseConexion()
        {
            Boolean fResult = false;
            if(conexion != null)
            {
                if (conexion.State == ConnectionState.Open)
                {
                    conexion.Close();
                }
                    
                fResult = true;
            }            
            return fResult;
        }

        private void AgregarParametro(SqlCommand cm, String strNombre, Object valor)
        {
            // A null value is sent as an empty string, not as DBNull. AddWithValue infers the SQL
            // type from the CLR type, so a Boolean goes as bit and a String as nvarchar.
            cm.Parameters.AddWithValue(strNombre, valor ?? String.Empty);
        }

        #region Application Methods



        public void AddUser(int SessionID, String Nombre, String ApellidoM, String ApellidoP , String NumeroDeEmpeado)
        {
            // The permission is checked for the group in GlobalVars.strGrupoID. The check leaves
            // the connection closed.
            if (VerificarPermisos( "tbl_Usuarios","Agregar") ) {
                // getConexion reopens the connection that VerificarPermisos closed, because
                // BeginTransaction needs an open connection.
                SqlTransaction Transaction = getConexion().BeginTransaction();
                try
                {
                    // The INSERT has no column list, so the table must accept exactly these four
                    // values in this order.
                    String strC = "INSERT INTO tbl_Usuarios VALUES (@Nombre,@ApellidoM,@ApellidoP,@NumeroDeEmpeado);" ;
                    SqlCommand cm = new SqlCommand(strC, conexion, Transaction);
                    AgregarParametro(cm, "@Nombre", Nombre);
                    AgregarParametro(cm, "@ApellidoM", ApellidoM);
                    AgregarParametro(cm, "@ApellidoP", ApellidoP);
                    AgregarParametro(cm, "@NumeroDeEmpeado", NumeroDeEmpeado);
                    cm.ExecuteNonQuery();

                    // The log row records the logged-in group from GlobalVars and runs in the same
                    // transaction, so a failed log insert also undoes the user insert.
                    cm = new SqlCommand("INSERT INTO tbl_Logs (TableName,GroupID,Agregar,FechaHora) VALUES ('tbl_Usuarios',@GrupoID,1,GETDATE())", conexion, Transaction);
                    AgregarParametro(cm, "@GrupoID", GlobalVars.strGrupoID);
                    cm.ExecuteNonQuery();

                    Transaction.Commit();

                }
                catch (Exception e)
                {
                    System.Windows.Forms.MessageBox.Show(e.Message);
                    Transaction.Rollback();
                }
                finally
                {
                    // Runs after both commit and rollback, so the connection is closed whatever
                    // the outcome.
                    CloseConexion();
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("No tiene perimisos para realizar esta operacion", "Informacion", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Updates the row named ConfigName and logs the change under the GrupoID argument. The
        /// permission check, however, uses GlobalVars.strGrupoID. If no row has that name, the
        /// UPDATE changes 0 rows, the log row is still written and the result is true. Returns
        /// false when the transaction fails or permission is denied.
        /// </summary>
        public Boolean SaveConfig(String  ConfigName, String ConfigValue, String GrupoID)
        {
            Boolean fResult = false;
            getConexion();

            if (VerificarPermisos("tbl_Config", "Actualizar"))
            {
                // VerificarPermisos closed the connection opened at the start of the method, so it
                // is reopened here before the transaction begins.
                if (conexion.State == ConnectionState.Closed)
                {
                    conexion.Open();
                }
            
                SqlTransaction Transaction = conexion.BeginTransaction();
                try
                {

                    SqlCommand cm = new SqlCommand("UPDATE tbl_Config SET ConfigValue = @ConfigValue WHERE ConfigName = @ConfigName", conexion, Transaction);
                    AgregarParametro(cm, "@ConfigValue", ConfigValue);
                    AgregarParametro(cm, "@ConfigName", ConfigName);
                    cm.ExecuteNonQuery();

                    cm = new SqlCommand("INSERT INTO tbl_Logs (TableName,GroupID,Actualizar,FechaHora) VALUES ('tbl_Config',@GrupoID,1,GETDATE())", conexion, Transaction);
                    AgregarParametro(cm, "@GrupoID", GrupoID);
                    cm.ExecuteNonQuery();


                    Transaction.Commit();
                    fResult = true;
                }
                catch (Exception e)
                {

                    System.Windows.Forms.MessageBox.Show(e.Message);
                    Transaction.Rollback();
                    fResult = false;
                }
                finally
                {
                    CloseConexion();
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("No tiene perimisos para actualizar", "Informacion", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
            return fResult;
        }

        /// <summary>
        /// Rebuilds the grid from any query text. It adds one text column per result field, named
        /// and headed by the field name, and one row per record. Every value goes through ToString,
        /// so DBNull shows as an empty cell. The optional button columns are appended after the
        /// data columns, so with N fields "Imprimir" sits at index N, and "Finalizar" at N or N+1
        /// depending on whether the print column was added.
        /// </summary>
        public void FillGrid(System.Windows.Forms.DataGridView ObjGrid , String strConsulta, Boolean fPrintBtn = false, Boolean fActivBtn = false )
        {
            ObjGrid.Rows.Clear();
            ObjGrid.Columns.Clear();
            getConexion();
            if (conexion.State == ConnectionState.Closed)
            {
                conexion.Open();
            }

            SqlCommand cm = new SqlCommand(strConsulta, conexion);
            SqlDataReader dr = cm.ExecuteReader();

            String[] Columnas = new String[dr.FieldCount];


            for (int i = 0; i < dr.FieldCount; i++)
            {
                ObjGrid.Columns.Add(dr.GetName(i), dr.GetName(i));
                Columnas[i] = dr.GetName(i);
            }

            while (dr.Read())
            {
                System.Windows.Forms.DataGridViewRow row = new System.Windows.Forms.DataGridViewRow();
                // CreateCells copies the grid's current column layout. The button columns are
                // added later, so each row gets exactly FieldCount cells, matching the loop below.
                row.CreateCells(ObjGrid);
                for (int i = 0; i < dr.FieldCount; i++)
                {
                    row.Cells[i].Value = dr[i].ToString();
                }
                ObjGrid.Rows.Add(row);
            }           
           

            ObjGrid.AutoResizeColumns();


            // Adds 10 pixels to each auto-sized width. A column measured at 85 px becomes 95 px.
            for (int i = 0; i < ObjGrid.Columns.Count; i++)
            {
                int colw = ObjGrid.Columns[i].Width + 10;
                ObjGrid.Columns[i].Width = colw;
            }

            // Turning off the new-row placeholder leaves Rows holding only query records, and
            // MultiSelect off limits the selection to one row.
            ObjGrid.AllowUserToAddRows = false;
            ObjGrid.MultiSelect = false;

            if (fPrintBtn)
            {
                System.Windows.Forms.DataGridViewButtonColumn btnPrint = new System.Windows.Forms.DataGridViewButtonColumn();
                btnPrint.HeaderText = "Imprimir";
                btnPrint.Text = "Imprimir";
                btnPrint.Name = "btnGridPrint";
                btnPrint.UseColumnTextForButtonValue = true;
                ObjGrid.Columns.Add(btnPrint);
            }

            if (fActivBtn)
            {
                System.Windows.Forms.DataGridViewButtonColumn btnActiv = new System.Windows.Forms.DataGridViewButtonColumn();
                btnActiv.HeaderText = "Finalizar";
                btnActiv.Text = "Finalizar";
                btnActiv.Name = "btnGridAciv";
                btnActiv.UseColumnTextForButtonValue = true;
                ObjGrid.Columns.Add(btnActiv);
            }

           

            CloseConexion();
        }

        /// <summary>
        /// Clears the combo box, then adds one ComboBoxItem per record, passing column 1 first and
        /// column 0 second. The query must therefore return at least two columns, or dr[1] throws
        /// IndexOutOfRangeException.
        /// </summary>
        public void FillCombo(System.Windows.Forms.ComboBox objCmb, String strConsulta)
        {
            objCmb.Items.Clear();
            getConexion();
            if (conexion.State == ConnectionState.Closed)
            {
                conexion.Open();
            }

            SqlCommand cm = new SqlCommand(strConsulta, conexion);
            SqlDataReader dr =  cm.ExecuteReader();

            while (dr.Read())
            {
                objCmb.Items.Add(new ComboBoxItem(dr[1].ToString(), dr[0].ToString()));
            }

            CloseConexion();
        }        

        /// <summary>
        /// Adds the user to the group unless that pair already exists. A duplicate shows a notice
        /// and returns false. The check is a SELECT on the same connection, followed by a
        /// transaction that inserts the pair and a tbl_Logs row. Returns true only after a
        /// successful commit.
        /// </summary>
        public Boolean AddUserToGroup(String SessionID, String GrupoID, String UsuarioID)
        {
            Boolean fResult = false;
            if (VerificarPermisos("tbl_UsuariosGrupo", "Agregar"))
            {
                String strConsulta = "SELECT * FROM tbl_UsuariosGrupo WHERE GrupoID = @GrupoID AND UsuarioID = @UsuarioID";
                getConexion();
                if (conexion.State == ConnectionState.Closed)
                {
                    conexion.Open();
                }

                SqlCommand cm = new SqlCommand(strConsulta, conexion);
                AgregarParametro(cm, "@GrupoID", GrupoID);
                AgregarParametro(cm, "@UsuarioID", UsuarioID);
                SqlDataReader dr = cm.ExecuteReader();

                if (!dr.HasRows)
                {
                    // The reader is closed before the transaction starts, so the connection is
                    // free for the insert commands.
                    dr.Close();
                    SqlTransaction Transaction = conexion.BeginTransaction();
                    try
                    {
                        cm = new SqlCommand("INSERT INTO tbl_UsuariosGrupo (GrupoID, UsuarioID) VALUES (@GrupoID,@UsuarioID)", conexion, Transaction);
                        AgregarParametro(cm, "@GrupoID", GrupoID);
                        AgregarParametro(cm, "@UsuarioID", UsuarioID);
                        cm.ExecuteNonQuery();

                        cm = new SqlCommand("INSERT INTO tbl_Logs (TableName,GroupID,Agregar,FechaHora) VALUES ('tbl_UsuariosGrupo',@GrupoID,1,GETDATE())", conexion, Transaction);
                        AgregarParametro(cm, "@GrupoID", GrupoID);
                        cm.ExecuteNonQuery();

                        Transaction.Commit();
                        fResult = true;

                    }
                    catch (Exception ex)
                    {
                        System.Windows.Forms.MessageBox.Show("ERROR: " + ex.Message, "¡Error!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                        Transaction.Rollback();
                        fResult = false;
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("¡Este usuario ya existe en este grupo!", "Información...", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }

                CloseConexion();

            }
            else
            {
                System.Windows.Forms.MessageBox.Show("No tiene perimisos para realizar esta operación.", "Informacion", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
            return fResult;
        }

        /// <summary>
        /// Looks for a tbl_Grupos2 row matching both the password and the group ID. On a match it
        /// inserts an active session (Activa = 1) and a log row in one transaction. It then
        /// returns, as a string, MAX(ID) over all active sessions. Returns an empty string when
        /// nothing matches or any step fails.
        /// </summary>
        public String LogIn(String strPass, String GrupoID)
        {
            String fResult = "";
            String strConsulta = "SELECT ID FROM tbl_Grupos2 WHERE Password = @Password AND ID = @GrupoID;";
            getConexion();
            if (conexion.State == ConnectionState.Closed)
            {
                conexion.Open();
            }

            SqlCommand cm = new SqlCommand(strConsulta, conexion);
            AgregarParametro(cm, "@Password", strPass);
            AgregarParametro(cm, "@GrupoID", GrupoID);
            SqlDataReader dr = cm.ExecuteReader();

            if(dr.HasRows)
            {
                dr.Close();
                SqlTransaction Transaction = conexion.BeginTransaction();
                try
                {
                    cm = new SqlCommand("INSERT INTO tbl_Sesiones (FECHA,HoraInicio,GrupoID,Activa) VALUES (GETDATE(),GETDATE(),@GrupoID,1)", conexion, Transaction);
                    AgregarParametro(cm, "@GrupoID", GrupoID);
                    cm.ExecuteNonQuery();

                    cm = new SqlCommand("INSERT INTO tbl_Logs (TableName,GroupID,Agregar,FechaHora) VALUES ('tbl_Sesiones',@GrupoID,1,GETDATE())", conexion, Transaction);
                    AgregarParametro(cm, "@GrupoID", GrupoID);
                    cm.ExecuteNonQuery();

                    Transaction.Commit();

                    // Runs after Commit without a transaction, so the new session row is already
                    // visible to this query.
                    dr = new SqlCommand("SELECT MAX(ID) FROM tbl_Sesiones WHERE Activa = 1", conexion).ExecuteReader();

                    if (dr.Read())
                    {
                       fResult = dr[0].ToString();
                    }                   

                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show("ERROR: " + ex.Message, "¡Error!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                    // Transaction.Connection becomes null once the transaction has committed or
                    // rolled back. A failure after Commit, such as in the MAX(ID) read, therefore
                    // skips Rollback, which would otherwise throw.
                    if (Transaction.Connection != null)
                    {
                        Transaction.Rollback();
                    }
                    fResult = "";
                }
            }

            CloseConexion();

            return fResult;
        }

        /// <summary>
        /// Ends every session with Activa = 1, not only one, and stamps HoraFin with the server
        /// time. It writes no log row and makes no permission check.
        /// </summary>
        public void CloseSession()
        {
            String strConsulta = "UPDATE tbl_Sesiones SET Activa = 0, HoraFin = GETDATE() WHERE Activa = 1;";
            getConexion();
            if (conexion.State == ConnectionState.Closed)
            {
                conexion.Open();
            }

            SqlCommand cm = new SqlCommand(strConsulta, conexion);
            cm.ExecuteNonQuery();

            CloseConexion();
        }

        /// <summary>
        /// Reads Pass from the tbl_PCKey row with ID 1 and passes it through EncryptMD5.Decrypt.
        /// Returns true only when the result equals strPass exactly, using ordinal, case-sensitive
        /// comparison. A missing row or an empty stored value skips decryption and returns false.
        /// </summary>
        public Boolean AdminPssCheck(String strPass)
        {
           
            Boolean fResult = false;
            String strConsulta = "SELECT Pass FROM tbl_PCKey WHERE ID = 1";
            String strPassDES = "";
            getConexion();
            if (conexion.State == ConnectionState.Closed)
            {
                conexion.Open();
            }

            SqlCommand cm = new SqlCommand(strConsulta, conexion);
            SqlDataReader dr = cm.ExecuteReader();

            if (dr.HasRows && dr.Read())
            {
                strPassDES = dr["Pass"].ToString();
            }

            if (strPassDES != "")
            {
                EncryptMD5 enc = new EncryptMD5();
                strPassDES = enc.Decrypt(strPassDES);

                if (strPassDES == strPass)
                {
                    fResult = true;
                }
            }

            CloseConexion();

            return fResult;
        }

        /// <summary>
        /// Writes the ArchivoDWF bytes of the given model to Workinfile.dwf, overwriting any
        /// earlier file. Returns false when no row has that ID. A DBNull column makes the Byte[]
        /// cast throw InvalidCastException.
        /// </summary>
        public Boolean SaveWorkFile(String ID)
        {
            Boolean fResult=false;
            String strConsulta = "SELECT ArchivoDWF from tbl_Modelos where ID = @ID;";
            getConexion();
            if (conexion.State == ConnectionState.Closed)
            {
                conexion.Open();
            }

            SqlCommand cm = new SqlCommand(strConsulta, conexion);
            AgregarParametro(cm, "@ID", ID);

            SqlDataReader dr = cm.ExecuteReader();

            if (dr.Read())
            {
                // The path is built from the process's current directory, which can differ from
                // the executable's folder.
                String filePath = Directory.GetCurrentDirectory() + @"\Workinfile.dwf";
                Byte[] ba = (Byte[])dr["ArchivoDWF"];

                System.IO.File.WriteAllBytes(filePath, ba);
                fResult = true;
            }

            CloseConexion();
            return fResult;
        }

        /// <summary>
        /// Scans the open forms without touching the database. Returns true if any of them is a
        /// FrmWorkDisplay or a type derived from it.
        /// </summary>
        public Boolean VerificarVentanaDeTrabajoAbierta()
        {
            Boolean fResult = false;
            if (System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().FirstOrDefault(x => x is FrmWorkDisplay) != null)
            {
                fResult = true;               
            }
            return fResult;
        }

        /// <summary>
        /// Inserts a work-flow row (Impreso = 0, Activo = 1) and its log row in one transaction.
        /// After a successful commit it returns MAX(ID) over active work-flow rows. Returns -1 when
        /// the transaction fails.
        /// </summary>
        public int InsertNewWork(String strSessionID, String strModeloID, String strGrupoID )
        {
            Int32 IDresult = -1;
            
            Boolean fInsertResult = false;
            getConexion();
            if (conexion.State == ConnectionState.Closed)
            {
                conexion.Open();
            }

            SqlTransaction Transaction = conexion.BeginTransaction();
            try
            {                
                SqlCommand cm = new SqlCommand("INSERT INTO tbl_FlujoDeTrabajo (SesionID,ModeloID,GrupoID,FechaHora,Impreso,Activo) VALUES (@SesionID,@ModeloID,@GrupoID,GETDATE(),0,1)", conexion, Transaction);
                AgregarParametro(cm, "@SesionID", strSessionID);
                AgregarParametro(cm, "@ModeloID", strModeloID);
                AgregarParametro(cm, "@GrupoID", strGrupoID);
                cm.ExecuteNonQuery();

                cm = new SqlCommand("INSERT INTO tbl_Logs (TableName,GroupID,Agregar,FechaHora) VALUES ('tbl_FlujoDeTrabajo',@GrupoID,1,GETDATE())", conexion, Transaction);
                AgregarParametro(cm, "@GrupoID", strGrupoID);
                cm.ExecuteNonQuery();

                Transaction.Commit();
                fInsertResult = true;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("ERROR: " + ex.Message, "¡Error!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                Transaction.Rollback();
                fInsertResult = false;
            }

            if (fInsertResult)
            {
                String strConsulta = "SELECT MAX (ID) AS 'ID_Actual' FROM tbl_FlujoDeTrabajo WHERE Activo = 1";
                // The connection is still open after the commit, so this getConexion only returns
                // the existing instance.
                getConexion();
                if (conexion.State == ConnectionState.Closed)
                {
                    conexion.Open();
                }

                SqlCommand cm = new SqlCommand(strConsulta, conexion); 
                SqlDataReader dr = cm.ExecuteReader();
            
                if (dr.Read())
                {
                    // The unboxing cast requires the ID column to be a SQL int. Another numeric
                    // type would throw InvalidCastException.
                    IDresult = (Int32)dr["ID_Actual"];                    
                }
            }
            
            
            CloseConexion();


            return IDresult;
        }

        /// <summary>
        /// Encodes the text plus a trailing carriage return as a QR code with error-correction
        /// level Q. It draws 10 pixels per module, so each added module widens the bitmap by 10 px.
        /// </summary>
        public Bitmap ImageToPrint(String strValue)
        {            
            QRCodeGenerator qrGenerator = new QRCodeGenerator();
            // The '\r' becomes part of the encoded data, so a scanner reading this code returns
            // the text followed by a carriage return.
            QRCodeData qrCodeData = qrGenerator.CreateQrCode(strValue + '\r', QRCodeGenerator.ECCLevel.Q);
            QRCode qrCode = new QRCode(qrCodeData);
            
            return qrCode.GetGraphic(10);
        }

        /// <summary>
        /// Builds the same QR content as ImageToPrint but at 7 pixels per module, so the on-screen
        /// image is 70% of the printed size: a 33-module code with quiet zone is 231 px here
        /// against 330 px there.
        /// </summary>
        public void FillImageQR(System.Windows.Forms.PictureBox objPicture, String strValue)
        {            
            QRCodeGenerator qrGenerator = new QRCodeGenerator();
            QRCodeData qrCodeData = qrGenerator.CreateQrCode(strValue + '\r', QRCodeGenerator.ECCLevel.Q);
            QRCode qrCode = new QRCode(qrCodeData);
            System.Drawing.Bitmap qrCodeImage = qrCode.GetGraphic(7);

            objPicture.Anchor = System.Windows.Forms.AnchorStyles.None;
            objPicture.Image = qrCodeImage;
            objPicture.Update();          
        }

        /// <summary>
        /// Reads the query's column 1 as a control name and column 2 as its value, ignoring column
        /// 0, so the query needs at least three columns. It then pushes the pairs into the form's
        /// controls.
        /// </summary>
        public void LoadConfig( System.Windows.Forms.Form frmConfig, String strConsulta)
        {

            getConexion();
            if (conexion.State == ConnectionState.Closed)
            {
                conexion.Open();
            }

            SqlCommand cm = new SqlCommand(strConsulta, conexion);
            SqlDataReader dr = cm.ExecuteReader();

            List<String> Names = new List<String>();
            List<String> Values = new List<string>();
            while (dr.Read())
            {
                Names.Add(dr[1].ToString());
                Values.Add(dr[2].ToString());
            }

            SetControlValues(frmConfig.Controls, Names, Values);
            frmConfig.Update();
            CloseConexion();                       
        }

        /// <summary>
        /// For each control, searches the name list for a match. A ComboBox takes a numeric value
        /// as SelectedIndex and any other value as SelectedText. A TextBox takes the value as Text.
        /// A CheckBox is checked only when the value is exactly "SI". Only GroupBox children are
        /// searched recursively. Controls inside other containers are not reached.
        /// </summary>
        void SetControlValues(System.Windows.Forms.Control.ControlCollection Controles, List<String> Names, List<String> Values)
        {
            int i;
            foreach (Object obj in Controles)
            {
                for (i = 0; i < Values.Count; i++)
                {                   

                    if (obj is System.Windows.Forms.ComboBox)
                    {
                        if (((System.Windows.Forms.ComboBox)obj).Name == Names[i])
                        {
                            int SelectIndex = 0;
                            // Value "2" selects index 2. A number outside the item range makes
                            // SelectedIndex throw ArgumentOutOfRangeException. A value such as
                            // "COM3" goes to SelectedText instead.
                            if (int.TryParse(Values[i], out SelectIndex))
                            {
                                ((System.Windows.Forms.ComboBox)obj).SelectedIndex = SelectIndex;
                            }
                            else
                            {
                                ((System.Windows.Forms.ComboBox)obj).SelectedText = Values[i];
                            }
                            // Setting i to Count ends the inner loop after the first matching
                            // name, so a duplicated name applies only its first value.
                            i = Values.Count;                            
                        }
                    }

                    if (obj is System.Windows.Forms.TextBox )
                    {
                        if (((System.Windows.Forms.TextBox)obj).Name == Names[i])
                        {
                            ((System.Windows.Forms.TextBox)obj).Text = Values[i];
                            i = Values.Count;
                        }
                    }
                    
                    if (obj is System.Windows.Forms.CheckBox)
                    {
                        if (((System.Windows.Forms.CheckBox)obj).Name == Names[i])
                        {
                            if (Values[i] == "SI")
                            {
                                ((System.Windows.Forms.CheckBox)obj).Checked = true;
                            }
                            else
                            {
                                ((System.Windows.Forms.CheckBox)obj).Checked = false;
                            }
                            i = Values.Count;
                        }
                    }
                    
                    
                    if (obj is System.Windows.Forms.GroupBox)
                    {
                        // Recurses into the group with the full lists on the first inner pass,
                        // then exits the loop, so each GroupBox is visited once.
                        SetControlValues(((System.Windows.Forms.GroupBox)obj).Controls, Names, Values);
                        i = Values.Count;
                    }                                       
                }
            }            
        }

        /// <summary>
        /// Returns the named configuration value parsed as int, or -1 when no row matches. A
        /// non-numeric value throws FormatException after the finally block has closed the
        /// connection.
        /// </summary>
        public int GetConfigValue(String ConfigName)
        {
            int fResult = -1;
            getConexion();
            if (conexion.State == ConnectionState.Closed)
            {
                conexion.Open();
            }

            // TRIM runs on the server, so a padded value such as ' 5 ' reaches int.Parse as "5".
            SqlCommand cm = new SqlCommand("select TRIM(ConfigValue) as 'ConfigValue' from tbl_config where ConfigName = @ConfigName", conexion);
            AgregarParametro(cm, "@ConfigName", ConfigName);
            SqlDataReader dr = cm.ExecuteReader();

            try
            {
                if ( dr.Read() )
                {
                    fResult = int.Parse(dr[0].ToString());
                }
            }
            finally
            {
                CloseConexion();
            }

            return fResult;
        }

        public String GetPrinter()
        {
            String fResult = "";
            getConexion();
            if (conexion.State == ConnectionState.Closed)
            {
                conexion.Open();
            }

            // Matches any name containing PrinterSet. With no ORDER BY, which row comes first when
            // several match is not defined by SQL. Returns an empty string when none match.
            SqlCommand cm = new SqlCommand("select TRIM(ConfigValue) as 'ConfigValue' from tbl_config where ConfigName like '%PrinterSet%'" , conexion);
            SqlDataReader dr = cm.ExecuteReader();

            if (dr.Read())
            {
                fResult = dr[0].ToString();
            }

            CloseConexion();
            return fResult;
        }

        /// <summary>
        /// Returns true only when the group in GlobalVars.strGrupoID has a tbl_Permisos row for the
        /// table and the chosen bit column reads "True". A missing row, a false value or NULL gives
        /// false. Closes the connection before returning.
        /// </summary>
        public Boolean VerificarPermisos(String strTabla, String strOperacion)
        {
            Boolean fResult= false;            
            // The operation name selects the column and is formatted into the SQL text, because
            // parameters can carry values only, not column names.
            String strConsulta = String.Format("SELECT {0} FROM tbl_Permisos WHERE TableName = @TableName AND GrupoID = @GrupoID", strOperacion);
            getConexion();
            if (conexion.State == ConnectionState.Closed)
            {
                conexion.Open();
            }

            SqlCommand cm = new SqlCommand(strConsulta, conexion);
            AgregarParametro(cm, "@TableName", strTabla);
            AgregarParametro(cm, "@GrupoID", GlobalVars.strGrupoID);
            SqlDataReader dr = cm.ExecuteReader();

            if (dr.Read())
            {
                if (dr[0].ToString() == "True")
                {
                    fResult = true;
                }
            }

            CloseConexion();
            
            return fResult;
        }

        /// <summary>
        /// Unchecks every CheckBox in the collection and, recursively, in nested GroupBoxes.
        /// </summary>
        void unSelectCheckbox(System.Windows.Forms.Control.ControlCollection Controles)
        {            
            foreach (Object obj in Controles)
            {                
                    if (obj is System.Windows.Forms.CheckBox)
                    {
                        ((System.Windows.Forms.CheckBox)obj).Checked = false; 
                    }

                    if (obj is System.Windows.Forms.GroupBox)
                    {
                        unSelectCheckbox(((System.Windows.Forms.GroupBox)obj).Controls);
                    }                
            }
        }

        /// <summary>
        /// Unchecks the form's boxes, then, for each permission row of the group, checks the
        /// CheckBox named TableName plus Agregar, Actualizar or Eliminar when the matching bit is
        /// "True". The columns are read by position from SELECT *: 1 is TableName and 3 to 5 are
        /// the three bits. For example, a row with TableName "tbl_Config" and Agregar true checks
        /// the box named "tbl_ConfigAgregar".
        /// </summary>
        public void LoadPermits(System.Windows.Forms.Form frm, String strGrupoID)
        {

            String strConsulta = "SELECT * FROM tbl_Permisos WHERE GrupoID = @GrupoID";
            getConexion();
            if (conexion.State == ConnectionState.Closed)
            {
                conexion.Open();
            }

            SqlCommand cm = new SqlCommand(strConsulta, conexion);
            AgregarParametro(cm, "@GrupoID", strGrupoID);
            SqlDataReader dr = cm.ExecuteReader();

            unSelectCheckbox(frm.Controls);

            System.Windows.Forms.Control[] opcion;
            String strNombrePadre = "";
            while (dr.Read())
            {
                strNombrePadre = dr[1].ToString().Trim()+"Agregar";
                opcion = frm.Controls.Find(strNombrePadre, true);
                // Find searches all descendants. The box is changed only when exactly one control
                // has that name, and the cast throws if that control is not a CheckBox.
                if (opcion.Length == 1 )
                {
                    if(dr[3].ToString() == "True")
                        {((System.Windows.Forms.CheckBox)opcion[0]).Checked = true;}
                }

                strNombrePadre = dr[1].ToString().Trim() + "Actualizar";
                opcion = frm.Controls.Find(strNombrePadre, true);
                if (opcion.Length == 1 )
                {
                    if (dr[4].ToString() == "True")
                        {((System.Windows.Forms.CheckBox)opcion[0]).Checked = true;}
                }

                strNombrePadre = dr[1].ToString().Trim() + "Eliminar";
                opcion = frm.Controls.Find(strNombrePadre, true);
                if (opcion.Length == 1 )
                {
                    if (dr[5].ToString() == "True")
                        {((System.Windows.Forms.CheckBox)opcion[0]).Checked = true;}
                }
            }

            CloseConexion();
        }

        /// <summary>
        /// Updates the group's permission row for the table if one exists, which requires
        /// Actualizar on tbl_Permisos. Otherwise it inserts the row, which requires Agregar.
        /// Neither path uses a transaction or writes a log row.
        /// </summary>
        public void ActualizarInsertarPermisos(String strTabla, String strGrupoID, Boolean fAgregar, Boolean fActualizar, Boolean fEliminar)
        {
            String strConsulta = "SELECT * FROM tbl_Permisos WHERE GrupoID = @GrupoID AND TableName = @TableName";
            getConexion();
            if (conexion.State == ConnectionState.Closed)
            {
                conexion.Open();
            }

            SqlCommand cm = new SqlCommand(strConsulta, conexion);
            AgregarParametro(cm, "@GrupoID", strGrupoID);
            AgregarParametro(cm, "@TableName", strTabla);
            SqlDataReader dr = cm.ExecuteReader();

            // Read returns true only when a row exists, so the HasRows test adds nothing once Read
            // has succeeded.
            if (dr.Read() && dr.HasRows)
            {
                // The reader is closed before VerificarPermisos runs its own command on the same
                // connection. That check closes the connection, which is why it is reopened below.
                dr.Close();
                if (VerificarPermisos("tbl_Permisos", "Actualizar"))
                {
                    if (conexion.State == ConnectionState.Closed)
                    {
                        conexion.Open();
                    }

                    cm = new SqlCommand("UPDATE tbl_Permisos SET Agregar = @Agregar, Actualizar = @Actualizar, Eliminar = @Eliminar WHERE TableName = @TableName AND GrupoID = @GrupoID", conexion);
                    AgregarParametro(cm, "@Agregar", fAgregar);
                    AgregarParametro(cm, "@Actualizar", fActualizar);
                    AgregarParametro(cm, "@Eliminar", fEliminar);
                    AgregarParametro(cm, "@TableName", strTabla);
                    AgregarParametro(cm, "@GrupoID", strGrupoID);
                    cm.ExecuteNonQuery();
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("No tiene perimisos para realizar esta operación.", "Informacion", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }                
            }
            else
            {
                dr.Close();
                if (VerificarPermisos("tbl_Permisos", "Agregar"))
                {
                    if (conexion.State == ConnectionState.Closed)
                    {
                        conexion.Open();
                    }

                    cm = new SqlCommand("INSERT INTO tbl_Permisos (TableName, GrupoID, Agregar, Actualizar, Eliminar) VALUES (@TableName,@GrupoID,@Agregar,@Actualizar,@Eliminar)", conexion);
                    AgregarParametro(cm, "@TableName", strTabla);
                    AgregarParametro(cm, "@GrupoID", strGrupoID);
                    AgregarParametro(cm, "@Agregar", fAgregar);
                    AgregarParametro(cm, "@Actualizar", fActualizar);
                    AgregarParametro(cm, "@Eliminar", fEliminar);
                    cm.ExecuteNonQuery();
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("No tiene perimisos para realizar esta operación.", "Informacion", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
            }

            CloseConexion();
        }

        /// <summary>
        /// Runs any non-query text and returns the affected row count, or -1 when denied or when it
        /// fails. Permissions are checked against strTabla, not against the tables named in the
        /// text.
        /// </summary>
        public int EjecutarConsulta(String strConsulta, String strTabla)
        {
            Boolean fError= false;            
            Int32 fResult = -1;

            // Each keyword found in the upper-cased text adds its check, and any denial blocks the
            // statement. "delete from tbl_X where ID = 3" needs Eliminar. Text with none of the
            // three keywords runs without a check.
            if (strConsulta.ToUpper().IndexOf("UPDATE") != -1 && (!VerificarPermisos(strTabla, "Actualizar")))
            {
                fError = true;        
            }

            if (strConsulta.ToUpper().IndexOf("INSERT") != -1 && (!VerificarPermisos(strTabla, "Agregar")))
            {
                fError = true;
            }

            if (strConsulta.ToUpper().IndexOf("DELETE") != -1 && (!VerificarPermisos(strTabla, "Eliminar")))
            {
                fError = true;
            }

            if (fError)
            {
                System.Windows.Forms.MessageBox.Show("No tiene permisos para realizar esta operacón.", "Información", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
            else
            {
                getConexion();


                if (conexion.State == ConnectionState.Closed)
                {
                    conexion.Open();
                }

                SqlCommand cm = new SqlCommand(strConsulta, conexion);

                try
                {
                    fResult = cm.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    System.Windows.Forms.MessageBox.Show(String.Format("Error en consulta, ¡Posible violacion de integridad! --> {0}", e.Message), "¡Error!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                }
            }

            CloseConexion();
            return fResult;
        }

        /// <summary>
        /// Setting Text moves the caret to the start, so the old SelectionStart is restored after
        /// the text is uppercased on each KeyUp.
        /// </summary>
        void ToUpperCase(System.Object sender, System.Windows.Forms.KeyEventArgs e)
        {
            var text = (System.Windows.Forms.TextBox)sender;
            var start = text.SelectionStart;
            text.Text = text.Text.ToUpper();
            text.SelectionStart = start;
        }

        /// <summary>
        /// Reads the table's column names and types from INFORMATION_SCHEMA. Each column whose name
        /// matches exactly one TextBox anywhere on the form gets the uppercase handler, plus a
        /// length limit or a key filter by type. Handlers are added with +=, so calling this twice
        /// on the same form attaches them twice.
        /// </summary>
        public void SetLengthCtrls(System.Windows.Forms.Form objForm, String strSQLTabla)
        {
            getConexion();
            if (conexion.State == ConnectionState.Closed)
            {
                conexion.Open();
            }

            SqlCommand cm = new SqlCommand("SELECT COLUMN_NAME, DATA_TYPE, CHARACTER_MAXIMUM_LENGTH FROM INFORMATION_SCHEMA.COLUMNS WHERE table_name = @TableName", conexion);
            AgregarParametro(cm, "@TableName", strSQLTabla);
            SqlDataReader dr = cm.ExecuteReader();

            System.Windows.Forms.Control[] aControlTmp;
            while (dr.Read())
            {
                aControlTmp = objForm.Controls.Find(dr[0].ToString(), true);
                if ( aControlTmp.Length == 1 && aControlTmp[0] != null && aControlTmp[0] is System.Windows.Forms.TextBox )
                {
                    ((System.Windows.Forms.TextBox)aControlTmp[0]).KeyUp += new System.Windows.Forms.KeyEventHandler(ToUpperCase);

                    // Only nchar columns set MaxLength: nchar(10) gives MaxLength 10.
                    // CHARACTER_MAXIMUM_LENGTH is an int column, so the unboxing cast matches.
                    if (dr[1].ToString() == "nchar")
                    {
                        ((System.Windows.Forms.TextBox)aControlTmp[0]).MaxLength = (Int32)dr[2];
                    }

                    if(dr[1].ToString() == "int" )
                    {
                        ((System.Windows.Forms.TextBox)aControlTmp[0]).KeyPress += new System.Windows.Forms.KeyPressEventHandler(ValidateForInteger);
                    }

                    if (dr[1].ToString() == "float")
                    {
                        ((System.Windows.Forms.TextBox)aControlTmp[0]).KeyPress += new System.Windows.Forms.KeyPressEventHandler(ValidateForFloat);
                    }

                }
            }

            CloseConexion();           
        }

        /// <summary>
        /// Accepts digits and control characters such as Backspace. Rejects letters and everything
        /// else, including '-', '.' and spaces.
        /// </summary>
        void ValidateForInteger(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                Char caracter = e.KeyChar;

                if (Char.IsLetter(caracter))
                {
                    e.Handled = true;
                }
                else if (Char.IsControl(caracter)) //ELIMINAR / BACKSPACE
                {
                    e.Handled = false;
                }
                
                else if (Char.IsDigit(caracter))
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
                }
            }
            catch(Exception)
            {

            }
        }

        /// <summary>
        /// Accepts digits and control characters, plus one '.' while the text has none. With "3.1"
        /// already typed, another '.' is rejected. Rejects letters and all other characters,
        /// including '-'.
        /// </summary>
        void ValidateForFloat(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                Char caracter = e.KeyChar;

                if (Char.IsLetter(caracter))
                {
                    e.Handled = true;
                }
                else if (Char.IsControl(caracter)) //ELIMINAR / BACKSPACE
                {
                    e.Handled = false;
                }
                else if (Char.IsDigit(caracter))
                {
                    e.Handled = false;
                }

                else if (caracter.Equals('.'))
                {
                    if (((System.Windows.Forms.TextBox)sender).Text.IndexOf('.') != -1)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    e.Handled = true;
                }
            }
            catch (Exception)
            {

            }
        }


        /// <summary>
        /// Runs a query and returns its first column of the first row as a string, or "" when there
        /// are no rows. Optional caller parameters are attached before execution.
        /// </summary>
        public String ReturnDBValue(String strConsulta, SqlParameter[] param=null)
        {
            String fResult="";
            getConexion();

            SqlCommand cm = new SqlCommand(strConsulta, conexion);
            SqlDataReader dr;

            if (param != null)
            {
                for (int i = 0; i < param.Length; i++)
                {
                    cm.Parameters.Add(param[i]); 
                }
            }

            dr = cm.ExecuteReader();

            if (dr.Read())
            {
                fResult = dr[0].ToString();
            }

            CloseConexion();

            // Detaching the parameters lets the caller reuse the same SqlParameter objects. A
            // SqlParameter can belong to only one collection, and adding it to another throws
            // ArgumentException.
            cm.Parameters.Clear();
            return fResult;
        }

        #endregion
    }
}
