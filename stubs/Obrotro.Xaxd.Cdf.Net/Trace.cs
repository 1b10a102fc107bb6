// Stand-in for the maker's tracing facility, written from what src/TraceModule.cs calls. The real
// facility is served by no registry; this one writes each trace as one line of text to standard error:
// "<ModuleName> <label>: <text>", or "<ModuleName> <label> <method> <file>(<line>): <text>" when the
// trace carries caller info. It has no filtering, settings or files.
using System;
using System.Reflection;

namespace Obrotro.Xaxd.Cdf.Net
{
    /// <summary>
    /// Writes the traces of one module.
    /// </summary>
    public class Trace
    {
        public enum Category { trcGeneral, trcEnterExit }

        public enum SeverityLevel { info, warning }

        private readonly string _moduleName;

        // " method file(line)", or empty for a trace without caller info.
        private readonly string _caller;

        /// <summary>
        /// Creates the trace of the module named by the <see cref="TracingModuleAttribute"/> on <paramref name="module"/>.
        /// </summary>
        /// <exception cref="ArgumentException">The type has no such attribute.</exception>
        public Trace(Type module)
            : this(module.GetCustomAttribute<TracingModuleAttribute>()?.ModuleName
                   ?? throw new ArgumentException($"{module} has no {nameof(TracingModuleAttribute)}.", nameof(module)),
                   string.Empty)
        {
        }

        private Trace(string moduleName, string caller)
        {
            _moduleName = moduleName;
            _caller = caller;
        }

        /// <summary>
        /// Returns a trace of the same module that carries the given caller; this one stays without it.
        /// </summary>
        public Trace WithCallerInfo(string method, string file, int line)
        {
            return new Trace(_moduleName, $" {method} {file}({line})");
        }

        public void TraceMsg(string message) => Write("trcGeneral info", message);

        public void TraceMsg(string format, params object[] args) => TraceMsg(string.Format(format, args));

        public void TraceErr(string message) => Write("trcGeneral error", message);

        public void TraceErr(string format, params object[] args) => TraceErr(string.Format(format, args));

        public void TraceEntryExit(string message) => Write("trcEnterExit info", message);

        public void LogTrace(Category category, SeverityLevel severity, string message) => Write($"{category} {severity}", message);

        public void LogTrace(Category category, SeverityLevel severity, string format, params object[] args)
            => LogTrace(category, severity, string.Format(format, args));

        public void AOLogCriticalError(string message) => Write("AO Critical Error", message);

        public void AOLogCriticalError(string format, params object[] args) => AOLogCriticalError(string.Format(format, args));

        public void AOLogCriticalStartEnd(string message) => Write("AO Critical StartEnd", message);

        public void AOLogCriticalStartEnd(string format, params object[] args) => AOLogCriticalStartEnd(string.Format(format, args));

        public void AOLogCriticalFailure(string message) => Write("AO Critical Failure", message);

        public void AOLogCriticalFailure(string format, params object[] args) => AOLogCriticalFailure(string.Format(format, args));

        public void AOLogCriticalInfo(string message) => Write("AO Critical Info", message);

        public void AOLogCriticalInfo(string format, params object[] args) => AOLogCriticalInfo(string.Format(format, args));

        public void AOLogDebugWarning(string message) => Write("AO Debug Warning", message);

        public void AOLogDebugWarning(string format, params object[] args) => AOLogDebugWarning(string.Format(format, args));

        public void AOLogDebugStartEnd(string message) => Write("AO Debug StartEnd", message);

        public void AOLogDebugStartEnd(string format, params object[] args) => AOLogDebugStartEnd(string.Format(format, args));

        public void AOLogDebugInfo(string message) => Write("AO Debug Info", message);

        public void AOLogDebugInfo(string format, params object[] args) => AOLogDebugInfo(string.Format(format, args));

        public void AOLogImportantInfo(string message) => Write("AO Important Info", message);

        public void AOLogImportantInfo(string format, params object[] args) => AOLogImportantInfo(string.Format(format, args));

        public void AOLogImportantWarning(string message) => Write("AO Important Warning", message);

        public void AOLogImportantWarning(string format, params object[] args) => AOLogImportantWarning(string.Format(format, args));

        public void AOLogImportantError(string message) => Write("AO Important Error", message);

        public void AOLogImportantError(string format, params object[] args) => AOLogImportantError(string.Format(format, args));

        public void AOLogImportantStartEnd(string message) => Write("AO Important StartEnd", message);

        public void AOLogImportantStartEnd(string format, params object[] args) => AOLogImportantStartEnd(string.Format(format, args));

        public void AOLogSupportInfo(string message) => Write("AO Support Info", message);

        public void AOLogSupportInfo(string format, params object[] args) => AOLogSupportInfo(string.Format(format, args));

        public void AOLogSupportWarning(string message) => Write("AO Support Warning", message);

        public void AOLogSupportWarning(string format, params object[] args) => AOLogSupportWarning(string.Format(format, args));

        public void AOLogSupportError(string message) => Write("AO Support Error", message);

        public void AOLogSupportError(string format, params object[] args) => AOLogSupportError(string.Format(format, args));

        public void AOLogSupportFatal(string message) => Write("AO Support Fatal", message);

        public void AOLogSupportFatal(string format, params object[] args) => AOLogSupportFatal(string.Format(format, args));

        /// <summary>
        /// Writes one trace line to the standard error writer in force at the time of the call.
        /// </summary>
        private void Write(string label, string text)
        {
            Console.Error.WriteLine($"{_moduleName} {label}{_caller}: {text}");
        }
    }
}
