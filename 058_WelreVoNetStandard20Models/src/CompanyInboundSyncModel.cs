/*
 * Inbound company record that keeps its primary contact as raw JSON text and exposes a typed view
 * that converts on every access.
 */
using System;
using System.Runtime.Serialization;
using System.Text.Json;

namespace WelreVo.NetStandard20.Models
{
    public class CompanyInboundSyncModel
    {
        public string CompanyName { get; set; }
        public string CompanyType { get; set; }
        public Guid ParentCompanyId { get; set; }
        public string ParentCompanyErpKey { get; set; }
        public string DefaultCurrencyCode { get; set; }
        public string ExternalReference { get; set; }
        public string TaxId { get; set; }
        public Guid? EnterpriseId { get; set; }
        public string EnterpriseErpKey { get; set; }
        public CompanyAddress Address { get; set; }
        public string PrimaryContactRaw { get; set; }

        [IgnoreDataMember]
        public ContactInboundSyncModel PrimaryContact
        {
            // Each read deserializes the text again, so edits to the returned contact are lost
            // unless it is assigned back. Blank or whitespace text yields a new empty contact.
            get 
            {
                if (!string.IsNullOrWhiteSpace(PrimaryContactRaw))
                {
                    return JsonSerializer.Deserialize<ContactInboundSyncModel>(PrimaryContactRaw);
                }

                return new ContactInboundSyncModel();
            }
            // Assigning null stores the text "null", which is not blank, so the getter then
            // returns null instead of an empty contact.
            set => PrimaryContactRaw = JsonSerializer.Serialize(value);
        }
    }
}
