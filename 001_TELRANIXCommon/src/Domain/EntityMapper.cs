/*
 * Resolves entity names to types through one IEntityMapper, created once by reflection from the
 * configured type name when the class is first used.
 */
using System;
using System.Data.Common;

namespace TELRANIX.Common.Domain
{
    public static class EntityMapper
    {
        private static IEntityMapper entityMapper;

        static EntityMapper()
        {
            entityMapper = (IEntityMapper)ReflectionHelper.Instantiate(Settings.EntityMapperTypeName); 
        }

        public static Type GetTypeFromName(string entity)
        {
            return entityMapper.GetTypeFromName(entity);
        }
    }
}
