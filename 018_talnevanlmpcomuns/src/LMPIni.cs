/*
 * Holds the debug switches read from LMP.ini in the common data area. The static constructor loads
 * them once, and VerificaSePrecisaRecarregar reloads them whenever the file's last write time
 * changes. Each key is read with the value already in memory as its default. A missing or empty
 * key is written back to the file with that default, so the file fills itself in on the first
 * load.
 */
using System;
using Alnolor.Componentes;
using Alnolor.Componentes.Logger;
using Alnolor.LogAlnolor.TOs;
using System.IO;

namespace talnevan.lmp.comuns
{
    public static class LMPIni
    {
        public const String ARQUIVO_INI = "LMP.ini";
        private static IniFile _arqIni;
        private static DateTime _ultimaAlteracaoArquivo;
        public static bool GeraLogDebug { set; get; }
        public static bool DebugAttFirmware { set; get; }
        public static bool GeraLogDebugFeedback { set; get; }

        static LMPIni()
        {
            _arqIni = null;
            _ultimaAlteracaoArquivo = DateTime.MinValue;
            GeraLogDebug = false;
            DebugAttFirmware = false;
            GeraLogDebugFeedback = false;

            VerificaSePrecisaRecarregar();
        }

        /// <summary>
        /// Compares the file's LastWriteTime with the time seen at the last load. While the file
        /// does not exist, CarregaIni runs on every call.
        /// </summary>
        public static void VerificaSePrecisaRecarregar()
        {
            String caminhoArquivoInit = Metodos.CompositeFullPath(InfoProduto.AreaSalvacaoDadosComumInterop(), ARQUIVO_INI);
            FileInfo infoArquivoIni = new FileInfo(caminhoArquivoInit);

            if (infoArquivoIni.Exists)
            {
                if (_ultimaAlteracaoArquivo != infoArquivoIni.LastWriteTime)
                {
                    _ultimaAlteracaoArquivo = infoArquivoIni.LastWriteTime;
                    CarregaIni();
                }
            }
            else
            {
                CarregaIni();
            }
        }

        /// <summary>
        /// Rebuilds the IniFile handle and reads the three flags in order. A read or conversion
        /// error is logged as fatal, and the flags after the failing one keep their previous
        /// values.
        /// </summary>
        public static void CarregaIni()
        {
            try
            {
                _arqIni = new IniFile(Metodos.CompositeFullPath(InfoProduto.AreaSalvacaoDadosComumInterop(), ARQUIVO_INI));

                GeraLogDebug = LeChaveComDefault("config", "GeraLogDebug", GeraLogDebug);
                DebugAttFirmware = LeChaveComDefault("config", "DebugAttFirmware", DebugAttFirmware);
                GeraLogDebugFeedback = LeChaveComDefault("config", "GeraLogDebugFeedback", GeraLogDebugFeedback);
            }
            catch (Exception ex)
            {
                Logger.GeraLog(ex.ToString(), CategoriaLogAplicacao.Erro_Fatal);
            }
        }

        /// <summary>
        /// Writes through the handle created by CarregaIni; this does not reload the properties.
        /// </summary>
        public static void Save(String secao, String chave, String valor)
        {
            _arqIni.WriteValue(secao, chave, valor);
        }

        /// <summary>
        /// Returns the key parsed as a boolean. Example: an empty GeraLogDebug with default false
        /// writes "False" and returns false, while a value such as "yes" makes Convert.ToBoolean
        /// throw into CarregaIni's catch.
        /// </summary>
        private static Boolean LeChaveComDefault(String s, String chave, Boolean valorPadrao)
        {
            String valor = _arqIni.ReadValue(s, chave, String.Empty);
            if (String.IsNullOrEmpty(valor))
            {
                // If writing the default fails, valor stays empty and the conversion below throws.
                try
                {
                    _arqIni.WriteValue(s, chave, valorPadrao.ToString());
                    valor = valorPadrao.ToString();
                }
                catch { }
            }
            Boolean ret = Convert.ToBoolean(valor);
            return ret;
        }

        /// <summary>
        /// Integer variant of the same read-or-write-default rule; a non-numeric value throws from
        /// Convert.ToInt32.
        /// </summary>
        private static Int32 LeChaveComDefault(String s, String chave, Int32 valorPadrao)
        {
            String valor = _arqIni.ReadValue(s, chave, String.Empty);
            if (String.IsNullOrEmpty(valor))
            {
                try
                {
                    _arqIni.WriteValue(s, chave, valorPadrao.ToString());
                    valor = valorPadrao.ToString();
                }
                catch { }
            }
            Int32 ret = Convert.ToInt32(valor);
            return ret;
        }

        /// <summary>
        /// String variant: returns the stored text as it is, or the default after writing it.
        /// </summary>
        private static String LeChaveComDefault(String s, String chave, String valorPadrao)
        {
            String valor = _arqIni.ReadValue(s, chave, String.Empty);
            if (String.IsNullOrEmpty(valor))
            {
                try
                {
                    _arqIni.WriteValue(s, chave, valorPadrao.ToString());
                    valor = valorPadrao.ToString();
                }
                catch { }
            }
            String ret = valor;
            return ret;
        }

    }
}
