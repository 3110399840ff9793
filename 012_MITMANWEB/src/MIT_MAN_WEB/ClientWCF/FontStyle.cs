using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;

namespace MIT_MAN_WEB.ClientWCF
{
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [Flags]
    [DataContract(Name = "FontStyle", Namespace = "http://schemas.datacontract.org/2004/07/System.Drawing")]
    public enum FontStyle : int
    {
        [EnumMember()]
        Regular = 0,
        [EnumMember()]
        Bold = 1,
        [EnumMember()]
        Italic = 2,
        [EnumMember()]
        Underline = 4,
        [EnumMember()]
        Strikeout = 8
    }
}
