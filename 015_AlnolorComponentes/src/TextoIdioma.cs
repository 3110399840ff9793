/*
 * Loads, checks, saves and deletes language texts in tbTextoIdioma for one language code, and
 * keeps the most recently loaded set in TextosIdioma. Each method opens the inherited connection
 * and closes it in finally. SalvaTexto and ApagaTexto then reload the array through CarregaTextos,
 * which opens a fresh connection after theirs is closed.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;

namespace Alnolor.Componentes
{
	public class TextoIdioma : AcessoBanco
	{
		private InfoTextoIdioma[] FTextosIdioma;

		public InfoTextoIdioma[] TextosIdioma 
		{
			get { return FTextosIdioma; }
			set { FTextosIdioma = value; }
		}

		/// <summary>
		/// Uses the non-alphabetical order, which sorts by reference and then by number.
		/// </summary>
		public void CarregaTextos(int Idioma)
		{
			CarregaTextos(Idioma,false);
		}

		/// <summary>
		/// Any failure reaches the caller after the connection is closed. If it fails inside the loop,
		/// the new array is left partly filled.
		/// </summary>
		public void CarregaTextos(int Idioma, bool OrdemAlfabetica)
		{
			DataSet dsUnidades = new DataSet();
			
			try 
			{ 
				
				AbreConexao();
				// Filters on IDM_CODIGO equal to Idioma. The order is TID_REF then TID_TEXTO when
				// alphabetical, otherwise TID_REF then TID_NUM.
				dsUnidades = ListaRegistros("*","tbTextoIdioma",
					String.Format("IDM_CODIGO={0}",Idioma),OrdemAlfabetica?"TID_REF,TID_TEXTO":"TID_REF,TID_NUM");
					
				DataTable dtTexto = dsUnidades.Tables[0];
					
				// The array is sized to the row count, so no matching rows gives an empty array
				// rather than null. The previous array is replaced before any row is read.
				FTextosIdioma = new InfoTextoIdioma[dtTexto.Rows.Count];
              
				int i = 0;
				foreach (DataRow drUnidade in dtTexto.Rows ) 
				{
					// Each value is converted from its string form, so a null TID_NUM or TID_REF
					// becomes an empty string and the conversion throws.
					FTextosIdioma[i].Numero = Convert.ToInt32(drUnidade["TID_NUM"].ToString());
					FTextosIdioma[i].Referencia = Convert.ToInt32(drUnidade["TID_REF"].ToString());
					FTextosIdioma[i].Texto = drUnidade["TID_TEXTO"].ToString();
					i++;
				}
			}
			catch (Exception )
			{
				throw;
			}
			finally
			{
				FechaConexao();
			}			
		}


		public bool VerificaTextoExiste(int Numero, int Idioma)
		{
			bool Existe = false;
			try
			{
				AbreConexao();
				string cSql = "select * from tbTextoIdioma where TID_NUM = @TID_NUM and IDM_CODIGO = @IDM_CODIGO";
				SqlCommand cmd = new SqlCommand(cSql, Conexao);
				cmd.Parameters.Add("@TID_NUM",System.Data.SqlDbType.Int).Value    = Numero;
				cmd.Parameters.Add("@IDM_CODIGO",System.Data.SqlDbType.Int).Value = Idioma;
				SqlDataReader sqlR = cmd.ExecuteReader();
				// Only existence matters here: any matching row sets Existe. The reader is closed
				// before the finally block closes the connection.
				if (sqlR.HasRows) 
				{
					Existe = true;
				}
				sqlR.Close();
			}
			finally
			{
				FechaConexao();
			}
			return Existe;
		}

		public bool SalvaTexto(InfoTextoIdioma Texto, int Idioma)
		{
			bool Sucesso;
			try
			{
				AbreConexao();
				SqlCommand cmd            = new SqlCommand("spSalvaTextoIdioma", Conexao);
				cmd.CommandType           = System.Data.CommandType.StoredProcedure;

				cmd.Parameters.Add("@IDM_CODIGO",System.Data.SqlDbType.Int).Value     = Idioma;
				cmd.Parameters.Add("@TID_REF",System.Data.SqlDbType.Int).Value        = Texto.Referencia;
				cmd.Parameters.Add("@TID_NUM",System.Data.SqlDbType.Int).Value        = Texto.Numero;
				// The text is sent as VarChar with a size of 1024.
				cmd.Parameters.Add("@TID_TEXTO",System.Data.SqlDbType.VarChar,1024).Value = Texto.Texto;
	       
				cmd.ExecuteNonQuery();				
				Sucesso = true;
			}
			catch (SqlException )
			{
				// Only SqlException is turned into false. Any other exception propagates after the
				// connection closes and skips the reload below.
				Sucesso = false;
			}
			finally
			{
				FechaConexao();
			}
			// The reload runs after both success and SQL failure and uses the default order, so an
			// earlier alphabetical load is replaced.
			CarregaTextos(Idioma);
			return Sucesso;
		}

		public bool ApagaTexto(int Idioma, int Numero)
		{
			bool Sucesso;
			try
			{
				AbreConexao();
				// Deletes every row for this language and number. Zero matching rows still counts
				// as success, because no exception is raised.
				string cSql         = "delete from tbTextoIdioma where IDM_CODIGO = @IDM_CODIGO and TID_NUM = @TID_NUM";
				SqlCommand cmd      = new SqlCommand(cSql, Conexao);
				cmd.CommandType     = System.Data.CommandType.Text;
				cmd.Parameters.Add("@IDM_CODIGO",System.Data.SqlDbType.Int).Value = Idioma;
				cmd.Parameters.Add("@TID_NUM",System.Data.SqlDbType.Int).Value    = Numero;
				cmd.ExecuteNonQuery();				
				Sucesso = true;
			}
			catch (SqlException )
			{
				Sucesso = false;
			}
			finally
			{
				FechaConexao();
			}
			CarregaTextos(Idioma);
			return Sucesso;
		}

		public int GeraNovoNumero(int Idioma)
		{
			DataSet dsProximo = new DataSet();
			
			try 
			{
				AbreConexao();
				// ISNULL makes a language with no rows yield 0 + 1 = 1. If the highest number is
				// 7, the suggestion is 8.
				string cSql = "select ISNULL(MAX(TID_NUM),0)+1 AS TID_SUGESTAO from tbTextoIdioma where IDM_CODIGO = @IDM_CODIGO";
				SqlDataAdapter Vetor = new SqlDataAdapter(cSql , Conexao);
				Vetor.SelectCommand.Parameters.Add("@IDM_CODIGO",System.Data.SqlDbType.Int).Value = Idioma;
				Vetor.Fill(dsProximo);				
			}
			catch (Exception )
			{
			}
			finally
			{
				FechaConexao();
			}

			// Query errors are swallowed above. If Fill never ran, dsProximo has no table, so
			// Tables[0] throws here instead.
			return Convert.ToInt32(dsProximo.Tables[0].Rows[0]["TID_SUGESTAO"].ToString());
			
		}

	}
}
