/*
 * Checks the hardware key for the running system. FazLeituraHardKey opens the key with uID, reads
 * it into infoHK and closes it, and HardHeyValida repeats that read on every call and rejects one
 * key type. ValidaSistema stores sistemaLogado on success, and LiberaSistema compares against it,
 * so a system is released only after validation or when sistemaLogado holds esFORCA.
 */
using System;
using System.Resources;

namespace Alnolor.Componentes
{
    public partial class LocalHardKey : HardKey
    {
        /// <summary>
        /// Stays null until a read succeeds, so DadosBalancaMGV must not be read before that.
        /// </summary>
        InfoHardKey infoHK;

        uint FuID;
        public uint uID
        {
            get { return FuID; }
            set { FuID = value; }
        }

        int FsistemaLogado;
        public int sistemaLogado
        {
            get { return FsistemaLogado; }
            set { FsistemaLogado = value; }
        }

        int _NumeroLicensasAtual = 0;
        public int NumeroLicensasAtual
        {
            get { return _NumeroLicensasAtual; }
            set { _NumeroLicensasAtual = value; }
        }

        /// <summary>
        /// True only when the key was read and its type differs from HardKeyCommerceServer; a
        /// failed read gives false.
        /// </summary>
        public bool HardHeyValida()
        {
            if (FazLeituraHardKey())
                return !(infoHK.tipoHardKey == (char)AcessoHK.HardKeyCommerceServer);
            else
                return false;            
        }

        public String DadosBalancaMGV
        {
            get { return infoHK.DadosBalancaMGV; }
        }

        /// <summary>
        /// When initialization fails, the key is not read, infoHK keeps its previous value and
        /// false is returned.
        /// </summary>
        public bool FazLeituraHardKey()
        {
            bool temHK = false;
            AcessoHK HK = new AcessoHK();
            if (HK.InicializaHardKey(uID))
            {
                Byte[] abResult = new Byte[1024];
                HK.LeKey(abResult, abResult.Length);
                infoHK = new InfoHardKey();
                infoHK.Carrega(abResult);
                HK.FinalizaUsoKey();
                temHK = true;
            }
            return temHK;
        }

        /// <summary>
        /// Returns 1 when the key is valid and Sistema matches the system stored by ValidaSistema
        /// or the stored value is esFORCA, otherwise 0.
        /// </summary>
        public override int LiberaSistema(int Sistema)
        {
            int retorno = 0;
            if (HardHeyValida())
            {
                if((sistemaLogado == Sistema) || (sistemaLogado == (Int32)EnumSistemaLogado.esFORCA))
                    retorno = 1;
            }
            return retorno;
        }

        /// <summary>
        /// Returns 0 when the key is invalid; Software and Codigo must not be null, as Equals is
        /// called on them.
        /// </summary>
        public override int ValidaSistema(int Sistema, String Software, String Codigo)
        {
            NumeroLicensasAtual = 0;
            int retorno = 0;
            if (HardHeyValida())
            {
                retorno = 13; //HK do proprietario invalida!
                // Only the first kept licence is checked: a wrong software gives 13, a right
                // software with a wrong code gives 14, both right give 1.
                if (infoHK.licencas.Count > 0)
                {
                    if (Software.Equals(infoHK.licencas[0].software))
                    {
                        retorno = 14; //validando software, nao tem esse cod. Software...
                        if (Codigo.Equals(infoHK.licencas[0].codigo))
                        {
                            sistemaLogado = Sistema;
                            retorno = 1;
                            NumeroLicensasAtual = infoHK.licencas[0].numLicencas;
                        }
                    }

                }
            }
            return retorno;
        }
    }
}
