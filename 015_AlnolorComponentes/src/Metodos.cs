/*
 * Static helpers shared by the components: they convert null and DBNull database values to
 * defaults, marshal bytes and structures, compare dates and versions, and handle network, file,
 * process and firewall tasks. DBNullAsInt, DBNullAsBoolean and DBNullAsDateTime all go through
 * TryConvert, so a value that cannot be converted falls back to a default instead of throwing. The
 * two firewall methods of Metodos only delegate to FirewallSetup in the second namespace.
 * FirewallSetup builds netsh advfirewall arguments, runs netsh without a window and judges success
 * by its exit code.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;

namespace Alnolor.Componentes
{
    /// <summary>
    /// Métodos utilitários usados pelos componentes e pelos aplicativos
    /// </summary>
    public static class Metodos
    {
        /// <summary>
        /// Tipo da porta liberada no firewall. Entrada é a regra de entrada TCP.
        /// </summary>
        public enum TipoPortaComunicacaoEnum
        {
            TCP = 0,
            /// <summary>
            /// Entrada has the same value 0 as TCP, so the two compare equal and FirewallSetup
            /// opens a TCP port for either; only UDP selects UDP.
            /// </summary>
            Entrada = 0,
            UDP = 1
        }

        #region Nulos e DBNull

        public static string NullAsString(object valor)
        {
            return (valor == null) ? String.Empty : valor.ToString();
        }

        public static object NullAsDBNull(object valor)
        {
            return (valor == null) ? DBNull.Value : valor;
        }

        public static string DBNullAsString(object valor)
        {
            return (valor == null || valor == DBNull.Value) ? String.Empty : valor.ToString();
        }

        public static int DBNullAsInt(object valor)
        {
            return DBNullAsInt(valor, 0);
        }

        public static int DBNullAsInt(object valor, int padrao)
        {
            // Null and DBNull give padrao. Other values go through TryConvert, so a value that
            // cannot become an int, such as "abc", also gives padrao, while "42" gives 42.
            if (valor == null || valor == DBNull.Value)
                return padrao;
            return TryConvert(valor, padrao);
        }

        public static bool DBNullAsBoolean(object valor)
        {
            if (valor == null || valor == DBNull.Value)
                return false;
            return TryConvert(valor, false);
        }

        public static DateTime DBNullAsDateTime(object valor)
        {
            // Null or DBNull gives 01/01/1753 rather than DateTime.MinValue, so the result can
            // still be stored in a SQL Server datetime column.
            if (valor == null || valor == DBNull.Value)
                return DateTimeMinSQL();
            return TryConvert(valor, DateTimeMinSQL());
        }

        public static byte[] DBNullAsByteArray(object valor)
        {
            if (valor == null || valor == DBNull.Value)
                return null;
            // Any value other than a byte array throws InvalidCastException here; unlike the other
            // DBNullAs methods there is no default.
            return (byte[])valor;
        }

        /// <summary>
        /// Converte valor para o tipo de padrao; se não for possível, retorna padrao.
        /// </summary>
        public static T TryConvert<T>(object valor, T padrao)
        {
            try
            {
                if (valor == null || valor == DBNull.Value)
                    return padrao;
                // Convert.ChangeType needs an IConvertible value. A failed or unsupported
                // conversion, or an overflow such as 3000000000 to int, is caught and gives
                // padrao.
                return (T)Convert.ChangeType(valor, typeof(T));
            }
            catch
            {
                return padrao;
            }
        }

        #endregion

        #region Conversões de bytes

        /// <summary>
        /// Cada byte vira o caractere de mesmo código (Latin-1).
        /// </summary>
        public static string ConvertByteListToString(IEnumerable<byte> lista)
        {
            StringBuilder sb = new StringBuilder();
            if (lista != null)
                foreach (byte b in lista)
                    sb.Append((char)b);
            return sb.ToString();
        }

        /// <summary>
        /// Cada caractere vira o byte do seu código (só o byte baixo).
        /// </summary>
        public static byte[] ConvertStringToByteList(string texto)
        {
            if (texto == null)
                return new byte[0];
            byte[] retorno = new byte[texto.Length];
            for (int i = 0; i < texto.Length; i++)
                retorno[i] = (byte)texto[i];
            return retorno;
        }

        public static byte[] StructureToByteArray(object estrutura)
        {
            // Marshal.SizeOf gives the size of the unmanaged layout, which can differ from the
            // managed size. The bytes are copied out through unmanaged memory that is freed in
            // finally.
            int tamanho = Marshal.SizeOf(estrutura);
            byte[] retorno = new byte[tamanho];
            IntPtr ptr = Marshal.AllocHGlobal(tamanho);
            try
            {
                Marshal.StructureToPtr(estrutura, ptr, false);
                Marshal.Copy(ptr, retorno, 0, tamanho);
            }
            finally
            {
                Marshal.FreeHGlobal(ptr);
            }
            return retorno;
        }

        public static void ByteArrayToStructure<T>(byte[] dados, ref T estrutura)
        {
            int tamanho = Marshal.SizeOf(typeof(T));
            IntPtr ptr = Marshal.AllocHGlobal(tamanho);
            try
            {
                byte[] buffer = new byte[tamanho];
                // A shorter array is padded with zeros and a longer one is cut off. For example, 3
                // bytes for an 8-byte struct fill the first 3 bytes and leave 5 zero bytes.
                Array.Copy(dados, buffer, Math.Min(tamanho, dados.Length));
                Marshal.Copy(buffer, 0, ptr, tamanho);
                estrutura = (T)Marshal.PtrToStructure(ptr, typeof(T));
            }
            finally
            {
                Marshal.FreeHGlobal(ptr);
            }
        }

        public static Stream GenerateStreamFromString(string texto)
        {
            MemoryStream stream = new MemoryStream();
            // The writer uses its default UTF-8 encoding and is left open, because disposing it
            // would also close the returned stream. Position is set back to 0 so the caller reads
            // from the start.
            StreamWriter writer = new StreamWriter(stream);
            writer.Write(texto);
            writer.Flush();
            stream.Position = 0;
            return stream;
        }

        /// <summary>
        /// Completa texto com caractere à direita até tamanho (corta o que passar).
        /// </summary>
        public static string CompletaStr(string texto, char caractere, int tamanho)
        {
            // Example: ("ab", '0', 4) pads to "ab00", and ("abcdef", ' ', 3) gives "abc". Null is
            // treated as empty.
            texto = NullAsString(texto).PadRight(tamanho, caractere);
            return texto.Substring(0, tamanho);
        }

        /// <summary>
        /// Valor criptografado em Base64 (Criptografia com a chave dos componentes) para texto.
        /// </summary>
        public static string DescriptografaValor(string valor)
        {
            Criptografia cripto = new Criptografia();
            cripto.Chave = "ALNC";
            // Invalid Base64 throws FormatException to the caller, while a failed decryption
            // returns an empty string.
            cripto.DadoOperacao = Convert.FromBase64String(valor);
            if (!cripto.Descriptografa())
                return String.Empty;
            return cripto.ResultadoOperacaoString;
        }

        #endregion

        #region Datas e versões

        /// <summary>
        /// Menor data aceita pelo SQL Server (01/01/1753).
        /// </summary>
        public static DateTime DateTimeMinSQL()
        {
            return new DateTime(1753, 1, 1);
        }

        /// <summary>
        /// Compara as datas até o segundo: -1, 0 ou 1.
        /// </summary>
        public static int ComparaDatas(DateTime data1, DateTime data2)
        {
            // Rebuilding the date from its parts drops milliseconds and smaller ticks, so
            // 10:00:00.100 and 10:00:00.900 compare as equal (0).
            DateTime d1 = new DateTime(data1.Year, data1.Month, data1.Day, data1.Hour, data1.Minute, data1.Second);
            DateTime d2 = new DateTime(data2.Year, data2.Month, data2.Day, data2.Hour, data2.Minute, data2.Second);
            return d1.CompareTo(d2);
        }

        /// <summary>
        /// Compara versões "a.b.c.d" parte a parte como números: -1 se versao1 &lt; versao2, 0 se
        /// iguais, 1 se maior. Parte que falta ou não numérica vale 0.
        /// </summary>
        public static int ComparaVersoesApp(string versao1, string versao2)
        {
            string[] v1 = NullAsString(versao1).Trim().Split('.');
            string[] v2 = NullAsString(versao2).Trim().Split('.');
            int partes = Math.Max(v1.Length, v2.Length);
            for (int i = 0; i < partes; i++)
            {
                int p1 = (i < v1.Length) ? TryConvert(v1[i], 0) : 0;
                int p2 = (i < v2.Length) ? TryConvert(v2[i], 0) : 0;
                if (p1 != p2)
                    return (p1 < p2) ? -1 : 1;
            }
            return 0;
        }

        #endregion

        #region Rede, arquivos e processos

        public static string CapturaHost()
        {
            return Environment.MachineName;
        }

        /// <summary>
        /// Endereços IP da máquina (IPv4 e IPv6) como texto.
        /// </summary>
        public static List<string> PegaEnderecoIP()
        {
            List<string> lista = new List<string>();
            try
            {
                foreach (IPAddress ip in Dns.GetHostAddresses(Dns.GetHostName()))
                    lista.Add(ip.ToString());
            }
            catch
            {
            }
            if (lista.Count == 0)
                lista.Add(IPAddress.Loopback.ToString());
            return lista;
        }

        public static string CompositeFullPath(string pasta, string arquivo)
        {
            return Path.Combine(NullAsString(pasta), NullAsString(arquivo));
        }

        [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
        private static extern int WNetGetConnection(string localName, StringBuilder remoteName, ref int length);

        /// <summary>
        /// Caminho em unidade de rede mapeada ("X:\pasta") vira o caminho UNC ("\\servidor\share\pasta");
        /// outros caminhos voltam como vieram.
        /// </summary>
        public static string GetUNCPath(string caminho)
        {
            // Only paths whose second character is ':' are looked up; UNC paths, relative paths,
            // null and empty strings come back unchanged.
            if (String.IsNullOrEmpty(caminho) || caminho.Length < 2 || caminho[1] != ':')
                return caminho;
            try
            {
                StringBuilder sb = new StringBuilder(512);
                int tamanho = sb.Capacity;
                // WNetGetConnection returns 0 on success and fills sb with the share behind the
                // drive letter. A trailing backslash is trimmed before the rest of the path is
                // appended, so "X:\pasta" with share "\\servidor\share" gives
                // "\\servidor\share\pasta". Local or unmapped drives give a nonzero code and the
                // path comes back unchanged.
                if (WNetGetConnection(caminho.Substring(0, 2), sb, ref tamanho) == 0)
                    return sb.ToString().TrimEnd('\\') + caminho.Substring(2);
            }
            catch
            {
            }
            return caminho;
        }

        /// <summary>
        /// Executa um programa. Retorna false quando não foi possível iniciar.
        /// </summary>
        public static bool ExecutaPrograma(string programa, string argumentos, bool aguardaTermino, bool usaShellExecute, bool exibeErro, ProcessWindowStyle estiloJanela)
        {
            try
            {
                ProcessStartInfo info = new ProcessStartInfo(programa, argumentos);
                info.UseShellExecute = usaShellExecute;
                info.WindowStyle = estiloJanela;
                // Process.Start can return null when shell execute hands the request to an
                // existing process. The method still reports true and waits only when it has a
                // process object.
                Process processo = Process.Start(info);
                if (aguardaTermino && processo != null)
                    processo.WaitForExit();
                return true;
            }
            catch (Exception ex)
            {
                // Any failure to start, such as a missing file, is caught. The message box appears
                // only when exibeErro is set, with the program name as its caption.
                if (exibeErro)
                    System.Windows.Forms.MessageBox.Show(ex.Message, programa);
                return false;
            }
        }

        public static bool AdicionaPortaFirewall(string nome, int porta, TipoPortaComunicacaoEnum tipo)
        {
            return PRIRALIX.Componentes.Firewall.FirewallSetup.AdicionaPortaFirewall(nome, porta, tipo);
        }

        public static bool AdicionaProgramaFirewall(string titulo, string caminhoPrograma)
        {
            return PRIRALIX.Componentes.Firewall.FirewallSetup.AdicionaProgramaFirewall(titulo, caminhoPrograma);
        }

        #endregion
    }
}

namespace PRIRALIX.Componentes.Firewall
{
    using System;
    using System.Diagnostics;
    using Alnolor.Componentes;

    /// <summary>
    /// Liberação de portas e programas no firewall do Windows (netsh advfirewall). Onde não há
    /// netsh (ou ele falha) retorna false.
    /// </summary>
    public static class FirewallSetup
    {
        public static bool AdicionaPortaFirewall(string nome, int porta, Metodos.TipoPortaComunicacaoEnum tipo)
        {
            string protocolo = (tipo == Metodos.TipoPortaComunicacaoEnum.UDP) ? "UDP" : "TCP";
            // Only inbound allow rules are created. The rule name is quoted so it may contain
            // spaces.
            return ExecutaNetsh(String.Format("advfirewall firewall add rule name=\"{0}\" dir=in action=allow protocol={1} localport={2}", nome, protocolo, porta));
        }

        public static bool AdicionaProgramaFirewall(string titulo, string caminhoPrograma)
        {
            return ExecutaNetsh(String.Format("advfirewall firewall add rule name=\"{0}\" dir=in action=allow program=\"{1}\" enable=yes", titulo, caminhoPrograma));
        }

        private static bool ExecutaNetsh(string argumentos)
        {
            try
            {
                ProcessStartInfo info = new ProcessStartInfo("netsh", argumentos);
                info.UseShellExecute = false;
                info.CreateNoWindow = true;
                using (Process processo = Process.Start(info))
                {
                    // Waits at most 10 seconds. If netsh is still running, HasExited is false and
                    // the call reports failure without reading ExitCode, which would throw on a
                    // running process. Exit code 0 counts as success.
                    processo.WaitForExit(10000);
                    return processo.HasExited && processo.ExitCode == 0;
                }
            }
            catch
            {
                return false;
            }
        }
    }
}
