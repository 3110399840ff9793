/*
 * Groups one programming entry's date window, model, message and its speed, per-zone content,
 * device code, display position and several flags. VelocidadeMensagem starts at 200 instead of
 * zero. ConteudoZonas and Noticias start null until assigned.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Alnolor.MIT.Player.Enumerates;

namespace Alnolor.MIT.Player.VO
{
    public class ProgramacaoInfo
    {
        public int Sequencia { get; set; }
        public DateTime DataInicio { get; set; }
        public DateTime DataFim { get; set; }
        /// <summary>
        /// DataFim is a non-nullable DateTime, so unset it holds DateTime.MinValue; PossuiDataFim
        /// is kept as a separate flag.
        /// </summary>
        public bool PossuiDataFim { get; set; }
        public ModelosApresentacao Modelo { get; set; }
        public string Mensagem { get; set; }

        public int VelocidadeMensagem { get { return _VelocidadeMensagem; } set { _VelocidadeMensagem = value; } }
        /// <summary>
        /// New instances get 200 here, not the int default of 0.
        /// </summary>
        private int _VelocidadeMensagem = 200;
        /// <summary>
        /// Non-generic Hashtable: keys and values are object, so readers must cast. A missing key
        /// returns null instead of throwing.
        /// </summary>
        public Hashtable ConteudoZonas { get; set; }
        public string CodigoDepartamento { get { return _CodigoDepartamento; } set { _CodigoDepartamento = value; } }
        private string _CodigoDepartamento = null;
        public int CodigoDispositivoMIT
        {
            get
            {
                return _CodigoDispositivoMIT;
            }

            set
            {
                _CodigoDispositivoMIT = value;
            }
        }
        private int _CodigoDispositivoMIT = 0;

        public bool DesconsiderarDatasProgramacao
        {
            get
            {
                return _DesconsiderarDatasProgramacao;
            }

            set
            {
                _DesconsiderarDatasProgramacao = value;
            }
        }
        private bool _DesconsiderarDatasProgramacao=false;

        public bool TerminouProgramacao
        {
            get
            {
                return _TerminouProgramacao;
            }

            set
            {
                _TerminouProgramacao = value;
            }
        }
        private bool _TerminouProgramacao = false;
        public bool GradeRotaciona { get; set; }
        public PosicaoDisplayEnum PosicaoDisplay { get; set; }
        public bool GradeComSenha { get; set; }
        public bool PopUpSenhaAtivo { get; set; }
        public bool PausarListaMusica { get; set; }
        public string ProxyConfiguracao { get; set; }
        public string DiasSemana { get; set; }
        /// <summary>
        /// Starts null, not empty; a list must be assigned before items are added.
        /// </summary>
        public List<int> Noticias { get; set; }
    }
}
