namespace Alnolor.MIT.Comuns.VO
{
    /// <summary>
    /// Configuração da comunicação com o MitService.
    /// </summary>
    public class ConfiguracaoComunicaoVO
    {
        public string ChaveCriptografia { get; set; }

        public string IPServidor { get; set; }

        public bool PermiteIpRepetido { get; set; }

        public int PortaComunicaoMITPlayer { get; set; }
    }
}
