/*
 * A throwaway OpenLDAP directory is built and shared as an xUnit class fixture, and the program's
 * LDAP connection, reader and worker are run against it. LdapServer is created once before the
 * first LdapTests test and disposed after the last, so all three tests see the same directory. The
 * worker test adds and deletes entries, and those changes stay in the directory for the rest of
 * the class. The reader fills a DataTable whose DnFieldName column holds each entry's DN; the
 * worker uses that DN as the primary key for update and delete.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.DirectoryServices.Protocols;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using OutlookSyncDb.Data;
using OutlookSyncDb.Ldap;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.SynchronizeProfile;
using OutlookSyncDb.SynchronizeProfile.Ldap;
using TelteZa.SharedDb;
using Xunit;

namespace OutlookSyncDb.Tests
{
    /// <summary>
    /// An OpenLDAP server of its own (slapd on a free local port, a temporary configuration and five people under
    /// ou=people,dc=example,dc=org), started once for the LDAP tests and stopped after them.
    /// </summary>
    public class LdapServer : IDisposable
    {
        /// <summary>
        /// Holds the five people. It is the search base for reads and also the parent under which
        /// the worker creates new entries.
        /// </summary>
        public const string BaseDn = "ou=people,dc=example,dc=org";
        /// <summary>
        /// A fresh directory for each fixture holds slapd.conf, data.ldif and the mdb database
        /// under db; Dispose deletes all of it.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "slapd-" + Guid.NewGuid().ToString("N"));
        private readonly Process slapd;

        public LdapServer()
        {
            // Port 0 lets the operating system pick a free loopback port; the listener is stopped
            // at once so slapd can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            Directory.CreateDirectory(Path.Combine(folder, "db"));
            var config = Path.Combine(folder, "slapd.conf");
            // core and cosine are included before inetorgperson because the inetOrgPerson schema
            // builds on them. rootdn and rootpw are the bind that Connection uses by default with
            // "secret".
            File.WriteAllText(config, string.Join("\n", new[] { "core", "cosine", "inetorgperson" }.Select(x => $"include /etc/ldap/schema/{x}.schema")) +
                $"\nmodulepath /usr/lib/ldap\nmoduleload back_mdb\ndatabase mdb\nsuffix \"dc=example,dc=org\"\nrootdn \"cn=admin,dc=example,dc=org\"\nrootpw secret\ndirectory {folder}/db\n");
            var people = new[] { "Ada Lovelace", "Alan Turing", "Grace Hopper", "Edsger Dijkstra", "Barbara Liskov" }.Select(x => x.Split(' '));
            // Entries are separated by blank lines, and the suffix and the ou come first so every
            // person's parent already exists when slapadd loads it.
            File.WriteAllText(Path.Combine(folder, "data.ldif"),
                "dn: dc=example,dc=org\nobjectClass: dcObject\nobjectClass: organization\ndc: example\no: Example\n\n" +
                $"dn: {BaseDn}\nobjectClass: organizationalUnit\nou: people\n\n" +
                string.Concat(people.Select(x => $"dn: cn={x[0]} {x[1]},{BaseDn}\nobjectClass: inetOrgPerson\ncn: {x[0]} {x[1]}\ngivenName: {x[0]}\nsn: {x[1]}\nmail: {x[0].ToLowerInvariant()}@example.org\n\n")));
            // slapadd writes straight into the database files before the server runs; waiting for
            // it keeps slapd from starting on a half-loaded database.
            Process.Start("/usr/sbin/slapadd", $"-f {config} -l {folder}/data.ldif").WaitForExit();
            slapd = Process.Start(new ProcessStartInfo("/usr/sbin/slapd", $"-d 0 -f {config} -h ldap://127.0.0.1:{Port}/") { UseShellExecute = false, RedirectStandardError = true });
            // stderr is drained and discarded so a full pipe buffer cannot stall slapd.
            slapd.ErrorDataReceived += (sender, e) => { };
            slapd.BeginErrorReadLine();
            // Polls up to 100 times, 100 ms apart (about ten seconds), and returns as soon as a
            // connection is accepted. If none is accepted, the constructor still returns and the
            // tests fail when they connect.
            for (var i = 0; i < 100; i++)
            {
                try
                {
                    new TcpClient("127.0.0.1", Port).Close();
                    return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
        }

        public int Port { get; }

        public void Dispose()
        {
            // Waiting for the exit lets slapd release the database files before the folder is
            // deleted.
            slapd.Kill();
            slapd.WaitForExit();
            Directory.Delete(folder, true);
        }

        /// <summary> The LDAP settings a user enters in the connection dialog: simple bind as the directory's admin. </summary>
        public LdapConnectionProperties Connection(string password = "secret") => new LdapConnectionProperties
        {
            Server = "127.0.0.1", Port = Port, UseCredentials = true, AuthType = LdapAuthType.Basic, UserName = "cn=admin,dc=example,dc=org",
            Password = password, SearchBaseDn = BaseDn, Filter = "(objectClass=inetOrgPerson)",
        };
    }

    /// <summary>
    /// The LDAP side of a profile against a real directory server, through the program's own LDAP classes.
    /// </summary>
    public class LdapTests : IClassFixture<LdapServer>
    {
        private readonly LdapServer server;

        public LdapTests(LdapServer server)
        {
            this.server = server;
        }

        [Fact]
        public void FieldsAndItemsAreReadPageByPage()
        {
            var connection = server.Connection();
            using (var ldap = new MyLdapConnection(connection))
            {
                // The field list is read from the entries the filter finds under the base DN. The
                // sorted names are exactly the five attributes the LDIF gives each person.
                connection.Fields = ldap.GetFields(connection.Filter, connection.SearchBaseDn);
                Assert.Equal(new[] { "cn", "givenName", "mail", "objectClass", "sn" }, connection.Fields.Select(x => x.Name).OrderBy(x => x));
                // pages of two entries: the paged-results cookie brings the next page until the last
                var entries = ldap.Search("(&(objectClass=inetOrgPerson)(|(sn=L*)(mail=*@example.org)))", null, LdapServer.BaseDn, 2);
                // The mail clause matches every person, so all five come back over pages of 2, 2
                // and 1.
                Assert.Equal(5, entries.Count);
            }

            var table = new DataTable();
            // With false as the second argument, the reader fills the table through the same
            // connection settings, one row per entry.
            new DbLdapReader(connection).FillDataTable(table, false);
            var ada = table.Rows.Cast<DataRow>().Single(x => (string)x["sn"] == "Lovelace");
            Assert.Equal(new object[] { "cn=Ada Lovelace," + LdapServer.BaseDn, "Ada", "ada@example.org" }, new[] { ada[DbLdapReader.DnFieldName], ada["givenName"], ada["mail"] });
            Assert.Equal(5, table.Rows.Count);
        }

        [Fact]
        public void AWrongPasswordEndsInTheBindError()
        {
            // The bind happens in the constructor, so a wrong password throws before any search.
            // Result code 49 is LDAP's invalidCredentials.
            var error = Assert.Throws<LdapException>(() => new MyLdapConnection(server.Connection("wrong")));
            Assert.Equal(49, error.ErrorCode);
            Assert.Equal("The supplied credential is invalid.", error.Message);
        }

        [Fact]
        public void WorkerAddsUpdatesAndDeletesEntries()
        {
            var profile = new Profile { ProfileName = "Ldap", DbConnectionMethod = DbConnectionMethod.Ldap };
            profile.RdoFolder.DefaultFolder = DefaultFolderType.Contacts;
            profile.InitStdFieldRelations();
            profile.DbLdap = server.Connection();
            // Only these four attributes are read and written; mail is not among them, so the
            // worker never touches it.
            profile.DbLdap.Fields = new[] { "cn", "sn", "givenName", "mail" }.Select(x => new LdapFieldProperties(x)).ToList();
            // a multi-valued attribute without a join separator is written as one value
            profile.DbLdap.Fields[1].AttributeType = LdapAttributeType.StringMultiValued;
            // New entries are named "cn=<value of the cn field>" under NewItemBaseDn with
            // objectClass inetOrgPerson.
            profile.DbLdap.NewItemRdnKeyword = "cn";
            profile.DbLdap.NewItemRdnField = "cn";
            profile.DbLdap.NewItemBaseDn = LdapServer.BaseDn;
            profile.DbLdap.NewItemObjectClass = "inetOrgPerson";
            // The DN is the primary key and is produced by the directory side, not taken from
            // Outlook.
            profile.PkProperties.PkIsAutoValue = true;
            profile.PkProperties.PrimaryKeyField = new DbFieldProperties { Name = DbLdapReader.DnFieldName, DataType = typeof(string).Name };
            foreach (var (outlook, ldap) in new[] { ("FullName", "cn"), ("LastName", "sn"), ("FirstName", "givenName") })
            {
                profile.StdFieldRelations.Single(x => x.OutlookField.FieldName == outlook).DbField = new DbFieldProperties { Name = ldap, DataType = typeof(string).Name };
            }
            // the RDN attribute is written for new entries only
            profile.StdFieldRelations.Single(x => x.OutlookField.FieldName == "FullName").ToDbBehaviour = TransmissionBehaviour.OnlyNew;

            // The program's sample item gives each text field its own name as value.
            var grace = "cn=Grace Hopper," + LdapServer.BaseDn;
            using (var worker = new DbLdapWorker(profile))
            {
                // The dummy item's FullName is "FullName", so the new entry's DN becomes
                // "cn=FullName,ou=people,dc=example,dc=org" and is written back into the row
                // passed by ref.
                var added = worker.NewRow();
                worker.Add(new OutlookDummyItem(), ref added);
                Assert.Equal("cn=FullName," + LdapServer.BaseDn, added[DbLdapReader.DnFieldName]);
                var updated = worker.NewRow();
                worker.Update(new OutlookDummyItem(), ref updated, grace);
                worker.Delete("cn=Alan Turing," + LdapServer.BaseDn);
            }

            // a name with a comma is escaped in the new entry's name
            profile.StdFieldRelations.Single(x => x.OutlookField.FieldName == "FullName").Transformer = new TransformerProperties
            {
                Selector = TransformerFactory.TransformerSelectors.Single(x => x.Index == (int)TransformerIndex.FormatStringTransformer),
                Parameter = new FormatStringParameter { FormatString = "Doe, {0}" },
            };
            // A second worker is needed so the profile with the transformer is read anew. The
            // added cn is "Doe, FullName", and its comma must be escaped in the DN.
            using (var worker = new DbLdapWorker(profile))
            {
                var added = worker.NewRow();
                worker.Add(new OutlookDummyItem(), ref added);
            }

            var table = new DataTable();
            new DbLdapReader(profile.DbLdap).FillDataTable(table, false);
            var rows = table.Rows.Cast<DataRow>().ToDictionary(x => (string)x[DbLdapReader.DnFieldName]);
            // The first added entry carries the dummy item's last and first names.
            Assert.Equal(new object[] { "LastName", "FirstName" }, new[] { rows["cn=FullName," + LdapServer.BaseDn]["sn"], rows["cn=FullName," + LdapServer.BaseDn]["givenName"] });
            // an update replaces the values, also of attributes that may hold several
            Assert.Equal(new object[] { "Grace Hopper", "LastName", "FirstName", "grace@example.org" }, new[] { rows[grace]["cn"], rows[grace]["sn"], rows[grace]["givenName"], rows[grace]["mail"] });
            Assert.False(rows.ContainsKey("cn=Alan Turing," + LdapServer.BaseDn));
            // The entry is looked up by its cn value, since its DN holds the escaped comma.
            Assert.Contains(rows.Values, x => (string)x["cn"] == "Doe, FullName");
        }
    }
}
