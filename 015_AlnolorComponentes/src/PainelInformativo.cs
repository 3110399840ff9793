/*
 * Drives an information panel through the base peripheral. The chosen protocol object builds the
 * frames that EnviaDados and LimpaDisplay send with EnviaMensagemPeriferico. Data received by the
 * base class is handed to that object's TrataDados. Only the Spider protocol does anything, while
 * DDR500 is accepted but no method acts on it. A Spider protocol error is re-raised as
 * OnErroProtocolo with type Desconhecido.
 */
using System;
using System.Windows.Forms;

namespace Alnolor.Componentes
{
	/// <summary>
	/// Este component deve ser utilizado para interface de comunicação com o painel informativo, se o painel utilizar o padrão de comunicação Spider,
	/// a propriedade 'Padraoprotocolo' deve ser setada com o valor 'ProtocoloPainelInf.Spider'
	/// </summary>
	public class PainelInformativo : Periferico
	{
		private ProtocoloPainelInf _padraoprotocolo;
		private string _dadosaenviar;
		public event ErroProtocoloEventHandler OnErroProtocolo;
		#region Construtor/Destrutor
		public PainelInformativo()
		{
			Dadosaenviar = "";
			OnDadosProntos +=new DadosProtocoloEventHandler(NaChegadaDadosPeriferico);
		}
		#endregion
		#region Propriedades
		public ProtocoloPainelInf Padraoprotocolo
		{
			get
			{
				return this._padraoprotocolo;
			}
			set
			{
				this._padraoprotocolo = value;
				// Choosing Spider replaces any existing PainelSpider and loses a Sobreposicao set
				// earlier through TextoEstatico, so set the protocol first.
				switch ( _padraoprotocolo )
				{
					case ProtocoloPainelInf.Spider:
						ProtocoloComunicacao = new PainelSpider();
						((PainelSpider)ProtocoloComunicacao).OnErroProtocolo +=new System.EventHandler(NoErroProtocolo);
						break;
					case ProtocoloPainelInf.DDR500:
						break;
					default:
						break;
				}
			}
		}
		public string Dadosaenviar
		{
			get
			{
				return _dadosaenviar;
			}
			set
			{
				_dadosaenviar = value;
			}
		}
		#endregion
		#region Métodos
		private void NaChegadaDadosPeriferico( object sender,Alnolor.Componentes.DadosProtocoloEventArgs e )
		{
			// Data arriving before a protocol object exists is discarded.
			if ( ProtocoloComunicacao != null )
				ProtocoloComunicacao.TrataDados( e.Dado );
		}
		private void NoErroProtocolo(object Sender, System.EventArgs e)
		{
			if ( OnErroProtocolo != null )
			{
				ErroProtocoloEventArgs tmp = new ErroProtocoloEventArgs();
				tmp.TipoErro = TipoErroProtocolo.Desconhecido; 
				OnErroProtocolo( this, tmp );
			}
		}
		private void ProntoParaEnviar(object Sender, System.EventArgs e)
		{
			// Pending text is sent once and then cleared, so a later call doesn't repeat it.
			if ( Dadosaenviar != "" )
			{
				EnviaMensagemPeriferico( Dadosaenviar.ToCharArray() );
				Dadosaenviar = "";
			}
		}
		#endregion
		#region Métodos override
		public override bool Abre()
		{
			return base.Abre();
		}
		#endregion
		#region Métodos Públicos somente para painel inf
		public void EnviaDados( string Dados)
		{
			switch ( Padraoprotocolo )
			{
				case ProtocoloPainelInf.Spider:
					if ( ProtocoloComunicacao == null )
						ProtocoloComunicacao = new PainelSpider();
					// MontaDados turns the text into a Spider frame. A null result sends nothing,
					// and Dadosaenviar is reset to empty either way.
					Dadosaenviar = ((PainelSpider)ProtocoloComunicacao).MontaDados( Dados );
					if ( Dadosaenviar != null )
						EnviaMensagemPeriferico( Dadosaenviar.ToCharArray() );
					Dadosaenviar = "";
					break;
				case ProtocoloPainelInf.DDR500:
					break;
			}			
		}
		/// <summary>
		/// Stores the overlay flag on the Spider object; nothing is sent.
		/// </summary>
		public void TextoEstatico( bool sobreposicao )
		{
			switch ( Padraoprotocolo )
			{
				case ProtocoloPainelInf.Spider:
					if ( ProtocoloComunicacao == null )
						ProtocoloComunicacao = new PainelSpider();
					((PainelSpider)ProtocoloComunicacao).Sobreposicao =sobreposicao;
					break;
				case ProtocoloPainelInf.DDR500:
					break;
			}			
		}
		public void LimpaDisplay()
		{
			switch ( Padraoprotocolo )
			{
				case ProtocoloPainelInf.Spider:
					if ( ProtocoloComunicacao == null )
						ProtocoloComunicacao = new PainelSpider();
					// The clear command frame is sent at once and stays in Dadosaenviar
					// afterwards.
					Dadosaenviar = ((PainelSpider)ProtocoloComunicacao).LimpaQuickMsg();
					EnviaMensagemPeriferico( Dadosaenviar.ToCharArray() );
					break;
				case ProtocoloPainelInf.DDR500:
					break;
			}			
		}


		#endregion
	}
}
