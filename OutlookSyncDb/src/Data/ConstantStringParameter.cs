/*
 * Holds a constant text and a behaviour, both edited through localized property attributes, and
 * renders the pair as the analyser's key.
 */
using System;
using OutlookSyncDb.Common;
using OutlookSyncDb.Oem;
using DevExpress.XtraEditors;
using OutlookSyncDb.Localization;

namespace OutlookSyncDb.Data
{
    public class ConstantStringParameter : OutlookSyncDb.Data.BaseParameter, OutlookSyncDb.Data.ITransformerParameterBehaviour
    {
        #region Form

        [LocalizedDescription("ConstantStringParameter_Value")]
        [LocalizedDisplayName("ConstantStringParameter_Value")]
        public string Value { get; set; }

        [LocalizedDescription("Transformer_Behaviour")]
        [LocalizedDisplayName("Transformer_Behaviour")]
        public OutlookSyncDb.Data.TransformerBehaviour Behaviour { get; set; }

        #endregion

        #region Analyser methods

        /// <summary>
        /// Example: Value "abc" gives "abc" under Default and "abc (X)" for any other behaviour X,
        /// so changing only the behaviour changes the analyser hash.
        /// </summary>
        public override string ToString()
        {
            if (Behaviour == OutlookSyncDb.Data.TransformerBehaviour.Default)
            {
                return Value;
            }
            else
            {
                return String.Format("{0} ({1})", Value, Behaviour);
            }
        }
        
        /// <summary>
        /// Hashes the rendered text, so two parameters with the same value and behaviour hash
        /// alike.
        /// </summary>
        public override int GetHashCodeForAnalyser()
        {
            return ToString().GetHashCode();
        }

        #endregion
    }
}
