/*
 * Names a workspace's database; the example passes one to CurrentWorkspace with a period.
 */
namespace TELRANIX.Common.Runtime
{
    public class WorkspaceInfo
    {
        public string Database { get; set; }
    }
}
