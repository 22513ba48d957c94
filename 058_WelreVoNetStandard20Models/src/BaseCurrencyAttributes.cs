/*
 * Carries the base currency code as an attribute block.
 */
namespace WelreVo.NetStandard20.Models
{
    public class BaseCurrencyAttributes
    {
        public string BaseCurrencyCode { get; set; }
    }
}
