/*
 * Reads application settings and connection strings from the configuration file on every access,
 * with no caching except the culture. Connection strings come from the current workspace when one
 * is set, else from the entry whose name a setting gives. Several settings hold type names that
 * ExecutionContext and EntityMapper hand to ReflectionHelper.Instantiate.
 */
using System;
using System.Configuration;
using System.Globalization;
using TELRANIX.Common.Runtime;
using TELRANIX.Common.res;

namespace TELRANIX.Common
{
    public static class Settings
    {
        public static string DefaultConnectionString
        {
            get
            {
                // Requires a current execution context; if none is set, reading its Workspace
                // throws.
                ICurrentWorkspace workspace = ExecutionContext.Current.Workspace;
                // With no workspace, the name comes from the DefaultConnectionStringName setting;
                // a name with no matching entry makes the lookup return null, so reading
                // ConnectionString throws.
                if (workspace == null)
                    return ConfigurationManager.ConnectionStrings[DefaultConnectionStringName].ConnectionString;
                
                return workspace.ConnectionString;
            }
            set { }
        }

        public static string SystemConnectionString
        {
            get
            {
                // Same lookup as above, through SystemConnectionStringName; CurrentWorkspace
                // builds workspace connections from this value.
                return ConfigurationManager.ConnectionStrings[SystemConnectionStringName].ConnectionString;
            }
            set { }
        }

        public static string DefaultConnectionStringName
        {
            get { return ConfigurationManager.AppSettings["DefaultConnectionStringName"]; }
        }

        public static string SystemConnectionStringName
        {
            get { return ConfigurationManager.AppSettings["SystemConnectionStringName"]; }
        }

        public static string UIEventLog
        {
            get { return ConfigurationManager.AppSettings["UIEventLog"]; }
        }

        public static string SecurityLog
        {
            get { return ConfigurationManager.AppSettings["SecurityLog"]; }
        }

        public static string SystemLog
        {
            get { return ConfigurationManager.AppSettings["SystemLog"]; }
        }

        public static string LogSettingsPath
        {
            get { return ConfigurationManager.AppSettings["LogSettingsPath"]; }
        }


        public static int WorkspaceId
        {
            get
            {
                string wsIdString = ConfigurationManager.AppSettings["WsId"];
                // Convert.ToInt32 turns a missing setting (null) into 0 and throws FormatException
                // on non-numeric text; FPId and UserId behave the same way, with FPId also
                // throwing OverflowException outside the short range.
                return Convert.ToInt32(wsIdString); 
            }
        }

        public static string CompanyName
        {
            get { return ConfigurationManager.AppSettings["Company"]; } 
        }

        public static string DbName
        {
            get { return ConfigurationManager.AppSettings["DbName"]; }
        }

        public static short FPId
        {
            get 
            { 
                string fpIdString = ConfigurationManager.AppSettings["FPId"];
                return Convert.ToInt16(fpIdString); 
            }
        }

        public static string FPName
        {
            get { return ConfigurationManager.AppSettings["FPName"]; }
        }

        public static DateTime FPStart
        {
            // DateTime.Parse uses the current culture and throws when the setting is missing or
            // not a date; FPEnd works the same way.
            get { return DateTime.Parse( ConfigurationManager.AppSettings["FPStart"]); }
        }

        public static DateTime FPEnd
        {
            get { return DateTime.Parse(ConfigurationManager.AppSettings["FPEnd"]); }
        }

        public static int UserId
        {
            get 
            { 
                string userIdString = ConfigurationManager.AppSettings["UserId"];
                return Convert.ToInt32(userIdString); 
            }
        }

        public static string UserName
        {
            get { return ConfigurationManager.AppSettings["UserName"]; }
        }

        public static string ExecutionContextManagerTypeName
        {
            // Instantiated through ReflectionHelper by ExecutionContext on first use, so it must
            // be a resolvable type name with a public parameterless constructor.
            get { return ConfigurationManager.AppSettings["ExecutionContextManager"]; }
        }

        public static string PropertyPathTypeName
        {
            get { return ConfigurationManager.AppSettings["PropertyPath"]; }
        }

        public static string XMLPageDescriptorRepositoryProviderTypeName
        {
            get { return ConfigurationManager.AppSettings["XMLPageDescriptorRepositoryProvider"]; }
        }

        public static string DataContextTypeName
        {
            get { return ConfigurationManager.AppSettings["DataContext"]; }
        }

        public static string EntityMapperTypeName
        {
            // Read once, by EntityMapper's static constructor; changes after that have no effect
            // on the mapper.
            get { return ConfigurationManager.AppSettings["EntityMapper"]; }
        }

        public static string CommandDispatcherTypeName
        {
            get { return ConfigurationManager.AppSettings["CommandDispatcher"]; }
        }

        public static string ProcessInputDataHandlerType
        {
            get { return ConfigurationManager.AppSettings["ProcessInputDataHandlerType"]; }
        }

        public static string SecurityProviderTypeName
        {
            get { return ConfigurationManager.AppSettings["SecurityProviderType"]; }
        }

        public static string FormRepositoryPath
        {
            get { return ConfigurationManager.AppSettings["FormRepositoryPath"]; }
        }

        public static string ViewRepositoryPath
        {
            get { return ConfigurationManager.AppSettings["ViewRepositoryPath"]; }
        }

        private static CultureInfo _culture = null;

        public static CultureInfo AppCulture
        {
            get
            {
                // The culture is built once from the AppCulture setting and cached; assigning null
                // makes the next read rebuild it from configuration, and a missing setting makes
                // the CultureInfo constructor throw.
                if (_culture == null)
                    _culture = new CultureInfo(ConfigurationManager.AppSettings["AppCulture"]);
                return _culture;
            }
            set
            {
                _culture = value;
            }
        }

        public static bool IsRightToLeftApp
        {
            // For example a culture such as fa-IR or ar-SA gives true.
            get { return AppCulture.TextInfo.IsRightToLeft; }
        }

 
        public static string RepositoryTypeTemplate
    {
        get { return ConfigurationManager.AppSettings["RepositoryTypeTemplate"]; }
    }
    }
}
