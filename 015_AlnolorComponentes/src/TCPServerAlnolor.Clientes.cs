using System;
using System.Net;

namespace Alnolor.Componentes
{
    public partial class TCPServerAlnolor
    {
        private bool _PermiteIpRepetido = true;

        /// <summary>
        /// Aceita mais de uma conexão do mesmo IP; quando false, a conexão nova de um IP fecha as
        /// anteriores desse IP.
        /// </summary>
        public bool PermiteIpRepetido
        {
            get { return _PermiteIpRepetido; }
            set { _PermiteIpRepetido = value; }
        }

        private void RemoveConexoesMesmoIP(string endereco)
        {
            lock (locker)
            {
                // The newest connection is the last one in the list and stays.
                int i = 0;
                while (i < clientesConectados.Count - 1)
                {
                    if (clientesConectados[i].TcpClientAlnolor.IP == endereco)
                        RemoveDaListaConexoes(clientesConectados[i]);
                    else
                        i++;
                }
            }
        }

        /// <summary>
        /// Envia para a conexão de handle HandleDestino, qualquer que seja o endereço (clientes
        /// identificados pelo nome da máquina).
        /// </summary>
        public virtual Enum.RetornoTCPServer EnviaCliente(byte[] Dado, int Qtd, int HandleDestino)
        {
            VerificaConexoesFechadas();
            ServerTransmitindo = true;
            Enum.RetornoTCPServer ret = Enum.RetornoTCPServer.ClienteNaoEncontrado;
            try
            {
                lock (locker)
                {
                    foreach (DadosCliente cliente in clientesConectados)
                    {
                        if (cliente == null || cliente.TcpClientAlnolor.ClienteTCP == null || !cliente.TcpClientAlnolor.ClienteTCP.Connected)
                            continue;
                        if ((int)cliente.TcpClientAlnolor.ClienteTCP.Client.Handle == HandleDestino)
                        {
                            ret = cliente.TcpClientAlnolor.Envia(Dado, Qtd) ? Enum.RetornoTCPServer.SucessoNoEnvio : Enum.RetornoTCPServer.ClienteNaoConectado;
                            cliente.UltimaComunicacaoCliente = DateTime.Now;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                GeraErroServer("EnviaCliente: " + ex.Message);
                ret = Enum.RetornoTCPServer.FalhaNoEnvio;
            }
            finally
            {
                ServerTransmitindo = false;
            }
            return ret;
        }
    }
}
