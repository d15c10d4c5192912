/*
 * Maps between text and integer index using the IndexString list from its parameter. The
 * constructor copies the list reference and the two flags once, so later changes to the flags on
 * the parameter are not seen, while edits to the shared list are. Without reverse, database text
 * becomes an index for Outlook and Outlook indexes become text for the database; reverse swaps the
 * two directions. Lookups take the first matching pair.
 */
using System;
using System.Collections.Generic;

namespace OutlookSyncDb.Data
{
    class IndexToStringTransformer : ITransformer
    {
        private List<IndexString> texts = null;
        private bool reverse;
        private bool setNoTextMatchToZero;

        public BaseParameter GetDefaultParameter()
        {
            return new IndexToStringParameter() { Indexes = new List<IndexString>() };
        }

        public IndexToStringTransformer(IndexToStringParameter parameter)
        {
            if (parameter != null)
            {
                this.texts = parameter.Indexes;
                this.reverse = parameter.ReverseDirection;
                this.setNoTextMatchToZero = parameter.SetNoTextMachToZero;
            }
            else
            {
                // With no parameter, the list is empty and both flags stay false, so every lookup
                // returns null.
                IndexToStringParameter defaultParameter = (IndexToStringParameter)GetDefaultParameter();
                this.texts = defaultParameter.Indexes;
                this.reverse = defaultParameter.ReverseDirection;
            }
        }

        /// <summary>
        /// Compares each pair's Text with the value's string form using ordinal, case-sensitive
        /// equality. Unmatched text gives 0 when setNoTextMatchToZero is set, otherwise null. With
        /// pairs 1 "High" and 2 "Low", "Low" gives 2 and "low" gives null.
        /// </summary>
        private object getIndex(object value)
        {
            IndexString result = texts.Find(delegate(IndexString X)
                { return X.Text == System.Convert.ToString(value); });

            if (result != null)
            {
                return result.Index;
            }
            else
            {
                if (setNoTextMatchToZero)
                {
                    return 0;
                } 
                else
                {
                    return null;
                } 
            }
        }

        public object FromDbToOutlookValue(object value)
        {
            if (!reverse)
            {
                return getIndex(value);
            }
            else
            {
                return getText(value);
            }
        }

        private object getText(object value)
        {
            // A null value, or one that cannot be converted to int, leaves 0, so such input is
            // looked up as index 0 instead of failing.
            int intValue = 0;
            try
            {
                intValue = System.Convert.ToInt32(value);
            }
            catch (Exception)
            {
            }

            IndexString result = texts.Find(delegate(IndexString X)
                { return X.Index == intValue; });

            if (result != null)
            {
                return result.Text;
            }
            else
            {
                return null;
            }
        }

        public object FromOutlookToDbValue(object value)
        {
            if (reverse)
            {
                return getIndex(value);
            }
            else
            {
                return getText(value);
            }
        }
    }
}
