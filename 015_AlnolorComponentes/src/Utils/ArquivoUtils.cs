/*
 * Static helpers for byte data. Posicao finds a byte sequence inside a window of an array, and
 * ArquivoParaByte and ArquivoParaStream load a whole file into a byte array or a memory stream.
 */
using System;
using System.IO;
using System.Drawing.Imaging;
using System.Data.SqlClient;

namespace Alnolor.Componentes.Utils
{
	public class ArquivoUtils
	{
        /// <summary>
        /// Returns the index of the first occurrence of byteArrayBusca within the tamanhoByteArray
        /// bytes starting at posicaoInicial, or -1. An empty search array throws when its first
        /// byte is read, and the window must stay inside byteArray.
        /// </summary>
        public static int Posicao(byte[] byteArray, byte[] byteArrayBusca, int posicaoInicial, int tamanhoByteArray)
        {
            int tamanhoByteArrayBusca = byteArrayBusca.Length;
            while (tamanhoByteArray >= tamanhoByteArrayBusca)
            {
                // Finds the next candidate start by its first byte, limited so the whole pattern
                // still fits in the window.
                int posicaoEncontrada = Array.IndexOf(byteArray, byteArrayBusca[0], posicaoInicial,
                    tamanhoByteArray - tamanhoByteArrayBusca + 1);
                if (posicaoEncontrada == -1)
                {
                    return -1;
                }
                int i = 0;
                while (i < tamanhoByteArrayBusca && byteArray[posicaoEncontrada + i] == byteArrayBusca[i])
                {
                    i++;
                }
                if (i == tamanhoByteArrayBusca)
                {
                    return posicaoEncontrada;
                }
                // On a partial match the window shrinks and the search resumes one byte past the
                // candidate. For byteArray {1,2,1,2,3}, search {2,3}, start 0 and size 5:
                // candidate 1 fails, size becomes 3 and start becomes 2, then candidate 3 matches
                // and 3 is returned.
                tamanhoByteArray -= posicaoEncontrada - posicaoInicial + 1;
                posicaoInicial = posicaoEncontrada + 1;
            }
            return -1;
        }

        public static Stream ArquivoParaStream(String caminho)
        {
            if (!String.IsNullOrEmpty(caminho))
            {
                FileInfo Info = new FileInfo(caminho);
                if (File.Exists(Info.FullName))
                {
                    byte[] byteCriptografar = ArquivoParaByte(Info);

                    Stream resourceStream = new MemoryStream();
                    resourceStream.Write(byteCriptografar, 0, byteCriptografar.Length);
                    // Rewound so callers read the content from its start.
                    resourceStream.Position = 0;
                    return resourceStream;
                }
            }
            // An empty path or a missing file gives null.
            return null;
        }

        public static byte[] ArquivoParaByte(FileInfo arquivo)
        {
            FileStream stream;
            byte[] resultado = null;
            string caminhoCompleto = arquivo.FullName;
            if (System.IO.File.Exists(arquivo.FullName))
            {
                // FileInfo.Length throws for a missing file, so it is read only here.
                long tamanho = arquivo.Length;
                // A file over int.MaxValue bytes makes Convert.ToInt32 throw OverflowException.
                resultado = new byte[Convert.ToInt32(tamanho)];
                stream = new FileStream(caminhoCompleto, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
                stream.Read(resultado, 0, Convert.ToInt32(tamanho));
                stream.Close();
                return resultado;
            }
            else
            {
                // A missing file gives an empty array rather than null, unlike ArquivoParaStream.
                return new byte[0];
            }
        }
	}
}
