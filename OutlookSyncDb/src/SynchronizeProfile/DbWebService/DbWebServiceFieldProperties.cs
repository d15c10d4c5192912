using System.Xml.Linq;
using TelteZa.SharedDb;

namespace OutlookSyncDb.SynchronizeProfile.DbWebService
{
    /// <summary>
    /// A field of the items a web service returns, with the type of its values.
    /// </summary>
    public class DbWebServiceFieldProperties : DbFieldProperties
    {
        public ValueDataFormat XmlDataType { get; set; }

        /// <summary>
        /// The value type of an item's child element: OuterXml for elements with children, otherwise the
        /// JSON type attribute (number, boolean), string when there is none.
        /// </summary>
        public static ValueDataFormat GetTypeName(XElement element)
        {
            if (element.HasElements)
            {
                return ValueDataFormat.OuterXml;
            }
            switch ((string)element.Attribute("type"))
            {
                case "number":
                    return ValueDataFormat.number;
                case "boolean":
                    return ValueDataFormat.boolean;
                case "object":
                case "array":
                    return ValueDataFormat.OuterXml;
                default:
                    return ValueDataFormat.@string;
            }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
