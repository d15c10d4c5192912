namespace OutlookSyncDb.SynchronizeProfile
{
    /// <summary>
    /// A column of the managed control table of dynamic profiles, with the name shown for it.
    /// </summary>
    public class MgtDynDataField
    {
        public MgtDynDataField()
        {
        }

        public MgtDynDataField(string originalName)
        {
            OriginalName = originalName;
            DisplayName = originalName;
            Visible = true;
        }

        public string OriginalName { get; set; }

        public string DisplayName { get; set; }

        public bool Visible { get; set; }
    }
}
