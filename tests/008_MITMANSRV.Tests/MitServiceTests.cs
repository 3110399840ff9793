using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Assemblies.Ftp;
using Assemblies.Ftp.FileSystem;
using Alnolor.Componentes;
using Alnolor.MIT.Comuns;
using Alnolor.MIT.Comuns.VO;
using Alnolor.MIT.Comuns.Enumerates;
using Alnolor.MIT.MobileLib;
using Alnolor.MIT.MobileLib.Enumerates;
using MIT_MAN_SRV.Controller;
using Xunit;
using Player = Alnolor.MIT.Player;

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

        [Fact]
        public void RepeticaoComSequencialSemUltimaSenhaRespondeFalhaNoBalcao()
        {
            // senhas zeradas (a última senha do departamento fica vazia): o pedido de repetição com sequencial
            // (dispositivo 01, pedido 0028, IP) não tem senha a repetir e quem pediu recebe pedido + falha no balcão (2)
            object ultima = FServico.Escalar("SELECT DPT_ULTIMA_SENHA_GERADA FROM tbDepartamento WHERE DPT_SEQUENCIAL = 1");
            FServico.Executa("UPDATE tbDepartamento SET DPT_ULTIMA_SENHA_GERADA = ''");
            try
            {
                disp.Pede(OpcodeBalanca.SolicitarPediddoRepetirSenhaPreferencial, "010028" + "127.0.0.1".PadRight(16));
                AssertMsg(disp.Resposta(), OpcodeBalanca.SolicitarPediddoRepetirSenhaPreferencial, "0028" + "2");
            }
            finally
            {
                FServico.Executa("UPDATE tbDepartamento SET DPT_ULTIMA_SENHA_GERADA = @ultima", "@ultima", ultima);
            }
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
        public void TextoDoDisplayTemOsSeteCaracteresQueOPlayerLe()
        {
            // frCadDepartamento grava a legenda sem os espaços; o MIT Player lê dado.Substring(0, 7)
            FServico.Executa("UPDATE tbDepartamento SET DPT_LEGENDA_TECLADO = 'Caixa'");
            disp.Pede(OpcodeBalanca.textoDisplayBalanca, "");
            Tuple<string, string> msg = disp.Resposta();
            AssertMsg(msg, OpcodeBalanca.textoDisplayBalanca, "");
            Assert.Equal("Caixa  ", msg.Item2);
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

        [Fact]
        public void ProgramacaoEnviadaPorFTPEhLidaPeloPlayer()
        {
            // a loja: uma imagem na zona 1 do modelo 7 (com senha) e uma notícia de rodapé, na programação do MIT 000001, que mostra a senha em pop-up
            string imagem = Path.Combine(Path.GetTempPath(), "oferta_" + Guid.NewGuid().ToString("N") + ".jpg");
            using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(640, 360))
            {
                using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmp))
                {
                    g.Clear(System.Drawing.Color.DarkOrange);
                    g.DrawString("OFERTA 008", new System.Drawing.Font("DejaVu Sans", 48), System.Drawing.Brushes.White, 40, 120);
                }
                bmp.Save(imagem, System.Drawing.Imaging.ImageFormat.Jpeg);
            }
            string som = Path.ChangeExtension(imagem, ".mp3");
            File.WriteAllBytes(som, new byte[] { 0xFF, 0xFB, 0x90, 0x44, 1, 2, 3 });
            GradeVO grade;
            using (Midia midia = new Midia { StringConexao = FServico.Conexao })
            using (Noticia noticia = new Noticia { StringConexao = FServico.Conexao })
            using (Grade cadGrade = new Grade { StringConexao = FServico.Conexao })
            using (Alnolor.MIT.Comuns.MIT mit = new Alnolor.MIT.Comuns.MIT { StringConexao = FServico.Conexao })
            {
                midia.Novo();
                midia.Codigo = "000001";
                midia.Entidade.Descricao = "Oferta";
                midia.CaminhoDeOrigemArquivoMidia = imagem;
                Assert.True(midia.Salva());
                noticia.Novo();
                noticia.Codigo = "000001";
                noticia.Entidade.TipoNoticia = TipoNoticia.LocalRodape;
                noticia.Entidade.Titulo = "Aviso";
                noticia.Entidade.Texto = "Pao quentinho as 17h. ";
                Assert.True(noticia.Salva());
                cadGrade.Novo();
                cadGrade.Codigo = "1";
                cadGrade.Entidade.Descricao = "Grade 1";
                cadGrade.Entidade.Modelo = ModeloGrade.Modelo7;
                cadGrade.Entidade.Conteudo.Add(new ConteudoVO { Tipo = Alnolor.MIT.Comuns.Enumerates.TipoConteudo.MidiaImagem, Zona = 1, Ordem = 1, TempoApresentacao = 10, Midia = midia.Entidade });
                cadGrade.Entidade.Conteudo.Add(new ConteudoVO { Tipo = Alnolor.MIT.Comuns.Enumerates.TipoConteudo.NoticiaLocalRodape, Ordem = 2, Noticia = noticia.Entidade });
                Assert.True(cadGrade.Salva());
                grade = cadGrade.Entidade;
                // e uma lista de música com uma música, associada ao MIT na sua tela
                midia.Novo();
                midia.Codigo = "000002";
                midia.Entidade.Tipo = TipoMidia.Musica;
                midia.Entidade.Duracao = 42;
                midia.CaminhoDeOrigemArquivoMidia = som;
                Assert.True(midia.Salva());
                int musica = midia.Entidade.Sequencial;
                midia.Novo();
                midia.Codigo = "000003";
                midia.Entidade.Tipo = TipoMidia.ListaDeMusica;
                midia.ListaDeMusica = new List<ItemListaMusicaVO> { new ItemListaMusicaVO { CodigoMusica = musica } };
                Assert.True(midia.Salva());
                mit.Posiciona(1);
                mit.Entidade.UsoPopupSenha = true;
                mit.Entidade.PausaListaMusica = true;
                mit.Entidade.ListaDeMusicasAssociadas = new List<MITListaDeMusicaVO> { new MITListaDeMusicaVO { CodigoLista = midia.Entidade.Sequencial, Ordem = 1 } };
                mit.Entidade.Programacao = new List<ProgramacaoVO> { new ProgramacaoVO { Grade = grade, Sequencia = 1, DataInicio = DateTime.Today, DiasSemana = "0123456" } };
                Assert.True(mit.Salva());
            }

            // a entrada FTP do MIT Player (a do próprio player, na sua pasta Data, com a senha que ele atribui quando não tem uma)
            string dados = Path.Combine(InfoProduto.AreaSalvacaoDadosComum(), "Data");
            Directory.CreateDirectory(dados);
            Player.MitController player = Player.MitController.Instancia;
            bool validaIP = Player.ConfiguracaoController.Instancia.ConfiguracaoMIT.ValidaIPdoMITManager;
            Player.ConfiguracaoController.Instancia.ConfiguracaoMIT.ValidaIPdoMITManager = false;
            try
            {
                if (!UserData.Get().HasUser(ConstantesMIT.UsuarioFTP))
                    UserData.Get().AddUser(ConstantesMIT.UsuarioFTP);
                UserData.Get().SetUserStartingDirectory(ConstantesMIT.UsuarioFTP, dados + Path.DirectorySeparatorChar);
                ServicoFixture.Chama(player, "IniciaFTPServer");
                // o laço da loja também envia ao player (e descarta o pedido enquanto um envio corre): com o
                // lock dos envios da loja, nenhum envio dele corre durante este envio e a leitura do player
                lock (ServicoFixture.Campo(FServico.Loja, "locker"))
                {
                    // o serviço envia a programação inteira (tipo 3) ao MIT 000001 em 127.0.0.1
                    using (Alnolor.MIT.Comuns.MIT mit = new Alnolor.MIT.Comuns.MIT { StringConexao = FServico.Conexao })
                    {
                        mit.Posiciona(1);
                        ServicoFixture.Chama(FServico.Loja, "GeraUploadParaMIT", mit, 3, false, true);
                    }
                    Assert.Equal("Sim", FServico.Escalar("SELECT MST_ATUALIZADO FROM tbMITStatus WHERE MIT_SEQUENCIAL = 1"));

                    // o monitor do player troca .LST por .DAT e carrega programação, mídias e notícias
                    ServicoFixture.Chama(player, "VerificaNovosArquivos");
                    Assert.False(File.Exists(Path.Combine(dados, "PROGRAMACAO.LST")));
                    Assert.True(File.Exists(Path.Combine(dados, "MIDIAS.DAT")));
                    Assert.Equal(1, ServicoFixture.Chama(player, "ObtemProgramacaoAtual"));
                    ServicoFixture.Chama(player, "AtualizaDadosGrade", 1);
                    Assert.Equal(Player.Enumerates.ModelosApresentacao.Modelo7, player.ModeloAtual);
                    // o modelo pede senha e o pop-up vem do MIT: o teclado pede senhas e a senha recebida aparece
                    Assert.True(player.VerificaSeGradeEhComSenha());
                    Assert.True(player.PopUpSenhaAtivo);
                    // the box ticked on the player's screen pauses its music list while a video plays
                    Assert.True(player.PausarListaDeMusica);
                    Player.VO.MidiaInfo midiaZona1 = player.ObtemProximaMidia(1);
                    Assert.Equal(File.ReadAllBytes(imagem), File.ReadAllBytes(midiaZona1.Midia.Replace('\\', Path.DirectorySeparatorChar)));
                    Assert.Equal("Pao quentinho as 17h. ", player.ObtemTextoScroll());
                    // a lista de músicas do player toca a música da lista associada, com a duração dela
                    Player.VO.MidiaInfo proximaMusica = (Player.VO.MidiaInfo)ServicoFixture.Chama(player, "ObtemProximaMidiaDeMusica", 0);
                    Assert.Equal(File.ReadAllBytes(som), File.ReadAllBytes(proximaMusica.Midia.Replace('\\', Path.DirectorySeparatorChar)));
                    Assert.Equal(42, proximaMusica.TempoApresentacao);
                    // o STATUS.STS fica marcado como lido, com a data que o player devolve ao serviço
                    Assert.Contains("<STS_ATUALIZOU>S</STS_ATUALIZOU>", File.ReadAllText(Path.Combine(dados, "STATUS.STS")));
                    // e o endereço do serviço, que o envio integral apaga, volta para o player continuar a falar com ele
                    Assert.Equal("127.0.0.1", player.ObtemIpDoArquivoDeConfiguracao());
                }
            }
            finally
            {
                FieldInfo campoFtp = typeof(Player.MitController).GetField("ftpServer", BindingFlags.Instance | BindingFlags.NonPublic);
                ((FtpServer)campoFtp.GetValue(player))?.Stop();
                campoFtp.SetValue(player, null);
                Player.ConfiguracaoController.Instancia.ConfiguracaoMIT.ValidaIPdoMITManager = validaIP;
                File.Delete(imagem);
                File.Delete(som);
            }
        }

        [Fact]
        public void LojaSemBancoEsperaCincoSegundosEntreTentativas()
        {
            // loja cujo banco ainda não abre: o arranque tenta a cada 5 s enquanto o serviço roda e registra a 5ª falha
            System.Data.SqlClient.SqlConnectionStringBuilder semBanco = new System.Data.SqlClient.SqlConnectionStringBuilder(FServico.Conexao) { InitialCatalog = "MIT_7_SEM_BANCO", ConnectTimeout = 2 };
            LojaController loja = new LojaController { Loja = 9, Conexao = semBanco.ConnectionString };
            Func<int> registros = () => Directory.Exists(FuncoesGerais.CaminhoPastaLog)
                ? Directory.GetFiles(FuncoesGerais.CaminhoPastaLog).Sum(a => File.ReadAllText(a).Split(new[] { "Aguardando banco de dados ficar operante. Loja: 9 " }, StringSplitOptions.None).Length - 1) : 0;
            int antes = registros();
            loja.Inicializa();
            try
            {
                System.Threading.Thread.Sleep(3000);
                Assert.Equal(antes, registros());
            }
            finally
            {
                loja.Encerra();
            }
        }

        [Fact]
        public void LojaComBancoSemTabelasNaoDerrubaOServico()
        {
            // banco que abre mas ainda não tem as tabelas: a leitura da configuração falha no laço da loja, que
            // registra o erro e termina sem levar a exceção para a thread (o que encerraria o serviço)
            string banco = "MIT_7_SEM_TABELAS_" + DateTime.Now.ToString("HHmmssfff");
            FServico.Executa("CREATE DATABASE " + banco);
            System.Data.SqlClient.SqlConnectionStringBuilder semTabelas = new System.Data.SqlClient.SqlConnectionStringBuilder(FServico.Conexao) { InitialCatalog = banco };
            LojaController loja = new LojaController { Loja = 8, Conexao = semTabelas.ConnectionString };
            ServicoFixture.Chama(loja, "ControleThread");
        }

        [Fact]
        public void NoticiaRSSAtualizadaComOFeedAtual()
        {
            // notícia RSS gravada ontem, com 60 s de intervalo: a verificação da loja a regrava com os itens do feed
            using (System.Data.SqlClient.SqlConnection cnx = new System.Data.SqlClient.SqlConnection(FServico.Conexao))
            using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("INSERT INTO tbNoticia (NTC_CODIGO, NTC_TITULO, NTC_TEXTO, NTC_TIPO, NTC_VELOCIDADE, NTC_ENDERECO_RSS, NTC_INTERVALO_ATUALIZACAO_RSS, NTC_DATA) " +
                                                                                              "VALUES ('000099', 'antigo', 'antigo', @tipo, 1, @rss, 60, @data)", cnx))
            {
                cmd.Parameters.AddWithValue("@tipo", (int)TipoNoticia.RSS);
                cmd.Parameters.AddWithValue("@rss", "http://127.0.0.1:8091/rss/noticias.xml");
                cmd.Parameters.AddWithValue("@data", DateTime.Now.AddDays(-1));
                cnx.Open();
                cmd.ExecuteNonQuery();
            }
            object antes = FServico.Escalar("SELECT COUNT(*) FROM tbNoticia");

            ServicoFixture.Chama(FServico.Loja, "VerificaAtualizacoesRSS");

            Assert.Equal("Feira de verão começa no sábado | Horário de fim de ano | Previsão de calor para a semana", FServico.Escalar("SELECT NTC_TEXTO FROM tbNoticia WHERE NTC_CODIGO = '000099'"));
            Assert.True((DateTime)FServico.Escalar("SELECT NTC_DATA FROM tbNoticia WHERE NTC_CODIGO = '000099'") > DateTime.Now.AddMinutes(-1));
            Assert.Equal(antes, FServico.Escalar("SELECT COUNT(*) FROM tbNoticia"));
        }

        [Fact]
        public void SenhaPedidaPeloPlayerWChegaAoPlayerDoDepartamentoEAoProprioPlayerW()
        {
            // MIT Player W de código 000009 no departamento 1; o MitWcf pede a senha com o número interno do player
            int sequencial;
            using (MITPlayerLight playerW = new MITPlayerLight { StringConexao = FServico.Conexao })
            {
                playerW.Novo();
                playerW.Codigo = "000009";
                playerW.Entidade.Descricao = "Player W caixa";
                playerW.Entidade.EnderecoMAC = "00:1A:2B:3C:4D:5E";
                playerW.Entidade.CodigoDepartamento = 1;
                playerW.Entidade.CodigoDispositivo = 7;
                playerW.Entidade.NomeDeptoMitPlayer = "Caixa";
                playerW.Entidade.UltimaRequisicao = DateTime.Now;
                // a grade do Player W com a senha (conteúdo customizado 12 com senha 5) do departamento 1
                playerW.Entidade.DadosConfiguracaoModelo = "[{\"IdentificadorArea\":1,\"TipoConteudo\":12,\"ConteudoCustomizado\":[{\"Ordem\":1,\"TipoConteudo\":5,\"DepartamentoAssociado\":1}]}]";
                Assert.True(playerW.Salva(), playerW.UltimaExcecao?.ToString());
                sequencial = playerW.Entidade.Sequencial;
            }
            string pedido = "000001" + sequencial.ToString("0000000");
            Func<int> filaPlayerW = () => Convert.ToInt32(FServico.Escalar("SELECT COUNT(*) FROM tbControleSenhas WHERE MPL_SEQUENCIAL = @sequencial", "@sequencial", sequencial));
            Action modo = () => ((System.Diagnostics.Stopwatch)ServicoFixture.Campo(FServico.Loja, "swCfgCached")).Reset();

            // por departamento: o MIT Player do departamento 1 recebe a senha (dispositivo 07 do Player W)
            disp.Pede(OpcodeBalanca.SENHAINCREMENTA, pedido);
            AssertMsg(disp.Resposta(), OpcodeBalanca.SENHAINCREMENTAV7, "07");

            // uma por MIT Player: a senha vai para a fila do próprio Player W
            FServico.Executa("UPDATE tbConfiguracao SET CFG_TIPO_ENVIO_SENHA = @tipo", "@tipo", 1);
            modo();
            try
            {
                int antes = filaPlayerW();
                disp.Pede(OpcodeBalanca.SENHAINCREMENTA, pedido);
                for (int i = 0; i < 50 && filaPlayerW() == antes; i++)
                    System.Threading.Thread.Sleep(100);
                Assert.Equal(antes + 1, filaPlayerW());
            }
            finally
            {
                FServico.Executa("UPDATE tbConfiguracao SET CFG_TIPO_ENVIO_SENHA = @tipo", "@tipo", 0);
                modo();
            }
        }

        [Fact]
        public void SenhaPedidaPeloCastProChegaAFilaQueOCastProLe()
        {
            // Cast Pro programado com a grade da senha do departamento 1, com um número interno que nenhum Player W tem
            // (a busca pelo Player W vem antes e não o acha); por departamento e uma por MIT Player: a senha vai para a fila do Cast Pro
            int sequencial = 0, codigo = 30;
            using (GradeCastPro grade = new GradeCastPro { StringConexao = FServico.Conexao })
            using (MITCastPro cast = new MITCastPro { StringConexao = FServico.Conexao })
            using (MITPlayerLight playerW = new MITPlayerLight { StringConexao = FServico.Conexao })
            {
                grade.Novo();
                grade.Codigo = "000031";
                grade.Entidade.Descricao = "Senha";
                grade.Entidade.Modelo = ModeloGrade.Modelo7;
                grade.Entidade.DadosConfiguracao = "[{\"IdentificadorArea\":1,\"TipoConteudo\":12,\"ConteudoCustomizado\":[{\"Ordem\":1,\"TipoConteudo\":5,\"DepartamentoAssociado\":1}]}]";
                Assert.True(grade.Salva(), grade.UltimaExcecao?.ToString());
                while (sequencial == 0 || playerW.SelecionaPlayerPorSequencial(sequencial) != null)
                {
                    cast.Novo();
                    cast.Codigo = (++codigo).ToString("000000");
                    cast.Entidade.Descricao = "Cast Pro " + codigo;
                    cast.Entidade.EnderecoMAC = "00:1A:2B:3C:4E:" + codigo;
                    cast.Entidade.CodigoDepartamento = 1;
                    cast.Entidade.NomeDepartamento = "Vitrine";
                    cast.Entidade.Programacao = new List<ProgramacaoMITCastProVO> { new ProgramacaoMITCastProVO { Grade = grade.Entidade, Sequencia = 1, DataInicio = DateTime.Today, DiasSemana = "0123456" } };
                    Assert.True(cast.Salva(), cast.UltimaExcecao?.ToString());
                    sequencial = cast.Entidade.Sequencial;
                }
            }
            string sessao = Alnolor.MIT.Comuns.Helpers.CriptografiaHelper.CriptografarSessao("00:1A:2B:3C:4E:" + codigo + "|" + DateTime.Now.AddDays(1).ToString("yyyyMMddHHmmss"));
            MIT_MAN_WCF.MitWcf wcf = new MIT_MAN_WCF.MitWcf();
            try
            {
                foreach (int tipo in new[] { 1, 0 })
                {
                    FServico.Executa("UPDATE tbConfiguracao SET CFG_TIPO_ENVIO_SENHA = @tipo", "@tipo", tipo);
                    ((System.Diagnostics.Stopwatch)ServicoFixture.Campo(FServico.Loja, "swCfgCached")).Reset();
                    disp.Pede(OpcodeBalanca.SENHAINCREMENTA, "000001" + sequencial.ToString("0000000"));
                    if (tipo == 0)
                    {
                        // gravada a senha do Cast Pro, um Player W do departamento com o número do Cast Pro (cadastrado só agora,
                        // pois o pedido por esse número seria dele) lê a sua fila antes do Cast Pro e não leva nenhuma senha do Cast Pro
                        for (int i = 0; i < 50 && Convert.ToInt32(FServico.Escalar("SELECT COUNT(*) FROM tbControleSenhas WHERE MPL_SEQUENCIAL = @mit AND CDS_TIPO = @tipo", "@mit", sequencial, "@tipo", (int)TipoMITPlayer.MITCastPro)) == 0; i++)
                            System.Threading.Thread.Sleep(100);
                        using (MITPlayerLight playerW = new MITPlayerLight { StringConexao = FServico.Conexao })
                        {
                            playerW.Novo();
                            playerW.Codigo = "000060";
                            playerW.Entidade.Descricao = "Player W padaria";
                            playerW.Entidade.EnderecoMAC = "00:1A:2B:3C:4F:" + codigo;
                            playerW.Entidade.CodigoDepartamento = 1;
                            Assert.True(playerW.Salva(), playerW.UltimaExcecao?.ToString());
                            Assert.Equal(sequencial, playerW.Entidade.Sequencial);
                            string sessaoW = Alnolor.MIT.Comuns.Helpers.CriptografiaHelper.CriptografarSessao(playerW.Entidade.EnderecoMAC + "|" + DateTime.Now.AddDays(1).ToString("yyyyMMddHHmmss"));
                            Assert.DoesNotContain(wcf.ObtemSenhasDisponiveis(sessaoW, "127.0.0.1", "1", -1), s => s.Tipo == (int)TipoMITPlayer.MITCastPro);
                        }
                    }
                    // a senha leva o código do Cast Pro como dispositivo (a fila também recebe as senhas do departamento)
                    List<ControleSenhasVO> senhas = new List<ControleSenhasVO>();
                    for (int i = 0; i < 50 && !senhas.Exists(s => s.Mensagem.StartsWith(codigo.ToString("00"))); i++)
                    {
                        System.Threading.Thread.Sleep(100);
                        senhas.AddRange(wcf.ObtemSenhasMitCastPro(sessao, "127.0.0.1", "1"));
                    }
                    Assert.Contains(senhas, s => s.Mensagem.StartsWith(codigo.ToString("00")));
                }
            }
            finally
            {
                FServico.Executa("UPDATE tbConfiguracao SET CFG_TIPO_ENVIO_SENHA = @tipo", "@tipo", 0);
                ((System.Diagnostics.Stopwatch)ServicoFixture.Campo(FServico.Loja, "swCfgCached")).Reset();
            }
        }

        [Fact]
        public void UltimaSenhaDoCastProNaoEhADoPlayerWDeMesmoNumero()
        {
            // uma por MIT Player: o Player W tem a última senha 42; um Cast Pro com o mesmo número interno (cada cadastro
            // numera os seus) não guarda última senha e não leva a do Player W
            int sequencial;
            using (MITPlayerLight playerW = new MITPlayerLight { StringConexao = FServico.Conexao })
            {
                playerW.Novo();
                playerW.Codigo = "000070";
                playerW.Entidade.Descricao = "Player W acougue";
                playerW.Entidade.EnderecoMAC = "00:1A:2B:3C:50:70";
                playerW.Entidade.UltimaSenha = "42";
                Assert.True(playerW.Salva(), playerW.UltimaExcecao?.ToString());
                sequencial = playerW.Entidade.Sequencial;
            }
            FServico.Executa("UPDATE tbConfiguracao SET CFG_TIPO_ENVIO_SENHA = @tipo", "@tipo", 1);
            ((System.Diagnostics.Stopwatch)ServicoFixture.Campo(FServico.Loja, "swCfgCached")).Reset();
            try
            {
                DadosLoja cast = new DadosLoja { Dispositivo = new MitCastProVO { Sequencial = sequencial, CodigoDepartamento = 1 } };
                Assert.Equal("-1", ServicoFixture.Chama(FServico.Loja, "ObtemUltimaSenha", cast));
            }
            finally
            {
                FServico.Executa("UPDATE tbConfiguracao SET CFG_TIPO_ENVIO_SENHA = @tipo", "@tipo", 0);
                ((System.Diagnostics.Stopwatch)ServicoFixture.Campo(FServico.Loja, "swCfgCached")).Reset();
            }
        }

        [Fact]
        public void PosicaoNaFilaDaSenhaDoTotemPeloMitWcf()
        {
            // senha preferencial emitida pelo totem (departamento 1) pelo MitWcf, e a posição dela pedida como a página da fila
            // do MitPlayerW pede; o serviço recebe as mensagens do MitWcf pela rede e as trata do ponto depois da verificação
            // da licença, como as do Dispositivo (o MitWcf fala de 127.0.0.1, o endereço do MIT Player cadastrado)
            FServico.Executa("UPDATE tbConfiguracao SET CFG_PALAVRA_CHAVE_TOTEM = @chave, CFG_ATIVA_SENHA_PREFERENCIAL = 1, CFG_CODIGO_SENHA_PREFERENCIAL = 'P'", "@chave", "totem");
            MitController mc = MitController.Instancia;
            disp.Pede(OpcodeBalanca.ReceberDataHoraAtual, "");
            disp.Resposta();
            object conexao = ((System.Collections.IDictionary)ServicoFixture.Campo(mc, "_tabelaTcpMit"))["127.0.0.1"];
            PTOL entrada = (PTOL)conexao.GetType().GetProperty("Protocolo_In").GetValue(conexao);
            DadosProntosPTOLEventHandler depoisDaLicenca = (s, e) =>
            {
                string dado = new string(e.DadoPronto.Take(e.QtdBytes).Select(b => (char)b).ToArray());
                if (e.Opcode == "35" || e.Opcode == "36")
                    ServicoFixture.Chama(mc, "DirecionaOpcodes", mc, dado, e, (OpcodeBalanca)Convert.ToInt32(e.Opcode));
            };
            entrada.OnMensagemPTOLValida += depoisDaLicenca;
            try
            {
                MIT_MAN_WCF.MitWcf wcf = new MIT_MAN_WCF.MitWcf();
                var senha = wcf.SolicitaSenhaParaTotemV2("totem", 1, "Loja 1", EnumTipoAtendimento.SENHA_PREFERENCIAL);
                Assert.False(string.IsNullOrEmpty(senha.Hash));
                System.Threading.Thread.Sleep(1000);
                var fila = wcf.ObtemSenhaNaFilaLocal(senha.Hash);
                Assert.Equal(senha.Senha, fila.Senha);
                Assert.Equal(1, fila.PosFila);
            }
            finally
            {
                entrada.OnMensagemPTOLValida -= depoisDaLicenca;
                FServico.Executa("UPDATE tbConfiguracao SET CFG_ATIVA_SENHA_PREFERENCIAL = @ativa", "@ativa", 0);
                ((System.Diagnostics.Stopwatch)ServicoFixture.Campo(FServico.Loja, "swCfgCached")).Reset();
            }
        }
    }
}
