/*
 * Maps values through a prepared array of key/value lookup items and does not query anything
 * itself. Without ReverseDirection, FromOutlookToDbValue finds an item by key and returns its
 * value, while FromDbToOutlookValue goes from value to key. The flag swaps both, so the two
 * methods remain inverses of each other.
 */
using System;
using System.Linq;
using System.Data;

namespace OutlookSyncDb.Data
{
    public class DbLookupTableTransformer : OutlookSyncDb.Data.ITransformer
    {
        private LookupItem[] lookupArray;
        private DbLookupTableParameter parameter;

        public DbLookupTableTransformer(DbLookupTableParameter parameter, LookupItem[] lookupArray)
        {
            this.lookupArray = lookupArray;
            this.parameter = parameter;
        }

        #region ITransformer Members

        public object FromDbToOutlookValue(object value)
        {
            // With no lookup array, every value maps to null instead of passing through.
            if (lookupArray == null)
            {
                return null;
            }

            if (parameter.ReverseDirection)
            {
                // Matching calls Equals on the stored field with the incoming value. The first
                // matching item wins, and FirstOrDefault supplies the default when nothing
                // matches.
                return lookupArray.Where(x => x.Key.Equals(value)).Select(x => x.Value).FirstOrDefault();
            }
            else 
            {
                return lookupArray.Where(x => x.Value.Equals(value)).Select(x => x.Key).FirstOrDefault();
            }
        }

        #endregion

        #region ITransformer Members

        public object FromOutlookToDbValue(object value)
        {
            if (lookupArray == null)
            {
                return null;
            }

            if (!parameter.ReverseDirection)
            {
                return lookupArray.Where(x => x.Key.Equals(value)).Select(x => x.Value).FirstOrDefault();
            }
            else
            {
                return lookupArray.Where(x => x.Value.Equals(value)).Select(x => x.Key).FirstOrDefault();
            }
        }

        #endregion

        #region ITransformer Members


        public BaseParameter GetDefaultParameter()
        {
            return new DbLookupTableParameter();
        }

        #endregion
    }
}
