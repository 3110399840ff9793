/*
 * Runs an external program, waits for it to exit and returns all it wrote to standard output as
 * one string.
 */
namespace Alnolor.MIT.Player.Util {
    using System.Diagnostics;
    using System.Windows.Forms;
    
    public static class Metodos
    {

        public static string ExecutaCmd(string path, string parametros, bool criaJanela, string workingDir = "")
        {
            Process processo = new Process();
            // Standard output can only be redirected when shell execution is off.
            processo.StartInfo.UseShellExecute = false;
            processo.StartInfo.RedirectStandardOutput = true;
            processo.StartInfo.FileName = path;
            processo.StartInfo.Arguments = parametros;
            processo.StartInfo.CreateNoWindow = !criaJanela;
            processo.StartInfo.WorkingDirectory = workingDir ;
            processo.Start();
            // Reading to the end before waiting keeps a child that fills the pipe buffer from
            // blocking forever.
            string retorno = processo.StandardOutput.ReadToEnd();
            processo.WaitForExit();//wait to finish operation            
            processo.Close();//terminar processo
            return retorno;
        }

    }
}
