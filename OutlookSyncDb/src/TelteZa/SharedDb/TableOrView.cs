using System.Xml.Serialization;

namespace TelteZa.SharedDb
{
    /// <summary>
    /// Representation of a table or a view.
    /// </summary>
    [XmlInclude(typeof(TableOrViewEx))]
    public class TableOrView : ITableOrView
    {
        /// <summary>
        /// The table or view name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The schema name the table or view belongs to.
        /// </summary>
        public string Schema { get; set; }

        public override bool Equals(object obj)
        {
            if (obj is ITableOrView)
            {
                return  (this.Name?.Equals(((ITableOrView)obj).Name) ?? ((ITableOrView)obj).Name == null) && 
                        (this.Schema?.Equals(((ITableOrView)obj).Schema) ?? ((ITableOrView)obj).Schema == null);
            }
            else
            {
                return base.Equals(obj);
            }

        }

        public override int GetHashCode()
        {
            return (Name != null ? Name.GetHashCode() : 0) ^ (Schema != null ? Schema.GetHashCode() : 0);
        }

        public override string ToString()
        {
            if (string.IsNullOrEmpty(Schema))
            {
                return Name;
            }
            else
            {
                return string.Format("{0} ({1})", Name, Schema);
            }
        }
    }
}
