/*
 * Holds the settings of one schedule entry as mutable fields behind pass-through properties. These
 * cover dates, a presentation model, a scrolling message and its speed, per-zone content,
 * department and device codes, week days, a news list, and several on/off flags. Only
 * velocidadeMensagem, codigoDepartamento, codigoDispositivoMIT, desconsiderarDatasProgramacao and
 * terminouProgramacao have explicit initial values. Every other field starts at its type default:
 * 0 for numbers and enums, false for flags, DateTime.MinValue for dates, and null for strings and
 * collections. No property checks its input, so ranges and consistency between fields are left to
 * the code that fills the object.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Alnolor.MIT.Player.Enumerates;

namespace Alnolor.MIT.Player.VO
{
    public class ProgramacaoInfo
    {
        int sequencia;
        /// <summary>
        /// The only field given a non-zero starting value, so a schedule whose speed is never set
        /// runs at 200.
        /// </summary>
        int velocidadeMensagem = 200;
        DateTime dataInicio;
        DateTime dataFim;
        /// <summary>
        /// DateTime cannot be null, so this flag marks whether DataFim holds a real end date. When
        /// it is false, DataFim stays DateTime.MinValue or whatever was last assigned.
        /// </summary>
        bool possuiDataFim;
        /// <summary>
        /// Unset, this is 0, which is ModeloSemHK.
        /// </summary>
        ModelosApresentacao modelo;
        String mensagem;
        /// <summary>
        /// A non-generic Hashtable, so keys and values are typed as object and must be cast when
        /// read. It is null until assigned, and Hashtable throws on a null key.
        /// </summary>
        Hashtable conteudoZonas;
        String codigoDepartamento = null;
        int codigoDispositivoMIT = 0;
        bool desconsiderarDatasProgramacao = false;
        bool terminouProgramacao = false;
        bool gradeRotaciona;
        /// <summary>
        /// Never initialized, so it starts at 0, which matches no PosicaoDisplayEnum member.
        /// </summary>
        PosicaoDisplayEnum posicaoDisplay;
        bool gradeComSenha;
        bool popUpSenhaAtivo;
        bool pausarListaMusica;
        string proxyConfiguracao;
        string diasSemana;
        /// <summary>
        /// Null until assigned. The getter returns the stored list itself, so items added through
        /// Noticias change this schedule's list.
        /// </summary>
        List<int> noticias;

        public int Sequencia
        {
            get { return sequencia; }
            set { sequencia = value; }
        }

        public DateTime DataInicio
        {
            get { return dataInicio; }
            set { dataInicio = value; }
        }

        public DateTime DataFim
        {
            get { return dataFim; }
            set { dataFim = value; }
        }

        public bool PossuiDataFim
        {
            get { return possuiDataFim; }
            set { possuiDataFim = value; }
        }

        public ModelosApresentacao Modelo
        {
            get { return modelo; }
            set { modelo = value; }
        }

        public string Mensagem
        {
            get { return mensagem; }
            set { mensagem = value; }
        }

        public int VelocidadeMensagem
        {
            get { return velocidadeMensagem; }
            set { velocidadeMensagem = value; }
        }

        public Hashtable ConteudoZonas
        {
            get { return conteudoZonas; }
            set { conteudoZonas = value; }
        }

        public String CodigoDepartamento
        {
            get { return codigoDepartamento; }
            set { codigoDepartamento = value; }
        }

        public int CodigoDispositivoMIT
        {
            get { return codigoDispositivoMIT; }
            set { codigoDispositivoMIT = value; }
        }

        public bool DesconsiderarDatasProgramacao
        {
            get { return desconsiderarDatasProgramacao; }
            set { desconsiderarDatasProgramacao = value; }
        }

        public bool TerminouProgramacao
        {
            get { return terminouProgramacao; }
            set { terminouProgramacao = value; }
        }

        public bool GradeRotaciona
        {
            get { return gradeRotaciona; }
            set { gradeRotaciona = value; }
        }

        public PosicaoDisplayEnum PosicaoDisplay
        {
            get { return posicaoDisplay; }
            set { posicaoDisplay = value; }
        }

        public bool GradeComSenha
        {
            get { return gradeComSenha; }
            set { gradeComSenha = value; }
        }


        public bool PopUpSenhaAtivo
        {
            get { return popUpSenhaAtivo; }
            set { popUpSenhaAtivo = value; }
        }

        public bool PausarListaMusica
        {
            get { return pausarListaMusica; }
            set { pausarListaMusica = value; }
        }

        public string ProxyConfiguracao
        {
            get { return proxyConfiguracao; }
            set { proxyConfiguracao = value; }
        }

        public string DiasSemana
        {
            get { return diasSemana; }
            set { diasSemana = value; }
        }

        public List<int> Noticias
        {
            get { return noticias; }
            set { noticias = value; }
        }
     
    }
}
