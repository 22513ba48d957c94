/*
 * Adds year type, period count and string start and end dates on top of the financial account sync
 * model.
 */
namespace WelreVo.NetStandard20.Models
{
    public class FinancialYearSettingAttributes : FinancialAccountSyncModel
    {
        public string YearType { get; set; }
        public byte TotalPeriods { get; set; }
        public string StartDate { get; set; }
        public string EndDate { get; set; }
    }
}
