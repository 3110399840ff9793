/*
 * Holds the LMP cloud-licence settings and moves them between the 32-bit view of
 * HKEY_LOCAL_MACHINE\Software\LMP and, optionally, a device table reached through each licence's
 * connection string. Salva writes the flags and the licence list, storing each item as Base64 of
 * its JSON joined by '|', and can then upsert the principal device row for each licence.
 * CarregaDoRegistro reverses the registry part, choosing between a single-device layout and the
 * list layout by the stored Versao. The last two methods update that same principal row, found by
 * Principal = "1", after contact with the cloud.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.Win32;
using Newtonsoft.Json;
using Alnolor.Componentes;
using talnevan.lmp.comuns.Log;
using talnevan.lmp.comuns.Negocio;
using talnevan.lmp.comuns.TOs;

namespace talnevan.lmp.comuns
{
    /// <summary>
    /// Instances are plain holders: nothing is read from the registry or database until
    /// Le/CarregaDoRegistro or Salva is called. DadosLicencaLMP starts as an empty list, so the
    /// loops in Salva work on a new instance.
    /// </summary>
    public class ConfiguracaoLMP
    {
        #region Atributos

        /// <summary>
        /// Referência se utiliza ou não a licença cloud
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool fLicencaCloud;
        /// <summary>
        /// Versão da informação de licença
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int fVersao;
        /// <summary>
        /// AmbienteIoT = Ambiente utilizado no IoT (Dev, Homolog, Prod)
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string fAmbienteIoT;
        /// <summary>
        /// referência se gera log de dispositivo IoT
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool fGeraLogIoT;

        /// <summary>
        /// Dados de Licença, validade e forma de comunicação com Licença e Nuvem
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<DadoLicencaLMP> fDadosLicencaLMP = new List<DadoLicencaLMP>();

        #endregion Atributos

        #region Propriedades

        public bool LicencaCloud
        {
            get { return fLicencaCloud; }
            set { fLicencaCloud = value; }
        }

        /// <summary>
        /// Only CarregaDoRegistro sets this. Salva ignores it and always writes 1, so a save
        /// followed by a load yields Versao = 1 and the list layout.
        /// </summary>
        public int Versao
        {
            get { return fVersao; }
            set { fVersao = value; }
        }

        /// <summary>
        /// Must be non-null before Salva, because RegistryKey.SetValue rejects a null value.
        /// CarregaDoRegistro leaves it unchanged when the registry entry is missing.
        /// </summary>
        public string AmbienteIoT
        {
            get { return fAmbienteIoT; }
            set { fAmbienteIoT = value; }
        }

        public bool GeraLogIoT
        {
            get { return fGeraLogIoT; }
            set { fGeraLogIoT = value; }
        }
        /// <summary>
        /// Order matters: Salva also writes the first item as the separate IdDevice, ChaveDevice
        /// and LicencasAtuais values.
        /// </summary>
        public List<DadoLicencaLMP> DadosLicencaLMP
        {
            get { return fDadosLicencaLMP; }
            set { fDadosLicencaLMP = value; }
        }
        #endregion Propriedades

        #region Métodos que salvam e leem dados do arquivo com configurações no Registro.

        /// <summary>
        /// Registry exceptions are not caught here; they propagate to the caller, and the database
        /// step is then skipped.
        /// </summary>
        public void Salva(bool gravaNoBanco)
        {
            // Both write and read use the 32-bit registry view, so 32-bit and 64-bit processes see
            // the same LMP key.
            using (RegistryKey baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32))
            {
                using (RegistryKey softwareKey = baseKey.OpenSubKey(@"Software", true))
                {
                    // CreateSubKey opens the LMP key if it exists or creates it, so a first save
                    // works on a machine without the key.
                    using (RegistryKey chaveLMP = softwareKey.CreateSubKey(Constantes.LMPInstallation.STR_NOME_APP, RegistryKeyPermissionCheck.ReadWriteSubTree))
                    {
                        // SetValue stores booleans as strings such as "True", which
                        // Convert.ToBoolean parses back on load.
                        chaveLMP.SetValue("LicencaCloud", LicencaCloud);
                        // Acts as the list-layout marker: CarregaDoRegistro treats any non-zero
                        // Versao as '|'-separated Base64 entries.
                        chaveLMP.SetValue("Versao", 1);
                        chaveLMP.SetValue("AmbienteIoT", AmbienteIoT);
                        chaveLMP.SetValue("GeraLogIoT", GeraLogIoT);

                        string dadosEmBase64 = string.Empty;
                        bool primeiro = true;
                        foreach (DadoLicencaLMP item in DadosLicencaLMP)
                        {
                            string dadosSerializados = JsonConvert.SerializeObject(item);
                            // The Base64 alphabet has no '|', so JSON text that contains '|'
                            // cannot break the separator used on load.
                            string dadosEmBase64item = Convert.ToBase64String(Metodos.ConvertStringToByteList(dadosSerializados));
                            // Each entry is followed by '|'. For example, two items give
                            // "AAA|BBB|", and an empty list stores an empty string.
                            dadosEmBase64 = dadosEmBase64 + dadosEmBase64item + "|";

                            // Only the first item feeds the single-device values read when Versao
                            // is 0. With an empty list those values keep whatever the key already
                            // held.
                            if (primeiro)
                            {
                                chaveLMP.SetValue("IdDevice", item.Id);
                                chaveLMP.SetValue("ChaveDevice", item.Chave);
                                chaveLMP.SetValue("LicencasAtuais", item.LicencasAtuais);
                                primeiro = false;
                            }
                        }

                        chaveLMP.SetValue("DadosLicencaLMP", dadosEmBase64);

                    }
                }
            }

            // Runs after every registry key is closed, so the registry is already fully written
            // even if this database step fails.
            if (gravaNoBanco)
            {
                RegistraDadosNoBanco();
            }
        }

        /// <summary>
        /// Upserts the row found by Principal = "1" in each licence's database. Items
        /// without a connection string are skipped.
        /// </summary>
        private void RegistraDadosNoBanco()
        {
            foreach (DadoLicencaLMP item in DadosLicencaLMP)
            {
                if (!string.IsNullOrEmpty(item.StringConexao))
                {
                    // Creates a new business object for each licence and disposes it after use,
                    // since each item can point at a different database.
                    using (DispositivoIoTNegocio negocio = new DispositivoIoTNegocio())
                    {
                        negocio.StringConexao = item.StringConexao;
                        // Localiza positions Entidade on the row whose Principal column is "1".
                        // When no such row exists, Novo prepares a fresh entity to insert.
                        bool alterou = negocio.Localiza("Principal", "1");
                        if (!alterou)
                        {
                            negocio.Novo();
                        }

                        // The row is written only when its DeviceId differs from the licence Id.
                        // An unchanged principal row is not saved, so its other fields are not
                        // refreshed.
                        if (negocio.Entidade.DeviceId != item.Id)
                        {
                            negocio.Entidade.Codigo = item.Id;
                            negocio.Entidade.DeviceId = item.Id;
                            negocio.Entidade.Chave = item.Chave;
                            negocio.Entidade.Principal = true;
                            negocio.Entidade.SituacaoCadastro = talnevan.lmp.comuns.Enums.EnumSituacaoCadastroDispositivo.Cadastrado;
                            negocio.Entidade.TipoDispositivo = priralix.iot.cloud.prix.core.Enums.EnumProdutoTALNEVAN.LMP;
                            bool salvou = negocio.Salva();
                            if (!salvou)
                            {
                                // Null-conditional access keeps the message buildable when either
                                // error slot is empty.
                                string mensagem = negocio.UltimaExcecao?.ToString() + Environment.NewLine + negocio.UltimoErroOcorrido?.ToString();
                                LoggerLMP.GeraLog("Erro ao Salvar Configurações de Cloud no Banco de Dados" + mensagem, Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
                            }
                        }
                    }
                }
                else
                {
                    // A missing connection string is reported only when debug logging is on;
                    // otherwise the item is skipped silently.
                    if (LMPIni.GeraLogDebug)
                    {
                        LoggerLMP.GeraLog($"Não preenchido dados de StringConexao para {item.Id}", Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
                    }
                }
            }
        }

        /// <summary>
        /// Does the same as CarregaDoRegistro. Nothing is reset first, so a value keeps its current
        /// content wherever the registry has no entry.
        /// </summary>
        public void Le()
        {
            CarregaDoRegistro();
        }

        /// <summary>
        /// No exception escapes this method. Errors from registry access, a missing value, or bad
        /// Base64 or JSON are logged, and the object keeps whatever was loaded up to that point.
        /// </summary>
        public void CarregaDoRegistro()
        {
            try
            {
                using (RegistryKey baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32))
                {
                    using (RegistryKey softwareKey = baseKey.OpenSubKey(@"Software"))
                    {
                        using (RegistryKey chaveLMP = softwareKey.OpenSubKey(Constantes.LMPInstallation.STR_NOME_APP))
                        {
                            // A missing LMP key leaves every property untouched.
                            if (chaveLMP != null)
                            {
                                // Convert.ToBoolean turns a missing value (null) into false. The
                                // fields read next instead keep their previous value when absent.
                                LicencaCloud = Convert.ToBoolean(chaveLMP.GetValue("LicencaCloud"));

                                object valorGeraLogIoT = chaveLMP.GetValue("GeraLogIoT");
                                if (valorGeraLogIoT != null)
                                {
                                    GeraLogIoT = Convert.ToBoolean(valorGeraLogIoT);
                                }

                                object licencasAtuais = chaveLMP.GetValue("LicencasAtuais");
                                object ambienteIoT = chaveLMP.GetValue("AmbienteIoT");
                                if (ambienteIoT != null)
                                {
                                    AmbienteIoT = ambienteIoT.ToString();
                                }

                                // A missing Versao counts as 0, which selects the single-device
                                // layout below.
                                object versao = chaveLMP.GetValue("Versao");
                                if (versao != null)
                                {
                                    Versao = Convert.ToInt32(versao);
                                }
                                else
                                {
                                    Versao = 0;
                                }
                                if (Versao == 0)
                                {
                                    DadoLicencaLMP dados = new DadoLicencaLMP();
                                    // IdDevice and ChaveDevice must exist in this layout. If
                                    // either is missing, ToString is called on null, and the load
                                    // ends in the catch block.
                                    dados.Id = chaveLMP.GetValue("IdDevice").ToString();
                                    dados.Chave = chaveLMP.GetValue("ChaveDevice").ToString();
                                    if (licencasAtuais != null)
                                    {
                                        dados.LicencasAtuais = licencasAtuais.ToString();
                                    }
                                    // This branch appends without clearing the list, so loading
                                    // twice into the same instance yields two items.
                                    DadosLicencaLMP.Add(dados);
                                }
                                else
                                {
                                    // Here the list is rebuilt from scratch, so a repeated load
                                    // does not add items twice.
                                    DadosLicencaLMP.Clear();
                                    string[] dadosEmBase64 = chaveLMP.GetValue("DadosLicencaLMP").ToString().Split('|');
                                    foreach (string item in dadosEmBase64)
                                    {
                                        // Skips the empty trailing segment left by the final '|'
                                        // from Salva. For example, "AAA|BBB|" splits into three
                                        // parts and yields two items.
                                        if (!string.IsNullOrEmpty(item))
                                        {
                                            string dadosSerializados = Metodos.ConvertByteListToString(Convert.FromBase64String(item));
                                            DadoLicencaLMP dados = JsonConvert.DeserializeObject<DadoLicencaLMP>(dadosSerializados);
                                            DadosLicencaLMP.Add(dados);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerLMP.GeraLog("Erro ao Carregar Configurações de Cloud do Registro" + ex.ToString(), Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
            }
        }

        /// <summary>
        /// Registra que o intermediario conseguiu falar com a Function (tokens foram liberados)
        /// </summary>
        /// <param name="dadoLicenca"></param>
        public void RegistraFalhaConexaoCloud(DadoLicencaLMP dadoLicenca)
        {
           
            using (DispositivoIoTNegocio negocio = new DispositivoIoTNegocio())
            {
                negocio.StringConexao = dadoLicenca.StringConexao;
                // When the principal row is found, its FalhaComunicao flag is cleared. Salva is
                // called either way, and its result is not checked.
                bool alterou = negocio.Localiza("Principal", "1");
                if (alterou)
                {
                    negocio.Entidade.FalhaComunicao = false;
                }
                negocio.Salva();
            }
        }

        /// <summary>
        /// Aualiza informações estendidas
        /// </summary>
        /// <param name="dadoLicenca"></param>
        public void RegistraDadosEstendidos(DadoLicencaLMP dadoLicenca, cloud.zalvivik.LMP.Shared.TO.ContainerLicencasLMP containerLicencas = null, string containerLicencasSerializado = "")
        {
            // Does nothing when no container is passed, even if a serialized string is given.
            if(containerLicencas != null)
            {

                using (DispositivoIoTNegocio negocio = new DispositivoIoTNegocio())
                {
                    negocio.StringConexao = dadoLicenca.StringConexao;
                    bool alterou = negocio.Localiza("Principal", "1");
                    // Fields change only when the principal row exists. The serialized text is
                    // stored as given and is not rebuilt from containerLicencas.
                    if (alterou)
                    {
                        negocio.Entidade.ValidadeDataHora = containerLicencas.Vigencia;
                        // Without DadosEstendidos, the Ambiente column is set to null rather than
                        // kept.
                        if (containerLicencas.DadosEstendidos != null)
                        {
                            negocio.Entidade.Ambiente = containerLicencas.DadosEstendidos.Ambiente;
                        }
                        else
                        {
                            negocio.Entidade.Ambiente = null;
                        }
                        negocio.Entidade.FalhaComunicao = true;
                        negocio.Entidade.LicencasInformacoesEstendidas = containerLicencasSerializado;
                    }
                    negocio.Salva();
                    // Salva is called twice, and only the result of the second call is checked and
                    // logged.
                    bool salvou = negocio.Salva();
                    if (!salvou)
                    {
                        string mensagem = negocio.UltimaExcecao?.ToString() + Environment.NewLine + negocio.UltimoErroOcorrido?.ToString();
                        LoggerLMP.GeraLog("Erro ao atualizar dados de licença estendidas:" + mensagem, Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
                    }
                }
            }
        }
        #endregion Métodos

    }
}
