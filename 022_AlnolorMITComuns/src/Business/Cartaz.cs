using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Alnolor.MIT.Comuns.VO;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Cadastro de cartazes (tbCartaz); o modelo (zip) fica em tbArquivoMidia
    /// </summary>
    public partial class Cartaz : CadastroBaseMIT<CartazVO>
    {
        public Cartaz()
        {
            Tabela = "tbCartaz";
            Chave = "CAR_CODIGO";
            Ordem = "CAR_CODIGO";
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
                Entidade.IdArquivo = ArquivoMidia.GravaPasta(transacao, Entidade.IdArquivo, Entidade.Local, FuncoesGerais.CaminhoPastaCartazes, out arquivoZip);
                Entidade.Local = arquivoZip;
            }
        }

        /// <summary>
        /// Pasta onde o cartaz atual foi descompactado pela última vez
        /// </summary>
        public string UltimaPastaTemporariaCriada { get; set; }
    }
}
