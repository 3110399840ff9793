using System;
using System.Text;

namespace Alnolor.Componentes
{
    /// <summary>
    ///     Classe para tratamento do protocolo do indicador Smart.2
    /// </summary>
    public class P03 : Protocolo
    {
        private bool FCapturaRealizadaNivelZero;
        private bool fUtilizaCKS;
        private bool FUtilizaBitCapturaZero;
        private bool FUtilizaBitTaraManual;
        //Armazena o evento no caso de ocorrer um erro de protocolo
        // Declaração dos objetos de evento para poder referenciar as funções que tratam os eventos no programa
        private DadosProntosP03EventHandler OnDadosProntosEvent;
        private EventHandler OnErroCKSEvent;
        private EventHandler OnErroProtocoloEvent;


        /// <summary>
        ///     Configura a máquina de estado inicialmente para aguardar STX
        /// </summary>
        public P03()
        {
            maquina = AguardaSTX;
        }

        /// <summary>
        /// Drops any partial frame and waits for the next STX. The buffer itself is cleared only
        /// when that STX arrives.
        /// </summary>
        public void InicializaP03()
        {
            maquina = AguardaSTX;
        }

        /// <summary>
        /// When true, bit 0x40 of status byte 2 marks a zero capture while clear. When false, it
        /// marks one while set.
        /// </summary>
        public bool CapturaRealizadaNivelZero
        {
            get { return FCapturaRealizadaNivelZero; }
            set { FCapturaRealizadaNivelZero = value; }
        }

        /// <summary>
        ///     Armazena se o processamento do CheckSUm está habilitado ou não
        /// </summary>
        public bool UtilizaCKS
        {
            get { return fUtilizaCKS; }
            set { fUtilizaCKS = value; }
        }

        ///<summary>
        /// Armazena se o processamento no bit da Captura de Zero é anotado ao receber o evento de Dados Prontos
        ///</summary>
        public bool UtilizaBitCapturaZero
        {
            get { return FUtilizaBitCapturaZero; }
            set { FUtilizaBitCapturaZero = value; }
        }

        /// <summary>
        ///     Armazena se o processamento no bit de Tara Manual é anotado ao receber o evento de Dados Prontos
        /// </summary>
        public bool UtilizaBitTaraManual
        {
            get { return FUtilizaBitTaraManual; }
            set { FUtilizaBitTaraManual = value; }
        }

        /// <summary>
        ///     Evento que ocorre quando os dados estão prontos desde que a checagem de CHECKSUM é OK ou não está habilitada a
        ///     checagem
        /// </summary>
        public event DadosProntosP03EventHandler OnDadosProntos
        {
            add { OnDadosProntosEvent = (DadosProntosP03EventHandler) Delegate.Combine(OnDadosProntosEvent, value); }
            remove { OnDadosProntosEvent = (DadosProntosP03EventHandler) Delegate.Remove(OnDadosProntosEvent, value); }
        }

        /// <summary>
        ///     Associa o evento OnDadosProntos à função passada
        /// </summary>
        /// <param name="funcao">Método que será associado ao evento de dados da balança.</param>
        public void AssociaFuncaoAoEventoOnDadosProntos(DadosProntosP03EventHandler funcao)
        {
            // Removing the whole current invocation list leaves the event empty. After this call,
            // funcao is the only handler, whatever was subscribed through the event before.
            if (OnDadosProntosEvent != null)
            {
                OnDadosProntos -= OnDadosProntosEvent;
            }
            OnDadosProntos += funcao;
        }

        /// <summary>
        ///     Evento que ocorre quando há um erro de protocolo
        /// </summary>
        public event EventHandler OnErroProtocolo
        {
            add { OnErroProtocoloEvent = (EventHandler) Delegate.Combine(OnErroProtocoloEvent, value); }
            remove { OnErroProtocoloEvent = (EventHandler) Delegate.Remove(OnErroProtocoloEvent, value); }
        }

        /// <summary>
        ///     Associa o evento OnErroProtocolo à função passada.
        /// </summary>
        /// <param name="funcao">Método que será associado ao evento.</param>
        public void AssociaFuncaoAoEventoOnErroProtocolo(EventHandler funcao)
        {
            // Same replace-all rule as AssociaFuncaoAoEventoOnDadosProntos.
            if (OnErroProtocoloEvent != null)
            {
                OnErroProtocolo -= OnErroProtocoloEvent;
            }
            OnErroProtocolo += funcao;
        }

        /// <summary>
        ///     Evento que ocorre quando a checagem do CHECKSUM falha
        /// </summary>
        public event EventHandler OnErroCKS
        {
            add { OnErroCKSEvent = (EventHandler) Delegate.Combine(OnErroCKSEvent, value); }
            remove { OnErroCKSEvent = (EventHandler) Delegate.Remove(OnErroCKSEvent, value); }
        }

        /// <summary>
        ///     Associa o evento OnErroCKS à função passada.
        /// </summary>
        /// <param name="funcao">Função que será chamada para tratar o evento de erro de CKS.</param>
        public void AssociaFuncaoAoEventoOnErroCKS(EventHandler funcao)
        {
            // Same replace-all rule as AssociaFuncaoAoEventoOnDadosProntos.
            if (OnErroCKSEvent != null)
            {
                OnErroCKS -= OnErroCKSEvent;
            }
            OnErroCKS += funcao;
        }

        /// <summary>
        ///     Máquina de estado para aguardar o caracter STX
        /// </summary>
        /// <param name="valByte">
        ///     Caracter recebido.
        /// </param>
        private void AguardaSTX(byte valByte)
        {
            try
            {
                // Byte 2 is STX. The buffer is cleared and STX is stored at index 0, so the status
                // bytes land at 1 to 3 and the fields at the offsets GeraEventoRecebimento reads.
                // An STX inside a frame is stored as data, not treated as a restart.
                if (valByte == 2)
                {
                    bytesMsgRec = 0;
                    maquina = AguardaCR;
                    Array.Clear(msgRec, 0, msgRec.Length);
                    // Coloca o byte dentro do buffer de recepção
                    msgRec[bytesMsgRec] = valByte;
                    bytesMsgRec++;
                }
            }
            catch
            {
                maquina = AguardaSTX;
            }
        }

        /// <summary>
        ///     Gera evento os dados recebidos
        /// </summary>
        private void GeraEventoRecebimento()
        {
            try
            {
                // Dispara o evento de que dados foram recebidos
                if (OnDadosProntosEvent != null)
                {
                    var arg = new DadosProntosP03EventArgs();
                    // Frame layout read here: STX, three status bytes, weight in characters 4 to
                    // 9, tare in 10 to 15. A frame shorter than 16 characters makes Substring
                    // throw, which ends in OnErroProtocolo instead of OnDadosProntos.
                    var retorno = Encoding.ASCII.GetString(msgRec, 0, bytesMsgRec);
                    string pesoString = retorno.Substring(4, 6).ToString().Trim();
                    // An all-blank field counts as zero.
                    if (pesoString == "")
                    {
                        pesoString = "0";
                    }
                    string taraString = retorno.Substring(10, 6).ToString().Trim();
                    if (taraString == "")
                    {
                        taraString = "0";
                    }
                    Byte status1 = msgRec[1];
                    Byte status2 = msgRec[2];
                    Byte status3 = msgRec[3];

                    // Convert.ToDecimal parses with the current culture.
                    arg.Peso = Convert.ToDecimal(pesoString);
                    arg.Tara = Convert.ToDecimal(taraString);

                    // The low three bits of status 1 give the decimal places: 3 means one place,
                    // up to 7 for five places. Codes 0 to 2 leave the value as sent. Example:
                    // field "012345" with code 4 gives 123.45. Weight and tare always share the
                    // same scale.
                    switch (status1 & 0x07)
                    {
                        case 3:
                            arg.Peso *= 0.1M;
                            arg.Tara *= 0.1M;
                            break;
                        case 4:
                            arg.Peso *= 0.01M;
                            arg.Tara *= 0.01M;
                            break;
                        case 5:
                            arg.Peso *= 0.001M;
                            arg.Tara *= 0.001M;
                            break;
                        case 6:
                            arg.Peso *= 0.0001M;
                            arg.Tara *= 0.0001M;
                            break;
                        case 7:
                            arg.Peso *= 0.00001M;
                            arg.Tara *= 0.00001M;
                            break;
                    }
                    // Bits 3 and 4 select a step of 1, 2 or 5. With both bits clear, Incrementos
                    // is not assigned here.
                    switch (status1 & 0x18)
                    {
                        case 0x08:
                            arg.Incrementos = 1;
                            break;
                        case 0x10:
                            arg.Incrementos = 2;
                            break;
                        case 0x18:
                            arg.Incrementos = 5;
                            break;
                    }

                    // Status 2
                    arg.PesoLiquido = ((status2 & 0x01) != 0x00);
                    arg.PesoNegativo = ((status2 & 0x02) != 0x00);
                    arg.Movimento = ((status2 & 0x08) != 0x00);
                    arg.Sobrecarga = ((status2 & 0x04) != 0x00);

                    // Status 3
                    arg.TeclaImprimir = ((status3 & 0x08) != 0x00);
                    arg.Expandido = ((status3 & 0x10) != 0x00);
                    // With the option off, TaraManual is always false, whatever the bit says.
                    if (UtilizaBitTaraManual)
                    {
                        arg.TaraManual = ((status3 & 0x40) != 0x00);
                    }
                    else
                    {
                        arg.TaraManual = false;
                    }

                    // CapturaRealizadaNivelZero sets the polarity of bit 0x40 in status 2. With
                    // the option off, the capture is always reported as done.
                    if (UtilizaBitCapturaZero)
                    {
                        if (CapturaRealizadaNivelZero)
                        {
                            arg.CapturaZeroRealizada = ((status2 & 0x40) == 0x00);
                        }
                        else
                        {
                            arg.CapturaZeroRealizada =   !((status2 & 0x40) == 0x00);
                        }
                    }
                    else
                    {
                        arg.CapturaZeroRealizada = true;
                    }


                    // The sign comes only from the status bit and is applied after scaling, to the
                    // weight only. Tara is not negated.
                    if (arg.PesoNegativo)
                        arg.Peso = arg.Peso*-1;

                    OnDadosProntosEvent(this, arg);
                }
            }
            // Caso seja erro processar a excessão
            catch (Exception)
            {
                // Any parse failure, and any exception thrown inside an OnDadosProntos handler, is
                // reported as a protocol error.
                if (OnErroProtocoloEvent != null)
                    OnErroProtocoloEvent(this, new EventArgs());
            }
        }

        /// <summary>
        ///     Máquina de estado para aguardar o caracter CR
        /// </summary>
        /// <param name="valByte">
        ///     Caracter recebido.
        /// </param>
        private void AguardaCR(byte valByte)
        {
            try
            {
                // Every byte, CR included, is stored, so the checksum covers STX through CR.
                msgRec[bytesMsgRec] = valByte;
                bytesMsgRec++;
                // Em caso dos bytes ja terem extrapolados o tamanhos dos vetores
                if ((bytesMsgRec + 1) > 4096)
                {
                    if (OnErroProtocoloEvent != null)
                        OnErroProtocoloEvent(this, new EventArgs());
                    // Retorna ao estado inicial aguardando Byte em 0 para encher e buffer
                    maquina = AguardaSTX;
                }
                else
                {
                    // Verifica a presença do caracter CR
                    if (valByte == 0x0D)
                    {
                        // With the checksum enabled, the byte after CR is the checksum, and the
                        // event waits for it.
                        if (UtilizaCKS)
                        {
                            maquina = AguardaCKS;
                        }
                        else
                        {
                            // Dispara o evento de que dados foram recebidos
                            GeraEventoRecebimento();
                            maquina = AguardaSTX;
                        }
                    }
                }
            }
            catch
            {
                maquina = AguardaSTX;
            }
        }

        /// <summary>
        ///     Máquina de estado para aguardar o caracter CKS
        /// </summary>
        /// <param name="valByte">
        ///     Caracter recebido.
        /// </param>
        private void AguardaCKS(byte valByte)
        {
            try
            {
                // The checksum covers the stored bytes from STX to CR. Only the low seven bits are
                // compared, so bit 7 of either value is ignored.
                var CKSValMSG = FuncoesCalculo.CalculaCheckSum("", 0, msgRec, bytesMsgRec);

                if ((CKSValMSG & 0x7f) == (valByte & 0x7f))
                {
                    GeraEventoRecebimento();
                }
                else
                {
                    if (OnErroCKSEvent != null)
                        OnErroCKSEvent(this, new EventArgs());
                }
                // After a checksum byte, the machine always returns to waiting for STX, whether
                // the checksum matched or not.
                maquina = AguardaSTX;
            }
            catch
            {
                maquina = AguardaSTX;
            }
        }
    }
}
