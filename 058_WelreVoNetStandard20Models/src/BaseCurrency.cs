/*
 * Holds a single currency code with no sync metadata.
 */
using System.Diagnostics.CodeAnalysis;

namespace WelreVo.NetStandard20.Models
{
    [ExcludeFromCodeCoverage]
    public class BaseCurrency
    {
        public string CurrencyCode { get; set; }
    }
}
