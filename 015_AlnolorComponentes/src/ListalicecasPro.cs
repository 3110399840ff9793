/*
 * Defines the licence record copied out of the key and a typed list of them built on
 * CollectionBase, where each method forwards to the inner List after casting to or from Licenca.
 */
using System;
using System.Collections;

namespace Alnolor.Componentes
{
    public struct Licenca
    {
        int FnumLicencas;
        public int numLicencas
        {
            get { return FnumLicencas; }
            set { FnumLicencas = value; }
        }

        string Fsoftware;
        public string software
        {
            get { return Fsoftware; }
            set { Fsoftware = value; }
        }

        string Fcodigo;
        public string codigo
        {
            get { return Fcodigo; }
            set { Fcodigo = value; }
        }

        int FnumUtilizacoes;
        public int numUtilizacoes
        {
            get { return FnumUtilizacoes; }
            set { FnumUtilizacoes = value; }
        }

        string Fvalidade;
        public string validade
        {
            get { return Fvalidade; }
            set { Fvalidade = value; }
        }
    }
    class ListaLicencas : System.Collections.CollectionBase
    {
        /// <summary>
        /// The getter returns a copy of the stored struct, so changing a licence in place requires
        /// assigning a whole new value through the setter.
        /// </summary>
        public Licenca this[int index]
        {
            get
            {
                return (Licenca)this.List[index];
            }

            set
            {
                this.List[index] = value;
            }
        }

        public int Add(Licenca value)
        {
            return this.List.Add(value);
        }

        /// <summary>
        /// Licenca is a struct, so IndexOf, Remove and Contains match entries by the default value
        /// equality over all five fields, not by reference.
        /// </summary>
        public int IndexOf(Licenca value)
        {
            return this.List.IndexOf(value);
        }

        public void Insert(int index, Licenca value)
        {
            this.List.Insert(index, value);
        }

        public void Remove(Licenca value)
        {
            this.List.Remove(value);
        }

        public bool Contains(Licenca value)
        {
            return this.List.Contains(value);
        }

    }
}
