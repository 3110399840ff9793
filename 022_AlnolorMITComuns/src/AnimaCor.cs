/*
 * Colour that fades back and forth between two colours. Each call to Anima moves one of 30 steps
 * toward corFinal or back toward corInicial, reversing at either end. CorAtual holds the blended
 * colour after the last call and starts as corInicial.
 */
using System;
using System.Drawing;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Cor que vai e volta entre duas cores, um passo a cada chamada de Anima.
    /// </summary>
    public class AnimaCor
    {
        private const int PASSOS = 30;

        private readonly Color corInicial;
        private readonly Color corFinal;
        private int passo;
        private int direcao = 1;

        public Color CorAtual { get; private set; }

        public AnimaCor(Color corInicial, Color corFinal)
        {
            this.corInicial = corInicial;
            this.corFinal = corFinal;
            this.CorAtual = corInicial;
        }

        public void Anima()
        {
            // The step stays in 0..30 because the direction flips after the move, at 30 or at 0.
            // From 0 the sequence is 1…30, then 29…0, then 1… again, which makes a full round trip
            // every 60 calls.
            passo += direcao;
            if (passo >= PASSOS || passo <= 0)
                direcao = -direcao;
            float fator = (float)passo / PASSOS;
            CorAtual = Color.FromArgb(
                Interpola(corInicial.A, corFinal.A, fator),
                Interpola(corInicial.R, corFinal.R, fator),
                Interpola(corInicial.G, corFinal.G, fator),
                Interpola(corInicial.B, corFinal.B, fator));
        }

        private static int Interpola(int inicio, int fim, float fator)
        {
            return (int)Math.Round(inicio + ((fim - inicio) * fator));
        }
    }
}
