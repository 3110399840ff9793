/*
 * Device registration states; AguardandoCriarEmCloud shares 0 with PendenteCadastramento, which is
 * also the default value.
 */
namespace talnevan.lmp.comuns.Enums
{
    public enum EnumSituacaoCadastroDispositivo
    {
        PendenteCadastramento = 0,
        Cadastrado,
        AguardandoCriarEmCloud = PendenteCadastramento,
    }
}
