using System.Security.Cryptography;
using System.Text;

namespace MIT_MAN_WCF
{
    /// <summary>
    /// Both methods must keep the same key derivation, mode and padding, or text from
    /// CriptografaMD5 will not decrypt here.
    /// </summary>
    public class Criptografia
    {

        #region Métodos

        /// <summary>
        /// Invalid Base64 throws before the try block; a wrong key usually fails while removing the
        /// padding, with a CryptographicException.
        /// </summary>
        public static string Descriptografar(string mensagem, string chave)
        {
            byte[] texto_cifrado;
            UTF8Encoding utf8Encoding = new UTF8Encoding();
            MD5CryptoServiceProvider md5Cript = new MD5CryptoServiceProvider();

            // The MD5 hash is always 16 bytes, a key size TripleDES accepts.
            byte[] byteHash = md5Cript.ComputeHash(utf8Encoding.GetBytes(chave));

            TripleDESCryptoServiceProvider tdesAlgorithm = new TripleDESCryptoServiceProvider();
            //chave de descriptografia
            tdesAlgorithm.Key = byteHash;
            //Modelo de criptografia
            tdesAlgorithm.Mode = CipherMode.ECB;
            //Padding
            tdesAlgorithm.Padding = PaddingMode.PKCS7;

            //converte a mensagem de base 64 para bytes
            byte[] buffer = System.Convert.FromBase64String(mensagem);

            try
            {
                ICryptoTransform crypto_decrip = tdesAlgorithm.CreateDecryptor();

                texto_cifrado = crypto_decrip.TransformFinalBlock(buffer, 0, buffer.Length);
                //tamanho do buffer a ser descriptografado
            }
            finally
            {
                tdesAlgorithm.Clear();
                md5Cript.Clear();
            }

            // Read as UTF-8 to match how CriptografaMD5 encodes the message.
            return utf8Encoding.GetString(texto_cifrado);
        }

        /// <summary>
        /// A default parameter needs a compile-time constant, hence the const. MD5 only derives the
        /// key; TripleDES does the encryption.
        /// </summary>
        public static string CriptografaMD5(string mensagem, string chave = CONSTANTES.CHAVE_CR)
        {
            byte[] texto_cifrado;
            //resultado da crifragem que retorna pra variavel 
            UTF8Encoding utf8Encoding = new UTF8Encoding();
            MD5CryptoServiceProvider md5Cript = new MD5CryptoServiceProvider();

            // criptografa a chave
            byte[] byteHash = md5Cript.ComputeHash(utf8Encoding.GetBytes(chave));

            TripleDESCryptoServiceProvider tdesAlgorithm = new TripleDESCryptoServiceProvider();
            //chave de criptografia
            tdesAlgorithm.Key = byteHash;
            //modelo de criptografia
            tdesAlgorithm.Mode = CipherMode.ECB;
            //Padding
            tdesAlgorithm.Padding = PaddingMode.PKCS7;

            //converte a mensagem para bytes 
            byte[] buffer = utf8Encoding.GetBytes(mensagem);

            try
            {
                ICryptoTransform crypto = tdesAlgorithm.CreateEncryptor();

                // PKCS7 pads to whole 8-byte blocks: 5 bytes become 8 (12 Base64 characters), and
                // exactly 8 bytes become 16.
                texto_cifrado = crypto.TransformFinalBlock(buffer, 0, buffer.Length);
                //cria o bloco criptografado, com seu tamanho

            }
            finally
            {
                tdesAlgorithm.Clear();
                md5Cript.Clear();
            }

            // converte o bloco criptografado de byte para string base 64 para poder ser transmitido facilmente
            return System.Convert.ToBase64String(texto_cifrado);
        }
        #endregion

        #region CONSTANTES
        private struct CONSTANTES
        {
            public const string CHAVE_CR = "CHAVE_CRIPTOGRAFIA_PLACEHOLDER";
        }
        #endregion
    }
}
