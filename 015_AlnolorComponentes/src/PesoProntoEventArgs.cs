namespace Alnolor.Componentes
{
    /// <summary>
    /// Holds one scale reading. The flags describe how Peso should be read: net or gross, sign,
    /// overload, motion and expansion.
    /// </summary>
    public struct PesoProntoEventArgs
    {
        #region Atributos_privados
        /// <summary>
        /// Peso and Tara are decimal, so they keep exact decimal values without binary rounding.
        /// </summary>
        private decimal FPeso;				//Peso Atual
        private decimal FTara;				//Tara Atual
        private int FIncrementos;			//Numero de Incrementos
        /// <summary>
        /// When true, Peso is net of Tara. When false, Peso is the gross weight.
        /// </summary>
        private bool FPesoLiquido;		//True para Peso Liquido, false para Peso Bruto
        /// <summary>
        /// The sign is carried by this flag together with Peso, so both must be read together.
        /// </summary>
        private bool FPesoNegativo;		//True para Peso Negativo, false para Peso Positivo
        private bool FSobrecarga;			//True para sobrecarga, false se Peso não está em sobrecarga
        /// <summary>
        /// When true, Peso was read while the scale was still moving.
        /// </summary>
        private bool FMovimento;			//True para Peso em Movimento, false para Peso Estável
        private bool FCapturaZeroRealizada;//True se a Captura de Zero foi realizada
        private bool FTeclaImprimir;		//True se a tecla Imprimir foi acionada
        private bool FExpandido;			//True se o peso está Expandido na Balanca (Zm)
        /// <summary>
        /// Meaningful only when PesoLiquido is true, and tells whether Tara was entered by hand.
        /// </summary>
        private bool FTaraManual;			//True se Peso Líquido informado foi manual
        #endregion
        #region Encapsulamento
        public bool PesoLiquido
        {
            get
            {
                return FPesoLiquido;
            }
            set
            {
                FPesoLiquido = value;
            }
        }

        public bool PesoNegativo
        {
            get
            {
                return FPesoNegativo;
            }
            set
            {
                FPesoNegativo = value;
            }
        }

        public bool Sobrecarga
        {
            get
            {
                return FSobrecarga;
            }
            set
            {
                FSobrecarga = value;
            }
        }

        public bool Movimento
        {
            get
            {
                return FMovimento;
            }
            set
            {
                FMovimento = value;
            }
        }

        public bool CapturaZeroRealizada
        {
            get
            {
                return FCapturaZeroRealizada;
            }
            set
            {
                FCapturaZeroRealizada = value;
            }
        }

        public bool TeclaImprimir
        {
            get
            {
                return FTeclaImprimir;
            }
            set
            {
                FTeclaImprimir = value;
            }
        }
        public bool Expandido
        {
            get
            {
                return FExpandido;
            }
            set
            {
                FExpandido = value;
            }
        }

        public bool TaraManual
        {
            get
            {
                return FTaraManual;
            }
            set
            {
                FTaraManual = value;
            }
        }

        /// <summary>
        /// Number of increments reported with the reading.
        /// </summary>
        public int Incrementos
        {
            get
            {
                return FIncrementos;
            }
            set
            {
                FIncrementos = value;
            }
        }

        public decimal Tara
        {
            get
            {
                return FTara;
            }
            set
            {
                FTara = value;
            }
        }

        public decimal Peso
        {
            get
            {
                return FPeso;
            }
            set
            {
                FPeso = value;
            }
        }
        #endregion
    }
}
