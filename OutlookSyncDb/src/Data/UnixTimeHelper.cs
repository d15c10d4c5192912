using System;

namespace OutlookSyncDb.Data
{
    /// <summary>
    /// Helper Class for transform time unix vs datetime
    /// </summary>
    public static class UnixTimeHelper
    {
        /// <summary>
        /// Converts a Unix Timestamp to .NET Datetime
        /// </summary>
        /// <param name="unixTimestamp">the timestamp to convert</param>
        /// <returns>Datetime with unspecified kind</returns>
        public static DateTime UnixTimeStampToDateTime(int unixTimestamp)
        {
            DateTime dateTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Unspecified);
            return dateTime.AddSeconds(unixTimestamp);
        }

        /// <summary>
        /// Converts a Datetime to Unix Timestamp
        /// </summary>
        /// <param name="datetime">the datetime to convert</param>
        /// <returns>the unix timestamp</returns>
        public static long DateTimeToUnixTimeStamp(DateTime datetime)
        {
            DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Unspecified);
            TimeSpan span = (datetime - dt);

            return (long)span.TotalSeconds;
        }
    }
}
