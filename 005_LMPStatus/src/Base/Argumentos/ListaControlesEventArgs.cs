/*
 * Event data that carries a list of controls: frBase raises it through OnFormularioInvalido with
 * the controls recorded by Invalida during one ValidaDados pass, holding that same list rather
 * than a copy.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace LMPStatus.Base.Argumentos
{
    public class ListaControlesEventArgs : EventArgs
    {
        private IList<Control> FListaControles;

        public IList<Control> ListaControles { get { return FListaControles; } set { FListaControles = value; } }

        public ListaControlesEventArgs(IList<Control> controles)
        {
            FListaControles = controles;
        }
    }
}
