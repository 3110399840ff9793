using System;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;

using Alnolor.Componentes;
using Alnolor.Componentes.Logger;
using Alnolor.MIT.Comuns.Enumerates;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Situação da licença do MIT obtida do servidor de licenças.
    /// </summary>
    public class DadosHK
    {
        public EnumHardkey HardkeyInserida { get; set; } = EnumHardkey.NenhumaConectada;
        public EnumTipoFuncionamentoHK TipoFuncionamento { get; set; }
        public int NumeroLicencasMITPlayerLight { get; set; }
        public bool HKValidadoPeloWS { get; set; }
        public int AssinaturaLMP { get; set; }
        public EnumTipoUrlCloud AmbienteCloud { get; set; } = EnumTipoUrlCloud.Producao;
    }

    /// <summary>
    /// Licença do MIT: pede o uso do sistema ao servidor de licenças (LMPService) com o
    /// ClientHardKey e guarda o que ele concedeu. Sem resposta ou sem licença concedida fica
    /// "nenhuma licença" (NenhumaConectada, zero licenças de MIT Player W).
    /// O endereço do servidor é o configurado na loja (tbConfiguracao); sem configuração, esta
    /// máquina na porta padrão.
    /// </summary>
    public class HKController
    {
        private struct CONSTANTES
        {
            public const int SISTEMA_MIT = 2009;
            public const string PROGRAMA_HARDKEY = "MITM";
            public const string VERSAO_PROGRAMA_HARDKEY = "01";
            public const int RETORNO_OK = 1;
            public const string IP_SERVIDOR_PADRAO = "127.0.0.1";
            public const int PORTA_SERVIDOR_PADRAO = 4000;
            public const int INTERVALO_VERIFICACAO_MS = 60000;
        }

        private static readonly HKController instancia = new HKController();
        private readonly object locker = new object();
        private DadosHK dadosHK = new DadosHK();
        private Thread threadMonitoramento;
        private bool monitoramentoAtivo;
        private bool consultado;
        private bool encerrado;

        public static HKController Instancia
        {
            get { return instancia; }
        }

        private HKController()
        {
        }

        /// <summary>
        /// Licença atual. No primeiro pedido de um programa que não chamou Inicializa (o WCF, por
        /// exemplo) a consulta e a verificação periódica começam aqui.
        /// </summary>
        public DadosHK ObtemDadosHK()
        {
            if (!monitoramentoAtivo && !encerrado)
                Inicializa(true);
            return dadosHK;
        }

        /// <summary>
        /// Consulta o servidor de licenças agora. Retorna true só quando ele concede o uso do MIT.
        /// </summary>
        public bool Refresh()
        {
            lock (locker)
            {
                DadosHK dados = ConsultaServidor();
                if (dados.HardkeyInserida == EnumHardkey.NenhumaConectada && (!consultado || dadosHK.HardkeyInserida != EnumHardkey.NenhumaConectada))
                {
                    string ip;
                    int porta;
                    ObtemServidorLMP(out ip, out porta);
                    LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, "Sem licença do MIT (servidor de licenças " + ip + ":" + porta + ")", CategoriaLogAplicacao.Aviso);
                }
                dadosHK = dados;
                consultado = true;
                return dados.HardkeyInserida != EnumHardkey.NenhumaConectada;
            }
        }

        /// <summary>
        /// Consulta a licença (se ainda não consultada) e, com monitora, volta a consultar a cada
        /// minuto até Encerra.
        /// </summary>
        public void Inicializa(bool monitora)
        {
            lock (locker)
            {
                encerrado = false;
                if (!consultado)
                    Refresh();
                if (!monitora || monitoramentoAtivo)
                    return;
                monitoramentoAtivo = true;
                threadMonitoramento = new Thread(MonitoraLicenca);
                threadMonitoramento.IsBackground = true;
                threadMonitoramento.Name = "HKController";
                threadMonitoramento.Start();
            }
        }

        /// <summary>
        /// Para a verificação periódica e devolve a licença em uso ao servidor.
        /// </summary>
        public void Encerra()
        {
            encerrado = true;
            monitoramentoAtivo = false;
            if (threadMonitoramento != null)
            {
                threadMonitoramento.Join(2000);
                threadMonitoramento = null;
            }
            lock (locker)
            {
                if (dadosHK.HardkeyInserida == EnumHardkey.NenhumaConectada)
                    return;
                try
                {
                    string ip;
                    int porta;
                    ObtemServidorLMP(out ip, out porta);
                    using (ClientHardKey cliente = new ClientHardKey())
                    {
                        cliente.client.IP = ip;
                        cliente.client.Porta = porta;
                        if (cliente.client.Abre())
                        {
                            cliente.LiberaSistema(CONSTANTES.SISTEMA_MIT);
                            cliente.client.Fecha();
                        }
                    }
                }
                catch (Exception ex)
                {
                    LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.Message, CategoriaLogAplicacao.Erro);
                }
                dadosHK = new DadosHK();
                consultado = false;
            }
        }

        /// <summary>
        /// Dados da licença para o MIT Player W: "hardkey|funcionamento|licenças MIT Player W|assinatura".
        /// </summary>
        public static string SerializaDadosHK()
        {
            DadosHK dados = Instancia.ObtemDadosHK();
            return String.Format("{0}|{1}|{2}|{3}", (int)dados.HardkeyInserida, (int)dados.TipoFuncionamento,
                dados.NumeroLicencasMITPlayerLight, dados.AssinaturaLMP);
        }

        private void MonitoraLicenca()
        {
            while (monitoramentoAtivo)
            {
                FuncoesGerais.Wait(CONSTANTES.INTERVALO_VERIFICACAO_MS, ref monitoramentoAtivo);
                if (monitoramentoAtivo)
                    Refresh();
            }
        }

        private static DadosHK ConsultaServidor()
        {
            DadosHK dados = new DadosHK();
            try
            {
                string ip;
                int porta;
                ObtemServidorLMP(out ip, out porta);
                using (ClientHardKey cliente = new ClientHardKey())
                {
                    cliente.client.IP = ip;
                    cliente.client.Porta = porta;
                    if (!cliente.client.Abre())
                        return dados;
                    try
                    {
                        if (cliente.ValidaSistema(CONSTANTES.SISTEMA_MIT, CONSTANTES.PROGRAMA_HARDKEY, CONSTANTES.VERSAO_PROGRAMA_HARDKEY) != CONSTANTES.RETORNO_OK)
                            return dados;

                        dados.HardkeyInserida = EnumHardkey.LMP;
                        dados.TipoFuncionamento = EnumTipoFuncionamentoHK.LMP;

                        // Quantidade de licenças e assinatura vêm da licença do MIT na lista do servidor.
                        if (cliente.PedeLicencasV2())
                        {
                            LicencaServerHKV2 licenca = cliente.RetornoLicencasServerHKV2.Licencas
                                .FirstOrDefault(l => Texto(l.Software) == CONSTANTES.PROGRAMA_HARDKEY);
                            if (licenca != null)
                            {
                                dados.NumeroLicencasMITPlayerLight = licenca.NumLicencas;
                                Match assinatura = Regex.Match(Texto(licenca.IdLicenca), @"_(\d+)_");
                                if (assinatura.Success)
                                {
                                    dados.AssinaturaLMP = Convert.ToInt32(assinatura.Groups[1].Value);
                                    dados.HKValidadoPeloWS = true;
                                }
                            }
                        }
                    }
                    finally
                    {
                        cliente.client.Fecha();
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.Message, CategoriaLogAplicacao.Erro);
                return new DadosHK();
            }
            return dados;
        }

        private static string Texto(byte[] valor)
        {
            return valor == null ? String.Empty : Metodos.ConvertByteListToString(valor).Replace('\0', ' ').Trim();
        }

        /// <summary>
        /// IP e porta do servidor de licenças da loja configurada; sem banco ou sem valor, os padrões.
        /// </summary>
        private static void ObtemServidorLMP(out string ip, out int porta)
        {
            ip = CONSTANTES.IP_SERVIDOR_PADRAO;
            porta = CONSTANTES.PORTA_SERVIDOR_PADRAO;
            try
            {
                string stringConexao = FuncoesGerais.ConexaoBancoConfigurado();
                if (String.IsNullOrEmpty(stringConexao))
                    return;
                using (SqlConnection conexao = new SqlConnection(stringConexao))
                using (SqlCommand comando = new SqlCommand("SELECT TOP 1 CFG_IP_SERVIDOR_LMP, CFG_PORTA_SERVIDOR_LMP FROM tbConfiguracao", conexao))
                {
                    conexao.Open();
                    using (SqlDataReader leitor = comando.ExecuteReader())
                    {
                        if (!leitor.Read())
                            return;
                        string ipConfigurado = Metodos.DBNullAsString(leitor[0]).Trim();
                        int portaConfigurada;
                        if (ipConfigurado.Length > 0)
                            ip = ipConfigurado;
                        if (int.TryParse(Metodos.DBNullAsString(leitor[1]), out portaConfigurada) && portaConfigurada > 0)
                            porta = portaConfigurada;
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.Message, CategoriaLogAplicacao.Aviso);
            }
        }
    }
}
