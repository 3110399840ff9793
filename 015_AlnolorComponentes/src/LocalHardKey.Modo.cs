namespace Alnolor.Componentes
{
    public partial class LocalHardKey
    {
        /// <summary>
        /// Registra a hardkey de uID como hardkey do servidor de licenças: true quando a hardkey
        /// foi lida e é do tipo servidor.
        /// </summary>
        public bool DefineHardkeyServidor()
        {
            return HardKeyDoTipo(true);
        }

        /// <summary>
        /// Registra a hardkey de uID como hardkey local: true quando a hardkey foi lida e não é do
        /// tipo servidor.
        /// </summary>
        public bool DefineHardkeyLocal()
        {
            return HardKeyDoTipo(false);
        }

        private bool HardKeyDoTipo(bool servidor)
        {
            if (!FazLeituraHardKey())
                return false;
            return (infoHK.tipoHardKey == (char)AcessoHK.HardKeyCommerceServer) == servidor;
        }
    }
}
