/*
 * Edits one store-mirroring configuration record held by the `configuracao` component, which the
 * designer binds to table tbCfgEspelhoLoja. On load the form either creates and saves an empty
 * record or reads the existing one into `Entidade` and copies it into the controls. Saving goes
 * the other way: control states go into `Entidade`, with the checked global stores stored as a
 * JSON list of codes, and then `Salva` is called. The component's `OnDadoAtualizado` and
 * `OnCadastroVazio` events call back into the form to refill or reset the controls. The
 * CheckedChanged handlers keep dependent controls enabled or disabled.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using Alnolor.Componentes;
using Alnolor.MIT.Comuns;
using Alnolor.MIT.MobileLib;
using Alnolor.MIT.Comuns.Telas;
using MIT_MAN.Properties;
using Alnolor.MIT.Comuns.Helpers;
using Newtonsoft.Json;

namespace MIT_MAN
{
    public partial class frCfgEspelhoLoja : frPadrao
    {
        /// <summary>
        /// `VALOR_PADRAO_INTERVALO_MIN` equals the designer's `Minimum` of `numIntervaloMin` (3)
        /// and is used both to clamp loaded values and as the reset value.
        /// </summary>
        public struct CONSTANTES
        {
            public const int VALOR_PADRAO_INTERVALO_MIN = 3;
            public const int SEM_REGISTROS = 0;

            public const string CODIGO = "Codigo";
            public const string LOJA = "Nome";
        }
        /// <summary>
        /// Created in `InitializeComponent` and shared with `frCfgCadastroEspelho`, which receives
        /// this same instance.
        /// </summary>
        private Alnolor.MIT.Comuns.CfgEspelhoLoja configuracao;
        public frCfgEspelhoLoja()
        {
            // Must run first because it creates `configuracao`; setting `StringConexao` before it
            // would dereference null.
            InitializeComponent();
            configuracao.StringConexao = FuncoesBanco.ObtemConnectionStringGlobal();
        }

        private void frConfiguracao_Load(object sender, EventArgs e)
        {
           // Failures here are only written to the text log, so the form still opens with whatever
           // the controls hold at that point.
           try
           {
            // When no record exists, a new one is saved at once, so later opens take the `else`
            // branch; this branch does not call `PreencheDados` itself.
            if (!configuracao.ExisteRegistro())
            {
                configuracao.Novo();
                configuracao.Salva();
            }
            else
            {
                configuracao.NovoRegistro = false;
                configuracao.Entidade = configuracao.ObtemRegistro();
                PreencheDados();
            }
            configuracao.Primeiro(null);
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogTXT(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro, "");
            }
        }

        /// <summary>
        /// Rebuilds the list of target stores, leaving out the one chosen as main store. For
        /// example, with stores 1, 2 and 3 and main store 2, the list shows 1 and 3. `Items.Clear`
        /// drops any check marks, so every rebuild starts fully unchecked.
        /// </summary>
        private void PreencherLojasDoGlobal()
        {
            Lojas lojas = new Lojas();

            lojas.CarregaArquivoCFGLojas();

            cbLojasGlobal.Items.Clear();

            cbLojasGlobal.ValueMember = "Codigo";
            cbLojasGlobal.DisplayMember = "Nome";

            // With no main store selected, nothing is excluded and every registered store is
            // listed.
            Alnolor.MIT.Comuns.VO.LojaVO itemSelecionado = cbLojaPrincipal.SelectedItem as Alnolor.MIT.Comuns.VO.LojaVO;
            foreach (Alnolor.MIT.Comuns.VO.LojaVO loja in lojas.LojasCadastradas)
            {
                if(itemSelecionado == null || loja.Codigo != itemSelecionado.Codigo)
                {
                    cbLojasGlobal.Items.Add(loja,false);
                }
            }
        }

        private void PreencherLojasPrincipais()
        {
            Lojas lojas = new Lojas();

            lojas.CarregaArquivoCFGLojas();

            // Assigning `DataSource` can raise `SelectedIndexChanged`, which rebuilds the global
            // list through `cbLojaPrincipal_SelectedIndexChanged`.
            cbLojaPrincipal.DataSource = lojas.LojasCadastradas;
            cbLojaPrincipal.ValueMember = "Codigo";
            cbLojaPrincipal.DisplayMember = "Nome";
        }
        private void btnSair_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Exceptions thrown while saving, such as from `Salva`, are caught and shown to the user
        /// rather than logged.
        /// </summary>
        private async void btnSalvar_Click(object sender, EventArgs e)
        {
            try
            {
                if (ValidarCampos())
                {
                    // `SalvarConfiguracao` returns true whenever it does not throw, so the success
                    // message follows every save that completes.
                    if (SalvarConfiguracao())
                    {
                        MessageBox.Show("Configuração de espelhamento salva com sucesso!", "Sucesso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("Erro ao salvar configuração de espelhamento: " + ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Restores the defaults shown by the designer when the component reports an empty record.
        /// Both interval radio buttons are disabled.
        /// </summary>
        private void configuracao_OnCadastroVazio(object sender, EventArgs e)
        {
            cbLojaPrincipal.SelectedIndex = -1;
            chkHabilitaReplicacaoPorLojaPrincipal.Checked = false;
            chkAtualizacaoManual.Checked = false;

            chkAtualizarPorIntervalo.Checked = false;
            this.chkIntervaloEmMinutos.Enabled = false;
            this.chkIntervaloVariavel.Enabled = false;

            this.numLojas.Value = 5;
            this.numIntervaloMin.Value = Convert.ToDecimal(CONSTANTES.VALOR_PADRAO_INTERVALO_MIN);
            // `MinDate` goes through `ValidarData`, so a minimum outside the SQL datetime range
            // becomes the current time.
            this.dtIntervalo1.Value = ValidarData(this.dtIntervalo1.MinDate);
            this.dtIntervalo2.Value = ValidarData(this.dtIntervalo2.MinDate);
            this.dtIntervalo3.Value = ValidarData(this.dtIntervalo3.MinDate);

            chkAtualizacaoSimultanea.Checked = false;
        }

        /// <summary>
        /// Order matters here. Setting `SelectedValue` rebuilds the global list without the saved
        /// main store, and only then are the saved check marks applied. Checking them earlier would
        /// lose them to the rebuild.
        /// </summary>
        private void PreencheDados()
        {
            PreencherLojasPrincipais();

            PreencherLojasDoGlobal();

            cbLojaPrincipal.SelectedValue = configuracao.Entidade.LojaPrincipal;
            chkHabilitaReplicacaoPorLojaPrincipal.Checked = configuracao.Entidade.HabilitaReplicacaoLojaPrincipal;
            chkAtualizacaoManual.Checked = configuracao.Entidade.HabilitaAtualizacaoManual;

            chkAtualizarPorIntervalo.Checked = configuracao.Entidade.HabilitaAtualizacaoPorIntervalo;
            chkIntervaloEmMinutos.Checked = configuracao.Entidade.IntervaloEmMinAtivo;
            chkIntervaloVariavel.Checked = configuracao.Entidade.IntervaloVariavelAtivo;

            // Assigning a value below a `NumericUpDown`'s `Minimum` throws, so stored values below
            // 3 are raised to 3 first.
            numIntervaloMin.Value = ValidarIntervaloMinimo(configuracao.Entidade.IntervaloEmMin);
            dtIntervalo1.Value = ValidarData(configuracao.Entidade.TempoPrimeiroIntervalo);
            dtIntervalo2.Value = ValidarData(configuracao.Entidade.TempoSegundoIntervalo);
            dtIntervalo3.Value = ValidarData(configuracao.Entidade.TempoTerceiroIntervalo);

            chkAtualizacaoSimultanea.Checked = configuracao.Entidade.HabilitaAtualizacaoSimultanea;
            numLojas.Value = configuracao.Entidade.NumeroLojasAtualizacao;

            // Runs after every change to `cbLojaPrincipal`, because those changes clear the check
            // marks.
            CarregarItensMarcadosDoBanco(configuracao.Entidade.LojasGlobalSelecionadas);

            AjustaPermissoesCheckbox();
        }

        /// <summary>
        /// Clamps only from below. For example, 0 becomes 3, while 10 stays 10.
        /// </summary>
        private int ValidarIntervaloMinimo(int numero)
        {
            if (numero < CONSTANTES.VALOR_PADRAO_INTERVALO_MIN)
                return CONSTANTES.VALOR_PADRAO_INTERVALO_MIN;
            else
                return numero;
        }

        /// <summary>
        /// The main store is the only required field; every other field may keep its current value.
        /// </summary>
        private bool ValidarCampos()
        {
            if(cbLojaPrincipal.SelectedIndex == -1)
            {
                MessageBox.Show("Por favor, selecione ao menos uma loja principal.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        private bool SalvarConfiguracao()
        {
            // `SelectedValue` yields the store's `Codigo` because `ValueMember` is set to "Codigo"
            // in `PreencherLojasPrincipais`.
            configuracao.Entidade.LojaPrincipal = Convert.ToInt32(cbLojaPrincipal.SelectedValue);
            configuracao.Entidade.HabilitaReplicacaoLojaPrincipal = chkHabilitaReplicacaoPorLojaPrincipal.Checked;
            configuracao.Entidade.HabilitaAtualizacaoManual = chkAtualizacaoManual.Checked;

            configuracao.Entidade.HabilitaAtualizacaoPorIntervalo = chkAtualizarPorIntervalo.Checked;
            configuracao.Entidade.IntervaloEmMinAtivo = chkIntervaloEmMinutos.Checked;
            configuracao.Entidade.IntervaloVariavelAtivo = chkIntervaloVariavel.Checked;

            configuracao.Entidade.IntervaloEmMin = Convert.ToInt32(numIntervaloMin.Value);
            configuracao.Entidade.TempoPrimeiroIntervalo = dtIntervalo1.Value;
            configuracao.Entidade.TempoSegundoIntervalo = dtIntervalo2.Value;
            configuracao.Entidade.TempoTerceiroIntervalo = dtIntervalo3.Value;

            configuracao.Entidade.HabilitaAtualizacaoSimultanea = chkAtualizacaoSimultanea.Checked;
            configuracao.Entidade.NumeroLojasAtualizacao = Convert.ToInt32(numLojas.Value);

            configuracao.Entidade.LojasGlobalSelecionadas = SerializarItensMarcados();

            configuracao.Salva();
            
            return true;
        }

        /// <summary>
        /// Keeps dates inside `SqlDateTime`'s range (1753-01-01 to 9999-12-31) before they reach a
        /// picker. For example, `DateTime.MinValue` (0001-01-01) is replaced by the current time.
        /// </summary>
        private DateTime ValidarData(DateTime data)
        {
            if (data < System.Data.SqlTypes.SqlDateTime.MinValue || data > System.Data.SqlTypes.SqlDateTime.MaxValue)
            {
                return DateTime.Now;
            }
            return data;
        }

        /// <summary>
        /// Turning interval updates on or off resets both radio buttons to the values saved in
        /// `Entidade`, so any unsaved radio choice is replaced.
        /// </summary>
        private void AjustaAtualizacaoPorIntervalo()
        {
            bool habilitar = this.chkAtualizarPorIntervalo.Checked;
            
            this.chkIntervaloEmMinutos.Enabled = habilitar;
            this.chkIntervaloEmMinutos.Checked = configuracao.Entidade.IntervaloEmMinAtivo;
            
            this.chkIntervaloVariavel.Enabled = habilitar;
            this.chkIntervaloVariavel.Checked = configuracao.Entidade.IntervaloVariavelAtivo;

            this.numIntervaloMin.Enabled = habilitar && this.chkIntervaloEmMinutos.Checked;

            this.dtIntervalo1.Enabled = habilitar && this.chkIntervaloVariavel.Checked;
            this.dtIntervalo2.Enabled = habilitar && this.chkIntervaloVariavel.Checked;
            this.dtIntervalo3.Enabled = habilitar && this.chkIntervaloVariavel.Checked;
        }

        /// <summary>
        /// The two radio buttons sit in different group boxes, so WinForms does not make them
        /// exclusive; this method and `AjustaIntervaloVariavel` do it instead. Checking minutes
        /// sets variable to false. That raises variable's handler, which sets minutes to true
        /// again; since minutes is already true, no further event fires and the exchange stops.
        /// </summary>
        private void AjustaIntervaloEmMinutos()
        {
            this.chkIntervaloVariavel.Checked = !this.chkIntervaloEmMinutos.Checked;

            this.numIntervaloMin.Enabled = chkAtualizarPorIntervalo.Checked && this.chkIntervaloEmMinutos.Checked;
        }

        private void AjustaIntervaloVariavel()
        {
            this.chkIntervaloEmMinutos.Checked = !this.chkIntervaloVariavel.Checked;
            
            this.dtIntervalo1.Enabled = chkAtualizarPorIntervalo.Checked && this.chkIntervaloVariavel.Checked;
            this.dtIntervalo2.Enabled = chkAtualizarPorIntervalo.Checked && this.chkIntervaloVariavel.Checked;
            this.dtIntervalo3.Enabled = chkAtualizarPorIntervalo.Checked && this.chkIntervaloVariavel.Checked;
        }

        /// <summary>
        /// Master switch: disables or enables every update option according to whether replication
        /// through the main store is on.
        /// </summary>
        private void AjustaPermissaoReplicacaoPorLoja()
        {
            bool habilitar = chkHabilitaReplicacaoPorLojaPrincipal.Checked;
            
            chkAtualizacaoManual.Enabled = habilitar;
            
            chkAtualizarPorIntervalo.Enabled = habilitar;
            chkIntervaloEmMinutos.Enabled = habilitar;
            chkIntervaloVariavel.Enabled = habilitar;

            
            // The value controls are only touched when their interval mode is active; otherwise
            // their `Enabled` state is left as it was.
            if (chkAtualizarPorIntervalo.Checked)
            {
                if (chkIntervaloEmMinutos.Checked)
                    numIntervaloMin.Enabled = habilitar;
                if (chkIntervaloVariavel.Checked)
                {
                    dtIntervalo1.Enabled = habilitar;
                    dtIntervalo2.Enabled = habilitar;
                    dtIntervalo3.Enabled = habilitar;
                }
            }

            chkAtualizacaoSimultanea.Enabled = habilitar;
            numLojas.Enabled = habilitar && chkAtualizacaoSimultanea.Checked;
        }

        private void AjustaAtualizacaoSimultanea()
        {
            numLojas.Enabled = chkAtualizacaoSimultanea.Checked;
        }
        /// <summary>
        /// Several steps write `Enabled` on the same controls, so the later steps decide the final
        /// state. For example, `AjustaAtualizacaoSimultanea` sets `numLojas.Enabled` from
        /// `chkAtualizacaoSimultanea` alone, whatever the replication step set before it.
        /// </summary>
        private void AjustaPermissoesCheckbox()
        {
            AjustaPermissaoReplicacaoPorLoja();
            AjustaAtualizacaoPorIntervalo();
            AjustaIntervaloEmMinutos();
            AjustaIntervaloVariavel();
            AjustaAtualizacaoSimultanea();
        }

        /// <summary>
        /// Store codes are collected as strings; checking stores 1 and 3 gives ["1","3"].
        /// </summary>
        private List<string> ObterItensMarcados()
        {
            List<string> itensMarcados = new List<string>();

            foreach (object item in cbLojasGlobal.CheckedItems)
            {
                Alnolor.MIT.Comuns.VO.LojaVO loja = item as Alnolor.MIT.Comuns.VO.LojaVO;
                // Items are always `LojaVO`, because `PreencherLojasDoGlobal` adds only that type.
                itensMarcados.Add(loja.Codigo.ToString());
            }

            return itensMarcados;
        }
        /// <summary>
        /// Produces the JSON text stored in `LojasGlobalSelecionadas`, for example ["1","3"].
        /// </summary>
        private string SerializarItensMarcados()
        {
            List<string> itensMarcados = ObterItensMarcados();
            return JsonConvert.SerializeObject(itensMarcados);
        }

        private List<string> DesserializarItensMarcados(string itensMarcadosJson)
        {
            return JsonConvert.DeserializeObject<List<string>>(itensMarcadosJson);
        }

        /// <summary>
        /// A null, empty or "null" JSON value leaves the current check marks unchanged. Otherwise
        /// every listed store is set checked or unchecked by whether its code appears in the list.
        /// Saved codes with no matching item, such as the current main store, are ignored.
        /// </summary>
        private void CarregarItensMarcadosDoBanco(string json)
        {
            if (!string.IsNullOrEmpty(json))
            {
                List<string> itensMarcados = DesserializarItensMarcados(json);
                if (itensMarcados != null)
                {
                    for (int i = 0; i < cbLojasGlobal.Items.Count; i++)
                    {
                        Alnolor.MIT.Comuns.VO.LojaVO loja = this.cbLojasGlobal.Items[i] as Alnolor.MIT.Comuns.VO.LojaVO;
                        
                        if (loja != null && itensMarcados.Contains(loja.Codigo.ToString()))
                        {
                            this.cbLojasGlobal.SetItemChecked(i, true);
                        }
                        else
                        {
                            this.cbLojasGlobal.SetItemChecked(i, false);
                        }
                    }
                }
            }
        }

        private void btnCfgCadastro_Click(object sender, EventArgs e)
        {
            // The modal child edits the same `configuracao` instance and is disposed when it
            // closes.
            using (frCfgCadastroEspelho configuracaoCadastro = new frCfgCadastroEspelho(configuracao))
            {
                configuracaoCadastro.ShowDialog();
            }
        }

        /// <summary>
        /// Raised by `configuracao` when its data changes, so the controls are refilled from
        /// `Entidade`.
        /// </summary>
        private void configuracao_OnDadoAtualizado(object sender, EventArgs e)
        {
            PreencheDados();
        }

        private void chkAtualizarPorIntervalo_CheckedChanged(object sender, EventArgs e)
        {
            AjustaAtualizacaoPorIntervalo();
        }

        private void chkIntervaloEmMinutos_CheckedChanged(object sender, EventArgs e)
        {
            AjustaIntervaloEmMinutos();
        }

        private void chkIntervaloVariavel_CheckedChanged(object sender, EventArgs e)
        {
            AjustaIntervaloVariavel();
        }

        private void chkAtualizacaoSimultanea_CheckedChanged(object sender, EventArgs e)
        {
            AjustaAtualizacaoSimultanea();
        }

        /// <summary>
        /// Every change of main store rebuilds the global list and clears its check marks.
        /// </summary>
        private void cbLojaPrincipal_SelectedIndexChanged(object sender, EventArgs e)
        {
            PreencherLojasDoGlobal();
        }

        /// <summary>
        /// Only the master switch's own dependents are recomputed here; the other checkboxes'
        /// handlers keep their own parts in step.
        /// </summary>
        private void chkHabilitaReplicacaoPorLojaPrincipal_CheckedChanged(object sender, EventArgs e)
        {
            AjustaPermissaoReplicacaoPorLoja();
        }
    }
}
