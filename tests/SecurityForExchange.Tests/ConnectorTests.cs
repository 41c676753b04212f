/*
 * Tests the connector end to end by building a RenviliaConnectorFacade over a private copy of the
 * configuration XML files, then changing those copies to put the server into a chosen state. The
 * constructor copies every file from the Configuration folder beside the test binaries into a new
 * temporary folder and points the configuration folder variable at it. Dispose removes that
 * folder. Each test edits a copy through Edit, builds a facade, and checks what the facade or its
 * SOLVENO client reports: the bases date, the single application problem, the possible problems,
 * the agent notices written to the console, and the statistics text.
 */
using System;
using System.IO;
using System.Linq;
using Common.Containers;
using Renvilia.Solveno.Integration;
using Xunit;

namespace SecurityForExchange.Tests
{
    public sealed class ConnectorTests : IDisposable
    {
        /// <summary>
        /// These are search and replacement fragments for DashboardBriefData.xml. Licence is the
        /// end of a true fully-functional flag. NotFullyFunctional turns that flag false and opens
        /// a LicenseStatus element, which each case closes. TicketFailed keeps the flag true and
        /// inserts a failed ticket refresh code after it.
        /// </summary>
        private const string Licence = "true</LicenseIsFullyFunctional>";
        private const string NotFullyFunctional = "false</LicenseIsFullyFunctional><LicenseStatus>";
        private const string TicketFailed = Licence + "<LastTicketRefreshCode>Failed</LastTicketRefreshCode>";

        /// <summary>
        /// Each test gets a new folder, because xUnit builds a new instance of the class for each
        /// test, so edits never carry over between tests.
        /// </summary>
        private readonly string _folder = Directory.CreateTempSubdirectory().FullName;

        public ConnectorTests()
        {
            foreach (var file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Configuration")))
            {
                File.Copy(file, Path.Combine(_folder, Path.GetFileName(file)));
            }
            // The variable is set only after every file has been copied, and before any test
            // builds a facade.
            Environment.SetEnvironmentVariable(CommonContainer.ConfigurationFolderVariable, _folder);
        }

        public void Dispose()
        {
            // Passing true removes the copied files with the folder, because Directory.Delete
            // throws on a folder that is not empty.
            Directory.Delete(_folder, true);
        }

        /// <summary>
        /// Because of params, the first case can pass no edits, which gives an empty array and
        /// expects the date from the shipped files. The second case removes Antivirus from the
        /// installed list, where XmlSerializer writes each list item as a string element, and
        /// expects a later date.
        /// </summary>
        [Theory]
        [InlineData("2026-12-08 03:00")]
        [InlineData("2026-12-09 21:00", "<string>Antivirus</string>", "")]
        public void ApplicationPropertiesGiveTheOlderBasesDateOfInstalledComponents(string basesDate, params string[] edits)
        {
            Edit("RenviliaDeploymentInformation.xml", edits);
            using var facade = new RenviliaConnectorFacade();
            Assert.Equal(DateTime.Parse(basesDate), facade.SolvenoClient.GetApplicationProperties().BasesDate);
        }

        [Theory]
        [InlineData("78f0d884", "<SqlServer />", "<SqlServer><State>Unavailable</State></SqlServer>")]
        [InlineData("e9f68bc5", "<TransportAntivirus />", "<TransportAntivirus><State>Disabled</State></TransportAntivirus>")]
        [InlineData("5e778c15", "<MailboxAntivirus />", "<MailboxAntivirus><State>WorkWithError</State></MailboxAntivirus>")]
        [InlineData("1e9b4c7d", "Antivirus</Type><IsConsistent>true", "Antivirus</Type><IsConsistent>false")]
        [InlineData("af543cce.* 5 hours", "Antispam</Type><LastUpdateResultCode>0</LastUpdateResultCode>", "Antispam</Type>")]
        [InlineData("1e9b4c7d", "0</LastUpdateResultCode><ExpiryPeriod>P7D", "1</LastUpdateResultCode><ExpiryPeriod>P7D")]
        [InlineData("7c3a5e9f.* 7 days", "<ExpiryPeriod>P7D", "<IsDatabaseExpired>true</IsDatabaseExpired><ExpiryPeriod>P7D")]
        [InlineData("5a1f07a4", Licence, NotFullyFunctional + "NoLicense</LicenseStatus>", "<Antispam />", "<Antispam><State>Disabled</State></Antispam>")]
        [InlineData("9b8a7c6d.* 2027-06-30", Licence, NotFullyFunctional + "ExpiredLicense</LicenseStatus>")]
        [InlineData("c8d2e6b1", Licence, NotFullyFunctional + "InvalidLicense</LicenseStatus>")]
        [InlineData("3d2e19a6", Licence, TicketFailed + "<LicenseStatus>ExpiredLicense</LicenseStatus>")]
        [InlineData("08de0f0b", Licence, TicketFailed + "<WillTicketExpireSoon>true</WillTicketExpireSoon>")]
        [InlineData("e2f4a6c8.* 2027-06-30", Licence, Licence + "<WillLicenseExpireSoon>true</WillLicenseExpireSoon>")]
        public void ApplicationProblemsReportTheStateOfTheServer(string problem, params string[] edits)
        {
            // In the NoLicense case Antispam is also disabled, yet only the licence problem is
            // expected. The two ticket cases keep the licence flag true, so ExpiredLicense there
            // gives 3d2e19a6 rather than 9b8a7c6d. A failed consistency check and a result code of
            // 1 both give 1e9b4c7d.
            Edit("DashboardBriefData.xml", edits);
            using var facade = new RenviliaConnectorFacade();
            // Assert.Single fails unless exactly one problem is reported, so the unedited file
            // must raise none and each case exactly one.
            var reported = Assert.Single(facade.SolvenoClient.GetApplicationProblems()).Problem;
            // The id and description are joined by a space, so a pattern such as 7c3a5e9f.* 7 days
            // checks both at once. Assert.Matches searches within the text, so the leading eight
            // hex digits only need to match the start of the id.
            Assert.Matches(problem, $"{reported.Id} {reported.Description}");
        }

        [Fact]
        public void PossibleProblemsHaveDistinctIdsWithTheProductsOwn()
        {
            using var facade = new RenviliaConnectorFacade();
            var ids = facade.GetPossibleApplicationProblems().Select(problem => problem.Id).Distinct().ToList();
            // Ids are made distinct before counting. Six come from the shared list in
            // SolvenoApplicationProblemsProviderBase, so the product-specific list must add ten
            // ids not already in it.
            Assert.Equal(16, ids.Count);
            // This is the id that the antispam update case above expects, with its 5 hours
            // description.
            Assert.Contains(new Guid("af543cce-4d29-49cf-ad4e-38190ec0613b"), ids);
        }

        /// <summary>
        /// The first refresh sets the baseline and writes nothing. After Antispam is disabled, the
        /// next refresh writes one agent line, and the one after writes nothing because nothing has
        /// changed again. Comparing the whole trimmed output for equality proves there is exactly
        /// one line.
        /// </summary>
        [Fact]
        public void RefreshTellsTheAgentOnceWhenComponentsChangeAndGoesOnWithoutState()
        {
            var output = new StringWriter();
            // Everything written to the console from here on, including agent notices and logged
            // errors, lands in this writer.
            Console.SetOut(output);
            using var facade = new RenviliaConnectorFacade();
            facade.RefreshInformation();
            Edit("DashboardBriefData.xml", "<Antispam />", "<Antispam><State>Disabled</State></Antispam>");
            facade.RefreshInformation();
            facade.RefreshInformation();
            Assert.Equal("SOLVENO agent: application changes reported", output.ToString().Trim());

            File.Delete(Path.Combine(_folder, "DashboardBriefData.xml"));
            // Without the file, gathering fails, but RefreshInformation catches the exception and
            // logs it to the redirected console instead of throwing it, so the later check finds
            // the message.
            facade.RefreshInformation();
            Assert.Contains("Information about the application was not gathered", output.ToString());
        }

        [Fact]
        public void StatisticsAreXmlOfTheirCounters()
        {
            using var facade = new RenviliaConnectorFacade();
            var client = facade.SolvenoClient;
            // Contains is used instead of equality, so only one counter per report is pinned and
            // the rest of the XML may differ.
            Assert.Contains("<InfectedObjects>41</InfectedObjects>", client.GetAntivirusStatistics());
            Assert.Contains("<DeletedObjects>12</DeletedObjects>", client.GetAntivirusDetailedStatistics());
            Assert.Contains("<SpamMessages>1377</SpamMessages>", client.GetAntispamStatistics());
            Assert.Contains("<BlockedMessages>1163</BlockedMessages>", client.GetAntispamDetailedStatistics());
        }

        /// <summary>
        /// Applies edits as search and replacement pairs, in order, so each pair sees the text left
        /// by earlier pairs, and Replace changes every occurrence. A search text that is not found
        /// changes nothing. An odd count throws when the last search has no replacement. No edits
        /// at all rewrites the file unchanged.
        /// </summary>
        private void Edit(string file, params string[] edits)
        {
            var path = Path.Combine(_folder, file);
            var text = File.ReadAllText(path);
            for (var i = 0; i < edits.Length; i += 2)
            {
                text = text.Replace(edits[i], edits[i + 1]);
            }
            File.WriteAllText(path, text);
        }
    }
}
