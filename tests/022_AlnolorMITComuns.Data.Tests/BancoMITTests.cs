/*
 * Integration tests against a real SQL Server, sharing one BancosFixture through IClassFixture.
 * The fixture first deletes the lojas file and BD.XML. It then creates a store database with
 * FuncoesInstalador.AtualizaBancoDeDados, saves and reloads a lojas file with that one store,
 * creates the global database, and writes BD.XML for the store. The tests read back that setup and
 * run create, read, update and delete on Departamento and Midia. They also check
 * UsuarioNegocio.ValidaSenha. None of these objects is given a connection string, so all of them
 * use the store selected in BD.XML and share its data.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using Alnolor.Componentes;
using Alnolor.MIT.Comuns;
using Alnolor.MIT.Comuns.VO;
using Alnolor.MIT.MobileLib.Enumerates;
using Xunit;

namespace Alnolor.MIT.Comuns.Data.Tests
{
    /// <summary>
    /// Cria, a partir de uma pasta de dados limpa, o banco global e o de uma loja pelos scripts, no SQL Server
    /// indicado por MIT_SQL_SERVER (padrão 127.0.0.1,1433), como o MIT Manager faz na primeira execução.
    /// </summary>
    public class BancosFixture : IDisposable
    {
        /// <summary>
        /// This is the store database configuration from InfoBanco.SalvaAsString. It is converted
        /// with Lojas.ConnectionString for the creation scripts, stored in the lojas file and
        /// written to BD.XML.
        /// </summary>
        public string ConfiguracaoLoja;
        /// <summary>
        /// The fixture stores the results of the two creation calls instead of asserting them, and
        /// CriaBancosPelosScriptsEGravaArquivoDeLojas checks them.
        /// </summary>
        public bool GlobalCriado;
        public bool LojaCriada;

        public BancosFixture()
        {
            string servidor = Environment.GetEnvironmentVariable("MIT_SQL_SERVER");
            if (string.IsNullOrEmpty(servidor))
                servidor = "127.0.0.1,1433";
            // Leftover files from an earlier run are removed first, so the lojas file and BD.XML
            // describe only this run's databases.
            ApagaArquivosDeDados();

            // Using the time of day in the name gives each run a new database. For example,
            // 14:30:15.123 gives MIT_7_143015123.
            string banco = "MIT_7_" + DateTime.Now.ToString("HHmmssfff");
            InfoBanco info = new InfoBanco();
            info.InicializaSemBdSql(string.Format("Data Source={0};Initial Catalog={1};User ID=sa;Password=mit", servidor, banco));
            ConfiguracaoLoja = info.SalvaAsString(true);

            // 007 frSplash: a loja sem banco no servidor é criada pelos scripts e posta na versão
            LojaCriada = Alnolor.MIT.Comuns.Helpers.FuncoesInstalador.AtualizaBancoDeDados(InfoProduto.AreaSalvacaoDadosComum(),
                Lojas.ConnectionString(ConfiguracaoLoja), "7.0.97", false, 1, false);

            // 007 frCfgLojas: grava o arquivo de lojas; frSplash: cria o global e seleciona a loja
            Lojas lojas = new Lojas();
            lojas.LojasCadastradas.Add(new LojaVO { Codigo = 1, Nome = "Loja 1", Configuracao = ConfiguracaoLoja });
            // The file is saved and then loaded again before CriaBancoGlobal, so the global
            // database is created from the lojas list as read from disk.
            lojas.Salva();
            lojas.CarregaArquivoCFGLojas();
            GlobalCriado = FuncoesBanco.CriaBancoGlobal(lojas, null);
            // BD.XML is written last and points at store 1. Later, InformacoesMIT.LojaLogada reads
            // 1 and LojaLogadaConnectionString reaches this database.
            Lojas.SalvaBDXML(ConfiguracaoLoja);
        }

        /// <summary>
        /// A área de dados (InfoProduto.AreaSalvacaoDadosComum) é a pasta do executável que roda os testes
        /// </summary>
        private static void ApagaArquivosDeDados()
        {
            // Both files sit in the data area, so they are deleted only if present. A first run
            // finds neither file.
            foreach (string arquivo in new[] { Lojas.CaminhoArqLojas, Path.Combine(InfoProduto.AreaSalvacaoDadosComum(), "BD.XML") })
                if (File.Exists(arquivo))
                    File.Delete(arquivo);
        }

        public void Dispose()
        {
            // Only the two files are removed. The databases created on the server are not dropped
            // here.
            ApagaArquivosDeDados();
        }
    }

    public class BancoMITTests : IClassFixture<BancosFixture>
    {
        private readonly BancosFixture FBancos;

        public BancoMITTests(BancosFixture bancos)
        {
            FBancos = bancos;
        }

        [Fact]
        public void CriaBancosPelosScriptsEGravaArquivoDeLojas()
        {
            Assert.True(FBancos.LojaCriada);
            Assert.True(FBancos.GlobalCriado);

            Lojas lojas = new Lojas();
            lojas.CarregaArquivoCFGLojas();
            Assert.Single(lojas.LojasCadastradas);
            Assert.Equal("Loja 1", lojas.LojasCadastradas[0].Nome);
            // The global store is kept apart from LojasCadastradas, with code -1, so Single above
            // counts only the one store added by the fixture.
            Assert.Equal(-1, lojas.LojaGlobal.Codigo);
            // Both databases must report 7.0.97, the version passed to AtualizaBancoDeDados.
            Assert.Equal("7.0.97", FuncoesBanco.VersaoBanco(FuncoesBanco.ObtemConnectionStringGlobal()));
            Assert.Equal("7.0.97", FuncoesBanco.VersaoBanco(InformacoesMIT.LojaLogadaConnectionString));
            Assert.Equal(1, InformacoesMIT.LojaLogada);
        }

        [Fact]
        public void DepartamentoIncluiLocalizaAlteraExclui()
        {
            // Como o designer de frCadDepartamento: StringConexao nula usa a loja logada (BD.XML)
            Departamento departamento = new Departamento();
            departamento.Novo();
            // The code is set as the text "07" but found below with the integer 7.
            departamento.Codigo = "07";
            departamento.Entidade.Nome = "Açougue";
            departamento.Entidade.TempoExibirSenha = 5;
            departamento.Entidade.PiscaSenha = true;
            Assert.True(departamento.Salva(), departamento.UltimaExcecao?.ToString());
            // Sequencial is filled in by the save, so a positive value shows the row was inserted.
            Assert.True(departamento.Entidade.Sequencial > 0);

            Departamento consulta = new Departamento();
            Assert.True(consulta.Localiza(7));
            Assert.Equal("Açougue", consulta.Entidade.Nome);
            Assert.Equal(5, consulta.Entidade.TempoExibirSenha);
            Assert.True(consulta.Entidade.PiscaSenha);

            consulta.Entidade.Nome = "Padaria";
            // The update goes through a second instance. Calling Localiza again on the first
            // instance shows that the change reached the database and not just one object.
            Assert.True(consulta.Salva(), consulta.UltimaExcecao?.ToString());
            Assert.True(departamento.Localiza(7));
            Assert.Equal("Padaria", departamento.Entidade.Nome);

            Assert.True(departamento.Exclui());
            // A fresh instance is used, so the failed lookup cannot come from an object that still
            // holds the deleted row.
            Assert.False(new Departamento().Localiza(7));
        }

        [Fact]
        public void MidiaGravaArquivoNoBancoEExclui()
        {
            string arquivo = Path.GetTempFileName();
            byte[] conteudo = { 1, 2, 3, 4, 5 };
            File.WriteAllBytes(arquivo, conteudo);

            Midia midia = new Midia();
            midia.Novo();
            midia.Codigo = "3";
            midia.Entidade.Descricao = "Oferta";
            midia.Entidade.Tipo = TipoMidia.Imagem;
            midia.CaminhoDeOrigemArquivoMidia = arquivo;
            Assert.True(midia.Salva(), midia.UltimaExcecao?.ToString());

            Midia consulta = new Midia();
            Assert.True(consulta.Localiza(3));
            Assert.Equal(TipoMidia.Imagem, consulta.Entidade.Tipo);
            // The file bytes are stored in the database, and ObtemConteudo reads them back by
            // IdArquivo. They must equal the five bytes written, so the data is checked, not just
            // the path.
            Assert.Equal(conteudo, ArquivoMidia.ObtemConteudo(consulta.Entidade.IdArquivo, InformacoesMIT.LojaLogadaConnectionString));
            // Single assumes this media is the only image in the store database shared by the
            // fixture.
            Assert.Single(consulta.SelecionaMidiaPorTipo(TipoMidia.Imagem).Tables[0].Rows);

            consulta.Entidade.Descricao = "Oferta da semana";
            Assert.True(consulta.Salva(), consulta.UltimaExcecao?.ToString());
            Assert.True(midia.Localiza(3));
            Assert.Equal("Oferta da semana", midia.Entidade.Descricao);

            Assert.True(midia.Exclui());
            Assert.False(new Midia().Localiza(3));
        }

        [Fact]
        public void ValidaSenhaAceitaSenhaDaPoliticaERecusaOutra()
        {
            UsuarioNegocio usuario = new UsuarioNegocio();
            // This takes the first security policy that the creation scripts left in the database.
            int politica = new PoliticaSegurancaUserNegocio().SelecionaTodos()[0].Sequencial;

            // An empty string means the password is accepted, and any other text is the rejection
            // message. A mismatched confirmation and a three-character password are both rejected
            // under the same policy.
            Assert.Equal("", usuario.ValidaSenha(null, "abcd1", "abcd1", "joao", politica, true));
            Assert.NotEqual("", usuario.ValidaSenha(null, "abcd1", "abcd2", "joao", politica, true));
            Assert.NotEqual("", usuario.ValidaSenha(null, "abc", "abc", "joao", politica, true));
        }

        [Fact]
        public void ValidaSenhaRecusaSenhaDoHistoricoQuandoAPoliticaUsaHistorico()
        {
            // frUsuario: grava o usuário com a senha; frPoliticasUser: liga o histórico na política
            UsuarioNegocio usuario = new UsuarioNegocio();
            usuario.Novo();
            usuario.Entidade.Login = "maria";
            usuario.Entidade.Nome = "Maria";
            usuario.Entidade.Senha = "senha1";
            Assert.True(usuario.Salva(), usuario.UltimaExcecao?.ToString());

            PoliticaSegurancaUserNegocio politica = new PoliticaSegurancaUserNegocio();
            int codigo = politica.SelecionaTodos()[0].Sequencial;
            Assert.True(politica.Localiza(codigo));
            politica.Entidade.UtilizaHistoricoSenha = true;
            politica.Entidade.NumeroSenhas = 3;
            Assert.True(politica.Salva(), politica.UltimaExcecao?.ToString());
            // The finally block turns history off again because the policy lives in the shared
            // database, and ValidaSenhaAceitaSenhaDaPoliticaERecusaOutra uses the same first
            // policy. NumeroSenhas stays at 3.
            try
            {
                // "senha1" is the password saved for the user above. Once history is on, it is
                // refused, while a password not in the history is accepted.
                Assert.NotEqual("", usuario.ValidaSenha(null, "senha1", "senha1", "maria", codigo, true));
                Assert.Equal("", usuario.ValidaSenha(null, "senha2", "senha2", "maria", codigo, true));
            }
            finally
            {
                politica.Entidade.UtilizaHistoricoSenha = false;
                politica.Salva();
            }
        }
    }
}
