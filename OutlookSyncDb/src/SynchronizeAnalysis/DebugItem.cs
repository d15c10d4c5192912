/*
 * Plain data holders for diagnostic logging: a DebugItem records one item's id, kind, overall hash
 * and log time, plus a value and hash for each field.
 */
using System;
using System.Collections.Generic;

namespace OutlookSyncDb.SynchronizeAnalysis {
    public class DebugHashCodeInfo {
        public string Field { get; set; }
        public string Value { get; set; }
        public int HashCode { get; set; }
    }
    public class DebugItem {
        public List<DebugHashCodeInfo> HashCodeInfos { get; set; }
        public DateTime LogDate { get; set; }
        public string Id { get; set; }
        public string Kind { get; set; }

        public int ItemHash { get; set; }
    }
    
}
