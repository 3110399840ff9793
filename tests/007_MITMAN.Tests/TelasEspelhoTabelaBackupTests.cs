using System;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Alnolor.Componentes;
using Alnolor.MIT.Comuns;
using Alnolor.MIT.Comuns.Controller;
using Alnolor.MIT.Comuns.VO;
using MIT_MAN;
using Xunit;
using static MIT_MAN.Tests.TelasTests;

namespace MIT_MAN.Tests
{
    /// <summary>Espelhamento de lojas, itens da tabela de preços e backup/restauração pelas telas</summary>
    public class TelasEspelhoTabelaBackupTests : IClassFixture<BancoLoja>
    {
        private readonly BancoLoja banco;

        public TelasEspelhoTabelaBackupTests(BancoLoja banco)
        {
            this.banco = banco;
        }

        private static object Consulta(string conexao, string sql)
        {
            using (SqlConnection cnx = new SqlConnection(conexao))
            using (SqlCommand cmd = new SqlCommand(sql, cnx))
            {
                cnx.Open();
                return cmd.ExecuteScalar();
            }
        }

        private static int Departamento(string conexao, string codigo, string nome)
        {
            using (Departamento cadastro = new Departamento { StringConexao = conexao })
            {
                cadastro.Novo();
                cadastro.Codigo = codigo;
                cadastro.Entidade.Nome = nome;
                Assert.True(cadastro.Salva());
                return cadastro.Entidade.Sequencial;
            }
        }

        [Fact]
        public void EspelhoConfiguradoPelasTelasEPedidoCumpridoPeloServicoNaLojaEspelho()
        {
            string arquivoLojas = Lojas.CaminhoArqLojas;
            byte[] original = File.ReadAllBytes(arquivoLojas);
            try
            {
                string configuracaoEspelho = BancoLoja.CriaBanco("MITMANAGER.sql", "MIT_7_E" + DateTime.Now.ToString("HHmmssfff"));
                string espelho = Lojas.ConnectionString(configuracaoEspelho);
                Lojas lojas = new Lojas();
                lojas.CarregaArquivoCFGLojas();
                lojas.LojasCadastradas.Add(new LojaVO { Codigo = 2, Nome = "Espelho", Configuracao = configuracaoEspelho });
                lojas.Salva();
                string global = FuncoesBanco.ObtemConnectionStringGlobal();

                // frCfgEspelhoLoja: loja 1 principal, loja 2 espelho; horários de atualização variável
                using (frCfgEspelhoLoja tela = new frCfgEspelhoLoja())
                {
                    tela.Show();
                    Campo<ComboBox>(tela, "cbLojaPrincipal").SelectedValue = 1;
                    Campo<CheckBox>(tela, "chkHabilitaReplicacaoPorLojaPrincipal").Checked = true;
                    Campo<CheckedListBox>(tela, "cbLojasGlobal").SetItemChecked(0, true);
                    Campo<DateTimePicker>(tela, "dtIntervalo1").Value = new DateTime(2026, 1, 1, 8, 30, 0);
                    Respondendo(DialogResult.OK, () => Invoca(tela, "btnSalvar_Click", EventArgs.Empty));

                    // frCfgCadastroEspelho (o botão abre com a mesma configuração): o item marca o departamento
                    using (frCfgCadastroEspelho cadastros = new frCfgCadastroEspelho(Campo<CfgEspelhoLoja>(tela, "configuracao")))
                    {
                        cadastros.Show();
                        CheckedListBox lista = Campo<CheckedListBox>(cadastros, "cbCadastros");
                        lista.SelectedIndex = 3;
                        Respondendo(DialogResult.OK, () => lista.SetItemChecked(3, true));
                        Respondendo(DialogResult.OK, () => Invoca(cadastros, "btnSalvar_Click", EventArgs.Empty));
                    }
                }
                Assert.Equal("[\"Departamento\",\"Item\"]", Consulta(global, "select CEL_CADASTROS_PARA_ESPELHAMENTO from tbCfgEspelhoLoja"));

                // a configuração volta na tela
                using (frCfgEspelhoLoja tela = new frCfgEspelhoLoja())
                {
                    tela.Show();
                    Assert.Equal(1, Campo<ComboBox>(tela, "cbLojaPrincipal").SelectedValue);
                    Assert.Equal(1, Campo<CheckedListBox>(tela, "cbLojasGlobal").CheckedItems.Count);
                    Assert.Equal(new TimeSpan(8, 30, 0), Campo<DateTimePicker>(tela, "dtIntervalo1").Value.TimeOfDay);
                }

                // na principal: departamento alterado (sequencial diferente do primeiro) e item dele; na espelho,
                // uma mídia própria (mídia não está marcada e fica)
                Departamento(banco.Conexao, "31", "Provisório");
                int padaria = Departamento(banco.Conexao, "32", "Padaria");
                banco.Consulta("update tbDepartamento set DPT_NOME = 'Padaria e confeitaria' where DPT_CODIGO = '32'; " +
                               "insert into tbItem (ITN_CODIGO, ITN_DESCRICAO, DPT_SEQUENCIAL, ITN_PRECO, ITN_COMPOSTO) values ('789001', 'Pão francês', " + padaria + ", 12.9, 0)");
                Consulta(espelho, "insert into tbMidia (MID_CODIGO, MID_DESCRICAO) values ('000001', 'Fachada da loja 2')");

                using (frSincronizacaoLojaPrincipal tela = new frSincronizacaoLojaPrincipal())
                {
                    tela.Show();
                    Campo<CheckedListBox>(tela, "cbLojasPrincipal").SetItemChecked(0, true);
                    Respondendo(DialogResult.OK, () => Invoca(tela, "btnAtualizar_Click", EventArgs.Empty));
                }
                Assert.Equal(0, Consulta(global, "select PSI_STATUS from tbPedidoSincronizacao where PSI_LOJA = 2"));

                // o trabalhador do MitService7 (ControleThread o inicia) cumpre o pedido
                PedidoDeSincronizacaoController.Instancia.Inicializa();
                try
                {
                    for (int i = 0; i < 200 && !Equals(Consulta(global, "select PSI_STATUS from tbPedidoSincronizacao where PSI_LOJA = 2"), 1); i++)
                        System.Threading.Thread.Sleep(50);
                }
                finally
                {
                    PedidoDeSincronizacaoController.Instancia.Encerra();
                }
                Assert.Equal(1, Consulta(global, "select PSI_STATUS from tbPedidoSincronizacao where PSI_LOJA = 2"));
                Assert.Equal("Padaria e confeitaria", Consulta(espelho, "select DPT_NOME from tbDepartamento where DPT_SEQUENCIAL = " + padaria));
                Assert.Equal(padaria, Consulta(espelho, "select DPT_SEQUENCIAL from tbItem where ITN_CODIGO = '789001'"));
                Assert.Equal("Fachada da loja 2", Consulta(espelho, "select MID_DESCRICAO from tbMidia"));
            }
            finally
            {
                File.WriteAllBytes(arquivoLojas, original);
            }
        }
    }
}
