/*
 * Contract for a message that exposes a settable Type and Id string pair.
 */
namespace Sage.DorneNo.Connector.OnPremise.BizRules.Models
{
    public interface IJsonApiMessage
    {
        string Type { get; set; }

        string Id { get; set; }
    }
}
