namespace E_Invoice_Reporter.InvoiceReporter
{
    using E_Invoice_Reporter.InvoiceReporter.Types;
    using E_Invoice_Reporter.XML;
    using E_Invoice_Reporter.XML.Attributes;
    using Org.BouncyCastle.Crypto.Digests;
    using System;
    using System.Linq;
    using System.Text;
    using System.Security.Cryptography;
    using System.IO;

    /// <summary>
    /// Table-driven CRC-32 using the reflected polynomial 0xEDB88320, with the register starting at
    /// all ones and inverted at the end.
    /// </summary>
    public class Crc32
    {
        uint[] table;

        public uint ComputeChecksum(byte[] bytes)
        {
            uint crc = 0xffffffff;
            for (int i = 0; i < bytes.Length; ++i)
            {
                // The low byte of the register XORed with the input byte selects the table entry,
                // which is 0 to 255.
                byte index = (byte)(((crc) & 0xff) ^ bytes[i]);
                crc = (uint)((crc >> 8) ^ table[index]);
            }
            return ~crc;
        }

        public byte[] ComputeChecksumBytes(byte[] bytes)
        {
            // Uses BitConverter's byte order, which is little-endian on common platforms.
            return BitConverter.GetBytes(ComputeChecksum(bytes));
        }

        public Crc32()
        {
            uint poly = 0xedb88320;
            table = new uint[256];
            uint temp = 0;
            // Each entry is the CRC of the single byte i, processed one bit at a time through
            // eight shifts.
            for (uint i = 0; i < table.Length; ++i)
            {
                temp = i;
                for (int j = 8; j > 0; --j)
                {
                    if ((temp & 1) == 1)
                    {
                        temp = (uint)((temp >> 1) ^ poly);
                    }
                    else
                    {
                        temp >>= 1;
                    }
                }
                table[i] = temp;
            }
        }
    }

    internal static class Crypto
    {


        /// <summary>
        /// Computes the CRC32 hash value of the specified string.
        /// </summary>
        /// <param name="text">The string to be hashed.</param>
        /// <returns>A string that represents the CRC32 hash value.</returns>
        public static string CRC32(string text)
        {

            // Encoding.Default depends on the system code page, so the same text can hash
            // differently on other machines. The result is decimal text, not hex.
            byte[] bytes = Encoding.Default.GetBytes(text);

            Crc32 algo = new Crc32();

            return algo.ComputeChecksum(bytes).ToString();
        }


        /// <summary>
        /// Computes the SHA-512 hash value of the specified string.
        /// </summary>
        /// <param name="text">The string to be hashed.</param>
        /// <returns>
        /// <para>A string that represents the SHA-512 hash value in uppercase
        /// hexadecimal format.</para>
        /// </returns>
        public static string Sha512(string text)
        {
            // ASCII turns each non-ASCII character into '?', so different accented inputs can give
            // the same hash.
            var bytes = Encoding.ASCII.GetBytes(text);
            SHA512Managed sha512 = new SHA512Managed();
            var hash = sha512.ComputeHash(bytes);
            return string.Join(string.Empty, Array.ConvertAll(hash, b => b.ToString("X2")));
        }


        /// <summary>
        /// Computes the SHA3-512 hash value of the specified string.
        /// </summary>
        /// <param name="text">The string to be hashed.</param>
        /// <returns>
        /// <para>A string that represents the SHA3-512 hash value in uppercase
        /// hexadecimal format.</para>
        /// </returns>
        public static string Sha3_512(string text)
        {
            Sha3Digest sha3 = new Sha3Digest(512);

            byte[] bytes = Encoding.ASCII.GetBytes(text);

            sha3.BlockUpdate(bytes, 0, bytes.Length);

            // SHA3-512 produces 64 bytes, which become 128 hex characters.
            byte[] hash = new byte[64];

            sha3.DoFinal(hash, 0);

            return string.Join(string.Empty, Array.ConvertAll(hash, b => b.ToString("X2")));
        }

        /// <summary>
        /// Decrypts, using AES 128, the base64-encoded input string.
        /// </summary>
        /// <param name="inputB64">The encrypted string.</param>
        /// <param name="key">The cryptographic key.</param>
        /// <returns>A string that represents the decrypted string.</returns>
        public static String AesDecrypt(String inputB64, String key)
        {
            RijndaelManaged aes = new RijndaelManaged();
            aes.Padding = PaddingMode.PKCS7;
            // ECB mode with no real IV. The key bytes are also passed as the IV, and ECB ignores
            // the IV.
            aes.Mode = CipherMode.ECB;
            aes.KeySize = 128;
            aes.BlockSize = 128;

            byte[] encrypted = Convert.FromBase64String(inputB64);
            // The key must encode to exactly 16 bytes under the system code page to match KeySize
            // 128. Otherwise CreateDecryptor throws.
            byte[] bytes = Encoding.Default.GetBytes(key);
            string toReturn = String.Empty;

            using (MemoryStream memoryStream = new MemoryStream(encrypted))
            {
                using (CryptoStream cryptoStream = new CryptoStream(memoryStream, aes.CreateDecryptor(bytes, bytes), CryptoStreamMode.Read))
                {
                    using (StreamReader streamReader = new StreamReader(cryptoStream))

                        toReturn = streamReader.ReadToEnd().Trim();
                }
            }
            return toReturn;
        }
    }
}
