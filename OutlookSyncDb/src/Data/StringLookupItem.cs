namespace OutlookSyncDb.Data
{
    /// <summary>
    /// Key/value pair for the StringToString transform
    /// </summary>
    public class StringLookupItem
    {
        public string Key { get; set; }

        public string Value { get; set; }

        public override string ToString()
        {
            return string.Format("{0}={1}", Key, Value);
        }
    }
}
