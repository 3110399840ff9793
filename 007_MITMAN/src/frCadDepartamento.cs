/*
 * A Windows Forms screen for registering departments, built on frCadastroPadrao. A Departamento
 * data component is bound to the navigation control; its events fill or clear the controls. Before
 * each save, navegacao_AntesDeSalvar copies the controls back into the entity, validates it and
 * renames the linked MIT-player light records. The media and preferential-time fields take part
 * only in multi-department mode with preferential passwords on, read from a static configuration
 * that the constructor loads. Load applies integration-mode and access locks, and separate buttons
 * delete dependent records, import through a grid dialog, or zip each department with its
 * configuration.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Alnolor.Componentes;
using Logger = Alnolor.Componentes.Logger;
using Alnolor.MIT.Comuns;
using Alnolor.MIT.MobileLib;
using Alnolor.MIT.Comuns.Enumerates;
using Alnolor.MIT.MobileLib.Enumerates;
using Alnolor.MIT.Comuns.Telas;
using Alnolor.MIT.Comuns.VO;

namespace MIT_MAN
{
	public class frCadDepartamento : frCadastroPadrao
	{
		/// <summary>
		/// Static, so it is shared by every open instance of this form; each constructor reloads
		/// it. MultiDepartamentoUtilizavel reads it on every display and save.
		/// </summary>
		private static ConfiguracaoVO _configuracaoVO;

		private TextBox txtDescricaoDepartamento;

		private Label label3;

		private TextBox txtDataAlteracaoDepartamento;

		private Label label2;

		private TextBox txtCodigoDepartamento;

		private Label label1;

		/// <summary>
		/// Data component set as navegacao.Cadastro in InitializeComponent. Its OnCadastroVazio,
		/// OnDadoAtualizado and OnErroCadastro events drive the controls, and its Entidade holds
		/// the values written on save.
		/// </summary>
		private Departamento departamento;

		private Panel pnConfiguracaoSenha;

		private CheckBox ckExibirEndereco;

		private Label label8;

		private NumericUpDown edTempoSenha;

		private Label label7;

		private GroupBox grpPiscar;

		private CheckBox ckPiscaSenha;

		private CheckBox ckPiscaDepto;

		private TextBox txtLegendaBalanca;

		private Label label5;

		private TextBox txtLegendaTeclado;

		private Label label4;

		private CheckBox ckExibeDisplayConsumidor;

		private Label lbMidiaTotem;

		private ComboBox cbMidiaTotem;

		private Label lbTempoPreferencialMin;

		private NumericUpDown edTempoMinimoPreferencial;

		private Label lbTempoMinimoPreferencial;

		private Button btnImportar;

		private Button BtnExportar;

		private IContainer components;

		public frCadDepartamento()
		{
			try
			{
				InitializeComponent();
				// The base navigation keeps this text as its delete message;
				// navegacao_OnBotaoExcluirPressionado shows the same wording in its own prompt.
				this.navegacao.MensagemExcluir = "Ao apagar um departamento, todos os items, balanças e mit-players vinculados a ele também serão apagados! Confirma?";
				// If this call throws, the error is logged and shown, and _configuracaoVO keeps
				// whatever an earlier instance loaded.
				_configuracaoVO = FuncoesGerais.ObtemConfiguracaoParaForm();
			}
			catch (Exception exception)
			{
				LoggerApp.GeraLogBD(InformacoesMIT.LojaLogadaConnectionString, InformacoesMIT.LojaLogada, MethodBase.GetCurrentMethod().Name, exception.Message, Logger.CategoriaLogAplicacao.Erro);
				Mensagem.Erro(this, "Ocorreu um erro: " + exception.Message);
			}
		}

		/// <summary>
		/// Runs when the data component has no record. Blank fields and defaults are shown: legends
		/// "Teclado"/"Balança", department blink off, password blink on, display time at its
		/// minimum of 3.
		/// </summary>
		private void Departamento_OnCadastroVazio(object sender, EventArgs e)
		{
			this.txtCodigoDepartamento.Text = string.Empty;
			this.txtDescricaoDepartamento.Text = string.Empty;
			this.txtDataAlteracaoDepartamento.Text = string.Empty;
			this.cbMidiaTotem.SelectedIndex = -1;
			this.txtLegendaTeclado.Text = "Teclado";
			this.txtLegendaBalanca.Text = "Balança";
			this.ckPiscaDepto.Checked = false;
			this.ckPiscaSenha.Checked = true;
			this.ckExibirEndereco.Checked = true;
			this.edTempoSenha.Text = this.edTempoSenha.Minimum.ToString();
			this.edTempoMinimoPreferencial.Value = this.edTempoMinimoPreferencial.Minimum;
		}

		/// <summary>
		/// Copies the current entity into the controls. The media and preferential-time controls
		/// are first disabled and cleared, then re-enabled and filled only in multi-department
		/// mode.
		/// </summary>
		private void AtualizaInterface()
		{
			this.txtCodigoDepartamento.Text = this.departamento.Codigo;
			this.txtDescricaoDepartamento.Text = this.departamento.Entidade.Nome;
			this.txtDataAlteracaoDepartamento.Text = this.departamento.Entidade.Data.ToString("dd/MM/yyyy - HH:mm:ss");
			this.txtLegendaTeclado.Text = this.departamento.Entidade.LegendaTeclado;
			this.txtLegendaBalanca.Text = this.departamento.Entidade.LegendaBalanca;
			this.ckPiscaDepto.Checked = this.departamento.Entidade.PiscaDepto;
			this.ckPiscaSenha.Checked = this.departamento.Entidade.PiscaSenha;
			// A NumericUpDown throws when Value is below Minimum, so a stored 0 is shown as 3.
			this.edTempoSenha.Value = Math.Max(this.departamento.Entidade.TempoExibirSenha, this.edTempoSenha.Minimum);
			this.ckExibirEndereco.Checked = this.departamento.Entidade.ExibeEndereco;
			this.ckExibeDisplayConsumidor.Checked = this.departamento.Entidade.ExibeSenhaDisplayConsumidor;
			this.cbMidiaTotem.SelectedIndex = -1;
			// Chained assignment: all five controls end up disabled.
			this.cbMidiaTotem.Enabled = (this.lbMidiaTotem.Enabled = (this.edTempoMinimoPreferencial.Enabled = (this.lbTempoMinimoPreferencial.Enabled = (this.lbTempoPreferencialMin.Enabled = false))));
			if (this.MultiDepartamentoUtilizavel())
			{
				this.lbMidiaTotem.Enabled = (this.cbMidiaTotem.Enabled = (this.edTempoMinimoPreferencial.Enabled = (this.lbTempoMinimoPreferencial.Enabled = (this.lbTempoPreferencialMin.Enabled = true))));
				// Image media become (Descricao, Sequencial) pairs, so SelectedValue holds the
				// media sequence that is saved as MidiaVinculada.
				IEnumerable<MidiaVO> enumerable = FuncoesGerais.ObtemMidiasParaForm(TipoMidia.Imagem);
				if (enumerable != null)
				{
					List<KeyValuePair<string, int>> list = new List<KeyValuePair<string, int>>();
					using (IEnumerator<MidiaVO> enumerator = enumerable.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							MidiaVO current = enumerator.Current;
							list.Add(new KeyValuePair<string, int>(current.Descricao, current.Sequencial));
						}
					}
					this.cbMidiaTotem.DataSource = list;
					this.cbMidiaTotem.DisplayMember = "Key";
					this.cbMidiaTotem.ValueMember = "Value";
					if (this.departamento.Entidade.MidiaVinculada.HasValue)
					{
						this.cbMidiaTotem.SelectedValue = this.departamento.Entidade.MidiaVinculada;
					}
					else
					{
						this.cbMidiaTotem.SelectedValue = -1;
					}
				}
				// With no stored time, the spinner keeps its previous value.
				if (this.departamento.Entidade.TempoMinimoPreferencial.HasValue)
				{
					this.edTempoMinimoPreferencial.Value = this.departamento.Entidade.TempoMinimoPreferencial.Value;
				}
			}
		}

		private void Departamento_OnDadoAtualizado(object sender, EventArgs e)
		{
			this.AtualizaInterface();
		}

		private void Departamento_OnErroCadastro(object sender, EventArgs e)
		{
			// SQL Server error 547 is a constraint conflict, which is reported as related records
			// blocking the delete. Non-SQL failures, or a missing exception, are treated as a
			// connection error.
			if (this.departamento.UltimaExcecao != null && this.departamento.UltimaExcecao is SqlException && (this.departamento.UltimaExcecao as SqlException).Errors.Count > 0)
			{
				int number = (this.departamento.UltimaExcecao as SqlException).Errors[0].Number;
				if (number == 547)
				{
					MessageBox.Show("Não é possível excluir pois existem registros relacionados.", "Erro");
				}
				else
				{
					MessageBox.Show("Ocorreu um erro durante o processo:\n\n Erro: {0}\n\nErro: " + this.departamento.UltimaExcecao.Message, "Erro");
				}
			}
			else
			{
				ErroConexao();
			}
		}

		/// <summary>
		/// Raised by the navigation before it saves. It writes every control into the entity, then
		/// sets CancelaProximaAcao to stop the save when validation fails.
		/// </summary>
		private void navegacao_AntesDeSalvar(object sender, EventArgs e)
		{
			this.departamento.Codigo = this.txtCodigoDepartamento.Text;
			this.departamento.Entidade.Nome = this.txtDescricaoDepartamento.Text;
			this.departamento.Entidade.PiscaDepto = this.ckPiscaDepto.Checked;
			this.departamento.Entidade.PiscaSenha = this.ckPiscaSenha.Checked;
			this.departamento.Entidade.TempoExibirSenha = (int)this.edTempoSenha.Value;
			this.departamento.Entidade.LegendaBalanca = this.txtLegendaBalanca.Text.Trim();
			this.departamento.Entidade.LegendaTeclado = this.txtLegendaTeclado.Text.Trim();
			this.departamento.Entidade.ExibeEndereco = this.ckExibirEndereco.Checked;
			this.departamento.Entidade.ExibeSenhaDisplayConsumidor = this.ckExibeDisplayConsumidor.Checked;
			// Both are cleared first, so outside multi-department mode the saved record always has
			// no media and no preferential time.
			this.departamento.Entidade.MidiaVinculada = null;
			this.departamento.Entidade.TempoMinimoPreferencial = null;
			if (this.MultiDepartamentoUtilizavel())
			{
				if (this.cbMidiaTotem.SelectedIndex != -1)
				{
					this.departamento.Entidade.MidiaVinculada = Convert.ToInt32(this.cbMidiaTotem.SelectedValue);
				}
				this.departamento.Entidade.TempoMinimoPreferencial = (int)this.edTempoMinimoPreferencial.Value;
			}
			this.navegacao.CancelaProximaAcao = !this.ValidaRegistro();
			if (!this.navegacao.CancelaProximaAcao)
			{
				// Runs only for a valid record, before the base save, so the players get the new
				// description even if the save later fails.
				this.TrataMitPlayerLightComDeptoAssociado();
			}
		}

		/// <summary>
		/// Only a null or empty name is rejected; a name of spaces passes.
		/// </summary>
		private bool ValidaRegistro()
		{
			bool result = true;
			if (string.IsNullOrEmpty(this.departamento.Entidade.Nome))
			{
				MessageBox.Show("É necessário uma descrição para o departamento", "Erro");
				result = false;
			}
			return result;
		}

		private void txtDescricaoDepartamento_KeyPress(object sender, KeyPressEventArgs e)
		{
			this.navegacao.EstadoInsercaoEdicao();
		}

		/// <summary>
		/// The current code is captured, two-digit padded, before Localiza moves the cursor. If the
		/// search fails, the previous record is located again before the message. Example: current
		/// "7" becomes "07".
		/// </summary>
		public override void PesquisaCodigo(string Codigo)
		{
			string arg = $"{Convert.ToInt32(this.departamento.Codigo):00}";
			string text = $"{Codigo}";
			if (!this.departamento.Localiza("DPT_CODIGO", text))
			{
				this.departamento.Localiza("DPT_CODIGO", arg);
				MessageBox.Show("Código não encontrado!!!", "Erro");
			}
			this.navegacao.EstadoNavegacao();
		}

		private void btnProcurar_Click(object sender, EventArgs e)
		{
			try
			{
				// Non-numeric or overflowing text throws and lands in the catch below. "5" is
				// searched as "05".
				int value = Convert.ToInt32(this.txtPesquisa.Text);
				string text = $"{value:00}";
				PesquisaCodigo(text);
			}
			catch
			{
				MessageBox.Show("Código inválido!!!", "Erro");
			}
		}

		private void txtCodigoDepartamento_Validated(object sender, EventArgs e)
		{
			// Once the code passes validation the box is locked, so the key cannot be changed
			// afterwards.
			this.txtCodigoDepartamento.Enabled = false;
		}

		private void txtCodigoDepartamento_Validating(object sender, CancelEventArgs e)
		{
			// FazValidacoesCodigo returns true to cancel. A code that passes is normalised to two
			// digits, e.g. "3" becomes "03".
			e.Cancel = FazValidacoesCodigo(this.departamento, this.txtCodigoDepartamento, errorProvider);
			if (!e.Cancel && this.txtCodigoDepartamento.Text.Trim() != string.Empty)
			{
				this.txtCodigoDepartamento.Text = $"{Convert.ToInt32(this.txtCodigoDepartamento.Text):00}";
			}
		}

		private void txtDescricaoDepartamento_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
			{
				this.navegacao.EstadoInsercaoEdicao();
			}
		}

		private void navegacao_AposSalvar(object sender, EventArgs e)
		{
			this.AtualizaInterface();
			this.navegacao.EstadoNavegacao();
		}

		private void frCadDepartamento_Load(object sender, EventArgs e)
		{
			VerificaModoPesquisaDepartamento();
			ConfiguraBotoes(TipoAcessoEnum.FazerOutraCoisa);
		}

		/// <summary>
		/// The first configuration record decides integration mode. Any mode other than normal
		/// disables delete, ignore, insert and save, moves to the first record and locks the key
		/// and description fields. Access then enables the password panel; if that panel is usable
		/// while the description is locked, save and ignore come back so that only the panel's
		/// settings can be edited.
		/// </summary>
		public void VerificaModoPesquisaDepartamento()
		{
			using (Configuracao configuracao = new Configuracao())
			{
				configuracao.Primeiro();
				if (configuracao.Entidade.Integracao != TipoIntegracao.TIPO_INTEGRACAO_NORMAL)
				{
					this.navegacao.ConfigBotoesNavegacao = new EstadoBotoesNavegacao
					{
						botaoExcluir = false,
						botaoIgnorar = false,
						botaoInclusao = false,
						botaoSalvar = false
					};
					this.navegacao.FazPrimeiro();
					this.txtCodigoDepartamento.Enabled = false;
					this.txtDescricaoDepartamento.Enabled = false;
					this.txtDataAlteracaoDepartamento.Enabled = false;
				}
			}
			this.pnConfiguracaoSenha.Enabled = InformacoesMIT.VerificaAcesso(TipoAcessoEnum.FazerOutraCoisa);
			if (this.pnConfiguracaoSenha.Enabled && !this.txtDescricaoDepartamento.Enabled)
			{
				this.navegacao.ConfigBotoesNavegacao = new EstadoBotoesNavegacao
				{
					botaoExcluir = false,
					botaoIgnorar = true,
					botaoInclusao = false,
					botaoSalvar = true
				};
			}
		}

		private void ckPisca_CheckedChanged(object sender, EventArgs e)
		{
			this.navegacao.EstadoInsercaoEdicao();
		}

		private void edTempoSenha_ValueChanged(object sender, EventArgs e)
		{
			this.navegacao.EstadoInsercaoEdicao();
		}

		/// <summary>
		/// Leaving the spinner empty would leave no valid text, so the minimum (3) is written back.
		/// </summary>
		private void edTempoSenha_Leave(object sender, EventArgs e)
		{
			if ((sender as NumericUpDown).Text.Length == 0)
			{
				(sender as NumericUpDown).Text = (sender as NumericUpDown).Minimum.ToString();
			}
		}

		private void txtCodigoDepartamento_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Only digits and control keys such as Backspace reach the box.
			if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
			{
				e.Handled = true;
			}
		}

		private void txtLegendaTeclado_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
			{
				this.navegacao.EstadoInsercaoEdicao();
			}
		}

		private void txtLegendaTeclado_KeyPress(object sender, KeyPressEventArgs e)
		{
			this.navegacao.EstadoInsercaoEdicao();
		}

		/// <summary>
		/// A code longer than 2 characters either makes the navigation ignore the edit (Yes,
		/// returns false) or sets an error and returns true so validation is cancelled (No).
		/// </summary>
		private bool CodigoExecedeuTamanho()
		{
			bool result = false;
			if (this.txtCodigoDepartamento.Text.Length > 2)
			{
				if (MessageBox.Show("Limite de códigos excedidos Deseja ignorar?", "Erro", MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					this.navegacao.FazIgnorar();
				}
				else
				{
					errorProvider.SetError(this.txtCodigoDepartamento, "Limite de códigos excedidos");
					result = true;
				}
			}
			return result;
		}

		/// <summary>
		/// The base key check runs first. The length check only runs when that check passes and the
		/// form is not in insert mode.
		/// </summary>
		private bool FazValidacoesCodigo(Departamento departamento, TextBox txtCodigoDepartamento, ErrorProvider errorProvider)
		{
			bool flag = ValidaChave(departamento, txtCodigoDepartamento, errorProvider, true);
			if (!flag && this.navegacao.StatusNavegacao != StatusNavegacao.Inclusao)
			{
				flag = this.CodigoExecedeuTamanho();
			}
			return flag;
		}

		/// <summary>
		/// Dependent records are deleted and awaited before FazExcluir removes the department
		/// itself. An exception from either step shows the related-records message, and the cursor
		/// is restored in every case.
		/// </summary>
		private async void navegacao_OnBotaoExcluirPressionado(object sender, EventArgs e)
		{
			if (MessageBox.Show("Ao apagar um departamento, todos os items, balanças e mit-players vinculados a ele também serão apagados! Confirma?", this.navegacao.CaptionExcluir, MessageBoxButtons.OKCancel) != DialogResult.Cancel)
			{
				try
				{
					Cursor = Cursors.WaitCursor;
					await this.departamento.DeletaRegistrosQueContemODepartamento();
					this.navegacao.FazExcluir();
				}
				catch
				{
					MessageBox.Show("Não é possível excluir pois existem registros relacionados.", "Erro");
				}
				finally
				{
					Cursor = Cursors.Default;
				}
			}
		}

		/// <summary>
		/// Both the multi-department send type and the preferential-password flag must be set.
		/// </summary>
		private bool MultiDepartamentoUtilizavel()
		{
			return _configuracaoVO.TipoEnvioSenha == TipoEnvioSenhaEnum.TTMultiDpto && _configuracaoVO.AtivaSenhaPreferencial;
		}

		/// <summary>
		/// Finds the MIT-player light records linked to this department code and, for each one,
		/// points the component at it, sets the logged-in store, updates the department description
		/// and refreshes its date by sequence.
		/// </summary>
		private void TrataMitPlayerLightComDeptoAssociado()
		{
			using (MITPlayerLight mITPlayerLight = new MITPlayerLight())
			{
				mITPlayerLight.StringConexao = InformacoesMIT.LojaLogadaConnectionString;
				int num = Convert.ToInt32(this.departamento.Codigo);
				List<MitPlayerLightVO> list = mITPlayerLight.ListaMitPlayersLightPorDepartamentoAssociado(num).ToList();
				if (list.Count > 0)
				{
					foreach (MitPlayerLightVO item in list)
					{
						mITPlayerLight.Codigo = item.Codigo;
						mITPlayerLight.Entidade.CodigoLoja = InformacoesMIT.LojaLogada;
						// The description comes from the text box untrimmed, unlike the legends
						// saved in navegacao_AntesDeSalvar.
						mITPlayerLight.AtualizaDepartamento(Convert.ToInt32(item.Codigo), this.txtDescricaoDepartamento.Text);
						mITPlayerLight.AtualizaData(item.Sequencial);
					}
				}
			}
		}

		private void ckExibeDisplayConsumidor_CheckedChanged(object sender, EventArgs e)
		{
			this.navegacao.EstadoInsercaoEdicao();
		}

		private void edTempoMinimoPreferencial_ValueChanged(object sender, EventArgs e)
		{
			this.navegacao.EstadoInsercaoEdicao();
		}

		private void cbMidiaTotem_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.navegacao.EstadoInsercaoEdicao();
		}

		private void btnImportar_Click(object sender, EventArgs e)
		{
			// Import opens only while browsing or empty (the states that Inclusao and Edicao name
			// in StatusNavegacao), not during insert or edit. A successful import moves to the last
			// record.
			if (this.navegacao.StatusNavegacao != StatusNavegacao.Inclusao && this.navegacao.StatusNavegacao != StatusNavegacao.Edicao)
			{
				MessageBox.Show("Termine a edição do registro antes de efetuar a importação", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			// The dialog is modal. The navigation moves to the last record only when the dialog
			// reports success.
			using (frImportaGrade frImportaGrade = new frImportaGrade(TipoImportacao.tpDepartamento))
			{
				frImportaGrade.ShowDialog();
				if (frImportaGrade.ImportadoComSucesso)
				{
					this.navegacao.FazUltimo();
				}
			}
		}

		/// <summary>
		/// For each department, a folder Loja{store}\Exportacao_Departamento_{code} under
		/// EXPORTACAO is rebuilt, DadosExportacao.xml is written into it, its files are zipped
		/// beside it as {folder}.zip, and the folder is removed. The form stays disabled during the
		/// run and the finally block re-enables it, including on the early return. Example: code
		/// "07" gives Exportacao_Departamento_7.zip.
		/// </summary>
		private void BtnExportar_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show("Deseja prosseguir com a exportação?", "Atenção!!!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
			{
				return;
			}
			frWaitScreen frWaitScreen = new frWaitScreen("Aguarde, compactando arquivos...");
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				Enabled = false;
				frWaitScreen.Show();
				Application.DoEvents();
				List<string> list = new List<string>();
				string text = string.Empty;
				List<DepartamentoVO> list2 = FuncoesGerais.ObtemDepartamentos(InformacoesMIT.LojaLogadaConnectionString);
				if (list2 == null || list2.Count == 0)
				{
					frWaitScreen.Close();
					MessageBox.Show("Não há departamentos cadastrados para exportação.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
				foreach (DepartamentoVO item in list2)
				{
					int num = Convert.ToInt32(item.Codigo);
					string nomeArquivo = $"Exportacao_Departamento_{num}";
					string text2 = $"{InfoProduto.AreaSalvacaoDadosComum()}\\EXPORTACAO\\Loja{InformacoesMIT.LojaLogada}\\{nomeArquivo}";
					// Old contents are removed, so files from an earlier run cannot end up in the
					// new zip.
					if (Directory.Exists(text2))
					{
						Directory.Delete(text2, recursive: true);
					}
					if (!Directory.Exists(text2))
					{
						Directory.CreateDirectory(text2);
					}
					DataSet dataSet = ObtemDadosExportacao(num);
					if (File.Exists($"{text2}\\{"DadosExportacao.xml"}"))
					{
						File.Delete($"{text2}\\{"DadosExportacao.xml"}");
					}
					dataSet.WriteXml($"{text2}\\{"DadosExportacao.xml"}");
					string[] files = Directory.GetFiles(text2, "*.*", SearchOption.TopDirectoryOnly);
					foreach (string item2 in files)
					{
						list.Add(item2);
					}
					ZipUtil.AddToZipFile($"{text2}.zip", list, string.Empty, null, false);
					if (Directory.Exists(text2))
					{
						Directory.Delete(text2, recursive: true);
					}
					string text3 = text;
					text = text3 + $"{text2}.zip\n";
					// A new list is started for each department, so every zip holds only its own
					// folder's files.
					list = new List<string>();
				}
				frWaitScreen.Close();
				MessageBox.Show($"Processo finalizado com sucesso. Arquivo(s) gerado(s) na exportação: \n\n {$"{text}.zip"}", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				Process.Start("Explorer", $"{InfoProduto.AreaSalvacaoDadosComum()}\\{"EXPORTACAO"}");
			}
			catch (Exception ex)
			{
				LoggerApp.GeraLogBD(InformacoesMIT.LojaLogadaConnectionString, InformacoesMIT.LojaLogada, MethodBase.GetCurrentMethod().Name, ex.Message, Logger.CategoriaLogAplicacao.Erro);
				frWaitScreen.Close();
				MessageBox.Show("Ocorreu um erro durante o processo:\n\n Erro: {0}" + ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
				Enabled = true;
			}
		}

		/// <summary>
		/// Builds the dataset dsExportacao with three tables: the department rows for the code, the
		/// configuration table and tbUpdConfigura ordered by cfu_versao. Merge copies each query
		/// result into a table with the target name.
		/// </summary>
		private DataSet ObtemDadosExportacao(int codDepto)
		{
			DataSet dataSet = new DataSet("dsExportacao");
			Departamento departamento = new Departamento();
			DataTable dataTable = departamento.ListaRegistros("*", departamento.Tabela, "dpt_codigo = " + codDepto).Tables[0];
			if (dataTable.Rows.Count > 0)
			{
				DataRow dataRow = dataTable.Rows[dataTable.Rows.Count - 1];
				// The linked media is removed from the last returned row before export.
				dataRow["DPT_MIDIA_VINCULADA"] = DBNull.Value;
			}
			dataSet.Tables.Add("tbDepartamento").Merge(dataTable);
			Configuracao configuracao = new Configuracao();
			DataTable dataTable2 = configuracao.ListaRegistros(listaTodosCampos: false).Tables[0];
			dataSet.Tables.Add("tbConfiguracao").Merge(dataTable2);
			DataTable dataTable3 = configuracao.ListaRegistros("*", "tbUpdConfigura", "", "cfu_versao", listaTodosCampos: false).Tables[0];
			dataSet.Tables.Add("tbUpdConfigura").Merge(dataTable3);
			return dataSet;
		}

		/// <summary>
		/// Disposes designer components before the base form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer setup. It configures the data component (table tbDepartamento, key and order
		/// DPT_CODIGO, default entity with display time 3 and password blink on), wires the form
		/// and navigation events, limits the code and search fields to 2 characters and the legends
		/// to 7, and sets the display-time range to 3–10000.
		/// </summary>
		private void InitializeComponent()
		{
			Alnolor.MIT.Comuns.VO.DepartamentoVO departamentoVO = new Alnolor.MIT.Comuns.VO.DepartamentoVO();
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(MIT_MAN.frCadDepartamento));
			this.label1 = new System.Windows.Forms.Label();
			this.txtCodigoDepartamento = new System.Windows.Forms.TextBox();
			this.txtDataAlteracaoDepartamento = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtDescricaoDepartamento = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.departamento = new Alnolor.MIT.Comuns.Departamento();
			this.pnConfiguracaoSenha = new System.Windows.Forms.Panel();
			this.lbTempoPreferencialMin = new System.Windows.Forms.Label();
			this.edTempoMinimoPreferencial = new System.Windows.Forms.NumericUpDown();
			this.lbTempoMinimoPreferencial = new System.Windows.Forms.Label();
			this.lbMidiaTotem = new System.Windows.Forms.Label();
			this.cbMidiaTotem = new System.Windows.Forms.ComboBox();
			this.ckExibeDisplayConsumidor = new System.Windows.Forms.CheckBox();
			this.txtLegendaBalanca = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.txtLegendaTeclado = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.ckExibirEndereco = new System.Windows.Forms.CheckBox();
			this.label8 = new System.Windows.Forms.Label();
			this.edTempoSenha = new System.Windows.Forms.NumericUpDown();
			this.label7 = new System.Windows.Forms.Label();
			this.grpPiscar = new System.Windows.Forms.GroupBox();
			this.ckPiscaSenha = new System.Windows.Forms.CheckBox();
			this.ckPiscaDepto = new System.Windows.Forms.CheckBox();
			this.btnImportar = new System.Windows.Forms.Button();
			this.BtnExportar = new System.Windows.Forms.Button();
			this.pPrincipal.SuspendLayout();
			this.pPesquisa.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.errorProvider).BeginInit();
			this.pnConfiguracaoSenha.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.edTempoMinimoPreferencial).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.edTempoSenha).BeginInit();
			this.grpPiscar.SuspendLayout();
			base.SuspendLayout();
			this.navegacao.Cadastro = this.departamento;
			this.navegacao.EditControlado = this.txtCodigoDepartamento;
			this.navegacao.Location = new System.Drawing.Point(397, 50);
			this.navegacao.Size = new System.Drawing.Size(91, 316);
			this.navegacao.OnBotaoExcluirPressionado += new System.EventHandler(navegacao_OnBotaoExcluirPressionado);
			this.navegacao.AntesDeSalvar += new System.EventHandler(navegacao_AntesDeSalvar);
			this.navegacao.AposSalvar += new System.EventHandler(navegacao_AposSalvar);
			this.pPrincipal.Controls.Add(this.pnConfiguracaoSenha);
			this.pPrincipal.Controls.Add(this.txtDescricaoDepartamento);
			this.pPrincipal.Controls.Add(this.label3);
			this.pPrincipal.Controls.Add(this.txtDataAlteracaoDepartamento);
			this.pPrincipal.Controls.Add(this.label2);
			this.pPrincipal.Controls.Add(this.txtCodigoDepartamento);
			this.pPrincipal.Controls.Add(this.label1);
			this.pPrincipal.Size = new System.Drawing.Size(397, 316);
			this.pPrincipal.TabIndex = 1;
			this.pPesquisa.Size = new System.Drawing.Size(488, 50);
			this.pPesquisa.TabIndex = 0;
			this.btnProcurar.TabIndex = 1;
			this.btnProcurar.Click += new System.EventHandler(btnProcurar_Click);
			this.txtPesquisa.MaxLength = 2;
			this.txtPesquisa.TabIndex = 0;
			this.btnBusca.Location = new System.Drawing.Point(405, 13);
			this.btnBusca.TabIndex = 2;
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(40, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Código";
			this.txtCodigoDepartamento.Enabled = false;
			this.txtCodigoDepartamento.Location = new System.Drawing.Point(12, 25);
			this.txtCodigoDepartamento.MaxLength = 2;
			this.txtCodigoDepartamento.Name = "txtCodigoDepartamento";
			this.txtCodigoDepartamento.Size = new System.Drawing.Size(84, 20);
			this.txtCodigoDepartamento.TabIndex = 0;
			this.txtCodigoDepartamento.KeyPress += new System.Windows.Forms.KeyPressEventHandler(txtCodigoDepartamento_KeyPress);
			this.txtCodigoDepartamento.Validating += new System.ComponentModel.CancelEventHandler(txtCodigoDepartamento_Validating);
			this.txtCodigoDepartamento.Validated += new System.EventHandler(txtCodigoDepartamento_Validated);
			this.txtDataAlteracaoDepartamento.Enabled = false;
			this.txtDataAlteracaoDepartamento.Location = new System.Drawing.Point(266, 25);
			this.txtDataAlteracaoDepartamento.Name = "txtDataAlteracaoDepartamento";
			this.txtDataAlteracaoDepartamento.Size = new System.Drawing.Size(126, 20);
			this.txtDataAlteracaoDepartamento.TabIndex = 1;
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(263, 9);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(92, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "Data de alteração";
			this.txtDescricaoDepartamento.Location = new System.Drawing.Point(12, 68);
			this.txtDescricaoDepartamento.MaxLength = 40;
			this.txtDescricaoDepartamento.Name = "txtDescricaoDepartamento";
			this.txtDescricaoDepartamento.Size = new System.Drawing.Size(380, 20);
			this.txtDescricaoDepartamento.TabIndex = 2;
			this.txtDescricaoDepartamento.KeyDown += new System.Windows.Forms.KeyEventHandler(txtDescricaoDepartamento_KeyDown);
			this.txtDescricaoDepartamento.KeyPress += new System.Windows.Forms.KeyPressEventHandler(txtDescricaoDepartamento_KeyPress);
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(12, 52);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(55, 13);
			this.label3.TabIndex = 4;
			this.label3.Text = "Descrição";
			this.departamento.CamposCadastro = "*";
			this.departamento.CamposListaRegistro = "*";
			this.departamento.Chave = "DPT_CODIGO";
			this.departamento.Codigo = null;
			this.departamento.Conexao = null;
			this.departamento.ControleTransacionalViaSQLTransaction = true;
			departamentoVO.Codigo = null;
			departamentoVO.Data = new DateTime(0L);
			departamentoVO.ExibeEndereco = false;
			departamentoVO.ExibeSenhaDisplayConsumidor = false;
			departamentoVO.LegendaBalanca = "";
			departamentoVO.LegendaTeclado = "";
			departamentoVO.MidiaVinculada = null;
			departamentoVO.Nome = null;
			departamentoVO.PiscaDepto = false;
			departamentoVO.PiscaSenha = true;
			departamentoVO.Sequencial = 0;
			departamentoVO.TempoExibirSenha = 3;
			departamentoVO.TempoMinimoPreferencial = null;
			departamentoVO.UltimaSenhaGerada = "0";
			departamentoVO.UltimaSenhaNormal = "";
			departamentoVO.UltimaSenhaPreferencial = "";
			departamentoVO.UltimaSenhaPreferencialMais = "";
			this.departamento.Entidade = departamentoVO;
			this.departamento.Filtro = null;
			this.departamento.GroupBy = null;
			this.departamento.IndiceAtual = "";
			this.departamento.Join = null;
			this.departamento.MensagemErroCadastro = null;
			this.departamento.NomeCampoSequencial = null;
			this.departamento.NovoRegistro = false;
			this.departamento.Ordem = "DPT_CODIGO";
			this.departamento.RealizaAuditoria = false;
			this.departamento.StringConexao = null;
			this.departamento.Tabela = "tbDepartamento";
			this.departamento.TrabalharDesconectado = true;
			this.departamento.UltimaExcecao = null;
			this.departamento.UtilizaSP = false;
			this.departamento.ValorCampoSequencial = 0;
			this.departamento.OnCadastroVazio += new System.EventHandler(Departamento_OnCadastroVazio);
			this.departamento.OnDadoAtualizado += new System.EventHandler(Departamento_OnDadoAtualizado);
			this.departamento.OnErroCadastro += new System.EventHandler(Departamento_OnErroCadastro);
			this.pnConfiguracaoSenha.Controls.Add(this.lbTempoPreferencialMin);
			this.pnConfiguracaoSenha.Controls.Add(this.edTempoMinimoPreferencial);
			this.pnConfiguracaoSenha.Controls.Add(this.lbTempoMinimoPreferencial);
			this.pnConfiguracaoSenha.Controls.Add(this.lbMidiaTotem);
			this.pnConfiguracaoSenha.Controls.Add(this.cbMidiaTotem);
			this.pnConfiguracaoSenha.Controls.Add(this.ckExibeDisplayConsumidor);
			this.pnConfiguracaoSenha.Controls.Add(this.txtLegendaBalanca);
			this.pnConfiguracaoSenha.Controls.Add(this.label5);
			this.pnConfiguracaoSenha.Controls.Add(this.txtLegendaTeclado);
			this.pnConfiguracaoSenha.Controls.Add(this.label4);
			this.pnConfiguracaoSenha.Controls.Add(this.ckExibirEndereco);
			this.pnConfiguracaoSenha.Controls.Add(this.label8);
			this.pnConfiguracaoSenha.Controls.Add(this.edTempoSenha);
			this.pnConfiguracaoSenha.Controls.Add(this.label7);
			this.pnConfiguracaoSenha.Controls.Add(this.grpPiscar);
			this.pnConfiguracaoSenha.Location = new System.Drawing.Point(3, 98);
			this.pnConfiguracaoSenha.Name = "pnConfiguracaoSenha";
			this.pnConfiguracaoSenha.Size = new System.Drawing.Size(389, 206);
			this.pnConfiguracaoSenha.TabIndex = 17;
			this.lbTempoPreferencialMin.AutoSize = true;
			this.lbTempoPreferencialMin.Location = new System.Drawing.Point(218, 148);
			this.lbTempoPreferencialMin.Name = "lbTempoPreferencialMin";
			this.lbTempoPreferencialMin.Size = new System.Drawing.Size(49, 13);
			this.lbTempoPreferencialMin.TabIndex = 31;
			this.lbTempoPreferencialMin.Text = "minuto(s)";
			this.edTempoMinimoPreferencial.Location = new System.Drawing.Point(161, 142);
			this.edTempoMinimoPreferencial.Name = "edTempoMinimoPreferencial";
			this.edTempoMinimoPreferencial.Size = new System.Drawing.Size(54, 20);
			this.edTempoMinimoPreferencial.TabIndex = 30;
			this.edTempoMinimoPreferencial.ValueChanged += new System.EventHandler(edTempoMinimoPreferencial_ValueChanged);
			this.lbTempoMinimoPreferencial.AutoSize = true;
			this.lbTempoMinimoPreferencial.Location = new System.Drawing.Point(156, 126);
			this.lbTempoMinimoPreferencial.Name = "lbTempoMinimoPreferencial";
			this.lbTempoMinimoPreferencial.Size = new System.Drawing.Size(220, 13);
			this.lbTempoMinimoPreferencial.TabIndex = 29;
			this.lbTempoMinimoPreferencial.Text = "Tempo mínimo para atendimento preferencial";
			this.lbMidiaTotem.AutoSize = true;
			this.lbMidiaTotem.Location = new System.Drawing.Point(158, 71);
			this.lbMidiaTotem.Name = "lbMidiaTotem";
			this.lbMidiaTotem.Size = new System.Drawing.Size(91, 13);
			this.lbMidiaTotem.TabIndex = 28;
			this.lbMidiaTotem.Text = "Mídia para Totem";
			this.cbMidiaTotem.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.cbMidiaTotem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbMidiaTotem.FormattingEnabled = true;
			this.cbMidiaTotem.Location = new System.Drawing.Point(161, 87);
			this.cbMidiaTotem.Name = "cbMidiaTotem";
			this.cbMidiaTotem.Size = new System.Drawing.Size(116, 21);
			this.cbMidiaTotem.TabIndex = 27;
			this.cbMidiaTotem.SelectedIndexChanged += new System.EventHandler(cbMidiaTotem_SelectedIndexChanged);
			this.ckExibeDisplayConsumidor.AutoSize = true;
			this.ckExibeDisplayConsumidor.Location = new System.Drawing.Point(156, 176);
			this.ckExibeDisplayConsumidor.Name = "ckExibeDisplayConsumidor";
			this.ckExibeDisplayConsumidor.Size = new System.Drawing.Size(221, 17);
			this.ckExibeDisplayConsumidor.TabIndex = 26;
			this.ckExibeDisplayConsumidor.Text = "Exibe última senha no display consumidor";
			this.ckExibeDisplayConsumidor.UseVisualStyleBackColor = true;
			this.ckExibeDisplayConsumidor.CheckedChanged += new System.EventHandler(ckExibeDisplayConsumidor_CheckedChanged);
			this.txtLegendaBalanca.Location = new System.Drawing.Point(148, 16);
			this.txtLegendaBalanca.MaxLength = 7;
			this.txtLegendaBalanca.Name = "txtLegendaBalanca";
			this.txtLegendaBalanca.Size = new System.Drawing.Size(117, 20);
			this.txtLegendaBalanca.TabIndex = 1;
			this.txtLegendaBalanca.KeyDown += new System.Windows.Forms.KeyEventHandler(txtLegendaTeclado_KeyDown);
			this.txtLegendaBalanca.KeyPress += new System.Windows.Forms.KeyPressEventHandler(txtLegendaTeclado_KeyPress);
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(150, 0);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(115, 13);
			this.label5.TabIndex = 25;
			this.label5.Text = "Legenda para Balança";
			this.txtLegendaTeclado.Location = new System.Drawing.Point(9, 16);
			this.txtLegendaTeclado.MaxLength = 7;
			this.txtLegendaTeclado.Name = "txtLegendaTeclado";
			this.txtLegendaTeclado.Size = new System.Drawing.Size(117, 20);
			this.txtLegendaTeclado.TabIndex = 0;
			this.txtLegendaTeclado.KeyDown += new System.Windows.Forms.KeyEventHandler(txtLegendaTeclado_KeyDown);
			this.txtLegendaTeclado.KeyPress += new System.Windows.Forms.KeyPressEventHandler(txtLegendaTeclado_KeyPress);
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(7, 0);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(115, 13);
			this.label4.TabIndex = 22;
			this.label4.Text = "Legenda para Teclado";
			this.ckExibirEndereco.AutoSize = true;
			this.ckExibirEndereco.Checked = true;
			this.ckExibirEndereco.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ckExibirEndereco.Location = new System.Drawing.Point(12, 42);
			this.ckExibirEndereco.Name = "ckExibirEndereco";
			this.ckExibirEndereco.Size = new System.Drawing.Size(211, 17);
			this.ckExibirEndereco.TabIndex = 2;
			this.ckExibirEndereco.Text = "Exibir endereço da balança ou teclado.";
			this.ckExibirEndereco.UseVisualStyleBackColor = true;
			this.ckExibirEndereco.CheckedChanged += new System.EventHandler(ckPisca_CheckedChanged);
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(72, 94);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(59, 13);
			this.label8.TabIndex = 5;
			this.label8.Text = "segundo(s)";
			this.edTempoSenha.Location = new System.Drawing.Point(12, 87);
			this.edTempoSenha.Maximum = new decimal(new int[4]
			{
				10000,
				0,
				0,
				0
			});
			this.edTempoSenha.Minimum = new decimal(new int[4]
			{
				3,
				0,
				0,
				0
			});
			this.edTempoSenha.Name = "edTempoSenha";
			this.edTempoSenha.Size = new System.Drawing.Size(54, 20);
			this.edTempoSenha.TabIndex = 4;
			this.edTempoSenha.Value = new decimal(new int[4]
			{
				3,
				0,
				0,
				0
			});
			this.edTempoSenha.ValueChanged += new System.EventHandler(edTempoSenha_ValueChanged);
			this.edTempoSenha.KeyDown += new System.Windows.Forms.KeyEventHandler(txtDescricaoDepartamento_KeyDown);
			this.edTempoSenha.KeyPress += new System.Windows.Forms.KeyPressEventHandler(txtDescricaoDepartamento_KeyPress);
			this.edTempoSenha.Leave += new System.EventHandler(edTempoSenha_Leave);
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(7, 71);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(144, 13);
			this.label7.TabIndex = 3;
			this.label7.Text = "Tempo de exibição da senha";
			this.grpPiscar.Controls.Add(this.ckPiscaSenha);
			this.grpPiscar.Controls.Add(this.ckPiscaDepto);
			this.grpPiscar.Location = new System.Drawing.Point(9, 124);
			this.grpPiscar.Name = "grpPiscar";
			this.grpPiscar.Size = new System.Drawing.Size(141, 69);
			this.grpPiscar.TabIndex = 6;
			this.grpPiscar.TabStop = false;
			this.grpPiscar.Text = "Piscar:";
			this.ckPiscaSenha.AutoSize = true;
			this.ckPiscaSenha.Location = new System.Drawing.Point(19, 42);
			this.ckPiscaSenha.Name = "ckPiscaSenha";
			this.ckPiscaSenha.Size = new System.Drawing.Size(57, 17);
			this.ckPiscaSenha.TabIndex = 1;
			this.ckPiscaSenha.Text = "Senha";
			this.ckPiscaSenha.UseVisualStyleBackColor = true;
			this.ckPiscaSenha.CheckedChanged += new System.EventHandler(ckPisca_CheckedChanged);
			this.ckPiscaDepto.AutoSize = true;
			this.ckPiscaDepto.Location = new System.Drawing.Point(19, 19);
			this.ckPiscaDepto.Name = "ckPiscaDepto";
			this.ckPiscaDepto.Size = new System.Drawing.Size(93, 17);
			this.ckPiscaDepto.TabIndex = 0;
			this.ckPiscaDepto.Text = "Departamento";
			this.ckPiscaDepto.UseVisualStyleBackColor = true;
			this.ckPiscaDepto.CheckedChanged += new System.EventHandler(ckPisca_CheckedChanged);
			this.btnImportar.Image = MIT_MAN.Properties.Resources.import;
			this.btnImportar.Location = new System.Drawing.Point(404, 265);
			this.btnImportar.Name = "btnImportar";
			this.btnImportar.Size = new System.Drawing.Size(75, 25);
			this.btnImportar.TabIndex = 7;
			this.btnImportar.Text = "Importar";
			this.btnImportar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnImportar.UseVisualStyleBackColor = true;
			this.btnImportar.Click += new System.EventHandler(btnImportar_Click);
			this.BtnExportar.Image = MIT_MAN.Properties.Resources.export;
			this.BtnExportar.Location = new System.Drawing.Point(404, 236);
			this.BtnExportar.Name = "BtnExportar";
			this.BtnExportar.Size = new System.Drawing.Size(75, 25);
			this.BtnExportar.TabIndex = 6;
			this.BtnExportar.Text = "Exportar";
			this.BtnExportar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.BtnExportar.UseVisualStyleBackColor = true;
			this.BtnExportar.Click += new System.EventHandler(BtnExportar_Click);
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.CamposPesquisaAvancada = "DPT_CODIGO [Código], DPT_NOME [Descrição]";
			base.ClientSize = new System.Drawing.Size(488, 388);
			base.Controls.Add(this.btnImportar);
			base.Controls.Add(this.BtnExportar);
			base.Icon = (System.Drawing.Icon)componentResourceManager.GetObject("$this.Icon");
			base.Name = "frCadDepartamento";
			this.Text = "Cadastro de Departamentos";
			base.Load += new System.EventHandler(frCadDepartamento_Load);
			base.Controls.SetChildIndex(this.pPesquisa, 0);
			base.Controls.SetChildIndex(this.navegacao, 0);
			base.Controls.SetChildIndex(this.pPrincipal, 0);
			base.Controls.SetChildIndex(this.BtnExportar, 0);
			base.Controls.SetChildIndex(this.btnImportar, 0);
			this.pPrincipal.ResumeLayout(false);
			this.pPrincipal.PerformLayout();
			this.pPesquisa.ResumeLayout(false);
			this.pPesquisa.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.errorProvider).EndInit();
			this.pnConfiguracaoSenha.ResumeLayout(false);
			this.pnConfiguracaoSenha.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.edTempoMinimoPreferencial).EndInit();
			((System.ComponentModel.ISupportInitialize)this.edTempoSenha).EndInit();
			this.grpPiscar.ResumeLayout(false);
			this.grpPiscar.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
