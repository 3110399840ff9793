/*
 * Wraps a RenderizadorTabela built with the same two colours and forwards both page methods to it.
 * GeraTabelaV2 takes every argument except the four fonts and passes null for them, so all text
 * uses the fallback bold sans-serif face.
 */
using System.Drawing;

using Alnolor.MIT.Comuns.TO.TabelaDigital;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Tabela de preços no modo legado: o mesmo desenho do RenderizadorTabela, sem as fontes da
    /// configuração (o texto usa uma fonte sem serifa em negrito do tamanho da faixa).
    /// </summary>
    public class RenderizadorTabelaLegado
    {
        /// <summary>
        /// Holds the only renderer, created once in the constructor and reused for every page.
        /// </summary>
        private readonly RenderizadorTabela renderizador;

        public RenderizadorTabelaLegado(Color corPadrao, Color corDestaque)
        {
            renderizador = new RenderizadorTabela(corPadrao, corDestaque);
        }

        public byte[] GeraImagemTabelaVazia(int largura, int altura)
        {
            return renderizador.GeraImagemTabelaVazia(largura, altura);
        }

        public byte[] GeraTabelaV2(int largura, int altura, int qtdLinhas,
                                   Color corLinhaDegrade, Color corCabecalho,
                                   LinhaTabela[] dadosTabela, string[] dadosCabecalho,
                                   Color corFundoCabecalho, Color corLinhaAlternada,
                                   bool ativaEfeitoDegrade, bool tabelaComposta,
                                   DadosTitulo dadosTitulo, string imagemTitulo,
                                   Color corFonteLinhaAlternada, Color corFonteLinhaPreco, bool ativaEfeitoFadeIn,
                                   bool habilitaCabecalho, bool imagemFundoAtiva, bool imagemTituloAtiva, string imagemFundo)
        {
            // The four nulls fill fontePrincipal, fonteCabecalho, fontePromocao and fonteTitulo,
            // in that order, between dadosTitulo and imagemTitulo. For a 100 px band, AjustaFonte
            // then gives 0.75 × 60 = 45 px text.
            return renderizador.GeraTabelaV2(largura, altura, qtdLinhas, corLinhaDegrade, corCabecalho,
                                             dadosTabela, dadosCabecalho, corFundoCabecalho, corLinhaAlternada,
                                             ativaEfeitoDegrade, tabelaComposta, dadosTitulo, null, null, null, null,
                                             imagemTitulo, corFonteLinhaAlternada, corFonteLinhaPreco, ativaEfeitoFadeIn,
                                             habilitaCabecalho, imagemFundoAtiva, imagemTituloAtiva, imagemFundo);
        }
    }
}
