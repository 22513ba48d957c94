/*
 * Groups the supplier and purchase invoice operations. Each method creates a new business unit,
 * forwards its arguments unchanged and returns that unit's result, so nothing is kept between
 * calls.
 */
using System;
using CallaBex.S50.MCPLogic.DataAccess;

namespace CallaBex.S50.MCPLogic.Negocio
{
    public class MCPPurchasingMethods
    {
        public MCPPurchasingMethods()
        {

        }

        #region Supplier

        /// <summary>
        /// Defaults sort suppliers by name ascending, 10 per page, with no text, active or
        /// creation-date filter; is_active null passes no active filter down.
        /// </summary>
        public MCPSupplierListResult ListSuppliers(string query = null, bool? is_active = null, DateTime? createdFrom = null, DateTime? createdTo = null, string orderByField = "name", string orderByDirection = "asc", int page = 1, int pageSize = 10)
        {
            MCPSupplierBU businessUnit = new MCPSupplierBU();
            return businessUnit.ListSuppliers(query, is_active, createdFrom, createdTo, orderByField, orderByDirection, page, pageSize);
        }

        /// <summary>
        /// Lookup by id, with empty-id and not-found handling left to MCPSupplierBU.
        /// </summary>
        public MCPSupplierResult GetSupplier(string id)
        {
            MCPSupplierBU businessUnit = new MCPSupplierBU();
            return businessUnit.GetSupplier(id);
        }

        #endregion

        #region Purchase Invoice

        /// <summary>
        /// Purchase invoices default to newest date first; a status other than draft, posted, paid,
        /// cancelled or overdue, in any letter case, comes back from MCPPurchaseInvoiceBU as a
        /// failed result rather than an exception.
        /// </summary>
        public MCPPurchaseInvoiceListResult ListPurchaseInvoices(string status = null, string supplierId = null, DateTime? dateFrom = null, DateTime? dateTo = null, string orderByField = "date", string orderByDirection = "desc", int page = 1, int pageSize = 10)
        {
            MCPPurchaseInvoiceBU businessUnit = new MCPPurchaseInvoiceBU();
            return businessUnit.ListPurchaseInvoices(status, supplierId, dateFrom, dateTo, orderByField, orderByDirection, page, pageSize);
        }

        #endregion
    }
}
