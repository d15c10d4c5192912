/*
 * Holds which kind of random value to generate and the transformer behaviour setting, and takes
 * its analyser hash from the text form of both.
 */
using OutlookSyncDb.Localization;

namespace OutlookSyncDb.Data
{
    public class RandomValueParameter : OutlookSyncDb.Data.BaseParameter, ITransformerParameterBehaviour
    {
        #region Form

        [LocalizedDescription("RandomValueParameter_Kind")]
        [LocalizedDisplayName("RandomValueParameter_Kind")]
        public RandomValueType Kind { get; set; }

        [LocalizedDescription("Transformer_Behaviour")]
        [LocalizedDisplayName("Transformer_Behaviour")]
        public TransformerBehaviour Behaviour { get; set; }

        #endregion

        #region Analyser methods

        public override string ToString()
        {
            // E.g. "Kind=GUID, Behaviour=OnlyApplyToNewDatabaseItems", so equal settings give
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
