using System.Text;
using Redemption;

namespace OutlookSyncDb.Data
{
    /// <summary>
    /// The recurrence of an appointment in a binary column: the DevExpress recurrence XML of
    /// <see cref="DevExpressXmlConvert"/> as bytes (UTF-8 written; UTF-8 or UTF-16 with byte order mark read).
    /// </summary>
    public static class DevExpressBlobConvert
    {
        public static byte[] ConvertRecurrencePatternToBlob(RDOAppointmentItem appointment)
        {
            string xml = DevExpressXmlConvert.ConvertRecurrencePatternToXml(appointment);
            return xml == null ? null : Encoding.UTF8.GetBytes(xml);
        }

        public static void SetRecurrencePatternFromBlob(byte[] blob, ref RDOMail rdoAppointment)
        {
            if (blob == null || blob.Length == 0)
                return;
            DevExpressXmlConvert.SetRecurrencePatternFromXml(getText(blob), ref rdoAppointment);
        }

        private static string getText(byte[] blob)
        {
            if (blob.Length >= 2 && blob[0] == 0xFF && blob[1] == 0xFE)
                return Encoding.Unicode.GetString(blob, 2, blob.Length - 2);
            if (blob.Length >= 2 && blob[0] == 0xFE && blob[1] == 0xFF)
                return Encoding.BigEndianUnicode.GetString(blob, 2, blob.Length - 2);
            if (blob.Length >= 3 && blob[0] == 0xEF && blob[1] == 0xBB && blob[2] == 0xBF)
                return Encoding.UTF8.GetString(blob, 3, blob.Length - 3);
            return Encoding.UTF8.GetString(blob);
        }
    }
}
