using System;
using Microsoft.Win32;

namespace TELRANIX.Common.Utility
{
    public static class RegistryHelper
    {
        static RegistryHelper()
        {
            // Each installed program may register its folder under a subkey named after its exe
            // file.
            AppPathsKeyPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths";
            AppPathsKeyName = "Path";
        }

        readonly static string AppPathsKeyPath;
        readonly static string AppPathsKeyName;

        /// <summary>
        /// Returns null when the subkey or its Path value is missing; otherwise returns the folder
        /// joined with appExeFileName.
        /// </summary>
        public static string GetApplicationPath(string appExeFileName)
        {
            string regKeyName = String.Format(@"{0}\{1}", AppPathsKeyPath, appExeFileName);
            // It is very unlikely that the registry path that stores the application path
            // might be write protected.
            RegistryKey appPathsKey = Registry.LocalMachine.OpenSubKey(regKeyName, false);
            if (appPathsKey == null)
                return null;
            object valueObject;
            // The key is closed once its value is read.
            using (appPathsKey)
                valueObject = appPathsKey.GetValue(AppPathsKeyName);
            string appPath = null;
            if (valueObject != null)
            {
                // Assign a non null value to the path string
                appPath = valueObject.ToString();
                // The registry returns a value such as
                // C:\Program Files\Microsoft Visual Studio 8\Common7\IDE;
                // Remove the trailing ';' and the '\' preceding it.
                // Additionally, remove the '\' trailing after that.
                appPath = String.Format("{0}\\{1}", 
                    appPath.TrimEnd(';', '\\'), appExeFileName);                
            }
            return appPath;
        }
    }
}
