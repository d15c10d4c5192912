/*
 * Joins the items' own ToString text with "; ", so two items print as "first; second", and an
 * empty list prints as an empty string.
 */
using System;
using System.Collections.Generic;

namespace OutlookSyncDb.SynchronizeProfile.DbWebService
{
    public class NamedValueItemCollection : List<NamedValueItem>
    {
        public override String ToString()
        {
            String result = String.Empty;
            foreach (NamedValueItem item in this)
            {
                if (result.Length > 0) result += "; ";
                result += String.Format("{0}", item);
            }
            return result;
        }
    }
}
