/*
 * Extends the invoice sync model with what an ERP update carries: line models, system and
 * free-form attributes, a status, credit memo applications, attachments and a version.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;
using Newtonsoft.Json.Linq;
using WelreVo.NetStandard20.Enums;
using WelreVo.NetStandard20.Interfaces;

namespace WelreVo.NetStandard20.Models
{
    public class InvoiceErpUpdateSyncModel : InvoiceSyncModel, IErpUpdatableModel
    {
        public InvoiceLineErpUpdateSyncModel[] InvoiceLines { get; set; }
        public Dictionary<string, string> InternalSystemAttributes { get; set; }
        /// <summary>
        /// Values are Newtonsoft JTokens, so each key can hold any JSON value.
        /// </summary>
        public Dictionary<string, JToken> Attributes { get; set; }
        public ErpUpdateStatus Status { get; set; }
        /// <summary>
        /// Starts as an empty array, so it is not null unless null is assigned.
        /// </summary>
        public CreditMemoAppliedErpUpdateSyncModel[] Applications { get; set; } = Array.Empty<CreditMemoAppliedErpUpdateSyncModel>();
        public AttachmentErpUpdateModel[] Attachments { get; set; }
        public int Version { get; set; }

        public string OperationType { get; set; }

        /// <summary>
        /// Left out of the written JSON when null.
        /// </summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public string OnMatchAction { get; set; }
    }
}
