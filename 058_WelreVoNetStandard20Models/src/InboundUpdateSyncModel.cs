/*
 * Inbound invoice update resource whose Type starts as "Invoice"; its attributes carry an action,
 * an e-invoice flag, the ERP key and the changes keyed by string.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;
using WelreVo.NetStandard20.Messages;

namespace WelreVo.NetStandard20.Models
{
    [SuppressMessage("ReSharper", "ClassNeverInstantiated.Global")]
    public class InboundUpdateSyncModel: SyncBaseModel, IIncludable
    {
        public InvoiceUpdateAttributes Attributes { get; set; }
        public override string Type { get; set; } = "Invoice";
    }
    
    public class InvoiceUpdateAttributes
    {
        public string Action { get; set; }
        /// <summary>
        /// Nullable, so an update can leave the e-invoice flag unstated.
        /// </summary>
        public bool? IsEInvoice { get; set; }
        public string ErpKey { get; set; }
        
        public Dictionary<string, UpdateValues> Updates { get; set; }
    }
}
