namespace OutlookSyncDb.DbWebService
{
    /// <summary> Which get-items request of a profile's web service <see cref="DbWebServiceDataReader"/> sends. </summary>
    public enum WebRequestType
    {
        /// <summary> The items to synchronize. </summary>
        GetItemsRequest,
        /// <summary> The control data of a dynamic profile. </summary>
        DynDataGetItemsRequest,
        /// <summary> The rows of a web-service lookup table (its request comes with the lookup parameter). </summary>
        LookupRequest
    }
}
