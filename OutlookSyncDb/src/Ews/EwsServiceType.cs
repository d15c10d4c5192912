namespace OutlookSyncDb.Ews
{
    /// <summary> Which kind of EWS connection <see cref="EwsConnector.GetService"/> makes. </summary>
    public enum EwsServiceType
    {
        /// <summary> A connection to the mailbox (or the content mailbox of a public folder). </summary>
        Default,
        /// <summary> A connection for the public folder hierarchy (folder searches). </summary>
        Hierarchical
    }
}
