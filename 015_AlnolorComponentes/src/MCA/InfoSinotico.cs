/*
 * Holds one snapshot of a weighing station's status: the three weights, the scale, positioning
 * sensors, gates, traffic lights, reader panels, displays, printer and vehicle identification. It
 * is filled from a single fixed-width text record. CarregaDadosSinotico is the only parsing code.
 * It slices the record at fixed offsets, sends the three weight fields through obtemPeso and
 * UtilsC.obtemPesoSinotico, and turns single characters into enum values or flags. Every other
 * member is a plain field or property, so the values are only as current as the last load.
 */
using System;
using Alnolor.Componentes.Utils;

namespace Alnolor.Componentes.MCA
{
    /// <summary>
    /// Being a struct, an InfoSinotico is copied whole on assignment or when passed by value, so
    /// loading one copy leaves the others as they were. A default instance has zero weights, enum
    /// values of 0 and null strings.
    /// </summary>
    public struct InfoSinotico
    {
        /// <summary>
        /// Liquido is read from its own field in the record and is not computed as Bruto minus
        /// Tara.
        /// </summary>
        private float _Bruto;
        private float _Liquido;
        private float _Tara;
        private EstadoBalanca _Balanca;
        private EstadoSensorPosicionamento _SensorCabeceira;
        private EstadoSensorPosicionamento _SensorLateral;
        private EstadoCancela _CancelaA;
        private EstadoCancela _CancelaB;
        private EstadoSemaforo _SemaforoInternoA;
        private EstadoImpressor _Impressor;
        private bool _PossivelFalhaSensorTransversal;
        private bool _PossivelFalhaSensorLongitudinal;
        private EstadoSemaforo _SemaforoInternoB;
        private EstadoSemaforo _SemaforoExternoA;
        private EstadoSemaforo _SemaforoExternoB;
        private EstadoLampadaPainelLeitor _PainelA;
        private EstadoLampadaPainelLeitor _PainelB;
        /// <summary>
        /// Display texts keep the record's padding, since nothing trims them.
        /// </summary>
        private string _MensagemDisplayA;
        private string _MensagemDisplayB;
        private string _Remetente;
        private string _Versao;
        private string _NumeroControleConfiguracao;
        private bool _TimeoutSensoresExcedido;
        private bool _PesoProntoParaPesar;
        private string _UltimoEventoOcorrido;
        private bool _ModoTeste;
        private EstadoVeiculoIdentificado _VeiculoIdentificado;
        /// <summary>
        /// Plates are 20 characters each and the ticket number is 30, all copied with their
        /// padding.
        /// </summary>
        private string _PlacaCarreta;
        private string _PlacaVeiculo;
        private string _SequencialTicket;

        public bool PossivelFalhaSensorLongitudinal { get => _PossivelFalhaSensorLongitudinal; set => _PossivelFalhaSensorLongitudinal = value; }
        public bool PossivelFalhaSensorTransversal { get => _PossivelFalhaSensorTransversal; set => _PossivelFalhaSensorTransversal = value; }
        public EstadoSemaforo SemaforoInternoA { get => _SemaforoInternoA; set => _SemaforoInternoA = value; }
        public EstadoSemaforo SemaforoInternoB { get => _SemaforoInternoB; set => _SemaforoInternoB = value; }
        public EstadoSemaforo SemaforoExternoA { get => _SemaforoExternoA; set => _SemaforoExternoA = value; }
        public EstadoSemaforo SemaforoExternoB { get => _SemaforoExternoB; set => _SemaforoExternoB = value; }
        public EstadoCancela CancelaB { get => _CancelaB; set => _CancelaB = value; }
        public EstadoCancela CancelaA { get => _CancelaA; set => _CancelaA = value; }
        public EstadoSensorPosicionamento SensorLateral { get => _SensorLateral; set => _SensorLateral = value; }
        public EstadoSensorPosicionamento SensorCabeceira { get => _SensorCabeceira; set => _SensorCabeceira = value; }
        public EstadoBalanca Balanca { get => _Balanca; set => _Balanca = value; }
        public float Tara { get => _Tara; set => _Tara = value; }
        public float Bruto { get => _Bruto; set => _Bruto = value; }
        public float Liquido { get => _Liquido; set => _Liquido = value; }
        public EstadoLampadaPainelLeitor PainelA { get => _PainelA; set => _PainelA = value; }
        public EstadoLampadaPainelLeitor PainelB { get => _PainelB; set => _PainelB = value; }
        public string MensagemDisplayA { get => _MensagemDisplayA; set => _MensagemDisplayA = value; }
        public string MensagemDisplayB { get => _MensagemDisplayB; set => _MensagemDisplayB = value; }
        public EstadoImpressor Impressor { get => _Impressor; set => _Impressor = value; }
        public string Remetente { get => _Remetente; set => _Remetente = value; }
        public string Versao { get => _Versao; set => _Versao = value; }
        public string NumeroControleConfiguracao { get => _NumeroControleConfiguracao; set => _NumeroControleConfiguracao = value; }

        /// <summary>
        /// A weight field that is empty or only spaces becomes "0"; any other field has its outer
        /// spaces stripped. For example, "  12.5  " gives "12.5" and "        " gives "0". Callers
        /// pass Substring results, which are never null.
        /// </summary>
        private string obtemPeso(string infoPeso)
        {
            if (infoPeso.Trim() == "")
                return "0";
            else
                return infoPeso.Trim();
        }

        #region gerenciamento do sinotico

        /// <summary>
        /// excedeu o timeout de deteccao dos sensores ou houve uma parada de emergencia na passagem do veiculo
        /// </summary>
        public bool TimeoutSensoresExcedido { get => _TimeoutSensoresExcedido; set => _TimeoutSensoresExcedido = value; }

        /// <summary>
        /// o peso do veiculo esta estabilizado
        /// </summary>
        public bool PesoProntoParaPesar { get => _PesoProntoParaPesar; set => _PesoProntoParaPesar = value; }

        /// <summary>
        /// Obtem o ultimo evento ocorrido na octanagem
        /// </summary>
        public string UltimoEventoOcorrido { get => _UltimoEventoOcorrido; set => _UltimoEventoOcorrido = value; }

        /// <summary>
        /// O indicador indica que o sistema está no modo de teste.
        /// </summary>
        public bool ModoTeste { get => _ModoTeste; set => _ModoTeste = value; }

        /// <summary>
        /// O indicador indica que o veículo foi identificado.
        /// </summary>
        public EstadoVeiculoIdentificado VeiculoIdentificado { get => _VeiculoIdentificado; set => _VeiculoIdentificado = value; }

        /// <summary>
        /// Identificação do cartão da placa da carreta, quando lida com sucesso.
        /// </summary>
        public string PlacaCarreta { get => _PlacaCarreta; set => _PlacaCarreta = value; }

        /// <summary>
        /// Identificação do cartão da placa do veículo, quando lida com sucesso.
        /// </summary>
        public string PlacaVeiculo { get => _PlacaVeiculo; set => _PlacaVeiculo = value; }

        /// <summary>
        /// Sequencial do ticket atual
        /// </summary>
        public string SequencialTicket { get => _SequencialTicket; set => _SequencialTicket = value; }

        #endregion

        /// <summary>
        /// Expects at least 222 characters, because the last character read is at offset 221. A
        /// shorter record throws from Substring or the indexer partway through, leaving the fields
        /// set before that point changed. Offsets are: weights 0–23 (three fields of 8),
        /// one-character states 24–34, display A 35–74, display B 76–115, printer 117, last event
        /// 118–119, version 120–125, configuration number 126–145, flags 146–149, plates 150–189,
        /// ticket 190–219, sensor-failure flags 220–221. Characters 75 and 116 are not read.
        /// </summary>
        public void CarregaDadosSinotico(string dadosSinotico)
        {
            // Each weight goes from the field through obtemPeso, then UtilsC.obtemPesoSinotico,
            // then Convert.ToSingle. A blank field therefore reaches the conversion as "0".
            this.Bruto = Convert.ToSingle(UtilsC.obtemPesoSinotico(this.obtemPeso(dadosSinotico.Substring(0, 8))));
            this.Tara = Convert.ToSingle(UtilsC.obtemPesoSinotico(this.obtemPeso(dadosSinotico.Substring(8, 8))));
            this.Liquido = Convert.ToSingle(UtilsC.obtemPesoSinotico(this.obtemPeso(dadosSinotico.Substring(16, 8))));
            // A state character is decoded by subtracting 48, the code of '0', so '2' gives 2. The
            // enum cast does not check the range, so 'A' gives 17 and a space gives -16.
            this.Balanca = (EstadoBalanca)(Convert.ToInt32(dadosSinotico[24]) - 48);
            this.SensorCabeceira = (EstadoSensorPosicionamento)(Convert.ToInt32(dadosSinotico[25]) - 48);
            this.SensorLateral = (EstadoSensorPosicionamento)(Convert.ToInt32(dadosSinotico[26]) - 48);
            this.CancelaA = (EstadoCancela)(Convert.ToInt32(dadosSinotico[27]) - 48);
            this.CancelaB = (EstadoCancela)(Convert.ToInt32(dadosSinotico[28]) - 48);
            this.SemaforoInternoA = (EstadoSemaforo)(Convert.ToInt32(dadosSinotico[29]) - 48);
            this.SemaforoInternoB = (EstadoSemaforo)(Convert.ToInt32(dadosSinotico[30]) - 48);
            this.SemaforoExternoA = (EstadoSemaforo)(Convert.ToInt32(dadosSinotico[31]) - 48);
            this.SemaforoExternoB = (EstadoSemaforo)(Convert.ToInt32(dadosSinotico[32]) - 48);
            this.PainelA = (EstadoLampadaPainelLeitor)(Convert.ToInt32(dadosSinotico[33]) - 48);
            this.PainelB = (EstadoLampadaPainelLeitor)(Convert.ToInt32(dadosSinotico[34]) - 48);
            // Display A takes 40 characters from offset 35, and display B takes 40 from offset 76.
            this.MensagemDisplayA = dadosSinotico.Substring(35, 40);
            this.MensagemDisplayB = dadosSinotico.Substring(76, 40);
            this.Impressor = (EstadoImpressor)(Convert.ToInt32(dadosSinotico[117]) - 48);
            this.Versao = dadosSinotico.Substring(120, 6);
            this.NumeroControleConfiguracao = dadosSinotico.Substring(126, 20);
            // Flags pass the digit value to Convert.ToBoolean. '0' gives false, '1' gives true,
            // and any other character, a space included, also gives true because the difference is
            // non-zero.
            this.TimeoutSensoresExcedido = Convert.ToBoolean(dadosSinotico[146] - 48);
            this.PesoProntoParaPesar = Convert.ToBoolean(dadosSinotico[147] - 48);
            // Read from offset 118, two characters wide, ending just before Versao at 120.
            this.UltimoEventoOcorrido = dadosSinotico.Substring(118, 2);

            this.ModoTeste = Convert.ToBoolean(dadosSinotico[148] - 48);
            this.VeiculoIdentificado = (EstadoVeiculoIdentificado)(Convert.ToInt32(dadosSinotico[149]) - 48);
            this.PlacaCarreta = dadosSinotico.Substring(150, 20);
            this.PlacaVeiculo = dadosSinotico.Substring(170, 20);
            this.SequencialTicket = dadosSinotico.Substring(190, 30);
            // These two flags at offsets 220 and 221 are the last characters read.
            this.PossivelFalhaSensorTransversal = Convert.ToBoolean(dadosSinotico[220] - 48);
            this.PossivelFalhaSensorLongitudinal = Convert.ToBoolean(dadosSinotico[221] - 48);

        }
    }
}
