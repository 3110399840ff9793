using System;
using System.IO;
using System.Text;
using Microsoft.Win32;

namespace AtualizaDesinstalador
{
  class Program
  {
    static void Main(string[] args)
    {
      //-------------------------------------------------------------------
      // Processo de alteração da referência ao serviço MIT
      // ---> MitService ------> MitService7
      try
      {
        Console.WriteLine("Aguarde... atualizando antiga instalação...");

        String arquivo = string.Empty;

        // procura registro com informações de instalaçao do programa
        string caminho = EncontraCaminhoDesinstalacao(out arquivo);

        // teste apenas para o caso de dúvida do caminho obtido
        Console.WriteLine(caminho);
        Console.WriteLine(arquivo);

        // substitui no arquivo EXE
        SubstituiTextoEmArquivoBinario(caminho + @"\" + arquivo + ".exe", "MitService", "MitService7");

        // substitui no arquivo RES
        SubstituiTextoEmArquivoBinario(caminho + @"\" + arquivo + ".res", "MitService", "MitService7");

        Console.WriteLine("SUCESSO NA ATUALIZAÇÃO DO INSTALADOR...");
      }
      catch (Exception erro)
      {
        Console.WriteLine("ANTIGO INSTALADOR NÃO SERÁ ATUALIZADO..." + erro.Message);
      }

      // Keeps the console open briefly so the result message can be read.
      System.Threading.Thread.Sleep(1500);
    }

    //-----------------------------------------------------------------
    private static string EncontraCaminhoDesinstalacao(out string arquivo)
    {
      arquivo = string.Empty;

      // abre registro  => LOCAL_MACHINE\SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall\MIT - Manager
      // chave: UninstallString
      // exemplo: "C:\Program Files (x86)\MIT - Manager\unins000.exe"

      // abre o registro do windows
      RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall\MIT - Manager", false);

      // le a chave no registro
      object obj = key.GetValue("UninstallString");
      // When the key is absent, key is null. The resulting exception is reported by the catch in
      // Main.
      if (obj != null)
      {
        string desinstala = obj.ToString();
        if (!string.IsNullOrEmpty(desinstala))
        {
          // elimina o nome do aplicativo
          int posi = desinstala.IndexOf(".exe");

          desinstala = desinstala.Substring(1, posi + 3);

          string result = Path.GetDirectoryName(desinstala);

          arquivo = Path.GetFileNameWithoutExtension(desinstala);

          return result;
        }
      }

      return string.Empty;
    }
    //-------------------------------------------------------------
    private static void SubstituiTextoEmArquivoBinario(string arquivo, string textoAntigo, string novoTexto)
    {
      if (!File.Exists(arquivo))
      {
        // A missing file is skipped without any message, so Main still reports success.
        return;
      }

      // le o arquivo para alterar
      byte[] sourceData = File.ReadAllBytes(arquivo);

      // informa sequencia (string) a ser substituida
      // inclui um byte invisivel para não entrar nos meandros (certificado do MIT)
      byte[] blockToReplace = Encoding.ASCII.GetBytes(textoAntigo + "\r");

      // informa sequencia (string) que substitui
      byte[] blockToInsert = Encoding.ASCII.GetBytes(novoTexto + "\r");

      // substitui a string
      byte[] modifiedData = SubstituiStrEmBytes(sourceData, blockToReplace, blockToInsert);

      // salva o arquivo modificado
      if (modifiedData != null)
      {
        // faz uma copia de segurança do original
        File.Move(arquivo, arquivo + "ORIGINAL");

        File.WriteAllBytes(arquivo, modifiedData);
      }
    }
    //-------------------------------------------------------------
    private static byte[] SubstituiStrEmBytes(byte[] textoOriginal, byte[] textoProcurado, byte[] textoASubstituir)
    {
      // retorno valido apenas se bloco localizado
      byte[] retorno = null;

      int indice = 0; // indice encontrado
      // Each pass searches again from the start and replaces the first match. The loop ends
      // because the new block "MitService7\r" does not contain the old block "MitService\r". If
      // nothing matches, the result is null.
      do
      {
        indice = EncontraStrEmBytes(textoOriginal, textoProcurado);

        if (indice >= 0) // encontrado!
        {
          // Each replacement makes the array longer by the size difference between the two blocks,
          // which is one byte here.
          retorno = new byte[textoOriginal.Length - textoProcurado.Length + textoASubstituir.Length];

          // copia primeiro trecho do arquivo original até o local onde foi localizado o bloco
          Buffer.BlockCopy(textoOriginal, 0, retorno, 0, indice);

          // insere texto a substituir
          Buffer.BlockCopy(textoASubstituir, 0, retorno, indice, textoASubstituir.Length);

          // copia resto do arquivo original
          Buffer.BlockCopy(textoOriginal, indice + textoProcurado.Length, retorno, indice + textoASubstituir.Length, textoOriginal.Length - (indice + textoProcurado.Length));

          textoOriginal = retorno;
        }
      }
      while (indice >= 0);

      return retorno;
    }
    //-------------------------------------------------------------
    private static int EncontraStrEmBytes(byte[] textoOriginal, byte[] encontrado)
    {
      // Stays -1 when there is no complete match.
      int Ret = -1;

      int j = 0;
      for (int i = 0; i < textoOriginal.Length; i++)
      {
        if (textoOriginal[i] == encontrado[j])
        {
          if (j == (encontrado.Length - 1))
          {
            Ret = (i - j);
            break;
          }
          j++;
        }
        else
        {
          // After a mismatch, matching restarts at position 1 only when the current byte equals
          // the first searched byte. Earlier partial matches are not revisited.
          if (textoOriginal[i] == encontrado[0])
          {
            j = 1;
          }
          else
          {
            j = 0;
          }
        }
      }

      return Ret;
    }
  }
}
