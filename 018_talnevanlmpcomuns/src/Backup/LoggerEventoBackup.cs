/*
 * Records a backup event in the local LoggerLMP log, the general LoggerLMP log and a shared events
 * file. GeraEvento builds one line from the current time, the subscription id and the message.
 * EscreveArquivoEventos writes that line under a static lock so threads in this process don't
 * interleave writes.
 */
using System;
using talnevan.lmp.comuns.Log;
using System.IO;
using Alnolor.Componentes;

namespace talnevan.lmp.comuns.Backup
{
    public class LoggerEventoBackup
    {
        public static object locker = new object();
        public static void GeraEvento(string mensagem, string metodo, string classe, int idAssinatura, Alnolor.Componentes.Logger.CategoriaLogAplicacao categoria)
        {
            LoggerLMP.Instancia.GeraLogLocal(categoria, mensagem, metodo, classe, idAssinatura, 0, null);
            LoggerLMP.GeraLog(mensagem, categoria);
            // The newline is added to the message so each event ends its own line in the file.
            var textoFormatado = String.Format(StringDecoder.dw(265676793), DateTime.Now, idAssinatura, mensagem + Environment.NewLine);
            EscreveArquivoEventos(textoFormatado);
        }
        private static void EscreveArquivoEventos(string s)
        {
            var inicioEvento = InfoProduto.AreaSalvacaoDadosComum() + StringDecoder.dw(265676702);
            lock (locker)
            {
                var existeArquivo = File.Exists(inicioEvento);
                if (existeArquivo)
                    File.AppendAllText(inicioEvento, s);
                else
                    File.WriteAllText(inicioEvento, s);
            }
        }

    }
}
