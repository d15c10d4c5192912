/*
 * Wraps an LdapConnection configured from connection settings: LDAP version 3, optional SSL or
 * StartTLS, optional certificate-check bypass and no referral chasing. The connection is bound in
 * the constructor unless its auth type is anonymous. It offers paged subtree search, add, modify,
 * delete, attribute delete, move/rename and a filter-value escaper, each sent synchronously on the
 * one connection. Add, ModifyAttribute and Delete throw with the server's message, while Search
 * and MoveRenameEntry report failure as null or false. Dispose closes the connection.
 */
using OutlookSyncDb.SynchronizeProfile.Ldap;
using System;
using System.Collections.Generic;
using System.DirectoryServices.Protocols;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;

namespace OutlookSyncDb.Ldap
{
    public class MyLdapConnection : IDisposable
    {
        /// <summary>
        /// Page size Search uses unless a caller passes another.
        /// </summary>
        public const int DefaultQueryPageSize = 500;
        private readonly LdapConnection connection;

        public MyLdapConnection(LdapConnectionProperties p) : this(p.Server, p.Port, p.UseCredentials, p.AuthType, p.UserName, p.Password, p.DomainName, p.SecurityType) { }
        public MyLdapConnection(string server, int portNumber, bool useCredentials, LdapAuthType authType, string userName, string password, string domainName, LdapSecurityType securityType)
        {
            // The password is copied into a SecureString only when non-empty, so an empty password
            // leaves the credential with a null password.
            SecureString securePassword = null;
            if (!string.IsNullOrEmpty(password))
            {
                securePassword = new SecureString();
                foreach (var x in password) { securePassword.AppendChar(x); }
            }
            var serverIdentifier = new LdapDirectoryIdentifier(server, portNumber);
            NetworkCredential networkCredential = null;
            // A credential is built only for non-anonymous auth, and it gets a domain only when
            // one is given.
            if (authType != LdapAuthType.Anonymous)
            {
                networkCredential = new NetworkCredential(userName, securePassword);
                if (!string.IsNullOrWhiteSpace(domainName))
                {
                    networkCredential.Domain = domainName;
                }
            }
            // The cast assumes each LdapAuthType value has the same number as its AuthType member;
            // without useCredentials the built credential is ignored and the library defaults
            // apply.
            if (useCredentials)
            {
                connection = new LdapConnection(serverIdentifier, networkCredential, (AuthType)authType);
            }
            else
            {
                connection = new LdapConnection(serverIdentifier);
            }
            // StartTLS is an LDAPv3 extended operation, so the version is set before it.
            connection.SessionOptions.ProtocolVersion = 3;
            // Ssl variants run TLS over the whole connection from the start.
            if (securityType == LdapSecurityType.Ssl || securityType == LdapSecurityType.SslNoCertCheck)
            {
                connection.SessionOptions.SecureSocketLayer = true;
            }
            // The NoCertCheck variants accept any server certificate; the callback is installed
            // before StartTLS and Bind so it is in place for the handshake.
            if (securityType == LdapSecurityType.SslNoCertCheck || securityType == LdapSecurityType.StartTlsNoCertCheck)
            {
                connection.SessionOptions.VerifyServerCertificate = new VerifyServerCertificateCallback((con, cer) => { return true; }); // weird, but true means certificate ok according to https://learn.microsoft.com/en-us/dotnet/api/system.directoryservices.protocols.ldapsessionoptions.verifyservercertificate?view=netframework-4.8.1            
            }
            // StartTls variants upgrade the plain connection here, before Bind, so the bind goes
            // over the encrypted channel.
            if (securityType == LdapSecurityType.StartTls || securityType == LdapSecurityType.StartTlsNoCertCheck)
            {
                connection.SessionOptions.StartTransportLayerSecurity(null);
            }
            // Referrals returned by the server are not followed to other servers.
            connection.SessionOptions.ReferralChasing = ReferralChasingOptions.None;
            // This reads the connection's actual auth type, so Bind also runs under the library
            // default when useCredentials is false; bind errors surface from the constructor.
            if (connection.AuthType != AuthType.Anonymous)
            {
                connection.Bind();
            }
        }

        public void Dispose()
        {
            connection.Dispose();
        }

        /// <summary>
        /// Escapes backslash, *, (, ) and NUL as a backslash plus two hex digits, as RFC 4515
        /// requires for filter values; e.g. a(b)* becomes a\28b\29\2a. A null value gives an empty
        /// string.
        /// </summary>
        public static string EscapeFilterValue(object value)
        {
            var sb = new StringBuilder();
            foreach (var ch in Convert.ToString(value) ?? string.Empty)
            {
                if (ch == '\\' || ch == '*' || ch == '(' || ch == ')' || ch == '\0')
                {
                    sb.Append('\\').Append(((int)ch).ToString("x2"));
                }
                else
                {
                    sb.Append(ch);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Lists the distinct attribute names found on the entries of one search, in first-seen
        /// order. The page control asks for 10 entries and no further page is requested, so only
        /// that sample is inspected. A non-success result throws with the server's message.
        /// </summary>
        public List<LdapFieldProperties> GetFields(string filter, string baseDn)
        {
            SearchRequest searchRequest = new SearchRequest(baseDn, filter, SearchScope.Subtree);
            PageResultRequestControl prrc = new PageResultRequestControl(10);
            searchRequest.Controls.Add(prrc);
            var fields = new List<LdapFieldProperties>();
            SearchResponse searchResponse = (SearchResponse)connection.SendRequest(searchRequest);
            if (searchResponse.ResultCode == ResultCode.Success)
            {
                foreach (SearchResultEntry entry in searchResponse.Entries)
                {
                    foreach (string attributeName in entry.Attributes.AttributeNames)
                    {
                        if (!fields.Any(x => x.Name == attributeName))
                        {
                            fields.Add(new LdapFieldProperties(attributeName));
                        }
                    }
                }
                return fields;
            }
            else
            {
                throw new Exception(searchResponse.ErrorMessage);
            }
        }

        /// <summary>
        /// Runs a paged subtree search and gathers every entry; a null or empty attribute list
        /// requests all attributes. A null response or any exception returns null instead of
        /// throwing, so null means failure and an empty list means no match.
        /// </summary>
        public List<SearchResultEntry> Search(string filter, List<string> attributes = null, string searchBaseDN = null, int queryPageSize = DefaultQueryPageSize)
        {
            SearchRequest searchRequest;
            if (attributes == null || attributes.Count == 0)
            {
                searchRequest = new SearchRequest(searchBaseDN, filter, SearchScope.Subtree);
            }
            else
            {
                searchRequest = new SearchRequest(searchBaseDN, filter, SearchScope.Subtree, attributes.ToArray());
            }
            PageResultRequestControl pageResultRequestControl = new PageResultRequestControl(queryPageSize);
            searchRequest.Controls.Add(pageResultRequestControl);
            List<SearchResultEntry> queryresultEntries = new List<SearchResultEntry>();

            try
            {
                do
                {
                    SearchResponse searchResponse = (SearchResponse)connection.SendRequest(searchRequest);
                    if (searchResponse == null)
                    {
                        return null;
                    }
                    // Each response's paging cookie is copied into the request so the next
                    // SendRequest fetches the following page.
                    foreach (DirectoryControl ctrl in searchResponse.Controls)
                    {
                        if (ctrl is PageResultResponseControl response)
                        {
                            pageResultRequestControl.Cookie = response.Cookie;
                            break;
                        }
                    }
                    if (searchResponse.ResultCode == ResultCode.Success)
                    {
                        foreach (SearchResultEntry entry in searchResponse.Entries)
                        {
                            queryresultEntries.Add(entry);
                        }
                    }
                    // An empty cookie means the server has no more pages.
                    if (pageResultRequestControl.Cookie.Length == 0)
                    {
                        break;
                    }
                } while (true);
                return queryresultEntries;
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Creates an entry with the given objectClass value plus the attributes. A non-success
        /// result, whether returned or thrown as DirectoryOperationException, becomes an Exception
        /// with result code, matched DN, DN, object class and message; a null response also throws.
        /// </summary>
        public void Add(string dn, DirectoryAttribute[] attributes, string objectClass)
        {
            AddRequest request = new AddRequest(dn, objectClass);
            request.Attributes.AddRange(attributes);
            try
            {
                AddResponse response = (AddResponse)connection.SendRequest(request);
                if (response != null)
                {
                    if (response.ResultCode != ResultCode.Success)
                    {
                        throw new Exception($"LDAP Response - Error! ResultCode: {response.ResultCode}\r\nMatchedDN:{response.MatchedDN}\r\nDN:{dn}\r\nObjectClass:{objectClass}\r\nMessage: {response.ErrorMessage}");
                    }
                }
                else
                {
                    throw new Exception("Received no AddResponse!");
                }
            }
            catch (DirectoryOperationException e)
            {
                if (e.Response.ResultCode != ResultCode.Success)
                {
                    throw new Exception($"LDAP-Error! ResultCode: {e.Response.ResultCode}\r\nMatchedDN:{e.Response.MatchedDN}\r\nDN:{dn}\r\nObjectClass:{objectClass}\r\nMessage: {e.Response.ErrorMessage}");
                }
            }
        }

        /// <summary>
        /// A single empty-string value, as GetValues produces for an empty single-valued string,
        /// deletes the attribute; any other values replace all existing values.
        /// </summary>
        public void ModifyAttribute(string dn, string attributeName, object[] values)
        {
            var isDelete = false;
            ModifyRequest modifyRequest;
            if (values.Length == 1 && (values[0] as string) == string.Empty)
            {
                modifyRequest = new ModifyRequest(dn, DirectoryAttributeOperation.Delete, attributeName);
                isDelete = true;
            }
            else
            {
                modifyRequest = new ModifyRequest(dn, DirectoryAttributeOperation.Replace, attributeName, values);
            }
            try
            {
                ModifyResponse modifyResponse = (ModifyResponse)connection.SendRequest(modifyRequest);
                if (modifyResponse != null)
                {
                    if (modifyResponse.ResultCode != ResultCode.Success)
                    {
                        throw new Exception(modifyResponse.ErrorMessage);
                    }
                }
                else
                {
                    throw new Exception("Received no ModifyResponse!");
                }
            }
            catch (DirectoryOperationException)
            {
                // A failed delete is ignored, as when the attribute is already absent; a failed
                // replace is sent once more through ReplaceAttribute, whose errors are not caught
                // here.
                if (!isDelete)
                {
                    ReplaceAttribute(dn, attributeName, values);
                }
            }
        }

        /// <summary>
        /// Sends a plain replace and throws on a non-success result or a null response.
        /// </summary>
        private void ReplaceAttribute(string dn, string attributeName, object[] values)
        {
            ModifyRequest modifyRequest = new ModifyRequest(dn, DirectoryAttributeOperation.Replace, attributeName, values);
            ModifyResponse modifyResponse = (ModifyResponse)connection.SendRequest(modifyRequest);
            if (modifyResponse != null)
            {
                if (modifyResponse.ResultCode != ResultCode.Success)
                {
                    throw new Exception(modifyResponse.ErrorMessage);
                }
            }
            else
            {
                throw new Exception("Received no ModifyResponse!");
            }
        }

        /// <summary>
        /// Removes the entry at dn; a non-success result or a null response throws.
        /// </summary>
        public void Delete(string dn)
        {
            DeleteRequest deleteRequest = new DeleteRequest(dn);
            DeleteResponse deleteResponse = (DeleteResponse)connection.SendRequest(deleteRequest);
            if (deleteResponse != null)
            {
                if (deleteResponse.ResultCode != ResultCode.Success)
                {
                    throw new Exception(deleteResponse.ErrorMessage);
                }
            }
            else
            {
                throw new Exception("Received no DeleteResponse!");
            }
        }

        /// <summary>
        /// Deletes the listed values, or the whole attribute when values is null. The
        /// permissive-modify control lets the server report success when they are already missing.
        /// Returns true only on success; a blank dn or name, a null response or another result code
        /// give false.
        /// </summary>
        public bool DeleteAttribute(string dn, string attributeName, object[] values = null)
        {
            if (!string.IsNullOrWhiteSpace(dn))
            {
                if (!string.IsNullOrWhiteSpace(attributeName))
                {
                    ModifyRequest modify = null;
                    if (values != null)
                    {
                        modify = new ModifyRequest(dn, DirectoryAttributeOperation.Delete, attributeName, values);
                    }
                    else
                    {
                        modify = new ModifyRequest(dn, DirectoryAttributeOperation.Delete, attributeName);
                    }
                    modify.Controls.Add(new PermissiveModifyControl());
                    ModifyResponse modifyResponse = (ModifyResponse)connection.SendRequest(modify);
                    if (modifyResponse != null)
                    {
                        if (modifyResponse.ResultCode == ResultCode.Success)
                        {
                            return true;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Matches the distinguishedName attribute under baseDn and returns the first hit, or null
        /// for a blank dn, a failed search or no match.
        /// </summary>
        public SearchResultEntry GetEntryByDistinguishedName(string dn, List<string> attributes = null, string baseDn = null)
        {
            if (!string.IsNullOrWhiteSpace(dn))
            {
                var queryresultEntries = Search("(&(distinguishedName=" + EscapeFilterValue(dn) + "))", attributes, baseDn, DefaultQueryPageSize);
                if (queryresultEntries != null && queryresultEntries.Count > 0)
                {
                    return queryresultEntries[0];
                }
                else
                {
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// Moves and renames an entry in one request; returns false on any blank argument, a null
        /// or non-success response, or an exception.
        /// </summary>
        public bool MoveRenameEntry(string distinguishedName, string newParentDistinguishedName, string newCommonName)
        {
            if (!string.IsNullOrWhiteSpace(distinguishedName) && !string.IsNullOrWhiteSpace(newParentDistinguishedName) && !string.IsNullOrWhiteSpace(newCommonName))
            {
                // A bare name gets the CN= prefix, e.g. Sales becomes CN=Sales; the check is
                // case-sensitive.
                if (!newCommonName.StartsWith("CN=")) { newCommonName = "CN=" + newCommonName; }
                ModifyDNRequest moveRequest = new ModifyDNRequest(distinguishedName, newParentDistinguishedName, newCommonName);
                try
                {
                    ModifyDNResponse moveResponse = (ModifyDNResponse)connection.SendRequest(moveRequest);
                    if (moveResponse != null)
                    {
                        if (moveResponse.ResultCode == ResultCode.Success)
                        {
                            return true;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                catch { }
            }
            return false;
        }
    }
}
