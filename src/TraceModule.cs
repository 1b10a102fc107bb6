using System;
using System.Runtime.CompilerServices;
using Obrotro.Xaxd.Cdf.Net;

namespace Obrotro.Diagnostics.Tracing
{
	/// <summary>
	/// Represents a trace context, containing information about the line number, method name, and file path.
	/// </summary>
	public class TC
	{
        /// <summary>
        /// Gets the line number where the trace is occurring.
        /// </summary>
        public int Line { get; private set; }

		/// <summary>
		/// Gets the name of the method where the trace is occurring.
		/// </summary>
		public string Method { get; private set; }

		/// <summary>
		/// Gets the file path where the trace is occurring.
		/// </summary>
		public string File { get; private set; }


        /// <summary>
        /// Initializes a new instance of the <see cref="TC"/> class with the specified line number, method name, and file path.
        /// </summary>
        /// <param name="line">The line number where the trace is occurring.</param>
        /// <param name="method">The name of the method where the trace is occurring.</param>
        /// <param name="file">The file path where the trace is occurring.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public TC([CallerLineNumber] int line = 0,
				  [CallerMemberName] string method = "",
				  [CallerFilePath] string file = "")
		{
			// The caller-info attributes are filled in by the compiler at the call site, and only
			// when the caller leaves the argument out. So "new TC()" records the line, member and
			// file of the code that writes it, not of this constructor. Arguments passed
			// explicitly, including 0 or "", are stored exactly as given.
			Line = line;
			// When the call site is inside a constructor, the compiler supplies ".ctor" here. In a
			// property accessor it supplies the property name. This string is also the text
			// written at block entry and exit.
			Method = method;
			// This is the source path as the compiler saw it at build time, not a path checked on
			// the running machine.
			File = file;
		}
	}


    /// <summary>
    /// Provides extension methods for working with traces.
    /// </summary>
    internal static class TraceExtensions
    {
        /// <summary>
        /// Adds caller information to a trace and returns the modified trace.
        /// </summary>
        /// <param name="trace">The trace to which caller information should be added.</param>
        /// <param name="traceContext">The trace context containing caller information.</param>
        /// <returns>The modified trace with caller information added.</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static Trace WithContext(this Trace trace, TC traceContext)
		{
			// A null context is allowed and is not an error. The message is still written, but no
			// method, file or line is attached to it.
			if (traceContext == null)
			{
				// This returns the shared module trace itself, so whatever follows runs on that
				// shared object.
				return trace;
			}

			// The caller receives whatever WithCallerInfo returns. The argument order here is
			// method, file, line, which differs from the line, method, file order that TC's
			// constructor takes.
			return trace.WithCallerInfo(traceContext.Method, traceContext.File, traceContext.Line);
		}
	}

	/// <summary>
	/// Provides methods for tracing information and errors, as well as entry/exit tracing functionality.
	/// </summary>
	public class TraceModule<TInstaller> where TInstaller : TraceModuleInstaller
	{
		/// <summary>
		/// Represents a tracker for tracking entry and exit of a code block.
		/// </summary>
		public class EntryExitTracker : IDisposable
		{
            /// <summary>
            /// Represents a trace tracker for the EntryExitTracker class.
            /// </summary>
            private readonly Trace _trackerTrace;

            /// <summary>
            /// Represents the TC (Tracing Context) used by the EntryExitTracker.
            /// </summary>
            private readonly TC _tc;

            /// <summary>
            /// Indicates whether the object has been disposed.
            /// </summary>
            /// <remarks>
            /// The value of this property is set to true when the object is disposed by calling the Dispose method.
            /// If the value is false, it indicates that the object has not been disposed yet.
            /// </remarks>
            private volatile bool _disposed;

			/// <summary>
			/// Initializes a new instance of the <see cref="EntryExitTracker"/> class with the specified <paramref name="tc"/> parameter.
			/// </summary>
			/// <param name="tc">The <see cref="TC"/> object representing the context of the tracker.</param>
			/// <exception cref="ArgumentNullException">Thrown when the <paramref name="tc"/> parameter is null.</exception>
			public EntryExitTracker(TC tc)
			{
				// The null check must come first, because the next two lines read _tc, and the
				// Enter message reads _tc.Method. If tc is null, no trace is written at all.
				_tc = tc ?? throw new ArgumentNullException(nameof(tc));
				// The trace with caller info is built once and kept, so the Enter and Exit
				// messages carry the same method, file and line. That is the place where the
				// tracker was created, not where it is disposed.
				_trackerTrace = _trace.WithContext(_tc);
				// The entry message is written during construction, so a using block logs
				// "<Method> Enter" before its body runs. For example, a tracker created in Load
				// writes "Load Enter" now and "Load Exit" on dispose.
				_trackerTrace.TraceEntryExit($"{_tc.Method} Enter");
			}


            /// <summary>
            /// Traces the exit of the tracked code block.
            /// </summary>
            public void Dispose()
			{
				// Passing true marks this as an explicit dispose, which is the only path that
				// writes the Exit message.
				Dispose(true);
				// This class declares no finalizer. The call only matters if a derived class adds
				// one, and it stops that finalizer from running after an explicit dispose.
				GC.SuppressFinalize(this);
			}

            /// <summary>
            /// Traces the exit of the tracked code block once.
            /// </summary>
            /// <param name="disposing">
            /// Indicates whether the method call comes from a Dispose method (true) or from a finalizer (false).
            /// </param>
            protected virtual void Dispose(bool disposing)
			{
				// A second dispose, such as a manual Dispose inside a using block, returns here,
				// so Exit is written at most once for each tracker.
				if (_disposed)
				{
					return;
				}

				// When disposing is false, nothing is written. The call then means the tracker was
				// not disposed explicitly, and no Exit line is logged for it.
				if (disposing)
				{
					_trackerTrace.TraceEntryExit($"{_tc.Method} Exit");
				}

				// The flag is set after the Exit trace. If TraceEntryExit throws, _disposed stays
				// false, and a later Dispose call tries to write Exit again.
				_disposed = true;
			}
		}

		/// <summary>
		/// Represents the trace object for the <see cref="TraceModule{TInstaller}"/> class.
		/// </summary>
		private static Trace _trace;

        /// <summary>
        /// Initializes the static fields of the <see cref="TraceModule{TInstaller}"/> class.
        /// </summary>
        static TraceModule()
        {
            // The static constructor runs once for each closed generic type, so every distinct
            // TInstaller gets its own Trace, built from typeof(TInstaller), and all methods of
            // that TraceModule<TInstaller> share it. It runs before the first use of _trace. If
            // the Trace constructor throws, the runtime reports a TypeInitializationException on
            // this and every later use of the type, and the type is never retried.
            _trace = new Trace(typeof(TInstaller));
        }

        /// <summary>
        /// Traces an error message with the specified trace context.
        /// </summary>
        /// <param name="traceContext">The trace context.</param>
        /// <param name="message">The error message.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void TraceError(TC traceContext, string message)
		{
			// This overload takes the message as it is. Calls with only a message bind here rather
			// than to the params overload, because C# prefers the overload without params.
			_trace.WithContext(traceContext).TraceErr(message);
		}

        /// <summary>
        /// Traces an error message with the specified format and arguments.
        /// </summary>
        /// <param name="traceContext">The trace context.</param>
        /// <param name="format">The format of the error message.</param>
        /// <param name="args">The arguments to be formatted.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void TraceError(TC traceContext, string format, params object[] args)
		{
			// The format string and arguments are passed through unchanged. Composite formatting,
			// if any, happens inside TraceErr.
			_trace.WithContext(traceContext).TraceErr(format, args);
		}

        /// <summary>
        /// Traces a warning message.
        /// </summary>
        /// <param name="traceContext">The trace context.</param>
        /// <param name="message">The warning message.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void TraceWarning(TC traceContext, string message)
		{
			// Warnings have no dedicated call on Trace here. They are written through LogTrace
			// under trcGeneral at warning severity, so they are filtered by that category.
			_trace.WithContext(traceContext).LogTrace(
				Trace.Category.trcGeneral,
				Trace.SeverityLevel.warning,
				message);
		}

        /// <summary>
        /// Traces a warning message with the given trace context and format string.
        /// </summary>
        /// <param name="traceContext">The trace context.</param>
        /// <param name="format">The format string for the warning message.</param>
        /// <param name="args">The arguments to be formatted in the warning message.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void TraceWarning(TC traceContext, string format, params object[] args)
        {
            // This uses the same category and severity as the single-message warning overload, so
            // both overloads are filtered together.
            _trace.WithContext(traceContext).LogTrace(
                Trace.Category.trcGeneral,
                Trace.SeverityLevel.warning,
                format,
                args);
        }

        /// <summary>
        /// Logs an informational message with the specified trace context.
        /// </summary>
        /// <param name="traceContext">The trace context.</param>
        /// <param name="message">The informational message.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void TraceInformation(TC traceContext, string message)
		{
			// Information is written through TraceMsg. Unlike warnings and verbose output, this
			// method does not name a category or severity here.
			_trace.WithContext(traceContext).TraceMsg(message);
		}

        /// <summary>
        /// Logs an informational message with the specified trace context.
        /// </summary>
        /// <param name="traceContext">The trace context.</param>
        /// <param name="format">The format string for the log message.</param>
        /// <param name="args">The arguments for the log message.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void TraceInformation(TC traceContext, string format, params object[] args)
		{
			// The format string and arguments are passed to TraceMsg unchanged.
			_trace.WithContext(traceContext).TraceMsg(format, args);
		}

        /// <summary>
        /// Logs a verbose trace message with the specified trace context.
        /// </summary>
        /// <param name="traceContext">The trace context.</param>
        /// <param name="message">The trace message.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void TraceVerbose(TC traceContext, string message)
		{
			// Verbose output is filed under trcEnterExit at info severity, not under trcGeneral.
			// It is therefore enabled or filtered by the settings for that category.
			_trace.WithContext(traceContext).LogTrace(
				Trace.Category.trcEnterExit,
				Trace.SeverityLevel.info,
				message);
		}

        /// <summary>
        /// Logs a verbose trace message with the specified format and arguments.
        /// </summary>
        /// <param name="traceContext">The trace context.</param>
        /// <param name="format">The format of the trace message.</param>
        /// <param name="args">The arguments to be formatted in the trace message.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void TraceVerbose(TC traceContext, string format, params object[] args)
        {
            // This uses the same trcEnterExit category and info severity as the single-message
            // verbose overload.
            _trace.WithContext(traceContext).LogTrace(
                Trace.Category.trcEnterExit,
                Trace.SeverityLevel.info,
                format,
                args);
        }

        /// <summary>
        /// Traces the entry and exit of a method and returns an entry/exit tracker object.
        /// </summary>
        /// <param name="traceContext">The trace context.</param>
        /// <returns>An instance of the EntryExitTracker class.</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static EntryExitTracker TraceEntryExit(TC traceContext)
		{
			// The context is passed straight to the tracker, so a null here throws
			// ArgumentNullException. This differs from the other methods, which accept null and
			// log without caller info. The caller must dispose the returned tracker, usually with
			// a using block, or no Exit line is written.
			return new EntryExitTracker(traceContext);
		}

        /// <summary>
        /// Traces a critical error message.
        /// </summary>
        /// <param name="traceContext">The trace context.</param>
        /// <param name="message">The error message.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AoTraceCriticalError(TC traceContext, string message)
		{
			// This and the other Ao methods forward to the matching AOLog call on the shared
			// module trace, with caller info attached when the context is not null.
			_trace.WithContext(traceContext).AOLogCriticalError(message);
		}

        /// <summary>
        /// Traces a critical error with additional context and message format.
        /// </summary>
        /// <param name="traceContext">The trace context.</param>
        /// <param name="format">The format of the error message.</param>
        /// <param name="args">The arguments to be formatted in the error message.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AoTraceCriticalError(TC traceContext, string format, params object[] args)
        {
            // The format string and arguments are forwarded unchanged, as in the other params
            // overloads.
            _trace.WithContext(traceContext).AOLogCriticalError(format, args);
        }

        /// <summary>
        /// Traces a critical start or end event.
        /// </summary>
        /// <param name="traceContext">The trace context.</param>
        /// <param name="message">The message describing the event.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AoTraceCriticalStartEnd(TC traceContext, string message)
		{
			// The same message call is meant for both the start and the end of an operation. The
			// message text is what tells the two apart.
			_trace.WithContext(traceContext).AOLogCriticalStartEnd(message);
		}

        /// <summary>
        /// Traces the critical start or end of a method with the specified context and message format.
        /// </summary>
        /// <param name="traceContext">The trace context.</param>
        /// <param name="format">The format of the message.</param>
        /// <param name="args">The arguments to be formatted in the message.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AoTraceCriticalStartEnd(TC traceContext, string format, params object[] args)
        {
            _trace.WithContext(traceContext).AOLogCriticalStartEnd(format, args);
        }

        /// <summary>
        /// Traces a critical failure with the specified trace context and message.
        /// </summary>
        /// <param name="traceContext">The trace context.</param>
        /// <param name="message">The failure message.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AoTraceCriticalFailure(TC traceContext, string message)
		{
			_trace.WithContext(traceContext).AOLogCriticalFailure(message);
		}

        /// <summary>
        /// Traces a critical failure with the specified trace context and message.
        /// </summary>
        /// <param name="traceContext">The trace context.</param>
        /// <param name="format">The format of the message.</param>
        /// <param name="args">The arguments to be formatted in the message.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AoTraceCriticalFailure(TC traceContext, string format, params object[] args)
        {
            _trace.WithContext(traceContext).AOLogCriticalFailure(format, args);
        }

        /// <summary>
        /// Traces a critical information message.
        /// </summary>
        /// <param name="traceContext">The trace context.</param>
        /// <param name="message">The information message.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AoTraceCriticalInfo(TC traceContext, string message)
		{
			_trace.WithContext(traceContext).AOLogCriticalInfo(message);
		}

        /// <summary>
        /// Traces the critical information for a specific trace context and format.
        /// </summary>
        /// <param name="traceContext">The trace context.</param>
        /// <param name="format">The format of the information.</param>
        /// <param name="args">The arguments to be formatted into the information.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AoTraceCriticalInfo(TC traceContext, string format, params object[] args)
        {
            _trace.WithContext(traceContext).AOLogCriticalInfo(format, args);
        }

        /// <summary>
        /// Traces a debug warning message.
        /// </summary>
        /// <param name="traceContext">The trace context.</param>
        /// <param name="message">The message to be traced.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AoTraceDebugWarning(TC traceContext, string message)
		{
			_trace.WithContext(traceContext).AOLogDebugWarning(message);
		}

        /// <summary>
        /// Logs a debug warning message.
        /// </summary>
        /// <param name="traceContext">The trace context.</param>
        /// <param name="format">The format of the message.</param>
        /// <param name="args">The arguments to be formatted in the message.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AoTraceDebugWarning(TC traceContext, string format, params object[] args)
        {
            _trace.WithContext(traceContext).AOLogDebugWarning(format, args);
        }

        /// <summary>
        /// Traces the debug start or end of a method.
        /// </summary>
        /// <param name="traceContext">The trace context.</param>
        /// <param name="message">The message to trace.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AoTraceDebugStartEnd(TC traceContext, string message)
		{
			_trace.WithContext(traceContext).AOLogDebugStartEnd(message);
		}

        /// <summary>
        /// Traces the debug start or end of a code block.
        /// </summary>
        /// <param name="traceContext">The trace context.</param>
        /// <param name="format">The format of the log message.</param>
        /// <param name="args">The arguments for the log message.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AoTraceDebugStartEnd(TC traceContext, string format, params object[] args)
        {
            _trace.WithContext(traceContext).AOLogDebugStartEnd(format, args);
        }

        /// <summary>
        /// Traces debug information.
        /// </summary>
        /// <param name="traceContext">The trace context.</param>
        /// <param name="message">The debug information message.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AoTraceDebugInfo(TC traceContext, string message)
		{
			_trace.WithContext(traceContext).AOLogDebugInfo(message);
		}

        /// <summary>
        /// Traces debug information.
        /// </summary>
        /// <param name="traceContext">The trace context.</param>
        /// <param name="format">The format of the debug information.</param>
        /// <param name="args">The arguments to be formatted in the debug information.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AoTraceDebugInfo(TC traceContext, string format, params object[] args)
        {
            _trace.WithContext(traceContext).AOLogDebugInfo(format, args);
        }

        /// <summary>
        /// Traces an important information message.
        /// </summary>
        /// <param name="traceContext">The trace context.</param>
        /// <param name="message">The message to trace.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AoTraceImportantInfo(TC traceContext, string message)
		{
			_trace.WithContext(traceContext).AOLogImportantInfo(message);
		}

        /// <summary>
        /// Traces important information.
        /// </summary>
        /// <param name="traceContext">The trace context.</param>
        /// <param name="format">The format of the message.</param>
        /// <param name="args">The message arguments.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AoTraceImportantInfo(TC traceContext, string format, params object[] args)
        {
            _trace.WithContext(traceContext).AOLogImportantInfo(format, args);
        }

        /// <summary>
        /// Traces an important warning with the provided trace context and message.
        /// </summary>
        /// <param name="traceContext">The trace context.</param>
        /// <param name="message">The warning message.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AoTraceImportantWarning(TC traceContext, string message)
		{
			_trace.WithContext(traceContext).AOLogImportantWarning(message);
		}

        /// <summary>
        /// Logs an important warning with the specified trace context, format, and arguments.
        /// </summary>
        /// <param name="traceContext">The trace context.</param>
        /// <param name="format">The format of the warning message.</param>
        /// <param name="args">The arguments to be formatted in the warning message.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AoTraceImportantWarning(TC traceContext, string format, params object[] args)
        {
            _trace.WithContext(traceContext).AOLogImportantWarning(format, args);
        }

        /// <summary>
        /// Logs an important error message for the specified trace context.
        /// </summary>
        /// <param name="traceContext">The trace context.</param>
        /// <param name="message">The error message.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AoTraceImportantError(TC traceContext, string message)
		{
			_trace.WithContext(traceContext).AOLogImportantError(message);
		}

        /// <summary>
        /// Logs an important error message.
        /// </summary>
        /// <param name="traceContext">The trace context.</param>
        /// <param name="format">The format of the message.</param>
        /// <param name="args">The arguments to be formatted in the message.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AoTraceImportantError(TC traceContext, string format, params object[] args)
        {
            _trace.WithContext(traceContext).AOLogImportantError(format, args);
        }

        /// <summary>
        /// Traces the start or end of an important operation.
        /// </summary>
        /// <param name="traceContext">The trace context.</param>
        /// <param name="message">The message to trace.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AoTraceImportantStartEnd(TC traceContext, string message)
		{
			_trace.WithContext(traceContext).AOLogImportantStartEnd(message);
		}

        /// <summary>
        /// Traces the start or end of an important operation.
        /// </summary>
        /// <param name="traceContext">The trace context.</param>
        /// <param name="format">The format of the message.</param>
        /// <param name="args">The arguments to be formatted in the message.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AoTraceImportantStartEnd(TC traceContext, string format, params object[] args)
        {
            _trace.WithContext(traceContext).AOLogImportantStartEnd(format, args);
        }

        /// <summary>
        /// Traces support information.
        /// </summary>
        /// <param name="traceContext">The trace context.</param>
        /// <param name="message">The message to be traced.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void AoTraceSupportInfo(TC traceContext, string message)
		{
			// The AoTraceSupport methods are instance methods, unlike the static methods above.
			// Calling them needs a TraceModule<TInstaller> instance, but they still write to the
			// static trace shared by all instances of the same TInstaller.
			_trace.WithContext(traceContext).AOLogSupportInfo(message);
		}

        /// <summary>
        /// Traces support information with the given context, format, and arguments.
        /// </summary>
        /// <param name="traceContext">The trace context.</param>
        /// <param name="format">The format of the message.</param>
        /// <param name="args">The arguments to be formatted in the message.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void AoTraceSupportInfo(TC traceContext, string format, params object[] args)
        {
            // This forwards the format string and arguments unchanged to AOLogSupportInfo.
            _trace.WithContext(traceContext).AOLogSupportInfo(format, args);
        }

        /// <summary>
        /// Traces a support warning.
        /// </summary>
        /// <param name="traceContext">The trace context.</param>
        /// <param name="message">The warning message.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void AoTraceSupportWarning(TC traceContext, string message)
		{
			// This is an instance method like the other support calls. The object it is called on
			// does not affect where the message goes.
			_trace.WithContext(traceContext).AOLogSupportWarning(message);
		}

        /// <summary>
        /// Traces a support warning.
        /// </summary>
        /// <param name="traceContext">The trace context.</param>
        /// <param name="format">The format of the message.</param>
        /// <param name="args">The arguments to be formatted in the message.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void AoTraceSupportWarning(TC traceContext, string format, params object[] args)
        {
            _trace.WithContext(traceContext).AOLogSupportWarning(format, args);
        }

        /// <summary>
        /// Logs a support error message.
        /// </summary>
        /// <param name="traceContext">The trace context.</param>
        /// <param name="message">The error message.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void AoTraceSupportError(TC traceContext, string message)
		{
			// This is an instance method. It writes through the shared static trace.
			_trace.WithContext(traceContext).AOLogSupportError(message);
		}

        /// <summary>
        /// Logs a support error message.
        /// </summary>
        /// <param name="traceContext">The trace context.</param>
        /// <param name="format">The format of the message.</param>
        /// <param name="args">The arguments to be formatted in the message.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void AoTraceSupportError(TC traceContext, string format, params object[] args)
        {
            _trace.WithContext(traceContext).AOLogSupportError(format, args);
        }

        /// <summary>
        /// Logs a support fatal error with the specified trace context and message.
        /// </summary>
        /// <param name="traceContext">The trace context.</param>
        /// <param name="message">The error message.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void AoTraceSupportFatal(TC traceContext, string message)
		{
			// This is an instance method. It writes through the shared static trace.
			_trace.WithContext(traceContext).AOLogSupportFatal(message);
		}

		/// <summary>
		/// Logs a support fatal error with the specified trace context and message format.
		/// </summary>
		/// <param name="traceContext">The trace context.</param>
		/// <param name="format">The format of the error message.</param>
		/// <param name="args">The arguments for the error message.</param>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void AoTraceSupportFatal(TC traceContext, string format, params object[] args)
        {
            // The format string and arguments are forwarded unchanged to AOLogSupportFatal.
            _trace.WithContext(traceContext).AOLogSupportFatal(format, args);
        }
    }

    /// <summary>
    /// Indicates that a class should be used as a tracing module.
    /// </summary>
    public class TraceModuleAttribute : TracingModuleAttribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TraceModuleAttribute"/> class with the specified module name.
        /// </summary>
        /// <param name="ModuleName">The name of the tracing module.</param>
        public TraceModuleAttribute(string ModuleName)
            : base(ModuleName)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TraceModuleAttribute"/> class with the specified module name and module GUID.
        /// </summary>
        /// <param name="ModuleName">The name of the tracing module.</param>
        /// <param name="ModuleGuid">The GUID of the tracing module.</param>
        public TraceModuleAttribute(string ModuleName, string ModuleGuid)
            : base(ModuleName, ModuleGuid)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TraceModuleAttribute"/> class with the specified module name, module GUID, and always-on GUID.
        /// </summary>
        /// <param name="ModuleName">The name of the tracing module.</param>
        /// <param name="ModuleGuid">The GUID of the tracing module.</param>
        /// <param name="AlwaysOnGuid">The always-on GUID for the tracing module.</param>
        public TraceModuleAttribute(string ModuleName, string ModuleGuid, string AlwaysOnGuid)
            : base(ModuleName, ModuleGuid, AlwaysOnGuid)
        {
        }
    }


    /// <summary>
    /// Represents a TraceModuleInstaller class.
    /// </summary>
    public class TraceModuleInstaller
    {
    }

}
