/*
 * Exposes HTTP endpoints for totem devices. Each forwards its parameters to one WCF service call
 * and wraps the reply in an anonymous JSON object with a success flag. A new WCFClientFacade is
 * opened and disposed per request, and nothing is kept between calls. Most actions catch every
 * exception and answer success false with the message under the key "mensage", while answers that
 * carry a note use "mensagemRetornoWCF". Some actions turn empty service replies into success
 * false, and ObtemListaLojasTotem has no catch.
 */
using MIT_MAN_WEB.ClientWCF;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using System;

namespace MIT_MAN_WEB.Controllers.IntegracaoTotem
{
    public class IntegracaoTotemController : Controller
    {
        public IntegracaoTotemController()
        {
        }

        /// <summary>
        /// Maps the service's RetornaSenhaTotemTO to JSON fields, with Data read from its _Data
        /// member. On success all five fields are passed on as returned, with no null check on
        /// retorno.
        /// </summary>
        [HttpGet]
        public JsonResult ObtemSenhasV2(string palavraChave, int codigoAssociado, string nomeLoja, EnumTipoAtendimento tipoAtendimento)
        {
            try
            {
                RetornaSenhaTotemTO retorno = new RetornaSenhaTotemTO();

                using (WCFClientFacade wcf = new WCFClientFacade())
                {
                    retorno = wcf.SolicitaSenhaParaTotemV2(palavraChave, codigoAssociado, nomeLoja, tipoAtendimento);
                }

                return Json(new { success = true, Senha = retorno.Senha, Hash = retorno.Hash, IdAssinaturaCloud = retorno.IdAssinaturaCloud, UrlGerada = retorno.UrlGerada, Data = retorno._Data });
            }
            catch (Exception ex)
            {
                return Json(new { success = false, mensage = ex.Message });
            }
        }


        /// <summary>
        /// V1 and V2 differ only in the lookup key, since V2 also passes nomeLoja to the service.
        /// Both return TipoEnvioSenha and Ambiente.
        /// </summary>
        [HttpGet]
        public JsonResult ObtemConfiguracaoMITV1(string palavraChave)
        {
            try
            {
                RetornaConfiguracaoTotemTO retorno = new RetornaConfiguracaoTotemTO();

                using (WCFClientFacade wcf = new WCFClientFacade())
                {
                    retorno = wcf.ObtemConfiguracaoEnvioSenhaV1(palavraChave);
                }

                return Json(new { success = true, TipoEnvioSenha = retorno.TipoEnvioSenha, Ambiente = retorno.Ambiente });
            }
            catch (Exception ex)
            {
                return Json(new { success = false, mensage = ex.Message });
            }
        }

        [HttpGet]
        public JsonResult ObtemConfiguracaoMITV2(string palavraChave, string nomeLoja)
        {
            try
            {
                RetornaConfiguracaoTotemTO retorno = new RetornaConfiguracaoTotemTO();

                using (WCFClientFacade wcf = new WCFClientFacade())
                {
                    retorno = wcf.ObtemConfiguracaoEnvioSenhaV2(palavraChave, nomeLoja);
                }

                return Json(new { success = true, TipoEnvioSenha = retorno.TipoEnvioSenha, Ambiente = retorno.Ambiente });
            }
            catch (Exception ex)
            {
                return Json(new { success = false, mensage = ex.Message });
            }
        }

        /// <summary>
        /// success starts as the WCF boolean but is forced to false when the service leaves
        /// mensagemRetornoWCF empty, which is treated as the totem not being registered. Example:
        /// WCF returns true with an empty message, so the answer is success false plus the note
        /// about the store or service. The service message goes out under "retorno" and the local
        /// note under "mensagemRetornoWCF".
        /// </summary>
        [HttpGet]
        public JsonResult PreCadastraTotemSenha(string guid, EnumSistemaOperacional sistemaOperacional, string versao, string nomeLoja)
        {
            try
            {
                int idLoja;

                string mensagemRetornoWCF;

                using (WCFClientFacade wcf = new WCFClientFacade())
                {
                    bool sucessoWCF = wcf.PreCadastraTotemSenha(guid, sistemaOperacional, versao, nomeLoja, out idLoja, out mensagemRetornoWCF);
                    var msgErro = sucessoWCF ? string.Empty : "Erro ao executar método WCF";

                    if (String.IsNullOrEmpty(mensagemRetornoWCF))
                    {
                        sucessoWCF = false;
                        msgErro = "Não foi possível cadastrar o Totem automaticamente. A loja informada existe? Serviço está rodando?";
                    }
                    return Json(new { success = sucessoWCF, retorno = mensagemRetornoWCF, mensagemRetornoWCF = msgErro });
                }
            }
            catch (Exception ex)
            {
                return Json(new { success = false, mensage = ex.Message });
            }
        }

        /// <summary>
        /// Forwards the logs text unchanged and reports success once the service call returns
        /// without throwing.
        /// </summary>
        [HttpGet]
        public JsonResult RecebeLogTotem(string guid, string nomeLoja, string logs)
        {
            try
            {
                using (WCFClientFacade wcf = new WCFClientFacade())
                {
                    wcf.RecebeLogTotem(guid, nomeLoja, logs);
                    return Json(new { success = true, retorno = "Log feito com sucesso." });
                }
            }
            catch (Exception ex)
            {
                return Json(new { success = false, mensage = ex.Message });
            }
        }

        [HttpPost]
        public JsonResult ConfiguraTotem([FromBody]ConfiguracaoTotemRequest request) 
        {
            try
            {
                using (WCFClientFacade wcf = new WCFClientFacade())
                {
                    // Parsing configuracoesTotem first means malformed JSON throws here, before
                    // the WCF call, and the client gets success false.
                    object tt = Newtonsoft.Json.JsonConvert.DeserializeObject(request.configuracoesTotem);
                    string retorno = wcf.ConfiguraTotem(request.guid, request.nomeLoja, request.ipTotem, request.ultimaAlteracao, request.configuracoesTotem);
                    // The service reply is parsed so it is embedded in the response as a JSON
                    // value rather than a quoted string. A reply that is not valid JSON throws
                    // here even though the WCF call has already run.
                    object t = Newtonsoft.Json.JsonConvert.DeserializeObject(retorno);
                    return Json(new { success = true, retorno = t });
                }
            }
            catch (Exception ex)
            {
                return Json(new { success = false, mensage = ex.Message });
            }
        }

        [HttpGet]
        public JsonResult ObtemDadosGradeTotemV1(string guid, string nomeLoja)
        {
            try
            {
                using (WCFClientFacade wcf = new WCFClientFacade())
                {
                    Boolean _sucessoRetorno = true;
                    string _msgErro = String.Empty;
                    var retorno = wcf.ObtemDadosGradeTotemV1(guid, nomeLoja);

                    // A null reply, or one with an empty Guid, counts as an unknown totem.
                    if(retorno == null || String.IsNullOrEmpty(retorno.Guid))
                    {
                        _sucessoRetorno = false;
                        _msgErro = "Não foi possível localizar o totem";
                    }

                    // retorno is serialized to a string, so clients get JSON text inside the JSON
                    // field, for example "null" when nothing was found.
                    return Json(new { success = _sucessoRetorno, retorno = JsonConvert.SerializeObject(retorno), mensagemRetornoWCF = _msgErro});
                }
            }
            catch (Exception ex)
            {
                return Json(new { success = false, mensage = ex.Message });
            }
        }

        [HttpGet]
        public JsonResult BuscaArquivosMidiasV1(string guid, int idArquivo, string nomeLoja)
        {
            try
            {
                using (WCFClientFacade wcf = new WCFClientFacade())
                {
                    Boolean _sucessoRetorno = true;
                    string _msgErro = String.Empty;
                    var retorno = wcf.BuscaArquivosMidiasTotemV1(guid, idArquivo, nomeLoja);

                    // The file content comes back as a string; null or empty means not found, and
                    // that value is still sent in retorno.
                    if (retorno == null || String.IsNullOrEmpty(retorno))
                    {
                        _sucessoRetorno = false;
                        _msgErro = "Não foi possível localizar o Arquivo requisitado.";
                    }

                    return Json(new { success = _sucessoRetorno, retorno = retorno, mensagemRetornoWCF = _msgErro });
                }
            }
            catch (Exception ex)
            {
                return Json(new { success = false, mensage = ex.Message });
            }
        }

        /// <summary>
        /// Handled the same way as BuscaArquivosMidiasV1, but the file is looked up by nomeMidia
        /// with no store name.
        /// </summary>
        [HttpGet]
        public JsonResult BuscaArquivosMidiasNativasV1(string guid, string nomeMidia)
        {
            try
            {
                using (WCFClientFacade wcf = new WCFClientFacade())
                {
                    Boolean _sucessoRetorno = true;
                    string _msgErro = String.Empty;
                    var retorno = wcf.BuscaArquivosMidiasNativasTotemV1(guid, nomeMidia);

                    if (retorno == null || String.IsNullOrEmpty(retorno))
                    {
                        _sucessoRetorno = false;
                        _msgErro = "Não foi possível localizar o Arquivo requisitado.";
                    }

                    return Json(new { success = _sucessoRetorno, retorno = retorno, mensagemRetornoWCF = _msgErro });
                }
            }
            catch (Exception ex)
            {
                return Json(new { success = false, mensage = ex.Message });
            }
        }

        [HttpGet]
        public JsonResult ObtemDeptosTotemV1(string guid, string listaDeptos, string nomeLoja)
        {
            try
            {
                using (WCFClientFacade wcf = new WCFClientFacade())
                {
                    // listaDeptos must be a JSON string array such as ["A","B"]. Anything else
                    // makes deserialization throw, and the action answers success false.
                    string[] arrayDeptos = Newtonsoft.Json.JsonConvert.DeserializeObject<string[]>(listaDeptos);

                    var retornoWCF = wcf.ObtemDeptosTotemV1(guid, arrayDeptos, nomeLoja);

                    return Json(new { success = true, retorno = retornoWCF });
                }
            }
            catch (Exception ex)
            {
                return Json(new { success = false, mensage = ex.Message });
            }
        }

        [HttpGet]
        public JsonResult ObtemUltimaAtualizacaoTotemV1(string guid, string nomeLoja)
        {
            try
            {
                using (WCFClientFacade wcf = new WCFClientFacade())
                {
                    Boolean _sucessoRetorno = true;
                    string _msgErro = String.Empty;
                    // The reply is not checked, so success is true whenever the call does not
                    // throw.
                    var retorno = wcf.ObtemUltimaAtualizacaoTotemV1(guid, nomeLoja);

                    return Json(new { success = _sucessoRetorno, retorno = retorno, mensagemRetornoWCF = _msgErro });
                }
            }
            catch (Exception ex)
            {
                return Json(new { success = false, mensage = ex.Message });
            }
        }

        /// <summary>
        /// Has no try/catch, so service exceptions reach the ASP.NET Core pipeline instead of a
        /// JSON error. A null or empty store list answers success false with teleconsulta false,
        /// whatever the out value held; otherwise the service's out flag is returned.
        /// </summary>
        [HttpGet]
        public ActionResult ObtemListaLojasTotem(string guid)
        {
            using (WCFClientFacade wcf = new WCFClientFacade())
            {
                bool teleconsulta = false;
                string[] retornoWCF = wcf.ObtemListaLojasTotem(guid, out teleconsulta);

                if ((retornoWCF == null) || (retornoWCF.Length == 0))
                {
                    return Json(new { success = false, retorno = "Não havia dados.", teleconsulta = false });
                }

                return Json(new { success = true, retorno = retornoWCF, teleconsulta = teleconsulta });
            }
        }

        /// <summary>
        /// Shape of the ConfiguraTotem body, matched to JSON keys by these property names.
        /// ultimaAlteracao is a non-nullable DateTime, so a body without it binds to
        /// DateTime.MinValue.
        /// </summary>
        public class ConfiguracaoTotemRequest
        {
            public string guid { get; set; }
            public string nomeLoja { get; set; }
            public string ipTotem { get; set; }
            public DateTime ultimaAlteracao { get; set; }
            public string configuracoesTotem { get; set; }
        }
    }
}
