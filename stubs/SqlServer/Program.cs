// Stand-in for SQL Server (not the real server): speaks the TDS that Mono's SqlClient needs,
// with no encryption, and hands the SQL to SQLite through Engine.
// Usage: dotnet SqlServer.dll <port> <database file> [schema.sql ...]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServerStandIn
{
    class Program
    {
        static void Main(string[] args)
        {
            var engine = new Engine(args[1]);
            foreach (var file in args.Skip(2))
                foreach (var r in engine.RunBatch(File.ReadAllText(file)))
                    if (r.ErrorNumber != 0 && !r.ErrorMessage.Contains("already exists"))
                        Console.Error.WriteLine(file + ": " + r.ErrorMessage);
            var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            listener.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1," + args[0]);
            while (true)
            {
                var client = listener.AcceptTcpClient();
                new Thread(() => new Session(client, engine).Run()) { IsBackground = true }.Start();
            }
        }
    }

    class Session
    {
        readonly TcpClient client;
        readonly Stream stream;
        readonly Engine engine;

        public Session(TcpClient client, Engine engine)
        {
            this.client = client;
            stream = client.GetStream();
            this.engine = engine;
        }

        public void Run()
        {
            try
            {
                while (true)
                {
                    byte type;
                    var msg = ReadMessage(out type);
                    if (msg == null) break;
                    // Any login is acknowledged without checking the name, password or database,
                    // whereas SQL Server rejects a bad login with error 18456. Requests of other
                    // types, such as transaction-manager requests, get only a bare DONE and
                    // nothing is carried out.
                    if (type == 0x12) Send(PreLogin());
                    else if (type == 0x10) Send(LoginAck());
                    else if (type == 0x01) Send(Batch(msg));
                    else if (type == 0x03) Send(Rpc(msg));
                    else if (type == 0x06) Send(Done(0xFD, 0x20, 0, 0));
                    else Send(Done(0xFD, 0, 0, 0));
                }
            }
            catch (IOException) { }
            catch (Exception ex) { Console.Error.WriteLine(ex); }
            client.Close();
        }

        byte[] ReadMessage(out byte type)
        {
            var body = new MemoryStream();
            type = 0;
            while (true)
            {
                var header = ReadExactly(8);
                if (header == null) return null;
                type = header[0];
                body.Write(ReadExactly((header[2] << 8 | header[3]) - 8));
                if ((header[1] & 0x01) != 0) return body.ToArray();
            }
        }

        byte[] ReadExactly(int n)
        {
            var buf = new byte[n];
            for (int got = 0; got < n;)
            {
                int r = stream.Read(buf, got, n - got);
                if (r <= 0) return null;
                got += r;
            }
            return buf;
        }

        void Send(byte[] payload)
        {
            // Packets are always at most 4096 bytes, whatever packet size the client asked for at
            // login, unlike SQL Server, which uses the negotiated size.
            const int max = 4096 - 8;
            byte id = 1;
            for (int off = 0; off == 0 || off < payload.Length; off += max)
            {
                int len = Math.Min(max, payload.Length - off);
                bool last = off + len >= payload.Length;
                stream.Write(new byte[] { 0x04, (byte)(last ? 1 : 0), (byte)((len + 8) >> 8), (byte)(len + 8), 0, 0, id++, 0 });
                stream.Write(payload, off, len);
            }
        }

        static byte[] PreLogin()
        {
            // VERSION 15.0.2000, ENCRYPTION not supported, INSTOPT 0, empty THREADID, MARS off.
            return new byte[] { 0, 0, 26, 0, 6, 1, 0, 32, 0, 1, 2, 0, 33, 0, 1, 3, 0, 34, 0, 0, 4, 0, 34, 0, 1, 0xFF,
                15, 0, 0x07, 0xD0, 0, 0, 2, 0, 0 };
        }

        static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        static byte[] LoginAck()
        {
            var w = new Writer();
            // The acknowledgement carries no ENVCHANGE tokens for database, language or packet
            // size, which SQL Server sends after a login.
            w.Byte(0xE3); w.U16(8); w.Byte(7); w.Byte(5); w.Bytes(Collation); w.Byte(0);
            string prog = "SQL Server stand-in";
            w.Byte(0xAD); w.U16(1 + 4 + 1 + prog.Length * 2 + 4);
            w.Byte(1); w.Bytes(new byte[] { 0x74, 0, 0, 4 }); w.BVarChar(prog); w.Bytes(new byte[] { 15, 0, 0x07, 0xD0 });
            w.Bytes(Done(0xFD, 0, 0, 0));
            return w.ToArray();
        }

        static byte[] Done(byte token, ushort status, byte curCmd, long count)
        {
            var w = new Writer();
            w.Byte(token); w.U16(status); w.U16(curCmd); w.U64((ulong)count);
            return w.ToArray();
        }

        byte[] Batch(byte[] msg)
        {
            int skip = BitConverter.ToInt32(msg, 0);
            var results = engine.RunBatch(Encoding.Unicode.GetString(msg, skip, msg.Length - skip));
            var w = new Writer();
            WriteResults(w, results, 0xFD);
            if (results.Count == 0 || results.Last().ErrorNumber == 0 && results.Last().Names == null && results.Last().Count < 0)
                w.Bytes(Done(0xFD, 0, 0, 0));
            return w.ToArray();
        }

        byte[] Rpc(byte[] msg)
        {
            var r = new Reader(msg, BitConverter.ToInt32(msg, 0));
            int nameLen = r.U16();
            string proc = nameLen == 0xFFFF ? "#" + r.U16() : r.Chars(nameLen);
            r.U16();
            var args = new List<(string Name, object Value)>();
            while (r.Pos < msg.Length)
            {
                string name = r.Chars(r.Byte());
                byte status = r.Byte();
                object value = r.TypedValue();
                // Parameters flagged as output are taken as plain input and no RETURNVALUE tokens
                // are written, so no output values reach the client as they would from SQL Server.
                if ((status & 0x02) == 0) args.Add((name.TrimStart('@').ToLowerInvariant(), value));
            }
            List<Result> results;
            // #10 is the procedure id of sp_executesql. Other ids, such as sp_prepare's, are
            // looked up as procedures named "#n" and fail with error 2812.
            if (proc == "#10")
                results = engine.Execute((string)args[0].Value, args.Skip(2).ToDictionary(a => a.Name, a => a.Value));
            else
                results = engine.CallProcedure(proc, args.ToDictionary(a => a.Name, a => a.Value));
            var w = new Writer();
            WriteResults(w, results, 0xFF);
            bool failed = results.Any(x => x.ErrorNumber != 0);
            w.Byte(0x79); w.I32(failed ? -6 : 0);
            w.Bytes(Done(0xFE, (ushort)(failed ? 0x02 : 0), 0, 0));
            return w.ToArray();
        }

        /// <summary>Result sets, counts and errors; every DONE but a batch's last says more follows.</summary>
        static void WriteResults(Writer w, List<Result> results, byte doneToken)
        {
            for (int i = 0; i < results.Count; i++)
            {
                var res = results[i];
                ushort more = (ushort)(doneToken == 0xFF || i < results.Count - 1 ? 1 : 0);
                if (res.ErrorNumber != 0)
                {
                    WriteError(w, res.ErrorNumber, res.ErrorMessage);
                    w.Bytes(Done(doneToken, (ushort)(0x02 | more), 0, 0));
                    continue;
                }
                if (res.Names != null) WriteResultSet(w, res);
                if (res.Names != null || res.Count >= 0) w.Bytes(Done(doneToken, (ushort)(0x10 | more), res.CurCmd, res.Count));
                else if (doneToken == 0xFF) w.Bytes(Done(doneToken, more, 0, 0));
            }
        }

        static void WriteError(Writer w, int number, string message)
        {
            var e = new Writer();
            e.I32(number); e.Byte(1); e.Byte(16);
            e.U16(message.Length); e.Bytes(Encoding.Unicode.GetBytes(message));
            e.BVarChar("standin"); e.BVarChar(""); e.I32(1);
            var body = e.ToArray();
            w.Byte(0xAA); w.U16(body.Length); w.Bytes(body);
        }

        static void WriteResultSet(Writer w, Result res)
        {
            int n = res.Names.Length;
            var plp = new bool[n];
            w.Byte(0x81); w.U16(n);
            for (int c = 0; c < n; c++)
            {
                w.U32(0); w.U16(0x0009);
                switch (res.Types[c])
                {
                    case ColType.Int: w.Byte(0x26); w.Byte(4); break;
                    case ColType.BigInt: w.Byte(0x26); w.Byte(8); break;
                    case ColType.DateTime: w.Byte(0x6F); w.Byte(8); break;
                    default:
                        plp[c] = res.Rows.Any(row => Text(row[c]).Length > 4000);
                        w.Byte(0xE7); w.U16(plp[c] ? 0xFFFF : 8000); w.Bytes(Collation); break;
                }
                w.BVarChar(res.Names[c]);
            }
            foreach (var row in res.Rows)
            {
                w.Byte(0xD1);
                for (int c = 0; c < n; c++)
                {
                    object v = row[c];
                    bool isNull = v is DBNull;
                    switch (res.Types[c])
                    {
                        case ColType.Int: if (isNull) w.Byte(0); else { w.Byte(4); w.I32((int)(long)v); } break;
                        case ColType.BigInt: if (isNull) w.Byte(0); else { w.Byte(8); w.U64((ulong)(long)v); } break;
                        case ColType.DateTime:
                            if (isNull) { w.Byte(0); break; }
                            var d = Engine.ParseDate((string)v).Value;
                            w.Byte(8); w.I32((d.Date - new DateTime(1900, 1, 1)).Days);
                            w.U32((uint)Math.Round(d.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond));
                            break;
                        default:
                            var bytes = isNull ? null : Encoding.Unicode.GetBytes(Text(v));
                            if (plp[c])
                            {
                                if (isNull) { w.U64(ulong.MaxValue); break; }
                                w.U64((ulong)bytes.Length);
                                if (bytes.Length > 0) { w.U32((uint)bytes.Length); w.Bytes(bytes); }
                                w.U32(0);
                            }
                            else if (isNull) w.U16(0xFFFF);
                            else { w.U16(bytes.Length); w.Bytes(bytes); }
                            break;
                    }
                }
            }
        }

        static string Text(object v) =>
            v is DBNull ? "" : v is double f ? f.ToString(System.Globalization.CultureInfo.InvariantCulture) : v.ToString();
    }

    class Writer
    {
        readonly MemoryStream ms = new MemoryStream();
        public void Byte(byte b) => ms.WriteByte(b);
        public void Bytes(byte[] b) => ms.Write(b, 0, b.Length);
        public void U16(int v) => Bytes(BitConverter.GetBytes((ushort)v));
        public void I32(int v) => Bytes(BitConverter.GetBytes(v));
        public void U32(uint v) => Bytes(BitConverter.GetBytes(v));
        public void U64(ulong v) => Bytes(BitConverter.GetBytes(v));
        public void BVarChar(string s) { Byte((byte)s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
        public byte[] ToArray() => ms.ToArray();
    }

    class Reader
    {
        readonly byte[] b;
        public int Pos;
        public Reader(byte[] b, int pos) { this.b = b; Pos = pos; }
        public byte Byte() => b[Pos++];
        public int U16() { Pos += 2; return BitConverter.ToUInt16(b, Pos - 2); }
        public uint U32() { Pos += 4; return BitConverter.ToUInt32(b, Pos - 4); }
        public string Chars(int n) { Pos += n * 2; return Encoding.Unicode.GetString(b, Pos - n * 2, n * 2); }
        byte[] Take(int n) { Pos += n; return b.Skip(Pos - n).Take(n).ToArray(); }

        /// <summary>TYPE_INFO and value of an RPC parameter: strings and ints.</summary>
        public object TypedValue()
        {
            byte type = Byte();
            switch (type)
            {
                case 0x26:
                    {
                        Byte();
                        int len = Byte();
                        if (len == 0) return DBNull.Value;
                        var v = Take(len);
                        return len == 1 ? v[0] : len == 2 ? BitConverter.ToInt16(v, 0) : len == 4 ? BitConverter.ToInt32(v, 0) : (object)BitConverter.ToInt64(v, 0);
                    }
                case 0xE7: case 0xEF: case 0xA7: case 0xAF:
                    {
                        int max = U16();
                        // The collation is skipped, and varchar text is decoded as UTF-8 rather
                        // than in the collation's code page as SQL Server does.
                        Take(5);
                        var enc = type == 0xE7 || type == 0xEF ? Encoding.Unicode : Encoding.UTF8;
                        if (max != 0xFFFF)
                        {
                            int len = U16();
                            return len == 0xFFFF ? DBNull.Value : (object)enc.GetString(Take(len));
                        }
                        Pos += 8;
                        if (BitConverter.ToUInt64(b, Pos - 8) == ulong.MaxValue) return DBNull.Value;
                        var all = new List<byte>();
                        for (uint chunk = U32(); chunk != 0; chunk = U32()) all.AddRange(Take((int)chunk));
                        return enc.GetString(all.ToArray());
                    }
                case 0x63:
                    {
                        U32(); Take(5);
                        uint len = U32();
                        return len == uint.MaxValue ? DBNull.Value : (object)Encoding.Unicode.GetString(Take((int)len));
                    }
                default:
                    // Only integer and character types are read. A bit, decimal, datetime or
                    // binary argument throws here and ends the session, while SQL Server accepts
                    // every TDS type.
                    throw new NotSupportedException("TDS parameter type 0x" + type.ToString("X2"));
            }
        }
    }
}
