/*
 * Encodes and decodes passwords in the form expected by the application that owns the connected
 * database. Each public call first runs the stored procedure spNomeAplicacao to learn that
 * application's name and stores the result in applicativo, then dispatches on it. Three kinds use
 * Criptografia with a fixed four-character key and write every result byte as three decimal
 * digits, which the matching decoders parse back. One kind has its own nibble scrambling with no
 * decoder here, and one passes the text through. A failed or unknown lookup gives an empty string.
 */
using System;
using System.Data.SqlClient;

namespace Alnolor.Componentes
{
	public class CriptografiaSenhas : AcessoBanco
	{
		/// <summary>
		/// Erro covers a failed query as well as an unrecognized or missing name.
		/// </summary>
		private enum Aplicativos
		{
			MWS,
			MGV,
			Guardian,
			Erro,
			MitManager,
			MGV6
		}

		/// <summary>
		/// Overwritten by every call to senhaCriptoDeAcordoComBanco or senhaPuraDeAcordoComBanco,
		/// so its value belongs to the most recent lookup.
		/// </summary>
		private Aplicativos applicativo;

		private void defineAplicativo()
		{
			try
			{
				AbreConexao();

				SqlCommand comando = new SqlCommand
										 (
											 "spNomeAplicacao", Conexao
										 );

				comando.CommandType =
					System.Data.CommandType.StoredProcedure;

				SqlParameter oParm = new SqlParameter
										 (
											 "@NOM_APLICACAO"
											 , System.Data.SqlDbType.VarChar, 100
										 );

				oParm.Direction =
					System.Data.ParameterDirection.Output;

				comando.Parameters.Add(oParm);

				comando.ExecuteNonQuery();

				// A database NULL usually comes back as DBNull.Value, not null; its ToString() is
				// empty, so it falls to the default case and also gives Erro.
				if (oParm.Value == null)
					applicativo = Aplicativos.Erro;
				else
				{
					// Matching is exact and case-sensitive, so for example "Guardian" would not
					// match "GUARDIAN".
					switch (oParm.Value.ToString())
					{
						case "MWS":
							applicativo = Aplicativos.MWS;
							break;
						case "MGV":
							applicativo = Aplicativos.MGV;
							break;
						case "GUARDIAN":
							applicativo = Aplicativos.Guardian;
							break;
						case "MIT_MANAGER":
							applicativo = Aplicativos.MitManager;
							break;
						case "MGV6":
							applicativo = Aplicativos.MGV6;
							break;
						default:
							applicativo = Aplicativos.Erro;
							break;
					}
				}
			}
			catch
			{
				applicativo = Aplicativos.Erro;
			}
			finally
			{
				FechaConexao();
			}
		}

		/// <summary>
		/// Produces 3*(length+2) decimal digits. For "AB": the XOR of the characters is 0x03, and
		/// the characters become [0x02,0x34,0x14,0x20]. Reversed, this is [0x20,0x14,0x34,0x02]; no
		/// swap applies at this length, so the output is "032020052002".
		/// </summary>
		private string senhaMWS(string pStrEncripta)
		{
			int i, Cod1, Cod3, Cod2, Cod4;
			string X;
			int tam = pStrEncripta.Length;
			Cod1 = 0;
			// XOR of the low bytes of every character; characters above 255 lose their high byte.
			for (i = 0; i < tam; i++)
				Cod1 = (byte)pStrEncripta[i] ^ Cod1;

			// Splits the XOR value into its low nibble (Cod2) and high nibble (Cod3).
			Cod2 = Cod1 & 0x0F;
			Cod3 = Cod1 & 0xF0;
			Cod4 = Cod2 << 4;

			// Coloca no índice 0 o tamanho da String original.
			X = ((char)tam).ToString();

			// Each output character joins the previous byte's low nibble, shifted up (the XOR's
			// low nibble at first), with the current byte's high nibble. The final character
			// carries the last low nibble plus the XOR's high nibble.
			for (i = 0; i < tam; i++)
			{
				Cod4 += ((byte)pStrEncripta[i] & 0xF0) >> 4;
				X = X + (char)Cod4;
				Cod4 = ((byte)pStrEncripta[i] & 0x0F) << 4;
			}

			Cod4 += Cod3 >> 4;
			X = X + (char)Cod4;

			string retorno = "";

			// Reverses the whole string, including the length character, which now sits at the
			// end.
			for (i = X.Length; i >= 1; i--)
				retorno = retorno + X[i - 1];

			X = retorno;

			// Abaixo o programa inverte os caractéres das posições M e M+1
			// quando M não for múltiplo de 3.
			bool inverteAdjacente = true;

			int m;
			char[] vetorPosicoes = retorno.ToCharArray();

			// Swaps positions i and i+1 when m=i+1 is above 2, is not a multiple of 3, and i+2 is
			// still inside the string. The flag skips the position after a swap, and swaps read
			// from the unswapped X. With 8 characters only positions 3 and 4 swap.
			for (i = 0; i < X.Length; i++)
			{
				m = i + 1;
				if (m > 2 && inverteAdjacente != false && (m + 1) < X.Length && m % 3 != 0)
				{
					vetorPosicoes[i] = X[i + 1];
					vetorPosicoes[i + 1] = X[i];
					inverteAdjacente = false;
				}
				else
					inverteAdjacente = true;
			}

			retorno = new string(vetorPosicoes);

			X = "";

			// Each character is cut to its low byte and written as three digits, so a length above
			// 255 keeps only its low 8 bits.
			for (i = 0; i < retorno.Length; i++)
				X += string.Format("{0:000}", ((byte)retorno[i]));

			return X;
		}

		/// <summary>
		/// Encrypts with key "GUAR" and writes each result byte as three digits, giving a string
		/// three times the byte count.
		/// </summary>
		private string senhaGuardian(string senhaSemCriptografia)
		{
			Criptografia mCriptograficarSenha = new Criptografia();
			mCriptograficarSenha.Chave = "GUAR";

			mCriptograficarSenha.ConfiguraStringParaDadoOperacao
				(
				senhaSemCriptografia
				);

			mCriptograficarSenha.Criptografa();

			string retorno = "";

			for (int i = 0; i < mCriptograficarSenha.ResultadoOperacao.Length; i++)
				retorno += string.Format("{0:000}",
										 mCriptograficarSenha.ResultadoOperacao[i]
										);

			return retorno;
		}

		private string senhaMitManager(string senhaSemCriptografia)
		{
			Criptografia mCriptograficarSenha = new Criptografia();
			mCriptograficarSenha.Chave = "MITM";

			mCriptograficarSenha.ConfiguraStringParaDadoOperacao
				(
				senhaSemCriptografia
				);

			mCriptograficarSenha.Criptografa();

			string retorno = "";

			for (int i = 0; i < mCriptograficarSenha.ResultadoOperacao.Length; i++)
				retorno += string.Format("{0:000}",
										 mCriptograficarSenha.ResultadoOperacao[i]
										);

			return retorno;
		}

		/// <summary>
		/// Same scheme with key "MGV6", except that a false result from Criptografa becomes an
		/// exception.
		/// </summary>
		private string senhaMGV6(string senhaSemCriptografia)
		{
			Criptografia mCriptograficarSenha = new Criptografia();
			mCriptograficarSenha.Chave = "MGV6";

			mCriptograficarSenha.ConfiguraStringParaDadoOperacao
				(
				senhaSemCriptografia
				);

			if (!mCriptograficarSenha.Criptografa())
				throw new Exception("Impossível criptografar!");

			string retorno = string.Empty;

			for (int i = 0; i < mCriptograficarSenha.ResultadoOperacao.Length; i++)
				retorno += string.Format("{0:000}", mCriptograficarSenha.ResultadoOperacao[i]);

			return retorno;
		}

		/// <summary>
		/// Parses consecutive three-digit groups back into bytes and decrypts them with "GUAR".
		/// Trailing digits that don't fill a group are ignored, and a group above 255 or with
		/// non-digits throws.
		/// </summary>
		private string senhaLimpaGuardian(string senhaComCriptografia)
		{
			byte[] senhaByteArray = new byte[senhaComCriptografia.Length / 3];

			int posicaoInicial = 0;

			for (int i = 0; i < senhaByteArray.Length; i++)
			{
				senhaByteArray[i] = Convert.ToByte(Convert.ToInt32(senhaComCriptografia.Substring(posicaoInicial, 3)));
				posicaoInicial += 3;
			}

			Criptografia mDecriptografarSenha = new Criptografia();
			mDecriptografarSenha.Chave = "GUAR";
			mDecriptografarSenha.DadoOperacao = senhaByteArray;
			mDecriptografarSenha.Descriptografa();

			return mDecriptografarSenha.ResultadoOperacaoString;
		}

		private string senhaLimpaMitManager(string senhaComCriptografia)
		{
			byte[] senhaByteArray = new byte[senhaComCriptografia.Length / 3];

			int posicaoInicial = 0;

			for (int i = 0; i < senhaByteArray.Length; i++)
			{
				senhaByteArray[i] = Convert.ToByte(Convert.ToInt32(
					senhaComCriptografia.Substring(posicaoInicial, 3)));

				posicaoInicial += 3;
			}

			Criptografia mDecriptografarSenha = new Criptografia();
			mDecriptografarSenha.Chave = "MITM";
			mDecriptografarSenha.DadoOperacao = senhaByteArray;
			mDecriptografarSenha.Descriptografa();

			return mDecriptografarSenha.ResultadoOperacaoString;
		}

		/// <summary>
		/// Like the other decoders, but a false result from Descriptografa throws.
		/// </summary>
		private string senhaLimpaMGV6(string senhaComCriptografia)
		{
			byte[] senhaByteArray = new byte[senhaComCriptografia.Length / 3];

			int posicaoInicial = 0;

			for (int i = 0; i < senhaByteArray.Length; i++)
			{
				senhaByteArray[i] = Convert.ToByte(Convert.ToInt32(
					senhaComCriptografia.Substring(posicaoInicial, 3)));

				posicaoInicial += 3;
			}

			Criptografia mDecriptografarSenha = new Criptografia();
			mDecriptografarSenha.Chave = "MGV6";
			mDecriptografarSenha.DadoOperacao = senhaByteArray;

			if (!mDecriptografarSenha.Descriptografa())
				throw new Exception("Impossível descriptografar");

			return mDecriptografarSenha.ResultadoOperacaoString;
		}

		/// <summary>
		/// MGV returns the password unchanged, and Erro returns an empty string. Each call queries
		/// the database again.
		/// </summary>
		public string senhaCriptoDeAcordoComBanco(string senhaSemCriptografia)
		{
			string retorno;

			defineAplicativo();

			switch (applicativo)
			{
				case Aplicativos.Erro:
					retorno = "";
					break;
				case Aplicativos.MWS:
					retorno = senhaMWS(senhaSemCriptografia);
					break;
				case Aplicativos.MGV:
					retorno = senhaSemCriptografia;
					break;
				case Aplicativos.Guardian:
					retorno = senhaGuardian(senhaSemCriptografia);
					break;
				case Aplicativos.MitManager:
					retorno = senhaMitManager(senhaSemCriptografia);
					break;
				case Aplicativos.MGV6:
					retorno = senhaMGV6(senhaSemCriptografia);
					break;
				default:
					retorno = "";
					break;
			}

			return retorno;
		}

		/// <summary>
		/// MWS has no decoder here, so the stored text comes back as given, as it does for MGV.
		/// </summary>
		public string senhaPuraDeAcordoComBanco(string senhaComCriptografia)
		{
			string retorno;

			defineAplicativo();

			switch (applicativo)
			{
				case Aplicativos.Erro:
					retorno = "";
					break;
				case Aplicativos.MWS:
					retorno = senhaComCriptografia;
					break;
				case Aplicativos.MGV:
					retorno = senhaComCriptografia;
					break;
				case Aplicativos.Guardian:
					retorno = senhaLimpaGuardian(senhaComCriptografia);
					break;
				case Aplicativos.MitManager:
					retorno = senhaLimpaMitManager(senhaComCriptografia);
					break;
				case Aplicativos.MGV6:
					retorno = senhaLimpaMGV6(senhaComCriptografia);
					break;
				default:
					retorno = "";
					break;
			}

			return retorno;
		}
	}
}
