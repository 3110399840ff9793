/*
 * Groups an item's codes, description, prices, promotion flags, department and ordering fields.
 * Clone makes a copy with MemberwiseClone. Every field is a value type or an immutable string, so
 * the copy shares nothing mutable with the original.
 */
using System;
using Alnolor.MIT.Player.Util;

namespace Alnolor.MIT.Player.VO
{
    public class ItemInfo : ICloneable
    {
        public string CodigoTabela { get; set; }
        public int Sequencial { get; set; }
        public DateTime Data { get; set; }
        public string Codigo { get; set; }
        public string Descricao { get; set; }
        public decimal Preco { get; set; }
        public bool Promocao { get; set; }
        public decimal PrecoPromocao { get; set; }

        public int SequencialDepartamento { get; set; }
        public string CodigoDepartamento { get; set; }
        public string DescricaoDepartamento { get; set; }
        public string Ordem { get; set; }
        public int OrdemParaOrdenacao { get; set; }
        public bool PromocaoRetaguarda { get; set; }
        public double PrecoOrdenacao { get; set; }

        /// <summary>
        /// Returns object, so callers must cast the result back to ItemInfo.
        /// </summary>
        public object Clone()
        {
            return (this.MemberwiseClone());
        }
    }
}
