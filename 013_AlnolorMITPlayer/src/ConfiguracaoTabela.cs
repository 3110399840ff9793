/*
 * Supplies the pixel positions and fonts for drawing a price table in one of two fixed layouts,
 * DezesseteLinhas and DozeLinhas. The static NumeroLinhas picks between them. Each proxy property
 * returns the DezesseteLinhas value when NumeroLinhas is exactly 17, and the DozeLinhas value for
 * any other number, including the initial 0. All state is static, so setting NumeroLinhas changes
 * every later read in the process, and callers set it before drawing. Each nested class creates
 * its Font objects once, on first use, and hands out those same instances.
 */
using System;
using System.Drawing;

namespace Alnolor.MIT.Player
{
    /// <summary>
    /// Contém as configurações padrão para os novos tamanhos de tabaleas, isto é, maiores de 12 linhas.
    /// </summary>
    public class ConfiguracaoTabela
    {
        /// <summary>
        /// Family names passed to the Font constructor; if a family is not installed on the
        /// machine, the constructor substitutes a default family without raising an error.
        /// </summary>
        public struct EstiloFontes
        {
            #region Declaração de fonte

            #region Fontes permitidas

            public const string Verdana = "Verdana";
            public const string ReductoSSi = "ReductoSSi";

            #endregion

            #endregion
        }

        /// <summary>
        /// Starts at 0, so until it is set the proxies return DozeLinhas values, even though
        /// ConstantesMIT.NumeroLinhasTabelaDefault is 17.
        /// </summary>
        private static Int32 _NumeroLinhas;

        /// <summary>
        /// No validation is done: 12, 0, 16 or 18 all select DozeLinhas, because only the value 17
        /// selects the other layout.
        /// </summary>
        public static Int32 NumeroLinhas
        {
            get { return _NumeroLinhas; }
            set { _NumeroLinhas = value; }
        }

        #region Configuração da formatação padrão de fonte para os itens

        /// <summary>
        /// Configurações de tabelas com 17 itens por página (novo tamanho de tabelas).
        /// </summary>
        public static class DezesseteLinhas
        {
            #region Configurações de formatação

            /// <summary>
            /// Vertical step between consecutive rows. Sixteen steps of 39 add up to 624 pixels,
            /// against eleven steps of 55 (605) in DozeLinhas.
            /// </summary>
            public const Int32 NumPixelsEntreLinhas = 39;

            /// <summary>
            /// Codes and descriptions start at 112, while prices start 3 pixels higher at 109.
            /// DozeLinhas places codes lower instead.
            /// </summary>
            public const Int32 PosicaoInicialY = 112;
            public const Int32 PosicaoInicialCodigoY = 112;
            public const Int32 PosicaoInicialPrecoY = 109;

            /// <summary>
            /// Horizontal pixel positions. The code column (546) and price column (1325) equal the
            /// DozeLinhas values; the description and promotional price columns differ (699 and
            /// 1173 here, 660 and 1200 there).
            /// </summary>
            public const Int32 PosicaoCodigoX_1L = 546;
            public const Int32 PosicaoDescricaoX_1L = 699;
            public const Int32 PosicaoPrecoX_1L = 1325;
            public const Int32 PosicaoDescricaoPromoX_1L = 547;
            public const Int32 PosicaoPrecoPromoX_1L = 1173;
            public const Int32 PosicaoPromocaoPromoX_1L = 1333;

            /// <summary>
            /// These start 7 and 4 pixels further right than the DozeLinhas values of 15 and 700;
            /// the price positions below are the same in both layouts.
            /// </summary>
            public const Int32 PosicaoDadosX_2L_C1 = 22;
            public const Int32 PosicaoDadosX_2L_C2 = 704;

            public const Int32 PosicaoPrecoX_2L_C1 = 650;
            public const Int32 PosicaoPrecoX_2L_C2 = 1325;

            #endregion

            #region Fonte para a tabela de preços com 17 itens
            /// <summary>
            /// Sizes are in points, the Font constructor's default unit. The department font is
            /// bold Verdana 26 in both layouts.
            /// </summary>
            public static Font FonteDepartamento = new Font(ConfiguracaoTabela.EstiloFontes.Verdana, 26, FontStyle.Bold);

            /// <summary>
            /// Every item font in this layout is regular Verdana, 18 points except the promotional
            /// price at 20, so more rows fit than with the larger bold fonts of DozeLinhas.
            /// </summary>
            public static Font FonteCodigoItem = new Font(ConfiguracaoTabela.EstiloFontes.Verdana, 18, FontStyle.Regular);

            public static Font FonteDescricaoItem = new Font(ConfiguracaoTabela.EstiloFontes.Verdana, 18, FontStyle.Regular);

            public static Font FontePrecoItemComPromocao = new Font(ConfiguracaoTabela.EstiloFontes.Verdana, 20, FontStyle.Regular);

            public static Font FontePrecoItem = new Font(ConfiguracaoTabela.EstiloFontes.Verdana, 18, FontStyle.Regular);


            #endregion
        }

        /// <summary>
        /// Configurações de tabelas com 12 itens por página (tamanho de tabelas antigas).
        /// </summary>
        public static class DozeLinhas
        {
            #region Configurações de formatação

            /// <summary>
            /// Rows are 55 pixels apart, 16 more than in DezesseteLinhas.
            /// </summary>
            public const Int32 NumPixelsEntreLinhas = 55;

            public const Int32 PosicaoInicialY = 111;
            /// <summary>
            /// Codes start 9 pixels below descriptions and prices, which both start at 111.
            /// </summary>
            public const Int32 PosicaoInicialCodigoY = 120;
            public const Int32 PosicaoInicialPrecoY = 111;

            public const Int32 PosicaoCodigoX_1L = 546;
            public const Int32 PosicaoDescricaoX_1L = 660;
            public const Int32 PosicaoPrecoX_1L = 1325;
            public const Int32 PosicaoDescricaoPromoX_1L = 547;
            public const Int32 PosicaoPrecoPromoX_1L = 1200;
            public const Int32 PosicaoPromocaoPromoX_1L = 1333;

            public const Int32 PosicaoDadosX_2L_C1 = 15;
            public const Int32 PosicaoDadosX_2L_C2 = 700;

            public const Int32 PosicaoPrecoX_2L_C1 = 650;
            public const Int32 PosicaoPrecoX_2L_C2 = 1325;

            #endregion

            #region Fonte para a tabela com 12 itens

            public static Font FonteDepartamento = new Font(ConfiguracaoTabela.EstiloFontes.Verdana, 26, FontStyle.Bold);

            public static Font FonteCodigoItem = new Font(ConfiguracaoTabela.EstiloFontes.Verdana, 18, FontStyle.Regular);

            /// <summary>
            /// Description and price fonts switch to bold ReductoSSi at 28 and 30 points; if that
            /// family is missing, a default family is drawn instead.
            /// </summary>
            public static Font FonteDescricaoItem = new Font(EstiloFontes.ReductoSSi, 28, FontStyle.Bold);

            public static Font FontePrecoItemComPromocao = new Font(EstiloFontes.ReductoSSi, 30, FontStyle.Bold);

            public static Font FontePrecoItem = new Font(EstiloFontes.ReductoSSi, 28, FontStyle.Bold);

            #endregion
        }

        /// <summary>
        /// The font proxies return the shared instances themselves, so disposing a returned font
        /// disposes it for every later caller. Both branches here give bold Verdana 26.
        /// </summary>
        public static Font FonteDepartamento
        {
            get
            {
                switch (NumeroLinhas)
                {
                    case 17:
                        return DezesseteLinhas.FonteDepartamento;
                    default:
                        return DozeLinhas.FonteDepartamento;

                }
            }
        }

        /// <summary>
        /// Regular Verdana 18 in both layouts; the switch still returns two distinct instances.
        /// </summary>
        public static Font FonteCodigoItem
        {
            get
            {
                switch (NumeroLinhas)
                {
                    case 17:
                        return DezesseteLinhas.FonteCodigoItem;
                    default:
                        return DozeLinhas.FonteCodigoItem;
                }
            }
        }

        /// <summary>
        /// Regular Verdana 18 when NumeroLinhas is 17, bold ReductoSSi 28 otherwise.
        /// </summary>
        public static Font FonteDescricaoItem
        {
            get
            {
                switch (NumeroLinhas)
                {
                    case 17:
                        return DezesseteLinhas.FonteDescricaoItem;

                    default:
                        return DozeLinhas.FonteDescricaoItem;


                }
            }
        }

        /// <summary>
        /// Regular Verdana 20 when NumeroLinhas is 17, bold ReductoSSi 30 otherwise.
        /// </summary>
        public static Font FontePrecoItemComPromocao
        {
            get
            {
                switch (NumeroLinhas)
                {
                    case 17:
                        return DezesseteLinhas.FontePrecoItemComPromocao;
                    default:
                        return DozeLinhas.FontePrecoItemComPromocao;

                }
            }
        }

        /// <summary>
        /// Regular Verdana 18 when NumeroLinhas is 17, bold ReductoSSi 28 otherwise.
        /// </summary>
        public static Font FontePrecoItem
        {
            get
            {
                switch (NumeroLinhas)
                {
                    case 17:
                        return DezesseteLinhas.FontePrecoItem;
                    default:
                        return DozeLinhas.FontePrecoItem;


                }
            }
        }


        #endregion

        #region Estilos declarados dinamicamente.

        /// <summary>
        /// 39 pixels when NumeroLinhas is 17, 55 for any other value.
        /// </summary>
        public static int NumPixelsEntreLinhas
        {
            get
            {
                switch (NumeroLinhas)
                {
                    case 17:
                        return DezesseteLinhas.NumPixelsEntreLinhas;
                    default:
                        return DozeLinhas.NumPixelsEntreLinhas;
                }
            }
        }

        /// <summary>
        /// 546 in both layouts; the switch is kept so the value can diverge later without callers
        /// changing.
        /// </summary>
        public static int PosicaoCodigoX_1L
        {
            get
            {
                switch (NumeroLinhas)
                {
                    case 17:
                        return DezesseteLinhas.PosicaoCodigoX_1L;
                    default:
                        return DozeLinhas.PosicaoCodigoX_1L;
                }
            }
        }

        /// <summary>
        /// 112 when NumeroLinhas is 17, 111 otherwise.
        /// </summary>
        public static int PosicaoInicialY
        {
            get
            {
                switch (NumeroLinhas)
                {
                    case 17:
                        return DezesseteLinhas.PosicaoInicialY;
                    default:
                        return DozeLinhas.PosicaoInicialY;
                }
            }
        }

        /// <summary>
        /// 112 when NumeroLinhas is 17, 120 otherwise, so only the 12-row layout offsets codes from
        /// descriptions.
        /// </summary>
        public static int PosicaoInicialCodigoY
        {
            get
            {
                switch (NumeroLinhas)
                {
                    case 17:
                        return DezesseteLinhas.PosicaoInicialCodigoY;
                    default:
                        return DozeLinhas.PosicaoInicialCodigoY;
                }
            }
        }

        /// <summary>
        /// 22 when NumeroLinhas is 17, 15 otherwise.
        /// </summary>
        public static int PosicaoDadosX_2L_C1
        {
            get
            {
                switch (NumeroLinhas)
                {
                    case 17:
                        return DezesseteLinhas.PosicaoDadosX_2L_C1;
                    default:
                        return DozeLinhas.PosicaoDadosX_2L_C1;
                }
            }
        }

        /// <summary>
        /// 650 in both layouts.
        /// </summary>
        public static int PosicaoPrecoX_2L_C1
        {
            get
            {
                switch (NumeroLinhas)
                {
                    case 17:
                        return DezesseteLinhas.PosicaoPrecoX_2L_C1;
                    default:
                        return DozeLinhas.PosicaoPrecoX_2L_C1;
                }
            }
        }

        /// <summary>
        /// 1325 in both layouts.
        /// </summary>
        public static int PosicaoPrecoX_2L_C2
        {
            get
            {
                switch (NumeroLinhas)
                {
                    case 17:
                        return DezesseteLinhas.PosicaoPrecoX_2L_C2;
                    default:
                        return DozeLinhas.PosicaoPrecoX_2L_C2;
                }
            }
        }

        /// <summary>
        /// 704 when NumeroLinhas is 17, 700 otherwise.
        /// </summary>
        public static int PosicaoDadosX_2L_C2
        {
            get
            {
                switch (NumeroLinhas)
                {
                    case 17:
                        return DezesseteLinhas.PosicaoDadosX_2L_C2;
                    default:
                        return DozeLinhas.PosicaoDadosX_2L_C2;
                }
            }
        }

        /// <summary>
        /// 1333 in both layouts.
        /// </summary>
        public static int PosicaoPromocaoPromoX_1L
        {
            get
            {
                switch (NumeroLinhas)
                {
                    case 17:
                        return DezesseteLinhas.PosicaoPromocaoPromoX_1L;
                    default:
                        return DozeLinhas.PosicaoPromocaoPromoX_1L;
                }
            }
        }

        /// <summary>
        /// 1173 when NumeroLinhas is 17, 1200 otherwise.
        /// </summary>
        public static int PosicaoPrecoPromoX_1L
        {
            get
            {
                switch (NumeroLinhas)
                {
                    case 17:
                        return DezesseteLinhas.PosicaoPrecoPromoX_1L;
                    default:
                        return DozeLinhas.PosicaoPrecoPromoX_1L;
                }
            }
        }

        /// <summary>
        /// 547 in both layouts.
        /// </summary>
        public static int PosicaoDescricaoPromoX_1L
        {
            get
            {
                switch (NumeroLinhas)
                {
                    case 17:
                        return DezesseteLinhas.PosicaoDescricaoPromoX_1L;
                    default:
                        return DozeLinhas.PosicaoDescricaoPromoX_1L;
                }
            }
        }

        /// <summary>
        /// 109 when NumeroLinhas is 17, 111 otherwise.
        /// </summary>
        public static int PosicaoInicialPrecoY
        {
            get
            {
                switch (NumeroLinhas)
                {
                    case 17:
                        return DezesseteLinhas.PosicaoInicialPrecoY;
                    default:
                        return DozeLinhas.PosicaoInicialPrecoY;
                }
            }
        }

        /// <summary>
        /// 699 when NumeroLinhas is 17, 660 otherwise.
        /// </summary>
        public static int PosicaoDescricaoX_1L
        {
            get
            {
                switch (NumeroLinhas)
                {
                    case 17:
                        return DezesseteLinhas.PosicaoDescricaoX_1L;
                    default:
                        return DozeLinhas.PosicaoDescricaoX_1L;
                }
            }
        }

        /// <summary>
        /// 1325 in both layouts, the same as PosicaoPrecoX_2L_C2.
        /// </summary>
        public static int PosicaoPrecoX_1L
        {
            get
            {
                switch (NumeroLinhas)
                {
                    case 17:
                        return DezesseteLinhas.PosicaoPrecoX_1L;
                    default:
                        return DozeLinhas.PosicaoPrecoX_1L;
                }
            }
        }

        #endregion

        /// <summary>
        /// Fixed at (35, 3) whatever NumeroLinhas holds; each read returns a new Point value.
        /// </summary>
        public static Point LocalizacaoTextoDepartamento
        {
            get
            {
                return new Point(35, 3);
            }
        }
    }
}
