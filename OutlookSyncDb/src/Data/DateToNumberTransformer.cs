/*
 * Converts between DateTime values on the Outlook side and numeric encodings on the database side,
 * using the encoding chosen in a DateToNumberParameter. The constructor stores the given
 * parameter, or a default one when it is null. Both conversion methods switch on its Method on
 * every call, and the cases in the two methods mirror each other. A Method with no matching case
 * makes either direction return null. The h_mm, hmm and hmmss cases yield times on 0001-01-01.
 */
using System;

namespace OutlookSyncDb.Data
{
    public class DateToNumberTransformer : ITransformer
    {
        /// <summary>
        /// Never null after construction, so the switches below read Method without a check.
        /// </summary>
        private DateToNumberParameter parameter;

        public DateToNumberTransformer(DateToNumberParameter parameter)
        {
            // A null parameter falls back to a fresh DateToNumberParameter whose Method is the
            // enum's default value.
            if (parameter != null)
            {
                this.parameter = parameter;
            }
            else
            {
                this.parameter = (DateToNumberParameter)GetDefaultParameter();
            }
        }

        public BaseParameter GetDefaultParameter()
        {
            return new DateToNumberParameter();
        }

        public object FromDbToOutlookValue(object value)
        {
            switch (parameter.Method)
            {
                // Value is hours and minutes written as h.mm. For 8.06: rounded to 4 places, h = 8
                // and m = (8.06 - 8) * 100 = 6, giving 08:06. A fraction of .60 or more gives m of
                // 60 or more, and the DateTime constructor then throws
                // ArgumentOutOfRangeException.
                case DateToNumberMethod.h_mm:
                    // Round to avoid string conversion issues like 8.099999999999. f.e. for 8:06
                    decimal hmm = Math.Round(System.Convert.ToDecimal(value), 4);
                    int h = (int)hmm;
                    int m = System.Convert.ToInt32((hmm - h) * 100);

                    return new DateTime(1, 1, 1, h, m, 0);

                // Value is an integer hmm, left-padded to four digits: 806 becomes "0806", which
                // is read as hour 08 and minute 06.
                case DateToNumberMethod.hmm:
                    string hmm2 = System.Convert.ToInt32(value).ToString().PadLeft(4, '0');

                    return new DateTime(1, 1, 1, System.Convert.ToInt32(hmm2.Substring(0, 2)), System.Convert.ToInt32(hmm2.Substring(2, 2)), 0);

                // Seven digits: the leading digit plus 18 gives the century, followed by a
                // two-digit year, month and day. For 2240315: (2 + 18) * 100 + 24 = 2024, month
                // 03, day 15.
                case DateToNumberMethod.yyyMMdd:
                    string yyyMMdd = System.Convert.ToInt32(value).ToString().PadLeft(7, '0');

                    int teryear = (System.Convert.ToInt32(yyyMMdd.Substring(1, 2)) + ((System.Convert.ToInt32(yyyMMdd.Substring(0, 1)) + 18) * 100));
                    int termonth = System.Convert.ToInt32(yyyMMdd.Substring(3, 2));
                    int terday = System.Convert.ToInt32(yyyMMdd.Substring(5, 2));

                    return new DateTime(teryear, termonth, terday, 0, 0, 0);

                // Eight digits yyyyMMdd: 20240315 gives 2024-03-15 at midnight. An invalid month
                // or day makes the DateTime constructor throw.
                case DateToNumberMethod.yyyyMMdd:
                    string yyyyMMdd = System.Convert.ToInt32(value).ToString().PadLeft(8, '0');

                    int year = System.Convert.ToInt32(yyyyMMdd.Substring(0, 4));
                    int month = System.Convert.ToInt32(yyyyMMdd.Substring(4, 2));
                    int day = System.Convert.ToInt32(yyyyMMdd.Substring(6, 2));

                    return new DateTime(year, month, day, 0, 0, 0);

                // Six digits hhmmss after padding: 80605 becomes "080605", which is 08:06:05.
                case DateToNumberMethod.hmmss:
                    string hmmss = System.Convert.ToInt32(value).ToString().PadLeft(6, '0');

                    return new DateTime(1, 1, 1, System.Convert.ToInt32(hmmss.Substring(0, 2)), System.Convert.ToInt32(hmmss.Substring(2, 2)), System.Convert.ToInt32(hmmss.Substring(4, 2)));

                case DateToNumberMethod.unix_timestamp_local:
                    // UnixTimeStampToDateTime gives DateTimeKind.UTC bute 
                    // no time-conversion is done, so the ticks are set to our local time.
                    DateTime localtime = UnixTimeHelper.UnixTimeStampToDateTime(System.Convert.ToInt32(value)).ToLocalTime();
                    // Set to unspecified so that Outlook can set it to local again.
                    return new DateTime(localtime.Ticks, DateTimeKind.Unspecified);

                case DateToNumberMethod.unix_timestamp_utc:
                    // UnixTimeStampToDateTime gives DateTimeKind.UTC
                    return UnixTimeHelper.UnixTimeStampToDateTime(System.Convert.ToInt32(value));

                // Value is a day count since 0001-01-01, and fractions are allowed: 1.5 becomes
                // 1.5 * TicksPerDay ticks, which is 0001-01-02 12:00.
                case DateToNumberMethod.day_count_01_01_0001:
                    return new DateTime(Convert.ToInt64(Convert.ToDecimal(value) * TimeSpan.TicksPerDay));
                    
                // Same count, but day 1 means 0001-01-01: a value of 1 gives 0001-01-02, which is
                // then shifted back one day. A result before 0001-01-02 (any value below 1)
                // returns null, because shifting it back a day would fall before
                // DateTime.MinValue.
                case DateToNumberMethod.day_count_01_01_0001_Base1:
                    DateTime t = new DateTime(Convert.ToInt64(Convert.ToDecimal(value) * TimeSpan.TicksPerDay));
                    if (t >= new DateTime(1, 1, 2))
                        return t.AddDays(-1);
                    else
                        return null;

                // Value is decimal hours counted from 0001-01-01 00:00: 1.5 becomes 01:30 on that
                // day, and 25 rolls over into 0001-01-02.
                case DateToNumberMethod.h_dec:
                    return new DateTime(Convert.ToInt64(Convert.ToDecimal(value) * TimeSpan.TicksPerHour));

                // Value is a raw tick count, passed straight to the DateTime constructor.
                case DateToNumberMethod.ticks:
                    return new DateTime(Convert.ToInt64(value));

                default:
                    return null;
            }
        }

        /// <summary>
        /// The value is read as a DateTime once, up front. The result type depends on the case:
        /// double, int, decimal, long, or whatever UnixTimeHelper returns.
        /// </summary>
        public object FromOutlookToDbValue(object value)
        {
            DateTime dt = System.Convert.ToDateTime(value);

            switch (parameter.Method)
            {
                case DateToNumberMethod.h_mm:
                    // Hour plus minute / 100, rounded to 2 places: 08:06 becomes 8.06. Seconds are
                    // dropped.
                    return System.Convert.ToDouble(Math.Round(((decimal)dt.Hour + ((decimal)dt.Minute / 100)), 2));

                case DateToNumberMethod.hmm:
                    // The hour is not padded, but minutes are padded to two digits: 08:06 becomes
                    // "806" and then 806, and 00:05 becomes 5.
                    return System.Convert.ToInt32(dt.Hour.ToString() + dt.Minute.ToString().PadLeft(2, '0'));

                // Keeps the first year digit and the last two year digits: 2024-03-15 gives "2" +
                // "24" + "03" + "15" = 2240315, which the other direction reads back as 2024.
                case DateToNumberMethod.yyyMMdd:
                    return System.Convert.ToInt32(dt.Year.ToString().PadLeft(4, '0').Substring(0, 1)
                                                + dt.Year.ToString().PadLeft(4, '0').Substring(2, 2)
                                                + dt.Month.ToString().PadLeft(2, '0')
                                                + dt.Day.ToString().PadLeft(2, '0'));
                // 2024-03-15 becomes 20240315.
                case DateToNumberMethod.yyyyMMdd:
                    return System.Convert.ToInt32(dt.Year.ToString().PadLeft(4, '0')
                                                + dt.Month.ToString().PadLeft(2, '0')
                                                + dt.Day.ToString().PadLeft(2, '0'));

                // 08:06:05 becomes 80605. The hour is not padded, which matches the six-digit
                // padding applied when reading the value back.
                case DateToNumberMethod.hmmss:
                    return System.Convert.ToInt32(dt.Hour.ToString() + dt.Minute.ToString().PadLeft(2, '0') + dt.Second.ToString().PadLeft(2, '0'));

                // Local time is converted to UTC first, which undoes the ToLocalTime step used in
                // the other direction.
                case DateToNumberMethod.unix_timestamp_local:
                    return UnixTimeHelper.DateTimeToUnixTimeStamp(System.Convert.ToDateTime(value).ToUniversalTime());

                case DateToNumberMethod.unix_timestamp_utc:
                    return UnixTimeHelper.DateTimeToUnixTimeStamp(System.Convert.ToDateTime(value));
                
                // Ticks divided by TicksPerDay as a decimal, so 0001-01-02 12:00 gives 1.5.
                case DateToNumberMethod.day_count_01_01_0001:
                    return Convert.ToDecimal(Convert.ToDateTime(value).Ticks) / TimeSpan.TicksPerDay;

                // Adds 1 so that 0001-01-01 gives 1. A null value yields null.
                case DateToNumberMethod.day_count_01_01_0001_Base1:
                    return value!=null ? (object)(Convert.ToDecimal(Convert.ToDateTime(value).Ticks) / TimeSpan.TicksPerDay + 1) : null;

                // Counts hours from 0001-01-01, so a time on that day gives its hour count: 01:30
                // gives 1.5.
                case DateToNumberMethod.h_dec:
                    return Convert.ToDecimal(Convert.ToDateTime(value).Ticks) / TimeSpan.TicksPerHour;

                case DateToNumberMethod.ticks:
                    return System.Convert.ToDateTime(value).Ticks;

                default:
                    return null;
            }
        }
    }
}
