/*
 * Pairs an EnumFuncionalidades feature with two flags: whether the subscription has it enabled and
 * whether it is available free of charge.
 */
using System;
using cloud.zalvivik.comuns.Enums;

namespace cloud.zalvivik.LMP.Shared.TO
{
    public class FuncionalidadeLicenciamento
    {
        public EnumFuncionalidades TipoFuncionalidade { get; set; }
        public bool AtivaParaAssinatura { get; set; }
        public bool DisponivelGratis { get; set; }
    }
}
