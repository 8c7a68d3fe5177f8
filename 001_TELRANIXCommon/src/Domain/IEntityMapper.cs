using System;

namespace TELRANIX.Common.Domain
{
    /// <summary>
    /// Maps entity names to their types; the application names its implementation in the
    /// "EntityMapper" setting.
    /// </summary>
    public interface IEntityMapper
    {
        Type GetTypeFromName(string entity);
    }
}
