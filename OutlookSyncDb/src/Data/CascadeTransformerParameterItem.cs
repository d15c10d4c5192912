/*
 * Pairs one transformer's properties with an Active flag that starts true; its display text is the
 * properties' own text.
 */
namespace OutlookSyncDb.Data
{
    public class CascadeTransformerParameterItem
    {
        public TransformerProperties TransformerProperties { get; set; }

        public override string ToString()
        {
            return string.Format("{0}", TransformerProperties);
        }

        public bool Active { get; set; } = true;
    }
}
