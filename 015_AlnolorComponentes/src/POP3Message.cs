using System;

namespace Alnolor.Componentes
{
	public class POP3Message
	{
		/// <summary>
		/// number of message in mail box.
		/// </summary>
		long Fnumber;
		/// <summary>
		///  number of bytes of message.
		/// </summary>
		long Fbytes;
		/// <summary>
		/// Flag to whether retrieved.
		/// </summary>
		bool Fretrieved;
		/// <summary>
		/// The message body.
		/// </summary>
		string Fmessage;

		/// <summary>
		/// Get or set number of message in mail box.
		/// </summary>
		public long number
		{
			get
			{
				return Fnumber;
			}
			set
			{
				Fnumber = value;
			}
		}

		/// <summary>
		/// Get or set number of bytes of message.
		/// </summary>
		public long bytes
		{
			get
			{
				return Fbytes;
			}
			set
			{
				Fbytes = value;
			}
		}

		/// <summary>
		/// Get or set whether retrieved.
		/// </summary>
		public bool retrieved
		{
			get
			{
				return Fretrieved;
			}
			set
			{
				Fretrieved = value;
			}
		}

		/// <summary>
		/// Get or set the message.
		/// </summary>
		public string message
		{
			get
			{
				return Fmessage;
			}
			set
			{
				Fmessage = value;
			}
		}

		/// <summary>
		/// To get the subject of message.
		/// </summary>
		/// <returns>The string of subject.</returns>
		public string Subject()
		{
			string str = message;
			// A "\r\n" is put in front so that a subject on the very first line is found too. The
			// result runs from just after "Subject:" (8 characters) to the next carriage return, so
			// "\r\nSubject: Hi\r\n" gives " Hi", with the leading space kept.
			int pos = ("\r\n" + str).IndexOf("\r\nSubject:");
			if (pos < 0)
				return "";
			str = str.Remove(0, pos + 8);
			str = str.Remove(str.IndexOf('\r'), str.Length - str.IndexOf('\r'));
			return str;
		}
	}
}
