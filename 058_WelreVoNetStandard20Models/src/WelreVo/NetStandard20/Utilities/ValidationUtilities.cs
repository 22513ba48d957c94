/*
 * Runs the list validator for each kind of sync record and turns its failures into a set of
 * message strings, which is empty when the list passes. Every method follows the same path: build
 * a fresh validator, validate the whole list in one call, then copy each failure's ErrorMessage
 * into a HashSet. Only message text is kept. Failures from different items or properties that
 * share identical wording therefore collapse into one entry, and the result does not say which
 * record failed.
 */
using WelreVo.NetStandard20.Models;
using System.Collections.Generic;
using WelreVo.NetStandard20.Validations;
using FluentValidation.Results;

namespace WelreVo.NetStandard20.Utilities
{
    public static class ValidationUtilities
    {
        /// <summary>
        /// Invoice lists go through InvoiceListValidator. The set is created anew on each call and
        /// is not shared between calls.
        /// </summary>
        public static HashSet<string> ValidateInvoices(List<InvoiceSyncModel> lstInvoices)
        {
            HashSet<string> errors = new HashSet<string>();
            InvoiceListValidator invoiceValidator = new InvoiceListValidator();
            // Validate returns one result holding the failures for the whole list, not one result
            // per invoice.
            ValidationResult invoiceResults = invoiceValidator.Validate(lstInvoices);

            // IsValid is false only when Errors has entries, so this check just skips the loop on
            // success.
            if (!invoiceResults.IsValid)
            {
                foreach (ValidationFailure item in invoiceResults.Errors)
                {
                    // Add ignores text already present. For example, if two invoices fail with the
                    // same message, Errors holds two failures but the set keeps one entry.
                    errors.Add(item.ErrorMessage);
                }
            }

            // An empty set means the list passed. Set order need not match the order the validator
            // reported failures.
            return errors;
        }

        /// <summary>
        /// Invoice lines are validated apart from their invoices by InvoiceLineListValidator. The
        /// local names reuse invoice wording but hold line results.
        /// </summary>
        public static HashSet<string> ValidateInvoiceLines(List<InvoiceLineSyncModel> lstInvoiceLines)
        {
            HashSet<string> errors = new HashSet<string>();
            InvoiceLineListValidator invoiceValidator = new InvoiceLineListValidator();
            ValidationResult invoiceResults = invoiceValidator.Validate(lstInvoiceLines);

            if (!invoiceResults.IsValid)
            {
                foreach (ValidationFailure item in invoiceResults.Errors)
                {
                    errors.Add(item.ErrorMessage);
                }
            }

            return errors;
        }

        /// <summary>
        /// Company lists use CompanyListValidator, and any failure text it produces lands here
        /// unchanged.
        /// </summary>
        public static HashSet<string> ValidateCompanies(List<CompanySyncModel> lstCompanies)
        {
            HashSet<string> errors = new HashSet<string>();
            CompanyListValidator validator = new CompanyListValidator();
            ValidationResult results = validator.Validate(lstCompanies);

            if (!results.IsValid)
            {
                foreach (ValidationFailure item in results.Errors)
                {
                    // Only ErrorMessage is copied. Each failure's property name and attempted
                    // value are dropped.
                    errors.Add(item.ErrorMessage);
                }
            }

            return errors;
        }

        /// <summary>
        /// Contacts are checked as one list by ContactListValidator. A contact failing several
        /// rules adds one message for each distinct text.
        /// </summary>
        public static HashSet<string> ValidateContacts(List<ContactSyncModel> lstContacts)
        {
            HashSet<string> errors = new HashSet<string>();
            ContactListValidator contactValidator = new ContactListValidator();
            ValidationResult contactResults = contactValidator.Validate(lstContacts);

            if (!contactResults.IsValid)
            {
                foreach (ValidationFailure item in contactResults.Errors)
                {
                    errors.Add(item.ErrorMessage);
                }
            }

            return errors;
        }

        /// <summary>
        /// Payments use PaymentListValidator. Payment applications have their own method below.
        /// </summary>
        public static HashSet<string> ValidatePayments(List<PaymentSyncModel> lstPayments)
        {
            HashSet<string> errors = new HashSet<string>();
            PaymentListValidator paymentValidator = new PaymentListValidator();
            ValidationResult paymentResults = paymentValidator.Validate(lstPayments);

            if (!paymentResults.IsValid)
            {
                foreach (ValidationFailure item in paymentResults.Errors)
                {
                    errors.Add(item.ErrorMessage);
                }
            }

            return errors;
        }

        /// <summary>
        /// Payment application records go through PaymentApplicationListValidator, separately from
        /// the payment check above.
        /// </summary>
        public static HashSet<string> ValidatePaymentApplications(List<PaymentAppliedSyncModel> lstPaymentApplications)
        {
            HashSet<string> errors = new HashSet<string>();
            PaymentApplicationListValidator paymentApplicationValidator = new PaymentApplicationListValidator();
            ValidationResult paymentApplicationResults = paymentApplicationValidator.Validate(lstPaymentApplications);

            if (!paymentApplicationResults.IsValid)
            {
                foreach (ValidationFailure item in paymentApplicationResults.Errors)
                {
                    errors.Add(item.ErrorMessage);
                }
            }

            return errors;
        }

        /// <summary>
        /// Base currency records go through BaseCurrencyListValidator. Because duplicate messages
        /// are folded, three records failing with the same text report a single line.
        /// </summary>
        public static HashSet<string> ValidateBaseCurrencies(List<BaseCurrencySyncModel> lstBaseCurrencies)
        {
            HashSet<string> errors = new HashSet<string>();
            BaseCurrencyListValidator baseCurrencyValidator = new BaseCurrencyListValidator();
            ValidationResult baseCurrencyResults = baseCurrencyValidator.Validate(lstBaseCurrencies);

            if (!baseCurrencyResults.IsValid)
            {
                foreach (ValidationFailure item in baseCurrencyResults.Errors)
                {
                    errors.Add(item.ErrorMessage);
                }
            }

            return errors;
        }

        /// <summary>
        /// Financial year settings are checked by FinancialYearListValidator.
        /// </summary>
        public static HashSet<string> ValidateFinancialYearSettings(List<FinancialYearSettingSyncModel> lstFinancialYearSettings)
        {
            HashSet<string> errors = new HashSet<string>();
            FinancialYearListValidator financialYearValidator = new FinancialYearListValidator();
            ValidationResult financialYearResults = financialYearValidator.Validate(lstFinancialYearSettings);

            if (!financialYearResults.IsValid)
            {
                foreach (ValidationFailure item in financialYearResults.Errors)
                {
                    errors.Add(item.ErrorMessage);
                }
            }

            return errors;
        }

        /// <summary>
        /// Financial accounts are checked by FinancialAccountListValidator. Their balance histories
        /// have a separate method further down.
        /// </summary>
        public static HashSet<string> ValidateFinancialAccounts(List<FinancialAccountSyncModel> lstFinancialAccounts)
        {
            HashSet<string> errors = new HashSet<string>();
            FinancialAccountListValidator financialAccountValidator = new FinancialAccountListValidator();
            ValidationResult financialAccountResults = financialAccountValidator.Validate(lstFinancialAccounts);

            if (!financialAccountResults.IsValid)
            {
                foreach (ValidationFailure item in financialAccountResults.Errors)
                {
                    errors.Add(item.ErrorMessage);
                }
            }

            return errors;
        }

        /// <summary>
        /// Custom field records go through CustomFieldListValidator.
        /// </summary>
        public static HashSet<string> ValidateCustomFields(List<CustomFieldSyncModel> lstCustomFields)
        {
            HashSet<string> errors = new HashSet<string>();
            CustomFieldListValidator customFieldValidator = new CustomFieldListValidator();
            ValidationResult results = customFieldValidator.Validate(lstCustomFields);

            if (!results.IsValid)
            {
                foreach (ValidationFailure item in results.Errors)
                {
                    errors.Add(item.ErrorMessage);
                }
            }

            return errors;
        }

        /// <summary>
        /// Attachment records go through AttachmentListValidator. Whether empty keys from a short
        /// blob path fail depends on that validator's rules.
        /// </summary>
        public static HashSet<string> ValidateAttachments(List<AttachmentSyncModel> lstAttachments)
        {
            HashSet<string> errors = new HashSet<string>();
            AttachmentListValidator validator = new AttachmentListValidator();
            ValidationResult results = validator.Validate(lstAttachments);

            if (!results.IsValid)
            {
                foreach (ValidationFailure item in results.Errors)
                {
                    errors.Add(item.ErrorMessage);
                }
            }

            return errors;
        }

        /// <summary>
        /// Applied credit memo records go through CreditMemoAppliedListValidator.
        /// </summary>
        public static HashSet<string> ValidateCreditMemos(List<CreditMemoAppliedSyncModel> lstCreditMemos)
        {
            HashSet<string> errors = new HashSet<string>();
            CreditMemoAppliedListValidator validation = new CreditMemoAppliedListValidator();
            ValidationResult results = validation.Validate(lstCreditMemos);

            if (!results.IsValid)
            {
                foreach (ValidationFailure item in results.Errors)
                {
                    errors.Add(item.ErrorMessage);
                }
            }

            return errors;
        }

        /// <summary>
        /// Balance history records are checked by FinancialAccountBalanceHistoryListValidator.
        /// </summary>
        public static HashSet<string> ValidateFinancialAccountBalanceHistories(List<FinancialAccountBalanceHistorySyncModel> lstFinancialBalanceHistories)
        {
            HashSet<string> errors = new HashSet<string>();
            FinancialAccountBalanceHistoryListValidator FABHValidator = new FinancialAccountBalanceHistoryListValidator();
            ValidationResult FABHResults = FABHValidator.Validate(lstFinancialBalanceHistories);

            if (!FABHResults.IsValid)
            {
                foreach (ValidationFailure item in FABHResults.Errors)
                {
                    errors.Add(item.ErrorMessage);
                }
            }

            return errors;
        }

        /// <summary>
        /// Journal entries use JournalEntryListValidator. Their lines are validated by the next
        /// method.
        /// </summary>
        public static HashSet<string> ValidateJournalEntries(List<JournalEntrySyncModel> lstJournalEntries)
        {
            HashSet<string> errors = new HashSet<string>();
            JournalEntryListValidator journalEntryValidator = new JournalEntryListValidator();
            ValidationResult journalEntryResults = journalEntryValidator.Validate(lstJournalEntries);

            if (!journalEntryResults.IsValid)
            {
                foreach (ValidationFailure item in journalEntryResults.Errors)
                {
                    errors.Add(item.ErrorMessage);
                }
            }

            return errors;
        }

        /// <summary>
        /// Journal entry lines go through JournalEntryLineListValidator, the last of the per-type
        /// checks here.
        /// </summary>
        public static HashSet<string> ValidateJournalEntryLines(List<JournalEntryLineSyncModel> lstJournalEntryLine)
        {
            HashSet<string> errors = new HashSet<string>();
            JournalEntryLineListValidator validator = new JournalEntryLineListValidator();
            ValidationResult JournalEntryLineResults = validator.Validate(lstJournalEntryLine);

            if (!JournalEntryLineResults.IsValid)
            {
                foreach (ValidationFailure item in JournalEntryLineResults.Errors)
                {
                    errors.Add(item.ErrorMessage);
                }
            }

            return errors;
        }
    }
}
