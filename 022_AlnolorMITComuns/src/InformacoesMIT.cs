using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Alnolor.Componentes;
using Alnolor.MIT.Comuns.Enumerates;
using Alnolor.MIT.Comuns.VO;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Informações da sessão do MIT Manager: a loja logada (a do BD.XML da área comum), sua conexão,
    /// o usuário logado e seus acessos.
    /// </summary>
    public static class InformacoesMIT
    {
        /// <summary>
        /// Sequencial (USR_SEQUENCIAL) do usuário logado; 0 sem login
        /// </summary>
        public static int UsuarioLogado { get; set; }

        /// <summary>
        /// Grava mensagens de depuração no log (arquivo DEBUG na pasta do programa)
        /// </summary>
        public static bool LogDebug
        {
            get { return VerificaModoDebug(); }
        }

        /// <summary>
        /// Código da loja logada; 0 quando nenhuma loja do arquivo de lojas está no BD.XML
        /// </summary>
        public static int LojaLogada
        {
            get
            {
                LojaVO loja = Lojas.RetornaLojaAtual();
                return loja != null ? loja.Codigo : 0;
            }
        }

        /// <summary>
        /// Conexão do BD.XML da área comum (a mesma de CheckBanco.ConfiguracaoAtual, sem criar a tela de
        /// configuração, que os serviços não têm como exibir)
        /// </summary>
        public static string LojaLogadaConnectionString
        {
            get
            {
                InfoBanco info = new InfoBanco();
                info.Inicializa(InfoProduto.AreaSalvacaoDadosComum());
                return info.ConexaoConfigurada();
            }
        }

        public static int ObtemIdUserLogado()
        {
            return UsuarioLogado;
        }

        public static bool VerificaModoDebug()
        {
            return System.IO.File.Exists(System.IO.Path.Combine(InfoProduto.AreaSalvacaoDadosComum(), "DEBUG"));
        }

        /// <summary>
        /// Tipos de acesso dos perfis ativos do usuário logado
        /// </summary>
        public static List<TipoAcessoEnum> ListaAcessosUsuario
        {
            get
            {
                List<TipoAcessoEnum> lista = new List<TipoAcessoEnum>();
                using (SqlConnection cnx = new SqlConnection(LojaLogadaConnectionString))
                using (SqlCommand cmd = new SqlCommand("select distinct a.ACP_TIPO_ACESSO from tbAcessosPerfil a " +
                                                       "inner join tbUsuarioPerfil u on u.PRF_SEQUENCIAL = a.PRF_SEQUENCIAL " +
                                                       "inner join tbPerfilUsuario p on p.PRF_SEQUENCIAL = a.PRF_SEQUENCIAL " +
                                                       "where u.USR_SEQUENCIAL = @usuario and p.PRF_ESTADO = 1", cnx))
                {
                    cmd.Parameters.AddWithValue("@usuario", UsuarioLogado);
                    cnx.Open();
                    using (SqlDataReader leitor = cmd.ExecuteReader())
                        while (leitor.Read())
                            lista.Add((TipoAcessoEnum)Convert.ToInt32(leitor[0]));
                }
                return lista;
            }
        }

        /// <summary>
        /// Com o controle de acesso desligado (Configuracao) tudo é permitido; ligado, só os acessos do usuário
        /// </summary>
        public static bool VerificaAcesso(TipoAcessoEnum tipoAcesso)
        {
            if (!Configuracao.ControleAcessoAtivo())
                return true;
            return ListaAcessosUsuario.Contains(tipoAcesso);
        }
    }
}
