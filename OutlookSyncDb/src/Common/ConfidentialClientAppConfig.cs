/*
 * Describes one confidential client application entry, identified by Id, with client and tenant
 * ids, an optional certificate path and a secret that is kept only in encrypted form.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using TelteZa.Shared;
using OutlookSyncDb.Localization;

namespace OutlookSyncDb.Common
{
  public class ConfidentialClientAppConfig
  {
    [LocalizedDisplayName("ConfidentialClientAppConfig_Id")]
    [LocalizedDescription("ConfidentialClientAppConfig_Id")]
    public string Id { get; set; }

    [LocalizedDisplayName("ConfidentialClientAppConfig_ClientId")]
    [LocalizedDescription("ConfidentialClientAppConfig_ClientId")]
    public string ClientId { get; set; }

    [LocalizedDisplayName("ConfidentialClientAppConfig_TenantId")]
    [LocalizedDescription("ConfidentialClientAppConfig_TenantId")]
    public string TenantId { get; set; }


    /// <summary>
    /// The only form of the secret that is serialized; it is hidden from the property grid.
    /// </summary>
    [Browsable(false)]
    public string ClientSecretOrCertificatePasswordEncrypted { get; set; }

    /// <summary>
    /// Plain-text view for editing, excluded from XML and masked in the grid. Each get decrypts the
    /// backing property, and each set re-encrypts into it.
    /// </summary>
    [XmlIgnore]
    [PasswordPropertyText(true)]
    [LocalizedDisplayName("ConfidentialClientAppConfig_ClientSecretOrCertificatePassword")]
    [LocalizedDescription("ConfidentialClientAppConfig_ClientSecretOrCertificatePassword")]
    public string ClientSecretOrCertificatePassword
    {
      get => Serializer.Decrypt(ClientSecretOrCertificatePasswordEncrypted, connectionCryptoKey);
      set => ClientSecretOrCertificatePasswordEncrypted = Serializer.Encrypt(value, connectionCryptoKey);
    }

    [LocalizedDisplayName("ConfidentialClientAppConfig_CertificatePath")]
    [LocalizedDescription("ConfidentialClientAppConfig_CertificatePath")]
    public string CertificatePath { get; set; }

    private static string connectionCryptoKey = "<connection-crypto-key>";

  }
}
