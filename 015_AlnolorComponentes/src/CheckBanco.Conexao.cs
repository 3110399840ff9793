using System;

namespace Alnolor.Componentes
{
	public partial class CheckBanco
	{
		/// <summary>
		/// Tipo de autenticação da conexão: BancoIntegrado usa a conta do Windows (segurança
		/// integrada), SqlServer usa login e senha do SQL Server.
		/// </summary>
		public enum TipoConexaoEnum
		{
			SqlServer = 0,
			BancoIntegrado = 1
		}

		private TipoConexaoEnum FTipoConexao = TipoConexaoEnum.BancoIntegrado;

		private static bool FBancoNovoFoiCriado;
		/// <summary>
		/// Indica se a última configuração pelo formulário criou um banco novo
		/// </summary>
		public static bool BancoNovoFoiCriado
		{
			get { return FBancoNovoFoiCriado; }
			set { FBancoNovoFoiCriado = value; }
		}

		/// <summary>
		/// Abre o formulário de configuração com o tipo de conexão informado já escolhido
		/// </summary>
		public void Reconfigura(TipoConexaoEnum tipoConexao)
		{
			FTipoConexao = tipoConexao;
			FazConfiguracaoAPartirDoFormulario();
		}

		/// <summary>
		/// String de conexão da configuração (XML) informada, sem gravar arquivo; "" se inválida
		/// </summary>
		public string CarregaStringViaConfiguracaoViaStream(string configuracao)
		{
			TipoConexaoEnum tipo;
			string strConexao;
			InfoConexao(configuracao, out tipo, out strConexao);
			return strConexao;
		}

		/// <summary>
		/// Tipo de conexão e string de conexão da configuração (XML) informada
		/// </summary>
		public void InfoConexao(string configuracao, out TipoConexaoEnum tipoConexao, out string strConexao)
		{
			tipoConexao = TipoConexaoEnum.BancoIntegrado;
			strConexao = string.Empty;
			try
			{
				using (InfoBanco info = new InfoBanco())
				{
					info.CarregaDeString(configuracao);
					tipoConexao = info.TipoConexao;
					strConexao = info.ConexaoConfigurada();
				}
			}
			catch
			{
				strConexao = string.Empty;
			}
		}
	}
}
