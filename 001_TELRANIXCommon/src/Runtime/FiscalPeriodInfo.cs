/*
 * Carries a fiscal period's id, a short, which ICurrentWorkspace returns as FiscalPeriod.
 */
namespace TELRANIX.Common.Runtime
{
    public class FiscalPeriodInfo
    {
        public short FPId { get; set; }
    }
}
