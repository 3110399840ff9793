/*
 * Pairs an EnumCadastros record type with whether the subscription has it enabled.
 */
using System;
using cloud.zalvivik.comuns.Enums;

namespace cloud.zalvivik.LMP.Shared.TO
{
    public class CadastroLicenciamento
    {
        public EnumCadastros TipoCadastro { get; set; }
        public bool AtivaParaAssinatura { get; set; }
    }
}
