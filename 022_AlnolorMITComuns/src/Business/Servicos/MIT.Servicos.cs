/*
 * Decides when a traditional player needs new files and builds those files for an FTP upload.
 * DatasAlteracao gathers three change dates for one MIT: configuration (its own row, the grids in
 * its schedule and the media in those grids), news and items. Each date is cut to whole seconds.
 * GetDataStatus and UltimaAlteracaoMIT compare those dates with what the player reports and choose
 * update type 1, 2 or 3. PreparaProgramacao then writes that type's files into a temporary folder
 * as XML DataSets, with STATUS.STS written last. UltimaAlteracaoMIT, MonitoraReinicioProgramacao
 * and PreparaProgramacao read Entidade, so the record must be positioned first with Posiciona or
 * Localiza.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using Alnolor.Componentes;
using Alnolor.MIT.Comuns.VO;
using Alnolor.MIT.Comuns.Enumerates;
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
        /// <summary>
        /// Posiciona o cadastro no MIT (MIT_SEQUENCIAL)
        /// </summary>
        public void Posiciona(int sequencial)
        {
            // Any result Localiza returns is not passed on, so a caller of Posiciona cannot tell
            // from it whether the row was found.
            Localiza("MIT_SEQUENCIAL", sequencial.ToString());
        }

        /// <summary>
        /// Cuts a date to whole seconds so stored values compare equal to the seconds-only date the
        /// player sends back.
        /// </summary>
        private static DateTime Segundos(DateTime data)
        {
            // Milliseconds and sub-second ticks are dropped and Kind becomes Unspecified. For
            // example, 10:15:30.700 becomes 10:15:30.
            return new DateTime(data.Year, data.Month, data.Day, data.Hour, data.Minute, data.Second);
        }

        private DateTime DataMaxima(string sql, params SqlParameter[] parametros)
        {
            // The MAX queries always return one row, holding NULL when nothing matches. The
            // MIT_DATA query needs the MIT to exist, because the code reads Rows[0] directly.
            DataTable tabela = ConsultaSQL(sql, parametros);
            // The cell goes through ConverteValor before the cast, which is where a NULL from an
            // empty MAX is handled.
            return Segundos((DateTime)ConverteValor(tabela.Rows[0][0], typeof(DateTime)));
        }

        /// <summary>
        /// Datas da última alteração da configuração/programação do MIT, das notícias e dos itens
        /// </summary>
        private void DatasAlteracao(int sequencial, out DateTime configuracao, out DateTime noticias, out DateTime itens)
        {
            // This array serves only the first query. Each later query gets its own SqlParameter,
            // because ADO.NET refuses to add one parameter object to a second command's collection
            // while it still belongs to the first.
            SqlParameter[] mit = { new SqlParameter("@mit", sequencial) };
            DateTime dataMit = DataMaxima("select MIT_DATA from tbMIT where MIT_SEQUENCIAL = @mit", mit);
            DateTime dataGrades = DataMaxima("select MAX(G.GRD_DATA) from tbGrade G inner join tbProgramacao P on P.GRD_SEQUENCIAL = G.GRD_SEQUENCIAL where P.MIT_SEQUENCIAL = @mit",
                                             new SqlParameter("@mit", sequencial));
            DateTime dataMidias = DataMaxima("select MAX(M.MID_DATA) from tbMidia M inner join tbConteudoGrade C on C.MID_SEQUENCIAL = M.MID_SEQUENCIAL " +
                                             "inner join tbProgramacao P on P.GRD_SEQUENCIAL = C.GRD_SEQUENCIAL where P.MIT_SEQUENCIAL = @mit", new SqlParameter("@mit", sequencial));
            // Configuration is the newest of the MIT row, any grid in its schedule and any media
            // in those grids. For example, MIT 01/03, grid 05/03 and media 02/03 give 05/03, so
            // editing a grid alone forces a full update.
            configuracao = new[] { dataMit, dataGrades, dataMidias }.Max();
            // News and items are not filtered by MIT, so a change to any news or item raises these
            // dates for every MIT.
            noticias = DataMaxima("select MAX(NTC_DATA) from tbNoticia");
            itens = DataMaxima("select MAX(ITN_DATA) from tbItem");
        }

        /// <summary>
        /// Data que vai no STATUS.STS do MIT (código MIT_CODIGO) da loja: a alteração mais recente do que ele exibe
        /// </summary>
        public static DateTime GetDataStatus(string codigo, int loja)
        {
            // A store code that is not found falls back to the logged-in store's connection
            // string.
            LojaVO dadosLoja = Lojas.SelecionaPorCodigo(loja);
            using (MIT mit = new MIT() { StringConexao = dadosLoja != null ? Lojas.ConnectionString(dadosLoja.Configuracao) : InformacoesMIT.LojaLogadaConnectionString })
            {
                // An unknown MIT code returns DateTime.MinValue, the earliest possible date.
                if (!mit.Localiza(codigo))
                    return DateTime.MinValue;
                DateTime configuracao, noticias, itens;
                mit.DatasAlteracao(mit.Entidade.Sequencial, out configuracao, out noticias, out itens);
                // This is the same maximum that PreparaProgramacao writes into STS_DATA, so both
                // agree for the same database state.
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
            // Cutting the received date to seconds matches DataMaxima, so an unchanged MIT
            // compares equal rather than newer.
            dataRecebida = Segundos(dataRecebida);
            ultimaAlteracao = new[] { configuracao, noticias, itens }.Max();
            // The comparisons are strict, so a change in exactly the reported second counts as
            // already sent.
            bool alterouConfiguracao = configuracao > dataRecebida, alterouNoticias = noticias > dataRecebida, alterouItens = itens > dataRecebida;
            // Worked example: received 10:00:00, configuration 09:00, news 10:05 and items 10:07
            // means news and items both changed, giving 3. Items alone at 10:07 gives 1. Nothing
            // newer gives -1.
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
            // Only MITs flagged to restart their schedule are handled, and nothing changes until
            // the whole schedule has ended.
            if (!Entidade.ReiniciarProgramacaoPosTermino)
                return;
            SqlParameter[] mit = { new SqlParameter("@mit", Entidade.Sequencial) };
            DataTable programacao = ConsultaSQL("select PRG_SEQUENCIAL, PRG_INICIO, PRG_FIM, PRG_POSSUI_FIM from tbProgramacao where MIT_SEQUENCIAL = @mit", mit);
            // With no schedule rows there is nothing to restart, and MIT_DATA is left alone.
            if (programacao.Rows.Count == 0)
                return;
            // A row with no end flag, a null end, or an end now or later stops the restart, so
            // either all rows are shifted together or none are.
            foreach (DataRow linha in programacao.Rows)
                if (!(bool)ConverteValor(linha["PRG_POSSUI_FIM"], typeof(bool)) || linha["PRG_FIM"] == DBNull.Value || Convert.ToDateTime(linha["PRG_FIM"]) >= DateTime.Now)
                    return;
            foreach (DataRow linha in programacao.Rows)
            {
                // A null start counts as today's midnight. For example, start 01/03 and end 10/03
                // give 9 days, so the new window runs from today to today plus 9 days.
                DateTime inicio = linha["PRG_INICIO"] == DBNull.Value ? DateTime.Today : Convert.ToDateTime(linha["PRG_INICIO"]);
                TimeSpan duracao = Convert.ToDateTime(linha["PRG_FIM"]) - inicio;
                // Each row restarts at today's midnight and keeps its own duration, so rows that
                // used to be staggered now all begin on the same day.
                ExecutaSQL("update tbProgramacao set PRG_INICIO = @inicio, PRG_FIM = @fim where PRG_SEQUENCIAL = @sequencial", null,
                           new SqlParameter("@inicio", DateTime.Today), new SqlParameter("@fim", DateTime.Today + duracao), new SqlParameter("@sequencial", linha["PRG_SEQUENCIAL"]));
            }
            // Raising MIT_DATA raises the configuration date in DatasAlteracao, so the next check
            // returns type 3 and the player receives the shifted schedule.
            ExecutaSQL("update tbMIT set MIT_DATA = @data where MIT_SEQUENCIAL = @mit", null, new SqlParameter("@data", DateTime.Now), new SqlParameter("@mit", Entidade.Sequencial));
        }

        /// <summary>
        /// Marca se o arquivo de configuração do MIT Manager já foi enviado ao MIT
        /// </summary>
        public static void AtualizaStatusCfgMIT(bool atualizada, string stringConexao, int sequencial)
        {
            // The static helper opens its own instance on the given connection, runs one update
            // and disposes the instance.
            using (MIT mit = new MIT() { StringConexao = stringConexao })
            {
                // A false value is written the same way, marking the configuration as not yet
                // sent.
                mit.ExecutaSQL("update tbMIT set MIT_CFG_ATUALIZADA = @atualizada where MIT_SEQUENCIAL = @mit", null,
                               new SqlParameter("@atualizada", atualizada), new SqlParameter("@mit", sequencial));
            }
        }

        /// <summary>
        /// Situação da troca de IP pedida ao MIT que estava no IP informado
        /// </summary>
        public void AtualizaStatusDoPlayer(string statusTrocaIp, string enderecoIpAntigo)
        {
            // Rows are matched by the old address after CorrigeIP, not by sequential, so every MIT
            // row with that address gets the status. A null address is treated as empty.
            ExecutaSQL("update tbMIT set MIT_STATUS_TROCA_IP = @status where MIT_ENDERECO_IP = @ip", null,
                       new SqlParameter("@status", statusTrocaIp), new SqlParameter("@ip", FuncoesGerais.CorrigeIP((enderecoIpAntigo ?? "").Trim())));
        }

        /// <summary>
        /// Gera, numa pasta temporária do MIT, os arquivos do tipo de atualização como o MIT Player os lê (DataSet em XML com
        /// esquema, uma tabela por arquivo): STATUS.STS sempre; 1: tabelas de preço (CONF_TABELA.CONF e ITENS_TABELA.DAT,
        /// o ITENS_TABELA.TAB compactado); 2: notícias (NOTICIAS.NOT, inclusive a previsão do tempo); 3: programação
        /// (PROGRAMACAO.LST), lista de mídias (MIDIAS.LST) e de músicas (MIDIAS_MUSICA.LST) com os arquivos das mídias, notícias e tabelas. Volta a lista com o
        /// caminho de cada um.
        /// </summary>
        public List<string> PreparaProgramacao(int loja, bool novoLayout, string erro, int tipoAtualizacao)
        {
            // Every generated file path is appended here in the order it is created, and
            // STATUS.STS is always added last.
            List<string> arquivos = new List<string>();
            // There is one folder per store and MIT, for example store 7 and MIT 12 give
            // MIT_FTP\0007\12 under the temp path. It is deleted and recreated so files from an
            // earlier run never join this upload.
            string pasta = Path.Combine(Path.GetTempPath(), "MIT_FTP", loja.ToString("0000"), Entidade.Sequencial.ToString());
            if (Directory.Exists(pasta))
                Directory.Delete(pasta, true);
            Directory.CreateDirectory(pasta);
            SqlParameter[] mit = { new SqlParameter("@mit", Entidade.Sequencial) };
            // These are the schedule rows with their grid model and MIT-wide flags, ordered by
            // PRG_SEQUENCIA. Only the type 3 branch uses them.
            DataTable programacoes = ConsultaSQL("select P.*, G.GRD_MODELO, M.MIT_PAUSA_LISTA_MUSICA, M.MIT_USO_POPUP_SENHA, " +
                                                 "M.MIT_DESCONSIDERA_DT_PROGRAMACAO, M.MIT_POSICAO_DISPLAY, M.MIT_CODIGO_DISPOSITIVO from tbProgramacao P " +
                                                 "inner join tbGrade G on G.GRD_SEQUENCIAL = P.GRD_SEQUENCIAL inner join tbMIT M on M.MIT_SEQUENCIAL = P.MIT_SEQUENCIAL " +
                                                 "where P.MIT_SEQUENCIAL = @mit order by P.PRG_SEQUENCIA", mit);

            // Type 3 builds the schedule, the media list and the music list, and also lets the
            // news and price-table branches below run.
            if (tipoAtualizacao == 3)
            {
                // The columns are positional. Each Rows.Add below passes its values in this exact
                // name order.
                DataTable programacao = TabelaArquivo("PROGRAMACAO", "PRG_SEQUENCIA", typeof(int), "PRG_INICIO", typeof(long), "PRG_FIM", typeof(long), "PRG_POSSUI_FIM", typeof(bool),
                                               "PRG_MODELO", typeof(int), "PRG_MSG", typeof(string), "MIT_DESCONSIDERA_DT_PROGRAMACAO", typeof(bool), "PRG_DIAS", typeof(string),
                                               "GRD_USA_SENHA", typeof(bool), "GRD_ROTACIONADA", typeof(bool), "GRD_USA_POPUP_SENHA", typeof(bool), "GRD_PAUSA_LISTA_MUSICA", typeof(bool),
                                               "MIT_POSICAO_DISPLAY", typeof(int), "PRG_VELOCIDADE_NOTICIA", typeof(int), "SEQ_NOTICIA", typeof(string), "PRG_CODIGO_DISPOSITIVO_MIT", typeof(int));
                DataTable midias = TabelaArquivo("MIDIAS", "LST_TIPO", typeof(int), "LST_ARQUIVO", typeof(string), "LST_CODIGO", typeof(string), "LST_TEMPO_APRESENTACAO", typeof(int),
                                          "LST_ZONA", typeof(int), "PRG_SEQUENCIA", typeof(int), "SEQ_NOTICIA", typeof(string));
                // Maps a file id to its extracted path. Grid media and music share this map, so a
                // file used by both is extracted and listed once.
                Dictionary<int, string> arquivosMidia = new Dictionary<int, string>();
                // cada arquivo de mídia é extraído uma vez na pasta e entra na lista do envio; as listas o citam pelo nome
                string ArquivoDaMidia(object sequencialArquivo)
                {
                    // The id goes through ConverteValor first, so a null ARQ_SEQUENCIAL from the
                    // left join still yields a number.
                    int idArquivo = Convert.ToInt32(ConverteValor(sequencialArquivo, typeof(int)));
                    if (!arquivosMidia.ContainsKey(idArquivo))
                    {
                        // A failed extraction is cached too, whether it returns null or empty. It
                        // is not retried, and the lists get an empty file name for it.
                        arquivosMidia[idArquivo] = ArquivoMidia.ExtraiArquivoDoBanco(idArquivo, pasta, StringConexao);
                        if (!string.IsNullOrEmpty(arquivosMidia[idArquivo]))
                            arquivos.Add(arquivosMidia[idArquivo]);
                    }
                    // Only the file name goes into the lists, because the file travels in the same
                    // upload folder.
                    return Path.GetFileName(arquivosMidia[idArquivo] ?? "");
                }
                foreach (DataRow linha in programacoes.Rows)
                {
                    int sequencia = Convert.ToInt32(linha["PRG_SEQUENCIA"]);
                    // Footer news ids of this schedule row are joined with ';' into its
                    // SEQ_NOTICIA. For example, news 4 and 9 give "4;9".
                    List<string> rodape = new List<string>();
                    // Contents are read zone by zone and by order within each zone, which is the
                    // order the media list keeps.
                    foreach (DataRow conteudo in ConsultaSQL("select C.*, M.ARQ_SEQUENCIAL, T.TPR_CODIGO, W.WEB_CODIGO, W.WEB_LINK, W.WEB_ARQUIVO_PRINCIPAL from tbConteudoGrade C " +
                                                             "left join tbMidia M on M.MID_SEQUENCIAL = C.MID_SEQUENCIAL left join tbTabelaPreco T on T.TPR_SEQUENCIAL = C.TPR_SEQUENCIAL " +
                                                             "left join tbConteudoWeb W on W.WEB_SEQUENCIAL = C.WEB_SEQUENCIAL where C.GRD_SEQUENCIAL = @grade order by C.CGR_ZONA, C.CGR_ORDEM",
                                                             new SqlParameter("@grade", linha["GRD_SEQUENCIAL"])).Rows)
                    {
                        TipoConteudo tipo = (TipoConteudo)Convert.ToInt32(conteudo["CGR_TIPO"]);
                        string noticia = Convert.ToString(conteudo["NTC_SEQUENCIAL"]), arquivo = "", codigo = "";
                        if (tipo == TipoConteudo.NoticiaLocalRodape || tipo == TipoConteudo.NoticiaRSSRodape)
                        {
                            // as notícias de rodapé vão para o letreiro da programação, não para uma zona
                            rodape.Add(noticia);
                            // Footer news produces no row in the media list.
                            continue;
                        }
                        // Images and videos use the extracted file name. Price tables use
                        // TPR_CODIGO plus .TAB. Web links carry the URL. Local web content carries
                        // its main file plus WEB_CODIGO. Any other type with a news id uses that
                        // id plus .NOT, for example 15.NOT.
                        if (tipo == TipoConteudo.MidiaImagem || tipo == TipoConteudo.MidiaVideo)
                        {
                            arquivo = ArquivoDaMidia(conteudo["ARQ_SEQUENCIAL"]);
                        }
                        else if (tipo == TipoConteudo.TabelaPreco)
                            arquivo = conteudo["TPR_CODIGO"] + ".TAB";
                        else if (tipo == TipoConteudo.ConteudoWEBLink)
                            arquivo = Convert.ToString(conteudo["WEB_LINK"]);
                        else if (tipo == TipoConteudo.ConteudoWEBLocal)
                        {
                            arquivo = Convert.ToString(conteudo["WEB_ARQUIVO_PRINCIPAL"]);
                            codigo = Convert.ToString(conteudo["WEB_CODIGO"]);
                        }
                        else if (noticia.Length > 0)
                            arquivo = noticia + ".NOT";
                        // The news id goes on every row and is empty when the content has none,
                        // since Convert.ToString of DBNull gives an empty string.
                        midias.Rows.Add(Convert.ToInt32(tipo), arquivo, codigo, ConverteValor(conteudo["CGR_TEMPO_APRESENTACAO"], typeof(int)),
                                        ConverteValor(conteudo["CGR_ZONA"], typeof(int)), sequencia, noticia);
                    }
                    // A device code set on the schedule row overrides the MIT's default device
                    // code.
                    object dispositivo = linha["PRG_CODIGO_DISPOSITIVO_MIT"] != DBNull.Value ? linha["PRG_CODIGO_DISPOSITIVO_MIT"] : linha["MIT_CODIGO_DISPOSITIVO"];
                    // The grid model decides the ticket and rotation flags through Enumerador.
                    MobileLib.Enumerates.ModeloGrade modelo = (MobileLib.Enumerates.ModeloGrade)Convert.ToInt32(ConverteValor(linha["GRD_MODELO"], typeof(int)));
                    // Dates are sent as ToBinary longs. A display position of 0 or below is sent
                    // as 1.
                    programacao.Rows.Add(sequencia, DataArquivo(linha["PRG_INICIO"]), DataArquivo(linha["PRG_FIM"]), ConverteValor(linha["PRG_POSSUI_FIM"], typeof(bool)),
                                         ConverteValor(linha["GRD_MODELO"], typeof(int)), Convert.ToString(linha["PRG_MSG"]), ConverteValor(linha["MIT_DESCONSIDERA_DT_PROGRAMACAO"], typeof(bool)),
                                         Convert.ToString(linha["PRG_DIAS"]), Enumerador.RecuperaGradeComSenha(modelo),
                                         Enumerador.RecuperaRotacao(modelo), ConverteValor(linha["MIT_USO_POPUP_SENHA"], typeof(bool)), ConverteValor(linha["MIT_PAUSA_LISTA_MUSICA"], typeof(bool)),
                                         Math.Max(1, Convert.ToInt32(ConverteValor(linha["MIT_POSICAO_DISPLAY"], typeof(int)))), ConverteValor(linha["PRG_VELOCIDADE_NOTICIA"], typeof(int)),
                                         string.Join(";", rodape), ConverteValor(dispositivo, typeof(int)));
                }
                // Both files are written once all rows are built. A MIT with no schedule still
                // gets both files, holding no rows.
                arquivos.Add(GravaArquivo(pasta, ConstantesMIT.ArquivoProgramacao, programacao));
                arquivos.Add(GravaArquivo(pasta, ConstantesMIT.ArquivoListaMidias, midias));
                // a lista de músicas do player: as músicas das listas associadas a ele, na ordem das listas e das músicas de cada uma
                DataTable musicas = TabelaArquivo("MIDIAS_MUSICA", "MUS_ARQUIVO", typeof(string), "MUS_TEMPO_APRESENTACAO", typeof(int));
                // Music files go through the same cache, so a file already extracted for a grid is
                // reused here.
                foreach (DataRow musica in ConsultaSQL("select M.ARQ_SEQUENCIAL, M.MID_DURACAO from tbMITListaMusica L inner join tbListaMusica LM on LM.MID_SEQUENCIAL = L.MID_SEQUENCIAL " +
                                                       "inner join tbMidia M on M.MID_SEQUENCIAL = LM.LMU_MIDIA_MUSICA where L.MIT_SEQUENCIAL = @mit order by L.MLM_ORDEM, LM.LMU_ORDEM",
                                                       new SqlParameter("@mit", Entidade.Sequencial)).Rows)
                    musicas.Rows.Add(ArquivoDaMidia(musica["ARQ_SEQUENCIAL"]), ConverteValor(musica["MID_DURACAO"], typeof(int)));
                // An empty music list is still written as a file.
                arquivos.Add(GravaArquivo(pasta, ConstantesMIT.ArquivoListaMidiasMusica, musicas));
                // o envio integral apaga do player a configuração de comunicação com o serviço (CFG_COM_MIT_MAN.DAT): ela vai de novo
                if (File.Exists(Lojas.CaminhoArqConfigMitManager()))
                    arquivos.Add(Lojas.CaminhoArqConfigMitManager());
            }

            // Types 2 and 3 send every news row in the database, not only the ones this schedule
            // uses.
            if (tipoAtualizacao == 2 || tipoAtualizacao == 3)
            {
                DataTable noticias = TabelaArquivo("NOTICIAS", "SEQ_NOTICIA", typeof(int), "TIPO", typeof(int), "VALOR", typeof(string), "TITULO", typeof(string),
                                            "IMAGEM_FUNDO", typeof(string), "VELOCIDADE", typeof(int));
                // Only the file name of NTC_IMAGEM is written.
                foreach (DataRow linha in ConsultaSQL("select NTC_SEQUENCIAL, NTC_TIPO, NTC_TEXTO, NTC_TITULO, NTC_IMAGEM, NTC_VELOCIDADE from tbNoticia order by NTC_SEQUENCIAL").Rows)
                    noticias.Rows.Add(linha["NTC_SEQUENCIAL"], ConverteValor(linha["NTC_TIPO"], typeof(int)), Convert.ToString(linha["NTC_TEXTO"]), Convert.ToString(linha["NTC_TITULO"]),
                                      Path.GetFileName(Convert.ToString(linha["NTC_IMAGEM"])), ConverteValor(linha["NTC_VELOCIDADE"], typeof(int)));
                // The news file is written whether or not any news exists.
                arquivos.Add(GravaArquivo(pasta, ConstantesMIT.ArquivoNoticias, noticias));
            }

            // Types 1 and 3 send the price tables and their items.
            if (tipoAtualizacao == 1 || tipoAtualizacao == 3)
            {
                // The price tables sent are the distinct ones used in any grid of this MIT's
                // schedule.
                DataTable tabelas = TabelaArquivo("TABELAS", "CODIGO", typeof(string), "DESCRICAO", typeof(string), "IMAGEM_FUNDO", typeof(string), "NUMERO_COLUNAS", typeof(int),
                                           "ORDENACAO", typeof(int), "DESTACA_PROMOCAO", typeof(bool), "COR_DESTAQUE", typeof(int), "COR_PADRAO", typeof(int),
                                           "EXIBE_PRECO_PROMOCIONAL", typeof(bool), "NUMERO_LINHAS", typeof(int));
                DataTable itens = TabelaArquivo("ITENS", "CODIGO_TABELA", typeof(string), "SEQUENCIAL", typeof(int), "DATA", typeof(DateTime), "CODIGO_ITEM", typeof(string),
                                         "DESCRICAO", typeof(string), "PRECO", typeof(decimal), "PROMOCAO", typeof(bool), "PRECO_PROMOCAO", typeof(decimal),
                                         "SEQUENCIAL_DEPARTAMENTO", typeof(int), "CODIGO_DEPARTAMENTO", typeof(string), "DESCRICAO_DEPARTAMENTO", typeof(string),
                                         "ORDEM", typeof(string), "ITEM_PROMOCAO_RETAGUARDA", typeof(bool));
                using (TabelaPreco tabela = new TabelaPreco() { StringConexao = StringConexao })
                    foreach (DataRow linha in ConsultaSQL("select distinct C.TPR_SEQUENCIAL from tbConteudoGrade C inner join tbProgramacao P on P.GRD_SEQUENCIAL = C.GRD_SEQUENCIAL " +
                                                          "where P.MIT_SEQUENCIAL = @mit and C.TPR_SEQUENCIAL is not null", new SqlParameter("@mit", Entidade.Sequencial)).Rows)
                    {
                        // A table id that no longer resolves is skipped and does not stop the
                        // upload.
                        if (!tabela.Localiza("TPR_SEQUENCIAL", linha[0].ToString()))
                            continue;
                        TabelaPrecoVO vo = tabela.Entidade;
                        // The background is extracted only when IdArquivo is above zero. Otherwise
                        // the row gets an empty file name.
                        string fundo = vo.IdArquivo > 0 ? ArquivoMidia.ExtraiArquivoDoBanco(vo.IdArquivo, pasta, StringConexao) : null;
                        if (!string.IsNullOrEmpty(fundo))
                            arquivos.Add(fundo);
                        // Colours are sent as ARGB integers, and Ordenacao is converted to an int.
                        tabelas.Rows.Add(vo.Codigo, vo.Descricao, Path.GetFileName(fundo ?? ""), vo.NumeroColunas, Convert.ToInt32(vo.Ordenacao), vo.DestacaPromocao,
                                         vo.CorDestaque.ToArgb(), vo.CorPadrao.ToArgb(), vo.ExibePrecoPromocional, vo.NumeroLinhas);
                        foreach (ItemVO item in vo.ItensTabela)
                        {
                            // The department is looked up with one query per item.
                            DataTable departamento = ConsultaSQL("select D.DPT_SEQUENCIAL, D.DPT_CODIGO, D.DPT_NOME from tbDepartamento D inner join tbItem I on I.DPT_SEQUENCIAL = D.DPT_SEQUENCIAL " +
                                                                 "where I.ITN_SEQUENCIAL = @item", new SqlParameter("@item", item.Sequencial));
                            // An item without a department is sent with 0 and an empty code and
                            // name.
                            object[] dpt = departamento.Rows.Count > 0 ? departamento.Rows[0].ItemArray : new object[] { 0, "", "" };
                            // Prices are cast to decimal to match the declared column types, and
                            // Ordem is sent as text.
                            itens.Rows.Add(vo.Codigo, item.Sequencial, item.Data, item.Codigo, item.Descricao, (decimal)item.Preco, item.Promocao, (decimal)item.PrecoPromocao,
                                           dpt[0], dpt[1], dpt[2], item.Ordem.ToString(), item.ValorEmPromocaoInformadoNoItem);
                        }
                    }
                // The tables file is written even when the MIT uses no price tables.
                arquivos.Add(GravaArquivo(pasta, ConstantesMIT.ArquivoTabelaPreco, tabelas));
                // o player descompacta ITENS_TABELA.DAT (com a senha abaixo) para ITENS_TABELA.TAB
                string itensTab = GravaArquivo(Path.Combine(pasta, "ITENS"), ConstantesMIT.ArquivoItens, itens);
                // The items XML is written in an ITENS subfolder and then zipped with a fixed
                // password. Only the zip joins the upload list.
                ZipUtil.AddToZipFile(Path.Combine(pasta, ConstantesMIT.ArquivoItensZip), new List<string> { itensTab }, "EDS_MIT_ALNOLOR*", null, false);
                arquivos.Add(Path.Combine(pasta, ConstantesMIT.ArquivoItensZip));
            }

            DateTime configuracao, dataNoticias, dataItens;
            // Dates are read again here, so STS_DATA is computed the same way as in GetDataStatus.
            DatasAlteracao(Entidade.Sequencial, out configuracao, out dataNoticias, out dataItens);
            // STS_DATA volta ao serviço como o player a lê (dd/MM/yyyy HH:mm:ss); "I" (integral) faz o player recarregar tudo,
            // senão ele vê pelos arquivos recebidos se mudaram itens ou notícias
            DataTable status = TabelaArquivo("STATUS", "STS_DATA", typeof(string), "STS_ATUALIZOU", typeof(string), "STS_ATUALIZACAO", typeof(string), "STS_VERSAO_MANAGER", typeof(string));
            // STS_ATUALIZOU always goes as "N". Any type other than 3, including -1, sends "P".
            status.Rows.Add(new[] { configuracao, dataNoticias, dataItens }.Max().ToString("dd/MM/yyyy HH:mm:ss"), "N", tipoAtualizacao == 3 ? "I" : "P", VERSAO_MANAGER);
            // The status file is written and listed after every content file.
            arquivos.Add(GravaArquivo(pasta, ConstantesMIT.ArquivoStatusTabelaMIT, status));
            return arquivos;
        }

        /// <summary>
        /// Versão do MIT Manager que vai no STATUS.STS (a que o MitService7 anuncia); o player recusa as anteriores à 1.4.99
        /// </summary>
        private const string VERSAO_MANAGER = "7.0.97";

        /// <summary>
        /// Columns come as name and type pairs. For example, ("CODIGO", typeof(string), "PRECO",
        /// typeof(decimal)) makes two columns.
        /// </summary>
        private static DataTable TabelaArquivo(string nome, params object[] colunas)
        {
            DataTable tabela = new DataTable(nome);
            // An odd number of arguments would throw when reading colunas[i + 1].
            for (int i = 0; i < colunas.Length; i += 2)
                tabela.Columns.Add((string)colunas[i], (Type)colunas[i + 1]);
            return tabela;
        }

        /// <summary>
        /// Data como o player a lê (DateTime.FromBinary); sem data, DateTime.MinValue
        /// </summary>
        private static long DataArquivo(object data)
        {
            // ToBinary keeps the Kind along with the ticks, so FromBinary restores the same value.
            // A null date becomes MinValue's binary form.
            return (data == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(data)).ToBinary();
        }

        private static string GravaArquivo(string pasta, string nome, DataTable tabela)
        {
            // The folder is created on demand, which the ITENS subfolder needs.
            Directory.CreateDirectory(pasta);
            string caminho = Path.Combine(pasta, nome);
            using (DataSet ds = new DataSet())
            {
                // The table joins this DataSet, so it must not already belong to another one, and
                // every table passed here is newly built.
                ds.Tables.Add(tabela);
                // WriteSchema writes the column types ahead of the data, so the file is read back
                // with its types.
                ds.WriteXml(caminho, XmlWriteMode.WriteSchema);
            }
            return caminho;
        }
    }
}
