/*
 * Decrypts an AES-CBC payload whose first 16 bytes hold the IV and returns the plaintext as
 * Base64, or null if any step throws.
 */
using System;
using System.Security.Cryptography;

namespace VoucherImageDll
{
    class Encryption
    {
        public static string DecryptAES(string encryptedIvTicketBase64, string keyBase64)
        {
            try
            {
                const int ivLength = 16;

                var iv = new byte[ivLength];
                var key = Convert.FromBase64String(keyBase64);

                var decryptor = new AesCryptoServiceProvider
                {
                    Mode = CipherMode.CBC,
                    Padding = PaddingMode.PKCS7,
                    Key = key,
                };

                var encryptedIvTicket = Convert.FromBase64String(encryptedIvTicketBase64);

                // The decoded input is laid out as IV then ciphertext; a 48-byte input gives a
                // 16-byte IV and a 32-byte ciphertext.
                Array.Copy(encryptedIvTicket, iv, iv.Length);

                var encryptedTicket = new byte[encryptedIvTicket.Length - iv.Length];

                Array.Copy(encryptedIvTicket, iv.Length, encryptedTicket, 0, encryptedTicket.Length);

                decryptor.IV = iv;

                var cryptoTransform = decryptor.CreateDecryptor();

                var plainTicket = cryptoTransform.TransformFinalBlock(encryptedTicket,0, encryptedTicket.Length);

                return Convert.ToBase64String(plainTicket);
            }
            catch (Exception)
            {
                // Bad Base64, a key of invalid size, input shorter than 16 bytes or a padding
                // mismatch all end here, so null signals failure.
                return null;
            }
        }
    }
}
