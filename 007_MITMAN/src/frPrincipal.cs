using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Alnolor.MIT.Comuns;
using Alnolor.MIT.Comuns.TO;
using Alnolor.MIT.Comuns.VO;
using MIT_MAN.Atualizacoes;
using MIT_MAN.ControleAcesso;

namespace MIT_MAN
{
    /// <summary>
    /// Tela principal do MIT Manager: um menu que abre cada tela de configuração e cadastro. Os
    /// direitos do usuário são aplicados pelas próprias telas (ConfiguraBotoes/VerificaAcesso).
    /// </summary>
    public class frPrincipal : Form
    {
        private MenuStrip mnPrincipal;

        public frPrincipal()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Inclui no menu o item que abre a tela criada por criaTela, como diálogo; depoisDeFechar, quando há, recebe a tela fechada
        /// </summary>
        private void AdicionaTela<T>(ToolStripMenuItem menu, string texto, Func<T> criaTela, Action<T> depoisDeFechar = null) where T : Form
        {
            ToolStripMenuItem item = new ToolStripMenuItem(texto);
            item.Click += delegate
            {
                using (T lTela = criaTela())
                {
                    lTela.ShowDialog(this);
                    depoisDeFechar?.Invoke(lTela);
                }
            };
            menu.DropDownItems.Add(item);
        }

        /// <summary>
        /// A tabela de preços cujos itens a tela de associação mostra: a primeira da loja (sem itens quando não há nenhuma)
        /// </summary>
        private static TabelaPreco TabelaPrecoInicial()
        {
            TabelaPreco tabela = new TabelaPreco();
            tabela.Primeiro();
            if (tabela.Entidade.ItensTabela == null)
                tabela.Entidade.ItensTabela = new List<ItemVO>();
            return tabela;
        }

        /// <summary>
        /// O IP do MIT Player que o sinótico acompanha: o do primeiro cadastrado (vazio quando não há nenhum)
        /// </summary>
        private static string IPPrimeiroMitPlayer()
        {
            using (MIT mit = new MIT())
            {
                List<MitVO> mits = mit.SelecionaMits();
                return mits.Count > 0 ? mits[0].EnderecoIP ?? string.Empty : string.Empty;
            }
        }

        private ToolStripMenuItem AdicionaMenu(string texto)
        {
            ToolStripMenuItem menu = new ToolStripMenuItem(texto);
            this.mnPrincipal.Items.Add(menu);
            return menu;
        }

        private void InitializeComponent()
        {
            this.mnPrincipal = new MenuStrip();

            ToolStripMenuItem mnConfiguracoes = AdicionaMenu("&Configurações");
            AdicionaTela(mnConfiguracoes, "Lojas", () => new frCfgLojas());
            AdicionaTela(mnConfiguracoes, "MIT Manager", () => new frCfgMitManager());
            AdicionaTela(mnConfiguracoes, "Servidor LMP", () => new frCfgServidor());
            AdicionaTela(mnConfiguracoes, "Backup e restauração", () => new frCfgBackupRestore());
            AdicionaTela(mnConfiguracoes, "Categorias de log", () => new frCategLog());
            AdicionaTela(mnConfiguracoes, "Espelhamento de lojas", () => new frCfgEspelhoLoja());
            AdicionaTela(mnConfiguracoes, "Sincronização com a loja principal", () => new frSincronizacaoLojaPrincipal());

            ToolStripMenuItem mnCadastros = AdicionaMenu("C&adastros");
            AdicionaTela(mnCadastros, "Mídias", () => new frCadMidias());
            AdicionaTela(mnCadastros, "Notícias", () => new frCadNoticias());
            AdicionaTela(mnCadastros, "Cartazes", () => new frCadCartaz());
            AdicionaTela(mnCadastros, "Conteúdo web", () => new frCadConteudoWeb());
            AdicionaTela(mnCadastros, "Departamentos", () => new frCadDepartamento());
            AdicionaTela(mnCadastros, "Balanças", () => new frCadBalanca());
            AdicionaTela(mnCadastros, "MIT Player", () => new frCadMitPlayer());
            AdicionaTela(mnCadastros, "MIT Player W", () => new frCadMitPlayerLight());
            AdicionaTela(mnCadastros, "MIT Cast Pro", () => new frCadMitCast());

            ToolStripMenuItem mnProgramacao = AdicionaMenu("&Programação");
            AdicionaTela(mnProgramacao, "Grades", () => new frCadGrades());
            AdicionaTela(mnProgramacao, "Grades MIT Cast Pro", () => new frCadGradesMitCast());
            // a tela, ao fechar, deixa a ordem dos itens como a lista a mostra; os itens são gravados com a tabela depois
            AdicionaTela(mnProgramacao, "Itens da tabela de preços", () =>
            {
                TabelaPreco tabela = TabelaPrecoInicial();
                return new frAssociarItens { Tabela = tabela, Ordenacao = tabela.Entidade.Ordenacao };
            }, tela => tela.Tabela.Salva());
            AdicionaTela(mnProgramacao, "Músicas", () => new frAssociarMusicas { ListaDeMusica = new List<ItemListaMusicaVO>() });
            AdicionaTela(mnProgramacao, "Listas de músicas", () => new frAssociarListasDeMusicas());

            ToolStripMenuItem mnUsuarios = AdicionaMenu("&Usuários");
            AdicionaTela(mnUsuarios, "Usuários", () => new frUsuario());
            AdicionaTela(mnUsuarios, "Perfis de usuário", () => new frCadPerfilUsuario());
            AdicionaTela(mnUsuarios, "Políticas de segurança", () => new frPoliticasUser());

            ToolStripMenuItem mnFerramentas = AdicionaMenu("&Ferramentas");
            AdicionaTela(mnFerramentas, "Atualizar arquivos", () => new frAtualizaArquivos());
            AdicionaTela(mnFerramentas, "Importar atualização do player", () => new frImportarUpdatePlayer());
            AdicionaTela(mnFerramentas, "Sinótico", () => new frSinotico { IPPlayer = IPPrimeiroMitPlayer() });
            AdicionaTela(mnFerramentas, "Envio de feedback de posições", () => new frEnvioFeedback { AlertaMITTO = new AlertaMITTO() });

            this.MainMenuStrip = this.mnPrincipal;
            this.Controls.Add(this.mnPrincipal);
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Name = "frPrincipal";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "MIT 7 - Manager";
        }
    }
}
