using System;
using System.Collections;
using System.Data.SqlClient;


namespace Alnolor.Componentes
{
    /// <summary>
    /// Maps SqlException numbers to the messages set in the static properties; all state is static
    /// and shared by every caller.
    /// </summary>
    public class ExceptionHandler
    {
        #region Enumeracoes
        public enum ErrosEnumExceptionHandler : int
        {
            //Banco de dados
            Desconhecido = -1000,
            
            //Erros de conexao
            DBTimeOut = -2,
            DBFalhaLoginA = 18456,
            DBFalhaLoginB = 1326,
            DBBancoDadosNaoExiste = 4060,
            BDLoginCredentialsCheck = 229,

            //Erros ao Salvar os dados
            DBChavePrimariaA = 2601,
            DBChavePrimariaB = 2627,
            DBChaveEstrangeira = 547
        }
        #endregion

        #region Declaracoes
        private static int FTagErro;
        private static string FExcecaoNaoTratada;
        private static string FErroTimeOutConexao;
        private static string FErroFalhaLoginA;
        private static string FErroFalhaLoginB;
        private static string FErroBancoDadosNaoExiste;
        private static string FErroLoginCredentialsCheck;
        private static string FErroChavePrimariaA;
        private static string FErroChavePrimariaB;
        private static string FErroChaveEstrangeira;
        /// <summary>
        /// Meant to be filled by PreencheHashTable, which takes the message strings as they are at
        /// that moment, so they must be set first; calling it twice throws on duplicate keys.
        /// </summary>
        private static Hashtable hshTable = new Hashtable();
        #endregion

        #region Propriedades
        /// <summary>
        /// Tipo do erro que foi tratado
        /// </summary>
        public static int TagErro
        {
            get { return ExceptionHandler.FTagErro; }
            set { ExceptionHandler.FTagErro = value; }
        }
        /// <summary>
        /// Mensagem de Exceção que não foi tratada
        /// </summary>
        public static string ExcecaoNaoTratada
        {
            get { return ExceptionHandler.FExcecaoNaoTratada; }
            set { ExceptionHandler.FExcecaoNaoTratada = value; }
        }
        /// <summary>
        /// Mensagem de Handler para erros de timeout
        /// </summary>
        public static string ErroTimeOutConexao
        {
            get { return ExceptionHandler.FErroTimeOutConexao; }
            set { ExceptionHandler.FErroTimeOutConexao = value; }
        }
        /// <summary>
        /// Mensagem de Handler para erro de login A
        /// </summary>
        public static string ErroFalhaLoginA
        {
            get { return ExceptionHandler.FErroFalhaLoginA; }
            set { ExceptionHandler.FErroFalhaLoginA = value; }
        }
        /// <summary>
        /// Mensagem de Handler para erro de login B
        /// </summary>
        public static string ErroFalhaLoginB
        {
            get { return ExceptionHandler.FErroFalhaLoginB; }
            set { ExceptionHandler.FErroFalhaLoginB = value; }
        }
        /// <summary>
        /// Mensagem de Handler para erro de banco de dados que não existe
        /// </summary>
        public static string ErroBancoDadosNaoExiste
        {
            get { return ExceptionHandler.FErroBancoDadosNaoExiste; }
            set { ExceptionHandler.FErroBancoDadosNaoExiste = value; }
        }
        /// <summary>
        /// Mensagem de Handler para erro de login
        /// </summary>
        public static string ErroLoginCredentialsCheck
        {
            get { return ExceptionHandler.FErroLoginCredentialsCheck; }
            set { ExceptionHandler.FErroLoginCredentialsCheck = value; }
        }
        /// <summary>
        /// Mensagem de Handler para erro de inserção na chave primária A
        /// </summary>
        public static string ErroChavePrimariaA
        {
            get { return ExceptionHandler.FErroChavePrimariaA; }
            set { ExceptionHandler.FErroChavePrimariaA = value; }
        }
        /// <summary>
        /// Mensagem de Handler para erro de inserção na chave primária B
        /// </summary>
        public static string ErroChavePrimariaB
        {
            get { return ExceptionHandler.FErroChavePrimariaB; }
            set { ExceptionHandler.FErroChavePrimariaB = value; }
        }
        /// <summary>
        /// Mensagem de Handler para erro de inserção na chave estrangeira
        /// </summary>
        public static string ErroChaveEstrangeira
        {
            get { return ExceptionHandler.FErroChaveEstrangeira; }
            set { ExceptionHandler.FErroChaveEstrangeira = value; }
        }
        public static Hashtable HshTable
        {
            get { return ExceptionHandler.hshTable; }
            set { ExceptionHandler.hshTable = value; }
        }
        #endregion

        #region Metodos
        /// <summary>
        /// Preenche a tabela hash que vai converter o codigo de erro da database para um
        /// inteiro que pode ser tratado no switch
        /// </summary>
        private static void PreencheHashTable()
        {
            //Adiciona os codigos de erro da database a Hash Table
            hshTable.Add(ExceptionHandler.ErrosEnumExceptionHandler.DBTimeOut, ExceptionHandler.ErroTimeOutConexao);
            hshTable.Add(ExceptionHandler.ErrosEnumExceptionHandler.DBFalhaLoginA, ExceptionHandler.ErroFalhaLoginA);
            hshTable.Add(ExceptionHandler.ErrosEnumExceptionHandler.DBFalhaLoginB, ExceptionHandler.ErroFalhaLoginB);
            hshTable.Add(ExceptionHandler.ErrosEnumExceptionHandler.DBBancoDadosNaoExiste, ExceptionHandler.ErroBancoDadosNaoExiste);
            hshTable.Add(ExceptionHandler.ErrosEnumExceptionHandler.BDLoginCredentialsCheck, ExceptionHandler.ErroLoginCredentialsCheck);
            hshTable.Add(ExceptionHandler.ErrosEnumExceptionHandler.DBChavePrimariaA, ExceptionHandler.ErroChavePrimariaA);
            hshTable.Add(ExceptionHandler.ErrosEnumExceptionHandler.DBChavePrimariaB, ExceptionHandler.ErroChavePrimariaB);
            hshTable.Add(ExceptionHandler.ErrosEnumExceptionHandler.DBChaveEstrangeira, ExceptionHandler.ErroChaveEstrangeira);
        }
        /// <summary>
        /// Método ancestral que verifica o tipo da excessão
        /// </summary>
        /// <param name="ex"></param>
        /// <returns></returns>
        public static bool TrataTiposErros(Exception ex)
        {
            bool exceptionHandled = false;

            // Only SqlException is examined; any other exception is reported as not handled.
            if (ex is SqlException && TrataExecoesSQL(ex as SqlException))
                exceptionHandled = true;

            return exceptionHandled;
        }
        /// <summary>
        /// Método privado que verifica as exessões de database
        /// </summary>
        /// <param name="ex"></param>
        /// <returns></returns>
        private static bool TrataExecoesSQL(SqlException ex)
        {
            //Busca o número do erro
            ErrosEnumExceptionHandler exceptionHandled = ErrosEnumExceptionHandler.Desconhecido;
            try
            {
                // Only numbers listed in the enum are converted; any other number counts as unknown.
                exceptionHandled = System.Enum.IsDefined(typeof(ErrosEnumExceptionHandler), ex.Number)
                    ? (ErrosEnumExceptionHandler)(ex.Number) : ErrosEnumExceptionHandler.Desconhecido;
            }
            catch
            {
                exceptionHandled = ErrosEnumExceptionHandler.Desconhecido;
            }
                        
            //Indica se o erro foi tratado
            bool ExecaoTratada = false;
            // The original message is kept on every call, handled or not.
            ExcecaoNaoTratada = ex.Message;

            if (exceptionHandled != ErrosEnumExceptionHandler.Desconhecido)
            {
                ExecaoTratada = true;
                // The tag is the numeric value of the identified error type.
                TagErro = (int)exceptionHandled;
            }
            return ExecaoTratada;
        }
        #endregion
    }
}
