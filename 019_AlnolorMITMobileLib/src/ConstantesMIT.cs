using System;

namespace Alnolor.MIT.MobileLib
{
    public class ConstantesMIT
    {
        /// <summary>
        /// Declared static rather than const, so this port can be reassigned at runtime and every
        /// read sees the current value.
        /// </summary>
        public static int PORTA_SINOTICO = 10000;
        /// <summary>
        /// The {0} placeholder is filled through string.Format, so each call produces its own log
        /// file name.
        /// </summary>
        public static string ARQUIVO_LOG_SINOTICO = "LOG_SINOTICO-{0}.TXT";

        public const int TEMPO_OCIOSIDADE_MAXIMA_PLAYERW_SEGUNDOS = 10;

        public const uint IDProgramaHardkey = 0x57105414;
        public const string ProgramaHardkey = "MITM";
        public const string VersaoProgramaHardkey = "01";
        public const string KEY_HMACSHA256 = "<HMAC_KEY>";

        public const string ProgramaHardkeyLoja = "MITL";
        public const string ProgramaHardkeyGlobal = "MITG";
        public const uint IDProgramaHardkeyLojaEGlobal = 0xC47755F5;
        public const string VersaoProgramaHardkeyLojaEGlobal = "16";

        public const string STR_PERFIL_ADM = "ADM01"; //tem que ser igual ao perfil adm do SQL.

        public const string SEM_INFORMACAO = "---";

        /// <summary>
        /// Upper bound for a price as a float; a float keeps about seven significant digits, so
        /// 9999.99 is held only approximately.
        /// </summary>
        public const float MaiorPreco = 9999.99f; //número máximo ajustado em 10/03/2009

        /// <summary>
        /// Composite format strings for string.Format: a price of 5 gives "5.00", a department code
        /// of 7 gives "07" and a code of 42 gives "000042".
        /// </summary>
        public const string FormatoPreco = "{0:0.00}"; //formato preco
        public const string FormatoDepartamento = "{0:00}"; //formato departamento
        public const string FormatoCodBalanca = "{0:00}"; //formato código da balança
        public const string FormatoCodigo = "{0:000000}"; //formato código
        public const string FormatoConteudoWeb = "{0:00000}"; //formato código

        public const int SistemaMIT = 2009;

        //Atualmente o sistema somente irá controlar os updates na pasta src do MAN
        //Não havendo nenhum sub-sistema para exigecnias de OS correlatas
        public const string ArquivoUpdatePlayer = "UPDT.MIT";
        public const string PastaUpdatePlayer = "MITPLAYER_UPDT";
        public const string ArquivoUpdatePlayerExt = ".MIT";
        public const string ArquivoUpdatePlayerStatus = "ARQ_UPDT_OK.txt";
        public const string ArquivoUpdatePlayerW = "UPDTW.MIT";
        public const string ArquivoUpdateCastEasy = "UPDTCE.MIT";
        public const string ArquivoUpdateCastPro = "UPDTCP.MIT";

        // MITwEB
        public const string PastaUpdatePlayerW = @"WEB_SITES\wwwroot\update";
        public const string PastaTempUpdatePlayerW = @"WEB_SITES\wwwroot\update\_Temp";
        public const string SenhaDescompactacao = "<DECOMPRESSION_PASSWORD>";

        public const string ArquivoScriptAtualizacao = "ATUALIZAR.SQL";
        public const string ArquivoScriptAtualizacaoGlobal = "ATUALIZAR_GLOBAL.SQL";

        /// <summary>
        /// RetornoOK, UmNumero and SistemaMIT are plain named values; check every use before
        /// changing one.
        /// </summary>
        public const int RetornoOK = 1;
        public const int ZeroNumero = 0;
        public const int UmNumero = 1;

        public const string FormatoDataHora = "dd/MM/yyyy - HH:mm:ss";
        public const string FormatoDataHoraParaArquivo = "yyyy-MM-dd-HHmmss";

        //Parâmetros do MIT 6 para FTP
        public const string UsuarioFTP = "alnolor";
        public const string SenhaTabelaFTP = "<FTP_PASSWORD>";
        public const string ArquivoStatusTabelaMIT = "STATUS.STS";
        public const string ArquivoListaMidias = "MIDIAS.LST"; //arquivo de lista de midias enviado ao player (MIDIAPLAY).
        public const string ArquivoListaMidiasOrigem = "MIDIAS_ORI.LST";
        public const string ArquivoListaMidiasMusica = "MIDIAS_MUSICA.LST"; //arquivo de lista de midias enviado ao player (MIDIAPLAY).
        public const string ArquivoProgramacao = "PROGRAMACAO.LST"; //arquivo de programação enviado ao player (MIDIAPLAY).
        public const string ArquivoDadosListaMidias = "MIDIAS.DAT"; //arquivo de dados de midias enviado ao player (MIDIAPLAY).
        public const string ArquivoDadoMidiasMusica = "MIDIAS_MUSICA.DAT"; //arquivo de dados de midias enviado ao player (MIDIAPLAY).
        public const string ArquivoDadosProgramacao = "PROGRAMACAO.DAT"; //arquivo de dados de midias enviado ao player (MIDIAPLAY).
        public const string ArquivoConfiguracaoSistema = "CFG.SIS"; //arquivo de configuração do sistema enviado ao player (MIDIAPLAY).
        public const string ArquivoNoticias = "NOTICIAS.NOT"; //arquivo que contém lista dos títultos das noticias
        public const string ArquivoDadosNoticias = "NOTICIAS.DAT"; //arquivo que contém as noticias
        public const string ArquivoTabelaPreco = "CONF_TABELA.CONF";
        public const string ArquivoItens = "ITENS_TABELA.TAB";
        public const string ArquivoItensZip = "ITENS_TABELA.DAT";
        //Lado 6
        //Este arquivo é utilizado na fase de exportação dos departamentos para as lojas (MIT LOJA)
        public const string ArquivoLojas = "LOJAS.LST";

        //sem chars acentuados
        public const string DPT_CODIGO = "DPT_CODIGO";
        public const string DPT_NOME = "DPT_NOME";
        public const string DPT_SEQUENCIAL = "DPT_SEQUENCIAL";

        public const string GRD_SEQUENCIAL = "GRD_SEQUENCIAL";
        public const string GRD_CODIGO = "GRD_CODIGO";
        public const string GRD_DESCRICAO = "GRD_DESCRICAO";

        /// <summary>
        /// Control characters for copy and paste: code 3 is Ctrl+C and code 22 is Ctrl+V, as a text
        /// box reports them in its key events.
        /// </summary>
        public const char CARACTERE_COPIAR = (char)3;
        public const char CARACTERE_COLAR = (char)22;

        /// <summary>
        /// Frequência da manutenção de Log em dias
        /// </summary>
        public const int PERIODICIDADE_MANUTENCAO_LOG = 60;

        /// <summary>
        /// Frequência da manutenção de Log em dias
        /// </summary>
        public const int PERIODICIDADE_MANUTENCAO_BD = 60;

        /// <summary>
        /// Máximo número de registros de log no LOG BEVFE
        /// </summary>
        public const int MAX_REGISTROS_LOG = 300000;

        //arquivo de sinalização de recepçao para o ERP.
        //tanto para o primeiro sinalizador quanto para o segundo  utilizamos esse arquivo.
        public const string ArquivoSinalizacaoImportacao = "ITENS.OK";
        public const string ArquivoImportacaoItem = "ITENS.MIT"; //arquivo de pedido de item utilizado pelo ERP.
        public const string ArquivoPedidoImportacao = "ITENS.GERA"; //arquivo de pedido de item utilizado pelo ERP.
        public const string ArquivoImportacaoBalancas = "BALANCAS.MIT";
        public const string ArquivoImportacaoBalancasError = "BALANCAS.ERROR";

        //Atributos para comunicação com MIT_FEED
        public const string PASTA_CONTEUDO_WEB = "ConteudoWEB";
        public const int AlinhamentoTextoCentralizado = 1;
        public const int AlinhamentoTextoEsquerda = 2;
        /// <summary>
        /// Default row counts for a price table; the W variant has fewer rows, 12 against 17.
        /// </summary>
        public const int NumeroLinhasTabelaDefault = 17;
        public const int NumeroLinhasTabelaWDefault = 12;
        public const int NumeroColunasUm = 1;
        public const int NumeroColunasDois = 2;



        /// <summary>
        /// Valor default para o tempo de apresentação de cada iten no WEB
        /// </summary>
        public const int TEMPO_DE_APRESENTACAO_PADRAO = 5;

        //Pastas a serem utilizadas para o trânsito dos arquivos a serem adicionado/modificado na comunicação MIT Loja <=> MIT Manager
        public const string PastaPreparacao = @"{0}\DATA_TX\";
        /// <summary>
        /// The {0} is a base folder, so a base of C:\MIT gives C:\MIT\DATA_RX\; the trailing
        /// backslash lets a file name be appended directly.
        /// </summary>
        public const string PastaRecepcao = @"{0}\DATA_RX\";
        public const string PastaScripts = "SCRIPTS";
        /// <summary>
        /// Store folders are padded to four digits and MIT folders to six, so store 12 becomes
        /// 0012\.
        /// </summary>
        public const string PastaLoja = @"{0:0000}\";
        public const string PastaMIT = @"{0:000000}\";

        public const string DEFAULT_ARQ_ITENS_SMART = "CADTXT.TXT";
        public const string DEFAULT_ARQ_SETOR_SMART = "SETORTXT.TXT";

        //Comunicação cliente x servidor
        public const string DEFAULT_CHAVE_CRIPTO = "0000";
        public const int DEFAULT_PORTA_TCP = 9050;

        public const string ArquivoCfgComunicacaoMitManager = "CFG_COM_MIT_MAN.DAT";

        //Máscara de IP
        //Default com IP em branco
        //Fonte: http://regexlib.com/RETester.aspx?regexp_id=1126        
        public const string REGEX_IP_OR_EMPTY = @"^(\b(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\b)?$";
        /// <summary>
        /// Same IPv4 pattern as REGEX_IP_OR_EMPTY but without the outer optional group, so an empty
        /// string does not match here.
        /// </summary>
        public const string REGEX_IP = @"^(\b(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\b)$";

        /// <summary>
        /// SQL Server reports error 547 when a statement conflicts with a FOREIGN KEY or CHECK
        /// constraint.
        /// </summary>
        public const int ErroConstraint = 547;

        public const string ErroFirewall = "A porta {0} não foi adicionada ao firewall. Verifique esta pendência para não acontecer problemas de comunicação";
        public const string ErroAppFirewall = "O programa {0} não foi adicionada ao firewall. Verifique esta pendência para não acontecer problemas de comunicação";
        public const bool DEFAULT_UTILIZA_ICMP = false;
        public const int DEFAULT_PORTA_MIT_W = 5000;

        public const int DEFAULT_PORTA_TCP_WCF = 6015;
        public const int DEFAULT_PORTA_HTTP_WCF = 6010;

        public const bool DEFAULT_USA_TCP = true;
        public const bool DEFAULT_PERMITE_IP_REPETIDO = true;

        public const string LEGENDA_TECLADO = "Teclado";
        public const string LEGENDA_BALANCA = "Balança";

        public const string spFazBackup = "spFazBackupBD";

        public const string STR_DESCRICAO = "Descricao";
        public const string STR_SEQUENCIAL = "Sequencial";
        public const string PastaImportacao = "IMPORTACAO";
        public const string STR_MATC = "MATC.EXE";

        public const string NOME_SERVICO_MIT = "MitService7";
        public const string NOME_SERVICO_MONITOR = "MitServiceMonitor";
        public const string NOME_SERVICO_WCF = "MitServiceWCF";
        public const string NOME_SERVICO_WEB = "MitServiceWebHoster";


        public const string NOME_PROCESSO_MIT = "MIT_MAN";
        public const string NOME_PROCESSO_PLAYER = "MitPlayerW";
        public const string NOME_PROCESSO_SRV = "MIT_MAN_SRV7";
        public const string NOME_PROCESSO_SRV_WCF = "MIT_MAN_SRV_WCF";
        public const string NOME_PROCESSO_WEB_HOSTER = "MIT_MAN_SRV_WEB_HOSTER";

        //ateção atualizar COnfigurador.COnfigurarInstância quando mudar o valor.
        public const int QTD_DIGITOS_SENHA_FTP = 6;
        public const int QTD_DIGITOS_SENHA = 4;

        //ATENÇÃO: CASO AS CONSTANTES ABAIXO SEJAM ALTERADAS, DEVEM CONTINUAR _VALORES_ENTRE_ESSES_NUMEROS_
        //         OU O SISTEMA VAI PARAR DE PUXAR SENHAS ALEATÓRIAS
        public const int VALOR_MAXIMO_SENHA_2_DIGITOS = 99;
        public const int VALOR_MAXIMO_SENHA_3_DIGITOS = 999;
        public const int VALOR_MAXIMO_SENHA_PADRAO = 9999;

        public const int ZONA_NAO_INFORMADA = 0;
        public const int ZONA_PREVISAO_TEMPO = 999;

        /// <summary>
        /// Zone 0 is also the value of ZONA_NAO_INFORMADA, so an unset zone and the sound zone
        /// cannot be told apart by number.
        /// </summary>
        public const int ZONA_TOCA_SOM = 0; // Sempre igual a zero, pois quando a mensagem de chamada estiver em qualquer zona e for toca som deve chamar, obs: em pé de braço.

        public const string PASTA_IMAGENS = "IMAGENS";
        public const string PASTA_IMAGENS_PREVISAO_TEMPO = "PrevisaoDoTempo";
        public const string PLAYER_OPERANTE = "Operante";
        public const string PLAYER_INOPERANTE = "Inoperante";
        public const double INTERVALO_VERIFICACAO_STATUS_PLAYER = 20.0;
        public const string FORMATO_CELULA_TEMPO = "00:00:00";
        public const string PASTA_LOG_SINOTICO = @"\LOG\SINOTICO\";
        public const string PASTA_LOG = "LOG";

        public const string FORMATO_CODIGO_MIT = "{0:00000}";
        public const string FORMATO_OPCODE = "{0:00}";

        public const string PASTA_MGV6_MIT = @"MIT\";

        public const char TIPO_BALANCA = 'B';
        public const char TIPO_TECLADO = 'T';

        public const string PISCA_INFORMACAO = "S";
        public const string NAO_PISCA_INFORMACAO = "N";
        public const string SIM = "S";
        public const string NAO = "N";

        public const string PASTA_IMAGEM_MODELOS = "MODELOS";
        public const string FORMATO_NOME_ARQUIVO_MODELO = "modelo_{0}.jpg";

        public const string FORMATO_ARQ_EXPORTACAO_GRADE = "Exportacao_Grade_{0}";
        public const string FORMATO_ARQ_EXPORTACAO_DEPARTAMENTO = "Exportacao_Departamento_{0}";
        public const string FORMATO_ARQ_EXPORTACAO_CONTEUDO_WEB = "Exportacao_ConteudoWEB_{0}";
        public const string FORMATO_ARQ_EXPORTACAO_MIDIA = "Exportacao_Midia_{0}";
        public const string FORMATO_ARQ_EXPORTACAO_TABELA_PRECO = "Exportacao_TabelaPreco_{0}";
        public const string FORMATO_ARQ_EXPORTACAO_NOTICIA = "Exportacao_Noticia_{0}";
        public const string FORMATO_ARQ_EXPORTACAO_CARTAZ = "Exportacao_Cartaz_{0}";
        public const string PASTA_EXPORTACAO = "EXPORTACAO";

        public const string STR_CHAVE_JA_PERGUNTOU_SOBRE_NETSH = "PerguntouSeQuerRodarNetsh";
        public const string STR_CHAVE_DADOS_INSTALACAO_MIT = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";

        public const string SenhaFTPAlterada = "Senha do FTP foi alterada";
        public const string IP_ALTERADO = "Alterada para o IP {0}";
        public const string DESATIVADA = "Desativada";
        public const string ATIVADA = "Ativada";

        public const string STR_SUGESTAO_BANCO = "MIT_7_{0:0000}";
        public const string STR_PASTA_SCRIPT = @"Scripts";
        public const string STR_NM_ARQ_CRIACAO_BD = @"MITMANAGER.sql";

        /// <summary>
        /// Retorna o numero da loja base do cluster (-1)
        /// </summary>
        public const int BASE_CENTRAL = -1;
        public const int QtdeDiasSemana = 7;

        public const int AtualizacaoIntegral = 3;
        public const int AtualizacaoNoticia = 2;
        public const int AtualizacaoItem = 1;
        public const int SemAtualizacao = -1;

        public const string TipoAtualizacaoIntegral = "I";
        public const string TipoAtualizacaoParcial = "P";

        public const string ExtensaoTabela = ".TAB";
        public const string ExtensaoNoticia = ".NOT";

        //Zip passa a ser protegido por senha
        public const string Senha_ZIP = "<ZIP_PASSWORD>";

        //Caracter separador
        public const string SEPARADOR_PONTO = ".";
        public const string SEPARADOR_VIRGULA = ",";
        public const string SEPARADOR_PONTO_VIRGULA = ";";
        /// <summary>
        /// One character per weekday, 0 through 6, for seven days in all, matching QtdeDiasSemana.
        /// </summary>
        public const string TODOS_DIAS_SEMANA = "0123456";

        public const string BALANCAS = "Balanças: ";
        public const string ZERO_ZERO = "00";

        //String querys mensageiro
        public const string FILTRO_MIT = "MIT_SEQUENCIAL = {0}";

        public const string FILTRO_MIT_CAST_PRO = "MCP_SEQUENCIAL = {0}";

        public const string FILTRO_MIT_PLAYER_LIGHT = "MPL_SEQUENCIAL = {0}";
        public const string FILTRO_DEPTO = "DPT_SEQUENCIAL = {0}";

        /// <summary>
        /// These filters are fragments placed inside a SQL WHERE clause, and {0} is inserted as
        /// text. The HISTORICO variants leave out rows where HSA_DESISTIR equals 1.
        /// </summary>
        public const string FILTRO_MIT_PLAYER_LIGHT_HISTORICO = "MPL_SEQUENCIAL = {0} AND HSA_DESISTIR <> 1";
        public const string FILTRO_DEPTO_HISTORICO = "DPT_SEQUENCIAL = {0} AND HSA_DESISTIR <> 1";
        public const string FILTRO_COMPARTILHADA_HISTORICO = "HSA_DESISTIR <> 1";

        public const string FILTRO_CONTROLE_SENHA = "CDS_SEQUENCIAL = {0}";

        public const string FILTRO_LISTA_HASH = "LIS_HASH = {0}";
        public const string FILTRO_LISTA_SENHA = "LIS_SEQUENCIAL = {0}";
        public const string FILTRO_LISTA_DESCRICAO = "LIS_SENHA = {0}";
        public const string FILTRO_LISTA_TIPO = "LIS_TIPO = {0}";
        public const string FILTRO_LISTA_MIT_LIGHT_TIPO = "MPL_SEQUENCIAL = {0} and LIS_TIPO = {1}";
        public const string FILTRO_LISTA_DEPTO_TIPO = "DPT_SEQUENCIAL = {0} and LIS_TIPO = {1}";


        public const string FILTRO_HISTORICO_SENHA_PREFERENCIAL_ID = "HSA_SEQUENCIAL = {0}";
        /// <summary>
        /// Only the hash and GUID filters put their value in single quotes; the others expect a
        /// number.
        /// </summary>
        public const string FILTRO_HISTORICO_SENHA_PREFERENCIAL_HASH = "HSA_HASH = '{0}'";
        public const string FILTRO_HISTORICO_TIPO = "HSA_TIPO = {0}";
        public const string FILTRO_HISTORICO_MIT_LIGHT_TIPO = "MPL_SEQUENCIAL = {0} and HSA_TIPO = {1}";
        public const string FILTRO_HISTORICO_DEPTO_TIPO = "DPT_SEQUENCIAL = {0} and HSA_TIPO = {1}";

        public const string FILTRO_INFORMACOES_VIDEO_MIDIA = "MID_SEQUENCIAL = {0}";

        public const string FILTRO_SENHA_COMPARTILHADA = "SCT_SEQUENCIAL = {0}";

        public const string FILTRO_TOTEM_SENHA = "TTS_SEQUENCIAL = {0}";
        public const string FILTRO_TOTEM_SENHA_GUID = "TTS_GUID = '{0}'";

        public const string FILTRO_CONTEUDO_TOTEM = "CTT_SEQUENCIAL = {0}";

        public const string FILTRO_VAZIO = "Sem filtro";
        public const string TODOS_REGISTROS = "*";
        public const string PRIMEIRO_REGISTRO = "TOP 1 *";
        /// <summary>
        /// With 10 for {0} and "*" for {1} this produces TOP(10) *, the same form as
        /// PRIMEIRO_REGISTRO.
        /// </summary>
        public const string NUMERO_CUSTOMIZADO_REGISTROS = "TOP({0}) {1}";
        /// <summary>
        /// -1 marks an absent integer value; it is also the value of BASE_CENTRAL and
        /// SemAtualizacao.
        /// </summary>
        public const int NULO_INT = -1;

        //Quantidade de itens do array
        public const int COLUNAS_ARRAYS_RSS = 2;

        public const int COLUNA_TITULO = 0;
        public const int COLUNA_TEXTO = 1;

        public const string EXTENSAO_JPG = ".jpg";

        //Quantidade de caracteres para formatação do código do depto.
        public const int QTDE_CARACTERES_CODIGO_DEPTO = 2;
        public const int QTDE_CARACTERES_CODIGO = 6;
        public const int QTDE_CARACTERES_CODIGO_BALANCA = 2;
        public const int INICIO_BARRAS_PROGRESSO = 0;

        //Dimensões de shut down para botões.
        public const int ALTURA_SHUT_DOWN_8 = 660;
        public const int LARGURA_SHUT_DOWN_16 = 1240;
        public const int ALTURA_SHUT_DOWN_12 = 723;
        public const int LARGURA_SHUT_DOWN_10 = 793;
        public const int LARGURA_ZERO = 0;
        public const int ALTURA_ZERO = 0;

        public const string EXP_INCOMPATIBILIDADE_NAVEGADOR = "Este aplicativo não pode ser ativado pelo Administrador Interno";
        public const string MSG_INCOMPATIBILIDADE_NAVEGADOR = "Este aplicativo não pode ser ativado pelo Administrador Interno. Defina outro navegador padrão, ou utilize outro usuário do sistema";

        public const int PORTA_TSCAN = 8880;

        //(SQLServerException: Arithmetic overflow error converting expression to data type int.) .NET SqlClient Data Provider
        public const string NOME_ARQ_CFG_BKP = "ConfigbkpMIT.DAT";
        public const string STR_SQL_ASYNC = ";async=true";

        public const string StringFormatacaoArquivoBackup = "{0}_{1}.BAK";
        public const string StringFormatacaoDataBackup = "ddMMyy_HHmm";
        public const string PrefixoArquivoBackup = "Backup_";
        public const string BancoMaster = "master";


        public const int TEMPO_VERIF_BACKUP = 10000;
        public const int TEMPO_VERIF_BACKUP_LOG_MIT_W = 60000;

        public const string ARQ_SYS_INFO = "SYS.TXT";
        public const string ARQ_SYS_INFO_BACKUP = "InfoBackup.TXT";

        public const string INSTANCIA_SQL = "SQL_MIT";
        public const string INSTANCIA_SQL_OLD = "SQL_ALNOLOR_MIT";

        public const int INT_VALOR_MAXIMO_ENDERECO_BALANCA = 64;

        public const string WS_MIT_HTTP_ADDRESS_SOAP = "http://{0}:{1}/MIT_WCF/";
        public const string WS_MIT_HTTP_ADDRESS_TCP = @"net.tcp://{0}:{1}/MITWCF/MITWCF";
        public const double LimiteAvisoBanco = 90.0;

        /// <summary>
        /// 536870912 bytes is 512 MiB and 314572800 bytes is 300 MiB.
        /// </summary>
        public const int TAMANHO_MAXIMO_CONTEUDO_MIDIA = 536870912;
        public const int ESPACO_RESERVADO_BD_EM_BYTES = 314572800;

        public const string NOME_ARQUIVO_EXPORTACAO_GRADE = "DadosExportacao.xml";

        public const string LegendaDefaultCodigo = "Código";
        public const string LegendaDefaultDescricao = "Descrição";
        public const string LegendaDefaultDe = "De(R$/kg)";
        public const string LegendaDefaultPor = "Por(R$/kg)";
        public const string LegendaDefaultPreco = "R$/kg";

        public const string LegendaDefaultDescricaoComposto = "Descrição";
        public const string LegendaDefaultColuna01 = "Peça(R$/kg)";
        public const string LegendaDefaultColuna02 = "Pedaço(R$/kg)";
        public const string LegendaDefaultColuna03 = "Bife(R$/kg)";
        public const string LegendaDefaultColuna04 = "Moída(R$/kg)";

        public const int Coluna01ItemComposto = 1;
        public const int Coluna02ItemComposto = 2;
        public const int Coluna03ItemComposto = 3;
        public const int Coluna04ItemComposto = 4;

        public const string PortaDefaultLMP = "4000";// porta default do Leitor Móvel de Preços

        /// <summary>
        /// IP de Loopback
        /// </summary>
        public const string IpLoopBack = "127.0.0.1";

        /// <summary>
        /// Ano maximo permitido para vigencia da HARDKEY
        /// </summary>
        public const int AnoLimite = 9999;

        //tempos de verificação para venda e sincronismo da chave hardkey
        public const int TempoVerificacaoHKNaoDetectada = 2000; //2 segundos
        /// <summary>
        /// 1800000 ms is 30 minutes and 2000 ms is 2 seconds; the check runs much more often while
        /// no key is detected.
        /// </summary>
        public const int TempoVerificacaoHKDetectada = 1800000; //30 minutos

        /// <summary>
        /// Tempo de vida do token de autorização de api - em minutos
        /// </summary>
        public const int TEMPO_VIDA_TOKEN_API_MINUTO = 15;

        public const string PORTAL_CLOUD_DEV_MGV = "https://dev-mgv.cloud-portal.example";
        public const string PORTAL_CLOUD_HOMOLOG_MGV = "https://homolog-mgv.cloud-portal.example";
        public const string PORTAL_CLOUD_MGV = "https://mgv.cloud-portal.example";

        /// <summary>
        /// Quantidade de senhas gerada no historico para exibir
        /// </summary>
        public const int QTD_SENHAS_HISTORICO = 20;

        #region Marcadores para composição do MD5 geral
        //Os valores deste delimitador não podem estar contidos em nenhum md5 usado no MIT        
        //Padronizar estes delimitadores
        public const char SFX_MIT_MD5 = '_';
        /// <summary>
        /// These characters join the MD5 parts into one general string. A hex MD5 contains only 0-9
        /// and a-f, so none of these markers can appear inside one.
        /// </summary>
        public const char SFX_PROGRAMACAO_MD5 = ';';
        public const char SFX_CONTEUDO_MD5 = '\'';

        public const char SEPARADOR_OBJETOS_MD5 = ',';
        #endregion

        //RICMS ajustes - Copia do DML SQL para uso no monitoramento.
        public const string NOME_TABLE_BANCOS = "BANCOS";


        public const string MSG_FECHAMENTO_ATUALIZACAO = "O MIT será fechado para ser atualizado";
        public const string TITULO_FECHAMENTO_ATUALIZACAO = "Atualização necessária";

        //Tempos default pra testar a trigger
        public const int TEMPO_ATUALIZACAO_CLOUD_DEFAULT_MAX = 60000; //60 segundos
        public const int TEMPO_ATUALIZACAO_CLOUD_DEFAULT = 100; //100 ms

        public const string DIRETORIO_CONTEUDO_WEB = @"\Alnolor do Brasil\MIT_MANAGER";

        //RICMS - Atualizado os filtros que utilizam o relatório para não colocar acentos, porém 
        //eles continuam aparecendo conforme na imagem dos filtros da ATA com seus acentos
        public const string FILTRO_RELATORIO_7_DIAS = "Últimos 7 dias";
        public const string FILTRO_RELATORIO_MES_CORRENTE = "Mês corrente";
        public const string FILTRO_RELATORIO_MES_ANTERIOR = "Mês anterior";
        public const string FILTRO_RELATORIO_HOJE_SEMANA = "Hoje em relação ao mesmo dia da semana passada";
        public const string FILTRO_RELATORIO_FDS_MES = "Último final de semana em relação aos últimos meses";
        public const string FILTRO_RELATORIO_MEDIA_DATA = "Média do mês em relação a data";
        public const string FILTRO_RELATORIO_MEDIA_ULT_SEMANA = "Média da última semana em relação a data";
        public const string FILTRO_RELATORIO_HOJE_DATA = "Hoje em relação a data";


        public const string FILTRO_RELATORIO_ATENDIMENTOS = "Quantidade de Atendimentos";
        public const string FILTRO_RELATORIO_TEMPO_ESPERA = "Tempo de Espera";
        public const string FILTRO_RELATORIO_ATRASOS = "Atrasos";
        public const string FILTRO_RELATORIO_DESISTENCIAS = "Desistências";
        public const string FILTRO_RELATORIO_ABANDONOS = "Abandonos";

        public const string HEADER_RELATORIO_TEMPO_ESPERA = "Tempo de Espera (min)";


        public const int LARGURA_PADRAO_RECUPERACAO_FEEDBACK = 406;
        public const int ALTURA_PADRAO_ENVIO_MSG_FEEDBACK = 205;
        public const int ALTURA_PADRAO_FALHA_RECUPERACAO_FEEDBACK = 175;

        public const string EXTENSAO_AVI = ".avi";
        public const string EXTENSAO_MP4 = ".mp4";
        public const string EXTENSAO_DIVX = ".divx";
        public const string EXTENSAO_MPG = ".mpg";
        public const string EXTENSAO_MPEG = ".mpeg";
        public const string EXTENSAO_JPEG = ".jpeg";
        public const string EXTENSAO_BMP = ".bmp";
        public const string EXTENSAO_PNG = ".png";

        public const string ERRO_AO_SALVAR = "Erro ao salvar registro.";
    }

    /// <summary>
    /// Start and end times are held as long values; the Possui flags tell whether each value
    /// applies.
    /// </summary>
    public class OpcoesAgendamento
    {
        public bool PossuiInicioDeterminado { get; set; }
        public long DataHoraInicio { get; set; }

        public bool PossuiTerminoDeterminado { get; set; }
        public long DataHoraTermino { get; set; }

        public bool DesassociaConteudo { get; set; }
        public bool ExcluirConteudo { get; set; }
    }
}
