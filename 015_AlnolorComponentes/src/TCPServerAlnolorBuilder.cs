namespace Alnolor.Componentes
{
    /// <summary>
    /// Monta um TCPServerAlnolor já configurado
    /// </summary>
    public static class TCPServerAlnolorBuilder
    {
        /// <param name="timeOutParaDesconectarCliente">ms que um cliente fechado ainda fica na lista</param>
        /// <param name="utilizaTimeoutCliente">desconecta clientes em silêncio por TimeoutCliente</param>
        /// <param name="permiteIpRepetido">aceita mais de uma conexão do mesmo IP; sem isso a nova
        /// conexão de um IP substitui a anterior</param>
        public static TCPServerAlnolor BuildTCPServer(int timeOutParaDesconectarCliente, bool utilizaTimeoutCliente, bool permiteIpRepetido)
        {
            TCPServerAlnolor server = new TCPServerAlnolor();
            server.TimeOutParaDesconectarCliente = timeOutParaDesconectarCliente;
            server.UtilizaTimeoutCliente = utilizaTimeoutCliente;
            server.PermiteIpRepetido = permiteIpRepetido;
            return server;
        }
    }
}
