// Stand-in for MSAL (Microsoft.Identity.Client): the token requests (interactive, silent, app-only) with the With…
// options that the callers set, their result, the account, and MSAL's exceptions. ExecuteAsync runs the request on
// the caller's thread (the sign-in window is modal on it) and hands back a finished task, faulted on failure.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Microsoft.Identity.Client
{
    public enum Prompt
    {
        SelectAccount,
        ForceLogin,
        Consent,
        /// <summary>Signs the given account in again without the window.</summary>
        NoPrompt,
    }

    public enum AadAuthorityAudience
    {
        AzureAdMultipleOrgs,
        AzureAdAndPersonalMicrosoftAccount,
    }

    public abstract class AbstractAcquireTokenParameterBuilder<T> where T : AbstractAcquireTokenParameterBuilder<T>
    {
        /// <summary>The stand-in is its own authority: the audience and validation are taken without effect.</summary>
        public T WithAuthority(AadAuthorityAudience authorityAudience, bool validateAuthority = true) => (T)this;

        public Task<AuthenticationResult> ExecuteAsync()
        {
            try
            {
                return Task.FromResult(Execute());
            }
            catch (Exception ex)
            {
                return Task.FromException<AuthenticationResult>(ex);
            }
        }

        internal abstract AuthenticationResult Execute();
    }

    public sealed class AcquireTokenInteractiveParameterBuilder : AbstractAcquireTokenParameterBuilder<AcquireTokenInteractiveParameterBuilder>
    {
        private readonly PublicClientApplication application;
        private readonly IEnumerable<string> scopes;
        private string loginHint;
        private IAccount account;
        private Prompt prompt = Prompt.SelectAccount;

        internal AcquireTokenInteractiveParameterBuilder(PublicClientApplication application, IEnumerable<string> scopes)
        {
            this.application = application;
            this.scopes = scopes;
        }

        public AcquireTokenInteractiveParameterBuilder WithLoginHint(string loginHint)
        {
            this.loginHint = loginHint;
            return this;
        }

        public AcquireTokenInteractiveParameterBuilder WithAccount(IAccount account)
        {
            this.account = account;
            return this;
        }

        public AcquireTokenInteractiveParameterBuilder WithPrompt(Prompt prompt)
        {
            this.prompt = prompt;
            return this;
        }

        /// <summary>
        /// Asks for the account name in the sign-in window (the login hint or the given account filled in), unless
        /// NoPrompt names the account already; Cancel ends the request as a cancelled sign-in.
        /// </summary>
        internal override AuthenticationResult Execute()
        {
            var username = loginHint ?? account?.Username;
            if (prompt != Prompt.NoPrompt || string.IsNullOrWhiteSpace(username))
            {
                using (var form = new SignInForm(username, scopes))
                {
                    if (form.ShowDialog() != DialogResult.OK)
                        throw new MsalClientException("authentication_canceled", "The sign-in was cancelled.");
                    username = form.Username;
                }
            }
            return application.SignIn(username.Trim());
        }
    }

    public sealed class AcquireTokenSilentParameterBuilder : AbstractAcquireTokenParameterBuilder<AcquireTokenSilentParameterBuilder>
    {
        private readonly PublicClientApplication application;
        private readonly Func<IDictionary<string, CachedAccount>, CachedAccount> find;

        internal AcquireTokenSilentParameterBuilder(PublicClientApplication application, Func<IDictionary<string, CachedAccount>, CachedAccount> find)
        {
            this.application = application;
            this.find = find;
        }

        internal override AuthenticationResult Execute() => application.Silent(find);
    }

    public sealed class AcquireTokenForClientParameterBuilder : AbstractAcquireTokenParameterBuilder<AcquireTokenForClientParameterBuilder>
    {
        /// <summary>An app-only token: new for each request, for no account.</summary>
        internal override AuthenticationResult Execute() => new AuthenticationResult(PublicClientApplication.NewToken(), null);
    }

    public class AuthenticationResult
    {
        internal AuthenticationResult(string accessToken, IAccount account)
        {
            AccessToken = accessToken;
            Account = account;
        }

        public string AccessToken { get; }

        public IAccount Account { get; }
    }

    public interface IAccount
    {
        string Username { get; }

        AccountId HomeAccountId { get; }
    }

    public class AccountId
    {
        internal AccountId(string identifier)
        {
            Identifier = identifier;
        }

        public string Identifier { get; }
    }

    internal sealed class Account : IAccount
    {
        internal Account(string identifier, string username)
        {
            HomeAccountId = new AccountId(identifier);
            Username = username;
        }

        public string Username { get; }

        public AccountId HomeAccountId { get; }
    }

    public class MsalException : Exception
    {
        public MsalException(string errorCode, string errorMessage) : base(errorMessage)
        {
            ErrorCode = errorCode;
        }

        public string ErrorCode { get; }
    }

    public class MsalClientException : MsalException
    {
        public MsalClientException(string errorCode, string errorMessage) : base(errorCode, errorMessage) { }
    }

    public class MsalUiRequiredException : MsalException
    {
        public MsalUiRequiredException(string errorCode, string errorMessage) : base(errorCode, errorMessage) { }
    }
}
