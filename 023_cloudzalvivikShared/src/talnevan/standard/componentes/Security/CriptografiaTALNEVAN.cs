namespace talnevan.standard.componentes.Security
{
    /// <summary>
    /// Substituto da cifra da biblioteca padrão do fabricante, que não está disponível: cada byte
    /// de DadoOperacao é combinado (XOR) com a Chave, repetida. Com a chave zerada que o LMP usa,
    /// o resultado é o próprio dado.
    /// </summary>
    public class CriptografiaTALNEVAN
    {
        public byte[] Chave { get; set; }

        public byte[] DadoOperacao { get; set; }

        public byte[] ResultadoOperacao { get; private set; }

        public void Descriptografa()
        {
            ResultadoOperacao = new byte[DadoOperacao.Length];
            for (int i = 0; i < DadoOperacao.Length; i++)
            {
                ResultadoOperacao[i] = (byte)(DadoOperacao[i] ^ Chave[i % Chave.Length]);
            }
        }
    }
}
