namespace Alnolor.MIT.Player.Enumerates
{
    public enum TipoAtualizacao
    {
        SEM_ATUALIZACAO = -1, //SEM ATUALIZAÇÕES 
        ATUALIZACAO_ITEM_PRECO = 1, //ALTERAÇÃO NA TABELA
        ATUALIZACAO_NOTICIA = 2, //ALTERAÇÃO NA NOTICIA
        /// <summary>
        /// Full refresh, which covers both item/price and news changes.
        /// </summary>
        ATUALIZACAO_INTEGRAL = 3
    }
}
