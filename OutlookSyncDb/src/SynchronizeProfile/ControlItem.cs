using System.ComponentModel.DataAnnotations;

namespace OutlookSyncDb.SynchronizeProfile
{
    /// <summary>
    /// A row of the managed control table of a dynamic profile: its key and up to ten values.
    /// </summary>
    public class ControlItem
    {
        [Key]
        public int Id { get; set; }
        public string KeyProperty { get; set; }
        public string Password1 { get; set; }
        public string Password2 { get; set; }
        public string Property1 { get; set; }
        public string Property2 { get; set; }
        public string Property3 { get; set; }
        public string Property4 { get; set; }
        public string Property5 { get; set; }
        public string Property6 { get; set; }
        public string Property7 { get; set; }
        public string Property8 { get; set; }
        public string Property9 { get; set; }
        public string Property10 { get; set; }
    }
}
