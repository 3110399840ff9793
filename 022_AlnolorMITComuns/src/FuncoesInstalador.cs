using System;
using System.Data.SqlClient;
using System.IO;
using Alnolor.Componentes;
using Alnolor.MIT.Comuns;

namespace Alnolor.MIT.Comuns.Helpers
{
    /// <summary>
    /// Atualização dos bancos das lojas pelo script ATUALIZAR.SQL (pasta Scripts do programa) e o arquivo
    /// ATUALIZANDO que marca uma atualização em curso na área comum de dados.
    /// </summary>
    public static partial class FuncoesInstalador
    {
        public const string SCRIPT_ATUALIZACAO_LOJA = "ATUALIZAR.SQL";
        public const string SCRIPT_CRIACAO_LOJA = "MITMANAGER.sql";
        public const string ARQUIVO_ATUALIZANDO = "ATUALIZANDO";

        private static string CaminhoArquivoAtualizando
        {
            get { return Path.Combine(InfoProduto.AreaSalvacaoDadosComum(), ARQUIVO_ATUALIZANDO); }
        }

        public static bool VerificarArquivoAtualizando()
        {
            return File.Exists(CaminhoArquivoAtualizando);
        }

        public static void DeletaArquivoAtualizando()
        {
            if (File.Exists(CaminhoArquivoAtualizando))
                File.Delete(CaminhoArquivoAtualizando);
        }

        /// <summary>
        /// Atualiza o banco da loja (connectionString) quando a versão dele não é a informada; o log de erro
        /// do script vai para a pasta de dados
        /// </summary>
        public static bool AtualizaBancoDeDados(string pastaDados, string connectionString, string versao, bool exibeProgresso,
                                                int codigoLoja, bool forcaAtualizacao)
        {
            string banco = new SqlConnectionStringBuilder(connectionString).InitialCatalog;
            File.WriteAllText(CaminhoArquivoAtualizando, versao);
            try
            {
                // Banco da loja que ainda não existe no servidor: criado pelo script de criação
                if (!FuncoesBanco.ChecaSeBancoExiste(connectionString, banco))
                    using (ScriptExec criacao = new ScriptExec())
                    {
                        criacao.ArquivoScript = Path.Combine(FuncoesBanco.PastaScripts(null), SCRIPT_CRIACAO_LOJA);
                        criacao.StrConexao = FuncoesBanco.ConnectionStringMaster(connectionString);
                        criacao.Banco = banco;
                        criacao.ShowProgress = exibeProgresso;
                        if (!criacao.Run())
                            return false;
                    }
                if (!forcaAtualizacao && FuncoesBanco.VersaoBanco(connectionString) == versao)
                    return true;
                using (ScriptExec script = new ScriptExec())
                {
                    script.ArquivoScript = Path.Combine(FuncoesBanco.PastaScripts(null), SCRIPT_ATUALIZACAO_LOJA);
                    script.StrConexao = connectionString;
                    script.Banco = banco;
                    script.ShowProgress = exibeProgresso;
                    script.ArquivoLog = Path.Combine(pastaDados, string.Format("LOG_ERRO_MAT_LOJA_{0:0000}.TXT", codigoLoja));
                    return script.Run();
                }
            }
            finally
            {
                DeletaArquivoAtualizando();
            }
        }
    }
}
