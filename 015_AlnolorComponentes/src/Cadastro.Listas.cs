using System.Data;

namespace Alnolor.Componentes
{
    public abstract partial class Cadastro
    {
        /// <summary>
        /// Lista os registros do cadastro (como ListaRegistros()); com lancaExcecao o erro vai para
        /// quem chamou em vez de voltar o DataSet vazio.
        /// </summary>
        public DataSet ListaRegistros(bool lancaExcecao)
        {
            if (UtilizaSP)
                return this.ListaRegistros(this.Tabela);
            return this.ListaRegistros(this.CamposListaRegistro, Tabela, Filtro, Ordem, lancaExcecao);
        }

        public DataSet ListaRegistros(string Tabela, string Filtro, bool lancaExcecao)
        {
            return this.ListaRegistros(this.CamposListaRegistro, Tabela, Filtro, Ordem, lancaExcecao);
        }
    }
}
