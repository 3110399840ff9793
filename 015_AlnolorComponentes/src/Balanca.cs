/*
 * Connects a scale on the base peripheral's link to the application. Data the base class receives
 * goes to NaChegadaDadosPeriferico, which hands it to the protocol object chosen through
 * PadraoProtocolo. For P03, that object takes the data through TrataDados and reports back through
 * its data-ready, checksum-error and protocol-error events. The handlers here turn those events
 * into OnPesoPronto and OnErroProtocolo, raised with this component as sender. PadraoProtocolo
 * must be set before data arrives, and Abre prepares the P03 object before the base opens the
 * link.
 */
using System;
using System.Windows.Forms;

namespace Alnolor.Componentes
{
	/// <summary>
	/// Este component deve ser utilizado para interface de comunicação com balança, se a balança utilizar o  padrão
	/// de comunicação P03 a propriedade 'PadraoProtocolo' deve ser setada com o valor 'ProtocoloBalanca.P03', após a captura do
	/// peso é disparado o evendo, OnPesoPronto.  
	/// </summary>
	public class Balanca : Periferico
	{
		private ProtocoloBalanca _padraoProtocolo;
		public event PesoProntoEventHandler OnPesoPronto;
		public event ErroProtocoloEventHandler OnErroProtocolo;
		public ProtocoloBalanca PadraoProtocolo
		{
			get
			{
				return _padraoProtocolo;
			}
			set
			{
				_padraoProtocolo = value;
				// Only P03 is handled here. Any other value is stored but leaves
				// ProtocoloComunicacao as it was, so incoming data keeps going to the earlier
				// protocol object, or is dropped if none exists.
				switch ( _padraoProtocolo )
				{
					case ProtocoloBalanca.P03:
						// A new P03 instance replaces any earlier one. It has checksum checking
						// turned on and its three events wired to this class's handlers.
						ProtocoloComunicacao = new P03();
						((P03)ProtocoloComunicacao).UtilizaCKS = true;
						((P03)ProtocoloComunicacao).AssociaFuncaoAoEventoOnDadosProntos( new DadosProntosP03EventHandler(NaChegadaDadosP03) );
						((P03)ProtocoloComunicacao).AssociaFuncaoAoEventoOnErroCKS( new System.EventHandler(NaChegadaErroCheckSumP03) );
						((P03)ProtocoloComunicacao).AssociaFuncaoAoEventoOnErroProtocolo( new System.EventHandler(NaChegadaErroProtocoloP03) );
						break;
				}
			}
		}
		public Balanca()
		{
			// Subscribing in the constructor means data the base class reports reaches
			// NaChegadaDadosPeriferico from the start.
			this.AssociaFuncaoAoEventoOnDadosProntos( new DadosProtocoloEventHandler(NaChegadaDadosPeriferico) );
		}
		private void NaChegadaDadosPeriferico( object sender,Alnolor.Componentes.DadosProtocoloEventArgs e )
		{
			// Data received before PadraoProtocolo is set finds no protocol object and is
			// discarded.
			if ( ProtocoloComunicacao != null )
				ProtocoloComunicacao.TrataDados( e.Dado );
		}
		private void NaChegadaDadosP03( object Sender, DadosProntosP03EventArgs Argumentos )
		{			
			// The event args are built only when someone listens. Each field of the P03 result is
			// copied one to one into PesoProntoEventArgs.
			if ( OnPesoPronto != null )
				{
					PesoProntoEventArgs tmp = new PesoProntoEventArgs();
					tmp.CapturaZeroRealizada = Argumentos.CapturaZeroRealizada;
					tmp.Expandido = Argumentos.Expandido;
					tmp.Incrementos = Argumentos.Incrementos;
					tmp.Movimento = Argumentos.Movimento;
					tmp.Peso = Argumentos.Peso;
					tmp.PesoLiquido = Argumentos.PesoLiquido;
					tmp.PesoNegativo = Argumentos.PesoNegativo;
					tmp.Sobrecarga = Argumentos.Sobrecarga;
					tmp.Tara = Argumentos.Tara;
					tmp.TaraManual = Argumentos.TaraManual;
					tmp.TeclaImprimir = Argumentos.TeclaImprimir;
					OnPesoPronto( this, tmp );
				}
		}
		private void NaChegadaErroCheckSumP03( object Sender, System.EventArgs argumentos )
		{			
			if ( OnErroProtocolo != null )
			{
				ErroProtocoloEventArgs tmp = new ErroProtocoloEventArgs();
				// Checksum failures are reported as CKS, while other P03 protocol errors go out as
				// Desconhecido through NaChegadaErroProtocoloP03.
				tmp.TipoErro = TipoErroProtocolo.CKS; 
				OnErroProtocolo( this, tmp );
			}
		}
		private void NaChegadaErroProtocoloP03( object Sender, System.EventArgs argumentos )
		{			
			if ( OnErroProtocolo!= null )
			{
				ErroProtocoloEventArgs tmp = new ErroProtocoloEventArgs();
				tmp.TipoErro = TipoErroProtocolo.Desconhecido; 
				OnErroProtocolo( this, tmp );
			}
		}

		public override bool Abre()
		{
			// The P03 object is initialised before base.Abre opens the link. The cast relies on
			// the PadraoProtocolo setter having created a P03 instance.
			if ( _padraoProtocolo == ProtocoloBalanca.P03 )
			{
				((P03)ProtocoloComunicacao).AssociaFuncaoAoEventoOnDadosProntos( new DadosProntosP03EventHandler(NaChegadaDadosP03) );
				((P03)ProtocoloComunicacao).AssociaFuncaoAoEventoOnErroCKS( new System.EventHandler(NaChegadaErroCheckSumP03) );
				((P03)ProtocoloComunicacao).AssociaFuncaoAoEventoOnErroProtocolo( new System.EventHandler(NaChegadaErroProtocoloP03) );
				((P03)ProtocoloComunicacao).InicializaP03();
			}
			return base.Abre();

		}
	}
}
