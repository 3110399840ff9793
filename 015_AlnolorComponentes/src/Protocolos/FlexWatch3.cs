namespace Alnolor.Componentes.Protocolos
{
    /// <summary>
    /// Classe para controle das chamadas da camera FlexWatch 3
    /// </summary>
    public class FlexWatch3 : AbstractCamera
    {
        /// <summary>
        /// {0} is Servidor, {1} is CameraId used as the port id, and {2} is PauseTime.
        /// </summary>
        public const string URL_VIDEO = "http://{0}/cgi-bin/fwstream.cgi?FwModId=0&FwCgiVer=0x0001&PortId={1}&PauseTime={2}";
        public const string URL_IMAGEM = "http://{0}/cgi-bin/fwcamimg.cgi?FwModId=0&PortId={1}&FwCgiVer=0x0001";

        internal FlexWatch3(Camera configuracaoCamera)
        {
            FConfiguracaoCamera = configuracaoCamera;
        }

        /// <summary>
        /// Calcula o Tempo de Pausa da Camera utilizando como base a quantidade de quadros por segundo desejada
        /// </summary>
        private int PauseTime
        {
            get
            {
                // Integer division of 100 by the frame rate, which ValidaConfiguracaoCamera keeps
                // at 1 or more. For example, 10 fps gives 10, 3 fps gives 33, and anything above
                // 100 fps gives 0.
                return System.Convert.ToInt32(100 / (int)FConfiguracaoCamera.QuadrosPorSegundo);
            }
        }

        #region Obtem Url's
        protected override string ObtemUrlVideo()
        {
            string urlVideo = string.Empty;

            urlVideo = string.Format(URL_VIDEO,
                FConfiguracaoCamera.Servidor, FConfiguracaoCamera.CameraId, PauseTime);

            return urlVideo;
        }

        protected override string ObtemUrlImagem()
        {
            string urlImagem = string.Empty;

            urlImagem = string.Format(URL_IMAGEM, FConfiguracaoCamera.Servidor, FConfiguracaoCamera.CameraId);

            return urlImagem;
        }
        #endregion

        /// <summary>
        /// Verifica se o objeto de configuracao da camera está válido e configurado
        /// </summary>
        /// <returns></returns>
        public override bool ValidaConfiguracaoCamera()
        {
            // Frame rate and video length must each be at least 1, since PauseTime divides by the
            // frame rate.
            return (!string.IsNullOrEmpty(FConfiguracaoCamera.CameraId) && 
                !string.IsNullOrEmpty(FConfiguracaoCamera.PontoControle) &&
                !string.IsNullOrEmpty(FConfiguracaoCamera.Servidor) &&
                !string.IsNullOrEmpty(FConfiguracaoCamera.CaminhoImagens) &&
                !string.IsNullOrEmpty(FConfiguracaoCamera.CaminhoVideos) &&
                (int)FConfiguracaoCamera.QuadrosPorSegundo >= 1 && FConfiguracaoCamera.TempoVideo >= 1);
        }
    }
}
