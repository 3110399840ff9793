/*
 * Has no members. InfoRegistroLMP only holds a list of it.
 */
using System;

namespace cloud.zalvivik.LMP.Shared.TO
{
    public class UnidadeLicenciamento
    {
    }
}
