/*
 * Wraps a camera behind one component whose properties hold its connection, storage and capture
 * settings. On first use ObtemCamera creates the protocol-specific AbstractCamera for TipoCamera,
 * passes it this component and caches it, so later changes to TipoCamera do not affect it. Each
 * public operation delegates to that object and turns any exception into an OnErroCamera event,
 * returning an empty string or null instead of throwing. FSemSucesso latches after the first error
 * and from then on stops OnCameraPronta from being raised.
 */
#region Includes

using System;
using System.Text;
using System.Net;
using System.Drawing;
using System.IO;

using Alnolor.Componentes;
using Alnolor.Componentes.Enum;
using Alnolor.Componentes.Eventos;
using Alnolor.Componentes.Delegates;
using Alnolor.Componentes.Protocolos;

#endregion

namespace Alnolor.Componentes
{
    /// <summary>
    /// Classe de manipulação genérica de câmeras.
    /// </summary>
    public class Camera : System.ComponentModel.Component
    {
        #region Variáveis

        /// <summary>
        /// Only InvocaErroCamera changes this, and nothing here sets it back to false, so one error
        /// suppresses every later OnCameraPronta.
        /// </summary>
        private bool FSemSucesso = false;

        /// <summary>
        /// Default protocol; ObtemCamera also falls back to FlexWatch3 for any value that has no
        /// case of its own.
        /// </summary>
        private Alnolor.Componentes.Enum.ProtocoloCamera FTipoCamera = Alnolor.Componentes.Enum.ProtocoloCamera.FlexWatch3;
        private string FPontoControle = String.Empty;
        private string FDescricao = String.Empty;

        /// <summary>
        /// Starts as the text "0" rather than null or empty.
        /// </summary>
        private string FCameraId = "0";
        private int FCanal;
        private int FPosicao;

        private Alnolor.Componentes.Enum.QuadrosPorSegundoEnum FQuadrosPorSegundo = Enum.QuadrosPorSegundoEnum.TresQuadros;
        private int FTempoVideo = 5;

        private string FServidor;
        private string FPorta;
        private string FUsuario;
        private string FSenha;
        private string FCaminhoImagens = @"C:\";
        private string FNomeArquivoImagem;
        private string FCaminhoVideos = @"C:\";

        /// <summary>
        /// Created by ObtemCamera on first need and reused for every call afterwards.
        /// </summary>
        private AbstractCamera FCamera;

        #endregion

        #region Propriedades

        public Alnolor.Componentes.Enum.ProtocoloCamera TipoCamera
        {
            get { return FTipoCamera; }
            set { FTipoCamera = value; }
        }

        public string PontoControle
        {
            get { return FPontoControle; }
            set { FPontoControle = value; }
        }

        public string Descricao
        {
            get { return FDescricao; }
            set { FDescricao = value; }
        }

        public int Canal
        {
            get { return FCanal; }
            set { FCanal = value; }
        }

        public int Posicao
        {
            get { return FPosicao; }
            set { FPosicao = value; }
        }

        public string CameraId
        {
            get { return FCameraId; }
            set { FCameraId = value; }
        }

        public string Servidor
        {
            get { return FServidor; }
            set { FServidor = value; }
        }

        public string Porta
        {
            get { return FPorta; }
            set { FPorta = value; }
        }

        public string Usuario
        {
            get { return FUsuario; }
            set { FUsuario = value; }
        }

        public string Senha
        {
            get { return FSenha; }
            set { FSenha = value; }
        }

        public Alnolor.Componentes.Enum.QuadrosPorSegundoEnum QuadrosPorSegundo
        {
            get { return FQuadrosPorSegundo; }
            set { FQuadrosPorSegundo = value; }
        }

        public int TempoVideo
        {
            get { return FTempoVideo; }
            set { FTempoVideo = value; }
        }

        public string CaminhoImagens
        {
            get { return FCaminhoImagens; }
            set { FCaminhoImagens = value; }
        }

        public string NomeArquivoImagem
        {
            get { return FNomeArquivoImagem; }
            set { FNomeArquivoImagem= value; }
        }

        public string CaminhoVideos
        {
            get { return FCaminhoVideos; }
            set { FCaminhoVideos = value; }
        }

        #endregion

        #region Eventos

        public event CameraErroDelegate OnErroCamera;

        public event EventHandler OnCameraPronta;

        /// <summary>
        /// Marks the camera as failed before notifying, so the failure is recorded even when no
        /// handler is attached; returns whether a handler received the event.
        /// </summary>
        internal bool InvocaErroCamera(CameraErroEvento ev)
        {
            FSemSucesso = true;

            if (OnErroCamera != null)
            {
                OnErroCamera(this, ev);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Raises OnCameraPronta only if no error has been reported so far and a handler is
        /// attached; the result says whether it was raised.
        /// </summary>
        internal bool InvocaCameraPronta()
        {
            if (!FSemSucesso && (OnCameraPronta != null))
            {
                OnCameraPronta(this, new EventArgs());
                return true;
            }
            else
                return false;
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Builds the implementation once: FlexWatch3, GeoVision or CameraBosch by protocol, and
        /// FlexWatch3 for anything else. Validation runs right after creation through
        /// ValidaConfiguracaoCamera, which calls back into this method but finds FCamera already
        /// set. A failed validation raises an event but still keeps and returns the object. If
        /// construction throws, the event is raised and the field can stay null.
        /// </summary>
        private AbstractCamera ObtemCamera()
        {
            try
            {
                if (FCamera == null)
                {
                    switch (TipoCamera)
                    {
                        case Alnolor.Componentes.Enum.ProtocoloCamera.FlexWatch3:
                            FCamera = new FlexWatch3(this);
                            break;
                        case Alnolor.Componentes.Enum.ProtocoloCamera.PlacaGeoVision:
                            FCamera = new GeoVision(this);
                            break;
                        case Alnolor.Componentes.Enum.ProtocoloCamera.Bosch:
                            FCamera = new CameraBosch(this);
                            break;
                        default:
                            FCamera = new FlexWatch3(this);
                            break;
                    }

                    //Validação da câmera
                    if (!ValidaConfiguracaoCamera())
                    {
                        InvocaErroCamera(new ValidaConfiguracaoErroEvento("Erro validando configuração da câmera."));
                    }
                }
            }
            catch (Exception)
            {
                InvocaErroCamera(new CameraErroEvento("Erro na tentativa de obter objeto câmera."));
            }

            return FCamera;
        }


        /// <summary>
        /// Creates the implementation first if needed, so on the first call validation runs twice:
        /// once inside ObtemCamera and once here.
        /// </summary>
        public bool ValidaConfiguracaoCamera()
        {
            return ObtemCamera().ValidaConfiguracaoCamera();
        }

        /// <summary>
        /// Leaves the path and file name to the implementation; on failure it reports the error and
        /// returns an empty string.
        /// </summary>
        public string GravaArquivoImagem()
        {
            try
            {
                return ObtemCamera().GravaArquivoImagem();
            }
            catch (Exception)
            {
                InvocaErroCamera(new CameraErroEvento("Erro ao gravar arquivo de imagem."));
            }

            return string.Empty;
        }

        /// <summary>
        /// Same as the parameterless overload, but the implementation receives the target folder.
        /// </summary>
        public string GravaArquivoImagem(string caminho)
        {
            try
            {
                return ObtemCamera().GravaArquivoImagem(caminho);
            }
            catch (Exception)
            {
                InvocaErroCamera(new CameraErroEvento("Erro ao gravar arquivo de imagem."));
            }

            return string.Empty;
        }

        /// <summary>
        /// Bosch cameras take the direct HTTP snapshot path unless a file named ORIGINAL.USA exists
        /// in the common data area. In that case they use the implementation's own save, as every
        /// other camera type does. This method has no catch of its own, so exceptions from
        /// GravaArquivoImagemBosch reach the caller.
        /// </summary>
        public void GravaArquivoImagem(string caminho, string nomeArquivo)
        {
            if (TipoCamera == Alnolor.Componentes.Enum.ProtocoloCamera.Bosch)
            {
                string path = InfoProduto.AreaSalvacaoDadosComum() + @"\ORIGINAL.USA";
                if (File.Exists(path))
                {
                    GravaArquivoImagemComando(caminho, nomeArquivo);
                }
                else
                {
                    GravaArquivoImagemBosch(caminho, nomeArquivo);
                }
            }
            else
            {
                GravaArquivoImagemComando(caminho, nomeArquivo);
            }
        }

        /// <summary>
        /// Requests /snap.jpg from Servidor over HTTP and decodes the reply as an image. It writes
        /// the file name on the image in white 10-point Arial at pixel (10, 10) and saves it as
        /// JPEG to caminho joined to nomeArquivo by a backslash. For example, caminho C:\img and
        /// nomeArquivo a.jpg give C:\img\a.jpg.
        /// </summary>
        private void GravaArquivoImagemBosch(string caminho, string nomeArquivo)
        {
            HttpWebRequest httpWebRequest = null;
            WebResponse webResponse = null;
            Stream stream = null;
            byte[] streamBoundaryBytes = null;

            try
            {                
                httpWebRequest = (HttpWebRequest)WebRequest.Create("http://" + Servidor + "/snap.jpg");                
                webResponse = httpWebRequest.GetResponse();

                string contentType = webResponse.ContentType;
                string streamBoundary = contentType.Substring(contentType.IndexOf(@"boundary=", 0) + 9);
                streamBoundaryBytes = (new System.Text.ASCIIEncoding()).GetBytes(streamBoundary);
                int streamBoundaryLength = streamBoundaryBytes.Length;

                stream = webResponse.GetResponseStream();

                //Pegar a imagem do stream, escrever nela o nome do arquivo e salvar com esse nome
                Bitmap bmHelper = ((Bitmap)Image.FromStream(stream));
                Graphics img = Graphics.FromImage(bmHelper);

                img.DrawString(nomeArquivo, new Font("Arial", (float)10), Brushes.White, new Point(10, 10));
                bmHelper.Save(caminho + "\\" + nomeArquivo, System.Drawing.Imaging.ImageFormat.Jpeg);

                //Liberar os recursos
                bmHelper.Dispose();
                bmHelper = null;

            }
            finally
            {
                // Cleanup runs on success and failure alike: the request is aborted and the stream
                // and response are closed whether or not the image was saved.
                if (httpWebRequest != null)
                {
                    httpWebRequest.Abort();
                    httpWebRequest = null;
                }
                if (stream != null)
                {
                    stream.Close();
                    stream = null;
                }
                if (webResponse != null)
                {
                    webResponse.Close();
                    webResponse = null;
                }
            }
        }

        /// <summary>
        /// Public, so callers can skip the Bosch HTTP path and always use the implementation's own
        /// save; failures are reported through OnErroCamera instead of thrown.
        /// </summary>
        public void GravaArquivoImagemComando(string caminho, string nomeArquivo)
        {
            try
            {
                ObtemCamera().GravaArquivoImagem(caminho, nomeArquivo);
            }
            catch (Exception)
            {
                InvocaErroCamera(new CameraErroEvento("Erro ao gravar arquivo de imagem."));
            }
        }

        /// <summary>
        /// Returns null after raising OnErroCamera when the implementation fails.
        /// </summary>
        public Stream ObtemStreamImagem()
        {
            try
            {
                return ObtemCamera().ObtemStreamImagem();
            }
            catch (Exception)
            {
                InvocaErroCamera(new CameraErroEvento("Erro ao obter imagem."));
            }

            return null;
        }

        /// <summary>
        /// Like ObtemStreamImagem, but for video; failures also come back as null.
        /// </summary>
        public Stream ObtemStreamVideo()
        {
            try
            {
                return ObtemCamera().ObtemStreamVideo();
            }
            catch (Exception)
            {
                InvocaErroCamera(new CameraErroEvento("Erro ao obter vídeo."));
            }

            return null;
        }

        /// <summary>
        /// The video overloads return null on failure, while the image overloads return an empty
        /// string, so callers must check for null here.
        /// </summary>
        public string GravaArquivoVideo()
        {
            try
            {
                return ObtemCamera().GravaArquivoVideo();
            }
            catch (Exception)
            {
                InvocaErroCamera(new CameraErroEvento("Erro ao gravar arquivo de vídeo."));
            }

            return null;
        }

        public string GravaArquivoVideo(string caminho)
        {
            try
            {
                return ObtemCamera().GravaArquivoVideo(caminho);
            }
            catch (Exception)
            {
                InvocaErroCamera(new CameraErroEvento("Erro ao gravar arquivo de vídeo."));
            }

            return null;
        }

        /// <summary>
        /// Hands both path and file name to the implementation unchanged; null on failure, as with
        /// the other video overloads.
        /// </summary>
        public string GravaArquivoVideo(string caminho, string nomeArquivo)
        {
            try
            {
                return ObtemCamera().GravaArquivoVideo(caminho, nomeArquivo);
            }
            catch (Exception)
            {
                InvocaErroCamera(new CameraErroEvento("Erro ao gravar arquivo de vídeo."));
            }

            return null;
        }

        #endregion
    }
}
