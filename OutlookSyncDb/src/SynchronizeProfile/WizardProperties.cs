namespace OutlookSyncDb.SynchronizeProfile
{
    /// <summary>
    /// Which pages the profile wizard shows for a profile (templates can hide pages).
    /// </summary>
    public class WizardProperties
    {
        public bool ShowPage1 { get; set; } = true;
        public bool ShowPage2 { get; set; } = true;
        public bool ShowPage3 { get; set; } = true;
        public bool ShowPage4 { get; set; } = true;
        public bool ShowPage5 { get; set; } = true;
        public bool ShowPage6 { get; set; } = true;
        public bool ShowPage7 { get; set; } = true;
        public bool ShowPage8 { get; set; } = true;
        public bool ShowPage9 { get; set; } = true;

        /// <summary>
        /// Page 2 shows only the text substitutions.
        /// </summary>
        public bool ShowOnlyTextSubstitutionsOnPage2 { get; set; }

        /// <summary>
        /// Page 3 shows only the connection settings.
        /// </summary>
        public bool ShowOnlyConnectionOnPage3 { get; set; }
    }
}
