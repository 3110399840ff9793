/*
 * Carries a request's key, its EnumTipoPedido type, and its subscription and store numbers as
 * plain settable properties, with no validation.
 */
using System.Net.Sockets;
using ICSharpCode.SharpZipLib.Zip;
using System.IO.Compression;
using talnevan.lmp.comuns.Enums;

namespace talnevan.lmp.comuns.TOs
{
    public class EInfoPedidoStart
    {
        #region Propriedades
        public int PedidoKey { get; set; }

        public EnumTipoPedido TipoPedido { get; set; }

        public int Assinatura { get; set; }

        public int Loja { get; set; }
        #endregion
    }
}
