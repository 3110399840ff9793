/*
 * Serves player configuration and update checks over HTTP GET by forwarding each request to a WCF
 * client facade that is created and disposed per call. The configuration actions pass along the
 * caller's address, reduced to the part after its last colon. They report failures as JSON with
 * sucesso false and the exception message. The update checks turn any failure into false.
 */
using MIT_MAN_WEB.ClientWCF;
using System;
using Microsoft.AspNetCore.Mvc;
using Alnolor.MIT.Comuns;
using System.Collections.Generic;
using Alnolor.MIT.Comuns.VO;
using MitPlayerLightVO = MIT_MAN_WEB.ClientWCF.MitPlayerLightVO;

namespace MIT_MAN_WEB.Controllers.Configuracao
{
    public class ConfiguracaoController : Controller
    {
        [HttpGet]
        public ActionResult ObtemConfiguracao(string dadosSessao, string versao)
        {
            string ip = this.HttpContext.Connection.RemoteIpAddress.ToString();
            ip = (ip == "::1") ? "127.0.0.1" : ip;
            while (ip.IndexOf(":") >= 0)
            {
                ip = ip.Remove(0, ip.IndexOf(":") + 1);
            }

            MitPlayerLightVO configuracaoMitPlayer;
            try
            {
                using (var wcf = new WCFClientFacade())
                {
                    configuracaoMitPlayer = wcf.ObtemConfiguracao(dadosSessao, ip, versao);
                }

                // The password history arrives as a JSON list; each entry's hora is rewritten as
                // the HH:mm local time of its UTC data in the E. South America Standard Time zone,
                // e.g. 15:30 UTC reads 12:30 when that zone is at UTC−3, and the list is
                // serialised back in place.
                if (!String.IsNullOrEmpty(configuracaoMitPlayer.HistoricoSenha))
                {
                    var list = (List<HistoricoSenhaVO>)FuncoesGerais.DeserializaDeJSON(configuracaoMitPlayer.HistoricoSenha, typeof(List<HistoricoSenhaVO>));
                    var zone = TimeZoneInfo.FindSystemTimeZoneById("E. South America Standard Time");
                    foreach (var item in list)
                    {
                        var adjusted = TimeZoneInfo.ConvertTimeFromUtc(item.data, zone);
                        item.hora = adjusted.ToString("HH:mm");
                    }
                    configuracaoMitPlayer.HistoricoSenha = FuncoesGerais.SerializaEmJSON(list);
                }
            }
            catch (Exception e)
            {
                // Covers the WCF call, the JSON handling and the time-zone lookup alike; the
                // failure body carries configuracaoXml where success carries
                // configuracaoMitPlayer.
                return Json(new { sucesso = false, configuracaoXml = string.Empty, mensagemErro = e.Message });
            }

            return Json(new { sucesso = true, configuracaoMitPlayer });
        }

        [HttpGet]
        public bool ExisteAtualizacaoDisponivel(string versaoAtual)
        {
            bool atualizacaoDisponivel = false;
            try
            {
                using (var wcf = new WCFClientFacade())
                {
                    atualizacaoDisponivel = wcf.ExisteAtualizacaoDisponivel(versaoAtual);
                }
            }
            catch (Exception)
            {
                atualizacaoDisponivel = false;
            }

            return atualizacaoDisponivel;
        }

        [HttpGet]
        public bool ExisteAtualizacaoCastEasyDisponivel(string versaoAtual)
        {
            bool atualizacaoDisponivel = false;
            try
            {
                using (var wcf = new WCFClientFacade())
                {
                    atualizacaoDisponivel = wcf.ExisteAtualizacaoCastEasyDisponivel(versaoAtual);
                }
            }
            catch (Exception)
            {
                atualizacaoDisponivel = false;
            }

            return atualizacaoDisponivel;
        }

        [HttpGet]
        public bool ExisteAtualizacaoCastProV1(string versaoAtual, string dadosSessao)
        {
            bool atualizacaoDisponivel = false;
            try
            {
                using (var wcf = new WCFClientFacade())
                {
                    // Unlike the other two update checks, this one also forwards the session data.
                    atualizacaoDisponivel = wcf.ExisteAtualizacaoCastProV1(versaoAtual, dadosSessao);
                }
            }
            catch (Exception)
            {
                atualizacaoDisponivel = false;
            }

            return atualizacaoDisponivel;
        }

        [HttpGet]
        public ActionResult AtualizaConfiguracaoCastV1(string dadosSessao, string versao)
        {
            // Same address reduction as ObtemConfiguracao; the facade call returns nothing here,
            // so success carries only sucesso true.
            string ip = this.HttpContext.Connection.RemoteIpAddress.ToString();
            ip = (ip == "::1") ? "127.0.0.1" : ip;
            while (ip.IndexOf(":") >= 0)
            {
                ip = ip.Remove(0, ip.IndexOf(":") + 1);
            }

            try
            {
                using (var wcf = new WCFClientFacade())
                {
                    wcf.AtualizaConfiguracaoCastV1(dadosSessao, ip, versao);
                }
            }
            catch (Exception e)
            {
                return Json(new { sucesso = false, configuracaoXml = string.Empty, mensagemErro = e.Message });
            }

            return Json(new { sucesso = true });
        }
    }
}
