using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using Alnolor.MIT.Comuns.Enumerates;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Importa para a loja logada um arquivo de exportação (Exportacao_*.zip com DadosExportacao.xml) gerado
    /// pela tela do tipo informado: as linhas de cada tabela exportada (menos a configuração) são incluídas
    /// com novos sequenciais, e as colunas que apontam para um sequencial importado antes (ARQ_SEQUENCIAL
    /// do arquivo da mídia, por exemplo) passam para o novo valor. Registro cujo código já existe na loja
    /// não é importado.
    /// </summary>
    public partial class frImportaGrade : Form
    {
        private const string ARQUIVO_DADOS = "DadosExportacao.xml";

        private static readonly string[] TabelasIgnoradas = { "tbConfiguracao", "tbUpdConfigura" };

        private readonly TipoImportacao FTipoImportacao;

        public bool ImportadoComSucesso { get; private set; }

        public frImportaGrade(TipoImportacao tipoImportacao)
        {
            InitializeComponent();
            FTipoImportacao = tipoImportacao;
            Text = "Importação - " + tipoImportacao;
        }

        private void btnArquivo_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialogo = new OpenFileDialog())
            {
                dialogo.Filter = "Arquivo de exportação (*.zip)|*.zip";
                if (dialogo.ShowDialog(this) == DialogResult.OK)
                    txtArquivo.Text = dialogo.FileName;
            }
        }

        private void btnImportar_Click(object sender, EventArgs e)
        {
            if (!File.Exists(txtArquivo.Text))
            {
                MessageBox.Show("Selecione o arquivo de exportação.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            Cursor = Cursors.WaitCursor;
            try
            {
                List<string> ignorados = new List<string>();
                int importados = Importa(txtArquivo.Text, InformacoesMIT.LojaLogadaConnectionString, ignorados);
                ImportadoComSucesso = importados > 0;
                string mensagem = string.Format("{0} registro(s) importado(s).", importados);
                if (ignorados.Count > 0)
                    mensagem += "\n\nJá cadastrado(s), não importado(s): " + string.Join(", ", ignorados.ToArray());
                MessageBox.Show(mensagem, "Importação", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                if (ImportadoComSucesso)
                    DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogBD(InformacoesMIT.LojaLogadaConnectionString, InformacoesMIT.LojaLogada, "frImportaGrade.Importa", ex.Message, Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
                MessageBox.Show("Ocorreu um erro durante a importação:\n\n" + ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Inclui as linhas do arquivo na base (numa transação) e retorna quantos registros principais
        /// (fora os arquivos de mídia) foram incluídos
        /// </summary>
        public static int Importa(string arquivoZip, string stringConexao, List<string> ignorados)
        {
            DataSet dados = new DataSet();
            using (ZipArchive zip = ZipFile.OpenRead(arquivoZip))
            {
                ZipArchiveEntry entrada = zip.Entries.FirstOrDefault(p => p.Name.Equals(ARQUIVO_DADOS, StringComparison.OrdinalIgnoreCase));
                if (entrada == null)
                    throw new InvalidDataException("O arquivo não contém " + ARQUIVO_DADOS);
                using (Stream conteudo = entrada.Open())
                    dados.ReadXml(conteudo);
            }
            // Os arquivos de mídia entram antes das tabelas que apontam para eles
            List<DataTable> tabelas = dados.Tables.Cast<DataTable>()
                .Where(p => !TabelasIgnoradas.Contains(p.TableName, StringComparer.OrdinalIgnoreCase))
                .OrderBy(p => p.TableName.Equals("tbArquivoMidia", StringComparison.OrdinalIgnoreCase) ? 0 : 1).ToList();
            Dictionary<string, Dictionary<string, int>> novosSequenciais = new Dictionary<string, Dictionary<string, int>>(StringComparer.OrdinalIgnoreCase);
            int importados = 0;
            using (SqlConnection conexao = new SqlConnection(stringConexao))
            {
                conexao.Open();
                using (SqlTransaction transacao = conexao.BeginTransaction())
                {
                    foreach (DataTable tabela in tabelas)
                    {
                        int incluidos = ImportaTabela(tabela, conexao, transacao, novosSequenciais, ignorados);
                        if (!tabela.TableName.Equals("tbArquivoMidia", StringComparison.OrdinalIgnoreCase))
                            importados += incluidos;
                    }
                    transacao.Commit();
                }
            }
            return importados;
        }

        private static int ImportaTabela(DataTable tabela, SqlConnection conexao, SqlTransaction transacao,
                                         Dictionary<string, Dictionary<string, int>> novosSequenciais, List<string> ignorados)
        {
            DataTable estrutura = new DataTable();
            using (SqlCommand cmd = new SqlCommand("select top 0 * from " + tabela.TableName, conexao, transacao))
            using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                adapter.Fill(estrutura);
            // A primeira coluna da tabela é o sequencial (identity); o código é PREFIXO_CODIGO
            string sequencial = estrutura.Columns[0].ColumnName;
            string prefixo = sequencial.Substring(0, sequencial.IndexOf('_') + 1);
            string codigo = estrutura.Columns.Contains(prefixo + "CODIGO") ? prefixo + "CODIGO" : null;
            Dictionary<string, int> mapa = new Dictionary<string, int>();
            int incluidos = 0;
            foreach (DataRow linha in tabela.Rows)
            {
                if (codigo != null && tabela.Columns.Contains(codigo) && CodigoExiste(tabela.TableName, codigo, linha[codigo], conexao, transacao))
                {
                    ignorados.Add(linha[codigo].ToString());
                    continue;
                }
                List<string> campos = new List<string>();
                using (SqlCommand cmd = new SqlCommand())
                {
                    cmd.Connection = conexao;
                    cmd.Transaction = transacao;
                    foreach (DataColumn coluna in tabela.Columns)
                    {
                        if (coluna.ColumnName.Equals(sequencial, StringComparison.OrdinalIgnoreCase) || !estrutura.Columns.Contains(coluna.ColumnName))
                            continue;
                        object valor = Converte(linha[coluna], estrutura.Columns[coluna.ColumnName].DataType);
                        if (valor != DBNull.Value && novosSequenciais.ContainsKey(coluna.ColumnName) && novosSequenciais[coluna.ColumnName].ContainsKey(valor.ToString()))
                            valor = novosSequenciais[coluna.ColumnName][valor.ToString()];
                        campos.Add(estrutura.Columns[coluna.ColumnName].ColumnName);
                        cmd.Parameters.AddWithValue("@p" + campos.Count, valor);
                    }
                    cmd.CommandText = string.Format("insert into {0} ({1}) values ({2}); select CAST(SCOPE_IDENTITY() AS int)", tabela.TableName,
                                                    string.Join(", ", campos.ToArray()),
                                                    string.Join(", ", Enumerable.Range(1, campos.Count).Select(p => "@p" + p).ToArray()));
                    object novo = cmd.ExecuteScalar();
                    if (tabela.Columns.Contains(sequencial) && novo != null && novo != DBNull.Value)
                        mapa[linha[sequencial].ToString()] = Convert.ToInt32(novo);
                }
                incluidos++;
            }
            novosSequenciais[sequencial] = mapa;
            return incluidos;
        }

        private static bool CodigoExiste(string tabela, string campoCodigo, object codigo, SqlConnection conexao, SqlTransaction transacao)
        {
            using (SqlCommand cmd = new SqlCommand(string.Format("select count(*) from {0} where {1} = @codigo", tabela, campoCodigo), conexao, transacao))
            {
                cmd.Parameters.AddWithValue("@codigo", codigo);
                return Convert.ToInt32(cmd.ExecuteScalar()) > 0;
            }
        }

        /// <summary>
        /// O XML sem esquema traz tudo como texto: converte para o tipo da coluna (binário em base64)
        /// </summary>
        private static object Converte(object valor, Type tipo)
        {
            if (valor == null || valor == DBNull.Value)
                return DBNull.Value;
            string texto = valor.ToString();
            if (tipo == typeof(byte[]))
                return Convert.FromBase64String(texto);
            if (tipo == typeof(DateTime))
                return DateTime.Parse(texto, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            if (tipo == typeof(bool))
                return texto == "1" || texto.Equals("true", StringComparison.OrdinalIgnoreCase);
            if (tipo == typeof(string))
                return texto;
            return Convert.ChangeType(texto, tipo, CultureInfo.InvariantCulture);
        }
    }
}
