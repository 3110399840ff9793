/*
 * Serves the IMitWcf operations used by store display players, ticket totems and price-table
 * screens, each one resolving a per-store SQL Server connection and returning records, files or
 * JSON. Most operations first decrypt the session string with ValidaSessaoV2, which yields the
 * device MAC address or throws. They then find the store database that holds that device by
 * scanning every store in the configuration file, and a hit is kept for up to 120 seconds in a
 * static cache shared by MAC and GUID keys. Totem calls identify the device by GUID or store name
 * instead of a session. Ticket operations write rows in the store database and push framed
 * messages over one static TCP client, under a static lock, with a background keep-alive thread
 * started on first use.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Data;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using System.Web;
using Alnolor.Componentes;
using Logger = Alnolor.Componentes.Logger;
using Alnolor.MIT.Comuns;
using Alnolor.MIT.MobileLib;
using Alnolor.MIT.Comuns.Enumerates;
using Alnolor.MIT.MobileLib.Enumerates;
using Alnolor.MIT.Comuns.GradeLight;
using Alnolor.MIT.MobileLib.GradeLight;
using Alnolor.MIT.Comuns.Helper;
using Alnolor.MIT.Comuns.Helpers;
using Alnolor.MIT.MobileLib.Implementation;
using Alnolor.MIT.MobileLib.Integracao;
using Alnolor.MIT.Comuns.TO;
using Alnolor.MIT.Comuns.VO;
using Alnolor.MIT.MobileLib.Integracao;
using Alnolor.MIT.MobileLib.TO;
using Alnolor.MIT.MobileLib.VO;

namespace MIT_MAN_WCF
{
    /// <summary>
    /// Instances carry no state of their own. The store cache, the TCP client, the protocol framer,
    /// the keep-alive thread and the log purge date are static, so every service instance in the
    /// process shares them.
    /// </summary>
    public class MitWcf : IMitWcf
    {
        /// <summary>
        /// Groups the constants read by the two session validators.
        /// </summary>
        private struct CONSTANTES
        {
            /// <summary>
            /// Key passed to DescriptografarSessaoV1 by ValidaSessaoV1 only. ValidaSessaoV2
            /// decrypts without it.
            /// </summary>
            public const string CHAVE_CR = "CHAVE_SESSAO_V1_PLACEHOLDER";
            /// <summary>
            /// Layout of the expiry field inside a decrypted session: 14 digits from year to
            /// second, parsed with the invariant culture. A value with separators or fewer digits
            /// makes ParseExact throw, so the session fails with that exception.
            /// </summary>
            public const string FORMATO_DATA_STRING = "yyyyMMddHHmmss";
        }

        #region Atributos/Construtores

        /// <summary>
        /// Cache para pesquisa de loja, melhora performance evitando leitura de arquivo para cada requisição
        /// </summary>
        private static SortedList<string, string> _cacheLojas = new SortedList<string, string>();

        /// <summary>
        ///  Espera 2 minutos para recriar o cache de lojas
        /// </summary>
        private static Stopwatch _swCacheLojas = new Stopwatch();

        /// <summary>
        /// The single TCP connection to the server named in the manager settings, shared by all
        /// requests and the keep-alive thread. EnviaMsgParaMitServer builds it again whenever it is
        /// null or reports itself disconnected.
        /// </summary>
        private static TCPClientAlnolor _clientTol = null;
        /// <summary>
        /// Protocol framer paired with _clientTol. It is thrown away whenever the client is
        /// rebuilt, so the next message creates a new one with the current encryption key.
        /// </summary>
        private static PTOL _ptol = null;
        /// <summary>
        /// Keep-alive thread. InstanciaThreadKeepAlive creates it at most once per process, and a
        /// non-null value is what stops a second thread from starting.
        /// </summary>
        private static Thread _threadKeepAliveTCP = null;
        /// <summary>
        /// Loop condition for KeepAliveMitController. It is also handed by reference to the wait
        /// between keep-alive messages, and it is set to true just before the thread starts.
        /// </summary>
        private static bool _threadKeepAlive = false;
        /// <summary>
        /// Day of the last log purge requested by RegistrarLogPlayer. Starting at DateTime.MinValue
        /// makes the first log batch after the process starts ask for a purge.
        /// </summary>
        private static DateTime _ultimaLimpezaLog = DateTime.MinValue;
        /// <summary>
        /// Monitor for every send through _clientTol, so a request and the keep-alive loop never
        /// frame or write at the same time.
        /// </summary>
        private static object _lock = new object();
        #endregion

        #region Mit Cast (Most wanted)

        /// <summary>
        /// Busca Mit Cast
        /// </summary>
        /// <param name="dadosSessao"></param>
        /// <returns></returns>
        public MitCastProVO BuscaMitCast(string dadosSessao)
        {
            // Returns the MITCastPro record registered for the session's MAC, or an empty
            // MitCastProVO when the store has no row for it. ValidaSessaoV2 returns true or
            // throws, so a bad session reaches the catch below, which logs the stack trace and
            // rethrows.
            try
            {
                string macAddress = string.Empty;
                if (ValidaSessaoV2(dadosSessao, out macAddress))
                {
                    // Resolves the store database through the shared MAC cache, scanning all
                    // stores on a miss.
                    string cnx = this.ConexaoLojaDoMitCastPro(macAddress);

                    using (MITCastPro mPro = new MITCastPro())
                    {
                        mPro.StringConexao = cnx;
                        List<MitCastProVO> listaMitCast = mPro.SelecionaMitsPeloMac(macAddress); //de momento, só há um mit associado por mac
                        // An empty list yields a new empty MitCastProVO instead of null. With
                        // several rows only the first is returned.
                        return (!listaMitCast.Any()) ? new MitCastProVO() : listaMitCast.FirstOrDefault();
                    }
                }
                else
                {
                    LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name,
                        $"MAC inválido: {macAddress}",
                        Logger.CategoriaLogAplicacao.ERROPLAYER);
                    return new MitCastProVO();
                }
            }
            catch (Exception ex) { LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.StackTrace, Logger.CategoriaLogAplicacao.ERRO); throw ex; }
        }

        /// <summary>
        /// Obtém senhas Mit Cast
        /// </summary>
        /// <returns></returns>
        public List<ControleSenhasVO> ObtemSenhasMitCastPro(string sessao, string ultimoIP, string versao)
        {
            // Polls the tickets waiting for the session's MITCastPro. It refreshes the player's
            // last IP and version, reads the tickets filtered by the player's associated scales,
            // and deletes the rows it read. On any failure it logs the error and returns null or
            // whatever had been read.
            string macAddress = string.Empty;
            List<ControleSenhasVO> lstSenhas = null;

            try
            {
                // The boolean result is not needed, because a failed validation throws straight to
                // the catch and leaves lstSenhas null.
                ValidaSessaoV2(sessao, out macAddress);

                // BuscaMitCast validates the same session again. It returns an empty object, not
                // null, when nothing matches, and in that case the block below runs with that
                // object's default values.
                MitCastProVO mitCastPro = this.BuscaMitCast(sessao);
                if (mitCastPro != null)
                {
                    // The scale list narrows which tickets are read. A missing list stays null and
                    // is passed on as null.
                    int[] balancasAssociadas = null;
                    if (mitCastPro.ListaBalancasAssociadas != null)
                        balancasAssociadas = mitCastPro.ListaBalancasAssociadas.ToArray();

                    // A null connection means no configured store has this MAC, and the method
                    // returns null without touching the ticket tables.
                    string cnx = ConexaoLojaDoMitCastPro(macAddress);
                    if (cnx == null)
                        return null;

                    using (MITCastPro mitCastProNegocio = new MITCastPro())
                    {
                        mitCastProNegocio.StringConexao = cnx;
                        // The caller's IP and version are written on the player row before any
                        // tickets are read, so every poll that gets this far refreshes them.
                        mitCastProNegocio.AtualizaDadosRequisicao(mitCastPro.Sequencial, ultimoIP, versao);
                    }

                    using (ControleSenhas controleSenhas = new ControleSenhas())
                    {
                        controleSenhas.StringConexao = cnx;
                        // Tickets are read by the internal Sequencial, with 0 as the second
                        // argument and the scale filter as the third.
                        lstSenhas = controleSenhas.ObtemSenhasMitCastPro(mitCastPro.Sequencial, 0, balancasAssociadas);

                        // The list goes to ExcluiSenhasMitLight only when one came back, so a
                        // failed read deletes nothing.
                        if (lstSenhas != null)
                        {
                            //Exclui todas as senhas apartir da última
                            controleSenhas.ExcluiSenhasMitLight(lstSenhas);
                        }
                    }
                }
            }
            catch (Exception ex) { LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.ToString(), Logger.CategoriaLogAplicacao.ERRO); }

            // Returns the tickets as read before deletion, or null when validation, lookup or
            // reading failed.
            return lstSenhas;
        }

        /// <summary>
        /// Cast - Retorna hash da grade (Não usar v7)
        /// </summary>
        /// <param name="id"></param>
        /// <param name="dadosSessao"></param>
        /// <returns></returns>
        public string ObtemHashGradeMITCast(int id, string dadosSessao)
        {
            //Obtem informações referentes ao modelo de grade para efetuar o download do player.
            try
            {
                // Only the MAC taken from the session is used, and its only job here is to pick
                // which store database is searched. A failed validation throws to the catch, which
                // logs and rethrows.
                ValidaSessaoV2(dadosSessao, out string macAddress);
                string cnx = ConexaoLojaDoMitCastPro(macAddress);

                MitCastProVO mitCastPro;
                using(MITCastPro mitCastProNegocio = new MITCastPro())
                {
                    mitCastProNegocio.StringConexao = cnx;
                    // The player is loaded by the id argument, not by the MAC.
                    mitCastPro = mitCastProNegocio.GetMit(id);
                }

                // Returns the stored grid hash. A null from GetMit makes this line throw, which
                // the catch logs and rethrows.
                return mitCastPro.UltimoHashSalvo;
            }
            catch (Exception ex) { LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.StackTrace, Logger.CategoriaLogAplicacao.ERRO); throw ex; }
        }

        /// <summary>
        /// Cast - Retorna mit com programação
        /// </summary>
        /// <param name="dadosSessao"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public string ObtemObjetoMitCompleto(string dadosSessao, int id)
        {
            //Obtem informações referentes ao modelo de grade para efetuar o download do player.
            try
            {
                // Returns, as JSON, the MITCastPro with the given id, its programming, its
                // department name and the file names of its media. A missing player raises an
                // exception, which is logged and rethrown.
                MitCastProVO mitCastPro = new MitCastProVO();
                string nomeDepto;
                // A session that fails validation throws inside ValidaSessaoV2. The else branch
                // raises its own exception with the MAC in the message.
                if (this.ValidaSessaoV2(dadosSessao, out string macAddress))
                {
                    string cnx = ConexaoLojaDoMitCastPro(macAddress);

                    using (MITCastPro mitCastProNegocio = new MITCastPro())
                    {
                        mitCastProNegocio.StringConexao = cnx;
                        // Loads the player and its programming by id from the store found for the
                        // session's MAC.
                        mitCastPro = mitCastProNegocio.GetMitComProgramacao(id);
                    }

                    if (mitCastPro == null)
                        throw new Exception("Dados de sessão não batem com o mit pesquisado.");

                    using (Departamento depto = new Departamento())
                    {
                        depto.StringConexao = cnx;
                        // Looks up the department by DPT_CODIGO using the player's
                        // CodigoDepartamento. Its Nome becomes the last argument of MitCastTO.
                        depto.Localiza("DPT_CODIGO", mitCastPro.CodigoDepartamento.ToString());
                        nomeDepto = depto.Entidade.Nome;
                    }

                    // Converts the Comuns programming objects into new MobileLib objects before
                    // they go into the transfer object.
                    var programacao = this.ObtemMitCastProProgramacao(mitCastPro.Programacao); // copiando pois serialização não suporta copia de propriedades virtuais
                    MitCastTO mitCast = new MitCastTO(mitCastPro.Sequencial, mitCastPro.PosicaoDisplay, programacao, nomeDepto);
                    // Sets the file name of each media item, using the same store connection,
                    // before the object is serialized.
                    PreencheNomeMidiasCastPro(mitCast, cnx);
                    // FuncoesGerais.SerializaEmJSON turns the whole MitCastTO into the string
                    // returned to the player.
                    return FuncoesGerais.SerializaEmJSON(mitCast);
                }
                else
                {
                    throw new Exception($"MAC inválido: {macAddress}");
                }
            }
            catch (Exception ex) { LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.StackTrace, Logger.CategoriaLogAplicacao.ERRO); throw ex; }
        }

        /// <summary>
        /// Flattens the content items of all programmings' grids into one list and sets NomeArquivo
        /// on each item that has a Midia. Items without media are left as they are. For example,
        /// two programmings with three and two contents give five items to check.
        /// </summary>
        private void PreencheNomeMidiasCastPro(MitCastTO mitCast, string stringConexao)
        {
            List<MitCastConteudo> conteudos = mitCast.Programacoes.SelectMany(programacao => programacao.Grade.Conteudo).ToList();
            foreach (var conteudo in conteudos)
            {
                if (conteudo.Midia != null)
                    conteudo.Midia.NomeArquivo = MetodosShared.ObtemNomeArquivoCastPro(conteudo.Midia.Id, conteudo.Midia.TipoMidia, stringConexao);
            }
        }

        /// <summary>
        /// Builds a parallel list of MobileLib programming objects. Each source's properties are
        /// copied with MetodosShared.CopiaPropriedades, and its Grade is copied into a new
        /// GradeCastProVO, so the output holds new objects rather than the Comuns ones. Order and
        /// count follow the input list, and a null input throws in the foreach.
        /// </summary>
        private List<Alnolor.MIT.MobileLib.VO.ProgramacaoMITCastProVO> ObtemMitCastProProgramacao(List<Alnolor.MIT.Comuns.VO.ProgramacaoMITCastProVO> programacoesVO)
        {
            var programacoes = new List<Alnolor.MIT.MobileLib.VO.ProgramacaoMITCastProVO>();
            // evitando ciclo infinito no JSON
            foreach (var programacaoVO in programacoesVO)
            {
                var programacao = new Alnolor.MIT.MobileLib.VO.ProgramacaoMITCastProVO();
                MetodosShared.CopiaPropriedades(programacaoVO, programacao);
                // Grade is set to a new object after the first copy and filled by a second copy,
                // so the returned grid is separate from the source grid.
                programacao.Grade = new Alnolor.MIT.MobileLib.VO.GradeCastProVO();
                MetodosShared.CopiaPropriedades(programacaoVO.Grade, programacao.Grade);
                programacoes.Add(programacao);
            }
            return programacoes;
        }

        /// <summary>
        /// Returns the programming list of the player with the given id, after setting the same
        /// news speed on every entry. Errors are logged and rethrown.
        /// </summary>
        public List<Alnolor.MIT.Comuns.VO.ProgramacaoMITCastProVO> BuscaProgramacaoPorMit(string dadosSessao, int idMit)
        {
            try
            {
                string macAddress = string.Empty;
                this.ValidaSessaoV2(dadosSessao, out macAddress);

                if (!ValidaSessaoV2(dadosSessao, out macAddress))
                {
                    LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name,
                        $"MAC inválido: {macAddress}",
                        Logger.CategoriaLogAplicacao.ERROPLAYER);
                    return new List<Alnolor.MIT.Comuns.VO.ProgramacaoMITCastProVO>();
                }

                string cnx = ConexaoLojaDoMitCastPro(macAddress);

                using (MITCastPro mitCastPro = new MITCastPro())
                {
                    mitCastPro.StringConexao = cnx;
                    // Posiciona loads the player by id into Entidade. The MAC only chose the store
                    // database.
                    mitCastPro.Posiciona(idMit);
                    // Each programming's stored speed is overwritten before the list goes back to
                    // the caller.
                    foreach (var programacoes in mitCastPro.Entidade?.Programacao)
                    {
                        programacoes.VelocidadeNoticia = VelocidadeNoticiaEnum.CASTPROV2; //200
                    }
                    // The returned list is the same instance that was just modified.
                    return mitCastPro.Entidade?.Programacao;
                }
            }
            catch (Exception ex) { LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.StackTrace, Logger.CategoriaLogAplicacao.ERRO); throw ex; }
        }

        /// <summary>
        /// Busca arquivo de mídia em Base64
        /// </summary>
        /// <param name="arquivo"></param>
        /// <param name="dadosSessao"></param>
        /// <returns></returns>
        public string BuscaArquivoMidia(int arquivo, string dadosSessao)
        {
            // Returns the bytes of one media file as a single Base64 string, so a 3-byte file
            // becomes 4 characters. Errors are logged and rethrown.
            try
            {
                string macAddress = string.Empty;
                ValidaSessaoV2(dadosSessao, out macAddress);
                string cnx = ConexaoLojaDoMitCastPro(macAddress);

                using (Alnolor.MIT.Comuns.ArquivoMidia arqMidia = new Alnolor.MIT.Comuns.ArquivoMidia())
                {
                    arqMidia.StringConexao = cnx;
                    // Reads the whole file into memory by its id from the store database.
                    var cp = arqMidia.ObtemByteArquivos(arquivo, cnx);
                    return Convert.ToBase64String(cp);
                }
            }
            catch (Exception ex) { LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.StackTrace, Logger.CategoriaLogAplicacao.ERRO); throw ex; }
        }

        /// <summary>
        /// Busca os arquivos das mídias informadas
        /// </summary>
        /// <param name="listaConteudosSerializada"></param>
        /// <param name="dadosSessao"></param>
        /// <returns></returns>
        public string BuscaArquivosMidiasV2(string listaConteudosSerializada, string dadosSessao)
        {
            // Returns, as JSON, the name, bytes and MD5 of each file behind a list of media ids.
            // Any missing file fails the whole request.
            try
            {
                string macAddress = string.Empty;
                this.ValidaSessaoV2(dadosSessao, out macAddress);
                string cnx = ConexaoLojaDoMitCastPro(macAddress);

                // The input is a JSON array of integers, such as [5,9].
                List<int> listaConteudos = JsonConvert.DeserializeObject<List<int>>(listaConteudosSerializada);
                List<ConteudoCastTO> listaConteudoRetorno = new List<ConteudoCastTO>();
                using (Alnolor.MIT.Comuns.ArquivoMidia arqMidia = new Alnolor.MIT.Comuns.ArquivoMidia())
                {
                    arqMidia.StringConexao = cnx;
                    foreach (var idMidia in listaConteudos)
                    {
                        ConteudoCastTO arquivoRetorno = new ConteudoCastTO();

                        // Maps the media id to the ARQ_SEQUENCIAL of its file. The Id sent back is
                        // this file id, not the media id received.
                        int idArquivoMidia = FuncoesGerais.ObtemIdArquivoMidia(idMidia, cnx);
                        // One missing file throws and aborts the request, so no partial list is
                        // returned.
                        if (arqMidia.Localiza("ARQ_SEQUENCIAL", idArquivoMidia.ToString(), true))
                        {
                            arquivoRetorno.Id = idArquivoMidia;
                            arquivoRetorno.NomeArquivo = arqMidia.Entidade.NomeDoArquivo;
                            arquivoRetorno.BytesArquivo = arqMidia.Entidade.Arquivo;
                            arquivoRetorno.Checksum = arqMidia.Entidade.MD5;
                            // Files travel inline in this response, so the URL field is set to
                            // empty.
                            arquivoRetorno.CaminhoURL = string.Empty;
                            listaConteudoRetorno.Add(arquivoRetorno);
                        }
                        else
                            throw new Exception($"Arquivo {idArquivoMidia} não encontrado");
                    }
                }
                // Newtonsoft.Json writes each byte array as a Base64 string, so the response grows
                // with the combined size of all requested files.
                string listaArquivos = JsonConvert.SerializeObject(listaConteudoRetorno);
                return listaArquivos;
            }
            catch (Exception ex) { LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.StackTrace, Logger.CategoriaLogAplicacao.ERRO); throw ex; }
        }

        /// <summary>
        /// Returns native media files as JSON. Their ids are looked up in the global database, and
        /// the session only has to be valid, since its MAC plays no part in the lookup.
        /// </summary>
        public string BuscaArquivosMidiasNativasV1(string listaConteudosSerializada, string dadosSessao)
        {
            try
            {
                string macAddress = string.Empty;
                this.ValidaSessaoV2(dadosSessao, out macAddress);

                List<int> listaConteudos = JsonConvert.DeserializeObject<List<int>>(listaConteudosSerializada);
                List<ConteudoCastTO> listaConteudoRetorno = new List<ConteudoCastTO>();

                using (ArquivoMidiaNativa arqMidiaNativa = new ArquivoMidiaNativa())
                {
                    // The global connection string replaces the store connection used by the other
                    // file operations.
                    arqMidiaNativa.StringConexao = FuncoesBanco.ObtemConnectionStringGlobal();
                    foreach (var sequencial in listaConteudos)
                    {
                        ConteudoCastTO arquivoRetorno = new ConteudoCastTO();

                        if (arqMidiaNativa.Localiza("ARQ_SEQUENCIAL", sequencial.ToString(), true))
                        {
                            arquivoRetorno.Id = sequencial;
                            // The file name is the description with spaces turned into underscores
                            // plus a .jpeg extension, so Promo Semana becomes Promo_Semana.jpeg.
                            arquivoRetorno.NomeArquivo = $"{arqMidiaNativa.Entidade.Descricao.Replace(" ", "_")}.jpeg";
                            arquivoRetorno.BytesArquivo = arqMidiaNativa.Entidade.Conteudo;
                            arquivoRetorno.Checksum = arqMidiaNativa.Entidade.MD5;
                            listaConteudoRetorno.Add(arquivoRetorno);
                        }
                        else
                            throw new Exception($"Arquivo {sequencial} não encontrado");
                    }
                }
                string listaArquivos = JsonConvert.SerializeObject(listaConteudoRetorno);
                return listaArquivos;
            }
            catch (Exception ex) { LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.StackTrace, Logger.CategoriaLogAplicacao.ERRO); throw ex; }
        }

        /// <summary>
        /// Returns only ids and URLs, with no file bytes, as JSON. A null URL for any id throws and
        /// fails the whole batch.
        /// </summary>
        public string BuscaURLMidiasV1(string listaConteudosSerializada, string dadosSessao)
        {
            try
            {
                string macAddress = string.Empty;
                this.ValidaSessaoV2(dadosSessao, out macAddress);

                List<int> listaConteudos = JsonConvert.DeserializeObject<List<int>>(listaConteudosSerializada);
                List<ConteudoCastTO> listaConteudoRetorno = new List<ConteudoCastTO>();
                string cnx = ConexaoLojaDoMitCastPro(macAddress);

                foreach (var sequencial in listaConteudos)
                {
                    // Resolves the URL in the player's store. An empty string is accepted and
                    // returned, and only null is rejected.
                    string caminhoURL = FuncoesGerais.ObtemUrlImagemVideo(sequencial, cnx);
                    if (caminhoURL != null)
                    {
                        ConteudoCastTO arquivoRetorno = new ConteudoCastTO(); ;
                        arquivoRetorno.Id = sequencial;
                        arquivoRetorno.CaminhoURL = caminhoURL;
                        listaConteudoRetorno.Add(arquivoRetorno);
                    }
                    else
                        throw new Exception($"Caminho URL de {sequencial} não encontrado");
                }
                string listaArquivos = JsonConvert.SerializeObject(listaConteudoRetorno);
                return listaArquivos;
            }
            catch (Exception ex) { LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.StackTrace, Logger.CategoriaLogAplicacao.ERRO); throw ex; }
        }

        /// <summary>
        /// Busca Informações Tabela de Preço
        /// </summary>
        /// <param name="listaConteudosSerializada"></param>
        /// <param name="dadosSessao"></param>
        /// <returns>JSON com as informações das tabelas</returns>
        public string ObtemInformacoesTabela(string listaConteudosSerializada, string dadosSessao)
        {
            // Returns, as JSON, the id, page count and update date of each requested price table.
            // A missing table id fails the whole request.
            try
            {
                string macAddress = string.Empty;
                this.ValidaSessaoV2(dadosSessao, out macAddress);
                string cnx = ConexaoLojaDoMitCastPro(macAddress);

                List<int> listaConteudos = JsonConvert.DeserializeObject<List<int>>(listaConteudosSerializada);
                List<MitCastTabela> listaConteudoRetorno = new List<MitCastTabela>();
                using (TabelaPreco tbPreco = new TabelaPreco())
                {
                    tbPreco.StringConexao = cnx;
                    foreach (var sequencial in listaConteudos)
                    {
                        MitCastTabela tabela = new MitCastTabela();
                        if (tbPreco.Localiza("TPR_SEQUENCIAL", sequencial.ToString(), true))
                        {
                            tabela.Id = tbPreco.Entidade.Sequencial;
                            // The page count comes from ObtemQtdLinhasTabela for the table's
                            // Sequencial.
                            tabela.NumeroPaginas = tbPreco.ObtemQtdLinhasTabela(tabela.Id);
                            // DataAtualizacao becomes the later of the table date and its newest
                            // item date, so a changed item shows up as a change to the table.
                            this.PreencheDataAtualizacaoTabelaCastPro(tabela, tbPreco.Entidade, cnx);
                            listaConteudoRetorno.Add(tabela);
                        }
                        else
                            throw new Exception($"Arquivo {sequencial} não encontrado");
                    }
                }
                string listaConteudosRetorno = JsonConvert.SerializeObject(listaConteudoRetorno);
                return listaConteudosRetorno;
            }
            catch (Exception ex) { LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.StackTrace, Logger.CategoriaLogAplicacao.ERRO); throw ex; }
        }

        /// <summary>
        /// Busca os arquivos das tabelas informadas
        /// </summary>
        /// <param name="listaConteudosSerializada"></param>
        /// <param name="sessao"></param>
        /// <param name="largura"></param>
        /// <param name="altura"></param>
        /// <returns></returns>
        public string BuscaArquivosTabela(string listaConteudosSerializada, string sessao, float largura, float altura)
        {
            // Returns, as JSON, the file id, name and bytes for each requested id, without MD5 or
            // URL.
            try
            {
                string macAddress = string.Empty;
                this.ValidaSessaoV2(sessao, out macAddress);
                string cnx = ConexaoLojaDoMitCastPro(macAddress);

                List<int> listaConteudos = JsonConvert.DeserializeObject<List<int>>(listaConteudosSerializada);
                List<ConteudoCastTO> listaConteudoRetorno = new List<ConteudoCastTO>();
                using (Alnolor.MIT.Comuns.ArquivoMidia tbPreco = new Alnolor.MIT.Comuns.ArquivoMidia())
                {
                    tbPreco.StringConexao = cnx;
                    foreach (var sequencial in listaConteudos)
                    {
                        ConteudoCastTO arquivoRetorno = new ConteudoCastTO();

                        // Each requested id is first mapped to its file id. Unlike
                        // BuscaArquivosMidiasV2, no Localiza check runs before the bytes are read.
                        int idArquivoMidia = FuncoesGerais.ObtemIdArquivoMidia(sequencial, cnx);
                        arquivoRetorno.Id = idArquivoMidia;
                        // The name comes from the static ArquivoMidia.ObtemNomeArquivo, which
                        // takes only the id and not the store connection.
                        arquivoRetorno.NomeArquivo = Alnolor.MIT.Comuns.ArquivoMidia.ObtemNomeArquivo(idArquivoMidia);
                        arquivoRetorno.BytesArquivo = tbPreco.ObtemByteArquivos(idArquivoMidia, cnx);
                        listaConteudoRetorno.Add(arquivoRetorno);
                    }
                }
                string listaConteudosRetorno = JsonConvert.SerializeObject(listaConteudoRetorno);
                return listaConteudosRetorno;
            }
            catch (Exception ex) { LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.StackTrace, Logger.CategoriaLogAplicacao.ERRO); throw ex; }
        }

        #endregion

        #region Pre Cadastro Mit

        /// <summary>
        /// Pré cadastra o Mit CastPro
        /// </summary>
        public bool PreCadastraMITPlayerCast(string sessao, string IP, string Versao, string Loja, out int QtdLicencasRestantes, out int idMit, out string nomeMit, out int codigoMit, out int codigoLoja)
        {
            // All out values start at zero or empty, so a failure returns false with defined
            // values.
            bool retorno = false;
            QtdLicencasRestantes = 0;
            idMit = 0;
            codigoMit = 0;
            codigoLoja = 0;
            nomeMit = string.Empty;

            try
            {
                string macAddress = string.Empty;
                this.ValidaSessaoV2(sessao, out macAddress);

                SqlConnection cnxLoja = null;
                try
                {
                    // When the MAC is registered in a store, that store is used whatever Loja
                    // says. Only a MAC found in no store falls back to the store named by Loja.
                    string cnx = ConexaoLojaDoMitCastPro(macAddress);
                    if (cnx == null)
                    {
                        cnxLoja = FuncoesBanco.LojaSqlConnection(Loja);
                    }
                    else
                        cnxLoja = new SqlConnection(cnx);

                    // The remaining licence count is computed before the registration check, so
                    // the caller gets it even when the player already exists.
                    QtdLicencasRestantes = LicencasDisponveis(cnxLoja);
                    // An already registered MAC returns true and fills the out values from the
                    // existing row, without using up a licence.
                    if (MacJaCadastradoCastPro(cnxLoja, macAddress, out idMit, out nomeMit, out codigoMit, out codigoLoja))
                        retorno = true;
                    //Mesmo que as licenças estejam estorodas, a operação só é efetuada caso o mit já esteja cadastrado, 
                    //pois apenas atualiza o cadastro.
                    if (!retorno && QtdLicencasRestantes > 0)
                    {
                        // A new row is saved only while at least one licence is left. For example,
                        // with 10 licences and 10 counted rows, 0 are left and the method returns
                        // false.
                        retorno = MITCastPro.SalvaPreCadastroMitCastPro(macAddress, IP, Versao, Loja, cnxLoja, out idMit, out nomeMit, out codigoMit, out codigoLoja);
                    }
                }
                finally
                {
                    // The connection is closed and disposed on both paths. An exception is then
                    // logged by the outer catch, and retorno keeps the value it had.
                    if (cnxLoja != null)
                    {
                        cnxLoja.Close();
                        cnxLoja.Dispose();

                    }
                }
            }
            catch (Exception ex) { LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.ToString(), Logger.CategoriaLogAplicacao.ERRO); }

            return retorno;
        }

        #endregion

        #region Auxiliares

        /// <summary>
        /// Overload for callers that need only the connection string, not the player found during
        /// the store scan.
        /// </summary>
        private string ConexaoLojaDoMitCastPro(string macAddress)
        {
            return ConexaoLojaDoMitCastPro(macAddress, out MitCastProVO mitCastPro);
        }

        /// <summary>
        /// Pega string conexão da loja que o mit está cadastrado
        /// </summary>
        private string ConexaoLojaDoMitCastPro(string macAddress, out MitCastProVO mitCastPro)
        {
            // Returns the connection string of the first store whose database has a MITCastPro row
            // with this MAC, or null when none has one. Only hits are cached, so an unknown MAC
            // scans every configured store on each call. On a cache hit the out player stays null,
            // and only a scan fills it.
            mitCastPro = null;

            // The cache is replaced by an empty list when the stopwatch has never run or has run
            // more than 120 seconds. A lookup at 121 seconds therefore drops all entries,
            // including the totem GUIDs and light-player MACs that the sibling lookups store in
            // the same list.
            if (_cacheLojas == null || !_swCacheLojas.IsRunning || _swCacheLojas.Elapsed.TotalSeconds > 120)
            {
                lock (_cacheLojas)
                {
                    _swCacheLojas.Restart();
                    _cacheLojas = new SortedList<string, string>();
                }
            }

            // Entries hold connection strings only, so a hit cannot return the player itself.
            lock (_cacheLojas)
            {
                if (_cacheLojas.ContainsKey(macAddress))
                    return _cacheLojas[macAddress];
            }

            using (CheckBanco cb = new CheckBanco())
            {
                Lojas lojas = new Lojas();
                // The store list is read from the configuration file again on each cache miss.
                lojas.CarregaArquivoCFGLojas();

                foreach (LojaVO l in lojas.LojasCadastradas)
                {
                    // Each store's connection string is built from its saved configuration through
                    // CheckBanco.
                    string cnx = cb.CarregaStringViaConfiguracaoViaStream(l.Configuracao);

                    // A failing store is logged inside ObtemMitCastProPeloMacAddress and comes
                    // back as null, so the scan moves on to the next store.
                    mitCastPro = this.ObtemMitCastProPeloMacAddress(cnx, macAddress);

                    if (mitCastPro != null)
                    {
                        lock (_cacheLojas)
                        {
                            // Another request may have cached the same key in the meantime. The
                            // check avoids the exception SortedList.Add throws on a duplicate key.
                            if (!_cacheLojas.ContainsKey(macAddress))
                                _cacheLojas.Add(macAddress, cnx);
                        }
                        // Stores are tried in configuration order, and the first match wins.
                        return cnx;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Sets the table's update date to the newest item date when an item entity was loaded and
        /// that date is later than the table's own date. Otherwise the table date is kept. For
        /// example, a table saved at 09:00 with an item changed at 11:00 the same day reports
        /// 11:00.
        /// </summary>
        private void PreencheDataAtualizacaoTabelaCastPro(MitCastTabela mitCastTabela, TabelaPrecoVO tabelaDigitalVO, string conexao)
        {
            using (Item itemDigital = new Item())
            {
                itemDigital.StringConexao = conexao;
                DateTime dataAlteracaoItem = itemDigital.ObtemDataItemMaisAtualizadoFromTabela(mitCastTabela.Id);
                if (itemDigital.Entidade != null && dataAlteracaoItem.CompareTo(tabelaDigitalVO.Data) > 0)
                    mitCastTabela.DataAtualizacao = dataAlteracaoItem;
                else
                    mitCastTabela.DataAtualizacao = tabelaDigitalVO.Data;
            }
        }

        /// <summary>
        /// Loads the MITCastPro row by MCP_ENDERECO_MAC from one store. A department code of zero
        /// or below is replaced with the Sequencial of the store's first department. Returns null
        /// when the MAC is not there or when any step throws, and errors are only logged.
        /// </summary>
        private MitCastProVO ObtemMitCastProPeloMacAddress(string cnx, string macAddress)
        {
            MitCastProVO retorno = null;
            try
            {
                using (MITCastPro mPro = new MITCastPro())
                {
                    mPro.StringConexao = cnx;
                    if (mPro.Localiza("MCP_ENDERECO_MAC", macAddress, true))
                    {
                        retorno = mPro.Entidade;
                        if (mPro.Entidade.CodigoDepartamento <= 0)
                        {
                            using (Departamento depto = new Departamento())
                            {
                                depto.StringConexao = cnx;
                                depto.Primeiro();
                                retorno.CodigoDepartamento = depto.Entidade.Sequencial;
                            }
                        }
                    }
                }
            }
            catch (Exception ex) { LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.ToString(), Logger.CategoriaLogAplicacao.ERRO); }
            return retorno;
        }
        #endregion

        #region CATRACA EXTERNA
        /// <summary>
        /// Opens the caller's SqlConnection, searches MITCastPro by MCP_ENDERECO_MAC and closes the
        /// connection in finally. The connection is not disposed, so the caller still owns it. Any
        /// exception, including one from Open, is logged and reported as not registered.
        /// </summary>
        private static bool MacJaCadastradoCastPro(SqlConnection cnx, string mac, out string nomeMit)
        {
            bool retorno = false;
            nomeMit = string.Empty;
            try
            {
                using (MITCastPro mPro = new MITCastPro())
                {
                    try
                    {
                        mPro.Conexao = cnx;
                        mPro.Chave = "MCP_ENDERECO_MAC";
                        mPro.Conexao.Open();
                        if (mPro.Localiza(mac))
                        {
                            nomeMit = mPro.Entidade.Descricao;
                            retorno = true;
                        }
                        else
                        {
                            nomeMit = string.Empty;
                            retorno = false;
                        }
                    }
                    finally
                    {
                        mPro.Conexao.Close();
                    }
                }
            }
            catch (Exception ex) { LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.ToString(), Logger.CategoriaLogAplicacao.ERRO); }
            return retorno;
        }

        /// <summary>
        /// Verifica se o computador cadastrado ou não
        /// </summary>
        /// <param name="cnx"></param>
        /// <param name="mac"></param>
        /// <param name="idMit"></param>
        /// <param name="nomeMit"></param>
        /// <param name="codigoMit"></param>
        /// <param name="codigoLoja"></param>
        /// <returns></returns>
        private static bool MacJaCadastradoCastPro(SqlConnection cnx, string mac, out int idMit, out string nomeMit, out int codigoMit, out int codigoLoja)
        {
            // Same lookup as the overload above, but it also returns the row's Sequencial, its
            // Codigo converted to int and its store code. Every out value is reset when the MAC is
            // not found. A non-numeric Codigo throws, which is logged and returns false, with
            // nomeMit and idMit already assigned.
            bool retorno = false;
            nomeMit = string.Empty;
            idMit = 0;
            codigoMit = 0;
            codigoLoja = 0;
            try
            {
                using (MITCastPro mPro = new MITCastPro())
                {
                    try
                    {
                        mPro.Conexao = cnx;
                        mPro.Chave = "MCP_ENDERECO_MAC";
                        mPro.Conexao.Open();
                        if (mPro.Localiza(mac))
                        {
                            nomeMit = mPro.Entidade.Descricao;
                            idMit = mPro.Entidade.Sequencial;
                            codigoMit = Convert.ToInt32(mPro.Entidade.Codigo);
                            codigoLoja = mPro.Entidade.CodigoLoja;
                            retorno = true;
                        }
                        else
                        {
                            idMit = 0;
                            codigoMit = 0;
                            codigoLoja = 0;
                            nomeMit = string.Empty;
                            retorno = false;
                        }
                    }
                    finally
                    {
                        mPro.Conexao.Close();
                    }
                }
            }
            catch (Exception ex) { LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.ToString(), Logger.CategoriaLogAplicacao.ERRO); }
            return retorno;
        }
        #endregion

        #region Notícia Mit

        /// <summary>
        /// Mit Cast - Busca notícia
        /// </summary>
        /// <param name="listaConteudosSerializada"></param>
        /// <param name="dadosSessao"></param>
        /// <returns>JSON com as notícias</returns>
        public string ObtemNoticiasV1(string listaConteudosSerializada, string dadosSessao)
        {
            // Returns, as JSON, the text, speed, RSS interval and type of each requested news id
            // in the player's store.
            try
            {
                string macAddress = string.Empty;
                this.ValidaSessaoV2(dadosSessao, out macAddress);
                string cnx = ConexaoLojaDoMitCastPro(macAddress);

                List<int> listaConteudos = JsonConvert.DeserializeObject<List<int>>(listaConteudosSerializada);
                List<MitCastNoticia> listaConteudoRetorno = new List<MitCastNoticia>();
                using (Alnolor.MIT.Comuns.Noticia noticia = new Alnolor.MIT.Comuns.Noticia())
                {
                    noticia.StringConexao = cnx;
                    foreach (var sequencial in listaConteudos)
                    {
                        MitCastNoticia noticiaRetorno = new MitCastNoticia();
                        // A news id that is not found throws and fails the whole batch.
                        if (noticia.Localiza("NTC_SEQUENCIAL", sequencial.ToString(), true))
                        {
                            List<NoticiaVO> teste = new List<NoticiaVO>();
                            List<string> teste2 = new List<string>();

                            // GeraNoticias fills its output list from the loaded news and the
                            // logged store, and that list only decides whether this id is
                            // returned. The text below is taken from the entity. An id that
                            // generates nothing is left out without error.
                            noticia.GeraNoticias(null, InformacoesMIT.LojaLogada, teste, teste2);
                            if (teste.Count > 0)
                            {
                                noticiaRetorno.Id = sequencial;
                                string texto = string.Empty;
                                // RSS items return their title, and the other types return their
                                // text.
                                if (noticia.Entidade.TipoNoticia == TipoNoticia.RSS)
                                    texto = noticia.Entidade.Titulo;
                                else
                                    texto = noticia.Entidade.Texto;

                                // Angle brackets become numeric character references, so a<b is
                                // sent as a&#60;b.
                                noticiaRetorno.Texto = texto.Replace("<", "&#60;").Replace(">", "&#62;");
                                noticiaRetorno.Velocidade = noticia.Entidade.Velocidade;
                                noticiaRetorno.IntervaloAtualizacaoRSS = noticia.Entidade.IntervaloAtualizacaoRSS;
                                noticiaRetorno.TipoNoticia = noticia.Entidade.TipoNoticia;
                                listaConteudoRetorno.Add(noticiaRetorno);
                            }
                        }
                        else
                            throw new Exception($"Notícia {sequencial} não encontrada");
                    }
                }
                string listaConteudosRetorno = JsonConvert.SerializeObject(listaConteudoRetorno);
                return listaConteudosRetorno;
            }
            catch (Exception ex) { LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.StackTrace, Logger.CategoriaLogAplicacao.ERRO); throw ex; }
        }



        #endregion

        #region Conteúdo Web Mit

        /// <summary>
        /// Busca url do conteúdo web
        /// </summary>
        /// <param name="listaConteudosSerializada"></param>
        /// <param name="dadosSessao"></param>
        /// <returns>JSON com os conteúdos web</returns>
        public string ObtemConteudoWebProV1(string listaConteudosSerializada, string dadosSessao)
        {
            // Returns, as JSON, the type, link and main file name of each requested web content in
            // the player's store.
            try
            {
                string macAddress = string.Empty;
                ValidaSessaoV2(dadosSessao, out macAddress);
                string cnx = ConexaoLojaDoMitCastPro(macAddress);

                List<int> listaConteudos = JsonConvert.DeserializeObject<List<int>>(listaConteudosSerializada);
                List<MitCastConteudoWeb> listaConteudoRetorno = new List<MitCastConteudoWeb>();
                using (ConteudoWebNegocio conteudoWeb = new ConteudoWebNegocio())
                {
                    conteudoWeb.StringConexao = cnx;
                    foreach (var sequencial in listaConteudos)
                    {
                        MitCastConteudoWeb conteudoWebRetorno = new MitCastConteudoWeb();
                        if (conteudoWeb.Localiza("WEB_SEQUENCIAL", sequencial.ToString(), true))
                        {
                            ConteudoWebVO wm = new ConteudoWebVO();
                            wm = conteudoWeb.Entidade;
                            // A located row with a null entity or Sequencial 0 is skipped without
                            // error, while a failed Localiza throws.
                            if (wm != null && wm.Sequencial != 0)
                            {
                                conteudoWebRetorno.Id = sequencial;
                                conteudoWebRetorno.TipoConteudoWeb = wm.Tipo;
                                conteudoWebRetorno.URL = wm.Link;
                                conteudoWebRetorno.NomeArquivoPrincipal = wm.ArquivoPrincipal;
                                listaConteudoRetorno.Add(conteudoWebRetorno);
                            }
                        }
                        else
                            throw new Exception($"Conteudo {sequencial} não encontrado!");
                    }
                }
                string listaConteudosRetorno = JsonConvert.SerializeObject(listaConteudoRetorno);
                return listaConteudosRetorno;
            }
            catch (Exception ex) { LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.StackTrace, Logger.CategoriaLogAplicacao.ERRO); throw ex; }
        }

        #endregion

        #region Mídia

        /// <summary>
        /// Retorna caminho da mídia para exibição
        /// </summary>
        /// <param name="sessao"></param>
        /// <param name="sequencialConteudo"></param>
        /// <returns></returns>
        public string RetornaUrlMidiaCastProV1(string sessao, int sequencialConteudo, Alnolor.MIT.MobileLib.GradeLight.TipoConteudoLight tipoConteudo, out int idArquivo)
        {
            // Resolves the synchronized file path for a content item of a MITCastPro player and
            // returns it along with the file id. On any failure the result is an empty string and
            // idArquivo stays 0.
            idArquivo = 0;
            string macAddress = string.Empty;
            string urlRetorno = string.Empty;
            try
            {
                this.ValidaSessaoV2(sessao, out macAddress);

                using (ArquivoMidia arquivoMidia = new ArquivoMidia())
                {
                    // Only stores holding the MAC as a MITCastPro are searched. A null connection
                    // returns an empty string.
                    arquivoMidia.StringConexao = ConexaoLojaDoMitCastPro(macAddress);
                    if (arquivoMidia.StringConexao == null)
                        return string.Empty;

                    // ArquivoMidia picks the path from the content type, the MAC and the content
                    // sequence, and fills idArquivo.
                    urlRetorno = arquivoMidia.ObtemCaminhoArquivoSincronizado(tipoConteudo, macAddress, sequencialConteudo, out idArquivo);
                }
            }
            catch (Exception ex) { LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.ToString(), Logger.CategoriaLogAplicacao.ERRO); }
            return urlRetorno;
        }

        #endregion

        #region Cartaz MIT Cast
        /// <summary>
        /// Builds one poster entry per requested id through ObtemCartazZip and stamps each with the
        /// store's newest item date, then returns the list as JSON. The date is read again for
        /// every id.
        /// </summary>
        public string ObtemCartazV1(string listaConteudosSerializada, string dadosSessao)
        {
            try
            {
                string macAddress = string.Empty;
                this.ValidaSessaoV2(dadosSessao, out macAddress);
                string cnx = ConexaoLojaDoMitCastPro(macAddress);

                List<int> listaConteudos = JsonConvert.DeserializeObject<List<int>>(listaConteudosSerializada);
                List<MitCastCartaz> listaCartaz = new List<MitCastCartaz>();
                using (ArquivoMidia arquivoMidia = new ArquivoMidia())
                {
                    arquivoMidia.StringConexao = cnx;
                    using (Item item = new Item())
                    {
                        item.StringConexao = cnx;
                        foreach (var sequencial in listaConteudos)
                        {
                            MitCastCartaz cartazRetorno = arquivoMidia.ObtemCartazZip(sequencial, macAddress);
                            cartazRetorno.DataAtualizacao = item.ObtemDataItemMaisAtualizado();
                            listaCartaz.Add(cartazRetorno);
                        }
                    }
                }
                string listaConteudosRetorno = JsonConvert.SerializeObject(listaCartaz);
                return listaConteudosRetorno;
            }
            catch (Exception ex) { LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.StackTrace, Logger.CategoriaLogAplicacao.ERRO); throw ex; }
        }

        /// <summary>
        /// Returns only the poster's MD5 and the store's newest item date as JSON, so no poster
        /// bytes are sent.
        /// </summary>
        public string ObtemInformacoesCartazV1(int idCartaz, string dadosSessao)
        {
            try
            {
                MitCastCartaz cartaz = new MitCastCartaz();

                string macAddress = string.Empty;
                this.ValidaSessaoV2(dadosSessao, out macAddress);
                string cnx = ConexaoLojaDoMitCastPro(macAddress);

                using (ArquivoMidia arquivoMidia = new ArquivoMidia())
                {
                    arquivoMidia.StringConexao = cnx;
                    cartaz.MD5 = arquivoMidia.ObtemMD5Cartaz(idCartaz);
                }

                using (Item item = new Item())
                {
                    item.StringConexao = cnx;
                    cartaz.DataAtualizacao = item.ObtemDataItemMaisAtualizado();
                }

                return JsonConvert.SerializeObject(cartaz);
            }
            catch (Exception ex) { LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.StackTrace, Logger.CategoriaLogAplicacao.ERRO); throw ex; }
        }
        #endregion

        #region Atualização MIT Cast

        /// <summary>
        /// Verifica se existe atualização disponível para o MIT Cast Pro
        /// </summary>
        /// <param name="versaoAtual"></param>
        /// <param name="dadosSessao"></param>
        /// <returns></returns>
        public bool ExisteAtualizacaoCastProV1(string versaoAtual, string dadosSessao)
        {
            // Reports whether the version stored for MITCastPro in the player's store is newer
            // than the caller's.
            bool retorno = false;
            try
            {
                // A failed validation throws inside ValidaSessaoV2, and the catch turns it into
                // false rather than passing it on.
                if (!this.ValidaSessaoV2(dadosSessao, out string macAddress))
                    return retorno;

                string cnx = ConexaoLojaDoMitCastPro(macAddress);
                // Version.Parse compares each component numerically, so 1.2.10 counts as newer
                // than 1.2.9. A malformed string throws, and the result is false.
                Version versaoAtualConv = Version.Parse(versaoAtual);
                Version versaoNovaConv = null;

                using (var versao = new VersaoMitPlayerNegocio())
                {
                    versao.StringConexao = cnx;
                    // The stored version is taken from the first row of the store's version table.
                    versao.Primeiro();
                    string versaoCastPro = versao.Entidade.VersaoMitCastPro;
                    versaoNovaConv = Version.Parse(versaoCastPro);
                }

                if (versaoNovaConv != null)
                    retorno = versaoAtualConv < versaoNovaConv;
            }
            catch (Exception ex) { LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.ToString(), Logger.CategoriaLogAplicacao.ERRO); }

            return retorno;
        }

        /// <summary>
        /// Atualiza os dados da última requisição do MIT Cast Pro
        /// </summary>
        /// <param name="dadosSessao"></param>
        /// <param name="ultimoIP"></param>
        /// <param name="versaoAtual"></param>
        public void AtualizaConfiguracaoCastV1(string dadosSessao, string ultimoIP, string versaoAtual)
        {
            // Writes the caller's IP and version on the MITCastPro row for the session's MAC.
            // Nothing is returned, and failures are only logged.
            try
            {
                if (!this.ValidaSessaoV2(dadosSessao, out string macAddress))
                    return;

                string cnx = ConexaoLojaDoMitCastPro(macAddress);
                if (cnx == null)
                    return;

                // The player is read again from the store, because the store lookup's out value is
                // not requested here. A null player skips the update.
                MitCastProVO mitCastPro = this.ObtemMitCastProPeloMacAddress(cnx, macAddress);
                using (MITCastPro mitCastProNegocio = new MITCastPro())
                {
                    mitCastProNegocio.StringConexao = cnx;
                    if (mitCastPro != null)
                        mitCastProNegocio.AtualizaDadosRequisicao(mitCastPro.Sequencial, ultimoIP, versaoAtual);
                }
            }
            catch (Exception ex) { LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.ToString(), Logger.CategoriaLogAplicacao.ERRO); }
        }

        #endregion

        #region TOTEM SENHA

        #region METODOS NOVOS PHP
        /// <summary>
        /// Pré cadastra o totem
        /// </summary>
        public bool PreCadastraTotemSenha(string guid, EnumSistemaOperacional sistemaOperacional, string Versao, string Loja, out int idTotem, out string nomeTotem)
        {
            // Registers a totem by GUID, or reports it as already registered. There is no licence
            // limit. Failures are logged and return false.
            bool retorno = false;
            idTotem = 0;
            nomeTotem = string.Empty;

            try
            {
                SqlConnection cnxLoja = null;
                try
                {
                    // A GUID already found in some store uses that store's database, and Loja is
                    // used only for a GUID found nowhere.
                    string cnx = ConexaoLojaDoTotem(guid, out TotemSenhaVO totemSenha);
                    if (cnx == null)
                    {
                        cnxLoja = FuncoesBanco.LojaSqlConnection(Loja);
                    }
                    else
                        cnxLoja = new SqlConnection(cnx);

                    // A known GUID returns true and fills only nomeTotem, leaving idTotem at 0.
                    if (GuidJaCadastradoTotem(cnxLoja, guid, out nomeTotem))
                        retorno = true;
                    if (!retorno)
                    {
                        retorno = TotemSenha.SalvaPreCadastroTotem(guid, sistemaOperacional, Versao, cnxLoja, out idTotem, out nomeTotem);
                    }
                }
                finally
                {
                    if (cnxLoja != null)
                    {
                        cnxLoja.Close();
                        cnxLoja.Dispose();
                    }
                }
            }
            catch (Exception ex) { LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.ToString(), Logger.CategoriaLogAplicacao.ERRO); }

            return retorno;
        }

        /// <summary>
        /// Rotina para o totem obter as configurações básicas
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="Loja"></param>
        /// <param name="ipTotem"></param>
        /// <param name="ultimaAlteracao"></param>
        /// <param name="configuracoesTotem"></param>
        /// <returns></returns>
        public string ConfiguraTotem(string guid, string Loja, string ipTotem, DateTime ultimaAlteracao, string configuracoesTotem)
        {
            // Stores the totem's current IP and returns the manager's port, key, ICMP flag and TCP
            // service port as JSON.
            SqlConnection cnxLoja = null;
            // The store lookup runs before the try block, so an exception raised during it goes to
            // the caller.
            string cnx = ConexaoLojaDoTotem(guid, out TotemSenhaVO totemSenha);
            string retorno = string.Empty;
            try
            {
                if (cnx == null)
                {
                    cnxLoja = FuncoesBanco.LojaSqlConnection(Loja);
                }
                else
                    cnxLoja = new SqlConnection(cnx);

                using (TotemSenha totem = new TotemSenha())
                {
                    totem.Conexao = cnxLoja;
                    totem.Conexao.Open();
                    // Finds the totem by GUID on the connection opened just above, then saves its
                    // new IP before the configuration is built.
                    var totemBase = totem.SelecionaTotemPorGuid(guid);

                    if (totemBase != null)
                    {
                        totem.Entidade = totemBase;
                        totem.Entidade.Ip = ipTotem;
                        totem.Salva();

                        // The anonymous object fixes the JSON property names Porta, Criptografia,
                        // IcmpHabilitado and PortaTCP.
                        var infoManager = Lojas.CarregaConfigMitManager();
                        var config = new
                        {
                            Porta = Convert.ToInt32(infoManager["PORTA"]),
                            Criptografia = infoManager["CHAVE_CRIPTO"].ToString(),
                            IcmpHabilitado = Convert.ToBoolean(infoManager["UTILIZA_ICMP"]),
                            PortaTCP = Convert.ToInt32(infoManager["PORTA_WCF_TCP"])
                        };
                        retorno = JsonConvert.SerializeObject(config);
                    }
                    else
                        retorno = "Totem não existe.";
                }
            }
            catch (Exception ex) { LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.ToString(), Logger.CategoriaLogAplicacao.ERRO); }
            finally
            {
                if (cnxLoja != null)
                {
                    cnxLoja.Close();
                    cnxLoja.Dispose();
                }
            }

            return retorno;
        }

        /// <summary>
        /// Rotina para armazenar logs dos totens
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="nomeLoja"></param>
        /// <param name="logs"></param>
        public void RecebeLogTotem(string guid, string nomeLoja, string logs)
        {
            // Appends a totem's log lines to a text file named after the store and the totem
            // description.
            SqlConnection cnxLoja = null;
            string cnx = ConexaoLojaDoTotem(guid, out TotemSenhaVO totemSenha);
            try
            {
                if (logs != null)
                {
                    // Lines arrive joined by '|', and each piece becomes its own line in the file.
                    // A null logs argument does nothing.
                    string[] parteDosLogs = logs.Split('|');
                    if (cnx == null)
                    {
                        cnxLoja = FuncoesBanco.LojaSqlConnection(nomeLoja);
                    }
                    else
                        cnxLoja = new SqlConnection(cnx);

                    using (TotemSenha totem = new TotemSenha())
                    {
                        totem.Conexao = cnxLoja;
                        totem.Conexao.Open();
                        var totemBase = totem.SelecionaTotemPorGuid(guid);

                        if (totemBase != null)
                        {
                            var baseDir = AppDomain.CurrentDomain.BaseDirectory;
                            // Characters that are invalid in file names are dropped by splitting
                            // on them and joining the pieces with underscores. A totem described
                            // as Caixa/1 in store Centro therefore writes LOG_Centro_Caixa_1.txt.
                            string logNomeArquivo = string.Join("_", $"LOG_{nomeLoja}_{totemBase.Descricao}.txt".Split(Path.GetInvalidFileNameChars()));
                            // Files live in LOG\LOGS_TOTEM under the application base directory
                            // and keep growing across calls.
                            baseDir = System.IO.Path.Combine(baseDir, "LOG");
                            baseDir = System.IO.Path.Combine(baseDir, "LOGS_TOTEM");

                            if (!Directory.Exists(baseDir))
                            {
                                System.IO.Directory.CreateDirectory(baseDir);
                            }
                            baseDir = System.IO.Path.Combine(baseDir, logNomeArquivo);
                            foreach (string log in parteDosLogs)
                            {
                                if (!File.Exists(baseDir))
                                {
                                    File.Create(baseDir).Dispose();
                                }
                                File.AppendAllText(baseDir, log + Environment.NewLine);
                            }
                        }
                    }
                }
            }
            catch (Exception ex) { LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.ToString(), Logger.CategoriaLogAplicacao.ERRO); }
            finally
            {
                if (cnxLoja != null)
                {
                    cnxLoja.Close();
                    cnxLoja.Dispose();
                }
            }
        }

        /// <summary>
        /// Looks up a totem by TTS_GUID in one store database. Returns null when the totem is
        /// absent or an error occurs, and errors are only logged. ConexaoLojaDoTotem calls it for
        /// each store during its scan.
        /// </summary>
        public TotemSenhaVO ObtemTotemPeloGuid(string cnx, string guid)
        {
            TotemSenhaVO totemEncontrado = null;
            try
            {
                using (TotemSenha totemNegocio = new TotemSenha())
                {
                    totemNegocio.StringConexao = cnx;
                    if (totemNegocio.Localiza("TTS_GUID", guid, true))
                    {
                        totemEncontrado = totemNegocio.Entidade;
                    }
                }
            }
            catch (Exception ex) { LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.ToString(), Logger.CategoriaLogAplicacao.ERRO); }
            return totemEncontrado;
        }

        /// <summary>
        /// Checks a GUID on a caller-supplied SqlConnection, which it opens and closes but does not
        /// dispose. On a match the description becomes nomeTotem, and errors count as not
        /// registered.
        /// </summary>
        public bool GuidJaCadastradoTotem(SqlConnection cnx, string guid, out string nomeTotem)
        {
            bool retorno = false;
            nomeTotem = string.Empty;
            try
            {
                using (TotemSenha totemNegocio = new TotemSenha())
                {
                    try
                    {
                        totemNegocio.Conexao = cnx;
                        totemNegocio.Chave = "TTS_GUID";
                        totemNegocio.Conexao.Open();
                        if (totemNegocio.Localiza(totemNegocio.Chave, guid))
                        {
                            nomeTotem = totemNegocio.Entidade.Descricao;
                            retorno = true;
                        }
                        else
                        {
                            nomeTotem = string.Empty;
                            retorno = false;
                        }
                    }
                    finally
                    {
                        totemNegocio.Conexao.Close();
                    }
                }
            }
            catch (Exception ex) { LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.ToString(), Logger.CategoriaLogAplicacao.ERRO); }
            return retorno;
        }

        /// <summary>
        /// Same scan as ConexaoLojaDoMitCastPro, matching totems by GUID instead of MAC. GUID keys
        /// go into the same cache list as MAC keys, so the 120-second reset clears both kinds.
        /// </summary>
        private string ConexaoLojaDoTotem(string guid, out TotemSenhaVO totemSenha)
        {
            totemSenha = null;

            if (_cacheLojas == null || !_swCacheLojas.IsRunning || _swCacheLojas.Elapsed.TotalSeconds > 120)
            {
                lock (_cacheLojas)
                {
                    _swCacheLojas.Restart();
                    _cacheLojas = new SortedList<string, string>();
                }
            }

            lock (_cacheLojas)
            {
                if (_cacheLojas.ContainsKey(guid))
                    return _cacheLojas[guid];
            }

            using (CheckBanco cb = new CheckBanco())
            {
                Lojas lojas = new Lojas();
                lojas.CarregaArquivoCFGLojas();

                foreach (LojaVO l in lojas.LojasCadastradas)
                {
                    string cnx = cb.CarregaStringViaConfiguracaoViaStream(l.Configuracao);

                    totemSenha = this.ObtemTotemPeloGuid(cnx, guid);

                    if (totemSenha != null)
                    {
                        lock (_cacheLojas)
                        {
                            if (!_cacheLojas.ContainsKey(guid))
                                _cacheLojas.Add(guid, cnx);
                        }
                        return cnx;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Obtém todas as lojas cadastradas no TOTEM
        /// </summary>
        public List<string> ObtemListaLojasTotem(string guid, out bool JaCadastrado)
        {
            // Lists the names of the stores a totem may join, or only the store where its GUID is
            // already registered.
            JaCadastrado = false;
            List<string> lojasDisponiveis = new List<string>();
            try
            {
                Lojas lojas = new Lojas();
                lojas.CarregaArquivoCFGLojas();
                // This list of all store names is replaced on the next statement. The result holds
                // only stores that pass the communication check below.
                lojasDisponiveis = lojas.LojasCadastradas.Select(x => x.Nome).ToList();

                lojasDisponiveis = new List<string>();
                using (CheckBanco cb = new CheckBanco())
                {
                    foreach (LojaVO l in lojas.LojasCadastradas)
                    {
                        string cnx = cb.CarregaStringViaConfiguracaoViaStream(l.Configuracao);

                        // Stores whose database does not pass VerificaSeComputadorRespComunicacao
                        // are left out.
                        if (FuncoesGerais.VerificaSeComputadorRespComunicacao(cnx, l.Codigo))
                        {
                            // The new SqlConnection is handed to GuidJaCadastradoTotem, which
                            // opens and closes it.
                            SqlConnection cnxLoja = new SqlConnection(cnx);

                            // A registered GUID ends the loop and returns a one-element list with
                            // that store, with JaCadastrado set to true.
                            if (GuidJaCadastradoTotem(cnxLoja, guid, out string nomeTotem))
                            {
                                JaCadastrado = true;
                                lojasDisponiveis = new List<string>
                                {
                                    l.Nome
                                };

                                return lojasDisponiveis;
                            }
                            lojasDisponiveis.Add(l.Nome);
                        }
                    }
                }
                // The list is sorted only on the path where the GUID was not found. After an
                // exception, the partly built list is returned unsorted.
                lojasDisponiveis.Sort();
            }
            catch (Exception ex) { LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.ToString(), Logger.CategoriaLogAplicacao.ERRO); }

            return lojasDisponiveis;
        }
        #endregion

        #region TOTEM SENHA WCF
        /// <summary>
        /// Retorna os dados da Grade utilizada no Totem de Senhas.
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="nomeLoja"></param>
        /// <returns></returns>
        public TotemSenhaVO ObtemDadosGradeTotemV1(string guid, string nomeLoja)
        {
            // Loads the totem and its grid from the store that holds the GUID. No exception is
            // caught here, so failures go straight to the caller.
            SqlConnection cnxLoja = null;
            TotemSenhaVO totemSenhaVO = null;
            try
            {
                //Obtêm a string de conexão da loja pelo guid
                string cnx = ConexaoLojaDoTotem(guid, out TotemSenhaVO totemSenha);
                if (cnx == null)
                    throw new Exception("Guid não encontrado na loja.");

                using (TotemSenha totemNegocio = new TotemSenha())
                {
                    totemNegocio.StringConexao = cnx;
                    totemSenhaVO = totemNegocio.GetTotemComGrid(guid);
                }

                // Grid content is loaded only when IdGrid has a value other than 0. A null or 0
                // IdGrid leaves GridTotem as GetTotemComGrid returned it.
                if (totemSenhaVO.IdGrid is not 0 and not null)
                {
                    using (GridTotem grid = new GridTotem())
                    {
                        grid.StringConexao = cnx;
                        // The null check above means the cast to int cannot fail.
                        totemSenhaVO.GridTotem = grid.ObtemGridComConteudoParaTotemRequest((int)totemSenhaVO.IdGrid);
                    }
                }
            }
            finally
            {
                if (cnxLoja != null)
                {
                    cnxLoja.Close();
                    cnxLoja.Dispose();
                }
            }

            return totemSenhaVO;
        }

        /// <summary>
        /// Returns the Data of the totem's record, read from the store that holds its GUID.
        /// Failures reach the caller.
        /// </summary>
        public DateTime ObtemUltimaAtualizacaoTotemV1(string guid, string nomeLoja)
        {
            SqlConnection cnxLoja = null;
            TotemSenhaVO totemSenhaVO = null;
            try
            {
                //Obtêm a string de conexão da loja pelo guid
                string cnx = ConexaoLojaDoTotem(guid, out TotemSenhaVO totemSenha);
                if (cnx == null)
                    throw new Exception("Guid não encontrado na loja.");

                using (TotemSenha totemNegocio = new TotemSenha())
                {
                    totemNegocio.StringConexao = cnx;
                    totemSenhaVO = totemNegocio.GetTotemComGrid(guid);
                }

            }
            finally
            {
                if (cnxLoja != null)
                {
                    cnxLoja.Close();
                    cnxLoja.Dispose();
                }
            }

            // A null from GetTotemComGrid makes this line throw to the caller.
            return totemSenhaVO.Data;
        }

        /// <summary>
        /// Maps department names to their codes in the totem's store. Each name found adds its
        /// Codigo as key and Nome as value, and unknown names and repeated codes are skipped. For
        /// example, names A, B and A, with A's code 3 and B unknown, give {3: A}.
        /// </summary>
        public Dictionary<int, string> ObtemDeptosTotemV1(string guid, string[] listaDeptos, string nomeLoja)
        {
            Dictionary<int, string> dicionarioDeptos = new Dictionary<int, string>();
            try
            {
                string cnx = ConexaoLojaDoTotem(guid, out TotemSenhaVO totemSenha);
                if (cnx == null)
                    throw new Exception("Guid não encontrado na loja.");

                using (Departamento dep = new Departamento())
                {
                    dep.StringConexao = cnx;
                    var todosDeptos = dep.SelecionaListaDeptos();
                    for (int i = 0; i < listaDeptos.Length; i++)
                    {
                        if (todosDeptos.Exists(obj => obj.Nome == listaDeptos[i]))
                        {
                            DepartamentoVO departamento = todosDeptos.Where(d => d.Nome == listaDeptos[i]).FirstOrDefault();
                            // A non-numeric Codigo throws. The catch logs it and returns the
                            // entries added so far.
                            int codigoDeptoConvertido = Convert.ToInt32(departamento.Codigo);
                            if (!dicionarioDeptos.ContainsKey(codigoDeptoConvertido))
                            {
                                dicionarioDeptos.Add(codigoDeptoConvertido, departamento.Nome);
                            }
                        }
                    }
                }

            }
            catch (Exception ex) { LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.ToString(), Logger.CategoriaLogAplicacao.ERRO); }

            return dicionarioDeptos;
        }

        /// <summary>
        /// Busca os arquivos de mídia utilizados na grade.
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="idArquivo"></param>
        /// <param name="nomeLoja"></param>
        /// <returns></returns>
        public string BuscaArquivosMidiasTotemV1(string guid, int idArquivo, string nomeLoja)
        {
            // Returns one media file of the totem's store as Base64. Lookup and read errors are
            // not caught and reach the caller.
            SqlConnection cnxLoja = null;
            try
            {
                //Obtêm a string de conexão da loja pelo guid
                string cnx = ConexaoLojaDoTotem(guid, out TotemSenhaVO totemSenha);
                if (cnx == null)
                    throw new Exception("Guid não encontrado na loja.");

                using (ArquivoMidia arquivoMidia = new ArquivoMidia())
                {
                    arquivoMidia.StringConexao = cnx;
                    byte[] cp = arquivoMidia.ObtemByteArquivos(idArquivo, cnx);
                    // Null bytes drop past the using block to the "Arquivo não encontrado."
                    // exception.
                    if (cp != null)
                        return Convert.ToBase64String(cp);
                }
            }
            finally
            {
                if (cnxLoja != null)
                {
                    cnxLoja.Close();
                    cnxLoja.Dispose();
                }
            }
            throw new Exception("Arquivo não encontrado.");
        }

        /// <summary>
        /// Busca de mídias utilizadas no totem (Nativa)
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="nomeMidia"></param>
        /// <returns></returns>
        public string BuscaArquivosMidiasNativasTotemV1(string guid, string nomeMidia)
        {
            // The GUID lookup only confirms that the totem belongs to some store. The media is
            // then read from the global database by its description and returned as Base64.
            string cnx = ConexaoLojaDoTotem(guid, out TotemSenhaVO totemSenha);
            if (cnx == null)
            {
                LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, "Guid não encontrado na loja.", Logger.CategoriaLogAplicacao.INFO);
                throw new Exception("Guid não encontrado na loja.");
            }

            using (var arqMidiaNativa = new ArquivoMidiaNativa())
            {
                arqMidiaNativa.StringConexao = FuncoesBanco.ObtemConnectionStringGlobal();
                var midiaNativa = arqMidiaNativa.ObtemMidiaNativaPorDescricao(nomeMidia);
                if (midiaNativa != null)
                    return Convert.ToBase64String(midiaNativa.Conteudo);
            }

            // A description that is not found is logged in the totem's store database before the
            // exception is raised.
            LoggerApp.GeraLogBD(cnx, 0, MethodBase.GetCurrentMethod().Name, "Guid não encontrado na loja.", Logger.CategoriaLogAplicacao.INFO);
            throw new Exception("Arquivo não encontrado.");
        }

        /// <summary>
        /// Solicita senha do totem V2
        /// </summary>
        /// <param name="palavraChave"></param>
        /// <param name="codigoAssociado"></param>
        /// <param name="nomeLoja"></param>
        /// <param name="tipoAtendimento"></param>
        /// <returns></returns>
        public RetornaSenhaTotemTO SolicitaSenhaParaTotemV2(string palavraChave, int codigoAssociado, string nomeLoja, EnumTipoAtendimento tipoAtendimento)
        {
            // Issues a new ticket for a totem. It validates the inputs, computes the next number
            // from the counter chosen by configuration, sends the ticket to the server over TCP,
            // and only after a successful send saves it and updates that counter. Any failure is
            // rethrown as a plain Exception with a message for the totem.
            try
            {
                int proximaSenha = 1;
                int codigoLoja = 0;
                string senhaCompleta = string.Empty;
                string prefixoSenha = string.Empty;
                // A random GUID identifies the ticket. It is stored as Hash, the value that the
                // queue and history operations take as input.
                string hash = Guid.NewGuid().ToString();

                //Finaliza se algo estiver inválido.
                RetornaSenhaTotemTO novaSenha = new RetornaSenhaTotemTO();
                // Throws on an unknown store, a wrong key, a zero associated code or a ticket type
                // that is not enabled. Otherwise it returns the store code and connection string.
                ValidaEntradasSolicitaSenhaV2(codigoAssociado, palavraChave, nomeLoja, tipoAtendimento, out codigoLoja, out string cnx);

                ConfiguracaoVO config = FuncoesGerais.ObtemConfiguracao(cnx);
                // The largest ticket number allowed for the configured digit count.
                // RetornaSenhaAtravesDaString wraps past it to 1.
                int maiorValorDaSenha = MetodosShared.ValorMaximoDaSenha(config.QtdDigitosSenha);

                //Obtem qtd de digitos conforme configuracoes.
                string ultimaSenha = ObtemUltimaSenhaTotemPorAtendimento(tipoAtendimento, config, codigoAssociado, cnx, out Alnolor.MIT.Comuns.VO.PadraoVO mit, out DepartamentoVO depto, out prefixoSenha);

                //Caso seja o primeiro valor retorna valor inicial, caso contrario retorna o ultimo mais um.
                if (String.IsNullOrEmpty(ultimaSenha))
                    proximaSenha = 1;
                else
                    proximaSenha = RetornaSenhaAtravesDaString(ultimaSenha, maiorValorDaSenha);
                // FormataSenha receives the number and the configured digit count, and its result
                // replaces proximaSenha.
                proximaSenha = FuncoesGerais.FormataSenha(proximaSenha, config.QtdDigitosSenha);

                //Monta a senha com a informação.
                string senha, msgSenha;
                // Display form: the prefix followed by the number, left-padded with zeros to
                // QtdDigitosSenha. Prefix N, 3 digits and number 7 give N007.
                senha = prefixoSenha + proximaSenha.ToString().PadLeft(config.QtdDigitosSenha, '0');
                // Stored form: the first prefix character, the number as four digits and a
                // 17-digit ddMMyyyyHHmmssfff timestamp. RetornaSenhaAtravesDaString reads
                // characters 1 to 4 as the number and the date right after them. prefixoSenha
                // needs at least one character, because Substring(0, 1) throws on an empty string.
                msgSenha = string.Format("{0}{1:0000}{2}", prefixoSenha.Substring(0, 1), proximaSenha, DateTime.Now.ToString("ddMMyyyyHHmmssfff"));

                /*
                 * Salva senha no banco para que o relógio MIT e 
                 * o totem que está usando salem as informações atreladas a senha
                 */
                using (ListaSenha listaWM = new ListaSenha())
                {
                    listaWM.StringConexao = cnx;
                    listaWM.NovoRegistro = true;
                    listaWM.Entidade = new ListaSenhaVO
                    {
                        CodigoDepartamento = depto?.Sequencial,
                        CodigoLoja = codigoLoja,
                        CodigoMitPlayerLight = mit?.Sequencial,
                        Data = DateTime.Now,
                        Hash = hash,
                        Senha = senha,
                        TipoAtendimento = tipoAtendimento,
                        DataAtendimentoMinima = depto?.TempoMinimoPreferencial == null ? DateTime.Now : DateTime.Now.AddMinutes(depto.TempoMinimoPreferencial.Value)
                    };
                    // The cloud subscription id comes from HKController data, not from the store.
                    listaWM.Entidade.IdAssinaturaCloud = HKController.Instancia.ObtemDadosHK().AssinaturaLMP;

                    // Starts the keep-alive thread on the first ticket of the process, before the
                    // first send.
                    InstanciaThreadKeepAlive();
                    // The entity is sent as JSON before anything is saved. When the server cannot
                    // be reached, no row is written and no counter changes.
                    bool enviadoMsgServidor = EnviaMsgParaMitServer(FuncoesGerais.SerializaEmJSON(listaWM.Entidade), OpcodeBalanca.NOVASENHATOTEM);
                    if (enviadoMsgServidor)
                    {
                        // If the insert fails after the server has already received the ticket,
                        // the error is logged in the store database and raised.
                        if (!listaWM.Salva())
                        {
                            LoggerApp.GeraLogBD(cnx, 0, MethodBase.GetCurrentMethod().Name,
                                $"As informações de senha [{msgSenha}] não podem ser gravadas na {listaWM.Tabela} devido [{listaWM.MensagemErroCadastro}]",
                                Logger.CategoriaLogAplicacao.ERRO);
                            throw new Exception(listaWM.MensagemErroCadastro);
                        }

                        // The stored message is written on the same counter that supplied the last
                        // number, so the next request continues from it.
                        AtualizaUltimaSenhaPorAtendimento(msgSenha, mit, depto, listaWM, config.TipoEnvioSenha, tipoAtendimento, cnx);

                        // The saved entity's values are copied into the return object, and
                        // UrlGerada is added from the configuration.
                        MetodosShared.CopiaPropriedades(listaWM.Entidade, novaSenha);
                        novaSenha.UrlGerada = config.UrlGerada;
                    }
                    else
                    {
                        LoggerApp.GeraLogBD(cnx, 0, MethodBase.GetCurrentMethod().Name,
                            "As informações de senha não foram enviadas ao servidor MIT. Por favor cheque a configuração de IP do mesmo.",
                            Logger.CategoriaLogAplicacao.ERRO);
                        throw new Exception("As informações de senha não foram enviadas ao servidor MIT. Por favor cheque a configuração de IP do mesmo.");
                    }
                }
                return novaSenha;
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.ERRO);

                // Messages that come from failed decryption (Bad Data. or an invalid Base-64
                // length) become an authorization message. All other errors are rethrown as a
                // plain Exception carrying only their message.
                if (ex.Message.Contains("Bad Data.") || ex.Message.Contains("Invalid length for a Base-64 char array or string."))
                    throw new Exception("Equipamento não autorizado. Favor contatar o suporte.");

                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Writes the stored message on the counter that matches both the ticket type and
        /// TipoEnvioSenha: the MIT record in MIT mode, the department in DEPARTAMENTO mode, or the
        /// shared counter otherwise. Ticket types outside the three cases change nothing.
        /// </summary>
        private void AtualizaUltimaSenhaPorAtendimento(string msg, Alnolor.MIT.Comuns.VO.PadraoVO mit, DepartamentoVO depto, ListaSenha listaSenha, TipoEnvioSenhaEnum tipoEnvioSenha,
            EnumTipoAtendimento tipoAtendimento, string conexaoComBancoLoja)
        {
            switch (tipoAtendimento)
            {
                case EnumTipoAtendimento.SENHA_NORMAL:
                    if (tipoEnvioSenha == TipoEnvioSenhaEnum.MIT)
                        listaSenha.AtualizaUltimaSenhaPorMIT(mit, msg, tipoAtendimento, conexaoComBancoLoja);
                    else if (tipoEnvioSenha == TipoEnvioSenhaEnum.DEPARTAMENTO)
                        listaSenha.AtualizaUltimaSenhaNormalPorDep(depto.Sequencial, msg);
                    else
                        listaSenha.AtualizaUltimaSenhaNormalCompartilhada(msg);
                    break;
                case EnumTipoAtendimento.SENHA_PREFERENCIAL:
                    if (tipoEnvioSenha == TipoEnvioSenhaEnum.MIT)
                        listaSenha.AtualizaUltimaSenhaPorMIT(mit, msg, tipoAtendimento, conexaoComBancoLoja);
                    else if (tipoEnvioSenha == TipoEnvioSenhaEnum.DEPARTAMENTO)
                        listaSenha.AtualizaUltimaSenhaPreferencialPorDep(depto.Sequencial, msg);
                    else
                        listaSenha.AtualizaUltimaSenhaPreferencialCompartilhada(msg);
                    break;
                case EnumTipoAtendimento.SENHA_PREFERENCIAL_MAIS:
                    if (tipoEnvioSenha == TipoEnvioSenhaEnum.MIT)
                        listaSenha.AtualizaUltimaSenhaPorMIT(mit, msg, tipoAtendimento, conexaoComBancoLoja);
                    else if (tipoEnvioSenha == TipoEnvioSenhaEnum.DEPARTAMENTO)
                        listaSenha.AtualizaUltimaSenhaPreferencialMaisPorDep(depto.Sequencial, msg);
                    else
                        listaSenha.AtualizaUltimaSenhaPreferencialMaisCompartilhada(msg);
                    break;
            }
        }

        /// <summary>
        /// Checks run in this order: store name, totem key against that store's configuration,
        /// non-zero associated code, enabled ticket type. The first failure throws with its own
        /// message.
        /// </summary>
        private void ValidaEntradasSolicitaSenhaV2(int codigoAssociado, string palavraChave, string nomeLoja, EnumTipoAtendimento tipoAtendimento, out int codigoLoja, out string conexaoLoja)
        {
            // A null from LojaSqlConnection means the store name is unknown.
            SqlConnection cnxLoja = FuncoesBanco.LojaSqlConnection(nomeLoja) ?? throw new Exception("Loja inválida!");

            conexaoLoja = cnxLoja.ConnectionString;
            if (!ValidaPalavraChave(palavraChave, conexaoLoja))
                throw new Exception("Chave inválida!");

            if (codigoAssociado == 0)
                throw new Exception("Código associado inválido!");

            if (!VerificaTipoAtendimentoConfigurado(conexaoLoja, tipoAtendimento))
                throw new Exception("O atendimento requisitado não está habilitado nas configurações do MIT.");

            Lojas lojas = new Lojas();
            lojas.CarregaArquivoCFGLojas();
            // The store code is matched by trimmed name in the configuration file. No match yields
            // 0, the default of an int.
            codigoLoja = lojas.LojasCadastradas.Where(n => n.Nome.Trim() == nomeLoja.Trim()).Select(n => n.Codigo).FirstOrDefault();
        }

        /// <summary>
        /// Checks the key against the global configuration and returns the send mode and cloud
        /// environment. Any failure, including a wrong key, is logged and replaced by one generic
        /// message.
        /// </summary>
        public RetornaConfiguracaoTotemTO ObtemConfiguracaoEnvioSenhaV1(string palavraChave)
        {
            try
            {
                RetornaConfiguracaoTotemTO retorno = new RetornaConfiguracaoTotemTO();
                bool chaveOk = ValidaPalavraChave(palavraChave);
                if (chaveOk)
                {
                    retorno.TipoEnvioSenha = FuncoesGerais.ObtemConfiguracaoParaForm().TipoEnvioSenha;
                    retorno.Ambiente = HKController.Instancia.ObtemDadosHK().AmbienteCloud;
                    return retorno;
                }
                else
                    throw new Exception("Chave inválida!");
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.ERRO);
                throw new Exception("Não foi possível obter o tipo de senha configurado na loja!");
            }
        }

        /// <summary>
        /// Same as V1, except that both the key and the send mode come from the named store's
        /// configuration.
        /// </summary>
        public RetornaConfiguracaoTotemTO ObtemConfiguracaoEnvioSenhaV2(string palavraChave, string nomeLoja)
        {
            try
            {
                SqlConnection cnxLoja = FuncoesBanco.LojaSqlConnection(nomeLoja) ?? throw new Exception("Loja inválida!");

                RetornaConfiguracaoTotemTO retorno = new RetornaConfiguracaoTotemTO();
                bool chaveOk = ValidaPalavraChave(palavraChave, cnxLoja.ConnectionString);
                if (chaveOk)
                {
                    retorno.TipoEnvioSenha = FuncoesGerais.ObtemConfiguracao(cnxLoja.ConnectionString).TipoEnvioSenha;
                    retorno.Ambiente = HKController.Instancia.ObtemDadosHK().AmbienteCloud;
                    return retorno;
                }
                else
                    throw new Exception("Chave inválida!");
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.ERRO);
                throw new Exception("Não foi possível obter o tipo de senha configurado na loja!");
            }
        }

        /// <summary>
        /// Asks the server for the queue data of the ticket with this hash through TCPClientHelper,
        /// a send-and-receive that does not use _clientTol or its lock. A failure is logged as an
        /// alert.
        /// </summary>
        public FilaAtendimentoMITDadosTO ObtemSenhaNaFilaLocal(string hash)
        {
            FilaAtendimentoMITDadosTO filaAtendimentoMITDados = new FilaAtendimentoMITDadosTO();
            try
            {
                ConfiguracaoComunicaoVO infoManager = CarregaConfigMitManager();
                TCPClientHelper.Instancia.EnviaERecebeMsgParaMitServer(hash, OpcodeBalanca.ATUALIZAFILAATENDIMENTO, infoManager, out filaAtendimentoMITDados);
            }
            catch (Exception e) { LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, e.Message, Logger.CategoriaLogAplicacao.ALERTA); }

            return filaAtendimentoMITDados;
        }

        /// <summary>
        /// Sends ATRASAPRIMEIRONAFILA with the hash through the same helper and manager settings.
        /// </summary>
        public FilaAtendimentoMITDadosTO AtrasaSenhaFilaLocal(string hash)
        {
            FilaAtendimentoMITDadosTO filaAtendimentoMITDados = new FilaAtendimentoMITDadosTO();
            try
            {
                ConfiguracaoComunicaoVO infoManager = CarregaConfigMitManager();
                TCPClientHelper.Instancia.EnviaERecebeMsgParaMitServer(hash, OpcodeBalanca.ATRASAPRIMEIRONAFILA, infoManager, out filaAtendimentoMITDados);
            }
            catch (Exception e) { LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, e.Message, Logger.CategoriaLogAplicacao.ALERTA); }

            return null;
        }

        /// <summary>
        /// Sends DESISTESENHA with the hash as a one-way message, and nothing is read back.
        /// Failures are logged as alerts.
        /// </summary>
        public void DesisteSenhaFilaLocal(string hash)
        {
            try
            {
                ConfiguracaoComunicaoVO infoManager = CarregaConfigMitManager();
                TCPClientHelper.Instancia.EnviaMsgParaMitServer(hash, OpcodeBalanca.DESISTESENHA, infoManager);
            }
            catch (Exception e) { LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, e.Message, Logger.CategoriaLogAplicacao.ALERTA); }
        }

        /// <summary>
        /// Looks up the ticket history by hash and copies the matching property values into a
        /// queue-data object. An unknown hash yields the empty object.
        /// </summary>
        public FilaAtendimentoMITDadosTO ObtemSenhaNoHistorico(string hash)
        {
            FilaAtendimentoMITDadosTO filaAtendimentoMITDados = new FilaAtendimentoMITDadosTO();
            try
            {
                using (HistoricoSenhaAtendimento hist = new HistoricoSenhaAtendimento())
                {
                    HistoricoSenhaAtendimentoVO historico = hist.GetHistoricoPorHash(hash);

                    if (historico != null)
                        MetodosShared.CopiaPropriedades(historico, filaAtendimentoMITDados);
                }
            }
            catch (Exception e) { LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, e.Message, Logger.CategoriaLogAplicacao.ALERTA); }

            return filaAtendimentoMITDados;
        }

        /// <summary>
        /// Reads the date from a stored ticket message. It skips five characters (the prefix letter
        /// and the four-digit number) and takes dd, MM, yyyy, HH and mm from the next twelve,
        /// ignoring seconds and milliseconds. A message shorter than 17 characters throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private DateTime ConvertDataDaMsgSenha(string senha)
        {
            string parte = senha.Substring(5);
            string dia = parte.Substring(0, 2);
            string mes = parte.Substring(2, 2);
            string ano = parte.Substring(4, 4);
            string hora = parte.Substring(8, 2);
            string minutos = parte.Substring(10, 2);
            string dataSenha = dia + "/" + mes + "/" + ano + " " + hora + ":" + minutos;
            DateTime result = DateTime.ParseExact(dataSenha, "dd/MM/yyyy HH:mm", System.Globalization.CultureInfo.CurrentCulture);
            return result;
        }

        /// <summary>
        /// Computes the next ticket number from the last stored message. A message dated before
        /// today purges earlier days' tickets and restarts at 1. Otherwise characters 1 to 4 are
        /// the last number, which is incremented and wraps to 1 past the maximum. With a maximum of
        /// 99, N0099 from today gives 1 and N0041 gives 42.
        /// </summary>
        private int RetornaSenhaAtravesDaString(string ultimaSenha, int valorMaximoSenha)
        {
            if (ConvertDataDaMsgSenha(ultimaSenha).Date < DateTime.Now.Date)
            {
                //Apaga todas as senhas de dias anteriores caso exista alguma, mantendo apenas o dia atual.
                using (ListaSenha lista = new ListaSenha())
                {
                    lista.DeletaSenhasDoDiasAnterior();
                }
                return 1;
            }
            else
            {
                ultimaSenha = ultimaSenha.Substring(1, 4);
                int senha = Convert.ToInt32(ultimaSenha);
                senha++;
                return senha > valorMaximoSenha ? 1 : senha;
            }
        }


        /// <summary>
        /// Loads a department by code from the given store, or the first department when the code
        /// is 0, and returns the entity the business object holds afterwards.
        /// </summary>
        private DepartamentoVO ObtemDepartamento(int dep, string conexao)
        {
            using (Departamento d = new Departamento())
            {
                d.StringConexao = conexao;
                if (dep == 0)
                    d.Primeiro();
                else
                    d.CarregaDepartamento(dep);
                return d.Entidade;
            }
        }

        /// <summary>
        /// Returns the first row of the store's shared ticket counter.
        /// </summary>
        private SenhasCompartilhadasVO ObtemSenhaCompartilhada(string conexao)
        {
            using (SenhasCompartilhadas s = new SenhasCompartilhadas())
            {
                s.StringConexao = conexao;
                s.Primeiro();
                return s.Entidade;
            }
        }

        /// <summary>
        /// SENHA_PREFERENCIAL_MAIS needs AtivaSenhaPreferencialMais. Any other requested type
        /// returns AtivaSenhaPreferencial.
        /// </summary>
        private bool VerificaTipoAtendimentoConfigurado(string conexao, EnumTipoAtendimento atendimentoRequisitado)
        {
            ConfiguracaoVO configuracao = FuncoesGerais.ObtemConfiguracao(conexao);
            switch (atendimentoRequisitado)
            {
                case EnumTipoAtendimento.SENHA_PREFERENCIAL_MAIS:
                    return configuracao.AtivaSenhaPreferencialMais;
                default:
                    return configuracao.AtivaSenhaPreferencial;
            }
        }

        /// <summary>
        /// Picks the prefix and the counter property for the ticket type. Normal uses
        /// CodigoParaSenhaNormal and UltimaSenhaNormal, and preferential uses
        /// CodigoParaSenhaPreferencial and UltimaSenhaPreferencial. Preferential-plus uses the
        /// preferential code with + appended and UltimaSenhaPreferencialMais, so code P gives P+.
        /// Unknown types throw.
        /// </summary>
        private string ObtemUltimaSenhaTotemPorAtendimento(EnumTipoAtendimento tipoAtendimento, ConfiguracaoVO config, int codigoAssociado, string conexaoComBancoLoja,
            out Alnolor.MIT.Comuns.VO.PadraoVO mitVO, out DepartamentoVO departamentoVO, out string codigoInicial)
        {
            string ultimaSenha;

            switch (tipoAtendimento)
            {
                case EnumTipoAtendimento.SENHA_NORMAL:
                    codigoInicial = config.CodigoParaSenhaNormal;
                    ultimaSenha = ObtemUltimaSenhaTotem(config, codigoAssociado, conexaoComBancoLoja, "UltimaSenhaNormal", out mitVO, out departamentoVO);
                    break;
                case EnumTipoAtendimento.SENHA_PREFERENCIAL:
                    codigoInicial = config.CodigoParaSenhaPreferencial;
                    ultimaSenha = ObtemUltimaSenhaTotem(config, codigoAssociado, conexaoComBancoLoja, "UltimaSenhaPreferencial", out mitVO, out departamentoVO);
                    break;
                case EnumTipoAtendimento.SENHA_PREFERENCIAL_MAIS:
                    codigoInicial = config.CodigoParaSenhaPreferencial + "+";
                    ultimaSenha = ObtemUltimaSenhaTotem(config, codigoAssociado, conexaoComBancoLoja, "UltimaSenhaPreferencialMais", out mitVO, out departamentoVO);
                    break;
                default:
                    throw new Exception("Não foi possível identificar o tipo de atendimento.");
            }
            return ultimaSenha;
        }

        /// <summary>
        /// Reads the named counter property by reflection from the source that TipoEnvioSenha
        /// selects. MIT mode uses the MIT found by the associated code, DEPARTAMENTO uses the
        /// department (code 0 meaning the first one), and other modes use the shared counter row,
        /// which is created when none exists. A null MIT or department value gives an empty string,
        /// which the caller treats as the first ticket.
        /// </summary>
        private string ObtemUltimaSenhaTotem(ConfiguracaoVO config, int codigoAssociado, string conexaoComBancoLoja, string nomePropriedade,
            out Alnolor.MIT.Comuns.VO.PadraoVO mitVO, out DepartamentoVO departamentoVO)
        {
            mitVO = null;
            departamentoVO = null;
            switch (config.TipoEnvioSenha)
            {
                case TipoEnvioSenhaEnum.MIT:
                    mitVO = FuncoesGerais.ObtemMITWCastPorCodigo(codigoAssociado, conexaoComBancoLoja);
                    object info = mitVO.GetType().GetProperty(nomePropriedade).GetValue(mitVO);
                    if (info is null)
                        return string.Empty;
                    return info.ToString();
                case TipoEnvioSenhaEnum.DEPARTAMENTO:
                    departamentoVO = ObtemDepartamento(codigoAssociado, conexaoComBancoLoja);
                    // Sequencial 0 means no department was loaded, and the request fails.
                    if (departamentoVO.Sequencial == 0)
                        throw new Exception("Sequencial de departamento não encontrado.");
                    return departamentoVO.GetType().GetProperty(nomePropriedade).GetValue(departamentoVO)?.ToString() ?? string.Empty;
                default:
                    SenhasCompartilhadasVO sc = ObtemSenhaCompartilhada(conexaoComBancoLoja);
                    if (sc.Sequencial == 0)
                        sc = FuncoesGerais.AdicionaPrimeiraSenhaCompartilhada();
                    return sc.GetType().GetProperty(nomePropriedade).GetValue(sc).ToString();
            }
        }
        #endregion
        #endregion

        #region TABELA MITPW

        /// <summary>
        /// Returns a light player's price table by sequence. A composite table also gets its child
        /// items. Returns null for an unknown MAC, a missing table or an error.
        /// </summary>
        public TabelaPrecoVO ObtemTabelaPreco(int sequencial, string sessao)
        {
            string macAddress = string.Empty;
            TabelaPrecoVO tabelaPreco = null;

            try
            {
                this.ValidaSessaoV2(sessao, out macAddress);

                // The business object reads through the vwItemTabelaMITPlayerLight view.
                using (Alnolor.MIT.Comuns.TabelaPreco tp = new Alnolor.MIT.Comuns.TabelaPreco("vwItemTabelaMITPlayerLight"))
                {
                    tp.StringConexao = ConexaoLojaDoMitPlayerW(macAddress);
                    if (tp.StringConexao == null)
                        return null;

                    tp.Chave = "TPR_SEQUENCIAL";
                    // Looks up the table by TPR_SEQUENCIAL, so the id is passed as text.
                    if (tp.Localiza(sequencial.ToString()))
                    {
                        tabelaPreco = tp.Entidade;

                        if (tp.Entidade.TipoTabela == (int)EnumTipoTabela.Composta)
                            TrataItensFilhos(tp);
                    }
                }
            }
            catch (Exception ex) { LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.ToString(), Logger.CategoriaLogAplicacao.ERRO); }

            return tabelaPreco;
        }

        /// <summary>
        /// For each row of a composite table, fills itensFilhosCompostos with keys 1 to 4 for the
        /// four item columns. A value of -1 stores a null entry. Any other value is looked up by
        /// ITN_CODIGO formatted to six digits, so 42 becomes 000042, and a code that is not found
        /// leaves that key out. The Item objects reuse the table's connection.
        /// </summary>
        private void TrataItensFilhos(TabelaPreco tabelaPreco)
        {
            for (int i = 0; i < tabelaPreco.Entidade.ItensTabela.Count; i++)
            {
                tabelaPreco.Entidade.ItensTabela[i].itensFilhosCompostos = new Dictionary<int, ItemVO>();
                using (Item itemFilho = new Item())
                {
                    itemFilho.Conexao = tabelaPreco.Conexao;
                    itemFilho.Chave = "ITN_CODIGO";
                    if (tabelaPreco.Entidade.ItensTabela[i].ItemColuna01 == -1)
                        tabelaPreco.Entidade.ItensTabela[i].itensFilhosCompostos.Add(1, null);
                    else
                    {
                        if (itemFilho.Localiza(string.Format("{0:000000}", tabelaPreco.Entidade.ItensTabela[i].ItemColuna01)))
                        {
                            tabelaPreco.Entidade.ItensTabela[i].itensFilhosCompostos.Add(1, itemFilho.Entidade);
                        }
                    }
                    if (tabelaPreco.Entidade.ItensTabela[i].ItemColuna02 == -1)
                        tabelaPreco.Entidade.ItensTabela[i].itensFilhosCompostos.Add(2, null);
                    else
                    {
                        if (itemFilho.Localiza(string.Format("{0:000000}", tabelaPreco.Entidade.ItensTabela[i].ItemColuna02)))
                        {
                            tabelaPreco.Entidade.ItensTabela[i].itensFilhosCompostos.Add(2, itemFilho.Entidade);
                        }
                    }
                    if (tabelaPreco.Entidade.ItensTabela[i].ItemColuna03 == -1)
                        tabelaPreco.Entidade.ItensTabela[i].itensFilhosCompostos.Add(3, null);
                    else
                    {
                        if (itemFilho.Localiza(string.Format("{0:000000}", tabelaPreco.Entidade.ItensTabela[i].ItemColuna03)))
                        {
                            tabelaPreco.Entidade.ItensTabela[i].itensFilhosCompostos.Add(3, itemFilho.Entidade);
                        }
                    }
                    if (tabelaPreco.Entidade.ItensTabela[i].ItemColuna04 == -1)
                        tabelaPreco.Entidade.ItensTabela[i].itensFilhosCompostos.Add(4, null);
                    else
                    {
                        if (itemFilho.Localiza(string.Format("{0:000000}", tabelaPreco.Entidade.ItensTabela[i].ItemColuna04)))
                        {
                            tabelaPreco.Entidade.ItensTabela[i].itensFilhosCompostos.Add(4, itemFilho.Entidade);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the row count of a price table in the light player's store, or 0 for an unknown
        /// MAC or on error.
        /// </summary>
        public int ObtemQtdLinhasTabela(int sequencialTabela, string sessao)
        {
            string macAddress = string.Empty;
            int qtdLinhasTotal = 0;

            try
            {
                this.ValidaSessaoV2(sessao, out macAddress);

                using (Alnolor.MIT.Comuns.TabelaPreco tp = new Alnolor.MIT.Comuns.TabelaPreco("vwItemTabelaMITPlayerLight"))
                {
                    tp.StringConexao = ConexaoLojaDoMitPlayerW(macAddress);
                    if (tp.StringConexao == null)
                        return 0;

                    qtdLinhasTotal = tp.ObtemQtdLinhasTabela(sequencialTabela);
                }
            }
            catch (Exception ex) { LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.ToString(), Logger.CategoriaLogAplicacao.ERRO); }

            return qtdLinhasTotal;
        }

        #endregion

        #region CONFIGURAÇÃO MITPW

        /// <summary>
        /// Busca configuração do MIT Player W
        /// </summary>
        /// <param name="sessao"></param>
        /// <returns></returns>
        public MitPlayerLightVO ObtemConfiguracao(string sessao, string ultimoIP, string versao)
        {
            // Returns the light player's record for the session's MAC and records the caller's IP
            // and version on it. Returns null when no store has the MAC.
            string macAddress = string.Empty;
            MitPlayerLightVO playerW = null;

            try
            {
                this.ValidaSessaoV2(sessao, out macAddress);
                // The player is loaded before the connection lookup. On a cache miss that load
                // caches the store, so the next line is answered from the cache.
                playerW = this.ObtemMitPlayerLightPeloMacAddress(macAddress);
                string cnx = ConexaoLojaDoMitPlayerW(macAddress);

                if (cnx == null)
                    return null;

                using (var mitDP = new MITPlayerLight())
                {
                    mitDP.StringConexao = cnx;
                    if (playerW != null)
                        mitDP.AtualizaDadosRequisicao(playerW.Sequencial, ultimoIP, versao);
                }
            }
            catch (Exception ex) { LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.ToString(), Logger.CategoriaLogAplicacao.ERRO); }
            return playerW;
        }

        /// <summary>
        /// Polls the tickets for the session's light player, either all types or a single type. It
        /// refreshes the player's IP and version and hands what it read to ExcluiSenhasMitLight.
        /// Returns null when the player or store is unknown or on error.
        /// </summary>
        public List<ControleSenhasVO> ObtemSenhasDisponiveis(string sessao, string ultimoIP, string versao, int tipoAtendimento)
        {
            string macAddress = string.Empty;
            // The integer is cast straight to the enum. The value -1 is handled below as all types
            // and is never used as an enum value.
            var tipo = (EnumTipoAtendimento)tipoAtendimento;
            List<ControleSenhasVO> lstSenhas = null;

            try
            {
                this.ValidaSessaoV2(sessao, out macAddress);

                MitPlayerLightVO playerW = this.ObtemMitPlayerLightPeloMacAddress(macAddress);
                if (playerW != null)
                {
                    int[] balancasAssociadas;
                    // An empty scale list becomes null, the same as a missing one.
                    if (playerW.ListaBalancasAssociadas != null && playerW.ListaBalancasAssociadas.Count > 0)
                        balancasAssociadas = playerW.ListaBalancasAssociadas.ToArray();
                    else
                        balancasAssociadas = null;

                    string cnx = ConexaoLojaDoMitPlayerW(macAddress);
                    if (cnx == null)
                        return null;

                    using (MITPlayerLight mitDP = new MITPlayerLight())
                    {
                        mitDP.StringConexao = cnx;
                        mitDP.AtualizaDadosRequisicao(playerW.Sequencial, ultimoIP, versao);
                    }

                    using (ControleSenhas controleSenhas = new ControleSenhas())
                    {
                        controleSenhas.StringConexao = cnx;
                        //Usa o Sequencial interno, nao o código MPL_CODIGO
                        if (tipoAtendimento == -1)
                            lstSenhas = controleSenhas.ObtemSenhasMitLight(playerW.Sequencial, 0, balancasAssociadas);
                        else
                            lstSenhas = controleSenhas.ObtemSenhasPorTipoDeAtendimento(playerW.Sequencial, 0, balancasAssociadas, tipo);

                        // Deletion runs only when at least one ticket was read.
                        if (lstSenhas != null && lstSenhas.Count > 0)
                        {
                            //Exclui todas as senhas apartir da última
                            controleSenhas.ExcluiSenhasMitLight(lstSenhas);
                        }
                    }
                }
            }
            catch (Exception ex) { LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.ToString(), Logger.CategoriaLogAplicacao.ERRO); }

            return lstSenhas;
        }

        /// <summary>
        /// Busca tempo de intervalo da notícia
        /// </summary>
        /// <param name="sequencialNoticia"></param>
        /// <param name="sessao"></param>
        /// <param name="tipoMITPlayer"></param>
        /// <returns></returns>
        public int ObtemIntervaloNoticia(int sequencialNoticia, string sessao, TipoMITPlayer tipoMITPlayer = TipoMITPlayer.W)
        {
            // Returns the RSS refresh interval of a news item, or 0 when the store or the news
            // item is not found.
            string macAddress = string.Empty;
            int retorno = 0;

            try
            {
                this.ValidaSessaoV2(sessao, out macAddress);

                using (Alnolor.MIT.Comuns.Noticia noticia = new Alnolor.MIT.Comuns.Noticia())
                {
                    noticia.Chave = "NTC_SEQUENCIAL";
                    // The player type decides which table holds the MAC: CAST searches MITCastPro
                    // and any other value searches MITPlayerLight. A MAC registered only as the
                    // other type returns 0.
                    if (tipoMITPlayer == TipoMITPlayer.CAST) noticia.StringConexao = ConexaoLojaDoMitCastPro(macAddress);
                    else noticia.StringConexao = ConexaoLojaDoMitPlayerW(macAddress);

                    if (noticia.StringConexao == null)
                        return retorno;

                    if (noticia.Localiza(sequencialNoticia.ToString()))
                    {
                        retorno = noticia.Entidade.IntervaloAtualizacaoRSS;
                    }
                }
            }
            catch (Exception ex) { LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.ToString(), Logger.CategoriaLogAplicacao.ERRO); }

            return retorno;
        }

        /// <summary>
        /// Busca notícia da Loja
        /// </summary>
        /// <param name="sequencialNoticia"></param>
        /// <param name="sessao"></param>
        /// <param name="tipoMITPlayer"></param>
        /// <returns></returns>
        public string ObtemNoticia(int sequencialNoticia, string sessao, TipoMITPlayer tipoMITPlayer = TipoMITPlayer.W)
        {
            // Returns the escaped text of one news item for the player's store. Returns an empty
            // string when no store is found, and null when nothing is generated or an error
            // occurs.
            string macAddress = string.Empty;
            string retorno = null;

            try
            {
                this.ValidaSessaoV2(sessao, out macAddress);

                using (Alnolor.MIT.Comuns.Noticia noticia = new Alnolor.MIT.Comuns.Noticia())
                {
                    noticia.Chave = "NTC_SEQUENCIAL";
                    if (tipoMITPlayer == TipoMITPlayer.CAST) noticia.StringConexao = ConexaoLojaDoMitCastPro(macAddress);
                    else noticia.StringConexao = ConexaoLojaDoMitPlayerW(macAddress);

                    if (noticia.StringConexao == null)
                        return string.Empty;

                    if (noticia.Localiza(sequencialNoticia.ToString()))
                    {
                        List<NoticiaVO> noticias = new List<NoticiaVO>();
                        List<string> erros = new List<string>();

                        // Unlike ObtemNoticiasV1, the text comes from the first generated item
                        // rather than from the entity.
                        noticia.GeraNoticias(null, InformacoesMIT.LojaLogada, noticias, erros);
                        if (noticias.Count > 0)
                        {
                            string str = string.Empty;
                            if (noticia.Entidade.TipoNoticia == TipoNoticia.RSS)
                                str = noticias[0].Titulo;
                            else
                                str = noticias[0].Texto;
                            retorno = str.Replace("<", "&#60;").Replace(">", "&#62;");
                        }
                    }
                }
            }
            catch (Exception ex) { LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.ToString(), Logger.CategoriaLogAplicacao.ERRO); }

            return retorno;
        }

        /// <summary>
        /// Returns true whenever the call reaches the service, without touching any database or
        /// network.
        /// </summary>
        public bool VerificaServicoWCF()
        {
            return true;
        }
        #endregion

        #region VINCULA MITPW

        /// <summary>
        /// Obtém todas as lojas cadastradas no MIT Player W
        /// </summary>
        public List<string> ObtemListaLojas(string macAddress, out bool JaCadastrado)
        {
            // Lists the responsive stores a player may join, or only the store where its MAC is
            // already registered.
            JaCadastrado = false;
            List<string> lojasDisponiveis = new List<string>();
            try
            {
                Lojas lojas = new Lojas();
                lojas.CarregaArquivoCFGLojas();
                lojasDisponiveis = lojas.LojasCadastradas.Select(x => x.Nome).ToList();

                lojasDisponiveis = new List<string>();
                using (CheckBanco cb = new CheckBanco())
                {
                    foreach (LojaVO l in lojas.LojasCadastradas)
                    {
                        string cnx = cb.CarregaStringViaConfiguracaoViaStream(l.Configuracao);

                        if (FuncoesGerais.VerificaSeComputadorRespComunicacao(cnx, l.Codigo))
                        {
                            SqlConnection cnxLoja = new SqlConnection(cnx);

                            // A MAC counts as registered when it is found as a MITPlayerLight or
                            // as a MITCastPro. The second lookup is skipped when the first one
                            // matches, and each lookup opens and closes the same connection.
                            if (MacJaCadastrado(cnxLoja, macAddress, out string nomeMit) || MacJaCadastradoCastPro(cnxLoja, macAddress, out nomeMit))
                            {
                                JaCadastrado = true;
                                lojasDisponiveis = new List<string>
                                {
                                    l.Nome
                                };

                                return lojasDisponiveis;
                            }
                            lojasDisponiveis.Add(l.Nome);
                        }
                    }
                }
                lojasDisponiveis.Sort();
            }
            catch (Exception ex) { LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.ToString(), Logger.CategoriaLogAplicacao.ERRO); }

            return lojasDisponiveis;
        }

        /// <summary>
        /// Pré cadastra o MIT Player Light
        /// </summary>
        public bool PreCadastraMITPlayerLight(string sessao, string IP, string Versao, string Loja, out int QtdLicencasRestantes, out string nomeMit, int tipo = 0)
        {
            // Registers a light player or confirms an existing one, accepting both current and
            // legacy sessions. It returns the licences left and the player name.
            string macAddress = string.Empty;
            bool retorno = false;
            QtdLicencasRestantes = 0;
            nomeMit = string.Empty;

            try
            {
                try
                {
                    // ValidaSessaoV2 returns true or throws, so the legacy ValidaSessaoV1 runs
                    // from the catch below when V2 decryption fails. A V1 failure there goes to
                    // the outer catch, and the method returns false.
                    if (!this.ValidaSessaoV2(sessao, out macAddress))
                        this.ValidaSessaoV1(sessao, out macAddress);
                }
                catch (Exception ex)
                {
                    LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.ToString(), Logger.CategoriaLogAplicacao.ERRO);
                    //Retrocompatibilidade
                    this.ValidaSessaoV1(sessao, out macAddress);
                }

                SqlConnection cnxLoja = null;
                try
                {
                    // As in the MITCastPro registration, the store that already holds the MAC wins
                    // over the Loja argument.
                    string cnx = ConexaoLojaDoMitPlayerW(macAddress);
                    if (cnx == null)
                        cnxLoja = FuncoesBanco.LojaSqlConnection(Loja);
                    else
                        cnxLoja = new SqlConnection(cnx);

                    QtdLicencasRestantes = LicencasDisponveis(cnxLoja);
                    nomeMit = string.Empty;
                    if (MacJaCadastrado(cnxLoja, macAddress, out nomeMit))
                        retorno = true;

                    //Mesmo que as licenças estejam estorodas, a operação só é efetuada caso o mit já esteja cadastrado, 
                    //pois apenas atualiza o cadastro.
                    if (!retorno && QtdLicencasRestantes > 0)
                        retorno = MITPlayerLight.SalvaPreCadastroMitPlayerLight(macAddress, IP, Versao, Loja, tipo, out nomeMit);
                }
                finally
                {
                    if (cnxLoja != null)
                    {
                        cnxLoja.Close();
                        cnxLoja.Dispose();

                    }
                }
            }
            catch (Exception ex) { LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.ToString(), Logger.CategoriaLogAplicacao.ERRO); }

            return retorno;
        }

        /// <summary>
        /// Limpa senhas antigas
        /// </summary>
        /// <param name="sessao"></param>
        public void LimpaSenhasAntigas(string sessao)
        {
            // Clears the light player's old ticket rows by MAC through
            // ControleSenhas.LimparSenhasExcetoUltima. Failures are only logged.
            string macAddress = string.Empty;

            try
            {
                this.ValidaSessaoV2(sessao, out macAddress);
                // An empty MAC, as a decrypted session starting with | would give, ends the call.
                if (string.IsNullOrEmpty(macAddress))
                    return;

                string cnx = this.ConexaoLojaDoMitPlayerW(macAddress);
                if (cnx == null)
                    return;

                using (ControleSenhas controleSenhas = new ControleSenhas())
                {
                    controleSenhas.StringConexao = cnx;
                    controleSenhas.LimparSenhasExcetoUltima(macAddress);
                }
            }
            catch (Exception ex) { LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.ToString(), Logger.CategoriaLogAplicacao.ERRO); }
        }

        /// <summary>
        /// Licences left equal the licence count in the HKController data minus the MITPlayerLight
        /// rows in the given store, so 10 licensed and 7 counted leave 3. The connection is opened
        /// and closed here but not disposed. Any error, a failed open included, yields 0, which
        /// blocks new registrations.
        /// </summary>
        private int LicencasDisponveis(SqlConnection cnxLoja)
        {
            int qtdLicencasUsadas = 0;
            int retorno = 0;

            try
            {
                using (var dp = new MITPlayerLight())
                {
                    dp.Conexao = cnxLoja;
                    try
                    {
                        dp.Conexao.Open();
                        qtdLicencasUsadas = dp.QuantidadeRegistros();
                    }
                    finally
                    {
                        dp.Conexao.Close();
                    }
                }

                retorno = HKController.Instancia.ObtemDadosHK().NumeroLicencasMITPlayerLight - qtdLicencasUsadas;
            }
            catch (Exception ex) { LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.ToString(), Logger.CategoriaLogAplicacao.ERRO); }
            return retorno;
        }

        /// <summary>
        /// Returns the Codigo of the light player with this MAC, or null when the lookup throws. A
        /// MAC with no row also takes that path.
        /// </summary>
        private static string EncontraCodigoMITPeloMac(string cnx, string mac)
        {
            try
            {
                using (var mPL = new MITPlayerLight())
                {
                    mPL.StringConexao = cnx;
                    mPL.Chave = "MPL_ENDERECO_MAC";
                    MitPlayerLightVO mitPl = mPL.SelecionaPlayerPorMac(mac);
                    string comp = mitPl.Codigo;
                    return comp;
                }
            }
            catch (Exception ex) { LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.ToString(), Logger.CategoriaLogAplicacao.ERRO); }
            return null;
        }

        /// <summary>
        /// Light-player counterpart of MacJaCadastradoCastPro. It opens the caller's connection,
        /// searches MPL_ENDERECO_MAC and closes the connection in finally, and any error counts as
        /// not registered.
        /// </summary>
        private static bool MacJaCadastrado(SqlConnection cnx, string mac, out string nomeMit)
        {
            bool retorno = false;
            nomeMit = string.Empty;
            try
            {
                using (var dp = new MITPlayerLight())
                {
                    try
                    {
                        dp.Conexao = cnx;
                        dp.Chave = "MPL_ENDERECO_MAC";
                        dp.Conexao.Open();
                        if (dp.Localiza(mac))
                        {
                            nomeMit = dp.Entidade.Descricao;
                            retorno = true;
                        }
                        else
                        {
                            nomeMit = string.Empty;
                            retorno = false;
                        }
                    }
                    finally
                    {
                        dp.Conexao.Close();
                    }
                }
            }
            catch (Exception ex) { LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.ToString(), Logger.CategoriaLogAplicacao.ERRO); }
            return retorno;
        }

        /// <summary>
        /// Builds the grid model sent to a light player. It starts from the default definitions of
        /// the player's Modelo, binds each region to its stored content and adds initial data for
        /// ticket regions. It then stamps the store database name, the player's date and the
        /// offline image. Returns null for an unknown MAC and the partly filled model on other
        /// errors.
        /// </summary>
        public ModeloMITLightVO ObtemModeloDeGradeConfigurado(string sessao)
        {
            string macAddress = string.Empty;
            var modeloVO = new ModeloMITLightVO();
            try
            {
                ValidaSessaoV2(sessao, out macAddress);

                var playerW = ObtemMitPlayerLightPeloMacAddress(macAddress);
                var stringConexaoModelos = ConexaoLojaDoMitPlayerW(macAddress);

                // For a reference type, default is null, so this branch is the case of a MAC
                // registered in no store.
                if (playerW == default)
                {
                    var msg = $"O player de mac address {macAddress}, não está cadastrado no sistema!";
                    LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, msg, Logger.CategoriaLogAplicacao.DEBUG);
                    return null;
                }

                //Inicializa Modelo de Grade
                var modelo = DetalhesModeloLight.ObtemDefinicoesIniciaisDoModelo((ModeloGrade)playerW.Modelo);
                modeloVO = ModeloParaVO(modelo);
                modeloVO.DisposicaoDisplay = playerW.PosicaoDisplay;

                // The connection string is parsed so that InitialCatalog, the store database name,
                // can be returned to the player.
                var cnxModelo = new System.Data.SqlClient.SqlConnectionStringBuilder(stringConexaoModelos);

                modeloVO.NomeBancoDaLojaEmUso = cnxModelo.InitialCatalog;

                string dadosConfiguracaoModelo = playerW.DadosConfiguracaoModelo;
                // A mirroring player uses its base player's configuration merged with its own
                // editable content, in place of its own stored data.
                if (playerW.EspelhaMITPlayer)
                    dadosConfiguracaoModelo = MITPlayerEspelhamento.FazMergeDadosConfiguracao(playerW.MITPlayerBase.Value, playerW.ConteudoEditavelEspelhamento, cnxModelo.ConnectionString);

                //Atualiza associações do modelo
                AtualizaAssociacoesDaGrade(playerW, modeloVO, dadosConfiguracaoModelo);
                modeloVO.DadosIniciaisModelos = TrataDadosIniciaisModelo(playerW, modeloVO, dadosConfiguracaoModelo, stringConexaoModelos);
                // The date is written as 14 digits from year to second, the same layout as
                // CONSTANTES.FORMATO_DATA_STRING.
                modeloVO.DataSerial = playerW.Data.ToString("yyyyMMddHHmmss");

                using (var config = new Alnolor.MIT.Comuns.Configuracao())
                {
                    config.StringConexao = cnxModelo.ConnectionString;
                    config.Primeiro();
                    // The offline image is the ArquivoBase of the first configuration row.
                    if (modeloVO is not null)
                        modeloVO.ImagemSemConexao = config.Entidade.ArquivoBase;
                }
            }
            catch (Exception ex) { LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.ToString(), Logger.CategoriaLogAplicacao.ERRO); }

            return modeloVO;
        }

        /// <summary>
        /// Produces one initial-ticket entry per region whose associated content is of type SENHA
        /// and whose first custom content is also SENHA. With no stored configuration the list is
        /// empty. It relies on AtualizaAssociacoesDaGrade having already set
        /// DadosConteudoAssociado.
        /// </summary>
        private List<DadosIniciaisModelos> TrataDadosIniciaisModelo(MitPlayerLightVO mitPlayer, ModeloMITLightVO modeloVO, string dadosConfiguracao, string cnxLoja)
        {
            var listaDadosIniciaisModelo = new List<DadosIniciaisModelos>();
            var dadosAssociadosRegiao = DeserializaDadosDasRegioes(dadosConfiguracao);
            foreach (var regiao in modeloVO.Regioes)
            {
                if (dadosAssociadosRegiao != null)
                {
                    DadosAssociadosRegiao dadosAssociadosRegiaoVO = dadosAssociadosRegiao.Find(x => x.IdentificadorArea == regiao.OrdemDesenho);
                    if (regiao.DadosConteudoAssociado.TipoConteudo == (int)TipoConteudoLight.SENHA
                        && regiao.DadosConteudoAssociado.ConteudoCustomizado != null
                        && regiao.DadosConteudoAssociado.ConteudoCustomizado[0].TipoConteudo == (int)TipoConteudoSenha.SENHA)
                        listaDadosIniciaisModelo.Add(AtualizaDadosIniciaisModelo(regiao, mitPlayer, cnxLoja));
                }
            }

            return listaDadosIniciaisModelo;
        }

        /// <summary>
        /// Busca MIT Player Light pelo Mac Address
        /// </summary>
        /// <param name="cnx"></param>
        /// <param name="macAddress"></param>
        /// <returns></returns>
        private MitPlayerLightVO ObtemMitPlayerLightPeloMacAddress(string cnx, string macAddress)
        {
            // Loads the light player for a MAC from one store and enriches it. A missing
            // department defaults to the first one, and the grid configuration is read from the
            // base player when the player mirrors another. The first custom content of each ticket
            // region goes into DadosSenha, and the popup and ticket-use flags are set. Returns
            // null when the MAC is not there or on any error.
            MitPlayerLightVO retorno = null;
            try
            {
                using (var dp = new MITPlayerLight())
                {
                    dp.StringConexao = cnx;
                    if (dp.Localiza("MPL_ENDERECO_MAC", macAddress, true))
                    {
                        retorno = dp.Entidade;

                        if (dp.Entidade.CodigoDepartamento <= 0)
                        {
                            using (Departamento depto = new Departamento())
                            {
                                depto.StringConexao = cnx;
                                depto.Primeiro();
                                retorno.CodigoDepartamento = depto.Entidade.Sequencial;
                            }
                        }

                        string dados = string.Empty;
                        if (dp.Entidade.EspelhaMITPlayer)
                        {
                            using (var dpEspelhado = new MITPlayerLight())
                            {
                                dpEspelhado.StringConexao = cnx;
                                MitPlayerLightVO playerEspelhado = dpEspelhado.SelecionaPlayerPorSequencial(dp.Entidade.MITPlayerBase.Value);
                                dados = playerEspelhado.DadosConfiguracaoModelo;
                            }
                        }
                        else
                            dados = dp.Entidade.DadosConfiguracaoModelo;

                        // The region list is parsed from JSON each time a player is loaded.
                        var dadosConfiguracaoModelo = (List<Alnolor.MIT.MobileLib.GradeLight.Regiao.DadosAssociadosRegiao>)FuncoesGerais.DeserializaDeJSON(dados, typeof(List<Alnolor.MIT.MobileLib.GradeLight.Regiao.DadosAssociadosRegiao>));
                        var senhas = dadosConfiguracaoModelo.FindAll(c => c.TipoConteudo == (int)TipoConteudoLight.SENHA);
                        List<Alnolor.MIT.MobileLib.GradeLight.Regiao.DadosAssociadosRegiao> senha = null;
                        retorno.DadosSenha = new List<Alnolor.MIT.MobileLib.GradeLight.Regiao.ConteudoCustomizado>();
                        // Only ticket regions whose custom contents include a SENHA item are kept.
                        if (senhas.Find(obj => obj.ConteudoCustomizado.Exists(s => s.TipoConteudo == (int)TipoConteudoSenha.SENHA)) != null)
                            senha = senhas.FindAll(obj => obj.ConteudoCustomizado.Exists(s => s.TipoConteudo == (int)TipoConteudoSenha.SENHA));
                        if (senha != null)
                        {
                            foreach (var itemSenha in senha)
                            {
                                var conteudoSenha = new Alnolor.MIT.MobileLib.GradeLight.Regiao.ConteudoCustomizado();
                                // Only the first custom content of each kept region is copied into
                                // DadosSenha.
                                MetodosShared.CopiaPropriedades(itemSenha.ConteudoCustomizado[0], conteudoSenha);
                                retorno.DadosSenha.Add(conteudoSenha);
                            }
                            // The popup flag is taken only when exactly one ticket region exists.
                            // With two or more, the loaded value stays.
                            if (senha.Count == 1)
                            {
                                retorno.UtilizaPopUpSenha = senha[0].ConteudoCustomizado[0].ExibePopUp;
                            }
                        }

                        // Esse trecho é para corrigir pontualmente problema causado devido a mudança para novo player light
                        var modelo = (ModeloGrade)retorno.Modelo;
                        // A grid model that carries tickets, or a set popup flag, marks the player
                        // as using tickets. Otherwise the loaded value stays.
                        if (Enumerador.RecuperaGradeComSenha(modelo) || retorno.UtilizaPopUpSenha)
                            retorno.MITFazUsoDeSenha = true;
                    }
                    // The offline image is attached only when a player was found.
                    if (retorno is not null)
                        retorno.ImagemSemConexao = Alnolor.MIT.Comuns.FuncoesGerais.ObtemImagemSemConexao(cnx);
                }
            }
            catch (Exception ex) { LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.ToString(), Logger.CategoriaLogAplicacao.ERRO); }
            return retorno;
        }

        /// <summary>
        /// Busca MIT Player Light pelo Mac Address
        /// </summary>
        /// <param name="macAddress"></param>
        /// <returns></returns>
        private MitPlayerLightVO ObtemMitPlayerLightPeloMacAddress(string macAddress)
        {
            // Resolves the store and the player together. On a cache miss the store scan already
            // returns the loaded player, and on a cache hit the out value is null, so the player
            // is loaded again from the cached store.
            MitPlayerLightVO retorno = null;
            try
            {
                string cnx = this.ConexaoLojaDoMitPlayerW(macAddress, out retorno);
                if (cnx == null)
                    return null;

                if (retorno == null)
                {
                    retorno = this.ObtemMitPlayerLightPeloMacAddress(cnx, macAddress);
                }
            }
            catch (Exception ex) { LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.ToString(), Logger.CategoriaLogAplicacao.ERRO); }
            return retorno;
        }

        /// <summary>
        /// Overload for callers that need only the light player's store connection.
        /// </summary>
        private string ConexaoLojaDoMitPlayerW(string macAddress)
        {
            return ConexaoLojaDoMitPlayerW(macAddress, out MitPlayerLightVO mitPlayerW);
        }

        /// <summary>
        /// Light-player counterpart of ConexaoLojaDoMitCastPro, matching MPL_ENDERECO_MAC. A MAC
        /// registered in both tables maps to whichever lookup cached it first, because both use the
        /// same key in the shared cache.
        /// </summary>
        private string ConexaoLojaDoMitPlayerW(string macAddress, out MitPlayerLightVO mitPlayerW)
        {
            mitPlayerW = null;

            if (_cacheLojas == null || !_swCacheLojas.IsRunning || _swCacheLojas.Elapsed.TotalSeconds > 120)
            {
                lock (_cacheLojas)
                {
                    _swCacheLojas.Restart();
                    _cacheLojas = new SortedList<string, string>();
                }
            }

            lock (_cacheLojas)
            {
                if (_cacheLojas.ContainsKey(macAddress))
                    return _cacheLojas[macAddress];
            }


            using (CheckBanco cb = new CheckBanco())
            {
                Lojas lojas = new Lojas();
                lojas.CarregaArquivoCFGLojas();

                foreach (LojaVO l in lojas.LojasCadastradas)
                {
                    string cnx = cb.CarregaStringViaConfiguracaoViaStream(l.Configuracao);

                    mitPlayerW = this.ObtemMitPlayerLightPeloMacAddress(cnx, macAddress);

                    if (mitPlayerW != null)
                    {
                        lock (_cacheLojas)
                        {
                            if (!_cacheLojas.ContainsKey(macAddress))
                                _cacheLojas.Add(macAddress, cnx);
                        }
                        return cnx;
                    }
                }
            }

            return null;
        }


        /// <summary>
        /// Copies the model's description and enum, and each region's description, areas,
        /// associated data and drawing order, into new VO objects in the same order.
        /// </summary>
        private ModeloMITLightVO ModeloParaVO(Alnolor.MIT.MobileLib.GradeLight.Modelo modelo)
        {
            var retorno = new ModeloMITLightVO();
            retorno.Descricao = modelo.Descricao;
            retorno.EnumModelo = modelo.EnumModelo;
            retorno.Regioes = new List<RegiaoModeloMITLightVO>();
            foreach (var regiaoOrigem in modelo.Regioes)
            {
                var regiaoVO = new RegiaoModeloMITLightVO();
                regiaoVO.Descricao = regiaoOrigem.Descricao;
                regiaoVO.AreaFisicaTela = regiaoOrigem.AreaFisicaTela;
                regiaoVO.AreaPercentual = regiaoOrigem.AreaPercentual;
                regiaoVO.DadosConteudoAssociado = regiaoOrigem.DadosConteudoAssociado;
                regiaoVO.OrdemDesenho = regiaoOrigem.OrdemDesenho;
                retorno.Regioes.Add(regiaoVO);
            }

            return retorno;
        }


        /// <summary>
        /// Replaces each region's associated content with the stored entry whose IdentificadorArea
        /// equals the region's OrdemDesenho. A region without a match gets null, and with no stored
        /// configuration every region gets null. For example, regions drawn in order 1 and 2, with
        /// stored data only for area 2, end with null and that entry.
        /// </summary>
        private static void AtualizaAssociacoesDaGrade(MitPlayerLightVO mitPlayer, ModeloMITLightVO modeloCarregado, string dadosSerializados)
        {
            var listaRegioesAssociadas = DeserializaDadosDasRegioes(dadosSerializados);
            foreach (var regiao in modeloCarregado.Regioes)
            {
                if (listaRegioesAssociadas == null)
                {
                    regiao.DadosConteudoAssociado = null;
                }
                else
                {
                    var dadosDaRegiao = listaRegioesAssociadas.Find(x => x.IdentificadorArea == regiao.OrdemDesenho);
                    regiao.DadosConteudoAssociado = dadosDaRegiao;
                }
            }
        }

        /// <summary>
        /// Builds a ticket region's starting display from the last stored ticket message.
        /// DEPARTAMENTO mode reads the department's message and keyboard legend. Other modes read
        /// the player's message and take the legend from the first department in MIT mode, or
        /// otherwise from the player's department. The title defaults to Teclado.
        /// </summary>
        private static DadosIniciaisModelos AtualizaDadosIniciaisModelo(RegiaoModeloMITLightVO regiao, MitPlayerLightVO mitPlayer, string cnxLoja)
        {
            var tipoEnvioSenhaConfiguracao = Alnolor.MIT.Comuns.Configuracao.TipoEnvioSenha(cnxLoja);

            string ultimaSenha = string.Empty;
            string tituloSenha = "Teclado";

            if (tipoEnvioSenhaConfiguracao == TipoEnvioSenhaEnum.DEPARTAMENTO)
                using (var depto = new Departamento())
                {
                    depto.StringConexao = cnxLoja;
                    ultimaSenha = depto.SelecionaUltimaMsgSenhaDepto(regiao.DadosConteudoAssociado.ConteudoCustomizado[0].DepartamentoAssociado);
                    tituloSenha = depto.SelecionaLegendaTeclado(regiao.DadosConteudoAssociado.ConteudoCustomizado[0].DepartamentoAssociado);
                }
            else
                using (var wm = new MITPlayerLight())
                {
                    wm.StringConexao = cnxLoja;
                    ultimaSenha = wm.SelecionaUltimaMsgSenhaMIT(mitPlayer.Sequencial);

                    if (tipoEnvioSenhaConfiguracao == TipoEnvioSenhaEnum.MIT)
                    {
                        using (var depto = new Departamento())
                        {
                            depto.StringConexao = cnxLoja;
                            depto.Primeiro();
                            tituloSenha = depto.SelecionaLegendaTeclado(depto.Entidade.Sequencial);
                        }
                    }
                    else
                    {
                        var codigoDepto = wm.SelecionaDeptoMIT(mitPlayer.Sequencial);
                        using (var depto = new Departamento())
                        {
                            depto.StringConexao = cnxLoja;
                            if (codigoDepto.HasValue)
                                tituloSenha = depto.SelecionaLegendaTeclado(codigoDepto.Value);
                        }
                    }
                }

            var dadosInicias = new DadosIniciaisModelos();
            dadosInicias.DepartamentoAssociado = regiao.DadosConteudoAssociado.ConteudoCustomizado[0].DepartamentoAssociado;
            // With no message the display starts at 00 and 0000, with the legend as title and no
            // prefix. Otherwise fixed slices of the message are read: characters 0–1, 2–5, 6–12
            // and 81–82.
            dadosInicias.UltimoAtendimento = string.IsNullOrEmpty(ultimaSenha) ? "00" : ultimaSenha.Substring(0, 2);
            // The four-digit slice is formatted by FormataSenhaInicial using the store connection.
            dadosInicias.UltimaSenha = FuncoesGerais.FormataSenhaInicial(string.IsNullOrEmpty(ultimaSenha) ? "0000" : ultimaSenha.Substring(2, 4), cnxLoja);
            dadosInicias.Titulo = string.IsNullOrEmpty(ultimaSenha) ? tituloSenha : ultimaSenha.Substring(6, 7);
            dadosInicias.OcultarTitulo = regiao.DadosConteudoAssociado.ConteudoCustomizado[0].OcultarTitulo;
            dadosInicias.PrefixoSenha = string.IsNullOrEmpty(ultimaSenha) ? "" : ultimaSenha.Substring(81, 2);
            dadosInicias.UtilizaPopUpSenhaZonaUnica = regiao.DadosConteudoAssociado.ConteudoCustomizado[0].ExibePopupZonaUnica;
            dadosInicias.ZonaUnicaSelecionada = regiao.DadosConteudoAssociado.ConteudoCustomizado[0].ZonaUnicaSelecionada;
            dadosInicias.HabilitaTipoEspecificoSenha = regiao.DadosConteudoAssociado.ConteudoCustomizado[0].HabilitaExibicaoTipoEspecificoDeSenha;
            // The prefix for the ticket type chosen for display comes from the store
            // configuration.
            dadosInicias.PrefixoTipoEspecificoSenha = ObtemPrefixoTipoSenha(regiao.DadosConteudoAssociado.ConteudoCustomizado[0].TipoDeSenhaParaSerExibido, cnxLoja);
            return dadosInicias;
        }

        /// <summary>
        /// Maps a ticket type number to its configured prefix, with preferential-plus being the
        /// preferential prefix followed by +. Any other value, including a number outside the enum,
        /// gives an empty string.
        /// </summary>
        private static string ObtemPrefixoTipoSenha(int tipoSenha, string cnxLoja)
        {
            ConfiguracaoVO configuracao = FuncoesGerais.ObtemConfiguracao(cnxLoja);
            switch ((EnumTipoAtendimento)tipoSenha)
            {
                case EnumTipoAtendimento.SENHA_PREFERENCIAL:
                    return configuracao.CodigoParaSenhaPreferencial;
                case EnumTipoAtendimento.SENHA_PREFERENCIAL_MAIS:
                    return configuracao.CodigoParaSenhaPreferencial + "+";
                case EnumTipoAtendimento.SENHA_NORMAL:
                    return configuracao.CodigoParaSenhaNormal;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Null or empty text returns null rather than an empty list, and callers treat null as no
        /// associations.
        /// </summary>
        private static List<DadosAssociadosRegiao> DeserializaDadosDasRegioes(string strDadosSerializados)
        {
            if (string.IsNullOrEmpty(strDadosSerializados))
                return null;

            return (List<DadosAssociadosRegiao>)FuncoesGerais.DeserializaDeJSON(strDadosSerializados, typeof(List<DadosAssociadosRegiao>));
        }
        #endregion

        #region MITW

        /// <summary>
        /// Returns the Local field of the media with this MID_SEQUENCIAL in the light player's
        /// store. Returns an empty string when it is not found, when there is no store, or on
        /// error.
        /// </summary>
        public string ObtemCaminhoMidia(int idConteudo, string sessao)
        {
            string macAddress = string.Empty;
            string retorno = string.Empty;

            try
            {
                this.ValidaSessaoV2(sessao, out macAddress);

                using (Alnolor.MIT.Comuns.Midia mdia = new Alnolor.MIT.Comuns.Midia())
                {
                    mdia.StringConexao = ConexaoLojaDoMitPlayerW(macAddress);
                    if (mdia.StringConexao == null)
                        return string.Empty;

                    mdia.Chave = "MID_SEQUENCIAL";
                    if (mdia.Localiza(idConteudo))
                    {
                        retorno = mdia.Entidade.Local;
                    }
                }
            }
            catch (Exception ex) { LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.ToString(), Logger.CategoriaLogAplicacao.ERRO); }

            return retorno;
        }

        /// <summary>
        /// Compares the key with the totem key in the global form configuration, using exact
        /// ordinal string equality.
        /// </summary>
        private bool ValidaPalavraChave(string palavraChave)
        {
            ConfiguracaoVO config = FuncoesGerais.ObtemConfiguracaoParaForm();
            return palavraChave == config.PalavraChaveTotem;
        }

        /// <summary>
        /// Same comparison, but against the named store's configuration.
        /// </summary>
        private bool ValidaPalavraChave(string palavraChave, string conexaoLoja)
        {
            ConfiguracaoVO config = FuncoesGerais.ObtemConfiguracao(conexaoLoja);
            return palavraChave == config.PalavraChaveTotem;
        }

        /// <summary>
        /// Valida sessão de segurança
        /// </summary>
        /// <param name="sessao"></param>
        /// <param name="macAddress"></param>
        /// <returns></returns>
        private bool ValidaSessaoV2(string sessao, out string macAddress)
        {
            // Decrypts the session and returns true with the MAC it carries, or throws an
            // exception whose message includes the raw session. It never returns false. The plain
            // text must be MAC|expiry with at least two parts, the expiry in yyyyMMddHHmmss. Any
            // parts after the second are ignored.
            string retornoErro = "Sessão de segurança inválida. " + (sessao ?? string.Empty);
            macAddress = string.Empty;

            if (string.IsNullOrEmpty(sessao))
                throw new Exception(retornoErro);

            string sessaoParaDescriptografar = string.Empty;

            // A string ending in = is decrypted as received, and only strings containing % are
            // URL-decoded. A session with + that matches neither rule keeps its + characters
            // instead of having them decoded to spaces.
            if (sessao.EndsWith("="))
                sessaoParaDescriptografar = sessao;
            else if (sessao.Contains("%"))
            {
                sessaoParaDescriptografar = HttpUtility.UrlDecode(sessao);
            }
            else
                sessaoParaDescriptografar = sessao;

            string conteudoSessaoNaoCriptografada = CriptografiaHelper.DescriptografarSessaoV2(sessaoParaDescriptografar);

            if (string.IsNullOrEmpty(conteudoSessaoNaoCriptografada))
                throw new Exception(retornoErro);

            string[] valoresNaSessao = conteudoSessaoNaoCriptografada.Split('|');

            if (valoresNaSessao.Length < 2)
                throw new Exception(retornoErro);

            macAddress = valoresNaSessao[0];
            string dataExpiracao = valoresNaSessao[1];
            // A malformed expiry makes ParseExact throw its own exception rather than the session
            // message.
            DateTime dataExpiracaoConvertida = DateTime.ParseExact(dataExpiracao, CONSTANTES.FORMATO_DATA_STRING, CultureInfo.InvariantCulture);

            if (this.DataExpirada(dataExpiracaoConvertida, macAddress, dataExpiracao))
            {
                LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name,
                    "Data Está Expirada - Data Expiração: " + dataExpiracaoConvertida.ToString() + "Hora Atual Server: " + DateTime.Now.ToString(),
                    Logger.CategoriaLogAplicacao.ERROPLAYER);
                throw new Exception(retornoErro);
            }

            return true;
        }

        /// <summary>
        /// Método obsoleto para compatibilidade de versões desatualizadas do MITW.
        /// </summary>
        /// <param name="sessao"></param>
        /// <param name="macAddress"></param>
        /// <returns></returns>
        [Obsolete("Método de validação de sessão antigo, não utilizar mais.")]
        private bool ValidaSessaoV1(string sessao, out string macAddress)
        {
            // Legacy validator using the same MAC|expiry layout, decrypted with
            // CONSTANTES.CHAVE_CR. Any session not ending in = is URL-decoded, which also turns
            // each + into a space.
            string retornoErro = "Sessão de segurança inválida. " + (sessao ?? string.Empty);
            macAddress = string.Empty;

            if (string.IsNullOrEmpty(sessao))
                throw new Exception(retornoErro);

            string sessaoParaDescriptografar = string.Empty;

            if (sessao.EndsWith("="))
                sessaoParaDescriptografar = sessao;
            else
                sessaoParaDescriptografar = HttpUtility.UrlDecode(sessao);

            string conteudoSessaoNaoCriptografada = CriptografiaHelper.DescriptografarSessaoV1(sessaoParaDescriptografar, CONSTANTES.CHAVE_CR);

            if (string.IsNullOrEmpty(conteudoSessaoNaoCriptografada))
                throw new Exception(retornoErro);

            string[] valoresNaSessao = conteudoSessaoNaoCriptografada.Split('|');

            if (valoresNaSessao.Length < 2)
                throw new Exception(retornoErro);

            macAddress = valoresNaSessao[0];
            string dataExpiracao = valoresNaSessao[1];
            DateTime dataExpiracaoConvertida = DateTime.ParseExact(dataExpiracao, CONSTANTES.FORMATO_DATA_STRING, CultureInfo.InvariantCulture);

            if (this.DataExpirada(dataExpiracaoConvertida, macAddress, dataExpiracao))
            {
                LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name,
                    "Data Está Expirada - Data Expiração: " + dataExpiracaoConvertida.ToString() + "Hora Atual Server: " + DateTime.Now.ToString(),
                    Logger.CategoriaLogAplicacao.ERROPLAYER);
                throw new Exception(retornoErro);
            }

            return true;
        }

        /// <summary>
        /// A session counts as expired when its expiry, plus 12 hours unless the year is 9999, is
        /// at or before the server's local time. An expiry of 08:00 stays valid until 20:00 that
        /// day, while a year-9999 expiry is compared unchanged. An exception is logged with the MAC
        /// and both date forms and counts as not expired.
        /// </summary>
        private bool DataExpirada(DateTime dataExpiracao, string macAddress, string strDataExpiracao)
        {
            bool retorno = false;
            DateTime agora = DateTime.Now;
            DateTime dataExpiracaoTratada = dataExpiracao;

            try
            {
                //Se a licença não for vitalícia, soma mais 12 horas na data de expiração para não dar erro por causa do fuso horario
                if (dataExpiracao.Year < 9999)
                    dataExpiracaoTratada = dataExpiracao.AddHours(12);

                retorno = dataExpiracaoTratada <= agora;
            }
            catch (Exception ex)
            {
                retorno = false;
                string msg = string.Format("MAC: {0}, StrDataExpiracao: {1}, Data Expiração: {2}, Nova Data: {3}, Erro: {4}", macAddress, strDataExpiracao, dataExpiracao, dataExpiracaoTratada, ex.Message);
                LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, msg, Logger.CategoriaLogAplicacao.ERROPLAYER);
            }

            return retorno;
        }

        /// <summary>
        /// Retorna informações da HardKey para montar a licença do player W
        /// </summary>
        /// <returns></returns>
        public string InformacoesHardKey()
        {
            // Returns the serialized HKController data, or an empty string when serialization
            // throws.
            string result = string.Empty;
            try
            {
                result = HKController.SerializaDadosHK();
            }
            catch (Exception ex) { LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.ToString(), Logger.CategoriaLogAplicacao.ERRO); }

            return result;
        }

        /// <summary>
        /// Retorna caminho da mídia para exibição do PW e CAST
        /// </summary>
        /// <param name="sessao"></param>
        /// <param name="sequencialConteudo"></param>
        /// <returns></returns>
        public string RetornaUrlMidia(string sessao, int sequencialConteudo, Alnolor.MIT.MobileLib.GradeLight.TipoConteudoLight tipoConteudo, out int idArquivo)
        {
            // Chooses the source by content type. Native media and the two URL types return early
            // without ArquivoMidia, and everything else returns the synchronized file path with
            // its file id. Errors give an empty string and leave idArquivo at 0.
            idArquivo = 0;
            string macAddress = string.Empty;
            string retorno = string.Empty;

            try
            {
                this.ValidaSessaoV2(sessao, out macAddress);
                string cnx = this.ConexaoLojaDoMitPlayerW(macAddress);

                // The native media path is built from the MAC and id alone, without the store
                // connection.
                if (tipoConteudo == TipoConteudoLight.MIDIA_NATIVA)
                    return ArquivoMidiaNativa.ObtemCaminhoArquivoSincronizado(macAddress, sequencialConteudo);
                else if (tipoConteudo == TipoConteudoLight.URL_PROPAG || tipoConteudo == TipoConteudoLight.URL_INTERNET)
                    return FuncoesGerais.ObtemUrlImagemVideo(sequencialConteudo, cnx);

                using (ArquivoMidia arquivoMidia = new ArquivoMidia())
                {
                    arquivoMidia.StringConexao = cnx;
                    if (arquivoMidia.StringConexao == null)
                        return string.Empty;

                    retorno = arquivoMidia.ObtemCaminhoArquivoSincronizado(tipoConteudo, macAddress, sequencialConteudo, out idArquivo);
                }
            }
            catch (Exception ex) { LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.ToString(), Logger.CategoriaLogAplicacao.ERRO); }
            return retorno;
        }

        /// <summary>
        /// Método que salva o arquivo da tabela de preço no client caso não exista ou tenha MD5 diferente do servidor
        /// </summary>
        /// <param name="sessao"></param>
        /// <returns></returns>
        public string SalvaArquivoImagemTabelaPrecoCasoNaoExista(string sessao, string tipoImagem, string caminhoImagem, int sequencialTabela, int idArquivo)
        {
            // Writes a price-table image into the background-image folder when the requested path
            // resolves inside that folder, the table exists, and the local file is missing or has
            // a different MD5. ImagemFundo and ImagemTitulo write to the same resolved path, and
            // any other tipoImagem writes nothing. The return value is the empty string set at the
            // start.
            string macAddress = string.Empty;
            string retorno = string.Empty;

            try
            {
                this.ValidaSessaoV2(sessao, out macAddress);
                string cnx = ConexaoLojaDoMitPlayerW(macAddress);

                using (Alnolor.MIT.Comuns.ArquivoMidia arquivoMidia = new Alnolor.MIT.Comuns.ArquivoMidia())
                {
                    arquivoMidia.StringConexao = cnx;
                    if (arquivoMidia.StringConexao == null)
                        return string.Empty;

                    // A relative path that climbs out of the folder, such as ..\x.png, fails the
                    // containment check, and nothing is read or written.
                    if (!string.IsNullOrEmpty(caminhoImagem)
                        && CaminhoDentroDaPasta(FuncoesGerais.CaminhoPastaImagemFundoMITPW, caminhoImagem, out string caminhoCompleto))
                    {
                        // The bytes and the MD5 are both read before it is known whether a write
                        // is needed.
                        byte[] bytesArquivo = arquivoMidia.ObtemByteArquivos(idArquivo, cnx);
                        string arquivoMD5 = arquivoMidia.ObtemMD5(cnx, idArquivo);

                        using (Alnolor.MIT.Comuns.TabelaPreco tp = new Alnolor.MIT.Comuns.TabelaPreco("vwItemTabelaMITPlayerLight"))
                        {
                            tp.StringConexao = cnx;
                            if (tp.ValidaExistenciaTabela(sequencialTabela, cnx) && this.DeveAtualizarArquivoTabela(arquivoMD5, caminhoCompleto))
                            {
                                if (tipoImagem == "ImagemFundo")
                                {
                                    if (!Directory.Exists(FuncoesGerais.CaminhoPastaImagemFundoMITPW))
                                        Directory.CreateDirectory(FuncoesGerais.CaminhoPastaImagemFundoMITPW);

                                    File.WriteAllBytes(caminhoCompleto, bytesArquivo);
                                }
                                if (tipoImagem == "ImagemTitulo")
                                {
                                    if (!Directory.Exists(FuncoesGerais.CaminhoPastaImagemFundoMITPW))
                                        Directory.CreateDirectory(FuncoesGerais.CaminhoPastaImagemFundoMITPW);

                                    File.WriteAllBytes(caminhoCompleto, bytesArquivo);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex) { LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.ToString(), Logger.CategoriaLogAplicacao.ERRO); }
            return retorno;
        }

        /// <summary>
        /// Resolves caminho against pastaBase and checks, ignoring case, whether the full path
        /// starts with the base plus a trailing separator. With base C:\img, fundo.png resolves to
        /// C:\img\fundo.png and passes, while ..\win.ini resolves to C:\win.ini and fails.
        /// Path.Combine lets a rooted caminho replace the base, so it passes only if it lies under
        /// the base. The trailing separator keeps C:\img2 from matching, and an empty base means
        /// the current directory.
        /// </summary>
        private static bool CaminhoDentroDaPasta(string pastaBase, string caminho, out string caminhoCompleto)
        {
            string baseCompleta = Path.GetFullPath(string.IsNullOrEmpty(pastaBase) ? "." : pastaBase)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            caminhoCompleto = Path.GetFullPath(Path.Combine(baseCompleta, caminho));
            return caminhoCompleto.StartsWith(baseCompleta, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// A missing file needs writing. An existing file needs it only when its computed MD5
        /// string differs from the one stored in the database.
        /// </summary>
        private bool DeveAtualizarArquivoTabela(string arquivoMD5, string caminhoImagem)
        {
            if (File.Exists(caminhoImagem))
            {
                string md5 = FuncoesGerais.CalculaMD5(caminhoImagem);

                return md5 != arquivoMD5;
            }

            return true;
        }

        /// <summary>
        /// Método que verifica se existe alguma atualização disponivel para o MIT W
        /// </summary>
        /// <param name="versaoAtual"></param>
        /// <returns></returns>
        public bool ExisteAtualizacaoDisponivel(string versaoAtual)
        {
            // Compares the caller's version with VersaoMitPlayerW from the first version row. No
            // StringConexao is assigned to the business object here. Parse errors or a missing row
            // give false.
            bool retorno = false;
            try
            {
                Version versaoAtualConv = Version.Parse(versaoAtual);
                Version versaoNovaConv = null;

                using (var versao = new VersaoMitPlayerNegocio())
                {
                    versao.Primeiro();
                    string s = versao.Entidade.VersaoMitPlayerW;
                    versaoNovaConv = Version.Parse(s);
                }

                if (versaoNovaConv != null)
                    retorno = versaoAtualConv < versaoNovaConv;
            }
            catch (Exception ex) { LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.ToString(), Logger.CategoriaLogAplicacao.ERRO); }

            return retorno;
        }

        /// <summary>
        /// Same comparison as ExisteAtualizacaoDisponivel, against VersaoMitCastEasy.
        /// </summary>
        public bool ExisteAtualizacaoCastEasyDisponivel(string versaoAtual)
        {
            bool retorno = false;
            try
            {
                Version versaoAtualConv = Version.Parse(versaoAtual);
                Version versaoNovaConv = null;

                using (var versao = new VersaoMitPlayerNegocio())
                {
                    versao.Primeiro();
                    versaoNovaConv = Version.Parse(versao.Entidade.VersaoMitCastEasy);
                }

                if (versaoNovaConv != null)
                    retorno = versaoAtualConv < versaoNovaConv;
            }
            catch (Exception ex) { LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.ToString(), Logger.CategoriaLogAplicacao.ERRO); }

            return retorno;
        }

        /// <summary>
        /// Returns true and 0 for both counts without reading any data.
        /// </summary>
        public bool LicencasExcedidas(out int licencasEmUso, out int licencasDisponiveis)
        {
            bool retorno = true;
            licencasEmUso = 0;
            licencasDisponiveis = 0;
            return retorno;
        }

        /// <summary>
        /// Asks MITPlayerLight whether this MAC is within the licensed count in its store. It takes
        /// the MAC directly, without a session. An unknown MAC or an error gives false.
        /// </summary>
        public bool MitPossuiLicenca(string macAddress)
        {
            bool retorno = false;

            try
            {
                int qtdLicencas = HKController.Instancia.ObtemDadosHK().NumeroLicencasMITPlayerLight;
                using (var dp = new MITPlayerLight())
                {
                    string cnx = ConexaoLojaDoMitPlayerW(macAddress);
                    if (cnx == null)
                        return false;

                    retorno = dp.VerificaSeMacPossuiLicenca(qtdLicencas, macAddress, cnx);
                }
            }
            catch (Exception ex) { LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.ToString(), Logger.CategoriaLogAplicacao.ERRO); }

            return retorno;
        }

        /// <summary>
        /// Método chamado quando for necessário resolicitar a senha caso algo ocorra inesperadamente
        /// </summary>
        /// <param name="sessao"></param>
        public void SolicitaIncrementoDeSenha(string sessao)
        {
            // Sends SENHAINCREMENTA for the session's light player. The 13-character payload is
            // the store code as six digits followed by the player Sequencial as seven, so store 12
            // and player 345 give 0000120000345. The send result is not used, and failures are
            // only logged.
            try
            {
                string macAddress = string.Empty;
                this.ValidaSessaoV2(sessao, out macAddress);

                if (!string.IsNullOrEmpty(macAddress))
                {
                    string cnx = this.ConexaoLojaDoMitPlayerW(macAddress);
                    // A player missing from the store comes back as null, and building the payload
                    // on the next line then throws, which the catch logs.
                    MitPlayerLightVO mplW = this.ObtemMitPlayerLightPeloMacAddress(cnx, macAddress);

                    string msg = mplW.CodigoLoja.ToString("000000") + mplW.Sequencial.ToString("0000000");
                    InstanciaThreadKeepAlive();
                    this.EnviaMsgParaMitServer(msg, OpcodeBalanca.SENHAINCREMENTA);
                }
                else
                {
                    LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name,
                        $"MAC inválido: {macAddress}",
                        Logger.CategoriaLogAplicacao.ERROPLAYER);
                }
            }
            catch (Exception ex) { LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.ToString(), Logger.CategoriaLogAplicacao.ERRO); }
        }

        /// <summary>
        /// Método para enviar msgs ao servidor MIT.
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="opCode"></param>
        /// <returns></returns>
        private bool EnviaMsgParaMitServer(string msg, OpcodeBalanca opCode)
        {
            // Sends one framed message to the configured server and reports whether it went out.
            // Inside the lock it loads the manager settings and reconnects when the client is
            // missing or disconnected, rebuilding the framer as well. It then frames the payload
            // with a two-digit opcode, sends it, and sleeps 500 ms before releasing the lock, so
            // sends through this method are at least that far apart.
            bool retorno = false;
            lock (_lock) // a thread de keep-alive e as requisições criam e usam o mesmo _clientTol/_ptol
            try
            {
                ConfiguracaoComunicaoVO infoManager = CarregaConfigMitManager();
                // Missing settings end the call with false before any connection attempt.
                if (infoManager == null)
                {
                    LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, "Não foi possível carregar as cfg da loja. Não será possível enviar a msg TCP", Logger.CategoriaLogAplicacao.AVISO);
                    return retorno;
                }

                if (_clientTol == null || !_clientTol.TestaClienteConectado())
                {
                    _clientTol?.Dispose();

                    _clientTol = new TCPClientAlnolor();
                    _clientTol.IP = infoManager.IPServidor;
                    _clientTol.Porta = infoManager.PortaComunicaoMITPlayer;
                    _clientTol.Abre();

                    _ptol?.Dispose();
                    _ptol = null;
                }

                if (_ptol == null)
                {
                    _ptol = new PTOL();
                    _ptol.Chave = infoManager.ChaveCriptografia;
                    _ptol.ComCriptografia = true;
                    // The opcode field is two bytes wide, matching the two-digit string set for
                    // each message.
                    _ptol.NumBytesOpCode = 2;
                    _ptol.PossuiDadosBinarios = true;
                }

                if (_clientTol.TestaClienteConectado())
                {
                    lock (_lock)
                    {
                        // Each char is narrowed to its low byte, so U+0101 is sent as 0x01. The
                        // empty keep-alive message gives an empty array.
                        byte[] dadosBytes = new byte[msg.Length];
                        int i = 0;
                        foreach (var c in msg.ToCharArray())
                        {
                            dadosBytes[i] = (byte)c;
                            i++;
                        }

                        byte[] retBuf = new byte[1024];
                        // The opcode's numeric value is written as two digits, so 7 becomes 07.
                        _ptol.OpCode = string.Format("{0:00}", (int)opCode);
                        // GeraMensagem assigns the framed buffer through its out parameter,
                        // replacing the 1024-byte array, and returns the number of bytes to send.
                        int tamMsg = _ptol.GeraMensagem(dadosBytes, out retBuf);
                        bool retEnvio = _clientTol.Envia(retBuf, tamMsg, false, 1024);
                        
                        if (!retEnvio)
                        {
                            LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, "Não foi possível enviar a mensagem ", Logger.CategoriaLogAplicacao.AVISO);
                            retorno = false;
                        }
                        else retorno = true;

                        Thread.Sleep(500);
                    }
                }
                else
                {
                    LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, "Não foi possível abrir a conexão TCP", Logger.CategoriaLogAplicacao.AVISO);
                    retorno = false;
                }
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.AVISO);
                retorno = false;
            }

            return retorno;
        }

        /// <summary>
        /// Carrega configurações registradas no MIT Manager (Hosts, Portas)
        /// </summary>
        /// <returns></returns>
        private ConfiguracaoComunicaoVO CarregaConfigMitManager()
        {
            // Returns the manager communication settings, or null when loading throws.
            // EnviaMsgParaMitServer treats null as unable to send.
            ConfiguracaoComunicaoVO infoManager = null;
            try
            {
                infoManager = Lojas.CarregaConfigMitManagerTO();
            }
            catch (Exception ex) { LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.ERRO); }
            return infoManager;
        }

        /// <summary>
        /// Método que solicita senha específica
        /// </summary>
        /// <param name="sessao"></param>
        /// <param name="senhaDigitada"></param>
        public void SolicitaSenhaEspefica(string sessao, string senhaDigitada)
        {
            // Sends SENHAINICIAL with the same 13-character store and player prefix, followed by
            // the typed ticket passed through Metodos.CompletaStr with a space and 6. Failures are
            // only logged.
            try
            {
                string macAddress = string.Empty;
                this.ValidaSessaoV2(sessao, out macAddress);

                if (!string.IsNullOrEmpty(macAddress))
                {
                    string cnx = this.ConexaoLojaDoMitPlayerW(macAddress);
                    MitPlayerLightVO mplW = this.ObtemMitPlayerLightPeloMacAddress(cnx, macAddress);

                    string msg = mplW.CodigoLoja.ToString("000000") + mplW.Sequencial.ToString("0000000") + Alnolor.Componentes.Metodos.CompletaStr(senhaDigitada, ' ', 6);
                    InstanciaThreadKeepAlive();
                    this.EnviaMsgParaMitServer(msg, OpcodeBalanca.SENHAINICIAL);
                }
                else
                {
                    LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, "MAC inválido: " + macAddress, Logger.CategoriaLogAplicacao.ERROPLAYER);
                }
            }
            catch (Exception ex) { LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.ToString(), Logger.CategoriaLogAplicacao.ERRO); }
        }

        /// <summary>
        /// Logs the request, then sends SENHAREPETE with the 13-character store and player prefix.
        /// Failures are only logged.
        /// </summary>
        public void SolicitaRepetirUltimaSenha(string sessao)
        {
            try
            {
                string macAddress = string.Empty;
                this.ValidaSessaoV2(sessao, out macAddress);

                if (!string.IsNullOrEmpty(macAddress))
                {
                    LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, macAddress + " solicitou a repetição da última senha", Logger.CategoriaLogAplicacao.INFO);

                    string cnx = this.ConexaoLojaDoMitPlayerW(macAddress);
                    MitPlayerLightVO mplW = this.ObtemMitPlayerLightPeloMacAddress(cnx, macAddress);

                    string msg = mplW.CodigoLoja.ToString("000000") + mplW.Sequencial.ToString("0000000");
                    InstanciaThreadKeepAlive();
                    this.EnviaMsgParaMitServer(msg, OpcodeBalanca.SENHAREPETE);
                }
                else
                {
                    LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name,
                        "MAC inválido: " + macAddress,
                        Logger.CategoriaLogAplicacao.ERROPLAYER);
                }
            }
            catch (Exception ex) { LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.ToString(), Logger.CategoriaLogAplicacao.ERRO); }
        }

        /// <summary>
        /// Método que registra log do MIT Player no Banco de Dados da Loja
        /// </summary>
        /// <param name="sessao"></param>
        /// <param name="versaoJS"></param>
        /// <param name="logs"></param>
        public void RegistrarLogPlayer(string sessao, string versaoJS, string[] logs)
        {
            // Converts the player's log lines into a DataTable with LoggerApp.PrepraDadosLog and
            // writes them in one batch to the player's store. The first batch of each day also
            // asks for old rows to be purged.
            bool limparLogsBase = false;
            try
            {
                string macAddress = string.Empty;
                this.ValidaSessaoV2(sessao, out macAddress);
                if (!string.IsNullOrEmpty(macAddress))
                {
                    string cnx = this.ConexaoLojaDoMitPlayerW(macAddress);

                    using (DataTable logsBase = LoggerApp.PrepraDadosLog(macAddress, versaoJS, logs))
                    {
                        //Limpa logs antigos na base uma vez por dia, usando a lógica de controle da data da última limpeza
                        if (_ultimaLimpezaLog.Date < DateTime.Now.Date)
                        {
                            // The purge flag is true only for this call, and later calls on the
                            // same day pass false.
                            limparLogsBase = true;
                            _ultimaLimpezaLog = DateTime.Now.Date;
                        }

                        //Envia para gravar no BD
                        LoggerApp.GeraLogBDEmLote(cnx, limparLogsBase, logsBase);
                    }
                }
                else
                {
                    LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, "MAC inválido: " + macAddress, Logger.CategoriaLogAplicacao.ERROPLAYER);
                }
            }
            catch (Exception ex) { LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.ToString(), Logger.CategoriaLogAplicacao.ERRO); }
        }

        /// <summary>
        /// Método que registra informações dos vídeos que são exibidos no MIT Player.
        /// </summary>
        /// <param name="sessao"></param>
        /// <param name="versaoJS"></param>
        /// <param name="informacoesVideo"></param>
        public void RegistrarInfoVideo(string sessao, string versaoJS, string[] informacoesVideo)
        {
            // Each entry holds a content sequence, elapsed milliseconds and a dd/MM/yyyy HH:mm:ss
            // timestamp, separated by commas. All entries are split first and then saved one by
            // one. The first entry that fails to parse stops the rest, and the entries before it
            // stay saved.
            List<string[]> arraysInfo = new List<string[]>();
            try
            {
                string macAddress = string.Empty;
                this.ValidaSessaoV2(sessao, out macAddress);

                string cnx = ConexaoLojaDoMitPlayerW(macAddress);
                foreach (var infoBase in informacoesVideo)
                    arraysInfo.Add(infoBase.Split(','));

                //Grava nas tabelas do banco correspondente.
                using (InfoVideo infoVideo = new InfoVideo())
                {
                    infoVideo.StringConexao = cnx;
                    foreach (var info in arraysInfo)
                    {
                        int sequencial = int.Parse(info[0]);
                        int msDecorridos = int.Parse(info[1]);
                        // The player's Codigo is looked up again for every entry and must be
                        // numeric. A null code makes int.Parse throw.
                        int codigoMIT = int.Parse(EncontraCodigoMITPeloMac(cnx, macAddress));
                        DateTime dataInfo = DateTime.ParseExact(info[2], "dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture);

                        infoVideo.SalvarInfoVideoQuery(sequencial, codigoMIT, dataInfo, msDecorridos);
                    }
                }
            }
            catch (Exception ex) { LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.ToString(), Logger.CategoriaLogAplicacao.ERRO); }
        }

        /// <summary>
        /// Busca configurações gerais do mit
        /// </summary>
        public List<string> ConfiguracoesGeraisMIT(DateTime ultimaDataRecebida, out bool mudouData, out DateTime ultimaDataModificacao)
        {
            // Returns the manager settings only when the configuration's modification date differs
            // from the caller's. The nine values come in fixed order: IP, PORTA, CHAVE_CRIPTO,
            // UTILIZA_ICMP, PORTAMITW, PORTA_WCF_TCP, PORTA_WCF_HTTP, USA_HTTP and
            // PERMITE_IP_REPETIDO. An unchanged date gives an empty list, mudouData false and the
            // caller's date back. Nothing is caught here, so errors reach the caller.
            var param = new List<string>();
            DateTime novaData = Lojas.DataModificacaoConfigMitManager();
            if (novaData.CompareTo(ultimaDataRecebida) != 0)
            {
                mudouData = true;
                ultimaDataModificacao = novaData;
                var infoManager = Lojas.CarregaConfigMitManager();
                if (infoManager != null)
                {
                    param.Add(infoManager["IP"].ToString());
                    param.Add(infoManager["PORTA"].ToString());
                    param.Add(infoManager["CHAVE_CRIPTO"].ToString());
                    param.Add(infoManager["UTILIZA_ICMP"].ToString());
                    param.Add(infoManager["PORTAMITW"].ToString());
                    param.Add(infoManager["PORTA_WCF_TCP"].ToString());
                    param.Add(infoManager["PORTA_WCF_HTTP"].ToString());
                    param.Add(infoManager["USA_HTTP"].ToString());
                    param.Add(infoManager["PERMITE_IP_REPETIDO"].ToString());
                }
            }
            else
            {
                mudouData = false;
                ultimaDataModificacao = ultimaDataRecebida;
            }
            return param;
        }

        /// <summary>
        /// Método para obter dados dos departamentos
        /// </summary>
        /// <param name="sessao"></param>
        /// <param name="listaDeptos"></param>
        /// <returns></returns>
        public Dictionary<int, string> ObtemDeptos(string sessao, int[] listaDeptos)
        {
            // Maps department Sequencial values to names for the light player's store. Unknown ids
            // are skipped and repeated ids are added once, so [4, 9, 4] with 9 unknown gives {4:
            // name}.
            var dicionarioDeptos = new Dictionary<int, string>();
            try
            {
                string macAddress = string.Empty;
                this.ValidaSessaoV2(sessao, out macAddress);
                if (!string.IsNullOrEmpty(macAddress))
                {
                    string cnx = this.ConexaoLojaDoMitPlayerW(macAddress);

                    using (Departamento depto = new Departamento())
                    {
                        depto.StringConexao = cnx;
                        List<DepartamentoVO> todosDeptos = depto.SelecionaListaDeptos();
                        for (int i = 0; i < listaDeptos.Length; i++)
                        {
                            if (todosDeptos.Exists(obj => obj.Sequencial == listaDeptos[i]))
                            {
                                if (!dicionarioDeptos.ContainsKey(listaDeptos[i]))
                                    dicionarioDeptos.Add(listaDeptos[i], todosDeptos.Find(obj => obj.Sequencial == listaDeptos[i]).Nome);
                            }
                        }
                    }
                }
                else
                {
                    LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, "MAC inválido: " + macAddress, Logger.CategoriaLogAplicacao.ERROPLAYER);
                }
            }
            catch (Exception ex) { LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.ToString(), Logger.CategoriaLogAplicacao.ERRO); }

            return dicionarioDeptos;
        }

        /// <summary>
        /// Método que realiza a exclusão de controles que são por agendamento apartir de uma zona especifica e ordem N
        /// </summary>
        /// <param name="dadosSessao"></param>
        /// <param name="zona"></param>
        /// <param name="ordem"></param>
        public void TrataTerminoConteudo(string dadosSessao, int zona, int ordem)
        {
            // Removes the content at position ordem from region zona in the player's stored grid,
            // renumbers the remaining contents from 1 and saves the grid. When that content's
            // scheduling options ask for deletion, the content itself is deleted too if nothing
            // else uses it. Orders 1, 2 and 3 with ordem 2 become 1 and 2, and other regions are
            // kept as they are.
            try
            {
                string macAddress = string.Empty;
                this.ValidaSessaoV2(dadosSessao, out macAddress);
                if (!string.IsNullOrEmpty(macAddress))
                {
                    string cnx = this.ConexaoLojaDoMitPlayerW(macAddress);
                    MitPlayerLightVO playerW = this.ObtemMitPlayerLightPeloMacAddress(cnx, macAddress);
                    // For a mirroring player this is the player's own stored field, since the MAC
                    // lookup reads the base player's data without copying it here.
                    List<Alnolor.MIT.MobileLib.GradeLight.Regiao.DadosAssociadosRegiao> regioes = (List<Alnolor.MIT.MobileLib.GradeLight.Regiao.DadosAssociadosRegiao>)FuncoesGerais.DeserializaDeJSON(playerW.DadosConfiguracaoModelo, typeof(List<Alnolor.MIT.MobileLib.GradeLight.Regiao.DadosAssociadosRegiao>));
                    List<Alnolor.MIT.MobileLib.GradeLight.Regiao.DadosAssociadosRegiao> regioesParaGuardar = new List<Alnolor.MIT.MobileLib.GradeLight.Regiao.DadosAssociadosRegiao>();
                    foreach (var regiao in regioes)
                    {
                        //Adiciona na lista de regiões para guardar regiões para ser retirada uma região especificada
                        if (regiao.IdentificadorArea != zona)
                            regioesParaGuardar.Add(regiao);
                        else
                        {
                            int nOrdem = 1;
                            List<Alnolor.MIT.MobileLib.Implementation.ConteudoCustomizado> conteudoReorganizado = new List<Alnolor.MIT.MobileLib.Implementation.ConteudoCustomizado>();
                            foreach (var conteudo in regiao.ConteudoCustomizado)
                            {
                                if (conteudo.Ordem != ordem)
                                {
                                    conteudo.Ordem = nOrdem;
                                    conteudoReorganizado.Add(conteudo);
                                    nOrdem++;
                                }
                                else
                                {
                                    if (conteudo.OpcoesAgendamento.ExcluirConteudo)
                                        this.RealizaExclusaoConteudo(cnx, playerW, conteudo.TipoConteudo, conteudo.SequencialConteudo);
                                }
                            }
                            regiao.ConteudoCustomizado = conteudoReorganizado;
                            regioesParaGuardar.Add(regiao);
                        }
                    }

                    string json = FuncoesGerais.SerializaEmJSON(regioesParaGuardar);

                    playerW.DadosConfiguracaoModelo = json;
                    using (MITPlayerLight wpSalvar = new MITPlayerLight())
                    {
                        wpSalvar.StringConexao = cnx;
                        // Saves the whole player entity with the new grid JSON, keyed by its
                        // Codigo.
                        wpSalvar.Entidade = playerW;
                        wpSalvar.Codigo = playerW.Codigo;
                        wpSalvar.Salva();
                    }
                }
                else
                {
                    LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, "MAC inválido: " + macAddress, Logger.CategoriaLogAplicacao.ERROPLAYER);
                }
            }
            catch (Exception ex) { LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.ToString(), Logger.CategoriaLogAplicacao.ERRO); }
        }

        /// <summary>
        /// Realiza a exclusão do conteúdo se possível
        /// </summary>
        /// <param name="cnx"></param>
        /// <param name="mitPlayerW"></param>
        /// <param name="tipoConteudo"></param>
        /// <param name="sequencialConteudo"></param>
        private void RealizaExclusaoConteudo(string cnx, MitPlayerLightVO mitPlayerW, int tipoConteudo, int sequencialConteudo)
        {
            // Deletes the content by its type only after both usage checks pass. Ticket panels and
            // unlisted types are not deleted.
            bool podeExcluirConteudo = this.VerificaSeConteudoPodeSerExcluido(cnx, mitPlayerW, tipoConteudo, sequencialConteudo);

            if (podeExcluirConteudo)
            {
                switch (tipoConteudo)
                {
                    case 0: //MIDIA
                    case 2: //MIDIA NATIVA
                        FuncoesGerais.RealizaExclusaoMidia(sequencialConteudo, cnx);
                        break;
                    case 1: //NOTICIA
                    case 4: //URL PROPAG
                        FuncoesGerais.RealizaExclusaoNoticia(sequencialConteudo, cnx);
                        break;
                    case 10: //CARTAZ OFERTA
                        FuncoesGerais.RealizaExclusaoCartazOferta(sequencialConteudo, cnx);
                        break;
                    case 11: //CONTEUDO WEB
                        FuncoesGerais.RealizaExclusaoConteudoWeb(sequencialConteudo, cnx);
                        break;
                    case 3: //PAINEL SENHA
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Verifica se o conteudo pode ser excluido
        /// </summary>
        /// <param name="cnx"></param>
        /// <param name="mitPlayerW"></param>
        /// <param name="tipoConteudo"></param>
        /// <param name="sequencialConteudo"></param>
        /// <returns></returns>
        private bool VerificaSeConteudoPodeSerExcluido(string cnx, MitPlayerLightVO mitPlayerW, int tipoConteudo, int sequencialConteudo)
        {
            // Content may be deleted only when no other light player's ticket regions reference it
            // and the Conteudo table reports no association. The second check is skipped once the
            // first has failed.
            bool retorno = true;
            retorno = this.VerificaSeConteudoPodeSerExcluidoMITW(cnx, mitPlayerW, tipoConteudo, sequencialConteudo);
            if (retorno)
                retorno = this.VerificaSeConteudoPodeSerExcluidoMITPlayer(cnx, tipoConteudo, sequencialConteudo);
            return retorno;
        }

        /// <summary>
        /// Verifica se o conteúdo o MIT Player possui algum conteúdo associado a grade
        /// </summary>
        /// <param name="cnx"></param>
        /// <param name="tipoConteudo"></param>
        /// <param name="sequencialConteudo"></param>
        /// <returns></returns>
        private bool VerificaSeConteudoPodeSerExcluidoMITPlayer(string cnx, int tipoConteudo, int sequencialConteudo)
        {
            // Negates Conteudo.ConteudoAssociado for this type and sequence in the store.
            bool retorno = true;
            using (Conteudo cp = new Conteudo())
            {
                cp.StringConexao = cnx;
                retorno = !cp.ConteudoAssociado(tipoConteudo, sequencialConteudo);
            }
            return retorno;
        }

        /// <summary>
        /// Verifica se o conteudo do MIT Player possui algum conteúdo associado a grade
        /// </summary>
        /// <param name="cnx"></param>
        /// <param name="mitPlayerW"></param>
        /// <param name="tipoConteudo"></param>
        /// <param name="sequencialConteudo"></param>
        /// <returns></returns>
        private bool VerificaSeConteudoPodeSerExcluidoMITW(string cnx, MitPlayerLightVO mitPlayerW, int tipoConteudo, int sequencialConteudo)
        {
            // Loads the store's light players and removes the requesting one by Codigo. It returns
            // false as soon as another player's SENHA regions hold a custom content with the same
            // type and sequence, and only ticket regions are inspected.
            bool retorno = true;
            List<MitPlayerLightVO> listaMITsPlayerW = this.ObtemMitsPlayerLightLoja(cnx);

            MitPlayerLightVO searchMaePlayers = listaMITsPlayerW.Find(mit => mit.Codigo == mitPlayerW.Codigo);
            listaMITsPlayerW.Remove(searchMaePlayers);

            foreach (MitPlayerLightVO mitSimilar in listaMITsPlayerW)
            {
                var regioesMitSimilar = (List<Alnolor.MIT.MobileLib.GradeLight.Regiao.DadosAssociadosRegiao>)FuncoesGerais.DeserializaDeJSON(mitSimilar.DadosConfiguracaoModelo, typeof(List<Alnolor.MIT.MobileLib.GradeLight.Regiao.DadosAssociadosRegiao>));
                var senhasMitSimilar = regioesMitSimilar.FindAll(c => c.TipoConteudo == (int)TipoConteudoLight.SENHA);

                foreach (var senha in senhasMitSimilar)
                {
                    if (senha.ConteudoCustomizado.Exists(conteudo => conteudo.TipoConteudo == tipoConteudo && conteudo.SequencialConteudo == sequencialConteudo))
                    {
                        retorno = false;
                        break;
                    }
                }
            }
            return retorno;
        }

        /// <summary>
        /// Lists the store's light players, replacing each mirroring player's grid data with its
        /// base player's. Returns null on error.
        /// </summary>
        private List<MitPlayerLightVO> ObtemMitsPlayerLightLoja(string cnx)
        {
            List<MitPlayerLightVO> lstRetorno = null;
            try
            {
                using (MITPlayerLight cp = new MITPlayerLight())
                {
                    cp.StringConexao = cnx;
                    lstRetorno = cp.SelecionaMitsPlayerLight();
                    foreach (var modelData in lstRetorno)
                    {
                        if (modelData.EspelhaMITPlayer)
                        {
                            using (var dpEspelhado = new MITPlayerLight())
                            {
                                dpEspelhado.StringConexao = cnx;
                                MitPlayerLightVO playerEspelhado = dpEspelhado.SelecionaPlayerPorSequencial(modelData.MITPlayerBase.Value);
                                modelData.DadosConfiguracaoModelo = playerEspelhado.DadosConfiguracaoModelo;
                            }
                        }
                    }
                }
            }
            catch (Exception ex) { LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.ToString(), Logger.CategoriaLogAplicacao.ERRO); }

            return lstRetorno;
        }

        #region METODOS DE SINCRONISMO COM MIT MANAGER
        /// <summary>
        /// Starts the keep-alive thread once per process. As a background thread it does not keep
        /// the process running at shutdown.
        /// </summary>
        private void InstanciaThreadKeepAlive()
        {
            if (_threadKeepAliveTCP == null)
            {
                _threadKeepAlive = true;
                _threadKeepAliveTCP = new Thread(KeepAliveMitController);
                _threadKeepAliveTCP.Name = "Keep Alive com MIT Controller";
                _threadKeepAliveTCP.IsBackground = true;
                _threadKeepAliveTCP.Start();
            }
        }

        /// <summary>
        /// Método para enviar o KeepAlive para o MIT Manager.
        /// </summary>
        private void KeepAliveMitController()
        {
            // Sends an empty KEEPALIVE message through EnviaMsgParaMitServer, then waits 60000 ms
            // through MetodosShared.Wait, which receives the loop flag by reference. The cycle
            // repeats while the flag is true, and each send also reconnects the shared client if
            // it has dropped.
            while (_threadKeepAlive)
            {
                this.EnviaMsgParaMitServer(string.Empty, OpcodeBalanca.KEEPALIVE);
                MetodosShared.Wait(60000, ref _threadKeepAlive);
            }
        }
        #endregion
        #endregion
    }
}
