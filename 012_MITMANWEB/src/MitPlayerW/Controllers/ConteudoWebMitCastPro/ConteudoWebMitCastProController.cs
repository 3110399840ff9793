/*
 * Exposes one GET action that forwards its two query strings to a WCFClientFacade proxy and wraps
 * the returned string in a ResultCallApi sent as JSON. The proxy is created per request and
 * disposed before the response is built. Any exception sets Sucesso and IsSuccessStatusCode to
 * false.
 */
using MIT_MAN_WEB;
using Microsoft.AspNetCore.Mvc;
using MIT_MAN_WEB.ClientWCF;
using Newtonsoft.Json;
using System;
using Alnolor.MIT.MobileLib.Implementation;

namespace MitPlayerW.Controllers.ConteudoWebMitCastPro
{
    public class ConteudoWebMitCastProController : Controller
    {
        #region ConteudoWebV1

        //ObtemConteudoWebProV1(string listaConteudosSerializada, string dadosSessao)
        [HttpGet]
        public ActionResult ObtemConteudoWebProV1(string listaConteudosSerializada, string dadosSessao)
        {
            ResultCallApi result = new ResultCallApi();
            try
            {
                string retorno;
                using (WCFClientFacade proxy = new WCFClientFacade())
                {
                    retorno = proxy.ObtemConteudoWebProV1(listaConteudosSerializada, dadosSessao);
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
                // The caught exception is discarded, and Erro holds only this new exception with a
                // fixed message.
                result.Erro = new Exception("Não foi possível processar a solicitação.");
                return Json(result);
            }
        }

        #endregion ConteudoWebV1
    }
}
