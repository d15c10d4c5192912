using System.Xml.Serialization;
using TelteZa.Shared;

namespace OutlookSyncDb.SynchronizeProfile
{
    /// <summary>
    /// A text placeholder whose value (e.g. a password or an API key) is saved only in encrypted form
    /// and shown masked.
    /// </summary>
    public class EncryptedTextSubstitution : TextSubstitution
    {
        [XmlIgnore]
        public override string Value
        {
            get { return Serializer.Decrypt(ValueEncrypted, DynamicSettings.ConnectionCryptoKey); }
            set { ValueEncrypted = Serializer.Encrypt(value, DynamicSettings.ConnectionCryptoKey); }
        }

        public string ValueEncrypted { get; set; }

        public override bool ShouldSerializeValue()
        {
            return false;
        }

        public override string DisplayValue
        {
            get { return string.IsNullOrEmpty(ValueEncrypted) ? string.Empty : "********"; }
        }
    }
}
