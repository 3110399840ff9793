/*
 * Serves GET endpoints for a player client; most forward their query values to a WCFClientFacade
 * proxy and return its answer as JSON. Each action that calls the service opens its own proxy in a
 * using block, so no proxy is shared between requests. Most actions wrap the answer in a
 * ResultCallApi with Sucesso and IsSuccessStatusCode set together. BuscaProgramacaoPorMit,
 * BuscaArquivoMidia and ObtemSenhasMitCastPro return anonymous objects with their own member names
 * instead. Caught failures appear only in the body, and Json leaves the HTTP status at 200.
 */
using MIT_MAN_WEB;
using Microsoft.AspNetCore.Mvc;
using MIT_MAN_WEB.ClientWCF;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using Alnolor.MIT.MobileLib.Implementation;

namespace MitPlayerW.Controllers.MitPlayerGrades
{
    public class MitPlayerGradesController : Controller
    {
        #region Controller

        /// <summary>
        /// The only error text sent to the player; the exception itself is not returned.
        /// </summary>
        private const string MSG_ERRO_GENERICA = "Não foi possível processar a solicitação.";

        public MitPlayerGradesController() { }


        #region ConteúdoMITCast

        //ObtemHashGradeMITCast(int id, string dadosSessao)
        [HttpGet]
        public ActionResult ObtemHashGradeMITCast(int id, string dadosSessao)
        {
            // Created before the try so the catch block can fill the same instance with the
            // failure fields.
            ResultCallApi result = new ResultCallApi();
            try
            {
                string retorno;
                // The proxy is disposed as soon as the call returns, before the JSON is built, and
                // an exception from the call or from disposal lands in the catch.
                using (WCFClientFacade proxy = new WCFClientFacade())
                {
                    retorno = proxy.ObtemHashGradeMITCast(id, dadosSessao);
                }

                // Throughout this controller, Sucesso and IsSuccessStatusCode always get the same
                // value: true on success and false in the catch.
                result.Sucesso = true;
                result.IsSuccessStatusCode = true;
                // The service's string goes into RetornoObj unchanged; if it holds JSON text, the
                // client gets it as a string inside the outer JSON and must parse it again.
                result.RetornoObj = retorno;

                return Json(result);
            }
            catch (Exception ex)
            {
                result.Sucesso = false;
                result.IsSuccessStatusCode = false;
                // Only a generic message is returned in the JSON response body.
                result.MsgErro = MSG_ERRO_GENERICA;
                return Json(result);
            }
        }

        //ObtemObjetoMitCompleto(string dadosSessao, int sequencialMit)
        [HttpGet]
        public ActionResult ObtemObjetoMitCompleto(string dadosSessao, int sequencialMit)
        {
            ResultCallApi result = new ResultCallApi();
            try
            {
                string retorno;
                using (WCFClientFacade proxy = new WCFClientFacade())
                {
                    // The arguments pass through unvalidated; a missing or non-numeric
                    // sequencialMit is bound as 0.
                    retorno = proxy.ObtemObjetoMitCompleto(dadosSessao, sequencialMit);
                }

                result.Sucesso = true;
                result.IsSuccessStatusCode = true;
                result.RetornoObj = retorno;

                return Json(result);
            }
            catch (Exception ex)
            {
                result.Sucesso = false;
                result.IsSuccessStatusCode = false;
                result.MsgErro = MSG_ERRO_GENERICA;
                return Json(result);
            }
        }

        //BuscaProgramacaoPorMit(string dadosSessao, int sequencialMit)
        [HttpGet]
        public ActionResult BuscaProgramacaoPorMit(string dadosSessao, int sequencialMit)
        {
            // No ResultCallApi here: success sends sucesso and programacao, and failure sends
            // sucesso and excecao.
            try
            {
                using (WCFClientFacade proxy = new WCFClientFacade())
                {
                    var retorno = proxy.BuscaProgramacaoPorMit(dadosSessao, sequencialMit);

                    // Returning inside the using still disposes the proxy on the way out, and a
                    // Dispose failure is caught below.
                    return Json(new { sucesso = true, programacao = retorno });
                }
            }
            catch (Exception e)
            {
                // On failure only a generic message is returned, not the exception's details.
                return Json(new { sucesso = false, excecao = MSG_ERRO_GENERICA });
            }
        }

        //BuscaArquivoMidia(string arquivo, string dadosSessao)
        [HttpGet]
        public ActionResult BuscaArquivoMidia(string arquivo, string dadosSessao)
        {
            // Declared outside the try so the catch can echo it as url; it is still null if the
            // failure happens before the proxy call returns.
            string retorno = null;
            try
            {
                using (WCFClientFacade proxy = new WCFClientFacade())
                {
                    // "42" becomes 42 and null becomes 0. Text such as "4x" throws FormatException
                    // and too large a number throws OverflowException; both end in the catch with
                    // url null.
                    retorno = proxy.BuscaArquivoMidia(Convert.ToInt32(arquivo), dadosSessao);
                    return Json(new { sucesso = true, url = retorno });
                }
            }
            catch (Exception e)
            {
                // The failure member is named exception, unlike excecao in BuscaProgramacaoPorMit,
                // so clients must read each action's own names.
                return Json(new { sucesso = false, exception = MSG_ERRO_GENERICA, url = retorno });
            }
        }

        //BuscaArquivosMidiasV2(string listaConteudosSerializada, string dadosSessao)
        [HttpGet]
        public ActionResult BuscaArquivosMidiasV2(string listaConteudosSerializada, string dadosSessao)
        {
            ResultCallApi result = new ResultCallApi();
            try
            {
                string retorno;
                using (WCFClientFacade proxy = new WCFClientFacade())
                {
                    // The list text is forwarded without parsing here. From this action on, both
                    // success and failure fall through to the single Json call after the try.
                    retorno = proxy.BuscaArquivosMidiasV2(listaConteudosSerializada, dadosSessao);
                }

                result.Sucesso = true;
                result.IsSuccessStatusCode = true;
                result.RetornoObj = retorno;
            }
            catch (Exception e)
            {
                result.Sucesso = false;
                result.IsSuccessStatusCode = false;
                result.MsgErro = MSG_ERRO_GENERICA;
            }
            return Json(result);
        }

        //BuscaArquivosMidiasNativasV1(string listaConteudosSerializada, string dadosSessao)
        [HttpGet]
        public ActionResult BuscaArquivosMidiasNativasV1(string listaConteudosSerializada, string dadosSessao)
        {
            ResultCallApi result = new ResultCallApi();
            try
            {
                string retorno;
                using (WCFClientFacade proxy = new WCFClientFacade())
                {
                    retorno = proxy.BuscaArquivosMidiasNativasV1(listaConteudosSerializada, dadosSessao);
                }

                result.Sucesso = true;
                result.IsSuccessStatusCode = true;
                result.RetornoObj = retorno;
            }
            catch (Exception e)
            {
                result.Sucesso = false;
                result.IsSuccessStatusCode = false;
                result.MsgErro = MSG_ERRO_GENERICA;
            }
            return Json(result);
        }

        //BuscaURLMidiasV1(string listaConteudosSerializada, string dadosSessao)
        [HttpGet]
        public ActionResult BuscaURLMidiasV1(string listaConteudosSerializada, string dadosSessao)
        {
            ResultCallApi result = new ResultCallApi();
            try
            {
                string retorno;
                using (WCFClientFacade proxy = new WCFClientFacade())
                {
                    // No check is made on retorno, so a null or empty answer still counts as
                    // success, unlike RetornaUrlMidiaCastProV1.
                    retorno = proxy.BuscaURLMidiasV1(listaConteudosSerializada, dadosSessao);
                }

                result.Sucesso = true;
                result.IsSuccessStatusCode = true;
                result.RetornoObj = retorno;
            }
            catch (Exception e)
            {
                result.Sucesso = false;
                result.IsSuccessStatusCode = false;
                result.MsgErro = MSG_ERRO_GENERICA;
            }
            return Json(result);
        }

        //BuscaArquivosTabela(string listaConteudosSerializada, string dadosSessao, float largura, float altura)
        [HttpGet]
        public ActionResult BuscaArquivosTabela(string listaConteudosSerializada, string dadosSessao, float largura, float altura)
        {
            // Calls no service and builds its answer locally from the id list.
            ResultCallApi result = new ResultCallApi();
            try
            {
                // The flags are set true before any work, and the catch resets both, so a failure
                // at any later step gives a consistent failure response.
                result.Sucesso = true;
                result.IsSuccessStatusCode = true;

                List<string> retoronoArray = new List<string>();

                // Expects a JSON array of integers such as "[3,7]". A null string or malformed
                // text throws and is caught. The literal "null" yields null, so the foreach below
                // throws NullReferenceException, which is also caught.
                var conteudosLight = JsonConvert.DeserializeObject<List<int>>(listaConteudosSerializada);

                var caminhoFisico = String.Empty;

                // Adds one entry per id, in input order: "[3,7]" gives two entries and "[]" gives
                // none.
                foreach (var item in conteudosLight)
                {
                    retoronoArray.Add(caminhoFisico);
                }

                // The list is serialized before going into RetornoObj, so the client receives the
                // array as text inside the outer JSON.
                result.RetornoObj = JsonConvert.SerializeObject(retoronoArray);
            }
            catch (Exception e)
            {
                result.Sucesso = false;
                result.IsSuccessStatusCode = false;
                result.MsgErro = MSG_ERRO_GENERICA;
            }
            return Json(result);
        }

        //ObtemInformacoesTabela(string listaConteudosSerializada, string dadosSessao)
        [HttpGet]
        public ActionResult ObtemInformacoesTabela(string listaConteudosSerializada, string dadosSessao)
        {
            ResultCallApi result = new ResultCallApi();
            try
            {
                string infoTabela;
                using (WCFClientFacade proxy = new WCFClientFacade())
                {
                    infoTabela = proxy.ObtemInformacoesTabela(listaConteudosSerializada, dadosSessao);
                }

                result.Sucesso = true;
                result.IsSuccessStatusCode = true;
                result.RetornoObj = infoTabela;

            }
            catch (Exception e)
            {
                result.Sucesso = false;
                result.IsSuccessStatusCode = false;
                result.MsgErro = MSG_ERRO_GENERICA;
            }
            return Json(result);
        }

        #endregion

        #region GerenciamentoAtendimento

        //ObtemSenhasMitCastPro(string dadosSessao, string ultimoIP, string versao)
        [HttpGet]
        public ActionResult ObtemSenhasMitCastPro(string dadosSessao, string ultimoIP, string versao)
        {
            // The flags are set up front and never changed. There is no try/catch, so an exception
            // from the address handling or the proxy leaves the action instead of producing a
            // failure body.
            ResultCallApi result = new ResultCallApi();
            result.Sucesso = true;
            result.IsSuccessStatusCode = true;

            #region Obtém IP

            // The client's ultimoIP query value is overwritten with the connection's remote
            // address, so the query value never reaches the service.
            ultimoIP = HttpContext.Connection.RemoteIpAddress.ToString();
            // Without this mapping, the colon stripping below would reduce "::1" to "1".
            ultimoIP = ultimoIP == "::1" ? "127.0.0.1" : ultimoIP;

            while (ultimoIP.IndexOf(":") >= 0)
            {
                ultimoIP = ultimoIP.Remove(0, ultimoIP.IndexOf(":") + 1);
            }

            #endregion

            ControleSenhasVO[] senhas;
            using (WCFClientFacade proxy = new WCFClientFacade())
            {
                senhas = proxy.ObtemSenhasMitCastPro(dadosSessao, ultimoIP, versao);
            }

            // The response carries only sucesso, always true at this point, and the
            // ControleSenhasVO array.
            return Json(new { sucesso = result.Sucesso, senhasCP = senhas });
        }

        //RetornaUrlMidiaCastProV1(string dadosSessao, int sequencialConteudo, MIT_MAN_WEB.ClientWCF.TipoConteudoLight tipoConteudo)
        [HttpGet]
        public ActionResult RetornaUrlMidiaCastProV1(string dadosSessao, int sequencialConteudo, MIT_MAN_WEB.ClientWCF.TipoConteudoLight tipoConteudo)
        {
            ResultCallApi result = new ResultCallApi();
            try
            {
                using (WCFClientFacade proxy = new WCFClientFacade())
                {
                    int idConteudo;
                    // Only the returned URL decides the outcome: null or empty counts as no data,
                    // and any other text counts as success.
                    var urlMidia = proxy.RetornaUrlMidiaCastProV1(dadosSessao, sequencialConteudo, tipoConteudo, out idConteudo);

                    if (String.IsNullOrEmpty(urlMidia))
                    {
                        result.Sucesso = false;
                        result.IsSuccessStatusCode = false;
                        // This distinct message lets clients tell an empty answer from a failure,
                        // which carries MSG_ERRO_GENERICA.
                        result.MsgErro = "Não havia dados";
                    }
                    else
                    {
                        // Success is built as a new instance; the one created before the try
                        // serves only the failure paths.
                        result = new ResultCallApi()
                        {
                            Sucesso = true,
                            IsSuccessStatusCode = true,
                            RetornoObj = urlMidia
                        };
                    }
                }
            }
            catch (Exception e)
            {
                result.Sucesso = false;
                result.IsSuccessStatusCode = false;
                result.MsgErro = MSG_ERRO_GENERICA;
            }
            return Json(result);
        }

        //ObtemInformacoesCartazV1(string dadosSessao, int sequencialCartaz)
        [HttpGet]
        public ActionResult ObtemInformacoesCartazV1(string dadosSessao, int sequencialCartaz)
        {
            ResultCallApi result = new ResultCallApi();
            try
            {
                string retorno;
                using (WCFClientFacade proxy = new WCFClientFacade())
                {
                    // The proxy takes the sequence number first and the session second, the
                    // reverse of this action's parameter order.
                    retorno = proxy.ObtemInformacoesCartazV1(sequencialCartaz, dadosSessao);
                }

                result.Sucesso = true;
                result.IsSuccessStatusCode = true;
                result.RetornoObj = retorno;
                return Json(result);
            }
            catch (Exception ex)
            {
                result.Sucesso = false;
                result.IsSuccessStatusCode = false;
                result.MsgErro = MSG_ERRO_GENERICA;
                return Json(result);
            }
        }

        //ObtemCartazV1(string listaConteudosSerializada, string dadosSessao)
        [HttpGet]
        public ActionResult ObtemCartazV1(string listaConteudosSerializada, string dadosSessao)
        {
            ResultCallApi result = new ResultCallApi();
            try
            {
                string retorno;
                using (WCFClientFacade proxy = new WCFClientFacade())
                {
                    retorno = proxy.ObtemCartazV1(listaConteudosSerializada, dadosSessao);
                }

                result.Sucesso = true;
                result.IsSuccessStatusCode = true;
                result.RetornoObj = retorno;
                return Json(result);
            }
            catch (Exception ex)
            {
                result.Sucesso = false;
                result.IsSuccessStatusCode = false;
                result.MsgErro = MSG_ERRO_GENERICA;
                return Json(result);
            }
        }

        #endregion

        #endregion Controller
    }
}
