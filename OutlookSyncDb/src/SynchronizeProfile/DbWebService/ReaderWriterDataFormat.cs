/*
 * Formats for reading and writing web service data: JSON, XML, or the separate JSON_Newtonsoft
 * variant.
 */
namespace OutlookSyncDb.SynchronizeProfile.DbWebService
{
    public enum ReaderWriterDataFormat
    {
        JSON,
        XML,
        JSON_Newtonsoft
    }
}
