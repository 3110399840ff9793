/*
 * Produces a weather forecast picture, and separately the forecast's refresh interval, for a
 * player. The image action fetches a semicolon-separated forecast record through WCFClientFacade
 * and splits it into fields at the fixed positions in CONSTANTES. It passes those fields to
 * RenderizadorPrevisaoTempo, which returns the bytes served as PNG. When the service throws or
 * returns nothing, a placeholder record is rendered instead, so the image action still produces a
 * picture.
 */
using System;
using Microsoft.AspNetCore.Mvc;
using MIT_MAN_WEB.ClientWCF;
using MIT_MAN_WEB.Componentes;

namespace MIT_MAN_WEB.Controllers.PrevisaoTempo
{
    public class PrevisaoTempoController : Controller
    {
        /// <summary>
        /// Field positions inside the forecast record; only the provider at index 7 is checked for
        /// presence before it is read.
        /// </summary>
        private struct CONSTANTES
        {
            public const int NOME_CIDADE = 0;
            public const int ESTADO = 1;
            public const int DATA_AAAMMDD = 2;
            public const int ARQUIVO = 3;
            public const int DESCRICAO_TEMPO = 4;
            public const int TEMPERATURA_MAXIMA = 5;
            public const int TEMPERATURA_MINIMA = 6;
            public const int PROVEDOR = 7;
            public const string ESTRUTURA_PREVISAO_VAZIA = "; ; ;Z.jpg;Serviço de Previsão de Tempo Inacessível;-;-";
        }

        [HttpGet]
        public ActionResult ObtemImagemPrevisaoTempo(int sequencialNoticia, float larguraF, float alturaF, string dadosSessao, TipoMITPlayer tipoMit = TipoMITPlayer.MitPlayerLight)
        {
            RenderizadorPrevisaoTempo renderizador = new RenderizadorPrevisaoTempo();
         
            // Convert.ToInt32 rounds a float to the nearest integer, with ties going to the even
            // value: 799.6 becomes 800 and 2.5 becomes 2.
            int largura = Convert.ToInt32(larguraF);
            int altura = Convert.ToInt32(alturaF);
            string dados = string.Empty;

            using (WCFClientFacade proxy = new WCFClientFacade())
            {
                try
                {
                    dados = proxy.ObtemNoticia(sequencialNoticia, dadosSessao, tipoMit); 
                }
                catch
                {
                    // A service exception is treated like an empty answer, so it falls through to
                    // the placeholder record below.
                    dados = string.Empty;
                }
                
                byte[] imagem = null;
                if (string.IsNullOrEmpty(dados))
                {
                    // Splitting this placeholder yields seven fields (indices 0 to 6), so the
                    // picture carries the text at index 4, dashes for the temperatures, and an
                    // empty provider.
                    dados = "; ; ;Z.jpg;Serviço de Previsão de Tempo Inacessível;-;-";
                }
                string[] estrutura = dados.Split(';');
                // Indices 0 to 6 are read without a length check, so any record must carry at
                // least seven fields; the provider at index 7 may be absent and then becomes
                // empty.
                string provedor = estrutura.Length > CONSTANTES.PROVEDOR ? estrutura[CONSTANTES.PROVEDOR] : string.Empty;
                // The minimum temperature (index 6) is passed before the maximum (index 5) in this
                // argument list.
                imagem = renderizador.GeraPrevisao(largura, altura, estrutura[CONSTANTES.ARQUIVO], estrutura[CONSTANTES.DESCRICAO_TEMPO],
                                                                     estrutura[CONSTANTES.NOME_CIDADE], estrutura[CONSTANTES.ESTADO],
                                                                     estrutura[CONSTANTES.TEMPERATURA_MINIMA], estrutura[CONSTANTES.TEMPERATURA_MAXIMA],
                                                                     provedor);
                return File(imagem, "image/png");
            }
        }


        [HttpGet]
        public ActionResult ObtemIntervaloPrevisaoTempo(int sequencialNoticia, string dadosSessao, TipoMITPlayer tipoMit = TipoMITPlayer.MitPlayerLight)
        {
            using (WCFClientFacade proxy = new WCFClientFacade())
            {
                int intervalo = 0;
                try
                {
                    intervalo = proxy.ObtemIntervaloNoticia(sequencialNoticia, dadosSessao, tipoMit);
                }
                catch
                {
                    // A thrown exception is mapped to 0, so it gets the same no-data reply as a
                    // zero interval from the service.
                    intervalo = 0;
                }

                // Zero, whether from the service or from a caught exception, gives sucesso false
                // and no intervalo field.
                if (intervalo == 0)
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
                    intervalo = intervalo
                });
            }
        }
    }
}
