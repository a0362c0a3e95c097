// Stand-in for SQL Server: one client connection speaking TDS 7.4 (what Mono's SqlClient sends):
// PRELOGIN (no encryption), LOGIN7, SQL batches, RPC calls (a procedure by name, sp_executesql),
// transaction requests and attention; replies with result sets, return values and errors.
using System.Buffers.Binary;
using System.Net.Sockets;
using System.Text;

namespace SqlServerStandIn;

sealed class TdsReader
{
    readonly byte[] data;
    public int Pos;
    public TdsReader(byte[] data) { this.data = data; }
    public bool AtEnd => Pos >= data.Length;
    public byte Byte() => data[Pos++];
    public byte[] Bytes(int n) { var b = data[Pos..(Pos + n)]; Pos += n; return b; }
    public byte[] Rest() => Bytes(data.Length - Pos);
    public ushort UInt16() { var v = BinaryPrimitives.ReadUInt16LittleEndian(data.AsSpan(Pos)); Pos += 2; return v; }
    public int Int32() { var v = BinaryPrimitives.ReadInt32LittleEndian(data.AsSpan(Pos)); Pos += 4; return v; }
    public long Int64() { var v = BinaryPrimitives.ReadInt64LittleEndian(data.AsSpan(Pos)); Pos += 8; return v; }
    public string Chars(int n) => Encoding.Unicode.GetString(Bytes(2 * n));
    public string BVarChar() => Chars(Byte());
    public string UsVarChar() => Chars(UInt16());
    public byte[] Plp()
    {
        long total = Int64();
        if (total == -1) return null;
        var ms = new MemoryStream();
        for (int chunk = Int32(); chunk > 0; chunk = Int32()) ms.Write(Bytes(chunk));
        return ms.ToArray();
    }
}

sealed class TdsWriter
{
    public readonly MemoryStream Buffer = new();
    public void Byte(byte b) => Buffer.WriteByte(b);
    public void Bytes(byte[] b) => Buffer.Write(b);
    public void UInt16(ushort v) { Span<byte> s = stackalloc byte[2]; BinaryPrimitives.WriteUInt16LittleEndian(s, v); Buffer.Write(s); }
    public void Int32(int v) { Span<byte> s = stackalloc byte[4]; BinaryPrimitives.WriteInt32LittleEndian(s, v); Buffer.Write(s); }
    public void Int64(long v) { Span<byte> s = stackalloc byte[8]; BinaryPrimitives.WriteInt64LittleEndian(s, v); Buffer.Write(s); }
    public void BVarChar(string s) { Byte((byte)s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
    public void UsVarChar(string s) { UInt16((ushort)s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

    // A token with a 2-byte length before its body.
    public void Token(byte token, Action<TdsWriter> body)
    {
        var inner = new TdsWriter();
        body(inner);
        Byte(token);
        UInt16((ushort)inner.Buffer.Length);
        Bytes(inner.Buffer.ToArray());
    }

    public void Done(byte token, ushort status, ushort command, long count)
    {
        Byte(token); UInt16(status); UInt16(command); Int64(count);
    }
}

sealed class TdsSession
{
    const ushort DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttn = 0x20;
    readonly TcpClient client;
    readonly NetworkStream stream;
    readonly Database db;
    static int lastId = 50;
    public readonly int Id = Interlocked.Increment(ref lastId);   // the session's @@SPID
    int packetSize = 4096;
    string database = "master";

    public TdsSession(TcpClient client, Database db)
    {
        this.client = client;
        stream = client.GetStream();
        this.db = db;
    }

    public void Run()
    {
        try
        {
            while (true)
            {
                var (type, message) = ReadMessage();
                if (message == null) break;
                var w = new TdsWriter();
                try
                {
                    switch (type)
                    {
                        case 0x12: PreLogin(w); break;
                        case 0x10: Login(new TdsReader(message), w); break;
                        case 0x01: Batch(new TdsReader(message), w); break;
                        case 0x03: Rpc(new TdsReader(message), w); break;
                        case 0x0E: Transaction(new TdsReader(message), w); break;
                        case 0x06: w.Done(0xFD, DoneAttn, 0, 0); break;
                        default: Console.WriteLine($"unhandled TDS packet type 0x{type:X2}"); return;
                    }
                }
                catch (Exception e) when (e is not IOException)
                {
                    // A request the stand-in can't read or answer: an error instead of a half reply.
                    Console.WriteLine($"request failed: {e}");
                    w = new TdsWriter();
                    // Every failure goes out as error 50000 carrying the exception text, unlike
                    // SQL Server, which sends the number of the error that occurred.
                    WriteResults(w, new Results { Error = new SqlError { Number = 50000, Message = e.Message } }, inProc: false);
                }
                Send(w);
            }
        }
        catch (IOException) { }
        catch (Exception e) { Console.WriteLine($"session ended: {e}"); }
        finally { db.EndSession(this); client.Close(); }
    }

    // A message may span several packets; the last has the EOM status bit.
    (byte, byte[]) ReadMessage()
    {
        var body = new MemoryStream();
        byte[] header = new byte[8];
        while (true)
        {
            if (!ReadExactly(header)) return (0, null);
            int length = header[2] << 8 | header[3];
            byte[] part = new byte[length - 8];
            if (!ReadExactly(part)) return (0, null);
            body.Write(part);
            if ((header[1] & 0x01) != 0) return (header[0], body.ToArray());
        }
    }

    bool ReadExactly(byte[] buffer)
    {
        try { stream.ReadExactly(buffer); return true; }
        catch (EndOfStreamException) { return false; }
    }

    void Send(TdsWriter w)
    {
        byte[] data = w.Buffer.ToArray();
        int max = packetSize - 8;
        byte packetId = 1;
        int offset = 0;
        do
        {
            int n = Math.Min(max, data.Length - offset);
            bool last = offset + n >= data.Length;
            var packet = new byte[n + 8];
            packet[0] = 0x04;
            packet[1] = (byte)(last ? 1 : 0);
            packet[2] = (byte)((n + 8) >> 8);
            packet[3] = (byte)(n + 8);
            packet[6] = packetId++;
            Array.Copy(data, offset, packet, 8, n);
            stream.Write(packet);
            offset += n;
        } while (offset < data.Length);
    }

    static void PreLogin(TdsWriter w)
    {
        // Options: VERSION (11.0), ENCRYPTION (2: not supported), INSTOPT, MARS (off).
        byte[][] values = { new byte[] { 11, 0, 0x0C, 0x38, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[] { 0 } };
        byte[] tokens = { 0, 1, 2, 4 };
        int offset = tokens.Length * 5 + 1;
        for (int i = 0; i < tokens.Length; i++)
        {
            w.Byte(tokens[i]);
            w.Byte((byte)(offset >> 8)); w.Byte((byte)offset);
            w.Byte(0); w.Byte((byte)values[i].Length);
            offset += values[i].Length;
        }
        w.Byte(0xFF);
        foreach (var v in values) w.Bytes(v);
    }

    void Login(TdsReader r, TdsWriter w)
    {
        r.Pos = 8;
        int requestedSize = r.Int32();
        string Field(int at)
        {
            r.Pos = at;
            int offset = r.UInt16(), length = r.UInt16();
            r.Pos = offset;
            return r.Chars(length);
        }
        // No password is read or checked, so any login succeeds, unlike SQL Server, which
        // authenticates the user.
        string user = Field(36 + 4);
        string app = Field(36 + 12);
        string catalog = Field(36 + 32);
        // The catalog name becomes the session's database without any check that it exists,
        // whereas SQL Server refuses a login to an unknown database.
        if (catalog.Length > 0) database = catalog;
        if (requestedSize >= 512 && requestedSize <= 32767) packetSize = requestedSize;
        Console.WriteLine($"login: user '{user}', database '{database}', application '{app}'");

        EnvChange(w, 1, database, "master");
        w.Token(0xE3, t => { t.Byte(7); t.Byte(5); t.Bytes(TdsType.DefaultCollation); t.Byte(0); });
        EnvChange(w, 2, "us_english", "");
        w.Token(0xAD, t =>
        {
            t.Byte(1);
            t.Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            t.BVarChar("Microsoft SQL Server");
            t.Bytes(new byte[] { 11, 0, 0x0C, 0x38 });
        });
        EnvChange(w, 4, packetSize.ToString(), "4096");
        w.Done(0xFD, 0, 0, 0);
    }

    static void EnvChange(TdsWriter w, byte type, string newValue, string oldValue) =>
        w.Token(0xE3, t => { t.Byte(type); t.BVarChar(newValue); t.BVarChar(oldValue); });

    static void SkipAllHeaders(TdsReader r)
    {
        int start = r.Pos;
        int total = r.Int32();
        r.Pos = start + total;
    }

    void Batch(TdsReader r, TdsWriter w)
    {
        SkipAllHeaders(r);
        string sql = Encoding.Unicode.GetString(r.Rest());
        var results = db.RunBatch(this, sql, new List<Param>());
        WriteResults(w, results, inProc: false);
    }

    void Rpc(TdsReader r, TdsWriter w)
    {
        SkipAllHeaders(r);
        while (!r.AtEnd)
        {
            ushort nameLength = r.UInt16();
            string procedure = nameLength == 0xFFFF ? ProcedureById(r.UInt16()) : r.Chars(nameLength);
            r.UInt16(); // option flags
            var parameters = new List<Param>();
            while (!r.AtEnd)
            {
                byte next = r.Byte();
                r.Pos--;
                if (next == 0x80 || next == 0xFF || next == 0xFE) { r.Byte(); break; }
                var p = new Param { Name = r.BVarChar() };
                p.Output = (r.Byte() & 0x01) != 0;
                p.Type = TdsType.Read(r);
                p.Value = p.Type.ReadValue(r);
                parameters.Add(p);
            }
            Results results;
            // Only sp_executesql is run as SQL. sp_prepare, sp_execute and the other numbered
            // system procedures go to RunProcedure by name like any stored procedure, while SQL
            // Server runs them as prepared-statement calls.
            if (procedure.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                // @stmt, then @params (the declarations), then the parameters themselves.
                string sql = Convert.ToString(parameters[0].Value);
                results = db.RunBatch(this, sql, parameters.Skip(2).ToList());
            }
            else results = db.RunProcedure(this, procedure, parameters);
            WriteResults(w, results, inProc: true);
        }
    }

    static string ProcedureById(int id) => id switch
    {
        10 => "sp_executesql", 11 => "sp_prepare", 12 => "sp_execute", 13 => "sp_prepexec", 15 => "sp_unprepare",
        _ => "sp_" + id
    };

    void Transaction(TdsReader r, TdsWriter w)
    {
        SkipAllHeaders(r);
        ushort request = r.UInt16();
        // 5: begin, 7: commit, 8: rollback (as SQL Server numbers them); the descriptor is 8 bytes.
        byte[] descriptor = BitConverter.GetBytes(1L);
        // Any request other than begin, commit or rollback, such as a save point, is answered with
        // only a DONE and nothing is done, unlike SQL Server.
        switch (request)
        {
            case 5:
                db.Transaction(this, "BEGIN");
                w.Token(0xE3, t => { t.Byte(8); t.Byte(8); t.Bytes(descriptor); t.Byte(0); });
                break;
            case 7:
            case 8:
                db.Transaction(this, request == 7 ? "COMMIT" : "ROLLBACK");
                w.Token(0xE3, t => { t.Byte((byte)(request == 7 ? 9 : 10)); t.Byte(0); t.Byte(8); t.Bytes(descriptor); });
                break;
        }
        w.Done(0xFD, 0, 0, 0);
    }

    static void WriteResults(TdsWriter w, Results results, bool inProc)
    {
        byte doneToken = inProc ? (byte)0xFF : (byte)0xFD;
        foreach (var set in results.Sets)
        {
            if (set.Columns != null)
            {
                w.Byte(0x81);
                w.UInt16((ushort)set.Columns.Count);
                foreach (var c in set.Columns)
                {
                    w.Int32(0);
                    // Every column is flagged nullable whatever the table defines, whereas SQL
                    // Server reports each column's real nullability.
                    w.UInt16(0x0001 | 0x0008);
                    c.Type.WriteInfo(w);
                    w.BVarChar(c.Name);
                }
                foreach (var row in set.Rows)
                {
                    w.Byte(0xD1);
                    for (int i = 0; i < row.Length; i++) set.Columns[i].Type.WriteValue(w, row[i]);
                }
                w.Done(doneToken, (ushort)(DoneCount | DoneMore), 0xC1, set.Rows.Count);
            }
            else w.Done(doneToken, (ushort)(DoneCount | DoneMore), 0xC3, set.Count);
        }
        if (results.Error != null)
        {
            var e = results.Error;
            w.Token(0xAA, t =>
            {
                // Severity is always 16 and the line number always 1, unlike SQL Server, which
                // sends the error's own severity and line.
                t.Int32(e.Number); t.Byte(e.State); t.Byte(16);
                t.UsVarChar(e.Message); t.BVarChar("STANDIN"); t.BVarChar(e.Procedure ?? ""); t.Int32(1);
            });
        }
        if (inProc)
        {
            w.Byte(0x79); w.Int32(results.ReturnStatus);
            ushort ordinal = 0;
            foreach (var p in results.Parameters)
            {
                if (p.Output)
                {
                    w.Byte(0xAC);
                    w.UInt16(ordinal);
                    w.BVarChar(p.Name);
                    w.Byte(0x01);
                    w.Int32(0);
                    w.UInt16(0x0001);
                    p.Type.WriteInfo(w);
                    p.Type.WriteValue(w, p.Value);
                }
                ordinal++;
            }
            w.Done(0xFE, (ushort)(results.Error != null ? DoneError : 0), 0, 0);
        }
        else w.Done(0xFD, (ushort)(results.Error != null ? DoneError : 0), 0, 0);
    }
}
