/*
 * Converts catalog keys to Base64 text with TripleDES and back. Both directions build a fresh
 * provider from the same fixed phrase, so text decrypts only with this phrase, mode and padding.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace AsistElectro.Utils
{
    /// <summary>
    /// Encripta y desencripta las claves de catálogo guardadas en la configuración.
    /// </summary>
    public static class Encrypt
    {
        private const string FRASE = "AsistElectro.Config";

        private static TripleDESCryptoServiceProvider Proveedor()
        {
            using (MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider())
            {
                // The 16-byte MD5 digest of the phrase becomes a two-key TripleDES key. ECB takes
                // no IV, so nothing but the phrase is needed to decrypt.
                return new TripleDESCryptoServiceProvider
                {
                    Key = md5.ComputeHash(Encoding.UTF8.GetBytes(FRASE)),
                    Mode = CipherMode.ECB,
                    Padding = PaddingMode.PKCS7
                };
            }
        }

        public static string EncrypString(string texto)
        {
            byte[] datos = Encoding.UTF8.GetBytes(texto);
            using (TripleDESCryptoServiceProvider des = Proveedor())
                return Convert.ToBase64String(des.CreateEncryptor().TransformFinalBlock(datos, 0, datos.Length));
        }

        public static string DecryptString(string texto)
        {
            // Text that is not valid Base64 throws FormatException before any decryption.
            byte[] datos = Convert.FromBase64String(texto);
            using (TripleDESCryptoServiceProvider des = Proveedor())
                return Encoding.UTF8.GetString(des.CreateDecryptor().TransformFinalBlock(datos, 0, datos.Length));
        }
    }
}
