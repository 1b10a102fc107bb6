/*
 * These tests send standard error to a string buffer and run TraceModule the way a program does.
 * They then check the exact lines that come back, one per trace. Installer classes choose the
 * module name that prefixes each line. A TC argument decides whether caller info appears. Each
 * test gets a fresh buffer because xUnit creates a new instance of the class for every test.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using Xunit;

namespace Obrotro.Diagnostics.Tracing.Tests
{
    [TraceModule("Alpha")]
    public class AlphaInstaller : TraceModuleInstaller
    {
    }

    /// <summary>
    /// The GUID string is accepted here, but the tests only check that these traces carry the name
    /// Beta.
    /// </summary>
    [TraceModule("Beta", "0d7c5e1a-6b2f-4a39-8e41-3c9f2b7d5a60")]
    public class BetaInstaller : TraceModuleInstaller
    {
    }

    /// <summary>
    /// It has no TraceModule attribute, so the first use of TraceModule&lt;UndeclaredInstaller&gt;
    /// fails in static type initialization.
    /// </summary>
    public class UndeclaredInstaller : TraceModuleInstaller
    {
    }

    /// <summary>
    /// Writes through TraceModule as a program does and reads back what reached standard error.
    /// </summary>
    public class TraceModuleTests : IDisposable
    {
        /// <summary>
        /// This is captured when the instance is created so that Dispose can restore the real
        /// writer after the test.
        /// </summary>
        private readonly TextWriter _originalError = Console.Error;

        private readonly StringWriter _error = new StringWriter();

        public TraceModuleTests()
        {
            // The writer is redirected before any trace, so every line the test produces ends up
            // in _error.
            Console.SetError(_error);
        }

        public void Dispose()
        {
            Console.SetError(_originalError);
        }

        private string[] Lines()
        {
            // RemoveEmptyEntries drops the empty piece after the last newline. An empty capture
            // gives an empty array, and three traces give exactly three entries.
            return _error.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// The compiler fills line with the caller's source line. Calling this on the same line as
        /// a trace therefore gives that trace's line number.
        /// </summary>
        private static int LineHere([CallerLineNumber] int line = 0)
        {
            return line;
        }

        [Fact]
        public void EachInstallerWritesUnderItsOwnModule()
        {
            TraceModule<AlphaInstaller>.TraceInformation(null, "a");
            TraceModule<BetaInstaller>.TraceInformation(null, "b");

            Assert.Equal(new[] { "Alpha trcGeneral info: a", "Beta trcGeneral info: b" }, Lines());
            // The error surfaces as TypeInitializationException because it arises while the
            // generic type is being initialized, not inside TraceInformation itself.
            Assert.Throws<TypeInitializationException>(() => TraceModule<UndeclaredInstaller>.TraceInformation(null, "c"));
        }

        [Fact]
        public void CallerInfoComesFromTheCallSite()
        {
            // Both calls sit on one source line so that LineHere returns the trace's line.
            // Splitting them breaks the EndsWith check below.
            TraceModule<AlphaInstaller>.TraceInformation(new TC(), "with caller"); int line = LineHere();
            TraceModule<AlphaInstaller>.TraceInformation(null, "without caller");

            string[] lines = Lines();
            // The full line is "Alpha trcGeneral info <method> <path>(<line>): with caller". Only
            // the start and the end are checked, because the directory part of the path depends on
            // where the source lives.
            Assert.StartsWith($"Alpha trcGeneral info {nameof(CallerInfoComesFromTheCallSite)} ", lines[0]);
            Assert.EndsWith($"TraceModuleTests.cs({line}): with caller", lines[0]);
            Assert.Equal("Alpha trcGeneral info: without caller", lines[1]);
        }

        [Fact]
        public void TraceErrorWritesAnError()
        {
            // With no arguments the text is written as it is, so "{0}" stays. With arguments it is
            // formatted.
            TraceModule<AlphaInstaller>.TraceError(null, "failed {0}");
            TraceModule<AlphaInstaller>.TraceError(null, "failed {0} times", 3);

            Assert.Equal(new[] { "Alpha trcGeneral error: failed {0}", "Alpha trcGeneral error: failed 3 times" }, Lines());
        }

        [Fact]
        public void TraceWarningWritesAGeneralWarning()
        {
            TraceModule<AlphaInstaller>.TraceWarning(null, "low disk");
            TraceModule<AlphaInstaller>.TraceWarning(null, "{0}% left", 5);

            Assert.Equal(new[] { "Alpha trcGeneral warning: low disk", "Alpha trcGeneral warning: 5% left" }, Lines());
        }

        [Fact]
        public void TraceInformationWritesGeneralInfo()
        {
            TraceModule<AlphaInstaller>.TraceInformation(null, "ready");
            TraceModule<AlphaInstaller>.TraceInformation(null, "{0} items", 2);

            Assert.Equal(new[] { "Alpha trcGeneral info: ready", "Alpha trcGeneral info: 2 items" }, Lines());
        }

        [Fact]
        public void TraceVerboseWritesEnterExitInfo()
        {
            // Verbose traces use the enter/exit category, not the general one.
            TraceModule<AlphaInstaller>.TraceVerbose(null, "detail");
            TraceModule<AlphaInstaller>.TraceVerbose(null, "step {0} of {1}", 1, 4);

            Assert.Equal(new[] { "Alpha trcEnterExit info: detail", "Alpha trcEnterExit info: step 1 of 4" }, Lines());
        }

        [Fact]
        public void TraceEntryExitWritesEnterAndExitOnce()
        {
            string method = nameof(TraceEntryExitWritesEnterAndExitOnce);
            TraceModule<AlphaInstaller>.EntryExitTracker tracker;
            // Assigning inside the using header keeps the tracker reachable after the block, so it
            // can be disposed a second time.
            using (tracker = TraceModule<AlphaInstaller>.TraceEntryExit(new TC()))
            {
                TraceModule<AlphaInstaller>.TraceInformation(null, "body");
            }
            // This second Dispose must write nothing, which the count of three lines checks.
            tracker.Dispose();

            string[] lines = Lines();
            Assert.Equal(3, lines.Length);
            Assert.StartsWith($"Alpha trcEnterExit info {method} ", lines[0]);
            Assert.EndsWith($": {method} Enter", lines[0]);
            Assert.Equal("Alpha trcGeneral info: body", lines[1]);
            // The exit line is the enter line with its last word changed. Both therefore carry the
            // same caller info, taken where TraceEntryExit was called.
            Assert.Equal(lines[0].Substring(0, lines[0].Length - "Enter".Length) + "Exit", lines[2]);

            // A null TC is rejected before anything is written, which leaves the count at three.
            Assert.Throws<ArgumentNullException>(() => TraceModule<AlphaInstaller>.TraceEntryExit(null));
            Assert.Equal(3, Lines().Length);
        }

        [Fact]
        public void AlwaysOnCriticalWritesEachKind()
        {
            TraceModule<AlphaInstaller>.AoTraceCriticalError(null, "error");
            // The plain and format overloads alternate across these calls, so each kind runs
            // through at least one of them.
            TraceModule<AlphaInstaller>.AoTraceCriticalStartEnd(null, "{0}", "start");
            TraceModule<AlphaInstaller>.AoTraceCriticalFailure(null, "failure");
            TraceModule<AlphaInstaller>.AoTraceCriticalInfo(null, "{0}", "info");

            Assert.Equal(
                new[]
                {
                    "Alpha AO Critical Error: error",
                    "Alpha AO Critical StartEnd: start",
                    "Alpha AO Critical Failure: failure",
                    "Alpha AO Critical Info: info",
                },
                Lines());
        }

        [Fact]
        public void AlwaysOnDebugWritesEachKind()
        {
            TraceModule<AlphaInstaller>.AoTraceDebugWarning(null, "{0}", "warning");
            TraceModule<AlphaInstaller>.AoTraceDebugStartEnd(null, "end");
            TraceModule<AlphaInstaller>.AoTraceDebugInfo(null, "{0}", "info");

            Assert.Equal(
                new[]
                {
                    "Alpha AO Debug Warning: warning",
                    "Alpha AO Debug StartEnd: end",
                    "Alpha AO Debug Info: info",
                },
                Lines());
        }

        [Fact]
        public void AlwaysOnImportantWritesEachKind()
        {
            TraceModule<AlphaInstaller>.AoTraceImportantInfo(null, "info");
            TraceModule<AlphaInstaller>.AoTraceImportantWarning(null, "{0}", "warning");
            TraceModule<AlphaInstaller>.AoTraceImportantError(null, "error");
            TraceModule<AlphaInstaller>.AoTraceImportantStartEnd(null, "{0}", "start");

            Assert.Equal(
                new[]
                {
                    "Alpha AO Important Info: info",
                    "Alpha AO Important Warning: warning",
                    "Alpha AO Important Error: error",
                    "Alpha AO Important StartEnd: start",
                },
                Lines());
        }

        [Fact]
        public void AlwaysOnSupportWritesEachKindThroughAnInstance()
        {
            // The support-level traces are the only ones in these tests that need an instance.
            var module = new TraceModule<AlphaInstaller>();
            module.AoTraceSupportInfo(null, "{0}", "info");
            module.AoTraceSupportWarning(null, "warning");
            module.AoTraceSupportError(null, "{0}", "error");
            module.AoTraceSupportFatal(null, "fatal");

            Assert.Equal(
                new[]
                {
                    "Alpha AO Support Info: info",
                    "Alpha AO Support Warning: warning",
                    "Alpha AO Support Error: error",
                    "Alpha AO Support Fatal: fatal",
                },
                Lines());
        }
    }
}
