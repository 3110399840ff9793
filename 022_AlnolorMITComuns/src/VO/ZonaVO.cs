namespace Alnolor.MIT.Comuns.VO
{
    /// <summary>
    /// Zona de uma grade.
    /// </summary>
    public class ZonaVO
    {
        public int Zona { get; set; }
    }
}
