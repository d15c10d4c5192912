/*
 * A placeholder offered for selection. ToString shows "parameter, tab, =>, tab, description", or
 * the parameter alone when the description is null or empty.
 */
using System;

namespace OutlookSyncDb.SynchronizeProfile.DbWebService.View
{
    public class ParaConstSelectionItem
    {
        public ParaConstSelectionItem(String parameter, String description)
        {
            Parameter = parameter;
            Description = description;
        }

        public String Parameter { get; set; }
        public String Description { get; set; }

        public override string ToString()
        {
            if (!String.IsNullOrEmpty(Description))
                return String.Format("{0}\t=>\t{1}", Parameter, Description);
            return Parameter;
        }
    }
}
