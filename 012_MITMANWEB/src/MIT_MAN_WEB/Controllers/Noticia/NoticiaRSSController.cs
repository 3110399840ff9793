/*
 * Serves news text to the player over HTTP GET by forwarding each request to the remote service
 * through WCFClientFacade. Each answer is wrapped in a JSON object whose sucesso flag tells the
 * client whether data came back. A proxy is created and disposed inside each action, so no state
 * is shared between calls.
 */
using System;
using Microsoft.AspNetCore.Mvc;
using MIT_MAN_WEB.ClientWCF;
using MIT_MAN_WEB.Controllers;
using Alnolor.MIT.MobileLib.Implementation;

namespace MIT_MAN_WEB.Controllers.Noticia
{
    public class NoticiaRSSController : Controller
    {
        private struct CONSTANTES
        {
            /// <summary>
            /// Text sent for the sentinel sequence -1 in place of a news item from the service.
            /// </summary>
            public const string NOTICIA_PROVISORIA_BEM_VINDO = "Parabéns! Seu MIT Player W foi configurado com sucesso! Agora configure sua grade no MIT 7.";
        }

        [HttpGet]
        public ActionResult ObtemNoticia(int sequencialNoticia, string dadosSessao)
        {
            // -1 is a sentinel: it answers at once with the built-in welcome text and never opens
            // a proxy.
            if(sequencialNoticia == -1)
            {
                return Json(new
                {
                    sucesso = true,
                    item = CONSTANTES.NOTICIA_PROVISORIA_BEM_VINDO
                });
            }

            using (WCFClientFacade proxy = new WCFClientFacade())
            {
                // Stays 0 and is sent along with the item in the success reply.
                int beginOffset = 0;
                string item = proxy.ObtemNoticia(sequencialNoticia, dadosSessao, TipoMITPlayer.MitPlayerLight);

                // Null and empty text both count as no data and give sucesso false with an erro
                // message.
                if (string.IsNullOrEmpty(item))
                {
                    return Json(new
                    {
                        sucesso = false,
                        erro = "Não havia dados."
                    });
                }

                return Json(new
                {
                    sucesso = true,
                    item = item,
                    beginOffset = beginOffset
                });
            }
        }

        [HttpGet]
        public ActionResult ObtemNoticiasV1(string listaConteudosSerializada, string dadosSessao)
        {
            ResultCallApi resultado = new ResultCallApi();

            try
            {
                string retorno;
                using (WCFClientFacade proxy = new WCFClientFacade())
                {
                    // The serialized content list is passed through unparsed, and the service's
                    // string goes back untouched as RetornoObj.
                    retorno = proxy.ObtemNoticiasV1(listaConteudosSerializada, dadosSessao);
                }

                resultado.Sucesso = true;
                resultado.IsSuccessStatusCode = true;
                resultado.RetornoObj = retorno;

                return Json(resultado);
            }
            catch (Exception ex)
            {
                // Any failure, remote or local, is reported with a fixed message; the exception
                // details are neither returned nor logged here.
                resultado.Sucesso = false;
                resultado.IsSuccessStatusCode = false;
                resultado.MsgErro = "Não foi possível processar a solicitação.";

                return Json(resultado);
            }
        }
    }
}
