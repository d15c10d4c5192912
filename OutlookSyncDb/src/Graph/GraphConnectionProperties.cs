/*
 * Plain settable holder for the two resolved Graph OAuth values of IGraphConnectionProperties.
 */
namespace OutlookSyncDb.Graph
{
    public class GraphConnectionProperties : IGraphConnectionProperties
    {
        public string GraphOAuthAccountResolved { get; set; }
        public string GraphOAuthCcAppIdResolved { get; set; }        
    }
}
