/*
 * Holds the database connection settings in a one-row DataTable and converts them between an XML
 * file, a legacy INI file, a connection string and the connection string built by
 * ConexaoConfigurada. Inicializa, CarregaDeString and InicializaSemBdSql each rebuild the table
 * from CriaTabela's default row before filling it, so no value from an earlier load survives. The
 * password is kept either plain or masked, as flagged by SenhaCriptografada. SenhaPura gives the
 * plain form to ConexaoConfigurada and SalvaAsString, and SalvaAsString can mask it again for
 * writing. Salva writes that XML to disk, where Inicializa reads it back.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;

namespace Alnolor.Componentes
{
    /// <summary>
    /// Configuração de conexão com o banco de dados. Fica num DataSet gravado como XML
    /// (NomedoArquivoXML, "BD.XML"): tabela Configuracao com Servidor, Banco, Autenticacao
    /// (CheckBanco.TipoConexaoEnum), Login, Senha e SenhaCriptografada. A senha é gravada
    /// mascarada (3 dígitos decimais por caractere, lida por Criptografia.SenhaDesmascarada).
    /// Sem XML, lê o formato antigo INI (NomedoArquivoINI, "CFGBD.INI") por
    /// Criptografia.MontaStringConexao.
    /// </summary>
    public class InfoBanco : System.ComponentModel.Component
    {
        private const string NomeTabela = "Configuracao";

        private string _NomedoArquivoINI = "CFGBD.INI";
        private string _NomedoArquivoXML = "BD.XML";
        private DataTable _Configuracao;

        public string NomedoArquivoINI
        {
            get { return _NomedoArquivoINI; }
            set { _NomedoArquivoINI = value; }
        }

        public string NomedoArquivoXML
        {
            get { return _NomedoArquivoXML; }
            set { _NomedoArquivoXML = value; }
        }

        /// <summary>
        /// Tabela da configuração; sempre tem uma linha (vazia quando não há configuração).
        /// </summary>
        public DataTable Configuracao
        {
            get
            {
                // Lazy creation keeps Rows[0] valid for every reader even when nothing was loaded.
                if (_Configuracao == null)
                    _Configuracao = CriaTabela();
                return _Configuracao;
            }
        }

        private static DataTable CriaTabela()
        {
            DataTable tabela = new DataTable(NomeTabela);
            tabela.Columns.Add("Servidor", typeof(string));
            tabela.Columns.Add("Banco", typeof(string));
            tabela.Columns.Add("Autenticacao", typeof(int));
            tabela.Columns.Add("Login", typeof(string));
            tabela.Columns.Add("Senha", typeof(string));
            tabela.Columns.Add("SenhaCriptografada", typeof(bool));
            // The default row uses integrated authentication and marks the empty password as
            // masked. Fields missing from a loaded XML keep these values.
            tabela.Rows.Add("", "", (int)CheckBanco.TipoConexaoEnum.BancoIntegrado, "", "", true);
            return tabela;
        }

        private static string CaminhoArquivo(string local, string arquivo)
        {
            local = Metodos.NullAsString(local);
            // A folder that already ends in a separator is joined by plain concatenation, e.g.
            // "C:\Dados\" + "BD.XML" gives "C:\Dados\BD.XML".
            if (local.EndsWith("\\") || local.EndsWith("/"))
                return local + arquivo;
            return Metodos.CompositeFullPath(local, arquivo);
        }

        /// <summary>
        /// Carrega a configuração gravada em local (XML, ou INI antigo).
        /// </summary>
        public void Inicializa(string local)
        {
            _Configuracao = CriaTabela();
            string arquivoXML = CaminhoArquivo(local, NomedoArquivoXML);
            string arquivoINI = CaminhoArquivo(local, NomedoArquivoINI);
            // The XML file wins when both files exist. With neither, the table stays at its
            // defaults.
            if (File.Exists(arquivoXML))
                CarregaDeString(File.ReadAllText(arquivoXML));
            else if (File.Exists(arquivoINI))
                InicializaSemBdSql(new Criptografia().MontaStringConexao(File.ReadAllText(arquivoINI)));
        }

        /// <summary>
        /// Carrega a configuração a partir do XML (como gravado por SalvaAsString).
        /// </summary>
        public void CarregaDeString(string configuracao)
        {
            _Configuracao = CriaTabela();
            using (DataSet ds = new DataSet())
            {
                ds.ReadXml(Metodos.GenerateStreamFromString(configuracao));
                // Only the first row of the first table is used. An XML without rows leaves the
                // defaults in place.
                if (ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
                    return;
                DataRow origem = ds.Tables[0].Rows[0];
                DataRow destino = _Configuracao.Rows[0];
                foreach (DataColumn coluna in _Configuracao.Columns)
                    if (origem.Table.Columns.Contains(coluna.ColumnName) && origem[coluna.ColumnName] != DBNull.Value)
                        destino[coluna.ColumnName] = Convert.ChangeType(origem[coluna.ColumnName], coluna.DataType);
            }
        }

        /// <summary>
        /// Preenche a configuração a partir de uma string de conexão, sem acessar o SQL Server.
        /// </summary>
        public void InicializaSemBdSql(string stringConexao)
        {
            _Configuracao = CriaTabela();
            if (String.IsNullOrEmpty(stringConexao))
                return;
            SqlConnectionStringBuilder sb = new SqlConnectionStringBuilder(stringConexao);
            DataRow linha = _Configuracao.Rows[0];
            linha["Servidor"] = sb.DataSource;
            linha["Banco"] = sb.InitialCatalog;
            // A connection string without integrated security is taken as a SQL Server login.
            linha["Autenticacao"] = (int)(sb.IntegratedSecurity ? CheckBanco.TipoConexaoEnum.BancoIntegrado : CheckBanco.TipoConexaoEnum.SqlServer);
            linha["Login"] = sb.UserID;
            linha["Senha"] = sb.Password;
            // A password taken from a connection string is plain, so it is flagged as not masked.
            linha["SenhaCriptografada"] = false;
        }

        public CheckBanco.TipoConexaoEnum TipoConexao
        {
            // An empty Autenticacao falls back to integrated authentication.
            get { return (CheckBanco.TipoConexaoEnum)Metodos.DBNullAsInt(Configuracao.Rows[0]["Autenticacao"], (int)CheckBanco.TipoConexaoEnum.BancoIntegrado); }
        }

        private string SenhaPura()
        {
            DataRow linha = Configuracao.Rows[0];
            string senha = Metodos.DBNullAsString(linha["Senha"]);
            // An unmasked password is returned as stored. A masked one is unmasked first.
            if (!Metodos.DBNullAsBoolean(linha["SenhaCriptografada"]))
                return senha;
            return Metodos.ConvertByteListToString(new Criptografia().SenhaDesmascarada(senha));
        }

        private static string MascaraSenha(string senha)
        {
            string retorno = "";
            foreach (char c in Metodos.NullAsString(senha))
                retorno += ((int)(byte)c).ToString("000");
            return retorno;
        }

        /// <summary>
        /// String de conexão da configuração; "" quando não há servidor configurado.
        /// </summary>
        public string ConexaoConfigurada()
        {
            DataRow linha = Configuracao.Rows[0];
            string servidor = Metodos.DBNullAsString(linha["Servidor"]);
            if (servidor == "")
                return "";
            SqlConnectionStringBuilder sb = new SqlConnectionStringBuilder();
            sb.DataSource = servidor;
            sb.InitialCatalog = Metodos.DBNullAsString(linha["Banco"]);
            // Integrated authentication sends no login or password.
            if (TipoConexao == CheckBanco.TipoConexaoEnum.BancoIntegrado)
                sb.IntegratedSecurity = true;
            else
            {
                sb.UserID = Metodos.DBNullAsString(linha["Login"]);
                sb.Password = SenhaPura();
                // PersistSecurityInfo keeps the password in the connection string after the
                // connection is opened.
                sb.PersistSecurityInfo = true;
            }
            return sb.ConnectionString;
        }

        /// <summary>
        /// Configuração em XML; com CriptografaSenha a senha vai mascarada.
        /// </summary>
        public string SalvaAsString(bool CriptografaSenha)
        {
            // Works on a copy, so masking for output does not change the in-memory row.
            DataTable tabela = Configuracao.Copy();
            DataRow linha = tabela.Rows[0];
            // The plain password is taken first, so a password already stored masked is not masked
            // twice.
            string senha = SenhaPura();
            linha["Senha"] = CriptografaSenha ? MascaraSenha(senha) : senha;
            linha["SenhaCriptografada"] = CriptografaSenha;
            using (DataSet ds = new DataSet("BD"))
            {
                ds.Tables.Add(tabela);
                using (StringWriter escritor = new StringWriter())
                {
                    // The schema is written with the data, so CarregaDeString reads the columns
                    // back with their types.
                    ds.WriteXml(escritor, XmlWriteMode.WriteSchema);
                    return escritor.ToString();
                }
            }
        }

        /// <summary>
        /// Grava a configuração (senha mascarada) em local + NomedoArquivoXML.
        /// </summary>
        public void Salva(string local)
        {
            string arquivo = CaminhoArquivo(local, NomedoArquivoXML);
            string pasta = Path.GetDirectoryName(arquivo);
            // The target folder is created when missing, so the first save into a new location
            // does not fail.
            if (!String.IsNullOrEmpty(pasta) && !Directory.Exists(pasta))
                Directory.CreateDirectory(pasta);
            File.WriteAllText(arquivo, SalvaAsString(true));
        }
    }
}
