/*
 * Keeps the principal and workspace of the running code and publishes the context through a
 * manager object created from the configured type name. Current and SetExecutionContext only
 * forward to that manager, so where a context is stored, and for whom, is decided by the manager.
 */
using System.Security.Principal;

namespace TELRANIX.Common.Runtime
{
    public class ExecutionContext : IExecutionContext
    {
        private static IExecutionContextManager executionContextManager;

        private IPrincipal _currentPrincipal;
        private ICurrentWorkspace _currentWorkspace;

        private static IExecutionContextManager ExecutionContextManager
        {
            get
            {
                // Created on first use and then reused for every later call.
                if (executionContextManager == null) 
                    executionContextManager = (IExecutionContextManager)ReflectionHelper.
                        Instantiate(Settings.ExecutionContextManagerTypeName);

                return executionContextManager;
            }
        }

        public static IExecutionContext Current
        {
            get { return ExecutionContextManager.CurrentContext; }
        }

        public static void SetExecutionContext(IExecutionContext context)
        {
            ExecutionContextManager.CurrentContext = context;
        }

        public IPrincipal Principal
        {
            get { return _currentPrincipal; }
        }

        public ICurrentWorkspace Workspace
        {
            get { return _currentWorkspace; }
        }

        public short CurrentFPId
        {
            // Requires a workspace with a fiscal period to have been set, since both are
            // dereferenced.
            get { return _currentWorkspace.FiscalPeriod.FPId; }
        }

        public void SetCurrentPrincipal(IPrincipal principal)
        {
            _currentPrincipal = principal;
            // Setting either part also makes this instance the current context.
            ExecutionContextManager.CurrentContext = this;
        }

        public void SetCurrentWorkspace(ICurrentWorkspace workspace)
        {
            _currentWorkspace = workspace;
            ExecutionContextManager.CurrentContext = this;
        }

        public void Reset()
        {
            _currentPrincipal = null;
            _currentWorkspace = null;
            ExecutionContextManager.CurrentContext = null;
        }
    }
}
