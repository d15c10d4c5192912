// Stand-in for the SharePoint client object model (CSOM): ClientContext with the Load/ExecuteQuery batch.
// Loads and writes are queued and carried out on the lists kept on disk (see ListStore) when ExecuteQuery
// runs; a batch is saved only when all of it succeeded.
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Net;
using System.Security;

namespace Microsoft.SharePoint.Client
{
    /// <summary>Base of every object that is filled from the server.</summary>
    public abstract class ClientObject
    {
        internal ClientObject(ClientContext context)
        {
            Context = context;
        }

        internal ClientContext Context { get; }

        internal virtual void OnLoad(ListStore.Batch batch)
        {
        }
    }

    public class ClientContext : IDisposable
    {
        private readonly List<Action<ListStore.Batch>> pending = new List<Action<ListStore.Batch>>();
        private Web web;

        public ClientContext(string webFullUrl)
        {
            Url = new Uri(webFullUrl, UriKind.Absolute).ToString();
        }

        private string Url { get; }

        /// <summary>Accepted and kept; the lists on disk need no sign-in.</summary>
        public ICredentials Credentials { get; set; }

        public Web Web => web ??= new Web(this);

        public void Load<T>(T clientObject, params Expression<Func<T, object>>[] retrievals)
            where T : ClientObject
        {
            if (clientObject == null)
            {
                throw new ArgumentNullException(nameof(clientObject));
            }
            Enqueue(clientObject.OnLoad);
        }

        public void ExecuteQuery()
        {
            var actions = pending.ToArray();
            pending.Clear();
            ListStore.Run(Url, batch =>
            {
                foreach (var action in actions)
                {
                    action(batch);
                }
            });
        }

        internal void Enqueue(Action<ListStore.Batch> action) => pending.Add(action);

        public void Dispose()
        {
            pending.Clear();
        }
    }

    /// <summary>Credentials for SharePoint Online; kept like any other credentials.</summary>
    public class SharePointOnlineCredentials : ICredentials
    {
        public SharePointOnlineCredentials(string username, SecureString password)
        {
            UserName = username ?? throw new ArgumentNullException(nameof(username));
            Password = password ?? throw new ArgumentNullException(nameof(password));
        }

        private string UserName { get; }

        private SecureString Password { get; }

        NetworkCredential ICredentials.GetCredential(Uri uri, string authType) => new NetworkCredential(UserName, Password);
    }
}
