/*
 * Holds nine enable flags, one for each navigation and record-editing button, each true until set
 * otherwise; the class only stores them.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace Alnolor.Componentes
{
	public class EstadoBotoesNavegacao: Component
	{
		private bool FbotaoInsercao = true;
		public bool botaoAnterior
		{
			get { return FbotaoAnterior; }
			set {FbotaoAnterior= value;}
		}
		public bool botaoProximo
		{
			get { return FbotaoProximo ; }
			set { FbotaoProximo = value; }
		}
		public bool botaoPrimeiro
		{
			get { return FbotaoPrimeiro ; }
			set { FbotaoPrimeiro = value; }
		}
		public bool botaoUltimo
		{
			get { return FbotaoUltimo ; }
			set { FbotaoUltimo = value; }
		}

		/// <summary>
		/// Backed by FbotaoInsercao, declared above the properties rather than with the other
		/// fields.
		/// </summary>
		public bool botaoInclusao
		{
			get { return FbotaoInsercao ; }
			set { FbotaoInsercao = value; }
		}
		public bool botaoSalvar
		{
			get { return FbotaoSalvar ; }
			set { FbotaoSalvar = value; }
		}
		public bool botaoExcluir
		{
			get { return FbotaoExcluir ; }
			set { FbotaoExcluir = value; }
		}
		public bool botaoIgnorar
		{
			get { return FbotaoIgnorar ; }
			set { FbotaoIgnorar = value; }
		}
		public bool botaoSair
		{
			get { return FbotaoSair ; }
			set { FbotaoSair = value; }
		}

		private bool FbotaoAnterior = true;
		private bool FbotaoProximo = true;
		private bool FbotaoPrimeiro = true;
		private bool FbotaoUltimo = true;
		private bool FbotaoSalvar = true;
		private bool FbotaoExcluir = true;
		private bool FbotaoIgnorar = true;
		private bool FbotaoSair = true;
	}
}
