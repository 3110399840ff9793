/*
 * Plain value type pairing a code that was read with its Remetente and the LadoRetorno side of the
 * equipment. It has no logic, and a default instance holds null strings.
 */
using Alnolor.Componentes.MCA;
using Alnolor.Componentes;

namespace Alnolor.Componentes.MCA
{
    public struct InfoIdentificacaoVeiculo
    {
        private LadoRetorno _LadoEquipamento;
        private string _CodigoLido;
        private string _Remetente;

        public string Remetente
        {
            get { return _Remetente; }
            set { _Remetente = value; }
        }

        public string CodigoLido
        {
            get { return _CodigoLido; }
            set { _CodigoLido = value; }
        }

        public LadoRetorno LadoEquipamento
        {
            get { return _LadoEquipamento; }
            set { _LadoEquipamento = value; }
        }
    }
}
