using System;
using System.Security.Cryptography;
using System.Text;

namespace DIS_SCAN
{
    /// <summary>
    /// The audit hash of a stored image: MD5 of its bytes as lower-case hex.
    /// </summary>
    public class MD5Password
    {
        public static string getMd5Hash(byte[] input)
        {
            using (MD5 md5 = MD5.Create())
            {
                StringBuilder hex = new StringBuilder();
                foreach (byte b in md5.ComputeHash(input))
                    hex.Append(b.ToString("x2"));
                return hex.ToString();
            }
        }

        public static bool verifyMd5Hash(byte[] input, string hash)
        {
            return StringComparer.OrdinalIgnoreCase.Compare(getMd5Hash(input), hash) == 0;
        }
    }
}
