/*
 * Turns the raw bytes read from a hardware key into a few readable values. The nested structs
 * mirror the key's byte layout field by field. Pack = 1 means no padding is inserted, so each
 * field starts right after the previous one. Carrega lays the buffer over TInfoHK, then copies out
 * the serial number, the key type, the licence slots holding both a software and a code, and the
 * scale data. The properties keep those values for callers to read after Carrega has run.
 */
using System;
using System.Runtime.InteropServices;

namespace Alnolor.Componentes
{
    class InfoHardKey
    {
        /// <summary>
        /// Serial-number block of 16 bytes: 3 for milesegundos, six 2-byte fields and one planta
        /// byte, in this order.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TNSerie
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] milesegundos;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public byte[] minutos;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public byte[] hora;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public byte[] segundos;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public byte[] mes;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public byte[] ano;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public byte[] dia;
            public byte planta;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TMSG
        {
            public Byte TipoHK;
            public Byte Autenticada;
            public Byte CKSAnterior;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public Byte[] Reservado;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TMaxDataValidade
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public Byte[] dia;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public Byte[] mes;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public Byte[] ano;
        }

        /// <summary>
        /// One licence slot of 32 bytes (1 + 4 + 2 + 1 + 6 + 1 + 1 + 16); field order fixes the
        /// byte offsets, so reordering shifts every later field.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TLicencaAlnolor
        {
            public Byte NumLicencas;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public Byte[] Software;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public Byte[] Codigo;
            public Byte NumUtilizacoes;
            public TMaxDataValidade Validade;
            public Byte CKSValido;
            public Byte Reservado;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public Byte[] Funcionalidades;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TInfoUpdateMGV
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public Byte[] DadosBalanca;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 17)]
            public Byte[] DataExpiracao;
            public Byte Estado;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 17)]
            public Byte[] UltimaDataUtilizacao;
            public Byte ErroUtilizacao;
        }
         
        /// <summary>
        /// Whole key record; with Pack = 1 it comes to 424 bytes, so Carrega cuts the 1024-byte
        /// buffer from LocalHardKey down to 424 before mapping.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TInfoHK
        {
            public TNSerie NS;
            public Byte CKS;
            public Byte Conexoes;
            public Byte TipoDeHK;
            public TMSG MSG;
            /// <summary>
            /// Exactly 10 slots, matching the fixed loop bound in Carrega; changing one requires
            /// changing the other.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst=10)]
            public TLicencaAlnolor[] Licencas;
            public Byte QtdAlteracoes;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public Byte[] ChaveCripto;
            public Int32 Porta;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public Byte[] AjustePorta;

            public Byte Licenca;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public Byte[] Software;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public Byte[] Codigo;

            public TInfoUpdateMGV InfoUpdateMGV;
                
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public Byte[] Reservado;

        }


        private string _DadosBalancaMGV;
        public string DadosBalancaMGV
        {
            get { return _DadosBalancaMGV; }
            set { _DadosBalancaMGV = value; }
        }

        private string FnumeroSerie;
        public string numeroSerie
        {
            get { return FnumeroSerie; }
            set { FnumeroSerie = value; }
        }

        private ListaLicencas Flicencas;
        public ListaLicencas licencas
        {
            get { return Flicencas; }
            set { Flicencas = value; }
        }

        private char FtipoHardKey;
        public char tipoHardKey
        {
            get { return FtipoHardKey; }
            set { FtipoHardKey = value; }
        }

        /// <summary>
        /// Fills numeroSerie, tipoHardKey, licencas and DadosBalancaMGV from one key buffer; each
        /// call replaces the licence list with a new one.
        /// </summary>
        public void Carrega(byte[] dadosRec)
        {
            InfoHardKey.TInfoHK thkRec = new InfoHardKey.TInfoHK();
            object rec = thkRec;
            // A buffer longer than the record is trimmed to the record size; a shorter one is
            // passed on unchanged.
            if (Marshal.SizeOf(thkRec) < dadosRec.Length)
                System.Array.Resize<Byte>(ref dadosRec, Marshal.SizeOf(thkRec));
            // The record is boxed into rec so the by-ref call can hand back the filled structure,
            // which is then unboxed.
            Metodos.ByteArrayToStructure(dadosRec, ref rec);
            thkRec = (InfoHardKey.TInfoHK)rec;
            // The serial is built from all 16 bytes of NS re-serialized, planta included, not from
            // one field.
            numeroSerie = Metodos.ConvertByteListToString(Metodos.StructureToByteArray(thkRec.NS));

            tipoHardKey = (char)thkRec.TipoDeHK;
            licencas = new ListaLicencas();
            licencas.Clear();
            // Empty slots are skipped, so the list can hold 0 to 10 entries and list indexes need
            // not match slot numbers.
            for (int i = 0; i < 10; i++)
            {
                Licenca licenca = new Licenca();
                licenca.numLicencas = thkRec.Licencas[i].NumLicencas;
                // NUL padding is removed, so a 4-byte field holding two characters yields a
                // 2-character string.
                licenca.software = (Metodos.ConvertByteListToString(thkRec.Licencas[i].Software)).Replace("\0", String.Empty);
                licenca.codigo = (Metodos.ConvertByteListToString(thkRec.Licencas[i].Codigo)).Replace("\0", String.Empty);
                // A slot is kept only when both software and code contain non-blank text;
                // numUtilizacoes and validade are not filled here.
                if ((licenca.software.Trim() != "") && (licenca.codigo.Trim() != ""))
                    licencas.Add(licenca);
            }
            // Only the 15-byte DadosBalanca field of the MGV block is exposed; the other MGV
            // fields are not copied out.
            DadosBalancaMGV = (Metodos.ConvertByteListToString(thkRec.InfoUpdateMGV.DadosBalanca)).Replace("\0", String.Empty);
        }
    }
}
