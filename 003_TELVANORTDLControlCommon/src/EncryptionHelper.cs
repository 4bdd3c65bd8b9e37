using System;
using System.Security.Cryptography;
using System.Text;

namespace TELVANOR.TDLControl.Common
{
    /// <summary>
    /// Hashes passwords for the device's write protection. The AES helpers would read the
    /// program's encrypted resources (the device password and the TDL3 batch file), whose key and
    /// data are not part of this build, so they fail.
    /// </summary>
    public static class EncryptionHelper
    {
        /// <summary>
        /// MD5 of the UTF-8 text as 32 lower-case hex digits.
        /// </summary>
        public static string GetMD5EncryptedHashString(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? string.Empty));
                return BitConverter.ToString(hash).Replace("-", string.Empty).ToLowerInvariant();
            }
        }

        public static string GetAESDecryptString(string encryptedText) =>
            throw new NotSupportedException("The encrypted resources of the program are not part of this build.");

        public static byte[] GetAESDecryptByteArray(byte[] encryptedData) =>
            throw new NotSupportedException("The encrypted resources of the program are not part of this build.");
    }
}
