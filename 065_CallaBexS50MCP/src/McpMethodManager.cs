/*
 * Exposes the accounting program's sales, inventory, purchasing, analysis and accounting
 * operations as async methods that return JSON text instead of throwing. Most public methods
 * follow the same path: log the arguments, reject or clamp bad input with an early serialized
 * error, then await a private BusinessLogic partner. That partner runs the synchronous call on
 * MCPController.Instance inside Task.Run, checks the result's Success flag and copies the DTO into
 * nested anonymous objects. Every reply goes through SerializeResult, which reads its options from
 * McpControler.Instance.Config. The print and trial balance methods build their own business
 * objects, and the error shapes differ between the list/get, create and invoice-creation groups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Text.Json;
using ModelContextProtocol.Server;
using CallaBex.S50.MCPLogic.Negocio;
using CallaBex.S50.MCPLogic.DataAccess;
using CallaBex.S50.MCPLogic.DTO;

namespace CallaBex.S50.MCP
{
    /// <summary>
    /// Holds no state of its own. The only shared inputs are the singletons it reads on each call,
    /// so one instance can serve concurrent requests as far as this code goes. Each public method's
    /// reply is one serialized string, and failures are signalled inside that string rather than by
    /// an exception. SalesPrintSalesInvoice is the exception: it has no catch of its own.
    /// </summary>
    public class McpMethodManager
    {
        /// <summary>
        /// Re-read from the config on every access rather than cached, so each serialization uses
        /// whatever options the config holds at that moment. Any naming policy in these options
        /// decides how the anonymous property names below appear as JSON keys.
        /// </summary>
        private JsonSerializerOptions _jsonOptions => McpControler.Instance.Config.JsonOptions;
        
        /// <summary>
        /// Single exit point for every reply in this class. On success it returns the serializer's
        /// output for result. If serialization throws, it logs the exception and returns a small
        /// fallback object carrying the exception message. Callers therefore get a string in both
        /// cases unless the fallback serialization itself fails, which is not caught here.
        /// </summary>
        private string SerializeResult<T>(T result)
        {
            try
            {
                // Serializes with the shared options so every method's output follows the same
                // casing and formatting rules.
                return JsonSerializer.Serialize(result, _jsonOptions);
            }
            catch (Exception ex)
            {
                // Logging before building the fallback keeps the full exception, including stack,
                // in the file log, while the caller only sees the message text.
                FileLogger.LogError(ex, "Error serializing result");
                // The fallback has its own shape, error plus message, which differs from both the
                // success/message and errors/description shapes used elsewhere. A caller that
                // parses replies must handle it separately.
                return JsonSerializer.Serialize(new { error = "Error serializing response", message = ex.Message }, _jsonOptions);
            }
        }

        /// <summary>
        /// Lists customers one page at a time. Optional arguments default to name ascending, page
        /// 1, ten per page. A null is_active is forwarded as null rather than converted to true or
        /// false. Validation failures return success false with a message and never reach the
        /// controller.
        /// </summary>
        public async Task<string> SalesListCustomers(
            string query = null,
            bool? is_active = null,
            string orderByField = "name",
            string orderByDirection = "asc",
            int page = 1,
            int pageSize = 10)
        {
            try
            {
                // Logs every argument, including nulls, which interpolate as empty text, so a
                // logged call can be replayed from the log line.
                FileLogger.Log($"SalesListCustomers - Query: {query}, IsActive: {is_active}, OrderBy: {orderByField} {orderByDirection}, Page: {page}, PageSize: {pageSize}", "INFO");
                
                // Validate order by field
                if (!string.IsNullOrEmpty(orderByField) && orderByField != "name" && orderByField != "created_at")
                {
                    // The comparison is exact and case-sensitive, so "Name" is rejected while
                    // "name" passes. A null or empty value skips the check. Null later becomes
                    // "name" in the business logic, but an empty string is forwarded unchanged
                    // because the ?? operator only replaces null.
                    return SerializeResult(new { success = false, message = "Order by field must be 'name' or 'created_at'" });
                }
                
                // Validate order by direction
                if (!string.IsNullOrEmpty(orderByDirection) && orderByDirection != "asc" && orderByDirection != "desc")
                {
                    // Same rule as the field check: only lowercase "asc" or "desc" pass, and null
                    // or empty is let through to the defaulting step.
                    return SerializeResult(new { success = false, message = "Order by direction must be 'asc' or 'desc'" });
                }
                
                // Validate paging parameters
                if (page < 1) page = 1;
                // Bad paging is corrected rather than rejected. Page 0 or -3 becomes 1, and a page
                // size of 0 or -5 becomes the default 10.
                if (pageSize < 1) pageSize = 10;
                // The upper clamp runs after the lower one, so a request for 250 per page is
                // served as 100 and 100 itself passes untouched.
                if (pageSize > 100) pageSize = 100; // Max page size to prevent performance issues
                
                // Arguments reach the business logic already validated and clamped. From here on
                // only controller-level failures or exceptions can produce an error reply.
                return await SalesListCustomersBusinessLogic(query, is_active, orderByField, orderByDirection, page, pageSize);
            }
            catch (Exception ex)
            {
                // Catches anything thrown by the validation above or escaping the awaited task.
                // The reply keeps the simple success/message shape without inner-exception
                // details.
                FileLogger.LogError(ex, "Error in SalesListCustomers");
                return SerializeResult(new { success = false, message = ex.Message });
            }
        }

        /// <summary>
        /// Does the controller call and reshapes its result. The parameters are trusted to have
        /// passed the checks in SalesListCustomers, so nothing is re-validated except the null
        /// fallbacks for ordering.
        /// </summary>
        private async Task<string> SalesListCustomersBusinessLogic(
            string query,
            bool? is_active,
            string orderByField,
            string orderByDirection,
            int page,
            int pageSize)
        {
            // The controller call is synchronous. Wrapping the whole body in Task.Run moves it to
            // the thread pool so the awaiting caller's thread is not blocked while it runs.
            return await Task.Run(() =>
            {
                try
                {
                    // The ?? fallbacks repeat the public defaults for callers that pass null
                    // explicitly. For example, orderByField null with orderByDirection "desc" is
                    // sent as name, desc.
                    var listResult = MCPController.Instance.Sales.ListCustomers(
                        query,
                        is_active,
                        orderByField ?? "name",
                        orderByDirection ?? "asc",
                        page,
                        pageSize);

                    // A controller-reported failure is passed through as its ErrorMessage. No
                    // customers or pagination block is emitted in that case.
                    if (!listResult.Success)
                    {
                        return SerializeResult(new { success = false, message = listResult.ErrorMessage });
                    }

                    // Copies each customer into a flat object with snake_case names. CreatedAt is
                    // reduced to a date string, for example 2024-03-05 with the time dropped, and
                    // stays null when the source has no value. ToList forces the projection now,
                    // while still inside the try.
                    var customersData = listResult.Customers.Select(c => new
                    {
                        id = c.Id,
                        name = c.Name,
                        is_active = c.IsActive,
                        tax_number = c.TaxNumber,
                        primary_email_address = c.PrimaryEmailAddress,
                        primary_phone_number = c.PrimaryPhoneNumber,
                        address_line_1 = c.AddressLine1,
                        address_line_2 = c.AddressLine2,
                        province = c.Province,
                        city = c.City,
                        suburb = c.Suburb,
                        post_code = c.PostCode,
                        country = c.Country,
                        customer_type = c.CustomerType,
                        created_at = c.CreatedAt?.ToString("yyyy-MM-dd")
                    }).ToList();

                    // The success envelope wraps the page of customers together with the
                    // controller's own pagination figures. Page and page_size therefore echo what
                    // the controller reports, not necessarily the clamped arguments.
                    var response = new
                    {
                        success = true,
                        data = new
                        {
                            customers = customersData,
                            pagination = new
                            {
                                page = listResult.Pagination.Page,
                                page_size = listResult.Pagination.PageSize,
                                total_items = listResult.Pagination.TotalItems,
                                total_pages = listResult.Pagination.TotalPages
                            }
                        }
                    };

                    // Serialized inside the Task.Run lambda, so the awaited task completes with
                    // the final string.
                    return SerializeResult(response);
                }
                catch (Exception ex)
                {
                    // Unlike the public method's catch, this reply also carries the inner
                    // exception's message as details. Details is null when there is no inner
                    // exception.
                    FileLogger.LogError(ex, "Error in SalesListCustomersBusinessLogic");
                    return SerializeResult(new
                    {
                        success = false,
                        message = ex.Message,
                        details = ex.InnerException?.Message
                    });
                }
            });
        }

        /// <summary>
        /// Fetches a single customer by id. Only the presence of the id is checked here; whether it
        /// exists is decided by the controller.
        /// </summary>
        public async Task<string> SalesGetCustomer(string id)
        {
            try
            {
                FileLogger.Log($"SalesGetCustomer - Id: {id}", "INFO");

                // IsNullOrWhiteSpace also rejects ids made only of spaces or tabs, so "  " never
                // reaches the controller.
                if (string.IsNullOrWhiteSpace(id))
                {
                    return SerializeResult(new { success = false, message = "Customer id is required" });
                }

                // Only reached with a non-blank id. The id is passed as given, including any
                // surrounding whitespace.
                return await SalesGetCustomerBusinessLogic(id);
            }
            catch (Exception ex)
            {
                FileLogger.LogError(ex, "Error in SalesGetCustomer");
                return SerializeResult(new { success = false, message = ex.Message });
            }
        }

        /// <summary>
        /// Mirrors the list business logic for a single record: call the controller, stop on
        /// failure, otherwise project and serialize.
        /// </summary>
        private async Task<string> SalesGetCustomerBusinessLogic(string id)
        {
            return await Task.Run(() =>
            {
                try
                {
                    // The controller returns a result object rather than throwing for expected
                    // failures. Those are handled by the Success check below, while unexpected
                    // exceptions go to the catch.
                    var result = MCPController.Instance.Sales.GetCustomer(id);

                    if (!result.Success)
                    {
                        return SerializeResult(new { success = false, message = result.ErrorMessage });
                    }

                    // The detail view carries website and notes, which the list view lacks. It
                    // omits is_active and created_at, which the list view has, so the two replies
                    // are not interchangeable.
                    var customer = result.Customer;
                    var response = new
                    {
                        success = true,
                        data = new
                        {
                            id = customer.Id,
                            name = customer.Name,
                            tax_number = customer.TaxNumber,
                            primary_email_address = customer.PrimaryEmailAddress,
                            primary_phone_number = customer.PrimaryPhoneNumber,
                            website = customer.Website,
                            address_line_1 = customer.AddressLine1,
                            address_line_2 = customer.AddressLine2,
                            province = customer.Province,
                            city = customer.City,
                            suburb = customer.Suburb,
                            post_code = customer.PostCode,
                            country = customer.Country,
                            customer_type = customer.CustomerType,
                            notes = customer.Notes
                        }
                    };

                    return SerializeResult(response);
                }
                catch (Exception ex)
                {
                    FileLogger.LogError(ex, "Error in SalesGetCustomerBusinessLogic");
                    return SerializeResult(new
                    {
                        success = false,
                        message = ex.Message,
                        details = ex.InnerException?.Message
                    });
                }
            });
        }

        /// <summary>
        /// Creates a customer. Name, tax number, email, country and type are mandatory and the rest
        /// are optional. All replies from this method and its partner use the errors/description
        /// shape for failures. On success, a flat object carries a nested result block.
        /// </summary>
        public async Task<string> SalesCreateCustomer(
            string name,
            string tax_number,
            string primary_email_address,
            string country,
            string type,
            string primary_phone_number = null,
            string website = null,
            string address_line_1 = null,
            string address_line_2 = null,
            string province = null,
            string city = null,
            string suburb = null,
            string post_code = null,
            string notes = null)
        {
            try
            {
                // Only the identifying fields are logged, not the contact or address details.
                FileLogger.Log($"SalesCreateCustomer - Name: {name}, TaxNumber: {tax_number}, Type: {type}", "INFO");

                // The checks run in a fixed order and the first failure wins. A call missing both
                // name and country reports only the missing name.
                if (string.IsNullOrWhiteSpace(name))
                {
                    return SerializeResult(new { errors = new { success = false, description = "Customer name is required" } });
                }

                if (string.IsNullOrWhiteSpace(tax_number))
                {
                    return SerializeResult(new { errors = new { success = false, description = "Tax number is required" } });
                }

                if (string.IsNullOrWhiteSpace(primary_email_address))
                {
                    return SerializeResult(new { errors = new { success = false, description = "Primary email address is required" } });
                }

                if (string.IsNullOrWhiteSpace(country))
                {
                    return SerializeResult(new { errors = new { success = false, description = "Country is required" } });
                }

                if (string.IsNullOrWhiteSpace(type))
                {
                    return SerializeResult(new { errors = new { success = false, description = "Customer type is required" } });
                }

                // Reached only when type is non-blank. The comparison is case-sensitive, so
                // "Person" or "BUSINESS" are rejected.
                if (type != "person" && type != "business")
                {
                    return SerializeResult(new { errors = new { success = false, description = "Customer type must be 'person' or 'business'" } });
                }

                // The optional address and contact fields are forwarded as received, with null
                // meaning not supplied.
                return await SalesCreateCustomerBusinessLogic(name, tax_number, primary_email_address, country, type, primary_phone_number, website, address_line_1, address_line_2, province, city, suburb, post_code, notes);
            }
            catch (Exception ex)
            {
                FileLogger.LogError(ex, "Error in SalesCreateCustomer");
                // Errors caught here use the same errors/description shape as the validation
                // replies above. Callers see one failure format for this operation.
                return SerializeResult(new { errors = new { success = false, description = ex.Message } });
            }
        }

        /// <summary>
        /// Sends the validated fields to the controller in its parameter order and turns the
        /// created record into the reply.
        /// </summary>
        private async Task<string> SalesCreateCustomerBusinessLogic(
            string name,
            string tax_number,
            string primary_email_address,
            string country,
            string type,
            string primary_phone_number,
            string website,
            string address_line_1,
            string address_line_2,
            string province,
            string city,
            string suburb,
            string post_code,
            string notes)
        {
            return await Task.Run(() =>
            {
                try
                {
                    // The argument order here must match CreateCustomer's parameter list exactly.
                    // Most are strings, so a swap would not be caught by the type checker.
                    var result = MCPController.Instance.Sales.CreateCustomer(
                        name,
                        tax_number,
                        primary_email_address,
                        country,
                        type,
                        primary_phone_number,
                        website,
                        address_line_1,
                        address_line_2,
                        province,
                        city,
                        suburb,
                        post_code,
                        notes
                    );

                    // Controller-side rejections, for example whatever the business layer refuses,
                    // are reported with the same errors/description shape as local validation.
                    if (!result.Success)
                    {
                        return SerializeResult(new { errors = new { success = false, description = result.ErrorMessage } });
                    }

                    var customer = result.Customer;
                    // The success reply is flat: the stored customer's fields sit at top level,
                    // not under data, and result holds the success flag and text. Values come from
                    // the returned customer, so they reflect what the controller stored rather
                    // than the raw input.
                    var response = new
                    {
                        id = customer.Id,
                        name = customer.Name,
                        tax_number = customer.TaxNumber,
                        primary_email_address = customer.PrimaryEmailAddress,
                        primary_phone_number = customer.PrimaryPhoneNumber,
                        website = customer.Website,
                        address_line_1 = customer.AddressLine1,
                        address_line_2 = customer.AddressLine2,
                        province = customer.Province,
                        city = customer.City,
                        suburb = customer.Suburb,
                        post_code = customer.PostCode,
                        country = customer.Country,
                        customer_type = customer.CustomerType,
                        notes = customer.Notes,
                        created_at = customer.CreatedAt?.ToString("yyyy-MM-dd"),
                        result = new { success = true, description = "Customer created successfully" }
                    };

                    return SerializeResult(response);
                }
                catch (Exception ex)
                {
                    FileLogger.LogError(ex, "Error in SalesCreateCustomerBusinessLogic");
                    return SerializeResult(new { errors = new { success = false, description = ex.Message } });
                }
            });
        }

        /// <summary>
        /// Lists sales invoices with optional status, customer and date filters. Defaults are date
        /// descending, page 1, ten per page. Dates arrive as strings and are parsed here. Filters
        /// are otherwise forwarded for the controller to apply.
        /// </summary>
        public async Task<string> SalesListSalesInvoices(
            string status = null,
            string customer_id = null,
            string date_from = null,
            string date_to = null,
            string order_by_field = "date",
            string order_by_direction = "desc",
            int page = 1,
            int page_size = 10)
        {
            try
            {
                // Logs the raw filter strings before any parsing, so an unparseable date is still
                // visible in the log.
                FileLogger.Log($"SalesListSalesInvoices - Status: {status}, CustomerId: {customer_id}, DateFrom: {date_from}, DateTo: {date_to}, OrderBy: {order_by_field} {order_by_direction}, Page: {page}, PageSize: {page_size}", "INFO");
                
                // Validate status
                if (!string.IsNullOrEmpty(status))
                {
                    // Status is matched after lowercasing, so "Draft" and "DRAFT" pass. The
                    // original casing is still what gets forwarded to the controller.
                    var validStatuses = new[] { "draft", "in_progress", "completed", "voided" };
                    if (!validStatuses.Contains(status.ToLower()))
                    {
                        return SerializeResult(new { success = false, message = "Status must be 'draft', 'in_progress', 'completed' or 'voided'" });
                    }
                }
                
                // Validate order by field
                if (!string.IsNullOrEmpty(order_by_field))
                {
                    // Same lowercasing rule. "Due_Date" passes validation and is sent on as
                    // "Due_Date".
                    var validFields = new[] { "date", "due_date", "total_amount" };
                    if (!validFields.Contains(order_by_field.ToLower()))
                    {
                        return SerializeResult(new { success = false, message = "Order by field must be 'date', 'due_date' or 'total_amount'" });
                    }
                }
                
                // Validate order by direction
                if (!string.IsNullOrEmpty(order_by_direction) && order_by_direction.ToLower() != "asc" && order_by_direction.ToLower() != "desc")
                {
                    // Case-insensitive here, unlike SalesListCustomers, which only accepts
                    // lowercase directions.
                    return SerializeResult(new { success = false, message = "Order by direction must be 'asc' or 'desc'" });
                }
                
                // Parse dates
                DateTime? dateFrom = null;
                // Null means no bound. A filter side that was not supplied stays open rather than
                // being given a default date.
                DateTime? dateTo = null;
                
                if (!string.IsNullOrEmpty(date_from))
                {
                    // TryParse follows the current culture's rules, so it accepts more forms than
                    // the yyyy-MM-dd mentioned in the error text. A time part, if given, is kept.
                    if (DateTime.TryParse(date_from, out DateTime parsedDateFrom))
                    {
                        dateFrom = parsedDateFrom;
                    }
                    else
                    {
                        // Parsing stops at the first bad date. If both dates are invalid only
                        // date_from is reported.
                        return SerializeResult(new { success = false, message = "Invalid date_from format. Use ISO format (yyyy-MM-dd)" });
                    }
                }
                
                if (!string.IsNullOrEmpty(date_to))
                {
                    if (DateTime.TryParse(date_to, out DateTime parsedDateTo))
                    {
                        dateTo = parsedDateTo;
                    }
                    else
                    {
                        return SerializeResult(new { success = false, message = "Invalid date_to format. Use ISO format (yyyy-MM-dd)" });
                    }
                }
                
                // Validate paging parameters
                if (page < 1) page = 1;
                // Same clamping as the customer list: below 1 becomes 1 for page and 10 for page
                // size.
                if (page_size < 1) page_size = 10;
                // Sizes above 100 are cut to 100.
                if (page_size > 100) page_size = 100; // Max page size to prevent performance issues
                
                // Forwards the parsed dates but the original strings for status and ordering, so
                // only their validity, not their casing, was normalised.
                return await SalesListSalesInvoicesBusinessLogic(status, customer_id, dateFrom, dateTo, order_by_field, order_by_direction, page, page_size);
            }
            catch (Exception ex)
            {
                FileLogger.LogError(ex, "Error in SalesListSalesInvoices");
                return SerializeResult(new { success = false, message = ex.Message });
            }
        }

        /// <summary>
        /// Calls the controller with the parsed filters and shapes each invoice for the list reply.
        /// </summary>
        private async Task<string> SalesListSalesInvoicesBusinessLogic(
            string status,
            string customerId,
            DateTime? dateFrom,
            DateTime? dateTo,
            string orderByField,
            string orderByDirection,
            int page,
            int pageSize)
        {
            // Runs the blocking controller call on the thread pool, as in the other business-logic
            // methods.
            return await Task.Run(() =>
            {
                try
                {
                    // Null ordering falls back to date descending, matching the public defaults.
                    // An empty string is forwarded as is.
                    var listResult = MCPController.Instance.Sales.ListSalesInvoices(
                        status,
                        customerId,
                        dateFrom,
                        dateTo,
                        orderByField ?? "date",
                        orderByDirection ?? "desc",
                        page,
                        pageSize);

                    if (!listResult.Success)
                    {
                        return SerializeResult(new { success = false, message = listResult.ErrorMessage });
                    }

                    // Customer and currency are nested objects, so a reply reads customer.name and
                    // currency.code. The invoice date is cut to yyyy-MM-dd. Amounts and
                    // overdue_days are passed through unchanged.
                    var invoicesData = listResult.Invoices.Select(i => new
                    {
                        id = i.Id,
                        reference = i.Reference,
                        customer = new { id = i.CustomerId, name = i.CustomerName },
                        status = i.Status,
                        date = i.Date?.ToString("yyyy-MM-dd"),
                        total_amount = i.TotalAmount,
                        outstanding_amount = i.OutstandingAmount,
                        currency = new { code = i.CurrencyCode },
                        overdue_days = i.OverdueDays
                    }).ToList();

                    // Same envelope as the other list replies, so a caller can reuse its
                    // pagination handling across entity types.
                    var response = new
                    {
                        success = true,
                        data = new
                        {
                            invoices = invoicesData,
                            pagination = new
                            {
                                page = listResult.Pagination.Page,
                                page_size = listResult.Pagination.PageSize,
                                total_items = listResult.Pagination.TotalItems,
                                total_pages = listResult.Pagination.TotalPages
                            }
                        }
                    };

                    return SerializeResult(response);
                }
                catch (Exception ex)
                {
                    FileLogger.LogError(ex, "Error in SalesListSalesInvoicesBusinessLogic");
                    return SerializeResult(new
                    {
                        success = false,
                        message = ex.Message,
                        details = ex.InnerException?.Message
                    });
                }
            });
        }

        /// <summary>
        /// Returns one sales invoice with its lines and payment schedule. A blank id is rejected
        /// before the controller is called.
        /// </summary>
        public async Task<string> SalesGetSalesInvoice(string id)
        {
            try
            {
                FileLogger.Log($"SalesGetSalesInvoice - Id: {id}", "INFO");

                // Whitespace-only ids count as missing.
                if (string.IsNullOrWhiteSpace(id))
                {
                    return SerializeResult(new { success = false, message = "Invoice id is required" });
                }

                return await SalesGetSalesInvoiceBusinessLogic(id);
            }
            catch (Exception ex)
            {
                FileLogger.LogError(ex, "Error in SalesGetSalesInvoice");
                return SerializeResult(new { success = false, message = ex.Message });
            }
        }

        private async Task<string> SalesGetSalesInvoiceBusinessLogic(string id)
        {
            return await Task.Run(() =>
            {
                try
                {
                    // The result's Success flag separates expected failures, such as an id the
                    // controller cannot resolve, from exceptions.
                    var detailResult = MCPController.Instance.Sales.GetSalesInvoice(id);

                    if (!detailResult.Success)
                    {
                        return SerializeResult(new { success = false, message = detailResult.ErrorMessage });
                    }

                    var invoice = detailResult.Invoice;

                    // Each invoice line is copied with its unit and price figures. The code reads
                    // Items directly, so it expects the controller to supply a list, even an empty
                    // one.
                    var linesData = invoice.Items.Select(item => new
                    {
                        id = item.Id,
                        description = item.Description,
                        units = item.Units,
                        unit_price = item.UnitPrice,
                        net_amount = item.NetAmount,
                        total_amount = item.TotalAmount
                    }).ToList();

                    // Payment entries keep only due date, amount and status, with the due date cut
                    // to yyyy-MM-dd or left null.
                    var paymentsData = invoice.Payments.Select(p => new
                    {
                        due_date = p.DueDate?.ToString("yyyy-MM-dd"),
                        amount = p.Amount,
                        status = p.Status
                    }).ToList();

                    // The detail reply adds net_amount and vat_amount to what the list view shows.
                    // It places payments before lines.
                    var response = new
                    {
                        success = true,
                        data = new
                        {
                            id = invoice.Id,
                            reference = invoice.Reference,
                            customer = new { id = invoice.CustomerId, name = invoice.CustomerName },
                            date = invoice.Date?.ToString("yyyy-MM-dd"),
                            status = invoice.Status,
                            currency = new { code = invoice.CurrencyCode },
                            total_amount = invoice.TotalAmount,
                            net_amount = invoice.NetAmount,
                            vat_amount = invoice.VatAmount,
                            payments = paymentsData,
                            lines = linesData
                        }
                    };

                    return SerializeResult(response);
                }
                catch (Exception ex)
                {
                    FileLogger.LogError(ex, "Error in SalesGetSalesInvoiceBusinessLogic");
                    return SerializeResult(new
                    {
                        success = false,
                        message = ex.Message,
                        details = ex.InnerException?.Message
                    });
                }
            });
        }

        /// <summary>
        /// Lists inventory items by an optional text query. Ordering may be name, created_at or
        /// sku, checked case-sensitively. Paging is clamped to page at least 1 and size between 1
        /// and 100.
        /// </summary>
        public async Task<string> InventoryListItems(
            string query = null,
            string orderByField = "name",
            string orderByDirection = "asc",
            int page = 1,
            int pageSize = 10)
        {
            try
            {
                FileLogger.Log($"InventoryListItems - Query: {query}, OrderBy: {orderByField} {orderByDirection}, Page: {page}, PageSize: {pageSize}", "INFO");
                
                // Validate order by field
                if (!string.IsNullOrEmpty(orderByField) && orderByField != "name" && orderByField != "created_at" && orderByField != "sku")
                {
                    // A null or empty field skips the check. Null later becomes "name", while an
                    // empty string is forwarded unchanged.
                    return SerializeResult(new { success = false, message = "Order by field must be 'name', 'created_at' or 'sku'" });
                }
                
                // Validate order by direction
                if (!string.IsNullOrEmpty(orderByDirection) && orderByDirection != "asc" && orderByDirection != "desc")
                {
                    return SerializeResult(new { success = false, message = "Order by direction must be 'asc' or 'desc'" });
                }
                
                // Validate paging parameters
                if (page < 1) page = 1;
                if (pageSize < 1) pageSize = 10;
                if (pageSize > 100) pageSize = 100; // Max page size to prevent performance issues
                
                // No active-flag or date filters exist for items, so only the query, ordering and
                // paging travel on.
                return await InventoryListItemsBusinessLogic(query, orderByField, orderByDirection, page, pageSize);
            }
            catch (Exception ex)
            {
                FileLogger.LogError(ex, "Error in InventoryListItems");
                return SerializeResult(new { success = false, message = ex.Message });
            }
        }

        private async Task<string> InventoryListItemsBusinessLogic(
            string query,
            string orderByField,
            string orderByDirection,
            int page,
            int pageSize)
        {
            return await Task.Run(() =>
            {
                try
                {
                    // Uses the Inventory area of the controller rather than Sales, with the same
                    // name/asc null fallbacks.
                    var listResult = MCPController.Instance.Inventory.ListItems(
                        query,
                        orderByField ?? "name",
                        orderByDirection ?? "asc",
                        page,
                        pageSize);

                    if (!listResult.Success)
                    {
                        return SerializeResult(new { success = false, message = listResult.ErrorMessage });
                    }

                    // The list view carries both unit_price and cost_price for each item, taken
                    // straight from the controller's values.
                    var itemsData = listResult.Items.Select(i => new
                    {
                        id = i.Id,
                        name = i.Name,
                        sku = i.Sku,
                        description = i.Description,
                        category = i.Category,
                        unit_price = i.UnitPrice,
                        cost_price = i.CostPrice
                    }).ToList();

                    var response = new
                    {
                        success = true,
                        data = new
                        {
                            items = itemsData,
                            pagination = new
                            {
                                page = listResult.Pagination.Page,
                                page_size = listResult.Pagination.PageSize,
                                total_items = listResult.Pagination.TotalItems,
                                total_pages = listResult.Pagination.TotalPages
                            }
                        }
                    };

                    return SerializeResult(response);
                }
                catch (Exception ex)
                {
                    FileLogger.LogError(ex, "Error in InventoryListItemsBusinessLogic");
                    return SerializeResult(new
                    {
                        success = false,
                        message = ex.Message,
                        details = ex.InnerException?.Message
                    });
                }
            });
        }

        /// <summary>
        /// Returns one inventory item with pricing, tax and stock figures. Only a blank id is
        /// rejected here.
        /// </summary>
        public async Task<string> InventoryGetItem(string id)
        {
            try
            {
                FileLogger.Log($"InventoryGetItem - Id: {id}", "INFO");

                if (string.IsNullOrWhiteSpace(id))
                {
                    return SerializeResult(new { success = false, message = "Item id is required" });
                }

                return await InventoryGetItemBusinessLogic(id);
            }
            catch (Exception ex)
            {
                FileLogger.LogError(ex, "Error in InventoryGetItem");
                return SerializeResult(new { success = false, message = ex.Message });
            }
        }

        private async Task<string> InventoryGetItemBusinessLogic(string id)
        {
            return await Task.Run(() =>
            {
                try
                {
                    // Expected failures come back through result.Success. Anything thrown is
                    // reported by the catch below with inner-exception details.
                    var result = MCPController.Instance.Inventory.GetItem(id);

                    if (!result.Success)
                    {
                        return SerializeResult(new { success = false, message = result.ErrorMessage });
                    }

                    var item = result.Item;
                    // CreatedAt uses a date-and-time pattern in which T and Z are literal
                    // characters. The stored value is written as is, with no conversion to UTC.
                    // The three stock figures are copied as the controller supplies them; none is
                    // computed here.
                    var response = new
                    {
                        success = true,
                        data = new
                        {
                            id = item.Id,
                            name = item.Name,
                            sku = item.Sku,
                            description = item.Description,
                            category = item.Category,
                            unit_price = item.UnitPrice,
                            cost_price = item.CostPrice,
                            tax_code = item.TaxCode,
                            tax_description = item.TaxDescription,
                            created_at = item.CreatedAt?.ToString("yyyy-MM-ddTHH:mm:ssZ"),
                            stock_on_hand = item.StockOnHand,
                            stock_reserved = item.StockReserved,
                            stock_available = item.StockAvailable
                        }
                    };
                    // The single success path serializes the assembled detail object.
                    return SerializeResult(response);
                }
                catch (Exception ex)
                {
                    FileLogger.LogError(ex, "Error in InventoryGetItemBusinessLogic");
                    return SerializeResult(new
                    {
                        success = false,
                        message = ex.Message,
                        details = ex.InnerException?.Message
                    });
                }
            });
        }

        /// <summary>
        /// Lists sales orders. Filters, date parsing and paging follow the same rules as
        /// SalesListSalesInvoices. Only the orderable fields differ: delivery_date takes the place
        /// of due_date.
        /// </summary>
        public async Task<string> SalesListSalesOrders(
            string status = null,
            string customer_id = null,
            string date_from = null,
            string date_to = null,
            string order_by_field = "date",
            string order_by_direction = "desc",
            int page = 1,
            int page_size = 10)
        {
            try
            {
                FileLogger.Log($"SalesListSalesOrders - Status: {status}, CustomerId: {customer_id}, DateFrom: {date_from}, DateTo: {date_to}, OrderBy: {order_by_field} {order_by_direction}, Page: {page}, PageSize: {page_size}", "INFO");
                
                // Validate status
                if (!string.IsNullOrEmpty(status))
                {
                    // Uses the same four status values as sales invoices, compared after
                    // lowercasing.
                    var validStatuses = new[] { "draft", "in_progress", "completed", "voided" };
                    if (!validStatuses.Contains(status.ToLower()))
                    {
                        return SerializeResult(new { success = false, message = "Status must be 'draft', 'in_progress', 'completed' or 'voided'" });
                    }
                }
                
                // Validate order by field
                if (!string.IsNullOrEmpty(order_by_field))
                {
                    // Validation accepts delivery_date here, whereas the invoice and purchase
                    // lists accept due_date instead.
                    var validFields = new[] { "date", "delivery_date", "total_amount" };
                    if (!validFields.Contains(order_by_field.ToLower()))
                    {
                        return SerializeResult(new { success = false, message = "Order by field must be 'date', 'delivery_date' or 'total_amount'" });
                    }
                }
                
                // Validate order by direction
                if (!string.IsNullOrEmpty(order_by_direction) && order_by_direction.ToLower() != "asc" && order_by_direction.ToLower() != "desc")
                {
                    return SerializeResult(new { success = false, message = "Order by direction must be 'asc' or 'desc'" });
                }
                
                // Parse dates
                DateTime? dateFrom = null;
                DateTime? dateTo = null;
                
                if (!string.IsNullOrEmpty(date_from))
                {
                    if (DateTime.TryParse(date_from, out DateTime parsedDateFrom))
                    {
                        dateFrom = parsedDateFrom;
                    }
                    else
                    {
                        return SerializeResult(new { success = false, message = "Invalid date_from format. Use ISO format (yyyy-MM-dd)" });
                    }
                }
                
                if (!string.IsNullOrEmpty(date_to))
                {
                    if (DateTime.TryParse(date_to, out DateTime parsedDateTo))
                    {
                        dateTo = parsedDateTo;
                    }
                    else
                    {
                        return SerializeResult(new { success = false, message = "Invalid date_to format. Use ISO format (yyyy-MM-dd)" });
                    }
                }
                
                // Validate paging parameters
                if (page < 1) page = 1;
                if (page_size < 1) page_size = 10;
                if (page_size > 100) page_size = 100; // Max page size to prevent performance issues
                
                // Parsed dates plus the original strings go to the business logic, whose null
                // fallbacks are date and desc.
                return await SalesListSalesOrdersBusinessLogic(status, customer_id, dateFrom, dateTo, order_by_field, order_by_direction, page, page_size);
            }
            catch (Exception ex)
            {
                FileLogger.LogError(ex, "Error in SalesListSalesOrders");
                return SerializeResult(new { success = false, message = ex.Message });
            }
        }

        private async Task<string> SalesListSalesOrdersBusinessLogic(
            string status,
            string customerId,
            DateTime? dateFrom,
            DateTime? dateTo,
            string orderByField,
            string orderByDirection,
            int page,
            int pageSize)
        {
            return await Task.Run(() =>
            {
                try
                {
                    // The controller receives the ordering strings in the caller's casing because
                    // only the validation lowercased them.
                    var listResult = MCPController.Instance.Sales.ListSalesOrders(
                        status,
                        customerId,
                        dateFrom,
                        dateTo,
                        orderByField ?? "date",
                        orderByDirection ?? "desc",
                        page,
                        pageSize);

                    if (!listResult.Success)
                    {
                        return SerializeResult(new { success = false, message = listResult.ErrorMessage });
                    }

                    // Each order exposes both the order date and the delivery date, each cut to
                    // yyyy-MM-dd or left null. There is no outstanding or overdue figure, unlike
                    // invoices.
                    var ordersData = listResult.Orders.Select(o => new
                    {
                        id = o.Id,
                        reference = o.Reference,
                        customer = new { id = o.CustomerId, name = o.CustomerName },
                        status = o.Status,
                        date = o.Date?.ToString("yyyy-MM-dd"),
                        delivery_date = o.DeliveryDate?.ToString("yyyy-MM-dd"),
                        total_amount = o.TotalAmount,
                        currency = new { code = o.CurrencyCode }
                    }).ToList();

                    var response = new
                    {
                        success = true,
                        data = new
                        {
                            orders = ordersData,
                            pagination = new
                            {
                                page = listResult.Pagination.Page,
                                page_size = listResult.Pagination.PageSize,
                                total_items = listResult.Pagination.TotalItems,
                                total_pages = listResult.Pagination.TotalPages
                            }
                        }
                    };

                    return SerializeResult(response);
                }
                catch (Exception ex)
                {
                    FileLogger.LogError(ex, "Error in SalesListSalesOrdersBusinessLogic");
                    return SerializeResult(new
                    {
                        success = false,
                        message = ex.Message,
                        details = ex.InnerException?.Message
                    });
                }
            });
        }

        /// <summary>
        /// Returns one sales order with its lines after rejecting a blank id.
        /// </summary>
        public async Task<string> SalesGetSalesOrder(string id)
        {
            try
            {
                FileLogger.Log($"SalesGetSalesOrder - Id: {id}", "INFO");

                if (string.IsNullOrWhiteSpace(id))
                {
                    return SerializeResult(new { success = false, message = "Order id is required" });
                }

                return await SalesGetSalesOrderBusinessLogic(id);
            }
            catch (Exception ex)
            {
                FileLogger.LogError(ex, "Error in SalesGetSalesOrder");
                return SerializeResult(new { success = false, message = ex.Message });
            }
        }

        private async Task<string> SalesGetSalesOrderBusinessLogic(string id)
        {
            return await Task.Run(() =>
            {
                try
                {
                    // The controller returns a result object, and the Success check below decides
                    // between the error reply and the detail view.
                    var detailResult = MCPController.Instance.Sales.GetSalesOrder(id);

                    if (!detailResult.Success)
                    {
                        return SerializeResult(new { success = false, message = detailResult.ErrorMessage });
                    }

                    var order = detailResult.Order;

                    // Line items use the same six fields as invoice and quote lines, so callers
                    // can share one line parser.
                    var linesData = order.Items.Select(item => new
                    {
                        id = item.Id,
                        description = item.Description,
                        units = item.Units,
                        unit_price = item.UnitPrice,
                        net_amount = item.NetAmount,
                        total_amount = item.TotalAmount
                    }).ToList();

                    // The order detail has no vat_amount and no payments list, unlike the invoice
                    // detail.
                    var response = new
                    {
                        success = true,
                        data = new
                        {
                            id = order.Id,
                            reference = order.Reference,
                            customer = new { id = order.CustomerId, name = order.CustomerName },
                            date = order.Date?.ToString("yyyy-MM-dd"),
                            delivery_date = order.DeliveryDate?.ToString("yyyy-MM-dd"),
                            status = order.Status,
                            currency = new { code = order.CurrencyCode },
                            total_amount = order.TotalAmount,
                            net_amount = order.NetAmount,
                            lines = linesData
                        }
                    };

                    return SerializeResult(response);
                }
                catch (Exception ex)
                {
                    FileLogger.LogError(ex, "Error in SalesGetSalesOrderBusinessLogic");
                    return SerializeResult(new
                    {
                        success = false,
                        message = ex.Message,
                        details = ex.InnerException?.Message
                    });
                }
            });
        }

        /// <summary>
        /// Lists sales quotes with both issue-date and expiry-date ranges. It has its own status
        /// set. Ordering can only be by date or total_amount. Paging is clamped as in the other
        /// lists.
        /// </summary>
        public async Task<string> SalesListSalesQuotes(
            string status = null,
            string customer_id = null,
            string date_from = null,
            string date_to = null,
            string expiry_date_from = null,
            string expiry_date_to = null,
            string order_by_field = "date",
            string order_by_direction = "desc",
            int page = 1,
            int page_size = 10)
        {
            try
            {
                // All six filter strings are logged before parsing.
                FileLogger.Log($"SalesListSalesQuotes - Status: {status}, CustomerId: {customer_id}, DateFrom: {date_from}, DateTo: {date_to}, ExpiryDateFrom: {expiry_date_from}, ExpiryDateTo: {expiry_date_to}, OrderBy: {order_by_field} {order_by_direction}, Page: {page}, PageSize: {page_size}", "INFO");
                
                // Validate status
                if (!string.IsNullOrEmpty(status))
                {
                    // Quote statuses differ from invoice and order statuses. They are compared
                    // after lowercasing and forwarded in the caller's casing.
                    var validStatuses = new[] { "draft", "sent", "accepted", "rejected", "expired" };
                    if (!validStatuses.Contains(status.ToLower()))
                    {
                        return SerializeResult(new { success = false, message = "Status must be 'draft', 'sent', 'accepted', 'rejected' or 'expired'" });
                    }
                }
                
                // Validate order by field
                if (!string.IsNullOrEmpty(order_by_field))
                {
                    // Only two ordering fields are accepted. "expiry_date" as an ordering field is
                    // rejected even though it can be filtered on.
                    var validFields = new[] { "date", "total_amount" };
                    if (!validFields.Contains(order_by_field.ToLower()))
                    {
                        return SerializeResult(new { success = false, message = "Order by field must be 'date' or 'total_amount'" });
                    }
                }
                
                // Validate order by direction
                if (!string.IsNullOrEmpty(order_by_direction) && order_by_direction.ToLower() != "asc" && order_by_direction.ToLower() != "desc")
                {
                    // Direction is compared case-insensitively.
                    return SerializeResult(new { success = false, message = "Order by direction must be 'asc' or 'desc'" });
                }
                
                // Parse dates
                DateTime? dateFrom = null;
                // Issue-date bounds stay null when not supplied, leaving that side open.
                DateTime? dateTo = null;
                
                if (!string.IsNullOrEmpty(date_from))
                {
                    if (DateTime.TryParse(date_from, out DateTime parsedDateFrom))
                    {
                        dateFrom = parsedDateFrom;
                    }
                    else
                    {
                        // Issue dates are parsed before expiry dates, so an error in both reports
                        // date_from or date_to first.
                        return SerializeResult(new { success = false, message = "Invalid date_from format. Use ISO format (yyyy-MM-dd)" });
                    }
                }
                
                if (!string.IsNullOrEmpty(date_to))
                {
                    if (DateTime.TryParse(date_to, out DateTime parsedDateTo))
                    {
                        dateTo = parsedDateTo;
                    }
                    else
                    {
                        return SerializeResult(new { success = false, message = "Invalid date_to format. Use ISO format (yyyy-MM-dd)" });
                    }
                }
                
                // Parse expiry dates
                DateTime? expiryDateFrom = null;
                // The expiry range is independent of the issue range. A call can set either, both
                // or neither.
                DateTime? expiryDateTo = null;
                
                if (!string.IsNullOrEmpty(expiry_date_from))
                {
                    if (DateTime.TryParse(expiry_date_from, out DateTime parsedExpiryDateFrom))
                    {
                        expiryDateFrom = parsedExpiryDateFrom;
                    }
                    else
                    {
                        // Same TryParse rules as the issue dates: culture-aware parsing, and the
                        // first failure ends the call.
                        return SerializeResult(new { success = false, message = "Invalid expiry_date_from format. Use ISO format (yyyy-MM-dd)" });
                    }
                }
                
                if (!string.IsNullOrEmpty(expiry_date_to))
                {
                    if (DateTime.TryParse(expiry_date_to, out DateTime parsedExpiryDateTo))
                    {
                        expiryDateTo = parsedExpiryDateTo;
                    }
                    else
                    {
                        return SerializeResult(new { success = false, message = "Invalid expiry_date_to format. Use ISO format (yyyy-MM-dd)" });
                    }
                }
                
                // Validate paging parameters
                if (page < 1) page = 1;
                // Sizes below 1 become 10.
                if (page_size < 1) page_size = 10;
                // Sizes above 100 are cut to 100.
                if (page_size > 100) page_size = 100; // Max page size to prevent performance issues
                
                // Ten arguments are passed positionally. The two date pairs must stay in
                // issue-then-expiry order to match the business logic's parameter list.
                return await SalesListSalesQuotesBusinessLogic(status, customer_id, dateFrom, dateTo, expiryDateFrom, expiryDateTo, order_by_field, order_by_direction, page, page_size);
            }
            catch (Exception ex)
            {
                FileLogger.LogError(ex, "Error in SalesListSalesQuotes");
                return SerializeResult(new { success = false, message = ex.Message });
            }
        }

        private async Task<string> SalesListSalesQuotesBusinessLogic(
            string status,
            string customerId,
            DateTime? dateFrom,
            DateTime? dateTo,
            DateTime? expiryDateFrom,
            DateTime? expiryDateTo,
            string orderByField,
            string orderByDirection,
            int page,
            int pageSize)
        {
            return await Task.Run(() =>
            {
                try
                {
                    // Null ordering falls back to date descending, matching the public defaults.
                    var result = MCPController.Instance.Sales.ListSalesQuotes(
                        status,
                        customerId,
                        dateFrom,
                        dateTo,
                        expiryDateFrom,
                        expiryDateTo,
                        orderByField ?? "date",
                        orderByDirection ?? "desc",
                        page,
                        pageSize);

                    if (!result.Success)
                    {
                        return SerializeResult(new { success = false, message = result.ErrorMessage });
                    }

                    // Each quote shows the issue date and the expiry date, each reduced to
                    // yyyy-MM-dd or left null, with customer and currency nested as in the other
                    // sales lists.
                    var quotesData = result.Quotes.Select(q => new
                    {
                        id = q.Id,
                        reference = q.Reference,
                        customer = new { id = q.CustomerId, name = q.CustomerName },
                        status = q.Status,
                        date = q.Date?.ToString("yyyy-MM-dd"),
                        expiry_date = q.ExpiryDate?.ToString("yyyy-MM-dd"),
                        total_amount = q.TotalAmount,
                        currency = new { code = q.CurrencyCode }
                    }).ToList();

                    var response = new
                    {
                        success = true,
                        data = new
                        {
                            quotes = quotesData,
                            pagination = new
                            {
                                page = result.Pagination.Page,
                                page_size = result.Pagination.PageSize,
                                total_items = result.Pagination.TotalItems,
                                total_pages = result.Pagination.TotalPages
                            }
                        }
                    };

                    return SerializeResult(response);
                }
                catch (Exception ex)
                {
                    FileLogger.LogError(ex, "Error in SalesListSalesQuotesBusinessLogic");
                    return SerializeResult(new
                    {
                        success = false,
                        message = ex.Message,
                        details = ex.InnerException?.Message
                    });
                }
            });
        }

        /// <summary>
        /// Returns one sales quote with its lines after rejecting a blank id.
        /// </summary>
        public async Task<string> SalesGetSalesQuote(string id)
        {
            try
            {
                FileLogger.Log($"SalesGetSalesQuote - Id: {id}", "INFO");

                if (string.IsNullOrWhiteSpace(id))
                {
                    return SerializeResult(new { success = false, message = "Quote id is required" });
                }

                return await SalesGetSalesQuoteBusinessLogic(id);
            }
            catch (Exception ex)
            {
                FileLogger.LogError(ex, "Error in SalesGetSalesQuote");
                return SerializeResult(new { success = false, message = ex.Message });
            }
        }

        private async Task<string> SalesGetSalesQuoteBusinessLogic(string id)
        {
            return await Task.Run(() =>
            {
                try
                {
                    // Expected failures come back in result.Success. The catch handles only
                    // exceptions.
                    var result = MCPController.Instance.Sales.GetSalesQuote(id);

                    if (!result.Success)
                    {
                        return SerializeResult(new { success = false, message = result.ErrorMessage });
                    }

                    var quote = result.Quote;

                    // Lines are projected with the same six fields used for orders and invoices.
                    var linesData = quote.Items.Select(item => new
                    {
                        id = item.Id,
                        description = item.Description,
                        units = item.Units,
                        unit_price = item.UnitPrice,
                        net_amount = item.NetAmount,
                        total_amount = item.TotalAmount
                    }).ToList();

                    // The quote detail includes expiry_date and net_amount, and has no payments or
                    // vat figures.
                    var response = new
                    {
                        success = true,
                        data = new
                        {
                            id = quote.Id,
                            reference = quote.Reference,
                            customer = new { id = quote.CustomerId, name = quote.CustomerName },
                            date = quote.Date?.ToString("yyyy-MM-dd"),
                            expiry_date = quote.ExpiryDate?.ToString("yyyy-MM-dd"),
                            status = quote.Status,
                            currency = new { code = quote.CurrencyCode },
                            total_amount = quote.TotalAmount,
                            net_amount = quote.NetAmount,
                            lines = linesData
                        }
                    };

                    return SerializeResult(response);
                }
                catch (Exception ex)
                {
                    FileLogger.LogError(ex, "Error in SalesGetSalesQuoteBusinessLogic");
                    return SerializeResult(new
                    {
                        success = false,
                        message = ex.Message,
                        details = ex.InnerException?.Message
                    });
                }
            });
        }

        /// <summary>
        /// Lists suppliers with text, active-flag and creation-date filters. Ordering validation is
        /// case-sensitive here, as in SalesListCustomers. Creation dates may include a time part,
        /// as the error text says.
        /// </summary>
        public async Task<string> PurchasingListSuppliers(
            string query = null,
            bool? is_active = null,
            string created_from = null,
            string created_to = null,
            string order_by_field = "name",
            string order_by_direction = "asc",
            int page = 1,
            int page_size = 10)
        {
            try
            {
                FileLogger.Log($"PurchasingListSuppliers - Query: {query}, IsActive: {is_active}, CreatedFrom: {created_from}, CreatedTo: {created_to}, OrderBy: {order_by_field} {order_by_direction}, Page: {page}, PageSize: {page_size}", "INFO");
                
                // Validate order by field
                if (!string.IsNullOrEmpty(order_by_field) && order_by_field != "name" && order_by_field != "created_at")
                {
                    // Only lowercase "name" or "created_at" pass. Null or empty skip the check,
                    // and only null is later defaulted.
                    return SerializeResult(new { success = false, message = "Order by field must be 'name' or 'created_at'" });
                }
                
                // Validate order by direction
                if (!string.IsNullOrEmpty(order_by_direction) && order_by_direction != "asc" && order_by_direction != "desc")
                {
                    // Only lowercase directions pass. "ASC" is rejected here although the invoice
                    // and order lists accept it.
                    return SerializeResult(new { success = false, message = "Order by direction must be 'asc' or 'desc'" });
                }
                
                // Parse dates
                DateTime? createdFrom = null;
                // Null creation bounds leave that side of the range open.
                DateTime? createdTo = null;
                
                if (!string.IsNullOrEmpty(created_from))
                {
                    if (DateTime.TryParse(created_from, out DateTime parsedCreatedFrom))
                    {
                        // A value such as 2024-01-31T18:00:00 keeps its time, so the bound is not
                        // forced to midnight.
                        createdFrom = parsedCreatedFrom;
                    }
                    else
                    {
                        // This message names both the date-only and date-time forms, unlike the
                        // other lists' messages.
                        return SerializeResult(new { success = false, message = "Invalid created_from format. Use ISO format (yyyy-MM-dd or yyyy-MM-ddTHH:mm:ss)" });
                    }
                }
                
                if (!string.IsNullOrEmpty(created_to))
                {
                    if (DateTime.TryParse(created_to, out DateTime parsedCreatedTo))
                    {
                        createdTo = parsedCreatedTo;
                    }
                    else
                    {
                        return SerializeResult(new { success = false, message = "Invalid created_to format. Use ISO format (yyyy-MM-dd or yyyy-MM-ddTHH:mm:ss)" });
                    }
                }
                
                // Validate paging parameters
                if (page < 1) page = 1;
                // Sizes below 1 become 10.
                if (page_size < 1) page_size = 10;
                // Sizes above 100 are cut to 100.
                if (page_size > 100) page_size = 100; // Max page size to prevent performance issues
                
                // is_active is forwarded as a nullable flag, so null means no filtering on the
                // active state.
                return await PurchasingListSuppliersBusinessLogic(query, is_active, createdFrom, createdTo, order_by_field, order_by_direction, page, page_size);
            }
            catch (Exception ex)
            {
                FileLogger.LogError(ex, "Error in PurchasingListSuppliers");
                return SerializeResult(new { success = false, message = ex.Message });
            }
        }

        private async Task<string> PurchasingListSuppliersBusinessLogic(
            string query,
            bool? is_active,
            DateTime? createdFrom,
            DateTime? createdTo,
            string orderByField,
            string orderByDirection,
            int page,
            int pageSize)
        {
            return await Task.Run(() =>
            {
                try
                {
                    // Uses the Purchasing area of the controller, with name/asc as the null
                    // fallbacks.
                    var listResult = MCPController.Instance.Purchasing.ListSuppliers(
                        query,
                        is_active,
                        createdFrom,
                        createdTo,
                        orderByField ?? "name",
                        orderByDirection ?? "asc",
                        page,
                        pageSize);

                    if (!listResult.Success)
                    {
                        return SerializeResult(new { success = false, message = listResult.ErrorMessage });
                    }

                    // created_at keeps date and time with literal T and Z characters, unlike
                    // customers, whose created_at is date-only.
                    var suppliersData = listResult.Suppliers.Select(s => new
                    {
                        id = s.Id,
                        name = s.Name,
                        supplier_type = s.SupplierType,
                        tax_number = s.TaxNumber,
                        primary_email_address = s.PrimaryEmailAddress,
                        primary_phone_number = s.PrimaryPhoneNumber,
                        is_active = s.IsActive,
                        created_at = s.CreatedAt?.ToString("yyyy-MM-ddTHH:mm:ssZ")
                    }).ToList();

                    // Same pagination envelope as the sales and inventory lists.
                    var response = new
                    {
                        success = true,
                        data = new
                        {
                            suppliers = suppliersData,
                            pagination = new
                            {
                                page = listResult.Pagination.Page,
                                page_size = listResult.Pagination.PageSize,
                                total_items = listResult.Pagination.TotalItems,
                                total_pages = listResult.Pagination.TotalPages
                            }
                        }
                    };

                    return SerializeResult(response);
                }
                catch (Exception ex)
                {
                    FileLogger.LogError(ex, "Error in PurchasingListSuppliersBusinessLogic");
                    return SerializeResult(new
                    {
                        success = false,
                        message = ex.Message,
                        details = ex.InnerException?.Message
                    });
                }
            });
        }

        /// <summary>
        /// Returns one supplier after rejecting a blank id.
        /// </summary>
        public async Task<string> PurchasingGetSupplier(string id)
        {
            try
            {
                FileLogger.Log($"PurchasingGetSupplier - Id: {id}", "INFO");

                if (string.IsNullOrWhiteSpace(id))
                {
                    return SerializeResult(new { success = false, message = "Supplier id is required" });
                }

                return await PurchasingGetSupplierBusinessLogic(id);
            }
            catch (Exception ex)
            {
                FileLogger.LogError(ex, "Error in PurchasingGetSupplier");
                return SerializeResult(new { success = false, message = ex.Message });
            }
        }

        private async Task<string> PurchasingGetSupplierBusinessLogic(string id)
        {
            return await Task.Run(() =>
            {
                try
                {
                    // The Success flag separates expected failures from the exceptions handled by
                    // the catch.
                    var result = MCPController.Instance.Purchasing.GetSupplier(id);

                    if (!result.Success)
                    {
                        return SerializeResult(new { success = false, message = result.ErrorMessage });
                    }

                    var supplier = result.Supplier;
                    // The supplier detail includes website and full address along with the active
                    // flag and creation timestamp. It has no notes field, unlike the customer
                    // detail.
                    var response = new
                    {
                        success = true,
                        data = new
                        {
                            id = supplier.Id,
                            name = supplier.Name,
                            supplier_type = supplier.SupplierType,
                            tax_number = supplier.TaxNumber,
                            primary_email_address = supplier.PrimaryEmailAddress,
                            primary_phone_number = supplier.PrimaryPhoneNumber,
                            website = supplier.Website,
                            address_line_1 = supplier.AddressLine1,
                            address_line_2 = supplier.AddressLine2,
                            province = supplier.Province,
                            city = supplier.City,
                            suburb = supplier.Suburb,
                            post_code = supplier.PostCode,
                            country = supplier.Country,
                            is_active = supplier.IsActive,
                            created_at = supplier.CreatedAt?.ToString("yyyy-MM-ddTHH:mm:ssZ")
                        }
                    };

                    return SerializeResult(response);
                }
                catch (Exception ex)
                {
                    FileLogger.LogError(ex, "Error in PurchasingGetSupplierBusinessLogic");
                    return SerializeResult(new
                    {
                        success = false,
                        message = ex.Message,
                        details = ex.InnerException?.Message
                    });
                }
            });
        }

        /// <summary>
        /// Creates a sales quote for a customer from a list of line items. Required fields, the
        /// issue date, the optional expiry date and each item are checked in that order, and the
        /// first problem is returned in the errors/description shape.
        /// </summary>
        public async Task<string> SalesCreateSalesQuote(
            string customer_id,
            string date,
            List<SalesQuoteItemInput> items,
            string reference = null,
            string expiry_date = null)
        {
            try
            {
                // items?.Count ?? 0 keeps the log line from throwing when items is null, so the
                // null check below can still report the problem.
                FileLogger.Log($"SalesCreateSalesQuote - CustomerId: {customer_id}, Date: {date}, Items: {items?.Count ?? 0}", "INFO");

                // Validate required fields
                if (string.IsNullOrWhiteSpace(customer_id))
                {
                    // Customer existence is not checked here. Only a non-blank id is required, and
                    // the controller decides whether it is valid.
                    return SerializeResult(new { errors = new { success = false, description = "Customer id is required" } });
                }

                if (string.IsNullOrWhiteSpace(date))
                {
                    return SerializeResult(new { errors = new { success = false, description = "Date is required" } });
                }

                // Both null and an empty list are rejected, so the controller always receives at
                // least one item.
                if (items == null || items.Count == 0)
                {
                    return SerializeResult(new { errors = new { success = false, description = "At least one item is required" } });
                }

                // Parse date
                if (!DateTime.TryParse(date, out DateTime parsedDate))
                {
                    // The date is only parsed after the presence checks, so a blank date reports
                    // "Date is required" rather than a format error.
                    return SerializeResult(new { errors = new { success = false, description = "Invalid date format. Use ISO format (yyyy-MM-dd)" } });
                }

                // Parse expiry date if provided
                DateTime? parsedExpiryDate = null;
                // Blank expiry dates are treated as absent and sent as null rather than rejected.
                if (!string.IsNullOrWhiteSpace(expiry_date))
                {
                    if (DateTime.TryParse(expiry_date, out DateTime expiryDateValue))
                    {
                        parsedExpiryDate = expiryDateValue;
                    }
                    else
                    {
                        // A non-blank expiry date that cannot be parsed fails the whole request.
                        return SerializeResult(new { errors = new { success = false, description = "Invalid expiry_date format. Use ISO format (yyyy-MM-dd)" } });
                    }
                }

                // Validate items
                foreach (var item in items)
                {
                    // Items are checked one at a time and the loop stops at the first bad one. The
                    // message does not say which item failed.
                    if (string.IsNullOrWhiteSpace(item.Description))
                    {
                        return SerializeResult(new { errors = new { success = false, description = "Item description is required for all items" } });
                    }
                    // Zero and negative units are both rejected. A quantity of 0.5 passes if Units
                    // allows fractions.
                    if (item.Units <= 0)
                    {
                        return SerializeResult(new { errors = new { success = false, description = "Item units must be greater than 0" } });
                    }
                    // A unit price of zero is allowed, so free lines pass. Only negative prices
                    // are refused.
                    if (item.UnitPrice < 0)
                    {
                        return SerializeResult(new { errors = new { success = false, description = "Item unit_price cannot be negative" } });
                    }
                }

                // The date is passed as a DateTime value, while reference is forwarded as received
                // and may be null.
                return await SalesCreateSalesQuoteBusinessLogic(customer_id, parsedDate, items, reference, parsedExpiryDate);
            }
            catch (Exception ex)
            {
                FileLogger.LogError(ex, "Error in SalesCreateSalesQuote");
                return SerializeResult(new { errors = new { success = false, description = ex.Message } });
            }
        }

        /// <summary>
        /// Converts the validated input items to the controller's DTO and reports the created
        /// quote's id, total, currency and status.
        /// </summary>
        private async Task<string> SalesCreateSalesQuoteBusinessLogic(
            string customerId,
            DateTime date,
            List<SalesQuoteItemInput> items,
            string reference,
            DateTime? expiryDate)
        {
            return await Task.Run(() =>
            {
                try
                {
                    // Fields are copied one to one. NetAmount and TotalAmount are taken from the
                    // caller's input as given, not computed here.
                    var itemsDTO = items.Select(i => new MCPCreateSalesQuoteItemDTO
                    {
                        Id = i.Id,
                        Description = i.Description,
                        Units = i.Units,
                        UnitPrice = i.UnitPrice,
                        NetAmount = i.NetAmount,
                        TotalAmount = i.TotalAmount
                    }).ToList();

                    // Must be called with items already validated, since nothing here rechecks
                    // descriptions, units or prices.
                    var result = MCPController.Instance.Sales.CreateSalesQuote(
                        customerId,
                        date,
                        itemsDTO,
                        reference,
                        expiryDate
                    );

                    if (!result.Success)
                    {
                        // Controller rejections keep the errors/description shape used by the
                        // validation replies.
                        return SerializeResult(new { errors = new { success = false, description = result.ErrorMessage } });
                    }

                    // The success reply is flat with a nested result block. Unlike the other
                    // replies it uses the name totalAmount, while the rest of the class uses
                    // total_amount.
                    var responseData = new
                    {
                        id = result.Id,
                        totalAmount = result.TotalAmount,
                        currency = new { code = result.CurrencyCode },
                        status = result.QuoteStatus,
                        result = new { success = true, description = "Sales quote created successfully" }
                    };

                    return SerializeResult(responseData);
                }
                catch (Exception ex)
                {
                    FileLogger.LogError(ex, "Error in SalesCreateSalesQuoteBusinessLogic");
                    return SerializeResult(new { errors = new { success = false, description = ex.Message } });
                }
            });
        }

        /// <summary>
        /// Lists purchase invoices with status, supplier and date filters. Parsing and paging rules
        /// match the sales invoice list, but the set of allowed statuses is different.
        /// </summary>
        public async Task<string> PurchasingListPurchaseInvoices(
            string status = null,
            string supplier_id = null,
            string date_from = null,
            string date_to = null,
            string order_by_field = "date",
            string order_by_direction = "desc",
            int page = 1,
            int page_size = 10)
        {
            try
            {
                FileLogger.Log($"PurchasingListPurchaseInvoices - Status: {status}, SupplierId: {supplier_id}, DateFrom: {date_from}, DateTo: {date_to}, OrderBy: {order_by_field} {order_by_direction}, Page: {page}, PageSize: {page_size}", "INFO");
                
                // Validate status
                if (!string.IsNullOrEmpty(status))
                {
                    // Purchase statuses include paid, cancelled and overdue, which the sales
                    // invoice filter does not accept. They are compared after lowercasing.
                    var validStatuses = new[] { "draft", "posted", "paid", "cancelled", "overdue" };
                    if (!validStatuses.Contains(status.ToLower()))
                    {
                        return SerializeResult(new { success = false, message = "Status must be 'draft', 'posted', 'paid', 'cancelled' or 'overdue'" });
                    }
                }
                
                // Validate order by field
                if (!string.IsNullOrEmpty(order_by_field))
                {
                    // Same three orderable fields as sales invoices.
                    var validFields = new[] { "date", "due_date", "total_amount" };
                    if (!validFields.Contains(order_by_field.ToLower()))
                    {
                        return SerializeResult(new { success = false, message = "Order by field must be 'date', 'due_date' or 'total_amount'" });
                    }
                }
                
                // Validate order by direction
                if (!string.IsNullOrEmpty(order_by_direction) && order_by_direction.ToLower() != "asc" && order_by_direction.ToLower() != "desc")
                {
                    // Direction is compared case-insensitively.
                    return SerializeResult(new { success = false, message = "Order by direction must be 'asc' or 'desc'" });
                }
                
                // Parse dates
                DateTime? dateFrom = null;
                // Null bounds leave the date range open on that side.
                DateTime? dateTo = null;
                
                if (!string.IsNullOrEmpty(date_from))
                {
                    if (DateTime.TryParse(date_from, out DateTime parsedDateFrom))
                    {
                        dateFrom = parsedDateFrom;
                    }
                    else
                    {
                        // The first unparseable date ends the call. date_from is checked before
                        // date_to.
                        return SerializeResult(new { success = false, message = "Invalid date_from format. Use ISO format (yyyy-MM-dd)" });
                    }
                }
                
                if (!string.IsNullOrEmpty(date_to))
                {
                    if (DateTime.TryParse(date_to, out DateTime parsedDateTo))
                    {
                        dateTo = parsedDateTo;
                    }
                    else
                    {
                        return SerializeResult(new { success = false, message = "Invalid date_to format. Use ISO format (yyyy-MM-dd)" });
                    }
                }
                
                // Validate paging parameters
                if (page < 1) page = 1;
                // Sizes below 1 become 10.
                if (page_size < 1) page_size = 10;
                // Sizes above 100 are cut to 100.
                if (page_size > 100) page_size = 100; // Max page size to prevent performance issues
                
                // supplier_id is forwarded unchecked. An empty string is passed on as is, because
                // only the controller interprets it.
                return await PurchasingListPurchaseInvoicesBusinessLogic(status, supplier_id, dateFrom, dateTo, order_by_field, order_by_direction, page, page_size);
            }
            catch (Exception ex)
            {
                FileLogger.LogError(ex, "Error in PurchasingListPurchaseInvoices");
                return SerializeResult(new { success = false, message = ex.Message });
            }
        }

        private async Task<string> PurchasingListPurchaseInvoicesBusinessLogic(
            string status,
            string supplierId,
            DateTime? dateFrom,
            DateTime? dateTo,
            string orderByField,
            string orderByDirection,
            int page,
            int pageSize)
        {
            // Runs the blocking Purchasing call on the thread pool.
            return await Task.Run(() =>
            {
                try
                {
                    // Null ordering falls back to date descending.
                    var listResult = MCPController.Instance.Purchasing.ListPurchaseInvoices(
                        status,
                        supplierId,
                        dateFrom,
                        dateTo,
                        orderByField ?? "date",
                        orderByDirection ?? "desc",
                        page,
                        pageSize);

                    if (!listResult.Success)
                    {
                        return SerializeResult(new { success = false, message = listResult.ErrorMessage });
                    }

                    // Unlike the sales invoice list, each purchase invoice also carries its
                    // due_date. The counterparty is nested under supplier rather than customer.
                    var invoicesData = listResult.Invoices.Select(i => new
                    {
                        id = i.Id,
                        reference = i.Reference,
                        supplier = new { id = i.SupplierId, name = i.SupplierName },
                        status = i.Status,
                        date = i.Date?.ToString("yyyy-MM-dd"),
                        due_date = i.DueDate?.ToString("yyyy-MM-dd"),
                        total_amount = i.TotalAmount,
                        outstanding_amount = i.OutstandingAmount,
                        currency = new { code = i.CurrencyCode },
                        overdue_days = i.OverdueDays
                    }).ToList();

                    // Same envelope as the other lists, with the invoices under data.invoices.
                    var response = new
                    {
                        success = true,
                        data = new
                        {
                            invoices = invoicesData,
                            pagination = new
                            {
                                page = listResult.Pagination.Page,
                                page_size = listResult.Pagination.PageSize,
                                total_items = listResult.Pagination.TotalItems,
                                total_pages = listResult.Pagination.TotalPages
                            }
                        }
                    };

                    return SerializeResult(response);
                }
                catch (Exception ex)
                {
                    FileLogger.LogError(ex, "Error in PurchasingListPurchaseInvoicesBusinessLogic");
                    return SerializeResult(new
                    {
                        success = false,
                        message = ex.Message,
                        details = ex.InnerException?.Message
                    });
                }
            });
        }

        /// <summary>
        /// Creates a sales invoice. Only the date and optional due date are checked here.
        /// customer_id and items go to the controller unchecked, and nothing is logged. Failures
        /// use a flat success/description shape, different from the errors wrapper used by
        /// SalesCreateSalesQuote.
        /// </summary>
        public async Task<string> SalesCreateSalesInvoice(
            string customer_id,
            string date,
            List<SalesInvoiceItemInput> items,
            string reference = null,
            string due_date = null)
        {
            try
            {
                // Parse date
                if (!DateTime.TryParse(date, out DateTime parsedDate))
                {
                    // A null or malformed date fails here. The message echoes the raw input, so a
                    // null date shows as an empty value after the colon.
                    var errorDateResult = new { success = false, description = $"Invalid date format: {date}. Expected format: yyyy-MM-dd" };
                    return SerializeResult(errorDateResult);
                }

                // Parse due_date if provided
                DateTime? parsedDueDate = null;
                // Blank due dates count as absent and are sent as null.
                if (!string.IsNullOrWhiteSpace(due_date))
                {
                    if (DateTime.TryParse(due_date, out DateTime tempDueDate))
                    {
                        parsedDueDate = tempDueDate;
                    }
                    else
                    {
                        // The message echoes the rejected due_date text.
                        var errorDueDateResult = new { success = false, description = $"Invalid due_date format: {due_date}. Expected format: yyyy-MM-dd" };
                        return SerializeResult(errorDueDateResult);
                    }
                }

                // items may still be null at this point. The business logic's Select would then
                // throw, and that exception surfaces through the await into the catch below.
                return await SalesCreateSalesInvoiceBusinessLogic(customer_id, parsedDate, items, reference, parsedDueDate);
            }
            catch (Exception ex)
            {
                // All exceptions, including ones raised inside the business logic, end up here
                // prefixed with "Error creating sales invoice:". They are not written to the file
                // log.
                var errorResult = new { success = false, description = $"Error creating sales invoice: {ex.Message}" };
                return SerializeResult(errorResult);
            }
        }

        /// <summary>
        /// Has no try/catch of its own. Exceptions from the DTO mapping, the controller or
        /// serialization fault the returned task and are caught by SalesCreateSalesInvoice.
        /// </summary>
        private async Task<string> SalesCreateSalesInvoiceBusinessLogic(
            string customerId,
            DateTime date,
            List<SalesInvoiceItemInput> items,
            string reference,
            DateTime? dueDate)
        {
            // Maps input items to DTOs with null Id and Description replaced by empty strings. A
            // line with no id reaches the controller as "" rather than null.
            return await Task.Run(() =>
            {
                // Convert input items to DTO items
                var itemsDTO = items.Select(item => new MCPCreateSalesInvoiceItemDTO
                {
                    Id = item.Id ?? string.Empty,
                    Description = item.Description ?? string.Empty,
                    Units = item.Units,
                    UnitPrice = item.UnitPrice,
                    NetAmount = item.NetAmount,
                    TotalAmount = item.TotalAmount
                }).ToList();

                // Call MCP Controller
                var result = MCPController.Instance.Sales.CreateSalesInvoice(
                    customerId,
                    date,
                    itemsDTO,
                    reference,
                    dueDate
                );

                // Convert result to JSON response
                var resultResponse = new
                {
                    id = result.Id,
                    totalAmount = result.TotalAmount,
                    currency = new { code = result.CurrencyCode },
                    status = result.InvoiceStatus,
                    success = result.Success,
                    message = result.ErrorMessage
                };

                // The reply always carries both success and message, plus id, totals and status,
                // whatever the outcome. A failed creation is therefore reported with success false
                // in this same shape rather than in a separate error object.
                return SerializeResult(resultResponse);
            });
        }

        /// <summary>
        /// Passes id straight through without a blank check. Task.Run unwraps the async method's
        /// task, so the caller awaits the final string.
        /// </summary>
        public async Task<string> SalesPrintSalesInvoice(string id)
        {
            // There is no catch anywhere on this path, so an exception from PrintSalesInvoice or
            // serialization reaches the caller as a faulted task instead of a JSON error.
            return await Task.Run(() => SalesPrintSalesInvoiceBusinessLogic(id));
        }

        /// <summary>
        /// Contains no await, so it runs to completion synchronously on the thread Task.Run
        /// provides.
        /// </summary>
        private async Task<string> SalesPrintSalesInvoiceBusinessLogic(string id)
        {
            // A new MCPSalesInvoiceBU is created per call rather than going through
            // MCPController.Instance.
            var salesInvoiceBU = new MCPSalesInvoiceBU();
            var result = salesInvoiceBU.PrintSalesInvoice(id);
            
            // The business result object is serialized as it is, so the reply's shape is whatever
            // its public properties are, not a projection defined here.
            return SerializeResult(result);
        }

        /// <summary>
        /// Runs a generic aggregation over an entity: a metric, an aggregation function and a date
        /// field, with optional date range, grouping, ordering, limit and filter. Only the four
        /// core arguments are checked here. Everything else goes to the analysis layer as raw
        /// strings.
        /// </summary>
        public async Task<string> AnalysisAggregateEntity(
            string entity,
            string metric,
            string aggregation,
            string date_field,
            string date_range_from = null,
            string date_range_to = null,
            int? date_range_last_n = null,
            string date_range_unit = null,
            string group_by = "none",
            string time_granularity = null,
            string order_by_field = null,
            string order_by_direction = null,
            int? limit = null,
            string filter = null)
        {
            try
            {
                // Only the core arguments and group_by are logged. Range, ordering, limit and
                // filter do not appear in the log line.
                FileLogger.Log($"AnalysisAggregateEntity - Entity: {entity}, Metric: {metric}, Aggregation: {aggregation}, DateField: {date_field}, GroupBy: {group_by}", "INFO");

                if (string.IsNullOrWhiteSpace(entity))
                {
                    // The four required arguments are checked in order and the first blank one is
                    // reported. Their values are not compared against any allowed list here.
                    return SerializeResult(new { success = false, message = "Entity is required" });
                }

                if (string.IsNullOrWhiteSpace(metric))
                {
                    return SerializeResult(new { success = false, message = "Metric is required" });
                }

                if (string.IsNullOrWhiteSpace(aggregation))
                {
                    return SerializeResult(new { success = false, message = "Aggregation is required" });
                }

                if (string.IsNullOrWhiteSpace(date_field))
                {
                    return SerializeResult(new { success = false, message = "DateField is required" });
                }

                // Both range styles, from/to and last-N plus unit, are forwarded together.
                // Choosing or rejecting a combination is left to the analysis layer.
                return await AnalysisAggregateEntityBusinessLogic(
                    entity, metric, aggregation, date_field,
                    date_range_from, date_range_to, date_range_last_n, date_range_unit,
                    group_by, time_granularity, order_by_field, order_by_direction,
                    limit, filter);
            }
            catch (Exception ex)
            {
                FileLogger.LogError(ex, "Error in AnalysisAggregateEntity");
                return SerializeResult(new { success = false, message = ex.Message });
            }
        }

        private async Task<string> AnalysisAggregateEntityBusinessLogic(
            string entity, string metric, string aggregation, string date_field,
            string date_range_from, string date_range_to, int? date_range_last_n, string date_range_unit,
            string group_by, string time_granularity, string order_by_field, string order_by_direction,
            int? limit, string filter)
        {
            // Runs the aggregation on the thread pool, as the other business-logic methods do.
            return await Task.Run(() =>
            {
                try
                {
                    // Bundles all arguments into one input object. group_by falls back to "none"
                    // only when null is passed explicitly, since the public parameter already
                    // defaults to "none".
                    var input = new MCPAggregateEntityInput
                    {
                        Entity = entity,
                        Metric = metric,
                        Aggregation = aggregation,
                        DateField = date_field,
                        DateRangeFrom = date_range_from,
                        DateRangeTo = date_range_to,
                        DateRangeLastN = date_range_last_n,
                        DateRangeUnit = date_range_unit,
                        GroupBy = group_by ?? "none",
                        TimeGranularity = time_granularity,
                        OrderByField = order_by_field,
                        OrderByDirection = order_by_direction,
                        Limit = limit,
                        Filter = filter
                    };

                    // The analysis layer returns a result object, whose Success flag is checked
                    // before any projection.
                    var result = MCPController.Instance.Analysis.AggregateEntity(input);

                    if (!result.Success)
                    {
                        return SerializeResult(new { success = false, message = result.ErrorMessage });
                    }

                    // Results?. makes results null, not an empty list, when the analysis layer
                    // supplies none. Ungrouped rows get a null group. A missing or empty currency
                    // code yields a null currency instead of an object with an empty code.
                    var resultsData = result.Results?.Select(r => new
                    {
                        group = r.Group != null ? new { id = r.Group.Id, label = r.Group.Label } : null,
                        metric_value = r.MetricValue,
                        count = r.Count,
                        currency = !string.IsNullOrEmpty(r.CurrencyCode) ? new { code = r.CurrencyCode } : null
                    }).ToList();

                    // Every metadata field is read through ?. so a null Metadata yields an object
                    // of nulls rather than an exception.
                    var response = new
                    {
                        success = true,
                        data = new
                        {
                            results = resultsData,
                            metadata = new
                            {
                                entity = result.Metadata?.Entity,
                                metric = result.Metadata?.Metric,
                                aggregation = result.Metadata?.Aggregation,
                                group_by = result.Metadata?.GroupBy,
                                granularity = result.Metadata?.Granularity,
                                date_range = result.Metadata?.DateRange != null ? new
                                {
                                    mode = result.Metadata.DateRange.Mode,
                                    resolved_from = result.Metadata.DateRange.ResolvedFrom,
                                    resolved_to = result.Metadata.DateRange.ResolvedTo
                                } : null,
                                filters_applied = result.Metadata?.FiltersApplied?.Select(f => new
                                {
                                    field = f.Field,
                                    @operator = f.Operator,
                                    value = (object)f.Value
                                }).ToList(),
                                limit = result.Metadata?.Limit,
                                unit = result.Metadata?.Unit
                            }
                        }
                    };

                    // Serialized inside the task like the other replies, with the analysis results
                    // under data.results.
                    return SerializeResult(response);
                }
                catch (Exception ex)
                {
                    FileLogger.LogError(ex, "Error in AnalysisAggregateEntityBusinessLogic");
                    return SerializeResult(new
                    {
                        success = false,
                        message = ex.Message,
                        details = ex.InnerException?.Message
                    });
                }
            });
        }

        /// <summary>
        /// Returns a balance sheet as at one date. The date must be present and parseable, but
        /// parsing only serves as a check.
        /// </summary>
        public async Task<string> AccountingGetBalanceSheet(string date)
        {
            try
            {
                FileLogger.Log($"AccountingGetBalanceSheet - Date: {date}", "INFO");

                if (string.IsNullOrWhiteSpace(date))
                {
                    return SerializeResult(new { success = false, message = "Date is required" });
                }

                // Parse date
                if (!DateTime.TryParse(date, out DateTime parsedDate))
                {
                    return SerializeResult(new { success = false, message = "Invalid date format. Use ISO format (yyyy-MM-dd)" });
                }

                // Forwarding the raw text means the accounting layer receives the date exactly as
                // the caller wrote it, in whatever form TryParse accepted.
                return await AccountingGetBalanceSheetBusinessLogic(date);
            }
            catch (Exception ex)
            {
                FileLogger.LogError(ex, "Error in AccountingGetBalanceSheet");
                return SerializeResult(new { success = false, message = ex.Message });
            }
        }

        /// <summary>
        /// Maps the accounting layer's balance sheet into nested report_metadata and report objects
        /// with snake_case names.
        /// </summary>
        private async Task<string> AccountingGetBalanceSheetBusinessLogic(string date)
        {
            return await Task.Run(() =>
            {
                try
                {
                    // The date reaches the accounting layer as a string and is interpreted there.
                    var balanceSheetResult = MCPController.Instance.Accounting.GetBalanceSheet(date);

                    if (!balanceSheetResult.Success)
                    {
                        return SerializeResult(new { success = false, message = balanceSheetResult.ErrorMessage });
                    }

                    // Each section and subsection is emitted only when the source object exists,
                    // otherwise as null. For example, a report with assets but no liabilities
                    // gives liabilities null while assets still shows its current and non-current
                    // parts.
                    var response = new
                    {
                        success = true,
                        data = new
                        {
                            report_metadata = new
                            {
                                report_type = balanceSheetResult.ReportMetadata?.ReportType,
                                date = balanceSheetResult.ReportMetadata?.Date,
                                currency_code = balanceSheetResult.ReportMetadata?.CurrencyCode,
                                accounting_standard = balanceSheetResult.ReportMetadata?.AccountingStandard,
                                accounting_view = balanceSheetResult.ReportMetadata?.AccountingView
                            },
                            report = new
                            {
                                assets = balanceSheetResult.Report?.Assets != null ? new
                                {
                                    current = balanceSheetResult.Report.Assets.Current != null ? new
                                    {
                                        cash_and_cash_equivalents = balanceSheetResult.Report.Assets.Current.CashAndCashEquivalents,
                                        trade_receivables = balanceSheetResult.Report.Assets.Current.TradeReceivables,
                                        inventories = balanceSheetResult.Report.Assets.Current.Inventories,
                                        other_current_assets = balanceSheetResult.Report.Assets.Current.OtherCurrentAssets,
                                        total_current_assets = balanceSheetResult.Report.Assets.Current.TotalCurrentAssets
                                    } : null,
                                    non_current = balanceSheetResult.Report.Assets.NonCurrent != null ? new
                                    {
                                        property_plant_equipment = balanceSheetResult.Report.Assets.NonCurrent.PropertyPlantEquipment,
                                        intangible_assets = balanceSheetResult.Report.Assets.NonCurrent.IntangibleAssets,
                                        investment_property = balanceSheetResult.Report.Assets.NonCurrent.InvestmentProperty,
                                        equity_method_investments = balanceSheetResult.Report.Assets.NonCurrent.EquityMethodInvestments,
                                        other_non_current_financial_assets = balanceSheetResult.Report.Assets.NonCurrent.OtherNonCurrentFinancialAssets,
                                        deferred_tax_assets = balanceSheetResult.Report.Assets.NonCurrent.DeferredTaxAssets,
                                        right_of_use_assets = balanceSheetResult.Report.Assets.NonCurrent.RightOfUseAssets,
                                        total_non_current_assets = balanceSheetResult.Report.Assets.NonCurrent.TotalNonCurrentAssets
                                    } : null,
                                    total_assets = balanceSheetResult.Report.Assets.TotalAssets
                                } : null,
                                liabilities = balanceSheetResult.Report?.Liabilities != null ? new
                                {
                                    current = balanceSheetResult.Report.Liabilities.Current != null ? new
                                    {
                                        trade_payables = balanceSheetResult.Report.Liabilities.Current.TradePayables,
                                        current_borrowings = balanceSheetResult.Report.Liabilities.Current.CurrentBorrowings,
                                        current_lease_liabilities = balanceSheetResult.Report.Liabilities.Current.CurrentLeaseLiabilities,
                                        current_provisions = balanceSheetResult.Report.Liabilities.Current.CurrentProvisions,
                                        accrued_expenses = balanceSheetResult.Report.Liabilities.Current.AccruedExpenses,
                                        other_current_liabilities = balanceSheetResult.Report.Liabilities.Current.OtherCurrentLiabilities,
                                        total_current_liabilities = balanceSheetResult.Report.Liabilities.Current.TotalCurrentLiabilities
                                    } : null,
                                    non_current = balanceSheetResult.Report.Liabilities.NonCurrent != null ? new
                                    {
                                        long_term_borrowings = balanceSheetResult.Report.Liabilities.NonCurrent.LongTermBorrowings,
                                        lease_liabilities = balanceSheetResult.Report.Liabilities.NonCurrent.LeaseLiabilities,
                                        provisions = balanceSheetResult.Report.Liabilities.NonCurrent.Provisions,
                                        deferred_tax_liabilities = balanceSheetResult.Report.Liabilities.NonCurrent.DeferredTaxLiabilities,
                                        total_non_current_liabilities = balanceSheetResult.Report.Liabilities.NonCurrent.TotalNonCurrentLiabilities
                                    } : null,
                                    total_liabilities = balanceSheetResult.Report.Liabilities.TotalLiabilities
                                } : null,
                                equity = balanceSheetResult.Report?.Equity != null ? new
                                {
                                    share_capital = balanceSheetResult.Report.Equity.ShareCapital,
                                    share_premium = balanceSheetResult.Report.Equity.SharePremium,
                                    retained_earnings = balanceSheetResult.Report.Equity.RetainedEarnings,
                                    profit_for_year = balanceSheetResult.Report.Equity.ProfitForYear,
                                    other_reserves = balanceSheetResult.Report.Equity.OtherReserves,
                                    non_controlling_interests = balanceSheetResult.Report.Equity.NonControllingInterests,
                                    total_equity = balanceSheetResult.Report.Equity.TotalEquity
                                } : null
                            }
                        }
                    };

                    // Serialized inside the task, so the caller's await yields the finished JSON.
                    return SerializeResult(response);
                }
                catch (Exception ex)
                {
                    FileLogger.LogError(ex, "Error in AccountingGetBalanceSheetBusinessLogic");
                    return SerializeResult(new
                    {
                        success = false,
                        message = ex.Message,
                        details = ex.InnerException?.Message
                    });
                }
            });
        }

        /// <summary>
        /// Returns an income statement for a period chosen by mode. Only explicit_range has its
        /// extra arguments checked here. The other modes' predefined, fiscal-year and fiscal-period
        /// values go through unchecked.
        /// </summary>
        public async Task<string> AccountingGetIncomeStatement(
            string periodMode,
            string periodStartDate = null,
            string periodEndDate = null,
            string periodPredefined = null,
            int? periodFiscalYear = null,
            string periodFiscalPeriod = null)
        {
            try
            {
                // Logs all six period arguments, with nulls shown as empty.
                FileLogger.Log($"AccountingGetIncomeStatement - Mode: {periodMode}, StartDate: {periodStartDate}, EndDate: {periodEndDate}, Predefined: {periodPredefined}, FiscalYear: {periodFiscalYear}, FiscalPeriod: {periodFiscalPeriod}", "INFO");

                // Validate period_mode
                if (string.IsNullOrWhiteSpace(periodMode))
                {
                    return SerializeResult(new { success = false, message = "Period mode is required" });
                }

                // The mode is compared after lowercasing, so "Year_To_Date" passes. It is
                // forwarded in its original casing.
                var validModes = new[] { "explicit_range", "predefined_period", "fiscal_period", "year_to_date" };
                if (!validModes.Contains(periodMode.ToLower()))
                {
                    return SerializeResult(new { success = false, message = "Period mode must be 'explicit_range', 'predefined_period', 'fiscal_period', or 'year_to_date'" });
                }

                // Validate required fields based on period_mode
                if (periodMode.ToLower() == "explicit_range")
                {
                    // For explicit_range both ends are required. The start date is checked first,
                    // so missing both reports only the start.
                    if (string.IsNullOrWhiteSpace(periodStartDate))
                    {
                        return SerializeResult(new { success = false, message = "Start date is required for explicit_range mode" });
                    }
                    if (string.IsNullOrWhiteSpace(periodEndDate))
                    {
                        return SerializeResult(new { success = false, message = "End date is required for explicit_range mode" });
                    }
                    // Validate date format
                    if (!DateTime.TryParse(periodStartDate, out _))
                    {
                        // The parsed dates are discarded. TryParse here only confirms the strings
                        // are readable, and the raw strings are forwarded.
                        return SerializeResult(new { success = false, message = "Invalid start date format. Use ISO format (yyyy-MM-dd)" });
                    }
                    if (!DateTime.TryParse(periodEndDate, out _))
                    {
                        return SerializeResult(new { success = false, message = "Invalid end date format. Use ISO format (yyyy-MM-dd)" });
                    }
                }

                // periodFiscalYear stays a nullable int and the rest stay strings. Interpreting
                // them per mode is left to the accounting layer.
                return await AccountingGetIncomeStatementBusinessLogic(
                    periodMode,
                    periodStartDate,
                    periodEndDate,
                    periodPredefined,
                    periodFiscalYear,
                    periodFiscalPeriod);
            }
            catch (Exception ex)
            {
                FileLogger.LogError(ex, "Error in AccountingGetIncomeStatement");
                return SerializeResult(new { success = false, message = ex.Message });
            }
        }

        /// <summary>
        /// Maps the accounting layer's income statement into snake_case report_metadata and report
        /// sections.
        /// </summary>
        private async Task<string> AccountingGetIncomeStatementBusinessLogic(
            string periodMode,
            string periodStartDate,
            string periodEndDate,
            string periodPredefined,
            int? periodFiscalYear,
            string periodFiscalPeriod)
        {
            return await Task.Run(() =>
            {
                try
                {
                    // Uses the same parameter order as the public method. The mode string is not
                    // normalised before this call.
                    var incomeStatementResult = MCPController.Instance.Accounting.GetIncomeStatement(
                        periodMode,
                        periodStartDate,
                        periodEndDate,
                        periodPredefined,
                        periodFiscalYear,
                        periodFiscalPeriod);

                    if (!incomeStatementResult.Success)
                    {
                        return SerializeResult(new { success = false, message = incomeStatementResult.ErrorMessage });
                    }

                    // Each composite section is null when absent. Scalar figures such as
                    // gross_profit are read through Report?. so they become null when the whole
                    // report is missing.
                    var response = new
                    {
                        success = true,
                        data = new
                        {
                            report_metadata = new
                            {
                                report_type = incomeStatementResult.ReportMetadata?.ReportType,
                                period_start = incomeStatementResult.ReportMetadata?.PeriodStart,
                                period_end = incomeStatementResult.ReportMetadata?.PeriodEnd,
                                currency_code = incomeStatementResult.ReportMetadata?.CurrencyCode,
                                accounting_standard = incomeStatementResult.ReportMetadata?.AccountingStandard,
                                accounting_view = incomeStatementResult.ReportMetadata?.AccountingView
                            },
                            report = new
                            {
                                revenue = incomeStatementResult.Report?.Revenue != null ? new
                                {
                                    revenue_from_customers = incomeStatementResult.Report.Revenue.RevenueFromCustomers,
                                    other_operating_income = incomeStatementResult.Report.Revenue.OtherOperatingIncome,
                                    total_revenue = incomeStatementResult.Report.Revenue.TotalRevenue,
                                    breakdown = incomeStatementResult.Report.Revenue.Breakdown?.Select(b => new
                                    {
                                        name = b.Name,
                                        amount = b.Amount
                                    }).ToList()
                                } : null,
                                cost_of_sales = incomeStatementResult.Report?.CostOfSales != null ? new
                                {
                                    raw_materials = incomeStatementResult.Report.CostOfSales.RawMaterials,
                                    direct_labor = incomeStatementResult.Report.CostOfSales.DirectLabor,
                                    other_production_costs = incomeStatementResult.Report.CostOfSales.OtherProductionCosts,
                                    total_cost_of_sales = incomeStatementResult.Report.CostOfSales.TotalCostOfSales,
                                    breakdown = incomeStatementResult.Report.CostOfSales.Breakdown?.Select(b => new
                                    {
                                        name = b.Name,
                                        amount = b.Amount
                                    }).ToList()
                                } : null,
                                gross_profit = incomeStatementResult.Report?.GrossProfit,
                                operating_expenses = incomeStatementResult.Report?.OperatingExpenses != null ? new
                                {
                                    selling_expenses = incomeStatementResult.Report.OperatingExpenses.SellingExpenses != null ? new
                                    {
                                        amount = incomeStatementResult.Report.OperatingExpenses.SellingExpenses.Amount,
                                        breakdown = incomeStatementResult.Report.OperatingExpenses.SellingExpenses.Breakdown?.Select(b => new
                                        {
                                            name = b.Name,
                                            amount = b.Amount
                                        }).ToList()
                                    } : null,
                                    general_and_admin_expenses = incomeStatementResult.Report.OperatingExpenses.GeneralAndAdminExpenses != null ? new
                                    {
                                        amount = incomeStatementResult.Report.OperatingExpenses.GeneralAndAdminExpenses.Amount,
                                        breakdown = incomeStatementResult.Report.OperatingExpenses.GeneralAndAdminExpenses.Breakdown?.Select(b => new
                                        {
                                            name = b.Name,
                                            amount = b.Amount
                                        }).ToList()
                                    } : null,
                                    research_and_development_expenses = incomeStatementResult.Report.OperatingExpenses.ResearchAndDevelopmentExpenses,
                                    depreciation_and_amortization = incomeStatementResult.Report.OperatingExpenses.DepreciationAndAmortization,
                                    other_operating_expenses = incomeStatementResult.Report.OperatingExpenses.OtherOperatingExpenses != null ? new
                                    {
                                        amount = incomeStatementResult.Report.OperatingExpenses.OtherOperatingExpenses.Amount,
                                        breakdown = incomeStatementResult.Report.OperatingExpenses.OtherOperatingExpenses.Breakdown?.Select(b => new
                                        {
                                            name = b.Name,
                                            amount = b.Amount
                                        }).ToList()
                                    } : null,
                                    exceptional_items = incomeStatementResult.Report.OperatingExpenses.ExceptionalItems,
                                    total_operating_expenses = incomeStatementResult.Report.OperatingExpenses.TotalOperatingExpenses
                                } : null,
                                operating_profit = incomeStatementResult.Report?.OperatingProfit,
                                ebitda = incomeStatementResult.Report?.EBITDA,
                                finance_results = incomeStatementResult.Report?.FinanceResults != null ? new
                                {
                                    finance_income = incomeStatementResult.Report.FinanceResults.FinanceIncome,
                                    finance_costs = incomeStatementResult.Report.FinanceResults.FinanceCosts,
                                    net_forex_gains = incomeStatementResult.Report.FinanceResults.NetForexGains,
                                    total_finance_results = incomeStatementResult.Report.FinanceResults.TotalFinanceResults
                                } : null,
                                profit_before_tax = incomeStatementResult.Report?.ProfitBeforeTax,
                                income_tax = incomeStatementResult.Report?.IncomeTax,
                                profit_for_period = incomeStatementResult.Report?.ProfitForPeriod,
                                other_comprehensive_income = incomeStatementResult.Report?.OtherComprehensiveIncome != null ? new
                                {
                                    items_recycled = incomeStatementResult.Report.OtherComprehensiveIncome.ItemsRecycled,
                                    items_not_recycled = incomeStatementResult.Report.OtherComprehensiveIncome.ItemsNotRecycled,
                                    total_oci = incomeStatementResult.Report.OtherComprehensiveIncome.TotalOCI
                                } : null,
                                total_comprehensive_income = incomeStatementResult.Report?.TotalComprehensiveIncome
                            }
                        }
                    };

                    // Serialized inside the task, as in the balance sheet path.
                    return SerializeResult(response);
                }
                catch (Exception ex)
                {
                    FileLogger.LogError(ex, "Error in AccountingGetIncomeStatementBusinessLogic");
                    return SerializeResult(new
                    {
                        success = false,
                        message = ex.Message,
                        details = ex.InnerException?.Message
                    });
                }
            });
        }

        /// <summary>
        /// Returns the trial balance as at a date. Unlike the other accounting calls, it puts the
        /// whole body, logging included, inside Task.Run, does not validate the date, and builds
        /// its own MCPAccountingBU.
        /// </summary>
        public async Task<string> AccountingGetTrialBalance(string date)
        {
            return await Task.Run(() =>
            {
                try
                {
                    // Logged inside the task, so the log line is written on the pool thread.
                    FileLogger.Log($"AccountingGetTrialBalance called with date: {date}", "INFO");
                    
                    // A fresh MCPAccountingBU per call, not the shared
                    // MCPController.Instance.Accounting.
                    MCPAccountingBU accountingBU = new MCPAccountingBU();
                    var result = accountingBU.GetTrialBalance(date);
                    
                    if (!result.Success)
                    {
                        // The failure is logged at INFO level, so it appears in the log alongside
                        // the call record rather than as an error entry.
                        FileLogger.Log($"AccountingGetTrialBalance failed: {result.ErrorMessage}", "INFO");
                        return SerializeResult(new { success = false, message = result.ErrorMessage });
                    }
                    
                    // This reply has no data wrapper: report_metadata and report sit beside
                    // success at the top level. report_type falls back to "trial_balance" when the
                    // metadata or its type is null.
                    var response = new
                    {
                        success = true,
                        report_metadata = new
                        {
                            report_type = result.ReportMetadata?.ReportType ?? "trial_balance",
                            date = result.ReportMetadata?.Date,
                            currency_code = result.ReportMetadata?.CurrencyCode,
                            accounting_standard = result.ReportMetadata?.AccountingStandard,
                            accounting_view = result.ReportMetadata?.AccountingView
                        },
                        report = new
                        {
                            ledger_accounts = result.Report?.LedgerAccounts?.Select(a => new
                            {
                                code = a.Code,
                                name = a.Name,
                                debit_balance = a.DebitBalance,
                                credit_balance = a.CreditBalance
                            }).ToList()
                        }
                    };
                    
                    return SerializeResult(response);
                }
                catch (Exception ex)
                {
                    // Exceptions from the business object or serialization are logged and returned
                    // with inner-exception details.
                    FileLogger.LogError(ex, "Error in AccountingGetTrialBalanceBusinessLogic");
                    return SerializeResult(new
                    {
                        success = false,
                        message = ex.Message,
                        details = ex.InnerException?.Message
                    });
                }
            });
        }
    }
}
