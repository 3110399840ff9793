using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Assemblies.Ftp;
using Assemblies.Ftp.FileSystem;
using Alnolor.Componentes;
using Alnolor.MIT.Comuns.Enumerates;
using Alnolor.MIT.MobileLib;
using Alnolor.MIT.MobileLib.Enumerates;
using MIT_MAN_SRV.Controller;
using Xunit;

namespace MIT_MAN_SRV.Tests
{
    /// <summary>
    /// Dispositivo PTOL em 127.0.0.1 ligado ao servidor do serviço (uma conexão para todos os testes, como um
    /// dispositivo que fica ligado). O pedido vai pela rede (o servidor registra
    /// a conexão e, sem licença, descarta a mensagem) e entra no MitController pelo ponto depois da verificação
    /// da licença (DirecionaOpcodes, o que ProcessaMsgsRecebidas chama); as respostas voltam pela rede.
    /// </summary>
    internal class Dispositivo : IDisposable
    {
        private readonly PTOLClientTCP cliente = new PTOLClientTCP();
        private readonly BlockingCollection<Tuple<string, string>> recebidas = new BlockingCollection<Tuple<string, string>>();

        public Dispositivo(int porta)
        {
            cliente.IP = "127.0.0.1";
            cliente.Porta = porta;
            cliente.PTOL.Chave = ServicoFixture.Chave;
            cliente.PTOL.ComCriptografia = true;
            cliente.PTOL.NumBytesOpCode = 2;
            cliente.PTOL.PossuiDadosBinarios = true;
            cliente.OnDadosValidos += (s, e) => recebidas.Add(Tuple.Create(e.Opcode, e.ResultadoStringSemTrim));
            Assert.True(cliente.Abre());
        }

        public void Pede(OpcodeBalanca opcode, string dado)
        {
            byte[] bytes = new byte[dado.Length];
            for (int i = 0; i < dado.Length; i++)
                bytes[i] = (byte)dado[i];
            cliente.PTOL.OpCode = ((int)opcode).ToString("00");
            Assert.True(cliente.Envia(bytes, bytes.Length));
            System.Threading.Thread.Sleep(300);

            DadosProntosPTOLEventArgs e = new DadosProntosPTOLEventArgs();
            e.Opcode = ((int)opcode).ToString("00");
            e.DadoPronto = bytes;
            e.QtdBytes = bytes.Length;
            e.EnderecoRemetente = "127.0.0.1";
            MitController mc = MitController.Instancia;
            ServicoFixture.Chama(mc, "DirecionaOpcodes", mc, dado, e, opcode);
        }

        /// <summary>
        /// Próxima mensagem recebida (opcode de 2 dígitos, dados); null se nada chegar em 10 s.
        /// </summary>
        public Tuple<string, string> Resposta(int esperaMs = 10000)
        {
            Tuple<string, string> msg;
            return recebidas.TryTake(out msg, esperaMs) ? msg : null;
        }

        /// <summary>
        /// Descarta o que sobrou de um teste anterior
        /// </summary>
        public void Limpa()
        {
            Tuple<string, string> msg;
            while (recebidas.TryTake(out msg)) { }
        }

        public void Dispose()
        {
            cliente.Dispose();
        }
    }

    public class MitServiceTests : IClassFixture<ServicoFixture>
    {
        // ITENS.MIT da integração comum: CODIGO;DESCRICAO;PRECO;PRECO_PROMOCAO;CODIGO_DEPARTAMENTO
        private const string ITENS_MIT = "789001;Pao frances;12,90;;1\r\n789002;Bolo de milho;25,00;19,90;1\r\n";

        private readonly ServicoFixture FServico;

        private readonly Dispositivo disp;

        public MitServiceTests(ServicoFixture servico)
        {
            FServico = servico;
            disp = servico.Disp;
            disp.Limpa();
        }

        private static void AssertMsg(Tuple<string, string> msg, OpcodeBalanca opcode, string inicio)
        {
            Assert.NotNull(msg);
            Assert.Equal(((int)opcode).ToString("00"), msg.Item1);
            Assert.StartsWith(inicio, msg.Item2);
        }

        [Fact]
        public void SenhasInicialProximaRepeticaoEPreferencialDoDepartamento()
        {
            // a balança informa a senha inicial 98 do dispositivo 01; o display do departamento recebe 01 0098
            disp.Pede(OpcodeBalanca.SolicitacaoSenhaInicial, "010098");
            AssertMsg(disp.Resposta(), OpcodeBalanca.SENHAINICIALV7, "010098");

            disp.Pede(OpcodeBalanca.SolicitarSenhaProximoHost, "01");
            AssertMsg(disp.Resposta(), OpcodeBalanca.SENHAINCREMENTAV7, "010099");

            disp.Pede(OpcodeBalanca.SolicitacaoPedidoRepetirSenha, "01");
            AssertMsg(disp.Resposta(), OpcodeBalanca.SENHAINICIALV7, "010099");

            // pedido com sequencial (dispositivo 01, pedido 0007, IP): com 2 dígitos a senha depois de 99 é 1;
            // o display recebe a senha e quem pediu recebe pedido + sucesso (0) + senha com os 2 dígitos
            disp.Pede(OpcodeBalanca.SolicitarSenhaProximoHostPreferencial, "010007" + "127.0.0.1".PadRight(16));
            AssertMsg(disp.Resposta(), OpcodeBalanca.SENHAINCREMENTAV7, "010001");
            AssertMsg(disp.Resposta(), OpcodeBalanca.SolicitarSenhaProximoHostPreferencial, "0007" + "0" + "01");

            // o mesmo pedido repetido pelo dispositivo é atendido uma vez só
            disp.Pede(OpcodeBalanca.SolicitarSenhaProximoHostPreferencial, "010007" + "127.0.0.1".PadRight(16));
            disp.Pede(OpcodeBalanca.SolicitarSenhaProximoHost, "01");
            AssertMsg(disp.Resposta(), OpcodeBalanca.SENHAINCREMENTAV7, "010002");
        }

        private static string AtualizaSenhaCompartilhada(LojaController loja, int senha, bool inicial, string chave)
        {
            return (string)ServicoFixture.Chama(loja, "AtualizaSenha", senha, inicial, 2, TipoEnvioSenhaEnum.CompartilhadaComTodos, null, chave, 0);
        }

        [Fact]
        public void SenhaCompartilhadaSegueASequenciaNoDispositivoNovoEVoltaA1DepoisDoMaximo()
        {
            // controlador à parte: a senha compartilhada reescreve o cache de todas as chaves
            LojaController loja = new LojaController();
            loja.Loja = 1;
            loja.Conexao = FServico.Conexao;

            Assert.Equal("50", AtualizaSenhaCompartilhada(loja, 50, true, "D_2"));
            Assert.Equal("51", AtualizaSenhaCompartilhada(loja, -1, false, "D_3"));
            Assert.Equal("52", AtualizaSenhaCompartilhada(loja, -1, false, "D_2"));
            // 2 dígitos: depois de 99 vem 1, também para quem entra na sequência
            Assert.Equal("99", AtualizaSenhaCompartilhada(loja, 99, true, "D_2"));
            Assert.Equal("1", AtualizaSenhaCompartilhada(loja, -1, false, "D_4"));
        }

        [Fact]
        public void DataDoStatusDoPlayerVaiParaAVerificacaoDeAtualizacaoDaLoja()
        {
            // o MIT Player manda a data do seu STATUS e a versão (opcode 7); a loja a trata na fila de baixa prioridade
            List<LojaController.DadosTratamentoOPCodes> fila = (List<LojaController.DadosTratamentoOPCodes>)ServicoFixture.Campo(FServico.Loja, "listaOpcodesPrioridadeBaixa");
            disp.Pede(OpcodeBalanca.solicitacaoDataUltimaAtualizacao, DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + ";V1.3.21");
            lock (fila)
            {
                Assert.Contains(fila, d => d.OpCode == OpcodeBalanca.ATUALIZATIPODEATUALIZACAO && d.EnderecoRemetente == "127.0.0.1");
                fila.Clear();
            }
        }

        [Fact]
        public void DataEHoraRespondidas()
        {
            disp.Pede(OpcodeBalanca.ReceberDataHoraAtual, "");
            Tuple<string, string> msg = disp.Resposta();
            AssertMsg(msg, OpcodeBalanca.DATAHORA, "");
            DateTime data = DateTime.ParseExact(msg.Item2.Substring(0, 10), "ddMMyyHHmm", CultureInfo.InvariantCulture);
            Assert.True(Math.Abs((DateTime.Now - data).TotalMinutes) < 2);
        }

        [Fact]
        public void ArquivoItensDaIntegracaoEntraNaTabelaDeItens()
        {
            // integração "Server": a pasta da loja 1 é <pasta>\MIT\0001\; ITENS.OK avisa que ITENS.MIT está pronto
            string pasta = Path.Combine(FServico.PastaIntegracao, "MIT", "0001");
            Directory.CreateDirectory(pasta);
            File.WriteAllText(Path.Combine(pasta, "ITENS.MIT"), ITENS_MIT);
            File.WriteAllText(Path.Combine(pasta, "ITENS.OK"), "");

            ServicoFixture.Chama(FServico.Loja, "ImportaArquivoItens");

            Assert.Equal(2, Convert.ToInt32(FServico.Escalar("SELECT COUNT(*) FROM tbItem")));
            Assert.False(File.Exists(Path.Combine(pasta, "ITENS.OK")));
            Assert.True(File.Exists(Path.Combine(pasta, "ITENS.GERA")));
        }

        [Fact]
        public void NovaVersaoDoPlayerEnviadaPorFTP()
        {
            string pastaFtp = Path.Combine(Path.GetTempPath(), "mit008ftp_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(pastaFtp);
            // o pacote de atualização do player fica na área de dados, em MITPLAYER_UPDT\UPDT.MIT
            string pastaUpdt = Path.Combine(InfoProduto.AreaSalvacaoDadosComum(), "MITPLAYER_UPDT");
            Directory.CreateDirectory(pastaUpdt);
            File.WriteAllText(Path.Combine(pastaUpdt, "UPDT.MIT"), "versao nova");
            File.Delete(Path.Combine(pastaUpdt, "ARQ_UPDT_OK.txt"));

            // a entrada FTP do player, como o MIT Player abre a sua
            if (!UserData.Get().HasUser(ConstantesMIT.UsuarioFTP))
                UserData.Get().AddUser(ConstantesMIT.UsuarioFTP);
            UserData.Get().SetUserStartingDirectory(ConstantesMIT.UsuarioFTP, pastaFtp);
            UserData.Get().SetUserPassword(ConstantesMIT.UsuarioFTP, ConstantesMIT.SenhaTabelaFTP);
            FtpServer ftp = new FtpServer(new StandardFileSystemClassFactory());
            ftp.Start();
            try
            {
                // o MIT Player 00001 em 127.0.0.1 pede a nova versão; a fila de baixa prioridade da loja a envia
                disp.Pede(OpcodeBalanca.ReceberArquivoNovaVersaoPlayer, "00001" + "127.0.0.1".PadRight(20));
                ServicoFixture.Chama(FServico.Loja, "TrataFilaBaixaPrioridade");
                Assert.Equal("versao nova", File.ReadAllText(Path.Combine(pastaFtp, "UPDT.MIT")));
                Assert.True(File.Exists(Path.Combine(pastaFtp, "ARQ_UPDT_OK.txt")));
            }
            finally
            {
                ftp.Stop();
                Directory.Delete(pastaFtp, true);
            }
        }
    }
}
