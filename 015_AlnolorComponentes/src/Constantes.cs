using System;

namespace Alnolor.Componentes
{
    /// <summary>
    /// Shared protocol codes, SQL templates, table and column names and message texts. Changing a
    /// value changes every caller and any peer device that expects it.
    /// </summary>
    internal class Constantes
    {
        /// <summary>
        /// Two-letter commands exchanged with the dosing scale. Peers match these exact texts, so
        /// they must not be changed.
        /// </summary>
        public const string ENVIA_FORMULA       = "LF";
        public const string INICIA_DOSAGEM      = "ID";
        public const string PARA_DOSAGEM        = "PD";
        public const string TERMINA_DOSAGEM     = "TD";
        public const string CANCELA_DOSAGEM     = "CD";
        public const string LE_PESO             = "LP";
        public const string ERRO_DE_BALANCA     = "ER";
        public const string VEICULO_FORA_POSICAO = "CA";

        /// <summary>
        /// Protocol state codes. The negative value marks a received message so it can never clash
        /// with a state number.
        /// </summary>
        public const int MSG_RECEBIDA_COM_SUCESSO = -1;
        public const int ESTADO_INICIAL = 0;
        public const int AGUARDA_TX_FORMULA = 1;
        public const int TX_FORMULA_OK = 2;
        public const int AGUARDANDO_ENVIO_FORMULA = 3;
        public const int TX_INICIAR_OK = 4;
        public const int TX_PARAR_OK = 5;
        public const int FALHA_AO_ABRIR_CONEXAO_TCP = 303509;

        //variáveis de acesso ao Banco de Dados via ADO
        public const string ConexionStringADO = "Password={0};Persist Security Info=True;User ID={1};Initial Catalog={2};Data Source={3}";
        //variáveis de acesso ao Banco de Dados via ADO
        public const string ConexionStringADOWindowsAutentication = "Integrated Security=SSPI;Persist Security Info=False;Initial Catalog={0};Data Source={1}";
        /// <summary>
        /// These values drive ConnectionStringBuilder.Modo. Only zero selects integrated security
        /// there.
        /// </summary>
        public const int AutenticacaoWindows = 0;
        public const int AutenticacaoAlnolor = 1;
        public const int AutenticacaoSQL = 2;
        public const string BaseMaster = "master";
        /// <summary>
        /// Lists the databases on the server. It must run against BaseMaster.
        /// </summary>
        public const string PesquisaTabelas = "select * from sysdatabases";
        public const string PesquisaDirMaster = "exec sp_helpfile";
        public const string LoginAlnolorBancoSQL = "sa";
        public const string SenhaAlnolorBancoSQL = "<DB_PASSWORD>";
        public const string SenhaAlnolorBancoSQL_Forte = "<DB_PASSWORD_STRONG>";
        public const string DefaultInstrucaoNovaBase = "Criar nova base de dados...";
        public const string ChaveCriptoCheckBanco = "<DB_CHECK_KEY>";
        public const string MensagemDefaultErroBanco = "Não foi possível a leitura dos bancos de dados!!!";
        public const string MensagemCriacaoBaseDefault = "Criando banco de dados...";
        public const int AlturaDefaultConfigBanco = 260;
        public const int AlturaDefaultCreateBanco = 380;
        /// <summary>
        /// Line pattern that splits a creation script into batches. The caret anchors it to the
        /// start of a line.
        /// </summary>
        public const string DivisorScript = "^GO";
        /// <summary>
        /// Bracketed tokens replaced in the creation script before it runs. The texts must match
        /// the script exactly.
        /// </summary>
        public const string ParametroBanco = "[Nome_Base]";
        public const string ParametroPastaArqMDF = "[Pasta_Arq_MDF]";
        public const string ParametroPastaArqLDF = "[Pasta_Arq_LDF]";
        public const string ParametroPastaPrograma = "[Pasta_Programa]";
        /// <summary>
        /// Prefix seen on paths built from a code base URI. Callers remove it to get a plain file
        /// path.
        /// </summary>
        public const string InformacaoPathInvalida = @"file:\\";
        public const string ArquivoTabelaIdioma = @"\idioma.xml";
        public const string ArquivoTabelaTextoIdioma = @"texto_idioma.xml";
        public const string MensagemConfirmacaoSobrescreverBancoDefault =
            "Já existe um banco de dados com este nome. Ele será apagado. Deseja prosseguir?";
        public const string MensagemErroProcesso = "Ocorreu um erro durante o processo.";
        public const string NomeDoArquivoXMLDeConfiguracaoDoBanco = "BD.XML";
        public const string NomeDoArquivoINIDeConfiguracaoDoBanco = "CFGBD.INI"; //Config tradicional

        // formato de data que o SQL espera (localizado no Regional)
        public const string FORMATO_DATA_DD_MM_AAAA_HH_MM_SS = "dd/MM/yyyy HH:mm:ss";

        // formato de data que o SQL espera (localizado no Regional)
        public const string FORMATO_DATA_HORA = "dd/MM/yyyy HH:mm";

        #region Constantes tabela tbLogAplicacao

        // Constantes utilizadas nas classes
        // referentes a tabela tbLogAplicacao para que essas
        // constantes sejam usadas por todas as classes, caso a tabela seja
        // renomeada ou recriada está não precisará se alterada em todas as
        // classes pois todas apontarão para este arquivo

        /// <summary>
        /// Chave Primária
        /// Tipo: int
        /// Auto-Incremento
        /// </summary>
        public const string TB_LOG_APLICACAO_LAP_CODIGO = "LAP_SEQUENCIAL";

        /// <summary>
        /// Variável de text livre ordenada por padrão
        /// Tipo: datetime
        /// </summary>
        public const string TB_LOG_APLICACAO_LAP_DATA = "LAP_DATA";

        /// <summary>
        /// Variável de text livre utilizada para armazenar informações
        /// complementares ao mecanismo de log
        /// Tipo: text
        /// </summary>
        public const string TB_LOG_APLICACAO_LAP_INFO = "LAP_INFO";

        /// <summary>
        /// Chave Estrangeira
        /// Tipo: int
        /// Auto-Incremento
        /// Descrição: Campo que armazene o conteudo do código da categoria de log
        /// referente a categoria logada
        /// Exemplo: BALANCAS, IMPRESSORA
        /// </summary>
        public const string TB_LOG_APLICACAO_CLG_SEQUENCIAL = "CLG_SEQUENCIAL";

        /// <summary>
        /// Chave Estrangeira
        /// Tipo:int
        /// Auto-Incremento
        /// Descrição: Campo que faz referencia ao codigo do usuario referente
        /// ao usuario que entrou no sistema
        /// </summary>
        public const string TB_LOG_APLICACAO_LAP_USER = "LAP_USER";

        /// <summary>
        /// Chave Estrangeira
        /// Tipo:int
        /// Auto-Incremento
        /// Descrição: Campo que faz referencia a chave primaria da tabela 
        /// do respectivo mecanismo. 
        /// Exemplo para o mecanismo do ICB este campo possui o sequencial do icb
        /// </summary>
        public const string TB_LOG_APLICACAO_LAP_REFERENCIA = "LAP_REFERENCIA";

        /// <summary>
        /// Chave Estrangeira
        /// Tipo:int
        /// Auto-Incremento
        /// Descrição: Campo que faz referencia ao sequencial 
        /// da tabela tbPerifericos referente ao respectivo mecanismo
        /// Exemplo: BALANCAS -> codigo do periferico logado
        /// </summary>
        public const string TB_LOG_APLICACAO_LAP_PERIFERICO = "LAP_PERIFERICO";

        // Variáveis da view da tabela de Log de Aplicação (vw_InternacionalizacaoLogAplicacao);
        public const string TB_LOG_APLICACAO_CATEG_DESCRICAO_TRADUZIDA = "CATEG_DESCRICAO_TRADUZIDA";
        public const string TB_LOG_APLICACAO_PERIF_DESCRICAO = "PERIF_DESCRICAO";
        public const string TB_LOG_APLICACAO_LOGIN_USER = "LOGIN_USER";

        #endregion

        #region Tabelas de Sistema

        /// <summary>
        /// Table and view names kept in one place, so a rename only touches these constants.
        /// </summary>
        public const string TABELA_LOG_APLICACAO = "tbLogAplicacao";
        public const string VIEW_LOG_APLICACAO = "vw_InternacionalizacaoLogAplicacao";
        public const string NomeServicoMIE = "ExecutaTarefaMIE";
        

    #endregion

        #region Constantes Genérias

        /// <summary>
        /// Shared placeholders. IndiceNovo zero marks a record that has not been saved yet.
        /// </summary>
        public const string Reservado = "0";
        public const string Vazio = "";
        public const string SemIndice = "";
        public const int IndiceNovo = 0;

        #endregion

        #region Constantes de Criptografia

        /// <summary>
        /// Block size of the native cipher. Data is padded with spaces to a multiple of this. Half
        /// of it, 4, is the number of key bytes used.
        /// </summary>
        public const int DivisorCriptografia = 8;

        #endregion

        #region Constantes Servidor GeoVision

        public const int PortaControleServidorGeoVision = 10000;
        public const int PlacaGeoVision = 303462;
        public const string UsuarioServidorGeoVision = "admin";
        public const string SenhaServidorGeoVision = "<GEOVISION_PASSWORD>";

        #endregion
        
        #region Queries genéricas

        public const string TodosOsCampos = "*";
        /// <summary>
        /// Composite format templates filled with string.Format. Values are pasted in as text, so
        /// numeric placeholders get no quotes and the String variants wrap the value in single
        /// quotes.
        /// </summary>
        public const string QueryPesquisa = "select top 1 {0} from {1} where {2} = {3}";
        public const string QueryPesquisaFiltro = "select top 1 {0} from {1} where ({2} = {3}) and ({4})";
        public const string QueryPesquisaString = "select top 1 {0} from {1} where {2} = '{3}'";
        public const string QueryPesquisaStringFiltro = "select top 1 {0} from {1} where ({2} = '{3}') and ({4})";
        public const string QueryPrimeiro = "select top 1 {0} from {1} order by {2}";
        public const string QueryPrimeiroFiltro = "select top 1 {0} from {1} where {2} order by {3}";
        /// <summary>
        /// Fetches the row with the highest value in a column. {2} and {3} normally name the same
        /// column, and {1} and {4} the same table.
        /// </summary>
        public const string QueryUltimo = "select top 1 {0} from {1} where {2} = (select max({3}) from {4})";
        public const string QueryUltimoFiltro = "select top 1 {0} from {1} where {2} = (select max({3}) from {4} where {5})";
        /// <summary>
        /// Previous and next navigation compare the key as quoted text and order by {4} or {5},
        /// which should be that same key.
        /// </summary>
        public const string QueryAnterior = "select top 1 {0} from {1} where {2} < '{3}' order by {4} DESC";
        public const string QueryAnteriorFiltro = "select top 1 {0} from {1} where ({2} < '{3}') and ({4}) order by {5} DESC";
        public const string QueryProximo = "select top 1 {0} from {1} where {2} > '{3}' order by {4}";
        public const string QueryProximoFiltro = "select top 1 {0} from {1} where ({2} > '{3}') and ({4})order by {5}";
        public const string QueryValida = "select top 1 {0} from {1} where {2} = {3}";
        public const string QueryTraducao = "select * from tbTextoIdioma where TID_NUM = {0} and IDM_CODIGO = {1}";
        public const string QueryIdiomaDefault = "select IDM_CODIGO from tbIdioma where IDM_DEFAULT = 1";
        public const string QueryTraducaoDefault = "select * from tbTextoIdioma where TID_NUM = {0} and IDM_CODIGO = (select IDM_CODIGO from tbIdioma where IDM_DEFAULT = 1)";
        public const string ComandoDelete = "delete {0} where {1} = '{2}'";
        public const string ComandoDeleteTextoIdioma = "delete from tbTextoIdioma where IDM_CODIGO = {0} and TID_NUM = {1}";
        public const string SelectRegistros = "select {0} from {1} order by {2}";
        public const string SelectRegistrosFiltro = "select {0} from {1} where {2} order by {3}";
        public const string SelectTextos = "select * from tbTextoIdioma where IDM_CODIGO = {0} order by TID_REF,TID_NUM";
        /// <summary>
        /// Suggests the next text number. ISNULL makes an empty language start at 1.
        /// </summary>
        public const string SelectSugestaoNumTexto = "select ISNULL(MAX(TID_NUM),0)+1 AS TID_SUGESTAO from tbTextoIdioma where IDM_CODIGO = {0}";
        /// <summary>
        /// Next free code is MAX+1, or 1 on an empty table. Two callers reading at the same time
        /// can get the same value.
        /// </summary>
        public const string SelectProximoCodigo = "select ISNULL(MAX({0}),0)+1 AS CMP_PROXIMO from {1}";
        public const string SelectQuantidadeRegistros = "select COUNT({0}) AS CMP_QTD_REGISTROS from {1}";
        public const string SelectQuantidadeRegistrosFiltro = "select COUNT({0}) AS CMP_QTD_REGISTROS from {1} where {2}";
        
        #endregion

        #region Queries Utilidades de Sistema - Tarefas

        /// <summary>
        /// Parâmetros: {Código da Tarefa}
        /// </summary>
        public const string SelectParametrosTarefaMIE = "select tbFiltros.FIL_CODIGO,tbFiltros.FIL_LABEL_CAPTION, tbFiltros.FIL_OPERADOR,tbFiltros.FIL_VALOR_PESQUISA, tbCampo.CAM_NOME,tbCampo.CAM_TIPO_CAMPO from tbFiltros inner join tbAmarracao on (tbFiltros.AMA_CODIGO = tbAmarracao.AMA_CODIGO) inner join tbCampo on (tbAmarracao.CAM_CODIGO = tbCampo.CAM_CODIGO) where tbAmarracao.AMA_CODIGO in ( select AMA_CODIGO from tbAmarracao where CIE_CODIGO in (select CIE_CODIGO from tbSteps where TAR_CODIGO = {0}))";

        /// <summary>
        /// Parâmetros: {Código da Tarefa}
        /// </summary>
        public const string InsertNovaTarefaMIE = "insert tbExecucoes (TAR_CODIGO) values({0})";
        
        /// <summary>
        /// Parâmetros: {Código da Tarefa}
        /// </summary>
        public const string SelectTarefaMIE = "select * from tbExecucoes where TAR_CODIGO = {0}";

        /// <summary>
        /// Parâmetros: {Descrição do Log}
        /// </summary>
        public const string SelectLogMIE = "select top 1 * from tbLog where LOG_DESCRICAO = '{0}' and LOG_ARQUIVO like '%erro%' order by LOG_CODIGO DESC";

        /// <summary>
        /// Parâmetros: {Descrição do Log}
        /// </summary>
        public const string DeleteLogMIE = "delete from tbLog where LOG_DESCRICAO = '{0}'";
        
        /// <summary>
        /// Parâmetros: {Código do Filtro}
        /// </summary>
        public const string UpdateFiltroMIE = "update tbFiltros set FIL_VALOR_PESQUISA = '{0}' where FIL_CODIGO = {1}";
        
        /// <summary>
        /// Parâmetros: {Código do Filtro}
        /// </summary>
        public const string UpdateCaminhoMIE = "update tbCfgImpExp set CIE_DIRETORIO_LOCALIZACAO = '{0}' where CIE_CODIGO in (select CIE_CODIGO from tbSteps where TAR_CODIGO = {1})";
        
        /// <summary>
        /// Parâmetros: {Código do Filtro}
        /// </summary>
        public const string SelectCaminhoMIE = "select CIE_DIRETORIO_LOCALIZACAO from tbCfgImpExp where CIE_CODIGO in (select CIE_CODIGO from tbSteps where TAR_CODIGO = {0})";
        
        #endregion

        #region Constantes da Internacionalizacao

        public const string spSalvaIdioma = "spSalvaIdioma";
        public const string spSalvaTextoIdioma = "spSalvaTextoIdioma";
        public const string spApagaTextoIdioma = "spApagaTextoIdioma";

        public const string tbIdioma = "tbIdioma";
        public const string tbTarefaMIE = "tbTarefa";
        public const string tbUpdConfigura = "tbUpdConfigura";

        public const string CMP_IDM_CODIGO = "IDM_CODIGO";
        public const string CMP_IDM_DESCRICAO = "IDM_DESCRICAO";
        public const string CMP_IDM_DEFAULT = "IDM_DEFAULT";
        public const string CMP_TID_NUM = "TID_NUM";
        public const string CMP_TID_TEXTO = "TID_TEXTO";
        public const string CMP_TID_REF = "TID_REF";
        public const string CMP_TID_SUGESTAO = "TID_SUGESTAO";
        public const string CMP_NOME_TABELA = "name";
        public const string CMP_PROXIMO = "CMP_PROXIMO";
        public const string CMP_QTD_REGISTROS = "CMP_QTD_REGISTROS";
        public const string CMP_TAR_CODIGO = "TAR_CODIGO";
        public const string CMP_TAR_NOME = "TAR_NOME";
        public const string CMP_CFU_TIPO = "cfu_Tipo";
        public const string CMP_CFU_VERSAO = "cfu_Versao";
        public const string CMP_CIE_DIRETORIO_LOCALIZACAO = "CIE_DIRETORIO_LOCALIZACAO";

        /// <summary>
        /// Stored procedure parameter names. They must match the procedure signatures, including
        /// the @ prefix.
        /// </summary>
        public const string PAR_IDM_CODIGO = "@IDM_CODIGO";
        public const string PAR_IDM_DESCRICAO = "@IDM_DESCRICAO";
        public const string PAR_IDM_DEFAULT = "@IDM_DEFAULT";
        public const string PAR_TID_TEXTO = "@TID_TEXTO";
        public const string PAR_TID_NUM = "@TID_NUM";
        public const string PAR_TID_REF = "@TID_REF";

        public const string CMP_DESCRICAO = "DESCRICAO";
        public const string CMP_NOME_CAMPO = "NOME_CAMPO";
        public const string CMP_TAG = "TAG"; 

        #endregion

        #region Constantes Hardkey
        //Constantes do protocolo de comunicação entre software e servidor hardkey

        //Qtd máx de Bytes de informação lidos do protocolo hardkey
        public const int BytesLeituraHardkey = 513;

        // Quantidade máxima de bytes para alocação de memória com malloc interop
        public const int MaximoBytes = 4 * 1024;

        /// <summary>
        /// Control bytes that frame hardkey packets. NAK here is 0x0F, not the ASCII 0x15, and the
        /// peer expects this value.
        /// </summary>
        public const byte SOH = 0x01;//Comando da hardkey
        public const byte STX = 0x02;//inicio do texto
        public const byte ETX = 0x03;//fim do texto
        public const byte ENQ = 0x05;
        public const byte ACK = 0x06;
        public const byte DLE = 0x10;//reconhecida 
        public const byte CR = 0x0D;
        public const byte LF = 0x0A;
        public const byte NAK = 0x0F;

        //Quantidade máxima de dados escritos na TAG pela Hardkey soft
        public const int tamanhoMaximoDadosTag = 20;

        // Tentativas de envio das mensagens para o servidor hardkey.
        public const int NumeroBytesOpcodeServidorHardkey = 2;
        /// <summary>
        /// Opcodes sent as two-character text, matching NumeroBytesOpcodeServidorHardkey. Replies
        /// arrive as the numeric opcodes 98 and 89.
        /// </summary>
        public const string ChaveCriptoServidorHardKey = "<HARDKEY_SERVER_KEY>";
        public const string OpcodePedidoServerValidaSistema = "96";
        public const string OpcodePedidoServerLiberaSistema = "97";
        public const int OpcodeChegadaSistema = 98;
        public const int OpcodeChegadaVersaoServidor = 89;
        /// <summary>
        /// Largest value one byte can carry.
        /// </summary>
        public const int LimiteValorBytes = 255;
        public const int ValorRetiradaPadrao = 200;
        public const int DelayComunicacaoServidor = 5;
        public const int NumTentativasEnvioServidorHardkey = 3;

        //Definições do protocolo packet Hardkey
        //Param de aplicação do opcode 96 e 97
        public const char PedidoValidacao = '0';
        public const char PedidoLiberacao = '1';
        public const char OKValidaLibera = '1';
        public const char NOKValidaLibera = '0';
        public const char NOKLicensas = '2';
        public const char NOKSoftware = '3';
        public const char NOKVersao = '4';
        public const char NOKTerminalInv = '5';
        public const char VersaoServidorOK = '1';

        //Definições para resultado de operações e resultados para respostas do server.
        public const int ResultadoNOK = 0;
        public const int ResultadoOK = 1;
        public const int ResultadoConexaoFechada = 2;//conexção fechada com server
        public const int ResultadoErroNumeroConexoes = 3;// número máximo de licenças já é usado
        public const int ResultadoConexaoAberta = 4;//conexão staus da conexão ativa
        //Erros que podem ocorrer na leitura do peso da balança B
        public const int ResultadoOverFlow = 5;
        public const int ResultadoEstabilizando = 6;
        public const int ResultadoBalOcupada = 7;
        public const int ResultadoBalDesligada = 8;
        public const int ResultadoVazioListaSGI = 9;
        public const int ResultadoVazioListaMGV = 10;
        public const int ResultadoServidorHKDesligado = 12;

        public const int ResultadoSoftwareInvalido = 13;
        public const int ResultadoVersaoInvalida = 14;
        public const int ResultadoTerminalInvalido = 15;
        public const int ResultadoPesoInvalido = 16;

        //Definições para comunicação entre softwares
        public const string FormatoHexadecimal = "{0:X}";


        //definições rockey2
        public const int BlocoTrabalhoRockey2 = 3;
        public const string ChaveCriptoHK = "<HARDKEY_KEY>";
        /// <summary>
        /// NUL character used as a string terminator and for padding.
        /// </summary>
        public const char Nulo = (char)'\0';
        public const byte TipoHardkeyServidor = 16;

        //Byte utilizado para o display de quantidade de número de conexões
        public const byte BytesDisplay = 7;
        public const byte DisplayUmaCasa = 3;
        public const byte DisplayDuasCasas = 4;
        public const byte DisplayTresCasas = 5;
        public const byte DisplayQuatroCasas = 6;
        public const byte DisplayCincoCasas = 7;

        public const byte BytesIncremento = 24;
        public const byte UmIncremento = 8;
        public const byte DoisIncrementos = 16;
        public const byte CincoIncrementos = 24;
        /// <summary>
        /// Status bit masks read from a scale status byte. Some values repeat, such as 8 and 64,
        /// because they belong to different status bytes.
        /// </summary>
        public const byte FlagPesoLiquido = 1;
        public const byte FlagPesoNegativo = 2;
        public const byte FlagEmSobrecarga = 4;
        public const byte FlagPesoEmMovimento = 8;
        public const byte FlagCapturaZero = 64;
        public const byte FlagTeclaImprimir = 8;
        public const byte FlagExpandido = 16;
        public const byte FlagTaraManual = 64;

        #endregion

        #region Constantes App

        /// <summary>
        /// SQL Server error number raised when a constraint is violated, for example when deleting
        /// a referenced row.
        /// </summary>
        public const int ErroConstraint = 547;
        
        // Nome da Stored Procedure para envio de nome da Aplicação
        public const string StoredProcedureApp = "spNomeAplicacao";
        
        // Parâmetro da Stored Procedure para envio de nome da Aplicação
		public const string PAR_NOM_APLICACAO = "@NOM_APLICACAO";
        
        /// <summary>
        /// Application names passed to spNomeAplicacao. The database tells clients apart by these
        /// exact texts.
        /// </summary>
        public const string NomeAppMWS = "MWS";
        public const string NomeAppMGV = "MGV";
        public const string NomeAppGuardian = "GUARDIAN";
        public const string NomeAppMitManager = "MIT_MANAGER";
        public const string NomeAppMGV6 = "MGV6";

        #endregion

        #region Constantes de conexão da balança
        
        /// <summary>
        /// Constante de indicação de estado de Porta desligada.
        /// </summary>
        public const char PortDesligado = '0';

        /// <summary>
        /// Constante de indicação de estado de Porta Ligada.
        /// </summary>
        public const char PortLigado = '1';

        public const string ZeroString = "0";

        /// <summary>
        /// Constante que retorna valor de IP Zero.
        /// </summary>
        public const string IpLoopBack = "0.0.0.0";

        /// <summary>
        /// Constante de Timeout mínimo para conexão com servidor de balança.
        /// </summary>
        public const int TimeoutConexaoServerMinimo = 30000;

        #endregion

        #region Constantes Protocolo MCA
        /// <summary>
        /// Mensagens do Protocolo MCA.
        /// </summary>
        public const int UmByteOpcode = 1;
        public const string OpcodeAutenticacaoMCA = "A";
        public const string OpcodeSinoticoMCA = "T";
        public const string OpcodeIdentificacaoVeiculo = "V";
        public const string OpcodeSolicitacaoPesagem = "O";
        public const string OpcodeSolicitacaoAcesso = "N";
        public const string OpcodeRetornoSucesso = "S";
        public const string OpcodeRetornoFalha = "F";
        public const string OpcodeConfiguracaoMCA = "C";

        //Opcodes acrescentados.
        public const string OpcodeEscritaDisplay = "D";
        public const string OpcodeEnviaImpressao = "I";
        public const string OpcodePedidoMensagem = "M";
        public const string OpcodePesagemRealizada = "P";
        public const string OpcodeAcessoRealizado = "Q";
        public const string OpcodeLog = "L";
        public const string OpcodeCancelamentoOperacao = "N";
        public const string OpcodeTesteMCA = "U";
        public const string OpcodeRelogioMCA = "R";

        //Constantes para aplicação no MCA.
        public const int PosicaoTipoRetorno = 1;
        public const int QtdCharsPeso = 8;
        public const int QtdCharsTara = 8;
        public const int QtdCharsMensagem = 40;
        public const int QtdCharsPlaca = 20;
        public const int QtdCharsSequencial = 30;
        public const int QtdCharsCodigoEtiqueta = 3;

        //Constantes Adicionadas pelo desenvolvimento
        public const int QtdCharsDadoTempo = 3;
        public const int QtdCharsVersao = 6;
        public const int QtdCharsNumCtrlCfg = 20;
        public const int QtdCharsCodigo = 50;
        public const int QtdCharsUltimoEvento = 2;

        //Sinótico de comunicação MCA.
        public const int ixBrutoSinotico = 0;
        public const int ixTaraSinotico = 8;
        public const int ixLiquidoSinotico = 16;
        public const int IxBalancaSinotico = 24;
        public const int IxoSensorCabeceiraSinotico = 25;
        public const int IxSensorLateralSinotico = 26;
        public const int IxCancelaA = 27;
        public const int IxCancelaB = 28;
        public const int IxSemaforoInternoA = 29;
        public const int IxSemaforoInternoB = 30;
        public const int IxSemaforoExternoA = 31;
        public const int IxSemaforoExternoB = 32;
        public const int IxPainelPainelA = 33;
        public const int IxPainelPainelB = 34;
        /// <summary>
        /// Message A starts at 35 and spans 40 characters, so it ends at 74, and B starts at 76.
        /// </summary>
        public const int IxMensagemA = 35;
        public const int IxMensagemB = 76;
        public const int IxImpressor = 117;
        public const int IxUltimoEventoOcorrido = 119;
        /// <summary>
        /// Version 120 plus QtdCharsVersao 6 gives the control number at 126. That 126 plus 20
        /// gives 146.
        /// </summary>
        public const int IxVersao = 120;
        public const int IxNumCtrlCfg = 126;
        public const int IxTimeoutSensores = 146;
        public const int IxPesoProntoPesar = 147;
        public const int IxModoTeste = 148;
        public const int IxVeiculoIdentificado = 149;
        /// <summary>
        /// Plates take 20 characters each, 150 then 170. The ticket starts at 190 and takes 30,
        /// giving 220. The last sensor is at 221, so the total length is 222.
        /// </summary>
        public const int IxPlacaCarretaSinotico = 150;
        public const int IxPlacaVeiculoSinotico = 170;
        public const int IxSequencialTicket = 190;
        public const int IxPFSensorTransversal = 220;
        public const int IxPFSensorLongitudinal = 221;
        public const int QtdCaracteresSinotico = 222; //Ver bit ZERO

        //indices Identificação de Veículo MCA
        public const int IxEquipamentoIdVeiculo = 0;
        public const int IxCodeBarIdVeiculo = 1;

        //Indices Mensagens MCA.
        public const int IxEtiqueta = 0;
        /// <summary>
        /// Offsets overlap because each message type uses its own layout. An access message puts
        /// its ticket at 40, while a weighing message puts the weight at 40 and the tare or ticket
        /// at 48.
        /// </summary>
        public const int IxPlacaCarreta = 0;
        public const int IxPlacaVeiculo = 20;
        public const int IxSequencialTicketAcesso = 40;
        public const int IxPesoColetado = 40;
        public const int IxTaraColetado = 48;
        public const int IxSequencialTicketPesagem = 48;
        
        //Indices Mensagens Adicionadas pelo Desenvolvimento em 25/10/2018.
        public const int IxLadoMensagem = 0;
        public const int IxTextoMensagem = 1;
        public const int IxTempoMensagem = 42;
        public const int IxAcaoPosMensagem = 45;

        //Incide Log MCA
        public const int IxCategoriaLog = 0;
        public const int QtdBytesCategoriaLog = 2;
        public const int IxLog = 2;
        public const int QtdCharsLog = 100;
        public const char Virgula = ',';
        public const char Ponto = '.';
        public const char Espaco = ' ';
        /// <summary>
        /// Currently ignored by the peer, but it must still be sent so that later protocol versions
        /// can tell frames apart.
        /// </summary>
        public const char VersaoProtocoloMCA = '0';//na primeira versão do protocolo MCA este byte será ignorado para compatibilidade as mensagens, mas implementação das futuras versões já deve ser feita para evitar dores de cabeça

        /// <summary>
        /// In seconds, unlike TimeoutConexaoServerMinimo, which is in milliseconds.
        /// </summary>
        public const int TimeoutAberturaSocket = 3;//3s para ativar timeout de conexão
        
        //Constantes para o Modo Teste
        public const int HEXA_TRINTA = 0x30;

        public const int QUANTIDADE_EVENTOS_MCA = 24;
        /// <summary>
        /// A test-mode message is 12 bytes. Index 0 is the test flag and 1 to 11 are the devices in
        /// sinoptic order.
        /// </summary>
        public const int QtdBytesMsgModoTeste = 12;
        public const int IxMT = 0;
        public const int IxMTCancelaA = 1;
        public const int IxMTCancelaB = 2;
        public const int IxMTSemaforoInternoA = 3;
        public const int IxMTSemaforoInternoB = 4;
        public const int IxMTSemaforoExternoA = 5;
        public const int IxMTSemaforoExternoB = 6;
        public const int IxMTPainelA = 7;
        public const int IxMTPainelB = 8;
        public const int IxMTDisplayA = 9;
        public const int IxMTDisplayB = 10;
        public const int IxMTImpressor = 11;
        public const int TagCount = 4;

        //Definições para os comandos do MCA
        public const char NaoFazNada = '0';
        public const char Desativa = '0';
        public const char Ativa = '1';
        public const char Abre = '1';
        public const char Fecha = '2';
        public const char Vermelho = '1';
        public const char Verde = '2';
        public const char AcendeTudo = '1';
        public const char ApagaTudo = '2';
        public const char Imprime = '1';
        public const char AguardarSaida = 'A';
        public const char NaoAguardarSaida = 'N';
        #endregion

        #region Constantes para Envio da licença para o hardkey

        public const int QtdBytesLicencaHardkey = 16;

        #endregion

        #region Constantes Vídeo

        /// <summary>
        /// Example: base C:\, separator \ and a date gives C:\2019_03_01\. {1} is used twice, so
        /// the separator also closes the path.
        /// </summary>
        public const string FORMATO_CAMINHO_ARQUIVO = "{0}{1}{2:yyyy_MM_dd}{1}";
        /// <summary>
        /// Example: camera id 0, time and jpg give 0_2019_03_01_14_05_09.jpg.
        /// </summary>
        public const string FORMATO_NOME_ARQUIVO = "{0}_{1:yyyy_MM_dd_HH_mm_ss}.{2}";
        public const string EXTENSAO_ARQUIVO_JPG = "jpg";
        public const string EXTENSAO_ARQUIVO_AVI = "avi";
        public const string CODEC_XVID_VIDEO = "XVID";
        public const string CAMERA_ID_PADRAO = "0";
        public const string CONTENT_TYPE_VIDEO = "multipart/x-mixed-replace";
        public const string BOUNDARY_VIDEO = "boundary=";
        /// <summary>
        /// The trailing space is required because a FOURCC code is exactly four characters.
        /// </summary>
        public const string CODEC_VIDEO_SEM_COMPRESSAO = "DIB ";
        public const string CODEC_VIDS_VIDEO = "vids";
        public const string DLL_AVIFIL32 = "avifil32.dll";
        public const string DLL_NTDLL = "ntdll.dll";
        public const string XVID_SUB_KEY = @"Software\GNU\XviD";
        public const string XVID_STATUS_SUB_KEY = "display_status";
        public const string CAMINHO_ARQUIVO_PADRAO = @"C:\";

        #region Mensagens de erro

        public const string ERRO_VALIDAR_CONFIGURACAO = "Erro validando configuração da câmera.";
        public const string ERRO_OBTER_CAMERA = "Erro na tentativa de obter objeto câmera.";
        public const string ERRO_GRAVAR_IMAGEM = "Erro ao gravar arquivo de imagem.";
        public const string ERRO_GRAVAR_VIDEO = "Erro ao gravar arquivo de vídeo.";
        public const string ERRO_OBTER_IMAGEM = "Erro ao obter imagem.";
        public const string ERRO_OBTER_VIDEO = "Erro ao obter vídeo.";
        public const string ERRO_CAPTURA_VIDEO = "Erro na captura, erro ao gravar arquivo.";
        public const string ERRO_CAPTURA_NOVO_FRAME = "Erro na captura, erro ao gravar novo frame.";
        public const string ERRO_CAPTURA = "Erro na captura.";
        public const string ERRO_CAPTURA_STREAM_INVALIDO = "Erro na captura, ContentType do stream inválido.";
        public const string ERRO_URL_NAO_FONECIDA = "Erro na captura, url não foi fornecida.";

        #endregion

        public const char SEPARADOR_VIRGULA = ',';

        #endregion
    }
}
