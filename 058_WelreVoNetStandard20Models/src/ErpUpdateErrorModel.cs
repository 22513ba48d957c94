/*
 * Reports the error messages for one resource, identified by type, id and ERP key, with an
 * optional ERP action.
 */
using System;
using WelreVo.NetStandard20.Enums;

namespace WelreVo.NetStandard20.Models
{
    public class ErpUpdateErrorModel
    {
        public string ResourceType { get; set; }
        public Guid Id { get; set; }
        public string ErpKey { get; set; }
        public ErpUpdatedAction? ErpAction { get; set; }
        public string[] Errors { get; set; }
    }
}
