/*
 * Property bag with no behavior: integer Id, AssinaturaId and PosFila, strings Senha and Hash, the
 * SenhaAtendida flag and DataCriacao.
 */
using System;

namespace MIT_MAN_WEB.ViewModels
{
    public class FilaAtendimentoMITViewModel
    {
        public int Id { get; set; }
        public int AssinaturaId { get; set; }
        public string Senha { get; set; }
        public string Hash { get; set; }
        public bool SenhaAtendida { get; set; }
        public DateTime DataCriacao { get; set; }
        public int PosFila { get; set; }
    }
}
