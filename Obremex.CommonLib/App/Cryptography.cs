using System.Text;

namespace Obremex.CommonLib.App
{
    public static class Cryptography
    {
        public static class MD5
        {
            /// <summary>
            /// 16-character MD5 of the UTF-8 text: the middle 16 of the 32 hex digits.
            /// </summary>
            public static string Encrypt16(string text)
            {
                using (global::System.Security.Cryptography.MD5 md5 = global::System.Security.Cryptography.MD5.Create())
                {
                    // A null text is hashed the same as an empty string instead of throwing.
                    byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? ""));
                    StringBuilder sb = new StringBuilder();
                    foreach (byte b in hash)
                    {
                        sb.Append(b.ToString("X2"));
                    }
                    // Keeps hex characters 8 to 23 of the 32, which are hash bytes 4 to 11, in
                    // upper case.
                    return sb.ToString().Substring(8, 16);
                }
            }
        }
    }
}
