using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;
using Alnolor.Componentes;
using Alnolor.MIT.Comuns.VO;
using Alnolor.MIT.MobileLib;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Programação dos MIT Players tradicionais enviada por FTP: o STATUS.STS leva a data da última alteração do
    /// que o MIT exibe; o player devolve essa data e, quando há alteração mais nova, o serviço envia os arquivos
    /// (tipo de atualização 1: tabela de preços, 2: notícias, 3: tudo).
    /// </summary>
    public partial class MIT
    {
        private const string FORMATO_DATA_STATUS = "yyyyMMddHHmmss";

        /// <summary>
        /// Posiciona o cadastro no MIT (MIT_SEQUENCIAL)
        /// </summary>
        public void Posiciona(int sequencial)
        {
            Localiza("MIT_SEQUENCIAL", sequencial.ToString());
        }

        private static DateTime Segundos(DateTime data)
        {
            return new DateTime(data.Year, data.Month, data.Day, data.Hour, data.Minute, data.Second);
        }

        private DateTime DataMaxima(string sql, params SqlParameter[] parametros)
        {
            DataTable tabela = ConsultaSQL(sql, parametros);
            return Segundos((DateTime)ConverteValor(tabela.Rows[0][0], typeof(DateTime)));
        }

        /// <summary>
        /// Datas da última alteração da configuração/programação do MIT, das notícias e dos itens
        /// </summary>
        private void DatasAlteracao(int sequencial, out DateTime configuracao, out DateTime noticias, out DateTime itens)
        {
            SqlParameter[] mit = { new SqlParameter("@mit", sequencial) };
            DateTime dataMit = DataMaxima("select MIT_DATA from tbMIT where MIT_SEQUENCIAL = @mit", mit);
            DateTime dataGrades = DataMaxima("select MAX(G.GRD_DATA) from tbGrade G inner join tbProgramacao P on P.GRD_SEQUENCIAL = G.GRD_SEQUENCIAL where P.MIT_SEQUENCIAL = @mit",
                                             new SqlParameter("@mit", sequencial));
            DateTime dataMidias = DataMaxima("select MAX(M.MID_DATA) from tbMidia M inner join tbConteudoGrade C on C.MID_SEQUENCIAL = M.MID_SEQUENCIAL " +
                                             "inner join tbProgramacao P on P.GRD_SEQUENCIAL = C.GRD_SEQUENCIAL where P.MIT_SEQUENCIAL = @mit", new SqlParameter("@mit", sequencial));
            configuracao = new[] { dataMit, dataGrades, dataMidias }.Max();
            noticias = DataMaxima("select MAX(NTC_DATA) from tbNoticia");
            itens = DataMaxima("select MAX(ITN_DATA) from tbItem");
        }

        /// <summary>
        /// Data que vai no STATUS.STS do MIT (código MIT_CODIGO) da loja: a alteração mais recente do que ele exibe
        /// </summary>
        public static DateTime GetDataStatus(string codigo, int loja)
        {
            LojaVO dadosLoja = Lojas.SelecionaPorCodigo(loja);
            using (MIT mit = new MIT() { StringConexao = dadosLoja != null ? Lojas.ConnectionString(dadosLoja.Configuracao) : InformacoesMIT.LojaLogadaConnectionString })
            {
                if (!mit.Localiza(codigo))
                    return DateTime.MinValue;
                DateTime configuracao, noticias, itens;
                mit.DatasAlteracao(mit.Entidade.Sequencial, out configuracao, out noticias, out itens);
                return new[] { configuracao, noticias, itens }.Max();
            }
        }

        /// <summary>
        /// Compara a data devolvida pelo player com as alterações do MIT posicionado: tipoAtualizacao fica -1 (nada a
        /// enviar), 1 (itens), 2 (notícias) ou 3 (configuração, programação ou mais de um tipo); ultimaAlteracao
        /// recebe a alteração mais recente.
        /// </summary>
        public void UltimaAlteracaoMIT(DateTime dataRecebida, ref DateTime ultimaAlteracao, ref int tipoAtualizacao)
        {
            DateTime configuracao, noticias, itens;
            DatasAlteracao(Entidade.Sequencial, out configuracao, out noticias, out itens);
            dataRecebida = Segundos(dataRecebida);
            ultimaAlteracao = new[] { configuracao, noticias, itens }.Max();
            bool alterouConfiguracao = configuracao > dataRecebida, alterouNoticias = noticias > dataRecebida, alterouItens = itens > dataRecebida;
            if (alterouConfiguracao || (alterouNoticias && alterouItens))
                tipoAtualizacao = 3;
            else if (alterouNoticias)
                tipoAtualizacao = 2;
            else if (alterouItens)
                tipoAtualizacao = 1;
            else
                tipoAtualizacao = -1;
        }

        /// <summary>
        /// MIT que reinicia a programação ao terminar: quando toda a programação com fim já terminou, ela recomeça
        /// hoje com a mesma duração, e o MIT é marcado como alterado
        /// </summary>
        public void MonitoraReinicioProgramacao()
        {
            if (!Entidade.ReiniciarProgramacaoPosTermino)
                return;
            SqlParameter[] mit = { new SqlParameter("@mit", Entidade.Sequencial) };
            DataTable programacao = ConsultaSQL("select PRG_SEQUENCIAL, PRG_INICIO, PRG_FIM, PRG_POSSUI_FIM from tbProgramacao where MIT_SEQUENCIAL = @mit", mit);
            if (programacao.Rows.Count == 0)
                return;
            foreach (DataRow linha in programacao.Rows)
                if (!(bool)ConverteValor(linha["PRG_POSSUI_FIM"], typeof(bool)) || linha["PRG_FIM"] == DBNull.Value || Convert.ToDateTime(linha["PRG_FIM"]) >= DateTime.Now)
                    return;
            foreach (DataRow linha in programacao.Rows)
            {
                DateTime inicio = linha["PRG_INICIO"] == DBNull.Value ? DateTime.Today : Convert.ToDateTime(linha["PRG_INICIO"]);
                TimeSpan duracao = Convert.ToDateTime(linha["PRG_FIM"]) - inicio;
                ExecutaSQL("update tbProgramacao set PRG_INICIO = @inicio, PRG_FIM = @fim where PRG_SEQUENCIAL = @sequencial", null,
                           new SqlParameter("@inicio", DateTime.Today), new SqlParameter("@fim", DateTime.Today + duracao), new SqlParameter("@sequencial", linha["PRG_SEQUENCIAL"]));
            }
            ExecutaSQL("update tbMIT set MIT_DATA = @data where MIT_SEQUENCIAL = @mit", null, new SqlParameter("@data", DateTime.Now), new SqlParameter("@mit", Entidade.Sequencial));
        }

        /// <summary>
        /// Marca se o arquivo de configuração do MIT Manager já foi enviado ao MIT
        /// </summary>
        public static void AtualizaStatusCfgMIT(bool atualizada, string stringConexao, int sequencial)
        {
            using (MIT mit = new MIT() { StringConexao = stringConexao })
            {
                mit.ExecutaSQL("update tbMIT set MIT_CFG_ATUALIZADA = @atualizada where MIT_SEQUENCIAL = @mit", null,
                               new SqlParameter("@atualizada", atualizada), new SqlParameter("@mit", sequencial));
            }
        }

        /// <summary>
        /// Situação da troca de IP pedida ao MIT que estava no IP informado
        /// </summary>
        public void AtualizaStatusDoPlayer(string statusTrocaIp, string enderecoIpAntigo)
        {
            ExecutaSQL("update tbMIT set MIT_STATUS_TROCA_IP = @status where MIT_ENDERECO_IP = @ip", null,
                       new SqlParameter("@status", statusTrocaIp), new SqlParameter("@ip", FuncoesGerais.CorrigeIP((enderecoIpAntigo ?? "").Trim())));
        }

        /// <summary>
        /// Gera, numa pasta temporária do MIT, os arquivos do tipo de atualização (STATUS.STS sempre; 1: itens,
        /// 2: notícias, 3: programação, mídias, notícias e itens) e volta a lista com o caminho de cada um
        /// </summary>
        public List<string> PreparaProgramacao(int loja, bool novoLayout, string erro, int tipoAtualizacao)
        {
            List<string> arquivos = new List<string>();
            string pasta = Path.Combine(Path.GetTempPath(), "MIT_FTP", loja.ToString("0000"), Entidade.Sequencial.ToString());
            if (Directory.Exists(pasta))
                Directory.Delete(pasta, true);
            Directory.CreateDirectory(pasta);
            Encoding codificacao = Encoding.GetEncoding("ISO-8859-1");
            SqlParameter[] mit = { new SqlParameter("@mit", Entidade.Sequencial) };

            if (tipoAtualizacao == 3)
            {
                StringBuilder programacao = new StringBuilder();
                foreach (DataRow linha in ConsultaSQL("select P.PRG_SEQUENCIA, G.GRD_CODIGO, P.PRG_INICIO, P.PRG_FIM, P.PRG_POSSUI_FIM, P.PRG_DIAS, P.PRG_MSG " +
                                                      "from tbProgramacao P inner join tbGrade G on G.GRD_SEQUENCIAL = P.GRD_SEQUENCIAL where P.MIT_SEQUENCIAL = @mit order by P.PRG_SEQUENCIA", mit).Rows)
                    programacao.AppendLine(string.Join(";", linha["PRG_SEQUENCIA"], linha["GRD_CODIGO"], DataArquivo(linha["PRG_INICIO"]), DataArquivo(linha["PRG_FIM"]),
                                                       (bool)ConverteValor(linha["PRG_POSSUI_FIM"], typeof(bool)) ? "1" : "0", linha["PRG_DIAS"], linha["PRG_MSG"]));
                arquivos.Add(GravaArquivo(pasta, ConstantesMIT.ArquivoProgramacao, programacao.ToString(), codificacao));

                StringBuilder midias = new StringBuilder();
                foreach (DataRow linha in ConsultaSQL("select distinct M.ARQ_SEQUENCIAL from tbMidia M inner join tbConteudoGrade C on C.MID_SEQUENCIAL = M.MID_SEQUENCIAL " +
                                                      "inner join tbProgramacao P on P.GRD_SEQUENCIAL = C.GRD_SEQUENCIAL where P.MIT_SEQUENCIAL = @mit and M.ARQ_SEQUENCIAL is not null",
                                                      new SqlParameter("@mit", Entidade.Sequencial)).Rows)
                {
                    string arquivo = ArquivoMidia.ExtraiArquivoDoBanco(Convert.ToInt32(linha[0]), pasta, StringConexao);
                    if (!string.IsNullOrEmpty(arquivo))
                    {
                        midias.AppendLine(Path.GetFileName(arquivo));
                        arquivos.Add(arquivo);
                    }
                }
                arquivos.Add(GravaArquivo(pasta, ConstantesMIT.ArquivoListaMidias, midias.ToString(), codificacao));
            }

            if (tipoAtualizacao == 2 || tipoAtualizacao == 3)
            {
                StringBuilder noticias = new StringBuilder();
                foreach (DataRow linha in ConsultaSQL("select NTC_CODIGO, NTC_TITULO, NTC_TEXTO from tbNoticia order by NTC_CODIGO").Rows)
                    noticias.AppendLine(string.Join(";", linha["NTC_CODIGO"], linha["NTC_TITULO"], Convert.ToString(linha["NTC_TEXTO"]).Replace("\r", " ").Replace("\n", " ")));
                arquivos.Add(GravaArquivo(pasta, ConstantesMIT.ArquivoDadosNoticias, noticias.ToString(), codificacao));
            }

            if (tipoAtualizacao == 1 || tipoAtualizacao == 3)
            {
                StringBuilder itens = new StringBuilder();
                foreach (DataRow linha in ConsultaSQL("select ITN_CODIGO, ITN_DESCRICAO, ITN_PRECO, ITN_PRECO_PROMOCAO, ITN_PROMOCAO from tbItem order by ITN_CODIGO").Rows)
                    itens.AppendLine(string.Join(";", linha["ITN_CODIGO"], linha["ITN_DESCRICAO"],
                                                 Convert.ToDouble(ConverteValor(linha["ITN_PRECO"], typeof(double))).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture),
                                                 Convert.ToDouble(ConverteValor(linha["ITN_PRECO_PROMOCAO"], typeof(double))).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture),
                                                 (bool)ConverteValor(linha["ITN_PROMOCAO"], typeof(bool)) ? "1" : "0"));
                arquivos.Add(GravaArquivo(pasta, "ITENS_TABELA.TAB", itens.ToString(), codificacao));
            }

            DateTime configuracao, dataNoticias, dataItens;
            DatasAlteracao(Entidade.Sequencial, out configuracao, out dataNoticias, out dataItens);
            arquivos.Add(GravaArquivo(pasta, ConstantesMIT.ArquivoStatusTabelaMIT,
                                      new[] { configuracao, dataNoticias, dataItens }.Max().ToString(FORMATO_DATA_STATUS), codificacao));
            return arquivos;
        }

        private static string DataArquivo(object data)
        {
            return data == DBNull.Value ? "" : Convert.ToDateTime(data).ToString(FORMATO_DATA_STATUS);
        }

        private static string GravaArquivo(string pasta, string nome, string conteudo, Encoding codificacao)
        {
            string caminho = Path.Combine(pasta, nome);
            File.WriteAllText(caminho, conteudo, codificacao);
            return caminho;
        }
    }
}
