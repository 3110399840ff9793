/*
 * A camera type that supplies empty image and video URLs, since its photos go through the Bosch
 * form path of the base class rather than an HTTP download, and that checks whether the settings
 * needed for capture are present.
 */
namespace Alnolor.Componentes.Protocolos
{
    internal class CameraBosch : AbstractCamera
    {
        internal CameraBosch(Camera configuracaoCamera)
        {
            FConfiguracaoCamera = configuracaoCamera;
        }

        #region Obtem Url Virtual
        protected override string ObtemUrlVideo()
        {
            return string.Empty;
        }

        protected override string ObtemUrlImagem()
        {
            return string.Empty;
        }


        #endregion

        /// <summary>
        ///     Verifica se o objeto de configuracao da camera está válido e configurado
        /// </summary>
        /// <returns></returns>
        public override bool ValidaConfiguracaoCamera()
        {
            // Requires identifier, control point, server and both folders to be non-empty, at
            // least one frame per second after casting the enum to int, and a video time of at
            // least 1.
            return (!string.IsNullOrEmpty(FConfiguracaoCamera.CameraId) &&
                    !string.IsNullOrEmpty(FConfiguracaoCamera.PontoControle) &&
                    !string.IsNullOrEmpty(FConfiguracaoCamera.Servidor) &&
                    !string.IsNullOrEmpty(FConfiguracaoCamera.CaminhoImagens) &&
                    !string.IsNullOrEmpty(FConfiguracaoCamera.CaminhoVideos) &&
                    (int)FConfiguracaoCamera.QuadrosPorSegundo >= 1 && FConfiguracaoCamera.TempoVideo >= 1);
        }
    }
}
