/*
 * Exercises the database helpers of SQLClass against the configured DBVisor connection. Each
 * result is checked directly with Ayuda.Consulta rather than through SQLClass. Several tests first
 * run an operation as group 1, then set GlobalVars.strGrupoID to "0" and expect the same call to
 * be refused with a message caught by Ayuda.Mensajes and no change to the tables. Writes are also
 * checked through the newest tbl_Logs row, which shows the table, group and action recorded.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace WinVisorApp.Tests
{
    public class SQLClassTests
    {
        readonly SQLClass SQL = new SQLClass();

        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts as group 1 even after
        /// another one has switched to "0".
        /// </summary>
        public SQLClassTests()
        {
            GlobalVars.strGrupoID = "1";
        }

        [Fact]
        public void AddUser()
        {
            String LogsAntes = Ayuda.Consulta("SELECT COUNT(*) FROM tbl_Logs");
            SQL.AddUser(0, "ANA", "LOPEZ", "RUIZ", "E-100");
            Assert.Equal("ANA,LOPEZ,RUIZ", Ayuda.Consulta("SELECT Nombre, ApellidoM, ApellidoP FROM tbl_Usuarios WHERE NumeroDeEmpeado = 'E-100'"));
            // A successful add writes exactly one log row.
            Assert.Equal(int.Parse(LogsAntes) + 1, int.Parse(Ayuda.Consulta("SELECT COUNT(*) FROM tbl_Logs")));

            GlobalVars.strGrupoID = "0";
            Assert.Equal(new[] { "Informacion" }, Ayuda.Mensajes(() => SQL.AddUser(0, "LUIS", "PEREZ", "DIAZ", "E-101")));
            // Group 0 gets a single Informacion message, and no user row is written.
            Assert.Equal("0", Ayuda.Consulta("SELECT COUNT(*) FROM tbl_Usuarios WHERE NumeroDeEmpeado = 'E-101'"));
        }

        [Fact]
        public void SaveConfig()
        {
            Ayuda.Consulta("INSERT INTO tbl_Config (ConfigName, ConfigValue) VALUES ('Tiempo', '10'), ('TiempoEspera', '20'), ('Pausa', '5')");
            // The third argument is "1", and the newest log row shows group 1 with Actualizar set
            // for tbl_Config.
            Assert.True(SQL.SaveConfig("Tiempo", "30", "1"));
            // Only the named setting changes: Tiempo goes to 30, while TiempoEspera and Pausa keep
            // 20 and 5.
            Assert.Equal("Tiempo,30;TiempoEspera,20;Pausa,5", Ayuda.Consulta("SELECT ConfigName, ConfigValue FROM tbl_Config WHERE ConfigName IN ('Tiempo', 'TiempoEspera', 'Pausa')"));
            Assert.Equal("tbl_Config,1,True", Ayuda.Consulta("SELECT TableName, GroupID, Actualizar FROM tbl_Logs WHERE ID = (SELECT MAX(ID) FROM tbl_Logs)"));

            GlobalVars.strGrupoID = "0";
            Boolean fResult = true;
            // When refused, SaveConfig returns false after the message and leaves Pausa at 5.
            Assert.Equal(new[] { "Informacion" }, Ayuda.Mensajes(() => fResult = SQL.SaveConfig("Pausa", "9", "0")));
            Assert.False(fResult);
            Assert.Equal("5", Ayuda.Consulta("SELECT ConfigValue FROM tbl_Config WHERE ConfigName = 'Pausa'"));
        }

        [Fact]
        public void FillGrid()
        {
            using (DataGridView grid = new DataGridView())
            {
                // With both flags true, the columns Imprimir and Finalizar are added after the
                // query's columns. The cell values come back as strings, so the ID is "1" and not
                // the number 1.
                SQL.FillGrid(grid, "SELECT ID, NombreGrupo FROM tbl_Grupos2 WHERE ID = 1", true, true);
                Assert.Equal(new[] { "ID", "NombreGrupo", "Imprimir", "Finalizar" }, grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
                Assert.Equal(new Object[] { "1", "ADMINISTRADORES" }, grid.Rows.Cast<DataGridViewRow>().Single().Cells.Cast<DataGridViewCell>().Take(2).Select(c => c.Value));

                // A second fill replaces the columns rather than appending to them: only ID
                // remains.
                SQL.FillGrid(grid, "SELECT ID FROM tbl_Grupos2 WHERE ID = 1");
                Assert.Equal(new[] { "ID" }, grid.Columns.Cast<DataGridViewColumn>().Select(c => c.Name));
            }
        }

        [Fact]
        public void AddUserToGroup()
        {
            // The log row records the group being added to (900), not the logged-in group.
            Assert.True(SQL.AddUserToGroup("0", "900", "901"));
            Assert.Equal("1", Ayuda.Consulta("SELECT COUNT(*) FROM tbl_UsuariosGrupo WHERE GrupoID = 900 AND UsuarioID = 901"));
            Assert.Equal("tbl_UsuariosGrupo,900,True", Ayuda.Consulta("SELECT TableName, GroupID, Agregar FROM tbl_Logs WHERE ID = (SELECT MAX(ID) FROM tbl_Logs)"));

            Boolean fResult = true;
            Assert.Equal(new[] { "Información..." }, Ayuda.Mensajes(() => fResult = SQL.AddUserToGroup("0", "900", "901")));
            Assert.False(fResult);
            GlobalVars.strGrupoID = "0";
            fResult = true;
            Assert.Equal(new[] { "Informacion" }, Ayuda.Mensajes(() => fResult = SQL.AddUserToGroup("0", "900", "902")));
            Assert.False(fResult);
            // Neither refusal wrote a row, so 901 is still the only member of group 900.
            Assert.Equal("901", Ayuda.Consulta("SELECT UsuarioID FROM tbl_UsuariosGrupo WHERE GrupoID = 900"));
        }

        [Fact]
        public void AdminPssCheck()
        {
            // With no key row at all, every password fails.
            Assert.False(SQL.AdminPssCheck("secreto"));

            // "secreto" cifrado como lo descifra EncryptMD5.
            Ayuda.Consulta("INSERT INTO tbl_PCKey (ID, Pass) VALUES (1, 'f80IU2MiO9s=')");
            Assert.True(SQL.AdminPssCheck("secreto"));
            // The comparison is case-sensitive.
            Assert.False(SQL.AdminPssCheck("Secreto"));
            // Removes the key again, since the first assertion above needs an empty tbl_PCKey.
            Ayuda.Consulta("DELETE FROM tbl_PCKey");
        }

        [Fact]
        public void SaveWorkFile()
        {
            // The bytes 0 to 255 repeated, 10000 of them, stored as a binary parameter.
            Byte[] Archivo = Enumerable.Range(0, 10000).Select(i => (Byte)i).ToArray();
            String ID = SQL.ReturnDBValue("INSERT INTO tbl_Modelos (ArchivoDWF) VALUES (@Archivo); SELECT MAX(ID) FROM tbl_Modelos", new[] { new SqlParameter("@Archivo", Archivo) });
            String strRuta = Path.Combine(Directory.GetCurrentDirectory(), "Workinfile.dwf");
            File.Delete(strRuta);

            // The file is written to the current directory as Workinfile.dwf and must match the
            // stored bytes exactly. A model ID that does not exist returns false.
            Assert.True(SQL.SaveWorkFile(ID));
            Assert.Equal(Archivo, File.ReadAllBytes(strRuta));
            Assert.False(SQL.SaveWorkFile("0"));
        }

        [Fact]
        public void InsertNewWork()
        {
            // The returned ID is that of the newest row in tbl_FlujoDeTrabajo. The new row starts
            // not printed and active, and a log row marks it as an add for group 1.
            int ID = SQL.InsertNewWork("7", "8", "1");
            Assert.Equal("7,8,1,False,True", Ayuda.Consulta("SELECT SesionID, ModeloID, GrupoID, Impreso, Activo FROM tbl_FlujoDeTrabajo WHERE ID = " + ID));
            Assert.Equal(ID.ToString(), Ayuda.Consulta("SELECT MAX(ID) FROM tbl_FlujoDeTrabajo"));
            Assert.Equal("tbl_FlujoDeTrabajo,1,True", Ayuda.Consulta("SELECT TableName, GroupID, Agregar FROM tbl_Logs WHERE ID = (SELECT MAX(ID) FROM tbl_Logs)"));
        }

        [Fact]
        public void LoadConfig()
        {
            Ayuda.Consulta("INSERT INTO tbl_Config (ConfigName, ConfigValue) VALUES ('cmbPuerto', '2'), ('cmbModo', 'MANUAL'), ('txtRuta', 'C:/Modelos'), ('chkAuto', 'SI'), ('chkAviso', 'NO'), ('txtDentro', 'GRUPO')");
            using (Form frm = new Form())
            {
                ComboBox cmbPuerto = new ComboBox { Name = "cmbPuerto" };
                cmbPuerto.Items.AddRange(new Object[] { "COM1", "COM2", "COM3" });
                ComboBox cmbModo = new ComboBox { Name = "cmbModo" };
                TextBox txtRuta = new TextBox { Name = "txtRuta" };
                CheckBox chkAuto = new CheckBox { Name = "chkAuto" };
                CheckBox chkAviso = new CheckBox { Name = "chkAviso", Checked = true };
                TextBox txtDentro = new TextBox { Name = "txtDentro" };
                GroupBox grp = new GroupBox();
                grp.Controls.Add(txtDentro);
                frm.Controls.AddRange(new Control[] { cmbPuerto, cmbModo, txtRuta, chkAuto, chkAviso, grp });
                frm.Show();

                SQL.LoadConfig(frm, "SELECT * FROM tbl_Config WHERE ConfigName IN ('cmbPuerto', 'cmbModo', 'txtRuta', 'chkAuto', 'chkAviso', 'txtDentro')");
                // A combo that has items treats the value as an index: '2' picks Items[2], which
                // is "COM3". The combo without items gets the value as its text.
                Assert.Equal("COM3", cmbPuerto.SelectedItem);
                Assert.Equal("MANUAL", cmbModo.Text);
                Assert.Equal("C:/Modelos", txtRuta.Text);
                Assert.True(chkAuto.Checked);
                // 'SI' ticks a box and 'NO' clears one, even one that was already ticked.
                Assert.False(chkAviso.Checked);
                // Controls nested in a GroupBox are filled as well.
                Assert.Equal("GRUPO", txtDentro.Text);
            }
        }

        [Fact]
        public void GetConfigValueYGetPrinter()
        {
            // Gives "" while there is no PrinterSet row.
            Assert.Equal("", SQL.GetPrinter());
            Ayuda.Consulta("INSERT INTO tbl_Config (ConfigName, ConfigValue) VALUES ('NumeroDeCopias', '3'), ('Copias', '2'), ('PrinterSet', 'EPSON')");
            // The name must match exactly, so 'Copias' gives 2 and not the 3 of 'NumeroDeCopias'.
            // A missing name gives -1.
            Assert.Equal(2, SQL.GetConfigValue("Copias"));
            Assert.Equal(-1, SQL.GetConfigValue("NoExiste"));
            Assert.Equal("EPSON", SQL.GetPrinter());
        }

        [Fact]
        public void EjecutarConsulta()
        {
            Ayuda.Consulta("INSERT INTO tbl_Config (ConfigName, ConfigValue) VALUES ('Idioma', 'ES')");
            // Returns the number of rows affected, 1 here.
            Assert.Equal(1, SQL.EjecutarConsulta("UPDATE tbl_Config SET ConfigValue = 'EN' WHERE ConfigName = 'Idioma'", "tbl_Config"));

            int fResult = 0;
            Assert.Equal(new[] { "¡Error!" }, Ayuda.Mensajes(() => fResult = SQL.EjecutarConsulta("INSERT INTO tbl_Grupos2 (ID, NombreGrupo, Password) VALUES (1, 'OTRO', 'x')", "tbl_Grupos2")));
            Assert.Equal(-1, fResult);

            GlobalVars.strGrupoID = "0";
            Assert.Equal(new[] { "Información" }, Ayuda.Mensajes(() => fResult = SQL.EjecutarConsulta("DELETE FROM tbl_Config WHERE ConfigName = 'Idioma'", "tbl_Config")));
            Assert.Equal(-1, fResult);
            Assert.Equal("EN", Ayuda.Consulta("SELECT ConfigValue FROM tbl_Config WHERE ConfigName = 'Idioma'"));
        }

        // Manda la tecla al TextBox como si se escribiera; devuelve si quedo descartada.
        static Boolean Tecla(TextBox txt, Char caracter)
        {
            KeyPressEventArgs e = new KeyPressEventArgs(caracter);
            // Calls the protected OnKeyPress so that the KeyPress handlers attached by
            // SetLengthCtrls run. Handled set to true means the key was rejected.
            typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(txt, new Object[] { e });
            return e.Handled;
        }

        [Fact]
        public void SetLengthCtrls()
        {
            // The text box names match the columns, and Otro has no column.
            Ayuda.Consulta("CREATE TABLE tbl_Medidas (ID INT IDENTITY(1,1) PRIMARY KEY, Clave NCHAR(8), Cantidad INT, Ancho FLOAT)");
            using (Form frm = new Form())
            {
                TextBox Clave = new TextBox { Name = "Clave", Text = "ab-1" };
                TextBox Cantidad = new TextBox { Name = "Cantidad" };
                TextBox Ancho = new TextBox { Name = "Ancho", Text = "1.5" };
                TextBox Otro = new TextBox { Name = "Otro" };
                frm.Controls.AddRange(new Control[] { Clave, Cantidad, Ancho, Otro });

                SQL.SetLengthCtrls(frm, "tbl_Medidas");
                Assert.Equal(8, Clave.MaxLength);
                // A box with no matching column keeps the default MaxLength.
                Assert.Equal(new TextBox().MaxLength, Otro.MaxLength);

                typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Clave, new Object[] { new KeyEventArgs(Keys.B) });
                // Releasing a key upper-cases the whole text of a character column.
                Assert.Equal("AB-1", Clave.Text);

                // INT column: digits and backspace pass, while letters and '.' are rejected.
                Assert.Equal(new[] { false, false, true, true }, new[] { '5', '\b', 'a', '.' }.Select(c => Tecla(Cantidad, c)));
                Assert.Equal(new[] { false, true, true }, new[] { '5', 'a', '.' }.Select(c => Tecla(Ancho, c)));
                Ancho.Text = "15";
                Assert.False(Tecla(Ancho, '.'));
                // A box with no column gets no key filter.
                Assert.False(Tecla(Otro, 'a'));
            }
        }

        [Fact]
        public void ReturnDBValue()
        {
            Assert.Equal("ADMINISTRADORES", SQL.ReturnDBValue("SELECT NombreGrupo FROM tbl_Grupos2 WHERE ID = @ID", new[] { new SqlParameter("@ID", 1) }));
            // A query that returns no row gives "".
            Assert.Equal("", SQL.ReturnDBValue("SELECT NombreGrupo FROM tbl_Grupos2 WHERE ID = 0"));
        }

        [Fact]
        public void SqlHelperIsConnection()
        {
            SqlConnectionStringBuilder Cadena = new SqlConnectionStringBuilder(System.Configuration.ConfigurationManager.ConnectionStrings["WinVisorApp.Properties.Settings.DBVisorConnectionString"].ConnectionString);
            Assert.True(new SqlHelper(Cadena.ConnectionString).IsConnection);

            // Un puerto sin servidor en esta maquina.
            Cadena.DataSource = "127.0.0.1,1";
            // A two-second timeout keeps the failed attempt short. IsConnection must report false
            // instead of throwing.
            Cadena.ConnectTimeout = 2;
            Assert.False(new SqlHelper(Cadena.ConnectionString).IsConnection);
        }
    }
}
