/*
 * Plain holder of four settable values: two strings, a nullable Guid and a nullable int.
 */
using System;

namespace OutlookSyncDb.Log
{
    public class ItemInfo
    {
        public string Pk { get; set; }
        public string ExId { get; set; }
        public Guid? Rm { get; set; }
        public int? Ri { get; set; }
    }
}
