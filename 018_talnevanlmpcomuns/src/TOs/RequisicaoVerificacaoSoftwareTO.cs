/*
 * Extends EBase with a request date, a store number and a flag that marks the request as served.
 * Data defaults to DateTime.MinValue, because no value is set when the object is built.
 */
using System;
using System.Diagnostics;
using Alnolor.Componentes;

namespace talnevan.lmp.comuns.TOs
{
    public class RequisicaoVerificacaoSoftwareTO : EBase
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime _data;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _solicitacaoAtendidada;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _loja;

        public DateTime Data { get => _data; set => _data = value; }
        public bool SolicitacaoAtendidada { get => _solicitacaoAtendidada; set => _solicitacaoAtendidada = value; }
        public int Loja { get => _loja; set => _loja = value; }
    }
}
