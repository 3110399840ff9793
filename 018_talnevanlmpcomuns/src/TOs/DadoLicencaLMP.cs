/*
 * Holds a license record as plain settable properties with no checks: seven strings that each
 * start as null, plus a manual-backup request flag that starts false.
 */
using System;

namespace talnevan.lmp.comuns.TOs
{
    public class DadoLicencaLMP
    {
        public String Id { get; set; }
        public String Chave { get; set; }
        public String LicencasAtuais { get; set; }
        public String StringConexao { get; set; }
        public String IdAssinatura { get; set; }
        public String ProdutoDescricao { get; set; }
        public String ConfiguracaoIntegracao { get; set; }
        public bool PedidoBackupManual { get; set; }
    }
}
