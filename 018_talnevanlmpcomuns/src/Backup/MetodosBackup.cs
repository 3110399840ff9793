/*
 * Backs up a SQL Server database, checks the backup, zips it with the files of configured folders,
 * and uploads the zip to a cloud API in numbered frames. It also keeps a local JSON record of when
 * each backup id last completed. ExecutaBackup reads the backup settings from the unzipped license
 * data, cleans the temporary folder, then calls FazBackupBD, VerificaIntegridadeBackup and
 * MontaArquivoFinalZipado in that order, and returns a container describing the zip.
 * EnviaArquivoBackupParaCloud takes such a container, cuts the file into frames, sends each
 * through a retry loop, collects the ids the server returns in the static IDsFramesEnviados list,
 * and then sends the save request. ConsultaBackupSalvo asks the API whether the save finished,
 * deletes the local files and records the date through SalvaUltimoBackupRealizado.
 */
using cloud.zalvivik.comuns.portable.Implementation;
using cloud.zalvivik.comuns.portable.Static;
using cloud.zalvivik.comuns.portable.TO;
using cloud.zalvivik.LMP.Shared.API;
using cloud.zalvivik.LMP.Shared.TO;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Alnolor.Componentes;
using Alnolor.Componentes.Logger;
using talnevan.lmp.comuns.TOs;

namespace talnevan.lmp.comuns.Backup
{
    public static class MetodosBackup
    {
        /// <summary>
        /// Shared by every caller of this static class. EnviaArquivoBackupParaCloud replaces it
        /// with a new list at the start of each upload, and EnviaFrameParaCloud appends one
        /// server-returned id per frame it sends successfully. It stays null until that reset, so
        /// frames must not be sent before it runs.
        /// </summary>
        private static List<string> IDsFramesEnviados { get; set; }

        /// <summary>
        /// Removes every .bkp file in pastaTmp, whatever its name, but only the .zip files whose
        /// name starts with inicialBanco. Each failed deletion is logged and skipped, so one locked
        /// file does not stop the rest. Directory.GetFiles throws if pastaTmp does not exist, which
        /// is why ExecutaBackup creates the folder through ValidaCaminho first.
        /// </summary>
        public static void LimpaBackUpsAntigos(string pastaTmp, string inicialBanco, int idAssinatura)
        {
            string[] filesBKPs = Directory.GetFiles(pastaTmp, "*.bkp");
            foreach (string file in filesBKPs)
            {
                try
                {
                    File.Delete(file);
                    LoggerEventoBackup.GeraEvento("Deletou arquivo " + file + " temporario.", MethodBase.GetCurrentMethod().Name, "Backup", idAssinatura, CategoriaLogAplicacao.Informacao);
                }
                catch (Exception ex)
                {
                    LoggerEventoBackup.GeraEvento("Não foi possivel deletar o arquivo " + file + " motivo : " + ex.Message, MethodBase.GetCurrentMethod().Name, "Backup", idAssinatura, CategoriaLogAplicacao.Erro);
                }
            }

            filesBKPs = Directory.GetFiles(pastaTmp, "*.zip");
            foreach (string file in filesBKPs)
            {
                // With inicialBanco "Vendas_", a zip named "Vendas_" plus the date digits is
                // deleted, but "VendasOld.zip" and zips of other databases are kept.
                if (Path.GetFileName(file).StartsWith(inicialBanco))
                {
                    try
                    {
                        File.Delete(file);
                        LoggerEventoBackup.GeraEvento("Deletou arquivo " + file + " temporario.", MethodBase.GetCurrentMethod().Name, "Backup", idAssinatura, CategoriaLogAplicacao.Informacao);
                    }
                    catch (Exception ex)
                    {
                        LoggerEventoBackup.GeraEvento("Não foi possivel deletar o arquivo " + file + " motivo : " + ex.Message, MethodBase.GetCurrentMethod().Name, "Backup", idAssinatura, CategoriaLogAplicacao.Erro);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the filled container when the backup, the check and the zip all succeed, and
        /// null when the integrity check fails or the temporary folder cannot be made. If
        /// FazBackupBD produces no file, or an exception is caught, the caller gets the fresh
        /// container created on the next line, not null.
        /// </summary>
        public static ContainerEnvioBackup ExecutaBackup(DadoLicencaLMP dadoLicencaLMP)
        {
            ContainerEnvioBackup containerEnvioBackup = new ContainerEnvioBackup();
            try
            {
                // The license data arrives as a zipped, Base64 encoded object, and the backup
                // settings (temporary folder, extra folders, ids) are read from it.
                ContainerLicencasLMP licencas = dadoLicencaLMP.LicencasAtuais.UnzipObjFromBase64<ContainerLicencasLMP>();
                ContainerConfigBackup containerConfigBackup = licencas.ConfigBackups;
                string pastaTmp = containerConfigBackup.LocalTemporario;
                // Distinct only drops exact duplicate strings, so the same folder written with
                // different case or a trailing slash is still listed twice.
                List<string> pastasBkp = containerConfigBackup.pastas.Distinct().ToList();
                if (MetodosBackup.ValidaCaminho(pastaTmp))
                {
                    SqlConnectionStringBuilder conn = new SqlConnectionStringBuilder(dadoLicencaLMP.StringConexao);
                    // The name is the database name from the connection string, an underscore and
                    // the date as eight digits (day, month, year). For database "Vendas" this
                    // gives "Vendas_" plus those digits, with "Manual" appended for manual
                    // requests. The same base name is then used for both the .bkp and the .zip.
                    string nomeArquivo = conn.InitialCatalog + "_" + DateTime.Now.ToString("ddMMyyyy");
                    if (dadoLicencaLMP.PedidoBackupManual)
                    {
                        nomeArquivo = nomeArquivo + "Manual";
                    }
                    string nomeArquivoBkp = nomeArquivo + ".bkp";
                    string nomeArquivoZip = Path.Combine(pastaTmp, nomeArquivo + ".zip");

                    ContainerEnvioBackup envioBackup = new ContainerEnvioBackup();
                    // Copies the configuration values into the container that travels to the API,
                    // so the upload carries the same ids and limits as the settings.
                    MetodosShared.CopiaPropriedades(containerConfigBackup, envioBackup);
                    envioBackup.NomeArquivoFinal = nomeArquivoBkp;
                    LoggerEventoBackup.GeraEvento(string.Format("Preenchendo o ID do Envio." +
                        " ID Backup: {0} " +
                        "ID Envio Backup: {1}", containerConfigBackup.Id, envioBackup.Id), MethodBase.GetCurrentMethod().Name, "Backup", containerConfigBackup.IdAssinatura, CategoriaLogAplicacao.Informacao);

                    // Deletes a zip left from an earlier run on the same day, so the new zip does
                    // not mix with old content.
                    if (File.Exists(nomeArquivoZip))
                    {
                        File.Delete(nomeArquivoZip);
                    }

                    LoggerEventoBackup.GeraEvento(string.Format("Realizando Backup da Maquina {0}", containerConfigBackup.IdAssinatura), MethodBase.GetCurrentMethod().Name, "Backup", containerConfigBackup.IdAssinatura, CategoriaLogAplicacao.Informacao);
                    // This cleanup has to run before FazBackupBD. Every .bkp in the folder is
                    // deleted here, so if the order were reversed the fresh backup would be
                    // removed. Running it first also means a file found after the backup can only
                    // be the new one.
                    MetodosBackup.LimpaBackUpsAntigos(pastaTmp, conn.InitialCatalog + "_", containerConfigBackup.IdAssinatura);

                    // Returns the full .bkp path when the file exists afterwards, and an empty
                    // string otherwise. File.Exists on an empty string is false, so a failed
                    // backup skips the remaining steps.
                    string arquivoBKP = MetodosBackup.FazBackupBD(pastaTmp, nomeArquivoBkp, conn.InitialCatalog, dadoLicencaLMP.StringConexao, containerConfigBackup.IdAssinatura);

                    if (File.Exists(arquivoBKP))
                    {
                        // The zip is only built after SQL Server has read the whole backup set
                        // without error.
                        bool integridadeOK = MetodosBackup.VerificaIntegridadeBackup(arquivoBKP, dadoLicencaLMP.StringConexao, containerConfigBackup.IdAssinatura);
                        if (integridadeOK)
                        {
                            // The returned zip path becomes ArquivoFinalBackup, and
                            // EnviaArquivoBackupParaCloud reads the file from that path later.
                            envioBackup.ArquivoFinalBackup = MetodosBackup.MontaArquivoFinalZipado(arquivoBKP, nomeArquivoZip, containerConfigBackup.IdAssinatura, pastasBkp);
                            // MD5Arquivo is set to the value MetodosShared.CalculaCRCArquivoStream
                            // computes from the zip path.
                            envioBackup.MD5Arquivo = MetodosShared.CalculaCRCArquivoStream(envioBackup.ArquivoFinalBackup);
                            containerEnvioBackup = envioBackup;
                        }
                        else
                        {
                            LoggerEventoBackup.GeraEvento("Nao foi possivel fazer o backup do banco " + arquivoBKP + " integridade falhou, verificar o arquivo. ", MethodBase.GetCurrentMethod().Name, "Backup", containerConfigBackup.IdAssinatura, CategoriaLogAplicacao.Informacao);
                            containerEnvioBackup = null;
                        }
                    }
                }
                else
                {
                    LoggerEventoBackup.GeraEvento("Nao foi possivel fazer o backup, caminho deve estar fisico nao sendo Network", MethodBase.GetCurrentMethod().Name, "Backup", containerConfigBackup.IdAssinatura, CategoriaLogAplicacao.Informacao);
                    containerEnvioBackup = null;
                }
            }
            catch (Exception ex)
            {
                // containerConfigBackup may not exist yet when an exception is caught, so the
                // subscription id is taken from the license id instead. An exception thrown by
                // that parsing leaves this catch block and reaches the caller.
                LoggerEventoBackup.GeraEvento(ex.Message, MethodBase.GetCurrentMethod().Name, "Backup", MetodosBackup.ObtemIdAssinaturaLocal(dadoLicencaLMP), CategoriaLogAplicacao.Erro);
            }
            return containerEnvioBackup;
        }

        /// <summary>
        /// Runs BACKUP DATABASE with the database name and target path passed as parameters.
        /// Success is judged only by whether the file exists afterwards, not by the command result.
        /// A SqlException is logged and swallowed, so the caller gets an empty string. Any other
        /// exception still runs the finally block and then propagates.
        /// </summary>
        public static string FazBackupBD(string path, string nomeArquivoBkp, string nomeBD, string stringConexao, int idAssinatura)
        {
            string arquivoBkp = Path.Combine(path, nomeArquivoBkp);
            string backupRetorno = string.Empty;
            try
            {
                using (SqlConnection connection = new SqlConnection(stringConexao))
                {
                    connection.Open();
                    string query = "BACKUP DATABASE @nomeBD TO DISK = @arquivoBkp";
                    using (SqlCommand command = new SqlCommand(query, connection))
                    {
                        command.Parameters.AddWithValue("@nomeBD", nomeBD);
                        command.Parameters.AddWithValue("@arquivoBkp", arquivoBkp);

                        // Define o tempo limite de execução para 30 minuto
                        command.CommandTimeout = 1800;

                        // Inicia a execução da consulta de forma assíncrona
                        IAsyncResult result = command.BeginExecuteNonQuery();

                        // The calling thread polls every 10 ms until the command completes, so the
                        // method blocks for the whole length of the backup.
                        while (!result.IsCompleted)
                        {
                            Thread.Sleep(10);
                        }

                        // Verifica o resultado da execução 
                        command.EndExecuteNonQuery(result);
                    }
                    // The command is disposed before the connection is closed, and the using block
                    // would close the connection anyway. Reaching this line means
                    // EndExecuteNonQuery did not throw.
                    connection.Close();
                }
            }
            catch (SqlException sqlEx)
            {
                LoggerEventoBackup.GeraEvento(sqlEx.Message, MethodBase.GetCurrentMethod().Name, "Backup", idAssinatura, CategoriaLogAplicacao.Informacao);
            }
            finally
            {
                // Runs on success and on failure. The existence check on disk is what decides the
                // return value.
                if (File.Exists(arquivoBkp))
                {
                    LoggerEventoBackup.GeraEvento("Arquivo " + arquivoBkp + " foi gerado no backup do ERP LMP para ser enviado.", MethodBase.GetCurrentMethod().Name, "Backup", idAssinatura, CategoriaLogAplicacao.Informacao);
                    backupRetorno = arquivoBkp;
                }
                else
                {
                    LoggerEventoBackup.GeraEvento("Arquivo " + arquivoBkp + " não existe, backup não foi realizado.", MethodBase.GetCurrentMethod().Name, "Backup", idAssinatura, CategoriaLogAplicacao.Informacao);
                }
            }

            return backupRetorno;
        }

        /// <summary>
        /// Returns true only if RESTORE VERIFYONLY finishes without raising an error. A
        /// SqlException, which is how SQL Server reports an unreadable or damaged backup set, gives
        /// false. Exceptions of other types are not caught here and reach ExecutaBackup's handler.
        /// </summary>
        public static bool VerificaIntegridadeBackup(string arquivoBKP, string stringConexao, int idAssinatura)
        {
            bool retornoVerificaCorrupto = false;

            try
            {
                LoggerEventoBackup.GeraEvento("Verificando integridade do arquivo backup " + arquivoBKP + " executando VERIFY.", MethodBase.GetCurrentMethod().Name, "Backup", idAssinatura, CategoriaLogAplicacao.Informacao);
                using (SqlConnection connection = new SqlConnection(stringConexao))
                {
                    connection.Open();
                    string query = "RESTORE VERIFYONLY FROM DISK = @arquivoBKP;";
                    using (SqlCommand command = new SqlCommand(query, connection))
                    {
                        command.Parameters.AddWithValue("@arquivoBKP", arquivoBKP);

                        // Define o tempo limite de execução para 30 minuto
                        command.CommandTimeout = 1800;

                        // Inicia a execução da consulta de forma assíncrona
                        IAsyncResult result = command.BeginExecuteNonQuery();

                        while (!result.IsCompleted)
                        {
                            Thread.Sleep(10);
                        }

                        // Verifica o resultado da execução 
                        command.EndExecuteNonQuery(result);
                        LoggerEventoBackup.GeraEvento("Integridade do arquivo " + arquivoBKP + " verificada e esta integro.", MethodBase.GetCurrentMethod().Name, "Backup", idAssinatura, CategoriaLogAplicacao.Informacao);
                        retornoVerificaCorrupto = true;
                    }
                    connection.Close();
                }
            }
            catch (SqlException sqlEx)
            {
                retornoVerificaCorrupto = false;
                LoggerEventoBackup.GeraEvento(sqlEx.Message, MethodBase.GetCurrentMethod().Name, "Backup", idAssinatura, CategoriaLogAplicacao.Erro);
            }
            return retornoVerificaCorrupto;
        }

        /// <summary>
        /// Zipping errors are logged and rethrown, so the zip path is returned only when zipping
        /// finished.
        /// </summary>
        public static string MontaArquivoFinalZipado(string arquivoBkp, string nomeArqZip, int idAssinatura, List<string> pastasBkp = null)
        {
            // The zip is removed first if it exists, so AddToZipFile starts from an empty archive
            // rather than one left over from a previous run.
            try
            {
                LoggerEventoBackup.GeraEvento("Acrescentando o arquivo backup " + arquivoBkp + " ao novo zip gerado.", MethodBase.GetCurrentMethod().Name, "Backup", idAssinatura, CategoriaLogAplicacao.Informacao);
                if (File.Exists(nomeArqZip))
                {
                    File.Delete(nomeArqZip);
                }

                // The backup file is always the first entry. After it come all files, recursively,
                // of each folder in pastasBkp that exists. Folders that do not exist are skipped
                // without logging, and a null list zips only the backup.
                List<string> listaArquivos = new List<string>();
                listaArquivos.Add(arquivoBkp);
                if (pastasBkp != null)
                {
                    foreach (string pastaBkp in pastasBkp)
                    {
                        if (Directory.Exists(pastaBkp))
                        {
                            //Pegar todos os arquivos dentro da pasta
                            string[] arquivos = Directory.GetFiles(pastaBkp, "*.*", SearchOption.AllDirectories);
                            foreach (string arq in arquivos)
                            {
                                listaArquivos.Add(arq);
                            }
                        }
                    }
                }

                ZipUtil.AddToZipFile(nomeArqZip, listaArquivos, string.Empty, null, false);
            }
            catch (Exception ex)
            {
                LoggerEventoBackup.GeraEvento(ex.Message, MethodBase.GetCurrentMethod().Name, "Backup", idAssinatura, CategoriaLogAplicacao.Erro);
                throw;
            }
            return nomeArqZip;
        }

        /// <summary>
        /// Uploads ArquivoFinalBackup in frames of LimiteUploadPacote * 1024 bytes, mutating the
        /// same container for each frame. If every frame succeeds, it sends the save request and
        /// returns that request's result. If the file is missing, neither call is made and the
        /// initial ResultCallApi is returned. threadsAtivas is checked before each frame, so
        /// clearing it stops the upload between frames with Sucesso false.
        /// </summary>
        public static ResultCallApi EnviaArquivoBackupParaCloud(ContainerEnvioBackup containerEnvioBackup, ref bool threadsAtivas)
        {
            ResultCallApi resultCallApi = new ResultCallApi();
            try
            {
                // With LimiteUploadPacote 512, each frame holds 524288 bytes. A limit of 0 makes
                // the division below throw DivideByZeroException, which the catch logs as a
                // failure.
                int limitePacote = containerEnvioBackup.LimiteUploadPacote * 1024;

                LoggerEventoBackup.GeraEvento("Arquivo " + containerEnvioBackup.ArquivoFinalBackup + " foi a ser enviado para a Cloud.", MethodBase.GetCurrentMethod().Name, "Backup", containerEnvioBackup.IdAssinatura, CategoriaLogAplicacao.Informacao);
                if (File.Exists(containerEnvioBackup.ArquivoFinalBackup))
                {
                    IDsFramesEnviados = new List<string>();

                    FileInfo fileInfo = new FileInfo(containerEnvioBackup.ArquivoFinalBackup);
                    containerEnvioBackup.TamanhoArquivo = fileInfo.Length;
                    // The frame count is rounded up. A 1,300,000 byte file with 524288 byte frames
                    // gives 2 from the division, and the remainder of 251,424 adds a third frame.
                    containerEnvioBackup.QtdFrames = fileInfo.Length / limitePacote;

                    if (fileInfo.Length % limitePacote != 0)
                    {
                        containerEnvioBackup.QtdFrames += 1;
                    }

                    LoggerEventoBackup.GeraEvento(string.Format("Enviando em {0} Frames.", containerEnvioBackup.QtdFrames), MethodBase.GetCurrentMethod().Name, "Backup", containerEnvioBackup.IdAssinatura, CategoriaLogAplicacao.Informacao);

                    // posicaoLida is the offset of the next unsent byte. It only moves forward
                    // after a frame is accepted.
                    long posicaoLida = 0;
                    long qtdbyteEnvioCorpo = 0;

                    for (int i = 0; i < containerEnvioBackup.QtdFrames; i++)
                    {
                        if (!threadsAtivas)
                        {
                            resultCallApi.Sucesso = false;
                            break;
                        }

                        if (i == 0)
                        {
                            // HoraInicio is stamped once, just before the first frame, and goes
                            // out with every frame.
                            containerEnvioBackup.HoraInicio = DateTime.UtcNow;
                        }

                        //Fazer todo o processo de leitura para pegar o frame a ser enviado
                        if (fileInfo.Length - posicaoLida > limitePacote)
                        {
                            qtdbyteEnvioCorpo = limitePacote;
                        }
                        else
                        {
                            qtdbyteEnvioCorpo = fileInfo.Length - posicaoLida;
                        }

                        //Le o arquivo para enviar apenas o frame da vez.
                        byte[] bufferCorpoCript = new byte[qtdbyteEnvioCorpo];

                        // The file is reopened and seeked for each frame, so only one frame's
                        // bytes are held in memory at a time. In the example, the third frame
                        // starts at offset 1,048,576 and reads the remaining 251,424 bytes.
                        using (FileStream ms = new FileStream(containerEnvioBackup.ArquivoFinalBackup, System.IO.FileMode.Open))
                        {
                            //Posiciona no byte de inicio do frame a ser enviado
                            ms.Seek(posicaoLida, System.IO.SeekOrigin.Begin);
                            //Leitura do arquivo no frame da vez
                            ms.Read(bufferCorpoCript, 0, (int)qtdbyteEnvioCorpo);

                            //Preenche informacoes do frame da vez, para envio no objeto serializado
                            containerEnvioBackup.MD5Frame = MetodosShared.CalculaCRCByteArray(bufferCorpoCript);
                            containerEnvioBackup.Frame = i;
                            containerEnvioBackup.ConteudoFrame = MetodosShared.ByteToBase64(bufferCorpoCript);
                            containerEnvioBackup.TamanhoFrame = (int)qtdbyteEnvioCorpo;
                            // BytesLidos is the offset where this frame starts, not a running
                            // total that includes it. The cast to int limits it to offsets below
                            // about 2 GB.
                            containerEnvioBackup.BytesLidos = (int)posicaoLida;

                            LoggerEventoBackup.GeraEvento(string.Format("Enviando o frame {0} do arquivo de backup para a Cloud.", (containerEnvioBackup.Frame + 1)), MethodBase.GetCurrentMethod().Name, "Backup", containerEnvioBackup.IdAssinatura, CategoriaLogAplicacao.Informacao);
                            // Each frame gets up to three attempts with 5 second pauses. The first
                            // frame that still fails ends the loop, and the save request is not
                            // sent.
                            resultCallApi.Sucesso = EnviaArquivosBackupParaCloud(containerEnvioBackup);
                            if (!resultCallApi.Sucesso)
                            {
                                break;
                            }

                            posicaoLida += qtdbyteEnvioCorpo;
                        }
                    }

                    if (resultCallApi.Sucesso)
                    {
                        // The ids returned for each frame are handed to the save request in send
                        // order, so the server can join the frames.
                        containerEnvioBackup.ListaCaminhosFrame = IDsFramesEnviados;
                        LoggerEventoBackup.GeraEvento("Enviando pedido para salvar o arquivo do backup para a Cloud.", MethodBase.GetCurrentMethod().Name, "Backup", containerEnvioBackup.IdAssinatura, CategoriaLogAplicacao.Informacao);
                        resultCallApi = EnviaPedidoSalvarBackupParaCloud(containerEnvioBackup);
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception message is logged and Sucesso is forced to false. Any save request
                // result already assigned is replaced by this failure.
                LoggerEventoBackup.GeraEvento(ex.Message, MethodBase.GetCurrentMethod().Name, "Backup", containerEnvioBackup.IdAssinatura, CategoriaLogAplicacao.Erro);
                resultCallApi.Sucesso = false;
            }
            return resultCallApi;
        }

        /// <summary>
        /// Este metodo realiza a tentitiva do envio do arquivo para a Cloud, levando como parametro a quantidade maxima de tentativas que pode ser feita.
        /// </summary>
        /// <param name="containerEnvioBackup"></param>
        /// <param name="tentativasMax"></param>
        /// <returns></returns>
        public static bool EnviaArquivosBackupParaCloud(ContainerEnvioBackup containerEnvioBackup, int tentativasMax = 3)
        {
            bool ret = false;
            int tentativaEnvio = 0;
            // Retries while tentativaEnvio is below tentativasMax, so tentativasMax of 0 or less
            // makes no attempt and returns false. A success breaks out before the pause. Each
            // failure, whether false or an exception, is followed by a 5000 ms sleep. With the
            // default of 3, a frame that never succeeds costs at least 15 seconds.
            while (tentativaEnvio < tentativasMax)
            {
                try
                {
                    bool sucesso = EnviaFrameParaCloud(containerEnvioBackup);
                    if (sucesso)
                    {
                        ret = true;
                        break;
                    }
                }
                catch (Exception ex)
                {
                    LoggerEventoBackup.GeraEvento(string.Format("Tentativa: {0} Erro: {1}.", tentativaEnvio.ToString(), ex.Message), MethodBase.GetCurrentMethod().Name, "Backup", containerEnvioBackup.IdAssinatura, CategoriaLogAplicacao.Erro);
                    ret = false;
                }
                LoggerEventoBackup.GeraEvento("Tentar enviar o mesmo backup novamente em 5 segundos.", MethodBase.GetCurrentMethod().Name, "Backup", containerEnvioBackup.IdAssinatura, CategoriaLogAplicacao.Erro);
                Thread.Sleep(5000);
                tentativaEnvio++;
            }
            return ret;
        }

        /// <summary>
        /// Returns retorno.Sucesso as reported by the API call, even when the HTTP status was not a
        /// success. The frame id is only added to IDsFramesEnviados when both the status and
        /// Sucesso are true. Exceptions are logged and give false.
        /// </summary>
        private static bool EnviaFrameParaCloud(ContainerEnvioBackup containerEnvioBackup)
        {
            bool ret = false;
            //Fazer um post
            try
            {
                ResultCallApi retorno;
                ConfiguracaoLMP Config = new ConfiguracaoLMP();
                // The configuration is reloaded from the registry on every frame, so a change to
                // the environment setting takes effect from the next call.
                Config.CarregaDoRegistro();
                ProxySettingsTO proxySettings = HelperLMP.MontaProxySettingsLMP();
                string ambiente = Config.AmbienteIoT;
                // Only the exact strings "DEV" and "HOMOLOG" pick the test tokens. Any other
                // value, including null or a different case, falls to the production token.
                switch (ambiente)
                {
                    case "DEV":
                        retorno = LMPApiCall.ExecutaApiRecebeArquivoIntermediario(Constantes.RecebeBackupIntermediarioFunctionTokenDev, containerEnvioBackup, proxySettings);
                        break;

                    case "HOMOLOG":
                        retorno = LMPApiCall.ExecutaApiRecebeArquivoIntermediario(Constantes.RecebeBackupIntermediarioFunctionTokenHomolog, containerEnvioBackup, proxySettings);
                        break;

                    default://PROD
                        retorno = LMPApiCall.ExecutaApiRecebeArquivoIntermediario(Constantes.RecebeBackupIntermediarioFunctionTokenOficial, containerEnvioBackup, proxySettings);
                        break;
                }

                ret = retorno.Sucesso;
                if ((retorno.IsSuccessStatusCode && retorno.Sucesso))
                {
                    LoggerEventoBackup.GeraEvento(string.Format("Enviou o frame {0} do arquivo de backup para a Cloud.", (containerEnvioBackup.Frame + 1)), MethodBase.GetCurrentMethod().Name, "Backup", containerEnvioBackup.IdAssinatura, CategoriaLogAplicacao.Informacao);
                    // retorno.Retorno is the server's identifier for this stored frame. It is
                    // collected here and later sent as ListaCaminhosFrame.
                    IDsFramesEnviados.Add(retorno.Retorno);
                }
                else
                {
                    LoggerEventoBackup.GeraEvento(retorno.Erro.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, "Backup", containerEnvioBackup.IdAssinatura, CategoriaLogAplicacao.Informacao);
                }
            }
            catch (Exception ex)
            {
                LoggerEventoBackup.GeraEvento(ex.Message, MethodBase.GetCurrentMethod().Name, "Backup", containerEnvioBackup.IdAssinatura, CategoriaLogAplicacao.Erro);
            }
            return ret;
        }

        /// <summary>
        /// Chooses the token with the same environment rule as EnviaFrameParaCloud and returns the
        /// API result as is. On an exception it returns the ResultCallApi created at the start, or
        /// the API result if that was already assigned.
        /// </summary>
        private static ResultCallApi EnviaPedidoSalvarBackupParaCloud(ContainerEnvioBackup containerEnvioBackup)
        {
            ResultCallApi retorno = new ResultCallApi();
            //Fazer um post
            try
            {
                ConfiguracaoLMP Config = new ConfiguracaoLMP();
                Config.CarregaDoRegistro();
                ProxySettingsTO proxySettings = HelperLMP.MontaProxySettingsLMP();
                string ambiente = Config.AmbienteIoT;
                switch (ambiente)
                {
                    case "DEV":
                        retorno = LMPApiCall.ExecutaApiPostaPedidoSalvarBackup(Constantes.PedidoSalvaBackupFunctionTokenDev, containerEnvioBackup, proxySettings);
                        break;

                    case "HOMOLOG":
                        retorno = LMPApiCall.ExecutaApiPostaPedidoSalvarBackup(Constantes.PedidoSalvaBackupFunctionTokenHomolog, containerEnvioBackup, proxySettings);
                        break;

                    default://PROD
                        retorno = LMPApiCall.ExecutaApiPostaPedidoSalvarBackup(Constantes.PedidoSalvaBackupFunctionTokenOficial, containerEnvioBackup, proxySettings);
                        break;
                }

                if ((retorno.IsSuccessStatusCode && retorno.Sucesso))
                {
                    LoggerEventoBackup.GeraEvento("Pedido realizado com sucesso.", MethodBase.GetCurrentMethod().Name, "Backup", containerEnvioBackup.IdAssinatura, CategoriaLogAplicacao.Informacao);
                }
                else
                {
                    LoggerEventoBackup.GeraEvento(retorno.MsgErro, System.Reflection.MethodBase.GetCurrentMethod().Name, "Backup", containerEnvioBackup.IdAssinatura, CategoriaLogAplicacao.Informacao);
                }
            }
            catch (Exception ex)
            {
                LoggerEventoBackup.GeraEvento(ex.Message, MethodBase.GetCurrentMethod().Name, "Backup", containerEnvioBackup.IdAssinatura, CategoriaLogAplicacao.Erro);
            }
            return retorno;
        }
        /// <summary>
        /// Creates the folder when it is missing and then reports whether it exists. An invalid or
        /// inaccessible path makes CreateDirectory throw instead of returning false, and
        /// ExecutaBackup's catch handles that.
        /// </summary>
        public static bool ValidaCaminho(string caminho)
        {
            if (!Directory.Exists(caminho))
            {
                Directory.CreateDirectory(caminho);
            }
            bool retValidacao = Directory.Exists(caminho);
            return retValidacao;
        }

        /// <summary>
        /// Returns result.Sucesso. Local cleanup and the date record only happen when the HTTP
        /// status is also a success, so a true result with a failed status leaves the files in
        /// place.
        /// </summary>
        public static bool ConsultaBackupSalvo(ContainerEnvioBackup pedidoBackup)
        {
            bool ret = false;
            try
            {
                ResultCallApi result;
                ConfiguracaoLMP Config = new ConfiguracaoLMP();
                Config.CarregaDoRegistro();
                ProxySettingsTO proxySettings = HelperLMP.MontaProxySettingsLMP();
                string ambiente = Config.AmbienteIoT;
                switch (ambiente)
                {
                    case "DEV":
                        result = LMPApiCall.ExecutaApiConsultaHistoricoBackupSalvo(Constantes.ConsultaHistoricoTarefaSalvaBackupFunctionTokenDev, pedidoBackup, proxySettings);
                        break;

                    case "HOMOLOG":
                        result = LMPApiCall.ExecutaApiConsultaHistoricoBackupSalvo(Constantes.ConsultaHistoricoTarefaSalvaBackupFunctionTokenHomolog, pedidoBackup, proxySettings);
                        break;

                    default://PROD
                        result = LMPApiCall.ExecutaApiConsultaHistoricoBackupSalvo(Constantes.ConsultaHistoricoTarefaSalvaBackupFunctionTokenOficial, pedidoBackup, proxySettings);
                        break;
                }

                if (result.IsSuccessStatusCode && result.Sucesso)
                {
                    LoggerEventoBackup.GeraEvento("Fez a consulta se o processo de salvamento do backup da maquina foi realizado.", MethodBase.GetCurrentMethod().Name, "Backup", pedidoBackup.IdAssinatura, CategoriaLogAplicacao.Informacao);

                    if (File.Exists(pedidoBackup.ArquivoFinalBackup))
                    {
                        File.Delete(pedidoBackup.ArquivoFinalBackup);
                    }

                    // The .bkp path is derived from the zip path by text replacement, which
                    // changes every ".zip" in the path, folder names included. For
                    // "...\Vendas_<date>.zip" it yields the .bkp written by FazBackupBD in the
                    // same folder.
                    string nomeArquivoZipLogLocal = pedidoBackup.ArquivoFinalBackup.Replace(".zip", ".bkp");
                    if (File.Exists(nomeArquivoZipLogLocal))
                    {
                        File.Delete(nomeArquivoZipLogLocal);
                    }

                    SalvaUltimoBackupRealizado(pedidoBackup.Id);
                }
                ret = result.Sucesso;
            }
            catch (Exception ex)
            {
                LoggerEventoBackup.GeraEvento(ex.Message, MethodBase.GetCurrentMethod().Name, "Backup", pedidoBackup.IdAssinatura, CategoriaLogAplicacao.Erro);
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Loads backupInfo.json, sets the entry for backupId to now or adds it if absent, then
        /// rewrites the file. Before saving, it drops every entry, for any id, whose last backup is
        /// more than 90 days old. A file that deserializes to null is treated as an empty list. A
        /// missing file is simply created.
        /// </summary>
        public static void SalvaUltimoBackupRealizado(int backupId)
        {
            // Path.Combine with one argument returns it unchanged, so the path is the common data
            // folder with "\backupInfo.json" appended.
            string localDadosAppData = Path.Combine($"{InfoProduto.AreaSalvacaoDadosComum()}") + "\\backupInfo.json";

            List<InfoBackupRealizado> listInfoBackupEstacao = new List<InfoBackupRealizado>();

            if (File.Exists(localDadosAppData))
            {
                var json = File.ReadAllText(localDadosAppData);
                listInfoBackupEstacao = JsonConvert.DeserializeObject<List<InfoBackupRealizado>>(json) ?? new List<InfoBackupRealizado>();
            }

            var infoBackupEstacao = listInfoBackupEstacao.FirstOrDefault(x => x.IdBackup == backupId);
            if (infoBackupEstacao != null)
            {
                infoBackupEstacao.DataHoraUltimoBackup = DateTime.Now;
            }
            else
            {
                listInfoBackupEstacao.Add(new InfoBackupRealizado()
                {
                    IdBackup = backupId,
                    DataHoraUltimoBackup = DateTime.Now
                });
            }

            // DateTime.Now is read again here, so an entry exactly at the 90 day edge is judged
            // against this later instant. The entry just updated always passes.
            listInfoBackupEstacao = listInfoBackupEstacao.Where(x => x.DataHoraUltimoBackup >= DateTime.Now.AddDays(-90)).ToList();

            var listaJson = Newtonsoft.Json.JsonConvert.SerializeObject(listInfoBackupEstacao, Formatting.Indented);
            File.WriteAllText(localDadosAppData, listaJson);
        }

        /// <summary>
        /// Returns the stored entry for backupId. When the file or the entry is missing, it creates
        /// one dated one day ago and saves it, so a backup id never seen before reports a last
        /// backup of one day ago rather than none. Unlike SalvaUltimoBackupRealizado, this method
        /// does not prune old entries.
        /// </summary>
        public static InfoBackupRealizado VerificaUltimoBackupRealizado(int backupId)
        {
            string localDadosAppData = Path.Combine($"{InfoProduto.AreaSalvacaoDadosComum()}") + "\\backupInfo.json";

            List<InfoBackupRealizado> listInfoBackupEstacao = new List<InfoBackupRealizado>();

            if (!File.Exists(localDadosAppData))
            {
                InfoBackupRealizado prifiloBackupRealizado = new InfoBackupRealizado()
                {
                    IdBackup = backupId,
                    DataHoraUltimoBackup = DateTime.Now.AddDays(-1)
                };

                listInfoBackupEstacao.Add(prifiloBackupRealizado);
                var listaJsonPrimeiro = Newtonsoft.Json.JsonConvert.SerializeObject(listInfoBackupEstacao, Formatting.Indented);
                File.WriteAllText(localDadosAppData, listaJsonPrimeiro);

                return prifiloBackupRealizado;
            }
            var json = File.ReadAllText(localDadosAppData);
            listInfoBackupEstacao = JsonConvert.DeserializeObject<List<InfoBackupRealizado>>(json) ?? new List<InfoBackupRealizado>();

            var infoBackupEstacao = listInfoBackupEstacao.FirstOrDefault(x => x.IdBackup == backupId);
            if (infoBackupEstacao == null)
            {
                infoBackupEstacao = new InfoBackupRealizado()
                {
                    IdBackup = backupId,
                    DataHoraUltimoBackup = DateTime.Now.AddDays(-1)
                };

                listInfoBackupEstacao.Add(infoBackupEstacao);
                var listaJson = Newtonsoft.Json.JsonConvert.SerializeObject(listInfoBackupEstacao, Formatting.Indented);
                File.WriteAllText(localDadosAppData, listaJson);
            }

            return infoBackupEstacao;
        }
        /// <summary>
        /// Takes the eight characters starting at index 4 of the license id and parses them as an
        /// integer. For an id whose characters at positions 4 to 11 are "00001234", the result is
        /// 1234. An id shorter than 12 characters throws ArgumentOutOfRangeException, and non-digit
        /// characters throw FormatException.
        /// </summary>
        private static int ObtemIdAssinaturaLocal(DadoLicencaLMP s)
        {
            int codMaq = Convert.ToInt32(s.Id.Substring(4, 8));
            return codMaq;
        }
    }
}
