/*
 * Synchronizes the media folders of a store's web content rows whose WEB_TIPO is the folder type,
 * and reports progress per row through AtualizacaoDeMidias. SincronizaArquivos keeps the given
 * connection in ConexaoLoja, lists the matching rows and passes each one to SincronizaArquivo.
 * SincronizaArquivo opens and closes the same shared connection for each step. Rows that already
 * point to a file have their ZIP rebuilt when ArquivoAtualizado says it is stale. Other rows are
 * saved once their folder exists and stays under the size limit. Each timed result goes into
 * ResultadosAtualizacao and is then sent to subscribers.
 */
using System;
using System.Diagnostics;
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
    public class ProcessaConteudoWeb : ProcessaBase
    {

        // -------------------------------------- EVENTO DE ATUALIZAÇÔES DE ARQUIVO --------------------------------
        public override event EventHandler<EventArgsAtualizaArquivos> AtualizacaoDeMidias;

        // Método que sincroniza os arquivos de todos os conteúdos web do tipo pasta da loja
        public override void SincronizaArquivos(System.Data.SqlClient.SqlConnection conexaoLoja)
        {
            // Seta a variável que contém uma conexão aberta para a loja selecionada
            ConexaoLoja = conexaoLoja;

            System.Data.DataSet dsArquivos = null;
            using (ConteudoWebNegocio conteudoWeb = new())
            {
                string campos = "WEB_SEQUENCIAL" + ","
                        + "ARQ_SEQUENCIAL" + ","
                        + "WEB_LOCAL";
                string tabela = new tbConteudoWeb().Nome;
                // Builds the filter with no spaces: for an enum value n the clause is
                // "WEB_TIPO=n", so only rows of the folder type are listed.
                string clausula = string.Format("{0}{1}{2}", "WEB_TIPO", "=", (int)ConteudoWebTipo.Pasta);
                try
                {
                    conteudoWeb.Conexao = conexaoLoja;
                    // The connection is opened only for the listing and closed in the finally.
                    // SincronizaArquivo opens it again later, and that would throw if it were left
                    // open.
                    conteudoWeb.Conexao.Open();

                    //Faz o carregamento dos arquivos armazenados na tabela de conteúdo web
                    dsArquivos = conteudoWeb.ListaRegistros(campos, tabela, clausula);
                }
                catch (Exception ex)
                {
                    if (AtualizacaoDeMidias != null)
                    {
                        // A listing failure is sent as one item of one (total 1, index 1) with id
                        // 0 and an empty path, then the method returns without processing rows.
                        DadosAtualizacaoArquivo dados = new(0, TipoOrigemArquivo.ConteudoWeb, string.Empty, 0)
                        {
                            Erro = "Erro ao carregar informação dos arquivos - " + ex.Message
                        };
                        AtualizacaoDeMidias(this, new EventArgsAtualizaArquivos(1, dados, 1));
                    }

                    return;
                }
                finally
                {
                    // Closes only if Open succeeded, so a failed Open doesn't lead to a redundant
                    // Close.
                    if (conteudoWeb.Conexao.State == System.Data.ConnectionState.Open)
                        conteudoWeb.Conexao.Close();
                }
            }

            if (dsArquivos.Tables.Count > 0)
            {
                // The counter starts at 1 and is post-incremented while the args are built, so row
                // k of N is reported as k of N.
                ArquivosProcessados = 1;
                TotalArquivos = dsArquivos.Tables[0].Rows.Count;

                Stopwatch cronometro = new();
                foreach (System.Data.DataRow dr in dsArquivos.Tables[0].Rows)
                {
                    // Restart zeroes the stopwatch, so each Tempo measures one row's sync and not
                    // the running total.
                    cronometro.Restart();
                    //Faz a leitura das informações no banco
                    DadosAtualizacaoArquivo dados = new DadosAtualizacaoArquivo(
                        Convert.ToInt32(dr["WEB_SEQUENCIAL"])
                        , TipoOrigemArquivo.ConteudoWeb
                        , Metodos.DBNullAsString(dr["WEB_LOCAL"])
                        , Metodos.DBNullAsInt(dr["ARQ_SEQUENCIAL"], 0));

                    // Faz a criação de um arquivo zip para atualizar a tabela de arquivos e exportar
                    // os dados da pasta associada
                    SincronizaArquivo(ref dados);
                    cronometro.Stop();
                    dados.Tempo = cronometro.Elapsed;
                    // Failed rows are added too, with Sucesso false and an error text, so the list
                    // has one entry per row.
                    this.ResultadosAtualizacao.Add(dados);
                    EventArgsAtualizaArquivos args = new(TotalArquivos, dados, ArquivosProcessados++);

                    if (AtualizacaoDeMidias != null)
                        AtualizacaoDeMidias(this, args);
                    // A fixed 100 ms pause follows each row, adding 10 seconds to a run of 100
                    // rows.
                    Thread.Sleep(100);
                }
            }
            else
            {
                // With no table returned, subscribers get total 0, index 0 and a null entry.
                if (AtualizacaoDeMidias != null)
                    AtualizacaoDeMidias(this, new EventArgsAtualizaArquivos(0, null, 0));
            }
        }

        /// <summary>
        /// Sets the outcome on the given entry and never rethrows, so a failing row doesn't stop
        /// the loop over the other rows.
        /// </summary>
        protected override void SincronizaArquivo(ref DadosAtualizacaoArquivo arquivo)
        {
            try
            {
                // ARQ_SEQUENCIAL values that were null arrive as 0 and are treated as having no
                // linked file.
                bool existeArquivoRelacionado = arquivo.SequencialArquivo > 0;

                if (existeArquivoRelacionado)
                {
                    // An empty WEB_LOCAL with a linked file skips all work, and the entry's
                    // Sucesso and AcaoEfetuada stay as they were built.
                    if (!string.IsNullOrEmpty(arquivo.CaminhoArquivo))
                    {
                        if (!ArquivoAtualizado(arquivo))
                        {
                            CheckBanco chk = new CheckBanco();
                            arquivo.AcaoEfetuada = TipoAcaoEfetuada.Atualizado;

                            using (ConteudoWebNegocio conteudoWeb = new())
                            {
                                try
                                {
                                    conteudoWeb.Conexao = ConexaoLoja;
                                    conteudoWeb.Conexao.Open();

                                    conteudoWeb.Chave = "WEB_SEQUENCIAL";
                                    // Looks up the row by WEB_SEQUENCIAL; if it isn't found, the
                                    // entry is marked Atualizado but Sucesso is not set.
                                    if (conteudoWeb.Localiza(arquivo.SequencialReferenciado))
                                    {
                                        // Rebuilds the ZIP from the web content base folder and
                                        // the entity's file id, and keeps the temporary folder
                                        // that is returned on the business object.
                                        conteudoWeb.UltimaPastaTemporariaCriada = ArquivoMidia.AtualizaArquivoZIP(conteudoWeb.Conexao, FuncoesGerais.CaminhoPastaConteudoWeb, conteudoWeb.Entidade.IdArquivo);
                                        arquivo.Sucesso = true;
                                    }
                                }
                                finally
                                {
                                    if (conteudoWeb.Conexao.State == System.Data.ConnectionState.Open)
                                        conteudoWeb.Conexao.Close();
                                }
                            }
                        }
                        else
                            arquivo.Sucesso = true;
                    }
                }
                else
                {
                    // Rows with no linked file are linked: the located row is saved only after the
                    // folder checks below pass.
                    arquivo.AcaoEfetuada = TipoAcaoEfetuada.Vinculado;
                    using (ConteudoWebNegocio conteudoWeb = new())
                    {
                        try
                        {
                            conteudoWeb.Conexao = ConexaoLoja;
                            conteudoWeb.Conexao.Open();

                            conteudoWeb.Chave = "WEB_SEQUENCIAL";
                            if (conteudoWeb.Localiza(arquivo.SequencialReferenciado))
                            {
                                //Verifica se o diretório existe antes de salvar
                                if (Directory.Exists(arquivo.CaminhoArquivo))
                                {
                                    //Coloca limite de 512MB de imagem na pasta
                                    long tamanhoDir = 0;
                                    DirectoryInfo di = new DirectoryInfo(arquivo.CaminhoArquivo);

                                    // The limit is 512 × 1024 × 1024 = 536870912 bytes; the helper
                                    // fills tamanhoDir through ref with the measured size.
                                    bool dentroDoTamMax = FuncoesGerais.DiretorioDentroDoTamanhoMaximo(di, 536870912L, ref tamanhoDir);

                                    if (!dentroDoTamMax)
                                    {
                                        arquivo.Sucesso = false;
                                        // This class sets no culture, so the digit grouping in
                                        // this message follows the calling thread's current
                                        // culture.
                                        arquivo.Erro = string.Format("O diterório está acima do tamanho máximo de {0:n0} bytes permitido.", 536870912);
                                        // Returning from inside the try still runs the finally,
                                        // which closes the connection.
                                        return;
                                    }

                                    conteudoWeb.Salva();
                                    arquivo.Sucesso = true;
                                }
                                else
                                {
                                    // A folder that doesn't exist fails the row without a save.
                                    arquivo.Sucesso = false;
                                    arquivo.Erro = "Diretório não existe!";
                                }
                            }
                        }
                        finally
                        {
                            if (conteudoWeb.Conexao.State == System.Data.ConnectionState.Open)
                                conteudoWeb.Conexao.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in either branch, such as Open, Localiza, Salva or the ZIP rebuild,
                // ends here as Sucesso false with the exception message.
                arquivo.Sucesso = false;
                arquivo.Erro = ex.Message;
            }
        }
    }
}
