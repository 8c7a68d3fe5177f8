/*
 * Holds the workspace and fiscal period chosen for the session, and derives the workspace's
 * database connection from the system connection string.
 */
namespace TELRANIX.Common.Runtime
{
    public class CurrentWorkspace : ICurrentWorkspace
    {
        private WorkspaceInfo _workspace;
        private FiscalPeriodInfo _fiscalPeriod;

        public CurrentWorkspace(WorkspaceInfo workspace, FiscalPeriodInfo fiscalPeriod)
        {
            _workspace = workspace;
            _fiscalPeriod = fiscalPeriod;
        }

        public string ConnectionString
        {
            get
            {
                // Rebuilt on every read: for example a system string naming catalog master with
                // Database "Acc" yields the same string with Initial Catalog=Acc.
                System.Data.SqlClient.SqlConnectionStringBuilder connBuilder = new
                    System.Data.SqlClient.SqlConnectionStringBuilder(Settings.SystemConnectionString);
                connBuilder.InitialCatalog = _workspace.Database;
                return connBuilder.ConnectionString;
            }
        }

        public WorkspaceInfo Workspace
        {
            get { return _workspace; }
        }

        public FiscalPeriodInfo FiscalPeriod
        {
            get { return _fiscalPeriod; }
        }
    }
}
