/*
 * Synchronizes the media folders linked to each poster row of a store database and reports
 * progress per row through AtualizacaoDeMidias. SincronizaArquivos keeps the given connection in
 * ConexaoLoja, reads the poster rows and calls SincronizaArquivo for each one. SincronizaArquivo
 * reuses the same shared connection, so every step opens it and closes it again. Rows with a
 * linked file id have their ZIP rebuilt when ArquivoAtualizado reports them stale. Rows without
 * one are saved after a check on the folder's size. Each row's outcome and elapsed time are added
 * to ResultadosAtualizacao before the event is raised.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using Alnolor.Componentes;
using Alnolor.MIT.Comuns;
using Alnolor.MIT.MobileLib;
using Alnolor.MIT.Comuns.BD_SQL.Tabela;
using Alnolor.MIT.Comuns.Enumerates;
using Alnolor.MIT.MobileLib.Enumerates;

namespace MIT_MAN.Atualizacoes
{
    public class ProcessaCartaz : ProcessaBase
    {
        // -------------------------------------- EVENTO DE ATUALIZAÇÔES DE ARQUIVO --------------------------------
        public override event EventHandler<EventArgsAtualizaArquivos> AtualizacaoDeMidias;

        public ProcessaCartaz()
        {
            // Sets pt-BR on the thread that builds the object, so later formatting on that thread
            // groups digits with dots; the {0:n0} size message shows 536870912 as 536.870.912.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
        }

        // Método que sincroniza os arquivos de todos os cartazes da loja
        public override void SincronizaArquivos(System.Data.SqlClient.SqlConnection conexaoLoja)
        {
            // Seta a variável que contém uma conexão aberta para a loja selecionada
            ConexaoLoja = conexaoLoja;

            System.Data.DataSet dsArquivos = null;
            using (Cartaz cartaz = new Cartaz())
            {
                string campos = "CAR_SEQUENCIAL" + ","
                        + "ARQ_SEQUENCIAL" + ","
                        + "CAR_LOCAL";
                string tabela = new tbCartaz().Nome;
                // No filter clause is passed here, unlike the WEB_TIPO filter used for web
                // content.
                string clausula = string.Empty;
                try
                {
                    cartaz.Conexao = conexaoLoja;
                    // ConexaoLoja is shared, so it is opened here and closed in the finally;
                    // opening an SqlConnection that is already open throws, so the next step could
                    // not reopen it.
                    cartaz.Conexao.Open();

                    //Faz o carregamento dos arquivos armazenados na tabela de cartazes
                    dsArquivos = cartaz.ListaRegistros(campos, tabela, clausula);
                }
                catch (Exception ex)
                {
                    if (AtualizacaoDeMidias != null)
                    {
                        // A failure to load the rows is reported as item 1 of 1, with id 0 and an
                        // empty path, and no rows are processed after it.
                        DadosAtualizacaoArquivo dados = new(0, TipoOrigemArquivo.Cartaz, string.Empty, 0)
                        {
                            Erro = "Erro ao carregar informação dos arquivos - " + ex.Message
                        };
                        AtualizacaoDeMidias(this, new EventArgsAtualizaArquivos(1, dados, 1));
                    }

                    return;
                }
                finally
                {
                    if (cartaz.Conexao.State == System.Data.ConnectionState.Open)
                        cartaz.Conexao.Close();
                }
            }

            if (dsArquivos.Tables.Count > 0)
            {
                // The counter starts at 1 and is post-incremented when the event args are built,
                // so with 3 rows the events report 1, 2 and 3 of 3.
                ArquivosProcessados = 1;
                TotalArquivos = dsArquivos.Tables[0].Rows.Count;

                Stopwatch cronometro = new();
                foreach (System.Data.DataRow dr in dsArquivos.Tables[0].Rows)
                {
                    // Restart zeroes the stopwatch, so each row's Tempo covers only its own
                    // SincronizaArquivo call.
                    cronometro.Restart();
                    //Faz a leitura das informações no banco
                    DadosAtualizacaoArquivo dados = new DadosAtualizacaoArquivo(
                        Convert.ToInt32(dr["CAR_SEQUENCIAL"])
                        , TipoOrigemArquivo.Cartaz
                        , Metodos.DBNullAsString(dr["CAR_LOCAL"])
                        , Metodos.DBNullAsInt(dr["ARQ_SEQUENCIAL"], 0));

                    // Faz a criação de um arquivo zip para atualizar a tabela de arquivos e exportar
                    // os dados da pasta associada
                    SincronizaArquivo(ref dados);
                    cronometro.Stop();
                    dados.Tempo = cronometro.Elapsed;
                    // Results build up across rows in the base class list, including failed rows,
                    // which carry their Erro text.
                    this.ResultadosAtualizacao.Add(dados);
                    EventArgsAtualizaArquivos args = new(TotalArquivos, dados, ArquivosProcessados++);

                    if (AtualizacaoDeMidias != null)
                        AtualizacaoDeMidias(this, args);
                    // Pauses 100 ms after each row, so 50 rows add at least 5 seconds to a run.
                    Thread.Sleep(100);
                }
            }
            else
            {
                // An empty DataSet raises a single event with total 0, a null entry and index 0,
                // so handlers must accept a null entry.
                if (AtualizacaoDeMidias != null)
                    AtualizacaoDeMidias(this, new EventArgsAtualizaArquivos(0, null, 0));
            }
        }

        /// <summary>
        /// Records the outcome in the given entry instead of throwing. Any exception sets Sucesso
        /// to false and puts the message in Erro, so the caller's loop goes on to the next row.
        /// </summary>
        protected override void SincronizaArquivo(ref DadosAtualizacaoArquivo arquivo)
        {
            try
            {
                // A null ARQ_SEQUENCIAL was read as 0, so those rows take the linking branch
                // below.
                bool existeArquivoRelacionado = arquivo.SequencialArquivo > 0;

                if (existeArquivoRelacionado)
                {
                    // With a linked file but an empty path, nothing is done, and Sucesso and
                    // AcaoEfetuada keep the values the entry was built with.
                    if (!string.IsNullOrEmpty(arquivo.CaminhoArquivo))
                    {
                        if (!ArquivoAtualizado(arquivo))
                        {
                            CheckBanco chk = new CheckBanco();
                            arquivo.AcaoEfetuada = TipoAcaoEfetuada.Atualizado;

                            using (Cartaz cartaz = new Cartaz())
                            {
                                try
                                {
                                    cartaz.Conexao = ConexaoLoja;
                                    cartaz.Conexao.Open();


                                    cartaz.Chave = "CAR_SEQUENCIAL";
                                    // Localiza looks up the row by CAR_SEQUENCIAL; if it returns
                                    // false, Sucesso is left unset.
                                    if (cartaz.Localiza(arquivo.SequencialReferenciado))
                                    {
                                        // The ZIP is rebuilt from the posters base folder and the
                                        // located entity's file id, and the temporary folder that
                                        // is returned is kept on the Cartaz instance.
                                        cartaz.UltimaPastaTemporariaCriada = ArquivoMidia.AtualizaArquivoZIP(cartaz.Conexao, FuncoesGerais.CaminhoPastaCartazes, cartaz.Entidade.IdArquivo);
                                        arquivo.Sucesso = true;
                                    }
                                }
                                finally
                                {
                                    if (cartaz.Conexao.State == System.Data.ConnectionState.Open)
                                        cartaz.Conexao.Close();
                                }
                            }
                        }
                        else
                            arquivo.Sucesso = true;
                    }
                }
                else
                {
                    // Rows with no linked file are linked by saving the located poster, but only
                    // once its folder exists and is within the size limit.
                    arquivo.AcaoEfetuada = TipoAcaoEfetuada.Vinculado;
                    using (Cartaz cartaz = new Cartaz())
                    {
                        try
                        {
                            cartaz.Conexao = ConexaoLoja;
                            cartaz.Conexao.Open();

                            cartaz.Chave = "CAR_SEQUENCIAL";
                            if (cartaz.Localiza(arquivo.SequencialReferenciado))
                            {
                                //Verifica se o diretório existe antes de salvar
                                if (Directory.Exists(arquivo.CaminhoArquivo))
                                {
                                    //Coloca limite de 512MB de imagem na pasta
                                    long tamanhoDir = 0;
                                    DirectoryInfo di = new DirectoryInfo(arquivo.CaminhoArquivo);

                                    // 536870912 is 512 × 1024 × 1024 bytes; tamanhoDir is passed
                                    // by ref so the helper can fill in the measured size.
                                    bool dentroDoTamMax = FuncoesGerais.DiretorioDentroDoTamanhoMaximo(di, 536870912L, ref tamanhoDir);

                                    if (!dentroDoTamMax)
                                    {
                                        arquivo.Sucesso = false;
                                        arquivo.Erro = string.Format("O diterório está acima do tamanho máximo de {0:n0} bytes permitido.", 536870912);
                                        // The finally still runs on this return, so the connection
                                        // is closed.
                                        return;
                                    }

                                    cartaz.Salva();
                                    arquivo.Sucesso = true;
                                }
                                else
                                {
                                    // A missing folder is a failure with no save.
                                    arquivo.Sucesso = false;
                                    arquivo.Erro = "Diretório não existe!";
                                }
                            }
                        }
                        finally
                        {
                            if (cartaz.Conexao.State == System.Data.ConnectionState.Open)
                                cartaz.Conexao.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches failures from both branches, including errors from Open, Localiza and
                // the ZIP rebuild.
                arquivo.Sucesso = false;
                arquivo.Erro = ex.Message;
            }
        }
    }
}
