/*
 * Synchronizes the background images referenced by news records with the files on disk.
 * SincronizaArquivos loads the news key, stored-file key and image path for each row matching the
 * filter, then calls SincronizaArquivo for every row. A row with a stored-file key whose MD5
 * differs from the disk copy is extracted again from the database; a row without a key has its
 * news record re-saved when the image file exists. Each result is timed, added to
 * ResultadosAtualizacao and reported through AtualizacaoDeMidias. The same connection is opened
 * and closed around each database step, so it must be closed before the next step opens it.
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
    internal class ProcessaImagemFundoNoticia : ProcessaBase
    {

        public override event EventHandler<EventArgsAtualizaArquivos> AtualizacaoDeMidias;

        public override void SincronizaArquivos(SqlConnection conexaoLoja)
        {
            // Stored first because ArquivoAtualizado and SincronizaArquivo both read ConexaoLoja.
            ConexaoLoja = conexaoLoja;
            DataSet ListaArquivos = null;
            //verifica se existem arquivos no banco        
            using (Noticia noticia = new Noticia())
            {

                //verifica se existem arquivos no banco 
                string selecao = tbNoticia.NTC_SEQUENCIAL + "," + tbNoticia.ARQ_SEQUENCIAL + "," + tbNoticia.NTC_IMAGEM;
                string tabela = new tbNoticia().Nome;
                string filtro = string.Format("({0} <> NULL) OR ({0} <> '')", tbNoticia.NTC_IMAGEM);
                try
                {
                    noticia.Conexao = conexaoLoja;
                    noticia.Conexao.Open();
                    ListaArquivos = noticia.ListaRegistros(selecao, tabela, filtro);


                }
                catch (Exception x)
                {
                    if (AtualizacaoDeMidias != null)
                    {
                        // The load failure is reported as the only item of a one-file run (total
                        // 1, position 1). It is not added to ResultadosAtualizacao, so HouveErro
                        // does not see it.
                        DadosAtualizacaoArquivo resultado = new DadosAtualizacaoArquivo(0, TipoOrigemArquivo.NoticiaImagemFundo, string.Empty, 0);
                        resultado.Erro = "Erro ao carregar informação dos arquivos - " + x.Message;
                        AtualizacaoDeMidias(this, new EventArgsAtualizaArquivos(1, resultado, 1));
                    }
                    //interrompe a atualização de arquivos. Pode ser um problema de acesso ao banco
                    return;
                }
                finally
                {
                    // Closing here matters: SincronizaArquivo opens this same connection again,
                    // and SqlConnection.Open throws when the connection is already open.
                    if (noticia.Conexao.State == ConnectionState.Open)
                        noticia.Conexao.Close();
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
                    // Restart clears the previous row's time, so Tempo covers only this row's
                    // SincronizaArquivo call and excludes the event and the pause.
                    stopwatch.Restart();
                    // Column mapping: the news key becomes SequencialReferenciado, the image
                    // column becomes the local path and the stored-file key becomes
                    // SequencialArquivo.
                    var arquivo = new DadosAtualizacaoArquivo(Convert.ToInt32(Row[tbNoticia.NTC_SEQUENCIAL]), TipoOrigemArquivo.NoticiaImagemFundo, Row[tbNoticia.NTC_IMAGEM].DBNullAsString(), Row[tbNoticia.ARQ_SEQUENCIAL].DBNullAsInt());
                    SincronizaArquivo(ref arquivo);
                    stopwatch.Stop();
                    arquivo.Tempo = stopwatch.Elapsed;
                    // adiciona o arquivo processado na lista de retorno
                    ResultadosAtualizacao.Add(arquivo);

                    // With 3 rows the events carry positions 1, 2 and 3 against a total of 3, and
                    // ArquivosProcessados ends at 4 because of the post-increment.
                    var args = new EventArgsAtualizaArquivos(TotalArquivos, arquivo, ArquivosProcessados++);
                    // Handlers run on this thread before the 100 ms pause that follows, so 50 rows
                    // add at least 5 seconds of pauses.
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
        /// Fills in the result in place. Rows with a stored-file key are checked by MD5 and
        /// extracted into the background-image folder when stale; rows without one go through the
        /// news record. Any exception ends in the catch below with Sucesso false and the message as
        /// Erro.
        /// </summary>
        protected override void SincronizaArquivo(ref DadosAtualizacaoArquivo arquivo)
        {
            try
            {
                var atualizarInformacao = arquivo.SequencialArquivo > 0; //só atualiza registro quando existir referência com tabela de arquivos
                // With a key but an empty path nothing is set, so the result keeps Sucesso false,
                // action None and no error text.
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
                            // Success is judged afterwards by whether the row's recorded path now
                            // exists, not by anything returned from the extraction call.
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
                            // Already up to date: counts as success with AcaoEfetuada left at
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
                    using (var noticia = new Noticia())
                    {
                        try
                        {
                            noticia.Conexao = ConexaoLoja;
                            noticia.Conexao.Open();
                            noticia.Chave = tbNoticia.NTC_SEQUENCIAL;
                            // If no record matches the key, the result stays unsuccessful with no
                            // error text.
                            if (noticia.Localiza(arquivo.SequencialReferenciado))
                            {

                                // Only the two background-image news types need the file; any
                                // other type counts as success without touching the disk.
                                if (noticia.Entidade.TipoNoticia == TipoNoticia.DiaSemanaImagemFundo || noticia.Entidade.TipoNoticia == TipoNoticia.ImagemFundo)
                                {

                                    // The path from the record replaces the one read from the row,
                                    // so the result reports the path that was actually checked.
                                    arquivo.CaminhoArquivo = noticia.Entidade.ImagemFundo;
                                    noticia.NovoRegistro = false;
                                    if (File.Exists(arquivo.CaminhoArquivo))
                                    {
                                        noticia.Salva();
                                        arquivo.Sucesso = true;
                                    }
                                    else
                                    {
                                        arquivo.Sucesso = false;
                                        arquivo.Erro = "Arquivo não existe!";
                                    }
                                }
                                else
                                    arquivo.Sucesso = true;

                            }
                        }
                        finally
                        {
                            // Also runs on the returns and exceptions above, leaving the shared
                            // connection closed for the next row.
                            if (noticia.Conexao.State == ConnectionState.Open)
                                noticia.Conexao.Close();
                        }
                    }

                    return;
                }
            }
            catch (Exception x)
            {
                // Catches failures from the MD5 check, extraction, lookup or save, so one bad row
                // does not stop the loop in SincronizaArquivos.
                arquivo.Sucesso = false;
                arquivo.Erro = x.Message;
            }
        }

    }
}
