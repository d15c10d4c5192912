// Stand-in for System.DirectoryServices.Protocols' LdapConnection (Mono's throws NotImplementedException): one
// LDAP v3 connection over TCP, opened at the first operation, plain, LDAPS (SecureSocketLayer) or StartTLS over
// SslStream. Bind is a simple bind whatever the auth type (the credential's user name as the bind DN, with its
// domain before it when one is given); without a credential it is anonymous. Requests are sent one at a time.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;

namespace System.DirectoryServices.Protocols
{
    public enum AuthType
    {
        Anonymous = 0,
        Basic = 1,
        Negotiate = 2,
        Ntlm = 3,
        Digest = 4,
        Kerberos = 9,
    }

    public enum ReferralChasingOptions
    {
        None = 0,
    }

    public delegate bool VerifyServerCertificateCallback(LdapConnection connection, X509Certificate certificate);

    public class LdapDirectoryIdentifier
    {
        public LdapDirectoryIdentifier(string server, int portNumber)
        {
            Servers = new[] { server };
            PortNumber = portNumber;
        }

        public string[] Servers { get; }

        public int PortNumber { get; }
    }

    public class LdapSessionOptions
    {
        private readonly LdapConnection connection;

        internal LdapSessionOptions(LdapConnection connection)
        {
            this.connection = connection;
        }

        /// <summary>Only version 3 is spoken.</summary>
        public int ProtocolVersion { get; set; } = 3;

        /// <summary>TLS from the start of the connection (LDAPS).</summary>
        public bool SecureSocketLayer { get; set; }

        /// <summary>Decides on the server's certificate; without it the system's validation does.</summary>
        public VerifyServerCertificateCallback VerifyServerCertificate { get; set; }

        /// <summary>Referrals are never followed.</summary>
        public ReferralChasingOptions ReferralChasing { get; set; }

        public void StartTransportLayerSecurity(DirectoryControlCollection controls)
        {
            connection.StartTls(controls);
        }
    }

    public class LdapConnection : IDisposable
    {
        private const int ServerDown = 81;
        private readonly LdapDirectoryIdentifier identifier;
        private readonly NetworkCredential credential;
        private TcpClient client;
        private Stream stream;
        private int messageId;

        public LdapConnection(LdapDirectoryIdentifier identifier)
            : this(identifier, null, AuthType.Negotiate)
        {
        }

        public LdapConnection(LdapDirectoryIdentifier identifier, NetworkCredential credential, AuthType authType)
        {
            this.identifier = identifier;
            this.credential = credential;
            AuthType = authType;
            SessionOptions = new LdapSessionOptions(this);
        }

        public AuthType AuthType { get; set; }

        public LdapSessionOptions SessionOptions { get; }

        public void Bind()
        {
            var name = credential == null ? string.Empty
                : string.IsNullOrEmpty(credential.Domain) ? credential.UserName : credential.Domain + "\\" + credential.UserName;
            var reply = Exchange(Ber.Seq(0x60, Ber.Int(0x02, 3), Ber.Str(0x04, name), Ber.Str(0x80, credential?.Password)), null).Last();
            var result = reply.Children[1].Children;
            var code = (int)result[0].Integer;
            if (code != 0)
            {
                throw new LdapException(code, code == 49 ? "The supplied credential is invalid." : "The bind was refused: " + (ResultCode)code + ".", result[2].Text);
            }
        }

        public DirectoryResponse SendRequest(DirectoryRequest request)
        {
            // No bind is sent first: unless Bind was called on this connection, the request goes
            // out anonymously even when a credential was given, where the library class binds by
            // itself before the first request (its AutoBind).
            var replies = Exchange(request.Encode(), request.Controls);
            var response = request.CreateResponse(replies.Last());
            if (response is SearchResponse search)
            {
                // Search result references (tag 0x73) are read by Exchange but not passed on,
                // where the library class fills SearchResponse.References with them.
                search.Entries = new SearchResultEntryCollection(replies.Select(x => x.Children[1]).Where(x => x.Tag == 0x64).Select(x => new SearchResultEntry(x)).ToList());
            }
            if (response.ResultCode != ResultCode.Success && response.ResultCode != ResultCode.CompareFalse && response.ResultCode != ResultCode.CompareTrue)
            {
                throw new DirectoryOperationException(response);
            }
            return response;
        }

        public void Dispose()
        {
            if (stream != null)
            {
                try
                {
                    Write(Ber.Seq(0x30, Ber.Int(0x02, ++messageId), Ber.Tlv(0x42, new byte[0])));
                }
                catch (IOException)
                {
                }
                Close();
            }
        }

        internal void StartTls(DirectoryControlCollection controls)
        {
            var result = Exchange(Ber.Seq(0x77, Ber.Str(0x80, "1.3.6.1.4.1.1466.20037")), controls).Last().Children[1].Children;
            var code = (int)result[0].Integer;
            if (code != 0)
            {
                throw new LdapException(code, "The server refused to start TLS: " + (ResultCode)code + ".", result[2].Text);
            }
            Secure();
        }

        private void Connect()
        {
            if (stream != null)
            {
                return;
            }
            client = new TcpClient();
            try
            {
                client.Connect(identifier.Servers[0], identifier.PortNumber);
                stream = client.GetStream();
            }
            catch (Exception e) when (e is SocketException || e is ArgumentException)
            {
                client.Close();
                throw new LdapException(ServerDown, "The LDAP server is unavailable.", e.Message);
            }
            if (SessionOptions.SecureSocketLayer)
            {
                Secure();
            }
        }

        private void Secure()
        {
            var verify = SessionOptions.VerifyServerCertificate;
            var ssl = new SslStream(stream, false, (sender, certificate, chain, errors) => verify != null ? verify(this, certificate) : errors == SslPolicyErrors.None);
            try
            {
                ssl.AuthenticateAsClient(identifier.Servers[0]);
                stream = ssl;
            }
            catch (Exception e) when (e is AuthenticationException || e is IOException)
            {
                Close();
                throw new LdapException(ServerDown, "The LDAP server is unavailable.", e.GetBaseException().Message);
            }
        }

        private void Close()
        {
            stream?.Dispose();
            client.Close();
            stream = null;
        }

        private void Write(byte[] message)
        {
            stream.Write(message, 0, message.Length);
            stream.Flush();
        }

        /// <summary>Sends one request and reads the messages that answer it, up to its final response.</summary>
        private List<BerNode> Exchange(byte[] operation, IEnumerable<DirectoryControl> controls)
        {
            Connect();
            try
            {
                var id = ++messageId;
                var encoded = controls?.Select(x => x.Encode()).ToList();
                Write(Ber.Seq(0x30, Ber.Int(0x02, id), operation, encoded == null || encoded.Count == 0 ? null : Ber.Seq(0xA0, encoded)));
                var replies = new List<BerNode>();
                while (true)
                {
                    var reply = Ber.Read(stream);
                    var parts = reply.Children;
                    if (parts[0].Integer == 0)
                    {
                        // an unsolicited notification: the server ends the connection
                        throw new IOException(parts[1].Children.ElementAtOrDefault(2)?.Text);
                    }
                    if (parts[0].Integer != id)
                    {
                        continue;
                    }
                    replies.Add(reply);
                    if (parts[1].Tag != 0x64 && parts[1].Tag != 0x73)
                    {
                        return replies;
                    }
                }
            }
            catch (IOException e)
            {
                Close();
                throw new LdapException(ServerDown, "The LDAP server is unavailable.", e.Message);
            }
        }
    }

    public class LdapException : Exception
    {
        public LdapException(int errorCode, string message, string serverErrorMessage)
            : base(message)
        {
            ErrorCode = errorCode;
            ServerErrorMessage = serverErrorMessage;
        }

        public int ErrorCode { get; }

        public string ServerErrorMessage { get; }
    }

    public class DirectoryOperationException : Exception
    {
        public DirectoryOperationException(DirectoryResponse response)
            : base(string.IsNullOrEmpty(response.ErrorMessage) ? response.ResultCode.ToString() : response.ErrorMessage)
        {
            Response = response;
        }

        public DirectoryResponse Response { get; }
    }
}
