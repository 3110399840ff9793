/*
 * Writes execution and error messages to two text files in a log folder under the common data
 * area. Both public methods pass into GeraLog, which under one lock creates the folder, points the
 * shared Logger at the file, zips and removes it once it is large, forces text-only output and
 * writes the line or a repeat marker.
 */
using Alnolor.Componentes.Logger;

namespace Alnolor.MIT.Player
{
    public class LoggerApp
    {
        private const string NomeArqLogExecucao = "LOGEXEC.TXT";
        private const string NomeArqLogErro = "LOGERRO.TXT";

        public static void GeraLogExecucao(string metodo, string msg)
        {           
            GeraLog(NomeArqLogExecucao, metodo, msg);
        }

        public static void GeraLogErro(string metodo, string msg)
        {            
            GeraLog(NomeArqLogErro, metodo, msg);
        }

        /// <summary>
        /// Trava Thread dos log´s para não dar problemas caso outra classe tente chamar ela enquanto pegar o nome do diretorio
        /// </summary>
        static readonly object Locker = new object();
        private static string LastMsg = string.Empty;


        /// <summary>
        /// Gera Log.. se o arquivo for maior que 20Mb ele cria um novo e 
        /// zipa o outro automaticamente
        /// </summary>        
        private static void GeraLog(string arquivo, string metodo, string msg)
        {         
            // Logger.ArquivoLog and LastMsg are static and shared, so the lock keeps one GeraLog
            // call from retargeting the file while another rotates or writes.
            lock (Locker)
            {
                #region Cria Diretorio
                var diretorio = string.Format(@"{0}\{1}\", Alnolor.Componentes.InfoProduto.AreaSalvacaoDadosComum(),
                ConstantesMIT.PASTA_LOG);

                if (!System.IO.Directory.Exists(diretorio))
                    System.IO.Directory.CreateDirectory(diretorio);
                #endregion Cria Diretorio

                #region Cria Log
                Logger.ArquivoLog = diretorio + arquivo;

                try
                {
                    if (System.IO.File.Exists(Logger.ArquivoLog))
                    {
                        // Length/1024 is integer division, so rotation starts at 20001 KiB
                        // (20,481,024 bytes); a file of exactly 20,480,000 bytes gives 20000 and
                        // is kept.
                        var infoArq = new System.IO.FileInfo(Logger.ArquivoLog);
                        //arquivos maiores que 20Mb serão ziparados
                        if (((infoArq.Length / 1024) > 20000))
                        {
                            var listArq = new System.Collections.Generic.List<string>();
                            listArq.Add(Logger.ArquivoLog);

                            var arqZip = string.Format("{0}{1}_{2:ddMMyyyy_HHmmss}.zip",
                                diretorio, System.IO.Path.GetFileNameWithoutExtension(arquivo), System.DateTime.Now);

                            // The log is deleted only if the zip exists afterwards, and any
                            // exception here is swallowed so the line is still written.
                            Alnolor.Componentes.ZipUtil.AddToZipFile(arqZip, listArq, string.Empty, null, false);

                            //Se o zip foi criado apaga o arquivo original
                            if (System.IO.File.Exists(arqZip))
                                System.IO.File.Delete(Logger.ArquivoLog);
                        }
                    }
                }
                catch
                { }

                Logger.GravaNoBD = false;
                Logger.GravaApenasNoArqTxt = true;
                Logger.TentaSalvarNoEventViewer = false;
                #endregion Cria Log

                // Only the text is compared, not the method or target file; since LastMsg starts
                // empty, an empty first message also becomes the repeat marker.
                if (LastMsg.Equals(msg))
                    Logger.GeraLog("Idem anterior", CategoriaLogAplicacao.Depuracao);
                else
                {
                    LastMsg = msg;
                    Logger.GeraLog(string.Format("Método: {0} - Msg: {1}", metodo, msg), CategoriaLogAplicacao.Depuracao);
                }
            }
        }
    }
}
