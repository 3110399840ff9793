using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;

using Alnolor.Componentes;
using Alnolor.Componentes.Logger;
using Alnolor.MIT.Comuns.VO;
using Alnolor.MIT.MobileLib;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Funções gerais que leem ou gravam o banco da loja pelas classes de negócio
    /// </summary>
    public static partial class FuncoesGerais
    {
        #region Configuração

        /// <summary>
        /// Configuração da loja do banco informado (vazia quando não há linha)
        /// </summary>
        public static ConfiguracaoVO ObtemConfiguracao(string stringConexao)
        {
            using (Configuracao configuracao = new Configuracao() { StringConexao = stringConexao })
            {
                configuracao.Primeiro();
                return configuracao.Entidade;
            }
        }

        /// <summary>
        /// Configuração da loja logada
        /// </summary>
        public static ConfiguracaoVO ObtemConfiguracaoParaForm()
        {
            return ObtemConfiguracao(InformacoesMIT.LojaLogadaConnectionString);
        }

        /// <summary>
        /// Imagem exibida pelos players quando perdem a conexão (arquivo base da configuração)
        /// </summary>
        public static string ObtemImagemSemConexao(string stringConexao)
        {
            return ObtemConfiguracao(stringConexao).ArquivoBase;
        }

        /// <summary>
        /// O banco da conexão (aberta ou não; a senha de uma conexão aberta não volta na ConnectionString) está na
        /// versão do script de atualização das lojas
        /// </summary>
        public static bool VersaoBancoValida(SqlConnection conexao)
        {
            string versaoScript = EncontraVersaoNoScript(Path.Combine(InfoProduto.AreaSalvacaoDadosComum(), CONSTANTES.PASTA_SCRIPTS, CONSTANTES.SCRIPT_ATUALIZACAO_LOJA));
            if (String.IsNullOrEmpty(versaoScript))
                return false;
            bool abriu = false;
            try
            {
                if (conexao.State != ConnectionState.Open)
                {
                    conexao.Open();
                    abriu = true;
                }
                using (SqlCommand cmd = new SqlCommand("select top 1 CFU_VERSAO from tbUpdConfigura where CFU_TIPO = @tipo order by CFU_SEQUENCIAL desc", conexao))
                {
                    cmd.Parameters.AddWithValue("@tipo", "BD");
                    object versao = cmd.ExecuteScalar();
                    return versao != null && versao != DBNull.Value && versaoScript == versao.ToString().Trim();
                }
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.Message, CategoriaLogAplicacao.Erro);
                return false;
            }
            finally
            {
                if (abriu)
                    conexao.Close();
            }
        }

        #endregion Configuração

        #region Senhas

        /// <summary>
        /// Senha com os dígitos configurados na loja: "12" com 4 dígitos dá "0012"; o prefixo (letras) é mantido
        /// </summary>
        public static string FormataSenhaInicial(string senha, string stringConexao)
        {
            string texto = (senha ?? String.Empty).Trim();
            int inicioNumero = 0;
            while (inicioNumero < texto.Length && !Char.IsDigit(texto[inicioNumero]))
                inicioNumero++;
            int numero;
            if (!int.TryParse(texto.Substring(inicioNumero), out numero))
                return senha;
            int qtdDigitos = ObtemConfiguracao(stringConexao).QtdDigitosSenha;
            if (qtdDigitos <= 0)
                qtdDigitos = ConstantesMIT.QTD_DIGITOS_SENHA;
            return texto.Substring(0, inicioNumero) + numero.ToString().PadLeft(qtdDigitos, '0');
        }

        /// <summary>
        /// Ao iniciar o serviço: descarta as senhas à espera de exibição, as senhas emitidas e a fila de dias anteriores
        /// </summary>
        public static void LimpasSenhasBancoDeDados(string stringConexao)
        {
            using (ListaSenha listaSenha = new ListaSenha() { StringConexao = stringConexao })
            {
                listaSenha.ExecutaSQL("delete from tbControleSenhas", null);
                listaSenha.DeletaSenhasDoDiasAnterior();
                listaSenha.ExecutaSQL("delete from tbHistoricoSenhaAtendimento where isnull(HSA_ATENDIMENTO, 0) = 0 and isnull(HSA_DESISTIR, 0) = 0 and HSA_DATA < @hoje", null,
                                      new SqlParameter("@hoje", DateTime.Today));
            }
        }

        /// <summary>
        /// Senhas da lista com atraso ou desistência pedidos
        /// </summary>
        public static List<ListaSenhaVO> ObtemFeedbackAtrasosEDesistenciasMIT(string stringConexao)
        {
            using (ListaSenha listaSenha = new ListaSenha() { StringConexao = stringConexao })
            {
                return listaSenha.ListaEntidades("LIS_ATRASAR = 1 or LIS_DESISTIR = 1");
            }
        }

        /// <summary>
        /// Apaga do histórico da fila as senhas de dias anteriores já atendidas ou desistidas
        /// </summary>
        public static void LimpaHistoricoSenhasAtendidas(string stringConexao)
        {
            using (ListaSenha listaSenha = new ListaSenha() { StringConexao = stringConexao })
            {
                listaSenha.ExecutaSQL("delete from tbHistoricoSenhaAtendimento where (HSA_ATENDIMENTO = 1 or HSA_DESISTIR = 1) and HSA_DATA < @hoje", null,
                                      new SqlParameter("@hoje", DateTime.Today));
            }
        }

        /// <summary>
        /// Apaga as informações de exibição dos vídeos (tbInfoVideo) com mais de DIAS_INFORMACOES_PUBLICITARIAS dias
        /// </summary>
        public static void LimpaInformacoesPublicitarias(string stringConexao)
        {
            using (InfoVideo infoVideo = new InfoVideo() { StringConexao = stringConexao })
            {
                infoVideo.ExecutaSQL("delete from tbInfoVideo where INV_DATA < @limite", null,
                                     new SqlParameter("@limite", DateTime.Today.AddDays(-DIAS_INFORMACOES_PUBLICITARIAS)));
            }
        }

        private const int DIAS_INFORMACOES_PUBLICITARIAS = 90;

        /// <summary>
        /// Conta mais uma repetição da senha chamada (a última da fila com esse texto)
        /// </summary>
        public static void IncrementaRepeticaoHistorico(string stringConexao, int numeroSenha, int qtdDigitos, string prefixoSenha)
        {
            if (qtdDigitos <= 0)
                qtdDigitos = ConstantesMIT.QTD_DIGITOS_SENHA;
            string senha = (prefixoSenha ?? String.Empty).Trim() + numeroSenha.ToString().PadLeft(qtdDigitos, '0');
            using (ListaSenha listaSenha = new ListaSenha() { StringConexao = stringConexao })
            {
                listaSenha.ExecutaSQL("update tbHistoricoSenhaAtendimento set HSA_REPETICOES = isnull(HSA_REPETICOES, 0) + 1 where HSA_SEQUENCIAL = " +
                                      "(select max(HSA_SEQUENCIAL) from tbHistoricoSenhaAtendimento where HSA_SENHA = @senha and HSA_ATENDIMENTO = 1)", null,
                                      new SqlParameter("@senha", senha));
            }
        }

        /// <summary>
        /// MIT Player W (MPL_CODIGO) ou, se não houver, MIT Cast Pro (MCP_CODIGO) do código; null quando nenhum
        /// </summary>
        public static PadraoVO ObtemMITWCastPorCodigo(int codigo, string stringConexao)
        {
            using (MITPlayerLight playerLight = new MITPlayerLight() { StringConexao = stringConexao })
            {
                MitPlayerLightVO player = playerLight.SelecionaPlayerPorCodigo(codigo);
                if (player != null)
                    return player;
            }
            using (MITCastPro castPro = new MITCastPro() { StringConexao = stringConexao })
            {
                return castPro.SelecionaCastProPorCodigo(codigo);
            }
        }

        /// <summary>
        /// Cria a linha da senha compartilhada da loja logada, com as últimas senhas vazias
        /// </summary>
        public static SenhasCompartilhadasVO AdicionaPrimeiraSenhaCompartilhada()
        {
            SenhasCompartilhadasVO senha = new SenhasCompartilhadasVO()
            {
                UltimaSenhaNormal = String.Empty,
                UltimaSenhaPreferencial = String.Empty,
                UltimaSenhaPreferencialMais = String.Empty
            };
            using (ListaSenha listaSenha = new ListaSenha() { StringConexao = InformacoesMIT.LojaLogadaConnectionString })
            {
                DataTable tabela = listaSenha.ConsultaSQL("insert into tbSenhaCompartilhada (SCT_ULTIMA_SENHA, SCT_ULTIMA_SENHA_NORMAL, SCT_ULTIMA_SENHA_PREFERENCIAL, " +
                                                          "SCT_ULTIMA_SENHA_PREFERENCIAL_MAIS, SCT_DATA) values ('', '', '', '', @data); select CAST(SCOPE_IDENTITY() AS int)",
                                                          new SqlParameter("@data", DateTime.Now));
                if (tabela.Rows.Count > 0 && tabela.Rows[0][0] != DBNull.Value)
                    senha.Sequencial = Convert.ToInt32(tabela.Rows[0][0]);
            }
            return senha;
        }

        #endregion Senhas
    }
}
