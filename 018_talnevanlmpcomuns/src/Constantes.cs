namespace talnevan.lmp.comuns
{
    /// <summary> 
    /// Classe de constantes utilizadas pela LMP.
    /// </summary> 
    public class Constantes
    {

        // Construtor
        private Constantes()
        { }

        /// <summary>
        /// Event log names. LogHK writes to its own "LMP_Service" log and source instead.
        /// </summary>
        public const string NOME_LOG = "Application";
        public const string NOME_SOURCE_LOG = "LMPService";

        // Constantes auxiliares de tratamento de erro
        public const int QTD_INFO_LICENCAS = 20;	// Quantidade de informações do vetor de licenças
        /// <summary>
        /// Compared as a character, not as a number.
        /// </summary>
        public const char VERSAO_OK = '1'; //Versão ok do pedido
        /// <summary>
        /// Compared against the byte value of a key's TipoHK field. Only keys of this type are
        /// returned by ControleHK.InicializaHardKey.
        /// </summary>
        public const byte HARDKEY_SERVIDOR = 16;
        public const char DADO_PENDENTE = '6'; //Dado pendente de Ultima Utilização
        public const int INDEX_BYTE_CONTROLE_LICENCAS	= 49;

        /// <summary>
        /// Times are in milliseconds. 1000 is 1 s, 1000 * 10 is 10 s, and 1000 * 60 * 60 is
        /// 3,600,000, or 1 hour.
        /// </summary>
        public const int TEMPO_VERIFICACAO_LICENCAS = 1000;
        public const int TEMPO_VERIFICACAO_INICIAL_LICENCAS = 1000 * 10; // Tempo de verificao inicial
        public const int TEMPO_PARA_VERIFICAR_LICENCAS = 1000 * 60 * 60;

        // Software EasyLink
        public const string SOFTWARE_EASYLINK = "ELWB";
        public const string CODIGO_EASYLINK = "00";

        // Licença das balanças (código de estoque e software comparados por LicencasHK.InsereBalanca)
        public const string BANTOL_INFBAN07_NUMERO_ESTOQUE = "INFBAN07";
        public const string BANTOL_INFBAN07_NOME_SOFTWARE = "BANTOL";

        // Tratamento de Log
        public const string MASCARA_DATA_COMPLETA = "dd/mm/yyyy hh:nn:ss";

        // Tamanho Mensagem
        public const int TamanhoDaMensagem = 48;

        // Opção de pedido
        public const string OPC_LICENCAS = "60";
        /// <summary>
        /// Request option codes are two-character strings, compared as text.
        /// </summary>
        public const string OPC_LICENCAS_V2 = "84";
        public const string OPC_CONEXOES_BAL = "61";
        public const string OPC_CONEXOES_SISTEMAS = "62";

        public const string OPC_UTILIZACAO_BAL_PEDIDO = "90";
        public const string OPC_UTILIZACAO_BAL_RETORNO = "91";

        public const string OPC_BAL_LIBERADA = "94";

        public const string OPC_UTILIZACAO_SYS_PEDIDO = "96";
        public const string OPC_UTILIZACAO_SYS_RETORNO = "98";

        public const string OPC_LIBERA_SYS_PEDIDO = "97";
        /// <summary>
        /// Shares "98" with OPC_UTILIZACAO_SYS_RETORNO, so this reply code alone does not tell the
        /// two apart.
        /// </summary>
        public const string OPC_LIBERA_SYS_RETORNO = "98";

        public const string OPC_VERSAO_SERVIDOR = "89";
        public const string OPC_FUNCION_SYS = "47";

        public const string OPC_ESTADO_CONECTIVIDADE = "88";

        public const string OPC_RESET_LICENCA_LMP = "83";

        public const int MAXIMO_DIAS_MSG_IOT_ANTES_APAGAR = 3;

        // Azure AD
        public const string AZURE_AD_ESCOPO_MS_DEFAULT = "https://graph.microsoft.com/.default";
        public const string AZURE_AD_REDIRECT_URI_NATIVE = "https://login.microsoftonline.com/common/oauth2/nativeclient";
        public const string AZURE_AD_TENANT_CONTAS_COMUNS = "common";

        /// <summary>
        /// These are static fields, not constants, so they can be reassigned at run time.
        /// </summary>
        /// <summary>
        /// Canais da cloud (priralix.iot.cloud.prix.core.Constantes.Canais) pelo nome Constantes.Canais.
        /// </summary>
        public static class Canais
        {
            public static string CanalAdministrativo(string ambiente) => priralix.iot.cloud.prix.core.Constantes.Canais.CanalAdministrativo(ambiente);
            public static string CanalCloudPrix(string ambiente) => priralix.iot.cloud.prix.core.Constantes.Canais.CanalCloudPrix(ambiente);
        }

        public struct PedidoResultado
        {
            public static char RESULTADO_OK = '1';
            public static char RESULTADO_NOK = '0';
        }

        public struct PedidoRetorno
        {
            public static char NOK_Valida_Libera = '0';
            public static char OK_Valida_Libera = '1';
            public static char NOK_Licencas = '2';
            public static char NOK_Software = '3';
            public static char NOK_Versao = '4';
            public static char NOK_Terminal = '5';
        }

        public struct RespostaRetorno
        {
            public static char LimiteConexoesAtingido = 'L'; 
            public static char FalhaVerificarIP = 'E'; 
            public static char Sucesso = 'S'; 
        }

        public struct Backup
        {
            /// <summary>
            /// 1000 * 60 is 1 minute; 1000 * 10 is 10 seconds.
            /// </summary>
            public const int TEMPO_VERIF_BACKUP = 1000 * 60;
            public const int TEMPO_VERIF_FILA_ENVIO_BACKUP = 1000 * 10;
            public const int TEMPO_CONSULTA_BACKUP_SALVO = 1000;
        }

        /// <summary>
        /// Estrutura que define os atributos da instalação LMP.
        /// </summary>
        public struct LMPInstallation
        {
            /// <summary>
            /// Nome do arquivo que contém dados da instalação LMP.
            /// </summary>
            public const string STR_ARQUIVO_DADOS_INSTALACAO = "dadosInstalacao.txt";
            /// <summary>
            /// Nome do arquivo que contém a versão da LMP.
            /// </summary>   
            public const string STR_XML_VERSAO = @"versao.xml";
            /// <summary>
            /// Diretório de log da LMP, localizado em SYSTEM.
            /// </summary>  
            public const string STR_NOME_PASTA_LOG = "LOG";
            /// <summary>
            /// Caminho da chave de registro que contém os dados de instalação da LMP relativos à desinstalação.
            /// </summary>
            public const string STR_CHAVE_DADOS_INSTALACAO_LMP = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
            /// <summary>
            /// Nome do arquivo S9091.INI.
            /// </summary>
            public const string STR_ARQUIVO_INI_LMP_S9091 = "S9091.INI";
            /// <summary>
            /// Nome da aplicação LMP.
            /// </summary>
            public const string STR_NOME_APP = "LMP";
            /// <summary>
            /// Nome do arquivo que contém os dados de parâmetros da comunicação nos sistemas.
            /// </summary>
            public const string STR_ARQUIVO_LMP_INI = "LMP.ini";
            /// <summary>
            /// Nome do arquivo que contém os dados de Informações do Servidor.
            /// </summary>
            public const string STR_ARQUIVO_LMP_MCinfo_TXT = "MCinfo.txt";
            /// <summary>
            /// Nome do arquivo que contém os dados de monitoração de estado dos balanças e sistemas.
            /// </summary>
            public const string STR_ARQUIVO_LMP_STATUS = "status.txt";
            /// <summary>
            /// Nome do arquivo que contém os dados de Liberações das licenças.
            /// </summary>
            public const string STR_ARQUIVO_LMP_LIF = "LIF.txt";
            /// <summary>
            /// Nome do arquivo de Configuração do Banco de Dados.
            /// </summary>
            public const string STR_ARQUIVO_LMP_CFGBD = "CFGBD.INI";
            /// <summary>
            /// Nome do arquivo que contém os dados do Log do ultimo Backup feito automaticamente pela LMP.
            /// </summary>
            public const string STR_ARQUIVO_LOG_ULTIMO_BACKUP = "logUltimoBackup.ini";
            /// <summary>
            /// Nome do arquivo com Configurações da Aplicação.
            /// </summary>
            public const string STR_ARQUIVO_LMP_LINGUAGEM = @"LMPConfig.json";
        }

#region Tokens Azure

        /// <summary>
        /// One set of tokens per environment (Dev, Homolog, Oficial), matching the environments
        /// that PortalFunctionsBackup chooses between.
        /// </summary>
        public static string RecebeBackupIntermediarioFunctionTokenDev { get => "PHYGcÁqà!QÁWSÀ$$8Tréü2584ÁS904BD=12-B3=89089=31¢swÁ¤ÉàÍùs¬$²²c¬$$"; }
        public static string PedidoSalvaBackupFunctionTokenDev { get => "PnhÁGqQÈà!QWSÁèÍùùs¬$8T24Ãc472=812/$=AB4C-43¡Ã-31/0-0F[3=//9§Zé²9|DB3\\381E/33z[e"; }
        public static string ConsultaHistoricoTarefaSalvaBackupFunctionTokenDev { get => "PpnhÀGùqcàé=QWS=DB7396/8-Àr=D»82372§3<DAB7-§/3·B3£15-39y6¹8a²ÓÎ¶15|C0¡74/§38¡CS¡314¡¡32¡1"; }

        public static string RecebeBackupIntermediarioFunctionTokenHomolog { get => "pnhÌqùÊàÒQÖWs¡ÒÒBÚ26l4ª£=E3-=7C374·/=B793437¬74778ä®47-2210¡/=62§Aws£³¨Fòb9s$üA"; }
        public static string PedidoSalvaBackupFunctionTokenHomolog { get => "PÑÑtùôÀQÀWSÅù$$8TÈé125=ÁZ¥2=ws£=1AC2-28£7ª-39083»32¶2d$$¶dDs$$"; }
        public static string ConsultaHistoricoTarefaSalvaBackupFunctionTokenHomolog { get => "PÑÑnÑhÉ$qqÆ§wSÉWÉ$4TäÖ27432¬-74B¬-2DADñ-À-=A-28/7/¶d¡¬ÐùùÑÑ"; }

        public static string RecebeBackupIntermediarioFunctionTokenOficial { get => "PTÉñï§²HHçÔTsÓWÀèèÙÙúùr584éòr§é#=Ç3ÖÙs¡cÚÙòbs$üA"; }
        public static string PedidoSalvaBackupFunctionTokenOficial { get => "phÁGqWQÐÇSByµÝéackuù$$8Tréü374§-3·7-B54C4277B£=43£1-392½A-B4=ùôÀPÑÑ"; }
        public static string ConsultaHistoricoTarefaSalvaBackupFunctionTokenOficial { get => "queryistoricoTarefa[Salvaupû$$8Tréü×·³2¡»045$$«83$$<7×·³4-7¼9080¼vw½¡u2¾Þ$$Þ7b$$5|AB¡127150/ée"; }

        #endregion
    }
}
