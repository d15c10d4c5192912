/*
 * Drives the program's core directly against a real SQLite file and files on disk. Each test
 * instance gets its own temporary folder, which the constructor creates and Dispose deletes.
 * contactsProfile points a profile's connection at crm.db in that folder, so database tests start
 * from an empty file. The helpers execute, run and rows send SQL over an open connection, bind
 * parameters in placeholder order and read the table back as one comparable string. Tests that
 * change AppSettings.Default put the old value back in finally, and the "Program state" collection
 * keeps them from running in parallel with other classes that share it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using OutlookSyncDb.Common;
using OutlookSyncDb.Data;
using OutlookSyncDb.SynchronizeAnalysis;
using OutlookSyncDb.SynchronizeProfile;
using TelteZa.SharedDb;
using TelteZa.TelFix;
using Xunit;

namespace OutlookSyncDb.Tests
{
    /// <summary>
    /// The core that every job rests on: the profile file, the SQL texts against a database, the transformers,
    /// phone-number formatting, the analyser's row hash and the command line.
    /// The database providers are the names of 003's App.config; this project's App.config registers them too.
    /// </summary>
    [Collection("Program state")]
    public class CoreModelTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so each test gets its own folder and its
        /// own crm.db. A GUID in "N" format has no hyphens.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "CoreModelTests-" + Guid.NewGuid().ToString("N"));

        public CoreModelTests()
        {
            Directory.CreateDirectory(folder);
        }

        /// <summary>
        /// If the delete fails with an IOException, the folder is left behind instead of failing a
        /// test that has already passed.
        /// </summary>
        public void Dispose()
        {
            try
            {
                Directory.Delete(folder, true);
            }
            catch (IOException)
            {
            }
        }

        [Fact]
        public void ProfileSavedAndLoadedKeepsItsSettingsAndEncryptsTheConnectionString()
        {
            // ProfilesPath is process-wide, so SaveToFile and LoadProfile use the test folder only
            // until the finally block restores it.
            string oldPath = AppSettings.Default.ProfilesPath;
            AppSettings.Default.ProfilesPath = folder;
            try
            {
                var profile = new Profile { ProfileName = "Contacts", Enabled = false, ProfileGroup = "Nightly" };
                profile.DbConnection.DbProvider = "System.Data.SQLite";
                // The plain connection string is set here, and the password in it must not appear
                // in the saved file.
                profile.DbConnection.ConnectionStringDecrypted = "Data Source=crm.db;Password=s3cret";
                profile.Table.TableOrView = new TableOrView { Name = "Contacts" };
                profile.PkProperties.PrimaryKeyField = new DbFieldProperties { Name = "Id" };
                profile.SyncProperties.Direction = SyncDirection.FromDbToOutlook;
                // A single relation with a transformer and parameter checks that nested and
                // derived parameter types survive saving.
                profile.StdFieldRelations.Add(new StdFieldRelation
                {
                    OutlookField = new StdFieldProperties { FieldName = "BusinessTelephoneNumber" },
                    DbField = new DbFieldProperties { Name = "Phone" },
                    HashBehaviour = HashBehaviour.OnlyDb,
                    Transformer = new TransformerProperties { Selector = selector(TransformerIndex.CanonicalNumberTransformer), Parameter = new TelFixParameter { OwnCountryCode = "41", HyphenWithSpace = true } },
                });
                profile.UserdefinedSqlCommands.DeleteCommand = "DELETE FROM Contacts WHERE Id = @PK@";
                // The file is named after ProfileName with the ".SyncProfile" extension in
                // ProfilesPath, as the path read below shows.
                profile.SaveToFile(false);

                string xml = File.ReadAllText(Path.Combine(folder, "Contacts.SyncProfile"));
                // Encryption is checked only by the absence of the password text in the XML.
                Assert.DoesNotContain("s3cret", xml);

                // Loading by name looks in the same ProfilesPath, so this reads back the file just
                // written.
                Profile loaded = Profile.LoadProfile("Contacts");
                Assert.Equal(profile.Uid, loaded.Uid);
                Assert.False(loaded.Enabled);
                Assert.Equal("Nightly", loaded.ProfileGroup);
                // The loaded profile must give back the original connection string after
                // decryption, even though the file does not contain it.
                Assert.Equal("Data Source=crm.db;Password=s3cret", loaded.DbConnection.ConnectionStringDecryptedResolved);
                Assert.Equal("System.Data.SQLite", loaded.DbConnection.DbProviderResolved);
                Assert.Equal("Contacts", loaded.Table.TableOrView.Name);
                Assert.Equal("Id", loaded.PkProperties.PrimaryKeyField.Name);
                Assert.Equal(SyncDirection.FromDbToOutlook, loaded.SyncProperties.Direction);
                Assert.Equal("DELETE FROM Contacts WHERE Id = @PK@", loaded.UserdefinedSqlCommands.DeleteCommandResolved);
                StdFieldRelation relation = Assert.Single(loaded.StdFieldRelations);
                // Comparing a tuple checks all three values in one assertion and shows them
                // together on failure.
                Assert.Equal(("BusinessTelephoneNumber", "Phone", HashBehaviour.OnlyDb), (relation.OutlookField.FieldName, relation.DbField.Name, relation.HashBehaviour));
                // IsType needs the exact type, so this fails if loading gives a base parameter or
                // another type instead of TelFixParameter.
                var telFix = Assert.IsType<TelFixParameter>(relation.Transformer.Parameter);
                Assert.Equal((int)TransformerIndex.CanonicalNumberTransformer, relation.Transformer.Selector.Index);
                Assert.Equal(("41", true), (telFix.OwnCountryCode, telFix.HyphenWithSpace));
                // ProfileFilePath must point at the file the profile was read from.
                Assert.Equal(Path.Combine(folder, "Contacts.SyncProfile"), loaded.ProfileFilePath);
            }
            finally
            {
                AppSettings.Default.ProfilesPath = oldPath;
            }
        }

        [Theory]
        [InlineData("System.Data.SqlServerCe.3.5", "@LastName")]
        [InlineData("System.Data.SQLite", "?")]
        public void SqlCommandsInsertUpdateAndDeleteTheRightRow(string provider, string lastNameInText)
        {
            // CustomerID is mapped to the primary key field, so the builder knows Id as a value
            // field as well as the key.
            Profile profile = contactsProfile(provider);
            profile.StdFieldRelations.Add(new StdFieldRelation { OutlookField = new StdFieldProperties { FieldName = "CustomerID" }, DbField = profile.PkProperties.PrimaryKeyField });
            // @Name@ marks a mapped field. LastName appears twice, so its value is bound twice.
            // The || concatenation and the multi-row VALUES below are SQLite syntax.
            profile.UserdefinedSqlCommands.InsertCommand = "INSERT INTO Contacts (Id, LastName, Phone, Note) VALUES (@Id@, @LastName@, @Phone@, 'n:' || @LastName@)";
            // @PK@ stands for the row's key and is bound through PkParameterName rather than a
            // field name.
            profile.UserdefinedSqlCommands.UpdateCommand = "UPDATE Contacts SET Phone = @Phone@, LastName = @LastName@ WHERE Id = @PK@";
            profile.UserdefinedSqlCommands.DeleteCommand = "DELETE FROM Contacts WHERE Id = @PK@";
            // GetFactory throws if the provider name is not registered in the configuration.
            DbProviderFactory factory = DbProviderFactories.GetFactory(profile.DbConnection.DbProviderResolved);
            using (DbConnection connection = factory.CreateConnection())
            {
                connection.ConnectionString = profile.DbConnection.ConnectionStringDecryptedResolved;
                connection.Open();
                // AUTOINCREMENT makes SQLite never reuse a key, even after its row is deleted; the
                // temporary row below relies on this.
                execute(connection, "CREATE TABLE Contacts (Id INTEGER PRIMARY KEY AUTOINCREMENT, LastName TEXT, Phone TEXT, Note TEXT, TempKey TEXT)");
                execute(connection, "INSERT INTO Contacts (Id, LastName, Phone) VALUES (1, 'Keep', '111'), (2, 'Other', '222')");

                // as SyncWorker reads the schema and makes the builder
                DbDataAdapter adapter = factory.CreateDataAdapter();
                // The select built from the profile is run only for its schema here.
                adapter.SelectCommand = connection.CreateCommand();
                adapter.SelectCommand.CommandText = SqlCmdTextBuilder.GetSelectCmdMainTable(profile);
                // With AddWithKey, FillSchema also sets the primary key of the DataTable from the
                // table.
                adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                var schema = new DataTable();
                adapter.FillSchema(schema, SchemaType.Source);
                var builder = new SqlCmdTextBuilder(profile, schema);
                // The user-defined insert must contain the provider's placeholder form in place of
                // @LastName@.
                Assert.Contains(lastNameInText, builder.UserdefinedInsertCommand);
                // One entry per placeholder in text order, so LastName appears at both its
                // positions and run binds it twice.
                Assert.Equal(new[] { "Id", "LastName", "Phone", "LastName" }, builder.UserdefinedInsertParameterList.Values);

                // Id is given explicitly as 7; the values are keyed by field name, as in the
                // parameter list.
                var values = new Dictionary<string, object> { ["Id"] = 7L, ["LastName"] = "Smith", ["Phone"] = "333" };
                run(connection, factory, builder, builder.UserdefinedInsertCommand, builder.UserdefinedInsertParameterList, values);
                values = new Dictionary<string, object> { ["PK"] = 7L, ["LastName"] = "Smythe", ["Phone"] = "444" };
                // The update finds row 7 through PK and changes LastName and Phone only.
                run(connection, factory, builder, builder.UserdefinedUpdateCommand, builder.UserdefinedUpdateParameterList, values);
                // Each row is "Id LastName Phone Note", joined with "|". Row 7 keeps Note
                // "n:Smith" from the insert, because the update does not touch Note.
                Assert.Equal("1 Keep 111 |2 Other 222 |7 Smythe 444 n:Smith", rows(connection));

                // The user-defined delete and the builder's own DeleteCmdText each take only the
                // key. Row 2 and then row 7 must each be exactly one row deleted.
                run(connection, factory, builder, builder.UserdefinedDeleteCommand, new SortedList<int, string> { [0] = "PK" }, new Dictionary<string, object> { ["PK"] = 2L });
                run(connection, factory, builder, builder.DeleteCmdText, new SortedList<int, string> { [0] = "PK" }, new Dictionary<string, object> { ["PK"] = 7L });
                Assert.Equal("1 Keep 111 ", rows(connection));

                // a table whose key the database assigns: a temporary row marked with the profile's TempText
                execute(connection, builder.InsertTempCmdText);
                // The temporary row is read back through the builder's SelectTempCmdText.
                var temp = new DataTable();
                adapter.SelectCommand.CommandText = builder.SelectTempCmdText;
                adapter.Fill(temp);
                // Rows 1, 2 and 7 have existed, so AUTOINCREMENT gives the temporary row 8. Id 7
                // is not reused even though it was deleted.
                Assert.Equal(8L, Convert.ToInt64(((DataRow)Assert.Single(temp.Rows))["Id"]));
                // Deleting the temporary row must leave only row 1.
                execute(connection, builder.DeleteTempCmdText);
                Assert.Equal("1 Keep 111 ", rows(connection));
            }
        }

        [Fact]
        public void EachTransformerConvertsBothWaysAsItsParameterSays()
        {
            var factory = new TransformerFactory(new Profile());
            // both checks that a value pair converts exactly in each direction. oneWay takes
            // separate inputs for each direction, for transformers that change only one way or are
            // not inverses.
            void both(TransformerIndex index, BaseParameter parameter, object outlookValue, object dbValue)
            {
                ITransformer transformer = factory.GetTransformer(new TransformerProperties { Selector = selector(index), Parameter = parameter });
                Assert.Equal(dbValue, transformer.FromOutlookToDbValue(outlookValue));
                Assert.Equal(outlookValue, transformer.FromDbToOutlookValue(dbValue));
            }
            void oneWay(TransformerIndex index, BaseParameter parameter, object toDbIn, object toDbOut, object toOutlookIn, object toOutlookOut)
            {
                ITransformer transformer = factory.GetTransformer(new TransformerProperties { Selector = selector(index), Parameter = parameter });
                Assert.Equal(toDbOut, transformer.FromOutlookToDbValue(toDbIn));
                Assert.Equal(toOutlookOut, transformer.FromDbToOutlookValue(toOutlookIn));
            }

            var day = new DateTime(2024, 3, 5, 8, 6, 0);
            // h_mm puts hours before the decimal point and minutes as two decimals: 8:06 becomes
            // 8.06.
            both(TransformerIndex.DateToNumberTransformer, new DateToNumberParameter { Method = DateToNumberMethod.h_mm }, new DateTime(1, 1, 1, 8, 6, 0), 8.06);
            // yyyMMdd writes the year minus 1800 as three digits: 2024-03-05 gives 224 and 0305,
            // so 2240305, and 1985-06-11 gives 1850611.
            both(TransformerIndex.DateToNumberTransformer, new DateToNumberParameter { Method = DateToNumberMethod.yyyMMdd }, day.Date, 2240305);
            both(TransformerIndex.DateToNumberTransformer, new DateToNumberParameter { Method = DateToNumberMethod.yyyMMdd }, new DateTime(1985, 6, 11), 1850611);
            both(TransformerIndex.DateToNumberTransformer, new DateToNumberParameter { Method = DateToNumberMethod.yyyyMMdd }, day.Date, 20240305);
            // hmmss drops the leading zero of the hour: 08:06:30 becomes 80630.
            both(TransformerIndex.DateToNumberTransformer, new DateToNumberParameter { Method = DateToNumberMethod.hmmss }, new DateTime(1, 1, 1, 8, 6, 30), 80630);
            // Midnight UTC on 2024-03-05 is 64 days after 2024-01-01 (1704067200), so 1704067200 +
            // 64 × 86400 = 1709596800 seconds, returned as a long.
            both(TransformerIndex.DateToNumberTransformer, new DateToNumberParameter { Method = DateToNumberMethod.unix_timestamp_utc }, new DateTime(2024, 3, 5, 0, 0, 0, DateTimeKind.Utc), 1709596800L);
            // With ReverseDirection, the factor divides on the way to the database: 90 / 60 = 1.5.
            // Without it, the factor multiplies: 1.5 × 60 = 90.
            both(TransformerIndex.FactorTransformer, new FactorParameter { Factor = 60, ReverseDirection = true }, 90m, 1.5m);
            both(TransformerIndex.FactorTransformer, new FactorParameter { Factor = 60 }, 1.5m, 90m);
            both(TransformerIndex.DateToStringTransformer, new DateToStringParameter { FormatString = "yyyy-MM-dd HH:mm" }, day, "2024-03-05 08:06");
            var indexes = new List<IndexString> { new IndexString { Index = 1, Text = "high" }, new IndexString { Index = 2, Text = "low" } };
            // Index 2 maps to "low". With ReverseDirection, text goes to the database as its
            // index, so "high" becomes 1.
            both(TransformerIndex.IndexToStringTransformer, new IndexToStringParameter { Indexes = indexes }, 2, "low");
            both(TransformerIndex.IndexToStringTransformer, new IndexToStringParameter { Indexes = indexes, ReverseDirection = true }, "high", 1);
            // With SetNoTextMachToZero, an unknown index (9) gives null in the database and an
            // unknown text ("none") gives 0 in Outlook.
            oneWay(TransformerIndex.IndexToStringTransformer, new IndexToStringParameter { Indexes = indexes, SetNoTextMachToZero = true }, 9, null, "none", 0);
            // Trimming applies only towards the database, so " b " passes to Outlook unchanged.
            oneWay(TransformerIndex.TrimTransformer, new TrimParameter { Method = TrimMethod.TrimEnd, Direction = TransformDirection.ToDb }, " a ", " a", " b ", " b ");
            oneWay(TransformerIndex.TrimTransformer, new TrimParameter { Method = TrimMethod.TrimStart, Direction = TransformDirection.Both }, " a ", "a ", " b ", "b ");
            // Doubled braces are literal as in string.Format. In reverse, the value is taken out
            // of "tel:{0}", so "tel:12" gives "12".
            both(TransformerIndex.FormatStringTransformer, new FormatStringParameter { FormatString = "Nr. {0} {{x}}" }, "12", "Nr. 12 {x}");
            both(TransformerIndex.FormatStringTransformer, new FormatStringParameter { FormatString = "tel:{0}", ReverseDirection = true }, "tel:12", "12");
            // GetRight keeps the last 3 characters, and only towards the database.
            oneWay(TransformerIndex.CutTextTransformer, new CutParameter { Method = CutMethod.GetRight, Direction = TransformUniDirection.ToDb, Length = 3 }, "abcdef", "def", "abcdef", "abcdef");
            oneWay(TransformerIndex.CutTextTransformer, new CutParameter { Method = CutMethod.GetLeft, Direction = TransformUniDirection.ToOutlook, Length = 2 }, "abcdef", "abcdef", "abcdef", "ab");
            var local = new DateTime(2024, 7, 1, 12, 0, 0, DateTimeKind.Local);
            // The expected value comes from ToUniversalTime on the same machine, so the test holds
            // in any time zone.
            both(TransformerIndex.DateToUtcTransformer, new DateToUtcParameter { Direction = TransformUniDirection.ToDb }, local, local.ToUniversalTime());
            both(TransformerIndex.DateToUtcTransformer, new DateToUtcParameter { Direction = TransformUniDirection.ToOutlook }, local.ToUniversalTime(), local);
            // Only the first match is kept: "Room 12b" gives "12". Towards Outlook the value is
            // unchanged.
            oneWay(TransformerIndex.RegexMatchTransformer, new RegexMatchParameter { Pattern = @"\d+", DefaultValue = "0", OneWayDirection = TransformUniDirection.ToDb }, "Room 12b", "12", "Room 12b", "Room 12b");
            // The value has no match because it starts with a digit, even with IgnoreCase, so
            // DefaultValue "none" is returned.
            oneWay(TransformerIndex.RegexMatchTransformer, new RegexMatchParameter { Pattern = "^[a-z]+", IgnoreCase = true, DefaultValue = "none", OneWayDirection = TransformUniDirection.ToOutlook }, "12", "12", "1Abc", "none");
            // Every run of whitespace becomes one "-", and only towards Outlook.
            oneWay(TransformerIndex.RegexReplaceTransformer, new RegexReplaceParameter { Pattern = @"\s+", Replacement = "-", OneWayDirection = TransformUniDirection.ToOutlook }, "a  b", "a  b", "a  b c", "a-b-c");
            // The German name goes to the database as its two-letter code; in reverse, the code
            // goes to the database as the English name.
            both(TransformerIndex.CountryCodeTransformer, new CountryCodeParameter { Language = CountryCodeLanguage.De }, "Schweiz", "CH");
            both(TransformerIndex.CountryCodeTransformer, new CountryCodeParameter { Language = CountryCodeLanguage.En, ReverseDirection = true }, "DE", "Germany");
            // An unknown name gets DefaultCountryCode "XX" in the database, while an unknown code
            // "QQ" goes to Outlook unchanged.
            oneWay(TransformerIndex.CountryCodeTransformer, new CountryCodeParameter { Language = CountryCodeLanguage.En, DefaultCountryCode = "XX" }, "Atlantis", "XX", "QQ", "QQ");
            var lookup = new List<StringLookupItem> { new StringLookupItem { Key = "M", Value = "Mr." }, new StringLookupItem { Key = "F", Value = "Ms." } };
            // Lookup maps Key to Value on the way to the database, and ReverseDirection swaps
            // them.
            both(TransformerIndex.StringToStringTransformer, new StringToStringParameter { LookupItems = lookup }, "F", "Ms.");
            both(TransformerIndex.StringToStringTransformer, new StringToStringParameter { LookupItems = lookup, ReverseDirection = true }, "Mr.", "M");
            // The stylesheet wraps the root element's text in an element named by {0}, which
            // string.Format fills with "db" or "ol". For example, "<ol>x</ol>" becomes
            // "<db>x</db>".
            const string xslt = "<xsl:stylesheet version='1.0' xmlns:xsl='http://www.w3.org/1999/XSL/Transform'><xsl:output omit-xml-declaration='yes'/>"
                + "<xsl:template match='/'><{0}><xsl:value-of select='/*'/></{0}></xsl:template></xsl:stylesheet>";
            oneWay(TransformerIndex.XsltTransformer, new XsltParameter { XsltToDb = string.Format(xslt, "db"), XsltToOutlook = string.Format(xslt, "ol") }, "<ol>x</ol>", "<db>x</db>", "<db>y</db>", "<ol>y</ol>");
        }

        [Fact]
        public void TransformersThatUseTheProfileReadItsSettingsAndDatabase()
        {
            Profile profile = contactsProfile("System.Data.SQLite");
            // The substitution Source=Outlook is what the %Source% marker below is replaced with.
            profile.TextSubstitutions.Add(new TextSubstitution { Name = "Source", Value = "Outlook" });
            DbProviderFactory dbFactory = DbProviderFactories.GetFactory(profile.DbConnection.DbProviderResolved);
            // The Countries table is created and the connection disposed before any transformer is
            // built, so the lookups read it from the file.
            using (DbConnection connection = dbFactory.CreateConnection())
            {
                connection.ConnectionString = profile.DbConnection.ConnectionStringDecryptedResolved;
                connection.Open();
                execute(connection, "CREATE TABLE Countries (Name TEXT, Code TEXT); INSERT INTO Countries VALUES ('Germany', 'DE'), ('France', 'FR')");
            }
            var factory = new TransformerFactory(profile);
            // Each transformer is built by the factory that holds this profile, so it sees the
            // profile's substitutions and connection.
            ITransformer get(TransformerIndex index, BaseParameter parameter) =>
                factory.GetTransformer(new TransformerProperties { Selector = selector(index), Parameter = parameter });

            ITransformer constant = get(TransformerIndex.ConstantStringTransformer, new ConstantStringParameter { Value = "from %Source%" });
            // A constant gives the same resolved text in both directions, whatever the input.
            Assert.Equal(("from Outlook", "from Outlook"), (constant.FromOutlookToDbValue("x"), constant.FromDbToOutlookValue("y")));
            // Each #md5Hex(x)# is replaced by SecurityHelper.GetMD5Hash of its argument, and the
            // "-" between them is kept.
            Assert.Equal(SecurityHelper.GetMD5Hash("a", false) + "-" + SecurityHelper.GetMD5Hash("b", false), profile.GetResolvedValue("#md5Hex(a)#-#md5Hex(b)#", false));

            ITransformer lookup = get(TransformerIndex.LookupTableTransformer, new DbLookupTableParameter { TableNameOrSelectStatement = "Countries", KeyFieldName = "Name", ReturnFieldName = "Code" });
            // KeyFieldName is looked up and ReturnFieldName returned: "France" goes to the
            // database as "FR". The way back maps "DE" to "Germany".
            Assert.Equal(("FR", "Germany"), (lookup.FromOutlookToDbValue("France"), lookup.FromDbToOutlookValue("DE")));
            // With IsSelectStatement, the text is run as a query instead of being read as a table
            // name, and ReverseDirection swaps key and return value.
            ITransformer reverse = get(TransformerIndex.LookupTableTransformer, new DbLookupTableParameter { IsSelectStatement = true, TableNameOrSelectStatement = "SELECT Name, Code FROM Countries", KeyFieldName = "Name", ReturnFieldName = "Code", ReverseDirection = true });
            Assert.Equal(("Germany", "FR"), (reverse.FromOutlookToDbValue("DE"), reverse.FromDbToOutlookValue("France")));

            // first transformer first on the way to the database, last first on the way back; inactive ones skipped
            var cascade = new CascadeParameter();
            cascade.TransformerList.Add(new CascadeTransformerParameterItem { TransformerProperties = new TransformerProperties { Selector = selector(TransformerIndex.TrimTransformer), Parameter = new TrimParameter { Direction = TransformDirection.Both } } });
            cascade.TransformerList.Add(new CascadeTransformerParameterItem { TransformerProperties = new TransformerProperties { Selector = selector(TransformerIndex.FormatStringTransformer), Parameter = new FormatStringParameter { FormatString = "[{0}]" } } });
            cascade.TransformerList.Add(new CascadeTransformerParameterItem { Active = false, TransformerProperties = new TransformerProperties { Selector = selector(TransformerIndex.ConstantStringTransformer), Parameter = new ConstantStringParameter { Value = "never" } } });
            ITransformer chain = get(TransformerIndex.CascadeTransformer, cascade);
            // Towards the database, "  a b " is trimmed to "a b" and then formatted as "[a b]". On
            // the way back, "[ a b ]" loses the brackets to give " a b ", which is then trimmed to
            // "a b". The inactive constant never runs.
            Assert.Equal(("[a b]", "a b"), (chain.FromOutlookToDbValue("  a b "), chain.FromDbToOutlookValue("[ a b ]")));

            ITransformer random = get(TransformerIndex.RandomValueTransformer, new RandomValueParameter { Kind = RandomValueType.GUID });
            // Two calls must give different values, and the value towards Outlook must parse as a
            // GUID.
            Assert.NotEqual(random.FromOutlookToDbValue(null), random.FromOutlookToDbValue(null));
            Assert.True(Guid.TryParse((string)random.FromDbToOutlookValue(null), out _));
            ITransformer now = get(TransformerIndex.VariableValueTransformer, new VariableValueParameter { Kind = VariableValueType.CurrentTime });
            // The window of a minute either side allows for test timing.
            Assert.InRange((DateTime)now.FromOutlookToDbValue(null), DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
        }

        [Fact]
        public void TelFixFormatsNumbersAsItsSettingsSay()
        {
            var factory = new TransformerFactory(new Profile());
            // This helper always calls FromOutlookToDbValue, so the parameter's Direction decides
            // which formatting it gets.
            string toDb(TelFixParameter parameter, string number) =>
                (string)factory.GetTransformer(new TransformerProperties { Selector = selector(TransformerIndex.CanonicalNumberTransformer), Parameter = parameter }).FromOutlookToDbValue(number);

            // A leading trunk 0 is read with own country 49: "030" becomes area 30, and the
            // extension keeps its hyphen.
            Assert.Equal("+49 30 1234567-89", toDb(new TelFixParameter { OwnCountryCode = "49" }, "030 1234567-89"));
            // "(0)" after the country code is dropped. Delimiter "/" with HyphenWithSpace gives "
            // / " before the extension.
            Assert.Equal("+49 30 1234567 / 89", toDb(new TelFixParameter { OwnCountryCode = "49", SubscriberExtensionDelimiter = "/", HyphenWithSpace = true }, "+49 (0)30 1234567-89"));
            // E.164 gives "+" and digits only, with no spaces or separators.
            Assert.Equal("+49301234567", toDb(new TelFixParameter { OwnCountryCode = "49", E164Format = true }, "+49 (0)30 / 123 45 67"));
            // A number without an area code gets OwnAreaCode: "7654321" becomes +43 1 7654321.
            Assert.Equal("+43 1 7654321", toDb(new TelFixParameter { OwnCountryCode = "43", OwnAreaCode = "1" }, "7654321"));
            // A number no longer than MaxExtensionNumberLength is an extension of the own main
            // number. "123" becomes 555000-123, and area "089" loses its 0.
            Assert.Equal("+49 89 555000-123", toDb(new TelFixParameter { OwnCountryCode = "49", OwnAreaCode = "089", OwnMainCompanyNumber = "555000", MaxExtensionNumberLength = 4 }, "123"));
            // The Swiss area code 1 becomes 44 only with ChangeSwissAreaCode1To44; the next line
            // shows it kept without the flag.
            Assert.Equal("+41 44 2345678", toDb(new TelFixParameter { OwnCountryCode = "49", ChangeSwissAreaCode1To44 = true }, "0041 1 2345678"));
            Assert.Equal("+41 1 2345678", toDb(new TelFixParameter { OwnCountryCode = "49" }, "0041 1 2345678"));
            // The prefix "9" is removed before parsing.
            Assert.Equal("+49 30 1234567", toDb(new TelFixParameter { OwnCountryCode = "49", IgnoreThisPrefix = "9" }, "9 030 1234567"));
            // Dialing control characters such as ",,12" are kept only with
            // ReturnDialingControlChars; without the flag they are dropped.
            Assert.Equal("+49 30 1234567,,12", toDb(new TelFixParameter { OwnCountryCode = "49", ReturnDialingControlChars = true }, "030 1234567,,12"));
            Assert.Equal("+49 30 1234567", toDb(new TelFixParameter { OwnCountryCode = "49" }, "030 1234567,,12"));
            // A leading "33" without "+" or "00" is read as a country code only with this flag.
            Assert.Equal("+33 1 23456789", toDb(new TelFixParameter { OwnCountryCode = "49", ParseWithoutInternationalPrefixToo = true }, "33 1 23456789"));
            // a number whose area code can't be told is kept as it came when only warning-free results count
            Assert.Equal("1234567", toDb(new TelFixParameter { OwnCountryCode = "49", ParseOnlyWithoutWarnings = true }, "1234567"));
            // Input that cannot be parsed is returned unchanged.
            Assert.Equal("not a number", toDb(new TelFixParameter { OwnCountryCode = "49" }, "not a number"));
            // the other direction: digits only, national for the own country, international otherwise
            var digits = new TelFixParameter { OwnCountryCode = "49", Direction = TransformDirection.ToOutlook, OnlyDigitsInReverseDirection = true };
            // With ToOutlook and OnlyDigitsInReverseDirection, the own country becomes national
            // with a leading 0, and other countries get "00" and the country code.
            Assert.Equal("0301234567", toDb(digits, "+49 30 1234567"));
            Assert.Equal("0041442345678", toDb(digits, "+41 44 2345678"));

            // the default transformer formats with the program's settings
            ParseSettings oldSettings = AppSettings.Default.TelFixParseSettings;
            // The default transformer reads these program-wide settings, and finally puts the old
            // ones back.
            AppSettings.Default.TelFixParseSettings = new ParseSettings { OwnCountryCode = "44", OwnAreaCode = "20", HyphenWithSpace = true };
            try
            {
                ITransformer byDefault = factory.GetTransformer(new TransformerProperties { Selector = selector(TransformerIndex.CanonicalNumberDefaultTransformer), Parameter = new TelFixDefaultParameter { Direction = TransformDirection.Both } });
                // With HyphenWithSpace from the settings, the extension separator becomes " - ";
                // the own area 20 is added to the local number.
                Assert.Equal("+44 20 7946000 - 12", byDefault.FromOutlookToDbValue("7946000-12"));
            }
            finally
            {
                AppSettings.Default.TelFixParseSettings = oldSettings;
            }
        }

        [Fact]
        public void RowHashChangesWithAMappedFieldOnly()
        {
            Profile profile = contactsProfile("System.Data.SQLite");
            // Index 1 is the Phone relation in contactsProfile's order (LastName, Phone, Body), so
            // Phone stops counting for the database row hash.
            profile.StdFieldRelations[1].HashBehaviour = HashBehaviour.OnlyOutlook;
            // A user field relation for Rating adds the Rating column to the hash.
            profile.UserFieldRelations.Add(new UserFieldRelation { OutlookField = new UserFieldProperties { Name = "Rating" }, DbField = new DbFieldProperties { Name = "Rating" } });
            var table = new DataTable();
            foreach (string column in new[] { "Id", "LastName", "Phone", "Note", "Rating" })
            {
                table.Columns.Add(column, typeof(string));
            }
            DataRow row = table.Rows.Add("1", "Smith", "333", "a note", "5");
            var analyzer = new Analyzer(profile);
            // Only mapped database fields that count for the database side go into the hash:
            // LastName and Rating. Note has no relation, and the Body relation has no database
            // field.
            int hash = analyzer.GetDataRowHashCode(row);

            // A second row with the same values gives the same hash, so the hash depends on values
            // and not on the row object.
            Assert.Equal(hash, analyzer.GetDataRowHashCode(table.Rows.Add("1", "Smith", "333", "a note", "5")));
            Assert.Equal(hash, analyzer.GetDataRowHashCode(table.Rows.Add("1", "Smith", "333", "another note", "5")));
            // Changing Phone leaves the hash unchanged because of OnlyOutlook above.
            Assert.Equal(hash, analyzer.GetDataRowHashCode(table.Rows.Add("1", "Smith", "999", "a note", "5")));
            Assert.NotEqual(hash, analyzer.GetDataRowHashCode(table.Rows.Add("1", "Smyth", "333", "a note", "5")));
            // A null LastName must hash differently from "Smith".
            Assert.NotEqual(hash, analyzer.GetDataRowHashCode(table.Rows.Add("1", null, "333", "a note", "5")));
            Assert.NotEqual(hash, analyzer.GetDataRowHashCode(table.Rows.Add("1", "Smith", "333", "a note", "4")));

            // a transformer setting that changes the value changes the hash; settings left off keep the stored hashes
            Assert.NotEqual(new TelFixParameter { OwnCountryCode = "49" }.GetHashCodeForAnalyser(), new TelFixParameter { OwnCountryCode = "49", E164Format = true }.GetHashCodeForAnalyser());
            // The exact ToString text is fixed, abbreviations and order included, so any change to
            // the listed settings shows up here.
            Assert.Equal("CSAC1T44=False, D=Both, HWS=False, ITP=, MWNL=0, OAC=, OCC=49, OMCN=, PWIPT=False, RDCC=False, SED=-, POWW=False", new TelFixParameter { OwnCountryCode = "49" }.ToString());
        }

        [Fact]
        public void CommandLineKeepsTheCommandAndOptionBeforeTheTarget()
        {
            // The command comes first and the target kind with its name follows: "/profile X"
            // selects profile X.
            ProfileSelection reset = ProfileSelection.GetFromArgs(new[] { "/resetics", "/profile", "X" });
            Assert.Equal((SelectionCommand.ResetIcs, SelectionKind.Profile, "X"), (reset.Command, reset.Kind, reset.ProfileName));
            // A suffix on the command, "-notnew", becomes the option, while the command stays
            // Sync.
            ProfileSelection notNew = ProfileSelection.GetFromArgs(new[] { "/sync-notnew", "/group", "G" });
            Assert.Equal((SelectionCommand.Sync, SyncOption.NotNew, SelectionKind.Group, "G"), (notNew.Command, notNew.Option, notNew.Kind, notNew.GroupName));
        }

        /// <summary>
        /// A profile on a SQLite file in the test folder: table Contacts keyed by Id, LastName and Phone mapped.
        /// </summary>
        private Profile contactsProfile(string provider)
        {
            var profile = new Profile { ProfileName = "Contacts" };
            profile.DbConnection.DbProvider = provider;
            // The database is crm.db in this test's own folder, so each test starts with an empty
            // file.
            profile.DbConnection.ConnectionStringDecrypted = "Data Source=" + Path.Combine(folder, "crm.db");
            profile.Table.TableOrView = new TableOrView { Name = "Contacts" };
            profile.PkProperties.PrimaryKeyField = new DbFieldProperties { Name = "Id" };
            // TempKey is the column the temporary-row commands use when the database assigns the
            // key.
            profile.PkProperties.TempKeyField = new DbFieldProperties { Name = "TempKey" };
            profile.StdFieldRelations.Add(new StdFieldRelation { OutlookField = new StdFieldProperties { FieldName = "LastName" }, DbField = new DbFieldProperties { Name = "LastName" } });
            profile.StdFieldRelations.Add(new StdFieldRelation { OutlookField = new StdFieldProperties { FieldName = "BusinessTelephoneNumber" }, DbField = new DbFieldProperties { Name = "Phone" } });
            // The Body relation has no database field, so no column of the tests is mapped to it.
            profile.StdFieldRelations.Add(new StdFieldRelation { OutlookField = new StdFieldProperties { FieldName = "Body" } });
            return profile;
        }

        private static TransformerSelector selector(TransformerIndex index)
        {
            // Single throws if no selector, or more than one, has this index.
            return TransformerFactory.TransformerSelectors.Single(x => x.Index == (int)index);
        }

        /// <summary>
        /// Adds one parameter per placeholder of the list, in its order, as SyncWorker does, and runs the command.
        /// </summary>
        private static void run(DbConnection connection, DbProviderFactory factory, SqlCmdTextBuilder builder, string text, SortedList<int, string> placeholders, Dictionary<string, object> values)
        {
            using (DbCommand command = connection.CreateCommand())
            {
                command.CommandText = text;
                // A SortedList enumerates in key order, which keeps positional "?" parameters in
                // placeholder order.
                foreach (KeyValuePair<int, string> placeholder in placeholders)
                {
                    DbParameter parameter = factory.CreateParameter();
                    // "PK" stands for the key's parameter name; any other entry is a field name
                    // that the builder turns into a parameter name.
                    string name = placeholder.Value == "PK" ? builder.PkParameterName : builder.GetParameterName(placeholder.Value);
                    // A name already added, such as the second LastName in the insert, gets its
                    // key appended so parameter names stay unique.
                    parameter.ParameterName = command.Parameters.Contains(name) ? name + placeholder.Key : name;
                    // A placeholder with no entry in values throws KeyNotFoundException.
                    parameter.Value = values[placeholder.Value];
                    command.Parameters.Add(parameter);
                }
                // Each command must affect exactly one row; a wrong key or a missing bind shows
                // here as 0.
                Assert.Equal(1, command.ExecuteNonQuery());
            }
        }

        private static void execute(DbConnection connection, string text)
        {
            using (DbCommand command = connection.CreateCommand())
            {
                command.CommandText = text;
                // The affected row count is ignored, which suits DDL and statements that touch
                // several rows.
                command.ExecuteNonQuery();
            }
        }

        private static string rows(DbConnection connection)
        {
            using (DbCommand command = connection.CreateCommand())
            {
                // Ordering by Id makes the text stable to compare.
                command.CommandText = "SELECT Id, LastName, Phone, Note FROM Contacts ORDER BY Id";
                using (DbDataReader reader = command.ExecuteReader())
                {
                    var result = new List<string>();
                    while (reader.Read())
                    {
                        // A null column prints as empty, so a row without Note ends in a space, as
                        // in "1 Keep 111 ".
                        result.Add($"{reader[0]} {reader[1]} {reader[2]} {reader[3]}");
                    }
                    return string.Join("|", result);
                }
            }
        }
    }
}
