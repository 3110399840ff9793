using System;

namespace Emb1406
{
    /// <summary>
    /// Rotina de criptografia usada por Criptografia: blocos de 8 bytes (Constantes.DivisorCriptografia)
    /// e chave de 4 bytes (DivisorCriptografia / 2). Cifra de bloco XTEA (64 bits) em modo CBC; a
    /// chave de 4 bytes é expandida para os 128 bits do XTEA. A saída leva um bloco a mais no início
    /// (bloco de cabeçalho cifrado com o tamanho, usado como vetor inicial), por isso criptografar
    /// N bytes (N múltiplo de 8) gera N + 8 bytes, e descriptografar N bytes gera N - 8 bytes.
    /// </summary>
    public class Emb
    {
        private const int TamanhoBloco = 8;
        private const uint Delta = 0x9E3779B9;

        private static unsafe uint[] ExpandeChave(byte* chave)
        {
            uint[] k = new uint[4];
            uint semente = (uint)(chave[0] | (chave[1] << 8) | (chave[2] << 16) | (chave[3] << 24));
            for (int i = 0; i < 4; i++)
            {
                semente = semente * 1103515245 + 12345 + (uint)i;
                k[i] = semente ^ (semente >> 13);
            }
            return k;
        }

        private static void CifraBloco(uint[] k, ref uint v0, ref uint v1)
        {
            uint soma = 0;
            for (int i = 0; i < 32; i++)
            {
                v0 += (((v1 << 4) ^ (v1 >> 5)) + v1) ^ (soma + k[soma & 3]);
                soma += Delta;
                v1 += (((v0 << 4) ^ (v0 >> 5)) + v0) ^ (soma + k[(soma >> 11) & 3]);
            }
        }

        private static void DecifraBloco(uint[] k, ref uint v0, ref uint v1)
        {
            uint soma = unchecked(Delta * 32);
            for (int i = 0; i < 32; i++)
            {
                v1 -= (((v0 << 4) ^ (v0 >> 5)) + v0) ^ (soma + k[(soma >> 11) & 3]);
                soma -= Delta;
                v0 -= (((v1 << 4) ^ (v1 >> 5)) + v1) ^ (soma + k[soma & 3]);
            }
        }

        private static unsafe uint Le(byte* p)
        {
            return (uint)(p[0] | (p[1] << 8) | (p[2] << 16) | (p[3] << 24));
        }

        private static unsafe void Escreve(byte* p, uint v)
        {
            p[0] = (byte)v; p[1] = (byte)(v >> 8); p[2] = (byte)(v >> 16); p[3] = (byte)(v >> 24);
        }

        /// <summary>
        /// Criptografa tamanho bytes (múltiplo de 8) de entrada para saida; retorna tamanho + 8.
        /// </summary>
        public unsafe int CriptografaMensagem(byte* chave, byte* entrada, byte* saida, int tamanho)
        {
            if (tamanho % TamanhoBloco != 0)
                throw new ArgumentException("Tamanho deve ser múltiplo de 8");
            uint[] k = ExpandeChave(chave);
            uint c0 = (uint)tamanho, c1 = 0x31424D45; // "EMB1"
            CifraBloco(k, ref c0, ref c1);
            Escreve(saida, c0);
            Escreve(saida + 4, c1);
            for (int i = 0; i < tamanho; i += TamanhoBloco)
            {
                uint v0 = Le(entrada + i) ^ c0;
                uint v1 = Le(entrada + i + 4) ^ c1;
                CifraBloco(k, ref v0, ref v1);
                Escreve(saida + TamanhoBloco + i, v0);
                Escreve(saida + TamanhoBloco + i + 4, v1);
                c0 = v0;
                c1 = v1;
            }
            return tamanho + TamanhoBloco;
        }

        /// <summary>
        /// Descriptografa tamanho bytes de entrada para saida; retorna tamanho - 8, ou -1 quando o
        /// bloco de cabeçalho não confere com a chave e o tamanho.
        /// </summary>
        public unsafe int DesCriptografaMensagem(byte* chave, byte* entrada, byte* saida, int tamanho)
        {
            if (tamanho < TamanhoBloco || tamanho % TamanhoBloco != 0)
                return -1;
            uint[] k = ExpandeChave(chave);
            uint c0 = Le(entrada), c1 = Le(entrada + 4);
            uint h0 = c0, h1 = c1;
            DecifraBloco(k, ref h0, ref h1);
            bool cabecalhoValido = (h0 == (uint)(tamanho - TamanhoBloco)) && (h1 == 0x31424D45);
            for (int i = TamanhoBloco; i < tamanho; i += TamanhoBloco)
            {
                uint b0 = Le(entrada + i), b1 = Le(entrada + i + 4);
                uint v0 = b0, v1 = b1;
                DecifraBloco(k, ref v0, ref v1);
                Escreve(saida + i - TamanhoBloco, v0 ^ c0);
                Escreve(saida + i - TamanhoBloco + 4, v1 ^ c1);
                c0 = b0;
                c1 = b1;
            }
            return cabecalhoValido ? tamanho - TamanhoBloco : -1;
        }
    }
}
