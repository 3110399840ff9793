/*
 * Sends query requests to the license server over the client connection and collects the replies.
 * Each Pede method calls PedidoV2 with an opcode. PedidoV2 subscribes NaChegadaRespostaV2 once,
 * builds a request, records the expected opcode and control byte under a lock, sends the request
 * and waits up to 5 seconds. The handler runs when the client raises its data event and keeps only
 * messages whose opcode and control byte both match. It sets the event once the reply is complete.
 * Results go to the public properties, and license replies are split into 72-byte records by
 * RetornoLicencasServerHKV2.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace Alnolor.Componentes
{
	/// <summary>
	/// Licença de uma hardkey do servidor, como vem na resposta 84 (72 bytes por licença, 20
	/// licenças): NumLicencas(1) Software(4) Codigo(2) Funcionalidades(16) NumeroSerie(15 + planta 1)
	/// IdLicenca(33).
	/// </summary>
	public class LicencaServerHKV2
	{
		public byte NumLicencas { get; set; }
		public byte[] Software { get; set; }
		public byte[] Codigo { get; set; }
		public byte[] Funcionalidades { get; set; }
		public byte[] NumeroSerie { get; set; }
		public byte[] IdLicenca { get; set; }
	}

	/// <summary>
	/// Licenças informadas pelo servidor (pedido 84)
	/// </summary>
	public class RetornoLicencasServerHKV2
	{
		public const int TamanhoLicenca = 72;
		public const int QuantidadeLicencas = 20;

		private readonly List<LicencaServerHKV2> _Licencas = new List<LicencaServerHKV2>();

		public List<LicencaServerHKV2> Licencas
		{
			get { return _Licencas; }
		}

		/// <summary>
		/// Clears earlier results and then reads exactly 20 records, so mensagem needs at least
		/// 1440 bytes or Array.Copy throws.
		/// </summary>
		public void Inicializa(byte[] mensagem)
		{
			_Licencas.Clear();
			for (int i = 0; i < QuantidadeLicencas; i++)
			{
				// Record i starts at i * 72. For example, record 2 starts at byte 144, and its
				// Codigo is bytes 149 and 150.
				int p = i * TamanhoLicenca;
				LicencaServerHKV2 licenca = new LicencaServerHKV2();
				licenca.NumLicencas = mensagem[p];
				licenca.Software = Parte(mensagem, p + 1, 4);
				licenca.Codigo = Parte(mensagem, p + 5, 2);
				licenca.Funcionalidades = Parte(mensagem, p + 7, 16);
				// This copies 16 bytes, the 15 serial bytes plus the plant byte, so IdLicenca
				// starts at offset 39 and ends exactly at 72.
				licenca.NumeroSerie = Parte(mensagem, p + 23, 16);
				licenca.IdLicenca = Parte(mensagem, p + 39, 33);
				_Licencas.Add(licenca);
			}
		}

		private static byte[] Parte(byte[] mensagem, int inicio, int tamanho)
		{
			byte[] parte = new byte[tamanho];
			Array.Copy(mensagem, inicio, parte, 0, tamanho);
			return parte;
		}
	}

	/// <summary>
	/// Pedidos de consulta ao servidor de licenças: licenças (84), balanças conectadas (61),
	/// sistemas conectados (62), estado da conexão com o cloud (88) e nova consulta ao cloud (83).
	/// Cada resposta vale só se repetir o byte de controle do pedido (posição 49).
	/// </summary>
	public partial class ClientHardKey
	{
		private const int TempoEsperaRespostaV2 = 5000;
		private const int TamanhoItemLista = 48;

		/// <summary>
		/// Both the sending thread and the data handler use this event, and it is also the lock
		/// that guards respostasV2 and the expected opcode and control byte.
		/// </summary>
		private readonly ManualResetEvent respostaV2Completa = new ManualResetEvent(false);
		private bool assinadoRespostasV2;
		private string opCodeEsperadoV2;
		private byte controleEsperadoV2;
		private List<byte[]> respostasV2 = new List<byte[]>();

		public RetornoLicencasServerHKV2 RetornoLicencasServerHKV2 { get; private set; } = new RetornoLicencasServerHKV2();
		public List<byte[]> ListaSistemas { get; private set; } = new List<byte[]>();
		public List<byte[]> ListaBalancas { get; private set; } = new List<byte[]>();
		public string EstadoConectividade { get; private set; } = string.Empty;

		/// <summary>
		/// Fecha a conexão e para o tratamento do protocolo do cliente
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && client != null)
				client.Dispose();
			base.Dispose(disposing);
		}

		public bool PedeLicencasV2()
		{
			List<byte[]> respostas;
			if (!PedidoV2("84", out respostas))
				return false;
			// Reading respostas[0] is safe here because PedidoV2 returns true only when the list
			// is not empty.
			RetornoLicencasServerHKV2.Inicializa(respostas[0]);
			return true;
		}

		public bool PedeListaSistemas()
		{
			List<byte[]> respostas;
			if (!PedidoV2("62", out respostas))
				return false;
			ListaSistemas = respostas;
			return true;
		}

		public bool PedeListaBalancas()
		{
			List<byte[]> respostas;
			if (!PedidoV2("61", out respostas))
				return false;
			ListaBalancas = respostas;
			return true;
		}

		public bool PedeConectividade()
		{
			List<byte[]> respostas;
			if (!PedidoV2("88", out respostas))
				return false;
			EstadoConectividade = Metodos.ConvertByteListToString(respostas[0]);
			return true;
		}

		public bool SolicitaForcarConsulta()
		{
			List<byte[]> respostas;
			return PedidoV2("83", out respostas);
		}

		private bool PedidoV2(string opCode, out List<byte[]> respostas)
		{
			// Subscribes only once, so repeated requests do not attach duplicate handlers.
			if (!assinadoRespostasV2)
			{
				client.OnDadosValidos += new DadosProntosPTOLEventHandler(NaChegadaRespostaV2);
				assinadoRespostasV2 = true;
			}
			BufferTxSrvHK pedido = new BufferTxSrvHK();
			pedido.InicializaParaTx(0, "", "");
			string texto = pedido.ToString();
			byte[] b = new byte[texto.Length];
			for (int i = 0; i < texto.Length; i++)
				b[i] = (byte)texto[i];
			// The expected values are set and the event is reset before sending, so a fast reply
			// is matched and a Set left over from an earlier request cannot end this wait.
			lock (respostaV2Completa)
			{
				respostasV2 = new List<byte[]>();
				opCodeEsperadoV2 = opCode;
				controleEsperadoV2 = (byte)pedido.Controle;
				respostaV2Completa.Reset();
			}
			client.PTOL.OpCode = opCode;
			client.Envia(b, b.Length);
			bool chegou = respostaV2Completa.WaitOne(TempoEsperaRespostaV2);
			lock (respostaV2Completa)
			{
				respostas = respostasV2;
				// Setting opCodeEsperadoV2 to null makes the handler ignore replies that arrive
				// after a timeout.
				opCodeEsperadoV2 = null;
			}
			// After a timeout chegou is false, so items already collected from a partial list do
			// not count as success.
			return chegou && respostas.Count > 0;
		}

		/// <summary>
		/// 84: licenças, depois '1' '1' controle na posição 1440. 88: '1' '1' controle e o texto
		/// do estado. 83: '1' '1' controle. 61/62: uma mensagem por item com 48 bytes de texto,
		/// '1', '1' no último item ou '6' quando há mais, e o controle.
		/// </summary>
		private void NaChegadaRespostaV2(object sender, DadosProntosPTOLEventArgs e)
		{
			lock (respostaV2Completa)
			{
				if (opCodeEsperadoV2 == null || e.Opcode != opCodeEsperadoV2 || e.DadoPronto == null)
					return;
				byte[] d = e.DadoPronto;
				switch (e.Opcode)
				{
					case "84":
						// fim = 72 * 20 = 1440. Bytes 1440 and 1441 are the two '1' bytes, and the
						// control byte is at 1442.
						int fim = RetornoLicencasServerHKV2.TamanhoLicenca * RetornoLicencasServerHKV2.QuantidadeLicencas;
						if (d.Length > fim + 2 && d[fim + 2] == controleEsperadoV2)
						{
							respostasV2.Add(d);
							respostaV2Completa.Set();
						}
						break;
					case "88":
					case "83":
						if (d.Length > 2 && d[2] == controleEsperadoV2)
						{
							// Drops the three header bytes, using QtdBytes as the length. For
							// example, a QtdBytes of 10 keeps 7 bytes of text.
							byte[] texto = new byte[e.QtdBytes - 3];
							Array.Copy(d, 3, texto, 0, texto.Length);
							respostasV2.Add(texto);
							respostaV2Completa.Set();
						}
						break;
					default:
						// Each item has 48 bytes of text, flags at 48 and 49, and the control byte
						// at 50. Only the first 48 bytes are kept.
						if (d.Length > TamanhoItemLista + 2 && d[TamanhoItemLista + 2] == controleEsperadoV2)
						{
							byte[] item = new byte[TamanhoItemLista];
							Array.Copy(d, item, TamanhoItemLista);
							respostasV2.Add(item);
							// A 0x31 at byte 49 marks the last item. A '6' there means more items
							// follow, so the wait goes on.
							if (d[TamanhoItemLista + 1] == 0x31)
								respostaV2Completa.Set();
						}
						break;
				}
			}
		}
	}
}
