--VERSAO=7.0.97
-- ============================================================================
-- ATUALIZAR.SQL: atualização do banco de uma loja do MIT (MIT_7_nnnn).
-- Roda na conexão do próprio banco da loja: 020 frMainUpdate.Processa (ScriptExec.ConteudoScript) e
-- FuncoesInstalador.AtualizaBancoDeDados (007 frSplash). FuncoesGerais.EncontraVersaoNoScript lê a primeira
-- linha (--VERSAO=x.y.z); o 020 não roda o script num banco cuja FuncoesBanco.VersaoBanco já é essa versão.
-- Cria as tabelas, visões e registros iniciais que faltam e grava a versão em tbUpdConfigura (fim do arquivo).
-- Os lotes terminam numa linha GO.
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

-- tbFilaMail: 015 Mail/TabelasSQL.tbFilaMail, FilaMailNegocio, MailController.
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'tbFilaMail')
BEGIN
CREATE TABLE [dbo].[tbFilaMail] (
    [FML_SEQUENCIAL] [int] IDENTITY(1,1) NOT NULL,
    [FML_SMTP_SERVER] [varchar](200) NULL,
    [FML_SMTP_SERVER_PORT] [int] NULL,
    [FML_SMTP_SERVER_USER] [varchar](200) NULL,
    [FML_SMTP_SERVER_PASSWORD] [varchar](200) NULL,
    [FML_SMTP_SERVER_DOMAIN] [varchar](200) NULL,
    [FML_SMTP_AUTHENTICATION] [bit] NULL,
    [FML_SMTP_SSL] [bit] NULL,
    [FML_FROM] [varchar](200) NULL,
    [FML_TO] [varchar](MAX) NULL,
    [FML_SUBJECT] [varchar](500) NULL,
    [FML_BODY] [varchar](MAX) NULL,
    [FML_STATUS] [int] NULL,
    [FML_DATE] [datetime] NULL,
    [FML_SMTP_USER_DEFAULT_CREDENTIALS] [bit] NULL,
    [FML_NOTIFICA_ENTREGA] [bit] NULL,
    [FML_MENSAGEM_ERRO] [varchar](MAX) NULL,
    CONSTRAINT [PK_tbFilaMail] PRIMARY KEY CLUSTERED ([FML_SEQUENCIAL])
) ON [PRIMARY];
END
GO

-- tbAnexosMail: 015 Mail/TabelasSQL.tbAnexosMail, FilaMailNegocio (insert/delete por FML_SEQUENCIAL).
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'tbAnexosMail')
BEGIN
CREATE TABLE [dbo].[tbAnexosMail] (
    [AML_SEQUENCIAL] [int] IDENTITY(1,1) NOT NULL,
    [FML_SEQUENCIAL] [int] NOT NULL,
    [AML_ARQUIVO] [varbinary](MAX) NULL,
    [AML_NOME_ARQUIVO] [varchar](260) NULL,
    CONSTRAINT [PK_tbAnexosMail] PRIMARY KEY CLUSTERED ([AML_SEQUENCIAL])
) ON [PRIMARY];
END
GO

-- tbIdioma: 015 Constantes (QueryIdiomaDefault, CMP_IDM_*), Traducao.
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'tbIdioma')
BEGIN
CREATE TABLE [dbo].[tbIdioma] (
    [IDM_CODIGO] [int] NOT NULL,
    [IDM_DESCRICAO] [varchar](100) NULL,
    [IDM_DEFAULT] [bit] NULL,
    CONSTRAINT [PK_tbIdioma] PRIMARY KEY CLUSTERED ([IDM_CODIGO])
) ON [PRIMARY];
END
GO

-- tbTextoIdioma: 015 TextoIdioma, Traducao, Constantes (QueryTraducao, SelectTextos, SelectSugestaoNumTexto, CMP_TID_*).
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'tbTextoIdioma')
BEGIN
CREATE TABLE [dbo].[tbTextoIdioma] (
    [IDM_CODIGO] [int] NOT NULL,
    [TID_NUM] [int] NOT NULL,
    [TID_TEXTO] [nvarchar](MAX) NULL,
    [TID_REF] [varchar](100) NULL,
    CONSTRAINT [PK_tbTextoIdioma] PRIMARY KEY CLUSTERED ([IDM_CODIGO], [TID_NUM])
) ON [PRIMARY];
END
GO

-- ============================================================================
-- Configuração da loja
-- ============================================================================

-- tbConfiguracao: Configuracao (007 frCfgServidor, frCadMitPlayer, frCadMitCast, frCadMitPlayerLight, frCadDepartamento,
-- frPopupSelecaoModeloLight, frImportarUpdatePlayer; 008 LojaController; 011 MitWcf). Uma linha por loja.
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'tbConfiguracao')
BEGIN
CREATE TABLE [dbo].[tbConfiguracao] (
    [CFG_SEQUENCIAL] [int] IDENTITY(1,1) NOT NULL,
    [CFG_DATA] [datetime] NULL,
    [CFG_ARQUIVO_BASE] [varchar](260) NULL,
    [CFG_INTEGRACAO] [int] NULL,
    [CFG_PASTA_INTEGRACAO] [varchar](260) NULL,
    [CFG_ARQ_ITENS_SMART] [varchar](260) NULL,
    [CFG_ARQ_SETORES_SMART] [varchar](260) NULL,
    [CFG_TIPO_ENVIO_SENHA] [int] NULL,
    [CFG_QTD_DIGITOS_SENHA] [int] NULL,
    [CFG_ATIVA_SENHA_PREFERENCIAL] [bit] NULL,
    [CFG_ATIVA_SENHA_PREFERENCIAL_MAIS] [bit] NULL,
    [CFG_CODIGO_SENHA_NORMAL] [varchar](5) NULL,
    [CFG_CODIGO_SENHA_PREFERENCIAL] [varchar](5) NULL,
    [CFG_CODIGO_SENHA_PREFERENCIAL_MAIS] [varchar](5) NULL,
    [CFG_COMPUTADOR_RESPONSAVEL_COMUNICACAO] [varchar](100) NULL,
    [CFG_IP_SERVIDOR_LMP] [varchar](100) NULL,
    [CFG_PORTA_SERVIDOR_LMP] [varchar](10) NULL,
    [CFG_MITCAST_ATIVO] [bit] NULL,
    [CFG_PALAVRA_CHAVE_TOTEM] [varchar](100) NULL,
    [CFG_URL_GERADA] [varchar](500) NULL,
    [CFG_CONTROLE_ACESSO] [bit] NULL,
    [CFG_PROVEDOR_SENHA] [int] NULL,
    [CFG_DELAY_SENHA] [int] NULL,
    [CFG_ZERAR_FILA_AUTOMATICAMENTE] [bit] NULL,
    [CFG_HORARIO_ZERAR_FILA] [datetime] NULL,
    [CFG_CLIENT_ID] [varchar](200) NULL,
    [CFG_CLIENT_SECRET] [varchar](200) NULL,
    [CFG_PROVEDOR_SENHA_API] [varchar](200) NULL,
    CONSTRAINT [PK_tbConfiguracao] PRIMARY KEY CLUSTERED ([CFG_SEQUENCIAL])
) ON [PRIMARY];
END
GO

-- tbConfiguracao: provedor e atraso da senha (008 LojaController ProvedorSenha/DelaySenha) nos bancos criados antes.
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'tbConfiguracao' AND COLUMN_NAME = 'CFG_PROVEDOR_SENHA')
BEGIN
    ALTER TABLE [dbo].[tbConfiguracao] ADD [CFG_PROVEDOR_SENHA] [int] NULL;
END
GO
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'tbConfiguracao' AND COLUMN_NAME = 'CFG_DELAY_SENHA')
BEGIN
    ALTER TABLE [dbo].[tbConfiguracao] ADD [CFG_DELAY_SENHA] [int] NULL;
END
GO

-- Fila zerada no horário, provedor de senha por API (008 LojaController), atraso/desistência pedidos na
-- fila (SenhaPreferencialNegocio) e últimas senhas compartilhadas (SenhasCompartilhadasVO) nos bancos criados antes.
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'tbConfiguracao' AND COLUMN_NAME = 'CFG_ZERAR_FILA_AUTOMATICAMENTE')
BEGIN
    ALTER TABLE [dbo].[tbConfiguracao] ADD [CFG_ZERAR_FILA_AUTOMATICAMENTE] [bit] NULL;
END
GO
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'tbConfiguracao' AND COLUMN_NAME = 'CFG_HORARIO_ZERAR_FILA')
BEGIN
    ALTER TABLE [dbo].[tbConfiguracao] ADD [CFG_HORARIO_ZERAR_FILA] [datetime] NULL;
END
GO
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'tbConfiguracao' AND COLUMN_NAME = 'CFG_CLIENT_ID')
BEGIN
    ALTER TABLE [dbo].[tbConfiguracao] ADD [CFG_CLIENT_ID] [varchar](200) NULL;
END
GO
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'tbConfiguracao' AND COLUMN_NAME = 'CFG_CLIENT_SECRET')
BEGIN
    ALTER TABLE [dbo].[tbConfiguracao] ADD [CFG_CLIENT_SECRET] [varchar](200) NULL;
END
GO
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'tbConfiguracao' AND COLUMN_NAME = 'CFG_PROVEDOR_SENHA_API')
BEGIN
    ALTER TABLE [dbo].[tbConfiguracao] ADD [CFG_PROVEDOR_SENHA_API] [varchar](200) NULL;
END
GO

-- tbVersaoMitPlayer: VersaoMitPlayerNegocio (007 frImportarUpdatePlayer: Primeiro/Salva; 008 LojaController:
-- SelecionaVersaoMitPlayer().VersaoMitPlayer). Uma linha.
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'tbVersaoMitPlayer')
BEGIN
CREATE TABLE [dbo].[tbVersaoMitPlayer] (
    [VMP_SEQUENCIAL] [int] IDENTITY(1,1) NOT NULL,
    [VMP_VERSAO_MIT_PLAYER] [varchar](20) NULL,
    [VMP_VERSAO_MIT_PLAYER_W] [varchar](20) NULL,
    [VMP_VERSAO_MIT_CAST_EASY] [varchar](20) NULL,
    [VMP_VERSAO_MIT_CAST_PRO] [varchar](20) NULL,
    [VMP_DATA] [datetime] NULL,
    CONSTRAINT [PK_tbVersaoMitPlayer] PRIMARY KEY CLUSTERED ([VMP_SEQUENCIAL])
) ON [PRIMARY];
END
GO

-- tbEstados: EstadosNegocio (002 CPTEC.ListaEstados: UF_CODIGO, UF_SIGLA; 007 frCadNoticias: UF_CODIGO, UF_DESCRICAO).
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'tbEstados')
BEGIN
CREATE TABLE [dbo].[tbEstados] (
    [UF_CODIGO] [int] NOT NULL,
    [UF_SIGLA] [char](2) NOT NULL,
    [UF_DESCRICAO] [nvarchar](50) NULL,
    CONSTRAINT [PK_tbEstados] PRIMARY KEY CLUSTERED ([UF_CODIGO])
) ON [PRIMARY];
END
GO

-- tbCidades: CidadesNegocio (002 CPTEC: CID_CODIGO, CID_NOME, CID_COD_CPTEC, SelecionaCidadesPorEstadoSemCodigoCPTEC;
-- 007 frCadNoticias: SelecionaCidadesPorEstado, CID_CODIGO/CID_NOME; Noticia.ObtemURLPrevisaoTempo).
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'tbCidades')
BEGIN
CREATE TABLE [dbo].[tbCidades] (
    [CID_CODIGO] [int] NOT NULL,
    [UF_CODIGO] [int] NOT NULL,
    [CID_NOME] [nvarchar](100) NOT NULL,
    [CID_COD_CPTEC] [int] NULL,
    CONSTRAINT [PK_tbCidades] PRIMARY KEY CLUSTERED ([CID_CODIGO])
) ON [PRIMARY];
END
GO

-- ============================================================================
-- Mídias e conteúdos
-- ============================================================================

-- tbArquivoMidia: ArquivoMidia (007 frCadMidias.Designer Tabela/Chave ARQ_SEQUENCIAL, FrCadGrades export ARQ_CONTEUDO,
-- frPopupSelecaoModeloLight ARQ_SEQUENCIAL/ARQ_DESCRICAO, Atualizacoes/Processa*; 011 MitWcf Localiza ARQ_SEQUENCIAL).
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'tbArquivoMidia')
BEGIN
CREATE TABLE [dbo].[tbArquivoMidia] (
    [ARQ_SEQUENCIAL] [int] IDENTITY(1,1) NOT NULL,
    [ARQ_DESCRICAO] [varchar](260) NULL,
    [ARQ_NOME_ARQUIVO] [varchar](260) NULL,
    [ARQ_CONTEUDO] [varbinary](MAX) NULL,
    [ARQ_MD5] [varchar](50) NULL,
    [ARQ_DATA] [datetime] NULL,
    CONSTRAINT [PK_tbArquivoMidia] PRIMARY KEY CLUSTERED ([ARQ_SEQUENCIAL])
) ON [PRIMARY];
END
GO

-- tbMidia: Midia (007 frCadMidias.Designer Tabela/Chave MID_CODIGO, CamposPesquisaAvancada MID_CODIGO/MID_DESCRICAO/MID_TIPO,
-- frAssociarMusicas, frAssociarListasDeMusicas MID_SEQUENCIAL/MID_DESCRICAO/MID_DURACAO/MID_DATA,
-- BD_SQL.Tabela.tbMidia MID_SEQUENCIAL/ARQ_SEQUENCIAL/MID_LOCAL/MID_TIPO; 011 MitWcf Chave MID_SEQUENCIAL).
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'tbMidia')
BEGIN
CREATE TABLE [dbo].[tbMidia] (
    [MID_SEQUENCIAL] [int] IDENTITY(1,1) NOT NULL,
    [MID_CODIGO] [varchar](6) NOT NULL,
    [MID_DESCRICAO] [varchar](100) NULL,
    [MID_TIPO] [int] NULL,
    [MID_LOCAL] [varchar](500) NULL,
    [MID_DURACAO] [int] NULL,
    [MID_ALTURA] [int] NULL,
    [MID_LARGURA] [int] NULL,
    [MID_DATA] [datetime] NULL,
    [ARQ_SEQUENCIAL] [int] NULL,
    CONSTRAINT [PK_tbMidia] PRIMARY KEY CLUSTERED ([MID_SEQUENCIAL])
) ON [PRIMARY];
END
GO

-- tbListaMusica: músicas de uma lista de música (mídia MID_TIPO lista): Midia.CarregaListaMusica/ListaDeMusica,
-- SelecionaListaDeMusicasDaGrade (007 frAssociarMusicas, FrCadGrades export "tbListaMusica").
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'tbListaMusica')
BEGIN
CREATE TABLE [dbo].[tbListaMusica] (
    [LMU_SEQUENCIAL] [int] IDENTITY(1,1) NOT NULL,
    [MID_SEQUENCIAL] [int] NOT NULL,
    [LMU_MIDIA_MUSICA] [int] NOT NULL,
    [LMU_ORDEM] [int] NULL,
    [LMU_DATA] [datetime] NULL,
    CONSTRAINT [PK_tbListaMusica] PRIMARY KEY CLUSTERED ([LMU_SEQUENCIAL])
) ON [PRIMARY];
END
GO

-- tbNoticia: Noticia (007 frCadNoticias Tabela/Chave NTC_CODIGO, frPopupSelecaoModeloLight NTC_SEQUENCIAL/NTC_TITULO,
-- BD_SQL.Tabela.tbNoticia NTC_IMAGEM/NTC_SEQUENCIAL/ARQ_SEQUENCIAL; 011 MitWcf Chave NTC_SEQUENCIAL).
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'tbNoticia')
BEGIN
CREATE TABLE [dbo].[tbNoticia] (
    [NTC_SEQUENCIAL] [int] IDENTITY(1,1) NOT NULL,
    [NTC_CODIGO] [varchar](6) NOT NULL,
    [NTC_TITULO] [varchar](200) NULL,
    [NTC_TEXTO] [nvarchar](MAX) NULL,
    [NTC_TIPO] [int] NULL,
    [NTC_VELOCIDADE] [int] NULL,
    [NTC_ENDERECO_RSS] [varchar](500) NULL,
    [NTC_INTERVALO_ATUALIZACAO_RSS] [int] NULL,
    [NTC_FILTRO] [varchar](200) NULL,
    [NTC_PAGINA_CODIGO] [varchar](100) NULL,
    [NTC_IMAGEM] [varchar](500) NULL,
    [NTC_DATA] [datetime] NULL,
    [ARQ_SEQUENCIAL] [int] NULL,
    CONSTRAINT [PK_tbNoticia] PRIMARY KEY CLUSTERED ([NTC_SEQUENCIAL])
) ON [PRIMARY];
END
GO

-- tbCartaz: Cartaz (007 frCadCartaz Tabela/Chave CAR_CODIGO, CamposPesquisaAvancada CAR_CODIGO/CAR_DESCRICAO/CAR_DATA/
-- CAR_LOCAL/CAR_NOME_MODELO_BASE; Atualizacoes/ProcessaCartaz CAR_SEQUENCIAL/ARQ_SEQUENCIAL/CAR_LOCAL).
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'tbCartaz')
BEGIN
CREATE TABLE [dbo].[tbCartaz] (
    [CAR_SEQUENCIAL] [int] IDENTITY(1,1) NOT NULL,
    [CAR_CODIGO] [varchar](6) NOT NULL,
    [CAR_DESCRICAO] [varchar](100) NULL,
    [CAR_DATA] [datetime] NULL,
    [CAR_LOCAL] [varchar](500) NULL,
    [CAR_NOME_MODELO_BASE] [varchar](260) NULL,
    [ARQ_SEQUENCIAL] [int] NULL,
    CONSTRAINT [PK_tbCartaz] PRIMARY KEY CLUSTERED ([CAR_SEQUENCIAL])
) ON [PRIMARY];
END
GO

-- tbConteudoWeb: ConteudoWebNegocio (007 frCadConteudoWeb Tabela/Chave WEB_CODIGO, CamposPesquisaAvancada WEB_DESCRICAO;
-- Atualizacoes/ProcessaConteudoWeb WEB_SEQUENCIAL/ARQ_SEQUENCIAL/WEB_LOCAL/WEB_TIPO; 011 MitWcf WEB_SEQUENCIAL).
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'tbConteudoWeb')
BEGIN
CREATE TABLE [dbo].[tbConteudoWeb] (
    [WEB_SEQUENCIAL] [int] IDENTITY(1,1) NOT NULL,
    [WEB_CODIGO] [varchar](6) NOT NULL,
    [WEB_DESCRICAO] [varchar](100) NULL,
    [WEB_TIPO] [int] NULL,
    [WEB_LOCAL] [varchar](500) NULL,
    [WEB_LINK] [varchar](1000) NULL,
    [WEB_ARQUIVO_PRINCIPAL] [varchar](260) NULL,
    [WEB_DATA] [datetime] NULL,
    [ARQ_SEQUENCIAL] [int] NULL,
    CONSTRAINT [PK_tbConteudoWeb] PRIMARY KEY CLUSTERED ([WEB_SEQUENCIAL])
) ON [PRIMARY];
END
GO

-- tbDepartamento: Departamento (007 frCadDepartamento Tabela/Chave DPT_CODIGO, DPT_MIDIA_VINCULADA; combos DPT_NOME/
-- DPT_SEQUENCIAL em frCadMitPlayer, frCadBalanca, frCadMitCast, frAssociarItens, frPopupSelecaoModeloLight;
-- 011 MitWcf Localiza DPT_CODIGO; 019 ConstantesMIT DPT_*; 008 LojaController GravaSenha/SelecionaUltimaMsgSenhaDepto).
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'tbDepartamento')
BEGIN
CREATE TABLE [dbo].[tbDepartamento] (
    [DPT_SEQUENCIAL] [int] IDENTITY(1,1) NOT NULL,
    [DPT_CODIGO] [varchar](2) NOT NULL,
    [DPT_NOME] [varchar](100) NULL,
    [DPT_DATA] [datetime] NULL,
    [DPT_MIDIA_VINCULADA] [int] NULL,
    [DPT_EXIBE_ENDERECO] [bit] NULL,
    [DPT_EXIBE_SENHA_DISPLAY_CONSUMIDOR] [bit] NULL,
    [DPT_LEGENDA_BALANCA] [varchar](50) NULL,
    [DPT_LEGENDA_TECLADO] [varchar](50) NULL,
    [DPT_PISCA_DEPTO] [bit] NULL,
    [DPT_PISCA_SENHA] [bit] NULL,
    [DPT_TEMPO_EXIBIR_SENHA] [int] NULL,
    [DPT_TEMPO_MINIMO_PREFERENCIAL] [int] NULL,
    [DPT_ULTIMA_SENHA_GERADA] [varchar](200) NULL,
    [DPT_ULTIMA_SENHA_NORMAL] [varchar](200) NULL,
    [DPT_ULTIMA_SENHA_PREFERENCIAL] [varchar](200) NULL,
    [DPT_ULTIMA_SENHA_PREFERENCIAL_MAIS] [varchar](200) NULL,
    [DPT_ULTIMA_MSG_SENHA] [varchar](200) NULL,
    CONSTRAINT [PK_tbDepartamento] PRIMARY KEY CLUSTERED ([DPT_SEQUENCIAL])
) ON [PRIMARY];
END
GO

-- ============================================================================
-- Grades (playlists) e programação
-- ============================================================================

-- tbGrade: Grade (007 FrCadGrades Tabela/Chave GRD_CODIGO, CamposPesquisaAvancada GRD_MODELO, export grd_codigo/grd_sequencial;
-- frCadMitPlayer GRD_SEQUENCIAL/GRD_DESCRICAO).
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'tbGrade')
BEGIN
CREATE TABLE [dbo].[tbGrade] (
    [GRD_SEQUENCIAL] [int] IDENTITY(1,1) NOT NULL,
    [GRD_CODIGO] [varchar](6) NOT NULL,
    [GRD_DESCRICAO] [varchar](100) NULL,
    [GRD_MODELO] [int] NULL,
    [GRD_DATA] [datetime] NULL,
    CONSTRAINT [PK_tbGrade] PRIMARY KEY CLUSTERED ([GRD_SEQUENCIAL])
) ON [PRIMARY];
END
GO

-- tbConteudoGrade: Conteudo (007 FrCadGrades: conteudo.ListaRegistros("*", conteudo.Tabela, "grd_sequencial = ..."),
-- export "tbConteudoGrade"; ConteudoVO Tipo/Zona/Ordem/TempoApresentacao/Midia/Noticia/TabelaPreco/ConteudoWeb).
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'tbConteudoGrade')
BEGIN
CREATE TABLE [dbo].[tbConteudoGrade] (
    [CGR_SEQUENCIAL] [int] IDENTITY(1,1) NOT NULL,
    [GRD_SEQUENCIAL] [int] NOT NULL,
    [CGR_TIPO] [int] NULL,
    [CGR_ZONA] [int] NULL,
    [CGR_ORDEM] [int] NULL,
    [CGR_TEMPO_APRESENTACAO] [int] NULL,
    [CGR_UTILIZA_CONTROLE_EXIBICAO] [bit] NULL,
    [CGR_DATA_INICIO_APRESENTACAO] [datetime] NULL,
    [CGR_DATA_FINAL_APRESENTACAO] [datetime] NULL,
    [MID_SEQUENCIAL] [int] NULL,
    [NTC_SEQUENCIAL] [int] NULL,
    [TPR_SEQUENCIAL] [int] NULL,
    [WEB_SEQUENCIAL] [int] NULL,
    CONSTRAINT [PK_tbConteudoGrade] PRIMARY KEY CLUSTERED ([CGR_SEQUENCIAL])
) ON [PRIMARY];
END
GO

-- tbGradeCastPro: GradeCastPro (007 frCadGradesMitCast Tabela/Chave GCP_CODIGO, CamposPesquisaAvancada GCP_DESCRICAO/GCP_MODELO;
-- frCadMitCast GCP_SEQUENCIAL/GCP_DESCRICAO; GradeCastProVO DadosConfiguracao).
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'tbGradeCastPro')
BEGIN
CREATE TABLE [dbo].[tbGradeCastPro] (
    [GCP_SEQUENCIAL] [int] IDENTITY(1,1) NOT NULL,
    [GCP_CODIGO] [varchar](6) NOT NULL,
    [GCP_DESCRICAO] [varchar](100) NULL,
    [GCP_MODELO] [int] NULL,
    [GCP_DADOS_CONFIGURACAO] [nvarchar](MAX) NULL,
    [GCP_DATA] [datetime] NULL,
    CONSTRAINT [PK_tbGradeCastPro] PRIMARY KEY CLUSTERED ([GCP_SEQUENCIAL])
) ON [PRIMARY];
END
GO

-- ============================================================================
-- Players (MIT, MIT-Player W, MIT Cast Pro)
-- ============================================================================

-- tbMIT: MIT (007 frCadMitPlayer.Designer Tabela/Chave MIT_CODIGO, CamposPesquisaAvancada MIT_DESCRICAO/MIT_ENDERECO_IP;
-- 008 LojaController Localiza MIT_SEQUENCIAL; 013 ConstantesMIT MIT_DESCONSIDERA_DT_PROGRAMACAO/MIT_POSICAO_DISPLAY).
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'tbMIT')
BEGIN
CREATE TABLE [dbo].[tbMIT] (
    [MIT_SEQUENCIAL] [int] IDENTITY(1,1) NOT NULL,
    [MIT_CODIGO] [varchar](6) NOT NULL,
    [MIT_DESCRICAO] [varchar](100) NULL,
    [MIT_ENDERECO_IP] [varchar](50) NULL,
    [MIT_ENDERECO_MAC] [varchar](50) NULL,
    [MIT_TIPO] [int] NULL,
    [MIT_CODIGO_DISPOSITIVO] [int] NULL,
    [DPT_SEQUENCIAL] [int] NULL,
    [MIT_DESCONSIDERA_DT_PROGRAMACAO] [bit] NULL,
    [MIT_POSICAO_DISPLAY] [int] NULL,
    [MIT_PAUSA_LISTA_MUSICA] [bit] NULL,
    [MIT_REINICIAR_PROGRAMACAO_POS_TERMINO] [bit] NULL,
    [MIT_ULTIMA_SENHA] [int] NULL,
    [MIT_USO_POPUP_SENHA] [bit] NULL,
    [MIT_UTILIZA_TECLADO] [bit] NULL,
    [MIT_VALIDACAO_DE_SEGURANCA] [varchar](100) NULL,
    [MIT_CFG_ATUALIZADA] [bit] NULL,
    [MIT_DATA] [datetime] NULL,
    [MIT_STATUS_TROCA_IP] [varchar](100) NULL,
    [MIT_NOME_DEPTO_MIT_PLAYER] [varchar](100) NULL,
    CONSTRAINT [PK_tbMIT] PRIMARY KEY CLUSTERED ([MIT_SEQUENCIAL])
) ON [PRIMARY];
END
GO
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'tbMIT' AND COLUMN_NAME = 'MIT_STATUS_TROCA_IP')
BEGIN
    ALTER TABLE [dbo].[tbMIT] ADD [MIT_STATUS_TROCA_IP] [varchar](100) NULL;
END
GO
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'tbMIT' AND COLUMN_NAME = 'MIT_NOME_DEPTO_MIT_PLAYER')
BEGIN
    ALTER TABLE [dbo].[tbMIT] ADD [MIT_NOME_DEPTO_MIT_PLAYER] [varchar](100) NULL;
END
GO

-- tbMITStatus: MITStatus (008 LojaController AtualizaStatus/AtualizaCampoAtualizado/AtualizaInfomacaoMITPlayer:
-- situação da comunicação de cada MIT Player tradicional, MIT_SEQUENCIAL).
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'tbMITStatus')
BEGIN
CREATE TABLE [dbo].[tbMITStatus] (
    [MST_SEQUENCIAL] [int] IDENTITY(1,1) NOT NULL,
    [MIT_SEQUENCIAL] [int] NOT NULL,
    [MST_ATUALIZADO] [varchar](10) NULL,
    [MST_DESCRICAO] [varchar](200) NULL,
    [MST_VERSAO] [varchar](20) NULL,
    [MST_DATA] [datetime] NULL,
    [MST_DATA_ULTIMA_COMUNICACAO] [datetime] NULL,
    CONSTRAINT [PK_tbMITStatus] PRIMARY KEY CLUSTERED ([MST_SEQUENCIAL])
) ON [PRIMARY];
END
GO

-- tbInfoVideo: InfoVideo (011 MitWcf RegistrarInfoVideo: exibições de vídeo dos MIT Player W; FuncoesGerais.LimpaInformacoesPublicitarias
-- apaga as antigas; 019 ConstantesMIT FILTRO_INFORMACOES_VIDEO_MIDIA MID_SEQUENCIAL).
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'tbInfoVideo')
BEGIN
CREATE TABLE [dbo].[tbInfoVideo] (
    [INV_SEQUENCIAL] [int] IDENTITY(1,1) NOT NULL,
    [MID_SEQUENCIAL] [int] NOT NULL,
    [INV_CODIGO_MIT] [int] NULL,
    [INV_DATA] [datetime] NULL,
    [INV_MS_DECORRIDOS] [int] NULL,
    CONSTRAINT [PK_tbInfoVideo] PRIMARY KEY CLUSTERED ([INV_SEQUENCIAL])
) ON [PRIMARY];
END
GO



-- tbProgramacao: programação do MIT (MitVO.Programacao / ProgramacaoVO; MIT.PreparaProgramacao, SelecionaDadosGradesPorMitSequencial;
-- 013 ConstantesMIT PRG_INICIO/PRG_FIM/PRG_POSSUI_FIM/PRG_SEQUENCIA/PRG_MODELO/PRG_MSG/PRG_DIAS/PRG_VELOCIDADE_NOTICIA/PRG_CODIGO_DISPOSITIVO_MIT).
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'tbProgramacao')
BEGIN
CREATE TABLE [dbo].[tbProgramacao] (
    [PRG_SEQUENCIAL] [int] IDENTITY(1,1) NOT NULL,
    [MIT_SEQUENCIAL] [int] NOT NULL,
    [GRD_SEQUENCIAL] [int] NOT NULL,
    [PRG_SEQUENCIA] [int] NULL,
    [PRG_INICIO] [datetime] NULL,
    [PRG_FIM] [datetime] NULL,
    [PRG_POSSUI_FIM] [bit] NULL,
    [PRG_DIAS] [varchar](7) NULL,
    [PRG_MSG] [varchar](500) NULL,
    [PRG_VELOCIDADE_NOTICIA] [int] NULL,
    [PRG_TEMPO_EXIBICAO_SENHA] [int] NULL,
    [PRG_CODIGO_DISPOSITIVO_MIT] [int] NULL,
    [DPT_SEQUENCIAL] [int] NULL,
    CONSTRAINT [PK_tbProgramacao] PRIMARY KEY CLUSTERED ([PRG_SEQUENCIAL])
) ON [PRIMARY];
END
GO

-- tbMITListaMusica: listas de música associadas a um MIT (MitVO.ListaDeMusicasAssociadas / MITListaDeMusicaVO;
-- 007 frAssociarListasDeMusicas).
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'tbMITListaMusica')
BEGIN
CREATE TABLE [dbo].[tbMITListaMusica] (
    [MLM_SEQUENCIAL] [int] IDENTITY(1,1) NOT NULL,
    [MIT_SEQUENCIAL] [int] NOT NULL,
    [MID_SEQUENCIAL] [int] NOT NULL,
    [MLM_ORDEM] [int] NULL,
    [MLM_DATA] [datetime] NULL,
    CONSTRAINT [PK_tbMITListaMusica] PRIMARY KEY CLUSTERED ([MLM_SEQUENCIAL])
) ON [PRIMARY];
END
GO

-- tbMitPlayerLight: MITPlayerLight, MITPlayerEspelhamento (007 frCadMitPlayerLight Tabela/Chave MPL_CODIGO e MPL_ENDERECO_MAC,
-- CamposPesquisaAvancada MPL_DESCRICAO/MPL_ENDERECO_MAC/MPL_ENDERECO_IP/MPL_NOME_DEPTO/MPL_DATA;
-- 008 LojaController Localiza MPL_SEQUENCIAL; 011 MitWcf Chave MPL_ENDERECO_MAC; 019 ConstantesMIT FILTRO_MIT_PLAYER_LIGHT).
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'tbMitPlayerLight')
BEGIN
CREATE TABLE [dbo].[tbMitPlayerLight] (
    [MPL_SEQUENCIAL] [int] IDENTITY(1,1) NOT NULL,
    [MPL_CODIGO] [varchar](6) NOT NULL,
    [MPL_DESCRICAO] [varchar](100) NULL,
    [MPL_ENDERECO_MAC] [varchar](50) NULL,
    [MPL_ENDERECO_IP] [varchar](50) NULL,
    [MPL_NOME_DEPTO] [varchar](100) NULL,
    [MPL_DATA] [datetime] NULL,
    [DPT_SEQUENCIAL] [int] NULL,
    [MPL_CODIGO_DISPOSITIVO] [int] NULL,
    [MPL_CODIGO_LOJA] [int] NULL,
    [MPL_MODELO] [int] NULL,
    [MPL_TIPO_MIT_LIGHT] [int] NULL,
    [MPL_DADOS_CONFIGURACAO_MODELO] [nvarchar](MAX) NULL,
    [MPL_ESTADO] [int] NULL,
    [MPL_POSICAO_DISPLAY] [int] NULL,
    [MPL_ESPELHA_MIT_PLAYER] [bit] NULL,
    [MPL_MIT_PLAYER_BASE] [int] NULL,
    [MPL_CONTEUDO_EDITAVEL_ESPELHAMENTO] [nvarchar](MAX) NULL,
    [MPL_OCULTAR_TITULO_TECLADO_BALANCA] [bit] NULL,
    [MPL_POPUP_SENHA_ZONA_UNICA] [int] NULL,
    [MPL_UTILIZA_POPUP_SENHA] [bit] NULL,
    [MPL_UTILIZA_POPUP_SENHA_ZONA_UNICA] [bit] NULL,
    [MPL_UTILIZA_TECLADO] [bit] NULL,
    [MPL_PREFIXO_SENHA] [varchar](10) NULL,
    [MPL_ULTIMA_SENHA] [varchar](200) NULL,
    [MPL_ULTIMA_SENHA_NORMAL] [varchar](200) NULL,
    [MPL_ULTIMA_SENHA_PREFERENCIAL] [varchar](200) NULL,
    [MPL_ULTIMA_SENHA_PREFERENCIAL_MAIS] [varchar](200) NULL,
    [MPL_ULTIMA_MSG_SENHA] [varchar](200) NULL,
    [MPL_HISTORICO_SENHA] [nvarchar](MAX) NULL,
    [MPL_VALIDACAO_DE_SEGURANCA] [varchar](100) NULL,
    [MPL_IMAGEM_SEM_CONEXAO] [varchar](500) NULL,
    [MPL_VERSAO] [varchar](20) NULL,
    [MPL_ULTIMA_REQUISICAO] [datetime] NULL,
    [MPL_DATA_ULTIMA_COMUNICACAO] [datetime] NULL,
    CONSTRAINT [PK_tbMitPlayerLight] PRIMARY KEY CLUSTERED ([MPL_SEQUENCIAL])
) ON [PRIMARY];
END
GO
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'tbMitPlayerLight' AND COLUMN_NAME = 'MPL_CODIGO_LOJA')
BEGIN
    ALTER TABLE [dbo].[tbMitPlayerLight] ADD [MPL_CODIGO_LOJA] [int] NULL;
END
GO

-- tbMITCastPro: MITCastPro (007 frCadMitCast Tabela/Chave MCP_CODIGO; 008 LojaController Localiza MCP_SEQUENCIAL;
-- 011 MitWcf Chave MCP_ENDERECO_MAC; 012 ClientWCF MitCastProVO; 019 ConstantesMIT FILTRO_MIT_CAST_PRO).
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'tbMITCastPro')
BEGIN
CREATE TABLE [dbo].[tbMITCastPro] (
    [MCP_SEQUENCIAL] [int] IDENTITY(1,1) NOT NULL,
    [MCP_CODIGO] [varchar](6) NOT NULL,
    [MCP_CODIGO_LOJA] [int] NULL,
    [MCP_DESCRICAO] [varchar](100) NULL,
    [MCP_ENDERECO_MAC] [varchar](50) NULL,
    [MCP_ENDERECO_IP] [varchar](50) NULL,
    [DPT_SEQUENCIAL] [int] NULL,
    [MCP_DATA] [datetime] NULL,
    [MCP_DATA_ULTIMA_ATUALIZACAO] [datetime] NULL,
    [MCP_DATA_ULTIMA_REQUISICAO] [datetime] NULL,
    [MCP_DESCONSIDERA_DATAS_PROGRAMACAO] [bit] NULL,
    [MCP_PAUSA_LISTA_MUSICA] [bit] NULL,
    [MCP_POSICAO_DISPLAY] [int] NULL,
    [MCP_REINICIAR_PROGRAMACAO_POS_TERMINO] [bit] NULL,
    [MCP_USO_POPUP_SENHA] [bit] NULL,
    [MCP_UTILIZA_POPUP_SENHA_ZONA_UNICA] [bit] NULL,
    [MCP_UTILIZA_TECLADO] [bit] NULL,
    [MCP_ULTIMA_SENHA_NORMAL] [varchar](200) NULL,
    [MCP_ULTIMA_SENHA_PREFERENCIAL] [varchar](200) NULL,
    [MCP_ULTIMA_SENHA_PREFERENCIAL_MAIS] [varchar](200) NULL,
    [MCP_HISTORICO_SENHA] [nvarchar](MAX) NULL,
    [MCP_ULTIMO_HASH_SALVO] [varchar](100) NULL,
    [MCP_VERSAO] [varchar](20) NULL,
    [MCP_NOME_DEPARTAMENTO] [varchar](100) NULL,
    CONSTRAINT [PK_tbMITCastPro] PRIMARY KEY CLUSTERED ([MCP_SEQUENCIAL])
) ON [PRIMARY];
END
GO
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'tbMITCastPro' AND COLUMN_NAME = 'MCP_CODIGO_LOJA')
BEGIN
    ALTER TABLE [dbo].[tbMITCastPro] ADD [MCP_CODIGO_LOJA] [int] NULL;
END
GO
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'tbMITCastPro' AND COLUMN_NAME = 'MCP_NOME_DEPARTAMENTO')
BEGIN
    ALTER TABLE [dbo].[tbMITCastPro] ADD [MCP_NOME_DEPARTAMENTO] [varchar](100) NULL;
END
GO

-- tbProgramacaoMITCastPro: MitCastProVO.Programacao / ProgramacaoMITCastProVO (MITCastPro.GetMitComProgramacao,
-- SelecionaDadosGradesPorMitSequencial; 007 frCadMitCast dgProgramacao GCP_SEQUENCIAL).
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'tbProgramacaoMITCastPro')
BEGIN
CREATE TABLE [dbo].[tbProgramacaoMITCastPro] (
    [PMC_SEQUENCIAL] [int] IDENTITY(1,1) NOT NULL,
    [MCP_SEQUENCIAL] [int] NOT NULL,
    [GCP_SEQUENCIAL] [int] NOT NULL,
    [PMC_SEQUENCIA] [int] NULL,
    [PMC_INICIO] [datetime] NULL,
    [PMC_FIM] [datetime] NULL,
    [PMC_POSSUI_FIM] [bit] NULL,
    [PMC_DIAS] [varchar](7) NULL,
    [PMC_MSG] [varchar](500) NULL,
    [PMC_VELOCIDADE_NOTICIA] [int] NULL,
    [PMC_TEMPO_EXIBICAO_SENHA] [int] NULL,
    [PMC_CODIGO_DISPOSITIVO_MIT] [int] NULL,
    [DPT_SEQUENCIAL] [int] NULL,
    CONSTRAINT [PK_tbProgramacaoMITCastPro] PRIMARY KEY CLUSTERED ([PMC_SEQUENCIAL])
) ON [PRIMARY];
END
GO

-- ============================================================================
-- Balanças, itens e tabelas de preço
-- ============================================================================

-- tbBalanca: Balanca (007 frCadBalanca Tabela/Chave BAL_CODIGO, CamposPesquisaAvancada BAL_DESCRICAO/BAL_IP;
-- frSelecionaBalancas; ExisteBalancaComMesmoIP, SelecionaBalancasNaoAssociadas).
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'tbBalanca')
BEGIN
CREATE TABLE [dbo].[tbBalanca] (
    [BAL_SEQUENCIAL] [int] IDENTITY(1,1) NOT NULL,
    [BAL_CODIGO] [int] NOT NULL,
    [BAL_DESCRICAO] [varchar](100) NULL,
    [BAL_IP] [varchar](50) NULL,
    [DPT_SEQUENCIAL] [int] NULL,
    [BAL_DATA] [datetime] NULL,
    CONSTRAINT [PK_tbBalanca] PRIMARY KEY CLUSTERED ([BAL_SEQUENCIAL])
) ON [PRIMARY];
END
GO

-- tbBalancaAssociada: ListaBalancasAssociadas de MitVO/MitPlayerLightVO/MitCastProVO e TotemSenha.SelecionaBalancas
-- (MIT.ListaMitPlayersPorBalanca, MITPlayerLight.ListaMitPlayersLightPorBalanca, MITCastPro.ListaMitCastProPorBalanca).
-- Uma linha por associação: só uma das colunas MIT_/MPL_/MCP_/TTS_SEQUENCIAL preenchida.
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'tbBalancaAssociada')
BEGIN
CREATE TABLE [dbo].[tbBalancaAssociada] (
    [BAS_SEQUENCIAL] [int] IDENTITY(1,1) NOT NULL,
    [BAL_SEQUENCIAL] [int] NOT NULL,
    [MIT_SEQUENCIAL] [int] NULL,
    [MPL_SEQUENCIAL] [int] NULL,
    [MCP_SEQUENCIAL] [int] NULL,
    [TTS_SEQUENCIAL] [int] NULL,
    CONSTRAINT [PK_tbBalancaAssociada] PRIMARY KEY CLUSTERED ([BAS_SEQUENCIAL])
) ON [PRIMARY];
END
GO

-- tbItem: Item (007 frAssociarItens Tabela/Chave ITN_CODIGO, filtro ITN_COMPOSTO; 011 MitWcf Chave ITN_CODIGO com
-- código "{0:000000}"; ItemVO Codigo/Descricao/Departamento/Preco/PrecoPromocao/Promocao/ItemColuna01..04; Item.ImportaArquivo).
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'tbItem')
BEGIN
CREATE TABLE [dbo].[tbItem] (
    [ITN_SEQUENCIAL] [int] IDENTITY(1,1) NOT NULL,
    [ITN_CODIGO] [varchar](20) NOT NULL,
    [ITN_DESCRICAO] [varchar](200) NULL,
    [DPT_SEQUENCIAL] [int] NULL,
    [ITN_PRECO] [float] NULL,
    [ITN_PRECO_PROMOCAO] [float] NULL,
    [ITN_PROMOCAO] [bit] NULL,
    [ITN_VALOR_EM_PROMOCAO_INFORMADO_NO_ITEM] [bit] NULL,
    [ITN_COMPOSTO] [bit] NULL,
    [ITN_COLUNA_EXIBICAO_ITEM_PRINCIPAL] [int] NULL,
    [ITN_ITEM_COLUNA01] [int] NULL,
    [ITN_ITEM_COLUNA02] [int] NULL,
    [ITN_ITEM_COLUNA03] [int] NULL,
    [ITN_ITEM_COLUNA04] [int] NULL,
    [ITN_DATA] [datetime] NULL,
    CONSTRAINT [PK_tbItem] PRIMARY KEY CLUSTERED ([ITN_SEQUENCIAL])
) ON [PRIMARY];
END
GO

-- tbTabelaPreco: TabelaPreco (BD_SQL.Tabela.tbTabelaPreco TPR_SEQUENCIAL/TPR_IMAGEM_FUNDO/ARQ_SEQUENCIAL; 007 FrCadGrades
-- TPR_TIPO_TABELA/TPR_DESCRICAO, frPopupSelecaoModeloLight, Atualizacoes/ProcessaImagemFundoTabela; 011 MitWcf Chave TPR_SEQUENCIAL).
-- TPR_DADOS_CONFIGURACAO guarda, serializado, o layout da tabela (fontes, cores, legendas do TabelaPrecoVO).
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'tbTabelaPreco')
BEGIN
CREATE TABLE [dbo].[tbTabelaPreco] (
    [TPR_SEQUENCIAL] [int] IDENTITY(1,1) NOT NULL,
    [TPR_CODIGO] [int] NULL,
    [TPR_DESCRICAO] [varchar](100) NULL,
    [TPR_TIPO_TABELA] [int] NULL,
    [TPR_IMAGEM_FUNDO] [varchar](500) NULL,
    [TPR_DADOS_CONFIGURACAO] [nvarchar](MAX) NULL,
    [TPR_DATA] [datetime] NULL,
    [ARQ_SEQUENCIAL] [int] NULL,
    CONSTRAINT [PK_tbTabelaPreco] PRIMARY KEY CLUSTERED ([TPR_SEQUENCIAL])
) ON [PRIMARY];
END
GO

-- tbItemTabelaPreco: itens de uma tabela de preço (TabelaPrecoVO.ItensTabela, ItemVO.Ordem, Promocao e ValorEmPromocaoInformadoNoItem; 007 frAssociarItens).
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'tbItemTabelaPreco')
BEGIN
CREATE TABLE [dbo].[tbItemTabelaPreco] (
    [ITP_SEQUENCIAL] [int] IDENTITY(1,1) NOT NULL,
    [TPR_SEQUENCIAL] [int] NOT NULL,
    [ITN_SEQUENCIAL] [int] NOT NULL,
    [ITP_ORDEM] [int] NULL,
    [ITP_PROMOCAO] [bit] NULL,
    [ITP_VALOR_EM_PROMOCAO_INFORMADO_NO_ITEM] [bit] NULL,
    CONSTRAINT [PK_tbItemTabelaPreco] PRIMARY KEY CLUSTERED ([ITP_SEQUENCIAL])
) ON [PRIMARY];
END
GO
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'tbItemTabelaPreco' AND COLUMN_NAME = 'ITP_PROMOCAO')
BEGIN
    ALTER TABLE [dbo].[tbItemTabelaPreco] ADD [ITP_PROMOCAO] [bit] NULL;
END
GO
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'tbItemTabelaPreco' AND COLUMN_NAME = 'ITP_VALOR_EM_PROMOCAO_INFORMADO_NO_ITEM')
BEGIN
    ALTER TABLE [dbo].[tbItemTabelaPreco] ADD [ITP_VALOR_EM_PROMOCAO_INFORMADO_NO_ITEM] [bit] NULL;
END
GO

-- ============================================================================
-- Senhas (fila de atendimento) e totens
-- ============================================================================

-- tbControleSenhas: ControleSenhas (008 LojaController: Salva, AtualizaHistoricoSenha, ObtemSenhasMitLight...;
-- ControleSenhasVO CodigoMIT/SequencialBalanca/SequencialDepartamento/Tipo/TipoAtendimento/Mensagem/Data;
-- 019 ConstantesMIT FILTRO_CONTROLE_SENHA).
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'tbControleSenhas')
BEGIN
CREATE TABLE [dbo].[tbControleSenhas] (
    [CDS_SEQUENCIAL] [int] IDENTITY(1,1) NOT NULL,
    [CDS_CODIGO_MIT] [int] NULL,
    [BAL_SEQUENCIAL] [int] NULL,
    [DPT_SEQUENCIAL] [int] NULL,
    [MPL_SEQUENCIAL] [int] NULL,
    [CDS_TIPO] [int] NULL,
    [CDS_TIPO_ATENDIMENTO] [int] NULL,
    [CDS_MENSAGEM] [varchar](200) NULL,
    [CDS_DATA] [datetime] NULL,
    CONSTRAINT [PK_tbControleSenhas] PRIMARY KEY CLUSTERED ([CDS_SEQUENCIAL])
) ON [PRIMARY];
END
GO

-- tbListaSenha: ListaSenha (008 LojaController: Salva, ZeraSenhas, ZeraUltimasPosicoes, DeletaSenhasDoDiasAnterior;
-- ListaSenhaVO; 019 ConstantesMIT FILTRO_LISTA_* LIS_HASH/LIS_SENHA/LIS_TIPO/MPL_SEQUENCIAL/DPT_SEQUENCIAL).
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'tbListaSenha')
BEGIN
CREATE TABLE [dbo].[tbListaSenha] (
    [LIS_SEQUENCIAL] [int] IDENTITY(1,1) NOT NULL,
    [LIS_SENHA] [varchar](20) NULL,
    [LIS_HASH] [varchar](100) NULL,
    [LIS_TIPO] [int] NULL,
    [MPL_SEQUENCIAL] [int] NULL,
    [DPT_SEQUENCIAL] [int] NULL,
    [LIS_POSICAO] [int] NULL,
    [LIS_TEMPO_MINIMO_PREFERENCIAL] [int] NULL,
    [LIS_DATA_ATENDIMENTO_MINIMA] [datetime] NULL,
    [LIS_ID_ASSINATURA_CLOUD] [varchar](100) NULL,
    [LIS_DATA] [datetime] NULL,
    [LIS_ATRASAR] [bit] NULL,
    [LIS_DESISTIR] [bit] NULL,
    CONSTRAINT [PK_tbListaSenha] PRIMARY KEY CLUSTERED ([LIS_SEQUENCIAL])
) ON [PRIMARY];
END
GO

-- tbHistoricoSenhaAtendimento: SenhaPreferencialNegocio (008 LojaController: TentaAdicionarSenha, ObtemProximaSenhaPreferencial,
-- ObtemSenhaPorHash, TrataAtrasoEDesistencia, ApagaFilaPreferencial); 019 ConstantesMIT FILTRO_HISTORICO_* HSA_SEQUENCIAL/
-- HSA_HASH/HSA_TIPO/HSA_DESISTIR; FilaAtendimentoMIT (Senha, Hash, PosFila, Status, Atendimento, DataAtendimentoMinima).
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'tbHistoricoSenhaAtendimento')
BEGIN
CREATE TABLE [dbo].[tbHistoricoSenhaAtendimento] (
    [HSA_SEQUENCIAL] [int] IDENTITY(1,1) NOT NULL,
    [HSA_SENHA] [varchar](20) NULL,
    [HSA_HASH] [varchar](100) NULL,
    [HSA_TIPO] [int] NULL,
    [HSA_DESISTIR] [bit] NULL,
    [HSA_ATENDIMENTO] [bit] NULL,
    [HSA_STATUS] [int] NULL,
    [HSA_POSICAO_FILA] [int] NULL,
    [HSA_DATA_ATENDIMENTO_MINIMA] [datetime] NULL,
    [MPL_SEQUENCIAL] [int] NULL,
    [DPT_SEQUENCIAL] [int] NULL,
    [HSA_DATA] [datetime] NULL,
    [HSA_REPETICOES] [int] NULL,
    CONSTRAINT [PK_tbHistoricoSenhaAtendimento] PRIMARY KEY CLUSTERED ([HSA_SEQUENCIAL])
) ON [PRIMARY];
END
GO

-- tbSenhaCompartilhada: SenhasCompartilhadasVO (019 ConstantesMIT FILTRO_SENHA_COMPARTILHADA SCT_SEQUENCIAL).
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'tbSenhaCompartilhada')
BEGIN
CREATE TABLE [dbo].[tbSenhaCompartilhada] (
    [SCT_SEQUENCIAL] [int] IDENTITY(1,1) NOT NULL,
    [SCT_ULTIMA_SENHA] [varchar](200) NULL,
    [SCT_DATA] [datetime] NULL,
    [SCT_ULTIMA_SENHA_NORMAL] [varchar](200) NULL,
    [SCT_ULTIMA_SENHA_PREFERENCIAL] [varchar](200) NULL,
    [SCT_ULTIMA_SENHA_PREFERENCIAL_MAIS] [varchar](200) NULL,
    CONSTRAINT [PK_tbSenhaCompartilhada] PRIMARY KEY CLUSTERED ([SCT_SEQUENCIAL])
) ON [PRIMARY];
END
GO
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'tbHistoricoSenhaAtendimento' AND COLUMN_NAME = 'HSA_REPETICOES')
BEGIN
    ALTER TABLE [dbo].[tbHistoricoSenhaAtendimento] ADD [HSA_REPETICOES] [int] NULL;
END
GO
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'tbListaSenha' AND COLUMN_NAME = 'LIS_ATRASAR')
BEGIN
    ALTER TABLE [dbo].[tbListaSenha] ADD [LIS_ATRASAR] [bit] NULL;
END
GO
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'tbListaSenha' AND COLUMN_NAME = 'LIS_DESISTIR')
BEGIN
    ALTER TABLE [dbo].[tbListaSenha] ADD [LIS_DESISTIR] [bit] NULL;
END
GO
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'tbSenhaCompartilhada' AND COLUMN_NAME = 'SCT_ULTIMA_SENHA_NORMAL')
BEGIN
    ALTER TABLE [dbo].[tbSenhaCompartilhada] ADD [SCT_ULTIMA_SENHA_NORMAL] [varchar](200) NULL;
END
GO
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'tbSenhaCompartilhada' AND COLUMN_NAME = 'SCT_ULTIMA_SENHA_PREFERENCIAL')
BEGIN
    ALTER TABLE [dbo].[tbSenhaCompartilhada] ADD [SCT_ULTIMA_SENHA_PREFERENCIAL] [varchar](200) NULL;
END
GO
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'tbSenhaCompartilhada' AND COLUMN_NAME = 'SCT_ULTIMA_SENHA_PREFERENCIAL_MAIS')
BEGIN
    ALTER TABLE [dbo].[tbSenhaCompartilhada] ADD [SCT_ULTIMA_SENHA_PREFERENCIAL_MAIS] [varchar](200) NULL;
END
GO

-- tbGridTotem: GridTotemVO (Modelo, Conteudos) de um totem (TotemSenha.GetTotemComGrid; 012 ClientWCF GridTotemVO).
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'tbGridTotem')
BEGIN
CREATE TABLE [dbo].[tbGridTotem] (
    [GTT_SEQUENCIAL] [int] IDENTITY(1,1) NOT NULL,
    [GTT_MODELO] [int] NULL,
    [GTT_DATA] [datetime] NULL,
    CONSTRAINT [PK_tbGridTotem] PRIMARY KEY CLUSTERED ([GTT_SEQUENCIAL])
) ON [PRIMARY];
END
GO

-- tbTotemSenha: TotemSenha (011 MitWcf Localiza/Chave TTS_GUID, SelecionaTotemPorGuid, AtualizaStatusDoPlayer;
-- 012 ClientWCF TotemSenhaVO; 019 ConstantesMIT FILTRO_TOTEM_SENHA TTS_SEQUENCIAL / FILTRO_TOTEM_SENHA_GUID).
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'tbTotemSenha')
BEGIN
CREATE TABLE [dbo].[tbTotemSenha] (
    [TTS_SEQUENCIAL] [int] IDENTITY(1,1) NOT NULL,
    [TTS_GUID] [varchar](50) NOT NULL,
    [TTS_CODIGO] [varchar](20) NULL,
    [TTS_DESCRICAO] [varchar](100) NULL,
    [TTS_IP] [varchar](50) NULL,
    [TTS_EXIBE_SETA] [bit] NULL,
    [TTS_MULTI_DEPARTAMENTO] [bit] NULL,
    [TTS_SISTEMA_OPERACIONAL] [int] NULL,
    [TTS_VERSAO] [varchar](20) NULL,
    [GTT_SEQUENCIAL] [int] NULL,
    [TTS_DATA] [datetime] NULL,
    CONSTRAINT [PK_tbTotemSenha] PRIMARY KEY CLUSTERED ([TTS_SEQUENCIAL])
) ON [PRIMARY];
END
GO

-- tbConteudoTotem: ConteudoTotemVO (012 ClientWCF; 019 ConstantesMIT FILTRO_CONTEUDO_TOTEM CTT_SEQUENCIAL).
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'tbConteudoTotem')
BEGIN
CREATE TABLE [dbo].[tbConteudoTotem] (
    [CTT_SEQUENCIAL] [int] IDENTITY(1,1) NOT NULL,
    [GTT_SEQUENCIAL] [int] NOT NULL,
    [MID_SEQUENCIAL] [int] NULL,
    [CTT_ZONA] [int] NULL,
    [CTT_ORDEM] [int] NULL,
    [CTT_TEMPO_APRESENTACAO] [int] NULL,
    [CTT_TIPO_CONTEUDO] [int] NULL,
    [CTT_CONTEUDO_CUSTOMIZADO] [nvarchar](MAX) NULL,
    CONSTRAINT [PK_tbConteudoTotem] PRIMARY KEY CLUSTERED ([CTT_SEQUENCIAL])
) ON [PRIMARY];
END
GO

-- ============================================================================
-- Controle de acesso
-- ============================================================================

-- tbPoliticaSegurancaUser: PoliticaSegurancaUserNegocio (007 ControleAcesso/frPoliticasUser Tabela/Chave PSU_CODIGO,
-- CamposPesquisaAvancada PSU_DESCRICAO; frUsuario cbPolitica via SelecionaTodos).
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'tbPoliticaSegurancaUser')
BEGIN
CREATE TABLE [dbo].[tbPoliticaSegurancaUser] (
    [PSU_CODIGO] [int] IDENTITY(1,1) NOT NULL,
    [PSU_DESCRICAO] [varchar](100) NULL,
    [PSU_DATA] [datetime] NULL,
    [PSU_EXPIRAR_SENHA] [bit] NULL,
    [PSU_DIAS_EXPIRAR] [int] NULL,
    [PSU_AVISA_EXPIRACAO] [bit] NULL,
    [PSU_DIAS_ANTECEDENCIA] [int] NULL,
    [PSU_UTILIZA_HISTORICO_SENHA] [bit] NULL,
    [PSU_NUMERO_SENHAS] [int] NULL,
    [PSU_TAMANHO_MINIMO] [int] NULL,
    [PSU_NUMERO_TENTATIVAS] [int] NULL,
    [PSU_NAO_PERMITIR_RECADASTRO_DIA] [bit] NULL,
    [PSU_CARACTERE_MAISCULO_MINUSCULO] [bit] NULL,
    [PSU_SENHA_ALFA] [bit] NULL,
    [PSU_RECADASTRAR_APOS_PRIMEIRO_ACESSO] [bit] NULL,
    CONSTRAINT [PK_tbPoliticaSegurancaUser] PRIMARY KEY CLUSTERED ([PSU_CODIGO])
) ON [PRIMARY];
END
GO

-- tbUsuario: UsuarioNegocio (007 ControleAcesso/frUsuario Tabela/Chave USR_SEQUENCIAL, CamposPesquisaAvancada USR_LOGIN/USR_NOME;
-- ConsultaUsuarioPorLogin, ValidaSenha; InformacoesMIT.ObtemIdUserLogado).
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'tbUsuario')
BEGIN
CREATE TABLE [dbo].[tbUsuario] (
    [USR_SEQUENCIAL] [int] IDENTITY(1,1) NOT NULL,
    [USR_LOGIN] [varchar](50) NOT NULL,
    [USR_NOME] [varchar](100) NULL,
    [USR_SENHA] [varchar](200) NULL,
    [USR_EMAIL] [varchar](200) NULL,
    [USR_INFORMACAO] [varchar](500) NULL,
    [USR_ESTADO] [int] NULL,
    [USR_QUANTIDADE_ACESSOS_INVALIDOS] [int] NULL,
    [USR_DATA_ULTIMO_ACESSO] [datetime] NULL,
    [PSU_CODIGO] [int] NULL,
    [USR_DATA] [datetime] NULL,
    CONSTRAINT [PK_tbUsuario] PRIMARY KEY CLUSTERED ([USR_SEQUENCIAL])
) ON [PRIMARY];
END
GO

-- tbPerfilUsuario: PerfilUsuarioNegocio (007 ControleAcesso/frCadPerfilUsuario Tabela/Chave PRF_SEQUENCIAL, Localiza PRF_CODIGO,
-- perfil "ADM01" = 019 ConstantesMIT.STR_PERFIL_ADM; frUsuario SelecionaPerfisDisponiveis).
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'tbPerfilUsuario')
BEGIN
CREATE TABLE [dbo].[tbPerfilUsuario] (
    [PRF_SEQUENCIAL] [int] IDENTITY(1,1) NOT NULL,
    [PRF_CODIGO] [varchar](10) NOT NULL,
    [PRF_DESCRICAO] [varchar](100) NULL,
    [PRF_ESTADO] [int] NULL,
    [PRF_DATA] [datetime] NULL,
    CONSTRAINT [PK_tbPerfilUsuario] PRIMARY KEY CLUSTERED ([PRF_SEQUENCIAL])
) ON [PRIMARY];
END
GO

-- tbUsuarioPerfil: perfis de cada usuário (UsuarioNegocio.ListaPerfisUsuario; PerfilUsuarioVO.AcessoCalculado).
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'tbUsuarioPerfil')
BEGIN
CREATE TABLE [dbo].[tbUsuarioPerfil] (
    [UPF_SEQUENCIAL] [int] IDENTITY(1,1) NOT NULL,
    [USR_SEQUENCIAL] [int] NOT NULL,
    [PRF_SEQUENCIAL] [int] NOT NULL,
    CONSTRAINT [PK_tbUsuarioPerfil] PRIMARY KEY CLUSTERED ([UPF_SEQUENCIAL])
) ON [PRIMARY];
END
GO

-- tbAcessosPerfil: AcessosPerfilNegocio (007 frCadPerfilUsuario SelecionaTipoAcessoPorPerfil; PerfilUsuarioNegocio.FListaAcessosPerfilTO;
-- AcessosPerfilVO SequenciaPerfil/SequenciaTipoAcesso; InformacoesMIT.ListaAcessosUsuario). ACP_TIPO_ACESSO = valor de TipoAcessoEnum.
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'tbAcessosPerfil')
BEGIN
CREATE TABLE [dbo].[tbAcessosPerfil] (
    [ACP_SEQUENCIAL] [int] IDENTITY(1,1) NOT NULL,
    [PRF_SEQUENCIAL] [int] NOT NULL,
    [ACP_TIPO_ACESSO] [int] NOT NULL,
    CONSTRAINT [PK_tbAcessosPerfil] PRIMARY KEY CLUSTERED ([ACP_SEQUENCIAL])
) ON [PRIMARY];
END
GO

-- tbHistoricoSenhasUsuario: HistoricoSenhasUsuarioNegocio (007 frUsuario ConsultaHistorico(20, login): colunas SenhaAnterior/Data).
IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'tbHistoricoSenhasUsuario')
BEGIN
CREATE TABLE [dbo].[tbHistoricoSenhasUsuario] (
    [HSU_SEQUENCIAL] [int] IDENTITY(1,1) NOT NULL,
    [USR_SEQUENCIAL] [int] NOT NULL,
    [HSU_SENHA_ANTERIOR] [varchar](200) NULL,
    [HSU_DATA] [datetime] NULL,
    CONSTRAINT [PK_tbHistoricoSenhasUsuario] PRIMARY KEY CLUSTERED ([HSU_SEQUENCIAL])
) ON [PRIMARY];
END
GO

-- ============================================================================
-- Visões
-- ============================================================================

-- vwItemTabelaMITPlayerLight: 011 MitWcf new TabelaPreco("vwItemTabelaMITPlayerLight") com Chave TPR_SEQUENCIAL
-- (tabela de preço com seus itens, para o MIT-Player W).
IF EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'vwItemTabelaMITPlayerLight' AND TABLE_TYPE = 'VIEW')
BEGIN
    DROP VIEW [dbo].[vwItemTabelaMITPlayerLight];
END
GO
CREATE VIEW [dbo].[vwItemTabelaMITPlayerLight] AS
    SELECT T.TPR_SEQUENCIAL, T.TPR_CODIGO, T.TPR_DESCRICAO, T.TPR_TIPO_TABELA, T.TPR_IMAGEM_FUNDO, T.TPR_DADOS_CONFIGURACAO,
           T.TPR_DATA, T.ARQ_SEQUENCIAL, IT.ITP_SEQUENCIAL, IT.ITP_ORDEM, I.ITN_SEQUENCIAL, I.ITN_CODIGO, I.ITN_DESCRICAO,
           I.DPT_SEQUENCIAL, I.ITN_PRECO, I.ITN_PRECO_PROMOCAO, I.ITN_PROMOCAO, I.ITN_VALOR_EM_PROMOCAO_INFORMADO_NO_ITEM,
           I.ITN_COMPOSTO, I.ITN_COLUNA_EXIBICAO_ITEM_PRINCIPAL, I.ITN_ITEM_COLUNA01, I.ITN_ITEM_COLUNA02,
           I.ITN_ITEM_COLUNA03, I.ITN_ITEM_COLUNA04, I.ITN_DATA
      FROM tbTabelaPreco T
      LEFT JOIN tbItemTabelaPreco IT ON IT.TPR_SEQUENCIAL = T.TPR_SEQUENCIAL
      LEFT JOIN tbItem I ON I.ITN_SEQUENCIAL = IT.ITN_SEQUENCIAL;
GO

-- vw_InternacionalizacaoLogAplicacao: 015 Logger/NVSLogAplicacao (ListaLogAplicacao, ConsultaLog) e Constantes
-- VIEW_LOG_APLICACAO (CATEG_DESCRICAO_TRADUZIDA, PERIF_DESCRICAO, LOGIN_USER).
IF EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'vw_InternacionalizacaoLogAplicacao' AND TABLE_TYPE = 'VIEW')
BEGIN
    DROP VIEW [dbo].[vw_InternacionalizacaoLogAplicacao];
END
GO
CREATE VIEW [dbo].[vw_InternacionalizacaoLogAplicacao] AS
    SELECT L.LAP_SEQUENCIAL, L.LAP_DATA, L.LAP_INFO, L.CLG_SEQUENCIAL, L.LAP_USER, L.LAP_REFERENCIA, L.LAP_PERIFERICO,
           C.CLG_DESCRICAO AS CATEG_DESCRICAO_TRADUZIDA, CAST(NULL AS varchar(100)) AS PERIF_DESCRICAO,
           U.USR_LOGIN AS LOGIN_USER
      FROM tbLogAplicacao L
      LEFT JOIN tbCategoriaLog C ON C.CLG_SEQUENCIAL = L.CLG_SEQUENCIAL
      LEFT JOIN tbUsuario U ON U.USR_SEQUENCIAL = L.LAP_USER;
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

-- Configuração padrão da loja (uma linha; Configuracao.Primeiro). Controle de acesso desligado, LMP nesta máquina.
IF NOT EXISTS (SELECT * FROM tbConfiguracao)
BEGIN
    INSERT INTO tbConfiguracao (CFG_DATA, CFG_ARQUIVO_BASE, CFG_INTEGRACAO, CFG_PASTA_INTEGRACAO, CFG_ARQ_ITENS_SMART, CFG_ARQ_SETORES_SMART,
        CFG_TIPO_ENVIO_SENHA, CFG_QTD_DIGITOS_SENHA, CFG_ATIVA_SENHA_PREFERENCIAL, CFG_ATIVA_SENHA_PREFERENCIAL_MAIS,
        CFG_CODIGO_SENHA_NORMAL, CFG_CODIGO_SENHA_PREFERENCIAL, CFG_CODIGO_SENHA_PREFERENCIAL_MAIS,
        CFG_COMPUTADOR_RESPONSAVEL_COMUNICACAO, CFG_IP_SERVIDOR_LMP, CFG_PORTA_SERVIDOR_LMP, CFG_MITCAST_ATIVO,
        CFG_PALAVRA_CHAVE_TOTEM, CFG_URL_GERADA, CFG_CONTROLE_ACESSO)
    VALUES (GETDATE(), '', 0, '', '', '', 0, 3, 0, 0, 'N', 'P', 'M', '', '127.0.0.1', '4000', 0, '', '', 0);
END
GO

-- Versões dos players (uma linha; VersaoMitPlayerNegocio.Primeiro / SelecionaVersaoMitPlayer).
IF NOT EXISTS (SELECT * FROM tbVersaoMitPlayer)
BEGIN
    INSERT INTO tbVersaoMitPlayer (VMP_VERSAO_MIT_PLAYER, VMP_VERSAO_MIT_PLAYER_W, VMP_VERSAO_MIT_CAST_EASY, VMP_VERSAO_MIT_CAST_PRO, VMP_DATA)
    VALUES ('0.0.0', '0.0.0', '0.0.0', '0.0.0', GETDATE());
END
GO

-- Idioma padrão (015 Traducao: tbIdioma where IDM_DEFAULT = 1).
IF NOT EXISTS (SELECT * FROM tbIdioma)
BEGIN
    INSERT INTO tbIdioma (IDM_CODIGO, IDM_DESCRICAO, IDM_DEFAULT) VALUES (1, N'Português', 1);
END
GO

-- Política de segurança padrão (frUsuario exige uma política em cbPolitica).
IF NOT EXISTS (SELECT * FROM tbPoliticaSegurancaUser)
BEGIN
    INSERT INTO tbPoliticaSegurancaUser (PSU_DESCRICAO, PSU_DATA, PSU_EXPIRAR_SENHA, PSU_DIAS_EXPIRAR, PSU_AVISA_EXPIRACAO, PSU_DIAS_ANTECEDENCIA,
        PSU_UTILIZA_HISTORICO_SENHA, PSU_NUMERO_SENHAS, PSU_TAMANHO_MINIMO, PSU_NUMERO_TENTATIVAS, PSU_NAO_PERMITIR_RECADASTRO_DIA,
        PSU_CARACTERE_MAISCULO_MINUSCULO, PSU_SENHA_ALFA, PSU_RECADASTRAR_APOS_PRIMEIRO_ACESSO)
    VALUES (N'Padrão', GETDATE(), 0, 0, 0, 0, 0, 0, 4, 3, 0, 0, 0, 0);
END
GO

-- Perfil administrador "ADM01" (019 ConstantesMIT.STR_PERFIL_ADM; 007 frCadPerfilUsuario bloqueia sua edição).
IF NOT EXISTS (SELECT * FROM tbPerfilUsuario WHERE PRF_CODIGO = 'ADM01')
BEGIN
    INSERT INTO tbPerfilUsuario (PRF_CODIGO, PRF_DESCRICAO, PRF_ESTADO, PRF_DATA) VALUES ('ADM01', N'Administrador', 1, GETDATE());
END
GO

-- Estados (código IBGE) e suas capitais (002 completa CID_COD_CPTEC).
IF NOT EXISTS (SELECT * FROM tbEstados)
BEGIN
    INSERT INTO tbEstados (UF_CODIGO, UF_SIGLA, UF_DESCRICAO) VALUES (11, 'RO', N'Rondônia');
    INSERT INTO tbEstados (UF_CODIGO, UF_SIGLA, UF_DESCRICAO) VALUES (12, 'AC', N'Acre');
    INSERT INTO tbEstados (UF_CODIGO, UF_SIGLA, UF_DESCRICAO) VALUES (13, 'AM', N'Amazonas');
    INSERT INTO tbEstados (UF_CODIGO, UF_SIGLA, UF_DESCRICAO) VALUES (14, 'RR', N'Roraima');
    INSERT INTO tbEstados (UF_CODIGO, UF_SIGLA, UF_DESCRICAO) VALUES (15, 'PA', N'Pará');
    INSERT INTO tbEstados (UF_CODIGO, UF_SIGLA, UF_DESCRICAO) VALUES (16, 'AP', N'Amapá');
    INSERT INTO tbEstados (UF_CODIGO, UF_SIGLA, UF_DESCRICAO) VALUES (17, 'TO', N'Tocantins');
    INSERT INTO tbEstados (UF_CODIGO, UF_SIGLA, UF_DESCRICAO) VALUES (21, 'MA', N'Maranhão');
    INSERT INTO tbEstados (UF_CODIGO, UF_SIGLA, UF_DESCRICAO) VALUES (22, 'PI', N'Piauí');
    INSERT INTO tbEstados (UF_CODIGO, UF_SIGLA, UF_DESCRICAO) VALUES (23, 'CE', N'Ceará');
    INSERT INTO tbEstados (UF_CODIGO, UF_SIGLA, UF_DESCRICAO) VALUES (24, 'RN', N'Rio Grande do Norte');
    INSERT INTO tbEstados (UF_CODIGO, UF_SIGLA, UF_DESCRICAO) VALUES (25, 'PB', N'Paraíba');
    INSERT INTO tbEstados (UF_CODIGO, UF_SIGLA, UF_DESCRICAO) VALUES (26, 'PE', N'Pernambuco');
    INSERT INTO tbEstados (UF_CODIGO, UF_SIGLA, UF_DESCRICAO) VALUES (27, 'AL', N'Alagoas');
    INSERT INTO tbEstados (UF_CODIGO, UF_SIGLA, UF_DESCRICAO) VALUES (28, 'SE', N'Sergipe');
    INSERT INTO tbEstados (UF_CODIGO, UF_SIGLA, UF_DESCRICAO) VALUES (29, 'BA', N'Bahia');
    INSERT INTO tbEstados (UF_CODIGO, UF_SIGLA, UF_DESCRICAO) VALUES (31, 'MG', N'Minas Gerais');
    INSERT INTO tbEstados (UF_CODIGO, UF_SIGLA, UF_DESCRICAO) VALUES (32, 'ES', N'Espírito Santo');
    INSERT INTO tbEstados (UF_CODIGO, UF_SIGLA, UF_DESCRICAO) VALUES (33, 'RJ', N'Rio de Janeiro');
    INSERT INTO tbEstados (UF_CODIGO, UF_SIGLA, UF_DESCRICAO) VALUES (35, 'SP', N'São Paulo');
    INSERT INTO tbEstados (UF_CODIGO, UF_SIGLA, UF_DESCRICAO) VALUES (41, 'PR', N'Paraná');
    INSERT INTO tbEstados (UF_CODIGO, UF_SIGLA, UF_DESCRICAO) VALUES (42, 'SC', N'Santa Catarina');
    INSERT INTO tbEstados (UF_CODIGO, UF_SIGLA, UF_DESCRICAO) VALUES (43, 'RS', N'Rio Grande do Sul');
    INSERT INTO tbEstados (UF_CODIGO, UF_SIGLA, UF_DESCRICAO) VALUES (50, 'MS', N'Mato Grosso do Sul');
    INSERT INTO tbEstados (UF_CODIGO, UF_SIGLA, UF_DESCRICAO) VALUES (51, 'MT', N'Mato Grosso');
    INSERT INTO tbEstados (UF_CODIGO, UF_SIGLA, UF_DESCRICAO) VALUES (52, 'GO', N'Goiás');
    INSERT INTO tbEstados (UF_CODIGO, UF_SIGLA, UF_DESCRICAO) VALUES (53, 'DF', N'Distrito Federal');
END
GO
IF NOT EXISTS (SELECT * FROM tbCidades)
BEGIN
    INSERT INTO tbCidades (CID_CODIGO, UF_CODIGO, CID_NOME, CID_COD_CPTEC) VALUES (1100205, 11, N'Porto Velho', NULL);
    INSERT INTO tbCidades (CID_CODIGO, UF_CODIGO, CID_NOME, CID_COD_CPTEC) VALUES (1200401, 12, N'Rio Branco', NULL);
    INSERT INTO tbCidades (CID_CODIGO, UF_CODIGO, CID_NOME, CID_COD_CPTEC) VALUES (1302603, 13, N'Manaus', NULL);
    INSERT INTO tbCidades (CID_CODIGO, UF_CODIGO, CID_NOME, CID_COD_CPTEC) VALUES (1400100, 14, N'Boa Vista', NULL);
    INSERT INTO tbCidades (CID_CODIGO, UF_CODIGO, CID_NOME, CID_COD_CPTEC) VALUES (1501402, 15, N'Belém', NULL);
    INSERT INTO tbCidades (CID_CODIGO, UF_CODIGO, CID_NOME, CID_COD_CPTEC) VALUES (1600303, 16, N'Macapá', NULL);
    INSERT INTO tbCidades (CID_CODIGO, UF_CODIGO, CID_NOME, CID_COD_CPTEC) VALUES (1721000, 17, N'Palmas', NULL);
    INSERT INTO tbCidades (CID_CODIGO, UF_CODIGO, CID_NOME, CID_COD_CPTEC) VALUES (2111300, 21, N'São Luís', NULL);
    INSERT INTO tbCidades (CID_CODIGO, UF_CODIGO, CID_NOME, CID_COD_CPTEC) VALUES (2211001, 22, N'Teresina', NULL);
    INSERT INTO tbCidades (CID_CODIGO, UF_CODIGO, CID_NOME, CID_COD_CPTEC) VALUES (2304400, 23, N'Fortaleza', NULL);
    INSERT INTO tbCidades (CID_CODIGO, UF_CODIGO, CID_NOME, CID_COD_CPTEC) VALUES (2408102, 24, N'Natal', NULL);
    INSERT INTO tbCidades (CID_CODIGO, UF_CODIGO, CID_NOME, CID_COD_CPTEC) VALUES (2507507, 25, N'João Pessoa', NULL);
    INSERT INTO tbCidades (CID_CODIGO, UF_CODIGO, CID_NOME, CID_COD_CPTEC) VALUES (2611606, 26, N'Recife', NULL);
    INSERT INTO tbCidades (CID_CODIGO, UF_CODIGO, CID_NOME, CID_COD_CPTEC) VALUES (2704302, 27, N'Maceió', NULL);
    INSERT INTO tbCidades (CID_CODIGO, UF_CODIGO, CID_NOME, CID_COD_CPTEC) VALUES (2800308, 28, N'Aracaju', NULL);
    INSERT INTO tbCidades (CID_CODIGO, UF_CODIGO, CID_NOME, CID_COD_CPTEC) VALUES (2927408, 29, N'Salvador', NULL);
    INSERT INTO tbCidades (CID_CODIGO, UF_CODIGO, CID_NOME, CID_COD_CPTEC) VALUES (3106200, 31, N'Belo Horizonte', NULL);
    INSERT INTO tbCidades (CID_CODIGO, UF_CODIGO, CID_NOME, CID_COD_CPTEC) VALUES (3205309, 32, N'Vitória', NULL);
    INSERT INTO tbCidades (CID_CODIGO, UF_CODIGO, CID_NOME, CID_COD_CPTEC) VALUES (3304557, 33, N'Rio de Janeiro', NULL);
    INSERT INTO tbCidades (CID_CODIGO, UF_CODIGO, CID_NOME, CID_COD_CPTEC) VALUES (3550308, 35, N'São Paulo', NULL);
    INSERT INTO tbCidades (CID_CODIGO, UF_CODIGO, CID_NOME, CID_COD_CPTEC) VALUES (4106902, 41, N'Curitiba', NULL);
    INSERT INTO tbCidades (CID_CODIGO, UF_CODIGO, CID_NOME, CID_COD_CPTEC) VALUES (4205407, 42, N'Florianópolis', NULL);
    INSERT INTO tbCidades (CID_CODIGO, UF_CODIGO, CID_NOME, CID_COD_CPTEC) VALUES (4314902, 43, N'Porto Alegre', NULL);
    INSERT INTO tbCidades (CID_CODIGO, UF_CODIGO, CID_NOME, CID_COD_CPTEC) VALUES (5002704, 50, N'Campo Grande', NULL);
    INSERT INTO tbCidades (CID_CODIGO, UF_CODIGO, CID_NOME, CID_COD_CPTEC) VALUES (5103403, 51, N'Cuiabá', NULL);
    INSERT INTO tbCidades (CID_CODIGO, UF_CODIGO, CID_NOME, CID_COD_CPTEC) VALUES (5208707, 52, N'Goiânia', NULL);
    INSERT INTO tbCidades (CID_CODIGO, UF_CODIGO, CID_NOME, CID_COD_CPTEC) VALUES (5300108, 53, N'Brasília', NULL);
END
GO

-- ============================================================================
-- Versão do banco: FuncoesBanco.VersaoBanco lê CFU_VERSAO da linha CFU_TIPO = 'BD' de tbUpdConfigura;
-- o 020 (frMainUpdate.Processa) pula o banco cuja versão é igual à da linha --VERSAO= do ATUALIZAR.SQL.
-- ============================================================================
DELETE FROM tbUpdConfigura WHERE CFU_TIPO = 'BD';
INSERT INTO tbUpdConfigura (CFU_TIPO, CFU_VERSAO, CFU_DATA) VALUES ('BD', '7.0.97', GETDATE());
GO
