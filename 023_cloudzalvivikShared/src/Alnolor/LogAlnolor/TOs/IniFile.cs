/*
 * ReadValue walks the lines tracking the current section and returns the first matching key's
 * value or the default; WriteValue edits the same line list, replacing the first match in place or
 * inserting a new line, and writes it back. Section and key names are trimmed and compared
 * case-insensitively, and a missing file reads as empty, so the first write creates it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Alnolor.LogAlnolor.TOs
{
    /// <summary>
    /// Arquivo .ini ([secao] e chave=valor). Lê o arquivo a cada leitura e o regrava a cada escrita.
    /// </summary>
    public class IniFile
    {
        private readonly string arquivo;

        public IniFile(string arquivo)
        {
            this.arquivo = arquivo;
        }

        private List<string> LeLinhas()
        {
            return File.Exists(arquivo) ? new List<string>(File.ReadAllLines(arquivo, Encoding.Default)) : new List<string>();
        }

        private static bool EhSecao(string linha, out string nome)
        {
            string texto = linha.Trim();
            // A trimmed line counts as a header only if it is at least two characters long and
            // bracketed, so "[ a ]" gives "a" and "[]" gives an empty name.
            nome = texto.Length > 1 && texto.StartsWith("[") && texto.EndsWith("]") ? texto.Substring(1, texto.Length - 2).Trim() : null;
            return nome != null;
        }

        private static bool EhChave(string linha, string chave, out string valor)
        {
            int pos = linha.IndexOf('=');
            // Splits at the first '=', so "k = a=b" gives the value "a=b"; a line starting with
            // '=' has no key, and "k=" gives an empty, non-null value.
            valor = pos > 0 && string.Equals(linha.Substring(0, pos).Trim(), chave, StringComparison.OrdinalIgnoreCase) ? linha.Substring(pos + 1).Trim() : null;
            return valor != null;
        }

        public string ReadValue(string secao, string chave, string valorPadrao)
        {
            string secaoAtual = null;
            foreach (string linha in LeLinhas())
            {
                if (EhSecao(linha, out string nome))
                {
                    secaoAtual = nome;
                }
                else if (string.Equals(secaoAtual, secao, StringComparison.OrdinalIgnoreCase) && EhChave(linha, chave, out string valor))
                {
                    return valor;
                }
            }

            return valorPadrao;
        }

        public void WriteValue(string secao, string chave, string valor)
        {
            List<string> linhas = LeLinhas();
            string secaoAtual = null;
            int fimSecao = -1;
            for (int i = 0; i < linhas.Count; i++)
            {
                if (EhSecao(linhas[i], out string nome))
                {
                    secaoAtual = nome;
                }
                else if (string.Equals(secaoAtual, secao, StringComparison.OrdinalIgnoreCase))
                {
                    if (EhChave(linhas[i], chave, out string anterior))
                    {
                        linhas[i] = chave + "=" + valor;
                        File.WriteAllLines(arquivo, linhas, Encoding.Default);
                        return;
                    }
                }

                // Tracks the last non-blank line of the section, header included, so a new key
                // goes after it and before any blank lines; e.g. [a], x=1, blank, [b] with key y
                // in a inserts y at index 2.
                if (string.Equals(secaoAtual, secao, StringComparison.OrdinalIgnoreCase) && linhas[i].Trim().Length > 0)
                {
                    fimSecao = i;
                }
            }

            if (fimSecao < 0)
            {
                linhas.Add("[" + secao + "]");
                fimSecao = linhas.Count - 1;
            }

            linhas.Insert(fimSecao + 1, chave + "=" + valor);
            File.WriteAllLines(arquivo, linhas, Encoding.Default);
        }
    }
}
