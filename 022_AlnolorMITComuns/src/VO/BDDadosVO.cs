namespace Alnolor.MIT.Comuns.VO
{
    /// <summary>
    /// Uso de espaço do banco de dados.
    /// </summary>
    public class BDDadosVO
    {
        public long EspacoPadraoMaximo { get; set; }

        public long EspacoUtilizado { get; set; }
    }
}
