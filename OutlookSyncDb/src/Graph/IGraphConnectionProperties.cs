namespace OutlookSyncDb.Graph
{
    /// <summary> What a Microsoft Graph client needs to sign in (Teams meetings of EWS appointments). </summary>
    public interface IGraphConnectionProperties
    {
        /// <summary> The OAuth account (user) to sign in with. </summary>
        string GraphOAuthAccountResolved { get; }

        /// <summary> The id of the confidential client app to sign in with (app-only). </summary>
        string GraphOAuthCcAppIdResolved { get; }
    }
}
