using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Alnolor.Componentes;
using Alnolor.MIT.Comuns;
using Alnolor.MIT.Comuns.Helpers;
using MIT_MAN;
using Xunit;

namespace MIT_MAN.Tests
{
    /// <summary>
    /// Bancos de loja e global criados pelos scripts de criação no SQL Server de MIT_SQL_SERVER (padrão 127.0.0.1,1433),
    /// com BD.XML e LOJAS.LST da pasta do teste apontando para ele: as telas começam depois da licença.
    /// </summary>
    public class BancoLoja
    {
        public string Conexao { get; private set; }

        public BancoLoja()
        {
            string banco = "MIT_7_T" + DateTime.Now.ToString("HHmmssfff");
            string configuracao = CriaBanco("MITMANAGER.sql", banco);
            Conexao = Lojas.ConnectionString(configuracao);
            using (DataSet ds = new DataSet("Lojas"))
            {
                DataTable tabela = ds.Tables.Add("Loja");
                tabela.Columns.Add("Codigo", typeof(int));
                tabela.Columns.Add("Nome", typeof(string));
                tabela.Columns.Add("Configuracao", typeof(string));
                tabela.Rows.Add(1, "Loja 1", configuracao);
                tabela.Rows.Add(Lojas.CODIGO_LOJA_GLOBAL, "MIT7_CENTRAL", CriaBanco("MITMANAGER_GLOBAL.SQL", banco + "_G"));
                ds.WriteXml(Path.Combine(InfoProduto.AreaSalvacaoDadosComum(), Lojas.NOME_ARQUIVO_LOJAS), XmlWriteMode.WriteSchema);
            }
            Lojas.SalvaBDXML(configuracao);
            // o que a abertura faz depois da licença e de que as telas precisam
            MidiaLibHelper.Instanciar();
        }

        /// <summary>Cria o banco pelo script da pasta Scripts e devolve a configuração (BD.XML) que aponta para ele</summary>
        private static string CriaBanco(string script, string banco)
        {
            string servidor = Environment.GetEnvironmentVariable("MIT_SQL_SERVER");
            if (string.IsNullOrEmpty(servidor))
                servidor = "127.0.0.1,1433";
            using (ScriptExec criacao = new ScriptExec())
            {
                criacao.ArquivoScript = Path.Combine(InfoProduto.AreaSalvacaoDadosComum(), "Scripts", script);
                criacao.StrConexao = string.Format("Data Source={0};Initial Catalog=master;User ID=sa;Password=mit", servidor);
                criacao.Banco = banco;
                Assert.True(criacao.Run(), criacao.LastException?.Message);
            }
            InfoBanco info = new InfoBanco();
            info.InicializaSemBdSql(string.Format("Data Source={0};Initial Catalog={1};User ID=sa;Password=mit", servidor, banco));
            return info.SalvaAsString(true);
        }

        public object Consulta(string sql)
        {
            using (SqlConnection cnx = new SqlConnection(Conexao))
            using (SqlCommand cmd = new SqlCommand(sql, cnx))
            {
                cnx.Open();
                return cmd.ExecuteScalar();
            }
        }
    }

    public class TelasTests : IClassFixture<BancoLoja>
    {
        private readonly BancoLoja banco;

        public TelasTests(BancoLoja banco)
        {
            this.banco = banco;
        }

        private static T Campo<T>(object objeto, string nome)
        {
            for (Type tipo = objeto.GetType(); tipo != null; tipo = tipo.BaseType)
            {
                FieldInfo campo = tipo.GetField(nome, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (campo != null)
                    return (T)campo.GetValue(objeto);
            }
            throw new MissingFieldException(objeto.GetType().Name, nome);
        }

        [Fact]
        public void TelaPrincipalAbreCadaTela()
        {
            List<string> abertas = new List<string>();
            using (frPrincipal principal = new frPrincipal())
            using (Timer fechador = new Timer { Interval = 300 })
            {
                // cada tela abre como diálogo; o timer anota a última janela aberta e a fecha
                fechador.Tick += delegate
                {
                    Form ativa = Application.OpenForms[Application.OpenForms.Count - 1];
                    if (ativa != principal && ativa.Visible)
                    {
                        abertas.Add(ativa.GetType().Name);
                        ativa.Close();
                    }
                };
                principal.Show();
                fechador.Start();
                int itens = 0;
                foreach (ToolStripMenuItem menu in principal.MainMenuStrip.Items)
                    foreach (ToolStripMenuItem item in menu.DropDownItems)
                    {
                        itens++;
                        item.PerformClick();
                    }
                Assert.Equal(28, itens);
            }
            Assert.Contains("frCadDepartamento", abertas);
            Assert.Contains("frCadMidias", abertas);
            Assert.Contains("frUsuario", abertas);
            Assert.Contains("frCfgLojas", abertas);
        }

        [Fact]
        public void DepartamentoIncluidoEhLocalizadoPeloCodigoComZeros()
        {
            using (frCadDepartamento tela = new frCadDepartamento())
            {
                tela.Show();
                Navegacao navegacao = Campo<Navegacao>(tela, "navegacao");
                navegacao.FazNovo();
                Campo<TextBox>(tela, "txtCodigoDepartamento").Text = "5";
                // a validação do código o completa com zeros, como ao sair do campo
                tela.GetType().GetMethod("txtCodigoDepartamento_Validating", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(tela, new object[] { null, new System.ComponentModel.CancelEventArgs() });
                Campo<TextBox>(tela, "txtDescricaoDepartamento").Text = "Padaria";
                navegacao.FazSalvar();
                Assert.Equal("Padaria", Convert.ToString(banco.Consulta("select DPT_NOME from tbDepartamento where DPT_CODIGO = '05'")));

                // a pesquisa da tela completa o código digitado com zeros ("05")
                Departamento departamento = Campo<Departamento>(tela, "departamento");
                Assert.True(departamento.Localiza("DPT_CODIGO", "05"));
                Assert.Equal("Padaria", departamento.Entidade.Nome);
            }
        }
    }
}
