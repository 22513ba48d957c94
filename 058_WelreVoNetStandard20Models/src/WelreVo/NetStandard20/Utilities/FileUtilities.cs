using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Threading.Tasks;
using WelreVo.NetStandard20.Models;

namespace WelreVo.NetStandard20.Utilities
{
    /// <summary>
    /// Writes the outbound records of a sync as CSV files into the sync's folder, one file per
    /// record type (TypeName.csv, header on first write, appended after), which Push then zips.
    /// </summary>
    public class FileUtilities
    {
        /// <summary>
        /// Validates the records with their list validator. When the list fails, nothing is
        /// written and the messages come back under the type's name; else the records are appended.
        /// </summary>
        public async Task<Dictionary<string, HashSet<string>>> AppendSyncData<T>(string path, List<T> transactions) where T : IOutboundSyncModel
        {
            var validationErrors = new Dictionary<string, HashSet<string>>();
            HashSet<string> errors = Validate(transactions);
            if (errors.Count > 0)
            {
                validationErrors.Add(typeof(T).Name, errors);
                return validationErrors;
            }
            await WriteCsv(Path.Combine(path, typeof(T).Name + ".csv"), typeof(T), transactions.Cast<object>(), true);
            return validationErrors;
        }

        /// <summary>
        /// Appends the batch's records, each to the file of its own type.
        /// </summary>
        public async Task CreateBatchImport(string path, BatchSyncModel batch, SynchronisationContext synchronisationContext)
        {
            if (batch.Transactions == null)
                return;
            foreach (var group in batch.Transactions.Where(t => t != null).GroupBy(t => t.GetType()))
            {
                await WriteCsv(Path.Combine(path, group.Key.Name + ".csv"), group.Key, group.Cast<object>(), true);
            }
        }

        /// <summary>
        /// Writes the export configuration as ExportMapping.csv, one row per transaction mapping
        /// (a transaction without mappings gets one row of its own).
        /// </summary>
        public async Task CreateExportMapping(string path, ExportConfigurationModel exportConfiguration, SynchronisationContext synchronisationContext)
        {
            var header = new[] { "DataPath", "Type", "LastExtractedAt", "FileFormat", "TotalRecords", "Files", "PropertyName", "Path", "Default" };
            var rows = new List<object[]>();
            foreach (var transaction in exportConfiguration.Transactions ?? new Transaction[0])
            {
                var mappings = transaction.Mappings == null || transaction.Mappings.Length == 0 ? new Mapping[] { null } : transaction.Mappings;
                foreach (var mapping in mappings)
                {
                    rows.Add(new object[] { exportConfiguration.DataPath, transaction.Type, transaction.LastExtractedAt, transaction.FileFormat, transaction.TotalRecords, transaction.Files, mapping?.PropertyName, mapping?.Path, mapping?.Default });
                }
            }
            using (var writer = new StreamWriter(Path.Combine(path, "ExportMapping.csv"), false))
            {
                await writer.WriteLineAsync(string.Join(",", header));
                foreach (var row in rows)
                    await writer.WriteLineAsync(string.Join(",", row.Select(FormatValue)));
            }
        }

        private static HashSet<string> Validate<T>(List<T> transactions)
        {
            switch ((object)transactions)
            {
                case List<InvoiceSyncModel> invoices: return ValidationUtilities.ValidateInvoices(invoices);
                case List<InvoiceLineSyncModel> lines: return ValidationUtilities.ValidateInvoiceLines(lines);
                case List<CompanySyncModel> companies: return ValidationUtilities.ValidateCompanies(companies);
                case List<ContactSyncModel> contacts: return ValidationUtilities.ValidateContacts(contacts);
                case List<PaymentSyncModel> payments: return ValidationUtilities.ValidatePayments(payments);
                case List<PaymentAppliedSyncModel> applications: return ValidationUtilities.ValidatePaymentApplications(applications);
                case List<BaseCurrencySyncModel> currencies: return ValidationUtilities.ValidateBaseCurrencies(currencies);
                case List<FinancialYearSettingSyncModel> years: return ValidationUtilities.ValidateFinancialYearSettings(years);
                case List<FinancialAccountSyncModel> accounts: return ValidationUtilities.ValidateFinancialAccounts(accounts);
                case List<CustomFieldSyncModel> fields: return ValidationUtilities.ValidateCustomFields(fields);
                case List<AttachmentSyncModel> attachments: return ValidationUtilities.ValidateAttachments(attachments);
                case List<CreditMemoAppliedSyncModel> creditMemos: return ValidationUtilities.ValidateCreditMemos(creditMemos);
                case List<FinancialAccountBalanceHistorySyncModel> histories: return ValidationUtilities.ValidateFinancialAccountBalanceHistories(histories);
                case List<JournalEntrySyncModel> entries: return ValidationUtilities.ValidateJournalEntries(entries);
                case List<JournalEntryLineSyncModel> entryLines: return ValidationUtilities.ValidateJournalEntryLines(entryLines);
                default: return new HashSet<string>();
            }
        }

        private static async Task WriteCsv(string file, Type type, IEnumerable<object> records, bool append)
        {
            // A property hidden with "new" in a derived type is written once, from the most
            // derived declaration.
            var properties = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0)
                .GroupBy(p => p.Name)
                .Select(g => g.OrderByDescending(p => Depth(p.DeclaringType)).First())
                .ToArray();
            bool writeHeader = !append || !File.Exists(file);
            using (var writer = new StreamWriter(file, append))
            {
                if (writeHeader)
                    await writer.WriteLineAsync(string.Join(",", properties.Select(p => Escape(p.Name))));
                foreach (var record in records)
                    await writer.WriteLineAsync(string.Join(",", properties.Select(p => FormatValue(p.GetValue(record)))));
            }
        }

        private static int Depth(Type type)
        {
            int depth = 0;
            for (var t = type; t != null; t = t.BaseType)
                depth++;
            return depth;
        }

        private static string FormatValue(object value)
        {
            string text;
            switch (value)
            {
                case null: text = string.Empty; break;
                case string s: text = s; break;
                case DateTime d: text = d.ToString("o", CultureInfo.InvariantCulture); break;
                case DateTimeOffset o: text = o.ToString("o", CultureInfo.InvariantCulture); break;
                case bool b: text = b ? "true" : "false"; break;
                case Enum e: text = e.ToString(); break;
                case IFormattable f: text = f.ToString(null, CultureInfo.InvariantCulture); break;
                default: text = JsonSerializer.Serialize(value); break;
            }
            return Escape(text);
        }

        private static string Escape(string text)
        {
            if (text.IndexOfAny(new[] { ',', '"', '\r', '\n' }) >= 0)
                return "\"" + text.Replace("\"", "\"\"") + "\"";
            return text;
        }
    }
}
