namespace Alnolor.Componentes.Logger 
{
	/// <summary>
	/// Descreve Periférico do Rede de Interação
	/// </summary>
	public class DadosPerifericoVO
	{
		/// <summary>
		/// Both fields start with defaults, so a new instance returns 0 and an empty string until
		/// they are set.
		/// </summary>
		private int codigo = 0;
		private string descricao = string.Empty;

		/// <summary>
		/// Código do Periférico
		/// </summary>
		public int Codigo 
		{
			get { return codigo;}
			set { codigo = value; }
		}

		/// <summary>
		/// Descrição do Periférico
		/// </summary>
		public string Descricao
		{
			get { return descricao; }
			set { descricao = value; }
		}

		/// <summary>
		/// Construtor vazio
		/// </summary>
		public DadosPerifericoVO()
		{
		}
	}
}
