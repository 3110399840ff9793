/*
 * Fills in missing CPTEC city codes in the database. For each state from ListaEstados, it loads
 * that state's cities through CidadesNegocio. It then queries the CPTEC city-list web service by
 * name for each city and writes any matching id into the in-memory CID_COD_CPTEC column. Finally
 * it saves those codes row by row. The SqlConnection is used only for its connection string, and
 * disposing this class also disposes it.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;
using Alnolor.Componentes;
using Alnolor.MIT.Comuns;


namespace CidadesCPTEC
{
    public class CPTEC : IDisposable
    {
        // http://servicos.cptec.inpe.br/XML/listaCidades?city=sao+paulo
        private static readonly string _linkListaCidades = ConfigurationManager.AppSettings["LinkListaCidades"];

        /// <summary>
        /// Supplies only its ConnectionString to the business objects; this class takes ownership
        /// and disposes it.
        /// </summary>
        private SqlConnection ConexaoSQL;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// From the finalizer (disposing false) the managed connection is left alone; nulling it
        /// makes a repeated Dispose do nothing.
        /// </summary>
        protected virtual void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                if (ConexaoSQL != null)
                {
                    ConexaoSQL.Dispose();
                    ConexaoSQL = null;
                }
            }
        }

        ~CPTEC()
        {
            Dispose(false);
        }

        public CPTEC(SqlConnection conexaoSQL)
        {
            ConexaoSQL = conexaoSQL;
        }

        /// <summary>
        /// The lookup must finish filling dtCidades before AtualizarCodigosCPTEC runs, because
        /// saving reads the codes the lookup wrote into that table. States with no cities are only
        /// logged.
        /// </summary>
        public void InicializarBuscaCodigoCPTEC()
        {
            Console.WriteLine(string.Format("{0} - Iniciando o processo de atualização", DateTime.Now));

            DataTable dtEstados = new DataTable();
            dtEstados = ListaEstados();

            foreach (DataRow dr in dtEstados.Rows)
            {
                Console.WriteLine(string.Format("{0} - Inicio - Estado:{1}", DateTime.Now, dr["UF_CODIGO"]));
                DataTable dtCidades = ListaCidades(Convert.ToInt32(dr["UF_CODIGO"]));

                if (dtCidades.Rows.Count > 0)
                {
                    // The state abbreviation filters the service results, so a same-named city in
                    // another state is not matched.
                    PesquisaCidadesCPTEC(dtCidades, dr["UF_SIGLA"].ToString());

                    Console.WriteLine(string.Format("{0} - Atualizando Cidades - Estado:{1}", DateTime.Now, dr["UF_CODIGO"]));
                    AtualizarCodigosCPTEC(dtCidades);
                }

                Console.WriteLine(string.Format("{0} - Fim - Estado:{1}", DateTime.Now, dr["UF_CODIGO"]));
                Console.WriteLine("------------------------------------------------------------------------------------------------");
            }

            Console.WriteLine(string.Format("{0} - Finalizando o processo de atualização", DateTime.Now));
        }

        private DataTable ListaEstados()
        {
            DataTable dt = new DataTable();

            using (EstadosNegocio _est = new EstadosNegocio() { StringConexao = ConexaoSQL.ConnectionString })
            {
                dt = _est.ListaRegistros(false).Tables[0];
            }

            return dt;
        }

        private DataTable ListaCidades(Int32 codigoEstado)
        {
            DataTable dt = new DataTable();

            using (CidadesNegocio _cid = new CidadesNegocio() { StringConexao = ConexaoSQL.ConnectionString })
            {
                dt = _cid.SelecionaCidadesPorEstadoSemCodigoCPTEC(codigoEstado);
            }

            return dt;
        }

        private void AtualizarCodigosCPTEC(DataTable dtCidades)
        {
            using (CidadesNegocio _cid = new CidadesNegocio() { StringConexao = ConexaoSQL.ConnectionString, TrabalharDesconectado = false })
            {
                foreach (DataRow dr in dtCidades.Rows)
                {
                    // Only rows that received a code during the lookup are saved; a row is skipped
                    // when Localiza returns false for its CID_CODIGO.
                    if (dr["CID_COD_CPTEC"] != DBNull.Value)
                    {
                        if (_cid.Localiza(dr["CID_CODIGO"].ToString()))
                        {
                            _cid.Entidade.CodCPTEC = Convert.ToInt32(dr["CID_COD_CPTEC"]);
                            _cid.NovoRegistro = false;
                            _cid.Salva();
                        }
                    }
                }
            }
        }

        private static void PesquisaCidadesCPTEC(DataTable dtCidades, String siglaUF)
        {
            foreach (DataRow dr in dtCidades.Rows)
            {
                String _cidadeNome = FuncoesGerais.RetiraAcentosString(dr["CID_NOME"].ToString().Trim().Replace("-", " "));
                // Keeps the name before reserved words are removed: the query uses the shortened
                // name, but a result is accepted only if it equals this full name. Example: SAO
                // JOAO DOESTE is searched as "SAO JOAO " yet must match a returned SAO JOAO
                // DOESTE.
                String _cidadeNomeAPI = _cidadeNome;

                // Trata palavras que não pode ir na pesquisa da API
                _cidadeNome = RetirarPalavrasReservadas(_cidadeNome);

                // The configured link is a format string whose {0} receives the city name.
                string _link = string.Format(_linkListaCidades, _cidadeNome);

                // Each city has its own try, so a failed request or invalid XML is logged, that
                // row keeps its previous value, and the loop moves on.
                try
                {
                    Console.WriteLine(string.Format("{0} - Pesquisando - Cidade:{1}", DateTime.Now, _cidadeNome));

                    WebClient _webClient = new WebClient();
                    Stream _stream = _webClient.OpenRead(_link);

                    using (StreamReader _sr = new StreamReader(_stream, Encoding.GetEncoding("iso8859-1")))
                    {
                        XDocument xdoc = new XDocument();
                        try
                        {
                            xdoc = XDocument.Parse(_sr.ReadToEnd());

                            var elementoCidades = xdoc.Element("cidades");

                            // A response whose root is not a cidades element produces no match.
                            if (elementoCidades != null)
                            {
                                List<XElement> _cidades = xdoc.Elements("cidades").Elements("cidade")
                                                        .Where(x => (string)x.Element("uf") == siglaUF).ToList();

                                foreach (var chaves in _cidades)
                                {
                                    // Both sides are upper-cased and ´ is stripped from the
                                    // returned name; if several entries match, the last one's id
                                    // is kept.
                                    if (FuncoesGerais.RetiraAcentosString((string)chaves.Element("nome")).Replace("´", "").ToUpper() == _cidadeNomeAPI.ToUpper())
                                        dr["CID_COD_CPTEC"] = Convert.ToInt32(chaves.Element("id").Value);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine(ex.Message);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
        }

        /// <summary>
        /// Removes DOESTE and DAGUA wherever they occur in the name, even inside a longer word.
        /// </summary>
        private static String RetirarPalavrasReservadas(String cidadeNome)
        {
            cidadeNome = cidadeNome.Replace("DOESTE", "");
            cidadeNome = cidadeNome.Replace("DAGUA", "");

            return cidadeNome;
        }
    }
}
