/*
 * Exposes a workspace's connection string and fiscal period read-only, reached through
 * IExecutionContext.Workspace.
 */
namespace TELRANIX.Common.Runtime
{
    public interface ICurrentWorkspace
    {
        string ConnectionString { get; }

        FiscalPeriodInfo FiscalPeriod { get; }
    }
}
