// Stand-in for the maker's tracing facility, written from what src/TraceModule.cs calls. The real
// facility is served by no registry; this one writes each trace as one line of text to standard error.
using System;

namespace Obrotro.Xaxd.Cdf.Net
{
    /// <summary>
    /// Names the trace module that a class declares.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class TracingModuleAttribute : Attribute
    {
        public string ModuleName { get; }

        public string ModuleGuid { get; }

        public string AlwaysOnGuid { get; }

        public TracingModuleAttribute(string moduleName)
        {
            ModuleName = moduleName;
        }

        public TracingModuleAttribute(string moduleName, string moduleGuid)
            : this(moduleName)
        {
            ModuleGuid = moduleGuid;
        }

        public TracingModuleAttribute(string moduleName, string moduleGuid, string alwaysOnGuid)
            : this(moduleName, moduleGuid)
        {
            AlwaysOnGuid = alwaysOnGuid;
        }
    }
}
