/*
 * Checks that Settings reads its values from App.config and that the default connection string
 * follows the current ExecutionContext and its workspace. It also checks that EntityMapper uses
 * the mapper named in configuration and that RegistryHelper resolves an application path from the
 * registry. The context test depends on ExecutionContext.Current, which is set and then cleared by
 * Reset, so the order of calls within that fact matters.
 */
using System;
using System.Data.SqlClient;
using System.Security.Principal;
using TELRANIX.Common;
using TELRANIX.Common.Domain;
using TELRANIX.Common.Runtime;
using TELRANIX.Common.Utility;
using Xunit;

namespace TELRANIX.Tests.Common
{
    public class SettingsTests
    {
        [Fact]
        public void ReadsTheConfiguredSettings()
        {
            Assert.Equal("Main", Settings.DefaultConnectionStringName);
            Assert.Contains("Initial Catalog=master", Settings.SystemConnectionString);
            Assert.Equal("fa-IR", Settings.AppCulture.Name);
            Assert.True(Settings.IsRightToLeftApp);
            Assert.Equal(7, Settings.WorkspaceId);
            Assert.Equal((short)3, Settings.FPId);
            Assert.Equal(42, Settings.UserId);
            Assert.Equal(new DateTime(2021, 3, 21), Settings.FPStart);
            Assert.Equal(new DateTime(2022, 3, 20), Settings.FPEnd);
        }

        [Fact]
        public void ConnectsToTheCurrentWorkspace()
        {
            ExecutionContext context = new ExecutionContext();
            context.SetCurrentPrincipal(new GenericPrincipal(new GenericIdentity("ali"), new string[0]));
            // Once the new context has a principal, it is already ExecutionContext.Current without
            // a separate call.
            Assert.Same(context, ExecutionContext.Current);
            Assert.Contains("Initial Catalog=Main", Settings.DefaultConnectionString);

            context.SetCurrentWorkspace(new CurrentWorkspace(
                new WorkspaceInfo { Database = "Acme1400" }, new FiscalPeriodInfo { FPId = 5 }));
            // After a workspace is set, its Database value replaces the catalog of the connection
            // string, while the data source stays the configured server.
            SqlConnectionStringBuilder workspace = new SqlConnectionStringBuilder(Settings.DefaultConnectionString);
            Assert.Equal("Acme1400", workspace.InitialCatalog);
            Assert.Equal("127.0.0.1,14330", workspace.DataSource);
            Assert.Equal((short)5, context.CurrentFPId);

            ExecutionContext other = new ExecutionContext();
            ExecutionContext.SetExecutionContext(other);
            Assert.Same(other, ExecutionContext.Current);
            other.Reset();
            Assert.Null(ExecutionContext.Current);
            // With no current context the default connection string can no longer be built, and
            // the test pins the exception that results.
            Assert.Throws<NullReferenceException>(() => Settings.DefaultConnectionString);
        }

        [Fact]
        public void MapsEntitiesThroughTheConfiguredMapper()
        {
            Assert.Equal(typeof(Person), EntityMapper.GetTypeFromName("Person"));
        }

        [Fact]
        public void FindsApplicationPathsInTheRegistry()
        {
            string key = @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\telranix-test.exe";
            // Writing under LocalMachine needs rights to that hive, and the finally block deletes
            // the key so that a failed run leaves nothing behind.
            using (Microsoft.Win32.RegistryKey appKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(key))
                appKey.SetValue("Path", @"C:\Program Files\Telranix\;");
            try
            {
                Assert.Equal(@"C:\Program Files\Telranix\telranix-test.exe",
                    RegistryHelper.GetApplicationPath("telranix-test.exe"));
                Assert.Null(RegistryHelper.GetApplicationPath("missing-test.exe"));
            }
            finally
            {
                Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(key);
            }
        }
    }
}
