using System;
using Alnolor.MIT.MobileLib.Enumerates;
using Alnolor.MIT.MobileLib;

namespace Alnolor.MIT.MobileLib.VO
{
    /// <summary>
    /// Classe de valor da Tabela de Preço
    /// </summary>
    public class GradeCastProVO : PadraoVO
    {
        private string _Descricao;
        private DateTime _Data; //DataHora de digitação
        private ModeloGrade _Modelo;
        /// <summary>
        /// Free-form configuration text whose format is set by whatever code reads it.
        /// </summary>
        private string _DadosConfiguracao;

        /// <summary>
        /// Retorna a descrição do MIT
        /// </summary>
        public string Descricao
        {
            get { return _Descricao; }
            set { _Descricao = value; }
        }

        /// <summary>
        /// Retorna data da digitação
        /// </summary>
        public new DateTime Data
        {
            get { return _Data; }
            set { _Data = value; }
        }

        /// <summary>
        /// Retorna Modelo de Grade
        /// </summary>
        public ModeloGrade Modelo
        {
            get { return _Modelo; }
            set { _Modelo = value; }
        }

        /// <summary>
        /// Dados de configuração da grade
        /// </summary>
        public string DadosConfiguracao
        {
            get { return _DadosConfiguracao; }
            set { _DadosConfiguracao = value; }
        }
    }
}
