/*
 * Pairs an integer index with a text and renders it as e.g. 3 = 'abc'.
 */
using System;

namespace OutlookSyncDb.Data
{
    public class IndexString
    {
        public int Index { get; set; }

        public string Text { get; set; }

        public override string ToString() 
        {
            return string.Format("{0} = '{1}'", Index, Text);
        }
    }
}
