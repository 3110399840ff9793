/*
 * Declares two internal attributes: one marker with no members, and one holding an integer Version
 * fixed by its constructor.
 */
using System;


namespace Microsoft.CodeAnalysis
{
    internal sealed class EmbeddedAttribute : global::System.Attribute
    {
        public EmbeddedAttribute()
        {
        }
    }
}

namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// Allowed only on modules, at most once each, and never inherited.
    /// </summary>
    [AttributeUsage(AttributeTargets.Module, AllowMultiple = false, Inherited = false)]
    internal sealed class RefSafetyRulesAttribute : Attribute
    {
        public readonly int Version;

        public RefSafetyRulesAttribute(int i)
        {
            this.Version = i;
        }
    }
}
