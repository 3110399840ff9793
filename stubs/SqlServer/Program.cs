// Stand-in for Microsoft SQL Server (stand-in, not the real server).
// The programs reach SQL Server through System.Data.SqlClient; SQL Server does not run here, so this
// small TDS 7.4 server listens on 127.0.0.1 and runs the statements on SQLite, one file per database
// (<data>/<name>.db). It answers PRELOGIN (no encryption), LOGIN7 (database from Initial Catalog, any
// user and password, an unknown database gives error 4060), SQL batches, RPC (sp_executesql and the
// stored procedures created with CREATE PROCEDURE), transaction-manager requests and attention.
// The T-SQL dialect is translated to SQLite in Motor.cs; what it cannot run is an ERROR token with
// the statement in its message. A small SQL Browser answer on UDP 1434 lets "127.0.0.1\INSTANCIA"
// data sources find the port.
// Start: dotnet stubs/SqlServer/bin/Debug/SqlServerStandIn.dll --data <dir> [--port 1433]
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServerStandIn
{
    /// <summary>
    /// Accepts TDS connections on the loopback port and serves each one on its own background
    /// thread, while a second background thread answers browser lookups over UDP. A Conexao
    /// rebuilds each message from its packets and picks a handler by packet type. The handler
    /// writes tokens into the shared Saida buffer, and Envia then splits that buffer into packets
    /// no larger than the negotiated size. Batches and RPC calls run under Vigiado, which polls the
    /// socket for an attention packet; if one arrives, it drops the pending output and replies with
    /// a single attention-acknowledging DONE. Motor exists only after a successful login.
    /// </summary>
    public static class Program
    {
        public static string PastaDados;

        /// <summary>SQL Server Browser (UDP 1434) so that "127.0.0.1\INSTANCIA" data sources find the port.</summary>
        static void Navegador(int porta)
        {
            try
            {
                using var udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 1434));
                while (true)
                {
                    var de = new IPEndPoint(IPAddress.Any, 0);
                    var p = udp.Receive(ref de);
                    if (p.Length == 0 || (p[0] != 3 && p[0] != 4)) continue;
                    // A reply carrying this one port goes back for any instance name, and only
                    // message types 3 and 4 are answered; the SQL Server Browser does not reply
                    // for instances it does not know.
                    string inst = p[0] == 4 ? Encoding.ASCII.GetString(p, 1, p.Length - 1).TrimEnd('\0') : "MSSQLSERVER";
                    var txt = Encoding.ASCII.GetBytes("ServerName;localhost;InstanceName;" + inst + ";IsClustered;No;Version;15.0.2000.5;tcp;" + porta + ";;");
                    var r = new byte[3 + txt.Length];
                    r[0] = 5; r[1] = (byte)txt.Length; r[2] = (byte)(txt.Length >> 8);
                    Buffer.BlockCopy(txt, 0, r, 3, txt.Length);
                    udp.Send(r, r.Length, de);
                }
            }
            catch (SocketException) { } // another stand-in already answers on 1434
        }

        public static int Main(string[] args)
        {
            int porta = 1433;
            for (int i = 0; i < args.Length - 1; i++)
            {
                if (args[i] == "--port") porta = int.Parse(args[i + 1]);
                if (args[i] == "--data") PastaDados = Path.GetFullPath(args[i + 1]);
            }
            if (PastaDados == null)
            {
                Console.Error.WriteLine("uso: SqlServerStandIn --data <pasta> [--port 1433]");
                return 2;
            }
            Directory.CreateDirectory(PastaDados);
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            Motor.CriaBanco("master", false);
            new Thread(() => Navegador(porta)) { IsBackground = true }.Start();
            // Only the loopback address is bound, so clients on other hosts cannot connect, unlike
            // SQL Server, which listens on the addresses it is configured for.
            var ouvinte = new TcpListener(IPAddress.Loopback, porta);
            ouvinte.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + porta + ", data in " + PastaDados);
            while (true)
            {
                var cliente = ouvinte.AcceptTcpClient();
                cliente.NoDelay = true;
                var t = new Thread(() => new Conexao(cliente).Executa()) { IsBackground = true };
                t.Start();
            }
        }
    }

    /// <summary>One TDS connection: packets in, token streams out.</summary>
    public class Conexao
    {
        readonly TcpClient cliente;
        readonly NetworkStream rede;
        int tamanhoPacote = 4096;
        Motor motor;
        public readonly MemoryStream Saida = new MemoryStream();
        public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        public Conexao(TcpClient c) { cliente = c; rede = c.GetStream(); }

        public void Executa()
        {
            try
            {
                while (true)
                {
                    byte tipo, estado;
                    byte[] msg = LeMensagem(out tipo, out estado);
                    if (msg == null) break;
                    if ((estado & 0x18) != 0 && motor != null) motor.Reinicia();
                    switch (tipo)
                    {
                        case 0x12: Prelogin(); break;
                        case 0x10: if (!Login(msg)) return; break;
                        case 0x01: Vigiado(() => Lote(msg)); break;
                        case 0x03: Vigiado(() => Rpc(msg)); break;
                        case 0x0E: Tm(msg); break;
                        case 0x06: Saida.SetLength(0); Done(0xFD, 0x20, 0, 0); Envia(); break;
                        default: Erro(50000, 16, "Tipo de pacote TDS não suportado: " + tipo); Done(0xFD, 2, 0, 0); Envia(); break;
                    }
                }
            }
            catch (IOException) { }
            catch (SocketException) { }
            catch (Exception e) { Console.Error.WriteLine(e); }
            finally
            {
                motor?.Fecha();
                cliente.Close();
            }
        }

        volatile bool processando, atencao;

        /// <summary>Runs a request while watching the socket for an attention packet (cancel/timeout).</summary>
        void Vigiado(Action pedido)
        {
            atencao = false; processando = true;
            var vigia = new Thread(() =>
            {
                try
                {
                    while (processando)
                    {
                        if (rede.DataAvailable)
                        {
                            var cab = new byte[8];
                            if (!LeTudo(cab, 8)) return;
                            int len = (cab[2] << 8) | cab[3];
                            if (len > 8) LeTudo(new byte[len - 8], len - 8);
                            if (cab[0] == 6) { atencao = true; motor.Interrompe(); }
                            return;
                        }
                        Thread.Sleep(20);
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true };
            vigia.Start();
            try { pedido(); }
            finally { processando = false; vigia.Join(); }
            if (atencao) { Saida.SetLength(0); Done(0xFD, 0x20, 0, 0); }
            Envia();
        }

        byte[] LeMensagem(out byte tipo, out byte estado)
        {
            var ms = new MemoryStream();
            var cab = new byte[8];
            tipo = 0; estado = 0;
            bool primeiro = true;
            while (true)
            {
                if (!LeTudo(cab, 8)) return null;
                tipo = cab[0];
                if (primeiro) { estado = cab[1]; primeiro = false; }
                int len = (cab[2] << 8) | cab[3];
                var corpo = new byte[len - 8];
                if (!LeTudo(corpo, corpo.Length)) return null;
                ms.Write(corpo, 0, corpo.Length);
                if ((cab[1] & 1) != 0) return ms.ToArray();
            }
        }

        bool LeTudo(byte[] b, int n)
        {
            int o = 0;
            while (o < n)
            {
                int r = rede.Read(b, o, n - o);
                if (r <= 0) return false;
                o += r;
            }
            return true;
        }

        void Envia()
        {
            byte[] dados = Saida.ToArray();
            Saida.SetLength(0);
            int max = tamanhoPacote - 8, o = 0;
            byte id = 1;
            do
            {
                int n = Math.Min(max, dados.Length - o);
                bool fim = o + n >= dados.Length;
                var p = new byte[n + 8];
                // Header bytes 4 and 5, the SPID, stay zero in every packet, whereas SQL Server
                // puts the session's SPID there.
                p[0] = 0x04; p[1] = (byte)(fim ? 1 : 0);
                p[2] = (byte)((n + 8) >> 8); p[3] = (byte)(n + 8);
                p[6] = id++;
                Buffer.BlockCopy(dados, o, p, 8, n);
                rede.Write(p, 0, p.Length);
                o += n;
            } while (o < dados.Length);
        }

        void Prelogin()
        {
            // VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS
            byte[][] dados = { new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[4], new byte[] { 0 } };
            int off = dados.Length * 5 + 1;
            var ms = Saida;
            for (int i = 0; i < dados.Length; i++)
            {
                ms.WriteByte((byte)i); ms.WriteByte((byte)(off >> 8)); ms.WriteByte((byte)off);
                ms.WriteByte(0); ms.WriteByte((byte)dados[i].Length);
                off += dados[i].Length;
            }
            ms.WriteByte(0xFF);
            foreach (var d in dados) ms.Write(d, 0, d.Length);
            Envia();
        }

        static string Ucs(byte[] m, int posOff)
        {
            int off = BitConverter.ToUInt16(m, posOff), len = BitConverter.ToUInt16(m, posOff + 2);
            return Encoding.Unicode.GetString(m, off, len * 2);
        }

        bool Login(byte[] m)
        {
            int pacote = BitConverter.ToInt32(m, 8);
            string usuario = Ucs(m, 40), banco = Ucs(m, 68);
            if (string.IsNullOrEmpty(banco)) banco = "master";
            string nome = Motor.NomeExistente(banco);
            if (nome == null)
            {
                Erro(4060, 11, "Cannot open database \"" + banco + "\" requested by the login. The login failed.");
                Erro(18456, 14, "Login failed for user '" + usuario + "'.");
                Done(0xFD, 2, 0, 0);
                Envia();
                return false;
            }
            motor = new Motor(this, nome);
            if (pacote >= 512 && pacote <= 32767) tamanhoPacote = pacote;
            EnvBanco(nome, "master");
            EnvChange(7, Collation, new byte[0], true);
            EnvChange(4, Encoding.Unicode.GetBytes(tamanhoPacote.ToString()), Encoding.Unicode.GetBytes("4096"), false, tamanhoPacote.ToString().Length, 4);
            // LOGINACK
            var prog = Encoding.Unicode.GetBytes("Microsoft SQL Server");
            Byte(0xAD); UShort(1 + 4 + 1 + prog.Length + 4);
            Byte(1); Bytes(new byte[] { 0x74, 0, 0, 4 });
            Byte((byte)(prog.Length / 2)); Bytes(prog);
            Bytes(new byte[] { 15, 0, 0x07, 0xD0 });
            Done(0xFD, 0, 0, 0);
            Envia();
            return true;
        }

        static int PulaCabecalhos(byte[] m) => BitConverter.ToInt32(m, 0);

        void Lote(byte[] m)
        {
            int o = PulaCabecalhos(m);
            string sql = Encoding.Unicode.GetString(m, o, m.Length - o);
            motor.ExecutaLote(sql, null, false);
        }

        void Tm(byte[] m)
        {
            int o = PulaCabecalhos(m);
            int req = BitConverter.ToUInt16(m, o);
            try
            {
                // Only begin (5), commit (7) and rollback (8) are handled here. Other
                // transaction-manager requests, such as save transaction (9), get error 50000,
                // though SQL Server accepts them.
                switch (req)
                {
                    case 5: motor.IniciaTransacao(); break;
                    case 7: motor.Finaliza(true); break;
                    case 8: motor.Finaliza(false); break;
                    default: throw new ErroSql(50000, "Pedido TM não suportado: " + req);
                }
                Done(0xFD, 0, 0, 0);
            }
            catch (ErroSql e) { Erro(e.Numero, 16, e.Message); Done(0xFD, 2, 0, 0); }
            Envia();
        }

        // ---------- RPC ----------
        void Rpc(byte[] m)
        {
            int o = PulaCabecalhos(m);
            string proc;
            int nlen = BitConverter.ToUInt16(m, o); o += 2;
            if (nlen == 0xFFFF)
            {
                int id = BitConverter.ToUInt16(m, o); o += 2;
                // Of the well-known procedure ids, only 10 gets a name. Others, such as sp_prepare
                // (11) and sp_execute (12), become "#" plus the id, while SQL Server runs them.
                proc = id == 10 ? "sp_executesql" : "#" + id;
            }
            else { proc = Encoding.Unicode.GetString(m, o, nlen * 2); o += nlen * 2; }
            o += 2; // option flags
            var pars = new List<Parametro>();
            try
            {
                while (o < m.Length && m[o] != 0x80 && m[o] != 0xFF && m[o] != 0xFE)
                {
                    var p = new Parametro();
                    int pl = m[o++];
                    p.Original = Encoding.Unicode.GetString(m, o, pl * 2); o += pl * 2;
                    p.Nome = p.Original.ToLowerInvariant();
                    p.Saida = (m[o++] & 1) != 0;
                    p.Valor = LeValor(m, ref o, p);
                    pars.Add(p);
                }
            }
            catch (Exception e) when (!(e is ErroSql))
            {
                Erro(8016, 16, "Parâmetro RPC não suportado em " + proc + ": " + e.Message);
                Done(0xFE, 2, 0, 0); return;
            }
            motor.ExecutaRpc(proc, pars);
        }

        object LeValor(byte[] m, ref int o, Parametro p)
        {
            byte t = m[o++];
            p.Tipo = t;
            int fixo = t switch { 0x30 => 1, 0x32 => 1, 0x34 => 2, 0x38 => 4, 0x7F => 8, 0x3A => 4, 0x3B => 4, 0x3C => 8, 0x3D => 8, 0x3E => 8, 0x7A => 4, 0x1F => 0, _ => -1 };
            if (fixo >= 0) return fixo == 0 ? null : Converte(t, m, o, fixo, 0, ref o);
            int escala = 0;
            switch (t)
            {
                case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24:
                    o++; break;
                case 0x6A: case 0x6C: case 0x37: case 0x3F:
                    o++; o++; escala = m[o++]; break;
                case 0x28: break;
                case 0x29: case 0x2A: case 0x2B: escala = m[o++]; break;
                case 0xA7: case 0xAF: case 0xE7: case 0xEF:
                    {
                        int max = BitConverter.ToUInt16(m, o); o += 2 + 5;
                        if (max == 0xFFFF) return Plp(m, ref o, t);
                        int len = BitConverter.ToUInt16(m, o); o += 2;
                        if (len == 0xFFFF) return null;
                        return Converte(t, m, o, len, 0, ref o);
                    }
                case 0xA5: case 0xAD:
                    {
                        int max = BitConverter.ToUInt16(m, o); o += 2;
                        if (max == 0xFFFF) return Plp(m, ref o, t);
                        int len = BitConverter.ToUInt16(m, o); o += 2;
                        if (len == 0xFFFF) return null;
                        return Converte(t, m, o, len, 0, ref o);
                    }
                case 0x23: case 0x63: case 0x22:
                    {
                        o += 4;
                        if (t != 0x22) o += 5;
                        int len = BitConverter.ToInt32(m, o); o += 4;
                        if (len == -1) return null;
                        return Converte(t, m, o, len, 0, ref o);
                    }
                default: throw new Exception("tipo 0x" + t.ToString("X2"));
            }
            int l = m[o++];
            if (l == 0) return null;
            return Converte(t, m, o, l, escala, ref o);
        }

        object Plp(byte[] m, ref int o, byte t)
        {
            ulong total = BitConverter.ToUInt64(m, o); o += 8;
            if (total == ulong.MaxValue) return null;
            var ms = new MemoryStream();
            while (true)
            {
                int c = BitConverter.ToInt32(m, o); o += 4;
                if (c == 0) break;
                ms.Write(m, o, c); o += c;
            }
            var b = ms.ToArray();
            int dummy = 0;
            return Converte(t, b, 0, b.Length, 0, ref dummy);
        }

        static readonly DateTime Base1900 = new DateTime(1900, 1, 1);

        static object Converte(byte t, byte[] m, int o, int len, int escala, ref int pos)
        {
            pos = o + len;
            switch (t)
            {
                case 0x30: case 0x32: case 0x68 when len == 1: case 0x26 when len == 1: return (long)m[o];
                case 0x34: case 0x26 when len == 2: return (long)BitConverter.ToInt16(m, o);
                case 0x38: case 0x26 when len == 4: return (long)BitConverter.ToInt32(m, o);
                case 0x7F: case 0x26: return BitConverter.ToInt64(m, o);
                case 0x3B: case 0x6D when len == 4: return (double)BitConverter.ToSingle(m, o);
                case 0x3E: case 0x6D: return BitConverter.ToDouble(m, o);
                case 0x7A: case 0x6E when len == 4: return BitConverter.ToInt32(m, o) / 10000.0;
                case 0x3C: case 0x6E: return (double)(((long)BitConverter.ToInt32(m, o) << 32 | BitConverter.ToUInt32(m, o + 4)) / 10000m);
                case 0x3A: case 0x6F when len == 4:
                    return Motor.TextoData(Base1900.AddDays(BitConverter.ToUInt16(m, o)).AddMinutes(BitConverter.ToUInt16(m, o + 2)));
                case 0x3D: case 0x6F:
                    return Motor.TextoData(Base1900.AddDays(BitConverter.ToInt32(m, o)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(m, o + 4) / 0.3)));
                // Decimal and numeric values, like money above, become double, so digits beyond
                // double precision are lost; SQL Server keeps them exact.
                case 0x6A: case 0x6C: case 0x37: case 0x3F:
                    {
                        var mag = new byte[len]; Buffer.BlockCopy(m, o + 1, mag, 0, len - 1);
                        var v = new System.Numerics.BigInteger(mag);
                        double d = (double)v / Math.Pow(10, escala);
                        return m[o] == 1 ? d : -d;
                    }
                case 0x28: return Motor.TextoData(new DateTime(1, 1, 1).AddDays(m[o] | m[o + 1] << 8 | m[o + 2] << 16));
                case 0x29: case 0x2A: case 0x2B:
                    {
                        int nt = escala <= 2 ? 3 : escala <= 4 ? 4 : 5;
                        long ticks = 0;
                        for (int i = nt - 1; i >= 0; i--) ticks = ticks << 8 | m[o + i];
                        for (int i = escala; i < 7; i++) ticks *= 10;
                        if (t == 0x29) return TimeSpan.FromTicks(ticks).ToString();
                        int dias = m[o + nt] | m[o + nt + 1] << 8 | m[o + nt + 2] << 16;
                        return Motor.TextoData(new DateTime(1, 1, 1).AddDays(dias).AddTicks(ticks));
                    }
                case 0x24: return new Guid(new ReadOnlySpan<byte>(m, o, 16)).ToString().ToUpperInvariant();
                case 0xA7: case 0xAF: case 0x23: return Encoding.GetEncoding(1252).GetString(m, o, len);
                case 0xE7: case 0xEF: case 0x63: return Encoding.Unicode.GetString(m, o, len);
                case 0xA5: case 0xAD: case 0x22: { var b = new byte[len]; Buffer.BlockCopy(m, o, b, 0, len); return b; }
            }
            throw new Exception("tipo 0x" + t.ToString("X2"));
        }

        // ---------- token writing ----------
        public void Byte(byte b) => Saida.WriteByte(b);
        public void Bytes(byte[] b) => Saida.Write(b, 0, b.Length);
        public void UShort(int v) { Saida.WriteByte((byte)v); Saida.WriteByte((byte)(v >> 8)); }
        public void Int(int v) => Bytes(BitConverter.GetBytes(v));
        public void BVarChar(string s) { Byte((byte)s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
        public void UsVarChar(string s) { UShort(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

        public void Done(byte token, int status, int cmd, long linhas)
        {
            Byte(token); UShort(status); UShort(cmd); Bytes(BitConverter.GetBytes(linhas));
        }

        public void Erro(int numero, int classe, string msg)
        {
            var m = Encoding.Unicode.GetBytes(msg);
            var srv = Encoding.Unicode.GetBytes("localhost");
            int len = 4 + 1 + 1 + 2 + m.Length + 1 + srv.Length + 1 + 4;
            Byte(0xAA); UShort(len); Int(numero); Byte(1); Byte((byte)classe);
            UShort(msg.Length); Bytes(m); Byte((byte)(srv.Length / 2)); Bytes(srv); Byte(0); Int(1);
        }

        public void EnvChange(int tipo, byte[] novo, byte[] velho, bool bytes, int lenNovo = -1, int lenVelho = -1)
        {
            Byte(0xE3); UShort(1 + 1 + novo.Length + 1 + velho.Length); Byte((byte)tipo);
            Byte((byte)(lenNovo >= 0 ? lenNovo : novo.Length)); Bytes(novo);
            Byte((byte)(lenVelho >= 0 ? lenVelho : velho.Length)); Bytes(velho);
        }

        public void EnvBanco(string novo, string velho) =>
            EnvChange(1, Encoding.Unicode.GetBytes(novo), Encoding.Unicode.GetBytes(velho), false, novo.Length, velho.Length);

        public void EnvTransacao(int tipo, long id)
        {
            var d = BitConverter.GetBytes(id);
            if (tipo == 8) EnvChange(8, d, new byte[0], true);
            else EnvChange(tipo, new byte[0], d, true);
        }
    }

    public class Parametro
    {
        public string Nome, Original;
        public bool Saida;
        public byte Tipo;
        public object Valor;
    }

    public class ErroSql : Exception
    {
        public int Numero;
        public ErroSql(int numero, string msg) : base(msg) { Numero = numero; }
    }
}
