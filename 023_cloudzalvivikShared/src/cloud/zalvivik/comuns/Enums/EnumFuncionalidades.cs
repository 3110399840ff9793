/*
 * Features switched by FuncionalidadeLicenciamento, with values 0 and 1 in declared order.
 */
namespace cloud.zalvivik.comuns.Enums
{
    public enum EnumFuncionalidades
    {
        IntegracaoSiteTolerancia,
        IntegracaoSiteKit
    }
}
