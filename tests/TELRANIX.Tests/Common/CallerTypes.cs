using System;
using TELRANIX.Common.Domain;
using TELRANIX.Common.Runtime;

namespace TELRANIX.Tests.Common
{
    /// <summary>
    /// The application's own context manager, named in App.config: it keeps one context for the
    /// whole process.
    /// </summary>
    public class StaticContextManager : IExecutionContextManager
    {
        public IExecutionContext CurrentContext { get; set; }
    }

    /// <summary>
    /// The application's own entity mapper, named in App.config: entities are the classes of this
    /// namespace.
    /// </summary>
    public class NamespaceEntityMapper : IEntityMapper
    {
        public Type GetTypeFromName(string entity)
        {
            return Type.GetType(typeof(NamespaceEntityMapper).Namespace + "." + entity);
        }
    }
}
