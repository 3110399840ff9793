/*
 * Defines two mutable value types for socket code: one carries the sender's address and handle for
 * a connection, the other a ready data buffer with its byte count and opcode. Copies are
 * independent, except that the DadoPronto array is a reference shared by copies.
 */
#region Includes

using System;

#endregion

namespace Alnolor.Componentes
{
    public struct DadosConexaoEventArgs
    {
        private string _EnderecoRemetente;
        private int _HandleRemetente;

        public string EnderecoRemetente
        {
            get { return _EnderecoRemetente; }
            set { _EnderecoRemetente = value; }
        }

        public int HandleRemetente
        {
            get { return _HandleRemetente; }
            set { _HandleRemetente = value; }
        }
    }

    public struct DadosProtocoloARM
    {
        private Byte[] FDadoPronto;

        public Byte[] DadoPronto
        {
            get { return FDadoPronto; }
            set { FDadoPronto = value; }
        }

        private int FQtdBytes;

        public int QtdBytes
        {
            get { return FQtdBytes; }
            set { FQtdBytes = value; }
        }

        private string FOpcode;

        public string Opcode
        {
            get { return FOpcode; }
            set { FOpcode = value; }
        }
    }
}
