/*
 * Windows Forms screen for creating, browsing and editing web content records, each of which is
 * either a link or a website held in a local folder. The inherited navigation bar drives the
 * record state, with FconteudoWebNegocio as its data source. Each load or change of data refills
 * the controls through PreencheCamposTela, and the user's choices of folder and main file are kept
 * in caminhoPastaASalvar. On save, navegacao_AntesDeSalvar checks the fields and copies them into
 * the entity, and navegacao_AposSalvar then deletes any temporary folder left by an earlier
 * restore from the database. The screen can also export every web content of the logged-in store
 * to zip files, or open the grid importer.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Alnolor.Componentes;
using Alnolor.MIT.Comuns;
using Alnolor.MIT.MobileLib;
using Alnolor.MIT.Comuns.Enumerates;
using Alnolor.MIT.MobileLib.Enumerates;
using Alnolor.MIT.Comuns.VO;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using MIT_MAN.Controles.ProvedoresDeValidacao;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace MIT_MAN
{
	public class frCadConteudoWeb : Alnolor.MIT.Comuns.Telas.frCadastroPadrao
	{
		/// <summary>
		/// Folder of the local website being edited: empty when none is chosen, a restored
		/// temporary folder, or the stored Local value. Saving, previewing and picking the main
		/// file all read it.
		/// </summary>
		private string caminhoPastaASalvar = String.Empty;

		private System.Windows.Forms.TextBox txtDescricao;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtDataAlteracao;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtCodigo;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtArqPrincipal;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button btnPastaConteudo;
		private System.Windows.Forms.Button btnArquivoPrincipal;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
		/// <summary>
		/// Data source bound to navegacao.Cadastro in InitializeComponent, on table tbConteudoWeb
		/// with key WEB_CODIGO; its events refill the screen or report errors.
		/// </summary>
		private Alnolor.MIT.Comuns.ConteudoWebNegocio FconteudoWebNegocio;
		private System.Windows.Forms.Button btnVizualizar;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txtLink;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox cbTipo;
		private System.Windows.Forms.TabControl xtraTabControl1;
		private System.Windows.Forms.TabPage pageLink;
		private System.Windows.Forms.TabPage pageLocal;
		private Button btnEditarWebSite;
		private Button btnImportar;
		private Button BtnExportar;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
				
		public frCadConteudoWeb()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Copies the current entity into the controls; called whenever the data source reports an
		/// empty record or updated data.
		/// </summary>
		private void PreencheCamposTela()
		{
			errorProvider.Clear();
			
			// Shown as day/month/year, a dash, then 24-hour time with seconds.
			txtDataAlteracao.Text = FconteudoWebNegocio.Entidade.Data.ToString("dd/MM/yyyy - HH:mm:ss");
			txtDescricao.Text = FconteudoWebNegocio.Entidade.Descricao;
			txtArqPrincipal.Text = FconteudoWebNegocio.Entidade.ArquivoPrincipal;
			txtCodigo.Text = FconteudoWebNegocio.Entidade.Codigo;
			txtLink.Text = FconteudoWebNegocio.Entidade.Link;
			// The combo index is the enum value cast directly, so the item order ("Conteúdo
			// local", "Link") must match the enum values.
			cbTipo.SelectedIndex = (int)FconteudoWebNegocio.Entidade.Tipo;
			// Cleared first so that a record without a stored Local does not keep the previous
			// record's folder.
			caminhoPastaASalvar = String.Empty;

			if (String.IsNullOrEmpty(FconteudoWebNegocio.Entidade.Local))
			{
				btnEditarWebSite.Visible = false;
			}
			else
			{
				btnEditarWebSite.Visible = true;
				// A saved local site cannot have its main file re-picked until a new folder is
				// chosen or the site is restored for editing, since both of those enable this
				// button again.
				btnArquivoPrincipal.Enabled = false;
				caminhoPastaASalvar = FconteudoWebNegocio.Entidade.Local;
			}
			
			navegacao.EstadoNavegacao();
		}

		
		/// <summary>
		/// Lets the user choose the website folder, and rejects it when it cannot be read or its
		/// contents exceed the size limit.
		/// </summary>
		private void btnPastaConteudo_Click(object sender, System.EventArgs e)
		{
			// Moves the record into edit mode before the dialog opens, even if the user then
			// cancels.
			navegacao.EstadoInsercaoEdicao();

			if (caminhoPastaASalvar == String.Empty)
				folderBrowserDialog.SelectedPath = InfoProduto.AreaSalvacaoDadosComum();
			else 
				folderBrowserDialog.SelectedPath = caminhoPastaASalvar;

			// Nothing changes when the dialog is cancelled.
			if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
			{

				string msg = "Aguarde... calculando o tamanho da pasta";

				using (frWaitScreen F = new frWaitScreen(msg))
				{
					F.Show();
					// Lets the wait screen paint before the folder scan blocks the UI thread.
					System.Windows.Forms.Application.DoEvents();

					//Verifica o tamanho da pasta a ser versionada.
					try
					{
						DirectoryInfo dirInfo = new DirectoryInfo(folderBrowserDialog.SelectedPath);
						long tamanho = 0;
						// 536870912 bytes is 512 × 1024 × 1024, so the scan fails once the folder
						// passes 512 MiB; tamanho receives the measured size.
						bool dentroDoTamanho = FuncoesGerais.DiretorioDentroDoTamanhoMaximo(dirInfo, 536870912, ref tamanho);

						if (!dentroDoTamanho) //Caso o diretório seja maior que 512MB
						{
							MessageBox.Show("O tamanho máximo do conteúdo da pasta permitido é de 1gb.", "Diretório muito grande", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							return;
						}
					}
					catch (Exception ex)
					{
						LoggerApp.GeraLogTXT("btnPastaConteudo_Click", "Erro ao calcular tamanho das pastas " + ex.Message, Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
						MessageBox.Show( "O caminho informado não pode ser utilizado,\nverifique suas permissões.", "Erro ao utilizar pasta informada", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						return;
					}						
				}

				// Only reached when the size check passed, so a rejected folder leaves the
				// previous path in place.
				caminhoPastaASalvar = folderBrowserDialog.SelectedPath;
				btnArquivoPrincipal.Enabled = true;
			}
		}

		/// <summary>
		/// Unpacks the stored website (by IdArquivo) into a temporary folder, opens it in Explorer
		/// for editing, and makes it the working folder. The path is also kept in
		/// UltimaPastaTemporariaCriada, so RemovePastaTemporaria can delete it after save or
		/// cancel.
		/// </summary>
		private void RestauraWebSiteDoBanco()
		{
			string msg = "Aguarde... preparando website para edição.";

			using (frWaitScreen F = new frWaitScreen(msg))
			{
				F.Show();
				System.Windows.Forms.Application.DoEvents();

				//Restaura os dados do arquivos no banco de dados para uma pasta temporaria para edição do site.
				try
				{	
					FconteudoWebNegocio.UltimaPastaTemporariaCriada = ArquivoMidia.DescompactaArquivoPastaTMP(FconteudoWebNegocio.Conexao, FconteudoWebNegocio.Entidade.IdArquivo);

					string pastaSite = FconteudoWebNegocio.UltimaPastaTemporariaCriada;

					ProcessStartInfo sInfo = new ProcessStartInfo();
					sInfo.FileName = "explorer";
					sInfo.Arguments = pastaSite;
					Process.Start(sInfo);

					caminhoPastaASalvar = pastaSite;
					btnVizualizar.Visible = true;
					btnArquivoPrincipal.Enabled = true;
				}
				catch(Exception ex)
				{
					// Failures are only logged; the working folder and the buttons stay as they
					// were.
					LoggerApp.GeraLogTXT("navegacao_OnAlteracaoEstadoNavegacao", "Erro ao descompactar web site para edição: " + ex.Message, Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
				}
			}
		}
	
		/// <summary>
		/// Picks the site's main page. It must sit inside the chosen folder, and it is stored as a
		/// path relative to that folder.
		/// </summary>
		private void btnArquivoPrincipal_Click(object sender, System.EventArgs e)
		{
			if (String.IsNullOrEmpty(caminhoPastaASalvar)) 
			{
				MessageBox.Show("Selecione a pasta do website antes", "Verifique", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			using (OpenFileDialog openDialog = new System.Windows.Forms.OpenFileDialog())
			{
				openDialog.Reset();
				// Only .htm, .html and .swf files can be picked.
				openDialog.Filter = "Web (*.htm;*.html;*.swf;)|*.htm;*.html;*.swf";
				openDialog.FileName = txtArqPrincipal.Text;
				openDialog.InitialDirectory = caminhoPastaASalvar;
		
				if(openDialog.ShowDialog()==DialogResult.OK)
				{					
					// Prefix check on the full path. For example, with folder C:\site, the file
					// C:\site\pages\index.html passes and C:\other\index.html is refused.
					if (!openDialog.FileName.StartsWith(caminhoPastaASalvar))
					{
						MessageBox.Show("Favor selecionar um arquivo contido na pasta selecionada\n" + caminhoPastaASalvar, "Verifique", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}

					txtArqPrincipal.Text = openDialog.FileName.Replace(caminhoPastaASalvar, String.Empty).TrimStart('\\');
					navegacao.EstadoInsercaoEdicao();
				}
			}
		}

		/// <summary>
		/// Shared TextChanged handler for code, description and link; any edit switches the bar to
		/// edit mode.
		/// </summary>
		private void txtCodigo_TextChanged(object sender, System.EventArgs e)
		{
			navegacao.EstadoInsercaoEdicao();
		}

		/// <summary>
		/// Convert.ToInt32 throws on empty, non-numeric or overflowing text, and the catch turns
		/// all of these into the same message; valid input is zero-padded, so 42 becomes "000042".
		/// </summary>
		private void btnProcurar_Click(object sender, EventArgs e)
		{
			//verifica se o codigo da busca é valido.
			try
			{
				int codPesquisa = Convert.ToInt32(txtPesquisa.Text);
				PesquisaCodigo(String.Format("{0:000000}", codPesquisa));
			}
			catch
			{
				MessageBox.Show("Código inválido!!!", "Erro");
			}
		}

		/// <summary>
		/// Looks up the given code. If it is not found, the bar returns to the record that was
		/// current before the search.
		/// </summary>
		public override void PesquisaCodigo(string Codigo)
		{
			// Captured before the lookup because a failed Localiza may move the cursor.
			string codAtual = String.Format("{0:000000}", Convert.ToInt32(navegacao.Cadastro.Codigo));

			if (!navegacao.Cadastro.Localiza("WEB_CODIGO", Codigo, null))
			{
				navegacao.Cadastro.Localiza("WEB_CODIGO", codAtual, null);
				MessageBox.Show("Código não encontrado!!!", "Erro");
				
			}
			navegacao.EstadoNavegacao();
		}

		private void FconteudoWebNegocio_OnCadastroVazio(object sender, EventArgs e)
		{
			PreencheCamposTela();
		}

		private void FconteudoWebNegocio_OnErroConexao(object sender, EventArgs e)
		{
			ErroConexao();
		}

		/// <summary>
		/// Picks the message for a failed database operation: first from a SqlException, then from
		/// the cadastro's own error text, and otherwise by falling back to the connection error
		/// handler.
		/// </summary>
		private void FconteudoWebNegocio_OnErroCadastro(object sender, EventArgs e)
		{
			//Tratamento se a exeção ocorrer na camada de acesso ao banco de dados.
			Cadastro cadastro = (Cadastro)navegacao.Cadastro;

			if (cadastro.UltimaExcecao != null && (cadastro.UltimaExcecao is SqlException) && (cadastro.UltimaExcecao as SqlException).Errors.Count > 0)
			{
				// Only the first SQL error number is checked; SQL Server error 547 is a constraint
				// conflict, shown here as related records blocking the delete.
				int codigoExcecao = (cadastro.UltimaExcecao as SqlException).Errors[0].Number;

				//Caso o erro tenha ocorrido por tentativa de exclusão de algum registro utilizado em outra tabela
				//Dar uma mensagem de aviso clara ao usuário
				if (codigoExcecao == 547)
					FuncoesGerais.MensagemErro("Não é possível excluir pois existem registros relacionados.");
				else //Caso algum outro tenha tentado excluir ou mesmo inserir um erro qualquer será mostrado ao usuário a mensagem abaixo
					FuncoesGerais.MensagemErro(String.Format("Ocorreu um erro durante o processo:\n\n Erro: {0}", cadastro.UltimaExcecao.Message));
			}
			//Caso a exeção não tenha ocorrido no banco de dados será verificada se o cadastro possui alguma mensagem de erro.
			else if (!String.IsNullOrEmpty(navegacao.Cadastro.MensagemErroCadastro))
			{
				//Caso a mensagem de erro não esteja nula será dado um aviso ao usuário com a mensagem de erro.
				FuncoesGerais.MensagemErro(navegacao.Cadastro.MensagemErroCadastro);
			}
			else
			{
				ErroConexao();
			}
		}

		private void FconteudoWebNegocio_OnDadoAtualizado(object sender, EventArgs e)
		{
			PreencheCamposTela();
		}

		/// <summary>
		/// Validates the form before a save. Every failure marks the control, sets
		/// CancelaProximaAcao and returns before the entity is touched, so an invalid form never
		/// reaches the data source.
		/// </summary>
		private void navegacao_AntesDeSalvar(object sender, EventArgs e)
		{
			errorProvider.Clear();

			string link = string.Empty;
			if (txtDescricao.Text.Trim().Length == 0)
			{
				errorProvider.SetError(txtDescricao, "Campo de preenchimento obrigatório.");
				navegacao.CancelaProximaAcao = true;
				return;
			}

			// Link records must have a non-empty URL in valid form; the stored value gets the HTTP
			// prefix added by IncluiPrefixoHTTP.
			if (cbTipo.SelectedIndex == (int)TipoConteudoWebEnum.Link)
			{
				if (txtLink.Text.Trim().Length == 0)
				{
					errorProvider.SetError(txtLink, "Campo de preenchimento obrigatório.");
					navegacao.CancelaProximaAcao = true;
					return;
				}

				link = txtLink.Text;

				if (!FuncoesFormularios.VerificaEstruturaURL(link))
				{
					errorProvider.SetError(txtLink, "URL em formato inválido");
					navegacao.CancelaProximaAcao = true;
					return;
				}

				link = FuncoesFormularios.IncluiPrefixoHTTP(link);

				// A link record keeps no local folder or main file, so these are cleared before
				// being copied to the entity.
				caminhoPastaASalvar = string.Empty;
				txtArqPrincipal.Clear();
			}
			else // conteúdo local
			{
				// Local records need both a folder and a main file; the error marks are placed on
				// the buttons because the fields themselves are read-only or absent.
				if (String.IsNullOrEmpty(caminhoPastaASalvar))
				{
					errorProvider.SetError(btnPastaConteudo, "Campo de preenchimento obrigatório.");
					navegacao.CancelaProximaAcao = true;
					return;
				}

				if (txtArqPrincipal.Text.Trim().Length == 0)
				{
					errorProvider.SetError(btnArquivoPrincipal, "Campo de preenchimento obrigatório.");
					navegacao.CancelaProximaAcao = true;
					return;
				}

				// For local content, link stays the empty string set above, so Entidade.Link is
				// saved empty.
				txtLink.Clear();
			}

			FconteudoWebNegocio.Entidade.Codigo = txtCodigo.Text;
			FconteudoWebNegocio.Entidade.Descricao = txtDescricao.Text.Trim();
			FconteudoWebNegocio.Entidade.ArquivoPrincipal = txtArqPrincipal.Text;
			FconteudoWebNegocio.Entidade.Local = caminhoPastaASalvar;
			FconteudoWebNegocio.Entidade.Tipo = (TipoConteudoWebEnum)cbTipo.SelectedIndex;
			FconteudoWebNegocio.Entidade.Link = link;
		}

		/// <summary>
		/// A true result from FazValidacoesCodigo cancels leaving the field. Once it passes, a
		/// non-empty code is zero-padded to six digits, so "7" becomes "000007".
		/// </summary>
		private void txtCodigo_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			e.Cancel = FazValidacoesCodigo(FconteudoWebNegocio, txtCodigo, errorProvider);

			if (!e.Cancel && txtCodigo.Text.Trim() != String.Empty)
				txtCodigo.Text = String.Format("{0:000000}", Convert.ToInt32(txtCodigo.Text));
		}

		/// <summary>
		/// Returns true only when the code is longer than six characters and the user declines to
		/// ignore it; choosing Yes discards the edit through FazIgnorar and returns false.
		/// </summary>
		private bool CodigoExecedeuTamanho()
		{
			bool retorno = false;

			if (txtCodigo.Text.Length > 6)
			{
				if (MessageBox.Show("Limite de códigos excedidos Deseja ignorar?", "Erro",MessageBoxButtons.YesNo) == DialogResult.Yes)
					navegacao.FazIgnorar();
				else
				{
					errorProvider.SetError(txtCodigo, "Limite de códigos excedidos");
					retorno = true;
				}
			}

			return retorno;

		}

		/// <summary>
		/// The length check runs only when ValidaChave passed and the record is not new.
		/// </summary>
		private bool FazValidacoesCodigo(ConteudoWebNegocio FconteudoWebNegocio, System.Windows.Forms.TextBox txtCodigo, System.Windows.Forms.ErrorProvider errorProvider)
		{
			bool retorno = ValidaChave(FconteudoWebNegocio, txtCodigo, errorProvider, true);

			if (!retorno && navegacao.StatusNavegacao != StatusNavegacao.Novo)
				retorno = CodigoExecedeuTamanho();

			return retorno;
		}

		/// <summary>
		/// Validated runs only when Validating was not cancelled, so the code becomes read-only
		/// once accepted.
		/// </summary>
		private void txtCodigo_Validated(object sender, EventArgs e)
		{
			txtCodigo.Enabled = false;
		}

		/// <summary>
		/// Previews the content: a link opens directly in the embedded browser, and a local site
		/// opens from its folder plus main file.
		/// </summary>
		private void btnVizualizar_Click(object sender, EventArgs e)
		{
			errorProvider.Clear();
			
			try
			{
				if (cbTipo.SelectedIndex == (int)TipoConteudoWebEnum.Link)
				{
					if (txtLink.Text.Trim().Length == 0)
					{
						errorProvider.SetError(txtLink, "Campo de preenchimento obrigatório.");
						// Also raises CancelaProximaAcao on the bar, as the save check does.
						navegacao.CancelaProximaAcao = true;
						return;
					}

					using (frWebBrowser F = new frWebBrowser())
					{
						if (F.Inicializa(txtLink.Text, true))
							F.ShowDialog();
					}
				}
				else //Tipo de conteúdo local.
				{
					//Verificando se a pasta do site e o arquivo principal estão corretos e existem.
					if (!String.IsNullOrEmpty(caminhoPastaASalvar) && txtArqPrincipal.Text.Trim().Length > 0)
					{
						string pastaSite = caminhoPastaASalvar;
						string pastaTemporaria = string.Empty;
						// A Local path ending in .zip has no folder to read from, so the site is
						// first unpacked from the database into a temporary folder.
						if (caminhoPastaASalvar.EndsWith(".zip"))
						{
							string msg = "Aguarde... preparando website para visualização.";

							using (frWaitScreen F = new frWaitScreen(msg))
							{
								F.Show();
								System.Windows.Forms.Application.DoEvents();

								//Restaura os dados do arquivos no banco de dados para uma pasta temporaria para visualização do site.
								try
								{
									pastaTemporaria = ArquivoMidia.DescompactaArquivoPastaTMP(FconteudoWebNegocio.Conexao, FconteudoWebNegocio.Entidade.IdArquivo);
									pastaSite = pastaTemporaria;
								}
								catch 
								{
									// If unpacking fails, pastaSite is still the zip path and the
									// browser is opened with it anyway.
									MessageBox.Show("Não foi possível restaurar o web site para visualização");
								}
							}
						}

						//Abrindo o form para visualizar o website.
						using (frWebBrowser F = new frWebBrowser())
						{
							if (F.Inicializa(Path.Combine(pastaSite, txtArqPrincipal.Text), false))
								F.ShowDialog();

							// The temporary folder exists only for this preview and is deleted
							// once the browser dialog closes.
							if (!string.IsNullOrEmpty(pastaTemporaria) && Directory.Exists(pastaTemporaria))
								FuncoesGerais.ExcluiDiretorio(pastaTemporaria);
						}
					}
				}
			}
			catch (Exception error)
			{
				LoggerApp.GeraLogTXT("btnVizualizar_Click", "Erro ao acessar o conteúdo web: " + error.Message, Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
				MessageBox.Show("Erro ao acessar o conteúdo web.", "Erro ao acessar o conteúdo web", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		/// <summary>
		/// Shows the page that matches the content type. pageLink is not in the tab control at
		/// design time; it is added when Link is chosen and removed when local content is chosen.
		/// </summary>
		private void cbTipo_SelectedIndexChanged(object sender, EventArgs e)
		{
			pageLocal.Visible = !(cbTipo.SelectedIndex == (int)TipoConteudoWebEnum.Link);
			pageLocal.Enabled = true;
			// Both folder and file buttons follow the type, which overrides the state
			// PreencheCamposTela set.
			btnPastaConteudo.Enabled = cbTipo.SelectedIndex == (int)TipoConteudoWebEnum.ConteudoLocal;
			btnArquivoPrincipal.Enabled = cbTipo.SelectedIndex == (int)TipoConteudoWebEnum.ConteudoLocal;

			navegacao.EstadoInsercaoEdicao();

			xtraTabControl1.SelectedTab = pageLocal;
			if (!pageLocal.Visible)
			{
				xtraTabControl1.SelectedTab = pageLink;
				xtraTabControl1.TabPages.Add(pageLink);
				txtLink.Enabled = cbTipo.SelectedIndex == (int)TipoConteudoWebEnum.Link;
				pageLink.Enabled = true;
			}
			else
			{
				xtraTabControl1.TabPages.Remove(pageLink);
			}
		}

		private void txtCodigo_KeyDown(object sender, KeyEventArgs e)
		{
			InteirosProvedorValidacao validaInteiros = new InteirosProvedorValidacao();
		}

		private void frCadConteudoWeb_Load(object sender, EventArgs e)
		{
			// Applies the user's access rights for this screen to the bar buttons.
			ConfiguraBotoes((TipoAcessoEnum)TipoAcessoMIT.Item_ConteudoWeb);
		}

		/// <summary>
		/// Enters edit mode before restoring, so the bar is in edit state while the user works on
		/// the extracted files.
		/// </summary>
		private void btnEditarWebSite_Click(object sender, EventArgs e)
		{
			navegacao.EstadoInsercaoEdicao();
			RestauraWebSiteDoBanco();
		}

		/// <summary>
		/// After a save, the edit button shows only for local content with a stored Local; the
		/// working folder resets to the saved value, and the temporary folder used for editing is
		/// deleted.
		/// </summary>
		private void navegacao_AposSalvar(object sender, EventArgs e)
		{
			btnEditarWebSite.Visible = (FconteudoWebNegocio.Entidade.Tipo == TipoConteudoWebEnum.ConteudoLocal && !String.IsNullOrEmpty(FconteudoWebNegocio.Entidade.Local));
			caminhoPastaASalvar = FconteudoWebNegocio.Entidade.Local;
			btnArquivoPrincipal.Enabled = false;

			RemovePastaTemporaria();

			//Verifica se a midia e playlist que o conteúdo está inserido estão ativos segurando as mudanças
			Alnolor.MIT.Comuns.MITPlayerLight.AtualizaMitPeloConteudoStatic(FconteudoWebNegocio.Entidade.Sequencial, Alnolor.MIT.MobileLib.GradeLight.TipoConteudoLight.Web);
			ValidaExibicaoConteudoLinks(); //valida se o link informado pode gerar erro de exibição
			// Sets the bar's cancel flag for the action that follows the save.
			navegacao.CancelaProximaAcao = true;
		}

		/// <summary>
		/// Shows the embedding warning only for link records with the link page visible, and only
		/// when focus moves to the link box.
		/// </summary>
		private void ValidaExibicaoConteudoLinks()
		{
			if (cbTipo.SelectedIndex == (int)TipoConteudoWebEnum.Link && pageLink.Visible && txtLink.Focus())
			{
				MessageBox.Show("É imprescindível que o dominio do link cadastrado permita a sua exibição em outras plataformas, caso contrário o seu conteúdo não será incorporado.");
			}
		}

		/// <summary>
		/// Deletes the last temporary folder recorded by the data source; a null or missing path is
		/// a no-op because Directory.Exists returns false for it, and errors are only logged.
		/// </summary>
		private void RemovePastaTemporaria()
		{
			string pastaTemporaria = FconteudoWebNegocio.UltimaPastaTemporariaCriada;

			try
			{
				if (Directory.Exists(pastaTemporaria))
					Directory.Delete(pastaTemporaria, true);
			}
			catch (Exception Erro)
			{
				LoggerApp.GeraLogTXT("RemovePastaTemporaria", "Erro ao remover pasta temporária " + pastaTemporaria +  ", erro: " + Erro.Message, Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
			}
		}
		
		/// <summary>
		/// Cancelling an edit also discards any site restored for editing.
		/// </summary>
		private void navegacao_AposIgnorar(object sender, EventArgs e)
		{
			errorProvider.Clear();
			RemovePastaTemporaria();
		}

		private void navegacao_OnBotaoExcluirPressionado(object sender, EventArgs e)
		{
			// Passes the record's Sequencial to the shared dependency check for web content before
			// deletion.
			TratamentoUIComuns.TrataDependenciaMidiaNaExclusao(this.Cursor, navegacao, "Conteúdo Web", Alnolor.MIT.MobileLib.GradeLight.TipoConteudoLight.Web, FconteudoWebNegocio.Entidade.Sequencial);
		}

		private void btnImportar_Click(object sender, EventArgs e)
		{
			// Import is refused while a record is being edited; it is allowed only in the new or
			// viewing states.
			if (navegacao.StatusNavegacao != StatusNavegacao.Novo && navegacao.StatusNavegacao != StatusNavegacao.Visualizando)
			{
				MessageBox.Show("Termine a edição do registro antes de efetuar a importação", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			else
			{

				using (frImportaGrade F = new frImportaGrade(TipoImportacao.ConteudoWeb))
				{
					F.ShowDialog();
					// After a successful import the bar jumps to the last record.
					if (F.ImportadoComSucesso)
						navegacao.FazUltimo();
				}
			}
		}

		/// <summary>
		/// Exports each web content of the logged-in store to its own zip under the shared data
		/// area, at EXPORTACAO\Loja{store}\Exportacao_ConteudoWEB_{code}.zip. The form is disabled
		/// while this runs and re-enabled in finally on every path, including the early return.
		/// </summary>
		private void BtnExportar_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show("Deseja prosseguir com a exportação?", "Atenção!!!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
				return;

			frWaitScreen waitScreen = new frWaitScreen("Aguarde, compactando arquivos...");

			try
			{
				Cursor.Current = Cursors.WaitCursor;
				this.Enabled = false;

				waitScreen.Show();
				Application.DoEvents();

				List<string> lstFileName = new List<string>();
				string ArquivosExportados = string.Empty;
			
				// Obtém os dados de todos conteúdos web da loja logada.
				List<ConteudoWebVO> ConteudosWeb = FuncoesGerais.ObtemConteudosWeb(InformacoesMIT.LojaLogadaConnectionString);

				if (ConteudosWeb == null || ConteudosWeb.Count == 0)
				{
					waitScreen.Close();
					MessageBox.Show("Não há conteúdos web cadastrados para exportação.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}

				foreach (ConteudoWebVO conteudo in ConteudosWeb)
				{
					// The code string is turned into a number, so "000012" gives folder
					// Exportacao_ConteudoWEB_12.
					int codExportacao = Convert.ToInt32(conteudo.Codigo);
					string nomePasta = string.Format("Exportacao_ConteudoWEB_{0}", codExportacao);

					string caminhoExportacao = string.Format("{0}\\{1}\\Loja{2}\\{3}", InfoProduto.AreaSalvacaoDadosComum(), "EXPORTACAO", InformacoesMIT.LojaLogada, nomePasta);

					// The staging folder is recreated empty so that files from an earlier export
					// do not end up in the zip.
					if (Directory.Exists(caminhoExportacao))
						Directory.Delete(caminhoExportacao, true);

					if (!Directory.Exists(caminhoExportacao))
						Directory.CreateDirectory(caminhoExportacao);
				
					DataSet dataSet = ObtemDadosExportacao(codExportacao);

					// se já existe um arquivo de dados, exclui ele antes de salvar
					if (System.IO.File.Exists(String.Format("{0}\\{1}", caminhoExportacao, "DadosExportacao.xml")))
						System.IO.File.Delete(String.Format("{0}\\{1}", caminhoExportacao, "DadosExportacao.xml"));

					dataSet.WriteXml(String.Format("{0}\\{1}", caminhoExportacao, "DadosExportacao.xml"));
					
					foreach (string file in Directory.GetFiles(caminhoExportacao, "*.*",SearchOption.TopDirectoryOnly)) 
						lstFileName.Add(file);

					// Zips the files at the top level of the staging folder (only the XML here)
					// next to that folder, then removes the folder.
					ZipUtil.AddToZipFile(string.Format("{0}.zip", caminhoExportacao), lstFileName, String.Empty, null, false);

					if (Directory.Exists(caminhoExportacao))
						Directory.Delete(caminhoExportacao, true);

					ArquivosExportados += String.Format("{0}.zip\n", caminhoExportacao);
					// Reset so the next zip holds only its own files.
					lstFileName = new List<string>();
				}

				waitScreen.Close();

				MessageBox.Show(String.Format("Processo finalizado com sucesso. Arquivo(s) gerado(s) na exportação: \n\n {0}", ArquivosExportados), "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				// Opens Explorer on the export root so the user can see the generated zips.
				Process.Start("Explorer", String.Format (@"{0}\{1}", InfoProduto.AreaSalvacaoDadosComum(), "EXPORTACAO"));
			}
			catch (Exception Erro)
			{
				LoggerApp.GeraLogBD(InformacoesMIT.LojaLogadaConnectionString, InformacoesMIT.LojaLogada, MethodBase.GetCurrentMethod().Name, Erro.Message, Alnolor.Componentes.Logger.CategoriaLogAplicacao.Critica);
				waitScreen.Close();
				MessageBox.Show("Ocorreu um erro durante o processo:\n\n Erro: " + Erro.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
				this.Enabled = true;
			}
		}

		/// <summary>
		/// Builds the dataset the importer reads: the content row filtered by web_codigo, all
		/// configuration rows, and the tbUpdConfigura rows ordered by cfu_versao.
		/// </summary>
		private DataSet ObtemDadosExportacao(int codConteudo)
		{
			// Gerando dataset com todos os dados necessários para importação
			DataSet dsRetorno = new DataSet("dsExportacao");

			// Dados do conteúdo
			ConteudoWebNegocio nConteudos = new ConteudoWebNegocio();
			DataTable DTConteudo = nConteudos.ListaRegistros("*", nConteudos.Tabela, "web_codigo = " + codConteudo.ToString(), false).Tables[0];
			dsRetorno.Tables.Add("tbConteudoWeb").Merge(DTConteudo);

			// Dados das configurações
			Alnolor.MIT.Comuns.Configuracao nCnfg = new Alnolor.MIT.Comuns.Configuracao();
			DataTable dtCnfg = nCnfg.ListaRegistros(false).Tables[0];
			dsRetorno.Tables.Add("tbConfiguracao").Merge(dtCnfg);

			// Dados das atualizações do banco de dados
			DataTable dtUpdConfigura = nCnfg.ListaRegistros("*", "tbUpdConfigura", "", "cfu_versao", false).Tables[0];
			dsRetorno.Tables.Add("tbUpdConfigura").Merge(dtUpdConfigura);

			// The media file table is added only when the first content row has a positive
			// ARQ_SEQUENCIAL; DBNull counts as 0, so link records export without tbArquivoMidia.
			if (DTConteudo.Rows.Count > 0)
			{
				DataRow row = DTConteudo.Rows[0];
				int codArquivo = row["ARQ_SEQUENCIAL"] != DBNull.Value ? (int)row["ARQ_SEQUENCIAL"] : 0;
				if (codArquivo > 0)
				{
					ArquivoMidia nArquivos = new ArquivoMidia();
					DataTable DTArquivo = nArquivos.ListaRegistros("*", nArquivos.Tabela, "ARQ_SEQUENCIAL = " + codArquivo.ToString(), false).Tables[0];
					dsRetorno.Tables.Add("tbArquivoMidia").Merge(DTArquivo);
				}
			}

			return dsRetorno;
		}

		#region Código gerado pelo Windows Form Designer
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Managed components are released only on an explicit Dispose, not from a finalizer,
			// and the base class still runs its own cleanup.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frCadConteudoWeb));
			this.txtDescricao = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtDataAlteracao = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtCodigo = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtArqPrincipal = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.btnPastaConteudo = new System.Windows.Forms.Button();
			this.btnArquivoPrincipal = new System.Windows.Forms.Button();
			this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.FconteudoWebNegocio = new Alnolor.MIT.Comuns.ConteudoWebNegocio();
			this.btnVizualizar = new System.Windows.Forms.Button();
			this.cbTipo = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.txtLink = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.xtraTabControl1 = new System.Windows.Forms.TabControl();
			this.pageLocal = new System.Windows.Forms.TabPage();
			this.btnEditarWebSite = new System.Windows.Forms.Button();
			this.pageLink = new System.Windows.Forms.TabPage();
			this.btnImportar = new System.Windows.Forms.Button();
			this.BtnExportar = new System.Windows.Forms.Button();
			this.pPrincipal.SuspendLayout();
			this.pPesquisa.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.xtraTabControl1.SuspendLayout();
			this.pageLocal.SuspendLayout();
			this.pageLink.SuspendLayout();
			this.SuspendLayout();
			// 
			// navegacao
			// 
			this.navegacao.Cadastro = this.FconteudoWebNegocio;
			this.navegacao.EditControlado = this.txtCodigo;
			this.navegacao.Location = new System.Drawing.Point(463, 50);
			this.navegacao.Size = new System.Drawing.Size(91, 303);
			this.navegacao.OnBotaoExcluirPressionado += new System.EventHandler(this.navegacao_OnBotaoExcluirPressionado);
			this.navegacao.AntesDeSalvar += new System.EventHandler(this.navegacao_AntesDeSalvar);
			this.navegacao.AposIgnorar += new System.EventHandler(this.navegacao_AposIgnorar);
			this.navegacao.AposSalvar += new System.EventHandler(this.navegacao_AposSalvar);
			// 
			// pPrincipal
			// 
			this.pPrincipal.Controls.Add(this.xtraTabControl1);
			this.pPrincipal.Controls.Add(this.label6);
			this.pPrincipal.Controls.Add(this.cbTipo);
			this.pPrincipal.Controls.Add(this.btnVizualizar);
			this.pPrincipal.Controls.Add(this.txtDescricao);
			this.pPrincipal.Controls.Add(this.label3);
			this.pPrincipal.Controls.Add(this.txtDataAlteracao);
			this.pPrincipal.Controls.Add(this.label2);
			this.pPrincipal.Controls.Add(this.txtCodigo);
			this.pPrincipal.Controls.Add(this.label1);
			this.pPrincipal.Size = new System.Drawing.Size(463, 303);
			// 
			// pPesquisa
			// 
			this.pPesquisa.Size = new System.Drawing.Size(554, 50);
			this.btnProcurar.Click += new System.EventHandler(this.btnProcurar_Click);
			// 
			// txtPesquisa
			// 
			this.txtPesquisa.MaxLength = 6;
			// 
			// txtDescricao
			// 
			this.txtDescricao.Location = new System.Drawing.Point(16, 69);
			this.txtDescricao.MaxLength = 500;
			this.txtDescricao.Name = "txtDescricao";
			this.txtDescricao.Size = new System.Drawing.Size(425, 20);
			this.txtDescricao.TabIndex = 11;
			this.txtDescricao.TextChanged += new System.EventHandler(this.txtCodigo_TextChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(16, 53);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(55, 13);
			this.label3.TabIndex = 10;
			this.label3.Text = "Descrição";
			// 
			// txtDataAlteracao
			// 
			this.txtDataAlteracao.Enabled = false;
			this.txtDataAlteracao.Location = new System.Drawing.Point(270, 29);
			this.txtDataAlteracao.Name = "txtDataAlteracao";
			this.txtDataAlteracao.Size = new System.Drawing.Size(171, 20);
			this.txtDataAlteracao.TabIndex = 9;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(267, 13);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(92, 13);
			this.label2.TabIndex = 8;
			this.label2.Text = "Data de alteração";
			// 
			// txtCodigo
			// 
			this.txtCodigo.Enabled = false;
			this.txtCodigo.Location = new System.Drawing.Point(16, 29);
			this.txtCodigo.MaxLength = 6;
			this.txtCodigo.Name = "txtCodigo";
			this.txtCodigo.Size = new System.Drawing.Size(86, 20);
			this.txtCodigo.TabIndex = 7;
			this.txtCodigo.TextChanged += new System.EventHandler(this.txtCodigo_TextChanged);
			this.txtCodigo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCodigo_KeyDown);
			this.txtCodigo.Validating += new System.ComponentModel.CancelEventHandler(this.txtCodigo_Validating);
			this.txtCodigo.Validated += new System.EventHandler(this.txtCodigo_Validated);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(16, 13);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(40, 13);
			this.label1.TabIndex = 6;
			this.label1.Text = "Código";
			// 
			// txtArqPrincipal
			// 
			this.txtArqPrincipal.Location = new System.Drawing.Point(15, 68);
			this.txtArqPrincipal.Multiline = true;
			this.txtArqPrincipal.Name = "txtArqPrincipal";
			this.txtArqPrincipal.ReadOnly = true;
			this.txtArqPrincipal.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtArqPrincipal.Size = new System.Drawing.Size(413, 55);
			this.txtArqPrincipal.TabIndex = 13;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(12, 43);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(88, 13);
			this.label5.TabIndex = 12;
			this.label5.Text = "Arquivo principal:";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(12, 14);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(117, 13);
			this.label4.TabIndex = 15;
			this.label4.Text = "Pasta com o conteúdo:";
			// 
			// btnPastaConteudo
			// 
			this.btnPastaConteudo.Image = global::MIT_MAN.Properties.Resources.web_16;
			this.btnPastaConteudo.Location = new System.Drawing.Point(135, 8);
			this.btnPastaConteudo.Name = "btnPastaConteudo";
			this.btnPastaConteudo.Size = new System.Drawing.Size(147, 25);
			this.btnPastaConteudo.TabIndex = 17;
			this.btnPastaConteudo.Text = "Selecionar Nova Pasta";
			this.btnPastaConteudo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnPastaConteudo.UseVisualStyleBackColor = true;
			this.btnPastaConteudo.Click += new System.EventHandler(this.btnPastaConteudo_Click);
			// 
			// btnArquivoPrincipal
			// 
			this.btnArquivoPrincipal.Enabled = false;
			this.btnArquivoPrincipal.Image = global::MIT_MAN.Properties.Resources.write_16;
			this.btnArquivoPrincipal.Location = new System.Drawing.Point(135, 37);
			this.btnArquivoPrincipal.Name = "btnArquivoPrincipal";
			this.btnArquivoPrincipal.Size = new System.Drawing.Size(147, 25);
			this.btnArquivoPrincipal.TabIndex = 18;
			this.btnArquivoPrincipal.Text = "Selecionar Arquivo";
			this.btnArquivoPrincipal.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnArquivoPrincipal.UseVisualStyleBackColor = true;
			this.btnArquivoPrincipal.Click += new System.EventHandler(this.btnArquivoPrincipal_Click);
			// 
			// folderBrowserDialog
			// 
			this.folderBrowserDialog.Description = "Selecione a pasta para integração";
			// 
			// FconteudoWebNegocio
			// 
			this.FconteudoWebNegocio.CamposCadastro = "*";
			this.FconteudoWebNegocio.CamposListaRegistro = "*";
			this.FconteudoWebNegocio.Chave = "WEB_CODIGO";
			this.FconteudoWebNegocio.Codigo = "WEB_CODIGO";
			this.FconteudoWebNegocio.Conexao = null;
			this.FconteudoWebNegocio.ControleTransacionalViaSQLTransaction = true;
			this.FconteudoWebNegocio.Filtro = null;
			this.FconteudoWebNegocio.GroupBy = null;
			this.FconteudoWebNegocio.IndiceAtual = "";
			this.FconteudoWebNegocio.Join = null;
			this.FconteudoWebNegocio.MensagemErroCadastro = null;
			this.FconteudoWebNegocio.NomeCampoSequencial = null;
			this.FconteudoWebNegocio.NovoRegistro = false;
			this.FconteudoWebNegocio.Ordem = "WEB_CODIGO";
			this.FconteudoWebNegocio.RealizaAuditoria = false;
			this.FconteudoWebNegocio.StringConexao = null;
			this.FconteudoWebNegocio.Tabela = "tbConteudoWeb";
			this.FconteudoWebNegocio.TrabalharDesconectado = true;
			this.FconteudoWebNegocio.UltimaExcecao = null;
			this.FconteudoWebNegocio.UltimaPastaTemporariaCriada = null;
			this.FconteudoWebNegocio.UtilizaSP = false;
			this.FconteudoWebNegocio.ValorCampoSequencial = 0;
			this.FconteudoWebNegocio.OnCadastroVazio += new System.EventHandler(this.FconteudoWebNegocio_OnCadastroVazio);
			this.FconteudoWebNegocio.OnDadoAtualizado += new System.EventHandler(this.FconteudoWebNegocio_OnDadoAtualizado);
			this.FconteudoWebNegocio.OnErroCadastro += new System.EventHandler(this.FconteudoWebNegocio_OnErroCadastro);
			this.FconteudoWebNegocio.OnErroConexao += new System.EventHandler(this.FconteudoWebNegocio_OnErroConexao);
			// 
			// btnVizualizar
			// 
			this.btnVizualizar.Image = global::MIT_MAN.Properties.Resources.lupa;
			this.btnVizualizar.Location = new System.Drawing.Point(301, 110);
			this.btnVizualizar.Name = "btnVizualizar";
			this.btnVizualizar.Size = new System.Drawing.Size(140, 25);
			this.btnVizualizar.TabIndex = 0;
			this.btnVizualizar.Text = "Visualizar";
			this.btnVizualizar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnVizualizar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnVizualizar.UseVisualStyleBackColor = true;
			this.btnVizualizar.Click += new System.EventHandler(this.btnVizualizar_Click);
			// 
			// cbTipo
			// 
			this.cbTipo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbTipo.FormattingEnabled = true;
			this.cbTipo.Items.AddRange(new object[] {
            "Conteúdo local",
            "Link"});
			this.cbTipo.Location = new System.Drawing.Point(16, 110);
			this.cbTipo.Name = "cbTipo";
			this.cbTipo.Size = new System.Drawing.Size(192, 21);
			this.cbTipo.TabIndex = 19;
			this.cbTipo.SelectedIndexChanged += new System.EventHandler(this.cbTipo_SelectedIndexChanged);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(16, 94);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(91, 13);
			this.label6.TabIndex = 20;
			this.label6.Text = "Tipo de conteúdo";
			// 
			// txtLink
			// 
			this.txtLink.Location = new System.Drawing.Point(12, 30);
			this.txtLink.MaxLength = 1024;
			this.txtLink.Multiline = true;
			this.txtLink.Name = "txtLink";
			this.txtLink.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtLink.Size = new System.Drawing.Size(416, 89);
			this.txtLink.TabIndex = 21;
			this.txtLink.Text = "http://";
			this.txtLink.TextChanged += new System.EventHandler(this.txtCodigo_TextChanged);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(12, 14);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(27, 13);
			this.label7.TabIndex = 22;
			this.label7.Text = "Link";
			// 
			// xtraTabControl1
			// 
			this.xtraTabControl1.Controls.Add(this.pageLocal);
			this.xtraTabControl1.Location = new System.Drawing.Point(12, 139);
			this.xtraTabControl1.Name = "xtraTabControl1";
			this.xtraTabControl1.SelectedIndex = 0;
			this.xtraTabControl1.Size = new System.Drawing.Size(445, 161);
			this.xtraTabControl1.TabIndex = 23;
			// 
			// pageLocal
			// 
			this.pageLocal.Controls.Add(this.btnEditarWebSite);
			this.pageLocal.Controls.Add(this.btnPastaConteudo);
			this.pageLocal.Controls.Add(this.label4);
			this.pageLocal.Controls.Add(this.label5);
			this.pageLocal.Controls.Add(this.txtArqPrincipal);
			this.pageLocal.Controls.Add(this.btnArquivoPrincipal);
			this.pageLocal.Location = new System.Drawing.Point(4, 22);
			this.pageLocal.Name = "pageLocal";
			this.pageLocal.Size = new System.Drawing.Size(437, 135);
			this.pageLocal.TabIndex = 0;
			this.pageLocal.Text = "Conteúdo local";
			// 
			// btnEditarWebSite
			// 
			this.btnEditarWebSite.Image = global::MIT_MAN.Properties.Resources.editConteudoWeb;
			this.btnEditarWebSite.Location = new System.Drawing.Point(288, 8);
			this.btnEditarWebSite.Name = "btnEditarWebSite";
			this.btnEditarWebSite.Size = new System.Drawing.Size(140, 25);
			this.btnEditarWebSite.TabIndex = 19;
			this.btnEditarWebSite.Text = "Editar WebSite";
			this.btnEditarWebSite.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnEditarWebSite.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnEditarWebSite.UseVisualStyleBackColor = true;
			this.btnEditarWebSite.Click += new System.EventHandler(this.btnEditarWebSite_Click);
			// 
			// pageLink
			// 
			this.pageLink.Controls.Add(this.txtLink);
			this.pageLink.Controls.Add(this.label7);
			this.pageLink.Location = new System.Drawing.Point(0, 0);
			this.pageLink.Name = "pageLink";
			this.pageLink.Size = new System.Drawing.Size(439, 133);
			this.pageLink.TabIndex = 0;
			this.pageLink.Text = "Link";
			// 
			// btnImportar
			// 
			this.btnImportar.Image = global::MIT_MAN.Properties.Resources.import;
			this.btnImportar.Location = new System.Drawing.Point(470, 265);
			this.btnImportar.Name = "btnImportar";
			this.btnImportar.Size = new System.Drawing.Size(75, 25);
			this.btnImportar.TabIndex = 9;
			this.btnImportar.Text = "Importar";
			this.btnImportar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnImportar.UseVisualStyleBackColor = true;
			this.btnImportar.Click += new System.EventHandler(this.btnImportar_Click);
			// 
			// BtnExportar
			// 
			this.BtnExportar.Image = global::MIT_MAN.Properties.Resources.export;
			this.BtnExportar.Location = new System.Drawing.Point(470, 236);
			this.BtnExportar.Name = "BtnExportar";
			this.BtnExportar.Size = new System.Drawing.Size(75, 25);
			this.BtnExportar.TabIndex = 8;
			this.BtnExportar.Text = "Exportar";
			this.BtnExportar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.BtnExportar.UseVisualStyleBackColor = true;
			this.BtnExportar.Click += new System.EventHandler(this.BtnExportar_Click);
			// 
			// frCadConteudoWeb
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CamposPesquisaAvancada = "WEB_CODIGO [Código], WEB_DESCRICAO [Descrição]";
			this.ClientSize = new System.Drawing.Size(554, 375);
			this.Controls.Add(this.btnImportar);
			this.Controls.Add(this.BtnExportar);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frCadConteudoWeb";
			this.Text = "Cadastro de conteúdo Web";
			this.Load += new System.EventHandler(this.frCadConteudoWeb_Load);
			this.Controls.SetChildIndex(this.pPesquisa, 0);
			this.Controls.SetChildIndex(this.navegacao, 0);
			this.Controls.SetChildIndex(this.pPrincipal, 0);
			this.Controls.SetChildIndex(this.BtnExportar, 0);
			this.Controls.SetChildIndex(this.btnImportar, 0);
			this.pPrincipal.ResumeLayout(false);
			this.pPrincipal.PerformLayout();
			this.pPesquisa.ResumeLayout(false);
			this.pPesquisa.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.xtraTabControl1.ResumeLayout(false);
			this.pageLocal.ResumeLayout(false);
			this.pageLocal.PerformLayout();
			this.pageLink.ResumeLayout(false);
			this.pageLink.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
