/*
 * Builds the starting definition of a screen layout from a ModeloGrade value. The public method
 * creates an empty Modelo and passes it to a private switch, which returns a hard-coded Regiao
 * array for that value; the array is then copied into a list on Modelo.Regioes, and the
 * description and enum fields are set last. Every Regiao is constructed with that same Modelo
 * instance, so the model must exist before the switch runs. Each region carries a rectangle on a 0
 * to 100 scale, a Color, a set of allowed TipoConteudoLight values and ordering numbers. No fields
 * are kept between calls, so each call returns new objects, and any enum value without a case ends
 * in NotImplementedException.
 */
using System;
using System.Linq;
using System.Drawing;

using Alnolor.MIT.MobileLib.Enumerates;

namespace Alnolor.MIT.MobileLib.GradeLight
{
    /// <summary>
    /// Region rectangles below use the (x, y, width, height) argument order of the System.Drawing
    /// constructors, so Rectangle(0, 93, 100, 7) spans x 0 to 100 and y 93 to 100. Both integer
    /// Rectangle and float RectangleF values are assigned to AreaPercentual. The float form appears
    /// wherever a layout needs fractions such as 33.33, 95.67 or 20.75, which whole numbers cannot
    /// express.
    /// </summary>
    public class DetalhesModeloLight
    {
        /// <summary>
        /// Returns a new Modelo for enumModelo with Regioes, Descricao and EnumModelo filled in.
        /// The regions are built first and the two descriptive fields after, so while a Regiao
        /// constructor runs, Descricao and EnumModelo have not yet been assigned by this method. If
        /// the region lookup throws for an unhandled value, the exception propagates and no partly
        /// built Modelo is returned.
        /// </summary>
        public static Modelo ObtemDefinicoesIniciaisDoModelo(ModeloGrade enumModelo)
        {
            Modelo modelo;

            // Created before the regions because every Regiao in the switch receives this instance
            // through its constructor; the regions cannot be built until it exists.
            modelo = new Modelo();

            // The query is an identity projection over the array returned by the switch, and
            // ToList copies the elements into a new List, so Regioes does not share storage with
            // that array. The list keeps array order, which in several layouts differs from the
            // OrdemDesenho numbering. For Modelo3, for example, the list holds ZONA 1, ZONA 2,
            // CABEÇALHO, while their OrdemDesenho values are 2, 1, 3. Code that needs drawing
            // order has to sort by OrdemDesenho rather than rely on list position.
            modelo.Regioes = (from r in ObtemRegioesDoModeloLight(modelo, enumModelo)
                              select r).ToList();
			
            // Descricao comes from the enum member name in upper case, so ModeloGrade.Modelo12
            // gives "MODELO12". A value that names no member never reaches this line, because the
            // switch throws first.
            modelo.Descricao = enumModelo.ToString().ToUpper();
            // Keeps the exact enum value next to the derived Descricao text, so the layout can be
            // identified without parsing the string.
            modelo.EnumModelo = enumModelo;

            return modelo;
        }

        /// <summary>
        /// Maps each handled ModeloGrade value to a newly allocated Regiao array. Every branch
        /// returns at once, so there is no fall-through and nothing is cached. Two calls for the
        /// same value therefore give distinct Regiao objects and distinct ConteudosPermitidos
        /// arrays, and changing one Modelo's regions leaves other Modelo instances untouched. The
        /// modelo argument is used only to pass the owner into each Regiao constructor.
        /// </summary>
        private static Regiao[] ObtemRegioesDoModeloLight(Modelo modelo, ModeloGrade enumModelo)
        {
            // Cases run from Modelo1 to Modelo39 in order. Regions that fill the same role keep a
            // fixed style across every layout. The CABEÇALHO header is always Rectangle(0, 0, 100,
            // 7) in CornflowerBlue and allows only Cabecalho. Footers are Orange, allow only
            // NoticiaRodape and end at y 100. SENHA regions are Blue and allow only Senha.
            // DEPARTAMENTO or DEPTO regions are Indigo and allow only Departamento. Keeping to
            // these conventions when adding a layout keeps it consistent with the others.
            switch (enumModelo)
            {
                // A single region covers the whole area, rectangle (0, 0, 100, 100), at row 0,
                // column 0, with OrdemDesenho 1.
                case ModeloGrade.Modelo1:
                    // The size in new Regiao[1] must equal the number of initializers, or the
                    // compiler rejects the array. Adding or removing a region in this case or any
                    // case below therefore means changing this count as well.
                    return new Regiao[1] 
                    { 
                        new Regiao(modelo) { Descricao = "ZONA 1", 
                                             OrdemDesenho = 1, 
                                             OrdemLinha = 0, 
                                             OrdemColuna = 0, 
                                             AreaPercentual = new Rectangle(0, 0, 100, 100), 
                                             Cor = Color.Yellow,
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.ImagemNativa, TipoConteudoLight.ConteudoWEB, TipoConteudoLight.Noticia, TipoConteudoLight.Tabela, TipoConteudoLight.Video, TipoConteudoLight.CartazOferta }}
                    };

                // Two horizontal bands. ZONA 1 runs from y 0 to 93 (height 93) and the footer from
                // y 93 to 100 (height 7), so the heights add up to exactly 100. They are rows 0
                // and 1 of column 0.
                case ModeloGrade.Modelo2:
                    // ZONA 1 accepts the seven general content types: Imagem, ImagemNativa,
                    // ConteudoWEB, Noticia, Tabela, Video and CartazOferta. The footer accepts
                    // only NoticiaRodape. Array order matches OrdemDesenho, 1 then 2.
                    return new Regiao[2] 
                    {
                        new Regiao(modelo) { Descricao = "ZONA 1", 
                                             OrdemDesenho = 1,
                                             OrdemLinha = 0, 
                                             OrdemColuna = 0, 
                                             AreaPercentual = new Rectangle(0, 0, 100, 93), 
                                             Cor = Color.Yellow, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.ConteudoWEB, TipoConteudoLight.Noticia, TipoConteudoLight.Tabela, TipoConteudoLight.Video, TipoConteudoLight.CartazOferta }},

                        new Regiao(modelo) { Descricao = "ZONA 2 - Rodapé", 
                                             OrdemDesenho = 2, 
                                             OrdemLinha = 1, 
                                             OrdemColuna = 0, 
                                             AreaPercentual = new Rectangle(0, 93, 100, 7), 
                                             Cor = Color.Orange, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.NoticiaRodape }}
                    };

                // A header across the top from y 0 to 7, then two columns from y 7 to 100 (7 + 93
                // = 100). ZONA 1 spans x 0 to 39 and ZONA 2 spans x 39 to 100 (39 + 61 = 100). The
                // header is row 0; the two zones are row 1, columns 0 and 1.
                case ModeloGrade.Modelo3:
                    // The array lists ZONA 1, ZONA 2, CABEÇALHO, but their OrdemDesenho values are
                    // 2, 1, 3, so the wide right column is numbered first and the header last.
                    // Only ZONA 2 lists Tabela; the narrower ZONA 1 allows the other six general
                    // types.
                    return new Regiao[3] 
                    {
                        new Regiao(modelo) { Descricao = "ZONA 1", 
                                             OrdemDesenho = 2, 
                                             OrdemLinha = 1, 
                                             OrdemColuna = 0, 
                                             AreaPercentual = new Rectangle(0, 7, 39, 93), 
                                             Cor = Color.Green, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.ConteudoWEB, TipoConteudoLight.Noticia, TipoConteudoLight.Video, TipoConteudoLight.CartazOferta }},

                        new Regiao(modelo) { Descricao = "ZONA 2", 
                                             OrdemDesenho = 1, 
                                             OrdemLinha = 1, 
                                             OrdemColuna = 1, 
                                             AreaPercentual = new Rectangle(39, 7, 61, 93), 
                                             Cor = Color.Yellow, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.ConteudoWEB, TipoConteudoLight.Noticia, TipoConteudoLight.Tabela, TipoConteudoLight.Video, TipoConteudoLight.CartazOferta }},

                        new Regiao(modelo) { Descricao = "CABEÇALHO", 
                                             OrdemDesenho = 3, 
                                             OrdemLinha = 0, 
                                             OrdemColuna = 0, 
                                             AreaPercentual = new Rectangle(0, 0, 100, 7), 
                                             Cor = Color.CornflowerBlue, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Cabecalho }}
                    };

                // Modelo3 with a footer added. The columns shrink to height 86 and span y 7 to 93,
                // and the footer takes y 93 to 100 (7 + 86 + 7 = 100). Rows are: header 0, both
                // columns 1, footer 2.
                case ModeloGrade.Modelo4:
                    // OrdemDesenho runs ZONA 2 = 1, ZONA 1 = 2, footer = 3, header = 4, even
                    // though the array lists ZONA 1 first. As in Modelo3, only the right column
                    // accepts Tabela.
                    return new Regiao[4] 
                    {
                        new Regiao(modelo) { Descricao = "ZONA 1", 
                                             OrdemDesenho = 2, 
                                             OrdemLinha = 1, 
                                             OrdemColuna = 0, 
                                             AreaPercentual = new Rectangle(0, 7, 39, 86), 
                                             Cor = Color.Green, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.ConteudoWEB, TipoConteudoLight.Noticia, TipoConteudoLight.Video, TipoConteudoLight.CartazOferta }},

                        new Regiao(modelo) { Descricao = "ZONA 2", 
                                             OrdemDesenho = 1, 
                                             OrdemLinha = 1, 
                                             OrdemColuna = 1, 
                                             AreaPercentual = new Rectangle(39, 7, 61, 86), 
                                             Cor = Color.Yellow, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.ConteudoWEB, TipoConteudoLight.Noticia, TipoConteudoLight.Tabela, TipoConteudoLight.Video, TipoConteudoLight.CartazOferta }},

                        new Regiao(modelo) { Descricao = "ZONA 3 - Rodapé", 
                                             OrdemDesenho = 3, 
                                             OrdemLinha = 2, 
                                             OrdemColuna = 0, 
                                             AreaPercentual = new Rectangle(0, 93, 100, 7), 
                                             Cor = Color.Orange, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.NoticiaRodape }},
                        
                        new Regiao(modelo) { Descricao = "CABEÇALHO", 
                                             OrdemDesenho = 4, 
                                             OrdemLinha = 0, 
                                             OrdemColuna = 0, 
                                             AreaPercentual = new Rectangle(0, 0, 100, 7), 
                                             Cor = Color.CornflowerBlue, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Cabecalho }}
                    };

                // A header, then a left column split into ZONA 1 at y 7 to 59 (height 52) and ZONA
                // 2 at y 59 to 100 (height 41). Beside them, ZONA 3 fills x 39 to 100 from y 7 to
                // 100. There is no footer, so 7 + 52 + 41 = 100 closes the left column at the
                // bottom edge.
                case ModeloGrade.Modelo5:
                    // ZONA 1 and ZONA 2 sit in column 0 at rows 1 and 2, and ZONA 3 in column 1 at
                    // row 1. ZONA 3 has OrdemDesenho 1 and is the only region allowing Tabela. The
                    // header is numbered 4, last.
                    return new Regiao[4] 
                    {
                        new Regiao(modelo) { Descricao = "ZONA 1", 
                                             OrdemDesenho = 2, 
                                             OrdemLinha = 1, 
                                             OrdemColuna = 0, 
                                             AreaPercentual = new Rectangle(0, 7, 39, 52), 
                                             Cor = Color.Green, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.ConteudoWEB, TipoConteudoLight.Noticia, TipoConteudoLight.Video, TipoConteudoLight.CartazOferta }},

                        new Regiao(modelo) { Descricao = "ZONA 2", 
                                             OrdemDesenho = 3, 
                                             OrdemLinha = 2, 
                                             OrdemColuna = 0, 
                                             AreaPercentual = new Rectangle(0, 59, 39, 41), 
                                             Cor = Color.Indigo, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.ConteudoWEB, TipoConteudoLight.Noticia, TipoConteudoLight.Video, TipoConteudoLight.CartazOferta }},

                        new Regiao(modelo) { Descricao = "ZONA 3", 
                                             OrdemDesenho = 1, 
                                             OrdemLinha = 1, 
                                             OrdemColuna = 1, 
                                             AreaPercentual = new Rectangle(39, 7, 61, 93), 
                                             Cor = Color.Yellow, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.ConteudoWEB, TipoConteudoLight.Noticia, TipoConteudoLight.Tabela, TipoConteudoLight.Video, TipoConteudoLight.CartazOferta }},

                        new Regiao(modelo) { Descricao = "CABEÇALHO", 
                                             OrdemDesenho = 4, 
                                             OrdemLinha = 0, 
                                             OrdemColuna = 0, 
                                             AreaPercentual = new Rectangle(0, 0, 100, 7), 
                                             Cor = Color.CornflowerBlue, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Cabecalho }}
                    };

                // The left column is split into ZONA 1 at y 7 to 52 (45) and ZONA 2 at y 52 to 93
                // (41). ZONA 3 fills the right side from y 7 to 93 (86), with the footer at y 93
                // to 100 and the header at y 0 to 7. Down the left side the heights add 7 + 45 +
                // 41 + 7 = 100.
                case ModeloGrade.Modelo6:
                    // Rows are: header 0, ZONA 1 and ZONA 3 row 1, ZONA 2 row 2, footer row 3.
                    // OrdemDesenho is ZONA 3 = 1, ZONA 1 = 2, ZONA 2 = 3, footer = 4, header = 5.
                    // ZONA 2 is Olive, the only use of that color in these layouts.
                    return new Regiao[5] 
                    {
                        new Regiao(modelo) { Descricao = "ZONA 1", 
                                             OrdemDesenho = 2, 
                                             OrdemLinha = 1, 
                                             OrdemColuna = 0, 
                                             AreaPercentual = new Rectangle(0, 7, 39, 45), 
                                             Cor = Color.Green, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.ConteudoWEB, TipoConteudoLight.Noticia, TipoConteudoLight.Video, TipoConteudoLight.CartazOferta }},

                        new Regiao(modelo) { Descricao = "ZONA 2", 
                                             OrdemDesenho = 3, 
                                             OrdemLinha = 2, 
                                             OrdemColuna = 0, 
                                             AreaPercentual = new Rectangle(0, 52, 39, 41), 
                                             Cor = Color.Olive, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.ConteudoWEB, TipoConteudoLight.Noticia, TipoConteudoLight.Video, TipoConteudoLight.CartazOferta }},

                        new Regiao(modelo) { Descricao = "ZONA 3", 
                                             OrdemDesenho = 1, 
                                             OrdemLinha = 1, 
                                             OrdemColuna = 1, 
                                             AreaPercentual = new Rectangle(39, 7, 61, 86), 
                                             Cor = Color.Yellow, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.ConteudoWEB, TipoConteudoLight.Noticia, TipoConteudoLight.Tabela, TipoConteudoLight.Video, TipoConteudoLight.CartazOferta }},

                        new Regiao(modelo) { Descricao = "ZONA 4 - Rodapé", 
                                             OrdemDesenho = 4, 
                                             OrdemLinha = 3, 
                                             OrdemColuna = 0, 
                                             AreaPercentual = new Rectangle(0, 93, 100, 7), 
                                             Cor = Color.Orange, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.NoticiaRodape }},
                        
                        new Regiao(modelo) { Descricao = "CABEÇALHO", 
                                             OrdemDesenho = 5, 
                                             OrdemLinha = 0, 
                                             OrdemColuna = 0, 
                                             AreaPercentual = new Rectangle(0, 0, 100, 7), 
                                             Cor = Color.CornflowerBlue, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Cabecalho }}
                    };

                // The same geometry as Modelo6, except that the lower-left cell (0, 52, 39, 41)
                // becomes a SENHA region instead of a general content zone. The right-hand zone is
                // named ZONA 2 here.
                case ModeloGrade.Modelo7:
                    // The array places the footer before SENHA, yet SENHA has OrdemDesenho 3 and
                    // the footer 4. SENHA is row 2 and the footer row 3, matching their vertical
                    // positions. The right-hand ZONA 2 has OrdemDesenho 1 and is the only region
                    // accepting Tabela.
                    return new Regiao[5] 
                    {
                        new Regiao(modelo) { Descricao = "ZONA 1", 
                                             OrdemDesenho = 2, 
                                             OrdemLinha = 1, 
                                             OrdemColuna = 0, 
                                             AreaPercentual = new Rectangle(0, 7, 39, 45), 
                                             Cor = Color.Green, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.ConteudoWEB, TipoConteudoLight.Noticia, TipoConteudoLight.Video, TipoConteudoLight.CartazOferta }},

                        new Regiao(modelo) { Descricao = "ZONA 2", 
                                             OrdemDesenho = 1, 
                                             OrdemLinha = 1, 
                                             OrdemColuna = 1, 
                                             AreaPercentual = new Rectangle(39, 7, 61, 86), 
                                             Cor = Color.Yellow, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.ConteudoWEB, TipoConteudoLight.Noticia, TipoConteudoLight.Tabela, TipoConteudoLight.Video, TipoConteudoLight.CartazOferta }},

                        new Regiao(modelo) { Descricao = "ZONA 3 - Rodapé", 
                                             OrdemDesenho = 4, 
                                             OrdemLinha = 3, 
                                             OrdemColuna = 0, 
                                             AreaPercentual = new Rectangle(0, 93, 100, 7), 
                                             Cor = Color.Orange, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.NoticiaRodape }},

                        new Regiao(modelo) { Descricao = "SENHA", 
                                             OrdemDesenho = 3, 
                                             OrdemLinha = 2, 
                                             OrdemColuna = 0, 
                                             AreaPercentual = new Rectangle(0, 52, 39, 41), 
                                             Cor = Color.Blue, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Senha }},

                        new Regiao(modelo) { Descricao = "CABEÇALHO", 
                                             OrdemDesenho = 5, 
                                             OrdemLinha = 0, 
                                             OrdemColuna = 0, 
                                             AreaPercentual = new Rectangle(0, 0, 100, 7), 
                                             Cor = Color.CornflowerBlue, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Cabecalho }}
                    };

                // Six regions. ZONA 2 sits on the right from x 39, covering y 7 to 93. On the
                // left, ZONA 1 covers y 7 to 45, DEPARTAMENTO starts at y 46 with height 12, and
                // SENHA starts at y 57 with height 36, reaching 93. Footer and header keep their
                // usual bands. The left stack is rows 1, 2 and 3, and the footer is row 4.
                case ModeloGrade.Modelo8:
                    // The array starts with ZONA 2, so list order and OrdemDesenho agree from 1 to
                    // 6. The left-column ZONA 1 omits Tabela, which only the right zone accepts.
                    return new Regiao[6] 
                    {
                        new Regiao(modelo) { Descricao = "ZONA 2", 
                                             OrdemDesenho = 1, 
                                             OrdemLinha = 1, 
                                             OrdemColuna = 1, 
                                             AreaPercentual = new Rectangle(39, 7, 61, 86), 
                                             Cor = Color.Yellow, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.ConteudoWEB, TipoConteudoLight.Noticia, TipoConteudoLight.Tabela, TipoConteudoLight.Video, TipoConteudoLight.CartazOferta }},

                        new Regiao(modelo) { Descricao = "ZONA 1", 
                                             OrdemDesenho = 2, 
                                             OrdemLinha = 1, 
                                             OrdemColuna = 0, 
                                             AreaPercentual = new Rectangle(0, 7, 39, 38), 
                                             Cor = Color.Green, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.ConteudoWEB, TipoConteudoLight.Noticia, TipoConteudoLight.Video, TipoConteudoLight.CartazOferta}},

                        new Regiao(modelo) { Descricao = "DEPARTAMENTO", 
                                             OrdemDesenho = 3, 
                                             OrdemLinha = 2, 
                                             OrdemColuna = 0, 
                                             AreaPercentual = new Rectangle(0, 46, 39, 12), 
                                             Cor = Color.Indigo, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Departamento }},

                        new Regiao(modelo) { Descricao = "SENHA", 
                                             OrdemDesenho = 4, 
                                             OrdemLinha = 3, 
                                             OrdemColuna = 0, 
                                             AreaPercentual = new Rectangle(0, 57, 39, 36), 
                                             Cor = Color.Blue, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Senha }},

                        new Regiao(modelo) { Descricao = "ZONA 3 - Rodapé", 
                                             OrdemDesenho = 5, 
                                             OrdemLinha = 4, 
                                             OrdemColuna = 0, 
                                             AreaPercentual = new Rectangle(0, 93, 100, 7), 
                                             Cor = Color.Orange, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.NoticiaRodape }},

                        new Regiao(modelo) { Descricao = "CABEÇALHO", 
                                             OrdemDesenho = 6, 
                                             OrdemLinha = 0, 
                                             OrdemColuna = 0, 
                                             AreaPercentual = new Rectangle(0, 0, 100, 7), 
                                             Cor = Color.CornflowerBlue, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Cabecalho }}
                    };

                // No header or footer. ZONA 1 takes the left half, x 0 to 50, over the full
                // height. The right half is split at y 50 into ZONA 2 on top and ZONA 3 below.
                // ZONA 1 is row 0, column 0; ZONA 2 is row 0, column 1; ZONA 3 is row 1, column 1.
                case ModeloGrade.Modelo9:
                    // Only ZONA 1 lists Tabela. The two quarter-size zones allow Imagem,
                    // ImagemNativa, ConteudoWEB, Noticia, Video and CartazOferta. Array order
                    // equals OrdemDesenho order.
                    return new Regiao[3] 
                    {
                        new Regiao(modelo) { Descricao = "ZONA 1", 
                                             OrdemDesenho = 1, 
                                             OrdemLinha = 0, 
                                             OrdemColuna = 0, 
                                             AreaPercentual = new Rectangle(0, 0, 50, 100), 
                                             Cor = Color.Yellow, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.ConteudoWEB, TipoConteudoLight.Noticia, TipoConteudoLight.Tabela, TipoConteudoLight.Video, TipoConteudoLight.CartazOferta }},

                        new Regiao(modelo) { Descricao = "ZONA 2", 
                                             OrdemDesenho = 2, 
                                             OrdemLinha = 0, 
                                             OrdemColuna = 1, 
                                             AreaPercentual = new Rectangle(50, 0, 50, 50), 
                                             Cor = Color.Green, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.ConteudoWEB, TipoConteudoLight.Noticia, TipoConteudoLight.Video, TipoConteudoLight.CartazOferta }},

                        new Regiao(modelo) { Descricao = "ZONA 3", 
                                             OrdemDesenho = 3, 
                                             OrdemLinha = 1, 
                                             OrdemColuna = 1, 
                                             AreaPercentual = new Rectangle(50, 50, 50, 50), 
                                             Cor = Color.Indigo, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.ConteudoWEB, TipoConteudoLight.Noticia, TipoConteudoLight.Video, TipoConteudoLight.CartazOferta }}
                    };

                // ZONA 1 fills the left half from y 0 to 93. The right half stacks ZONA 2 at y 0
                // to 35 and ZONA 3 at y 35 to 93 (35 + 58 = 93). The footer spans the full width
                // at y 93 to 100.
                case ModeloGrade.Modelo10:
                    // From this case on, most regions leave OrdemLinha and OrdemColuna unset, so
                    // those properties keep whatever value a Regiao starts with; here only
                    // OrdemDesenho orders the regions, from 1 to 4 in array order. Only ZONA 1
                    // accepts Tabela.
                    return new Regiao[4] 
                    {                        
                        new Regiao(modelo) { Descricao = "ZONA 1", 
                                             OrdemDesenho = 1, 
                                             AreaPercentual = new Rectangle(0, 0, 50, 93), 
                                             Cor = Color.Yellow, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.ConteudoWEB, TipoConteudoLight.Noticia, TipoConteudoLight.Tabela, TipoConteudoLight.Video, TipoConteudoLight.CartazOferta }},

                        new Regiao(modelo) { Descricao = "ZONA 2", 
                                             OrdemDesenho = 2, 
                                             AreaPercentual = new Rectangle(50, 0, 50, 35), 
                                             Cor = Color.Green, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.ConteudoWEB, TipoConteudoLight.Noticia, TipoConteudoLight.Video, TipoConteudoLight.CartazOferta }},

                        new Regiao(modelo) { Descricao = "ZONA 3", 
                                             OrdemDesenho = 3, 
                                             AreaPercentual = new Rectangle(50, 35, 50, 58), 
                                             Cor = Color.Indigo, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.ConteudoWEB, TipoConteudoLight.Noticia, TipoConteudoLight.Video, TipoConteudoLight.CartazOferta }},

                        new Regiao(modelo) { Descricao = "ZONA 4 - Rodapé", 
                                             OrdemDesenho = 4, 
                                             AreaPercentual = new Rectangle(0, 93, 100, 7), 
                                             Cor = Color.Orange, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.NoticiaRodape }}
                    };

                // ZONA 1 is a full-width top band from y 0 to 38. Below it, ZONA 2 takes x 0 to 39
                // and ZONA 3 takes x 39 to 100, both from y 38 to 100 (38 + 62 = 100). No header
                // or footer.
                case ModeloGrade.Modelo11:
                    // None of the three zones lists Tabela, so this layout has no region that
                    // accepts a Tabela item. OrdemDesenho runs 1 to 3 in array order.
                    return new Regiao[3] 
                    {
                        new Regiao(modelo) { Descricao = "ZONA 1", 
                                             OrdemDesenho = 1, 
                                             AreaPercentual = new Rectangle(0, 0, 100, 38), 
                                             Cor = Color.Yellow, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.ConteudoWEB, TipoConteudoLight.Noticia, TipoConteudoLight.Video, TipoConteudoLight.CartazOferta }},

                        new Regiao(modelo) { Descricao = "ZONA 2", 
                                             OrdemDesenho = 2, 
                                             AreaPercentual = new Rectangle(0, 38, 39, 62), 
                                             Cor = Color.Green, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.ConteudoWEB, TipoConteudoLight.Noticia, TipoConteudoLight.Video, TipoConteudoLight.CartazOferta }},

                        new Regiao(modelo) { Descricao = "ZONA 3", 
                                             OrdemDesenho = 3, 
                                             AreaPercentual = new Rectangle(39, 38, 61, 62), 
                                             Cor = Color.Indigo, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.ConteudoWEB, TipoConteudoLight.Noticia, TipoConteudoLight.Video, TipoConteudoLight.CartazOferta }}
                    };

                // Modelo11 with a footer. The top band covers y 0 to 31, the two columns run from
                // y 31 to 93 (31 + 62 = 93) and split at x 39, and the footer covers y 93 to 100.
                case ModeloGrade.Modelo12:
                    // As in Modelo11, no zone allows Tabela. OrdemDesenho follows array order from
                    // 1 to 4, with the footer last.
                    return new Regiao[4] 
                    {                        
                        new Regiao(modelo) { Descricao = "ZONA 1", 
                                             OrdemDesenho = 1, 
                                             AreaPercentual = new Rectangle(0, 0, 100, 31), 
                                             Cor = Color.Yellow, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.ConteudoWEB, TipoConteudoLight.Noticia, TipoConteudoLight.Video, TipoConteudoLight.CartazOferta }},

                        new Regiao(modelo) { Descricao = "ZONA 2", 
                                             OrdemDesenho = 2, 
                                             AreaPercentual = new Rectangle(0, 31, 39, 62), 
                                             Cor = Color.Green, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.ConteudoWEB, TipoConteudoLight.Noticia, TipoConteudoLight.Video, TipoConteudoLight.CartazOferta }},

                        new Regiao(modelo) { Descricao = "ZONA 3", 
                                             OrdemDesenho = 3, 
                                             AreaPercentual = new Rectangle(39, 31, 61, 62), 
                                             Cor = Color.Indigo, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.ConteudoWEB, TipoConteudoLight.Noticia, TipoConteudoLight.Video, TipoConteudoLight.CartazOferta }},

                        new Regiao(modelo) { Descricao = "ZONA 4 - Rodapé", 
                                             OrdemDesenho = 4, 
                                             AreaPercentual = new Rectangle(0, 93, 100, 7), 
                                             Cor = Color.Orange, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.NoticiaRodape }}
                    };

                // ZONA 1 takes y 0 to 96, and a thinner footer takes y 96 to 100: height 4, rather
                // than the 7 used in Modelo2.
                case ModeloGrade.Modelo13:
                    // ZONA 1 is Green and allows all seven general types, Tabela included.
                    // OrdemDesenho 1 and 2 follow array order.
                    return new Regiao[2] 
                    {
                        new Regiao(modelo) { Descricao = "ZONA 1", 
                                             OrdemDesenho = 1, 
                                             AreaPercentual = new Rectangle(0, 0, 100, 96), 
                                             Cor = Color.Green, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.ConteudoWEB, TipoConteudoLight.Noticia, TipoConteudoLight.Tabela, TipoConteudoLight.Video, TipoConteudoLight.CartazOferta }},

                        new Regiao(modelo) { Descricao = "ZONA 2 - Rodapé", 
                                             OrdemDesenho = 2, 
                                             AreaPercentual = new Rectangle(0, 96, 100, 4), 
                                             Cor = Color.Orange, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.NoticiaRodape }}
                    };

                // Three full-width bands: ZONA 1 at y 0 to 33, ZONA 2 at y 33 to 96 (33 + 63 =
                // 96), and the footer at y 96 to 100.
                case ModeloGrade.Modelo14:
                    // Tabela is allowed only in the taller ZONA 2; ZONA 1 accepts the other six
                    // general types.
                    return new Regiao[3] 
                    {
                        new Regiao(modelo) { Descricao = "ZONA 1", 
                                             OrdemDesenho = 1, 
                                             AreaPercentual = new Rectangle(0, 0, 100, 33), 
                                             Cor = Color.Yellow, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.ConteudoWEB, TipoConteudoLight.Noticia, TipoConteudoLight.Video, TipoConteudoLight.CartazOferta }},

                        new Regiao(modelo) { Descricao = "ZONA 2", 
                                             OrdemDesenho = 2, 
                                             AreaPercentual = new Rectangle(0, 33, 100, 63), 
                                             Cor = Color.Green, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.ConteudoWEB, TipoConteudoLight.Noticia, TipoConteudoLight.Tabela, TipoConteudoLight.Video, TipoConteudoLight.CartazOferta }},

                        new Regiao(modelo) { Descricao = "ZONA 3 - Rodapé", 
                                             OrdemDesenho = 3, 
                                             AreaPercentual = new Rectangle(0, 96, 100, 4), 
                                             Cor = Color.Orange, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.NoticiaRodape }}
                    };

                // Two equal bands of height 48, at y 0 to 48 and y 48 to 96, then the footer at 96
                // to 100 (48 + 48 + 4 = 100).
                case ModeloGrade.Modelo15:
                    // As in Modelo14, only the second band lists Tabela. OrdemDesenho runs 1 to 3
                    // from top to bottom.
                    return new Regiao[3] 
                    {
                        new Regiao(modelo) { Descricao = "ZONA 1", 
                                             OrdemDesenho = 1, 
                                             AreaPercentual = new Rectangle(0, 0, 100, 48), 
                                             Cor = Color.Yellow, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.ConteudoWEB, TipoConteudoLight.Noticia, TipoConteudoLight.Video, TipoConteudoLight.CartazOferta }},

                        new Regiao(modelo) { Descricao = "ZONA 2", 
                                             OrdemDesenho = 2, 
                                             AreaPercentual = new Rectangle(0, 48, 100, 48), 
                                             Cor = Color.Green, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.ConteudoWEB, TipoConteudoLight.Noticia, TipoConteudoLight.Tabela, TipoConteudoLight.Video, TipoConteudoLight.CartazOferta }},

                        new Regiao(modelo) { Descricao = "ZONA 3 - Rodapé", 
                                             OrdemDesenho = 3, 
                                             AreaPercentual = new Rectangle(0, 96, 100, 4), 
                                             Cor = Color.Orange, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.NoticiaRodape }}
                    };

                // Bands at y 0 to 25, y 25 to 50 and y 50 to 96 (height 46), with the footer at 96
                // to 100.
                case ModeloGrade.Modelo16:
                    // Only ZONA 3, the tallest band, lists Tabela; the two upper bands allow the
                    // other six general types. OrdemDesenho runs 1 to 4 from top to bottom.
                    return new Regiao[4] 
                    {
                        new Regiao(modelo) { Descricao = "ZONA 1", 
                                             OrdemDesenho = 1, 
                                             AreaPercentual = new Rectangle(0, 0, 100, 25), 
                                             Cor = Color.Yellow, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.ConteudoWEB, TipoConteudoLight.Noticia, TipoConteudoLight.Video, TipoConteudoLight.CartazOferta }},

                        new Regiao(modelo) { Descricao = "ZONA 2", 
                                             OrdemDesenho = 2, 
                                             AreaPercentual = new Rectangle(0, 25, 100, 25),
                                             Cor = Color.Green, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.ConteudoWEB, TipoConteudoLight.Noticia, TipoConteudoLight.Video, TipoConteudoLight.CartazOferta }},

                        new Regiao(modelo) { Descricao = "ZONA 3", 
                                             OrdemDesenho = 3, 
                                             AreaPercentual = new Rectangle(0, 50, 100, 46), 
                                             Cor = Color.Indigo, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.ConteudoWEB, TipoConteudoLight.Noticia, TipoConteudoLight.Video, TipoConteudoLight.Tabela, TipoConteudoLight.CartazOferta }},

                        new Regiao(modelo) { Descricao = "ZONA 4 - Rodapé", 
                                             OrdemDesenho = 4, 
                                             AreaPercentual = new Rectangle(0, 96, 100, 4), 
                                             Cor = Color.Orange, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.NoticiaRodape }}
                    };

                // Five full-width bands: ZONA 1 at y 0 to 32, ZONA 2 at y 32 to 64, DEPARTAMENTO
                // at y 64 to 74, SENHA at y 74 to 96, and the footer at y 96 to 100 (32 + 32 + 10
                // + 22 + 4 = 100).
                case ModeloGrade.Modelo17:
                    // No zone in this layout lists Tabela. OrdemDesenho follows the array from 1
                    // to 5, top band to footer.
                    return new Regiao[5] 
                    {
                        new Regiao(modelo) { Descricao = "ZONA 1", 
                                             OrdemDesenho = 1, 
                                             AreaPercentual = new Rectangle(0, 0, 100, 32), 
                                             Cor = Color.Yellow, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.ConteudoWEB, TipoConteudoLight.Noticia, TipoConteudoLight.Video, TipoConteudoLight.CartazOferta }},

                        new Regiao(modelo) { Descricao = "ZONA 2", 
                                             OrdemDesenho = 2, 
                                             AreaPercentual = new Rectangle(0, 32, 100, 32),
                                             Cor = Color.Green, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.ConteudoWEB, TipoConteudoLight.Noticia, TipoConteudoLight.Video, TipoConteudoLight.CartazOferta }},

                        new Regiao(modelo) { Descricao = "DEPARTAMENTO", 
                                             OrdemDesenho = 3, 
                                             AreaPercentual = new Rectangle(0, 64, 100, 10), 
                                             Cor = Color.Indigo, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Departamento }},

                        new Regiao(modelo) { Descricao = "SENHA", 
                                             OrdemDesenho = 4, 
                                             AreaPercentual = new Rectangle(0, 74, 100, 22), 
                                             Cor = Color.Blue, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Senha }},

                        new Regiao(modelo) { Descricao = "ZONA 3 - Rodapé", 
                                             OrdemDesenho = 5, 
                                             AreaPercentual = new Rectangle(0, 96, 100, 4), 
                                             Cor = Color.Orange, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.NoticiaRodape }}
                    };

                // Modelo17 with its two upper bands merged. ZONA 1 covers y 0 to 64, then
                // DEPARTAMENTO y 64 to 74, SENHA y 74 to 96, and the footer y 96 to 100.
                case ModeloGrade.Modelo18:
                    // ZONA 1, the only general zone, is Green and allows Tabela. OrdemDesenho 1 to
                    // 4 follows the array.
                    return new Regiao[4] 
                    {
                        new Regiao(modelo) { Descricao = "ZONA 1", 
                                             OrdemDesenho = 1, 
                                             AreaPercentual = new Rectangle(0, 0, 100, 64), 
                                             Cor = Color.Green, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.ConteudoWEB, TipoConteudoLight.Noticia, TipoConteudoLight.Tabela, TipoConteudoLight.Video, TipoConteudoLight.CartazOferta}},

                        new Regiao(modelo) { Descricao = "DEPARTAMENTO", 
                                             OrdemDesenho = 2, 
                                             AreaPercentual = new Rectangle(0, 64, 100, 10), 
                                             Cor = Color.Indigo, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Departamento }},

                        new Regiao(modelo) { Descricao = "SENHA", 
                                             OrdemDesenho = 3, 
                                             AreaPercentual = new Rectangle(0, 74, 100, 22), 
                                             Cor = Color.Blue, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Senha }},

                        new Regiao(modelo) { Descricao = "ZONA 2 - Rodapé", 
                                             OrdemDesenho = 4,
                                             AreaPercentual = new Rectangle(0, 96, 100, 4), 
                                             Cor = Color.Orange, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.NoticiaRodape }}
                    };

                // A left column of width 39 stacks DATA E HORA at y 0 to 22, PREVISÃO DO TEMPO at
                // y 22 to 52, and SENHA at y 52 to 93. ZONA 1 fills x 39 to 100 from y 0 to 93,
                // and the footer takes y 93 to 100. On the left, 22 + 30 + 41 = 93, matching ZONA
                // 1's height.
                case ModeloGrade.Modelo19:
                    // DATA E HORA allows only DataHora (Gray), and PREVISÃO DO TEMPO allows only
                    // PrevisaoDoTempo (SteelBlue). ZONA 1 is listed fourth but has OrdemDesenho 1;
                    // the left column follows with 2, 3 and 4, and the footer gets 5.
                    return new Regiao[5] 
                    {
                        new Regiao(modelo) { Descricao = "DATA E HORA", 
                                             OrdemDesenho = 2, 
                                             AreaPercentual = new Rectangle(0, 0, 39, 22), 
                                             Cor = Color.Gray, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.DataHora }},

                        new Regiao(modelo) { Descricao = "PREVISÃO DO TEMPO", 
                                             OrdemDesenho = 3, 
                                             AreaPercentual = new Rectangle(0, 22, 39, 30), 
                                             Cor = Color.SteelBlue, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.PrevisaoDoTempo }},

                        new Regiao(modelo) { Descricao = "SENHA", 
                                             OrdemDesenho = 4, 
                                             AreaPercentual = new Rectangle(0, 52, 39, 41), 
                                             Cor = Color.Blue, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Senha }},
                        
                        new Regiao(modelo) { Descricao = "ZONA 1", 
                                             OrdemDesenho = 1, 
                                             AreaPercentual = new Rectangle(39, 0, 61, 93), 
                                             Cor = Color.Yellow,
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.ConteudoWEB, TipoConteudoLight.Noticia, TipoConteudoLight.Tabela, TipoConteudoLight.Video, TipoConteudoLight.CartazOferta }},

                        new Regiao(modelo) { Descricao = "ZONA 2 - Rodapé", 
                                             OrdemDesenho = 5, 
                                             AreaPercentual = new Rectangle(0, 93, 100, 7), 
                                             Cor = Color.Orange, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.NoticiaRodape }}
                    };

                // Like Modelo19, with a DEPARTAMENTO cell added. The left column runs DATA E HORA
                // from y 0 with height 21, PREVISÃO DO TEMPO from 22 to 52, DEPARTAMENTO from 52
                // to 66, and SENHA from 66 with height 28. ZONA 1 and the footer keep Modelo19's
                // rectangles.
                case ModeloGrade.Modelo20:
                    // Six regions. ZONA 1 again has OrdemDesenho 1 although it is listed fifth;
                    // the left column is numbered 2 to 5 from top to bottom, and the footer gets
                    // 6.
                    return new Regiao[6] 
                    {
                        new Regiao(modelo) { Descricao = "DATA E HORA", 
                                             OrdemDesenho = 2, 
                                             AreaPercentual = new Rectangle(0, 0, 39, 21), 
                                             Cor = Color.Gray, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.DataHora }},

                        new Regiao(modelo) { Descricao = "PREVISÃO DO TEMPO", 
                                             OrdemDesenho = 3, 
                                             AreaPercentual = new Rectangle(0, 22, 39, 30), 
                                             Cor = Color.SteelBlue, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.PrevisaoDoTempo }},

                        new Regiao(modelo) { Descricao = "DEPARTAMENTO", 
                                             OrdemDesenho = 4, 
                                             AreaPercentual = new Rectangle(0, 52, 39, 14), 
                                             Cor = Color.Indigo, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Departamento }},

                        new Regiao(modelo) { Descricao = "SENHA", 
                                             OrdemDesenho = 5, 
                                             AreaPercentual = new Rectangle(0, 66, 39, 28), 
                                             Cor = Color.Blue, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Senha }},
                        
                        new Regiao(modelo) { Descricao = "ZONA 1", 
                                             OrdemDesenho = 1, 
                                             AreaPercentual = new Rectangle(39, 0, 61, 93), 
                                             Cor = Color.Yellow,
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.ConteudoWEB, TipoConteudoLight.Noticia, TipoConteudoLight.Tabela, TipoConteudoLight.Video, TipoConteudoLight.CartazOferta }},

                        new Regiao(modelo) { Descricao = "ZONA 2 - Rodapé", 
                                             OrdemDesenho = 6,
                                             AreaPercentual = new Rectangle(0, 93, 100, 7), 
                                             Cor = Color.Orange, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.NoticiaRodape }}
                    };

                // Modelo20 moved below a header. The header covers y 0 to 7 and ZONA 1 the right
                // side from y 7 to 93. On the left, DATA E HORA covers y 7 to 27, PREVISÃO DO
                // TEMPO y 27 to 55, DEPARTAMENTO y 55 to 69, and SENHA y 69 to 93 (7 + 20 + 28 +
                // 14 + 24 = 93). The footer covers y 93 to 100.
                case ModeloGrade.Modelo21:
                    // Array order equals OrdemDesenho, 1 to 7. Only the header sets OrdemLinha and
                    // OrdemColuna, both to 0; the other six regions leave them at the value a
                    // Regiao starts with.
                    return new Regiao[7] 
                    {
                        new Regiao(modelo) { Descricao = "ZONA 1", 
                                             OrdemDesenho = 1, 
                                             AreaPercentual = new Rectangle(39, 7, 61, 86), 
                                             Cor = Color.Yellow,
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.ConteudoWEB, TipoConteudoLight.Noticia, TipoConteudoLight.Tabela, TipoConteudoLight.Video, TipoConteudoLight.CartazOferta }},

                        new Regiao(modelo) { Descricao = "DATA E HORA", 
                                             OrdemDesenho = 2, 
                                             AreaPercentual = new Rectangle(0, 7, 39, 20), 
                                             Cor = Color.Gray, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.DataHora }},

                        new Regiao(modelo) { Descricao = "PREVISÃO DO TEMPO", 
                                             OrdemDesenho = 3, 
                                             AreaPercentual = new Rectangle(0, 27, 39, 28), 
                                             Cor = Color.SteelBlue, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.PrevisaoDoTempo }},

                        new Regiao(modelo) { Descricao = "DEPARTAMENTO", 
                                             OrdemDesenho = 4, 
                                             AreaPercentual = new Rectangle(0, 55, 39, 14), 
                                             Cor = Color.Indigo, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Departamento }},

                        new Regiao(modelo) { Descricao = "SENHA", 
                                             OrdemDesenho = 5, 
                                             AreaPercentual = new Rectangle(0, 69, 39, 24), 
                                             Cor = Color.Blue, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Senha }},
                        
                        new Regiao(modelo) { Descricao = "ZONA 2 - Rodapé", 
                                             OrdemDesenho = 6, 
                                             AreaPercentual = new Rectangle(0, 93, 100, 7), 
                                             Cor = Color.Orange, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.NoticiaRodape }},

                        new Regiao(modelo) { Descricao = "CABEÇALHO", 
                                             OrdemDesenho = 7, 
                                             OrdemLinha = 0, 
                                             OrdemColuna = 0, 
                                             AreaPercentual = new Rectangle(0, 0, 100, 7), 
                                             Cor = Color.CornflowerBlue, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Cabecalho }}
                    };

                // DATA E HORA is a full-width strip from y 0 to 16, and ZONA 1 fills the rest, y
                // 16 to 100. No header, footer or SENHA.
                case ModeloGrade.Modelo22:
                    // ZONA 1 allows the seven general types, including Tabela and ConteudoWEB.
                    // OrdemDesenho puts DATA E HORA first.
                    return new Regiao[2] 
                    {
                        new Regiao(modelo) { Descricao = "DATA E HORA", 
                                             OrdemDesenho = 1, 
                                             AreaPercentual = new Rectangle(0, 0, 100, 16), 
                                             Cor = Color.Gray, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.DataHora }},

                        new Regiao(modelo) { Descricao = "ZONA 1", 
                                             OrdemDesenho = 2, 
                                             AreaPercentual = new Rectangle(0, 16, 100, 84), 
                                             Cor = Color.Yellow,
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.ConteudoWEB, TipoConteudoLight.Noticia, TipoConteudoLight.Tabela, TipoConteudoLight.Video, TipoConteudoLight.CartazOferta }}
                    };

                // The header covers y 0 to 7. A left column of width 39 holds three
                // DEPARTAMENTO/SENHA pairs, each 10 + 21 = 31 high, at y 7 to 38, 38 to 69 and 69
                // to 100. ZONA 1 fills x 39 to 100 from y 7 to 100.
                case ModeloGrade.Modelo23: 
                    // Each SENHA sets PreenchimentoObrigatorio to false; regions that do not set
                    // it keep the value a Regiao starts with. OrdemDesenho runs 1 to 8 in array
                    // order, with ZONA 1 last. C# accepts the trailing comma after the last
                    // element of an array initializer.
                    return new Regiao[8] 
                    {
                        new Regiao(modelo) { Descricao = "CABEÇALHO", 
                                             OrdemDesenho = 1, 
                                             OrdemLinha = 0, 
                                             OrdemColuna = 0, 
                                             AreaPercentual = new Rectangle(0, 0, 100, 7), 
                                             Cor = Color.CornflowerBlue, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Cabecalho }},

                        new Regiao(modelo) { Descricao = "DEPARTAMENTO", 
                                             OrdemDesenho = 2, 
                                             AreaPercentual = new Rectangle(0, 7, 39, 10), 
                                             Cor = Color.Indigo, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Departamento }},

                        new Regiao(modelo) { Descricao = "SENHA", 
                                             OrdemDesenho = 3, 
                                             AreaPercentual = new Rectangle(0, 17, 39, 21), 
                                             Cor = Color.Blue, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Senha },
                                             PreenchimentoObrigatorio = false},

                        new Regiao(modelo) { Descricao = "DEPARTAMENTO", 
                                             OrdemDesenho = 4, 
                                             AreaPercentual = new Rectangle(0, 38, 39, 10), 
                                             Cor = Color.Indigo, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Departamento }},

                        new Regiao(modelo) { Descricao = "SENHA", 
                                             OrdemDesenho = 5, 
                                             AreaPercentual = new Rectangle(0, 48, 39, 21), 
                                             Cor = Color.Blue, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Senha },
                                             PreenchimentoObrigatorio = false},

                        new Regiao(modelo) { Descricao = "DEPARTAMENTO", 
                                             OrdemDesenho = 6, 
                                             AreaPercentual = new Rectangle(0, 69, 39, 10), 
                                             Cor = Color.Indigo, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Departamento }},

                        new Regiao(modelo) { Descricao = "SENHA", 
                                             OrdemDesenho = 7, 
                                             AreaPercentual = new Rectangle(0, 79, 39, 21), 
                                             Cor = Color.Blue, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Senha },
                                             PreenchimentoObrigatorio = false},

                        new Regiao(modelo) { Descricao = "ZONA 1", 
                                             OrdemDesenho = 8, 
                                             AreaPercentual = new Rectangle(39, 7, 61, 93), 
                                             Cor = Color.Yellow,
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.ConteudoWEB, TipoConteudoLight.Noticia, TipoConteudoLight.Tabela, TipoConteudoLight.Video, TipoConteudoLight.CartazOferta }},
                    };

                // Two side-by-side columns of width 20, at x 0 to 20 and x 20 to 40, each repeat
                // Modelo23's three DEPTO/SENHA pairs at y 7 to 38, 38 to 69 and 69 to 100, giving
                // six pairs. ZONA 1 takes x 40 to 100 from y 7 to 100, and the header takes y 0 to
                // 7.
                case ModeloGrade.Modelo24: 
                    // Fourteen regions: the header, then six DEPTO/SENHA pairs ordered down the
                    // first column and then down the second, then ZONA 1. OrdemDesenho follows
                    // that order from 1 to 14. All six SENHA regions set PreenchimentoObrigatorio
                    // to false. Departments here are labelled DEPTO instead of DEPARTAMENTO but
                    // allow the same Departamento type.
                    return new Regiao[14] 
                    {
                        new Regiao(modelo) { Descricao = "CABEÇALHO", 
                                             OrdemDesenho = 1, 
                                             OrdemLinha = 0, 
                                             OrdemColuna = 0, 
                                             AreaPercentual = new Rectangle(0, 0, 100, 7), 
                                             Cor = Color.CornflowerBlue, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Cabecalho }},

                        new Regiao(modelo) { Descricao = "DEPTO", 
                                             OrdemDesenho = 2, 
                                             AreaPercentual = new Rectangle(0, 7, 20, 10), 
                                             Cor = Color.Indigo, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Departamento }},

                        new Regiao(modelo) { Descricao = "SENHA", 
                                             OrdemDesenho = 3, 
                                             AreaPercentual = new Rectangle(0, 17, 20, 21), 
                                             Cor = Color.Blue, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Senha },
                                             PreenchimentoObrigatorio = false},

                        new Regiao(modelo) { Descricao = "DEPTO", 
                                             OrdemDesenho = 4, 
                                             AreaPercentual = new Rectangle(0, 38, 20, 10), 
                                             Cor = Color.Indigo, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Departamento }},

                        new Regiao(modelo) { Descricao = "SENHA", 
                                             OrdemDesenho = 5, 
                                             AreaPercentual = new Rectangle(0, 48, 20, 21), 
                                             Cor = Color.Blue, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Senha },
                                             PreenchimentoObrigatorio = false},

                        new Regiao(modelo) { Descricao = "DEPTO", 
                                             OrdemDesenho = 6, 
                                             AreaPercentual = new Rectangle(0, 69, 20, 10), 
                                             Cor = Color.Indigo, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Departamento }},

                        new Regiao(modelo) { Descricao = "SENHA", 
                                             OrdemDesenho = 7, 
                                             AreaPercentual = new Rectangle(0, 79, 20, 21), 
                                             Cor = Color.Blue, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Senha },
                                             PreenchimentoObrigatorio = false},
                                             
                        new Regiao(modelo) { Descricao = "DEPTO", 
                                             OrdemDesenho = 8, 
                                             AreaPercentual = new Rectangle(20, 7, 20, 10), 
                                             Cor = Color.Indigo, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Departamento }},

                        new Regiao(modelo) { Descricao = "SENHA", 
                                             OrdemDesenho = 9, 
                                             AreaPercentual = new Rectangle(20, 17, 20, 21), 
                                             Cor = Color.Blue, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Senha },
                                             PreenchimentoObrigatorio = false},

                        new Regiao(modelo) { Descricao = "DEPTO", 
                                             OrdemDesenho = 10, 
                                             AreaPercentual = new Rectangle(20, 38, 20, 10), 
                                             Cor = Color.Indigo, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Departamento }},

                        new Regiao(modelo) { Descricao = "SENHA", 
                                             OrdemDesenho = 11, 
                                             AreaPercentual = new Rectangle(20, 48, 20, 21), 
                                             Cor = Color.Blue, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Senha },
                                             PreenchimentoObrigatorio = false},

                        new Regiao(modelo) { Descricao = "DEPTO", 
                                             OrdemDesenho = 12, 
                                             AreaPercentual = new Rectangle(20, 69, 20, 10), 
                                             Cor = Color.Indigo, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Departamento }},

                        new Regiao(modelo) { Descricao = "SENHA", 
                                             OrdemDesenho = 13, 
                                             AreaPercentual = new Rectangle(20, 79, 20, 21), 
                                             Cor = Color.Blue, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Senha },
                                             PreenchimentoObrigatorio = false},
                                             
                        new Regiao(modelo) { Descricao = "ZONA 1", 
                                             OrdemDesenho = 14, 
                                             AreaPercentual = new Rectangle(40, 7, 60, 93), 
                                             Cor = Color.Yellow,
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.ConteudoWEB, TipoConteudoLight.Noticia, TipoConteudoLight.Tabela, TipoConteudoLight.Video, TipoConteudoLight.CartazOferta }},
                    };

                // The header covers y 0 to 7, then two halves run from y 7 to 100: ZONA 1 at x 0
                // to 50 and ZONA 2 at x 50 to 100.
                case ModeloGrade.Modelo25:
                    // ZONA 2 (Yellow) allows Tabela; ZONA 1 (Green) does not. OrdemDesenho 1 to 3
                    // follows array order.
                    return new Regiao[3] 
                    {
                        new Regiao(modelo) { Descricao = "CABEÇALHO", 
                                             OrdemDesenho = 1, 
                                             OrdemLinha = 0, 
                                             OrdemColuna = 0, 
                                             AreaPercentual = new Rectangle(0, 0, 100, 7), 
                                             Cor = Color.CornflowerBlue, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Cabecalho }},

                        new Regiao(modelo) { Descricao = "ZONA 1", 
                                             OrdemDesenho = 2, 
                                             AreaPercentual = new Rectangle(0, 7, 50, 93), 
                                             Cor = Color.Green, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.ConteudoWEB, TipoConteudoLight.Noticia, TipoConteudoLight.Video, TipoConteudoLight.CartazOferta }},

                        new Regiao(modelo) { Descricao = "ZONA 2", 
                                             OrdemDesenho = 3, 
                                             AreaPercentual = new Rectangle(50, 7, 50, 93), 
                                             Cor = Color.Yellow,
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.ConteudoWEB, TipoConteudoLight.Noticia, TipoConteudoLight.Tabela, TipoConteudoLight.Video, TipoConteudoLight.CartazOferta }}
                    };

                // The header covers y 0 to 7, and a single ZONA 1 covers the rest, (0, 7, 100,
                // 93).
                case ModeloGrade.Modelo26:
                    // ZONA 1 allows all seven general types, including Tabela. The header carries
                    // OrdemDesenho 1 and ZONA 1 carries 2.
                    return new Regiao[2] 
                    {
                        new Regiao(modelo) { Descricao = "CABEÇALHO", 
                                             OrdemDesenho = 1, 
                                             OrdemLinha = 0, 
                                             OrdemColuna = 0, 
                                             AreaPercentual = new Rectangle(0, 0, 100, 7), 
                                             Cor = Color.CornflowerBlue, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Cabecalho }},

                        new Regiao(modelo) { Descricao = "ZONA 1", 
                                             OrdemDesenho = 2, 
                                             AreaPercentual = new Rectangle(0, 7, 100, 93), 
                                             Cor = Color.Green, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.ConteudoWEB, TipoConteudoLight.Noticia, TipoConteudoLight.Tabela, TipoConteudoLight.Video, TipoConteudoLight.CartazOferta }}
                    };

                // The header covers y 0 to 7. SENHA is the rectangle (0, 7, 100, 93), which
                // reaches y 100, and the footer (0, 93, 100, 7) sits at the bottom.
                case ModeloGrade.Modelo27:
                    // This layout has no general content zone; content is limited to Cabecalho,
                    // Senha and NoticiaRodape. The footer has OrdemDesenho 3, after SENHA's 2.
                    return new Regiao[3] 
                    {
                        new Regiao(modelo) { Descricao = "CABEÇALHO", 
                                             OrdemDesenho = 1, 
                                             OrdemLinha = 0, 
                                             OrdemColuna = 0, 
                                             AreaPercentual = new Rectangle(0, 0, 100, 7), 
                                             Cor = Color.CornflowerBlue, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Cabecalho }},

                        new Regiao(modelo) { Descricao = "SENHA", 
                                             OrdemDesenho = 2, 
                                             AreaPercentual = new Rectangle(0, 7, 100, 93), 
                                             Cor = Color.Blue, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Senha }},

                        new Regiao(modelo) { Descricao = "ZONA 2 - Rodapé", 
                                             OrdemDesenho = 3, 
                                             AreaPercentual = new Rectangle(0, 93, 100, 7), 
                                             Cor = Color.Orange, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.NoticiaRodape }}
                    };

                // Four equal 50 by 50 quadrants, with no header or footer: ZONA 1 top left, ZONA 2
                // top right, ZONA 3 bottom left, ZONA 4 bottom right. OrdemLinha and OrdemColuna
                // describe the same 2 by 2 grid.
                case ModeloGrade.Modelo28:
                    // Colors run Green, Yellow, Yellow, Green, so the diagonal quadrants match.
                    // All four zones share one content list that omits ConteudoWEB and names Video
                    // before Tabela; list position does not change which types are allowed.
                    return new Regiao[4] 
                    {
                        new Regiao(modelo) { Descricao = "ZONA 1", 
                                             OrdemDesenho = 1, 
                                             OrdemLinha = 0, 
                                             OrdemColuna = 0, 
                                             AreaPercentual = new Rectangle(0, 0, 50, 50), 
                                             Cor = Color.Green, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.Noticia, TipoConteudoLight.Video, TipoConteudoLight.Tabela, TipoConteudoLight.CartazOferta}},

                        new Regiao(modelo) { Descricao = "ZONA 2", 
                                             OrdemDesenho = 2, 
                                             OrdemLinha = 0, 
                                             OrdemColuna = 1, 
                                             AreaPercentual = new Rectangle(50, 0, 50, 50), 
                                             Cor = Color.Yellow, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.Noticia, TipoConteudoLight.Video, TipoConteudoLight.Tabela, TipoConteudoLight.CartazOferta}},

                        new Regiao(modelo) { Descricao = "ZONA 3", 
                                             OrdemDesenho = 3, 
                                             OrdemLinha = 1, 
                                             OrdemColuna = 0, 
                                             AreaPercentual = new Rectangle(0, 50, 50, 50), 
                                             Cor = Color.Yellow, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.Noticia, TipoConteudoLight.Video, TipoConteudoLight.Tabela, TipoConteudoLight.CartazOferta}},

                        new Regiao(modelo) { Descricao = "ZONA 4", 
                                             OrdemDesenho = 4, 
                                             OrdemLinha = 1, 
                                             OrdemColuna = 1, 
                                             AreaPercentual = new Rectangle(50, 50, 50, 50), 
                                             Cor = Color.Green, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.Noticia, TipoConteudoLight.Video, TipoConteudoLight.Tabela, TipoConteudoLight.CartazOferta}}
                    };

                // Three bands plus a footer, in floating point. ZONA 1 covers y 0 to 33.33. ZONA 2
                // starts at 33.33 with height 33.34, ending at 66.67. ZONA 3 starts at 66.67 with
                // height 29, ending at 95.67. The footer starts at 95.67 with height 4.33, ending
                // at exactly 100.
                case ModeloGrade.Modelo29:
                    // RectangleF is needed here because thirds cannot be written in whole numbers;
                    // integer literals such as the leading 0 convert to float implicitly. As in
                    // Modelo28, the content zones omit ConteudoWEB.
                    return new Regiao[4] 
                    {
                        new Regiao(modelo) { Descricao = "ZONA 1", 
                                             OrdemDesenho = 1,
                                             AreaPercentual = new RectangleF(0, 0f, 100f, 33.33f), 
                                             Cor = Color.Green,
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.Noticia, TipoConteudoLight.Video, TipoConteudoLight.Tabela, TipoConteudoLight.CartazOferta }},

                        new Regiao(modelo) { Descricao = "ZONA 2", 
                                             OrdemDesenho = 2, 
                                             AreaPercentual = new RectangleF(0, 33.33f, 100, 33.34f), 
                                             Cor = Color.Yellow,
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.Noticia, TipoConteudoLight.Video, TipoConteudoLight.Tabela, TipoConteudoLight.CartazOferta }},

                        new Regiao(modelo) { Descricao = "ZONA 3", 
                                             OrdemDesenho = 3, 
                                             AreaPercentual = new RectangleF(0, 66.67f, 100, 29f), 
                                             Cor = Color.Indigo, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.Noticia, TipoConteudoLight.Video, TipoConteudoLight.Tabela, TipoConteudoLight.CartazOferta }},

                        new Regiao(modelo) { Descricao = "ZONA 4 - Rodapé", 
                                             OrdemDesenho = 4, 
                                             AreaPercentual = new RectangleF (0, 95.67f, 100, 4.33f), 
                                             Cor = Color.Orange, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.NoticiaRodape }}
                    };

                // Four full-height columns, each 25 wide, starting at x 0, 25, 50 and 75 and
                // alternating Green and Yellow.
                case ModeloGrade.Modelo30:
                    // All four zones share the same content list without ConteudoWEB. OrdemDesenho
                    // runs 1 to 4 from left to right.
                    return new Regiao[4] 
                    {
                        new Regiao(modelo) { Descricao = "ZONA 1", 
                                             OrdemDesenho = 1, 
                                             AreaPercentual = new Rectangle(0, 0, 25, 100), 
                                             Cor = Color.Green, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.Noticia, TipoConteudoLight.Video, TipoConteudoLight.Tabela, TipoConteudoLight.CartazOferta }},

                        new Regiao(modelo) { Descricao = "ZONA 2", 
                                             OrdemDesenho = 2, 
                                             AreaPercentual = new Rectangle(25, 0, 25, 100), 
                                             Cor = Color.Yellow, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.Noticia, TipoConteudoLight.Video, TipoConteudoLight.Tabela, TipoConteudoLight.CartazOferta }},

                        new Regiao(modelo) { Descricao = "ZONA 3", 
                                             OrdemDesenho = 3, 
                                             AreaPercentual = new Rectangle(50, 0, 25, 100), 
                                             Cor = Color.Green, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.Noticia, TipoConteudoLight.Video, TipoConteudoLight.Tabela, TipoConteudoLight.CartazOferta }},

                        new Regiao(modelo) { Descricao = "ZONA 4", 
                                             OrdemDesenho = 4, 
                                             AreaPercentual = new Rectangle(75, 0, 25, 100), 
                                             Cor = Color.Yellow, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.Noticia, TipoConteudoLight.Video, TipoConteudoLight.Tabela, TipoConteudoLight.CartazOferta }}
                                             
                    };

                // Four bands: three of height 25 at y 0, 25 and 50, then a fourth from y 75 with
                // height 20.75, ending at 95.75. The footer starts at 95.75 with height 4.25,
                // reaching 100.
                case ModeloGrade.Modelo31:
                    // Only the last two regions need RectangleF for their fractional values; the
                    // first three use integer Rectangle. The four zones alternate Green and Yellow
                    // and share one list without ConteudoWEB.
                    return new Regiao[5]
                    {
                        new Regiao(modelo) { Descricao = "ZONA 1", 
                                             OrdemDesenho = 1,
                                             AreaPercentual = new Rectangle(0, 0, 100, 25), 
                                             Cor = Color.Green, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.Noticia, TipoConteudoLight.Video, TipoConteudoLight.Tabela, TipoConteudoLight.CartazOferta }},

                        new Regiao(modelo) { Descricao = "ZONA 2", 
                                             OrdemDesenho = 2, 
                                             AreaPercentual = new Rectangle(0, 25, 100, 25), 
                                             Cor = Color.Yellow, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.Noticia, TipoConteudoLight.Video, TipoConteudoLight.Tabela, TipoConteudoLight.CartazOferta }},

                        new Regiao(modelo) { Descricao = "ZONA 3", 
                                             OrdemDesenho = 3, 
                                             AreaPercentual = new Rectangle(0, 50, 100, 25), 
                                             Cor = Color.Green, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.Noticia, TipoConteudoLight.Video, TipoConteudoLight.Tabela, TipoConteudoLight.CartazOferta }},

                        new Regiao(modelo) { Descricao = "ZONA 4",
                                             OrdemDesenho = 4, 
                                             AreaPercentual = new RectangleF(0, 75, 100, 20.75f), 
                                             Cor = Color.Yellow, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.Noticia, TipoConteudoLight.Video, TipoConteudoLight.Tabela, TipoConteudoLight.CartazOferta }},

                        new Regiao(modelo) { Descricao = "ZONA 5 - Rodapé", 
                                             OrdemDesenho = 5, 
                                             AreaPercentual = new RectangleF(0, 95.75f, 100, 4.25f), 
                                             Cor = Color.Orange, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.NoticiaRodape }}
                    };

                // Three full-height columns: x 0 to 33.33, x 33.33 to 66.66, and a last column
                // starting at 66.66 with width 33.34, so it ends at 100.
                case ModeloGrade.Modelo32:
                    // All three rectangles are RectangleF. The zones alternate Green, Yellow,
                    // Green and share one list without ConteudoWEB.
                    return new Regiao[3] 
                    {
                        new Regiao(modelo) { Descricao = "ZONA 1", 
                                             OrdemDesenho = 1, 
                                             AreaPercentual = new RectangleF(0, 0f, 33.33f, 100f), 
                                             Cor = Color.Green, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.Noticia, TipoConteudoLight.Video, TipoConteudoLight.Tabela, TipoConteudoLight.CartazOferta }},

                        new Regiao(modelo) { Descricao = "ZONA 2", 
                                             OrdemDesenho = 2, 
                                             AreaPercentual = new RectangleF(33.33f, 0, 33.33f, 100f), 
                                             Cor = Color.Yellow, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.Noticia, TipoConteudoLight.Video, TipoConteudoLight.Tabela, TipoConteudoLight.CartazOferta }},

                        new Regiao(modelo) { Descricao = "ZONA 3", 
                                             OrdemDesenho = 3, 
                                             AreaPercentual = new RectangleF(66.66f, 0f, 33.34f, 100f), 
                                             Cor = Color.Green, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.Noticia, TipoConteudoLight.Video, TipoConteudoLight.Tabela, TipoConteudoLight.CartazOferta }}
                                             
                    };

                // Modelo30's four 25-wide columns, with the rightmost column, x 75 to 100, turned
                // into a full-height SENHA region.
                case ModeloGrade.Modelo33:
                    // SENHA has OrdemDesenho 4, after the three content columns. The initializer
                    // ends with a trailing comma, which C# accepts.
                    return new Regiao[4] 
                    {
                        new Regiao(modelo) { Descricao = "ZONA 1", 
                                             OrdemDesenho = 1, 
                                             AreaPercentual = new Rectangle(0, 0, 25, 100), 
                                             Cor = Color.Green, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.Noticia, TipoConteudoLight.Video, TipoConteudoLight.Tabela, TipoConteudoLight.CartazOferta }},

                        new Regiao(modelo) { Descricao = "ZONA 2", 
                                             OrdemDesenho = 2, 
                                             AreaPercentual = new Rectangle(25, 0, 25, 100), 
                                             Cor = Color.Yellow, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.Noticia, TipoConteudoLight.Video, TipoConteudoLight.Tabela, TipoConteudoLight.CartazOferta }},

                        new Regiao(modelo) { Descricao = "ZONA 3", 
                                             OrdemDesenho = 3, 
                                             AreaPercentual = new Rectangle(50, 0, 25, 100), 
                                             Cor = Color.Green, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.Noticia, TipoConteudoLight.Video, TipoConteudoLight.Tabela, TipoConteudoLight.CartazOferta }},

                        new Regiao(modelo) { Descricao = "SENHA", 
                                             OrdemDesenho = 4, 
                                             AreaPercentual = new Rectangle(75, 0, 25, 100), 
                                             Cor = Color.Blue, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Senha }},
                    };

                // Modelo31's bands, with the fourth band (y 75 to 95.75) turned into SENHA. The
                // three upper zones and the footer keep Modelo31's rectangles.
                case ModeloGrade.Modelo34:
                    // SENHA and the footer use RectangleF for the values 20.75, 95.75 and 4.25.
                    // SENHA does not set PreenchimentoObrigatorio, so it keeps the value a Regiao
                    // starts with.
                    return new Regiao[5] 
                    {
                        new Regiao(modelo) { Descricao = "ZONA 1", 
                                             OrdemDesenho = 1,
                                             AreaPercentual = new Rectangle(0, 0, 100, 25), 
                                             Cor = Color.Green, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.Noticia, TipoConteudoLight.Video, TipoConteudoLight.Tabela, TipoConteudoLight.CartazOferta }},

                        new Regiao(modelo) { Descricao = "ZONA 2", 
                                             OrdemDesenho = 2, 
                                             AreaPercentual = new Rectangle(0, 25, 100, 25), 
                                             Cor = Color.Yellow, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.Noticia, TipoConteudoLight.Video, TipoConteudoLight.Tabela, TipoConteudoLight.CartazOferta }},

                        new Regiao(modelo) { Descricao = "ZONA 3", 
                                             OrdemDesenho = 3, 
                                             AreaPercentual = new Rectangle(0, 50, 100, 25), 
                                             Cor = Color.Green, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.Noticia, TipoConteudoLight.Video, TipoConteudoLight.Tabela, TipoConteudoLight.CartazOferta }},

                        new Regiao(modelo) { Descricao = "SENHA",
                                             OrdemDesenho = 4, 
                                             AreaPercentual = new RectangleF(0, 75, 100, 20.75f), 
                                             Cor = Color.Blue, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Senha }},

                        new Regiao(modelo) { Descricao = "ZONA 5 - Rodapé", 
                                             OrdemDesenho = 5, 
                                             AreaPercentual = new RectangleF(0, 95.75f, 100, 4.25f), 
                                             Cor = Color.Orange, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.NoticiaRodape }}
                    };

                // Modelo28's quadrants without OrdemLinha and OrdemColuna, with the bottom-right
                // quadrant (50, 50, 50, 50) turned into SENHA.
                case ModeloGrade.Modelo35:
                    // The three content quadrants share the list without ConteudoWEB. OrdemDesenho
                    // 1 to 4 runs top left, top right, bottom left, bottom right.
                    return new Regiao[4] 
                    {
                        new Regiao(modelo) { Descricao = "ZONA 1", 
                                             OrdemDesenho = 1, 
                                             AreaPercentual = new Rectangle(0, 0, 50, 50), 
                                             Cor = Color.Green, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.Noticia, TipoConteudoLight.Video, TipoConteudoLight.Tabela, TipoConteudoLight.CartazOferta }},

                        new Regiao(modelo) { Descricao = "ZONA 2", 
                                             OrdemDesenho = 2, 
                                             AreaPercentual = new Rectangle(50, 0, 50, 50), 
                                             Cor = Color.Yellow, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.Noticia, TipoConteudoLight.Video, TipoConteudoLight.Tabela, TipoConteudoLight.CartazOferta }},

                        new Regiao(modelo) { Descricao = "ZONA 3",
                                             OrdemDesenho = 3, 
                                             AreaPercentual = new Rectangle(0, 50, 50, 50), 
                                             Cor = Color.Yellow, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemNativa, TipoConteudoLight.Noticia, TipoConteudoLight.Video, TipoConteudoLight.Tabela, TipoConteudoLight.CartazOferta }},

                        new Regiao(modelo) { Descricao = "SENHA",
                                             OrdemDesenho = 4, 
                                             AreaPercentual = new Rectangle(50, 50, 50, 50), 
                                             Cor = Color.Blue, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Senha }}
                    };

                // The header covers y 0 to 7. A left column of width 39 holds two
                // DEPARTAMENTO/SENHA pairs: DEPARTAMENTO at y 7 to 17 with SENHA at y 17 to 53,
                // then DEPARTAMENTO at y 53 to 63 with SENHA at y 63 to 99. ZONA 1 covers x 39 to
                // 100 from y 7 to 100.
                case ModeloGrade.Modelo36:
                    // Both SENHA regions set PreenchimentoObrigatorio to true, whereas Modelo23
                    // and Modelo24 set it to false. ZONA 1 has OrdemDesenho 8 while the other five
                    // run 1 to 5. Its list adds ImagemURL to the seven general types.
                    return new Regiao[6] 
                    {
                        new Regiao(modelo) { Descricao = "CABEÇALHO", 
                                             OrdemDesenho = 1, 
                                             OrdemLinha = 0, 
                                             OrdemColuna = 0, 
                                             AreaPercentual = new Rectangle(0, 0, 100, 7), 
                                             Cor = Color.CornflowerBlue, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Cabecalho }},

                        new Regiao(modelo) { Descricao = "DEPARTAMENTO", 
                                             OrdemDesenho = 2, 
                                             AreaPercentual = new Rectangle(0, 7, 39, 10), 
                                             Cor = Color.Indigo, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Departamento }},

                        new Regiao(modelo) { Descricao = "SENHA", 
                                             OrdemDesenho = 3, 
                                             AreaPercentual = new Rectangle(0, 17, 39, 36), 
                                             Cor = Color.Blue, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Senha },
                                             PreenchimentoObrigatorio = true},

                        new Regiao(modelo) { Descricao = "DEPARTAMENTO", 
                                             OrdemDesenho = 4, 
                                             AreaPercentual = new Rectangle(0, 53, 39, 10), 
                                             Cor = Color.Indigo, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Departamento }},

                        new Regiao(modelo) { Descricao = "SENHA", 
                                             OrdemDesenho = 5, 
                                             AreaPercentual = new Rectangle(0, 63, 39, 36), 
                                             Cor = Color.Blue, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Senha },
                                             PreenchimentoObrigatorio = true},

                        new Regiao(modelo) { Descricao = "ZONA 1", 
                                             OrdemDesenho = 8, 
                                             AreaPercentual = new Rectangle(39, 7, 61, 93), 
                                             Cor = Color.Yellow, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemURL, TipoConteudoLight.ImagemNativa, TipoConteudoLight.ConteudoWEB, TipoConteudoLight.Noticia, TipoConteudoLight.Tabela, TipoConteudoLight.Video, TipoConteudoLight.CartazOferta }},
                    };

                // Three columns starting at x 0, 33.33 and 66.66. Each is a full-height SENHA (the
                // last one 33.34 wide) with a DEPARTAMENTO rectangle inside it at y 7 to 19
                // (height 12). The footer (y 93 to 100) and the header (y 0 to 7) span all three
                // columns.
                case ModeloGrade.Modelo37:
                    // Each DEPARTAMENTO comes right after its SENHA in OrdemDesenho (1 then 2, 3
                    // then 4, 5 then 6), and the footer (7) and header (8) come last. Only the
                    // departments, footer and header set OrdemLinha and OrdemColuna: departments
                    // are row 1 in columns 0 to 2, the footer is row 2, and the header is row 0.
                    // Every SENHA sets PreenchimentoObrigatorio to true.
                    return new Regiao[8] 
                    {
                        new Regiao(modelo) { Descricao = "DEPARTAMENTO", 
                                             OrdemDesenho = 2,
                                             OrdemLinha = 1,
                                             OrdemColuna = 0,
                                             AreaPercentual = new RectangleF(0, 7, 33.33f, 12f),
                                             Cor = Color.Indigo, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Departamento }},

                        new Regiao(modelo) { Descricao = "SENHA", 
                                             OrdemDesenho = 1,
                                             AreaPercentual = new RectangleF(0, 0, 33.33f, 100), 
                                             Cor = Color.Blue, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Senha }, 
                                             PreenchimentoObrigatorio = true},

                        new Regiao(modelo) { Descricao = "DEPARTAMENTO", 
                                             OrdemDesenho = 4,
                                             OrdemLinha = 1,
                                             OrdemColuna = 1, 
                                             AreaPercentual = new RectangleF(33.33f, 7, 33.33f, 12f), 
                                             Cor = Color.Indigo, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Departamento }},

                        new Regiao(modelo) { Descricao = "SENHA", 
                                             OrdemDesenho = 3,
                                             AreaPercentual = new RectangleF(33.33f, 0, 33.33f, 100), 
                                             Cor = Color.Blue, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Senha },
                                             PreenchimentoObrigatorio = true},

                        new Regiao(modelo) { Descricao = "DEPARTAMENTO", 
                                             OrdemDesenho = 6,
                                             OrdemLinha = 1,
                                             OrdemColuna = 2,
                                             AreaPercentual = new RectangleF(66.66f, 7, 33.33f, 12f), 
                                             Cor = Color.Indigo, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Departamento }},
                        
                        new Regiao(modelo) { Descricao = "SENHA", 
                                             OrdemDesenho = 5,
                                             AreaPercentual = new RectangleF(66.66f, 0, 33.34f, 100), 
                                             Cor = Color.Blue, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Senha },
                                             PreenchimentoObrigatorio = true},

                        new Regiao(modelo) { Descricao = "ZONA 1 - Rodapé", 
                                             OrdemDesenho = 7,
                                             OrdemLinha = 2,
                                             OrdemColuna = 0, 
                                             AreaPercentual = new Rectangle(0, 93, 100, 7), 
                                             Cor = Color.Orange, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.NoticiaRodape }},

                        new Regiao(modelo) { Descricao = "CABEÇALHO", 
                                             OrdemDesenho = 8, 
                                             OrdemLinha = 0, 
                                             OrdemColuna = 0, 
                                             AreaPercentual = new Rectangle(0, 0, 100, 7), 
                                             Cor = Color.CornflowerBlue, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Cabecalho }}
                    };

                // Three full-height content columns starting at x 0, 33.33 and 66.66. Inside the
                // first column, DEPARTAMENTO sits at y 69 to 77 (height 8) and SENHA at y 77 to 99
                // (height 22).
                case ModeloGrade.Modelo38:
                    // DEPARTAMENTO and SENHA lie within ZONA 1's rectangle and carry OrdemDesenho
                    // 2 and 3, after ZONA 1's 1. The content lists add ImagemURL and VideoURL and
                    // omit ConteudoWEB. SENHA sets PreenchimentoObrigatorio to true.
                    return new Regiao[5] 
                    {
                        new Regiao(modelo) { Descricao = "ZONA 1", 
                                             OrdemDesenho = 1, 
                                             AreaPercentual = new RectangleF(0, 0, 33.33f, 100), 
                                             Cor = Color.Green, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemURL, TipoConteudoLight.ImagemNativa, TipoConteudoLight.Noticia, TipoConteudoLight.Video, TipoConteudoLight.VideoURL, TipoConteudoLight.Tabela, TipoConteudoLight.CartazOferta }},

                        new Regiao(modelo) { Descricao = "DEPARTAMENTO", 
                                             OrdemDesenho = 2,
                                             AreaPercentual = new RectangleF(0, 69f, 33.33f, 8f), 
                                             Cor = Color.Indigo, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Departamento }},
                        
                        new Regiao(modelo) { Descricao = "SENHA", 
                                             OrdemDesenho = 3,
                                             AreaPercentual = new RectangleF(0, 77f, 33.33f, 22f), 
                                             Cor = Color.Blue, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Senha }, 
                                             PreenchimentoObrigatorio = true},

                        new Regiao(modelo) { Descricao = "ZONA 2", 
                                             OrdemDesenho = 4,
                                             AreaPercentual = new RectangleF(33.33f, 0, 33.33f, 100), 
                                             Cor = Color.Yellow, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemURL, TipoConteudoLight.ImagemNativa, TipoConteudoLight.Noticia, TipoConteudoLight.Video, TipoConteudoLight.VideoURL, TipoConteudoLight.Tabela, TipoConteudoLight.CartazOferta }},

                        new Regiao(modelo) { Descricao = "ZONA 3", 
                                             OrdemDesenho = 5,
                                             AreaPercentual = new RectangleF(66.66f, 0, 33.34f, 100), 
                                             Cor = Color.Green, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemURL, TipoConteudoLight.ImagemNativa, TipoConteudoLight.Noticia, TipoConteudoLight.Video, TipoConteudoLight.VideoURL, TipoConteudoLight.Tabela, TipoConteudoLight.CartazOferta }}
                    };

                // Modelo38 with a second DEPARTAMENTO/SENHA pair, placed at the same heights (y 69
                // to 77 and y 77 to 99) inside the middle column at x 33.33.
                case ModeloGrade.Modelo39:
                    // Seven regions, numbered 1 to 7 in array order: each column's zone comes
                    // before the pair that sits inside it. Both SENHA regions set
                    // PreenchimentoObrigatorio to true, and the three content zones share the list
                    // with ImagemURL and VideoURL.
                    return new Regiao[7] 
                    {
                        new Regiao(modelo) { Descricao = "ZONA 1", 
                                             OrdemDesenho = 1, 
                                             AreaPercentual = new RectangleF(0, 0, 33.33f, 100f), 
                                             Cor = Color.Green, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemURL, TipoConteudoLight.ImagemNativa, TipoConteudoLight.Noticia, TipoConteudoLight.Video, TipoConteudoLight.VideoURL, TipoConteudoLight.Tabela, TipoConteudoLight.CartazOferta }},

                        new Regiao(modelo) { Descricao = "DEPARTAMENTO", 
                                             OrdemDesenho = 2,
                                             AreaPercentual = new RectangleF(0, 69f, 33.33f, 8f), 
                                             Cor = Color.Indigo, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Departamento }},
                        
                        new Regiao(modelo) { Descricao = "SENHA", 
                                             OrdemDesenho = 3,
                                             AreaPercentual = new RectangleF(0, 77f, 33.33f, 22f), 
                                             Cor = Color.Blue, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Senha }, 
                                             PreenchimentoObrigatorio = true},

                        new Regiao(modelo) { Descricao = "ZONA 2", 
                                             OrdemDesenho = 4,
                                             AreaPercentual = new RectangleF(33.33f, 0, 33.33f, 100), 
                                             Cor = Color.Yellow, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemURL, TipoConteudoLight.ImagemNativa, TipoConteudoLight.Noticia, TipoConteudoLight.Video, TipoConteudoLight.VideoURL, TipoConteudoLight.Tabela, TipoConteudoLight.CartazOferta }},

                        new Regiao(modelo) { Descricao = "DEPARTAMENTO", 
                                             OrdemDesenho = 5,
                                             AreaPercentual = new RectangleF(33.33f, 69f, 33.33f, 8f), 
                                             Cor = Color.Indigo, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Departamento }},

                        new Regiao(modelo) { Descricao = "SENHA", 
                                             OrdemDesenho = 6,
                                             AreaPercentual = new RectangleF(33.33f, 77f, 33.33f, 22f), 
                                             Cor = Color.Blue, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Senha }, 
                                             PreenchimentoObrigatorio = true},

                        new Regiao(modelo) { Descricao = "ZONA 3", 
                                             OrdemDesenho = 7, 
                                             AreaPercentual = new RectangleF(66.66f, 0, 33.34f, 100), 
                                             Cor = Color.Green, 
                                             ConteudosPermitidos = new TipoConteudoLight[] { TipoConteudoLight.Imagem, TipoConteudoLight.ImagemURL, TipoConteudoLight.ImagemNativa, TipoConteudoLight.Noticia, TipoConteudoLight.Video, TipoConteudoLight.VideoURL, TipoConteudoLight.Tabela, TipoConteudoLight.CartazOferta }}
                    };

                // Any value without a case throws here, including a number cast to ModeloGrade
                // that names no member. The {0} placeholder formats the enum as its member name,
                // or as its number for an undefined value. A new ModeloGrade member needs a case
                // above before ObtemDefinicoesIniciaisDoModelo can be called with it.
                default: throw new NotImplementedException(string.Format("É preciso implementar código para o enum {0} de grade na classe 'Alnolor.MIT.Comuns.GradeLight.DetalhesModeloLight'", enumModelo));
                    
            }
        }
    }
}
