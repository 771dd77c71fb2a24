// Stand-in for SQL Server, for running and testing E_Invoice_Reporter offline; not the real service.
// One client connection: the TDS messages that Mono's SqlClient sends for LINQ to SQL, answered from
// a PostgreSQL connection opened with the login's user, password and database.
using System.Data;
using System.Net.Sockets;
using System.Numerics;
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;
using NpgsqlTypes;

namespace SqlServerStandIn
{
    /// <summary>
    /// Only the SQL Server side of what the header describes is imitated: any T-SQL text is handed
    /// to PostgreSQL through SqlTranslator, and types, collation and errors are mapped as shown
    /// below, not as a real server would report them.
    /// </summary>
    class TdsSession
    {
        // Hungarian_CI_AS: LCID 0x040E, ignore case/kana/width; varchar bytes are in code page 1250.
        static readonly byte[] Collation = { 0x0E, 0x04, 0xD0, 0x00, 0x00 };
        static Encoding Ansi => Encoding.GetEncoding(1250);

        TcpClient client;
        NetworkStream stream;
        string pgBase;
        NpgsqlConnection pg;
        NpgsqlTransaction tran;
        byte[] tranDescriptor = new byte[8];
        long tranCounter;
        int packetSize = 4096;

        public TdsSession(TcpClient client, string pgBase)
        {
            this.client = client;
            this.pgBase = pgBase;
            stream = client.GetStream();
        }

        public void Run()
        {
            try
            {
                while (true)
                {
                    var msg = ReadMessage(out byte type, out byte status);
                    if (msg == null)
                        break;
                    // A pooled connection being reused: drop whatever transaction it still had.
                    if ((status & 0x08) != 0 && tran != null)
                        EndTransaction(false);
                    bool keep = true;
                    switch (type)
                    {
                        case 0x12: PreLogin(); break;
                        case 0x10: keep = Login(msg); break;
                        case 0x01: SqlBatch(msg); break;
                        case 0x03: Rpc(msg); break;
                        case 0x0E: TransactionManager(msg); break;
                        case 0x06: { var w = new TdsWriter(); w.Done(0xFD, 0x20, 0, 0); Send(w); } break;
                        // Other message types, such as bulk load (0x07), get an error here, where
                        // SQL Server would accept them.
                        default: SendError("Unsupported TDS message type 0x" + type.ToString("X2"), 0xFD); break;
                    }
                    if (!keep)
                        break;
                }
            }
            catch (Exception ex) when (ex is IOException || ex is SocketException)
            {
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("session error: " + ex);
            }
            finally
            {
                try { tran?.Dispose(); } catch { }
                try { pg?.Dispose(); } catch { }
                client.Close();
            }
        }

        byte[] ReadMessage(out byte type, out byte status)
        {
            type = 0;
            status = 0;
            var body = new MemoryStream();
            var header = new byte[8];
            bool first = true;
            while (true)
            {
                if (!ReadFull(header, 8))
                    return null;
                int len = (header[2] << 8) | header[3];
                if (first)
                {
                    type = header[0];
                    status = header[1];
                    first = false;
                }
                var data = new byte[len - 8];
                if (!ReadFull(data, data.Length))
                    return null;
                body.Write(data);
                if ((header[1] & 0x01) != 0)
                    return body.ToArray();
            }
        }

        bool ReadFull(byte[] buf, int count)
        {
            int got = 0;
            while (got < count)
            {
                int n = stream.Read(buf, got, count - got);
                if (n == 0)
                    return false;
                got += n;
            }
            return true;
        }

        void Send(TdsWriter w, byte type = 0x04)
        {
            var data = w.ToArray();
            int chunk = packetSize - 8;
            int pos = 0;
            byte packetId = 1;
            do
            {
                int n = Math.Min(chunk, data.Length - pos);
                bool last = pos + n >= data.Length;
                var packet = new byte[n + 8];
                packet[0] = type;
                packet[1] = (byte)(last ? 0x01 : 0x00);
                packet[2] = (byte)((n + 8) >> 8);
                packet[3] = (byte)(n + 8);
                packet[4] = 0;
                packet[5] = 0x33;
                packet[6] = packetId++;
                Array.Copy(data, pos, packet, 8, n);
                stream.Write(packet);
                pos += n;
            } while (pos < data.Length);
            stream.Flush();
        }

        void SendError(string message, byte doneToken, int number = 50000, byte cls = 16)
        {
            var w = new TdsWriter();
            w.Message(0xAA, number, cls, message);
            w.Done(doneToken, 0x02, 0, 0);
            Send(w);
        }

        // PRELOGIN answer: version 10.50.1600, encryption not supported (so the login comes in the clear).
        void PreLogin()
        {
            var w = new TdsWriter();
            // The client's PRELOGIN options are never read, so every client gets this same answer,
            // whereas SQL Server takes the client's instance name and MARS request into account.
            byte[][] values =
            {
                new byte[] { 10, 50, 0x06, 0x40, 0, 0 },
                new byte[] { 0x02 },
                new byte[] { 0x00 },
                new byte[] { 0, 0, 0, 0 },
                new byte[] { 0x00 },
            };
            int offset = values.Length * 5 + 1;
            for (int i = 0; i < values.Length; i++)
            {
                w.Byte((byte)i);
                w.UShortBE(offset);
                w.UShortBE(values[i].Length);
                offset += values[i].Length;
            }
            w.Byte(0xFF);
            foreach (var v in values)
                w.Bytes(v);
            Send(w);
        }

        bool Login(byte[] m)
        {
            packetSize = BitConverter.ToInt32(m, 8);
            if (packetSize < 512 || packetSize > 32767)
                packetSize = 4096;
            string Field(int at) => Encoding.Unicode.GetString(m, BitConverter.ToUInt16(m, at), BitConverter.ToUInt16(m, at + 2) * 2);
            string user = Field(40);
            var pw = new byte[BitConverter.ToUInt16(m, 46) * 2];
            Array.Copy(m, BitConverter.ToUInt16(m, 44), pw, 0, pw.Length);
            for (int i = 0; i < pw.Length; i++)
            {
                int b = pw[i] ^ 0xA5;
                pw[i] = (byte)(((b & 0x0F) << 4) | (b >> 4));
            }
            string password = Encoding.Unicode.GetString(pw);
            string database = Field(68);

            try
            {
                pg = new NpgsqlConnection(Program.PgConnectionString(pgBase, user, password, database));
                pg.Open();
            }
            catch (Exception ex)
            {
                pg?.Dispose();
                pg = null;
                SendError("Login failed for user '" + user + "'. " + ex.Message, 0xFD, 18456, 14);
                return false;
            }
            if (string.IsNullOrEmpty(database))
                database = pg.Database;

            var w = new TdsWriter();
            // The old database is always given as master, and the collation and language are
            // fixed, where SQL Server reports the login's real previous database, the database's
            // own collation and the login's language.
            w.EnvChange(1, TdsWriter.BVarchar(database), TdsWriter.BVarchar("master"));
            w.Message(0xAB, 5701, 0, "Changed database context to '" + database + "'.");
            w.EnvChange(7, TdsWriter.BVarbyte(Collation), TdsWriter.BVarbyte(new byte[0]));
            w.EnvChange(2, TdsWriter.BVarchar("us_english"), TdsWriter.BVarchar(""));
            var ack = new TdsWriter();
            ack.Byte(1);
            ack.Bytes(new byte[] { 0x73, 0x0B, 0x00, 0x03 });
            ack.Bytes(TdsWriter.BVarchar("Microsoft SQL Server"));
            ack.Bytes(new byte[] { 10, 50, 0x06, 0x40 });
            var ackBytes = ack.ToArray();
            w.Byte(0xAD);
            w.UShort(ackBytes.Length);
            w.Bytes(ackBytes);
            w.EnvChange(4, TdsWriter.BVarchar(packetSize.ToString()), TdsWriter.BVarchar("4096"));
            w.Done(0xFD, 0, 0, 0);
            Send(w);
            return true;
        }

        static int SkipAllHeaders(byte[] m) => BitConverter.ToInt32(m, 0);

        void SqlBatch(byte[] m)
        {
            int pos = SkipAllHeaders(m);
            string text = Encoding.Unicode.GetString(m, pos, m.Length - pos);
            Execute(text, new List<Param>(), false);
        }

        class Param
        {
            public string Name;
            public byte TdsType;
            public NpgsqlDbType DbType;
            public object Value;
        }

        void Rpc(byte[] m)
        {
            var r = new TdsReader(m, SkipAllHeaders(m));
            int nameLen = r.UShort();
            int procId = 0;
            if (nameLen == 0xFFFF)
                procId = r.UShort();
            else
            {
                string name = r.Unicode(nameLen);
                if (name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
                    procId = 10;
            }
            // The RPC option flags are read and ignored.
            r.UShort();
            var ps = new List<Param>();
            while (r.Pos < m.Length && m[r.Pos] != 0xFF && m[r.Pos] != 0x80)
                ps.Add(ReadParam(r));
            // Any procedure other than sp_executesql, by name or by id 10, gets an error; SQL
            // Server would run it.
            if (procId != 10 || ps.Count < 1)
            {
                SendError("Only sp_executesql is supported", 0xFE);
                return;
            }
            // The second parameter, the declaration list, is skipped: each parameter's type comes
            // from its own TDS type info instead, so a declared type that differs from the sent
            // value is not applied.
            Execute((string)ps[0].Value, ps.Skip(2).ToList(), true);
        }

        Param ReadParam(TdsReader r)
        {
            var p = new Param();
            p.Name = r.Unicode(r.Byte()).TrimStart('@');
            // The status byte, which carries the OUTPUT flag, is discarded, so no RETURNVALUE
            // token is ever sent back, unlike SQL Server.
            r.Byte();
            p.TdsType = r.Byte();
            switch (p.TdsType)
            {
                case 0x26:
                    {
                        r.Byte();
                        int len = r.Byte();
                        p.DbType = NpgsqlDbType.Integer;
                        if (len == 1) p.Value = (int)r.Byte();
                        else if (len == 2) p.Value = (int)BitConverter.ToInt16(r.Take(2));
                        else if (len == 4) p.Value = BitConverter.ToInt32(r.Take(4));
                        else if (len == 8) { p.DbType = NpgsqlDbType.Bigint; p.Value = BitConverter.ToInt64(r.Take(8)); }
                        break;
                    }
                case 0x68:
                    {
                        r.Byte();
                        int len = r.Byte();
                        p.DbType = NpgsqlDbType.Boolean;
                        if (len > 0) p.Value = r.Byte() != 0;
                        break;
                    }
                case 0x6D:
                    {
                        r.Byte();
                        int len = r.Byte();
                        p.DbType = NpgsqlDbType.Double;
                        if (len == 4) p.Value = (double)BitConverter.ToSingle(r.Take(4));
                        else if (len == 8) p.Value = BitConverter.ToDouble(r.Take(8));
                        break;
                    }
                case 0x6A:
                case 0x6C:
                    {
                        r.Byte();
                        r.Byte();
                        int scale = r.Byte();
                        int len = r.Byte();
                        p.DbType = NpgsqlDbType.Numeric;
                        if (len > 0)
                        {
                            bool positive = r.Byte() == 1;
                            var mag = new byte[16];
                            Array.Copy(r.Take(len - 1), mag, len - 1);
                            p.Value = new decimal(BitConverter.ToInt32(mag, 0), BitConverter.ToInt32(mag, 4), BitConverter.ToInt32(mag, 8), !positive, (byte)scale);
                        }
                        break;
                    }
                case 0x6F:
                    {
                        r.Byte();
                        int len = r.Byte();
                        p.DbType = NpgsqlDbType.Timestamp;
                        if (len == 8)
                            p.Value = FromSqlDateTime(BitConverter.ToInt32(r.Take(4)), BitConverter.ToUInt32(r.Take(4)));
                        else if (len == 4)
                            p.Value = new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(r.Take(2))).AddMinutes(BitConverter.ToUInt16(r.Take(2)));
                        break;
                    }
                case 0xA7:
                case 0xAF:
                case 0xE7:
                case 0xEF:
                    {
                        r.UShort();
                        // The parameter's collation is skipped: varchar and char data are always
                        // decoded as code page 1250, whatever collation the client sends.
                        r.Take(5);
                        int len = r.UShort();
                        bool unicode = p.TdsType == 0xE7 || p.TdsType == 0xEF;
                        p.DbType = p.TdsType == 0xAF || p.TdsType == 0xEF ? NpgsqlDbType.Char : NpgsqlDbType.Varchar;
                        if (len != 0xFFFF)
                            p.Value = (unicode ? Encoding.Unicode : Ansi).GetString(r.Take(len));
                        break;
                    }
                case 0x63:
                case 0x23:
                    {
                        r.Int();
                        r.Take(5);
                        int len = r.Int();
                        p.DbType = NpgsqlDbType.Text;
                        if (len != -1)
                            p.Value = (p.TdsType == 0x63 ? Encoding.Unicode : Ansi).GetString(r.Take(len));
                        break;
                    }
                default:
                    // This throw happens in Rpc, outside Execute's catch, so Run logs it and
                    // closes the connection, where SQL Server would accept types such as
                    // uniqueidentifier or varbinary.
                    throw new NotSupportedException("parameter type 0x" + p.TdsType.ToString("X2"));
            }
            return p;
        }

        static DateTime FromSqlDateTime(int days, uint ticks) =>
            new DateTime(1900, 1, 1).AddDays(days).AddTicks(((long)ticks * 10_000_000 + 150) / 300);

        /// <summary>
        /// Runs each statement of the text on PostgreSQL and writes its rows or row count; an RPC gets
        /// DONEINPROC per statement, then RETURNSTATUS and DONEPROC.
        /// </summary>
        void Execute(string text, List<Param> ps, bool rpc)
        {
            var w = new TdsWriter();
            byte done = rpc ? (byte)0xFF : (byte)0xFD;
            try
            {
                var statements = SqlTranslator.Split(text);
                var dateTimes = ps.Where(p => p.DbType == NpgsqlDbType.Timestamp).Select(p => p.Name).ToList();
                for (int i = 0; i < statements.Count; i++)
                {
                    var sql = SqlTranslator.Translate(statements[i], dateTimes);
                    using var cmd = new NpgsqlCommand(sql, pg, tran);
                    foreach (var p in ps.Where(p => Regex.IsMatch(sql, "@" + p.Name + @"\b")))
                        cmd.Parameters.Add(new NpgsqlParameter(p.Name, p.DbType) { Value = p.Value ?? DBNull.Value });
                    using var reader = cmd.ExecuteReader();
                    bool more = rpc || i < statements.Count - 1;
                    if (reader.FieldCount > 0)
                    {
                        long rows = WriteResult(w, reader);
                        w.Done(done, (ushort)(0x10 | (more ? 1 : 0)), 0xC1, rows);
                    }
                    else if (reader.RecordsAffected >= 0)
                        w.Done(done, (ushort)(0x10 | (more ? 1 : 0)), 0xC3, reader.RecordsAffected);
                    else
                        w.Done(done, (ushort)(more ? 1 : 0), 0, 0);
                }
                if (rpc)
                {
                    w.Byte(0x79);
                    w.Int(0);
                    // The return status is always 0.
                    w.Done(0xFE, 0, 0xE0, 0);
                }
            }
            catch (Exception ex) when (ex is NpgsqlException || ex is InvalidOperationException || ex is NotSupportedException || ex is InvalidCastException || ex is OverflowException)
            {
                var pe = ex as PostgresException;
                // Only a PostgreSQL unique violation (23505) becomes 2627; every other failure is
                // reported as 50000, where SQL Server gives each error its own number.
                w.Message(0xAA, pe?.SqlState == "23505" ? 2627 : 50000, 16, pe != null ? pe.MessageText : ex.Message);
                w.Done(rpc ? (byte)0xFE : (byte)0xFD, 0x02, 0, 0);
            }
            Send(w);
        }

        enum Kind { Int, Decimal, AnsiChar, NVarChar, AnsiVarChar, DateTime, Bit, Float }

        long WriteResult(TdsWriter w, NpgsqlDataReader reader)
        {
            int n = reader.FieldCount;
            var kinds = new Kind[n];
            var sizes = new int[n];
            var precisions = new int[n];
            var scales = new int[n];
            w.Byte(0x81);
            w.UShort(n);
            for (int i = 0; i < n; i++)
            {
                string dt = reader.GetDataTypeName(i);
                var mod = Regex.Match(dt, @"\((\d+)(?:,\s*(\d+))?\)");
                int len = mod.Success ? int.Parse(mod.Groups[1].Value) : -1;
                w.Int(0);
                w.UShort(0x0001);
                if (dt.StartsWith("integer") || dt.StartsWith("smallint"))
                {
                    kinds[i] = Kind.Int; sizes[i] = 4;
                    w.Byte(0x26); w.Byte(4);
                }
                else if (dt.StartsWith("bigint"))
                {
                    kinds[i] = Kind.Int; sizes[i] = 8;
                    w.Byte(0x26); w.Byte(8);
                }
                else if (dt.StartsWith("numeric"))
                {
                    kinds[i] = Kind.Decimal;
                    precisions[i] = mod.Success ? len : 38;
                    // A numeric column without a declared precision is reported as numeric(38,6),
                    // and its values are rounded to 6 places; SQL Server columns always carry
                    // their real precision and scale.
                    scales[i] = mod.Success && mod.Groups[2].Success ? int.Parse(mod.Groups[2].Value) : (mod.Success ? 0 : 6);
                    sizes[i] = precisions[i] <= 18 ? 9 : 17;
                    w.Byte(0x6A); w.Byte((byte)sizes[i]); w.Byte((byte)precisions[i]); w.Byte((byte)scales[i]);
                }
                else if (dt.StartsWith("timestamp") || dt == "date")
                {
                    kinds[i] = Kind.DateTime;
                    w.Byte(0x6F); w.Byte(8);
                }
                else if (dt == "boolean")
                {
                    kinds[i] = Kind.Bit;
                    w.Byte(0x68); w.Byte(1);
                }
                else if (dt == "double precision" || dt == "real")
                {
                    kinds[i] = Kind.Float;
                    w.Byte(0x6D); w.Byte(8);
                }
                else if (dt.StartsWith("character(") && len == 1)
                {
                    kinds[i] = Kind.AnsiChar; sizes[i] = 1;
                    w.Byte(0xAF); w.UShort(1); w.Bytes(Collation);
                }
                else if (len > 0 && len <= 4000)
                {
                    // Any column with a length in its type name, varchar or char longer than 1, is
                    // reported as nvarchar of that length, even where SQL Server would report
                    // varchar.
                    kinds[i] = Kind.NVarChar; sizes[i] = len * 2;
                    w.Byte(0xE7); w.UShort(sizes[i]); w.Bytes(Collation);
                }
                else if (dt.StartsWith("character") || dt == "text")
                {
                    // Text and unbounded character columns are reported as varchar(8000), and
                    // longer values are cut at 8000 bytes.
                    kinds[i] = Kind.AnsiVarChar; sizes[i] = 8000;
                    w.Byte(0xA7); w.UShort(8000); w.Bytes(Collation);
                }
                else
                {
                    // Any type not matched above is sent as nvarchar(8000) holding the value's
                    // string form.
                    kinds[i] = Kind.NVarChar; sizes[i] = 8000;
                    w.Byte(0xE7); w.UShort(8000); w.Bytes(Collation);
                }
                w.Bytes(TdsWriter.BVarchar(reader.GetName(i)));
            }

            long rows = 0;
            while (reader.Read())
            {
                rows++;
                w.Byte(0xD1);
                for (int i = 0; i < n; i++)
                {
                    bool isNull = reader.IsDBNull(i);
                    object v = isNull ? null : reader.GetValue(i);
                    switch (kinds[i])
                    {
                        case Kind.Int:
                            if (isNull) w.Byte(0);
                            else if (sizes[i] == 4) { w.Byte(4); w.Int(Convert.ToInt32(v)); }
                            else { w.Byte(8); w.Bytes(BitConverter.GetBytes(Convert.ToInt64(v))); }
                            break;
                        case Kind.Decimal:
                            if (isNull) { w.Byte(0); break; }
                            {
                                decimal d = Math.Round(Convert.ToDecimal(v), scales[i], MidpointRounding.AwayFromZero);
                                var mag = new BigInteger(Math.Abs(d) * (decimal)Math.Pow(10, scales[i]));
                                var bytes = new byte[sizes[i] - 1];
                                var mb = mag.ToByteArray();
                                Array.Copy(mb, bytes, Math.Min(mb.Length, bytes.Length));
                                w.Byte((byte)sizes[i]);
                                w.Byte((byte)(d < 0 ? 0 : 1));
                                w.Bytes(bytes);
                            }
                            break;
                        case Kind.DateTime:
                            if (isNull) { w.Byte(0); break; }
                            {
                                var t = Convert.ToDateTime(v);
                                int days = (t.Date - new DateTime(1900, 1, 1)).Days;
                                long ticks = ((t - t.Date).Ticks * 300 + 5_000_000) / 10_000_000;
                                if (ticks >= 25_920_000) { days++; ticks = 0; }
                                w.Byte(8); w.Int(days); w.Bytes(BitConverter.GetBytes((uint)ticks));
                            }
                            break;
                        case Kind.Bit:
                            if (isNull) w.Byte(0);
                            else { w.Byte(1); w.Byte((byte)((bool)v ? 1 : 0)); }
                            break;
                        case Kind.Float:
                            if (isNull) w.Byte(0);
                            else { w.Byte(8); w.Bytes(BitConverter.GetBytes(Convert.ToDouble(v))); }
                            break;
                        case Kind.AnsiChar:
                            if (isNull) { w.UShort(0xFFFF); break; }
                            {
                                var s = Convert.ToString(v);
                                var b = Ansi.GetBytes(s.Length == 0 ? " " : s.Substring(0, 1));
                                w.UShort(b.Length); w.Bytes(b);
                            }
                            break;
                        case Kind.AnsiVarChar:
                        case Kind.NVarChar:
                            if (isNull) { w.UShort(0xFFFF); break; }
                            {
                                var s = v is DateTime || v is decimal ? Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture) : v.ToString();
                                var b = (kinds[i] == Kind.NVarChar ? Encoding.Unicode : Ansi).GetBytes(s);
                                if (b.Length > sizes[i])
                                    b = b.Take(sizes[i]).ToArray();
                                w.UShort(b.Length); w.Bytes(b);
                            }
                            break;
                    }
                }
            }
            return rows;
        }

        /// <summary>
        /// Transaction manager requests: 5 begin, 7 commit, 8 rollback.
        /// </summary>
        void TransactionManager(byte[] m)
        {
            int pos = SkipAllHeaders(m);
            int request = BitConverter.ToUInt16(m, pos);
            var w = new TdsWriter();
            try
            {
                switch (request)
                {
                    case 5:
                        if (tran != null)
                            EndTransaction(false);
                        // The isolation level in the client's request is ignored: every
                        // transaction is begun at ReadCommitted.
                        tran = pg.BeginTransaction(IsolationLevel.ReadCommitted);
                        tranDescriptor = BitConverter.GetBytes(++tranCounter);
                        w.EnvChange(8, TdsWriter.BVarbyte(tranDescriptor), TdsWriter.BVarbyte(new byte[0]));
                        break;
                    case 7:
                        EndTransaction(true);
                        w.EnvChange(9, TdsWriter.BVarbyte(new byte[0]), TdsWriter.BVarbyte(tranDescriptor));
                        break;
                    case 8:
                        EndTransaction(false);
                        w.EnvChange(10, TdsWriter.BVarbyte(new byte[0]), TdsWriter.BVarbyte(tranDescriptor));
                        break;
                    default:
                        // Save points and distributed-transaction requests are rejected here,
                        // where SQL Server supports them.
                        throw new NotSupportedException("transaction manager request " + request);
                }
                w.Done(0xFD, 0, 0, 0);
                Send(w);
            }
            catch (Exception ex) when (ex is NpgsqlException || ex is InvalidOperationException || ex is NotSupportedException)
            {
                SendError(ex.Message, 0xFD);
            }
        }

        void EndTransaction(bool commit)
        {
            if (tran == null)
                return;
            var t = tran;
            tran = null;
            try
            {
                if (commit)
                    t.Commit();
                else
                    t.Rollback();
            }
            finally
            {
                t.Dispose();
            }
        }
    }
}
