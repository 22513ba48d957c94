/*
 * Holds one company update: the action to take, the ERP key naming the target company, and the
 * typed changes to apply.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;
using WelreVo.NetStandard20.Messages;

namespace WelreVo.NetStandard20.Models
{
    [SuppressMessage("ReSharper", "ClassNeverInstantiated.Global")]
    public class CompanyUpdateModel
    {
        public string Action { get; set; }
        public string ErpKey { get; set; }
        public CompanyUpdates Updates { get; set; }
    }
}
