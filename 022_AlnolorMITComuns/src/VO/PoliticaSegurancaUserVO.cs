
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

        public int NumeroTentativas { get; set; }

        public bool RecadastrarAposPrimeiroAcesso { get; set; }

        public bool SenhaAlfa { get; set; }

        public int TamanhoMinimo { get; set; }

        public bool UtilizaHistoricoSenha { get; set; }
    }
}
