/*
 * Checks whether a cached MSAL account can still get a token without user interaction, against
 * either the EWS or the Graph public client app, and packages the outcome for display. Each
 * factory copies the account's home identifier and username, then tries a silent token
 * acquisition. On success it marks the account valid; when sign-in would need UI, it records the
 * error message instead. Any other exception reaches the caller.
 */
using Microsoft.Identity.Client;
using System.Threading.Tasks;

namespace OutlookSyncDb.Ews
{
    public class OAuthDisplayAccount
    {
        public string Username { get; private set; }

        /// <summary>
        /// Starts false and becomes true only when the silent acquisition succeeds.
        /// </summary>
        public bool Valid { get; private set; } = false;

        public string Identifier { get; private set; }

        public string ErrorMessage { get; private set; }

        public static async Task<OAuthDisplayAccount> GetEwsDisplayAccount(IAccount account)
        {
            OAuthDisplayAccount displayAccount = new OAuthDisplayAccount
            {
                Identifier = account.HomeAccountId.Identifier,
                Username = account.Username
            };

            try
            {
                // The token is thrown away; only success matters. The audience admits both work
                // and personal Microsoft accounts, and false turns off authority validation.
                var result = await OAuthHelper.EwsPublicClientApp
                    .AcquireTokenSilent(
                        OAuthHelper.EwsScopes,
                        account)
                    .WithAuthority(AadAuthorityAudience.AzureAdAndPersonalMicrosoftAccount, false)
                    .ExecuteAsync();

                displayAccount.Valid = true;
            }
            catch (MsalUiRequiredException e)
            {
                if (displayAccount != null)
                {
                    displayAccount.ErrorMessage = e.Message;
                }
            }

            return displayAccount;
        }

        /// <summary>
        /// Same check as GetEwsDisplayAccount, but against the Graph app and its calendar scopes.
        /// </summary>
        public static async Task<OAuthDisplayAccount> GetGraphDisplayAccount(IAccount account)
        {
            OAuthDisplayAccount displayAccount = new OAuthDisplayAccount
            {
                Identifier = account.HomeAccountId.Identifier,
                Username = account.Username
            };

            try
            {
                var result = await OAuthHelper.GraphPublicClientApp
                    .AcquireTokenSilent(
                        OAuthHelper.GraphScopes,
                        account)
                    .WithAuthority(AadAuthorityAudience.AzureAdAndPersonalMicrosoftAccount, false)
                    .ExecuteAsync();

                displayAccount.Valid = true;
            }
            catch (MsalUiRequiredException e)
            {
                if (displayAccount != null)
                {
                    displayAccount.ErrorMessage = e.Message;
                }
            }

            return displayAccount;
        }
    }
}
