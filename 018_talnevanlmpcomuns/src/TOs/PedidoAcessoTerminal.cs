/*
 * Groups a terminal access request: the license entries, a terminal number, software, code and
 * client IP. There is no constructor, so InfoLicencas stays null until it is assigned.
 */
using System.Collections.Generic;

namespace talnevan.lmp.comuns.TOs
{
    public class PedidoAcessoTerminal
    {
        private List<InfoLicenca> _infoLicencas;
        private int _terminal;
        private string _software;
        private string _codigo;
        private string _ipCliente;

        public List<InfoLicenca> InfoLicencas { get => _infoLicencas; set => _infoLicencas = value; }
        public int Terminal { get => _terminal; set => _terminal = value; }
        public string Software { get => _software; set => _software = value; }
        public string Codigo { get => _codigo; set => _codigo = value; }
        public string IpCliente { get => _ipCliente; set => _ipCliente = value; }
    }
}
