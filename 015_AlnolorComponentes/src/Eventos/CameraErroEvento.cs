/*
 * Event argument types that each carry a text message, set once in the constructor and read
 * through Mensagem: one base for ordinary camera notices and one for errors. The error base is
 * specialised for video creation, video capture and configuration validation failures, and the
 * configuration notice type derives from the plain base. Several subclasses have internal
 * constructors or are internal classes, so only this assembly can create them.
 */
using System;

namespace Alnolor.Componentes.Eventos
{
    public class CameraEvento : EventArgs
    {
        private string FMensagem;

        public string Mensagem
        {
            get { return FMensagem; }
        }

        public CameraEvento(string mensagem)
            :
            base()
        {
            FMensagem = mensagem;
        }
    }

    public class CameraErroEvento : EventArgs
    {
        private string FMensagem;

        public string Mensagem
        {
            get { return FMensagem; }
        }

        public CameraErroEvento(string mensagem)
            :
            base()
        {
            FMensagem = mensagem;
        }
    }

    public class CriacaoVideoErroEvento : CameraErroEvento
    {
        internal CriacaoVideoErroEvento(string mensagem)
            : 
            base(mensagem)
        {
        }
    }

    public class CapturaVideoErroEvento : CameraErroEvento
    {
        internal CapturaVideoErroEvento(string mensagem)
            :
            base(mensagem)
        {
        }
    }

    class NovoQuadroEvento : CameraErroEvento
    {
        private System.Drawing.Bitmap FQuadro;

        internal System.Drawing.Bitmap Quadro
        {
            get { return FQuadro; }
        }

        /// <summary>
        /// Passes an empty message to the base, so listeners read the frame from Quadro instead.
        /// </summary>
        internal NovoQuadroEvento(System.Drawing.Bitmap quadro)
            :
            base(string.Empty)
        {
            FQuadro = quadro;
        }
    }

    class ValidaConfiguracaoErroEvento : CameraErroEvento
    {
        public ValidaConfiguracaoErroEvento(string mensagem)
            :
            base(mensagem)
        {
        }
    }

    class ValidaConfiguracaoEvento : CameraEvento
    {
        public ValidaConfiguracaoEvento(string mensagem)
            :
            base(mensagem)
        {
        }
    }
}
