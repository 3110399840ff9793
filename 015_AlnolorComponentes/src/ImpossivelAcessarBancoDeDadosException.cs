using System;

namespace Alnolor.Componentes
{
    /// <summary>
    /// Não foi possível acessar o banco de dados
    /// </summary>
    public class ImpossivelAcessarBancoDeDadosException : Exception
    {
        public ImpossivelAcessarBancoDeDadosException(string mensagem, Exception interna)
            : base(mensagem, interna)
        {
        }
    }
}
