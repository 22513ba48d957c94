/*
 * Sales-side entry point covering customers, sales invoices, sales orders and sales quotes. Each
 * method builds a new business unit, so no state is kept between calls, and forwards its arguments
 * unchanged; checks and error reporting happen in the business unit and come back through the
 * returned result. The optional parameters give the defaults callers get when they leave arguments
 * out: name ascending for customers, newest date first for documents, page 1 and 10 rows per page.
 */
using System;
using CallaBex.S50.MCPLogic.DataAccess;
using CallaBex.S50.MCPLogic.DTO;

namespace CallaBex.S50.MCPLogic.Negocio
{
    public class MCPSalesMethods
    {
        public MCPSalesMethods()
        {

        }

        #region Customer

        /// <summary>
        /// is_active null passes no active filter down; an unknown sort field or direction yields
        /// Success false, with the ArgumentException message from MCPCustomerBU.
        /// </summary>
        public MCPCustomerListResult ListCustomers(string query = null, bool? is_active = null, string orderByField = "name", string orderByDirection = "asc", int page = 1, int pageSize = 10)
        {
            MCPCustomerBU businessUnit = new MCPCustomerBU();
            return businessUnit.ListCustomers(query, is_active, orderByField, orderByDirection, page, pageSize);
        }

        /// <summary>
        /// An empty or whitespace id gives 'Customer id is required' without any database call.
        /// </summary>
        public MCPCustomerResult GetCustomer(string id)
        {
            MCPCustomerBU businessUnit = new MCPCustomerBU();
            return businessUnit.GetCustomer(id);
        }

        /// <summary>
        /// Name, tax number, email, country and type must be non-blank, and type must be exactly
        /// 'person' or 'business'; the contact and address fields may stay null.
        /// </summary>
        public MCPCreateCustomerResult CreateCustomer(string name, string tax_number, string primary_email_address, string country, string type, string primary_phone_number = null, string website = null, string address_line_1 = null, string address_line_2 = null, string province = null, string city = null, string suburb = null, string post_code = null, string notes = null)
        {
            MCPCustomerBU businessUnit = new MCPCustomerBU();
            return businessUnit.CreateCustomer(name, tax_number, primary_email_address, country, type, primary_phone_number, website, address_line_1, address_line_2, province, city, suburb, post_code, notes);
        }

        #endregion

        #region Invoice

        /// <summary>
        /// Uses the same date-descending, page 1 of 10 defaults as the other document lists; status
        /// and customerId are not checked at this level.
        /// </summary>
        public MCPSalesInvoiceListResult ListSalesInvoices(string status = null, string customerId = null, DateTime? dateFrom = null, DateTime? dateTo = null, string orderByField = "date", string orderByDirection = "desc", int page = 1, int pageSize = 10)
        {
            MCPSalesInvoiceBU businessUnit = new MCPSalesInvoiceBU();
            return businessUnit.ListSalesInvoices(status, customerId, dateFrom, dateTo, orderByField, orderByDirection, page, pageSize);
        }

        /// <summary>
        /// Lookup by id; empty-id and not-found handling belong to MCPSalesInvoiceBU.
        /// </summary>
        public MCPSalesInvoiceDetailResult GetSalesInvoice(string id)
        {
            MCPSalesInvoiceBU businessUnit = new MCPSalesInvoiceBU();
            return businessUnit.GetSalesInvoice(id);
        }

        /// <summary>
        /// date is a required DateTime, while dueDate defaults to null; items goes to the business
        /// unit as it was received.
        /// </summary>
        public MCPCreateSalesInvoiceResult CreateSalesInvoice(string customerId, DateTime date, System.Collections.Generic.List<MCPCreateSalesInvoiceItemDTO> items, string reference = null, DateTime? dueDate = null)
        {
            MCPSalesInvoiceBU businessUnit = new MCPSalesInvoiceBU();
            return businessUnit.CreateSalesInvoice(customerId, date, items, reference, dueDate);
        }

        #endregion

        #region Sales Order

        /// <summary>
        /// Sales orders can only be listed and read here; this class offers no create method for
        /// them.
        /// </summary>
        public MCPSalesOrderListResult ListSalesOrders(string status = null, string customerId = null, DateTime? dateFrom = null, DateTime? dateTo = null, string orderByField = "date", string orderByDirection = "desc", int page = 1, int pageSize = 10)
        {
            MCPSalesOrderBU businessUnit = new MCPSalesOrderBU();
            return businessUnit.ListSalesOrders(status, customerId, dateFrom, dateTo, orderByField, orderByDirection, page, pageSize);
        }

        /// <summary>
        /// Lookup by id; errors are reported through the returned MCPSalesOrderDetailResult.
        /// </summary>
        public MCPSalesOrderDetailResult GetSalesOrder(string id)
        {
            MCPSalesOrderBU businessUnit = new MCPSalesOrderBU();
            return businessUnit.GetSalesOrder(id);
        }

        #endregion

        #region Sales Quote

        /// <summary>
        /// Besides the document date range, quotes can be filtered by an expiry date range; all
        /// four bounds default to null.
        /// </summary>
        public MCPSalesQuoteListResult ListSalesQuotes(
            string status = null,
            string customerId = null,
            DateTime? dateFrom = null,
            DateTime? dateTo = null,
            DateTime? expiryDateFrom = null,
            DateTime? expiryDateTo = null,
            string orderByField = "date",
            string orderByDirection = "desc",
            int page = 1,
            int pageSize = 10)
        {
            MCPSalesQuoteBU businessUnit = new MCPSalesQuoteBU();
            // Arguments are passed in declaration order, so the two date ranges must keep their
            // positions if the business unit signature changes.
            return businessUnit.ListSalesQuotes(
                status,
                customerId,
                dateFrom,
                dateTo,
                expiryDateFrom,
                expiryDateTo,
                orderByField,
                orderByDirection,
                page,
                pageSize);
        }

        /// <summary>
        /// Lookup by id; errors come back through MCPSalesQuoteDetailResult.
        /// </summary>
        public MCPSalesQuoteDetailResult GetSalesQuote(string id)
        {
            MCPSalesQuoteBU businessUnit = new MCPSalesQuoteBU();
            return businessUnit.GetSalesQuote(id);
        }

        /// <summary>
        /// Mirrors CreateSalesInvoice, with an optional expiryDate in place of dueDate.
        /// </summary>
        public MCPCreateSalesQuoteResult CreateSalesQuote(
            string customerId,
            DateTime date,
            System.Collections.Generic.List<MCPCreateSalesQuoteItemDTO> items,
            string reference = null,
            DateTime? expiryDate = null)
        {
            MCPSalesQuoteBU businessUnit = new MCPSalesQuoteBU();
            return businessUnit.CreateSalesQuote(customerId, date, items, reference, expiryDate);
        }

        #endregion
    }
}
