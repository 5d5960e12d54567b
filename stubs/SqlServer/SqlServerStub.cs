// Stand-in for SQL Server, for trying and testing the DAOs where no SQL Server can be had.
// It speaks enough TDS for System.Data.SqlClient on 127.0.0.1 and runs the project's own T-SQL
// script (DataAcces/sql/Automotriz.sql) on an in-memory SQLite database.
// Start: dotnet run --project stubs/SqlServer -- <script> <port>
namespace Stubs
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Threading;
    using Microsoft.Data.Sqlite;

    public class SqlServerStub
    {
        private static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        /// <summary>
        /// Data lives only in memory, so each start begins from the script alone and nothing
        /// outlasts the process, unlike a SQL Server database.
        /// </summary>
        private readonly SqliteConnection db = new SqliteConnection("Data Source=:memory:;Foreign Keys=True");
        private readonly Dictionary<string, string[]> procedures = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);

        public SqlServerStub(string script)
        {
            db.Open();
            foreach (string batch in Regex.Split(File.ReadAllText(script), @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
            {
                Match procedure = Regex.Match(batch, @"CREATE\s+PROCEDURE\s+(?:dbo\.)?(\w+)(.*?)^AS\s*$(.*)", RegexOptions.Singleline | RegexOptions.Multiline | RegexOptions.IgnoreCase);
                if (procedure.Success)
                {
                    procedures[procedure.Groups[1].Value] = new[] { procedure.Groups[2].Value, procedure.Groups[3].Value };
                }
                else if (batch.Trim() != "")
                {
                    // Apart from the INT IDENTITY(1,1) rewrite, each batch goes to SQLite as
                    // written, so T-SQL that SQLite cannot parse fails here even though SQL Server
                    // would accept it.
                    new SqliteCommand(Regex.Replace(batch, @"INT\s+IDENTITY\(1,\s*1\)", "INTEGER", RegexOptions.IgnoreCase), db).ExecuteNonQuery();
                }
            }
        }

        public int Start(int port)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        public static void Main(string[] args)
        {
            int port = new SqlServerStub(args[0]).Start(int.Parse(args[1]));
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1," + port);
            Thread.Sleep(Timeout.Infinite);
        }

        private void Serve(TcpClient client)
        {
            using (client)
            {
                NetworkStream stream = client.GetStream();
                try
                {
                    while (true)
                    {
                        byte type;
                        byte[] message = Receive(stream, out type);
                        MemoryStream response = new MemoryStream();
                        BinaryWriter w = new BinaryWriter(response);
                        if (type == 0x12)
                        {
                            w.Write(new byte[] { 0x00, 0, 11, 0, 6, 0x01, 0, 17, 0, 1, 0xFF, 16, 0, 0, 0, 0, 0, 0x02 });
                        }
                        else if (type == 0x10)
                        {
                            // Whatever credentials the login message holds, this answer is the
                            // same and never reads them, whereas SQL Server refuses a wrong login.
                            w.Write((byte)0xE3); w.Write((ushort)8); w.Write((byte)7); w.Write((byte)5); w.Write(Collation); w.Write((byte)0);
                            w.Write((byte)0xAD); w.Write((ushort)(1 + 4 + 1 + 2 * 10 + 4)); w.Write((byte)1); w.Write(new byte[] { 0x74, 0, 0, 4 });
                            BVarChar(w, "SQL Server"); w.Write(new byte[] { 16, 0, 0, 0 });
                            Done(w, 0xFD, 0, 0);
                        }
                        else
                        {
                            try
                            {
                                Execute(new BinaryReader(new MemoryStream(message)), type == 0x03, w);
                            }
                            catch (Exception e)
                            {
                                // Every failure, SQLite's own included, reaches the client as one
                                // error built from the exception text, so messages differ from
                                // those SQL Server gives.
                                response.SetLength(0);
                                byte[] text = Encoding.Unicode.GetBytes(e.Message);
                                w.Write((byte)0xAA); w.Write((ushort)(14 + text.Length)); w.Write(50000); w.Write((byte)1); w.Write((byte)16);
                                w.Write((ushort)e.Message.Length); w.Write(text); w.Write((byte)0); w.Write((byte)0); w.Write(0);
                                Done(w, 0xFD, 0x02, 0);
                            }
                        }
                        w.Flush();
                        Send(stream, response.ToArray());
                    }
                }
                catch (IOException)
                {
                }
            }
        }

        private static byte[] Receive(Stream stream, out byte type)
        {
            MemoryStream message = new MemoryStream();
            byte[] header = new byte[8];
            do
            {
                stream.ReadExactly(header);
                byte[] body = new byte[(header[2] << 8 | header[3]) - 8];
                stream.ReadExactly(body);
                message.Write(body);
            }
            while ((header[1] & 0x01) == 0);
            type = header[0];
            return message.ToArray();
        }

        private static void Send(Stream stream, byte[] data)
        {
            int offset = 0;
            do
            {
                int length = Math.Min(4088, data.Length - offset);
                stream.Write(new byte[] { 4, (byte)(offset + length == data.Length ? 1 : 0), (byte)((length + 8) >> 8), (byte)(length + 8), 0, 0, 1, 0 });
                stream.Write(data, offset, length);
                offset += length;
            }
            while (offset < data.Length);
        }

        /// <summary>
        /// Runs an RPC (a procedure of the script, or sp_executesql) or a SQL batch, and writes its answer.
        /// </summary>
        private void Execute(BinaryReader r, bool rpc, BinaryWriter w)
        {
            r.BaseStream.Position = r.ReadInt32();
            List<object[]> call = new List<object[]>();
            string declarations = "", body;
            if (!rpc)
            {
                body = Encoding.Unicode.GetString(r.ReadBytes((int)(r.BaseStream.Length - r.BaseStream.Position)));
            }
            else
            {
                int nameLength = r.ReadUInt16();
                string name = nameLength == 0xFFFF ? (r.ReadUInt16() == 10 ? "sp_executesql" : "") : Encoding.Unicode.GetString(r.ReadBytes(2 * nameLength));
                name = name.Substring(name.LastIndexOf('.') + 1);
                r.ReadUInt16();
                while (r.BaseStream.Position < r.BaseStream.Length)
                {
                    call.Add(new object[] { BVarChar(r), (r.ReadByte() & 0x01) != 0, Value(r) });
                }
                if (name == "sp_executesql")
                {
                    body = (string)call[0][2];
                    declarations = call.Count > 1 ? (string)call[1][2] : "";
                    call.RemoveRange(0, Math.Min(2, call.Count));
                }
                else if (procedures.TryGetValue(name, out string[] procedure))
                {
                    declarations = procedure[0];
                    body = procedure[1];
                }
                else
                {
                    throw new InvalidOperationException("Could not find stored procedure '" + name + "'.");
                }
            }

            Dictionary<string, object> variables = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            HashSet<string> outputs = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (Match declared in Regex.Matches(declarations, @"(@\w+)\s+\w+(?:\s*\([^)]*\))?(\s+OUT(?:PUT)?\b)?", RegexOptions.IgnoreCase))
            {
                object[] given = call.FirstOrDefault(p => string.Equals((string)p[0], declared.Groups[1].Value, StringComparison.OrdinalIgnoreCase));
                if (given == null)
                {
                    // Every declared parameter must be sent, even one with a default, which SQL
                    // Server would let the caller omit.
                    throw new InvalidOperationException("Procedure expects parameter '" + declared.Groups[1].Value + "', which was not supplied.");
                }
                variables[declared.Groups[1].Value] = given[2];
                if (declared.Groups[2].Success)
                {
                    outputs.Add(declared.Groups[1].Value);
                }
            }
            object[] extra = call.FirstOrDefault(p => !variables.ContainsKey((string)p[0]));
            if (extra != null)
            {
                throw new InvalidOperationException((string)extra[0] + " is not a parameter for this procedure.");
            }

            lock (db)
            {
                // Statements are cut at each semicolon and run one at a time, whereas SQL Server
                // parses the batch as a whole; a semicolon inside a string literal therefore
                // splits a statement here but not there.
                foreach (string statement in body.Split(';').Select(s => s.Trim()).Where(s => s != ""))
                {
                    // Only this exact form of SCOPE_IDENTITY is recognized, and it gives SQLite's
                    // last inserted row id.
                    Match identity = Regex.Match(statement, @"^SET\s+(@\w+)\s*=\s*SCOPE_IDENTITY\(\)$", RegexOptions.IgnoreCase);
                    if (identity.Success)
                    {
                        variables[identity.Groups[1].Value] = new SqliteCommand("SELECT last_insert_rowid()", db).ExecuteScalar();
                        continue;
                    }
                    SqliteCommand command = new SqliteCommand(statement, db);
                    foreach (KeyValuePair<string, object> variable in variables)
                    {
                        command.Parameters.AddWithValue(variable.Key, variable.Value ?? DBNull.Value);
                    }
                    using (SqliteDataReader reader = command.ExecuteReader())
                    {
                        if (reader.FieldCount == 0)
                        {
                            continue;
                        }
                        w.Write((byte)0x81); w.Write((ushort)reader.FieldCount);
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            w.Write(0); w.Write((ushort)1); w.Write((byte)0xE7); w.Write((ushort)8000); w.Write(Collation);
                            BVarChar(w, reader.GetName(i));
                        }
                        long rows = 0;
                        for (; reader.Read(); rows++)
                        {
                            w.Write((byte)0xD1);
                            for (int i = 0; i < reader.FieldCount; i++)
                            {
                                // Each value goes back as Unicode text in invariant-culture form,
                                // whatever its type, while SQL Server sends each column in its own
                                // type.
                                byte[] text = reader.IsDBNull(i) ? null : Encoding.Unicode.GetBytes(Convert.ToString(reader.GetValue(i), CultureInfo.InvariantCulture));
                                w.Write((ushort)(text == null ? 0xFFFF : text.Length));
                                w.Write(text ?? new byte[0]);
                            }
                        }
                        Done(w, (byte)(rpc ? 0xFF : 0xFD), 0x11, rows);
                    }
                }
            }

            if (!rpc)
            {
                Done(w, 0xFD, 0, 0);
                return;
            }
            w.Write((byte)0x79); w.Write(0);
            for (int ordinal = 0; ordinal < call.Count; ordinal++)
            {
                string name = (string)call[ordinal][0];
                if ((bool)call[ordinal][1] && outputs.Contains(name))
                {
                    w.Write((byte)0xAC); w.Write((ushort)ordinal); BVarChar(w, name); w.Write((byte)0x01);
                    // Output parameters are always sent back as integers, while SQL Server returns
                    // them in their declared type.
                    w.Write(0); w.Write((ushort)1); w.Write((byte)0x26); w.Write((byte)4);
                    object value = variables[name];
                    w.Write((byte)(value == null ? 0 : 4));
                    if (value != null)
                    {
                        w.Write(Convert.ToInt32(value));
                    }
                }
            }
            Done(w, 0xFE, 0, 0);
        }

        /// <summary>
        /// Reads a parameter's TYPE_INFO and value, for the types that the DAOs send.
        /// </summary>
        private static object Value(BinaryReader r)
        {
            byte type = r.ReadByte();
            if (type == 0xE7 || type == 0xA7)
            {
                r.ReadBytes(7);
                int length = r.ReadUInt16();
                return length == 0xFFFF ? null : (type == 0xE7 ? Encoding.Unicode : Encoding.Latin1).GetString(r.ReadBytes(length));
            }
            r.ReadByte();
            int size = r.ReadByte();
            if (size == 0)
            {
                return null;
            }
            switch (type)
            {
                case 0x26:
                    return size == 1 ? r.ReadByte() : size == 2 ? r.ReadInt16() : size == 4 ? r.ReadInt32() : (object)r.ReadInt64();
                case 0x6D:
                    return size == 4 ? r.ReadSingle() : r.ReadDouble();
                case 0x6F:
                    return new DateTime(1900, 1, 1).AddDays(r.ReadInt32()).AddTicks(r.ReadUInt32() * TimeSpan.TicksPerSecond / 300);
                default:
                    throw new NotSupportedException("Parameter type 0x" + type.ToString("X2") + " is not supported.");
            }
        }

        private static string BVarChar(BinaryReader r)
        {
            return Encoding.Unicode.GetString(r.ReadBytes(2 * r.ReadByte()));
        }

        private static void BVarChar(BinaryWriter w, string text)
        {
            w.Write((byte)text.Length);
            w.Write(Encoding.Unicode.GetBytes(text));
        }

        private static void Done(BinaryWriter w, byte token, ushort status, long rows)
        {
            w.Write(token); w.Write(status); w.Write((ushort)0); w.Write(rows);
        }
    }
}
