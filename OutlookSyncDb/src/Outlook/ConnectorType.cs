namespace OutlookSyncDb.Outlook
{
    /// <summary> The backend a profile's Outlook side goes through (follows from its <see cref="LogonMethod"/>). </summary>
    public enum ConnectorType
    {
        /// <summary> Redemption (RDO, MAPI). </summary>
        Rdo,
        /// <summary> Exchange Web Services. </summary>
        Ews
    }
}
