/*
 * Base for processors that bring local media files in line with database records. A subclass's
 * SincronizaArquivos stores the connection in ConexaoLoja, then runs SincronizaArquivo once per
 * row. Each result is appended to ResultadosAtualizacao and reported through AtualizacaoDeMidias,
 * using ArquivosProcessados and TotalArquivos for progress. ArquivoAtualizado compares a file's
 * MD5 with the one stored in the database, so ConexaoLoja must be set before it is called.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using Alnolor.MIT.Comuns;
using Alnolor.MIT.MobileLib;

namespace MIT_MAN.Atualizacoes
{
    public abstract class ProcessaBase
    {
        private List<DadosAtualizacaoArquivo> resultadoAtualizacao;

        public abstract event EventHandler<EventArgsAtualizaArquivos> AtualizacaoDeMidias;
        protected SqlConnection ConexaoLoja { get; set; }

        /// <summary>
        /// Sincronizar arquivos de uma tabela especifica
        /// </summary>
        /// <param name="conexaoLoja"></param>
        public abstract void SincronizaArquivos(SqlConnection conexaoLoja);
        /// <summary>
        /// Processa um arquivo especifico
        /// </summary>
        /// <param name="arquivo"></param>
        protected abstract void SincronizaArquivo(ref DadosAtualizacaoArquivo arquivo);

        public int ArquivosProcessados { get; set; }
        public int TotalArquivos { get; set; }
        public List<DadosAtualizacaoArquivo> ResultadosAtualizacao
        {
            get
            {
                // Created on first read, so subclasses can call Add without initialising the list.
                if (resultadoAtualizacao == null)
                    resultadoAtualizacao = new List<DadosAtualizacaoArquivo>();
                return resultadoAtualizacao;
            }
            protected set
            {
                resultadoAtualizacao = value;
            }
        }
        public bool HouveErro
        {
            get
            {
                // Reads the field rather than the property, so asking before any run does not
                // create the list; true once any result has Sucesso false.
                if (resultadoAtualizacao == null)
                    return false;
                else
                    return resultadoAtualizacao.Find(x => x.Sucesso == false) != null;
            }
        }

        protected bool ArquivoAtualizado(DadosAtualizacaoArquivo arquivo)
        {
            // True only when the file exists, its MD5 is non-empty and it equals the MD5 stored
            // for SequencialArquivo. A missing file, an empty hash or a different stored value
            // returns false, which makes callers extract the file again.
            if (File.Exists(arquivo.CaminhoArquivo))
            {
                string fileMd5 = FuncoesGerais.CalculaMD5(arquivo.CaminhoArquivo);
                if (string.IsNullOrEmpty(fileMd5))
                    return false;
                else
                {
                    using (var midia = new ArquivoMidia())
                    {
                        string registroMd5 = midia.ObtemMD5(ConexaoLoja.ConnectionString, arquivo.SequencialArquivo);
                        return fileMd5.Equals(registroMd5);
                    }
                }
            }
            else
                return false;
        }

        protected string ObtemNomeBancoFormatado()
        {
            // For example a database name "A\B" becomes "A_B"; with no connection the result is an
            // empty string.
            if (ConexaoLoja != null)
                return ConexaoLoja.Database.Replace("\\","_");//altera caminhos de rede para nomes válidos que não gerem conflito com pastas de caminho
            else
                return string.Empty;
        }
    }
}
