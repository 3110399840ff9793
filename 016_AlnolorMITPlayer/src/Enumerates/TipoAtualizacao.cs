/*
 * Update kinds numbered 1 to 3, with SEM_ATUALIZACAO at -1 rather than 0.
 */
namespace Alnolor.MIT.Player.Enumerates
{
    public enum TipoAtualizacao
    {
                ATUALIZACAO_INTEGRAL = (int) 3,
                ATUALIZACAO_NOTICIA = (int) 2,
                ATUALIZACAO_ITEM_PRECO = (int) 1,
                SEM_ATUALIZACAO = (int)-1
    }
}
