/*
 * Tests the proxies' rules by subclassing the printer and preview proxies and overriding
 * GetTargetCore, so each target is made here, numbered, and may throw BackendExitedException. A
 * target returns its name from GetSqlQuery and as ErrorDetails of a successful result, which lets
 * each test see which target served a call. The tests expect a print call to log an exit and
 * succeed on a new target, to fail with two exiting targets, getters to reuse one target until a
 * main action, and preview to rethrow an exit but make a new target on the next call.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Dalnerix.BI.sPrint.Integration.Models;
using Xunit;

namespace Dalnerix.BI.sPrint.Integration.Tests
{
    /// <summary>
    /// The rules of ProxyBase, through a printer whose every target is new and numbered.
    /// </summary>
    public class ProxyTests
    {
        [Fact]
        public async Task Print_RetriesOnANewTargetAfterTheBackendExits()
        {
            var logger = new ListLogger();
            // Only the first target exits, so printing has to go on to target 2.
            var printer = new NumberingPrinter(1, logger);

            OperationResult result = await printer.PrintToFile(null, "out.pdf", null);

            Assert.True(result.Result);
            // target 2 in ErrorDetails proves a second target was made and served the call.
            Assert.Equal("target 2", result.ErrorDetails);
            // The exit is expected to be logged exactly once, with a line containing exited.
            Assert.Contains("exited", Assert.Single(logger.Lines));
        }

        [Fact]
        public async Task Print_GivesAFailedResultAfterASecondExit()
        {
            // A null logger is passed, so the proxy must handle an exit without logging anywhere.
            var printer = new NumberingPrinter(2, null);

            OperationResult result = await printer.PrintToDevice(null, null);

            Assert.False(result.Result);
            // With targets 1 and 2 both exiting, the exit surfaces as a failed result whose text
            // mentions it, not as an exception.
            Assert.Contains("exited", result.ErrorDetails);
        }

        [Fact]
        public async Task Getters_ShareOneTargetUntilAMainAction()
        {
            var printer = new NumberingPrinter(0, null);

            // Two getter calls in a row must both be served by target 1, so GetTargetCore runs
            // only once for them.
            Assert.Equal("target 1", printer.GetSqlQuery());
            Assert.Equal("target 1", printer.GetSqlQuery());
            // The main action still uses target 1, but the getter after it gets target 2, so a
            // main action ends the use of the current target.
            Assert.Equal("target 1", (await printer.PrintToFile(null, "out.pdf", null)).ErrorDetails);
            Assert.Equal("target 2", printer.GetSqlQuery());
        }

        [Fact]
        public async Task Preview_DropsTheTargetWhenTheBackendExits()
        {
            var preview = new NumberingPreview();

            // Unlike printing, preview is expected to let BackendExitedException through instead
            // of retrying or returning a failed result.
            await Assert.ThrowsAsync<BackendExitedException>(() => preview.OpenPreviewReport(null));

            // The next call must get a new target, so the exiting one was dropped.
            Assert.Equal("target 2", (await preview.OpenPreviewReport(null)).ErrorDetails);
        }

        /// <summary>
        /// Makes a new target on each call; only the first exits when opening.
        /// </summary>
        private class NumberingPreview : SPrintDocumentPreview
        {
            private int _targetsMade;

            /// <summary>
            /// The installation path none is not a real folder; targets come from the overridden
            /// GetTargetCore instead.
            /// </summary>
            public NumberingPreview()
                : base(new SPrintInstallation("none"), new ClientInfo(UniqueName.DMS, "Tests", "en-US"), null, null)
            {
            }

            protected override ISPrintDocumentPreview GetTargetCore()
            {
                _targetsMade++;
                // Only target 1 exits; every later target succeeds.
                return new NumberedTarget("target " + _targetsMade, _targetsMade == 1);
            }
        }

        /// <summary>
        /// Makes a new target on each call; the first exitingTargets of them exit when printing.
        /// </summary>
        private class NumberingPrinter : SPrintDocumentPrinter
        {
            private readonly int _exitingTargets;
            private int _targetsMade;

            public NumberingPrinter(int exitingTargets, ILogger logger)
                : base(new SPrintInstallation("none"), new ClientInfo(UniqueName.DMS, "Tests", "en-US"), null,
                    "r1", "u1", null, logger)
            {
                _exitingTargets = exitingTargets;
            }

            protected override ISPrintDocumentPrinter GetTargetCore()
            {
                _targetsMade++;
                // Targets numbered 1 to _exitingTargets exit: with 1, target 1 exits and target 2
                // succeeds; with 0, none exits.
                return new NumberedTarget("target " + _targetsMade, _targetsMade <= _exitingTargets);
            }
        }

        /// <summary>
        /// Implements both target interfaces so one class serves both test proxies; members the
        /// tests never reach throw NotSupportedException.
        /// </summary>
        private class NumberedTarget : ISPrintDocumentPrinter, ISPrintDocumentPreview
        {
            private readonly string _name;
            private readonly bool _exits;

            public NumberedTarget(string name, bool exits)
            {
                _name = name;
                _exits = exits;
            }

            public string GetSqlQuery() => _name;

            public IEnumerable<DocumentParameter> GetParameters() => throw new NotSupportedException();

            public ICollection<BaseConnectionInfo> GetConnections() => throw new NotSupportedException();

            public ReportMeasureUnit? GetMeasureUnit() => throw new NotSupportedException();

            public ReportOrientation GetReportOrientation() => throw new NotSupportedException();

            public Task<OperationResult> PrintToDevice(PrintingSettings printingSettings,
                PackageModification packageModification) => Print();

            public Task<OperationResult> PrintToFile(PackageModification packageModification, string outFilePath,
                FileFormat? fileFormat = null) => Print();

            public Task<OperationResult> OpenPreviewReport(PackageModification packageModification) => Print();

            /// <summary>
            /// The exception is thrown when the method is called, before any task exists, so the
            /// proxy meets it at the call itself rather than when awaiting.
            /// </summary>
            private Task<OperationResult> Print()
            {
                if (_exits)
                {
                    throw new BackendExitedException();
                }

                // A success carries the target's name in ErrorDetails so the tests can tell which
                // target ran.
                return Task.FromResult(new OperationResult(true, _name));
            }
        }
    }
}
