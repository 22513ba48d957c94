/*
 * Shapes for a company resource: attributes extending the company sync record with id fields,
 * relationship slots holding references to the contact and address, and old and new identifier
 * lists describing identifier changes.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using Newtonsoft.Json.Linq;

namespace WelreVo.NetStandard20.Models
{
    public class CompanyAttributes : CompanySyncModel
    {
        public string OperationType { get; set; }
        public Guid CompanyId { get; set; }
        /// <summary>
        /// Here the parent and enterprise ids are strings, not GUIDs as in the inbound record.
        /// </summary>
        public string ParentCompanyId { get; set; }
        public string EnterpriseId { get; set; }
        public string EnterpriseErpKey { get; set; }    
    }

    public class CompanySyncRelation
    {
        public PrimaryContacts PrimaryContact { get; set; }
        public Addresses Address { get; set; }
    }

    public class PrimaryContacts
    {
        public SyncBaseModel Data { get; set; }
    }

    public class Addresses
    {
        public SyncBaseModel Data { get; set; }
    }

    public class CompanyUpdates
    {
        public CompanyIdentifiers CompanyIdentifiers { get; set; }
    }

    /// <summary>
    /// Old and New share the same Type and Value shape but are separate types.
    /// </summary>
    public class CompanyIdentifiers
    {
        public Old[] Old { get; set; }
        public New[] New { get; set; }
    }

    public class Old
    {
        public string Type { get; set; }
        public string Value { get; set; }
    }

    public class New
    {
        public string Type { get; set; }
        public string Value { get; set; }
    }
}
