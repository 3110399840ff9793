/*
 * Describes an item with its department, prices, promotion flags and display columns as a data
 * contract. It embeds a whole DepartamentoVO rather than a department code.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Alnolor.MIT.Comuns.VO
{
    /// <summary>
    /// Classe de valor ItemVO.
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.VO")]
    public class ItemVO : PadraoVO
    {
        /// <summary>
        /// Itens filhos de um item composto, pela posição; não é enviado pelo serviço.
        /// </summary>
        public Dictionary<int, ItemVO> itensFilhosCompostos { get; set; }

        [DataMember]
        public string Codigo { get; set; }

        [DataMember]
        public int ColunaExibicaoItemPrincipal { get; set; }

        [DataMember]
        public DepartamentoVO Departamento { get; set; }

        [DataMember]
        public string Descricao { get; set; }

        /// <summary>
        /// The four column values are plain ints that default to 0, and nothing in this type
        /// validates them.
        /// </summary>
        [DataMember]
        public int ItemColuna01 { get; set; }

        [DataMember]
        public int ItemColuna02 { get; set; }

        [DataMember]
        public int ItemColuna03 { get; set; }

        [DataMember]
        public int ItemColuna04 { get; set; }

        /// <summary>
        /// ItemComposto is only a flag, and it is never checked against whether
        /// itensFilhosCompostos has any entries.
        /// </summary>
        [DataMember]
        public bool ItemComposto { get; set; }

        [DataMember]
        public int Ordem { get; set; }

        /// <summary>
        /// Prices are float, so a value such as 9.99 is held only approximately. PrecoPromocao is
        /// kept independently of the Promocao flag.
        /// </summary>
        [DataMember]
        public float Preco { get; set; }

        [DataMember]
        public float PrecoPromocao { get; set; }

        [DataMember]
        public bool Promocao { get; set; }

        /// <summary>
        /// This flag is stored alongside PrecoPromocao with no logic here that links the two.
        /// </summary>
        [DataMember]
        public bool ValorEmPromocaoInformadoNoItem { get; set; }
    }
}
