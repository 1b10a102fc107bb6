/*
 * Writes one trace of each of several kinds under the Example module that ExampleInstaller's
 * attribute declares, all inside an entry/exit scope.
 */
using Obrotro.Diagnostics.Tracing;

namespace Example
{
    /// <summary>
    /// Declares the example's trace module.
    /// </summary>
    [TraceModule("Example", "5b0f2c3e-8a41-4d6e-9c1b-2f7a6d3e4b10", "c7e19a52-3d84-4f0b-a6e2-91b8d0f4c735")]
    public class ExampleInstaller : TraceModuleInstaller
    {
    }

    public static class Program
    {
        public static void Main()
        {
            // Passing a TC adds this call site's method, file and line to each trace. The enter
            // line is written here and the exit line is written when the block ends.
            using (TraceModule<ExampleInstaller>.TraceEntryExit(new TC()))
            {
                TraceModule<ExampleInstaller>.TraceInformation(new TC(), "Starting the example");
                // The arguments are formatted into the text, which gives "Disk /data is 91% full".
                TraceModule<ExampleInstaller>.TraceWarning(new TC(), "Disk {0} is {1}% full", "/data", 91);
                TraceModule<ExampleInstaller>.TraceError(new TC(), "Could not open the settings file");
                TraceModule<ExampleInstaller>.TraceVerbose(new TC(), "Loaded 3 entries");
                TraceModule<ExampleInstaller>.AoTraceCriticalStartEnd(new TC(), "Processing started");
                TraceModule<ExampleInstaller>.AoTraceDebugInfo(new TC(), "Cache holds {0} entries", 42);
                TraceModule<ExampleInstaller>.AoTraceImportantWarning(new TC(), "Retrying the connection");
                // Support-level traces are instance members, so this call needs a module object.
                new TraceModule<ExampleInstaller>().AoTraceSupportInfo(new TC(), "Support bundle written");
            }
        }
    }
}
