/*
 * Common message identifiers: account and data set GUIDs, a trace id, an optional idempotency key
 * and raw trace propagation values.
 */
using System;
using System.Text.Json.Serialization;

namespace WelreVo.NetStandard20.Models
{
    public class BaseModel
    {
        public Guid NetworkAccountId { get; set; }
        public Guid DataSetId { get; set; }
        public string TraceId { get; set; }
        public Guid? IdempotentKey { get; set; }
        public string traceParent { get; set; }
        public string traceState { get; set; }
    }
}
