using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Alnolor.MIT.MobileLib;

namespace MIT_MAN
{
    static class Program
    {
        /// <summary>
        /// Abre a tela de abertura (verificações, bancos das lojas, licença LMP, serviços); com a
        /// inicialização bem sucedida abre a tela principal. Quando o banco está numa versão mais nova
        /// que a aplicação (ExecutaMatC), executa o atualizador MATC.EXE da pasta do programa.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            bool lInicializacaoComSucesso;
            bool lExecutaMatC;
            // A abertura se fecha ao terminar (nos caminhos de erro o seu Application.Exit a descarta
            // antes). No Mono, o Application.DoEvents que ela faz depois desse Exit consome o pedido de
            // saída e um Application.Run dela não terminaria: as mensagens são tratadas aqui até ela sair.
            using (frSplash lSplash = new frSplash())
            {
                lSplash.Show();
                while (!lSplash.IsDisposed)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
                lInicializacaoComSucesso = lSplash.InicializacaoComSucesso;
                lExecutaMatC = lSplash.ExecutaMatC;
            }

            if (lInicializacaoComSucesso)
                Application.Run(new frPrincipal());
            else if (lExecutaMatC)
            {
                string lMatC = Path.Combine(Application.StartupPath, ConstantesMIT.STR_MATC);
                if (File.Exists(lMatC))
                    Process.Start(lMatC);
            }
        }
    }
}
