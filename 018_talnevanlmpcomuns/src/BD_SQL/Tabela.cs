/*
 * Declares column names and SQL text for the file and feedback queues, plus TabelaBase subclasses
 * that each set a table name, an identity column and a code column in their constructor. Three of
 * the classes take their column constants from CamposDB through nameof, so renaming an enum member
 * renames the column string; the others use literals. ConsultasSQL holds fixed statements, and
 * format strings whose {0} placeholder is filled by the code that uses them.
 */
using Alnolor.Componentes;

namespace BD_SQL.Tabela
{
    /// <summary>
    /// Nomes das colunas das tabelas de fila e de dispositivos. Os Negocio usam nameof(CamposDB.X),
    /// então o nome de cada membro é o próprio nome da coluna.
    /// </summary>
    public enum CamposDB
    {
        /// <summary>
        /// Only the member names are used, through nameof; the numeric values start at 0 by
        /// default, and nothing here reads them.
        /// </summary>
        Codigo,
        Nome,
        DeviceId,
        Chave,
        DispositivoPai,
        Principal,
        SituacaoCadastro,
        TipoDispositivo,
        Estado,
        Frequencia,
        Vigencia,
        Ambiente,
        StatusComunicacao,
        Dados,
        DataAdd,
        DataUltimaTentativa,
        DataChegada,
        QtdeTentativasEnvio,
        QtdeTentativasTratamento,
        Enviada,
        Recebido,
        Unidade,
        SegundosValidade,
        /// <summary>
        /// These names become column names exactly as written, upper case and underscores included.
        /// </summary>
        CHAVE_NOME_CLOUD,
        DEVICE_NOME_CLOUD,
        MENSAGEM_JSON_NOME_CLOUD
    }

    /// <summary>
    /// Modo de operação passado a ListaRegistros.
    /// </summary>
    public enum ModosOperacao
    {
        /// <summary>
        /// Numbering starts at 1, so default(ModosOperacao), which is 0, matches no named member.
        /// </summary>
        Obter = 1
    }

    /// <summary>
    /// Comandos SQL das filas de arquivos e de feedback.
    /// </summary>
    public static class ConsultasSQL
    {
        /// <summary>
        /// Sufixo colocado logo após o nome da tabela.
        /// </summary>
        public const string FiltroMsgsFilaArquivoPendentes = " WHERE Enviada = 0 ORDER BY DataAdd";
        /// <summary>
        /// Removes every row whose DataAdd is at least three days before the database server's
        /// current time.
        /// </summary>
        public const string ExcluiMensagensVelhas = "DELETE FROM tbFilaArquivos WHERE DataAdd <= DATEADD(DAY, -3, GETDATE())";
        /// <summary>
        /// {0} is a format placeholder for the row's Codigo, so 42 gives "... WHERE Codigo = 42".
        /// </summary>
        public const string ExcluiMensagemFilaArquivos = "DELETE FROM tbFilaArquivos WHERE Codigo = {0}";
        /// <summary>
        /// Has no WHERE clause and empties the whole queue.
        /// </summary>
        public const string FilaArquivosApagaTudo = "DELETE FROM tbFilaArquivos";

        /// <summary>
        /// Holds only the condition, with no WHERE or ORDER BY, unlike
        /// FiltroMsgsFilaArquivoPendentes.
        /// </summary>
        public const string FilaFeedbackPendentes = "Recebido = 0";
        /// <summary>
        /// {0} é a quantidade de dias.
        /// </summary>
        public const string ExcluiMensagensFeedback = "DELETE FROM tbFilaFeedbackCloud WHERE DataChegada <= DATEADD(DAY, -{0}, GETDATE())";
        /// <summary>
        /// Same pattern as the file-queue delete: {0} receives the row's Codigo.
        /// </summary>
        public const string ExcluiMensagemFilaFeedback = "DELETE FROM tbFilaFeedbackCloud WHERE Codigo = {0}";
        public const string FilaFeedbackApagaTudo = "DELETE FROM tbFilaFeedbackCloud";
    }

    public class tbCfgLmp : TabelaBase
    {
        public tbCfgLmp()
        {
            // This table name lacks the tb prefix that the other classes here put in Nome.
            Nome = "CfgLmp";
            // Identity and CampoCodigoTabela name the same column and ChaveIdentity is true; each
            // class below follows this pattern with its own column.
            Identity = CAMPOS.Codigo;
            ChaveIdentity = true;
            CampoCodigoTabela = CAMPOS.Codigo;
        }

        /// <summary>
        /// Holds only constants and serves to group column names; nothing here instantiates it.
        /// </summary>
        public struct CAMPOS
        {
            public const string Codigo = "Codigo";
            public const string Data = "Data";
            public const string FilaFeedBackAtiva = "FilaFeedBackAtiva";
        }
    }

    public class tbFilaMsgIoT : TabelaBase
    {
        public tbFilaMsgIoT()
        {
            Nome = "tbFilaMsgIoT";
            Identity = CAMPOS.Codigo;
            ChaveIdentity = true;
            CampoCodigoTabela = CAMPOS.Codigo;
        }

        /// <summary>
        /// These constants are plain literals; SharedKey, DeviceId and MensagemJson differ from the
        /// *_NOME_CLOUD columns of tbFilaArquivos.
        /// </summary>
        public struct CAMPOS
        {
            public const string Codigo = "Codigo";
            public const string DataAdd = "DataAdd";
            public const string DataUltimaTentativa = "DataUltimaTentativa";
            public const string QtdeTentativasEnvio = "QtdeTentativasEnvio";
            public const string Enviada = "Enviada";
            public const string Unidade = "Unidade";
            public const string SharedKey = "SharedKey";
            public const string DeviceId = "DeviceId";
            public const string MensagemJson = "MensagemJson";
            public const string SegundosValidade = "SegundosValidade";
        }
    }

    public class tbFilaArquivos : TabelaBase
    {
        public tbFilaArquivos()
        {
            // The statements in ConsultasSQL spell tbFilaArquivos out literally, so renaming the
            // table here does not update them.
            Nome = "tbFilaArquivos";
            Identity = CAMPOS.Codigo;
            ChaveIdentity = true;
            CampoCodigoTabela = CAMPOS.Codigo;
        }

        public struct CAMPOS
        {
            /// <summary>
            /// nameof yields the member name, "Codigo", at compile time, so these stay constants
            /// usable wherever the language requires one.
            /// </summary>
            public const string Codigo = nameof(CamposDB.Codigo);
            public const string DataAdd = nameof(CamposDB.DataAdd);
            public const string DataUltimaTentativa = nameof(CamposDB.DataUltimaTentativa);
            public const string QtdeTentativasEnvio = nameof(CamposDB.QtdeTentativasEnvio);
            public const string Enviada = nameof(CamposDB.Enviada);
            public const string Unidade = nameof(CamposDB.Unidade);
            public const string CHAVE_NOME_CLOUD = nameof(CamposDB.CHAVE_NOME_CLOUD);
            public const string DEVICE_NOME_CLOUD = nameof(CamposDB.DEVICE_NOME_CLOUD);
            public const string MENSAGEM_JSON_NOME_CLOUD = nameof(CamposDB.MENSAGEM_JSON_NOME_CLOUD);
            /// <summary>
            /// The file queue has SegundosValidade like tbFilaMsgIoT, while tbFilaFeedbackCloud has
            /// no such column.
            /// </summary>
            public const string SegundosValidade = nameof(CamposDB.SegundosValidade);
        }
    }

    public class tbFilaFeedbackCloud : TabelaBase
    {
        public tbFilaFeedbackCloud()
        {
            // tbFilaFeedbackCloud is also written literally in the feedback statements of
            // ConsultasSQL.
            Nome = "tbFilaFeedbackCloud";
            Identity = CAMPOS.Codigo;
            ChaveIdentity = true;
            CampoCodigoTabela = CAMPOS.Codigo;
        }

        public struct CAMPOS
        {
            public const string Codigo = nameof(CamposDB.Codigo);
            public const string DataAdd = nameof(CamposDB.DataAdd);
            /// <summary>
            /// DataChegada is the column the feedback cleanup compares with its day count, while
            /// the file-queue cleanup uses DataAdd.
            /// </summary>
            public const string DataChegada = nameof(CamposDB.DataChegada);
            public const string QtdeTentativasTratamento = nameof(CamposDB.QtdeTentativasTratamento);
            public const string Recebido = nameof(CamposDB.Recebido);
            public const string Unidade = nameof(CamposDB.Unidade);
            public const string CHAVE_NOME_CLOUD = nameof(CamposDB.CHAVE_NOME_CLOUD);
            public const string DEVICE_NOME_CLOUD = nameof(CamposDB.DEVICE_NOME_CLOUD);
            public const string MENSAGEM_JSON_NOME_CLOUD = nameof(CamposDB.MENSAGEM_JSON_NOME_CLOUD);
        }
    }

    public class tbDispositivo : TabelaBase
    {
        public tbDispositivo()
        {
            Nome = "tbDispositivo";
            Identity = CAMPOS.Codigo;
            ChaveIdentity = true;
            CampoCodigoTabela = CAMPOS.Codigo;
        }

        public struct CAMPOS
        {
            /// <summary>
            /// Each name comes from CamposDB, so a column added here needs a matching enum member
            /// first.
            /// </summary>
            public const string Codigo = nameof(CamposDB.Codigo);
            public const string Nome = nameof(CamposDB.Nome);
            public const string DeviceId = nameof(CamposDB.DeviceId);
            public const string Chave = nameof(CamposDB.Chave);
            public const string DispositivoPai = nameof(CamposDB.DispositivoPai);
            public const string Principal = nameof(CamposDB.Principal);
            public const string SituacaoCadastro = nameof(CamposDB.SituacaoCadastro);
            public const string TipoDispositivo = nameof(CamposDB.TipoDispositivo);
            public const string Estado = nameof(CamposDB.Estado);
            public const string Frequencia = nameof(CamposDB.Frequencia);
            public const string Vigencia = nameof(CamposDB.Vigencia);
            public const string Ambiente = nameof(CamposDB.Ambiente);
            public const string StatusComunicacao = nameof(CamposDB.StatusComunicacao);
            public const string Dados = nameof(CamposDB.Dados);
        }
    }

    public class tbMonitoramentoDownload : TabelaBase
    {
        /// <summary>
        /// Holds the same text as CAMPOS.Sequencial but is a separate constant, used here for both
        /// the identity and the code column.
        /// </summary>
        public const string COD_CHAVE = "Sequencial";

        public tbMonitoramentoDownload()
        {
            Nome = "tbMonitoramentoDownload";
            Identity = COD_CHAVE;
            ChaveIdentity = true;
            CampoCodigoTabela = COD_CHAVE;
        }

        public struct CAMPOS
        {
            public const string Sequencial = "Sequencial";
            public const string DataUltimaVefificacao = "DataUltimaVefificacao";
            public const string Produto = "Produto";
            public const string UltimaVersaoDownload = "UltimaVersaoDownload";
            public const string TipoMonitoramento = "TipoMonitoramento";
            public const string StatusMonitoramento = "StatusMonitoramento";
            public const string DataSolicitacaoMonitoramento = "DataSolicitacaoMonitoramento";
            public const string DadosMonitoramento = "DadosMonitoramento";
            public const string Assinatura = "Assinatura";
            public const string Loja = "Loja";
            public const string VersaoVerificada = "VersaoVerificada";
            public const string EnderecoBalancaLoja = "EnderecoBalancaLoja";
            public const string RequisicaoMsg = "RequisicaoMsg";
            public const string StatusCloud = "StatusCloud";
            public const string DMPrelevante = "DMPrelevante";
        }
    }

    public class tbVersaoSoftware : TabelaBase
    {
        public tbVersaoSoftware()
        {
            Nome = "tbVersaoSoftware";
            // Keyed by Sequencial like tbMonitoramentoDownload, but through its CAMPOS constant.
            Identity = CAMPOS.Sequencial;
            ChaveIdentity = true;
            CampoCodigoTabela = CAMPOS.Sequencial;
        }

        public struct CAMPOS
        {
            public const string Sequencial = "Sequencial";
            public const string Data = "Data";
            public const string Produto = "Produto";
            public const string CRC = "CRC";
            public const string Arquivo = "Arquivo";
            public const string Versao = "Versao";
            public const string VersaoSoftwareId = "VersaoSoftwareId";
            public const string NomeArquivo = "NomeArquivo";
            public const string DataImplantacao = "DataImplantacao";
            public const string Dependencias = "Dependencias";
            public const string DependenciasJSON = "DependenciasJSON";
        }
    }

    public class tbRequisicaoVerificarAtualizacaoFirmware : TabelaBase
    {
        public tbRequisicaoVerificarAtualizacaoFirmware()
        {
            Nome = "tbRequisicaoVerificarAtualizacaoFirmware";
            Identity = CAMPOS.Codigo;
            ChaveIdentity = true;
            CampoCodigoTabela = CAMPOS.Codigo;
        }

        public struct CAMPOS
        {
            public const string Codigo = "Codigo";
            public const string Data = "Data";
            public const string SolicitacaoAtendidada = "SolicitacaoAtendidada";
            public const string Loja = "Loja";
        }
    }
}
