/*
 * Puts a fixed configured string in place of whatever value is synchronized, in either direction.
 * The constructor keeps the given parameter or falls back to a default one. Both conversion
 * methods ignore their input and resolve the stored text through the profile.
 */
using OutlookSyncDb;
using OutlookSyncDb.Data;
using OutlookSyncDb.SynchronizeProfile;

namespace OutlookSyncDb.Data
{
    class ConstantStringTransformer : ITransformer
    {
        private ConstantStringParameter parameter;
        private Profile profile;

        #region ITransformer Members

        public BaseParameter GetDefaultParameter()
        {
            return new ConstantStringParameter();
        }

        #endregion
        
        public ConstantStringTransformer(ConstantStringParameter parameter, Profile profile)
        {
            if (parameter != null)
            {
                this.parameter = parameter;
            }
            else
            {
                this.parameter = (ConstantStringParameter) GetDefaultParameter();
            }

            this.profile = profile;
        }

        #region ITransformer Members

        public object FromDbToOutlookValue(object value)
        {
            // The incoming value is discarded, and both directions make the same call, so for an
            // unchanged profile the two results are equal.
            return profile.GetResolvedValue(parameter.Value, true, false);
        }

        #endregion

        #region ITransformer Members

        public object FromOutlookToDbValue(object value)
        {
            return profile.GetResolvedValue(parameter.Value, true, false);
        }

        #endregion
    }
}
