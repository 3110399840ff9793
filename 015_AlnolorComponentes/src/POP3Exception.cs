using System;

namespace Alnolor.Componentes
{
	/// <summary>
	/// Exception type for POP3 errors; it carries only a message text.
	/// </summary>
	public class POP3Exception : ApplicationException
	{
		/// <summary>
		/// Constructor of POP3Exception.
		/// </summary>
		/// <param name="str">The message of exception.</param>
		public POP3Exception(string str) : base(str)
		{
		}

	}
}
