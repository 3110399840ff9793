using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Alnolor.MIT.Comuns.Helpers
{
    /// <summary>
    /// Sessão do MIT Player W ("MAC|data") cifrada em AES (CBC, vetor inicial aleatório à frente
    /// do texto cifrado) e levada em Base64, e o checksum dos pedidos do totem.
    /// </summary>
    public static class CriptografiaHelper
    {
        private const string CHAVE_SESSAO = "MIT.Sessao.MitPlayerW.V2";

        public static string CriptografarSessao(string sessao)
        {
            using (Aes aes = CriaAes(CHAVE_SESSAO))
            {
                aes.GenerateIV();
                using (MemoryStream saida = new MemoryStream())
                {
                    saida.Write(aes.IV, 0, aes.IV.Length);
                    using (CryptoStream cripto = new CryptoStream(saida, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] dados = Encoding.UTF8.GetBytes(sessao);
                        cripto.Write(dados, 0, dados.Length);
                    }
                    return Convert.ToBase64String(saida.ToArray());
                }
            }
        }

        /// <summary>
        /// Texto da sessão; vazio quando ela não decifra com a chave.
        /// </summary>
        public static string DescriptografarSessaoV2(string sessao)
        {
            return Descriptografa(sessao, CHAVE_SESSAO);
        }

        /// <summary>
        /// Sessão dos MIT Player W antigos, cifrada com a chave informada.
        /// </summary>
        public static string DescriptografarSessaoV1(string sessao, string chave)
        {
            return Descriptografa(sessao, chave);
        }

        /// <summary>
        /// SHA-256 em hexadecimal minúsculo do objeto serializado em JSON.
        /// </summary>
        public static string CalcularChecksum(object objeto)
        {
            string json = Newtonsoft.Json.JsonConvert.SerializeObject(objeto);
            using (SHA256 sha = SHA256.Create())
                return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(json))).Replace("-", "").ToLowerInvariant();
        }

        private static string Descriptografa(string sessao, string chave)
        {
            try
            {
                byte[] dados = Convert.FromBase64String(sessao);
                using (Aes aes = CriaAes(chave))
                {
                    byte[] iv = new byte[aes.BlockSize / 8];
                    if (dados.Length <= iv.Length)
                        return String.Empty;
                    Array.Copy(dados, iv, iv.Length);
                    aes.IV = iv;
                    using (ICryptoTransform decifra = aes.CreateDecryptor())
                    {
                        byte[] texto = decifra.TransformFinalBlock(dados, iv.Length, dados.Length - iv.Length);
                        return Encoding.UTF8.GetString(texto);
                    }
                }
            }
            catch (Exception)
            {
                return String.Empty;
            }
        }

        private static Aes CriaAes(string chave)
        {
            Aes aes = Aes.Create();
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            using (SHA256 sha = SHA256.Create())
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(chave ?? String.Empty));
            return aes;
        }
    }
}
