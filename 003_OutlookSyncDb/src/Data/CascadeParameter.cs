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
            var txt = string.Format("{0}", TransformerList.FirstOrDefault()?.TransformerProperties);
            for (int i = 1; i <= TransformerList.Count -1; i++)
            {
                if (TransformerList[i].Active)
                    txt += string.Format("; {0}", TransformerList[i]);
            }
            return txt;
        }

        public override int GetHashCodeForAnalyser()
        {
            return ToString().GetHashCode();
        }
    }
}
