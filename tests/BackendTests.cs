using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Dalnerix.BI.sPrint.Integration.Models;
using Xunit;

namespace Dalnerix.BI.sPrint.Integration.Tests
{
    /// <summary>
    /// The jobs through the proxies, on the stand-in backend in stubs/installation.
    /// </summary>
    public class BackendTests
    {
        /// <summary>
        /// Going four levels up from AppContext.BaseDirectory lands on the repository root when the
        /// test binaries sit in tests/bin/&lt;configuration&gt;/&lt;framework&gt;.
        /// </summary>
        private static readonly string InstallationPath = Path.GetFullPath(
            Path.Combine(AppContext.BaseDirectory, "..", "..", "..", "..", "stubs", "installation"));

        private static readonly SPrintInstallation Installation = new SPrintInstallation(InstallationPath);
        private static readonly ClientInfo Client = new ClientInfo(UniqueName.DMS, "Tests", "en-US");
        private static readonly LicenseInfo License = new LicenseInfo(LicenseServerType.WebApi, "localhost", null);

        /// <summary>
        /// id comes before since in the text, which is the order the preview test expects
        /// GetParameters to return.
        /// </summary>
        private static readonly byte[] Report =
            Encoding.UTF8.GetBytes("select * from orders where id = @id and day > @since");

        /// <summary>
        /// Only the parameters are set; the other two arguments stay null.
        /// </summary>
        private static PackageModification Modification(params DocumentParameter[] parameters)
        {
            return new PackageModification(null, parameters, null);
        }

        [Fact]
        public void FindingTheBackend_FollowsCurrentVersionAndFailsWithoutAnAssembly()
        {
            // A fresh folder named by a GUID keeps parallel or repeated runs apart; v2 gets an
            // empty integration-dll folder.
            string installation = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            string version = Path.Combine(installation, "v2");
            Directory.CreateDirectory(Path.Combine(version, "integration-dll"));
            try
            {
                var logger = new ListLogger();
                // With no current-version.json in the new folder, launching is expected to throw
                // FileNotFoundException.
                Assert.Throws<FileNotFoundException>(() =>
                    new SPrintForceLauncher(new SPrintInstallation(installation), Client, logger).LaunchSPrint());

                string json = "{ \"currentVersionPath\": \"" + Path.Combine(InstallationPath, "baseVersion")
                    .Replace("\\", "\\\\") + "\" }";
                File.WriteAllText(Path.Combine(installation, "current-version.json"), json);
                new SPrintForceLauncher(new SPrintInstallation(installation), Client, logger).LaunchSPrint();
                // The logger is shared with the failed attempt above, so a single line also shows
                // that the failed launch logged nothing.
                Assert.Single(logger.Lines);

                // Now the version file exists but names v2, whose integration-dll folder is empty,
                // so the launch is again expected to throw.
                File.WriteAllText(Path.Combine(installation, "current-version.json"),
                    "{ \"currentVersionPath\": \"" + version.Replace("\\", "\\\\") + "\" }");
                Assert.Throws<FileNotFoundException>(() =>
                    new SPrintForceLauncher(new SPrintInstallation(installation), Client, logger).LaunchSPrint());
            }
            finally
            {
                // Deleted recursively in finally, so the temporary installation is removed even
                // when an assertion fails.
                Directory.Delete(installation, true);
            }
        }

        [Fact]
        public void Launcher_ReachesTheBackend()
        {
            var logger = new ListLogger();

            new SPrintForceLauncher(Installation, Client, logger).LaunchSPrint();

            // The one logged line must contain the client's display name, Tests.
            Assert.Contains("Tests", Assert.Single(logger.Lines));
        }

        [Fact]
        public async Task Editor_SavesThroughTheCallbackAndKeepsTheConnection()
        {
            var connection = new DatabaseConnectionInfo("localhost", 5432, 10, 30, null,
                DatabaseConnectionType.PostgreSql, new DatabaseCredentials("user", "secret"), "orders");
            byte[] saved = null;
            // The report and logger are left out, so this editor starts with no report.
            var editor = new SPrintDocumentEditor(Installation, Client, License, "r1", "u1",
                report => { saved = report; return Task.FromResult(true); });

            // Opening a new report must both call the save callback and make the connection show
            // up in GetConnections.
            OperationResult result = await editor.OpenEditorNewReport(connection);

            Assert.True(result.Result);
            Assert.NotNull(saved);
            Assert.Contains(connection, editor.GetConnections());

            // A callback that answers false must turn OpenEditorExistingReport into a failed
            // result; a null connection is accepted here.
            var refusing = new SPrintDocumentEditor(Installation, Client, License, "r1", "u1",
                report => Task.FromResult(false), Report);
            Assert.False((await refusing.OpenEditorExistingReport(null)).Result);
        }

        [Fact]
        public async Task Preview_ReadsTheReportAndReportsMissingParameters()
        {
            var logger = new ListLogger();
            var preview = new SPrintDocumentPreview(Installation, Client, License, Report, logger);

            Assert.Equal("select * from orders where id = @id and day > @since", preview.GetSqlQuery());
            // Names come back without the @ sign, in the order they first appear in the query.
            Assert.Equal(new[] { "id", "since" }, preview.GetParameters().Select(p => p.Name));

            // Only id is given, so the result must fail with DetailedError.MissingParameters and
            // list just since.
            OperationResult missing =
                await preview.OpenPreviewReport(Modification(new IntParameter("id", 7, false, false)));
            Assert.False(missing.Result);
            Assert.Equal(DetailedError.MissingParameters, missing.DetailedError);
            Assert.Equal(new[] { "since" }, missing.MissingParameters);

            OperationResult shown = await preview.OpenPreviewReport(Modification(
                new IntParameter("id", 7, false, false),
                new DateTimeParameter("since", new DateTime(2026, 1, 2), false, false)));
            Assert.True(shown.Result);
            // A single line shows the failed preview logged nothing; the DateTime value is written
            // as 2026-01-02T00:00:00.
            Assert.Contains("since = 2026-01-02T00:00:00", Assert.Single(logger.Lines));
        }

        [Fact]
        public async Task Printer_PrintsToAFileAndADevice()
        {
            var printer = new SPrintDocumentPrinter(Installation, Client, License, "r1", "u1", Report);
            // since is given as a string rather than a date and is still accepted; the int array
            // 1, 2 is expected in the file as 1|2.
            PackageModification modification = Modification(
                new ArrayIntParameter("id", new[] { 1, 2 }, false, false),
                new StringParameter("since", "yesterday", false, false));
            // The .pdf extension is what PrintToFile has to go by, since the format argument below
            // is null.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");

            Assert.Equal(ReportMeasureUnit.HundredthsOfAnInch, printer.GetMeasureUnit());
            Assert.Equal(ReportOrientation.Vertical, printer.GetReportOrientation());
            try
            {
                Assert.True((await printer.PrintToFile(modification, path, null)).Result);
                string text = File.ReadAllText(path);
                Assert.Contains("id = 1|2", text);
                Assert.Contains("since = yesterday", text);
            }
            finally
            {
                // Removed in finally so a failed assertion does not leave the temporary file
                // behind.
                File.Delete(path);
            }

            var settings = new PrintingSettings("Office", new MarginInfo(0, 0, 0, 0), null, DuplexTypeInfo.Default,
                PrintRangeTypeInfo.AllPages, 1, 1, true, 2, null);
            // No logger was passed, so nothing is captured and only the Result flag is checked.
            Assert.True((await printer.PrintToDevice(settings, modification)).Result);
        }
    }
}
