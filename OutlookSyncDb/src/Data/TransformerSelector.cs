/*
 * TransformerSelector identifies one transformer choice by display name and index, and
 * TransformerProperties pairs such a choice with its parameter for display. IsValidWithoutRelation
 * asks TransformerFactory about the selector's Index each time it is read.
 */
using System;

namespace OutlookSyncDb.Data
{
    public class TransformerSelector
    {
        public string Name { get; set; }
        public int Index { get; set; }
        public bool IsValidWithoutRelation { get { return TransformerFactory.IsValidWithoutRelation(Index); } }

        public override string ToString()
        {
            return Name;
        }
    }

    public class TransformerProperties
    {
        public TransformerSelector Selector { get; set; }
        public BaseParameter Parameter { get; set; }

        public override string ToString()
        {
            if (Parameter != null)
            {
                // Shows text such as "Name [60 (reverse)]" using the parameter's ToString. A null
                // Selector leaves the name part empty.
                return String.Format("{0} [{1}]", Selector?.Name, Parameter);
            }
            else
            {
                // Without a parameter only the name is shown, and it is null when Selector is
                // null.
                return Selector?.Name;
            }
        }
    }
}
