using WelreVo.NetStandard20.Messages;

namespace WelreVo.NetStandard20.Models
{
  /// <summary>
  /// Included base currency resource with a fixed Type name.
  /// </summary>
  public class BaseCurrencySync : SyncBaseModel, IIncludable
  {
    public BaseCurrencyAttributes Attributes { get; set; }

    // special JSON:API type - do not remove
    public string Type { get; set; } = "BaseCurrency";
  }
}
