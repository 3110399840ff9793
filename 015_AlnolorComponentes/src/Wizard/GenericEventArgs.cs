using System;
using System.ComponentModel;

namespace Alnolor.Componentes.Wizard
{
    /// <summary>
    /// Argumento de evento generico com um valor do tipo T
    /// </summary>
    public class GenericEventArgs<T> : EventArgs
    {
        private T _Valor;

        public GenericEventArgs(T valor)
        {
            _Valor = valor;
        }

        public T Valor
        {
            get { return _Valor; }
        }
    }

    /// <summary>
    /// Argumento de evento generico que pode ser cancelado
    /// </summary>
    public class GenericCancelEventArgs<T> : CancelEventArgs
    {
        private T _Valor;

        public GenericCancelEventArgs(T valor)
        {
            _Valor = valor;
        }

        public T Valor
        {
            get { return _Valor; }
        }
    }
}
