// Stand-in for SQL Server: speaks enough TDS for System.Data.SqlClient and hands each stored
// procedure call to PostgreSQL (procedure dbo.X runs function dbo.x with named arguments).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Npgsql;
using NpgsqlTypes;

namespace SqlServer
{
    /// <summary>
    /// Listens on a loopback port and runs each accepted client as its own Session on a background
    /// thread. A session reads one TDS request at a time and answers prelogin and login. It runs
    /// each RPC call as a PostgreSQL function query and maps begin, commit and rollback requests
    /// onto a PostgreSQL transaction. Field reads the RPC parameters and writes result columns and
    /// output values, for int, bit, decimal, numeric and nvarchar only.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Arguments: the port to listen on (127.0.0.1) and a Npgsql connection string without the
        /// database, which comes from each login.
        /// </summary>
        public static void Main(string[] args)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            listener.Start();
            while (true)
            {
                Session session = new Session(listener.AcceptTcpClient(), args[1]);
                new Thread(session.Run) { IsBackground = true }.Start();
            }
        }
    }

    /// <summary>
    /// TDS type information of a parameter or result column, with its value.
    /// </summary>
    public class Field
    {
        public const byte IntN = 0x26, BitN = 0x68, DecimalN = 0x6A, NumericN = 0x6C, NVarChar = 0xE7;
        // SQL_Latin1_General_CP1_CI_AS
        public static readonly byte[] DefaultCollation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        public string Name;
        public byte Flags;
        public byte Type;
        public int MaxLength;
        public byte Precision;
        public byte Scale;
        public byte[] Collation = DefaultCollation;
        public object Value = DBNull.Value;

        public bool IsOutput => (Flags & 1) != 0;
        public bool IsDefault => (Flags & 2) != 0;

        public NpgsqlDbType PgType =>
            Type == IntN ? (MaxLength == 8 ? NpgsqlDbType.Bigint : NpgsqlDbType.Integer) :
            Type == BitN ? NpgsqlDbType.Boolean :
            Type == NVarChar ? NpgsqlDbType.Text : NpgsqlDbType.Numeric;

        /// <summary>
        /// Column for values of a PostgreSQL result: numeric gets the largest scale among them.
        /// </summary>
        public static Field ForColumn(string name, System.Type type, IEnumerable<object> values)
        {
            // Any column type not mapped below, such as a date, goes out as nvarchar(max) text
            // made by Convert.ToString, where SQL Server would send its own type.
            Field f = new Field { Name = name, Flags = 1, Type = NVarChar, MaxLength = 0xFFFF };
            if (type == typeof(decimal))
            {
                f.Type = DecimalN;
                f.MaxLength = 17;
                f.Precision = 38;
                f.Scale = (byte)values.OfType<decimal>().Select(v => (decimal.GetBits(v)[3] >> 16) & 0xFF).DefaultIfEmpty(0).Max();
            }
            else if (type == typeof(bool))
            {
                f.Type = BitN;
                f.MaxLength = 1;
            }
            else if (type == typeof(short) || type == typeof(int) || type == typeof(long))
            {
                f.Type = IntN;
                f.MaxLength = type == typeof(short) ? 2 : type == typeof(int) ? 4 : 8;
            }
            return f;
        }

        public static Field Read(BinaryReader r)
        {
            Field f = new Field();
            f.Name = Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2));
            f.Flags = r.ReadByte();
            f.Type = r.ReadByte();
            if (f.Type == NVarChar)
            {
                f.MaxLength = r.ReadUInt16();
                f.Collation = r.ReadBytes(5);
                f.Value = f.MaxLength == 0xFFFF ? ReadPlp(r) : ReadString(r, r.ReadUInt16());
                return f;
            }
            // Only these parameter types are read; a parameter of any other SQL Server type, such
            // as datetime or varbinary, fails the whole call with this error.
            if (f.Type != IntN && f.Type != BitN && f.Type != DecimalN && f.Type != NumericN)
                throw new NotSupportedException("Parameter type 0x" + f.Type.ToString("X2") + " is not supported.");
            f.MaxLength = r.ReadByte();
            if (f.Type == DecimalN || f.Type == NumericN)
            {
                f.Precision = r.ReadByte();
                f.Scale = r.ReadByte();
            }
            int length = r.ReadByte();
            if (length == 0)
                return f;
            if (f.Type == BitN)
                f.Value = r.ReadByte() != 0;
            else if (f.Type == IntN)
            {
                byte[] b = new byte[8];
                r.Read(b, 0, length);
                long v = length == 1 ? b[0] : length == 2 ? BitConverter.ToInt16(b, 0) : length == 4 ? BitConverter.ToInt32(b, 0) : BitConverter.ToInt64(b, 0);
                f.Value = f.MaxLength == 8 ? (object)v : (int)v;
            }
            else
            {
                bool positive = r.ReadByte() == 1;
                byte[] b = new byte[16];
                r.Read(b, 0, length - 1);
                f.Value = new decimal(BitConverter.ToInt32(b, 0), BitConverter.ToInt32(b, 4), BitConverter.ToInt32(b, 8), !positive, f.Scale);
            }
            return f;
        }

        private static object ReadString(BinaryReader r, int length)
        {
            return length == 0xFFFF ? DBNull.Value : Encoding.Unicode.GetString(r.ReadBytes(length));
        }

        private static object ReadPlp(BinaryReader r)
        {
            if (r.ReadUInt64() == ulong.MaxValue)
                return DBNull.Value;
            MemoryStream data = new MemoryStream();
            for (int n = r.ReadInt32(); n != 0; n = r.ReadInt32())
                data.Write(r.ReadBytes(n));
            return Encoding.Unicode.GetString(data.ToArray());
        }

        public void WriteTypeInfo(BinaryWriter w)
        {
            w.Write(Type);
            if (Type == NVarChar)
            {
                w.Write((ushort)MaxLength);
                w.Write(Collation);
                return;
            }
            w.Write((byte)MaxLength);
            if (Type == DecimalN || Type == NumericN)
            {
                w.Write(Precision);
                w.Write(Scale);
            }
        }

        public void WriteValue(BinaryWriter w, object value)
        {
            bool isNull = value == null || value is DBNull;
            byte[] text = Type != NVarChar || isNull ? null : Encoding.Unicode.GetBytes(Convert.ToString(value));
            if (Type == NVarChar && MaxLength != 0xFFFF)
            {
                w.Write((ushort)(isNull ? 0xFFFF : text.Length));
                if (!isNull)
                    w.Write(text);
            }
            else if (Type == NVarChar && isNull)
            {
                w.Write(ulong.MaxValue);
            }
            else if (Type == NVarChar)
            {
                // PLP: total length, one chunk unless empty, then the terminator.
                w.Write((long)text.Length);
                if (text.Length > 0)
                {
                    w.Write(text.Length);
                    w.Write(text);
                }
                w.Write(0);
            }
            else if (isNull)
            {
                w.Write((byte)0);
            }
            else if (Type == BitN)
            {
                w.Write((byte)1);
                w.Write(Convert.ToBoolean(value));
            }
            else if (Type == IntN)
            {
                w.Write((byte)MaxLength);
                w.Write(BitConverter.GetBytes(Convert.ToInt64(value)), 0, MaxLength);
            }
            else
            {
                // Rounding then adding a zero of the declared scale gives exactly that scale.
                decimal d = decimal.Round(Convert.ToDecimal(value), Scale) + new decimal(0, 0, 0, false, Scale);
                int[] bits = decimal.GetBits(d);
                w.Write((byte)17);
                w.Write((byte)(d < 0 ? 0 : 1));
                w.Write(bits[0]);
                w.Write(bits[1]);
                w.Write(bits[2]);
                w.Write(0);
            }
        }
    }

    /// <summary>
    /// One client connection, with its own PostgreSQL connection so that a transaction holds.
    /// </summary>
    public class Session
    {
        private const byte Done = 0xFD, DoneProc = 0xFE, DoneInProc = 0xFF;

        private readonly TcpClient client;
        private readonly NetworkStream stream;
        private readonly string pgConnectionString;
        private NpgsqlConnection pg;
        private NpgsqlTransaction transaction;
        private long transactionId;
        private byte packetId;

        public Session(TcpClient client, string pgConnectionString)
        {
            this.client = client;
            // A reply goes out as a header and a body: without this each waits for the client's delayed ACK.
            client.NoDelay = true;
            this.pgConnectionString = pgConnectionString;
            stream = client.GetStream();
        }

        public void Run()
        {
            try
            {
                while (true)
                {
                    byte type;
                    byte[] request = ReadMessage(out type);
                    Send(Answer(type, request));
                }
            }
            catch (IOException)
            {
                // The client closed the connection.
            }
            finally
            {
                if (pg != null)
                    pg.Dispose();
                client.Close();
            }
        }

        /// <summary>
        /// Joins the packets of one request; the reset-connection status flag is ignored.
        /// </summary>
        private byte[] ReadMessage(out byte type)
        {
            MemoryStream message = new MemoryStream();
            byte[] header = new byte[8];
            do
            {
                stream.ReadExactly(header);
                type = header[0];
                byte[] body = new byte[(header[2] << 8 | header[3]) - 8];
                stream.ReadExactly(body);
                message.Write(body);
            }
            while ((header[1] & 1) == 0);
            return message.ToArray();
        }

        /// <summary>
        /// Sends a reply in packets of at most 4096 bytes, the size every client starts with.
        /// </summary>
        private void Send(byte[] tokens)
        {
            int offset = 0;
            do
            {
                // Unlike SQL Server, which switches to the packet size asked for at login and
                // confirms it in an ENVCHANGE, replies always stay in 4096-byte packets, with 4088
                // bytes of tokens after the 8-byte header.
                int size = Math.Min(4088, tokens.Length - offset);
                bool last = offset + size == tokens.Length;
                stream.Write(new byte[] { 4, (byte)(last ? 1 : 0), (byte)((size + 8) >> 8), (byte)(size + 8), 0, 0, ++packetId, 0 });
                stream.Write(tokens, offset, size);
                offset += size;
            }
            while (offset < tokens.Length);
        }

        private byte[] Answer(byte type, byte[] request)
        {
            MemoryStream output = new MemoryStream();
            BinaryWriter w = new BinaryWriter(output);
            try
            {
                if (type == 0x12)
                    // VERSION 15.0.2000, ENCRYPTION = ENCRYPT_NOT_SUP
                    w.Write(new byte[] { 0, 0, 11, 0, 6, 1, 0, 17, 0, 1, 0xFF, 15, 0, 0x07, 0xD0, 0, 0, 2 });
                else if (type == 0x10)
                    Login(request, w);
                else if (type == 0x03)
                    Call(new BinaryReader(new MemoryStream(request)), w);
                else if (type == 0x0E)
                    Transaction(new BinaryReader(new MemoryStream(request)), w);
                else
                    throw new NotSupportedException("Request type 0x" + type.ToString("X2") + " is not supported.");
            }
            catch (Exception ex)
            {
                output.SetLength(0);
                // Every failure is reported as error 50000 at severity 16, state 1, unlike SQL
                // Server, which reports each error's own number. A client therefore cannot tell
                // errors apart by number.
                WriteError(w, ex is PostgresException pex ? pex.MessageText : ex.Message);
                WriteDone(w, type == 0x03 ? DoneProc : Done, 0x02, 0);
            }
            return output.ToArray();
        }

        /// <summary>
        /// Accepts any user; the database named in LOGIN7 picks the PostgreSQL database.
        /// </summary>
        private void Login(byte[] request, BinaryWriter w)
        {
            string database = Encoding.Unicode.GetString(request, BitConverter.ToUInt16(request, 68), BitConverter.ToUInt16(request, 70) * 2);
            pg = new NpgsqlConnection(new NpgsqlConnectionStringBuilder(pgConnectionString) { Database = database }.ConnectionString);
            pg.Open();

            // Only database and collation ENVCHANGE tokens follow the login. SQL Server also
            // reports language and packet size here.
            w.Write((byte)0xE3);
            w.Write((ushort)(3 + database.Length * 2));
            w.Write((byte)1);
            WriteBVarChar(w, database);
            w.Write((byte)0);

            w.Write((byte)0xE3);
            w.Write((ushort)8);
            w.Write((byte)7);
            w.Write((byte)5);
            w.Write(Field.DefaultCollation);
            w.Write((byte)0);

            string program = "SqlServer stand-in";
            w.Write((byte)0xAD);
            w.Write((ushort)(10 + program.Length * 2));
            w.Write((byte)1);
            // TDS 7.4, then program version 15.0.2000
            w.Write(new byte[] { 0x74, 0, 0, 4 });
            WriteBVarChar(w, program);
            w.Write(new byte[] { 15, 0, 0x07, 0xD0 });
            WriteDone(w, Done, 0, 0);
        }

        /// <summary>
        /// Runs procedure dbo.X as "select * from dbo.x(a => $1, ...)"; output parameters and
        /// parameters sent as default are left out, outputs are filled from the first row.
        /// </summary>
        private void Call(BinaryReader r, BinaryWriter w)
        {
            r.BaseStream.Position = r.ReadInt32();
            int nameLength = r.ReadUInt16();
            if (nameLength == 0xFFFF)
                throw new NotSupportedException("Procedure ids are not supported.");
            string procedure = Encoding.Unicode.GetString(r.ReadBytes(nameLength * 2));
            r.ReadUInt16();
            List<Field> parameters = new List<Field>();
            while (r.BaseStream.Position < r.BaseStream.Length)
                parameters.Add(Field.Read(r));

            NpgsqlCommand command = new NpgsqlCommand { Connection = pg };
            List<string> arguments = new List<string>();
            foreach (Field p in parameters.Where(p => !p.IsOutput && !p.IsDefault))
            {
                // A NULL goes untyped, so PostgreSQL takes the type of the function's parameter.
                NpgsqlParameter value = new NpgsqlParameter { Value = p.Value };
                if (!(p.Value is DBNull))
                    value.NpgsqlDbType = p.PgType;
                command.Parameters.Add(value);
                arguments.Add(Quote(p.Name.TrimStart('@')) + " => $" + command.Parameters.Count);
            }
            // Names are lowercased before quoting, so a PostgreSQL function is only found if its
            // name is all lower case.
            command.CommandText = "select * from " + string.Join(".", procedure.Split('.').Select(Quote)) + "(" + string.Join(", ", arguments) + ")";

            List<object[]> rows = new List<object[]>();
            List<Field> columns = new List<Field>();
            using (command)
            using (NpgsqlDataReader reader = command.ExecuteReader())
            {
                if (reader.FieldCount != 1 || reader.GetDataTypeName(0) != "void")
                {
                    while (reader.Read())
                    {
                        object[] row = new object[reader.FieldCount];
                        reader.GetValues(row);
                        rows.Add(row);
                    }
                    for (int i = 0; i < reader.FieldCount; i++)
                        columns.Add(Field.ForColumn(reader.GetName(i), reader.GetFieldType(i), rows.Select(row => row[i])));
                }
            }

            if (columns.Count > 0)
            {
                w.Write((byte)0x81);
                w.Write((ushort)columns.Count);
                foreach (Field c in columns)
                {
                    w.Write(0);
                    w.Write((ushort)c.Flags);
                    c.WriteTypeInfo(w);
                    WriteBVarChar(w, c.Name);
                }
                foreach (object[] row in rows)
                {
                    w.Write((byte)0xD1);
                    for (int i = 0; i < columns.Count; i++)
                        columns[i].WriteValue(w, row[i]);
                }
                WriteDone(w, DoneInProc, 0x11, rows.Count);
            }

            for (int i = 0; i < parameters.Count; i++)
            {
                Field p = parameters[i];
                if (!p.IsOutput)
                    continue;
                int column = columns.FindIndex(c => string.Equals(c.Name, p.Name.TrimStart('@'), StringComparison.OrdinalIgnoreCase));
                w.Write((byte)0xAC);
                w.Write((ushort)i);
                WriteBVarChar(w, p.Name);
                w.Write((byte)1);
                w.Write(0);
                w.Write((ushort)1);
                p.WriteTypeInfo(w);
                // No RETURNSTATUS token is written, unlike SQL Server after each RPC call, so the
                // client's return-value parameter is left unset.
                p.WriteValue(w, column >= 0 && rows.Count > 0 ? rows[0][column] : DBNull.Value);
            }
            WriteDone(w, DoneProc, 0x10, rows.Count);
        }

        /// <summary>
        /// Transaction manager request: begin (5), commit (7) or rollback (8) on PostgreSQL.
        /// </summary>
        private void Transaction(BinaryReader r, BinaryWriter w)
        {
            r.BaseStream.Position = r.ReadInt32();
            int request = r.ReadUInt16();
            byte change;
            if (request == 5)
            {
                // The isolation level and transaction name in the begin request are not read, so
                // PostgreSQL's default isolation applies.
                transaction = pg.BeginTransaction();
                transactionId++;
                change = 8;
            }
            else if (request == 7 || request == 8)
            {
                if (request == 7)
                    transaction.Commit();
                else
                    transaction.Rollback();
                transaction.Dispose();
                transaction = null;
                change = (byte)(request == 7 ? 9 : 10);
            }
            else
            {
                // Other requests, such as saving a transaction point, are refused here, though SQL
                // Server supports them.
                throw new NotSupportedException("Transaction request " + request + " is not supported.");
            }
            // ENVCHANGE: the new descriptor on begin, the old one on commit and rollback.
            w.Write((byte)0xE3);
            w.Write((ushort)11);
            w.Write(change);
            if (change != 8)
                w.Write((byte)0);
            w.Write((byte)8);
            w.Write(transactionId);
            if (change == 8)
                w.Write((byte)0);
            WriteDone(w, Done, 0, 0);
        }

        private static string Quote(string name)
        {
            return "\"" + name.ToLowerInvariant().Replace("\"", "\"\"") + "\"";
        }

        private static void WriteBVarChar(BinaryWriter w, string text)
        {
            w.Write((byte)text.Length);
            w.Write(Encoding.Unicode.GetBytes(text));
        }

        private static void WriteError(BinaryWriter w, string message)
        {
            w.Write((byte)0xAA);
            w.Write((ushort)(14 + message.Length * 2));
            w.Write(50000);
            w.Write((byte)1);
            w.Write((byte)16);
            w.Write((ushort)message.Length);
            w.Write(Encoding.Unicode.GetBytes(message));
            w.Write((byte)0);
            w.Write((byte)0);
            w.Write(0);
        }

        private static void WriteDone(BinaryWriter w, byte token, int status, long rows)
        {
            w.Write(token);
            w.Write((ushort)status);
            w.Write((ushort)0);
            w.Write(rows);
        }
    }
}
