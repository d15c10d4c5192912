namespace OutlookSyncDb.SynchronizeProfile.DbWebService
{
    /// <summary>
    /// A named value of a web request (query string item, header or form field).
    /// </summary>
    public class NamedValueItem
    {
        public string Name { get; set; }

        public string Value { get; set; }

        public override string ToString()
        {
            return $"{Name}={Value}";
        }
    }
}
