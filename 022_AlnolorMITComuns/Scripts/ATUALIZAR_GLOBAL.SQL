--VERSAO=7.0.97
-- ============================================================================
-- ATUALIZAR_GLOBAL.SQL: atualização do banco global (MIT7_CENTRAL).
-- Roda na conexão do próprio banco global: FuncoesBanco.AtualizaBancoGlobal (007 frSplash, 020 frMainUpdate)
-- e 020 frMainUpdate.Processa para a loja de código -1. Cria o que falta e grava a versão em tbUpdConfigura.
-- Os lotes terminam numa linha GO.
-- ============================================================================

-- ============================================================================
-- Tabelas de sistema (Alnolor.Componentes)
-- ============================================================================

-- ============================================================================
-- Tabelas de sistema (Alnolor.Componentes)
-- ============================================================================

-- tbUpdConfigura: versão do banco. 007 frCadMidias/frCadNoticias/frCadCartaz/frCadConteudoWeb/
-- frCadDepartamento/FrCadGrades exportam a tabela (ListaRegistros("*","tbUpdConfigura","","cfu_versao"));
-- 015 Constantes (tbUpdConfigura, CMP_CFU_TIPO, CMP_CFU_VERSAO); FuncoesBanco.VersaoBanco lê a linha CFU_TIPO = 'BD'.
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'tbUpdConfigura')
BEGIN
CREATE TABLE [dbo].[tbUpdConfigura] (
    [CFU_SEQUENCIAL] [int] IDENTITY(1,1) NOT NULL,
    [CFU_TIPO] [varchar](20) NOT NULL,
    [CFU_VERSAO] [varchar](20) NOT NULL,
    [CFU_DATA] [datetime] NULL,
    CONSTRAINT [PK_tbUpdConfigura] PRIMARY KEY CLUSTERED ([CFU_SEQUENCIAL])
) ON [PRIMARY];
END
GO

-- tbCategoriaLog: 007 frCategLog (Tabela/Chave CLG_SEQUENCIAL, CamposPesquisaAvancada CLG_DESCRICAO);
-- 015 Logger/NVSLogAplicacao (CLG_EXIBE_MSG, CLG_QTDE_DIAS_ANTES_APAGAR). CLG_SEQUENCIAL = valor de CategoriaLogAplicacao.
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'tbCategoriaLog')
BEGIN
CREATE TABLE [dbo].[tbCategoriaLog] (
    [CLG_SEQUENCIAL] [int] NOT NULL,
    [CLG_DESCRICAO] [varchar](100) NULL,
    [CLG_EXIBE_MSG] [bit] NULL,
    [CLG_QTDE_DIAS_ANTES_APAGAR] [int] NULL,
    CONSTRAINT [PK_tbCategoriaLog] PRIMARY KEY CLUSTERED ([CLG_SEQUENCIAL])
) ON [PRIMARY];
END
GO

-- tbLogAplicacao: 015 Logger/NVSLogAplicacao (Tabela "tbLogAplicacao", Chave LAP_SEQUENCIAL, INSERT e ApagaLog),
-- Constantes TB_LOG_APLICACAO_*; LoggerApp.GeraLogBD das partes MIT.
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'tbLogAplicacao')
BEGIN
CREATE TABLE [dbo].[tbLogAplicacao] (
    [LAP_SEQUENCIAL] [int] IDENTITY(1,1) NOT NULL,
    [LAP_DATA] [datetime] NOT NULL,
    [LAP_INFO] [text] NULL,
    [CLG_SEQUENCIAL] [int] NOT NULL,
    [LAP_USER] [int] NULL,
    [LAP_REFERENCIA] [varchar](100) NULL,
    [LAP_PERIFERICO] [int] NULL,
    CONSTRAINT [PK_tbLogAplicacao] PRIMARY KEY CLUSTERED ([LAP_SEQUENCIAL])
) ON [PRIMARY];
END
GO

-- ============================================================================
-- Tabelas do banco global (MIT7_CENTRAL)
-- ============================================================================

-- tbCfgEspelhoLoja: CfgEspelhoLoja no banco global (007 frCfgEspelhoLoja, frCfgCadastroEspelho, frSincronizacaoLojaPrincipal:
-- Tabela "tbCfgEspelhoLoja", Chave/Ordem CEL_SEQUENCIAL, StringConexao = FuncoesBanco.ObtemConnectionStringGlobal()).
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'tbCfgEspelhoLoja')
BEGIN
CREATE TABLE [dbo].[tbCfgEspelhoLoja] (
    [CEL_SEQUENCIAL] [int] IDENTITY(1,1) NOT NULL,
    [CEL_LOJA_PRINCIPAL] [int] NULL,
    [CEL_LOJAS_GLOBAL_SELECIONADAS] [varchar](MAX) NULL,
    [CEL_CADASTROS_PARA_ESPELHAMENTO] [varchar](MAX) NULL,
    [CEL_CAMPOS_PARA_IGNORAR] [varchar](MAX) NULL,
    [CEL_HABILITA_REPLICACAO_LOJA_PRINCIPAL] [bit] NULL,
    [CEL_HABILITA_ATUALIZACAO_MANUAL] [bit] NULL,
    [CEL_HABILITA_ATUALIZACAO_POR_INTERVALO] [bit] NULL,
    [CEL_HABILITA_ATUALIZACAO_SIMULTANEA] [bit] NULL,
    [CEL_NUMERO_LOJAS_ATUALIZACAO] [int] NULL,
    [CEL_INTERVALO_EM_MIN] [int] NULL,
    [CEL_INTERVALO_EM_MIN_ATIVO] [bit] NULL,
    [CEL_INTERVALO_VARIAVEL_ATIVO] [bit] NULL,
    [CEL_TEMPO_PRIMEIRO_INTERVALO] [datetime] NULL,
    [CEL_TEMPO_SEGUNDO_INTERVALO] [datetime] NULL,
    [CEL_TEMPO_TERCEIRO_INTERVALO] [datetime] NULL,
    [CEL_DATA] [datetime] NULL,
    CONSTRAINT [PK_tbCfgEspelhoLoja] PRIMARY KEY CLUSTERED ([CEL_SEQUENCIAL])
) ON [PRIMARY];
END
GO

-- tbPedidoSincronizacao: pedidos de sincronização com a loja principal (007 frSincronizacaoLojaPrincipal grava,
-- 008 processa: Controller.PedidoDeSincronizacaoController; PSI_STATUS 0 pendente, 1 processado, 2 erro).
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'tbPedidoSincronizacao')
BEGIN
CREATE TABLE [dbo].[tbPedidoSincronizacao] (
    [PSI_SEQUENCIAL] [int] IDENTITY(1,1) NOT NULL,
    [PSI_LOJA] [int] NOT NULL,
    [PSI_TIPO_SINCRONIZACAO] [int] NOT NULL,
    [PSI_TIPO_PEDIDO] [int] NOT NULL,
    [PSI_STATUS] [int] NOT NULL,
    [PSI_DATA] [datetime] NULL,
    [PSI_DATA_PROCESSAMENTO] [datetime] NULL,
    CONSTRAINT [PK_tbPedidoSincronizacao] PRIMARY KEY CLUSTERED ([PSI_SEQUENCIAL])
) ON [PRIMARY];
END
GO

-- tbArquivoMidiaNativa: ArquivoMidiaNativa no banco global (007 frPopupSelecaoModeloLight: SelecionaMidiaPorTipo,
-- ARQ_DESCRICAO/ARQ_SEQUENCIAL, Localiza ARQ_SEQUENCIAL; 011 MitWcf: Localiza ARQ_SEQUENCIAL, Entidade Descricao/Conteudo/MD5,
-- ObtemMidiaNativaPorDescricao, SelecionaMidiaNativaComMarcaDaguaPorId).
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'tbArquivoMidiaNativa')
BEGIN
CREATE TABLE [dbo].[tbArquivoMidiaNativa] (
    [ARQ_SEQUENCIAL] [int] IDENTITY(1,1) NOT NULL,
    [ARQ_DESCRICAO] [varchar](260) NULL,
    [ARQ_TIPO] [int] NULL,
    [ARQ_CONTEUDO] [varbinary](MAX) NULL,
    [ARQ_CONTEUDO_MARCA_DAGUA] [varbinary](MAX) NULL,
    [ARQ_MD5] [varchar](50) NULL,
    [ARQ_DATA] [datetime] NULL,
    CONSTRAINT [PK_tbArquivoMidiaNativa] PRIMARY KEY CLUSTERED ([ARQ_SEQUENCIAL])
) ON [PRIMARY];
END
GO

-- ============================================================================
-- Filas do LMP: o banco global é o banco da licença do MIT no LMPService (DadoLicencaLMP.StringConexao).
-- Mesmas colunas das tabelas de 018 (BD_SQL.Tabela, CamposDB). Helpers.FeedbackCloudHelper (022) põe a solicitação
-- em tbFilaMsgIoT e lê o retorno em tbFilaFeedbackCloud; o LMP cria CfgLmp (FilaFeedBackAtiva) por conta própria.
-- ============================================================================

-- tbDispositivo: o LMP grava o dispositivo principal da licença (ConfiguracaoLMP.RegistraDadosNoBanco, Principal = 1);
-- FeedbackCloudHelper.EnviaSolicitacao envia em nome dele.
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'tbDispositivo')
BEGIN
CREATE TABLE [dbo].[tbDispositivo] (
    [Codigo] [int] IDENTITY(1,1) NOT NULL,
    [Nome] [varchar](255) NULL,
    [DeviceId] [varchar](255) NULL,
    [Chave] [varchar](255) NULL,
    [DispositivoPai] [int] NULL,
    [Principal] [int] NULL,
    [SituacaoCadastro] [int] NULL,
    [TipoDispositivo] [int] NULL,
    [Estado] [bit] NULL,
    [Frequencia] [int] NULL,
    [Vigencia] [datetime] NULL,
    [Ambiente] [varchar](50) NULL,
    [StatusComunicacao] [bit] NULL,
    [Dados] [varchar](MAX) NULL,
    CONSTRAINT [PK_tbDispositivo] PRIMARY KEY CLUSTERED ([Codigo])
) ON [PRIMARY];
END
GO

-- tbFilaMsgIoT: mensagens para a cloud (018 FilaMsgIoTNegocio; enviadas pelo IoTMessageDispatcher do LMP).
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'tbFilaMsgIoT')
BEGIN
CREATE TABLE [dbo].[tbFilaMsgIoT] (
    [Codigo] [int] IDENTITY(1,1) NOT NULL,
    [DataAdd] [datetime] NULL,
    [DataUltimaTentativa] [datetime] NULL,
    [QtdeTentativasEnvio] [int] NULL,
    [Enviada] [bit] NULL,
    [Unidade] [int] NULL,
    [SharedKey] [varchar](255) NULL,
    [DeviceId] [varchar](255) NULL,
    [MensagemJson] [varchar](MAX) NULL,
    [SegundosValidade] [int] NULL,
    CONSTRAINT [PK_tbFilaMsgIoT] PRIMARY KEY CLUSTERED ([Codigo])
) ON [PRIMARY];
END
GO

-- tbFilaFeedbackCloud: retornos da cloud (018 FilaFeedbackCloudNegocio; gravados pelo FeedbackQueueWorker do LMP,
-- que os descarta quando a tabela não existe).
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'tbFilaFeedbackCloud')
BEGIN
CREATE TABLE [dbo].[tbFilaFeedbackCloud] (
    [Codigo] [int] IDENTITY(1,1) NOT NULL,
    [DataAdd] [datetime] NULL,
    [DataChegada] [datetime] NULL,
    [QtdeTentativasTratamento] [int] NULL,
    [Recebido] [bit] NULL,
    [Unidade] [int] NULL,
    [CHAVE_NOME_CLOUD] [varchar](255) NULL,
    [DEVICE_NOME_CLOUD] [varchar](255) NULL,
    [MENSAGEM_JSON_NOME_CLOUD] [varchar](MAX) NULL,
    CONSTRAINT [PK_tbFilaFeedbackCloud] PRIMARY KEY CLUSTERED ([Codigo])
) ON [PRIMARY];
END
GO

-- ============================================================================
-- Registros iniciais
-- ============================================================================

-- Categorias de log (valores de Alnolor.Componentes.Logger.CategoriaLogAplicacao).
IF NOT EXISTS (SELECT * FROM tbCategoriaLog WHERE CLG_SEQUENCIAL = 1)
BEGIN
    INSERT INTO tbCategoriaLog (CLG_SEQUENCIAL, CLG_DESCRICAO, CLG_EXIBE_MSG, CLG_QTDE_DIAS_ANTES_APAGAR) VALUES (1, N'Execução da aplicação', 0, 60);
END
IF NOT EXISTS (SELECT * FROM tbCategoriaLog WHERE CLG_SEQUENCIAL = 2)
BEGIN
    INSERT INTO tbCategoriaLog (CLG_SEQUENCIAL, CLG_DESCRICAO, CLG_EXIBE_MSG, CLG_QTDE_DIAS_ANTES_APAGAR) VALUES (2, N'Exceção de serviço', 0, 60);
END
IF NOT EXISTS (SELECT * FROM tbCategoriaLog WHERE CLG_SEQUENCIAL = 3)
BEGIN
    INSERT INTO tbCategoriaLog (CLG_SEQUENCIAL, CLG_DESCRICAO, CLG_EXIBE_MSG, CLG_QTDE_DIAS_ANTES_APAGAR) VALUES (3, N'Exceção genérica', 0, 60);
END
IF NOT EXISTS (SELECT * FROM tbCategoriaLog WHERE CLG_SEQUENCIAL = 4)
BEGIN
    INSERT INTO tbCategoriaLog (CLG_SEQUENCIAL, CLG_DESCRICAO, CLG_EXIBE_MSG, CLG_QTDE_DIAS_ANTES_APAGAR) VALUES (4, N'Erro de tolerância', 0, 60);
END
IF NOT EXISTS (SELECT * FROM tbCategoriaLog WHERE CLG_SEQUENCIAL = 5)
BEGIN
    INSERT INTO tbCategoriaLog (CLG_SEQUENCIAL, CLG_DESCRICAO, CLG_EXIBE_MSG, CLG_QTDE_DIAS_ANTES_APAGAR) VALUES (5, N'Erro de web service', 0, 60);
END
IF NOT EXISTS (SELECT * FROM tbCategoriaLog WHERE CLG_SEQUENCIAL = 6)
BEGIN
    INSERT INTO tbCategoriaLog (CLG_SEQUENCIAL, CLG_DESCRICAO, CLG_EXIBE_MSG, CLG_QTDE_DIAS_ANTES_APAGAR) VALUES (6, N'Erro de periférico', 0, 60);
END
IF NOT EXISTS (SELECT * FROM tbCategoriaLog WHERE CLG_SEQUENCIAL = 7)
BEGIN
    INSERT INTO tbCategoriaLog (CLG_SEQUENCIAL, CLG_DESCRICAO, CLG_EXIBE_MSG, CLG_QTDE_DIAS_ANTES_APAGAR) VALUES (7, N'Exceção de comunicação', 0, 60);
END
IF NOT EXISTS (SELECT * FROM tbCategoriaLog WHERE CLG_SEQUENCIAL = 8)
BEGIN
    INSERT INTO tbCategoriaLog (CLG_SEQUENCIAL, CLG_DESCRICAO, CLG_EXIBE_MSG, CLG_QTDE_DIAS_ANTES_APAGAR) VALUES (8, N'Exceção de exclusão (chave estrangeira)', 0, 60);
END
GO

-- ============================================================================
-- Versão do banco: FuncoesBanco.VersaoBanco lê CFU_VERSAO da linha CFU_TIPO = 'BD' de tbUpdConfigura;
-- o 020 (frMainUpdate.Processa) pula o banco cuja versão é igual à da linha --VERSAO= do ATUALIZAR.SQL.
-- ============================================================================
DELETE FROM tbUpdConfigura WHERE CFU_TIPO = 'BD';
INSERT INTO tbUpdConfigura (CFU_TIPO, CFU_VERSAO, CFU_DATA) VALUES ('BD', '7.0.97', GETDATE());
GO
