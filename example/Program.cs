/*
 * Runs one report through each proxy in turn against an installation folder: it starts the
 * backend, opens the report in the editor as new and as existing, previews it with filled-in
 * parameters, then prints it to a file and to a device. Every proxy gets the same UTF-8 query
 * bytes as its report, and the one PackageModification built for the preview is reused by both
 * print calls. Each OperationResult is only written to the console, so a failed operation does not
 * change the exit code. An exception ends the run with its message on standard error and exit code
 * 1.
 */
using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using Dalnerix.BI.sPrint.Integration;
using Dalnerix.BI.sPrint.Integration.Models;

namespace Dalnerix.BI.sPrint.Integration.Example
{
    /// <summary>
    /// A host program's part: designs, previews and prints one report through the proxies.
    /// Arguments: [installation folder] [output file].
    /// </summary>
    public static class Program
    {
        public static async Task<int> Main(string[] args)
        {
            // Without a first argument the installation path is relative, so where it points
            // depends on the working directory.
            var installation = new SPrintInstallation(args.Length > 0 ? args[0] : Path.Combine("stubs", "installation"));
            // GetFullPath anchors the output path to the current directory; the default name ends
            // in .pdf, and PrintToFile is later called with no explicit format.
            string outFilePath = Path.GetFullPath(args.Length > 1 ? args[1] : "example-report.pdf");
            var client = new ClientInfo(UniqueName.DMS, "Example host", "en-US");
            var license = new LicenseInfo(LicenseServerType.WebApi, "localhost", null);
            var logger = new ConsoleLogger();
            // The query names two parameters, since and ids; the modification built below supplies
            // values under exactly those names.
            byte[] report = Encoding.UTF8.GetBytes("select * from orders where created > @since and id in (@ids)");

            try
            {
                new SPrintForceLauncher(installation, client, logger).LaunchSPrint();

                // The save callback receives the bytes to store; here it only prints their length
                // and always answers true.
                var editor = new SPrintDocumentEditor(installation, client, license, "orders", "user", saved =>
                {
                    Console.WriteLine($"Saved a report of {saved.Length} bytes.");
                    return Task.FromResult(true);
                }, report, logger);
                // The count is printed again after OpenEditorNewReport, so a difference shows
                // whether the editor recorded the connection it was given.
                Console.WriteLine($"Connections: {editor.GetConnections().Count}");
                // The same connection object is given to both editor calls and later placed in the
                // modification for preview and printing.
                var connection = new DatabaseConnectionInfo("localhost", 5432, 15, 30, null,
                    DatabaseConnectionType.PostgreSql, new DatabaseCredentials("reporter", "secret"), "orders");
                Print("OpenEditorNewReport", await editor.OpenEditorNewReport(connection));
                Console.WriteLine($"Connections: {editor.GetConnections().Count}");
                Print("OpenEditorExistingReport", await editor.OpenEditorExistingReport(connection));

                var preview = new SPrintDocumentPreview(installation, client, license, report, logger);
                Console.WriteLine($"Query: {preview.GetSqlQuery()}");
                foreach (DocumentParameter parameter in preview.GetParameters())
                {
                    Console.WriteLine($"Parameter: {parameter.Name} ({parameter.Type})");
                }

                // since is given as a date and ids as an int array; a name left out would give a
                // failed result that lists it in MissingParameters.
                var modification = new PackageModification(null, new DocumentParameter[]
                {
                    new DateTimeParameter("since", new DateTime(2026, 1, 1), false, false),
                    new ArrayIntParameter("ids", new[] { 3, 5, 8 }, false, false)
                }, connection);
                Print("OpenPreviewReport", await preview.OpenPreviewReport(modification));

                var printer = new SPrintDocumentPrinter(installation, client, license, "orders", "user", report, logger);
                Console.WriteLine($"Measure unit: {printer.GetMeasureUnit()}, orientation: {printer.GetReportOrientation()}");
                // A null format is passed, so the file name is the only hint to the format.
                Print("PrintToFile", await printer.PrintToFile(modification, outFilePath, null));
                var settings = new PrintingSettings("Office printer", new MarginInfo(50, 50, 50, 50), null,
                    DuplexTypeInfo.Default, PrintRangeTypeInfo.AllPages, 1, 1, true, 2, null);
                Print("PrintToDevice", await printer.PrintToDevice(settings, modification));
                // Reached even when some operations reported failure, because results are only
                // printed.
                return 0;
            }
            catch (Exception e)
            {
                // Only the message is written; the stack trace is dropped.
                Console.Error.WriteLine(e.Message);
                return 1;
            }
        }

        /// <summary>
        /// The null check keeps string.Join from being handed a null list, so a result without
        /// missing parameters prints an empty field.
        /// </summary>
        private static void Print(string operation, OperationResult result)
        {
            Console.WriteLine($"{operation}: Result={result.Result}, ErrorDetails={result.ErrorDetails}, " +
                              $"DetailedError={result.DetailedError}, MissingParameters=" +
                              (result.MissingParameters == null ? "" : string.Join(", ", result.MissingParameters)));
        }

        /// <summary>
        /// All three levels go to standard output with a level tag, so errors logged here do not
        /// reach standard error.
        /// </summary>
        private class ConsoleLogger : ILogger
        {
            public void LogInformation(string msg) => Console.WriteLine($"[info] {msg}");

            public void LogWarning(string msg) => Console.WriteLine($"[warning] {msg}");

            public void LogError(string msg) => Console.WriteLine($"[error] {msg}");
        }
    }
}
