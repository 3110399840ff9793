/*
 * Value-type payloads for device and protocol events: a weighing reading with its status flags, a
 * report of a packet that failed its checksum, and a received data packet with its sender. Because
 * they are structs, each handler gets a copy, and setting a property on it does not change the
 * sender's value.
 */
using System;

namespace Alnolor.Componentes
{
	/// <summary>
	/// Holds weight, tare, increments and eight status flags; the default value has every number
	/// zero and every flag false.
	/// </summary>
	public struct DadosProntosP03EventArgs
	{
		#region Variaveis internas
		private decimal FPeso;
		private decimal FTara;
		private int FIncrementos;
		private bool FPesoLiquido;
		private bool FPesoNegativo;
		private bool FSobrecarga;
		private bool FMovimento;
		private bool FCapturaZeroRealizada;
		private bool FTeclaImprimir;
		private bool FExpandido;
		private bool FTaraManual;
		#endregion
		#region publico
		public bool PesoLiquido
		{
			get { return FPesoLiquido; }
			set { FPesoLiquido = value; }
		}

		public bool PesoNegativo
		{
			get { return FPesoNegativo; }
			set { FPesoNegativo = value; }
		}

		public bool Sobrecarga
		{
			get { return FSobrecarga; }
			set { FSobrecarga = value; }
		}

		public bool Movimento
		{
			get { return FMovimento; }
			set { FMovimento = value; }
		}

		public bool CapturaZeroRealizada
		{
			get { return FCapturaZeroRealizada; }
			set { FCapturaZeroRealizada = value; }
		}

		public bool TeclaImprimir
		{
			get { return FTeclaImprimir; }
			set { FTeclaImprimir = value; }
		}

		public bool Expandido
		{
			get { return FExpandido; }
			set { FExpandido = value; }
		}

		public bool TaraManual
		{
			get { return FTaraManual; }
			set { FTaraManual = value; }
		}

		public int Incrementos
		{
			get { return FIncrementos; }
			set { FIncrementos = value; }
		}

		public decimal Tara
		{
			get { return FTara; }
			set { FTara = value; }
		}

		public decimal Peso
		{
			get { return FPeso; }
			set { FPeso = value; }
		}
		#endregion
	}
	#region Ocorre erro de Check Sum em algum pacote recebido

	public struct ErroCheckSumEventArgs
	{
		private string _EnderecoRemetente;
		private Exception _Excecao;
		public Exception Excecao
		{
			get { return _Excecao; }
			set { _Excecao = value; }
		}
		private byte[] FDadoPronto;
		private int FQtdBytes;
		private string FOpcode;
		public string EnderecoRemetente
		{
			get { return _EnderecoRemetente; }
			set { _EnderecoRemetente = value; }
		}
		public byte[] DadoPronto
		{
			get { return FDadoPronto; }
			set { FDadoPronto = value; }
		}
		public int QtdBytes
		{
			get { return FQtdBytes; }
			set { FQtdBytes = value; }
		}
		/// <summary>
		/// Returns an empty string when there is no buffer. Otherwise it decodes the first QtdBytes
		/// bytes with Encoding.Default, which throws if QtdBytes exceeds the buffer length.
		/// </summary>
		public string ResultadoString()
		{
			if (FDadoPronto == null)
				return string.Empty;
			return System.Text.Encoding.Default.GetString(FDadoPronto, 0, FQtdBytes);
		}

		public string Opcode
		{
			get { return FOpcode; }
			set { FOpcode = value; }
		}
	}

	#endregion
	#region Dados prontos para algum dos aplicativos do protocolo PTOL
	public struct DadosProntosPTOLEventArgs
	{
		private byte[] FDadoPronto;
		private int FQtdBytes;
		private string FOpcode;
		private string _EnderecoRemetente;
		private int _HandleRemetente;
		public byte[] DadoPronto
		{
			get { return FDadoPronto; }
			set { FDadoPronto = value; }
		}
		public int QtdBytes
		{
			get { return FQtdBytes; }
			set { FQtdBytes = value; }
		}
		/// <summary>
		/// Copies QtdBytes bytes into a stack buffer and decodes them with the system code page,
		/// then trims whitespace at both ends. With QtdBytes 0 the result is empty; if QtdBytes is
		/// larger than DadoPronto, the copy throws.
		/// </summary>
		public string ResultadoString
		{
			get
			{
				unsafe
				{
					sbyte* dadobufferPronto =
						stackalloc sbyte[QtdBytes];

					for (int i = 0; i < QtdBytes; i++)
						dadobufferPronto[i] = (sbyte)DadoPronto[i];

					string retorno =
						new string(dadobufferPronto, 0, QtdBytes);

					return retorno.Trim();
				}
			}
		}

		/// <summary>
		/// Same decoding as ResultadoString but keeps leading and trailing spaces, so fixed-width
		/// padding survives.
		/// </summary>
		public string ResultadoStringSemTrim
		{
			get
			{
				unsafe
				{
					sbyte* dadobufferPronto =
						stackalloc sbyte[QtdBytes];

					for (int i = 0; i < QtdBytes; i++)
						dadobufferPronto[i] = (sbyte)DadoPronto[i];

					string retorno = new string(dadobufferPronto, 0, QtdBytes);
					return retorno;
				}
			}
		}

		public string Opcode
		{
			get { return FOpcode; }
			set { FOpcode = value; }
		}

		public string EnderecoRemetente
		{
			get { return _EnderecoRemetente; }
			set { _EnderecoRemetente = value; }
		}

		public int HandleRemetente
		{
			get { return _HandleRemetente; }
			set { _HandleRemetente = value; }
		}
	}
	#endregion	
}
