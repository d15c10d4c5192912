/*
 * Each public transform method calls toUtc or toLocal, chosen by comparing the stored direction
 * with the call. tryGetDate normalises the input first, and anything it can't read as a date
 * passes through untouched.
 */
using System;

namespace OutlookSyncDb.Data
{
    /// <summary>
    /// Converts a date to UTC in the direction the parameter names (local time → UTC) and back to local time in
    /// the other direction.
    /// </summary>
    public class DateToUtcTransformer : ITransformer
    {
        private readonly TransformUniDirection direction;

        public DateToUtcTransformer(DateToUtcParameter parameter)
        {
            // A null parameter falls back to the default, so the transformer then converts to UTC
            // toward the database.
            direction = (parameter ?? (DateToUtcParameter)GetDefaultParameter()).Direction;
        }

        public BaseParameter GetDefaultParameter()
        {
            return new DateToUtcParameter { Direction = TransformUniDirection.ToDb };
        }

        public object FromDbToOutlookValue(object value)
        {
            return direction == TransformUniDirection.ToOutlook ? toUtc(value) : toLocal(value);
        }

        public object FromOutlookToDbValue(object value)
        {
            return direction == TransformUniDirection.ToDb ? toUtc(value) : toLocal(value);
        }

        private static object toUtc(object value)
        {
            if (!tryGetDate(value, out DateTime date))
                return value;
            // A Utc value is only re-marked, while a Local or Unspecified value is read as
            // machine-local time; for example 10:00 in a UTC+1 zone becomes 09:00 Utc.
            return DateTime.SpecifyKind(date.Kind == DateTimeKind.Utc ? date : TimeZoneInfo.ConvertTimeToUtc(DateTime.SpecifyKind(date, DateTimeKind.Local)), DateTimeKind.Utc);
        }

        private static object toLocal(object value)
        {
            if (!tryGetDate(value, out DateTime date))
                return value;
            return date.Kind == DateTimeKind.Local ? date : TimeZoneInfo.ConvertTimeFromUtc(DateTime.SpecifyKind(date, DateTimeKind.Unspecified), TimeZoneInfo.Local);
        }

        private static bool tryGetDate(object value, out DateTime date)
        {
            date = default;
            if (value == null || value == DBNull.Value)
                return false;
            if (value is DateTime dt)
            {
                date = dt;
                return true;
            }
            // Values of other types go through their string form, parsed with the current culture.
            // Text that doesn't parse, and null or DBNull, come back unchanged.
            return DateTime.TryParse(Convert.ToString(value), out date);
        }
    }
}
