/*
 * Trims a value to its first or last characters when it travels in the configured direction, and
 * passes it through otherwise. The constructor copies method, direction and length out of the
 * parameter, or out of a default one, into fields. Each conversion method checks the direction,
 * converts the value to a string and cuts it with Substring.
 */
using System;

namespace OutlookSyncDb.Data
{
    class CutTransformer : ITransformer
    {
        private CutMethod method;
        private TransformUniDirection direction;
        private int length;

        public CutTransformer(CutParameter parameter)
        {
            if (parameter != null)
            {
                this.method = parameter.Method;
                this.direction = parameter.Direction;
                this.length = parameter.Length;
            }
            else
            {
                CutParameter p = (CutParameter)GetDefaultParameter();
                method = p.Method;
                direction = p.Direction;
                length = p.Length;
            }
        }

        #region ITransformer Members

        public object FromDbToOutlookValue(object value)
        {
            if (direction == TransformUniDirection.ToOutlook)
            {
                String val = Convert.ToString(value);

                switch (method)
                {
                    case CutMethod.GetLeft:
                        // A value shorter than the requested length falls through the break and is
                        // returned as the original object, not as a string; e.g. length 5 on "abc"
                        // returns "abc" unchanged.
                        if (val != null && val.Length >= length)
                        {
                            return val.Substring(0, length);
                        }
                        break;
                    case CutMethod.GetRight:
                        if (val != null && val.Length >= length)
                        {
                            // The start index counts back from the end: for "abcdefg" and length 3
                            // it is 7 - 3 = 4, giving "efg".
                            return val.Substring(val.Length - length, length);
                        }
                        break;
                    default:
                        break;
                }    
            }

            // Reached for the other direction, for a method not handled above or for a value that
            // is too short; the input keeps its original type.
            return value;
        }

        #endregion

        #region ITransformer Members

        public object FromOutlookToDbValue(object value)
        {
            if (direction == TransformUniDirection.ToDb)
            {
                String val = Convert.ToString(value);

                switch (method)
                {
                    case CutMethod.GetLeft:
                        if (val != null && val.Length >= length)
                        {
                            return val.Substring(0, length);
                        }
                        break;
                    case CutMethod.GetRight:
                        if (val != null && val.Length >= length)
                        {
                            return val.Substring(val.Length - length, length);
                        }
                        break;
                    default:
                        break;
                }    
            }

            return value;
        }

        public BaseParameter GetDefaultParameter()
        {
            return new CutParameter();
        }

        #endregion
    }
}
