/*
 * Holds which variable value kind to insert and the transformer behaviour setting; its analyser
 * hash comes from the text form of these two settings.
 */
using OutlookSyncDb.Common;
using OutlookSyncDb.Oem;
using DevExpress.XtraEditors;
using System.Security.Principal;
using OutlookSyncDb.Localization;

namespace OutlookSyncDb.Data
{
    public class VariableValueParameter : BaseParameter, ITransformerParameterBehaviour
    {
        #region Form

        [LocalizedDescription("VariableValueParameter_Kind")]
        [LocalizedDisplayName("VariableValueParameter_Kind")]
        public VariableValueType Kind { get; set; }

        [LocalizedDescription("Transformer_Behaviour")]
        [LocalizedDisplayName("Transformer_Behaviour")]
        public TransformerBehaviour Behaviour { get; set; }

        #endregion

        #region Analyser methods

        public override string ToString()
        {
            // E.g. "Kind=Username, Behaviour=OnlyApplyToNewDatabaseItems", so equal settings give
            // equal analyser hashes.
            return string.Format("Kind={0}, Behaviour={1}", Kind, Behaviour);
        }
        
        public override int GetHashCodeForAnalyser()
        {
            return ToString().GetHashCode();
        }

        #endregion
    }
}
