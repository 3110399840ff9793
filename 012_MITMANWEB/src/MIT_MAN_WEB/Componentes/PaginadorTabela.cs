/*
 * Cuts a row array into fixed-size pages and reports the total page count.
 */
using Alnolor.MIT.Comuns.TO.TabelaDigital;
using System;
using System.Linq;

namespace MIT_MAN_WEB.Componentes
{
    public class PaginadorTabela
    {
        private readonly LinhaTabela[] dadosTabela;
        private readonly int qtdLinhas;

        public PaginadorTabela(LinhaTabela[] dadosTabela, int qtdLinhas)
        {
            this.dadosTabela = dadosTabela;
            this.qtdLinhas = qtdLinhas;
        }

        /// <summary>
        /// Pages are 1-based: with 25 rows and qtdLinhas 10, page 3 skips 20 rows and returns 5,
        /// and the count is ceil(2.5) = 3; a page past the end gives an empty array, and qtdLinhas
        /// 0 gives null with count 0.
        /// </summary>
        public LinhaTabela[] ObtemPagina(int pagina, out int quantidadePaginasAtualizada)
        {
            quantidadePaginasAtualizada = 0;

            if (qtdLinhas == 0)
            {
                return null;
            }

            quantidadePaginasAtualizada = ((int)Math.Ceiling(((float)dadosTabela.Count() / (float)qtdLinhas)));
            var result = dadosTabela.Skip((pagina - 1) * qtdLinhas).Take(qtdLinhas);

            return result.ToArray();
        }
    }
}
