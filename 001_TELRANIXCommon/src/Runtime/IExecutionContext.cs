/*
 * Gives a context's workspace; IExecutionContextManager.CurrentContext holds the context in use.
 */
namespace TELRANIX.Common.Runtime
{
    public interface IExecutionContext
    {
        ICurrentWorkspace Workspace { get; }
    }
}
