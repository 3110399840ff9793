/*
 * Manages the ticket queue in tbListaSenha and records the last-called ticket messages. Two
 * private helpers build an update whose target column name is concatenated into the SQL, while the
 * message travels as a parameter. One helper writes tbDepartamento, for one department or for all.
 * The other writes every row of tbSenhaCompartilhada and stamps it with the current time. The
 * public Normal, Preferencial and PreferencialMais methods only pick the column. Every statement
 * here runs with a null transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Alnolor.MIT.Comuns.VO;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Senhas emitidas na fila (tbListaSenha) e as últimas senhas chamadas dos departamentos
    /// </summary>
    public partial class ListaSenha : CadastroBaseMIT<ListaSenhaVO>
    {
        /// <summary>
        /// Maps the TipoAtendimento property to the LIS_TIPO column for the base class.
        /// </summary>
        private static readonly Dictionary<string, string> FCamposEspeciais = new Dictionary<string, string>
        {
            { "TipoAtendimento", "LIS_TIPO" },
        };

        public ListaSenha()
        {
            Tabela = "tbListaSenha";
            Chave = "LIS_SEQUENCIAL";
            Ordem = "LIS_SEQUENCIAL";
        }

        protected override Dictionary<string, string> CamposEspeciais
        {
            get { return FCamposEspeciais; }
        }

        /// <summary>
        /// Apaga as senhas emitidas antes de hoje
        /// </summary>
        public void DeletaSenhasDoDiasAnterior()
        {
            // DateTime.Today is today at midnight, so earlier days go and today stays. For
            // example, a ticket from yesterday at 23:59 is deleted, while one from today at 00:01
            // is kept.
            ExecutaSQL("delete from tbListaSenha where LIS_DATA < @hoje", null, new SqlParameter("@hoje", DateTime.Today));
        }

        /// <summary>
        /// Esvazia a fila
        /// </summary>
        public void ZeraSenhas()
        {
            // There is no where clause, so every row is removed, including today's tickets.
            ExecutaSQL("delete from tbListaSenha", null);
        }

        private void AtualizaUltimaSenhaDepartamento(string campo, int? departamento, string mensagem)
        {
            // The chosen column and DPT_ULTIMA_MSG_SENHA receive the same message. The column name
            // comes only from the three wrappers below.
            string sql = "update tbDepartamento set " + campo + " = @mensagem, DPT_ULTIMA_MSG_SENHA = @mensagem";
            // Without a department, the update has no where clause and changes every row of
            // tbDepartamento.
            if (departamento.HasValue)
                ExecutaSQL(sql + " where DPT_SEQUENCIAL = @departamento", null, new SqlParameter("@mensagem", mensagem), new SqlParameter("@departamento", departamento.Value));
            else
                ExecutaSQL(sql, null, new SqlParameter("@mensagem", mensagem));
        }

        public void AtualizaUltimaSenhaNormalPorDep(int departamento, string mensagem)
        {
            AtualizaUltimaSenhaDepartamento("DPT_ULTIMA_SENHA_NORMAL", departamento, mensagem);
        }

        public void AtualizaUltimaSenhaPreferencialPorDep(int departamento, string mensagem)
        {
            AtualizaUltimaSenhaDepartamento("DPT_ULTIMA_SENHA_PREFERENCIAL", departamento, mensagem);
        }

        public void AtualizaUltimaSenhaPreferencialMaisPorDep(int departamento, string mensagem)
        {
            AtualizaUltimaSenhaDepartamento("DPT_ULTIMA_SENHA_PREFERENCIAL_MAIS", departamento, mensagem);
        }

        /// <summary>
        /// Senha compartilhada entre todos os departamentos: a linha de tbSenhaCompartilhada (a que o MitWcf lê)
        /// </summary>
        private void AtualizaUltimaSenhaCompartilhada(string campo, string mensagem)
        {
            // There is no where clause, so every row of tbSenhaCompartilhada gets the message, and
            // SCT_DATA gets the local time.
            ExecutaSQL("update tbSenhaCompartilhada set " + campo + " = @mensagem, SCT_DATA = @data", null,
                       new SqlParameter("@mensagem", mensagem), new SqlParameter("@data", DateTime.Now));
        }

        public void AtualizaUltimaSenhaNormalCompartilhada(string mensagem)
        {
            AtualizaUltimaSenhaCompartilhada("SCT_ULTIMA_SENHA_NORMAL", mensagem);
        }

        public void AtualizaUltimaSenhaPreferencialCompartilhada(string mensagem)
        {
            AtualizaUltimaSenhaCompartilhada("SCT_ULTIMA_SENHA_PREFERENCIAL", mensagem);
        }

        public void AtualizaUltimaSenhaPreferencialMaisCompartilhada(string mensagem)
        {
            AtualizaUltimaSenhaCompartilhada("SCT_ULTIMA_SENHA_PREFERENCIAL_MAIS", mensagem);
        }
    }
}
