/*
 * Keeps one shared ConfiguracaoMITTO for the player and stores it as a hidden binary file in the
 * common data area, inside the folder named by ConstantesMIT.PASTA_CONFIGURACAO. The single
 * controller is created on the first read of Instancia, and its constructor loads that file; if
 * nothing can be read, it keeps a default object. Saving runs Serealiza, which encrypts the Data,
 * IPServidorMITManager and Senha fields in place and then writes the object. Deserealiza then
 * reads the file back, decrypts the same three fields and swaps in the fresh copy. Reads go
 * through a SerializationBinder that rejects types outside an allowed set, and I/O or format
 * errors are logged rather than thrown.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Alnolor.Componentes;
using Alnolor.MIT.Player;
using Alnolor.MIT.Player.VO;

namespace Alnolor.MIT.Player
{
    public class ConfiguracaoController
    {
        #region Contrução do objeto

        /// <summary>
        /// Null until the first read of Instancia, which fills it.
        /// </summary>
        private static ConfiguracaoController _Instancia;
        /// <summary>
        /// Guards only the write in the ConfiguracaoMIT setter; the getter reads without taking it.
        /// </summary>
        private static readonly object lockerConfiguracao = new object();

        /// <summary>
        /// The first read runs the private constructor, which already touches the disk to load the
        /// stored configuration.
        /// </summary>
        public static ConfiguracaoController Instancia
        {
            get
            {
                if (_Instancia == null)
                {
                    _Instancia = new ConfiguracaoController();
                }
                return _Instancia;
            }
        }
        #endregion

        #region Registro de configuração

        /// <summary>
        /// Starts as a default object, so the property holds a usable instance even when no file
        /// exists or the file cannot be read.
        /// </summary>
        private ConfiguracaoMITTO _ConfiguracaoMIT = new ConfiguracaoMITTO();

        public ConfiguracaoMITTO ConfiguracaoMIT
        {
            get
            {
                return _ConfiguracaoMIT;
            }
            set
            {
                // Assigning the instance already held does nothing; only a different reference
                // takes the lock and replaces the field.
                if (!ReferenceEquals(_ConfiguracaoMIT, value))
                {
                    lock (lockerConfiguracao)
                    {
                        _ConfiguracaoMIT = value;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the outcome of the write alone; the read-back that follows does not change the
        /// return value.
        /// </summary>
        public Boolean SalvaConfiguracao()
        {
            Boolean ret = false;

            // Serealiza encrypts fields of this same object in place, so after the write the held
            // configuration carries encrypted Data, IPServidorMITManager and Senha.
            ConfiguracaoMITTO configuracao = ConfiguracaoMIT;

            ret = Serealiza(configuracao);

            // Reading the file back gives a decrypted copy that replaces the object Criptografa
            // altered; a null result leaves the held object as it is.
            Deserealiza(out configuracao);
            if (!ReferenceEquals(configuracao, null))
                ConfiguracaoMIT = configuracao;

            return ret;
        }

        /// <summary>
        /// Private, so the only instance comes from Instancia; a missing or unreadable file keeps
        /// the default from the field initializer.
        /// </summary>
        private ConfiguracaoController()
        {
            ConfiguracaoMITTO configuracao;
            Deserealiza(out configuracao);
            if (!ReferenceEquals(configuracao, null))
                ConfiguracaoMIT = configuracao;
        }

        /// <summary>
        /// Writes to the common data area, then the PASTA_CONFIGURACAO folder, then
        /// NOME_DO_ARQUIVO_DE_CONFIGURACAO. It returns true once the object has been serialized
        /// into the stream; an exception before that point is logged and gives false.
        /// </summary>
        private Boolean Serealiza(ConfiguracaoMITTO configuracao)
        {
            String diretorio = InfoProduto.AreaSalvacaoDadosComum();

            Boolean ret = false;

            try
            {
                String caminhoConfiguracao = String.Format(@"{0}\{1}\",
                                                           diretorio,
                                                           ConstantesMIT.PASTA_CONFIGURACAO);

                // The Hidden attribute is applied only when the folder is created here; a folder
                // that already exists keeps its attributes.
                if (!Directory.Exists(caminhoConfiguracao))
                {
                    DirectoryInfo dir = Directory.CreateDirectory(caminhoConfiguracao);

                    dir.Attributes = FileAttributes.Hidden;
                }

                String arquivo = RetornaNomeArquivoCfg(diretorio);

                using (FileStream fs = new FileStream(arquivo, FileMode.OpenOrCreate))
                {

                    BinaryFormatter bf = new BinaryFormatter();

                    // Changes the caller's object: the three fields become encrypted digit strings
                    // before serialization, which is why SalvaConfiguracao reloads afterwards.
                    Criptografa(configuracao);

                    bf.Serialize(fs, configuracao);

                    ret = true;
                }

                // Assigning Attributes replaces every attribute the file had with Hidden alone.
                FileInfo f = new FileInfo(arquivo);
                f.Attributes = FileAttributes.Hidden;
            }
            catch (Exception ex)
            {
                // Only the method name and exception message are logged; the exception itself is
                // discarded.
                LoggerApp.GeraLogErro(MethodBase.GetCurrentMethod().Name, ex.Message);
            }
            return ret;
        }

        /// <summary>
        /// Método que criptografa dados confidenciais da configuração
        /// </summary>
        /// <param name="configuracao"></param>
        private void Criptografa(ConfiguracaoMITTO configuracao)
        {
            // Null or empty fields stay as they are. Deserealiza applies the same emptiness test
            // before decrypting, so both methods must cover the same three fields.
            if (!String.IsNullOrEmpty(configuracao.Data))
                configuracao.Data = Criptografia.Criptografa(configuracao.Data);
            if (!String.IsNullOrEmpty(configuracao.IPServidorMITManager))
                configuracao.IPServidorMITManager = Criptografia.Criptografa(configuracao.IPServidorMITManager);
            if (!String.IsNullOrEmpty(configuracao.Senha))
                configuracao.Senha = Criptografia.Criptografa(configuracao.Senha);
        }

        /// <summary>
        /// Builds the path both Serealiza and Deserealiza use. The folder part already ends in a
        /// backslash and the format adds another before the file name.
        /// </summary>
        private string RetornaNomeArquivoCfg(string diretorio)
        {
            String caminhoConfiguracao = String.Format(@"{0}\{1}\",
                                                       diretorio,
                                                       ConstantesMIT.PASTA_CONFIGURACAO);

            String arquivo = String.Format(@"{0}\{1}", caminhoConfiguracao, ConstantesMIT.NOME_DO_ARQUIVO_DE_CONFIGURACAO);

            return arquivo;
        }

        /// <summary>
        /// Gives the file's last write time, or DateTime.MinValue when the file is absent, so
        /// MinValue marks a missing file.
        /// </summary>
        private DateTime RetornaDataArquivoCfg(string diretorio)
        {
            FileInfo f = new FileInfo(RetornaNomeArquivoCfg(diretorio));

            if (f.Exists)
            {
                return f.LastWriteTime;
            }

            return DateTime.MinValue;
        }

        /// <summary>
        /// Sets configuracao to null first, so a missing folder or file returns false with null.
        /// True is returned only after the object is read and its fields are decrypted.
        /// </summary>
        private Boolean Deserealiza(out ConfiguracaoMITTO configuracao)
        {
            String diretorio = InfoProduto.AreaSalvacaoDadosComum();

            configuracao = null;
            Boolean ret = false;

            try
            {
                String caminhoConfiguracao = String.Format(@"{0}\{1}\",
                                                           diretorio,
                                                           ConstantesMIT.PASTA_CONFIGURACAO);

                if (Directory.Exists(caminhoConfiguracao))
                {
                    String arquivoCFG = RetornaNomeArquivoCfg(diretorio);

                    if (File.Exists(arquivoCFG))
                    {
                        using (FileStream fs = new FileStream(arquivoCFG, FileMode.Open))
                        {

                            BinaryFormatter bf = new BinaryFormatter();
                            // Every type named in the stream passes through ConfiguracaoBinder; a
                            // rejected type throws, which ends the read in the catch below.
                            bf.Binder = new ConfiguracaoBinder();

                            // If the root object is some other allowed type, the cast throws
                            // InvalidCastException, which is also caught and logged.
                            configuracao = (ConfiguracaoMITTO)bf.Deserialize(fs);
                            // Each non-empty field is decrypted with the same key Criptografa
                            // used; a value that fails to decrypt throws and is logged.
                            if (!String.IsNullOrEmpty(configuracao.IPServidorMITManager))
                                configuracao.IPServidorMITManager = Criptografia.Descriptografa(configuracao.IPServidorMITManager);
                            if (!String.IsNullOrEmpty(configuracao.Data))
                                configuracao.Data = Criptografia.Descriptografa(configuracao.Data);

                            if (!String.IsNullOrEmpty(configuracao.Senha))
                                configuracao.Senha = Criptografia.Descriptografa(configuracao.Senha);
                            ret = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogErro(MethodBase.GetCurrentMethod().Name, ex.Message);
            }
            return ret;
        }

        /// <summary>
        /// Restringe os tipos aceitos na leitura do arquivo de configuração.
        /// </summary>
        private sealed class ConfiguracaoBinder : SerializationBinder
        {
            /// <summary>
            /// Returns the resolved type only when it is not a delegate and comes from
            /// ConfiguracaoMITTO's own assembly or from an accepted core-library namespace. Every
            /// other outcome throws SerializationException.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Type.GetType returns null for a name it cannot resolve, and the next check turns
                // that into a rejection.
                Type tipo = Type.GetType(String.Format("{0}, {1}", typeName, assemblyName));

                // Runs before the assembly checks, so delegate types are refused even from the
                // accepted assemblies.
                if (tipo == null || typeof(Delegate).IsAssignableFrom(tipo))
                    throw new SerializationException("Tipo não permitido no arquivo de configuração.");

                // Any non-delegate type from the configuration type's own assembly is accepted
                // with no namespace check.
                if (tipo.Assembly == typeof(ConfiguracaoMITTO).Assembly)
                    return tipo;

                // From the core library, only the System, System.Collections and
                // System.Collections.Generic namespaces are accepted, except object-reference
                // holder types; sub-namespaces such as System.IO fail the exact match.
                if (tipo.Assembly == typeof(object).Assembly &&
                    !typeof(IObjectReference).IsAssignableFrom(tipo) &&
                    (tipo.Namespace == "System" || tipo.Namespace == "System.Collections" || tipo.Namespace == "System.Collections.Generic"))
                    return tipo;

                // Types from any other assembly, or from disallowed core-library namespaces, end
                // here.
                throw new SerializationException("Tipo não permitido no arquivo de configuração.");
            }
        }
        #endregion
    }
}
