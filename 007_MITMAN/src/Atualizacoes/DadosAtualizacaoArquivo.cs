/*
 * Records the outcome of synchronizing one file: the record that refers to it, the stored-file key
 * it maps to, its origin, local path, the action taken, success, error text and elapsed time. Each
 * processor builds one per database row and fills it in as it checks the file.
 */
using System;
using Alnolor.MIT.Comuns.Enumerates;
using Alnolor.MIT.MobileLib.Enumerates;
using Alnolor.MIT.Comuns;
using Alnolor.MIT.MobileLib;

namespace MIT_MAN.Atualizacoes
{
    public class DadosAtualizacaoArquivo
    {
        public DadosAtualizacaoArquivo(int SequencialReferenciado, TipoOrigemArquivo OrigemArquivo, string CaminhoArquivo, int SequencialArquivo)
        {
            this.SequencialReferenciado = SequencialReferenciado;
            this.OrigemArquivo = OrigemArquivo;
            this.CaminhoArquivo = CaminhoArquivo;
            // Starting at None and false means any branch that returns without setting these
            // reports an unsuccessful result with no action taken.
            AcaoEfetuada = TipoAcaoEfetuada.None;
            Sucesso = false;
            this.SequencialArquivo = SequencialArquivo;
        }
        public int SequencialReferenciado { get; private set; }
        public TipoOrigemArquivo OrigemArquivo { get; private set; }
        public TimeSpan Tempo { get; set; }
        public string CaminhoArquivo { get; set; }
        public TipoAcaoEfetuada  AcaoEfetuada { get; set; }
        public bool Sucesso { get; set; }
        public int SequencialArquivo { get; private set; }
        public string Erro { get; set; }

    }
}
