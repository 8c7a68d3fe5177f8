using System;
using System.Configuration;
using System.Reflection;
using System.Web;

namespace FenraRel
{
    /// <summary>
    /// Under Mono, the first SOAP client starts System.Web's runtime, which replaces the
    /// configuration system with one that reads no application config file: the caller's
    /// appSettings, the service addresses among them, would be gone for the whole process. Each
    /// SOAP proxy calls Keep before its first instance, so the runtime starts here and the
    /// caller's own configuration system is put back. On .NET Framework this does nothing.
    /// </summary>
    internal static class ApplicationConfiguration
    {
        internal static void Keep()
        {
            FieldInfo configSystem = typeof(ConfigurationManager).GetField("configSystem",
                BindingFlags.NonPublic | BindingFlags.Static);
            if (configSystem == null)
                return;
            object own = configSystem.GetValue(null);
            GC.KeepAlive(HttpRuntime.AppDomainAppVirtualPath);
            configSystem.SetValue(null, own);
        }
    }
}
