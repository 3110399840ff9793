/*
 * Table and column names for SQL built in code. The const fields give column names without an
 * instance, but each class's table name comes from the instance property Nome. tbCartaz and
 * tbConteudoWeb expose only Nome.
 */
namespace Alnolor.MIT.Comuns.BD_SQL.Tabela
{
    /// <summary>
    /// Nomes de tabela e colunas usados nas consultas montadas pelo código (scripts MITMANAGER.sql)
    /// </summary>
    public class tbMidia
    {
        public const string MID_SEQUENCIAL = "MID_SEQUENCIAL";
        /// <summary>
        /// ARQ_SEQUENCIAL in tbMidia, tbNoticia and tbTabelaPreco is the column that the file
        /// queries join to tbArquivoMidia to find the stored file of each record.
        /// </summary>
        public const string ARQ_SEQUENCIAL = "ARQ_SEQUENCIAL";
        public const string MID_LOCAL = "MID_LOCAL";
        public const string MID_TIPO = "MID_TIPO";

        public string Nome
        {
            get { return "tbMidia"; }
        }
    }

    public class tbNoticia
    {
        public const string NTC_SEQUENCIAL = "NTC_SEQUENCIAL";
        public const string ARQ_SEQUENCIAL = "ARQ_SEQUENCIAL";
        public const string NTC_IMAGEM = "NTC_IMAGEM";

        public string Nome
        {
            get { return "tbNoticia"; }
        }
    }

    public class tbCartaz
    {
        public string Nome
        {
            get { return "tbCartaz"; }
        }
    }

    public class tbConteudoWeb
    {
        public string Nome
        {
            get { return "tbConteudoWeb"; }
        }
    }

    public class tbTabelaPreco
    {
        public const string TPR_SEQUENCIAL = "TPR_SEQUENCIAL";
        public const string ARQ_SEQUENCIAL = "ARQ_SEQUENCIAL";
        public const string TPR_IMAGEM_FUNDO = "TPR_IMAGEM_FUNDO";

        public string Nome
        {
            get { return "tbTabelaPreco"; }
        }
    }
}
