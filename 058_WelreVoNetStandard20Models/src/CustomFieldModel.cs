/*
 * Base custom field shape: an ERP key for the field, a display label and a string value.
 */
using System.Diagnostics.CodeAnalysis;

namespace WelreVo.NetStandard20.Models
{
    [ExcludeFromCodeCoverage]
    public class CustomFieldModel
    {
        public string FieldErpKey { get; set; }
        public string Label { get; set; }
        public string Value { get; set; }
    }
}
