using System;

namespace Alnolor.Componentes
{
    public abstract partial class CadastroBase
    {
        protected CadastroBase()
        {
        }

        /// <summary>
        /// Cadastro de uma unidade de negócio (loja)
        /// </summary>
        protected CadastroBase(int unidadeNegocio)
        {
            NumeroUnidadeNegocio = unidadeNegocio;
        }

        /// <summary>
        /// Unidade de negócio (loja) do cadastro
        /// </summary>
        public int NumeroUnidadeNegocio { get; set; }

        /// <summary>
        /// Indica que o cadastro usa a conexão da matriz em vez da conexão da unidade
        /// </summary>
        public bool UtilizaConexaoMatriz { get; set; }

        /// <summary>
        /// Último erro tratado pelo cadastro (GeraErroCadastro)
        /// </summary>
        public Exception UltimoErroOcorrido { get; set; }
    }
}
