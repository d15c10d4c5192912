namespace OutlookSyncDb.SynchronizeProfile.DbWebService
{
    public enum ValueDataFormat
    {
        @string,
        integer,
        @float,
        @decimal,
        datetime,
        boolean,
        number,
        OuterXml //Exclusive for xml, node can contain children
    }
}
