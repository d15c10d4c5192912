/*
 * String helpers for request bodies. GetClearUTF8Data turns text into cleaned UTF-8 bytes and
 * returns an empty array for null or empty text. GetBodyText joins name/value pairs as key=value
 * separated by &, without URL-encoding, for example a=1&b=2.
 */
using System.Collections.Specialized;
using System.Text;

namespace OutlookSyncDb.DbWebService
{
    public static class DbWebServiceExtensions
    {
        public static byte[] GetClearUTF8Data(this string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                return DbWebServiceReaderHelper.ClearData(Encoding.UTF8.GetBytes(text));
            }

            return new byte[] { };

        }

        public static string GetBodyText(this NameValueCollection nameValueCollection)
        {
            string text = string.Empty;

            for (int i = 0; i < nameValueCollection.Count; i++)
            {
                if (i > 0)
                    text += "&";

                text = text + nameValueCollection.GetKey(i) + "=" + nameValueCollection.Get(i);
            }

            return text;
        }
    }
}
