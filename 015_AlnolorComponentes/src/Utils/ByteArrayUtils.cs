using System;
using System.IO;

namespace Alnolor.Componentes.Utils
{
    public class ByteArrayUtils
    {
        /// <summary>
        /// Busca uma seqüência de bytes em um array. Retorna o índice do primeiro byte encontrado ou -1.
        /// </summary>
        /// <param name="array">Array base a ser pesquisado.</param>
        /// <param name="needle">Array com seqüência alvo da pesquisa.</param>
        /// <param name="startIndex">Índice base onde a pesquisa deve iniciar.</param>
        /// <param name="sourceLength">Tamanho da área pesquisável no array.</param>
        /// <returns>Retorna o índice do primeiro byte encontrado ou -1.</returns>
        /// <seealso cref="http://www.codeproject.com/csharp/ByteArrayFinder.asp"/>
        public static int Find(byte[] array, byte[] needle, int startIndex, int sourceLength)
        {
            int needleLength = needle.Length;
            while (sourceLength >= needleLength)
            {
                // Only positions where the whole needle still fits are searched for its first
                // byte. With sourceLength 10 and a needle of 3 bytes, 8 starting positions are
                // checked.
                int index = Array.IndexOf(array, needle[0], startIndex, sourceLength - needleLength + 1);
                if (index == -1)
                {
                    return -1;
                }
                int needleIndex = 0;
                // index1 stays inside the array because line 26 only returns positions with
                // needleLength bytes left in the window.
                for (int index1 = index; needleIndex < needleLength; index1++)
                {
                    if (array[index1] != needle[needleIndex])
                    {
                        break;
                    }
                    needleIndex++;
                }
                if (needleIndex == needleLength)
                {
                    return index;
                }
                // The window end stays fixed while its start moves past the failed candidate. With
                // startIndex 2 and index 5, sourceLength drops by 4 and the search resumes at 6.
                sourceLength -= index - startIndex + 1;
                startIndex = index + 1;

            }
            return -1;
        }

        /// <summary>
        /// Converte um arquivo em uma Stream
        /// </summary>
        /// <param name="caminho">Caminho do arquivo.</param>
        /// <returns>Stream do arquivo</returns>
        public static Stream ArquivoParaStream(string caminho)
        {
            Stream onStream = null;
            byte[] documento;

            if (!String.IsNullOrEmpty(caminho))
            {
                FileInfo arquivo = new FileInfo(caminho);
                if (File.Exists(arquivo.FullName))
                {
                    documento = ArquivoParaByte(arquivo);
                    onStream = new MemoryStream();
                    onStream.Write(documento, 0, documento.Length);
                    // The stream is rewound so readers start at the first byte, not at the end of
                    // the written data.
                    onStream.Position = 0;
                }
            }
            // This is null when the path is null or empty or the file does not exist.
            return onStream;
        }

        /// <summary>
        /// Converte um arquivo em um array de bytes.
        /// </summary>
        /// <param name="arquivo">Caminho do arquivo a ser convertido.</param>
        /// <returns>Array de bytes do arquivo.</returns>
        public static byte[] ArquivoParaByte(FileInfo arquivo)
        {
            //Variaveis
            FileStream fStream;
            byte[] documento = null;
            string nomeArquivo = arquivo.FullName;
            // FileInfo.Length throws for a missing file, so its size is read only when it exists.
            long tamanhoArquivo = arquivo.Exists ? arquivo.Length : 0;

            if (File.Exists(arquivo.FullName))
            {
                // Convert.ToInt32 throws OverflowException for files larger than int.MaxValue
                // bytes.
                documento = new byte[Convert.ToInt32(tamanhoArquivo)];
                fStream = new FileStream(nomeArquivo, FileMode.Open, FileAccess.Read, FileShare.Read);
                fStream.Read(documento, 0, Convert.ToInt32(tamanhoArquivo));
                fStream.Close();

                return documento;
            }

            // A missing file gives an empty array, never null.
            return new byte[0];
        }
    }
}
