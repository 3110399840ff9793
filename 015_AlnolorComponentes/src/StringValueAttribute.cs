/*
 * Attaches a string to enum members and reads it back through reflection.
 */
using System;

namespace Alnolor.Componentes
{
    /// <summary>
    /// Atributo para enums com valores string
    /// </summary>
    public class StringValueAttribute : System.Attribute
    {
        private string FStringValue;

        public string StringValue
        {
            get { return FStringValue; }
            set { FStringValue = value; }
        }

        public StringValueAttribute(string value)
        {
            FStringValue = value;
        }
        /// <summary>
        /// Looks up the enum field named by value.ToString() and returns the first
        /// StringValueAttribute's text, or null when the member has none. A value that is not a
        /// single declared member has no such field, so fi is null.
        /// </summary>
        public static string GetStringValue(System.Enum value)
        {
            Type type = value.GetType();
            System.Reflection.FieldInfo fi = type.GetField(value.ToString());
            StringValueAttribute[] attribs = fi.GetCustomAttributes(typeof(StringValueAttribute), false) as StringValueAttribute[];
            return attribs.Length > 0 ? attribs[0].StringValue : null;
        }

    }
}
