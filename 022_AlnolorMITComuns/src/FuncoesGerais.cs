using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using Alnolor.Componentes;
using Alnolor.Componentes.Logger;
using Alnolor.MIT.MobileLib.Enumerates;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Funções gerais usadas pelas partes do MIT (gerenciador, serviços, WCF e web). As que
    /// dependem das classes de negócio do banco (configuração, mídias, senhas...) vão em outro
    /// arquivo desta classe parcial, junto com aquelas classes.
    /// </summary>
    public static partial class FuncoesGerais
    {
        private struct CONSTANTES
        {
            public const string PASTA_WEB = "wwwroot";
            public const string PASTA_LOG = "LOG";
            public const string MARCA_VERSAO_SCRIPT = "--VERSAO=";
            public const string SCRIPT_ATUALIZACAO_LOJA = "ATUALIZAR.SQL";
            public const string PASTA_SCRIPTS = "Scripts";
            public const string SERVICO_BD_DEFAULT = "MSSQL$SQL_MIT";
            public const string SERVICO_BD_ANTIGO = "MSSQL$SQL_ALNOLOR_MIT";
            public const int PORTA_MITW_DEFAULT = 5000;
            public const int PORTA_WCF_TCP_DEFAULT = 6015;
            public const int PORTA_WCF_HTTP_DEFAULT = 6010;
            public const long LIMITE_PADRAO_BANCO_MB = 10240;
        }

        /// <summary>
        /// Serviços do MIT, na ordem em que são parados.
        /// </summary>
        private static readonly string[] ServicosMIT = { "MitServiceWebHoster", "MitServiceWCF", "MitService7" };

        #region Pastas
        /// <summary>
        /// Pasta onde os programas do MIT estão instalados (o MitPlayerW serve a pasta wwwroot dela).
        /// </summary>
        private static string PastaAplicacao
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }

        public static string CaminhoPastaWeb { get { return Path.Combine(PastaAplicacao, CONSTANTES.PASTA_WEB); } }

        public static string CaminhoPastaMidias { get { return Path.Combine(CaminhoPastaWeb, "midias"); } }

        public static string CaminhoPastaCartazes { get { return Path.Combine(CaminhoPastaWeb, "cartazes"); } }

        public static string CaminhoPastaModeloCartazes { get { return Path.Combine(CaminhoPastaWeb, "modeloscartazes"); } }

        public static string CaminhoPastaConteudoWeb { get { return Path.Combine(CaminhoPastaWeb, "conteudoweb"); } }

        public static string CaminhoPastaImagemFundo { get { return Path.Combine(CaminhoPastaWeb, "imagemfundo"); } }

        /// <summary>
        /// Imagens de fundo e de título das tabelas de preço do MIT Player W (gravadas pelo WCF e
        /// lidas pelo renderizador da tabela).
        /// </summary>
        public static string CaminhoPastaImagemFundoMITPW { get { return Path.Combine(CaminhoPastaWeb, "images", "tabelapreco"); } }

        public static string CaminhoPastaLog { get { return Path.Combine(InfoProduto.AreaSalvacaoDadosComum(), CONSTANTES.PASTA_LOG); } }

        /// <summary>
        /// Pasta de cada MIT Player W, relativa à pasta da aplicação: PastaWebPlayer + MAC + "\" + PastaMidias.
        /// </summary>
        public const string PastaWebPlayer = "\\" + CONSTANTES.PASTA_WEB + "\\players\\";

        public const string PastaMidias = "midias";
        #endregion Pastas

        #region Textos
        /// <summary>
        /// Descrição do valor de um enum: a do DescriptionAttribute de qualquer nome com o mesmo
        /// valor; sem descrição, o texto padrão; sem este, o nome do valor.
        /// </summary>
        public static string GetDescription(Enum valor, string padrao)
        {
            Type tipo = valor.GetType();
            foreach (FieldInfo campo in tipo.GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                if (!campo.GetValue(null).Equals(valor))
                    continue;
                DescriptionAttribute descricao = campo.GetCustomAttributes(typeof(DescriptionAttribute), false)
                                                      .Cast<DescriptionAttribute>().FirstOrDefault();
                if (descricao != null)
                    return descricao.Description;
            }
            return String.IsNullOrEmpty(padrao) ? valor.ToString() : padrao;
        }

        public static void MensagemErro(string mensagem)
        {
            MessageBox.Show(mensagem, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Segundos no formato hh:mm:ss, por exemplo 3725 dá "01:02:05".
        /// </summary>
        public static string TempoString(int segundos)
        {
            TimeSpan tempo = TimeSpan.FromSeconds(segundos);
            return String.Format("{0:00}:{1:00}:{2:00}", (int)tempo.TotalHours, tempo.Minutes, tempo.Seconds);
        }

        /// <summary>
        /// Data de hoje com a hora igual à duração, para as colunas e campos de hora: 90 dá 00:01:30.
        /// </summary>
        public static DateTime SegundosToDateTime(int segundos)
        {
            return DateTime.Today.AddSeconds(segundos);
        }

        /// <summary>
        /// Data no formato dd/MM/yyyy HH:mm:ss.
        /// </summary>
        public static DateTime ConvertParaDateTimeBR(string data)
        {
            return DateTime.ParseExact(data.Trim(), "dd/MM/yyyy HH:mm:ss", new CultureInfo("pt-BR"));
        }

        public static string RetiraAcentosString(string texto)
        {
            char[] com_acentos_maiusculo = "ÄÅÁÂÀÃäáâàãÉÊËÈéêëèÍÎÏÌíîïìÖÓÔÒÕöóôòõÜÚÛüúûùÇçªº".ToCharArray();
            char[] sem_acentos_maiusculo = "AAAAAAaaaaaEEEEeeeeIIIIiiiiOOOOOoooooUUUuuuuCcAO".ToCharArray();
            for (int i = 0; i < com_acentos_maiusculo.Length; i++)
                texto = texto.Replace(com_acentos_maiusculo[i], sem_acentos_maiusculo[i]);
            return texto;
        }

        /// <summary>
        /// Número da senha dentro da quantidade de dígitos: passando do maior valor volta a 1.
        /// </summary>
        public static int FormataSenha(int senha, int qtdDigitos)
        {
            if (senha > Helper.MetodosShared.ValorMaximoDaSenha(qtdDigitos))
                senha = 1;
            return senha;
        }
        #endregion Textos

        #region JSON
        public static string SerializaEmJSON(object objeto)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(objeto);
        }

        public static object DeserializaDeJSON(string json, Type tipo)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject(json, tipo);
        }

        /// <summary>
        /// Grava o valor de uma chave da seção AppSettings do appsettings.json, a que o MitPlayerW lê
        /// (cria a seção e a chave se não existirem).
        /// </summary>
        public static void AtualizaAppSettingsArquivoJson(string caminhoArquivo, string chave, string valor)
        {
            Newtonsoft.Json.Linq.JObject conteudo = File.Exists(caminhoArquivo)
                ? Newtonsoft.Json.Linq.JObject.Parse(File.ReadAllText(caminhoArquivo))
                : new Newtonsoft.Json.Linq.JObject();
            if (!(conteudo["AppSettings"] is Newtonsoft.Json.Linq.JObject))
                conteudo["AppSettings"] = new Newtonsoft.Json.Linq.JObject();
            conteudo["AppSettings"][chave] = valor;
            File.WriteAllText(caminhoArquivo, conteudo.ToString(Newtonsoft.Json.Formatting.Indented));
        }
        #endregion JSON

        #region Rede
        /// <summary>
        /// IP sem zeros à esquerda em cada parte: "192.168.001.010" dá "192.168.1.10". Texto que
        /// não é IPv4 volta como veio.
        /// </summary>
        public static string CorrigeIP(string ip)
        {
            string[] partes = ip.Split('.');
            if (partes.Length != 4)
                return ip;
            int valor;
            for (int i = 0; i < partes.Length; i++)
            {
                if (!int.TryParse(partes[i], out valor))
                    return ip;
                partes[i] = valor.ToString();
            }
            return String.Join(".", partes);
        }

        /// <summary>
        /// Aceita um IPv4 (0 a 255 em cada parte) ou um nome de computador.
        /// </summary>
        public static bool ValidaIPHostName(string endereco)
        {
            if (Regex.IsMatch(endereco, @"^\d{1,3}(\.\d{1,3}){3}$"))
                return endereco.Split('.').All(p => Convert.ToInt32(p) <= 255);
            if (Regex.IsMatch(endereco, @"^[\d\.]+$"))
                return false;
            return Uri.CheckHostName(endereco) == UriHostNameType.Dns;
        }

        public static List<string> RetornaEnderecosComputador()
        {
            var ips = Metodos.PegaEnderecoIP();
            ips.RemoveAll(e => e.Contains("127.0.0.1"));
            ips.RemoveAll(e => e.Contains(":"));
            return ips;
        }

        /// <summary>
        /// Porta do MIT Player W (coluna PORTAMITW da configuração do gerenciador), 5000 quando vazia.
        /// </summary>
        public static int ObtemValorPortaMITW(System.Data.DataRow configuracao)
        {
            return ObtemValorPorta(configuracao, "PORTAMITW", CONSTANTES.PORTA_MITW_DEFAULT);
        }

        public static int ObtemValorPortaWCFTCP(System.Data.DataRow configuracao)
        {
            return ObtemValorPorta(configuracao, "PORTAWCFTCP", CONSTANTES.PORTA_WCF_TCP_DEFAULT);
        }

        public static int ObtemValorPortaWCFHTTP(System.Data.DataRow configuracao)
        {
            return ObtemValorPorta(configuracao, "PORTAWCFHTTP", CONSTANTES.PORTA_WCF_HTTP_DEFAULT);
        }

        private static int ObtemValorPorta(System.Data.DataRow configuracao, string coluna, int padrao)
        {
            int porta;
            if (configuracao.Table.Columns.Contains(coluna) && int.TryParse(Metodos.NullAsString(configuracao[coluna]), out porta) && porta > 0)
                return porta;
            return padrao;
        }

        /// <summary>
        /// Mensagens de depuração por player só para o que o player pede; os "keep alive" ficam de fora.
        /// </summary>
        public static bool ChecaSeGeraMsgDebugPorPlayer(OpcodeBalanca opCode)
        {
            return opCode != OpcodeBalanca.keepAliveBalanca && opCode != OpcodeBalanca.keepAliveMitW
                && opCode != OpcodeBalanca.keepAliveTotem;
        }
        #endregion Rede

        #region Firewall
        public static void AdicionaPortaAoFirewall(string nomePorta, int porta, Metodos.TipoPortaComunicacaoEnum tipoPorta, bool geraLog = true)
        {
            if (!Metodos.AdicionaPortaFirewall(nomePorta, porta, tipoPorta) && geraLog)
                LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, String.Format("Não foi possível liberar a porta {0} no firewall.", porta), CategoriaLogAplicacao.Aviso);
        }

        public static void AdicionaProgramaAoFirewall(string tituloPrograma, string appPath)
        {
            if (!Metodos.AdicionaProgramaFirewall(tituloPrograma, appPath))
                LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, String.Format("Não foi possível liberar o programa {0} no firewall.", tituloPrograma), CategoriaLogAplicacao.Aviso);
        }
        #endregion Firewall

        #region Serviços
        public static bool VerificaServicoInstalado(string nomeServico)
        {
            try
            {
                return ServiceController.GetServices().Any(s => s.ServiceName.Equals(nomeServico, StringComparison.OrdinalIgnoreCase));
            }
            catch
            {
                return false;
            }
        }

        public static bool VerificaSeServicoBDDefaultExiste()
        {
            return VerificaServicoInstalado(CONSTANTES.SERVICO_BD_DEFAULT);
        }

        public static bool VerificaSeServicoBDAntigoExiste()
        {
            return VerificaServicoInstalado(CONSTANTES.SERVICO_BD_ANTIGO);
        }

        /// <summary>
        /// Pede a parada de cada serviço do MIT instalado e em execução, esperando até 30 s por cada um.
        /// </summary>
        public static void ParaTodosServicosMIT()
        {
            foreach (string nome in ServicosMIT)
            {
                if (!VerificaServicoInstalado(nome))
                    continue;
                try
                {
                    using (ServiceController sc = new ServiceController(nome))
                    {
                        if (sc.Status != ServiceControllerStatus.Stopped && sc.Status != ServiceControllerStatus.StopPending)
                            sc.Stop();
                        sc.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(30));
                    }
                }
                catch (Exception ex)
                {
                    LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, nome + ": " + ex.Message, CategoriaLogAplicacao.Erro);
                }
            }
        }

        public static bool VerificaSeTodosServicosMGVEstaoParados()
        {
            foreach (string nome in ServicosMIT)
            {
                if (!VerificaServicoInstalado(nome))
                    continue;
                try
                {
                    using (ServiceController sc = new ServiceController(nome))
                    {
                        if (sc.Status != ServiceControllerStatus.Stopped)
                            return false;
                    }
                }
                catch
                {
                    return false;
                }
            }
            return true;
        }
        #endregion Serviços

        #region Banco de dados
        public static bool ValidaConexaoBD(string stringConexao)
        {
            try
            {
                using (SqlConnection conexao = new SqlConnection(stringConexao))
                {
                    conexao.Open();
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Este computador é o responsável pela comunicação com os players da loja: o endereço
        /// gravado na configuração (CFG_COMPUTADOR_RESPONSAVEL_COMUNICACAO) é um IP desta máquina,
        /// o nome dela ou localhost. Vazio também vale (o MitService grava o primeiro IP daqui).
        /// Sem acesso ao banco: falso.
        /// </summary>
        public static bool VerificaSeComputadorRespComunicacao(string stringConexao, int codigoLoja)
        {
            try
            {
                string responsavel = Convert.ToString(ExecutaEscalar(stringConexao,
                    "SELECT TOP 1 CFG_COMPUTADOR_RESPONSAVEL_COMUNICACAO FROM tbConfiguracao")).Trim();
                if (responsavel.Length == 0)
                    return true;
                if (responsavel.Equals(Environment.MachineName, StringComparison.OrdinalIgnoreCase)
                    || responsavel.Equals("localhost", StringComparison.OrdinalIgnoreCase))
                    return true;
                string ip = CorrigeIP(responsavel);
                return ip == "127.0.0.1" || RetornaEnderecosComputador().Any(e => CorrigeIP(e.Trim()) == ip);
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, String.Format("Loja {0}: {1}", codigoLoja, ex.Message), CategoriaLogAplicacao.Erro);
                return false;
            }
        }

        /// <summary>
        /// Espaço usado pelos arquivos de dados do banco (MB) e o limite padrão (10 GB do SQL
        /// Server Express). Sem acesso ao banco, uso zero.
        /// </summary>
        public static VO.BDDadosVO ObtemDadosDeUsoBD(string stringConexao)
        {
            VO.BDDadosVO dados = new VO.BDDadosVO { EspacoPadraoMaximo = CONSTANTES.LIMITE_PADRAO_BANCO_MB };
            try
            {
                dados.EspacoUtilizado = Convert.ToInt64(ExecutaEscalar(stringConexao,
                    "SELECT CAST(SUM(CAST(size AS bigint)) * 8 / 1024 AS bigint) FROM sys.database_files WHERE type = 0"));
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.Message, CategoriaLogAplicacao.Erro);
            }
            return dados;
        }

        public static string ObtemVersaoSQLServer(string stringConexao)
        {
            return Convert.ToString(ExecutaEscalar(stringConexao, "SELECT SERVERPROPERTY('ProductVersion')"));
        }

        public static string RetornaDiretorioDeDadosServidor(string stringConexao)
        {
            return Convert.ToString(ExecutaEscalar(stringConexao, "SELECT SERVERPROPERTY('InstanceDefaultDataPath')"));
        }

        private static object ExecutaEscalar(string stringConexao, string sql)
        {
            using (SqlConnection conexao = new SqlConnection(stringConexao))
            using (SqlCommand comando = new SqlCommand(sql, conexao))
            {
                conexao.Open();
                return comando.ExecuteScalar();
            }
        }

        /// <summary>
        /// String de conexão do banco configurado na área de dados (BD.XML), a mesma que
        /// CheckBanco.ConfiguracaoAtual lê, sem abrir a tela de configuração.
        /// </summary>
        internal static string ConexaoBancoConfigurado()
        {
            using (InfoBanco info = new InfoBanco())
            {
                info.Inicializa(InfoProduto.AreaSalvacaoDadosComum());
                return info.ConexaoConfigurada();
            }
        }

        /// <summary>
        /// Versão gravada na primeira linha "--VERSAO=x.y.z" do script; vazio sem arquivo ou sem a marca.
        /// </summary>
        public static string EncontraVersaoNoScript(string caminhoScript)
        {
            if (!File.Exists(caminhoScript))
                return String.Empty;
            foreach (string linha in File.ReadLines(caminhoScript))
            {
                string texto = linha.Trim();
                if (texto.StartsWith(CONSTANTES.MARCA_VERSAO_SCRIPT, StringComparison.OrdinalIgnoreCase))
                    return texto.Substring(CONSTANTES.MARCA_VERSAO_SCRIPT.Length).Trim();
                if (texto.Length > 0)
                    break;
            }
            return String.Empty;
        }

        /// <summary>
        /// O banco configurado (BD.XML) está na versão do script de atualização
        /// das lojas (Scripts\ATUALIZAR.SQL na área de dados). Sem conexão ou sem versão: inválido.
        /// </summary>
        public static bool VersaoBancoValida()
        {
            string versaoScript = EncontraVersaoNoScript(Path.Combine(InfoProduto.AreaSalvacaoDadosComum(), CONSTANTES.PASTA_SCRIPTS, CONSTANTES.SCRIPT_ATUALIZACAO_LOJA));
            if (String.IsNullOrEmpty(versaoScript))
                return false;
            try
            {
                return versaoScript == FuncoesBanco.VersaoBanco(ConexaoBancoConfigurado());
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.Message, CategoriaLogAplicacao.Erro);
                return false;
            }
        }
        #endregion Banco de dados

        #region Arquivos
        /// <summary>
        /// MD5 do arquivo em hexadecimal minúsculo; vazio se não puder ler.
        /// </summary>
        public static string CalculaMD5(string caminhoArquivo)
        {
            try
            {
                using (var md5 = System.Security.Cryptography.MD5.Create())
                using (var arquivo = File.OpenRead(caminhoArquivo))
                    return BitConverter.ToString(md5.ComputeHash(arquivo)).Replace("-", "").ToLowerInvariant();
            }
            catch
            {
                return String.Empty;
            }
        }

        public static void CopiaArquivoSemAtributoLeitura(string origem, string destino)
        {
            File.Copy(origem, destino, true);
            File.SetAttributes(destino, File.GetAttributes(destino) & ~FileAttributes.ReadOnly);
        }

        /// <summary>
        /// Copia a pasta com as subpastas, sobrescrevendo os arquivos e tirando o atributo de leitura.
        /// </summary>
        public static void CopiaDiretorio(string origem, string destino)
        {
            Directory.CreateDirectory(destino);
            foreach (string arquivo in Directory.GetFiles(origem))
                CopiaArquivoSemAtributoLeitura(arquivo, Path.Combine(destino, Path.GetFileName(arquivo)));
            foreach (string pasta in Directory.GetDirectories(origem))
                CopiaDiretorio(pasta, Path.Combine(destino, Path.GetFileName(pasta)));
        }

        public static void ExcluiDiretorio(string caminho)
        {
            if (String.IsNullOrEmpty(caminho) || !Directory.Exists(caminho))
                return;
            foreach (string arquivo in Directory.GetFiles(caminho, "*", SearchOption.AllDirectories))
                File.SetAttributes(arquivo, FileAttributes.Normal);
            Directory.Delete(caminho, true);
        }

        /// <summary>
        /// Soma o tamanho dos arquivos da pasta (com subpastas) em tamanho e diz se não passa do máximo.
        /// </summary>
        public static bool DiretorioDentroDoTamanhoMaximo(DirectoryInfo diretorio, long tamanhoMaximo, ref long tamanho)
        {
            tamanho = diretorio.GetFiles("*", SearchOption.AllDirectories).Sum(f => f.Length);
            return tamanho <= tamanhoMaximo;
        }

        /// <summary>
        /// Arquivo maior que o limite vai para um zip ao lado (nome_ddMMyyyy_HHmmss.zip) e é apagado.
        /// </summary>
        public static void CompactaEExcluirArquivoOriginal(string arquivo, long limiteBytes)
        {
            if (!File.Exists(arquivo) || new FileInfo(arquivo).Length <= limiteBytes)
                return;
            string arqZip = Path.Combine(Path.GetDirectoryName(arquivo),
                String.Format("{0}_{1:ddMMyyyy_HHmmss}.zip", Path.GetFileNameWithoutExtension(arquivo), DateTime.Now));
            ZipUtil.AddToZipFile(arqZip, new List<string> { arquivo }, String.Empty, null, false);
            if (File.Exists(arqZip))
                File.Delete(arquivo);
        }
        #endregion Arquivos

        #region Diversos
        /// <summary>
        /// Espera o tempo em passos de 100 ms, parando antes se a flag ficar falsa.
        /// </summary>
        public static void Wait(int milissegundos, ref bool ativo)
        {
            DateTime fim = DateTime.Now.AddMilliseconds(milissegundos);
            while (ativo && DateTime.Now < fim)
                System.Threading.Thread.Sleep(100);
        }

        public static bool VerificaExistenciaDeArgumento(string[] args, string argumento)
        {
            return args != null && args.Any(a => a.Trim().Equals(argumento, StringComparison.OrdinalIgnoreCase));
        }

        public static bool IsWindows10()
        {
            return Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major >= 10;
        }
        #endregion Diversos
    }
}
