/*
 * Static helpers each create a short-lived business object with a connection string, either the
 * caller's or the logged store's. Each runs one listing or query and disposes the object through
 * using. The remaining helpers derive the store database name and check the remaining database
 * space for a new media file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Alnolor.MIT.Comuns.VO;
using Alnolor.MIT.MobileLib.Enumerates;

namespace Alnolor.MIT.Comuns
{
    public static partial class FuncoesGerais
    {
        #region Cadastros da loja

        public static List<MidiaVO> ObtemMidias(string stringConexao)
        {
            // The using block disposes the business object once ListaEntidades has returned its
            // list; null is passed as the filter.
            using (Midia midia = new Midia() { StringConexao = stringConexao })
                return midia.ListaEntidades(null);
        }

        /// <summary>
        /// Mídias do tipo na loja logada
        /// </summary>
        public static IEnumerable<MidiaVO> ObtemMidiasParaForm(TipoMidia tipo)
        {
            // The filter is parameterized with the enum's integer value and runs against the
            // logged store's connection.
            using (Midia midia = new Midia() { StringConexao = InformacoesMIT.LojaLogadaConnectionString })
                return midia.ListaEntidades("MID_TIPO = @tipo", new SqlParameter("@tipo", (int)tipo));
        }

        public static List<DepartamentoVO> ObtemDepartamentos(string stringConexao)
        {
            using (Departamento departamento = new Departamento() { StringConexao = stringConexao })
                return departamento.ListaEntidades(null);
        }

        public static List<ConteudoWebVO> ObtemConteudosWeb(string stringConexao)
        {
            using (ConteudoWebNegocio conteudo = new ConteudoWebNegocio() { StringConexao = stringConexao })
                return conteudo.ListaEntidades(null);
        }

        public static List<NoticiaVO> ObtemNoticias(string stringConexao)
        {
            using (Noticia noticia = new Noticia() { StringConexao = stringConexao })
                return noticia.ListaEntidades(null);
        }

        public static List<CartazVO> ObtemCartazes(string stringConexao)
        {
            using (Cartaz cartaz = new Cartaz() { StringConexao = stringConexao })
                return cartaz.ListaEntidades(null);
        }

        public static List<GradeVO> ObtemGrades(string stringConexao)
        {
            using (Grade grade = new Grade() { StringConexao = stringConexao })
                return grade.ListaEntidades(null);
        }

        /// <summary>
        /// MIT Player W cadastrados na loja logada (comparados com as licenças concedidas)
        /// </summary>
        public static int QuantidadeMitsPlayerCadastrados()
        {
            // Reads the single count cell, row 0 column 0, from the result of the query on
            // tbMitPlayerLight.
            using (MITPlayerLight player = new MITPlayerLight() { StringConexao = InformacoesMIT.LojaLogadaConnectionString })
                return Convert.ToInt32(player.ConsultaSQL("select count(*) from tbMitPlayerLight").Rows[0][0]);
        }

        /// <summary>
        /// Nome do banco da loja logada, usado no nome dos arquivos das mídias copiados para os players
        /// </summary>
        public static string ObtemNomeBancoLojaFormatado()
        {
            // Takes the database name from the connection string, trimmed and upper-cased: "
            // lojaCentro " becomes "LOJACENTRO".
            return new SqlConnectionStringBuilder(InformacoesMIT.LojaLogadaConnectionString).InitialCatalog.Trim().ToUpper();
        }

        /// <summary>
        /// O banco da loja logada ainda cabe o arquivo (tamanho em bytes) dentro do espaço máximo
        /// </summary>
        public static bool ExisteEspacoDisponivelParaMidiaNoBanco(long tamanhoArquivo)
        {
            // Usage figures are fetched again on each call for the logged store's database.
            BDDadosVO dados = ObtemDadosDeUsoBD(InformacoesMIT.LojaLogadaConnectionString);
            // Integer division turns bytes into whole mebibytes and drops the remainder. For
            // example, 5,500,000 / 1,048,576 gives 5, and a file under 1 MiB adds 0. The strict
            // "<" returns false when the sum exactly equals the maximum.
            return dados.EspacoUtilizado + tamanhoArquivo / (1024 * 1024) < dados.EspacoPadraoMaximo;
        }

        #endregion Cadastros da loja
    }
}
