/*
 * Drives the access-control screens for users, profiles and password policies the way an operator
 * would, then checks the store database directly. Each test shows a form and fills controls looked
 * up by name through Campo from TelasTests. It saves through the form's Navegacao bar, queries the
 * tables through the BancoLoja fixture, and searches the record back by its code to check the
 * screen reloads what was stored. BancoLoja is a class fixture, so one database serves all three
 * tests. Rows a test creates stay for the others unless that test deletes them.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Alnolor.Componentes;
using Alnolor.MIT.Comuns.VO;
using MIT_MAN.ControleAcesso;
using Xunit;
using static MIT_MAN.Tests.TelasTests;

namespace MIT_MAN.Tests
{
    /// <summary>
    /// Usuários, perfis e políticas de senha (tbUsuario, tbPerfilUsuario, tbPoliticaSegurancaUser): ficam no
    /// banco da loja (BD.XML), pelas telas de ControleAcesso.
    /// </summary>
    public class TelasUsuarioTests : IClassFixture<BancoLoja>
    {
        /// <summary>
        /// One fixture instance, created by xUnit for the whole class and handed to each test
        /// instance, so every query hits the same store database.
        /// </summary>
        private readonly BancoLoja banco;

        public TelasUsuarioTests(BancoLoja banco)
        {
            this.banco = banco;
        }

        /// <summary>
        /// Shortcut for the many text fields: finds the named TextBox through Campo and replaces
        /// its Text.
        /// </summary>
        private static void Texto(Form tela, string campo, string valor)
        {
            Campo<TextBox>(tela, campo).Text = valor;
        }

        [Fact]
        public void UsuarioComSenhaEPerfilEhIncluidoLocalizadoAlteradoEExcluido()
        {
            using (frUsuario tela = new frUsuario())
            {
                // Show makes WinForms raise the form's Load event before any navigation command is
                // issued.
                tela.Show();
                Navegacao navegacao = Campo<Navegacao>(tela, "navegacao");
                // FazNovo puts the screen in insert mode; the fields below are filled for a new
                // record.
                navegacao.FazNovo();
                Texto(tela, "txtLogin", "maria");
                Texto(tela, "txtNome", "MARIA SOUZA");
                Texto(tela, "txtEmail", "MARIA@LOJA.COM.BR");
                Texto(tela, "txtSenha", "segredo1");
                Texto(tela, "txtConfirmaSenha", "segredo1");
                CheckedListBox perfis = Campo<CheckedListBox>(tela, "ckPerfil");
                // Item 0 of the profile list is expected to be profile ADM01, which the join query
                // after the save counts.
                perfis.SetItemChecked(0, true);
                Campo<ComboBox>(tela, "cbPolitica").SelectedIndex = 0;
                Campo<ComboBox>(tela, "cbBloqueado").SelectedIndex = 1;
                navegacao.FazSalvar();

                // Read only after FazSalvar, when the screen shows the key of the saved user; it
                // then becomes the @usuario parameter of the later queries.
                string codigo = Campo<TextBox>(tela, "txtCodigo").Text;
                Assert.Equal("MARIA SOUZA", Convert.ToString(banco.Consulta("select USR_NOME from tbUsuario where USR_LOGIN = 'maria'")));
                Assert.Equal(1, Convert.ToInt32(banco.Consulta("select count(*) from tbUsuarioPerfil p inner join tbPerfilUsuario f on f.PRF_SEQUENCIAL = p.PRF_SEQUENCIAL " +
                                                               "where f.PRF_CODIGO = 'ADM01' and p.USR_SEQUENCIAL = @usuario", "@usuario", codigo)));
                // The password just typed is expected as the single history entry, stored as
                // HSU_SENHA_ANTERIOR.
                Assert.Equal("segredo1", Convert.ToString(banco.Consulta("select HSU_SENHA_ANTERIOR from tbHistoricoSenhasUsuario where USR_SEQUENCIAL = @usuario", "@usuario", codigo)));

                // pesquisa pelo código: volta ao usuário com perfil marcado e histórico de senhas
                navegacao.FazNovo();
                // New followed by Ignore leaves the screen without the user, so PesquisaCodigo
                // must really reload login, profiles and history.
                navegacao.FazIgnorar();
                tela.PesquisaCodigo(codigo);
                Assert.Equal("maria", Campo<TextBox>(tela, "txtLogin").Text);
                Assert.True(perfis.GetItemChecked(0));
                // One grid row, matching the one history entry checked above.
                Assert.Equal(1, Campo<DataGridView>(tela, "dGridHistoricoSenhas").Rows.Count);

                // alteração sem trocar a senha
                Texto(tela, "txtNome", "MARIA SOUZA LIMA");
                // The password boxes are not touched here; only the new name is checked in the
                // table.
                navegacao.FazSalvar();
                Assert.Equal("MARIA SOUZA LIMA", Convert.ToString(banco.Consulta("select USR_NOME from tbUsuario where USR_SEQUENCIAL = @usuario", "@usuario", codigo)));

                // Deletes the record currently shown, which is the user found by the search.
                navegacao.FazExcluir();
                Assert.Equal(0, Convert.ToInt32(banco.Consulta("select count(*) from tbUsuario where USR_SEQUENCIAL = @usuario", "@usuario", codigo)));
            }
        }

        [Fact]
        public void PerfilIncluidoGuardaOsAcessosMarcadosEFicaDisponivelAosUsuarios()
        {
            using (frCadPerfilUsuario tela = new frCadPerfilUsuario())
            {
                tela.Show();
                Navegacao navegacao = Campo<Navegacao>(tela, "navegacao");
                navegacao.FazNovo();
                // The code is typed with spaces around it, while the query looks for 'CX01', so
                // the save is expected to store it trimmed.
                Texto(tela, "txtCodigoPerfil", " CX01 ");
                Texto(tela, "txtNomePerfil", "Caixa");
                CheckedListBox acessos = Campo<CheckedListBox>(tela, "ckAcessos");
                acessos.SetItemChecked(0, true);
                acessos.SetItemChecked(2, true);
                navegacao.FazSalvar();

                object perfil = banco.Consulta("select PRF_SEQUENCIAL from tbPerfilUsuario where PRF_CODIGO = 'CX01'");
                Assert.Equal("Caixa", Convert.ToString(banco.Consulta("select PRF_DESCRICAO from tbPerfilUsuario where PRF_SEQUENCIAL = @perfil", "@perfil", perfil)));
                // The list items are GenericVO objects; their Sequencial values are what
                // tbAcessosPerfil keeps in ACP_TIPO_ACESSO.
                int[] marcados = { ((GenericVO)acessos.Items[0]).Sequencial, ((GenericVO)acessos.Items[2]).Sequencial };
                // A count of 2 means both checked accesses were stored, and no unchecked one
                // matches these two values.
                Assert.Equal(2, Convert.ToInt32(banco.Consulta(string.Format(
                    "select count(*) from tbAcessosPerfil where PRF_SEQUENCIAL = {0} and ACP_TIPO_ACESSO in ({1}, {2})", perfil, marcados[0], marcados[1]))));

                // o perfil novo é oferecido na tela de usuários
                using (Alnolor.MIT.Comuns.PerfilUsuarioNegocio negocio = new Alnolor.MIT.Comuns.PerfilUsuarioNegocio())
                {
                    // The business class needs the fixture's connection string to read the same
                    // database the screen wrote to.
                    negocio.StringConexao = banco.Conexao;
                    Assert.Contains(negocio.SelecionaPerfisDisponiveis(0), p => p.CodigoPerfil == "CX01");
                }
            }
        }

        [Fact]
        public void PoliticaDeSenhaEhGravadaELidaDeVolta()
        {
            using (frPoliticasUser tela = new frPoliticasUser())
            {
                tela.Show();
                Navegacao navegacao = Campo<Navegacao>(tela, "navegacao");
                navegacao.FazNovo();
                Texto(tela, "txtDescricao", "Gerentes");
                Campo<CheckBox>(tela, "ckExpirarSenha").Checked = true;
                Campo<NumericUpDown>(tela, "txtDiasExpirarSenha").Value = 30;
                Campo<CheckBox>(tela, "ckUtilizaHistoricoSenha").Checked = true;
                Campo<NumericUpDown>(tela, "txtQtdeRecadastramento").Value = 3;
                Campo<NumericUpDown>(tela, "txtTamanhoMinimoSenha").Value = 8;
                Campo<NumericUpDown>(tela, "txtBloquearConta").Value = 5;
                Campo<CheckBox>(tela, "ckSenhaAlfa").Checked = true;
                navegacao.FazSalvar();
                // Policy key shown after the save; used for the query and for the later search.
                string codigo = Campo<TextBox>(tela, "txtCodigo").Text;
                Assert.Equal(8, Convert.ToInt32(banco.Consulta("select PSU_TAMANHO_MINIMO from tbPoliticaSegurancaUser where PSU_CODIGO = @codigo", "@codigo", codigo)));

                // volta ao primeiro registro (política padrão) e pesquisa a nova
                navegacao.FazPrimeiro();
                Assert.NotEqual(codigo, Campo<TextBox>(tela, "txtCodigo").Text);
                tela.PesquisaCodigo(codigo);
                Assert.Equal("Gerentes", Campo<TextBox>(tela, "txtDescricao").Text);
                Assert.True(Campo<CheckBox>(tela, "ckExpirarSenha").Checked);
                Assert.Equal(30, Campo<NumericUpDown>(tela, "txtDiasExpirarSenha").Value);
                Assert.Equal(3, Campo<NumericUpDown>(tela, "txtQtdeRecadastramento").Value);
                Assert.Equal(5, Campo<NumericUpDown>(tela, "txtBloquearConta").Value);
                Assert.True(Campo<CheckBox>(tela, "ckSenhaAlfa").Checked);
                // This box was never checked, so it must still be unchecked after the reload.
                Assert.False(Campo<CheckBox>(tela, "ckCaseSensitive").Checked);
            }
        }
    }
}
