// Written from its callers (the MCP data access and business classes beside it, and part 065's
// MCP program): one ledger account of the trial balance.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
namespace CallaBex.S50.MCPLogic.DTO
{
	[DataContract(Name = "MCPTrialBalanceLedgerAccountDTO", IsReference = true)]
	public partial class MCPTrialBalanceLedgerAccountDTO
	{
		[DataMember(Name = "code", Order = 0)]
		public string Code { get; set; }
		[DataMember(Name = "name", Order = 1)]
		public string Name { get; set; }
		[DataMember(Name = "debitBalance", Order = 2)]
		public decimal DebitBalance { get; set; }
		[DataMember(Name = "creditBalance", Order = 3)]
		public decimal CreditBalance { get; set; }
	}
}
