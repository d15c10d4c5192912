/*
 * Passes values through unchanged in both directions and takes no parameter, so
 * GetDefaultParameter returns null.
 */
namespace OutlookSyncDb.Data
{
    public class DefaultTransformer : ITransformer
    {
        public BaseParameter GetDefaultParameter()
        {
            return null;
        }

        public object FromDbToOutlookValue(object value)
        {
            return value;
        }

        public object FromOutlookToDbValue(object value)
        {
            return value;
        }
    }
}
