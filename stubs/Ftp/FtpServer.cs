// Stand-in for the FTP server library "Assemblies.Ftp" that the MIT Player embeds to receive
// programming, media and price files from the manager. A small working FTP server (passive and active mode,
// the commands that .NET's FtpWebRequest sends), with the members that the player calls:
// onAntesConectar decides per socket whether a connection is kept, FtpServerMessageHandler reports
// "Inicio leitura"/"Fim leitura" around each upload, UserData holds user, password and folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Assemblies.Ftp.FileSystem;

namespace Assemblies.Ftp
{
    public delegate void FtpConexaoHandler(int nId);
    public delegate void FtpAntesConectarHandler(Socket socketTCP, ref Boolean conecta);
    public delegate void FtpMensagemHandler(int nId, string sMessage);

    public static class FtpServerMessageHandler
    {
        public static event FtpMensagemHandler Message;

        internal static void Envia(int nId, string sMessage)
        {
            FtpMensagemHandler handler = Message;
            if (handler != null)
                handler(nId, sMessage);
        }
    }

    public class UserData
    {
        private static readonly UserData instancia = new UserData();
        private readonly Dictionary<string, string[]> usuarios = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);

        public static UserData Get()
        {
            return instancia;
        }

        public bool HasUser(string usuario)
        {
            lock (usuarios)
                return usuarios.ContainsKey(usuario);
        }

        public void AddUser(string usuario)
        {
            lock (usuarios)
                usuarios[usuario] = new string[] { string.Empty, Directory.GetCurrentDirectory() };
        }

        public void SetUserPassword(string usuario, string senha)
        {
            lock (usuarios)
                usuarios[usuario][0] = senha;
        }

        public void SetUserStartingDirectory(string usuario, string diretorio)
        {
            lock (usuarios)
                usuarios[usuario][1] = diretorio;
        }

        internal string Diretorio(string usuario, string senha)
        {
            lock (usuarios)
            {
                string[] dados;
                return usuarios.TryGetValue(usuario ?? string.Empty, out dados) && dados[0] == senha ? dados[1] : null;
            }
        }
    }

    public class FtpServer
    {
        /// <summary>Port the server listens on (FTP's own port).</summary>
        public static int Porta = 21;

        private readonly IFileSystemClassFactory fileSystemClassFactory;
        private TcpListener listener;
        private Thread threadEscuta;
        private int proximoId;

        public event FtpConexaoHandler NewConnection;
        public event FtpConexaoHandler ConnectionClosed;
        public event FtpAntesConectarHandler onAntesConectar;

        public FtpServer(IFileSystemClassFactory fileSystemClassFactory)
        {
            this.fileSystemClassFactory = fileSystemClassFactory;
        }

        public void Start()
        {
            listener = new TcpListener(IPAddress.Any, Porta);
            listener.Start();
            threadEscuta = new Thread(Escuta) { IsBackground = true };
            threadEscuta.Start();
        }

        public void Stop()
        {
            if (listener != null)
                listener.Stop();
            listener = null;
        }

        private void Escuta()
        {
            try
            {
                while (listener != null)
                {
                    Socket socket = listener.AcceptSocket();
                    Boolean conecta = true;
                    FtpAntesConectarHandler antes = onAntesConectar;
                    if (antes != null)
                        antes(socket, ref conecta);
                    if (!conecta)
                    {
                        socket.Close();
                        continue;
                    }
                    int id = Interlocked.Increment(ref proximoId);
                    new Thread(() => Atende(id, socket)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        private void Atende(int id, Socket socket)
        {
            if (NewConnection != null)
                NewConnection(id);
            try
            {
                using (NetworkStream stream = new NetworkStream(socket, true))
                {
                    new FtpSessao(id, stream, socket, fileSystemClassFactory).Executa();
                }
            }
            catch (IOException) { }
            catch (SocketException) { }
            finally
            {
                if (ConnectionClosed != null)
                    ConnectionClosed(id);
            }
        }
    }

    internal class FtpSessao
    {
        private readonly int id;
        private readonly StreamReader leitor;
        private readonly StreamWriter escritor;
        private readonly Socket socket;
        private readonly IFileSystemClassFactory fabrica;
        private string usuario;
        private string raiz;
        private string atual = "/";
        private string renomearDe;
        private TcpListener passivo;
        private IPEndPoint ativo;

        public FtpSessao(int id, NetworkStream stream, Socket socket, IFileSystemClassFactory fabrica)
        {
            this.id = id;
            this.socket = socket;
            this.fabrica = fabrica;
            leitor = new StreamReader(stream, Encoding.UTF8);
            escritor = new StreamWriter(stream, new UTF8Encoding(false)) { NewLine = "\r\n", AutoFlush = true };
        }

        public void Executa()
        {
            Responde("220 FTP pronto");
            string linha;
            while ((linha = leitor.ReadLine()) != null)
            {
                int espaco = linha.IndexOf(' ');
                string comando = (espaco < 0 ? linha : linha.Substring(0, espaco)).ToUpperInvariant();
                string argumento = espaco < 0 ? string.Empty : linha.Substring(espaco + 1);
                if (comando == "QUIT")
                {
                    Responde("221 Fim");
                    break;
                }
                try
                {
                    Processa(comando, argumento);
                }
                catch (Exception ex)
                {
                    Responde("550 " + ex.Message.Replace("\r", " ").Replace("\n", " "));
                }
            }
            if (passivo != null)
                passivo.Stop();
        }

        private void Processa(string comando, string argumento)
        {
            if (comando == "USER")
            {
                usuario = argumento;
                Responde("331 Senha");
                return;
            }
            if (comando == "PASS")
            {
                raiz = UserData.Get().Diretorio(usuario, argumento);
                if (raiz != null)
                    raiz = fabrica.Create(raiz);
                Responde(raiz == null ? "530 Login incorreto" : "230 Conectado");
                return;
            }
            if (raiz == null)
            {
                Responde("530 Nao conectado");
                return;
            }
            switch (comando)
            {
                case "SYST": Responde("215 UNIX Type: L8"); break;
                case "NOOP": Responde("200 OK"); break;
                case "OPTS": Responde("200 OK"); break;
                case "TYPE": Responde("200 Tipo " + argumento); break;
                case "PWD":
                case "XPWD": Responde("257 \"" + atual + "\""); break;
                case "CWD":
                    string novo = Virtual(argumento);
                    if (Directory.Exists(Fisico(novo)))
                    {
                        atual = novo;
                        Responde("250 OK");
                    }
                    else
                        Responde("550 Pasta inexistente");
                    break;
                case "CDUP": atual = Virtual(".."); Responde("250 OK"); break;
                case "PASV":
                case "EPSV":
                    if (passivo != null)
                        passivo.Stop();
                    IPAddress local = ((IPEndPoint)socket.LocalEndPoint).Address;
                    passivo = new TcpListener(local, 0);
                    passivo.Start();
                    int porta = ((IPEndPoint)passivo.LocalEndpoint).Port;
                    if (comando == "EPSV")
                        Responde(string.Format("229 Modo passivo (|||{0}|)", porta));
                    else
                        Responde(string.Format("227 Modo passivo ({0},{1},{2})", local.ToString().Replace('.', ','), porta / 256, porta % 256));
                    break;
                case "PORT":
                    string[] numeros = argumento.Split(',');
                    ativo = new IPEndPoint(IPAddress.Parse(string.Join(".", numeros, 0, 4)), int.Parse(numeros[4]) * 256 + int.Parse(numeros[5]));
                    Responde("200 PORT OK");
                    break;
                case "SIZE": Responde("213 " + new FileInfo(Fisico(Virtual(argumento))).Length); break;
                case "DELE": File.Delete(Fisico(Virtual(argumento))); Responde("250 Apagado"); break;
                case "MKD": Directory.CreateDirectory(Fisico(Virtual(argumento))); Responde("257 Criada"); break;
                case "RMD": Directory.Delete(Fisico(Virtual(argumento))); Responde("250 Removida"); break;
                case "RNFR": renomearDe = Fisico(Virtual(argumento)); Responde("350 Aguardando destino"); break;
                case "RNTO": File.Move(renomearDe, Fisico(Virtual(argumento))); Responde("250 Renomeado"); break;
                case "LIST":
                case "NLST":
                    StringBuilder lista = new StringBuilder();
                    DirectoryInfo pasta = new DirectoryInfo(Fisico(atual));
                    foreach (FileSystemInfo item in pasta.GetFileSystemInfos())
                    {
                        if (comando == "NLST")
                            lista.Append(item.Name).Append("\r\n");
                        else
                            lista.AppendFormat("{0} 1 ftp ftp {1,12} {2} {3}\r\n", item is DirectoryInfo ? "drwxr-xr-x" : "-rw-r--r--",
                                item is FileInfo ? ((FileInfo)item).Length : 0, item.LastWriteTime.ToString("MMM dd HH:mm", System.Globalization.CultureInfo.InvariantCulture), item.Name);
                    }
                    Transfere(dados => { byte[] b = Encoding.UTF8.GetBytes(lista.ToString()); dados.Write(b, 0, b.Length); });
                    break;
                case "RETR":
                    string origem = Fisico(Virtual(argumento));
                    if (!File.Exists(origem))
                    {
                        Responde("550 Arquivo inexistente");
                        break;
                    }
                    Transfere(dados => { using (FileStream arquivo = File.OpenRead(origem)) arquivo.CopyTo(dados); });
                    break;
                case "STOR":
                    string destino = Fisico(Virtual(argumento));
                    FtpServerMessageHandler.Envia(id, "Inicio leitura");
                    try
                    {
                        Transfere(dados => { using (FileStream arquivo = File.Create(destino)) dados.CopyTo(arquivo); });
                    }
                    finally
                    {
                        FtpServerMessageHandler.Envia(id, "Fim leitura");
                    }
                    break;
                default: Responde("502 Comando nao implementado"); break;
            }
        }

        private void Transfere(Action<Stream> acao)
        {
            if (passivo == null && ativo == null)
            {
                Responde("425 Use PASV ou PORT");
                return;
            }
            Responde("150 Abrindo conexao de dados");
            using (TcpClient cliente = passivo != null ? passivo.AcceptTcpClient() : new TcpClient(ativo.Address.ToString(), ativo.Port))
            using (NetworkStream dados = cliente.GetStream())
                acao(dados);
            if (passivo != null)
                passivo.Stop();
            passivo = null;
            ativo = null;
            Responde("226 Transferencia concluida");
        }

        private string Virtual(string caminho)
        {
            string combinado = caminho.StartsWith("/") ? caminho : atual.TrimEnd('/') + "/" + caminho;
            List<string> partes = new List<string>();
            foreach (string parte in combinado.Split(new[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (parte == "..")
                {
                    if (partes.Count > 0)
                        partes.RemoveAt(partes.Count - 1);
                }
                else if (parte != ".")
                    partes.Add(parte);
            }
            return "/" + string.Join("/", partes);
        }

        private string Fisico(string caminhoVirtual)
        {
            return Path.Combine(raiz, caminhoVirtual.TrimStart('/').Replace('/', Path.DirectorySeparatorChar));
        }

        private void Responde(string resposta)
        {
            escritor.WriteLine(resposta);
        }
    }
}
