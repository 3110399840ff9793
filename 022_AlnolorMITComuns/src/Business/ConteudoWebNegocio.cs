using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Alnolor.MIT.Comuns.VO;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Cadastro de conteúdos web (tbConteudoWeb); o site (zip) fica em tbArquivoMidia
    /// </summary>
    public partial class ConteudoWebNegocio : CadastroBaseMIT<ConteudoWebVO>
    {
        public ConteudoWebNegocio()
        {
            Tabela = "tbConteudoWeb";
            Chave = "WEB_CODIGO";
            Ordem = "WEB_CODIGO";
        }

        /// <summary>
        /// A chave é o código da Entidade, que a tela preenche; a pasta em Local (escolhida ou editada na tela) vai
        /// compactada para tbArquivoMidia e Local passa a ser o zip gravado
        /// </summary>
        protected override void AntesDeGravar(SqlTransaction transacao)
        {
            if (!string.IsNullOrEmpty(Entidade.Codigo))
                Codigo = Entidade.Codigo;
            if (!string.IsNullOrEmpty(Entidade.Local) && System.IO.Directory.Exists(Entidade.Local))
            {
                string arquivoZip;
                Entidade.IdArquivo = ArquivoMidia.GravaPasta(transacao, Entidade.IdArquivo, Entidade.Local, FuncoesGerais.CaminhoPastaConteudoWeb, out arquivoZip);
                Entidade.Local = arquivoZip;
            }
        }

        /// <summary>
        /// Pasta onde o site do registro atual foi descompactado pela última vez
        /// </summary>
        public string UltimaPastaTemporariaCriada { get; set; }

        public DataTable SelecionaCoteudoWEBDaGrade(int sequencialGrade)
        {
            return ConsultaSQL("select * from tbConteudoWeb where WEB_SEQUENCIAL in (select WEB_SEQUENCIAL from tbConteudoGrade where GRD_SEQUENCIAL = @grade)",
                               new SqlParameter("@grade", sequencialGrade));
        }
    }
}
