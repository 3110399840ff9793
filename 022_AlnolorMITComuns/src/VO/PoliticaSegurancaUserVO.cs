
namespace Alnolor.MIT.Comuns.VO
{
    /// <summary>
    /// Política de segurança das senhas dos usuários.
    /// </summary>
    public class PoliticaSegurancaUserVO : PadraoVO
    {
        public string Descricao { get; set; }

        public bool AvisaExpiracao { get; set; }

        public bool CaractereMaisculoMinusculo { get; set; }

        public int DiasAntecedencia { get; set; }

        public int DiasExpirar { get; set; }

        public bool ExpirarSenha { get; set; }

        public bool NaoPermitirRecadastroDia { get; set; }

        public int NumeroSenhas { get; set; }

        /// <summary>
        /// Tentativas antes de bloquear a conta (1 a 20 na tela de políticas; a política nova começa em 1)
        /// </summary>
        public int NumeroTentativas { get; set; } = 1;

        public bool RecadastrarAposPrimeiroAcesso { get; set; }

        public bool SenhaAlfa { get; set; }

        /// <summary>
        /// Tamanho mínimo da senha (1 a 20 na tela de políticas; a política nova começa em 1)
        /// </summary>
        public int TamanhoMinimo { get; set; } = 1;

        public bool UtilizaHistoricoSenha { get; set; }
    }
}
