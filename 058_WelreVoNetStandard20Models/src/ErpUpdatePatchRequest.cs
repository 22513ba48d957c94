/*
 * Patch request whose Updates payload type is chosen by the caller. Also defines old/new value
 * pairs, typed as strings, or as dynamic for company changes.
 */
using System;
using Newtonsoft.Json.Linq;

namespace WelreVo.NetStandard20.Models
{
    public class ErpUpdatePatchRequest<T>
    {
        public Guid NetworkId { get; set; }
        public bool? IsEInvoice { get; set; }
        public string ErpKey { get; set; }
        public T Updates { get; set; }
        public DateTime Modified { get; set; }
        public Guid CreatedUserId { get; set; }
        public string OperationType { get; set; }
    }

    public class UpdateValues
    {
        public string Old { get; set; }
        public string New { get; set; }
    }

    public class CompanyUpdateValues
    {
        /// <summary>
        /// dynamic defers member checks to run time, so values of any shape fit here.
        /// </summary>
        public dynamic Old { get; set; }
        public dynamic New { get; set; }
    }
}
