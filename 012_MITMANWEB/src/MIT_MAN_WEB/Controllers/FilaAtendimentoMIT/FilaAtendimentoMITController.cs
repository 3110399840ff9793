/*
 * Serves the public queue-ticket page and its actions. Each is keyed by a hash that is either
 * given directly or packed in a Base64 JSON payload with a checksum. Payloads pass through
 * ObtemFilaAtendimentoCripto and ValidarCheckSumRecebido before any lookup. A lookup asks the WCF
 * service for the live queue first and, if no ticket is there, for the history, where the ticket
 * is marked as attended. Each action opens and disposes its own WCFClientFacade, so nothing is
 * shared between requests, and page actions log failures but still render the Index partial.
 */
using MitPlayerW.TO;
using MIT_MAN_WEB.ClientWCF;
using MIT_MAN_WEB.ViewModels;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ApiExplorer;
using System;
using System.Threading.Tasks;
using Alnolor.Componentes.Logger;
using Alnolor.MIT.Comuns;
using Alnolor.MIT.Comuns.Helper;
using Alnolor.MIT.Comuns.Helpers;
using Alnolor.MIT.MobileLib.Implementation;

namespace MIT_MAN_WEB.Controllers.FilaAtendimentoMIT
{
    public class FilaAtendimentoMITController : Controller
    {
        [AllowAnonymous]
        public async Task<IActionResult> Index(int assinatura, String hash)
        {
            // The view always receives this instance. It keeps its default values when the lookup
            // fails, the hash is unknown or an exception is logged, so the page renders in every
            // case.
            FilaAtendimentoMITViewModel senha = new FilaAtendimentoMITViewModel();

            try
            {
                var retorno = ObtemDadosPorHash(hash);
                // Sucesso is false when the ticket was found in neither the queue nor the history;
                // the empty model is then shown.
                if (retorno.Sucesso)
                {
                    FilaAtendimentoMITViewModel _senha = retorno.RetornoObj as FilaAtendimentoMITViewModel;

                    // A result without Senha falls back to the history lookup. That ticket is
                    // flagged as attended before it reaches senha through
                    // MetodosShared.CopiaPropriedades.
                    if (_senha.Senha == null)
                    {
                        var retorno2 = ObtemDadosHistoricoPorHash(hash);
                        FilaAtendimentoMITViewModel _senha2 = retorno2.RetornoObj as FilaAtendimentoMITViewModel;
                        _senha2.SenhaAtendida = true;
                        MetodosShared.CopiaPropriedades(_senha2, senha);
                    }
                    else
                    {
                        MetodosShared.CopiaPropriedades(_senha, senha);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors only go to the text log; the caller gets no error status, just the
                // partial view below.
                LoggerApp.GeraLogTXT(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, CategoriaLogAplicacao.ERRO, "");
            }

            return PartialView("Index", senha);
        }

        /// <summary>
        /// The payload is Base64 text of UTF-8 JSON, which is decoded and deserialized with no
        /// other step. Invalid Base64 throws FormatException and invalid JSON throws a Newtonsoft
        /// exception; both are left to the caller's catch.
        /// </summary>
        private FilaAtendimentoMITTotem_TO ObtemFilaAtendimentoCripto(string data)
        {
            byte[] base64EncodedBytes = System.Convert.FromBase64String(data);
            string dadosFilaEmJson = System.Text.Encoding.UTF8.GetString(base64EncodedBytes);

            FilaAtendimentoMITTotem_TO dadosFila = Newtonsoft.Json.JsonConvert.DeserializeObject<FilaAtendimentoMITTotem_TO>(dadosFilaEmJson);

            return dadosFila;
        }

        /// <summary>
        /// Blanking CheckSum before CriptografiaHelper.CalcularChecksum runs keeps the received
        /// value out of its own computation. The field is not restored, so the object keeps an
        /// empty CheckSum afterwards. The comparison is ordinal string equality, so any difference
        /// in case or spacing fails. A null objeto, as from a JSON literal null, throws into the
        /// caller's catch.
        /// </summary>
        private bool ValidarCheckSumRecebido(FilaAtendimentoMITTotem_TO objeto)
        {
            //Realiza a backup do checkSum Recebido
            string checkSum = objeto.CheckSum;

            //Seta a propriedade CheckSum como vazia
            objeto.CheckSum = string.Empty;

            //Calcula o Checksum localmente
            var checkSumCalculado = CriptografiaHelper.CalcularChecksum(objeto);

            //Compara, se igual retorna verdadeiro
            return checkSum == checkSumCalculado;
        }

        /// <summary>
        /// Follows the same flow as Index, but the hash comes from the checked payload and the
        /// route is fixed by the attribute. A checksum mismatch is not logged; it simply yields the
        /// empty view model.
        /// </summary>
        [AllowAnonymous]
        [HttpGet("/FilaAtendimentoMIT/v2")]
        public async Task<IActionResult> IndexV2(string data)
        {
            FilaAtendimentoMITViewModel senha = new FilaAtendimentoMITViewModel();

            try
            {
                FilaAtendimentoMITTotem_TO dadosFila = ObtemFilaAtendimentoCripto(data);

                bool isValidCheckSum = ValidarCheckSumRecebido(dadosFila);

                if (isValidCheckSum)
                {
                    // dadosFila.hash is used only after the checksum matched, so a payload whose
                    // fields were altered never reaches the WCF service.
                    var retorno = ObtemDadosPorHash(dadosFila.hash);

                    if (retorno.Sucesso)
                    {
                        FilaAtendimentoMITViewModel _senha = retorno.RetornoObj as FilaAtendimentoMITViewModel;

                        if (_senha.Senha == null)
                        {
                            var retorno2 = ObtemDadosHistoricoPorHash(dadosFila.hash);
                            FilaAtendimentoMITViewModel _senha2 = retorno2.RetornoObj as FilaAtendimentoMITViewModel;
                            _senha2.SenhaAtendida = true;
                            MetodosShared.CopiaPropriedades(_senha2, senha);
                        }
                        else
                        {
                            MetodosShared.CopiaPropriedades(_senha, senha);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogTXT(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, CategoriaLogAplicacao.ERRO, "");
            }

            return PartialView("Index", senha);
        }



        /// <summary>
        /// Marked as a GET action hidden from the API explorer, but also called in-process by the
        /// page actions. It tries the live queue first. If the service returns null or a ticket
        /// with no Senha, it falls back to the history, and Sucesso becomes false only when the
        /// history also lacks a Senha. Example: a ticket already called leaves the queue, so
        /// ObtemSenhaNaFila yields no Senha, the history supplies it, and the result carries
        /// SenhaAtendida = true.
        /// </summary>
        [HttpGet]
        [ApiExplorerSettings(IgnoreApi = true)]
        [AllowAnonymous]
        public ResultCallApi ObtemDadosPorHash(string hash)
        {
            ResultCallApi retorno = new ResultCallApi();

            try
            {
                FilaAtendimentoMITDadosTO dadosFila = new FilaAtendimentoMITDadosTO();

                // The facade is disposed right after the call; mapping to the view model happens
                // outside the using block.
                using (WCFClientFacade wcf = new WCFClientFacade())
                {
                    dadosFila = wcf.ObtemSenhaNaFila(hash);
                }

                if (dadosFila != null && dadosFila.Senha != null)
                {
                    retorno.Sucesso = true;

                    FilaAtendimentoMITViewModel senha = new FilaAtendimentoMITViewModel();
                    senha.Senha = dadosFila.Senha;
                    senha.PosFila = dadosFila.PosFila;
                    // On the queue path the attended flag comes from the service's Atendimento
                    // value instead of being forced.
                    senha.SenhaAtendida = dadosFila.Atendimento;

                    retorno.RetornoObj = senha;
                }
                else
                {
                    retorno.Sucesso = true;

                    // The history lookup has no catch of its own, so its exceptions end in the
                    // catch below.
                    var retorno2 = ObtemDadosHistoricoPorHash(hash);

                    FilaAtendimentoMITViewModel senha2 = retorno2.RetornoObj as FilaAtendimentoMITViewModel;

                    if (senha2 != null && senha2.Senha != null)
                    {
                        senha2.SenhaAtendida = true;
                        retorno.RetornoObj = senha2;
                    }
                    else
                    {
                        retorno.Sucesso = false;
                    }
                }

            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed; the caller receives retorno in whatever
                // state it had reached.
                LoggerApp.GeraLogTXT(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, CategoriaLogAplicacao.ERRO, "");
            }

            return retorno;
        }

        /// <summary>
        /// Payload version of ObtemDadosPorHash: the hash comes from the Base64 JSON data. A
        /// checksum mismatch is raised as an exception so it is logged like any other failure, and
        /// it returns a ResultCallApi whose fields were never set.
        /// </summary>
        [HttpGet]
        [ApiExplorerSettings(IgnoreApi = true)]
        [AllowAnonymous]
        public ResultCallApi ObtemDadosPorCripto(string dados)
        {
            ResultCallApi retorno = new ResultCallApi();

            try
            {
                FilaAtendimentoMITTotem_TO dadosFila = ObtemFilaAtendimentoCripto(dados);

                bool isValidCheckSum = ValidarCheckSumRecebido(dadosFila);

                if (!isValidCheckSum)
                {
                    throw new Exception("Checksum recebido não é valido!");
                }

                FilaAtendimentoMITDadosTO dadosFilaT = new FilaAtendimentoMITDadosTO();

                using (WCFClientFacade wcf = new WCFClientFacade())
                {
                    dadosFilaT = wcf.ObtemSenhaNaFila(dadosFila.hash);
                }

                if (dadosFilaT != null && dadosFilaT.Senha != null)
                {
                    retorno.Sucesso = true;

                    FilaAtendimentoMITViewModel senha = new FilaAtendimentoMITViewModel();
                    senha.Senha = dadosFilaT.Senha;
                    senha.PosFila = dadosFilaT.PosFila;
                    senha.SenhaAtendida = dadosFilaT.Atendimento;

                    retorno.RetornoObj = senha;
                }
                else
                {
                    retorno.Sucesso = true;

                    var retorno2 = ObtemDadosHistoricoPorHash(dadosFila.hash);

                    FilaAtendimentoMITViewModel senha2 = retorno2.RetornoObj as FilaAtendimentoMITViewModel;

                    if (senha2 != null && senha2.Senha != null)
                    {
                        senha2.SenhaAtendida = true;
                        retorno.RetornoObj = senha2;
                    }
                    else
                    {
                        retorno.Sucesso = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogTXT(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, CategoriaLogAplicacao.ERRO, "");
            }

            return retorno;
        }

        /// <summary>
        /// Looks up the hash only in the history. Unlike the queue path it has no catch, so WCF
        /// exceptions go to the caller. It reports Sucesso whenever the service returns an object,
        /// even one with a null Senha, so callers check Senha themselves; SenhaAtendida is always
        /// true here.
        /// </summary>
        public ResultCallApi ObtemDadosHistoricoPorHash(string hash)
        {
            ResultCallApi retorno = new ResultCallApi();

            FilaAtendimentoMITDadosTO dadosFila = new FilaAtendimentoMITDadosTO();

            using (WCFClientFacade wcf = new WCFClientFacade())
            {
                dadosFila = wcf.ObtemSenhaNoHistorico(hash);
            }

            if (dadosFila != null)
            {
                retorno.Sucesso = true;

                FilaAtendimentoMITViewModel senha = new FilaAtendimentoMITViewModel();
                senha.Senha = dadosFila.Senha;
                senha.PosFila = dadosFila.PosFila;
                senha.SenhaAtendida = true;

                retorno.RetornoObj = senha;
            }
            else
            {
                retorno.Sucesso = false;
            }

            return retorno;
        }



        /// <summary>
        /// Passes the hash straight to the service with no checksum and no catch, so exceptions
        /// surface to the ASP.NET Core pipeline instead of the text log.
        /// </summary>
        [HttpPost]
        [ApiExplorerSettings(IgnoreApi = true)]
        [AllowAnonymous]
        public void SolicitaAtraso(int assinatura, string hash)
        {
            using (WCFClientFacade wcf = new WCFClientFacade())
            {
                wcf.SolicitaAtraso(hash);
            }
        }

        [HttpPost]
        [ApiExplorerSettings(IgnoreApi = true)]
        [AllowAnonymous]
        public void SolicitaDesistir(int assinatura, string hash)
        {
            using (WCFClientFacade wcf = new WCFClientFacade())
            {
                wcf.SolicitaDesistir(hash);
            }
        }

        /// <summary>
        /// Checked variant of SolicitaAtraso: the hash is taken from the payload only after the
        /// checksum matches. All failures, including a mismatch, are logged and swallowed, so the
        /// client gets the same empty response whether or not the request worked.
        /// </summary>
        [HttpPost]
        [ApiExplorerSettings(IgnoreApi = true)]
        [AllowAnonymous]
        public void SolicitaAtrasoV2(string dados)
        {
            try
            {
                FilaAtendimentoMITTotem_TO dadosFila = ObtemFilaAtendimentoCripto(dados);

                bool isValidCheckSum = ValidarCheckSumRecebido(dadosFila);

                if (!isValidCheckSum)
                {
                    throw new Exception("Checksum recebido não é valido!");
                }

                using (WCFClientFacade wcf = new WCFClientFacade())
                {
                    wcf.SolicitaAtraso(dadosFila.hash);
                }
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogTXT(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, CategoriaLogAplicacao.ERRO, "");
            }
        }

        /// <summary>
        /// Same as SolicitaAtrasoV2, but forwards the hash to the service's SolicitaDesistir.
        /// </summary>
        [HttpPost]
        [ApiExplorerSettings(IgnoreApi = true)]
        [AllowAnonymous]
        public void SolicitaDesistirV2(string dados)
        {
            try
            {
                FilaAtendimentoMITTotem_TO dadosFila = ObtemFilaAtendimentoCripto(dados);

                bool isValidCheckSum = ValidarCheckSumRecebido(dadosFila);

                if (!isValidCheckSum)
                {
                    throw new Exception("Checksum recebido não é valido!");
                }

                using (WCFClientFacade wcf = new WCFClientFacade())
                {
                    wcf.SolicitaDesistir(dadosFila.hash);
                }
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogTXT(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, CategoriaLogAplicacao.ERRO, "");
            }
        }
    }
}
