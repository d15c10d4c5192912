using System;
using System.Globalization;
using System.Xml.Linq;

namespace OutlookSyncDb.Ews
{
    /// <summary> One category of a mailbox's master category list (<see cref="MasterCategoryList"/>). </summary>
    public class Category
    {
        public Category()
        {
            Color = CategoryColor.None;
        }

        internal Category(XElement element)
        {
            Element = element;
            Name = (string)element.Attribute("name");
            Color = (CategoryColor)parseInt((string)element.Attribute("color"), -1);
            KeyboardShortcut = (CategoryKeyboardShortcut)parseInt((string)element.Attribute("keyboardShortcut"), 0);
        }

        public string Name { get; set; }

        public CategoryColor Color { get; set; }

        /// <summary> The colour as a number: -1 for none, else the preset 0..24. </summary>
        public int ColorNumber
        {
            get { return (int)Color; }
        }

        public CategoryKeyboardShortcut KeyboardShortcut { get; set; }

        /// <summary> The element of the list this category was read from (its other attributes are kept); null for a new one. </summary>
        internal XElement Element { get; private set; }

        internal XElement ToElement(XNamespace ns)
        {
            if (Element == null)
            {
                Element = new XElement(ns + "category",
                    new XAttribute("guid", Guid.NewGuid().ToString("B")),
                    new XAttribute("renameOnFirstUse", "0"),
                    new XAttribute("usageCount", "0"));
            }
            Element.SetAttributeValue("name", Name ?? string.Empty);
            Element.SetAttributeValue("color", ((int)Color).ToString(CultureInfo.InvariantCulture));
            Element.SetAttributeValue("keyboardShortcut", ((int)KeyboardShortcut).ToString(CultureInfo.InvariantCulture));
            return Element;
        }

        private static int parseInt(string text, int defaultValue)
        {
            return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int value) ? value : defaultValue;
        }
    }
}
