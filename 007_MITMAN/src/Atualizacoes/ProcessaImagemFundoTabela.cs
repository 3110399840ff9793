/*
 * Synchronizes the background images of price tables with the files on disk. SincronizaArquivos
 * loads the price-table key, stored-file key and background-image path for rows matching the
 * filter and runs SincronizaArquivo on each. A row with a stored-file key is re-extracted into the
 * background-image folder when its MD5 differs; a row without a key has its price-table record
 * re-saved when the image path is set and the file exists. Each result is timed, appended to
 * ResultadosAtualizacao and reported through AtualizacaoDeMidias. The shared connection is closed
 * after every database step because the next step opens it again.
 */
using System;

using Alnolor.MIT.Comuns;
using Alnolor.MIT.MobileLib;
using System.IO;
using Alnolor.MIT.Comuns.BD_SQL.Tabela;
using Alnolor.Componentes;
using Alnolor.MIT.Comuns.Enumerates;
using Alnolor.MIT.MobileLib.Enumerates;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Threading;
using System.Data;

namespace MIT_MAN.Atualizacoes
{
    public class ProcessaImagemFundoTabela : ProcessaBase
    {

        public override event EventHandler<EventArgsAtualizaArquivos> AtualizacaoDeMidias;

        public override void SincronizaArquivos(SqlConnection conexaoLoja)
        {
            // Set before any work because ArquivoAtualizado and SincronizaArquivo read
            // ConexaoLoja.
            ConexaoLoja = conexaoLoja;
            DataSet ListaArquivos = null;
            //verifica se existem arquivos no banco        
            using (TabelaPreco tabela = new TabelaPreco())
            {

                //verifica se existem arquivos no banco 
                string selecao = tbTabelaPreco.TPR_SEQUENCIAL + "," + tbTabelaPreco.ARQ_SEQUENCIAL + "," + tbTabelaPreco.TPR_IMAGEM_FUNDO;
                string tabela2 = new tbTabelaPreco().Nome;
                string filtro = string.Format("({0} <> NULL) OR ({0} <> '')", tbTabelaPreco.TPR_IMAGEM_FUNDO);
                try
                {
                    tabela.Conexao = conexaoLoja;
                    tabela.Conexao.Open();
                    ListaArquivos = tabela.ListaRegistros(selecao, tabela2, filtro);


                }
                catch (Exception x)
                {
                    if (AtualizacaoDeMidias != null)
                    {
                        // Reported as a one-file run (total 1, position 1) and kept out of
                        // ResultadosAtualizacao, so HouveErro stays false for a load failure.
                        DadosAtualizacaoArquivo resultado = new DadosAtualizacaoArquivo(0, TipoOrigemArquivo.TabelaImagemFundo, string.Empty, 0);
                        resultado.Erro = "Erro ao carregar informação dos arquivos - " + x.Message;
                        AtualizacaoDeMidias(this, new EventArgsAtualizaArquivos(1, resultado, 1));
                    }
                    //interrompe a atualização de arquivos. Pode ser um problema de acesso ao banco
                    return;
                }
                finally
                {
                    // Must close here: SincronizaArquivo reopens this same connection, and opening
                    // an already open SqlConnection throws.
                    if (tabela.Conexao.State == ConnectionState.Open)
                        tabela.Conexao.Close();
                }

            }
            //se possui arquivos - processa os arquivos - caso contrário retorna o evento informando que não há conteúdo
            if (ListaArquivos.Tables.Count > 0)
            {
                ArquivosProcessados = 1; //inicia de 1 por causa do progress bar que reserva a posição 0 para inatividade
                TotalArquivos = ListaArquivos.Tables[0].Rows.Count;

                Stopwatch stopwatch = new Stopwatch();

                foreach (DataRow Row in ListaArquivos.Tables[0].Rows)
                {
                    // Restarting per row makes Tempo cover just the SincronizaArquivo call, not
                    // the event handlers or the pause.
                    stopwatch.Restart();
                    // The price-table key becomes SequencialReferenciado, the background-image
                    // column the local path, and the stored-file key SequencialArquivo.
                    var arquivo = new DadosAtualizacaoArquivo(Convert.ToInt32(Row[tbTabelaPreco.TPR_SEQUENCIAL]), TipoOrigemArquivo.TabelaImagemFundo, Row[tbTabelaPreco.TPR_IMAGEM_FUNDO].DBNullAsString(), Row[tbTabelaPreco.ARQ_SEQUENCIAL].DBNullAsInt());
                    SincronizaArquivo(ref arquivo);
                    stopwatch.Stop();
                    arquivo.Tempo = stopwatch.Elapsed;
                    // adiciona o arquivo processado na lista de retorno
                    ResultadosAtualizacao.Add(arquivo);

                    // Three rows produce positions 1, 2 and 3 against a total of 3, leaving
                    // ArquivosProcessados at 4.
                    var args = new EventArgsAtualizaArquivos(TotalArquivos, arquivo, ArquivosProcessados++);
                    // Handlers run synchronously on this thread, and each row then waits another
                    // 100 ms.
                    if (AtualizacaoDeMidias != null)
                        AtualizacaoDeMidias(this, args);
                    //dar tempo para mensagem de atualização
                    Thread.Sleep(100);
                }

            }
            else
            {
                //não tem arquivos a ser processaos, avisa a aplicação
                if (AtualizacaoDeMidias != null)
                    AtualizacaoDeMidias(this, new EventArgsAtualizaArquivos(0, null, 0));
            }


        }

        /// <summary>
        /// Works on the result in place, following the same key-based split as the news processor.
        /// The no-key branch has no type check, and any exception leads to the catch with Sucesso
        /// false and the message as Erro.
        /// </summary>
        protected override void SincronizaArquivo(ref DadosAtualizacaoArquivo arquivo)
        {
            try
            {
                var atualizarInformacao = arquivo.SequencialArquivo > 0; //só atualiza registro quando existir referência com tabela de arquivos
                // A key with an empty path leaves everything at its initial values: Sucesso false,
                // action None, no error text.
                if (atualizarInformacao)
                {
                    //arquivo referenciado no banco. Verifica a necessidade atualizar ou carregar o arquivo do banco
                    if (!string.IsNullOrEmpty(arquivo.CaminhoArquivo))
                    {
                        //verifica se o arquivo esta atualizado
                        if (!ArquivoAtualizado(arquivo))
                        {
                            CheckBanco check = new CheckBanco();
                            var servidor = check.ServidorConfigurado;
                            //extrai do banco se MD5 divergir 
                            //extrai o arquivo do banco de dados
                            arquivo.AcaoEfetuada = TipoAcaoEfetuada.ExtraiArquivoDoBanco;
                            // The outcome is decided by whether the row's recorded path exists
                            // after extraction.
                            ArquivoMidia.ExtraiArquivoDoBanco(ConexaoLoja.ConnectionString, FuncoesGerais.CaminhoPastaImagemFundo, arquivo.SequencialArquivo);
                            if (File.Exists(arquivo.CaminhoArquivo))
                                arquivo.Sucesso = true;
                            else
                            {
                                arquivo.Sucesso = false;
                                arquivo.Erro = "Não foi possível extrair o arquivo do banco de dados";
                            }

                        }
                        else
                        {
                            // The MD5 matched, so nothing is extracted and AcaoEfetuada stays
                            // None.
                            arquivo.Sucesso = true;
                            return;
                        }
                    }
                }
                else
                {
                    // - - -  Arquivo usuário embarcado na imagem - - - 
                    //Verifica se a midia esta presente no banco - se não possuir sincroniza o conteúdo
                    arquivo.AcaoEfetuada = TipoAcaoEfetuada.AtualizaRegistro;
                    using (var tabela = new TabelaPreco())
                    {
                        try
                        {
                            tabela.Conexao = ConexaoLoja;
                            tabela.Conexao.Open();
                            tabela.Chave = tbTabelaPreco.TPR_SEQUENCIAL;
                            // When the record is not found, the result stays unsuccessful without
                            // error text.
                            if (tabela.Localiza(arquivo.SequencialReferenciado))
                            {

                                // The record's path overrides the row's, so an empty path here
                                // also leaves Sucesso false with no error text.
                                arquivo.CaminhoArquivo = tabela.Entidade.ImagemFundo;
                                if (!String.IsNullOrEmpty(arquivo.CaminhoArquivo))
                                {

                                    tabela.NovoRegistro = false;
                                    if (File.Exists(arquivo.CaminhoArquivo))
                                    {
                                        tabela.Salva();
                                        arquivo.Sucesso = true;
                                    }
                                    else
                                    {
                                        arquivo.Sucesso = false;
                                        arquivo.Erro = "Arquivo não existe!";
                                    }
                                }


                            }
                        }
                        finally
                        {
                            // Runs on every exit from the try, so the next row starts with the
                            // connection closed.
                            if (tabela.Conexao.State == ConnectionState.Open)
                                tabela.Conexao.Close();
                        }
                    }

                    return;
                }
            }
            catch (Exception x)
            {
                // Stops an exception on one row from ending the loop in SincronizaArquivos.
                arquivo.Sucesso = false;
                arquivo.Erro = x.Message;
            }
        }

    }
}
