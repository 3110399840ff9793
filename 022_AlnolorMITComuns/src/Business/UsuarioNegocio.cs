/*
 * Maintains users. The user row is saved through the generic base, then in the same transaction
 * the password is recorded in history and the profile links are rewritten. ValidaSenha checks a
 * candidate password against the security policy found by code. It runs the checks in a fixed
 * order and returns the first failure as the message. It can also compare the candidate against
 * the most recent stored passwords. The caller sets ListaPerfisUsuario before Salva to decide
 * whether profiles are rewritten.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Alnolor.MIT.Comuns.VO;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Cadastro de usuários (tbUsuario), seus perfis (tbUsuarioPerfil) e as regras de senha da política
    /// </summary>
    public partial class UsuarioNegocio : CadastroBaseMIT<UsuarioVO>
    {
        /// <summary>
        /// Forces CodigoPoliticaSeguranca onto PSU_CODIGO. The shared base mapping applies this
        /// name only when the column exists, whereas this entry always does.
        /// </summary>
        private static readonly Dictionary<string, string> FCamposEspeciais = new Dictionary<string, string>
        {
            { "CodigoPoliticaSeguranca", "PSU_CODIGO" },
        };

        /// <summary>
        /// Chave USR_SEQUENCIAL gives the prefix USR, so the key and the identity column are the
        /// same.
        /// </summary>
        public UsuarioNegocio()
        {
            Tabela = "tbUsuario";
            Chave = "USR_SEQUENCIAL";
            Ordem = "USR_SEQUENCIAL";
        }

        protected override Dictionary<string, string> CamposEspeciais
        {
            get { return FCamposEspeciais; }
        }

        /// <summary>
        /// Registro vazio com código "" em vez de null (a tela de usuários mostra Codigo.ToString())
        /// </summary>
        public override void LimpaCampos()
        {
            // Same as the base LimpaCampos except that Codigo becomes an empty string instead of
            // null.
            Entidade = new UsuarioVO();
            Codigo = string.Empty;
            ValorCampoSequencial = 0;
            InvocaCadastroVazio();
        }

        /// <summary>
        /// Perfis do usuário, gravados no Salva; null mantém os gravados
        /// </summary>
        public List<PerfilUsuarioVO> ListaPerfisUsuario { get; set; }

        /// <summary>
        /// Runs after the user row has been written, so Entidade.Sequencial already holds the
        /// identity on inserts.
        /// </summary>
        protected override void SalvaDependentes(SqlTransaction transacao)
        {
            // Histórico das senhas (a política pode proibir repetir as últimas)
            if (!string.IsNullOrEmpty(Entidade.Senha))
                ExecutaSQL("insert into tbHistoricoSenhasUsuario (USR_SEQUENCIAL, HSU_SENHA_ANTERIOR, HSU_DATA) select @usuario, @senha, @data " +
                           "where not exists (select 1 from tbHistoricoSenhasUsuario where USR_SEQUENCIAL = @usuario and HSU_SENHA_ANTERIOR = @senha)", transacao,
                           new SqlParameter("@usuario", Entidade.Sequencial), new SqlParameter("@senha", Entidade.Senha), new SqlParameter("@data", DateTime.Now));
            // A null list leaves tbUsuarioPerfil as it is. An empty list removes every profile
            // link.
            if (ListaPerfisUsuario == null)
                return;
            ExecutaSQL("delete from tbUsuarioPerfil where USR_SEQUENCIAL = @usuario", transacao, new SqlParameter("@usuario", Entidade.Sequencial));
            foreach (PerfilUsuarioVO perfil in ListaPerfisUsuario)
                ExecutaSQL("insert into tbUsuarioPerfil (USR_SEQUENCIAL, PRF_SEQUENCIAL) values (@usuario, @perfil)", transacao,
                           new SqlParameter("@usuario", Entidade.Sequencial), new SqlParameter("@perfil", perfil.Sequencial));
        }

        /// <summary>
        /// Usuário do login; null quando não existe
        /// </summary>
        public UsuarioVO ConsultaUsuarioPorLogin(string login)
        {
            // Returns null when no user has the login. With duplicates, the first by
            // USR_SEQUENCIAL is returned.
            return ListaEntidades("USR_LOGIN = @login", new SqlParameter("@login", login)).FirstOrDefault();
        }

        /// <summary>
        /// Valida a nova senha pela política de segurança; devolve "" quando é aceita, senão o motivo.
        /// Sem troca (senha igual à gravada) nada é verificado.
        /// </summary>
        public string ValidaSenha(string senhaAtual, string senha, string confirmacao, string login, int codigoPolitica, bool verificaHistorico)
        {
            // The confirmation is checked first, before the unchanged-password shortcut, so a
            // mismatch fails even when nothing changed.
            if (senha != confirmacao)
                return "A senha e a confirmação não conferem.";
            // An unchanged password passes without any policy check. When senhaAtual is empty, the
            // full validation always runs.
            if (!string.IsNullOrEmpty(senhaAtual) && senhaAtual == senha)
                return "";

            PoliticaSegurancaUserVO politica;
            // The policy is read through a separate business object on this object's connection
            // string, which is disposed right after the lookup.
            using (PoliticaSegurancaUserNegocio negocio = new PoliticaSegurancaUserNegocio())
            {
                negocio.StringConexao = StringConexao;
                politica = negocio.ListaEntidades("PSU_CODIGO = @politica", new SqlParameter("@politica", codigoPolitica)).FirstOrDefault();
            }
            if (politica == null)
                return "Política de segurança não encontrada.";
            // For example, with TamanhoMinimo 8, "abc123" (6 characters) is rejected with a
            // message that shows 8.
            if (senha.Length < politica.TamanhoMinimo)
                return string.Format("A senha deve ter no mínimo {0} caracteres.", politica.TamanhoMinimo);
            // SenhaAlfa requires at least one letter and at least one digit. "abcdef" fails, and
            // "abc1" passes.
            if (politica.SenhaAlfa && !(senha.Any(char.IsLetter) && senha.Any(char.IsDigit)))
                return "A senha deve conter letras e números.";
            // This needs one uppercase and one lowercase letter. "abc1" fails here, and "Abc1"
            // passes.
            if (politica.CaractereMaisculoMinusculo && !(senha.Any(char.IsUpper) && senha.Any(char.IsLower)))
                return "A senha deve conter letras maiúsculas e minúsculas.";
            // History is consulted only when both the caller and the policy ask for it.
            if (verificaHistorico && politica.UtilizaHistoricoSenha)
            {
                // Rows come newest first, so only the latest NumeroSenhas entries are compared.
                // With NumeroSenhas 3 and a history of p5, p4, p3, p2 from newest to oldest, p2
                // may be reused. The comparison is plain string equality against the stored value.
                DataTable historico = ConsultaSQL("select h.HSU_SENHA_ANTERIOR from tbHistoricoSenhasUsuario h inner join tbUsuario u on u.USR_SEQUENCIAL = h.USR_SEQUENCIAL " +
                                                  "where u.USR_LOGIN = @login order by h.HSU_DATA desc", new SqlParameter("@login", login));
                foreach (DataRow linha in historico.Rows.Cast<DataRow>().Take(politica.NumeroSenhas))
                    if (linha[0].ToString() == senha)
                        return string.Format("A senha não pode repetir as últimas {0} senhas.", politica.NumeroSenhas);
            }
            // An empty string means the password was accepted.
            return "";
        }
    }
}
