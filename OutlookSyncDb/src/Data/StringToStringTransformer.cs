/*
 * Maps a value to another through a list of key/value pairs, matching on the value's string form
 * and returning null when no pair matches. Without reverse, database values are matched against
 * Value and give Key, while Outlook values are matched against Key and give Value. Reverse swaps
 * both.
 */
using System;
using System.Collections.Generic;

namespace OutlookSyncDb.Data
{
    class StringToStringTransformer: ITransformer
    {
        private List<StringLookupItem> texts;
        private bool reverse;

        public BaseParameter GetDefaultParameter()
        {
            return new StringToStringParameter() { LookupItems = new List<StringLookupItem>()};
        }

        /// <summary>
        /// A null parameter gives an empty list, so every lookup then returns null.
        /// </summary>
        public StringToStringTransformer(StringToStringParameter parameter)
        {
            if (parameter == null)
            {
                parameter = GetDefaultParameter() as StringToStringParameter;
            }

            texts = parameter.LookupItems;
            reverse = parameter.ReverseDirection;
        }

        /// <summary>
        /// Returns the Key of the first pair whose Value equals the string form; later duplicates
        /// are never reached.
        /// </summary>
        private object getKey(object value)
        {
            StringLookupItem item = texts.Find(X => X.Value == Convert.ToString(value));
            if (item != null)
                return item.Key;

            return null;
        }

        public object FromDbToOutlookValue(object value)
        {
            if (!reverse)
                return getKey(value);
            else
                return getValue(value);
        }

        private object getValue(object value)
        {
            // Returns the Value of the first pair whose Key equals the string form.
            StringLookupItem item = texts.Find(X => X.Key == Convert.ToString(value));
            if (item != null)
                return item.Value;

            return null;
        }

        public object FromOutlookToDbValue(object value)
        {
            if (reverse)
                return getKey(value);
            else
                return getValue(value);
        }
    }
}
