/*
 * Asks a remote server, over the PTOL TCP client, to validate or release a system, and
 * periodically compares a program version with one read from the database. ValidaSistema and
 * LiberaSistema pack the request into a 50-char BufferTxSrvHK and send it with a two-char opcode
 * through EnviaInformacao. That call blocks while NaChegadaDeDadosValidos stores replies in a
 * BufferRxSrvHK; a reply counts only when its Controle char matches the one sent. The TrataRetorno
 * methods then read the stored reply and reset the shared ChegouDadoDoServer flag. CheckVerMAT
 * parses dotted version strings into three ints, compares them on each timer tick and raises an
 * event for a lower or higher version.
 */
using System;
using System.ComponentModel;

namespace Alnolor.Componentes
{
	/// <summary>
	/// Server reply, read from the first seven bytes of a received message.
	/// </summary>
	internal struct BufferRxSrvHK
	{
		private	char[] FConexao;
		private char[] FIndice;
		private char FRetorno;
		private char FTipo;
		private char FControle;

		public char[] Conexao { get{return FConexao;} set{FConexao=value;} }
		public char[] Indice { get{return FIndice;} set{FIndice=value;} }
		public char Controle { get{return FControle;} set{FControle=value;} }
		public char Retorno { get{return FRetorno;} set{FRetorno=value;} }
		public char Tipo { get{return FTipo;} set{FTipo=value;} }

		public void Inicializa()
		{
			Indice = new char[2];
			Conexao = new char[2];
		}

		/// <summary>
		/// Layout is bytes 0-1 Indice, 2-3 Conexao, 4 Retorno, 5 Tipo and 6 Controle. A message
		/// shorter than seven bytes makes the indexing throw.
		/// </summary>
		public void Inicializa( byte[] Mensagem )
		{
			Inicializa();
			for ( int i = 0; i < 2; i++ ) 
				Indice[i] = Convert.ToChar( Mensagem[i] );

			for ( int i = 0; i < 2; i++ ) 
				Conexao[i] = Convert.ToChar( Mensagem[i + 2] );

			Retorno = Convert.ToChar( Mensagem[4] );
			Tipo = Convert.ToChar( Mensagem[5] );
			Controle = Convert.ToChar( Mensagem[6] );
		}
	}

	/// <summary>
	/// Request sent to the server. ToString concatenates the fields in declaration order into
	/// 2+2+4+16+6+5+4+4+4+2+1 = 50 chars, and fields InicializaParaTx does not fill stay '\0'.
	/// </summary>
	internal struct BufferTxSrvHK
	{
		private	char[] FIndice;
		private	char[] FConexao;
		private	char[] FEnderecoIPbytes;
		private	char[] FEnderecoIPchar;
		private	char[] FEnderecoMacBytes;
		private	char[] FChave;
		private	char[] FPorta;
		private char[] FSistema;
		private char[] FSoftware;
		private char[] FCodigo;
		private char FControle;

		public char[] Indice { get{return FIndice;} set{FIndice=value;} }
		public char[] Conexao { get{return FConexao;} set{FConexao=value;} }
		public char[] EnderecoIPbytes { get{return FEnderecoIPbytes;} set{FEnderecoIPbytes=value;} }
		public char[] EnderecoIPchar { get{return FEnderecoIPchar;} set{FEnderecoIPchar=value;} }
		public char[] EnderecoMacBytes { get{return FEnderecoMacBytes;} set{FEnderecoMacBytes=value;} }
		public char[] Chave { get{return FChave;} set{FChave=value;} }
		public char[] Porta { get{return FPorta;} set{FPorta=value;} }
		public char[] Sistema { get{return FSistema;} set{FSistema=value;} }
		public char[] Software { get{return FSoftware;} set{FSoftware=value;} }
		public char[] Codigo { get{return FCodigo;} set{FCodigo=value;} }
		public char Controle { get{return FControle;} set{FControle=value;} }

		/// <summary>
		/// These sizes fix the request layout. Every array must be allocated before ToString,
		/// because it iterates each one.
		/// </summary>
		public void Inicializa()
		{
			Indice = new char[2];
			Conexao = new char[2];
			EnderecoIPbytes = new char[4];
			EnderecoIPchar = new char[16];
			EnderecoMacBytes = new char[6];
			Chave = new char[5];
			Porta = new char[4];
			Sistema = new char[4];
			Software = new char[4];
			Codigo = new char[2];
		}

		public void InicializaParaTx( int valSistema, string valSoftware, string valCodigo )
		{
			Inicializa();
			// The system number goes out as four bytes, lowest first. For example, 300 formats as
			// "12C", is padded to "0000012C", and gives Sistema[0]=0x2C, [1]=0x01, [2]=0x00 and
			// [3]=0x00.
			string TMP = string.Format( "{0:X}", valSistema );
			// The length is taken once because prepending changes TMP.Length inside the loop.
			int TMPLength = TMP.Length;
			for ( int i = 0; i < 8 - TMPLength; i++ )
				TMP = '0' + TMP;
			Sistema[3] = (char)Convert.ToInt32( TMP.Substring( 0, 2 ), 16 );
			Sistema[2] = (char)Convert.ToInt32( TMP.Substring( 2, 2 ), 16 );
			Sistema[1] = (char)Convert.ToInt32( TMP.Substring( 4, 2 ), 16 );
			Sistema[0] = (char)Convert.ToInt32( TMP.Substring( 6, 2 ), 16 );

			// A Software value longer than four chars, or a Codigo longer than two, makes CopyTo
			// throw; ValidaSistema's catch then returns 0.
			valSoftware.CopyTo( 0, Software, 0, valSoftware.Length );
			valCodigo.CopyTo( 0, Codigo, 0, valCodigo.Length );
			// Controle is a per-request tag in 0..255 taken from the clock milliseconds: 999 drops
			// by 200 steps to 199, and 256 becomes 56. GuardaDadosVindosDoServidor accepts only a
			// reply that echoes it.
			int tmpC = DateTime.Now.Millisecond;
			while ( tmpC > 255 )
				tmpC -= 200;
			Controle = (char)tmpC;
		}

		public override string ToString()
		{
			string ret="";
			foreach ( char a in Indice ) ret += a;
			foreach ( char a in Conexao ) ret += a;
			foreach ( char a in EnderecoIPbytes ) ret += a;
			foreach ( char a in EnderecoIPchar ) ret += a;
			foreach ( char a in EnderecoMacBytes ) ret += a;
			foreach ( char a in Chave ) ret += a;
			foreach ( char a in Porta ) ret += a;
			foreach ( char a in Sistema ) ret += a;
			foreach ( char a in Software ) ret += a;
			foreach ( char a in Codigo ) ret += a;
			ret += Controle;
			return ret;
		}
	}

	/// <summary>
	/// Summary description for CheckVerMAT.
	/// </summary>
	public class CheckVerMAT : System.ComponentModel.Component
	{
		public event System.EventHandler OnTimer;
		public event System.EventHandler OnVersaoSuperior;
		public event System.EventHandler OnVersaoInferior;

		/// <summary>
		/// The signature matches TimerCallback, so it can drive a threading timer. It raises
		/// OnTimer only, without calling ValidaVersao.
		/// </summary>
		public void DisparaTimer(object stateObject)
		{
			if ( OnTimer != null )
				OnTimer( this, new System.EventArgs() );
		}

		public bool EnableTimer
		{
			get
			{
				return _EnableTimer;
			}
			set
			{
				_EnableTimer = value;
				// Starts or stops the 30-second forms timer whose tick runs ValidaVersao.
				tmAtualiza.Enabled = value;
			}
		}

		public string VersaoPrograma
		{
			get
			{
				return _VersaoPrograma;
			}
			set
			{
				_VersaoPrograma = value;
				// Each version setter parses the string at once, so the int arrays match the
				// latest assignment.
				QuebraVersao( value, out VersaoQuebradaPrograma );
			}
		}

		public string VersaoBD
		{
			get
			{
				return _VersaoBD;
			}
			set
			{
				_VersaoBD = value;
				QuebraVersao( value, out VersaoQuebradaAtual );
			}
		}

		private int[] VersaoQuebradaAtual = new int[3];
		private int[] VersaoQuebradaPrograma = new int[3];
		private string _VersaoBD="";
		private string _VersaoPrograma="";
		private System.ComponentModel.IContainer components = null;
		private bool _EnableTimer;

		public CheckVerMAT()
		{
			// This call is required by the Windows.Forms Component Designer.
			InitializeComponent();
		}

		public CheckVerMAT(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();
		}
			
		/// <summary>
		/// Returns 0 for equal, -1 for lower and 1 for higher, comparing the database version
		/// against the program's part by part, major first. For example, database "2.1.0" against
		/// program "2.0.9" ties on 2, then 1 &gt; 0 gives 1 and raises OnVersaoSuperior.
		/// </summary>
		public int ValidaVersao()
		{
			int Retorno = 0; // Retornos possiveis: 0 = mesma versão, -1 = versão inferior, 1 = superior
			VersaoMat	TMP = new VersaoMat();
			if ( Conexao != null )
				TMP.Conexao = Conexao;
			// Assigning VersaoBD also refreshes VersaoQuebradaAtual through its setter, which the
			// comparison below relies on.
			VersaoBD = TMP.GetVersaoAtualizar();
			// An empty database version counts as lower.
			if ( VersaoBD == "" )
			{
				Retorno = -1;
			}
			else
			{
				if ( VersaoQuebradaAtual[0]<VersaoQuebradaPrograma[0] )
				{
					Retorno = -1;
				}
				else
					if ( VersaoQuebradaAtual[0] == VersaoQuebradaPrograma[0] )
				{
					if ( VersaoQuebradaAtual[1]<VersaoQuebradaPrograma[1] )
					{
						Retorno = -1;
					}
					else
						if ( VersaoQuebradaAtual[1] == VersaoQuebradaPrograma[1] )
					{
						if ( VersaoQuebradaAtual[2]<VersaoQuebradaPrograma[2] )
						{
							Retorno = -1;
						}
						else
							if ( VersaoQuebradaAtual[2] > VersaoQuebradaPrograma[2] )
						{
							Retorno = 1;
						}
					}
					else
						Retorno = 1;
				}
				else
					Retorno = 1;
			}
			// Versions whose parts parse equal but whose strings differ, such as "1.02.3" and
			// "1.2.3", still count as lower.
			if ( Retorno == 0 )
				if ( _VersaoBD != _VersaoPrograma )
					Retorno =  -1;

			switch ( Retorno )
			{
				case -1:
					if ( OnVersaoInferior != null )
						OnVersaoInferior( this, new System.EventArgs() );
					break;
				case 0:
					break;
				case 1:
					if ( OnVersaoSuperior != null )
						OnVersaoSuperior( this, new System.EventArgs() );
					break;
			}
			return Retorno;
		}

		private void QuebraVersao( string VerComp, out int[] VerInt )
		{
			string TMP = "";
			int Conta = 0;
			VerInt = new int[3];
			if ( VerComp != null )
				for ( int i = 0; i < VerComp.Length; i++ )
				{
					try
					{
						if ( VerComp[i] == '.' )
						{
							VerInt[Conta] = Convert.ToInt32( TMP );
							TMP = "";
							if ( Conta < 2 )
								Conta++;
						}
						else
						{
							TMP += VerComp[i];
							if ( i == VerComp.Length-1 ) VerInt[Conta] = Convert.ToInt32( TMP );
						}
					}
					catch
					{
						// A part that fails to convert is stored as 0, so "1.a" yields 1,0,0.
						VerInt[Conta] = 0;
					}
				}
		}

		/// <summary>
		/// Each 30000 ms tick raises OnTimer and then runs a full version check, which may raise
		/// one of the version events.
		/// </summary>
		private void tmAtualiza_Tick(object sender, System.EventArgs e)
		{
			if ( OnTimer != null )
				OnTimer(this, new System.EventArgs() );
			ValidaVersao();
		}
		//Propriedades
		public System.Data.SqlClient.SqlConnection Conexao 
		{ 
			get{return _Conexao ;}
			set{_Conexao=value;}
		}

		private System.Data.SqlClient.SqlConnection _Conexao;
		//Métodos
		#region Component Designer generated code
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tmAtualiza = new System.Windows.Forms.Timer( this.components );
			this.tmAtualiza.Interval = 30000;
			this.tmAtualiza.Tick += new System.EventHandler(this.tmAtualiza_Tick);
		}
		#endregion

		private System.Windows.Forms.Timer tmAtualiza;
	}

	/// <summary>
	/// Summary description for ClientHardKey.
	/// </summary>
	public partial class ClientHardKey : HardKey
	{
		public PTOLClientTCP client
		{
			get
			{
				return Fclient;
			}
			set
			{
				Fclient = value;
			}
		}

		/// <summary>
		/// Set by the receive handler when a matching reply is stored, and polled by
		/// EnviaInformacao. The TrataRetorno methods clear it after reading.
		/// </summary>
		private bool ChegouDadoDoServer;
		private BufferTxSrvHK bufferTx;
		private BufferRxSrvHK bufferRx;
		private PTOLClientTCP Fclient;

		public ClientHardKey()
		{
			client = new PTOLClientTCP();
			client.PTOL.ComCriptografia = true;
			client.PTOL.NumBytesOpCode = 2;
			client.PTOL.Chave = "<CHAVE_PROTOCOLO>"; // the same key as the licence server (004)
			// Server replies reach NaChegadaDeDadosValidos through OnDadosValidos.
			client.OnDadosValidos += new DadosProntosPTOLEventHandler(NaChegadaDeDadosValidos);
		}

		private void GuardaDadosVindosDoServidor( byte[] msg )
		{
			bufferRx = new BufferRxSrvHK();
			bufferRx.Inicializa( msg );
			// A reply sets the flag only when its Controle equals the tag of the last request
			// built in bufferTx, so answers to earlier requests don't end the wait.
			ChegouDadoDoServer = bufferRx.Controle == bufferTx.Controle;
			if ( !ChegouDadoDoServer ) ChegouDadoDoServer = false;
		}

		private void NaChegadaDeDadosValidos(object sender, DadosProntosPTOLEventArgs e)
		{
			// Only opcodes 98 and 89 are taken as server answers; other valid frames are dropped.
			if ( (Convert.ToInt32( e.Opcode ) == 98) || (Convert.ToInt32( e.Opcode ) == 89) )
				GuardaDadosVindosDoServidor( e.DadoPronto );
		}

		/// <summary>
		/// Blocks the caller for up to three sends, each followed by up to five seconds of polling
		/// every 50 ms, so the worst case is about 15 seconds.
		/// </summary>
		private void EnviaInformacao( byte[] info )
		{
			int NumTentativas = 0;
			do
			{
				// Clearing the flag before each send keeps an earlier reply from ending the wait.
				ChegouDadoDoServer = false;
				client.Envia( info, info.Length );
				TimeSpan ts = new TimeSpan( 0, 0, 5 );
				System.DateTime dt = DateTime.Now.Add( ts );
				while ( ChegouDadoDoServer == false && DateTime.Now < dt )
					System.Threading.Thread.Sleep( 50 );
				NumTentativas++;
			} while ( NumTentativas<3 && ChegouDadoDoServer == false );
		}

		private int TrataRetornoLiberaSistema()
		{
			int ret;
			// Release gives 1 only for a matching reply with Tipo '1' and Retorno '1'. Anything
			// else, including a timeout, gives 0.
			if ( ChegouDadoDoServer && bufferRx.Tipo == '1' && bufferRx.Retorno == '1' )
				ret = 1;
			else
				ret = 0;
			ChegouDadoDoServer = false;
			return ret;
		}

		public override int LiberaSistema( int Sistema )
		{
			bufferTx = new BufferTxSrvHK();
			// Release sends only the system number; the Software and Codigo fields stay '\0'.
			bufferTx.InicializaParaTx( Sistema, "", "" );
			string bfTx = bufferTx.ToString();
			char[] bTx = bfTx.ToCharArray();
			byte[] b = new byte[ bTx.Length];
			// Casting each char to byte keeps only its low eight bits.
			for ( int i=0; i < bTx.Length; i++ )
				b[i] = (byte)bTx[i];
			// Release uses opcode 97, and ValidaSistema uses 96.
			client.PTOL.OpCode = "97";
			EnviaInformacao( b );
			return TrataRetornoLiberaSistema();
		}

		private int TrataRetornoValidaSistema()
		{
			int ret = 0;
			// Validation gives 1 for a matching reply with Tipo '0' and Retorno '1'. Otherwise the
			// last stored reply's Retorno maps '2','3','4','5' to 3, 13, 14 and 15, and any other
			// value to 0.
			if ( ChegouDadoDoServer && bufferRx.Tipo == '0' && bufferRx.Retorno == '1' )
				ret = 1;
			else
			{
				switch ( bufferRx.Retorno )
				{
					case '2':
						ret = 3;
						break;
					case '3':
						ret = 13;
						break;
					case '4':
						ret = 14;
						break;
					case '5':
						ret = 15;
						break;
				}
			}
			ChegouDadoDoServer = false;
			return ret;
		}

		public override int ValidaSistema( int Sistema, string Software, string Codigo )
		{
			// Any exception while building or sending the request, such as an oversize Software or
			// Codigo, returns 0.
			try
			{
				bufferTx = new BufferTxSrvHK();
				bufferTx.InicializaParaTx( Sistema, Software, Codigo );
				string bfTx = bufferTx.ToString();
				char[] bTx = bfTx.ToCharArray();
				byte[] b = new byte[ bTx.Length];
				for ( int i=0; i < bTx.Length; i++ )
					b[i] = (byte)bTx[i];
				client.PTOL.OpCode = "96";
				EnviaInformacao( b );
				return TrataRetornoValidaSistema();
			}
			catch
			{
				return 0;
			}
		}
	}

	/// <summary>
	/// Summary description for HardKey.
	/// </summary>
	public abstract class HardKey : System.ComponentModel.Component
	{
		/// <summary>
		/// Both return an int status; in ClientHardKey, 1 means success and 0 failure.
		/// </summary>
		public abstract int LiberaSistema( int Sistema );
		public abstract int ValidaSistema( int Sistema, string Software, string Codigo );
	}
}
