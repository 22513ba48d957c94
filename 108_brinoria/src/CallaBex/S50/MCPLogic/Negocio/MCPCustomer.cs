// Written from its callers (the MCP business classes beside it and part 065's MCP program):
// a customer returned to the MCP tools.
using System;
using System.Collections.Generic;

namespace CallaBex.S50.MCPLogic.Negocio
{
    public class MCPCustomer
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public bool IsActive { get; set; }
        public string TaxNumber { get; set; }
        public string PrimaryEmailAddress { get; set; }
        public string PrimaryPhoneNumber { get; set; }
        public string Website { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string Province { get; set; }
        public string City { get; set; }
        public string Suburb { get; set; }
        public string PostCode { get; set; }
        public string Country { get; set; }
        public string CustomerType { get; set; }
        public string Notes { get; set; }
        public DateTime? CreatedAt { get; set; }
    }
}
