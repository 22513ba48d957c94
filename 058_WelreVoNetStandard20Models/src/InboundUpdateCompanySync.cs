/*
 * Inbound company update resource whose Type starts as "Company"; its attributes hold an action,
 * an ERP key and untyped updates, and a separate meta object carries another action.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;
using WelreVo.NetStandard20.Messages;

namespace WelreVo.NetStandard20.Models
{
    [SuppressMessage("ReSharper", "ClassNeverInstantiated.Global")]
    public class InboundCompanyUpdateSync : SyncBaseModel, IIncludable
    {
        public CompanyUpdateAttributes Attributes { get; set; }
        public override string Type { get; set; } = "Company";
        public OutboundSyncMeta Meta { get; set; } 
    }
    
    public class OutboundSyncMeta
    {
        public string Action { get; set; } 
    }
    
 
    public class CompanyUpdateAttributes
    {
        public string Action { get; set; }
        public string ErpKey { get; set; }
        /// <summary>
        /// Typed as object, so the shape of the updates is left to whatever code reads it.
        /// </summary>
        public object Updates { get; set; }
    }
}
