/*
 * Holds four plain settings; [Serializable] lets runtime serializers such as BinaryFormatter
 * persist instances.
 */
using System;

namespace Alnolor.MIT.Player.VO
{
    [Serializable]
    public class ConfiguracaoMITTO
    {
        public string IPServidorMITManager { get; set; }
        public bool ValidaIPdoMITManager { get; set; }
        public string Data { get; set; }
        public string Senha { get; set; }

    }
}
