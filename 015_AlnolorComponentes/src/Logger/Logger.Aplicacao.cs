using System;
using System.IO;

namespace Alnolor.Componentes.Logger
{
    public partial class Logger
    {
        /// <summary>
        /// Dias que os arquivos de log de texto ficam na pasta quando RealizaLimpezaLogsAoLogar
        /// está ligado.
        /// </summary>
        private const int DiasManterArquivosLog = 30;

        /// <summary>
        /// Nome do aplicativo (origem no Visualizador de Eventos)
        /// </summary>
        public static String NomeAplicacao { get; set; }

        /// <summary>
        /// Versão do aplicativo, anotada em cada linha do log de texto
        /// </summary>
        public static String VersaoApp { get; set; }

        /// <summary>
        /// Ao gravar o log de texto, apaga da pasta do log os arquivos .txt com mais de
        /// DiasManterArquivosLog dias
        /// </summary>
        public static bool RealizaLimpezaLogsAoLogar { get; set; }

        /// <summary>
        /// Gera log; tentaSalvarNoBD informa se tenta gravar no banco (null segue GravaNoBD).
        /// </summary>
        public static void GeraLog(String mensagem, CategoriaLogAplicacao categoria, int? periferico, String referencia, int? usuario, bool? tentaSalvarNoBD)
        {
            if (tentaSalvarNoBD == null || tentaSalvarNoBD.Value || FGravaApenasNoArqTxt)
                GeraLog(mensagem, categoria, periferico, referencia, usuario);
            else
                TentaSalvarArquivoErro(mensagem, categoria, periferico, referencia, usuario);
        }

        /// <summary>
        /// Apaga do banco stringConexao os logs vencidos (dias de cada categoria);
        /// tempoLimite em milissegundos para o comando.
        /// </summary>
        public static void ApagaLogs(String stringConexao, int tempoLimite)
        {
            NVSLogAplicacao cadLogAplic = new NVSLogAplicacao(stringConexao);
            cadLogAplic.TempoLimiteComando = tempoLimite / 1000;
            cadLogAplic.ApagaLog();
        }

        private static void ApagaArquivosLogAntigos(String arquivoLog)
        {
            try
            {
                String pasta = Path.GetDirectoryName(Path.GetFullPath(arquivoLog));
                foreach (String arquivo in Directory.GetFiles(pasta, "*.txt"))
                    if (File.GetLastWriteTime(arquivo) < DateTime.Now.AddDays(-DiasManterArquivosLog))
                        File.Delete(arquivo);
            }
            catch
            {
            }
        }
    }
}
