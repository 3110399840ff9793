/*
 * Holds the controller configuration in memory and turns it into fixed-layout text frames. A
 * Configuracao owns one ConfiguracaoGeral, four ConfiguracaoSerial channels, a 24-slot table of
 * per-event ConfiguracaoAcoes and 24 event delays. The constructor allocates the two arrays and
 * fills everything through CarregaDefault. Per-event actions are reached only through GetAcoes and
 * SetAcoes, which map an Eventos value to a slot with ObtemIndiceEvento. FrameEvento,
 * FrameConfiguracaoGeral and FrameConfiguracao join the stored values as zero-padded numbers, enum
 * values and NUL-padded messages, with no separators, and Atual hands out one shared instance
 * created on first use.
 */
using System;

namespace Alnolor.Componentes.MCA
{
    /// <summary>
    /// The general and serial settings are structs kept in public fields, so callers can assign
    /// their members in place, as CarregaDefault does. Per-event actions are structs held in a
    /// private array, so a changed copy must be written back with SetAcoes.
    /// </summary>
    public class Configuracao
    {
        /// <summary>
        /// A public field, not a property, so this.Geral.X = value changes the stored struct
        /// directly; through a property, assigning a member of the returned struct copy would not
        /// compile.
        /// </summary>
        public ConfiguracaoGeral Geral;
        /// <summary>
        /// Both full frames serialise the channels in order 1 to 4, each as a six-digit rate,
        /// parity, data bits and stop bits.
        /// </summary>
        public ConfiguracaoSerial CanalSerial1;
        public ConfiguracaoSerial CanalSerial2;
        public ConfiguracaoSerial CanalSerial3;
        public ConfiguracaoSerial CanalSerial4;
        /// <summary>
        /// Holds one action set per event slot, 24 entries allocated in the constructor, indexed
        /// through ObtemIndiceEvento and not by the raw Eventos value.
        /// </summary>
        private ConfiguracaoAcoes[] Acoes;
        /// <summary>
        /// Must hold at least 24 entries, because CarregaDefault and both full frames walk indices
        /// 0 to 23. It is separate from the TempoRetardo inside each ConfiguracaoAcoes: the full
        /// frames write this array, while FrameEvento and the per-event blocks write the action's
        /// own delay.
        /// </summary>
        public int[] TempoRetardoEvento;

        /// <summary>
        /// The shared instance is created lazily by Atual; objects built with new Configuracao()
        /// are independent of it.
        /// </summary>
        private static Configuracao _Instancia;

        /// <summary>
        /// Builds the frame for one event's actions. It writes a two-digit slot number, a two-digit
        /// delay and one decimal value per equipment action, then, for each display, the message,
        /// its two-digit display time and the after-message action. With every enum value below 10,
        /// times below 100 and empty messages, the result is 102 characters: 2+2+9+41+2+1+1+41+2+1.
        /// </summary>
        public string FrameEvento(Eventos evento)
        {
            // GetAcoes returns a copy of the stored struct, and this method only reads from it, so
            // the table is left unchanged.
            ConfiguracaoAcoes configuracao = GetAcoes(evento);
            // The number sent is the slot position 1 to 24, not the Eventos value; for example, an
            // event mapped to index 18 is sent as "19". The {0:00} format pads to two digits (7
            // becomes "07") but does not cut a value of 100 or more.
            string frame = String.Format("{0:00}", this.ObtemIndiceEvento(evento) + 1);
            // A delay of 5 becomes "05"; a value of 100 or more widens the field and shifts
            // everything after it.
            frame += String.Format("{0:00}", configuracao.TempoRetardo);
            // Each enum is cast to int and written in decimal. This takes one character per field
            // only while the value stays below 10; a larger value shifts every later field, since
            // nothing separates them.
            frame += ((int)configuracao.CancelaA).ToString();
            frame += ((int)configuracao.CancelaB).ToString();
            frame += ((int)configuracao.SemaforoInternoA).ToString();
            frame += ((int)configuracao.SemaforoInternoB).ToString();
            frame += ((int)configuracao.SemaforoExternoA).ToString();
            frame += ((int)configuracao.SemaforoExternoB).ToString();
            frame += ((int)configuracao.PainelA).ToString();
            frame += ((int)configuracao.PainelB).ToString();
            frame += ((int)configuracao.DisplayA).ToString();
            // The message is padded with NUL characters to 40 and followed by one extra NUL,
            // giving 41 characters for any message up to 40 long. PadRight keeps a longer message
            // whole, and a null message throws, so CarregaDefault sets empty strings to keep a
            // freshly built instance from reaching this with null.
            frame += configuracao.MensagemDisplayA.PadRight(40, '\0') + '\0';
            // The display time is written as at least two digits; the default of 0 gives "00".
            frame += String.Format("{0:00}", configuracao.TempoApresentacaoMensagemDisplayA);
            // This is the after-message action for display A; display B's fields follow with the
            // same layout.
            frame += ((int)configuracao.PosMensagemDisplayA).ToString();
            frame += ((int)configuracao.DisplayB).ToString();
            frame += configuracao.MensagemDisplayB.PadRight(40, '\0') + '\0';
            frame += String.Format("{0:00}", configuracao.TempoApresentacaoMensagemDisplayB);
            frame += ((int)configuracao.PosMensagemDisplayB).ToString();
            return frame;
        }

        /// <summary>
        /// Builds the general-settings frame: a "00" prefix, the ConfiguracaoGeral fields, the four
        /// serial channels and the 24 event delays, in a fixed order with no separators. It differs
        /// from FrameConfiguracao by the prefix and by the VerificaSensoresIdentificacao digit, and
        /// it has no per-event action blocks.
        /// </summary>
        public string FrameConfiguracaoGeral
        {
            get
            {
                // Starts with the literal "00"; FrameEvento puts a slot number 1 to 24 in the same
                // first two characters.
                string frame = "00";
                // PesoMinimo is turned into text with ToString under the current culture, then
                // right-aligned in 8 characters with spaces, so the default 0 becomes seven spaces
                // and "0". String.Format gets the already formatted text with no placeholders and
                // returns it unchanged, and PadLeft does not shorten text longer than 8
                // characters.
                frame += String.Format(this.Geral.PesoMinimo.ToString()).PadLeft(8);
                // Reader, display and background-type enums are each one decimal value, one
                // character while the value is below 10.
                frame += ((int)this.Geral.ModeloLeitorA).ToString();
                frame += ((int)this.Geral.ModeloLeitorB).ToString();
                frame += ((int)this.Geral.ModeloDisplayRemotoA).ToString();
                frame += ((int)this.Geral.TipoMensagemBackgroundA).ToString();
                // The background message gets the same 40-plus-one NUL layout as the event
                // messages, so it must not be null.
                frame += this.Geral.MensagemBackgroundA.PadRight(40, '\0') + '\0';
                frame += ((int)this.Geral.ModeloDisplayRemotoB).ToString();
                frame += ((int)this.Geral.TipoMensagemBackgroundB).ToString();
                frame += this.Geral.MensagemBackgroundB.PadRight(40, '\0') + '\0';
                frame += ((int)this.Geral.ModeloBalanca).ToString();
                frame += ((int)this.Geral.ModeloImpressor).ToString();
                // Each equipment on/off setting is written as its enum value, in the order gates,
                // inner lights, outer lights, then the two sensors.
                frame += ((int)this.Geral.CancelaA).ToString();
                frame += ((int)this.Geral.CancelaB).ToString();
                frame += ((int)this.Geral.SemaforoInternoA).ToString();
                frame += ((int)this.Geral.SemaforoInternoB).ToString();
                frame += ((int)this.Geral.SemaforoExternoA).ToString();
                frame += ((int)this.Geral.SemaforoExternoB).ToString();
                frame += ((int)this.Geral.SensorCabeceira).ToString();
                frame += ((int)this.Geral.SensorLateral).ToString();
                // Three timeouts follow, each at least two digits; the defaults of 10 give
                // "101010".
                frame += String.Format("{0:00}", this.Geral.TimeoutAcaoAbrirFecharCancela);
                frame += String.Format("{0:00}", this.Geral.TimeoutAcaoVerificarSensores);
                frame += String.Format("{0:00}", this.Geral.TimeoutValidacaoGuardianService);
                // A fixed "0" character sits between the timeouts and the control number.
                frame += "0";
                // A null control number is replaced by 20 spaces so the field keeps its width.
                // Otherwise the text is right-aligned in 20 spaces, and a longer text is kept
                // whole.
                if (this.Geral.NumeroControleConfiguracao == null) frame += "".PadLeft(20, ' ');
                else frame += this.Geral.NumeroControleConfiguracao.PadLeft(20, ' ');
                // Pulse times use four digits and attempt counts a single minimum digit.
                // CarregaDefault does not set these, so a new instance sends "0000" and "0" for
                // each gate.
                frame += String.Format("{0:0000}", this.Geral.TempoPulsoCancelaA);
                frame += String.Format("{0:0}", this.Geral.TentativaAcionamentoCancelaA);
                frame += String.Format("{0:0000}", this.Geral.TempoPulsoCancelaB);
                frame += String.Format("{0:0}", this.Geral.TentativaAcionamentoCancelaB);
                // The disarm timeout and the two access-sensor times use two digits each; they are
                // also left at 0 by CarregaDefault, giving "00".
                frame += String.Format("{0:00}", this.Geral.TimeoutDesarmeIdentificacao);
                frame += String.Format("{0:00}", this.Geral.TempoObstrucaoSensoresAcesso);
                frame += String.Format("{0:00}", this.Geral.TempoDesobstrucaoSensoresAcesso);
                // The maximum obstruction time uses three digits; its default of 60 is sent as
                // "060".
                frame += String.Format("{0:000}", this.Geral.TempoMaximoSensorObstruido);
                // Convert.ToInt32 turns the flag into "1" or "0". FrameConfiguracao leaves this
                // digit out, so the serial fields after it start one character earlier there.
                frame += Convert.ToInt32(this.Geral.VerificaSensoresIdentificacao).ToString();
                // The rate is written as six digits: 115200 stays "115200" and 9600 becomes
                // "009600".
                frame += String.Format("{0:000000}", this.CanalSerial1.TaxaTransmissao);
                // Parity and data bits are written as their enum values, and the stop-bit count as
                // a plain number, 2 by default.
                frame += ((int)this.CanalSerial1.Paridade).ToString();
                frame += ((int)this.CanalSerial1.BitsDados).ToString();
                frame += this.CanalSerial1.BitsParada.ToString();
                frame += String.Format("{0:000000}", this.CanalSerial2.TaxaTransmissao);
                frame += ((int)this.CanalSerial2.Paridade).ToString();
                frame += ((int)this.CanalSerial2.BitsDados).ToString();
                frame += this.CanalSerial2.BitsParada.ToString();
                frame += String.Format("{0:000000}", this.CanalSerial3.TaxaTransmissao);
                frame += ((int)this.CanalSerial3.Paridade).ToString();
                frame += ((int)this.CanalSerial3.BitsDados).ToString();
                frame += this.CanalSerial3.BitsParada.ToString();
                frame += String.Format("{0:000000}", this.CanalSerial4.TaxaTransmissao);
                frame += ((int)this.CanalSerial4.Paridade).ToString();
                frame += ((int)this.CanalSerial4.BitsDados).ToString();
                frame += this.CanalSerial4.BitsParada.ToString();
                // Writes exactly 24 two-digit delays from TempoRetardoEvento indices 0 to 23; a
                // shorter array throws IndexOutOfRangeException.
                for (int i = 0; i < 24; i++)
                {
                    frame += String.Format("{0:00}", this.TempoRetardoEvento[i]);
                }
                return frame;
            }
        }

        /// <summary>
        /// Builds the complete configuration frame. It has the same general, serial and delay
        /// fields as FrameConfiguracaoGeral, minus the "00" prefix and the
        /// VerificaSensoresIdentificacao digit, followed by one action block per Eventos member.
        /// </summary>
        public string FrameConfiguracao
        {
            get
            {
                string frame = "";
                // The first field is the 8-character PesoMinimo, because this frame has no prefix.
                frame += String.Format(this.Geral.PesoMinimo.ToString()).PadLeft(8);
                frame += ((int)this.Geral.ModeloLeitorA).ToString();
                frame += ((int)this.Geral.ModeloLeitorB).ToString();
                frame += ((int)this.Geral.ModeloDisplayRemotoA).ToString();
                frame += ((int)this.Geral.TipoMensagemBackgroundA).ToString();
                frame += this.Geral.MensagemBackgroundA.PadRight(40, '\0') + '\0';
                frame += ((int)this.Geral.ModeloDisplayRemotoB).ToString();
                frame += ((int)this.Geral.TipoMensagemBackgroundB).ToString();
                frame += this.Geral.MensagemBackgroundB.PadRight(40, '\0') + '\0';
                frame += ((int)this.Geral.ModeloBalanca).ToString();
                frame += ((int)this.Geral.ModeloImpressor).ToString();
                frame += ((int)this.Geral.CancelaA).ToString();
                frame += ((int)this.Geral.CancelaB).ToString();
                frame += ((int)this.Geral.SemaforoInternoA).ToString();
                frame += ((int)this.Geral.SemaforoInternoB).ToString();
                frame += ((int)this.Geral.SemaforoExternoA).ToString();
                frame += ((int)this.Geral.SemaforoExternoB).ToString();
                frame += ((int)this.Geral.SensorCabeceira).ToString();
                frame += ((int)this.Geral.SensorLateral).ToString();
                frame += String.Format("{0:00}", this.Geral.TimeoutAcaoAbrirFecharCancela);
                frame += String.Format("{0:00}", this.Geral.TimeoutAcaoVerificarSensores);
                frame += String.Format("{0:00}", this.Geral.TimeoutValidacaoGuardianService);
                frame += "0";
                if (this.Geral.NumeroControleConfiguracao == null) frame += "".PadLeft(20, ' ');
                else frame += this.Geral.NumeroControleConfiguracao.PadLeft(20, ' ');
                frame += String.Format("{0:0000}", this.Geral.TempoPulsoCancelaA);
                frame += String.Format("{0:0}", this.Geral.TentativaAcionamentoCancelaA);
                frame += String.Format("{0:0000}", this.Geral.TempoPulsoCancelaB);
                frame += String.Format("{0:0}", this.Geral.TentativaAcionamentoCancelaB);
                frame += String.Format("{0:00}", this.Geral.TimeoutDesarmeIdentificacao);
                frame += String.Format("{0:00}", this.Geral.TempoObstrucaoSensoresAcesso);
                frame += String.Format("{0:00}", this.Geral.TempoDesobstrucaoSensoresAcesso);
                frame += String.Format("{0:000}", this.Geral.TempoMaximoSensorObstruido);
                // This frame has no VerificaSensoresIdentificacao digit before the serial fields,
                // unlike FrameConfiguracaoGeral.
                frame += String.Format("{0:000000}", this.CanalSerial1.TaxaTransmissao);
                frame += ((int)this.CanalSerial1.Paridade).ToString();
                frame += ((int)this.CanalSerial1.BitsDados).ToString();
                frame += this.CanalSerial1.BitsParada.ToString();
                frame += String.Format("{0:000000}", this.CanalSerial2.TaxaTransmissao);
                frame += ((int)this.CanalSerial2.Paridade).ToString();
                frame += ((int)this.CanalSerial2.BitsDados).ToString();
                frame += this.CanalSerial2.BitsParada.ToString();
                frame += String.Format("{0:000000}", this.CanalSerial3.TaxaTransmissao);
                frame += ((int)this.CanalSerial3.Paridade).ToString();
                frame += ((int)this.CanalSerial3.BitsDados).ToString();
                frame += this.CanalSerial3.BitsParada.ToString();
                frame += String.Format("{0:000000}", this.CanalSerial4.TaxaTransmissao);
                frame += ((int)this.CanalSerial4.Paridade).ToString();
                frame += ((int)this.CanalSerial4.BitsDados).ToString();
                frame += this.CanalSerial4.BitsParada.ToString();
                // Writes the same 24 delays as the general frame, before the per-event blocks.
                for (int i = 0; i < 24; i++)
                {
                    frame += String.Format("{0:00}", this.TempoRetardoEvento[i]);
                }
                ConfiguracaoAcoes configuracao;
                // Enum.GetValues returns the members sorted by underlying value, so the blocks
                // follow that order. Every member must map to a valid slot, or GetAcoes throws.
                foreach (Eventos evento in System.Enum.GetValues(typeof(Eventos)))
                {
                    configuracao = this.GetAcoes(evento);
                    // Each block has FrameEvento's layout without the leading two-digit slot
                    // number.
                    frame += String.Format("{0:00}", configuracao.TempoRetardo);
                    frame += ((int)configuracao.CancelaA).ToString();
                    frame += ((int)configuracao.CancelaB).ToString();
                    frame += ((int)configuracao.SemaforoInternoA).ToString();
                    frame += ((int)configuracao.SemaforoInternoB).ToString();
                    frame += ((int)configuracao.SemaforoExternoA).ToString();
                    frame += ((int)configuracao.SemaforoExternoB).ToString();
                    frame += ((int)configuracao.PainelA).ToString();
                    frame += ((int)configuracao.PainelB).ToString();
                    frame += ((int)configuracao.DisplayA).ToString();
                    // Block messages need the same non-null rule as in FrameEvento.
                    frame += configuracao.MensagemDisplayA.PadRight(40, '\0') + '\0';
                    frame += String.Format("{0:00}", configuracao.TempoApresentacaoMensagemDisplayA);
                    frame += ((int)configuracao.PosMensagemDisplayA).ToString();
                    frame += ((int)configuracao.DisplayB).ToString();
                    frame += configuracao.MensagemDisplayB.PadRight(40, '\0') + '\0';
                    frame += String.Format("{0:00}", configuracao.TempoApresentacaoMensagemDisplayB);
                    frame += ((int)configuracao.PosMensagemDisplayB).ToString();
                }
                return frame;
            }
        }

        /// <summary>
        /// Resets the instance to its factory values: named reader, display, scale and printer
        /// models, every equipment Ligado, timeouts of 10, an obstruction limit of 60, all four
        /// serial channels at 115200 with no parity, 8 data bits and 2 stop bits, all event delays
        /// 0, and every event action set to closed gates, green lights and unchanged displays.
        /// NumeroControleConfiguracao, the pulse times, the attempt counts,
        /// TimeoutDesarmeIdentificacao, the two access-sensor times and
        /// VerificaSensoresIdentificacao are not touched, so they keep whatever they held (null, 0
        /// or false on a new instance).
        /// </summary>
        public void CarregaDefault()
        {
            // The float literal is widened to the double field.
            this.Geral.PesoMinimo = 0.0F;
            this.Geral.ModeloLeitorA = ModeloLeitorEthernet.LCBLight;
            this.Geral.ModeloLeitorB = ModeloLeitorEthernet.MicroReader;
            this.Geral.ModeloDisplayRemotoA = ModeloDisplayRemoto.Spider;
            this.Geral.ModeloDisplayRemotoB = ModeloDisplayRemoto.DR_500;
            this.Geral.TipoMensagemBackgroundA = MensagemBackground.MensagemPadrao;
            this.Geral.TipoMensagemBackgroundB = MensagemBackground.PesoOnline;
            // Both background messages get strings rather than null, because the frame builders
            // pad them with PadRight.
            this.Geral.MensagemBackgroundA = "MENSAGEM DEFAULT - MCA";
            this.Geral.MensagemBackgroundB = "";
            this.Geral.ModeloBalanca = ModeloBalanca.ProtocoloP03;
            this.Geral.ModeloImpressor = ModeloImpressor.Imp451;
            this.Geral.CancelaA = ConfiguracaoEquipamento.Ligado;
            this.Geral.CancelaB = ConfiguracaoEquipamento.Ligado;
            this.Geral.SemaforoInternoA = ConfiguracaoEquipamento.Ligado;
            this.Geral.SemaforoInternoB = ConfiguracaoEquipamento.Ligado;
            this.Geral.SemaforoExternoA = ConfiguracaoEquipamento.Ligado;
            this.Geral.SemaforoExternoB = ConfiguracaoEquipamento.Ligado;
            this.Geral.SensorCabeceira = ConfiguracaoEquipamento.Ligado;
            this.Geral.SensorLateral = ConfiguracaoEquipamento.Ligado;
            // The three timeouts of 10 are sent as "10" each.
            this.Geral.TimeoutAcaoAbrirFecharCancela = 10;
            this.Geral.TimeoutAcaoVerificarSensores = 10;
            this.Geral.TimeoutValidacaoGuardianService = 10;
            this.Geral.TempoMaximoSensorObstruido = 60;
            // Each channel is set field by field in place, which works because CanalSerial1 to 4
            // are fields.
            this.CanalSerial1.TaxaTransmissao = 115200;
            this.CanalSerial1.Paridade = TipoParidade.Nenhuma;
            this.CanalSerial1.BitsDados = TipoBitsDado.BD8;
            this.CanalSerial1.BitsParada = 2;
            this.CanalSerial2.TaxaTransmissao = 115200;
            this.CanalSerial2.Paridade = TipoParidade.Nenhuma;
            this.CanalSerial2.BitsDados = TipoBitsDado.BD8;
            this.CanalSerial2.BitsParada = 2;
            this.CanalSerial3.TaxaTransmissao = 115200;
            this.CanalSerial3.Paridade = TipoParidade.Nenhuma;
            this.CanalSerial3.BitsDados = TipoBitsDado.BD8;
            this.CanalSerial3.BitsParada = 2;
            this.CanalSerial4.TaxaTransmissao = 115200;
            this.CanalSerial4.Paridade = TipoParidade.Nenhuma;
            this.CanalSerial4.BitsDados = TipoBitsDado.BD8;
            this.CanalSerial4.BitsParada = 2;
            // Requires TempoRetardoEvento to be allocated with 24 entries first, which the
            // constructor does before calling this.
            for(int i = 0; i < 24; i++) this.TempoRetardoEvento[i] = 0;
            ConfiguracaoAcoes configuracao;
            // Walks every Eventos member; each must map through ObtemIndiceEvento into 0 to 23.
            foreach (Eventos evento in System.Enum.GetValues(typeof(Eventos)))
            {
                // GetAcoes returns a copy of the struct, so the changes below reach the table only
                // through SetAcoes at the end of the loop body.
                configuracao = this.GetAcoes(evento);
                configuracao.TempoRetardo = 0;
                configuracao.CancelaA = AcaoCancela.Fechar;
                configuracao.CancelaB = AcaoCancela.Fechar;
                configuracao.SemaforoInternoA = AcaoSemaforo.Verde;
                configuracao.SemaforoInternoB = AcaoSemaforo.Verde;
                configuracao.SemaforoExternoA = AcaoSemaforo.Verde;
                configuracao.SemaforoExternoB = AcaoSemaforo.Verde;
                configuracao.PainelA = AcaoSemaforo.Verde;
                configuracao.PainelB = AcaoSemaforo.Verde;
                configuracao.DisplayA = AcaoDisplay.NaoAlteraMensagem;
                // Empty rather than null, so FrameEvento and FrameConfiguracao can pad it.
                configuracao.MensagemDisplayA = "";
                configuracao.TempoApresentacaoMensagemDisplayA = 0;
                // The after-message action is set even though the display is left unchanged, so
                // the frame's field always has a defined value.
                configuracao.PosMensagemDisplayA = AcaoPosMensagem.ApagarDisplay;
                configuracao.DisplayB = AcaoDisplay.NaoAlteraMensagem;
                configuracao.MensagemDisplayB = "";
                configuracao.TempoApresentacaoMensagemDisplayB = 0;
                configuracao.PosMensagemDisplayB = AcaoPosMensagem.ApagarDisplay;
                // Writes the modified copy back; without this call the defaults set above would be
                // lost.
                this.SetAcoes(evento, configuracao);
            }
        }

        /// <summary>
        /// Maps an Eventos value to a slot in the 24-entry table using three ranges: up to 18
        /// subtracts 1, 19 to 30 subtracts 11, and above 30 subtracts 12. For example, 1 gives 0,
        /// 18 gives 17, 29 gives 18 and 35 gives 23. The result is not range-checked here; a value
        /// of 0 gives -1, and anything outside 0 to 23 makes the array access in GetAcoes or
        /// SetAcoes throw IndexOutOfRangeException.
        /// </summary>
        private int ObtemIndiceEvento(Eventos evento)
        {
            int indice = 0;
            if ((int)evento <= 18) indice = ((int)evento) - 1;
            else if ((int)evento <= 30) indice = ((int)evento) - 11;
            else indice = ((int)evento) - 12;
            return indice;
        }
        /// <summary>
        /// Returns the stored action set by value as a copy of the struct; changing the copy does
        /// not affect the table until it is passed to SetAcoes.
        /// </summary>
        public ConfiguracaoAcoes GetAcoes(Eventos evento)
        {
            int indice = this.ObtemIndiceEvento(evento);
            return this.Acoes[indice];
        }
        /// <summary>
        /// Replaces the whole slot with the given struct, so the last write for a slot wins.
        /// </summary>
        public void SetAcoes(Eventos evento, ConfiguracaoAcoes configuracao)
        {
            int indice = this.ObtemIndiceEvento(evento);
            this.Acoes[indice] = configuracao;
        }

        /// <summary>
        /// The arrays are allocated before CarregaDefault because it writes TempoRetardoEvento and
        /// stores every action set through SetAcoes; in the other order those writes would hit null
        /// arrays.
        /// </summary>
        public Configuracao()
        {
            this.Acoes = new ConfiguracaoAcoes[24];
            this.TempoRetardoEvento = new int[24];
            this.CarregaDefault();
        }
        /// <summary>
        /// Creates the shared instance on the first call, with defaults from the constructor, and
        /// returns that same object on every later call.
        /// </summary>
        public static Configuracao Atual()
        {
            if (_Instancia == null) _Instancia = new Configuracao();
            return _Instancia;
        }
    }

    /// <summary>
    /// Value type describing what one event does: gate and light actions with suffixes A and B, two
    /// panels, and, for each display, a mode, message, display time and after-message action, plus
    /// a delay. Copies are independent. In a default or freshly allocated instance both messages
    /// are null, which the frame builders cannot pad.
    /// </summary>
    public struct ConfiguracaoAcoes
    {
        private AcaoCancela _CancelaA;
        private AcaoCancela _CancelaB;
        private AcaoSemaforo _SemaforoInternoA;
        private AcaoSemaforo _SemaforoInternoB;
        private AcaoSemaforo _SemaforoExternoA;
        private AcaoSemaforo _SemaforoExternoB;
        private AcaoSemaforo _PainelA;
        private AcaoSemaforo _PainelB;
        private AcaoDisplay _DisplayA;
        private string _MensagemDisplayA;
        private int _TempoApresentacaoMensagemDisplayA;
        private AcaoPosMensagem _PosMensagemDisplayA;
        private AcaoDisplay _DisplayB;
        private string _MensagemDisplayB;
        private int _TempoApresentacaoMensagemDisplayB;
        private AcaoPosMensagem _PosMensagemDisplayB;
        private int _TempoRetardo;
        /// <summary>
        /// Gate actions are serialised as their int values, AcaoCancela.Fechar by default.
        /// </summary>
        public AcaoCancela CancelaA { get { return _CancelaA; } set { _CancelaA = value; } }
        public AcaoCancela CancelaB { get { return _CancelaB; } set { _CancelaB = value; } }
        public AcaoSemaforo SemaforoInternoA { get { return _SemaforoInternoA; } set { _SemaforoInternoA = value; } }
        public AcaoSemaforo SemaforoInternoB { get { return _SemaforoInternoB; } set { _SemaforoInternoB = value; } }
        public AcaoSemaforo SemaforoExternoA { get { return _SemaforoExternoA; } set { _SemaforoExternoA = value; } }
        public AcaoSemaforo SemaforoExternoB { get { return _SemaforoExternoB; } set { _SemaforoExternoB = value; } }
        public AcaoSemaforo PainelA { get { return _PainelA; } set { _PainelA = value; } }
        public AcaoSemaforo PainelB { get { return _PainelB; } set { _PainelB = value; } }
        public AcaoDisplay DisplayA { get { return _DisplayA; } set { _DisplayA = value; } }
        /// <summary>
        /// Must be non-null before any frame is built, since it is padded to 40 characters with
        /// NUL.
        /// </summary>
        public string MensagemDisplayA { get { return _MensagemDisplayA; } set { _MensagemDisplayA = value; } }
        /// <summary>
        /// A display time from 0 to 99 keeps the two-digit frame field at its fixed width.
        /// </summary>
        public int TempoApresentacaoMensagemDisplayA { get { return _TempoApresentacaoMensagemDisplayA; } set { _TempoApresentacaoMensagemDisplayA = value; } }
        public AcaoPosMensagem PosMensagemDisplayA { get { return _PosMensagemDisplayA; } set { _PosMensagemDisplayA = value; } }
        public AcaoDisplay DisplayB { get { return _DisplayB; } set { _DisplayB = value; } }
        public string MensagemDisplayB { get { return _MensagemDisplayB; } set { _MensagemDisplayB = value; } }
        public int TempoApresentacaoMensagemDisplayB { get { return _TempoApresentacaoMensagemDisplayB; } set { _TempoApresentacaoMensagemDisplayB = value; } }
        public AcaoPosMensagem PosMensagemDisplayB { get { return _PosMensagemDisplayB; } set { _PosMensagemDisplayB = value; } }
        /// <summary>
        /// This per-event delay is written only by FrameEvento and the per-event blocks, not taken
        /// from TempoRetardoEvento.
        /// </summary>
        public int TempoRetardo { get { return _TempoRetardo; } set { _TempoRetardo = value; } }
    }
    /// <summary>
    /// Value type holding the general settings that both full frames serialise. Its string members
    /// start null in a default instance. MensagemBackgroundA and B must be set before a frame is
    /// built, while NumeroControleConfiguracao may stay null because the frames replace null with
    /// spaces.
    /// </summary>
    public struct ConfiguracaoGeral
    {
        /// <summary>
        /// Stored as a double. The frames print it with ToString, so its text width depends on the
        /// value and the culture before it is padded to 8.
        /// </summary>
        private double _PesoMinimo;
        private ModeloLeitorEthernet _ModeloLeitorA;
        private ModeloLeitorEthernet _ModeloLeitorB;
        private ModeloDisplayRemoto _ModeloDisplayRemotoA;
        private ModeloDisplayRemoto _ModeloDisplayRemotoB;
        private MensagemBackground _TipoMensagemBackgroundA;
        private MensagemBackground _TipoMensagemBackgroundB;
        private string _MensagemBackgroundA;
        private string _MensagemBackgroundB;
        private ModeloBalanca _ModeloBalanca;
        private ModeloImpressor _ModeloImpressor;
        private ConfiguracaoEquipamento _CancelaA;
        private ConfiguracaoEquipamento _CancelaB;
        private ConfiguracaoEquipamento _SemaforoInternoA;
        private ConfiguracaoEquipamento _SemaforoInternoB;
        private ConfiguracaoEquipamento _SemaforoExternoA;
        private ConfiguracaoEquipamento _SemaforoExternoB;
        private ConfiguracaoEquipamento _SensorCabeceira;
        private ConfiguracaoEquipamento _SensorLateral;
        private int _TimeoutAcaoAbrirFecharCancela;
        private int _TimeoutAcaoVerificarSensores;
        private int _TimeoutValidacaoGuardianService;
        /// <summary>
        /// May be null, in which case the frame builders emit 20 spaces.
        /// </summary>
        private string _NumeroControleConfiguracao;
        /// <summary>
        /// Pulse times are written with four digits, so values from 0 to 9999 keep the field width.
        /// </summary>
        private int _TempoPulsoCancelaA;
        private int _TempoPulsoCancelaB;
        private int _TentativaAcionamentoCancelaA;
        private int _TentativaAcionamentoCancelaB;
        private int _TimeoutDesarmeIdentificacao;
        private int _TempoObstrucaoSensoresAcesso;
        private int _TempoDesobstrucaoSensoresAcesso;
        private int _TempoMaximoSensorObstruido;
        /// <summary>
        /// Only FrameConfiguracaoGeral writes this flag, as 1 or 0.
        /// </summary>
        private bool _VerificaSensoresIdentificacao;

        public ModeloDisplayRemoto ModeloDisplayRemotoA
        {
            get
            {
                return _ModeloDisplayRemotoA;
            }
            set
            {
                _ModeloDisplayRemotoA = value;
            }
        }
        public ModeloDisplayRemoto ModeloDisplayRemotoB
        {
            get
            {
                return _ModeloDisplayRemotoB;
            }
            set
            {
                _ModeloDisplayRemotoB = value;
            }
        }
        public ModeloLeitorEthernet ModeloLeitorB
        {
            get
            {
                return _ModeloLeitorB;
            }
            set
            {
                _ModeloLeitorB = value;
            }
        }
        public ModeloLeitorEthernet ModeloLeitorA
        {
            get
            {
                return _ModeloLeitorA;
            }
            set
            {
                _ModeloLeitorA = value;
            }
        }
        public double PesoMinimo
        {
            get
            {
                return _PesoMinimo;
            }
            set
            {
                _PesoMinimo = value;
            }
        }
        public MensagemBackground TipoMensagemBackgroundA
        {
            get
            {
                return _TipoMensagemBackgroundA;
            }
            set
            {
                _TipoMensagemBackgroundA = value;
            }
        }
        public MensagemBackground TipoMensagemBackgroundB
        {
            get
            {
                return _TipoMensagemBackgroundB;
            }
            set
            {
                _TipoMensagemBackgroundB = value;
            }
        }
        public string MensagemBackgroundA
        {
            get
            {
                return _MensagemBackgroundA;
            }
            set
            {
                _MensagemBackgroundA = value;
            }
        }
        public string MensagemBackgroundB
        {
            get
            {
                return _MensagemBackgroundB;
            }
            set
            {
                _MensagemBackgroundB = value;
            }
        }
        public ModeloBalanca ModeloBalanca
        {
            get
            {
                return _ModeloBalanca;
            }
            set
            {
                _ModeloBalanca = value;
            }
        }
        public ModeloImpressor ModeloImpressor
        {
            get
            {
                return _ModeloImpressor;
            }
            set
            {
                _ModeloImpressor = value;
            }
        }
        public ConfiguracaoEquipamento CancelaA
        {
            get
            {
                return _CancelaA;
            }
            set
            {
                _CancelaA = value;
            }
        }
        public ConfiguracaoEquipamento CancelaB
        {
            get
            {
                return _CancelaB;
            }
            set
            {
                _CancelaB = value;
            }
        }
        public ConfiguracaoEquipamento SemaforoInternoA
        {
            get
            {
                return _SemaforoInternoA;
            }
            set
            {
                _SemaforoInternoA = value;
            }
        }
        public ConfiguracaoEquipamento SemaforoInternoB
        {
            get
            {
                return _SemaforoInternoB;
            }
            set
            {
                _SemaforoInternoB = value;
            }
        }
        public ConfiguracaoEquipamento SemaforoExternoA
        {
            get
            {
                return _SemaforoExternoA;
            }
            set
            {
                _SemaforoExternoA = value;
            }
        }
        public ConfiguracaoEquipamento SemaforoExternoB
        {
            get
            {
                return _SemaforoExternoB;
            }
            set
            {
                _SemaforoExternoB = value;
            }
        }
        public ConfiguracaoEquipamento SensorCabeceira
        {
            get
            {
                return _SensorCabeceira;
            }
            set
            {
                _SensorCabeceira = value;
            }
        }
        public ConfiguracaoEquipamento SensorLateral
        {
            get
            {
                return _SensorLateral;
            }
            set
            {
                _SensorLateral = value;
            }
        }
        /// <summary>
        /// The timeouts are written with at least two digits; CarregaDefault sets each to 10.
        /// </summary>
        public int TimeoutAcaoAbrirFecharCancela
        {
            get
            {
                return _TimeoutAcaoAbrirFecharCancela;
            }
            set
            {
                _TimeoutAcaoAbrirFecharCancela = value;
            }
        }
        public int TimeoutAcaoVerificarSensores
        {
            get
            {
                return _TimeoutAcaoVerificarSensores;
            }
            set
            {
                _TimeoutAcaoVerificarSensores = value;
            }
        }
        public int TimeoutValidacaoGuardianService
        {
            get
            {
                return _TimeoutValidacaoGuardianService;
            }
            set
            {
                _TimeoutValidacaoGuardianService = value;
            }
        }
        public string NumeroControleConfiguracao
        {
            get
            {
                return _NumeroControleConfiguracao;
            }
            set
            {
                _NumeroControleConfiguracao = value;
            }
        }
        public int TempoPulsoCancelaA
        {
            get
            {
                return _TempoPulsoCancelaA;
            }
            set
            {
                _TempoPulsoCancelaA = value;
            }
        }
        public int TempoPulsoCancelaB
        {
            get
            {
                return _TempoPulsoCancelaB;
            }
            set
            {
                _TempoPulsoCancelaB = value;
            }
        }
        public int TentativaAcionamentoCancelaA
        {
            get
            {
                return _TentativaAcionamentoCancelaA;
            }
            set
            {
                _TentativaAcionamentoCancelaA = value;
            }
        }
        public int TentativaAcionamentoCancelaB
        {
            get
            {
                return _TentativaAcionamentoCancelaB;
            }
            set
            {
                _TentativaAcionamentoCancelaB = value;
            }
        }
        public int TimeoutDesarmeIdentificacao
        {
            get
            {
                return _TimeoutDesarmeIdentificacao;
            }
            set
            {
                _TimeoutDesarmeIdentificacao = value;
            }
        }
        public int TempoObstrucaoSensoresAcesso
        {
            get
            {
                return _TempoObstrucaoSensoresAcesso;
            }
            set
            {
                _TempoObstrucaoSensoresAcesso = value;
            }
        }
        public int TempoDesobstrucaoSensoresAcesso
        {
            get
            {
                return _TempoDesobstrucaoSensoresAcesso;
            }
            set
            {
                _TempoDesobstrucaoSensoresAcesso = value;
            }
        }
        /// <summary>
        /// Written with three digits, so 0 to 999 keeps the field width; the default is 60.
        /// </summary>
        public int TempoMaximoSensorObstruido
        {
            get
            {
                return _TempoMaximoSensorObstruido;
            }
            set
            {
                _TempoMaximoSensorObstruido = value;
            }
        }
        public bool VerificaSensoresIdentificacao
        {
            get
            {
                return _VerificaSensoresIdentificacao;
            }
            set
            {
                _VerificaSensoresIdentificacao = value;
            }
        }
    }
    /// <summary>
    /// Settings for one serial channel. Both full frames emit the rate as six digits, parity and
    /// data bits as their enum values, and stop bits as a plain number.
    /// </summary>
    public struct ConfiguracaoSerial
    {
        private int _TaxaTransmissao;
        private TipoParidade _Paridade;
        private TipoBitsDado _BitsDados;
        /// <summary>
        /// A plain int rather than an enum; CarregaDefault sets 2, and the frames print it
        /// directly, so a value of 10 or more would take two characters.
        /// </summary>
        private int _BitsParada;
        /// <summary>
        /// Rates up to 999999 fit the six-digit frame field; the default is 115200.
        /// </summary>
        public int TaxaTransmissao
        {
            get
            {
                return _TaxaTransmissao;
            }
            set
            {
                _TaxaTransmissao = value;
            }
        }
        public TipoParidade Paridade
        {
            get
            {
                return _Paridade;
            }
            set
            {
                _Paridade = value;
            }
        }
        public TipoBitsDado BitsDados
        {
            get
            {
                return _BitsDados;
            }
            set
            {
                _BitsDados = value;
            }
        }
        public int BitsParada
        {
            get
            {
                return _BitsParada;
            }
            set
            {
                _BitsParada = value;
            }
        }
    }
    /// <summary>
    /// Plain holder for a numeric category, a sender and a message text, with no logic of its own.
    /// </summary>
    public struct InfoLog
    {
        private int _Categoria;
        private string _Remetente;
        private string _Mensagem;
        public int Categoria
        {
            get
            {
                return _Categoria;
            }
            set
            {
                _Categoria = value;
            }
        }
        public string Mensagem
        {
            get
            {
                return _Mensagem;
            }
            set
            {
                _Mensagem = value;
            }
        }
        public string Remetente
        {
            get
            {
                return _Remetente;
            }
            set
            {
                _Remetente = value;
            }
        }
    }
    /// <summary>
    /// Holder for a display message request: sender, target display as a LadoRetorno, text, display
    /// time and after-message action. The time and action are kept as strings, not as the int and
    /// AcaoPosMensagem used by ConfiguracaoAcoes, and no conversion or validation happens in this
    /// type.
    /// </summary>
    public struct InfoPedidoMensagem
    {
        private string _Remetente;
        private LadoRetorno _Display;
        private string _Mensagem;
        /// <summary>
        /// Kept as text; any conversion to the two-digit display time happens outside this struct.
        /// </summary>
        private string _TempoApresentacao;
        private string _AcaoPosMensagem;
        public string TempoApresentacao
        {
            get
            {
                return _TempoApresentacao;
            }
            set
            {
                _TempoApresentacao = value;
            }
        }
        public string AcaoPosMensagem
        {
            get
            {
                return _AcaoPosMensagem;
            }
            set
            {
                _AcaoPosMensagem = value;
            }
        }
        public string Mensagem
        {
            get
            {
                return _Mensagem;
            }
            set
            {
                _Mensagem = value;
            }
        }
        public LadoRetorno Display
        {
            get
            {
                return _Display;
            }
            set
            {
                _Display = value;
            }
        }
        public string Remetente
        {
            get
            {
                return _Remetente;
            }
            set
            {
                _Remetente = value;
            }
        }
    }
}
