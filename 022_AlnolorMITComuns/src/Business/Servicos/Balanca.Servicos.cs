/*
 * Imports scales from a semicolon-separated ISO-8859-1 text file, one scale per line. The optional
 * department code is turned into its DPT_SEQUENCIAL. Each scale is then written to tbBalanca by
 * trying an update by BAL_CODIGO and inserting when the update reports zero rows. One Balanca
 * instance runs every query with the given connection string. After the loop the file is deleted
 * and the count is logged to the database.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text;

namespace Alnolor.MIT.Comuns
{
    public partial class Balanca
    {
        /// <summary>
        /// Importa o BALANCAS.MIT da pasta de integração: uma linha por balança, CODIGO;DESCRICAO;IP;CODIGO_DEPARTAMENTO
        /// (DPT_CODIGO, pode ficar vazio). A balança com o código já cadastrado é alterada; as demais são incluídas.
        /// Lido o arquivo, ele é apagado.
        /// </summary>
        public static int ImportaArquivo(string arquivo, int loja, string stringConexao)
        {
            int gravadas = 0;
            using (Balanca balanca = new Balanca() { StringConexao = stringConexao })
            {
                foreach (string linha in File.ReadAllLines(arquivo, Encoding.GetEncoding("ISO-8859-1")))
                {
                    string[] campos = linha.Split(';');
                    int codigo, codigoDepartamento;
                    // Lines with fewer than three fields or a non-integer code are skipped
                    // silently and not counted. For example, "12;Açougue" has only two fields, so
                    // it is skipped.
                    if (campos.Length < 3 || !int.TryParse(campos[0].Trim(), out codigo))
                        continue;
                    // The department defaults to DBNull, so an absent, empty, non-numeric or
                    // unknown fourth field writes NULL in DPT_SEQUENCIAL.
                    object departamento = DBNull.Value;
                    if (campos.Length > 3 && int.TryParse(campos[3].Trim(), out codigoDepartamento))
                    {
                        // The code is sent as a string of at least two digits: 5 becomes "05",
                        // while 123 stays "123".
                        DataTable tabela = balanca.ConsultaSQL("select DPT_SEQUENCIAL from tbDepartamento where DPT_CODIGO = @codigo", new SqlParameter("@codigo", codigoDepartamento.ToString("00")));
                        if (tabela.Rows.Count > 0)
                            departamento = tabela.Rows[0][0];
                    }
                    // The update runs first and the insert only when it touched no rows. Both trim
                    // the description and IP and stamp BAL_DATA with the current time.
                    if (balanca.ExecutaSQL("update tbBalanca set BAL_DESCRICAO = @descricao, BAL_IP = @ip, DPT_SEQUENCIAL = @departamento, BAL_DATA = @data where BAL_CODIGO = @codigo", null,
                                           new SqlParameter("@descricao", campos[1].Trim()), new SqlParameter("@ip", campos[2].Trim()),
                                           new SqlParameter("@departamento", departamento), new SqlParameter("@data", DateTime.Now), new SqlParameter("@codigo", codigo)) == 0)
                        balanca.ExecutaSQL("insert into tbBalanca (BAL_CODIGO, BAL_DESCRICAO, BAL_IP, DPT_SEQUENCIAL, BAL_DATA) values (@codigo, @descricao, @ip, @departamento, @data)", null,
                                           new SqlParameter("@codigo", codigo), new SqlParameter("@descricao", campos[1].Trim()), new SqlParameter("@ip", campos[2].Trim()),
                                           new SqlParameter("@departamento", departamento), new SqlParameter("@data", DateTime.Now));
                    // Counts each line that reached the write, whether it was updated or inserted.
                    gravadas++;
                }
            }
            // This runs only after the whole loop. If reading or any write throws, the exception
            // propagates, so the file stays and nothing is logged.
            File.Delete(arquivo);
            LoggerApp.GeraLogBD(stringConexao, loja, System.Reflection.MethodBase.GetCurrentMethod().Name,
                                string.Format("{0} balança(s) importada(s) de {1}", gravadas, Path.GetFileName(arquivo)), Alnolor.Componentes.Logger.CategoriaLogAplicacao.debug);
            return gravadas;
        }
    }
}
