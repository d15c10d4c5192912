using OutlookSyncDb.Localization;

namespace OutlookSyncDb.SynchronizeProfile
{
    /// <summary>
    /// Filter of EWS appointments by their free/busy status.
    /// </summary>
    public class FreeBusyStatusFilterSetting
    {
        [LocalizedDescription("FreeBusyStatusFilterSetting_Active")]
        public bool Active { get; set; }

        [LocalizedDescription("FreeBusyStatusFilterSetting_Free")]
        public bool Free { get; set; } = true;

        [LocalizedDescription("FreeBusyStatusFilterSetting_Tentative")]
        public bool Tentative { get; set; } = true;

        [LocalizedDescription("FreeBusyStatusFilterSetting_Busy")]
        public bool Busy { get; set; } = true;

        [LocalizedDescription("FreeBusyStatusFilterSetting_OOF")]
        public bool OOF { get; set; } = true;

        [LocalizedDescription("FreeBusyStatusFilterSetting_WorkingElsewhere")]
        public bool WorkingElsewhere { get; set; } = true;

        /// <summary>
        /// One bit per status that passes the filter (Free 1, Tentative 2, Busy 4, OOF 8, WorkingElsewhere 16);
        /// 31 (everything passes) when the filter is not active.
        /// </summary>
        public int GetFilterSettingHash()
        {
            if (!Active)
            {
                return 31;
            }
            return (Free ? 1 : 0) | (Tentative ? 2 : 0) | (Busy ? 4 : 0) | (OOF ? 8 : 0) | (WorkingElsewhere ? 16 : 0);
        }
    }
}
