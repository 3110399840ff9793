/*
 * Captures still images and video clips from a network camera and writes them to disk, with
 * subclasses supplying the image and video URLs and the configuration check. Every capture reads
 * its settings from FConfiguracaoCamera, which each subclass constructor assigns, so it has to be
 * set before any capture call. Image saves branch on the camera type: the default path downloads
 * one frame over HTTP and saves it, while the Bosch path hands the work to a form that reads
 * CaminhoImagem and MarcaDagua. Video recording starts an MJPEGStream on a separate thread, and
 * its completion and errors are passed on to the configuration object's callbacks.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Drawing;
using Alnolor.Componentes.Delegates;
using Alnolor.Componentes.Enum;
using Alnolor.Componentes.Eventos;
using Alnolor.Componentes.Logger;
using Alnolor.Componentes.Utils;

namespace Alnolor.Componentes.Protocolos
{
    public abstract class AbstractCamera
    {
        #region Variáveis protected

        /// <summary>
        /// Camera settings shared by every capture path; subclass constructors assign it, and the
        /// members here use it without a null check.
        /// </summary>
        protected Camera FConfiguracaoCamera;

        #endregion

        #region Variaveis Privadas

        /// <summary>
        /// Full file path read by the Bosch capture; set by the two-argument GravaArquivoImagem
        /// overload or by callers through CaminhoImagem.
        /// </summary>
        private string FCaminhoImagem;
        private string FMarcaDagua;
        /// <summary>
        /// Thread of the most recent recording started by GeraVideo; ObtemStreamVideo joins it
        /// before reading the file.
        /// </summary>
        private Thread FThreadCaptura;

        #endregion

        #region Abstratos

        protected abstract string ObtemUrlVideo();

        protected abstract string ObtemUrlImagem();

        public abstract bool ValidaConfiguracaoCamera();
        #endregion

        #region Properties
        public string CaminhoImagem
        {
            get
            {
                return FCaminhoImagem;
            }
            set
            {
                FCaminhoImagem = value;
            }
        }

        public string MarcaDagua
        {
            get
            {
                return FMarcaDagua;
            }
            set
            {
                FMarcaDagua = value;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Builds root + separator + date folder + separator + file, creating the folder if needed;
        /// for root "img", control point "P1" and "jpg" the result is
        /// "img/&lt;yyyy_MM_dd&gt;/P1_&lt;yyyy_MM_dd_HH_mm_ss&gt;.jpg".
        /// </summary>
        private string CriaCaminhoArquivo(string caminhoRaiz, string extensao, string pontoControle)
        {
            string caminho = string.Format("{0}{1}{2:yyyy_MM_dd}{1}", caminhoRaiz,
                 Path.DirectorySeparatorChar, DateTime.Now);

            string arquivo = string.Format("{0}_{1:yyyy_MM_dd_HH_mm_ss}.{2}", pontoControle, DateTime.Now, extensao);

            if (!Directory.Exists(caminho))
            {
                Directory.CreateDirectory(caminho);
            }

            return caminho + arquivo;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Saves into the configured image folder, using a dated subfolder and a file named after
        /// the control point.
        /// </summary>
        internal string GravaArquivoImagem()
        {
            return GravaArquivoImagem(FConfiguracaoCamera.CaminhoImagens);
        }

        internal string GravaArquivoImagem(string caminho)
        {
            return SalvaImagem(CriaCaminhoArquivo(caminho, "jpg", FConfiguracaoCamera.PontoControle));
        }

        internal string GravaArquivoImagem(string caminho, string nomeArquivo)
        {
            // The path is joined with a backslash, and the file name is also stored as watermark
            // text, because the Bosch capture takes both from these properties rather than from
            // its arguments.
            CaminhoImagem = caminho + "\\" + nomeArquivo;
            MarcaDagua = nomeArquivo;
            return SalvaImagem(CaminhoImagem);
        }

        private string SalvaImagem(string arquivo)
        {
            string retorno = string.Empty;

            // The Bosch branch produces no path, so retorno stays empty for that type; every other
            // type, including unknown ones, takes the HTTP download.
            switch (FConfiguracaoCamera.TipoCamera)
            {
                case ProtocoloCamera.FlexWatch3:
                    retorno = SalvaImagemFlexWatch(arquivo);
                    break;
                case ProtocoloCamera.Bosch:
                    GravaArquivoImagemBosch();
                    break;
                default:
                    retorno = SalvaImagemFlexWatch(arquivo);
                    break;
            }

            return retorno;
        }

        private string SalvaImagemFlexWatch(string arquivo)
        {
            string retorno = string.Empty;
            // The response stream and the decoded image are both disposed after the save, and
            // readiness is signalled only when the download, decode and save all succeed, since an
            // exception skips InvocaCameraPronta.
            using (Stream stream = ObtemStreamImagem())
            using (Image image = Image.FromStream(stream))
            {
                image.Save(arquivo);
            }
            FConfiguracaoCamera.InvocaCameraPronta();
            return arquivo;
        }

        private void GravaArquivoImagemBosch()
        {
            IniciaCapturaBosch();
        }

        private void IniciaCapturaBosch()
        {
            bool retorno = false;

            // Failures in the Bosch form are logged and not rethrown, so callers receive no error.
            try
            {
                frCameraBosch frBosch = new frCameraBosch();
                retorno = frBosch.ConfiguraCameraBosh(FConfiguracaoCamera.Servidor, FConfiguracaoCamera.Porta, FConfiguracaoCamera.Usuario, FConfiguracaoCamera.Senha);
                // The photo is taken only when configuring the camera returns true.
                if (retorno) frBosch.CapturaImagemFoto(CaminhoImagem, MarcaDagua);
            }
            catch (Exception ex)
            {
                Logger.Logger.GeraLog("Falha no método: (IniciaCapturaBosch).Erro: " + ex.ToString(), CategoriaLogAplicacao.ErroPeriferico);
            }
        }

        internal Stream ObtemStreamImagem()
        {
            // WebRequest.Create picks the request type from the URL scheme, and GetResponse blocks
            // until the response arrives; the returned stream is the response body and the caller
            // disposes it.
            var webRequest = WebRequest.Create(ObtemUrlImagem());
            var webResponse = webRequest.GetResponse();

            return webResponse.GetResponseStream();
        }

        internal Stream ObtemStreamVideo()
        {
            string caminhoVideo = GravaArquivoVideo();
            if (caminhoVideo != null)
            {
                // The file is read and deleted only once its recording thread has ended.
                FThreadCaptura.Join();
                Stream video = ArquivoUtils.ArquivoParaStream(caminhoVideo);
                File.Delete(caminhoVideo);
                return video;
            }
            else return null;
        }

        internal string GravaArquivoVideo()
        {
            return GravaArquivoVideo(FConfiguracaoCamera.CaminhoVideos);
        }

        private string GeraVideo(string arquivoDestino)
        {
            string urlVideo = ObtemUrlVideo();

            MJPEGStream mjpegSource = new MJPEGStream(urlVideo, arquivoDestino);

            mjpegSource.QuadrosPorSegundo = (int)FConfiguracaoCamera.QuadrosPorSegundo;
            mjpegSource.TempoVideo = FConfiguracaoCamera.TempoVideo;

            // Credentials are passed only when the user name is non-empty and the password is not
            // null, so an empty password is still sent.
            if (!string.IsNullOrEmpty(FConfiguracaoCamera.Usuario) && FConfiguracaoCamera.Senha != null)
            {
                mjpegSource.Usuario = FConfiguracaoCamera.Usuario;
                mjpegSource.Senha = FConfiguracaoCamera.Senha;
            }

            mjpegSource.OnErroCapturaVideo += new CameraErroDelegate(mjpegSource_OnErroCapturaVideo);
            mjpegSource.OnCapturaPronta += new EventHandler(mjpegSource_OnCapturaPronta);

            // Recording runs on its own thread, named after the target file, so the returned path
            // may not yet hold a finished file. Completion comes through OnCapturaPronta;
            // ObtemStreamVideo waits for the thread, kept in FThreadCaptura.
            Thread captureThread = new Thread(mjpegSource.IniciaCaptura);
            captureThread.Name = arquivoDestino;
            captureThread.Start();
            FThreadCaptura = captureThread;

            return arquivoDestino;
        }

        internal string GravaArquivoVideo(string caminho)
        {
            // Same dated layout as images, with an "avi" extension under the video folder.
            return GeraVideo(CriaCaminhoArquivo(caminho, "avi", FConfiguracaoCamera.PontoControle));
        }

        internal string GravaArquivoVideo(string caminho, string nomeArquivo)
        {
            return GeraVideo(caminho + "\\" + nomeArquivo);
        }
        #endregion

        #region Callback functions
        /// <summary>
        /// Forward recording completion and errors to the configuration object, so that its
        /// subscribers are notified.
        /// </summary>
        void mjpegSource_OnCapturaPronta(object sender, EventArgs e)
        {
            FConfiguracaoCamera.InvocaCameraPronta();
        }

        void mjpegSource_OnErroCapturaVideo(object sender, CameraErroEvento e)
        {
            FConfiguracaoCamera.InvocaErroCamera(e);
        }

        #endregion
    }
}
