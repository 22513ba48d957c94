/*
 * Property bag with no logic, linking a contact to a parent by S50 code and guid and to a company
 * by network id and ERP key.
 */
using System;

namespace CallaBex.S50.SageNetwork.DataAccess
{
    public class SincroContactDTO
    {       
        public string S50ParentCode { get; set; }
        public string S50ParentGuidId { get; set; }
        public bool S50Predet { get; set; }
        public string ContactType { get; set; }
        public int OnMatchAction { get; set; }
        public int MatchAction { get; set; }
        public Guid? NetworkId { get; set; }
        public Guid? CompanyNetworkId { get; set; }
        public string ErpKey { get; set; }
        public string CompanyErpKey { get; set; }
        /// <summary>
        /// IsActive, Created and Modified are nullable, so an unset value stays null instead of
        /// becoming false or DateTime.MinValue as in SincroCompanyDTO.
        /// </summary>
        public bool? IsActive { get; set; }
        public string ContactName { get; set; }
        public string Title { get; set; }
        public string EmailAddress { get; set; }
        public string Phone { get; set; }
        public DateTime? Created { get; set; }
        public DateTime? Modified { get; set; }
    }
}
