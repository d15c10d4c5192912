using System;

namespace OutlookSyncDb.Data
{
    /// <summary>
    /// Transformer class, which provides string trimming functionality.
    /// </summary>
    internal class TrimTransformer : ITransformer
    {
        /// <summary>
        /// Contains the trimming method.
        /// </summary>
        private readonly TrimMethod method;
        /// <summary>
        /// Contains the direction of the transformer.
        /// </summary>
        private readonly TransformDirection direction;

        /// <summary>
        /// Gets the default parameter of the transformer.
        /// </summary>
        /// <returns>The default parameter.</returns>
        public BaseParameter GetDefaultParameter()
        {
            return new TrimParameter();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TrimTransformer"/> class.
        /// </summary>
        /// <param name="parameter">The transformer parameter.</param>
        public TrimTransformer(TrimParameter parameter)
        {
            if (parameter != null)
            {
                method = parameter.Method;
                direction = parameter.Direction;
            }
            else
            {
                TrimParameter defaultParam = (TrimParameter)GetDefaultParameter();
                method = defaultParam.Method;
                direction = defaultParam.Direction;
            }
        }

        /// <summary>
        /// Performs conversion for an value, which is transmitted from database to Outlook.
        /// </summary>
        /// <param name="value">The value, that has to be converted.</param>
        /// <returns>The converted value.</returns>
        public object  FromDbToOutlookValue(object value)
        {
            if (direction == TransformDirection.Both || direction == TransformDirection.ToOutlook)
            {
                switch (method)
                {
                    case TrimMethod.TrimStartEnd: return Convert.ToString(value).Trim();
                    case TrimMethod.TrimStart: return Convert.ToString(value).TrimStart();
                    case TrimMethod.TrimEnd: return Convert.ToString(value).TrimEnd();
                }
            }
            return value;
        }

        /// <summary>
        /// Performs conversation for an value, which is transmitted from Outlook to database.
        /// </summary>
        /// <param name="value">The value, that has to be converted.</param>
        /// <returns>The converted value.</returns>
        public object FromOutlookToDbValue(object value)
        {
            if (direction == TransformDirection.Both || direction == TransformDirection.ToDb)
            {
                switch (method)
                {
                    case TrimMethod.TrimStartEnd: return Convert.ToString(value).Trim();
                    case TrimMethod.TrimStart: return Convert.ToString(value).TrimStart();
                    case TrimMethod.TrimEnd: return Convert.ToString(value).TrimEnd();
                }
            }
            return value;
        }
    }
}
