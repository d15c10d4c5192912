/*
 * Converts between DateTime values on the Outlook side and formatted strings in the database,
 * using one format string and the invariant culture both ways. Without a parameter, the
 * constructor uses the default "HH:mm" format.
 */
using System;
using System.Globalization;

namespace OutlookSyncDb.Data
{
    class DateToStringTransformer : ITransformer
    {

        private DateToStringParameter parameter;

        private CultureInfo cultureInfo = CultureInfo.InvariantCulture;

        public BaseParameter GetDefaultParameter()
        {
            return new DateToStringParameter()
            {
                FormatString = "HH:mm"
            };
        }

        public DateToStringTransformer(DateToStringParameter parameter)
        {
            if (parameter != null)
            {
                this.parameter = parameter;
            }
            else
            {
                this.parameter = (DateToStringParameter)GetDefaultParameter();
            }
        }

        public object FromDbToOutlookValue(object value)
        {
            try
            {
                // The text must match the format exactly. With "HH:mm", "14:30" gives today's date
                // at 14:30, and any mismatch or other failure gives null.
                return DateTime.ParseExact(Convert.ToString(value), parameter.FormatString, cultureInfo);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public object FromOutlookToDbValue(object value)
        {
            // Only dates with a year above 1600 and up to 4500, or with year 1, are written; any
            // other date gives null.
            if (Convert.ToDateTime(value).Year <= 4500 && Convert.ToDateTime(value).Year > 1600 || Convert.ToDateTime(value).Year == 1)
            {
                return Convert.ToDateTime(value).ToString(parameter.FormatString, cultureInfo);
            }
            return null;
        }

    }
}
