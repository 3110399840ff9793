/*
 * Carries one item record: code and description, price and promotional price, a table code, a
 * sequence number, a date, three department fields and an ordering value. Each private field is
 * read and written only through a matching property with no checks. Any value is stored as given,
 * including null strings, negative prices or duplicate ordering numbers. The item points to its
 * table and department only by these codes and numbers and holds no reference to those objects.
 */
using System;

namespace Alnolor.MIT.Player.VO
{
    public class ItemInfo
    {
        string codigoTabela;
        int sequencial;
        /// <summary>
        /// DateTime is a value type, so an item whose date was never set holds DateTime.MinValue,
        /// not null.
        /// </summary>
        DateTime data;
        string codigo;
        string descricao;
        /// <summary>
        /// Decimal keeps exact base-10 amounts, so a price such as 1.10 is stored without binary
        /// rounding. An unset price is 0m.
        /// </summary>
        decimal preco;
        bool promocao;
        /// <summary>
        /// Nothing ties this value to Promocao. It may hold an amount while Promocao is false, or
        /// be 0 while it is true.
        /// </summary>
        decimal precoPromocao;
        int sequencialDepartamento;
        string codigoDepartamento;
        string descricaoDepartamento;
        /// <summary>
        /// Plain int with no uniqueness check, so two items can share the same Ordem.
        /// </summary>
        int ordem;
        bool promocaoRetaguarda = false;
                
        public string CodigoTabela
        {
            get { return codigoTabela; }
            set { codigoTabela = value; }
        }

        public int Sequencial
        {
            get { return sequencial; }
            set { sequencial = value; }
        }

        public DateTime Data
        {
            get { return data; }
            set { data = value; }
        }

        public string Codigo
        {
            get { return codigo; }
            set { codigo = value; }
        }

        public string Descricao
        {
            get { return descricao; }
            set { descricao = value; }
        }

        public decimal Preco
        {
            get { return preco; }
            set { preco = value; }
        }

        public bool Promocao
        {
            get { return promocao; }
            set { promocao = value; }
        }

        public decimal PrecoPromocao
        {
            get { return precoPromocao; }
            set { precoPromocao = value; }
        }

        public int SequencialDepartamento
        {
            get { return sequencialDepartamento; }
            set { sequencialDepartamento = value; }
        }

        public string CodigoDepartamento
        {
            get { return codigoDepartamento; }
            set { codigoDepartamento = value; }
        }

        public string DescricaoDepartamento
        {
            get { return descricaoDepartamento; }
            set { descricaoDepartamento = value; }
        }

        public int Ordem
        {
            get { return ordem; }
            set { ordem = value; }
        }

        public bool PromocaoRetaguarda
        {
            get { return promocaoRetaguarda; }
            set { promocaoRetaguarda = value; }
        }
    }
}
