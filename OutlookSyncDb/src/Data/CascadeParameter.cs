/*
 * Holds an ordered list of transformer items and reduces the active ones to a text key for the
 * analyser.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace OutlookSyncDb.Data
{
    /// <summary>
    /// Configuration for cascaded transformers
    /// </summary>
    public class CascadeParameter : BaseParameter
    {
        public List<CascadeTransformerParameterItem> TransformerList { get; set; }

        public CascadeParameter()
        {
            TransformerList = new List<CascadeTransformerParameterItem>();
        }

        public override string ToString()
        {
            return string.Join("; ", TransformerList.Where(x => x.Active));
        }

        /// <summary>
        /// Inactive items don't affect the hash, but the order of the active items does.
        /// </summary>
        public override int GetHashCodeForAnalyser()
        {
            return ToString().GetHashCode();
        }
    }
}
