/*
 * Produces the MD5 digest of a string as hexadecimal text.
 */
#region Using Directives

using System;
using System.Security.Cryptography;
using System.Text;

#endregion

namespace OutlookSyncDb.Common
{
  public class SecurityHelper
  {
    /// <summary>
    /// Null or empty input returns an empty string. Otherwise the text is encoded with
    /// Encoding.Default, so non-ASCII results depend on that encoding, and the 16 digest bytes
    /// become 32 hex digits, in upper or lower case according to upperCases.
    /// </summary>
    public static string GetMD5Hash(string text, bool upperCases)
    {
      if (string.IsNullOrEmpty(text))
      {
        return string.Empty;
      }

      string format = upperCases ? "X2" : "x2";
      using (MD5CryptoServiceProvider md5Hash = new MD5CryptoServiceProvider())
      {
        byte[] encryptedBytes = md5Hash.ComputeHash(Encoding.Default.GetBytes(text));
        StringBuilder stringBuilder = new StringBuilder();
        Array.ForEach(encryptedBytes, b => stringBuilder.Append(b.ToString(format)));
        return stringBuilder.ToString();
      }
    }
  }
}
