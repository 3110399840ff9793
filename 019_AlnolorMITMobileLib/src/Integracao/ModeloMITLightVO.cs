/*
 * Carries one model's description, its regions, grid and display settings, store database name and
 * initial data as a single object that DataContract serialization can send or receive.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Alnolor.MIT.MobileLib.Enumerates;

namespace Alnolor.MIT.MobileLib.Integracao
{
    /// <summary>
    /// Only properties marked DataMember are serialized, so a new property without that attribute
    /// is silently left out.
    /// </summary>
    [DataContract]
    public class ModeloMITLightVO
    {
        [DataMember]
        public string Descricao { get; set; }

        [DataMember]
        public List<RegiaoModeloMITLightVO> Regioes { get; set; }

        [DataMember]
        public ModeloGrade EnumModelo { get; set; }

        [DataMember]
        public PosicaoDisplayEnum DisposicaoDisplay { get; set; }

        [DataMember]
        public string NomeBancoDaLojaEmUso { get; set; }

        [DataMember]
        public string DataSerial { get; set; }

        [DataMember]
        public List<DadosIniciaisModelos> DadosIniciaisModelos { get; set; }

        [DataMember]
        public string ImagemSemConexao { get; set; }
    }
}
