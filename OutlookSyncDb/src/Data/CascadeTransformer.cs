using System.Linq;
using OutlookSyncDb.SynchronizeProfile;

namespace OutlookSyncDb.Data {

    /// <summary>
    /// Runs a value through a chain of active transformers.
    /// </summary>
    internal class CascadeTransformer : ITransformer {

        private CascadeParameter cascadeParameter;

        private TransformerFactory transformerFactory;

        /// <summary>
        /// Creates the default parameter for this transformer.
        /// </summary>
        /// <returns>Default transformer parameters</returns>
        public BaseParameter GetDefaultParameter() {
            return new CascadeParameter();
        }

        public CascadeTransformer(CascadeParameter cascadeParameter, Profile profile) {
            transformerFactory = new TransformerFactory(profile);
            this.cascadeParameter = cascadeParameter;
        }

        /// <summary>
        /// Applies the active transformers in reverse order.
        /// </summary>
        public object FromDbToOutlookValue(object value) {
            CascadeTransformerParameterItem[] activeItems = cascadeParameter.TransformerList.Where(x => x.Active).ToArray();
            for (int i = activeItems.Length - 1; i >= 0; i--) {
                value = transformerFactory.GetTransformer(activeItems[i].TransformerProperties).FromDbToOutlookValue(value);
            }
            return value;
        }

        /// <summary>
        /// Applies the active transformers in list order.
        /// </summary>
        public object FromOutlookToDbValue(object value) {
            foreach (CascadeTransformerParameterItem item in cascadeParameter.TransformerList.Where(x => x.Active)) {
                value = transformerFactory.GetTransformer(item.TransformerProperties).FromOutlookToDbValue(value);
            }
            return value;
        }
    }
}
