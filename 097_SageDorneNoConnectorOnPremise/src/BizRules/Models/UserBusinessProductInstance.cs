/*
 * Declares an empty model class, with nullable checks and warning 1591 turned off for this file.
 */
#nullable disable
#pragma warning disable 1591

using System.Diagnostics.CodeAnalysis;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.Models
{
    [ExcludeFromCodeCoverage]
    public class UserBusinessProductInstance
    {
    }
}
