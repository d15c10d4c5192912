/*
 * Selects whether an editor works on XML, XSLT or JSON text.
 */
namespace OutlookSyncDb.SynchronizeProfile.DbWebService
{
    public enum XmlEditType
    {
        Xml,
        Xslt,
        Json
    }
}
