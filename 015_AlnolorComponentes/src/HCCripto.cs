/*
 * Reversible byte-stream scrambling that combines a cycling key table with chaining on the
 * previous ciphertext byte. A session runs Inicia, then any number of Adiciona calls that append
 * output to an in-memory stream, then Finaliza to collect it. The key index and chain value carry
 * across Adiciona calls, so data can be fed in pieces of any size. Encryption and decryption share
 * the same stream, index, chain and ready flag, so one instance runs one session at a time.
 */
using System;
using System.IO;

namespace Alnolor.Componentes
{
    public class HCCripto
    {
        /// <summary>
        /// Tabela128 picks which table is cycled, and the index wraps at that table's length.
        /// </summary>
        private byte[] CriptoKey = new byte[] { 0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07 };
        private byte[] CriptoKey128 = new byte[] { 0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07 };

        private byte ultimoValor = 0;

        private int indiceChave = 0;
        /// <summary>
        /// False before any Inicia, after Finaliza and after any exception while adding. While it
        /// is false, Adiciona ignores input and Finaliza returns 0.
        /// </summary>
        private bool bufferPronto = false;
        private MemoryStream bufferCriptografia;
        private bool _Tabela128 = false;

        public bool Tabela128
        {
            get 
            {
                return _Tabela128;
            }
            set
            {
                _Tabela128 = value;
            }
        }

        public void IniciaDescriptografia()
        {
            bufferPronto = false;
            try
            {
                bufferCriptografia = new MemoryStream();
                indiceChave = 0;
                ultimoValor = 0;
            }
            finally
            {
                bufferPronto = true;
            }
        }

        /// <summary>
        /// Undoes the encryption step by step: advance the key index, XOR with the chain value,
        /// then add the key byte modulo 256. The chain keeps the incoming ciphertext byte, which
        /// matches what encryption stores. A tamanho beyond the array's length throws, which is
        /// caught and silently ends the session.
        /// </summary>
        public void DescriptografaAdicionaBuffer(byte[] buffer, int tamanho)
        {
            if (bufferPronto)
            {
                try
                {
                    long posicao;
                    for (posicao = 0; posicao < tamanho; posicao++)
                    {
                        if(Tabela128)
                        {
                            indiceChave++;
                            if (indiceChave >= CriptoKey128.Length)
                                indiceChave = 0;
                        }
                        else
                        {
                            indiceChave++;
                            if (indiceChave >= CriptoKey.Length)
                                indiceChave = 0;
                        }
                        byte valor;
                        valor = (byte)(buffer[posicao] ^ ultimoValor);
                        ultimoValor = buffer[posicao];
                        if (Tabela128)
                            valor += CriptoKey128[indiceChave];
                        else
                            valor += CriptoKey[indiceChave];
                        bufferCriptografia.WriteByte(valor);
                    }
                }
                catch
                {
                    bufferPronto = false;
                }
            }
        }

        /// <summary>
        /// Returns the stored length with the bytes and closes the stream. On a failed or unstarted
        /// session it returns 0 and a one-byte zero array, so callers should trust the length, not
        /// the array.
        /// </summary>
        public long FinalizaDescriptografia(out Byte[] buffer)
        {
            long tramanho;
            if (bufferPronto)
            {
                try
                {
                    bufferPronto = false;
                    tramanho = bufferCriptografia.Length;
                    bufferCriptografia.Seek(0, SeekOrigin.Begin);
                    buffer = bufferCriptografia.ToArray();
                    bufferCriptografia.Close();
                }
                catch
                {
                    bufferPronto = false;
                    buffer = new Byte[1] { 0 };
                    tramanho = 0;
                }
            }
            else
            {
                buffer = new Byte[1] { 0 };
                tramanho = 0;
            }
            return tramanho;

        }

        public void IniciaCriptografia()
        {
            bufferPronto = false;
            try
            {
                bufferCriptografia = new MemoryStream();
                indiceChave = 0;
                ultimoValor = 0;
            }
            finally
            {
                bufferPronto = true;
            }

        }

        /// <summary>
        /// The index advances before use, so a session's first byte takes table entry 1, not 0.
        /// Each byte has the key byte subtracted modulo 256, is XORed with the previous output byte
        /// and becomes the new chain value. Example: plain 10, key byte 3 and previous output 6
        /// give (10-3)^6 = 1, and decryption gives (1^6)+3 = 10.
        /// </summary>
        public void CriptografaAdicionaBuffer(byte[] buffer, long tamanho)
        {
            if (bufferPronto)
            {
                try
                {
                    long posicao;
                    for (posicao = 0; posicao < tamanho; posicao++)
                    {
                        byte valor;
                        if (Tabela128)
                        {
                            indiceChave++;
                            if (indiceChave >= CriptoKey128.Length)
                                indiceChave = 0;
                            valor = (byte)(buffer[posicao] - CriptoKey128[indiceChave]);
                        }
                        else
                        {
                            indiceChave++;
                            if (indiceChave >= CriptoKey.Length)
                                indiceChave = 0;
                            valor = (byte)(buffer[posicao] - CriptoKey[indiceChave]);
                        }
                        valor = (byte)(valor ^ ultimoValor);
                        ultimoValor = valor;
                        bufferCriptografia.WriteByte(valor);
                    }
                }
                catch
                {
                    bufferPronto = false;
                }
            }
        }

        public long FinalizaCriptografia(out Byte[] buffer)
        {
            long tramanho;
            if (bufferPronto)
            {
                try
                {
                    bufferPronto = false;
                    tramanho = bufferCriptografia.Length;
                    bufferCriptografia.Seek(0, SeekOrigin.Begin);
                    buffer = bufferCriptografia.ToArray();
                    bufferCriptografia.Close();
                }
                catch
                {
                    bufferPronto = false;
                    buffer = new Byte[1] { 0 };
                    tramanho = 0;
                }
            }
            else
            {
                buffer = new Byte[1] { 0 };
                tramanho = 0;
            }
            return tramanho;
        }

    }
}
