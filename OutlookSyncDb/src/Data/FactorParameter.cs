/*
 * Scales numbers between the database and Outlook by a configurable decimal factor.
 * FactorParameter holds the factor and a flag that decides which side gets multiplied, and its
 * ToString text is also the source of its analyser hash. FactorTransformer keeps one parameter and
 * falls back to a factor of 60 with ReverseDirection set. Each direction converts the value to
 * decimal and then multiplies or divides, and the two directions always use opposite operations.
 */
using OutlookSyncDb.Localization;

namespace OutlookSyncDb.Data
{
    public class FactorParameter : BaseParameter
    {
        [LocalizedDescription("FactorParameter_Factor")]
        [LocalizedDisplayName("FactorParameter_Factor")]
        public decimal Factor { get; set; }

        [LocalizedDescription("FactorParameter_ReverseDirection")]
        [LocalizedDisplayName("FactorParameter_ReverseDirection")]
        public bool ReverseDirection { get; set; }

        /// <summary>
        /// Produces text such as "60 (reverse)" or "1.5", used both for display and by
        /// GetHashCodeForAnalyser.
        /// </summary>
        public override string ToString()
        {
            string reverse;
            if (ReverseDirection)
            {
                reverse = " (reverse)";
            }
            else
            {
                reverse = string.Empty;
            }

            return string.Format("{0}{1}", Factor, reverse);
        }

        public override int GetHashCodeForAnalyser()
        {
            return ToString().GetHashCode();
        }
    }

    class FactorTransformer : ITransformer
    {
        private FactorParameter parameter;

        public BaseParameter GetDefaultParameter()
        {
            // With this default, a database value of 1.5 becomes 90 in Outlook, and 90 in Outlook
            // becomes 1.5 in the database.
            return new FactorParameter { Factor = 60, ReverseDirection = true };
        }

        public FactorTransformer(FactorParameter parameter)
        {
            if (parameter != null)
            {
                this.parameter = parameter;
            }
            else
            {
                this.parameter = (FactorParameter)GetDefaultParameter();
            }
        }

        /// <summary>
        /// Without ReverseDirection, the database value is divided by Factor here. A Factor of 0
        /// then throws DivideByZeroException from the decimal division.
        /// </summary>
        public object FromDbToOutlookValue(object value)
        {
            if (parameter.ReverseDirection)
            {
                return System.Convert.ToDecimal(value) * parameter.Factor;
            }
            else
            {
                return System.Convert.ToDecimal(value) / parameter.Factor;
            }
        }

        /// <summary>
        /// Uses the opposite operation to FromDbToOutlookValue, so converting there and back
        /// returns the original decimal, apart from rounding in the division.
        /// </summary>
        public object FromOutlookToDbValue(object value)
        {
            if (parameter.ReverseDirection)
            {
                return System.Convert.ToDecimal(value) / parameter.Factor;
            }
            else
            {
                return System.Convert.ToDecimal(value) * parameter.Factor;
            }
        }
    }
}
