using System;

namespace Alnolor.MIT.Comuns.Enumerates
{
    /// <summary>
    /// Acessos dos perfis de usuário; as telas combinam os botões de cadastro com "|".
    /// </summary>
    [Flags]
    public enum TipoAcessoEnum
    {
        Insercao = 1,
        Incluir = Insercao,
        Alteracao = 2,
        Exclusao = 4,
        Impressao = 8,
        Administradron = 16,
        Botoes10 = 32,
        Cadastro_de_Balancas = 64,
        FazerOutraCoisa = 128,
        GradeConteudos = 256,
        MidiaCartaz = 512,
        MidiaDepto = 1024,
        MidiaTabelaPreco = 2048,
        MidiaTexto = 4096,
        MidiaWebSite = 8192,
        Midias = 16384,
        MultimidiaGravacao = 32768,
        tpaSuporte = 65536
    }
}
