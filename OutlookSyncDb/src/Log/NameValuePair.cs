namespace OutlookSyncDb.Log
{
    /// <summary> A named value appended to a log message ("Key: Value"). </summary>
    public class NameValuePair
    {
        public NameValuePair(string key, object value)
        {
            Key = key;
            Value = value;
        }

        public string Key { get; }

        public object Value { get; }
    }
}
