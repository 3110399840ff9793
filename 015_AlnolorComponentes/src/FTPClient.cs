/*
 * Wraps FtpWebRequest to upload, delete, list and download files in the root folder of one FTP
 * server, building every request from the URL property. ListFiles is the only method that fills
 * the shared file list; Delete and both batch Upload overloads call it first and then check names
 * against that list. Every request uses active mode and no proxy. Failures never throw to the
 * caller: each method catches the exception, raises onErro and returns false.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using System.Reflection;
using System.Text;
using Alnolor.Componentes.Eventos;
using System.Windows.Forms;

namespace Alnolor.Componentes {
    /// <summary>
    /// Classe responsável pelo uploads e downloads de arquivos via FTP
    /// </summary>
    public class FTPClient {

        #region Declarações e propriedades
       
        /// <summary>
        /// Holds the last listing as one text, each name followed by "\r\n"; ListFiles rebuilds it
        /// on every call.
        /// </summary>
        private string arquivosServer;

        /// <summary>
        /// Names returned by the last ListFiles call. It is null until a listing is read, and
        /// Delete and the batch uploads refresh it before they use it.
        /// </summary>
        private List<string> listaArquivos;

        /// <summary>
        /// Obtém a lista de arquivos no diretório raiz do servidor FTP
        /// </summary>
        public List<string> ListaArquivos {
            get { return listaArquivos; }
            set { listaArquivos = value; }
        }

        private string _Servidor;

        /// <summary>
        /// Endereço ip ou url do servidor ftp
        /// </summary>
        public string Servidor {
            get { return _Servidor; }
            set { _Servidor = value; }
        }

        #region Tag
        private object _Tag = null;
        public object Tag {
            get { return _Tag; }
            set { _Tag = value; }
        }
        #endregion

        private string _Usuario;

        /// <summary>
        /// Usuário do servidor FTP
        /// </summary>
        public string Usuario {
            get { return _Usuario; }
            set { _Usuario = value; }
        }
        private string _Senha;

        /// <summary>
        /// Senha do servidor FTP
        /// </summary>
        public string Senha {
            get { return _Senha; }
            set { _Senha = value; }
        }

        /// <summary>
        /// Retorna a URL de acesso com login, senha e servidor
        /// </summary>
        public string URL {
            // User and password are escaped so characters such as "@" or ":" cannot break the URL,
            // for example user "a b" becomes "a%20b"; null gives an empty part. The server is
            // inserted as given. Callers append "/" plus a file name to reach the server root.
            get { return string.Format("ftp://{0}:{1}@{2}", Uri.EscapeDataString(this.Usuario ?? string.Empty), Uri.EscapeDataString(this.Senha ?? string.Empty),this.Servidor); }
        }
        #endregion

        #region Eventos
        /// <summary>
        /// onEnvioArquivo fires before each file of a batch upload is sent; onErro fires from every
        /// catch block with the message, the method name and the file involved.
        /// </summary>
        public event EventHandler<EventoPadrao> onEnvioArquivo;
        public event EventHandler<EventoPadrao> onErro;
        #endregion

        #region Métodos

        /// <summary>
        /// Efetua o Upload de um arquivo passado por parametro para 
        /// o FTP
        /// </summary>
        public bool Upload(string arquivo, bool keepConnection) {
            bool ok = false;
            FileInfo fi;
            FtpWebRequest requisicao;
            Stream streamEnvio = null;
            FileStream fileStream = null;
            FtpWebResponse resposta = null;

            try {
                fi = new FileInfo(arquivo);
                // The remote name is only the local file name, so "C:\dados\a.txt" is stored as
                // "a.txt" in the server root.
                requisicao = (FtpWebRequest)WebRequest.Create(URL + "/" + fi.Name);
                requisicao.Method = WebRequestMethods.Ftp.UploadFile;
                // UsePassive = false selects active mode, and Proxy = null keeps the system proxy
                // out; every request in this class is set the same way.
                requisicao.UsePassive = false;
                requisicao.KeepAlive = keepConnection;
                requisicao.Proxy = null;

                streamEnvio = requisicao.GetRequestStream();
                fileStream = File.Open(arquivo, FileMode.Open);

                // The 4 MiB buffer (4096 * 1024 bytes) is reused for each read until Read returns
                // 0 at end of file.
                byte[] bufferArquivos = new byte[4096 * 1024];

                int quantidadeBytes; 
                while ((quantidadeBytes = fileStream.Read(bufferArquivos, 0, bufferArquivos.Length)) != 0)
                    streamEnvio.Write(bufferArquivos, 0, quantidadeBytes);

                // The upload is only complete once the request stream is closed; GetResponse then
                // waits for the server's final reply, and any failure it reports lands in the
                // catch.
                streamEnvio.Close();

                resposta = (FtpWebResponse)requisicao.GetResponse();
                ok = true;
            } catch (Exception ex) {
                ok = false;
                if (onErro != null)
                    onErro(this, new EventoPadrao(ex.Message, MethodBase.GetCurrentMethod().Name, arquivo));
            }
            finally {
                if (resposta != null) resposta.Close();
                if (fileStream != null) fileStream.Close();
                if (streamEnvio != null) streamEnvio.Close();
            }
            return ok;
        }

        /// <summary>
        /// Exclui um arquivo especificado no FTP
        /// </summary>
        public bool Delete(string arquivo, bool keepConnection) {
            bool ok = true;

            FtpWebRequest reqFTP;
            FtpWebResponse response = null;

            try {
                // Only the name is kept, so a full local path can be passed and still match the
                // server listing.
                arquivo = Path.GetFileName(arquivo);

                // A fresh listing is read first; if the name is not on it, no request is sent and
                // the method still returns true.
                if (ListFiles(keepConnection)) {
                    // Contains compares whole names with case, so "A.txt" does not match "a.txt".
                    if (listaArquivos.Contains(new FileInfo(arquivo).Name)) {
                        reqFTP = (FtpWebRequest)FtpWebRequest.Create(URL + "/" + arquivo);
                        reqFTP.Method = WebRequestMethods.Ftp.DeleteFile;

                        reqFTP.UsePassive = false;
                        reqFTP.KeepAlive = keepConnection;
                        reqFTP.Proxy = null;

                        response = (FtpWebResponse)reqFTP.GetResponse();
                    }
                }
            } catch (Exception ex) {
                ok = false;
                if (onErro != null)
                    onErro(this, new EventoPadrao(ex.Message, MethodBase.GetCurrentMethod().Name, arquivo));
            } finally {
                if (response != null) response.Close();

            }
            return ok;
        }

        /// <summary>
        /// Método responsável por listar os arquivos da pasta raiz do ftp...
        /// </summary>
        public bool ListFiles(bool keepConnection) {
            bool ok = false;

            FtpWebRequest reqFTP;
            FtpWebResponse response = null;
            StreamReader streamReader = null;

            try {
                reqFTP = (FtpWebRequest)FtpWebRequest.Create(URL);
                // ListDirectory returns bare names, one per line, which the loop below stores
                // without parsing.
                reqFTP.Method = WebRequestMethods.Ftp.ListDirectory;

                reqFTP.UsePassive = false;
                reqFTP.KeepAlive = keepConnection;
                reqFTP.Proxy = null;

                response = (FtpWebResponse)reqFTP.GetResponse();
                streamReader = new StreamReader(response.GetResponseStream(), System.Text.Encoding.ASCII);

                // The list is replaced only after the server has answered; if the request fails
                // before this, the previous list stays as it was.
                listaArquivos = new List<string>();
                arquivosServer = string.Empty;

                string line = string.Empty;
                while ((line = streamReader.ReadLine()) != null) {
                    listaArquivos.Add(line);
                    arquivosServer += line + "\r\n";
                }
                ok = true;
            } catch (Exception ex) {
                ok = false;
                if (onErro != null)
                    onErro(this, new EventoPadrao(ex.Message, MethodBase.GetCurrentMethod().Name, string.Empty));
            } finally {
                if (response != null) response.Close();
                if (streamReader != null) streamReader.Close();
            }
            return ok;
        }

        /// <summary>
        /// Efetua o Upload de arquivos passados (List&lt;string&gt;) por parametro para o FTP
        /// </summary>
        public bool Upload(List<string> arquivos) {
            string arquivo;
            bool ok = false;

            // If the listing cannot be read, no file is sent and the result is false.
            if (ListFiles(true)) {
                ok = true;
                for (int i = 0; i < arquivos.Count; i++) {
                    arquivo = arquivos[i];
                    // Files whose name is already on the server are skipped without raising
                    // onEnvioArquivo.
                    if (!listaArquivos.Contains(new FileInfo(arquivo).Name)) {
                        if (onEnvioArquivo != null)
                            onEnvioArquivo(this, new EventoPadrao(arquivo, (i + 1).ToString(), arquivos.Count.ToString()));

                        // KeepAlive stays true for every file but the last index: with three
                        // files, indexes 0 and 1 keep the connection and index 2 closes it. One
                        // failed file sets the result to false but the loop goes on.
                        if (!Upload(arquivo, (i != (arquivos.Count - 1))))
                            ok = false;
                    }
                }
            }
            return ok;
        }

        /// <summary>
        /// Efetua o Upload de arquivos passados (string[]) por parametro para o FTP
        /// </summary>
        public bool Upload(string[] arquivos) {
            string arquivo;
            bool ok = false;

            if (ListFiles(true)) {
                ok = true;
                for (int i = 0; i < arquivos.Length; i++) {
                    arquivo = arquivos[i];
                    // Same steps as the List overload: refresh the listing, skip names already
                    // present, keep the connection open except on the last index.
                    if (!listaArquivos.Contains(new FileInfo(arquivo).Name)) {
                        if (onEnvioArquivo != null)
                            onEnvioArquivo(this, new EventoPadrao(arquivo, (i + 1).ToString(), arquivos.Length.ToString()));

                        if (!Upload(arquivo, (i != (arquivos.Length - 1))))
                            ok = false;
                    }
                }
            }
            return ok;
        }

        /// <summary>
        /// Efetua o Download de arquivos especificados por paramêtro do FTP
        /// </summary>
        public bool Download(string arquivo, string pasta) {
            bool ok = false;

            FtpWebRequest reqFtp = null;
            FtpWebResponse response;

            Stream stream = null;
            StreamReader sr = null;

            FileStream fileStream = null;

            try {
                // The remote path is relative to the server root and may hold subfolders.
                string uri = URL + "/" + arquivo;
                reqFtp = (FtpWebRequest)FtpWebRequest.Create(uri);
                reqFtp.Method = WebRequestMethods.Ftp.DownloadFile;
                reqFtp.UsePassive = false;
                reqFtp.Proxy = null;

                response = (FtpWebResponse)reqFtp.GetResponse();
                stream = response.GetResponseStream();

                // The local name comes from the last segment of the request path: "sub/a.txt"
                // gives "a.txt", written to pasta + "\a.txt". File.Create overwrites any file
                // already there.
                string fileName = Path.GetFileName(reqFtp.RequestUri.AbsolutePath);
                // A path ending in "/" gives an empty name; then no local file is written and the
                // method still returns true.
                if (fileName.Length == 0)
                    sr = new StreamReader(stream);
                else {
                    fileStream = File.Create(pasta + "\\" + fileName);
                    byte[] bufferArquivos = new byte[4096 * 1024];
                    int readCount;
                    while ((readCount = stream.Read(bufferArquivos, 0, bufferArquivos.Length)) != 0)
                        fileStream.Write(bufferArquivos, 0, readCount);
                }
                ok = true;
            } catch (Exception ex) {
                ok = false;
                if (onErro != null)
                    onErro(this, new EventoPadrao(ex.Message, MethodBase.GetCurrentMethod().Name, arquivo));
            }
            finally {
                if (sr != null)
                    sr.Close();

                if (stream != null)
                    stream.Close();

                if (fileStream != null)
                    fileStream.Close();

                // Abort ends the request in every case, since the response object itself is not
                // closed here.
                if (reqFtp != null)
                    reqFtp.Abort();
            }

            return ok;
        }

        #endregion
    }
}
