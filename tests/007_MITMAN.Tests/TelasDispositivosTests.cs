using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Alnolor.Componentes;
using Alnolor.MIT.Comuns;
using Alnolor.MIT.Comuns.Enumerates;
using Alnolor.MIT.MobileLib.GradeLight;
using MIT_MAN.Controles;
using Xunit;
using static MIT_MAN.Tests.TelasTests;

namespace MIT_MAN.Tests
{
    /// <summary>
    /// Dispositivos da loja: MIT Players (tbMIT, frCadMitPlayer), MIT Cast Pro (tbMITCastPro, frCadMitCast) e
    /// MIT Player W (tbMitPlayerLight, frCadMitPlayerLight), pelas telas, no banco da loja de BancoLoja.
    /// </summary>
    public class TelasDispositivosTests : IClassFixture<BancoLoja>
    {
        private readonly BancoLoja banco;

        public TelasDispositivosTests(BancoLoja banco)
        {
            this.banco = banco;
        }

        [Fact]
        public void MitPlayerIncluidoLocalizadoAlteradoEExcluidoPelaTela()
        {
            int departamento = banco.NovoDepartamento("11", "Frios");
            // a grade que a tela lista ao abrir e põe na linha de programação nova
            banco.NovaGrade("21", "Ofertas");
            using (frCadMitPlayer tela = new frCadMitPlayer())
            {
                tela.Show();
                Navegacao navegacao = Campo<Navegacao>(tela, "navegacao");
                TextBox descricao = Campo<TextBox>(tela, "txtDescricaoMIT");
                navegacao.FazNovo();
                Campo<TextBox>(tela, "txtCodigoMIT").Text = "4";
                Invoca(tela, "txtCodigoMIT_Validating", new CancelEventArgs());
                descricao.Text = "Player da entrada";
                Campo<TextBox>(tela, "txtIPMIT").Text = "10.0.0.4";
                // com senha por departamento (o padrão) o departamento é escolhido já no primeiro player
                ComboBox departamentos = Campo<ComboBox>(tela, "cbDepto");
                Assert.True(departamentos.Enabled);
                departamentos.SelectedValue = departamento;
                Invoca(tela, "btnAdicionar_Click", EventArgs.Empty);
                navegacao.FazSalvar();
                Assert.Equal(departamento, banco.Consulta("select DPT_SEQUENCIAL from tbMIT where MIT_CODIGO = '000004' and MIT_ENDERECO_IP = '10.0.0.4'"));
                Assert.Equal("0123456", banco.Consulta("select PRG_DIAS from tbProgramacao p join tbMIT m on m.MIT_SEQUENCIAL = p.MIT_SEQUENCIAL where m.MIT_CODIGO = '000004'"));

                navegacao.FazNovo();
                navegacao.FazIgnorar();
                Campo<TextBox>(tela, "txtPesquisa").Text = "4";
                Invoca(tela, "btnProcurar_Click", EventArgs.Empty);
                Assert.Equal("Player da entrada", descricao.Text);
                Assert.Single(Campo<DataGridView>(tela, "dgProgramacao").Rows);

                Invoca(tela, "ModificacaoKey", new KeyPressEventArgs('a'));
                descricao.Text = "Player do caixa";
                navegacao.FazSalvar();
                Assert.Equal("Player do caixa", banco.Consulta("select MIT_DESCRICAO from tbMIT where MIT_CODIGO = '000004'"));

                Respondendo(DialogResult.Yes, () => Invoca(navegacao, "btnExcluir_Click", EventArgs.Empty));
                Assert.Equal(0, banco.Consulta("select count(*) from tbMIT where MIT_CODIGO = '000004'"));
            }
        }

        [Fact]
        public void MitCastProIncluidoEExcluidoPelaTela()
        {
            int[] grades = new int[2];
            for (int i = 0; i < 2; i++)
                using (GradeCastPro grade = new GradeCastPro { StringConexao = banco.Conexao })
                {
                    grade.Novo();
                    grade.Codigo = "00000" + (i + 1);
                    grade.Entidade.Descricao = i == 0 ? "Manhã" : "Tarde";
                    Assert.True(grade.Salva());
                    grades[i] = grade.Entidade.Sequencial;
                }
            using (frCadMitCast tela = new frCadMitCast())
            {
                tela.Show();
                Navegacao navegacao = Campo<Navegacao>(tela, "navegacao");
                TextBox descricao = Campo<TextBox>(tela, "txtDescricaoMIT");
                DataGridView linhas = Campo<DataGridView>(tela, "dgProgramacao");
                navegacao.FazNovo();
                Campo<TextBox>(tela, "txtCodigoMIT").Text = "8";
                Invoca(tela, "txtCodigoMIT_Validating", new CancelEventArgs());
                descricao.Text = "Cast Pro da vitrine";
                // o MAC digitado com dois-pontos é gravado com hífens
                Campo<TextBox>(tela, "txtMacMIT").Text = "00:1A:2B:3C:4D:5E";
                // a segunda linha fica com a combo em edição, onde a outra grade é escolhida antes de salvar
                Invoca(tela, "btnAdicionar_Click", EventArgs.Empty);
                Invoca(tela, "btnAdicionar_Click", EventArgs.Empty);
                ((ComboBox)linhas.EditingControl).SelectedValue = grades[1];
                navegacao.FazSalvar();
                Assert.Equal("00-1A-2B-3C-4D-5E", banco.Consulta("select MCP_ENDERECO_MAC from tbMITCastPro where MCP_CODIGO = '000008' and MCP_DESCRICAO = 'Cast Pro da vitrine'"));
                Assert.Equal(2, banco.Consulta("select count(*) from tbProgramacaoMITCastPro p join tbMITCastPro m on m.MCP_SEQUENCIAL = p.MCP_SEQUENCIAL where m.MCP_CODIGO = '000008' " +
                                               "and p.GCP_SEQUENCIAL = case p.PMC_SEQUENCIA when 1 then @manha when 2 then @tarde end", "@manha", grades[0], "@tarde", grades[1]));

                // Incluir com o Cast Pro carregado e uma linha clicada dá um registro vazio; a pesquisa da tela procura o
                // código com seis dígitos e o reabre com as linhas e o nome da grade de cada uma
                Clica(linhas, 1, 0);
                navegacao.FazNovo();
                Assert.Empty(linhas.Rows);
                Respondendo(DialogResult.OK, () => navegacao.FazIgnorar());
                descricao.Text = "";
                Respondendo(DialogResult.OK, () => tela.PesquisaCodigo("8"));
                Assert.Equal("Cast Pro da vitrine", descricao.Text);
                Assert.Equal(new object[] { "Manhã", "Tarde" }, linhas.Rows.Cast<DataGridViewRow>().Select(l => l.Cells[0].FormattedValue));

                Respondendo(DialogResult.Yes, () => Invoca(navegacao, "btnExcluir_Click", EventArgs.Empty));
                Assert.Equal(0, banco.Consulta("select count(*) from tbMITCastPro where MCP_CODIGO = '000008'"));
            }
        }

        [Fact]
        public void CodigoDeSeisDigitosJaUsadoPorUmCastProEhRecusadoNoPlayerW()
        {
            banco.Consulta("insert into tbMITCastPro (MCP_CODIGO) values ('040000')");
            // a inclusão de um Player W pede uma licença concedida, como no teste acima
            HKController.Instancia.Encerra();
            FieldInfo licenca = typeof(HKController).GetField("dadosHK", BindingFlags.Instance | BindingFlags.NonPublic);
            licenca.SetValue(HKController.Instancia, new DadosHK { HardkeyInserida = EnumHardkey.LMP, NumeroLicencasMITPlayerLight = 1 });
            try
            {
                using (frCadMitPlayerLight tela = new frCadMitPlayerLight())
                {
                    tela.Show();
                    Campo<Navegacao>(tela, "navegacao").FazNovo();
                    Campo<TextBox>(tela, "txtCodigo").Text = "40000";
                    CancelEventArgs validacao = new CancelEventArgs();
                    Respondendo(DialogResult.OK, () => Invoca(tela, "txtCodigo_Validating", validacao));
                    Assert.True(validacao.Cancel);
                }
            }
            finally
            {
                licenca.SetValue(HKController.Instancia, new DadosHK());
                HKController.Instancia.Inicializa(true);
                banco.Consulta("delete from tbMITCastPro where MCP_CODIGO = '040000'");
            }
        }

        [Fact]
        public void MitPlayerWIncluidoLocalizadoAlteradoEExcluidoPelaTela()
        {
            using (ConteudoWebNegocio site = new ConteudoWebNegocio { StringConexao = banco.Conexao })
            {
                site.Novo();
                site.Entidade.Codigo = "000001";
                site.Entidade.Descricao = "Site da loja";
                Assert.True(site.Salva());
            }
            // começa depois da licença: o servidor de licenças (que aqui não há) concedeu um MIT Player W; a
            // verificação periódica (que uma tela anterior pode ter iniciado) fica parada para não a trocar no meio
            HKController.Instancia.Encerra();
            FieldInfo licenca = typeof(HKController).GetField("dadosHK", BindingFlags.Instance | BindingFlags.NonPublic);
            licenca.SetValue(HKController.Instancia, new DadosHK { HardkeyInserida = EnumHardkey.LMP, NumeroLicencasMITPlayerLight = 1 });
            try
            {
                using (frCadMitPlayerLight tela = new frCadMitPlayerLight())
                {
                    tela.Show();
                    Navegacao navegacao = Campo<Navegacao>(tela, "navegacao");
                    TextBox descricao = Campo<TextBox>(tela, "txtDescricaoMIT");
                    navegacao.FazNovo();
                    Campo<TextBox>(tela, "txtCodigo").Text = "3";
                    Invoca(tela, "txtCodigo_Validating", new CancelEventArgs());
                    descricao.Text = "Player W da entrada";
                    Campo<TextBox>(tela, "txtMacAddress").Text = "00:1A:2B:3C:4D:6F";
                    Campo<NumericUpDown>(tela, "edDispositivo").Value = 7;
                    // a zona única do modelo 1 recebe o site pela janela de seleção de conteúdo, aberta no clique nela
                    ucModelo modelo = Campo<ucModelo>(tela, "ucModelo1");
                    SiteNaZona(modelo);
                    Respondendo(DialogResult.OK, () => navegacao.FazSalvar());
                    Assert.Equal("00-1A-2B-3C-4D-6F", banco.Consulta("select MPL_ENDERECO_MAC from tbMitPlayerLight where MPL_CODIGO = '000003' and MPL_MODELO = 1 and MPL_CODIGO_DISPOSITIVO = 7 and MPL_DADOS_CONFIGURACAO_MODELO like '%Site da loja%'"));

                    // a pesquisa da tela procura o código com seis dígitos
                    descricao.Text = "";
                    Campo<TextBox>(tela, "txtPesquisa").Text = "3";
                    Respondendo(DialogResult.OK, () => Invoca(tela, "btnProcurar_Click", EventArgs.Empty));
                    Assert.Equal("Player W da entrada", descricao.Text);

                    descricao.Text = "Player W do caixa";
                    Respondendo(DialogResult.OK, () => navegacao.FazSalvar());
                    Assert.Equal("Player W do caixa", banco.Consulta("select MPL_DESCRICAO from tbMitPlayerLight where MPL_CODIGO = '000003'"));

                    // a exclusão confirmada apaga antes as senhas do player, numa tarefa
                    Respondendo(DialogResult.Yes, () => Invoca(navegacao, "btnExcluir_Click", EventArgs.Empty));
                    Assert.Equal(0, banco.Aguarda("select count(*) from tbMitPlayerLight", 0));
                }
            }
            finally
            {
                // a licença concedida volta a ser a do servidor, e a verificação periódica volta a correr
                licenca.SetValue(HKController.Instancia, new DadosHK());
                HKController.Instancia.Inicializa(true);
            }
        }
    }
}
