/*
 * Renders one page of a digital price table as a JPEG data URL, and reports a table's configured
 * row count; all settings and items come from the service through WCFClientFacade.
 * ObtemTabelaDigital converts the table's packed colors and font settings into System.Drawing
 * objects. It then tabulates the items either as a traditional table (code, description, prices,
 * optionally folded into two side-by-side halves) or as a composite table whose extra columns hold
 * child-item prices. PaginadorTabela cuts the rows into pages, and RenderizadorTabela draws the
 * page, or RenderizadorTabelaLegado in legacy mode. Each row carries parallel arrays (content,
 * promotion flag, width fraction, alignment), and every path here sizes them alike.
 */
using MIT_MAN_WEB.ClientWCF;
using MIT_MAN_WEB.Componentes;
using System;
using System.Collections.Generic;
using System.Drawing;
using Color = System.Drawing.Color;
using FontStyle = System.Drawing.FontStyle;
using System.Globalization;
using System.Linq;
using System.Threading;
using Alnolor.Componentes.Logger;
using Alnolor.MIT.Comuns;
using Alnolor.MIT.Comuns.Enumerates;
using Alnolor.MIT.Comuns.TO.TabelaDigital;
using Alnolor.MIT.MobileLib;

namespace MIT_MAN_WEB.Controllers.TabelaDigital
{
    /// <summary>
    /// No state is kept between requests except the two StringFormat fields, which
    /// ObtemTabelaDigital resets before using them. Each action fetches fresh data from the
    /// service.
    /// </summary>
    public class TabelaDigitalController : Microsoft.AspNetCore.Mvc.Controller
    {
        /// <summary>
        /// Both formats start as StringFormat.GenericDefault and are reassigned by
        /// VerificaAlinhamentoDescricao at the start of every ObtemTabelaDigital call.
        /// </summary>
        StringFormat formatoDescricao = StringFormat.GenericDefault;
        StringFormat formatoDefault = StringFormat.GenericDefault;

        public TabelaDigitalController()
        {
            // Sets the culture of the thread that builds the controller to pt-BR. The prices
            // formatted with "#,0.00" in IdentificaPrecoExibicao read the current culture, so on
            // that thread 1234.5 becomes "1.234,50".
            Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
        }

        /// <summary>
        /// Returns the rendered page as text content rather than as a file: a data URL on success,
        /// an empty string after any failure. pagina selects the page, and the page size comes from
        /// the table's own _QtdeLinhasW rather than from the request.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.HttpGet]
        public Microsoft.AspNetCore.Mvc.ActionResult ObtemTabelaDigital(int sequencialTabela, float larguraF, float alturaF, int pagina, string dadosSessao)
        {
            int QTD_TOTAL_PAGINAS;

            string[] dadosCabecalho;
            LinhaTabela[] dadosTabela = null;
            TabelaPrecoVO dadosWCF;

            // Convert.ToInt32 rounds the float dimensions to the nearest integer, and halves go to
            // the even neighbour: 1280.5 becomes 1280, 1281.5 becomes 1282.
            int largura = System.Convert.ToInt32(larguraF);
            int altura = System.Convert.ToInt32(alturaF);

            try
            {
                // The client is disposed right after the fetch. Everything below works only on the
                // returned TabelaPrecoVO.
                using (var client = new WCFClientFacade())
                {
                    dadosWCF = client.ObtemTabelaDigital(sequencialTabela, dadosSessao);
                }

                // Each color arrives as a packed ARGB integer, so the alpha byte travels with it.
                // A value whose top byte is zero yields a fully transparent color.
                Color corPadrao = Color.FromArgb((int)dadosWCF._CorPadrao.value);
                Color corDestaque = Color.FromArgb((int)dadosWCF._CorDestaque.value);
                Color corLinhaDegrade = Color.FromArgb((int)dadosWCF._CorLinhaDegrade.value);
                Color corCabecalho = Color.FromArgb((int)dadosWCF._CorCabecalho.value);
                Color corFundoCabecalho = Color.FromArgb((int)dadosWCF._CorFundoCabecalho.value);
                Color corLinhaAlternada = Color.FromArgb((int)dadosWCF._CorFundoLinhaAlternada.value);
                Color corFonteLinhaAlternada = Color.FromArgb((int)dadosWCF._CorTextoAlternado.value);
                Color corFonteLinhaPreco = Color.FromArgb((int)dadosWCF._CorTextoLinhaPreco.value);

                // Font name, size and style come straight from the configuration. The style
                // integer is cast to FontStyle, so its bits combine: 1 bold, 2 italic, 4
                // underline, 8 strikeout. The legacy renderer never receives these four fonts.
                Font fontePrincipal = new Font(dadosWCF._FontePrincipal.ToString(),
                                               (float)dadosWCF._TamanhoFontePrincipal,
                                               (FontStyle)dadosWCF._EstiloFontePrincipal);
                Font fonteCabecalho = new Font(dadosWCF._FonteCabecalho.ToString(),
                                               (float)dadosWCF._TamanhoFonteCabecalho,
                                               (FontStyle)dadosWCF._EstiloFonteCabecalho);
                Font fontePromocao = new Font(dadosWCF._FontePromocao.ToString(),
                                               (float)dadosWCF._TamanhoFontePromocao,
                                               (FontStyle)dadosWCF._EstiloFontePromocao);
                Font fonteTitulo = new Font(dadosWCF._FonteTitulo.ToString(),
                                               (float)dadosWCF._TamanhoFonteTitulo,
                                               (FontStyle)dadosWCF._EstiloFonteTitulo);

                bool ativaEfeitoDegrade = dadosWCF._AtivaEfeitoDegrade;
                bool ativaEfeitoFadeIn = dadosWCF._AtivaEfeitoFadeIn;
                bool habilitaCabecalho = dadosWCF._HabilitaCabecalho;
                bool imagemFundoAtiva = dadosWCF._AtivaImagemFundo;
                bool imagemTituloAtiva = dadosWCF._AtivaImagemTitulo;
                int qtdLinhas = dadosWCF._QtdeLinhasW;

                // The order matters. The alignment formats are reset first.
                // OrganizaDadosConformeConfiguracao then replaces dadosTabela, which starts null,
                // through ref and returns the matching header. Only after that can the rows be
                // paginated.
                VerificaAlinhamentoDescricao(dadosWCF);
                dadosCabecalho = OrganizaDadosConformeConfiguracao(ref dadosTabela, dadosWCF);
                DadosTitulo dadosTitulo = ObtemDadosTitulo(dadosWCF);

                // The page size is the configured row count. The total page count comes back
                // through the out parameter.
                LinhaTabela[] dadosPaginados = new PaginadorTabela(dadosTabela, qtdLinhas).ObtemPagina(pagina, out QTD_TOTAL_PAGINAS);

                // Both image checks pass the session, a kind label, the stored path, the table
                // sequence and a file id to SalvaArquivoImagemTabelaPrecoCasoNaoExista, and they
                // finish before rendering starts. Each check logs and swallows its own errors, so
                // a failed check does not stop the page from being drawn.
                ValidaExistenciaImagens(dadosSessao, "ImagemFundo", dadosWCF._ImagemFundoMITPW, dadosWCF._Sequencial, dadosWCF._IdArquivoMITPW);
                ValidaExistenciaImagens(dadosSessao, "ImagemTitulo", dadosWCF._ImagemTitulo, dadosWCF._Sequencial, dadosWCF._IdArquivoTitulo);
                string imagemTitulo = dadosWCF._ImagemTitulo;
                string imagemFundo = dadosWCF._ImagemFundoMITPW;

                byte[] corpoDaImagem;

                // _ModoLegado chooses the renderer. The legacy path takes the same arguments as
                // the other one, minus the four fonts.
                if (dadosWCF._ModoLegado)
                {
                    corpoDaImagem = ObtemBytesImagemLegado(largura, altura, dadosPaginados
                                                          , qtdLinhas, pagina, sequencialTabela, dadosSessao, ativaEfeitoDegrade, dadosCabecalho
                                                          , dadosTitulo, dadosWCF, corPadrao, corDestaque, corLinhaDegrade, corCabecalho
                                , corFundoCabecalho, corLinhaAlternada, imagemTitulo, corFonteLinhaAlternada, corFonteLinhaPreco, ativaEfeitoFadeIn
                                , habilitaCabecalho, imagemFundoAtiva, imagemTituloAtiva, imagemFundo);
                }
                else
                {
                    corpoDaImagem = ObtemBytesImagem(largura, altura, dadosPaginados
                                                   , qtdLinhas, pagina, sequencialTabela, dadosSessao, ativaEfeitoDegrade, dadosCabecalho
                                                   , dadosTitulo, dadosWCF, fontePrincipal, fonteCabecalho, fontePromocao, fonteTitulo, corPadrao, corDestaque
                                                   , corLinhaDegrade, corCabecalho, corFundoCabecalho, corLinhaAlternada, imagemTitulo, corFonteLinhaAlternada
                                                   , corFonteLinhaPreco, ativaEfeitoFadeIn, habilitaCabecalho, imagemFundoAtiva, imagemTituloAtiva, imagemFundo);
                }

                // The bytes are labelled image/jpg inside a base64 data URL, so the returned
                // string is a complete image source.
                string retorno = $"data:image/jpg;base64,{System.Convert.ToBase64String(corpoDaImagem)}";

                return Content(retorno);
            }
            catch (Exception ex)
            {
                // Any failure here is logged with its full stack trace and answered with empty
                // content instead of an error status: the service call, color or font
                // construction, tabulation, pagination or rendering.
                string mensagemErro = ex.ToString();
                Logger.GeraLog(mensagemErro);

                return Content(string.Empty);
            }
        }

        /// <summary>
        /// Forwards the image details to the service. Whether the call succeeds or throws, the
        /// method returns string.Empty. Failures are written only to the application log, under
        /// ErroNegocioWCF and with this method's name.
        /// </summary>
        private string ValidaExistenciaImagens(string sessao, string tipoImagem, string caminhoImagem, int sequencialTabela, int idArquivo)
        {
            try
            {
                using (var client = new WCFClientFacade())
                {
                    string result = client.SalvaArquivoImagemTabelaPrecoCasoNaoExista(sessao, tipoImagem, caminhoImagem, sequencialTabela, idArquivo);
                }
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogTXT(System.Reflection.MethodInfo.GetCurrentMethod().Name, ex.ToString(), CategoriaLogAplicacao.ErroNegocioWCF);
            }

            return string.Empty;
        }

        /// <summary>
        /// formatoDefault centers text both ways. formatoDescricao is always vertically centered;
        /// horizontally it is centered only when _AlinhamentoTexto is 1, and Near for any other
        /// value. The row builders below test differently: Near only when the value is 2. So a
        /// value such as 0 gives Near here but Center in the row alignment arrays.
        /// </summary>
        private void VerificaAlinhamentoDescricao(TabelaPrecoVO dadosWCF)
        {
            formatoDefault = StringFormat.GenericDefault;
            formatoDefault.Alignment = StringAlignment.Center;
            formatoDefault.LineAlignment = StringAlignment.Center;

            formatoDescricao = StringFormat.GenericDefault;
            formatoDescricao.LineAlignment = StringAlignment.Center;

            if (dadosWCF._AlinhamentoTexto == 1)
            {
                formatoDescricao.Alignment = StringAlignment.Center;
            }
            else
            {
                formatoDescricao.Alignment = StringAlignment.Near;
            }
        }

        /// <summary>
        /// Always answers with JSON and an OK flag. The client can learn a table's configured row
        /// count here without rendering a page.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.HttpGet]
        public Microsoft.AspNetCore.Mvc.ActionResult ObtemQtdLinhasTabela(int sequencialTabela, string dadosSessao)
        {
            // 1 is what gets reported when the service call throws before returning a value.
            int qtd = 1;
            try
            {
                using (var client = new WCFClientFacade())
                {
                    qtd = client.ObtemQtdLinhasTabela(sequencialTabela, dadosSessao);
                }
            }
            catch (Exception ex)
            {
                // A failure still produces a normal JSON response, with OK = false and the
                // exception message. QtdLinhasW is present in both shapes of the answer.
                return new Microsoft.AspNetCore.Mvc.JsonResult(new
                {
                    OK = false,
                    QtdLinhasW = qtd,
                    MensagemErro = ex.Message
                });
            }

            return new Microsoft.AspNetCore.Mvc.JsonResult(new { OK = true, QtdLinhasW = qtd });
        }

        /// <summary>
        /// _TipoTabela 1 selects the traditional layout. Every other value, not only 2, goes to the
        /// composite layout. Both branches assign dadosTabela through ref and return the header for
        /// the same column set.
        /// </summary>
        private string[] OrganizaDadosConformeConfiguracao(ref LinhaTabela[] dadosTabela, TabelaPrecoVO dadosWCF)
        {
            string[] dadosCabecalho;

            if (dadosWCF._TipoTabela == 1)
            {
                dadosCabecalho = TabulaDadosTabelaTradicional(ref dadosTabela, dadosWCF);
            }
            else
            {
                dadosCabecalho = TabulaDadosTabelaPrecosCompostos(ref dadosTabela, dadosWCF);
            }

            return dadosCabecalho;
        }

        /// <summary>
        /// Composite layout: the header and every row are shaped by the highest enabled extra
        /// column, checked from _AtivaColuna04 down to _AtivaColuna01. There is one row per item
        /// and no folding into halves.
        /// </summary>
        private string[] TabulaDadosTabelaPrecosCompostos(ref LinhaTabela[] dadosTabela, TabelaPrecoVO dadosWCF)
        {
            string[] dadosCabecalho = MontaCabecalhoItensCompostos(dadosWCF);

            // The array gets one slot per item, and TabulaDadosEmCincoColunas fills each slot in
            // item order.
            dadosTabela = new LinhaTabela[dadosWCF._ItensTabela.Length];
            TabulaDadosEmCincoColunas(ref dadosTabela, dadosWCF);

            return dadosCabecalho;
        }

        /// <summary>
        /// The first (description) cell is Near only when _AlinhamentoTexto is 2; every price cell
        /// is centered. The length is one plus the number of the highest enabled column. This
        /// matches the header, promotion, width and content helpers, which test the same flags in
        /// the same order. Returns null when no column flag is set.
        /// </summary>
        private System.Drawing.StringAlignment[] MontaAlinhamentoTabela(TabelaPrecoVO dadosWCF)
        {
            System.Drawing.StringAlignment[] alinhamento = null;

            if (dadosWCF._AtivaColuna04)
            {
                alinhamento = new System.Drawing.StringAlignment[]
                {
                    dadosWCF._AlinhamentoTexto == 2 ? System.Drawing.StringAlignment.Near : System.Drawing.StringAlignment.Center,
                    System.Drawing.StringAlignment.Center,
                    System.Drawing.StringAlignment.Center,
                    System.Drawing.StringAlignment.Center,
                    System.Drawing.StringAlignment.Center,
                };
            }
            else if (dadosWCF._AtivaColuna03)
            {
                alinhamento = new System.Drawing.StringAlignment[]
                {
                    dadosWCF._AlinhamentoTexto == 2 ? System.Drawing.StringAlignment.Near : System.Drawing.StringAlignment.Center,
                    System.Drawing.StringAlignment.Center,
                    System.Drawing.StringAlignment.Center,
                    System.Drawing.StringAlignment.Center,
                };
            }
            else if (dadosWCF._AtivaColuna02)
            {
                alinhamento = new System.Drawing.StringAlignment[]
                {
                    dadosWCF._AlinhamentoTexto == 2 ? System.Drawing.StringAlignment.Near : System.Drawing.StringAlignment.Center,
                    System.Drawing.StringAlignment.Center,
                    System.Drawing.StringAlignment.Center,
                };
            }
            else if (dadosWCF._AtivaColuna01)
            {
                alinhamento = new System.Drawing.StringAlignment[]
                {
                    dadosWCF._AlinhamentoTexto == 2 ? System.Drawing.StringAlignment.Near : System.Drawing.StringAlignment.Center,
                    System.Drawing.StringAlignment.Center,
                };
            }

            return alinhamento;
        }

        /// <summary>
        /// The composite description label comes first, followed by one label per column up to the
        /// highest enabled flag. Because the flags are tested from 04 down, enabling only 01 and 03
        /// still gives four labels, including column 02's. Returns null when no flag is set.
        /// </summary>
        private static string[] MontaCabecalhoItensCompostos(TabelaPrecoVO dadosWCF)
        {
            string[] dadosCabecalho = null;

            if (dadosWCF._AtivaColuna04)
            {
                dadosCabecalho = new string[]
                {
                    dadosWCF._DescricaoComposto,
                    dadosWCF._DescricaoColuna01,
                    dadosWCF._DescricaoColuna02,
                    dadosWCF._DescricaoColuna03,
                    dadosWCF._DescricaoColuna04,
                };
            }
            else if (dadosWCF._AtivaColuna03)
            {
                dadosCabecalho = new string[]
                {
                    dadosWCF._DescricaoComposto,
                    dadosWCF._DescricaoColuna01,
                    dadosWCF._DescricaoColuna02,
                    dadosWCF._DescricaoColuna03,
                };
            }
            else if (dadosWCF._AtivaColuna02)
            {
                dadosCabecalho = new string[]
                {
                    dadosWCF._DescricaoComposto,
                    dadosWCF._DescricaoColuna01,
                    dadosWCF._DescricaoColuna02,
                };
            }
            else if (dadosWCF._AtivaColuna01)
            {
                dadosCabecalho = new string[]
                {
                    dadosWCF._DescricaoComposto,
                    dadosWCF._DescricaoColuna01,
                };
            }

            return dadosCabecalho;
        }

        /// <summary>
        /// Formats every item into a one-column row with TabulaDados. When _NumeroColunas is
        /// anything but 1, it then folds pairs of rows into two-column rows and doubles the header
        /// to match.
        /// </summary>
        private string[] TabulaDadosTabelaTradicional(ref LinhaTabela[] dadosTabela, TabelaPrecoVO dadosWCF)
        {
            bool exibePrecoPromocional = dadosWCF._ExibePrecoPromocional;
            // A configured count of 0 is treated as 1. Any other value (2, 3 and so on) produces
            // the same two-column layout.
            float qtdColunas = dadosWCF._NumeroColunas == 0 ? 1 : dadosWCF._NumeroColunas;

            dadosTabela = new LinhaTabela[dadosWCF._ItensTabela.Length];
            TabulaDados(dadosTabela, dadosWCF, exibePrecoPromocional);

            string[] dadosCabecalho;

            // The single-column headers mirror the three row shapes built by TabulaDados:
            // description/De/Por with promotional prices, description/price when the code is
            // hidden, otherwise code/description/price.
            if (qtdColunas == 1)
            {
                if (exibePrecoPromocional)
                {
                    dadosCabecalho = new string[] { dadosWCF._LegendaDescricao, dadosWCF._LegendaDe, dadosWCF._LegendaPor };
                }
                else if (dadosWCF._OcultarCodigo)
                {
                    dadosCabecalho = new string[] { dadosWCF._LegendaDescricao, dadosWCF._LegendaPreco };
                }
                else
                {
                    dadosCabecalho = new string[] { dadosWCF._LegendaCodigo, dadosWCF._LegendaDescricao, dadosWCF._LegendaPreco };
                }
            }
            else
            {
                if (exibePrecoPromocional)
                {
                    dadosCabecalho = new string[]
                    {
                    dadosWCF._LegendaDescricao, dadosWCF._LegendaDe, dadosWCF._LegendaPor,
                    dadosWCF._LegendaDescricao, dadosWCF._LegendaDe, dadosWCF._LegendaPor
                    };
                }
                else
                {
                    // The two-column header has no code label, because RetabulaDadosEmDuasColunas
                    // keeps only the last two cells of each row in this case.
                    dadosCabecalho = new string[]
                    {
                    dadosWCF._LegendaDescricao, dadosWCF._LegendaPreco,
                    dadosWCF._LegendaDescricao, dadosWCF._LegendaPreco,
                    };
                }

                // The folded array is about half as long: 5 items become 3 rows.
                dadosTabela = RetabulaDadosEmDuasColunas(dadosTabela, exibePrecoPromocional, qtdColunas, dadosWCF._AlinhamentoTexto);
            }

            return dadosCabecalho;
        }

        /// <summary>
        /// Fills the preallocated array with one row per item. In every shape the four arrays share
        /// a length and the widths sum to 1. Promotional display gives description, De, Por
        /// (0.5/0.25/0.25). A hidden code gives description and price (0.7/0.3). Otherwise the row
        /// is code, description, price (0.25/0.5/0.25). The description cell is Near only when
        /// _AlinhamentoTexto is 2.
        /// </summary>
        private void TabulaDados(LinhaTabela[] dadosTabela, TabelaPrecoVO dadosWCF, bool exibePrecoPromocional)
        {
            string colunaDescricao = string.Empty;
            // Declared outside the loop and passed by ref.
            string colunaDe = "-";
            string colunaPara = "-";

            for (int i = 0; i < dadosWCF._ItensTabela.Length; i++)
            {
                var itemEmPromocao = dadosWCF._ItensTabela[i].Promocao;

                // IdentificaPrecoExibicao overwrites both colunaDe and colunaPara on every call,
                // so values from the previous item never reach this one.
                IdentificaPrecoExibicao(dadosWCF._ItensTabela[i], exibePrecoPromocional, out colunaDescricao, ref colunaDe, ref colunaPara);

                dadosTabela[i] = new LinhaTabela();

                if (exibePrecoPromocional)
                {
                    // Promotion is decided per item, so all cells of the row share one flag. The
                    // two-column folding reads only the first of them.
                    dadosTabela[i].ColunaEmPromocao = new bool?[] { itemEmPromocao, itemEmPromocao, itemEmPromocao };
                    dadosTabela[i].ConteudoColunas = new string[] { dadosWCF._ItensTabela[i].Descricao, colunaDe, colunaPara };
                    dadosTabela[i].PercentualLargura = new float[] { 0.5f, 0.25f, 0.25f };
                    dadosTabela[i].Alinhamento = new StringAlignment[]{dadosWCF._AlinhamentoTexto == 2 ?
                                                                       StringAlignment.Near : StringAlignment.Center,
                                                                       StringAlignment.Center, StringAlignment.Center};
                }
                else if (dadosWCF._OcultarCodigo)
                {
                    // With the code hidden, the price cell is colunaDe. Outside promotional
                    // display, colunaDe holds the price the item currently uses.
                    dadosTabela[i].ColunaEmPromocao = new bool?[] { itemEmPromocao, itemEmPromocao };
                    dadosTabela[i].ConteudoColunas = new string[] { dadosWCF._ItensTabela[i].Descricao, colunaDe };
                    dadosTabela[i].PercentualLargura = new float[] { 0.7f, 0.3f };
                    dadosTabela[i].Alinhamento = new StringAlignment[]{dadosWCF._AlinhamentoTexto == 2 ?
                                                                       StringAlignment.Near : StringAlignment.Center,
                                                                       StringAlignment.Center};
                }
                else
                {
                    dadosTabela[i].ColunaEmPromocao = new bool?[] { itemEmPromocao, itemEmPromocao, itemEmPromocao };
                    dadosTabela[i].ConteudoColunas = new string[] { dadosWCF._ItensTabela[i].Codigo, dadosWCF._ItensTabela[i].Descricao, colunaDe };
                    dadosTabela[i].PercentualLargura = new float[] { 0.25f, 0.5f, 0.25f };
                    dadosTabela[i].Alinhamento = new StringAlignment[]{StringAlignment.Center,
                                                                       dadosWCF._AlinhamentoTexto == 2 ? StringAlignment.Near : StringAlignment.Center,
                                                                       StringAlignment.Center};
                }
            }
        }

        /// <summary>
        /// Turns one item's prices into two display strings. A price of 0 becomes "-"; any other
        /// price is formatted with "#,0.00" in the current culture. Both columns are filled only
        /// when promotional display is on and the item is in promotion, and then they are swapped.
        /// Every other case gives colunaDe = precoDe and colunaPara = "-". The tests below cover
        /// all flag combinations, so both ref values are always written.
        /// </summary>
        private static void IdentificaPrecoExibicao(ItemVO itemVO, bool exibePrecoPromocional, out string colunaDescricao, ref string colunaDe, ref string colunaPara)
        {
            colunaDescricao = itemVO.Descricao;
            var itemEmPromocao = itemVO.Promocao;

            string precoDe = string.Empty;
            string precoPara = string.Empty;

            // ValorEmPromocaoInformadoNoItem decides which stored field becomes precoDe: Preco for
            // Normal, PrecoPromocao for Promocional. The other field becomes precoPara.
            ValorEmVigor _vigor = (itemVO.ValorEmPromocaoInformadoNoItem) ? ValorEmVigor.Promocional : ValorEmVigor.Normal;

            if (_vigor == ValorEmVigor.Normal)
            {
                precoDe = itemVO.Preco == 0 ? "-" : itemVO.Preco.ToString("#,0.00");
                precoPara = itemVO.PrecoPromocao == 0 ? "-" : itemVO.PrecoPromocao.ToString("#,0.00");
            }
            else if (_vigor == ValorEmVigor.Promocional)
            {
                precoDe = itemVO.PrecoPromocao == 0 ? "-" : itemVO.PrecoPromocao.ToString("#,0.00");
                precoPara = itemVO.Preco == 0 ? "-" : itemVO.Preco.ToString("#,0.00");
            }

            // Example: a Normal item with Preco 10 and PrecoPromocao 8, promotional display on and
            // Promocao true. precoDe is "10,00" and precoPara is "8,00", so colunaDe becomes
            // "8,00" and colunaPara becomes "10,00".
            if (exibePrecoPromocional && itemEmPromocao)
            {
                colunaDe = precoPara;
                colunaPara = precoDe;
            }

            // The three Normal tests give the same result. Together with the previous test they
            // cover all four combinations of the two flags for Normal items.
            if (_vigor == ValorEmVigor.Normal
                && !exibePrecoPromocional
                && !itemEmPromocao)
            {
                colunaDe = precoDe;
                colunaPara = "-";
            }

            if (_vigor == ValorEmVigor.Normal 
                && exibePrecoPromocional 
                && !itemEmPromocao)
            {
                colunaDe = precoDe;
                colunaPara = "-";
            }

            if (_vigor == ValorEmVigor.Normal
                && !exibePrecoPromocional
                && itemEmPromocao)
            {
                colunaDe = precoDe;
                colunaPara = "-";
            }

            // A Promocional item shown without promotional display, or not in promotion, also
            // keeps only precoDe.
            if (_vigor == ValorEmVigor.Promocional
                && !(exibePrecoPromocional && itemEmPromocao))
            {
                colunaDe = precoDe;
                colunaPara = "-";
            }
        }

        /// <summary>
        /// Folds consecutive one-column rows into two-column rows: items 0 and 1 share a row, items
        /// 2 and 3 the next, and so on. With an odd count, the right half of the last row holds
        /// empty strings and null promotion flags. Only the first promotion flag of each source row
        /// is read; TabulaDados repeats one flag across each row.
        /// </summary>
        private LinhaTabela[] RetabulaDadosEmDuasColunas(LinhaTabela[] dadosTabela, bool exibePrecoPromocional, float qtdColunas, int alinhamentoDescricao)
        {
            List<LinhaTabela> _retorno = new List<LinhaTabela>();

            for (int i = 0; i < dadosTabela.Length; i += 2)
            {
                LinhaTabela _dadosColunaEsq = dadosTabela[i];
                LinhaTabela _dadosColunaDir = null;
                // Handles an odd count. For 5 items, i takes 0, 2 and 4; at i = 4 there is no row
                // 5, so the right side stays null.
                if (i < dadosTabela.Length - 1)
                {
                    _dadosColunaDir = dadosTabela[i + 1];
                }

                // Promotional rows keep three cells per side (description, De, Por) in order. The
                // widths 0.2+0.15+0.15 per side add up to 1.
                if (exibePrecoPromocional)
                {
                    LinhaTabela _novaLinha = new LinhaTabela();

                    _novaLinha.ColunaEmPromocao = new bool?[]{
                        _dadosColunaEsq.ColunaEmPromocao[0],
                        _dadosColunaEsq.ColunaEmPromocao[0],
                        _dadosColunaEsq.ColunaEmPromocao[0],
                        _dadosColunaDir?.ColunaEmPromocao[0],
                        _dadosColunaDir?.ColunaEmPromocao[0],
                        _dadosColunaDir?.ColunaEmPromocao[0] };

                    _novaLinha.ConteudoColunas = new string[]{
                        _dadosColunaEsq.ConteudoColunas[0],
                        _dadosColunaEsq.ConteudoColunas[1],
                        _dadosColunaEsq.ConteudoColunas[2],
                        _dadosColunaDir?.ConteudoColunas[0] ?? String.Empty,
                        _dadosColunaDir?.ConteudoColunas[1] ?? String.Empty,
                        _dadosColunaDir?.ConteudoColunas[2] ?? String.Empty};

                    // The same 2 = Near rule from alinhamentoDescricao applies to the description
                    // cell on each side.
                    _novaLinha.PercentualLargura = new float[] { 0.2f, 0.15f, 0.15f, 0.2f, 0.15f, 0.15f };
                    _novaLinha.Alinhamento = new StringAlignment[]{
                        alinhamentoDescricao == 2 ? StringAlignment.Near : StringAlignment.Center,
                        StringAlignment.Center, StringAlignment.Center,
                        alinhamentoDescricao == 2 ? StringAlignment.Near : StringAlignment.Center,
                        StringAlignment.Center, StringAlignment.Center};

                    _retorno.Add(_novaLinha);
                }
                else
                {
                    // Takes the last two cells (description and price), leaving out the code
                    // when present. Widths 0.35+0.15 per side add up to 1.
                    LinhaTabela _novaLinha = new LinhaTabela();

                    _novaLinha.ColunaEmPromocao = new bool?[]{
                        _dadosColunaEsq.ColunaEmPromocao[0],
                        _dadosColunaEsq.ColunaEmPromocao[0],
                        _dadosColunaDir?.ColunaEmPromocao[0],
                        _dadosColunaDir?.ColunaEmPromocao[0]};

                    // When the right side is null, the ?. chain skips the indexing, including its
                    // Length expression, and ?? supplies the empty string.
                    _novaLinha.ConteudoColunas = new string[]{
                        _dadosColunaEsq.ConteudoColunas[_dadosColunaEsq.ConteudoColunas.Length - 2],
                        _dadosColunaEsq.ConteudoColunas[_dadosColunaEsq.ConteudoColunas.Length - 1],
                        _dadosColunaDir?.ConteudoColunas[_dadosColunaDir.ConteudoColunas.Length - 2] ?? String.Empty,
                        _dadosColunaDir?.ConteudoColunas[_dadosColunaDir.ConteudoColunas.Length - 1] ?? String.Empty};

                    _novaLinha.PercentualLargura = new float[] { 0.35f, 0.15f, 0.35f, 0.15f };
                    _novaLinha.Alinhamento = new StringAlignment[]{
                        alinhamentoDescricao == 2 ? StringAlignment.Near : StringAlignment.Center,
                        StringAlignment.Center,
                        alinhamentoDescricao == 2 ? StringAlignment.Near : StringAlignment.Center,
                        StringAlignment.Center};

                    _retorno.Add(_novaLinha);
                }
            }

            return _retorno.ToArray();
        }

        /// <summary>
        /// Builds one composite row per item. The four helpers derive their lengths from the same
        /// column flags, so a row's arrays match; when no flag is set, all four return null.
        /// </summary>
        private void TabulaDadosEmCincoColunas(ref LinhaTabela[] dadosTabela, TabelaPrecoVO dadosWCF)
        {
            for (int i = 0; i < dadosWCF._ItensTabela.Length; i++)
            {
                var itemEmPromocao = dadosWCF._ItensTabela[i].Promocao;

                dadosTabela[i] = new LinhaTabela();
                dadosTabela[i].ColunaEmPromocao = TabulaColunaEmPromocao(dadosWCF, itemEmPromocao);
                dadosTabela[i].ConteudoColunas = TabulaConteudoItensCompostos(dadosWCF, dadosWCF._ItensTabela[i]);
                dadosTabela[i].PercentualLargura = CalculaPercentualLarguraColunas(dadosWCF);
                dadosTabela[i].Alinhamento = MontaAlinhamentoTabela(dadosWCF);
            }
        }

        /// <summary>
        /// One nullable promotion flag per composite cell, each equal to the parent item's
        /// Promocao. Returns null when no column flag is set.
        /// </summary>
        private static bool?[] TabulaColunaEmPromocao(TabelaPrecoVO dadosWCF, bool itemPromocional)
        {
            bool?[] colunaEmPromocao = null;

            if (dadosWCF._AtivaColuna04)
            {
                colunaEmPromocao = new bool?[]{
                                    itemPromocional,
                                    itemPromocional,
                                    itemPromocional,
                                    itemPromocional,
                                    itemPromocional};
            }
            else if (dadosWCF._AtivaColuna03)
            {
                colunaEmPromocao = new bool?[]{
                                    itemPromocional,
                                    itemPromocional,
                                    itemPromocional,
                                    itemPromocional
                                    };
            }
            else if (dadosWCF._AtivaColuna02)
            {
                colunaEmPromocao = new bool?[]{
                                    itemPromocional,
                                    itemPromocional,
                                    itemPromocional};
            }
            else if (dadosWCF._AtivaColuna01)
            {
                colunaEmPromocao = new bool?[]{
                                    itemPromocional,
                                    itemPromocional,
                                    };
            }

            return colunaEmPromocao;
        }

        /// <summary>
        /// The description cell takes 0.6 with one price column, 0.5 with two, 0.4 with three and
        /// 0.3 with four. The price columns share the rest equally.
        /// </summary>
        private static float[] CalculaPercentualLarguraColunas(TabelaPrecoVO dadosWCF)
        {
            float[] percentualLarguraColuna = null;

            if (dadosWCF._AtivaColuna04)
            {
                percentualLarguraColuna = new float[]{
                    0.3f, 0.185f, 0.185f, 0.185f, 0.185f};
            }
            else if (dadosWCF._AtivaColuna03)
            {
                percentualLarguraColuna = new float[] { 0.4f, 0.2f, 0.2f, 0.2f };
            }
            else if (dadosWCF._AtivaColuna02)
            {
                percentualLarguraColuna = new float[] { 0.5f, 0.25f, 0.25f, };
            }
            else if (dadosWCF._AtivaColuna01)
            {
                percentualLarguraColuna = new float[] { 0.6f, 0.4f };
            }

            return percentualLarguraColuna;
        }

        /// <summary>
        /// The parent's description comes first, then one price per enabled column. Column N shows
        /// the child stored under key N in itensFilhosCompostos.
        /// </summary>
        private static string[] TabulaConteudoItensCompostos(TabelaPrecoVO dadosWCF, ItemVO itemVO)
        {
            string[] conteudoDasColunas = null;

            string colunaPara = "-";
            string colunaPara2 = "-";
            string colunaPara3 = "-";
            string colunaPara4 = "-";

            string colunaDescricaoRef = string.Empty;
            var colunaDe = "-";

            // When a key is absent, FirstOrDefault yields a default pair whose Value is null. That
            // column then skips IdentificaPrecoExibicao and keeps "-".
            ItemVO itemFilho1 = itemVO.itensFilhosCompostos.FirstOrDefault(t => t.Key == 1).Value;
            ItemVO itemFilho2 = itemVO.itensFilhosCompostos.FirstOrDefault(t => t.Key == 2).Value;
            ItemVO itemFilho3 = itemVO.itensFilhosCompostos.FirstOrDefault(t => t.Key == 3).Value;
            ItemVO itemFilho4 = itemVO.itensFilhosCompostos.FirstOrDefault(t => t.Key == 4).Value;

            if (itemFilho1 != null)
            {
                // The parent's Promocao is passed as the promotional-display switch, and the
                // child's own Promocao decides the rest. The column local is bound to the colunaDe
                // parameter, so it receives the child's first display value. For a child not in
                // promotion (or under a parent not in promotion), that value is precoDe. For a
                // promoted child under a promoted parent, it is precoPara. The shared colunaDe
                // local catches the second value, which is not shown.
                IdentificaPrecoExibicao(itemFilho1, itemVO.Promocao, out colunaDescricaoRef, ref colunaPara, ref colunaDe);
            }

            if (itemFilho2 != null)
            {
                IdentificaPrecoExibicao(itemFilho2, itemVO.Promocao, out colunaDescricaoRef, ref colunaPara2, ref colunaDe);
            }

            if (itemFilho3 != null)
            {
                IdentificaPrecoExibicao(itemFilho3, itemVO.Promocao, out colunaDescricaoRef, ref colunaPara3, ref colunaDe);
            }

            if (itemFilho4 != null)
            {
                IdentificaPrecoExibicao(itemFilho4, itemVO.Promocao, out colunaDescricaoRef, ref colunaPara4, ref colunaDe);
            }

            // A column beyond the highest enabled flag is dropped even when its child exists. An
            // enabled column without a child shows "-".
            if (dadosWCF._AtivaColuna04)
            {
                conteudoDasColunas = new string[]{
                    itemVO.Descricao,
                    colunaPara,
                    colunaPara2,
                    colunaPara3,
                    colunaPara4
                };
            }
            else if (dadosWCF._AtivaColuna03)
            {
                conteudoDasColunas = new string[]{
                    itemVO.Descricao,
                    colunaPara,
                    colunaPara2,
                    colunaPara3
                };
            }
            else if (dadosWCF._AtivaColuna02)
            {
                conteudoDasColunas = new string[]{
                    itemVO.Descricao,
                    colunaPara,
                    colunaPara2
                };
            }
            else if (dadosWCF._AtivaColuna01)
            {
                conteudoDasColunas = new string[]{
                    itemVO.Descricao,
                    colunaPara,
                };
            }

            return conteudoDasColunas;
        }

        /// <summary>
        /// Copies the title settings into a DadosTitulo. _AlinhamentoTitulo is cast to
        /// EnumAlinhamentoTabela, and both colors are unpacked from ARGB integers in the same way
        /// as the table colors.
        /// </summary>
        private DadosTitulo ObtemDadosTitulo(TabelaPrecoVO dados)
        {
            DadosTitulo dadosTitulo = new DadosTitulo();
            dadosTitulo.AtivaTitulo = dados._AtivaTitulo;
            dadosTitulo.Descricao = dados._DescricaoTitulo;
            dadosTitulo.AlinhamentoTitulo = (Alnolor.MIT.Comuns.Enumerates.EnumAlinhamentoTabela)dados._AlinhamentoTitulo;
            dadosTitulo.CorFundoTitulo = Color.FromArgb((int)dados._CorFundoTitulo.value);
            dadosTitulo.CorFundoTexto = Color.FromArgb((int)dados._CorTextoTitulo.value);
            dadosTitulo.AtivaDegradeTitulo = dados._AtivaDegradeTitulo;

            return dadosTitulo;
        }

        /// <summary>
        /// Draws the page with RenderizadorTabela, which receives the fonts built from the
        /// configuration. An empty page array is not an error: it produces the renderer's
        /// empty-table image and a log line with the table sequence, page and session.
        /// </summary>
        private byte[] ObtemBytesImagem(int largura, int altura, LinhaTabela[] dadosPaginados
            , int qtdLinhas, int pagina, int sequencialTabela, string dadosSessao, bool ativaEfeitoDegrade, string[] dadosCabecalho
            , DadosTitulo dadosTitulo, TabelaPrecoVO dadosWCF, Font fontePrincipal, Font fonteCabecalho, Font fontePromocao
            , Font fonteTitulo, Color corPadrao, Color corDestaque, Color corLinhaDegrade, Color corCabecalho
            , Color corFundoCabecalho, Color corLinhaAlternada, string imagemFundoTitulo, Color corFonteLinhaAlternada
            , Color corFonteLinhaPreco, bool ativaEfeitoFadeIn, bool habilitaCabecalho, bool imagemFundoAtiva, bool imagemTituloAtiva, string imagemFundo)
        {
            var _renderizador = new RenderizadorTabela(corPadrao, corDestaque);

            byte[] _retorno;

            if (dadosPaginados.Length == 0)
            {
                _retorno = _renderizador.GeraImagemTabelaVazia(largura, altura);
                Logger.GeraLog($"Imagem Vazia - Seq: {sequencialTabela}  Pagina: {pagina} Sessão: {dadosSessao}");
            }
            else
            {
                // The boolean after ativaEfeitoDegrade is true only for _TipoTabela 2. Other
                // values besides 1 are tabulated as composite but passed here as false.
                _retorno = _renderizador.GeraTabelaV2(largura, altura, qtdLinhas,
                                                         corLinhaDegrade, corCabecalho,
                                                         dadosPaginados, dadosCabecalho,
                                                         corFundoCabecalho, corLinhaAlternada,
                                                         ativaEfeitoDegrade, dadosWCF._TipoTabela == 2
                                                         , dadosTitulo, fontePrincipal, fonteCabecalho,
                                                         fontePromocao, fonteTitulo, imagemFundoTitulo,
                                                         corFonteLinhaAlternada, corFonteLinhaPreco, ativaEfeitoFadeIn, habilitaCabecalho, imagemFundoAtiva, imagemTituloAtiva, imagemFundo);
            }

            return _retorno;
        }

        /// <summary>
        /// Follows the same flow as ObtemBytesImagem, including the empty-page image and log line,
        /// but uses RenderizadorTabelaLegado, whose GeraTabelaV2 takes no fonts.
        /// </summary>
        private byte[] ObtemBytesImagemLegado(int largura, int altura, LinhaTabela[] dadosPaginados
            , int qtdLinhas, int pagina, int sequencialTabela, string dadosSessao, bool ativaEfeitoDegrade, string[] dadosCabecalho
            , DadosTitulo dadosTitulo, TabelaPrecoVO dadosWCF, Color corPadrao, Color corDestaque, Color corLinhaDegrade, Color corCabecalho
                                                   , Color corFundoCabecalho, Color corLinhaAlternada, string imagemFundoTitulo, Color corFonteLinhaAlternada
                                                   , Color corFonteLinhaPreco, bool ativaEfeitoFadeIn, bool habilitaCabecalho, bool imagemFundoAtiva, bool imagemTituloAtiva, string imagemFundo)
        {
            var _renderizador = new RenderizadorTabelaLegado(corPadrao, corDestaque);

            byte[] _retorno;

            if (dadosPaginados.Length == 0)
            {
                _retorno = _renderizador.GeraImagemTabelaVazia(largura, altura);
                Logger.GeraLog($"Imagem Vazia - Seq: {sequencialTabela}  Pagina: {pagina} Sessão: {dadosSessao}");
            }
            else
            {
                // The arguments are in the same order as in the non-legacy call, with the four
                // fonts removed. The composite flag is derived the same way, from _TipoTabela ==
                // 2.
                _retorno = _renderizador.GeraTabelaV2(largura, altura, qtdLinhas,
                                                         corLinhaDegrade, corCabecalho,
                                                         dadosPaginados, dadosCabecalho,
                                                         corFundoCabecalho, corLinhaAlternada,
                                                         ativaEfeitoDegrade, dadosWCF._TipoTabela == 2
                                                         , dadosTitulo, imagemFundoTitulo,
                                                         corFonteLinhaAlternada, corFonteLinhaPreco, ativaEfeitoFadeIn, habilitaCabecalho, imagemFundoAtiva, imagemTituloAtiva, imagemFundo);
            }

            return _retorno;
        }
    }
}
