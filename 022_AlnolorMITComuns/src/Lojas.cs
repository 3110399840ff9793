/*
 * Keeps the list of stores in an XML file in the common data area and reads, writes and searches
 * it, holding the row with code -1 apart in LojaGlobal. A store's Configuracao text is turned into
 * a connection string through InfoBanco. The logged store is found by comparing that string,
 * ignoring case, with the one built from the BD.XML in the same area. The instance methods work on
 * one loaded list that Salva writes back whole, while the static lookups load a fresh copy on
 * every call. The communication settings live in a second one-row XML file with their own load and
 * save.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using Alnolor.Componentes;
using Alnolor.MIT.Comuns.TO;
using Alnolor.MIT.Comuns.VO;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Lojas cadastradas no MIT Manager. O arquivo de lojas (LOJAS.LST, na área comum de dados) guarda uma
    /// linha por loja (Codigo, Nome, Configuracao = o BD.XML da loja); a loja de código -1 é o banco global.
    /// A loja logada é a que está no BD.XML da área comum (SalvaBDXML), que o CheckBanco lê.
    /// </summary>
    public class Lojas
    {
        public const string NOME_ARQUIVO_LOJAS = "LOJAS.LST";
        public const string NOME_ARQUIVO_CFG_MIT_MANAGER = Alnolor.MIT.MobileLib.ConstantesMIT.ArquivoCfgComunicacaoMitManager;
        public const int CODIGO_LOJA_GLOBAL = -1;

        /// <summary>
        /// Holds the stores other than the global one; it is replaced wholesale by
        /// CarregaArquivoCFGLojas and by the setter.
        /// </summary>
        private List<LojaVO> FLojasCadastradas = new List<LojaVO>();

        public List<LojaVO> LojasCadastradas
        {
            get { return FLojasCadastradas; }
            set { FLojasCadastradas = value; }
        }

        /// <summary>
        /// Banco global (MIT7_CENTRAL); null enquanto não foi criado
        /// </summary>
        public LojaVO LojaGlobal { get; set; }

        public static string CaminhoArqLojas
        {
            get { return Path.Combine(InfoProduto.AreaSalvacaoDadosComum(), NOME_ARQUIVO_LOJAS); }
        }

        public static string CaminhoArqConfigMitManager()
        {
            return Path.Combine(InfoProduto.AreaSalvacaoDadosComum(), NOME_ARQUIVO_CFG_MIT_MANAGER);
        }

        private static string CaminhoBDXML
        {
            get { return Path.Combine(InfoProduto.AreaSalvacaoDadosComum(), "BD.XML"); }
        }

        /// <summary>
        /// Lê o arquivo de lojas
        /// </summary>
        public void CarregaArquivoCFGLojas()
        {
            // Both are reset before the file check, so a missing or empty file leaves an empty
            // list and no global store rather than the previous contents.
            FLojasCadastradas = new List<LojaVO>();
            LojaGlobal = null;
            if (!File.Exists(CaminhoArqLojas))
                return;
            using (DataSet ds = new DataSet())
            {
                ds.ReadXml(CaminhoArqLojas);
                if (ds.Tables.Count == 0)
                    return;
                // Only the first table is read. Codigo must convert to int or the load throws. If
                // several rows carry -1, the last one becomes LojaGlobal, and repeated codes of
                // other stores are all kept.
                foreach (DataRow linha in ds.Tables[0].Rows)
                {
                    LojaVO loja = new LojaVO();
                    loja.Codigo = Convert.ToInt32(linha["Codigo"]);
                    loja.Nome = Metodos.DBNullAsString(linha["Nome"]);
                    loja.Configuracao = Metodos.DBNullAsString(linha["Configuracao"]);
                    if (loja.Codigo == CODIGO_LOJA_GLOBAL)
                        LojaGlobal = loja;
                    else
                        FLojasCadastradas.Add(loja);
                }
            }
        }

        /// <summary>
        /// Grava o arquivo de lojas (as lojas cadastradas e a global)
        /// </summary>
        public void Salva()
        {
            using (DataSet ds = new DataSet("Lojas"))
            {
                DataTable tabela = ds.Tables.Add("Loja");
                tabela.Columns.Add("Codigo", typeof(int));
                tabela.Columns.Add("Nome", typeof(string));
                tabela.Columns.Add("Configuracao", typeof(string));
                // The global store is written after the others, and only when present;
                // CarregaArquivoCFGLojas separates rows by code, so this order does not matter on
                // reading.
                foreach (LojaVO loja in FLojasCadastradas)
                    tabela.Rows.Add(loja.Codigo, loja.Nome, loja.Configuracao);
                if (LojaGlobal != null)
                    tabela.Rows.Add(LojaGlobal.Codigo, LojaGlobal.Nome, LojaGlobal.Configuracao);
                Directory.CreateDirectory(Path.GetDirectoryName(CaminhoArqLojas));
                // WriteSchema stores the column types with the data, so Codigo reads back as an
                // integer.
                ds.WriteXml(CaminhoArqLojas, XmlWriteMode.WriteSchema);
            }
        }

        /// <summary>
        /// Lojas (e a global) com a string de conexão pronta
        /// </summary>
        public List<LojaTO> ObtemLojasCadastradasTO()
        {
            List<LojaTO> lista = new List<LojaTO>();
            List<LojaVO> todas = new List<LojaVO>();
            // The global store, when loaded, comes first in the returned list, followed by the
            // others in file order.
            if (LojaGlobal != null)
                todas.Add(LojaGlobal);
            todas.AddRange(FLojasCadastradas);
            foreach (LojaVO loja in todas)
            {
                LojaTO to = new LojaTO();
                // Pads to four digits: 7 becomes "0007" and the global -1 becomes "-0001".
                to.Codigo = string.Format("{0:0000}", loja.Codigo);
                to.CodigoInt = loja.Codigo;
                to.DescricaoTO = loja.Nome;
                InfoBanco info = new InfoBanco();
                info.CarregaDeString(loja.Configuracao);
                to.StringConexaoSenhaDesmascarada = info.SalvaAsString(false);
                lista.Add(to);
            }
            return lista;
        }

        /// <summary>
        /// Loja (ou a global, -1) do arquivo de lojas pelo código; null quando não existe
        /// </summary>
        public static LojaVO SelecionaPorCodigo(int codigo)
        {
            // Reads the file on every call, so it sees changes saved by other instances at the
            // cost of a file read each time.
            Lojas lojas = new Lojas();
            lojas.CarregaArquivoCFGLojas();
            if (lojas.LojaGlobal != null && lojas.LojaGlobal.Codigo == codigo)
                return lojas.LojaGlobal;
            // Find returns the first store with that code, or null when none matches.
            return lojas.LojasCadastradas.Find(obj => obj.Codigo == codigo);
        }

        /// <summary>
        /// String de conexão de uma configuração de loja (BD.XML)
        /// </summary>
        public static string ConnectionString(string configuracao)
        {
            // A null or empty configuration gives an empty string without calling InfoBanco.
            if (string.IsNullOrEmpty(configuracao))
                return "";
            InfoBanco info = new InfoBanco();
            info.CarregaDeString(configuracao);
            return info.ConexaoConfigurada();
        }

        #region Loja logada (BD.XML)

        /// <summary>
        /// Torna a loja da configuração informada a loja logada
        /// </summary>
        public static void SalvaBDXML(string configuracao)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(CaminhoBDXML));
            // Overwrites the whole file with the given text; the logged store is whatever this
            // text resolves to in the lookups below.
            File.WriteAllText(CaminhoBDXML, configuracao);
        }

        public string ObtemBDXML()
        {
            return LeBDXML();
        }

        private static string LeBDXML()
        {
            // A missing BD.XML reads as empty text, so the current connection string is empty and
            // only a store with an empty configuration would match it.
            if (!File.Exists(CaminhoBDXML))
                return "";
            return File.ReadAllText(CaminhoBDXML);
        }

        /// <summary>
        /// Índice (em LojasCadastradas) da loja logada; 0 quando ela não está no arquivo de lojas
        /// </summary>
        public static int EncontraIndiceLojaAtual()
        {
            Lojas lojas = new Lojas();
            lojas.CarregaArquivoCFGLojas();
            // Both sides go through ConnectionString and ToUpper, so stores match when their built
            // connection strings differ only in case. The global store is not searched.
            string atual = ConnectionString(LeBDXML()).ToUpper();
            for (int i = 0; i < lojas.LojasCadastradas.Count; i++)
                if (ConnectionString(lojas.LojasCadastradas[i].Configuracao).ToUpper() == atual)
                    return i;
            // Not found and an empty list both return 0, the same value as a match on the first
            // store.
            return 0;
        }

        public static LojaVO RetornaLojaAtual(List<LojaVO> lojasCadastradas)
        {
            // Same comparison as EncontraIndiceLojaAtual, but over the list passed in, returning
            // the store itself or null when none matches.
            string atual = ConnectionString(LeBDXML()).ToUpper();
            foreach (LojaVO loja in lojasCadastradas)
                if (ConnectionString(loja.Configuracao).ToUpper() == atual)
                    return loja;
            return null;
        }

        public static LojaVO RetornaLojaAtual()
        {
            Lojas lojas = new Lojas();
            lojas.CarregaArquivoCFGLojas();
            return RetornaLojaAtual(lojas.LojasCadastradas);
        }

        /// <summary>
        /// Verifica se o banco da loja logada responde
        /// </summary>
        public static bool ValidaConexaoLojaLogada()
        {
            try
            {
                // The connection is opened only as a probe and disposed at once; any exception,
                // including one from an invalid connection string, gives false.
                using (SqlConnection cnx = new SqlConnection(InformacoesMIT.LojaLogadaConnectionString))
                {
                    cnx.Open();
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion

        #region Configuração do MIT Manager (comunicação)

        /// <summary>
        /// Linha da configuração de comunicação (IP, PORTA, CHAVE_CRIPTO, UTILIZA_ICMP, PORTAMITW, PORTA_WCF_TCP,
        /// PORTA_WCF_HTTP, USA_HTTP, PERMITE_IP_REPETIDO); null quando ainda não foi gravada
        /// </summary>
        public static DataRow CarregaConfigMitManager()
        {
            // Reads only the first row of the first table; a missing file, no table or no row all
            // give null.
            if (!File.Exists(CaminhoArqConfigMitManager()))
                return null;
            DataSet ds = new DataSet();
            ds.ReadXml(CaminhoArqConfigMitManager());
            if (ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
                return null;
            return ds.Tables[0].Rows[0];
        }

        public static ConfiguracaoComunicaoVO CarregaConfigMitManagerTO()
        {
            DataRow linha = CarregaConfigMitManager();
            if (linha == null)
                return null;
            ConfiguracaoComunicaoVO cfg = new ConfiguracaoComunicaoVO();
            cfg.IPServidor = Metodos.DBNullAsString(linha["IP"]);
            cfg.PortaComunicaoMITPlayer = Metodos.DBNullAsInt(linha["PORTA"], 0);
            cfg.ChaveCriptografia = Metodos.DBNullAsString(linha["CHAVE_CRIPTO"]);
            // Only IP, PORTA, CHAVE_CRIPTO and PERMITE_IP_REPETIDO are copied. The column check
            // lets files written without PERMITE_IP_REPETIDO load, leaving that property at its
            // default.
            if (linha.Table.Columns.Contains("PERMITE_IP_REPETIDO"))
                cfg.PermiteIpRepetido = Metodos.DBNullAsString(linha["PERMITE_IP_REPETIDO"]).ToUpper() == "TRUE";
            return cfg;
        }

        public static void SalvaCfgMitManagerToXml(string ip, int porta, string chaveCripto, bool utilizaICMP, int portaMitW,
                                                   int portaWcfTcp, int portaWcfHttp, bool usaHttp, bool permiteIpRepetido)
        {
            using (DataSet ds = new DataSet("CfgMitManager"))
            {
                DataTable tabela = ds.Tables.Add("Configuracao");
                tabela.Columns.Add("IP", typeof(string));
                tabela.Columns.Add("PORTA", typeof(int));
                tabela.Columns.Add("CHAVE_CRIPTO", typeof(string));
                tabela.Columns.Add("UTILIZA_ICMP", typeof(bool));
                tabela.Columns.Add("PORTAMITW", typeof(int));
                tabela.Columns.Add("PORTA_WCF_TCP", typeof(int));
                tabela.Columns.Add("PORTA_WCF_HTTP", typeof(int));
                tabela.Columns.Add("USA_HTTP", typeof(bool));
                tabela.Columns.Add("PERMITE_IP_REPETIDO", typeof(bool));
                tabela.Columns.Add("STS_DATA", typeof(DateTime));
                // Always a single row that replaces the whole file; STS_DATA records the moment of
                // writing.
                tabela.Rows.Add(ip, porta, chaveCripto, utilizaICMP, portaMitW, portaWcfTcp, portaWcfHttp, usaHttp, permiteIpRepetido, DateTime.Now);
                Directory.CreateDirectory(Path.GetDirectoryName(CaminhoArqConfigMitManager()));
                ds.WriteXml(CaminhoArqConfigMitManager(), XmlWriteMode.WriteSchema);
            }
        }

        public static DateTime DataModificacaoConfigMitManager()
        {
            // Returns DateTime.MinValue when the file is absent, so any real write time compares
            // as later.
            if (!File.Exists(CaminhoArqConfigMitManager()))
                return DateTime.MinValue;
            return File.GetLastWriteTime(CaminhoArqConfigMitManager());
        }

        #endregion
    }
}
