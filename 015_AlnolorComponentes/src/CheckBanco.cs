/*
 * Keeps the application pointed at a working SQL Server database. It reads the saved configuration
 * through InfoBanco, using the INI and XML file names and the folder held here, and tests the
 * resulting connection string by opening a SqlConnection. When nothing is configured, or the
 * connection fails, it shows the frConfiguracaoBanco dialog. The many string properties carry the
 * dialog's texts; they start as the form's own designer texts and can be replaced before the
 * dialog is shown. CarregaStringViaConfiguracao points the same reading path at a temporary folder
 * so that XML text supplied by the caller can be turned into a connection string.
 */
using System.ComponentModel;
using System.Data.Sql;
using System.Data.SqlClient;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace Alnolor.Componentes
{
	public partial class CheckBanco : System.ComponentModel.Component
	{
		/// <summary>
		/// Caminho do arquivo da configuração do banco de dados
		/// </summary>
		private string _LocalArquivosConfiguracao;
		/// <summary>
		/// Folder passed to InfoBanco.Inicializa and to the dialog. The constructors set it to
		/// InfoProduto.AreaSalvacaoDadosComum(), and CarregaStringViaConfiguracao changes it only
		/// while it runs.
		/// </summary>
		public string LocalArquivosConfiguracao
		{
			get { return _LocalArquivosConfiguracao; }
			set { _LocalArquivosConfiguracao = value; }
		}

		private string FScriptCriacao;
		private string FScriptPreenchimento;
		private string FCollation;
		private bool FUtilizaSegundoBanco;
		private string FPrefixoSegundoBanco;
		/// <summary>
		/// Handed to the dialog as ArquivoNovoBanco, untranslated, both when the dialog is shown
		/// for configuration and when it is asked for a connection string.
		/// </summary>
		public string ScriptCriacao
		{
			get { return FScriptCriacao; }
			set { FScriptCriacao = value; }
		}

		private string FNomedoArquivoXML;
		/// <summary>
		/// Defaults to "BD.XML". CarregaStringViaConfiguracao appends it directly to the folder
		/// path, so that folder must already end with a separator.
		/// </summary>
		public string NomedoArquivoXML
		{
			get { return FNomedoArquivoXML; }
			set { FNomedoArquivoXML = value; }
		}

		private string FNomedoArquivoINI;
		public string NomedoArquivoINI
		{
			get { return FNomedoArquivoINI; }
			set { FNomedoArquivoINI = value; }
		}

		public string ScriptPreenchimento
		{
			get { return FScriptPreenchimento; }
			set { FScriptPreenchimento = value; }
		}

		public string Collation
		{
			get { return FCollation; }
			set { FCollation = value; }
		}

		public bool UtilizaSegundoBanco
		{
			get { return FUtilizaSegundoBanco; }
			set { FUtilizaSegundoBanco = value; }
		}

		public string PrefixoSegundoBanco
		{
			get { return FPrefixoSegundoBanco; }
			set { FPrefixoSegundoBanco = value; }
		}
		/// <summary>
		/// From here on, the text properties are copied into the dialog.
		/// FazConfiguracaoAPartirDoFormulario passes each one through TextoCampo, while
		/// ObtemStringConexaoDoFormulario assigns them unchanged.
		/// </summary>
		private string FCaptionTelaConfiguracao;
		public string CaptionTelaConfiguracao
		{
			get { return FCaptionTelaConfiguracao; }
			set { FCaptionTelaConfiguracao = value; }
		}

		private string FInstrucaoNovaBase;
		public string InstrucaoNovaBase
		{
			get { return FInstrucaoNovaBase; }
			set { FInstrucaoNovaBase = value; }
		}
		private string FMensagemErroBanco;
		public string MensagemErroBanco
		{
			get { return FMensagemErroBanco;}
			set { FMensagemErroBanco = value;}
		}

		private string FLabelServidorBancoSQL;
		public string LabelServidorBancoSQL
		{
			get { return FLabelServidorBancoSQL; }
			set { FLabelServidorBancoSQL = value; }
		}
		private string FBotaoAtualizaLista;
		public string BotaoAtualizaLista
		{
			get { return FBotaoAtualizaLista; }
			set { FBotaoAtualizaLista = value; }
		}
		private string FLabelLogin;
		public string LabelLogin
		{
			get { return FLabelLogin; }
			set { FLabelLogin = value; }
		}
		private string FLabelSenha;
		public string LabelSenha
		{
			get { return FLabelSenha; }
			set { FLabelSenha = value; }
		}
		private string FLabelBase;
		public string LabelBase
		{
			get { return FLabelBase; }
			set { FLabelBase = value; }
		}
		private string FLabelAutenticacao;
		public string LabelAutenticacao
		{
			get { return FLabelAutenticacao; }
			set { FLabelAutenticacao = value; }
		}
		private string FBotaoOK;
		public string BotaoOK
		{
			get { return FBotaoOK; }
			set { FBotaoOK = value; }
		}
		private string FBotaoCancelar;
		public string BotaoCancelar
		{
			get { return FBotaoCancelar; }
			set { FBotaoCancelar = value; }
		}
		private string FSugestaoBanco;
		public string SugestaoBanco
		{
			get { return FSugestaoBanco; }
			set { FSugestaoBanco = value; }
		}
		private string FSugestaoServidor;
		public string SugestaoServidor
		{
			get { return FSugestaoServidor; }
			set { FSugestaoServidor = value; }
		}
		private string FLabelSugestao;
		public string LabelSugestao
		{
			get { return FLabelSugestao; }
			set { FLabelSugestao = value; }
		}
		private string FLabelArquivoMDF;
		public string LabelArquivoMDF
		{
			get { return FLabelArquivoMDF; }
			set { FLabelArquivoMDF = value; }
		}
		private string FLabelArquivoLDF;
		public string LabelArquivoLDF
		{
			get { return FLabelArquivoLDF; }
			set { FLabelArquivoLDF = value; }
		}
		private string FMensagemCriacaoBase;
		public string MensagemCriacaoBase
		{
			get { return FMensagemCriacaoBase; }
			set { FMensagemCriacaoBase = value; }
		}

		private string FBancoConfigurado;

		public string BancoConfigurado
		{
			// Builds a new InfoBanco on every read, so each access reads the configuration files
			// again and returns the "Banco" column of the first row of Configuracao.
			get
			{
				InfoBanco infoBase = new InfoBanco();
				infoBase.NomedoArquivoINI = NomedoArquivoINI;
				infoBase.NomedoArquivoXML = NomedoArquivoXML;

				infoBase.Inicializa(LocalArquivosConfiguracao);
				return infoBase.Configuracao.Rows[0]["Banco"].ToString();
			}
			set { FBancoConfigurado = value; }
		}

		public string ServidorConfigurado
		{
			// Works like BancoConfigurado's getter but returns the "Servidor" column of the first
			// row, again read fresh from the files each time.
			get
			{
				InfoBanco infoBase = new InfoBanco();
				infoBase.NomedoArquivoXML = NomedoArquivoXML;
				infoBase.NomedoArquivoINI = NomedoArquivoINI;
				infoBase.Inicializa(LocalArquivosConfiguracao);
				return infoBase.Configuracao.Rows[0]["Servidor"].ToString();
			}
			set { FBancoConfigurado = value; }
		}

		/// <summary>
		/// Off by default; forwarded to the dialog together with
		/// MensagemConfirmacaoSobrescreverBanco.
		/// </summary>
		private bool FPerguntaAntesDeSobrescreverBanco = false;
		public bool PerguntaAntesDeSobrescreverBanco
		{
			get { return FPerguntaAntesDeSobrescreverBanco; }
			set { FPerguntaAntesDeSobrescreverBanco = value; }
		}
		private string FMensagemConfirmacaoSobrescreverBanco;
		public string MensagemConfirmacaoSobrescreverBanco
		{
			get { return FMensagemConfirmacaoSobrescreverBanco; }
			set { FMensagemConfirmacaoSobrescreverBanco = value; }
		}

		/// <summary>
		/// Remembers the last connection string handed to ObtemStringConexaoDoFormulario, which is
		/// what the dialog receives.
		/// </summary>
		private string FStringConexaoFornecida = string.Empty;

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Sets the default file names and common data folder before ValoresTraducaoDefault fills
		/// the text properties, so every property has a value before anyone changes it.
		/// </summary>
		public CheckBanco()
		{
			InitializeComponent();

			LocalArquivosConfiguracao = InfoProduto.AreaSalvacaoDadosComum();
			NomedoArquivoINI = "CFGBD.INI";
			NomedoArquivoXML = "BD.XML";

			ValoresTraducaoDefault();
		}

		public CheckBanco(IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			// The designer-path constructor also registers the component with its container, so
			// the container disposes it.
			InitializeComponent();

			LocalArquivosConfiguracao = InfoProduto.AreaSalvacaoDadosComum();
			NomedoArquivoINI = "CFGBD.INI";
			NomedoArquivoXML = "BD.XML";

			ValoresTraducaoDefault();
		}
		/// <summary>
		/// Creates a throwaway dialog only to read its designer texts and suggestion values, then
		/// disposes it. SugestaoBanco is assigned twice, and the later value, from
		/// SugestaoBancoDeDados, is the one kept.
		/// </summary>
		private void ValoresTraducaoDefault()
		{
			frConfiguracaoBanco frConfig = new frConfiguracaoBanco();
			CaptionTelaConfiguracao = frConfig.Text;
			LabelServidorBancoSQL = frConfig.lbServidorBancoSQL.Text;
			BotaoAtualizaLista = frConfig.btnAtualizarLista.Text;
			InstrucaoNovaBase = "Criar nova base de dados...";
			MensagemErroBanco = "Não foi possível a leitura dos bancos de dados!!!";
			LabelLogin = frConfig.lbLogin.Text;
			LabelSenha = frConfig.lbSenha.Text;
			LabelBase = frConfig.lbBase.Text;
			LabelAutenticacao = frConfig.gbModoAutenticacao.Text;
			BotaoOK = frConfig.btnOK.Text;
			BotaoCancelar = frConfig.btnCancelar.Text;
			SugestaoBanco = frConfig.txtNomeBaseSugestao.Text;
			LabelSugestao = frConfig.lbSugestaoBase.Text;
			LabelArquivoMDF = frConfig.lbPastaArqMDF.Text;
			LabelArquivoLDF = frConfig.lbPastaArqLDF.Text;
			MensagemCriacaoBase = "Criando banco de dados...";
			UtilizaSegundoBanco = frConfig.TemSegundoBanco;
			PrefixoSegundoBanco = frConfig.PrefixoSegundoBanco;
			SugestaoBanco = frConfig.SugestaoBancoDeDados;
			SugestaoServidor = frConfig.SugestaoServidor;

			frConfig.Dispose();
		}
		/// <summary>
		/// Counts a configuration as present whenever ConexaoConfigurada returns anything other
		/// than an empty string, null included. That returned text is the same value
		/// ConfiguracaoAtual uses as a connection string.
		/// </summary>
		public bool ExisteConfiguracao()
		{
			string Erro;

			InfoBanco nomesBase = new InfoBanco();
			nomesBase.NomedoArquivoINI = NomedoArquivoINI;
			nomesBase.NomedoArquivoXML = NomedoArquivoXML;

			nomesBase.Inicializa(LocalArquivosConfiguracao);
			Erro = nomesBase.ConexaoConfigurada();

			return (Erro != "");
		}

		/// <summary>
		/// A missing configuration opens the dialog. An existing configuration is then test-opened,
		/// and a failed test opens the same dialog through Reconfigura. Otherwise nothing happens.
		/// </summary>
		public void VerificaConfiguracao()
		{
			if (!ExisteConfiguracao())
				FazConfiguracaoAPartirDoFormulario();
			else
				if (!ConexaoValida())
					Reconfigura();
		}

		/// <summary>
		/// Returns Traducao.PegaTexto(defined, original) only when a configuration exists and the
		/// defined text is neither empty nor null. Otherwise it returns the original text. Each
		/// call re-reads the configuration files through ExisteConfiguracao.
		/// </summary>
		private string TextoCampo(	string TextoOriginal,
									string TextoDefinido
									)
		{
			Traducao Traduzindo = new Traducao();

			if( (ExisteConfiguracao())
				&& (TextoDefinido != "")
				&& (TextoDefinido != null)
			  )
				return Traduzindo.PegaTexto(TextoDefinido, TextoOriginal);
			else
				return TextoOriginal;
		}

		/// <summary>
		/// Copies file locations, FTipoConexao (a field of this partial class) and every text into
		/// the dialog, then shows it modally. The method returns only after the dialog closes, and
		/// it returns nothing.
		/// </summary>
		private void FazConfiguracaoAPartirDoFormulario()
		{
			frConfiguracaoBanco frConfig = new frConfiguracaoBanco();
			frConfig.NomedoArquivoINI = NomedoArquivoINI;
			frConfig.NomedoArquivoXML = NomedoArquivoXML;
			frConfig.LocalArquivosConfiguracao = LocalArquivosConfiguracao;
			frConfig.TipoConexao = FTipoConexao;

			frConfig.Text = TextoCampo(	frConfig.Text, CaptionTelaConfiguracao);

			frConfig.lbServidorBancoSQL.Text
				= TextoCampo( frConfig.lbServidorBancoSQL.Text,LabelServidorBancoSQL);

			frConfig.btnAtualizarLista.Text = TextoCampo( frConfig.btnAtualizarLista.Text, BotaoAtualizaLista);

			// These dialog values are plain properties rather than controls, so fixed default
			// texts are passed as the originals to fall back on.
			frConfig.InstrucaoNovaBase = TextoCampo("Criar nova base de dados...", InstrucaoNovaBase);

			frConfig.MensagemErroBanco = TextoCampo( "Não foi possível a leitura dos bancos de dados!!!", MensagemErroBanco);

			frConfig.lbLogin.Text = TextoCampo( frConfig.lbLogin.Text, LabelLogin);

			frConfig.lbSenha.Text = TextoCampo( frConfig.lbSenha.Text, LabelSenha);

			frConfig.lbBase.Text = TextoCampo( frConfig.lbBase.Text, LabelBase);

			frConfig.gbModoAutenticacao.Text = TextoCampo( frConfig.gbModoAutenticacao.Text, LabelAutenticacao);

			frConfig.btnOK.Text = TextoCampo( frConfig.btnOK.Text, BotaoOK);

			frConfig.btnCancelar.Text = TextoCampo( frConfig.btnCancelar.Text, BotaoCancelar);

			frConfig.txtNomeBaseSugestao.Text = TextoCampo( frConfig.txtNomeBaseSugestao.Text, SugestaoBanco);

			frConfig.lbSugestaoBase.Text =
				TextoCampo( frConfig.lbSugestaoBase.Text, LabelSugestao);

			frConfig.lbPastaArqMDF.Text = TextoCampo( frConfig.lbPastaArqMDF.Text, LabelArquivoMDF);

			frConfig.lbPastaArqLDF.Text = TextoCampo( frConfig.lbPastaArqLDF.Text, LabelArquivoLDF);

			frConfig.ArquivoNovoBanco = ScriptCriacao;

			frConfig.MensagemCriacaoBase = TextoCampo("Criando banco de dados...", MensagemCriacaoBase);

			frConfig.TemSegundoBanco = UtilizaSegundoBanco;
			frConfig.PrefixoSegundoBanco = PrefixoSegundoBanco;
			frConfig.SugestaoBancoDeDados = SugestaoBanco;

			frConfig.SugestaoServidor = SugestaoServidor;

			frConfig.MensagemConfirmacaoSobrescreverBanco = TextoCampo(
				"Já existe um banco de dados com este nome. Ele será apagado. Deseja prosseguir?",
				MensagemConfirmacaoSobrescreverBanco);

			frConfig.PerguntaAntesDeSobrescreverBanco = PerguntaAntesDeSobrescreverBanco;

			// Blocks the caller until the user closes the dialog; the dialog itself is responsible
			// for saving the chosen settings.
			frConfig.ShowDialog();
		}

		/// <summary>
		/// Opens the configuration dialog every time it is called, with no check of the current
		/// state.
		/// </summary>
		public void Reconfigura()
		{
			FazConfiguracaoAPartirDoFormulario();
		}

		/// <summary>
		/// Returns the connection string built from the configuration files as they are at the
		/// moment of the call.
		/// </summary>
		public string ConfiguracaoAtual()
		{
			InfoBanco nomesBase = new InfoBanco();
			nomesBase.NomedoArquivoXML = NomedoArquivoXML;
			nomesBase.NomedoArquivoINI = NomedoArquivoINI;

			nomesBase.Inicializa(LocalArquivosConfiguracao);
			return nomesBase.ConexaoConfigurada();

		}

		/// <summary>
		/// Returns true only if Open succeeds. A badly formed or empty string, an unreachable
		/// server or rejected credentials all throw, and any exception becomes false. Close in
		/// finally is also harmless on a connection that never opened.
		/// </summary>
		public bool ConexaoValida()
		{
			SqlConnection mSqlConexao = new SqlConnection();
			bool retorno;

			try
			{
				mSqlConexao.ConnectionString = ConfiguracaoAtual();

				mSqlConexao.Open();
				retorno = true;
			}
			catch
			{
				retorno = false;
			}
			finally
			{
				mSqlConexao.Close();
			}

			return retorno;
		}

		/// <summary>
		/// Fills the dialog with the raw property texts and asks it for a connection string based
		/// on strConexao. Note that PegaStringConexao takes the create-database flag third and the
		/// already-encrypted flag fourth, the reverse of this method's parameters.
		/// </summary>
		public string ObtemStringConexaoDoFormulario(	string strConexao,
														bool CriptografaSenha,
														bool SenhaVemCriptografada,
														bool PermiteCriarNovaBaseDeDados)
		{
			FStringConexaoFornecida = strConexao;

			frConfiguracaoBanco frConfig = new frConfiguracaoBanco();
			frConfig.NomedoArquivoINI = NomedoArquivoINI;
			frConfig.NomedoArquivoXML = NomedoArquivoXML;
			frConfig.LocalArquivosConfiguracao = LocalArquivosConfiguracao;
			frConfig.Text = CaptionTelaConfiguracao;
			frConfig.lbServidorBancoSQL.Text = LabelServidorBancoSQL;
			frConfig.btnAtualizarLista.Text = BotaoAtualizaLista;
			frConfig.InstrucaoNovaBase = InstrucaoNovaBase;
			frConfig.MensagemErroBanco = MensagemErroBanco;
			frConfig.lbLogin.Text = LabelLogin;
			frConfig.lbSenha.Text = LabelSenha;
			frConfig.lbBase.Text = LabelBase;
			frConfig.gbModoAutenticacao.Text = LabelAutenticacao;
			frConfig.btnOK.Text = BotaoOK;
			frConfig.btnCancelar.Text = BotaoCancelar;
			frConfig.txtNomeBaseSugestao.Text = SugestaoBanco;
			frConfig.lbSugestaoBase.Text = LabelSugestao;
			frConfig.lbPastaArqMDF.Text = LabelArquivoMDF;
			frConfig.lbPastaArqLDF.Text = LabelArquivoLDF;
			frConfig.ArquivoNovoBanco = ScriptCriacao;
			frConfig.MensagemCriacaoBase = MensagemCriacaoBase;
			frConfig.TemSegundoBanco = UtilizaSegundoBanco;
			frConfig.PrefixoSegundoBanco = PrefixoSegundoBanco;
			frConfig.SugestaoBancoDeDados = SugestaoBanco;
			frConfig.SugestaoServidor = SugestaoServidor;
			frConfig.MensagemConfirmacaoSobrescreverBanco = MensagemConfirmacaoSobrescreverBanco;
			frConfig.PerguntaAntesDeSobrescreverBanco = PerguntaAntesDeSobrescreverBanco;

			return frConfig.PegaStringConexao(	FStringConexaoFornecida,
												CriptografaSenha,
												PermiteCriarNovaBaseDeDados,
												SenhaVemCriptografada);
		}

		/// <summary>
		/// Allows creating a new database.
		/// </summary>
		public string ObtemStringConexaoDoFormulario(string strConexao,
														bool CriptografaSenha,
														bool SenhaVemCriptografada)
		{
			return ObtemStringConexaoDoFormulario(	strConexao,
													CriptografaSenha,
													SenhaVemCriptografada,
													true);
		}

		/// <summary>
		/// Treats the supplied password as already encrypted.
		/// </summary>
		public string ObtemStringConexaoDoFormulario(	string strConexao,
														bool CriptografaSenha)
		{
			return ObtemStringConexaoDoFormulario(	strConexao,
													CriptografaSenha,
													true);
		}
		/// <summary>
		/// Traces to ("", false, true, true): empty starting string, password not encrypted on
		/// output, treated as already encrypted on input, database creation allowed.
		/// </summary>
		public string ObtemStringConexaoDoFormulario()
		{
			return ObtemStringConexaoDoFormulario(string.Empty, false);
		}

		/// <summary>
		/// Writes the given XML text into a BD_XML subfolder of the common data folder, reads it
		/// back as a connection string through ConfiguracaoAtual, and deletes the subfolder. Any
		/// exception gives an empty string, and the caller's folder is restored in finally.
		/// </summary>
		public string CarregaStringViaConfiguracao(string configuracao)
		{
			string localTemporario = LocalArquivosConfiguracao;
			// The subfolder path ends with a backslash so that NomedoArquivoXML can be appended
			// directly.
			LocalArquivosConfiguracao = InfoProduto.AreaSalvacaoDadosComum() + @"\BD_XML\";

			string retorno = string.Empty;

			try
			{
				if (!Directory.Exists(LocalArquivosConfiguracao))
					Directory.CreateDirectory(LocalArquivosConfiguracao);

				// Creates or overwrites the file with the XML name in the temporary folder.
				StreamWriter escritorArquivo = new StreamWriter(
					LocalArquivosConfiguracao + NomedoArquivoXML);

				escritorArquivo.Write(configuracao);

				escritorArquivo.Close();

				retorno = ConfiguracaoAtual();

				// The delete is recursive, so everything in BD_XML is removed, not just the file
				// written above.
				if (Directory.Exists(LocalArquivosConfiguracao))
					Directory.Delete(LocalArquivosConfiguracao, true);
			}
			catch
			{
				retorno = string.Empty;
			}
			finally
			{
				LocalArquivosConfiguracao = localTemporario;
			}

			return retorno;
		}


		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		}
		#endregion
	}
}
