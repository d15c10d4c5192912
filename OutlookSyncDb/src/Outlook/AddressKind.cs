namespace OutlookSyncDb.Outlook
{
    /// <summary> The postal addresses of a contact. </summary>
    public enum AddressKind
    {
        Business,
        Home,
        Other,
        /// <summary> The address the contact's mail goes to (one of the three others). </summary>
        Mailing
    }
}
