using System;
using System.ComponentModel;

namespace Alnolor.Componentes.Enum
{
    /// <summary>
    /// DefaultValue names FalhaNoEnvio, but the attribute sets nothing; default(RetornoTCPServer)
    /// is SucessoNoEnvio (0).
    /// </summary>
    [DefaultValue(RetornoTCPServer.FalhaNoEnvio)]
    public enum RetornoTCPServer
    {
        /// <summary>
        /// Se foi enviado o sinal corretamente
        /// </summary>
        SucessoNoEnvio=0,
        OK = SucessoNoEnvio,
        RetornoOk = SucessoNoEnvio,
        /// <summary>
        /// Falha no envio
        /// </summary>
        FalhaNoEnvio = 1,
        /// <summary>
        /// Cliente nao esta conectado a Rede
        /// </summary>
        ClienteNaoConectado=2,
        /// <summary>
        /// Cliente nao foi encontrado
        /// </summary>
        ClienteNaoEncontrado=3,
        /// <summary>
        /// Cliente Perdeu a Conexao com a Rede
        /// </summary>
        ClienteDesconectou=4
    }
}
