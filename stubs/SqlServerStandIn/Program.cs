// Stand-in for Microsoft SQL Server, which can't be had on these machines. It is not SQL Server:
// it listens on 127.0.0.1, speaks as much TDS 7.4 as Mono's System.Data.SqlClient sends (PRELOGIN
// without encryption, LOGIN7 with a SQL login, SQL batches, sp_executesql RPC calls, transaction
// requests, pooled connection resets) and hands the work to SQLite (Microsoft.Data.Sqlite), after
// translating the few T-SQL forms the project uses.
// Usage: SqlServerStandIn PORT DATAFILE SCHEMA.sql USER PASSWORD
// The schema script runs when DATAFILE is new.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.Data.Sqlite;

/// <summary>
/// A shrunken script or an ill-formed packet ends the session in Run's catch and closes the
/// connection.
/// </summary>
static class Program
{
    static void Main(string[] args)
    {
        string cs = new SqliteConnectionStringBuilder { DataSource = args[1], DefaultTimeout = 30 }.ToString();
        if (!File.Exists(args[1]))
        {
            using (SqliteConnection db = new SqliteConnection(cs))
            {
                db.Open();
                SqliteCommand cmd = db.CreateCommand();
                cmd.CommandText = Session.Translate(File.ReadAllText(args[2]), db, null);
                cmd.ExecuteNonQuery();
            }
        }

        TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
        listener.Start();
        Console.WriteLine("SQL Server stand-in listening on 127.0.0.1," + args[0]);
        while (true)
        {
            Session s = new Session(listener.AcceptTcpClient(), cs, args[3], args[4]);
            new Thread(s.Run) { IsBackground = true }.Start();
        }
    }
}

class Session
{
    const int PacketSize = 4096;
    static long transactionCount;

    readonly TcpClient client;
    readonly Stream stream;
    readonly string connectionString, user, password;
    readonly MemoryStream output = new MemoryStream();
    readonly BinaryWriter w;
    SqliteConnection db;
    SqliteTransaction tx;
    long txDescriptor;

    public Session(TcpClient client, string connectionString, string user, string password)
    {
        this.client = client;
        stream = client.GetStream();
        this.connectionString = connectionString;
        this.user = user;
        this.password = password;
        w = new BinaryWriter(output, Encoding.Unicode);
    }

    public void Run()
    {
        try
        {
            byte type, status;
            byte[] payload;
            while ((payload = ReadMessage(out type, out status)) != null)
            {
                if ((status & 0x08) != 0)
                {
                    // RESETCONNECTION: a pooled connection is reused; an open transaction ends.
                    EndTransaction(false);
                    EnvChange(18, new byte[0], new byte[0]);
                }
                BinaryReader r = new BinaryReader(new MemoryStream(payload), Encoding.Unicode);
                switch (type)
                {
                    case 0x12: PreLogin(); break;
                    case 0x10: Login(payload); break;
                    case 0x01: SkipHeaders(r); Execute(Encoding.Unicode.GetString(r.ReadBytes(payload.Length)), null, false); break;
                    case 0x03: Rpc(r); break;
                    case 0x0E: TransactionRequest(r); break;
                    // Any other message type ends up in the catch below and closes the connection;
                    // an Attention (cancel) is one of these. SQL Server instead answers a cancel
                    // and keeps the session.
                    default: throw new InvalidDataException("TDS message type " + type + " is not handled");
                }
                Send();
            }
        }
        catch (Exception e)
        {
            Console.Error.WriteLine(e.Message);
        }
        finally
        {
            tx?.Dispose();
            db?.Dispose();
            client.Close();
        }
    }

    byte[] ReadMessage(out byte type, out byte status)
    {
        MemoryStream message = new MemoryStream();
        type = status = 0;
        byte[] header = new byte[8];
        for (bool first = true; ; first = false)
        {
            if (!ReadAll(header)) return null;
            if (first) { type = header[0]; status = header[1]; }
            byte[] data = new byte[(header[2] << 8 | header[3]) - 8];
            if (!ReadAll(data)) return null;
            message.Write(data, 0, data.Length);
            if ((header[1] & 0x01) != 0) return message.ToArray();
        }
    }

    bool ReadAll(byte[] buffer)
    {
        return stream.ReadAtLeast(buffer, buffer.Length, false) == buffer.Length;
    }

    void Send()
    {
        byte[] data = output.ToArray();
        output.SetLength(0);
        byte packetId = 1;
        int offset = 0;
        do
        {
            int length = Math.Min(PacketSize - 8, data.Length - offset);
            bool last = offset + length == data.Length;
            stream.Write(new byte[] { 0x04, (byte)(last ? 1 : 0), (byte)((length + 8) >> 8), (byte)(length + 8), 0, 51, packetId++, 0 }, 0, 8);
            stream.Write(data, offset, length);
            offset += length;
        } while (offset < data.Length);
    }

    void PreLogin()
    {
        // VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS (off)
        byte[][] options = { new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[0], new byte[] { 0 } };
        int offset = options.Length * 5 + 1;
        for (int i = 0; i < options.Length; i++)
        {
            w.Write((byte)i);
            w.Write(new byte[] { (byte)(offset >> 8), (byte)offset, 0, (byte)options[i].Length });
            offset += options[i].Length;
        }
        w.Write((byte)0xFF);
        foreach (byte[] o in options) w.Write(o);
    }

    void Login(byte[] p)
    {
        string loginUser = Encoding.Unicode.GetString(p, BitConverter.ToUInt16(p, 40), BitConverter.ToUInt16(p, 42) * 2);
        byte[] scrambled = new byte[BitConverter.ToUInt16(p, 46) * 2];
        Array.Copy(p, BitConverter.ToUInt16(p, 44), scrambled, 0, scrambled.Length);
        for (int i = 0; i < scrambled.Length; i++)
        {
            byte b = (byte)(scrambled[i] ^ 0xA5);
            scrambled[i] = (byte)((b << 4) | (b >> 4));
        }
        if (loginUser != user || Encoding.Unicode.GetString(scrambled) != password)
        {
            Error(18456, 14, "Login failed for user '" + loginUser + "'.");
            Done(0xFD, 0x02, 0, 0);
            return;
        }

        db = new SqliteConnection(connectionString);
        db.Open();
        SqliteCommand cmd = db.CreateCommand();
        // INFORMATION_SCHEMA.COLUMNS as SQL Server gives it: the type without its length, int for
        // the IDENTITY column (INTEGER here), and the length of character types.
        cmd.CommandText = @"CREATE TEMP VIEW INFORMATION_SCHEMA_COLUMNS AS
            SELECT m.name AS TABLE_NAME, c.name AS COLUMN_NAME,
                replace(lower(substr(c.type, 1, instr(c.type || '(', '(') - 1)), 'integer', 'int') AS DATA_TYPE,
                CASE WHEN instr(c.type, '(') > 0 THEN CAST(substr(c.type, instr(c.type, '(') + 1) AS INT) END AS CHARACTER_MAXIMUM_LENGTH
            FROM sqlite_master m JOIN pragma_table_info(m.name) c WHERE m.type = 'table'";
        cmd.ExecuteNonQuery();

        // The database is always reported as DBVisor, whatever database LOGIN7 names. SQL Server
        // instead opens the database the login asks for, or refuses the login.
        EnvChange(1, Encoding.Unicode.GetBytes("DBVisor"), Encoding.Unicode.GetBytes("master"));
        EnvChange(7, new byte[] { 0x09, 0x04, 0xD0, 0x00, 0x34 }, new byte[0]);
        EnvChange(4, Encoding.Unicode.GetBytes(PacketSize.ToString()), Encoding.Unicode.GetBytes(PacketSize.ToString()));
        byte[] name = Encoding.Unicode.GetBytes("SQL Server stand-in");
        w.Write((byte)0xAD);
        w.Write((ushort)(1 + 4 + 1 + name.Length + 4));
        w.Write(new byte[] { 1, 0x74, 0x00, 0x00, 0x04, (byte)(name.Length / 2) });
        w.Write(name);
        w.Write(new byte[] { 15, 0, 0x07, 0xD0 });
        Done(0xFD, 0, 0, 0);
    }

    // ENVCHANGE: value lengths count characters for the string types (1, 4), bytes for the others.
    void EnvChange(byte type, byte[] newValue, byte[] oldValue)
    {
        int unit = type == 1 || type == 4 ? 2 : 1;
        w.Write((byte)0xE3);
        w.Write((ushort)(3 + newValue.Length + oldValue.Length));
        w.Write(type);
        w.Write((byte)(newValue.Length / unit));
        w.Write(newValue);
        w.Write((byte)(oldValue.Length / unit));
        w.Write(oldValue);
    }

    void Done(byte token, ushort status, ushort command, long count)
    {
        w.Write(token);
        w.Write(status);
        w.Write(command);
        w.Write(count);
    }

    void Error(int number, byte severity, string message)
    {
        w.Write((byte)0xAA);
        w.Write((ushort)(4 + 1 + 1 + 2 + message.Length * 2 + 1 + 1 + 4));
        w.Write(number);
        w.Write((byte)1);
        w.Write(severity);
        w.Write((ushort)message.Length);
        w.Write(Encoding.Unicode.GetBytes(message));
        w.Write((byte)0);
        w.Write((byte)0);
        w.Write(1);
    }

    static void SkipHeaders(BinaryReader r)
    {
        r.BaseStream.Position = r.ReadUInt32();
    }

    void Rpc(BinaryReader r)
    {
        SkipHeaders(r);
        ushort nameLength = r.ReadUInt16();
        string proc = nameLength == 0xFFFF ? "#" + r.ReadUInt16() : Encoding.Unicode.GetString(r.ReadBytes(nameLength * 2));
        // Any RPC other than sp_executesql, sent by name or by its procedure ID 10, ends the
        // session. SQL Server instead runs any stored procedure.
        if (proc != "#10" && !proc.EndsWith("sp_executesql", StringComparison.OrdinalIgnoreCase))
        {
            throw new InvalidDataException("RPC " + proc + " is not handled");
        }
        r.ReadUInt16();
        string sql = null;
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        for (int i = 0; r.BaseStream.Position < r.BaseStream.Length; i++)
        {
            string name = Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2));
            r.ReadByte();
            object value = ReadValue(r);
            if (i == 0) sql = (string)value;
            else if (i > 1) parameters[name] = value;
        }
        Execute(sql, parameters, true);
    }

    // A parameter's TYPE_INFO and value, as AddWithValue sends strings, ints, bools and byte arrays.
    static object ReadValue(BinaryReader r)
    {
        byte type = r.ReadByte();
        switch (type)
        {
            case 0xE7: case 0xA5:
                ushort max = r.ReadUInt16();
                if (type == 0xE7) r.ReadBytes(5);
                byte[] data;
                if (max == 0xFFFF)
                {
                    if (r.ReadUInt64() == ulong.MaxValue) return null;
                    MemoryStream plp = new MemoryStream();
                    for (uint chunk; (chunk = r.ReadUInt32()) != 0; ) plp.Write(r.ReadBytes((int)chunk), 0, (int)chunk);
                    data = plp.ToArray();
                }
                else
                {
                    ushort length = r.ReadUInt16();
                    if (length == 0xFFFF) return null;
                    data = r.ReadBytes(length);
                }
                return type == 0xA5 ? data : Encoding.Unicode.GetString(data);
            case 0x26: case 0x68: case 0x6D:
                r.ReadByte();
                byte size = r.ReadByte();
                if (size == 0) return null;
                if (type == 0x6D) return r.ReadDouble();
                if (type == 0x68) return (long)r.ReadByte();
                return size == 4 ? r.ReadInt32() : r.ReadInt64();
            // Parameters of other types, such as decimal or datetime, end the session. SQL Server
            // instead accepts them.
            default:
                throw new InvalidDataException("parameter type " + type + " is not handled");
        }
    }

    void TransactionRequest(BinaryReader r)
    {
        SkipHeaders(r);
        byte[] descriptor = BitConverter.GetBytes(txDescriptor);
        switch (r.ReadUInt16())
        {
            case 5:
                tx = db.BeginTransaction();
                txDescriptor = Interlocked.Increment(ref transactionCount);
                EnvChange(8, BitConverter.GetBytes(txDescriptor), new byte[0]);
                break;
            case 7:
                EndTransaction(true);
                EnvChange(9, new byte[0], descriptor);
                break;
            case 8:
                EndTransaction(false);
                EnvChange(10, new byte[0], descriptor);
                break;
            // Savepoints and any other transaction request end the session through Run's catch.
            // SQL Server instead supports them.
            default:
                throw new InvalidDataException("transaction request is not handled");
        }
        Done(0xFD, 0, 0, 0);
    }

    void EndTransaction(bool commit)
    {
        if (tx == null) return;
        if (commit) tx.Commit(); else tx.Rollback();
        tx.Dispose();
        tx = null;
    }

    void Execute(string sql, Dictionary<string, object> parameters, bool rpc)
    {
        byte done = rpc ? (byte)0xFF : (byte)0xFD;
        try
        {
            SqliteCommand cmd = db.CreateCommand();
            cmd.Transaction = tx;
            cmd.CommandText = Translate(sql, db, tx);
            if (parameters != null)
            {
                foreach (KeyValuePair<string, object> p in parameters) cmd.Parameters.AddWithValue(p.Key, p.Value ?? DBNull.Value);
            }
            using (SqliteDataReader reader = cmd.ExecuteReader())
            {
                do
                {
                    if (reader.FieldCount > 0) Results(reader, done);
                } while (reader.NextResult());
                if (reader.RecordsAffected >= 0) Done(done, 0x11, 0, reader.RecordsAffected);
            }
        }
        catch (SqliteException e)
        {
            // A failure carries 50000 plus SQLite's error code and SQLite's own message. SQL
            // Server instead uses its own error numbers, such as 2627 for a duplicate key.
            Error(50000 + e.SqliteErrorCode, 16, e.Message);
            Done(done, 0x03, 0, 0);
        }
        if (rpc)
        {
            w.Write((byte)0x79);
            w.Write(0);
            Done(0xFE, 0, 0, 0);
        }
        else
        {
            Done(0xFD, 0, 0, 0);
        }
    }

    // One result set: the column types come from the declared types, else from the values.
    void Results(SqliteDataReader reader, byte done)
    {
        int n = reader.FieldCount;
        List<object[]> rows = new List<object[]>();
        string[] types = new string[n];
        while (reader.Read())
        {
            object[] row = new object[n];
            reader.GetValues(row);
            for (int i = 0; i < n; i++)
            {
                if (types[i] == null && row[i] != DBNull.Value) types[i] = TypeOf(reader.GetDataTypeName(i));
            }
            rows.Add(row);
        }

        w.Write((byte)0x81);
        w.Write((ushort)n);
        for (int i = 0; i < n; i++)
        {
            types[i] = types[i] ?? "nvarchar";
            w.Write(0);
            // Every column is flagged nullable. SQL Server instead reports each column's own
            // nullability.
            w.Write((ushort)0x0001);
            switch (types[i])
            {
                case "bit": w.Write(new byte[] { 0x68, 1 }); break;
                case "int": w.Write(new byte[] { 0x26, 4 }); break;
                case "float": w.Write(new byte[] { 0x6D, 8 }); break;
                case "datetime": w.Write(new byte[] { 0x6F, 8 }); break;
                case "varbinary": w.Write(new byte[] { 0xA5, 0xFF, 0xFF }); break;
                // Character columns of any declared length, NCHAR(8) among them, go out as
                // nvarchar(max). SQL Server instead sends the declared type and length.
                default: w.Write(new byte[] { 0xE7, 0xFF, 0xFF, 0x09, 0x04, 0xD0, 0x00, 0x34 }); break;
            }
            string name = reader.GetName(i);
            w.Write((byte)name.Length);
            w.Write(Encoding.Unicode.GetBytes(name));
        }

        foreach (object[] row in rows)
        {
            w.Write((byte)0xD1);
            for (int i = 0; i < n; i++) WriteValue(types[i], row[i]);
        }
        Done(done, 0x11, 0xC1, rows.Count);
    }

    static string TypeOf(string declared)
    {
        string t = declared.ToLowerInvariant().Split('(')[0].Trim();
        switch (t)
        {
            case "bit": case "int": case "float": case "datetime": case "varbinary": return t;
            case "integer": return "int";
            case "real": return "float";
            case "blob": return "varbinary";
            default: return "nvarchar";
        }
    }

    void WriteValue(string type, object value)
    {
        bool isNull = value == DBNull.Value;
        switch (type)
        {
            case "bit":
                w.Write((byte)(isNull ? 0 : 1));
                if (!isNull) w.Write((byte)(Convert.ToInt64(value, CultureInfo.InvariantCulture) != 0 ? 1 : 0));
                break;
            case "int":
                w.Write((byte)(isNull ? 0 : 4));
                if (!isNull) w.Write(Convert.ToInt32(value, CultureInfo.InvariantCulture));
                break;
            case "float":
                w.Write((byte)(isNull ? 0 : 8));
                if (!isNull) w.Write(Convert.ToDouble(value, CultureInfo.InvariantCulture));
                break;
            case "datetime":
                w.Write((byte)(isNull ? 0 : 8));
                if (!isNull)
                {
                    DateTime d = DateTime.Parse(Convert.ToString(value, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                    TimeSpan since = d - new DateTime(1900, 1, 1);
                    w.Write(since.Days);
                    w.Write((uint)Math.Round((since - TimeSpan.FromDays(since.Days)).TotalMilliseconds * 0.3));
                }
                break;
            default:
                if (isNull)
                {
                    w.Write(ulong.MaxValue);
                    break;
                }
                byte[] data = value as byte[] ?? Encoding.Unicode.GetBytes(Convert.ToString(value, CultureInfo.InvariantCulture));
                w.Write((ulong)data.Length);
                if (data.Length > 0)
                {
                    w.Write((uint)data.Length);
                    w.Write(data);
                }
                w.Write(0u);
                break;
        }
    }

    // The T-SQL forms the project sends, in SQLite's words.
    public static string Translate(string sql, SqliteConnection db, SqliteTransaction tx)
    {
        sql = Regex.Replace(sql, @"GETDATE\(\)", "datetime('now', 'localtime')", RegexOptions.IgnoreCase);
        // When PRIMARY KEY follows, the column becomes SQLite's rowid. An explicit ID is then
        // accepted, and the highest ID can be handed out again once its row is deleted. SQL Server
        // instead refuses explicit values while IDENTITY_INSERT is off and does not reuse identity
        // values.
        sql = Regex.Replace(sql, @"\bINT\s+IDENTITY\s*\(\s*1\s*,\s*1\s*\)", "INTEGER", RegexOptions.IgnoreCase);
        sql = Regex.Replace(sql, @"\(\s*MAX\s*\)", "", RegexOptions.IgnoreCase);
        sql = Regex.Replace(sql, @"INFORMATION_SCHEMA\.COLUMNS", "INFORMATION_SCHEMA_COLUMNS", RegexOptions.IgnoreCase);
        // INSERT with no column list fills the columns after the IDENTITY one.
        return Regex.Replace(sql, @"INSERT\s+INTO\s+(\w+)\s+VALUES", m =>
        {
            SqliteCommand cmd = db.CreateCommand();
            cmd.Transaction = tx;
            cmd.CommandText = "SELECT group_concat(name, ', ') FROM pragma_table_info(@t) WHERE NOT (pk = 1 AND upper(type) = 'INTEGER')";
            cmd.Parameters.AddWithValue("@t", m.Groups[1].Value);
            return "INSERT INTO " + m.Groups[1].Value + " (" + cmd.ExecuteScalar() + ") VALUES";
        }, RegexOptions.IgnoreCase);
    }
}
