namespace TELRANIX.Common.Runtime
{
    /// <summary>
    /// Decides where the current execution context is kept; the application names its
    /// implementation in the "ExecutionContextManager" setting.
    /// </summary>
    public interface IExecutionContextManager
    {
        IExecutionContext CurrentContext { get; set; }
    }
}
