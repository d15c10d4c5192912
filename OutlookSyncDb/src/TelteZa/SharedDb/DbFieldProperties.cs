/*
 * Describes one result column by name and data type. Equality and hashing use only the name, so
 * fields can be matched or deduplicated by name.
 */
namespace TelteZa.SharedDb
{
    using System;
    using System.ServiceProcess;
    using System.ComponentModel;
    using System.Data.SqlClient;
    
    public class DbFieldProperties
    {
        public string Name { get; set; }
        public virtual string DisplayName { get { return Name; } }
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Left out of XML serialisation, so only Name survives a round trip through XmlSerializer.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public virtual string DataType { get; set; }

        public override bool Equals(object obj) {
            if (obj != null)
            {
                DbFieldProperties template = obj as DbFieldProperties;
                if (template != null) {
                    if (!string.IsNullOrEmpty(this.Name))
                        return Name.Equals(template.Name);
                    // When this name is null or empty, the result is true only if the other name
                    // is exactly empty; a null name on the other side gives false.
                    return string.Empty.Equals(template.Name);
                }
            }
            return false;
        }

        public override int GetHashCode()
        {
            if (!string.IsNullOrEmpty(this.Name))
                return Name.GetHashCode();
            return 0;
        }
    }
}
