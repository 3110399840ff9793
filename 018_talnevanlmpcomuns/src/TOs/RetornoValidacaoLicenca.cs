/*
 * Gathers the result of a license check into one object. It holds the validity and cloud flags,
 * the license term and environment, and lists of units, features and records. It also holds
 * integration options, the billing state, LMP version, the responsible computer and an error
 * message. No constructor runs, so the lists and strings stay null and the bools stay false until
 * filled. VigenciaDaLicenca starts at DateTime.MinValue.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using cloud.zalvivik.comuns.Enums;
using cloud.zalvivik.LMP.Shared.TO;

namespace talnevan.lmp.comuns.TOs
{
    public class RetornoValidacaoLicenca
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _licencaValida;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _comunicaoAtivaComCloudPrix;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime _vigenciaDaLicenca;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _ambiente;

        /// <summary>
        /// All three lists are null until assigned, so readers must check for null before they
        /// enumerate.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<UnidadeLicenciamento> _unidadesLicenciamento;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<FuncionalidadeLicenciamento> _funcionalidadesLicenciamento;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<CadastroLicenciamento> _cadastrosLicenciamento;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _opcoesIntegracao;

        /// <summary>
        /// Until it is set, this holds whichever enum member has the value 0.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private EnumSituacaoCobrancaAssinatura _situacaoCobrancaAssinatura;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _versaoLMP;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _computadorResponsavelLMP;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _msgErro;
        public bool LicencaValida { get => _licencaValida; set => _licencaValida = value; }
        public bool ComunicaoAtivaComCloudPrix { get => _comunicaoAtivaComCloudPrix; set => _comunicaoAtivaComCloudPrix = value; }
        public DateTime VigenciaDaLicenca { get => _vigenciaDaLicenca; set => _vigenciaDaLicenca = value; }
        public string Ambiente { get => _ambiente; set => _ambiente = value; }
        public List<UnidadeLicenciamento> UnidadesLicenciamento { get => _unidadesLicenciamento; set => _unidadesLicenciamento = value; }
        public List<FuncionalidadeLicenciamento> FuncionalidadesLicenciamento { get => _funcionalidadesLicenciamento; set => _funcionalidadesLicenciamento = value; }
        public List<CadastroLicenciamento> CadastrosLicenciamento { get => _cadastrosLicenciamento; set => _cadastrosLicenciamento = value; }
        /// <summary>
        /// Code outside this assembly can only read this value. Inside the assembly it is written
        /// only through SetOpcoesIntegracao.
        /// </summary>
        public string OpcoesIntegracao => _opcoesIntegracao;

        /// <summary>
        /// The method stores the string as given, null included, and replaces any earlier value.
        /// </summary>
        internal void SetOpcoesIntegracao(string opcoesIntegracao)
        {
            _opcoesIntegracao = opcoesIntegracao;
        }
        public EnumSituacaoCobrancaAssinatura SituacaoCobrancaAssinatura { get => _situacaoCobrancaAssinatura; set => _situacaoCobrancaAssinatura = value; }
        public string VersaoLMP { get => _versaoLMP; set => _versaoLMP = value; }
        public string ComputadorResponsavelLMP { get => _computadorResponsavelLMP; set => _computadorResponsavelLMP = value; }
        public string MsgErro { get => _msgErro; set => _msgErro = value; }
    }
}
