/*
 * Describes one Outlook field that is read or written: its name, the Outlook item type as an int,
 * its data type, and whether it is an extended property.
 */
using System;

namespace OutlookSyncDb.Outlook
{
    public class OutlookFieldProperties
    {
        public string FieldName { get; set; }

        public int ItemType { get; set; }

        public bool IsExtendedProperty { get; set; } = false;

        public OutlookFieldType DataType { get; set; }

        /// <summary>
        /// True only for non-null names starting with "BodyField"; a null name yields false instead
        /// of throwing.
        /// </summary>
        public bool IsBodyField
        {
            get
            {
                if (FieldName == null)
                {
                    return false;
                }
                else
                {
                    return this.FieldName.StartsWith("BodyField");
                }
            }
        }

        /// <summary>
        /// Left out of XML serialization because it is derived from DataType. Numeric types give a
        /// boxed int 0, even Decimal, Double and Long; Boolean gives false, and every other type
        /// gives null.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public object DefaultValue
        {
            get
            {
                switch (this.DataType)
                {
                    case OutlookFieldType.Integer:
                    case OutlookFieldType.Decimal:
                    case OutlookFieldType.Double:
                    case OutlookFieldType.Long:
                        {
                            return 0;
                        }

                    case OutlookFieldType.Boolean:
                        {
                            return false;
                        }
                    default:
                        {
                            return null;
                        }
                }
            }
        }
    }
}
