/*
 * Carries up to three strings, one object and one flag to event handlers as an EventArgs. Each
 * constructor fills only its own subset of fields. The other fields keep their defaults of empty
 * string, null and false, and all five can still be changed through the properties.
 */
using System;

namespace Alnolor.Componentes.Eventos
{
    public class EventoPadrao : EventArgs
    {
        public string Arg1
        {
            get
            {
                return this.FArg1;
            }
            set
            {
                this.FArg1 = value;
            }
        }
        public string Arg2
        {
            get
            {
                return this.FArg2;
            }
            set
            {
                this.FArg2 = value;
            }
        }
        public string Arg3
        {
            get
            {
                return this.FArg3;
            }
            set
            {
                this.FArg3 = value;
            }
        }
        public object Arg4
        {
            get
            {
                return this.FArg4;
            }
            set
            {
                this.FArg4 = value;
            }
        }
        public bool Arg5
        {
            get
            {
                return this.FArg5;
            }
            set
            {
                this.FArg5 = value;
            }
        }

        private string FArg1 = string.Empty;
        private string FArg2 = string.Empty;
        private string FArg3 = string.Empty;
        /// <summary>
        /// Typed as object, so a handler has to cast it back to whatever type the raiser stored.
        /// </summary>
        private object FArg4 = null;
        private bool FArg5 = false;

        /// <summary>
        /// Construtor que recebe parametros personaliados.
        /// </summary>
        public EventoPadrao(string arg1, string arg2, string arg3)
        {
            // A null argument is stored as null and replaces the empty-string default.
            this.FArg1 = arg1;
            this.FArg2 = arg2;
            this.FArg3 = arg3;
        }

        /// <summary>
        /// Construtor que recebe parametros personaliados.
        /// </summary>
        public EventoPadrao(string arg1)
        {
            this.FArg1 = arg1;
        }

        public EventoPadrao(string arg1, object arg4)
        {
            this.FArg1 = arg1;
            this.FArg4 = arg4;
        }     

        /// <summary>
        /// Leaves all three strings as empty strings and Arg4 as null.
        /// </summary>
        public EventoPadrao(bool arg5)
        {
            this.FArg5 = arg5;
        }
    }
}
