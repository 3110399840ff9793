using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Text;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Importação dos itens pela pasta de integração da loja.
    /// ITENS.MIT (integração comum): uma linha por item, campos separados por ';':
    ///     CODIGO;DESCRICAO;PRECO;PRECO_PROMOCAO;CODIGO_DEPARTAMENTO
    /// (preço com vírgula ou ponto decimal; PRECO_PROMOCAO e CODIGO_DEPARTAMENTO (DPT_CODIGO) podem ficar vazios;
    /// preço de promoção maior que zero põe o item em promoção).
    /// SMART: arquivo de setores com CODIGO_SETOR;DESCRICAO (cada setor é um departamento, DPT_CODIGO) e arquivo
    /// de itens com CODIGO;DESCRICAO;PRECO;CODIGO_SETOR.
    /// O item com o código já cadastrado é alterado; os demais são incluídos, como itens simples (ITN_COMPOSTO 0, os que as
    /// tabelas de preço não compostas listam). Linhas sem código ou sem preço válido são ignoradas.
    /// </summary>
    public partial class Item
    {
        private static readonly Encoding CodificacaoArquivo = Encoding.GetEncoding("ISO-8859-1");

        private static bool LePreco(string texto, out double preco)
        {
            return double.TryParse((texto ?? "").Trim().Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out preco);
        }

        private object SequencialDepartamento(string codigoDepartamento)
        {
            int codigo;
            if (!int.TryParse((codigoDepartamento ?? "").Trim(), out codigo))
                return DBNull.Value;
            DataTable tabela = ConsultaSQL("select DPT_SEQUENCIAL from tbDepartamento where DPT_CODIGO = @codigo", new SqlParameter("@codigo", codigo.ToString("00")));
            return tabela.Rows.Count > 0 ? tabela.Rows[0][0] : DBNull.Value;
        }

        private void GravaItem(string codigo, string descricao, double preco, double precoPromocao, object departamento)
        {
            SqlParameter[] parametros =
            {
                new SqlParameter("@codigo", codigo),
                new SqlParameter("@descricao", descricao),
                new SqlParameter("@preco", preco),
                new SqlParameter("@precoPromocao", precoPromocao),
                new SqlParameter("@promocao", precoPromocao > 0),
                new SqlParameter("@departamento", departamento),
                new SqlParameter("@data", DateTime.Now)
            };
            int alterados = ExecutaSQL("update tbItem set ITN_DESCRICAO = @descricao, ITN_PRECO = @preco, ITN_PRECO_PROMOCAO = @precoPromocao, ITN_PROMOCAO = @promocao, " +
                                       "DPT_SEQUENCIAL = @departamento, ITN_DATA = @data where ITN_CODIGO = @codigo", null, parametros);
            if (alterados == 0)
                ExecutaSQL("insert into tbItem (ITN_CODIGO, ITN_DESCRICAO, ITN_PRECO, ITN_PRECO_PROMOCAO, ITN_PROMOCAO, DPT_SEQUENCIAL, ITN_DATA, ITN_COMPOSTO) " +
                           "values (@codigo, @descricao, @preco, @precoPromocao, @promocao, @departamento, @data, 0)", null, CopiaParametros(parametros));
        }

        private static SqlParameter[] CopiaParametros(SqlParameter[] parametros)
        {
            List<SqlParameter> copia = new List<SqlParameter>();
            foreach (SqlParameter p in parametros)
                copia.Add(new SqlParameter(p.ParameterName, p.Value));
            return copia.ToArray();
        }

        /// <summary>
        /// Importa o ITENS.MIT; volta a quantidade de itens gravados
        /// </summary>
        public int ImportaArquivo(string arquivo)
        {
            int gravados = 0;
            foreach (string linha in File.ReadAllLines(arquivo, CodificacaoArquivo))
            {
                string[] campos = linha.Split(';');
                double preco, precoPromocao;
                if (campos.Length < 3 || campos[0].Trim() == "" || !LePreco(campos[2], out preco))
                    continue;
                if (campos.Length < 4 || !LePreco(campos[3], out precoPromocao))
                    precoPromocao = 0;
                GravaItem(campos[0].Trim(), campos[1].Trim(), preco, precoPromocao, SequencialDepartamento(campos.Length > 4 ? campos[4] : null));
                gravados++;
            }
            return gravados;
        }

        /// <summary>
        /// Importa os arquivos da integração SMART (setores, depois itens); volta a quantidade de itens gravados
        /// </summary>
        public int ImportaArquivoSMART(string arquivoItens, string arquivoSetores)
        {
            foreach (string linha in File.ReadAllLines(arquivoSetores, CodificacaoArquivo))
            {
                string[] campos = linha.Split(';');
                int codigo;
                if (campos.Length < 2 || !int.TryParse(campos[0].Trim(), out codigo))
                    continue;
                if (ExecutaSQL("update tbDepartamento set DPT_NOME = @nome where DPT_CODIGO = @codigo", null,
                               new SqlParameter("@nome", campos[1].Trim()), new SqlParameter("@codigo", codigo.ToString("00"))) == 0)
                    ExecutaSQL("insert into tbDepartamento (DPT_CODIGO, DPT_NOME, DPT_DATA) values (@codigo, @nome, @data)", null,
                               new SqlParameter("@codigo", codigo.ToString("00")), new SqlParameter("@nome", campos[1].Trim()), new SqlParameter("@data", DateTime.Now));
            }

            int gravados = 0;
            foreach (string linha in File.ReadAllLines(arquivoItens, CodificacaoArquivo))
            {
                string[] campos = linha.Split(';');
                double preco;
                if (campos.Length < 3 || campos[0].Trim() == "" || !LePreco(campos[2], out preco))
                    continue;
                GravaItem(campos[0].Trim(), campos[1].Trim(), preco, 0, SequencialDepartamento(campos.Length > 3 ? campos[3] : null));
                gravados++;
            }
            return gravados;
        }
    }
}
