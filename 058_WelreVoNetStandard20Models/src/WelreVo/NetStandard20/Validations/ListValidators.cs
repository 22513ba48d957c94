using System.Collections.Generic;
using FluentValidation;
using WelreVo.NetStandard20.Models;

namespace WelreVo.NetStandard20.Validations
{
    /// <summary>
    /// Checks a list of invoices before it is written to the sync's files. Nothing in the models or their
    /// callers sets a rule for them, so it holds none.
    /// </summary>
    public class InvoiceListValidator : AbstractValidator<List<InvoiceSyncModel>>
    {
    }

    /// <summary>
    /// Checks a list of invoice lines before it is written to the sync's files. Nothing in the models or their
    /// callers sets a rule for them, so it holds none.
    /// </summary>
    public class InvoiceLineListValidator : AbstractValidator<List<InvoiceLineSyncModel>>
    {
    }

    /// <summary>
    /// Checks a list of companies before it is written to the sync's files. Nothing in the models or their
    /// callers sets a rule for them, so it holds none.
    /// </summary>
    public class CompanyListValidator : AbstractValidator<List<CompanySyncModel>>
    {
    }

    /// <summary>
    /// Checks a list of contacts before it is written to the sync's files. Nothing in the models or their
    /// callers sets a rule for them, so it holds none.
    /// </summary>
    public class ContactListValidator : AbstractValidator<List<ContactSyncModel>>
    {
    }

    /// <summary>
    /// Checks a list of payments before it is written to the sync's files. Nothing in the models or their
    /// callers sets a rule for them, so it holds none.
    /// </summary>
    public class PaymentListValidator : AbstractValidator<List<PaymentSyncModel>>
    {
    }

    /// <summary>
    /// Checks a list of payment applications before it is written to the sync's files. Nothing in the models or their
    /// callers sets a rule for them, so it holds none.
    /// </summary>
    public class PaymentApplicationListValidator : AbstractValidator<List<PaymentAppliedSyncModel>>
    {
    }

    /// <summary>
    /// Checks a list of base currencies before it is written to the sync's files. Nothing in the models or their
    /// callers sets a rule for them, so it holds none.
    /// </summary>
    public class BaseCurrencyListValidator : AbstractValidator<List<BaseCurrencySyncModel>>
    {
    }

    /// <summary>
    /// Checks a list of financial year settings before it is written to the sync's files. Nothing in the models or their
    /// callers sets a rule for them, so it holds none.
    /// </summary>
    public class FinancialYearListValidator : AbstractValidator<List<FinancialYearSettingSyncModel>>
    {
    }

    /// <summary>
    /// Checks a list of financial accounts before it is written to the sync's files. Nothing in the models or their
    /// callers sets a rule for them, so it holds none.
    /// </summary>
    public class FinancialAccountListValidator : AbstractValidator<List<FinancialAccountSyncModel>>
    {
    }

    /// <summary>
    /// Checks a list of custom fields before it is written to the sync's files. Nothing in the models or their
    /// callers sets a rule for them, so it holds none.
    /// </summary>
    public class CustomFieldListValidator : AbstractValidator<List<CustomFieldSyncModel>>
    {
    }

    /// <summary>
    /// Checks a list of financial account balance histories before it is written to the sync's files. Nothing in the models or their
    /// callers sets a rule for them, so it holds none.
    /// </summary>
    public class FinancialAccountBalanceHistoryListValidator : AbstractValidator<List<FinancialAccountBalanceHistorySyncModel>>
    {
    }

    /// <summary>
    /// Checks a list of journal entries before it is written to the sync's files. Nothing in the models or their
    /// callers sets a rule for them, so it holds none.
    /// </summary>
    public class JournalEntryListValidator : AbstractValidator<List<JournalEntrySyncModel>>
    {
    }

    /// <summary>
    /// Checks a list of journal entry lines before it is written to the sync's files. Nothing in the models or their
    /// callers sets a rule for them, so it holds none.
    /// </summary>
    public class JournalEntryLineListValidator : AbstractValidator<List<JournalEntryLineSyncModel>>
    {
    }

    /// <summary>
    /// Applied credit memos are matched on the network by their ErpKey (IErpKeySyncModel), so each
    /// needs one.
    /// </summary>
    public class CreditMemoAppliedListValidator : AbstractValidator<List<CreditMemoAppliedSyncModel>>
    {
        public CreditMemoAppliedListValidator()
        {
            RuleForEach(list => list).ChildRules(item =>
            {
                item.RuleFor(x => x.ErpKey).NotEmpty().WithMessage("Credit memo application ErpKey is required.");
            });
        }
    }

    /// <summary>
    /// An attachment is tied to its record by its table key, object key and own key, which
    /// AttachmentSyncModel.FromReadyBlobPath leaves empty for a path too short to hold them.
    /// </summary>
    public class AttachmentListValidator : AbstractValidator<List<AttachmentSyncModel>>
    {
        public AttachmentListValidator()
        {
            RuleForEach(list => list).ChildRules(item =>
            {
                item.RuleFor(x => x.TableKey).NotEmpty().WithMessage("Attachment TableKey is required.");
                item.RuleFor(x => x.ObjectErpKey).NotEmpty().WithMessage("Attachment ObjectErpKey is required.");
                item.RuleFor(x => x.ErpKey).NotEmpty().WithMessage("Attachment ErpKey is required.");
            });
        }
    }
}
