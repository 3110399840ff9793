/*
 * Exposes the queue-ticket features to the player. Two actions read the available tickets and the
 * department names and answer in JSON. Three void actions forward commands to the service and
 * return no body. Each action opens its own WCFClientFacade and passes the session data through,
 * so no state is kept between requests.
 */
using Microsoft.AspNetCore.Mvc;
using MIT_MAN_WEB.ClientWCF;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace MIT_MAN_WEB.Controllers.Senha
{
    public class SenhaController : Controller
    {
        [HttpGet]
        public ActionResult ObtemSenhas(string dadosSessao, string versao, int tipoAtendimento = -1)
        {
            // The caller's address is sent to the service along with the request; the IPv6
            // loopback ::1 is first rewritten to 127.0.0.1.
            string ipAdress = HttpContext.Connection.RemoteIpAddress.ToString();
            ipAdress = ipAdress == "::1" ? "127.0.0.1" : ipAdress; //existe a possibilidade do IP não vir no padrão V4, para solucionar este problema, estou fazendo essa tratativa
            while(ipAdress.IndexOf(":") >= 0)
            {
                ipAdress = ipAdress.Remove(0, ipAdress.IndexOf(":") + 1);
            }

            using (WCFClientFacade proxy = new WCFClientFacade())
            {
                ControleSenhasVO[] listaSenhas = null;

                try
                {
                    // tipoAtendimento is -1 when the request does not supply it, and it is
                    // forwarded as is.
                    listaSenhas = proxy.ObtemSenhasDisponiveis(dadosSessao, ipAdress, versao, tipoAtendimento);
                }
                catch (Exception ex)
                {
                    // Only the remote call is guarded; its exception message goes back with
                    // sucesso false and no senhas field.
                    return Json(
                                   new
                                   {
                                       sucesso = false,
                                       erro = ex.Message
                                   });
                }

                return Json(new { sucesso = true, senhas = listaSenhas });
            }
        }

        [HttpGet]
        public ActionResult ObtemDeptos(string dadosSessao, string listaDeptos)
        {
            using (WCFClientFacade proxy = new WCFClientFacade())
            {
                // listaDeptos is a JSON number array such as [3,7]. It is parsed before the try,
                // so a malformed list throws instead of producing the JSON error reply.
                int[] sequenciais = Newtonsoft.Json.JsonConvert.DeserializeObject<int[]>(listaDeptos);
                Dictionary<int, string> deptos;
                try
                {
                    deptos = proxy.ObtemDepartamentos(dadosSessao, sequenciais);
                }
                catch (Exception ex)
                {
                    return Json(
                                   new
                                   {
                                       sucesso = false,
                                       erro = ex.Message
                                   });
                }

                // The dictionary keyed by sequence number is serialized as a JSON object mapping
                // each number to its text.
                return Json(new { sucesso = true, deptos = deptos });
            }
        }

        [HttpGet]
        public void LimpaSenhasAntigas(string dadosSessao)
        {
            using (WCFClientFacade proxy = new WCFClientFacade())
            {
                proxy.LimpaSenhasAntigas(dadosSessao);
            }
        }
        
        [HttpGet]
        public void SolicitaSenha(string dadosSessao, TipoSolicitacaoSenha tipoSolicitacaoSenha, string senhaDigitada)
        {
            using (WCFClientFacade proxy = new WCFClientFacade())
            {
                // Only the three listed request kinds make a remote call, and any other value does
                // nothing. senhaDigitada is used only for SenhaEspecifica.
                switch (tipoSolicitacaoSenha)
                {
                    case TipoSolicitacaoSenha.RepetirSenha:
                        proxy.SolicitaRepetirUltimaSenha(dadosSessao);
                        break;
                    case TipoSolicitacaoSenha.IncrementarSenha:
                        proxy.SolicitaIncrementoDeSenha(dadosSessao);
                        break;
                    case TipoSolicitacaoSenha.SenhaEspecifica:
                        proxy.SolicitaSenhaEspefica(dadosSessao, senhaDigitada);
                        break;
                }
            }
        }

    }
}
