/*
 * Synchronizes media files with the media table. SincronizaArquivos loads the media key,
 * stored-file key and local path for every media row whose type is not NaoDefinido, then runs
 * SincronizaArquivo on each. Rows with a stored-file key are re-extracted into the media folder
 * when their MD5 differs. Rows without one are re-saved from the media record after the local file
 * passes the existence, ZIP and size checks; browser open/close entries skip these checks. Results
 * are timed, collected in ResultadosAtualizacao and reported through AtualizacaoDeMidias, and the
 * shared connection is closed after each step so the next one can open it.
 */
using System;

using Alnolor.MIT.Comuns;
using Alnolor.MIT.MobileLib;
using System.IO;
using Alnolor.MIT.Comuns.BD_SQL.Tabela;
using Alnolor.Componentes;
using System.Diagnostics;
using Alnolor.MIT.Comuns.Enumerates;
using Alnolor.MIT.MobileLib.Enumerates;
using System.Data.SqlClient;
using System.Threading;
using System.Data;

namespace MIT_MAN.Atualizacoes
{
    public class ProcessaMidias : ProcessaBase
    {
        /// <summary>
        /// 536870912 is 512 × 1024 × 1024 bytes; because the check uses strict less-than, a file of
        /// exactly this size is rejected.
        /// </summary>
        private const int TamanhoMaximoMidia = 536870912;

        public override event EventHandler<EventArgsAtualizaArquivos> AtualizacaoDeMidias;
        public override void SincronizaArquivos(SqlConnection conexaoLoja)
        {
            // Set first because ArquivoAtualizado and SincronizaArquivo read ConexaoLoja.
            ConexaoLoja = conexaoLoja;
            DataSet ListaArquivos = null;
            //verifica se existem arquivos no banco        
            using (Midia noticia = new Midia())
            {

                //verifica se existem arquivos no banco 
                string selecao = tbMidia.MID_SEQUENCIAL + "," + tbMidia.ARQ_SEQUENCIAL + "," + tbMidia.MID_LOCAL;
                string tabela = "tbMidia";
                // Built as the type column name, "<>" and the integer value of
                // TipoMidia.NaoDefinido, so rows of that type are never loaded.
                string filtro = tbMidia.MID_TIPO + "<>" + (int)TipoMidia.NaoDefinido;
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
                        // A load failure becomes a one-file report (total 1, position 1) and is
                        // not stored in ResultadosAtualizacao, so HouveErro ignores it.
                        DadosAtualizacaoArquivo resultado = new DadosAtualizacaoArquivo(0, TipoOrigemArquivo.Midia, string.Empty, 0);
                        resultado.Erro = "Erro ao carregar informação dos arquivos - " + x.Message;
                        AtualizacaoDeMidias(this, new EventArgsAtualizaArquivos(1, resultado, 1));
                    }
                    //interrompe a atualização de arquivos. Pode ser um problema de acesso ao banco
                    return;
                }
                finally
                {
                    // Needed because SincronizaArquivo opens this same connection again, and Open
                    // throws on a connection that is already open.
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
                    // Tempo measures only SincronizaArquivo, not the handlers or the 100 ms pause
                    // after each row.
                    stopwatch.Restart();
                    var arquivo = new DadosAtualizacaoArquivo(Convert.ToInt32(Row[tbMidia.MID_SEQUENCIAL]), TipoOrigemArquivo.Midia, Row[tbMidia.MID_LOCAL].DBNullAsString(), Row[tbMidia.ARQ_SEQUENCIAL].DBNullAsInt());
                    SincronizaArquivo(ref arquivo);
                    stopwatch.Stop();
                    arquivo.Tempo = stopwatch.Elapsed;
                    ResultadosAtualizacao.Add(arquivo);

                    // Positions run 1 to TotalArquivos; for 3 rows the events carry 1, 2, 3 and
                    // ArquivosProcessados ends at 4.
                    var args = new EventArgsAtualizaArquivos(TotalArquivos, arquivo, ArquivosProcessados++);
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
        /// Fills in the result in place. The stored-file branch compares MD5 and extracts into the
        /// media folder; the other branch validates the file referenced by the media record before
        /// saving it. Any exception lands in the catch with Sucesso false and the message as Erro.
        /// </summary>
        protected override void SincronizaArquivo(ref DadosAtualizacaoArquivo arquivo)
        {
            try
            {
                var atualizarInformacao = arquivo.SequencialArquivo > 0; //só atualiza registro quando existir referência com tabela de arquivos
                // A key with an empty path sets nothing, so the result stays unsuccessful with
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
                            // Success is decided afterwards by whether the row's recorded path
                            // exists.
                            ArquivoMidia.ExtraiArquivoDoBanco(ConexaoLoja.ConnectionString, FuncoesGerais.CaminhoPastaMidias, arquivo.SequencialArquivo);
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
                            // Hashes match, so no extraction happens and AcaoEfetuada stays None.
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
                    using (var midia = new Midia())
                    {
                        try
                        {
                            midia.Conexao = ConexaoLoja;
                            midia.Conexao.Open();
                            midia.Chave = tbMidia.MID_SEQUENCIAL;
                            // When no media record matches, the result stays unsuccessful with no
                            // error text.
                            if (midia.Localiza(arquivo.SequencialReferenciado))
                            {
                                // Browser open/close entries have no file, so they count as
                                // success without any disk check.
                                if (midia.Entidade.Tipo == TipoMidia.OpenBrowser || midia.Entidade.Tipo == TipoMidia.CloseBrowser)
                                {
                                    arquivo.Sucesso = true;
                                    return;
                                }
                                else
                                {
                                    if (File.Exists(midia.Entidade.Local))
                                    {
                                        string fileFullPath = midia.Entidade.Local;
                                        FileInfo info = new FileInfo(fileFullPath);
                                        // Example: a 600,000,000-byte file fails this test, while
                                        // a 100,000,000-byte file passes.
                                        bool IsAllowMax500Rule = info.Length < TamanhoMaximoMidia;
                                        // The ZIP check runs first, so an oversized ZIP reports
                                        // the ZIP message rather than the size message.
                                        if (System.IO.Path.GetExtension(fileFullPath).Equals(".zip", StringComparison.OrdinalIgnoreCase))
                                        {
                                            arquivo.Sucesso = false;
                                            arquivo.Erro = "Arquivos ZIP não são permitidos.";
                                            return;
                                        }
                                        if (!IsAllowMax500Rule)
                                        {
                                            arquivo.Sucesso = false;
                                            arquivo.Erro = $"O arquivo está acima do tamanho máximo de {TamanhoMaximoMidia:n0} bytes permitido.";
                                            return;
                                        }

                                        // Assigned only after the checks pass, so a rejected entry
                                        // keeps the path read from the row.
                                        arquivo.CaminhoArquivo = midia.Entidade.Local;

                                        midia.NovoRegistro = false;
                                        // The validated path is handed to the media object before
                                        // Salva is called.
                                        midia.CaminhoDeOrigemArquivoMidia = arquivo.CaminhoArquivo;
                                        midia.Salva();
                                        arquivo.Sucesso = true;
                                    }
                                    else
                                    {
                                        arquivo.Sucesso = false;
                                        arquivo.Erro = "Arquivo não foi encontrado!";
                                        return;
                                    }
                                }
                            }
                        }
                        finally
                        {
                            // Also runs on the early returns above, leaving the shared connection
                            // closed for the next row.
                            if (midia.Conexao.State == ConnectionState.Open)
                                midia.Conexao.Close();
                        }
                    }
                    return;
                }
            }
            catch (Exception x)
            {
                // Keeps one failing row, for example a file that cannot be read or a failed save,
                // from stopping the loop in SincronizaArquivos.
                arquivo.Sucesso = false;
                arquivo.Erro = x.Message;
            }
        }

    }
}
