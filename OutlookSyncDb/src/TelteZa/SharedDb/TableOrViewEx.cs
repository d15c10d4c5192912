/*
 * Adds a Type text; inherited equality still compares only Name and Schema.
 */
namespace TelteZa.SharedDb
{
    public class TableOrViewEx : TableOrView, ITableOrView
    {
        public string Type { get; set; }
    }
}
