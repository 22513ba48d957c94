/*
 * Gathers exported records and attachment files, then packs them into one zip for upload. Callers
 * pass typed record lists to the Add overloads, which append each to a list for its kind;
 * attachment files are also copied at once into a session folder under the temp path.
 * CreateZipAsync must come after all Add calls. It writes each non-empty list as a CSV into that
 * same session folder and zips the CSVs at the archive root, with the remaining attachment tree
 * under an attachments entry. It then deletes the temporary files and returns the zip path with
 * record counts and a SHA-256 checksum.
 */
using Sage.DorneNo.Connector.OnPremise.BizRules.Helpers;
using Sage.DorneNo.Connector.OnPremise.SyncEntities.Implementations.Export;
using Sage.DorneNo.Connector.OnPremise.SyncEntities.Interfaces.Export;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.SyncClasses
{
    public class BulkSync
    {
        #region Members
        /// <summary>
        /// Reference for each synchronized dataset
        /// </summary>
        private Dictionary<TypeFilename, List<ISyncData>> syncsDictionary;
        /// <summary>
        /// Folder name, not a path, under the system temp folder, made unique per instance by a
        /// GUID. Attachments are copied and CSVs are written here, and CreateZipAsync removes the
        /// folder after zipping it.
        /// </summary>
        private string attachmentSessionfolder;
        /// <summary>
        /// Created on first use by FormatValue and reused for every later number, so decimals are
        /// written with a period whatever the machine culture.
        /// </summary>
        private NumberFormatInfo nfi;
        #endregion   

        #region Public Methods

        #region Constructor
        /// <summary>
        /// Gives the folder name alone, not the full path; the files live under Path.GetTempPath()
        /// joined with this name.
        /// </summary>
        public string _AttachmentSessionfolder { get { return this.attachmentSessionfolder;} }

        public BulkSync()
        {
            // Every kind gets an empty list up front, so the Add overloads and
            // GetLastUploadedFileDetails can index the dictionary without a missing-key check. A
            // kind left out here would be skipped by AddFilesAsync and would throw
            // KeyNotFoundException in any indexer that names it.
            this.syncsDictionary = new Dictionary<TypeFilename, List<ISyncData>>()
            {
                { TypeFilename.BaseCurrency, new List<ISyncData>() },
                { TypeFilename.Company, new List<ISyncData>() },
                { TypeFilename.Contact, new List<ISyncData>() },
                { TypeFilename.CreditMemoApplied, new List<ISyncData>() },
                { TypeFilename.FinancialAccount, new List<ISyncData>() },
                { TypeFilename.FinancialAccountBalanceHistory, new List<ISyncData>() },
                { TypeFilename.FinancialYearSetting, new List<ISyncData>() },
                { TypeFilename.Invoice, new List<ISyncData>() },
                { TypeFilename.InvoiceLine, new List<ISyncData>() },
                { TypeFilename.Payment, new List<ISyncData>() },
                { TypeFilename.PaymentApplied, new List<ISyncData>() },
                { TypeFilename.Attachment, new List<ISyncData>() },
                { TypeFilename.JournalEntry, new List<ISyncData>() },
                { TypeFilename.JournalEntryLine, new List<ISyncData>() },
                { TypeFilename.CustomField, new List<ISyncData>() },
            };

            // The GUID keeps separate instances from sharing one temp folder; the same folder
            // later also receives the CSV files.
            this.attachmentSessionfolder = "attachments" + Guid.NewGuid().ToString();

            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"New BulkSync Initialized");

            // A leftover folder with this name is removed recursively, so the session starts empty
            // and the zip holds only files added through this instance.
            string tempReferencePath = Path.Combine(Path.GetTempPath(), this.attachmentSessionfolder);
            if (Directory.Exists(tempReferencePath))
            {
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"Cleaning up old attachments folder in temp path.");
                Directory.Delete(tempReferencePath, true);
            }
        }
        #endregion

        #region Add Methods

        /// <summary>
        /// Copies each referenced file into the session folder at once, so the source file must
        /// exist and be readable when this is called. On a copy failure the error is logged and
        /// rethrown, which stops the loop; items copied earlier in the list stay in place.
        /// </summary>
        public void Add(List<AttachmentSync> dataList)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"Adding Attachments. Processed items: {dataList.Count}");
            foreach (AttachmentSync item in dataList)
            {
                this.syncsDictionary[TypeFilename.Attachment].Add(item);

                // The folder nests the table, object and record keys. For example, keys T, O and E
                // give %TEMP%\attachments<guid>\T\O\E, which AddFolderToZip later stores as
                // attachments\T\O\E in the zip. Two attachments with the same keys and file name
                // land on one path, and the later copy overwrites the earlier one.
                string destFolder = Path.Combine(Path.GetTempPath(), $"{this.attachmentSessionfolder}\\{item.TableKey}\\{item.ObjectErpKey}\\{item.ErpKey}");
                try
                {
                    string destFullPath = Path.Combine(destFolder, Path.GetFileName(item.FileName));
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"Copy attachment for later zipping into the temp folder {destFullPath}");

                    // CreateDirectory also creates any missing parent folders and does nothing if
                    // the folder exists; File.Copy is told to overwrite an existing target.
                    Directory.CreateDirectory(destFolder);
                    File.Copy(item.FileName, destFullPath, true);
                    if (!File.Exists(destFullPath))
                    {
                        throw new FileNotFoundException("The attachment file was not copied successfully to the temporary folder for zipping.", destFullPath);
                    }

                    // FileName is cut to the bare name after the copy. The list holds this same
                    // object, so the CSV written later carries a.pdf rather than the source path
                    // C:\docs\a.pdf.
                    item.FileName = Path.GetFileName(item.FileName);

                }
                catch (Exception ex)
                {
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"Error while copying the attachment {item.FileName} to {destFolder}. Exception data: {LoggerHelper.ProcessExceptionForLog(ex)}");
                    throw;
                }
            }
        }

        /// <summary>
        /// Appends to the base-currency list. Repeated calls accumulate and duplicates are kept,
        /// and a null list throws NullReferenceException at dataList.Count before anything is
        /// added. The overloads below follow the same pattern, each for its own kind.
        /// </summary>
        public void Add(List<BaseCurrencySync> dataList)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"Adding Base Currency. Processed items: {dataList.Count}");
            foreach (BaseCurrencySync item in dataList)
            {
                this.syncsDictionary[TypeFilename.BaseCurrency].Add(item);
            }
        }

        public void Add(List<CompanySync> dataList)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"Adding Companies. Processed items: {dataList.Count}");
            foreach (ISyncData item in dataList)
            {
                this.syncsDictionary[TypeFilename.Company].Add(item);
            }
        }

        public void Add(List<ContactSync> dataList)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"Adding Contacts. Processed items: {dataList.Count}");
            foreach (ISyncData item in dataList)
            {
                this.syncsDictionary[TypeFilename.Contact].Add(item);
            }
        }

        public void Add(List<CreditMemoAppliedSync> dataList)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"Adding Credit Memo Applied. Processed items: {dataList.Count}");
            foreach (ISyncData item in dataList)
            {
                this.syncsDictionary[TypeFilename.CreditMemoApplied].Add(item);
            }
        }

        public void Add(List<FinancialAccountBalanceHistorySync> dataList)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"Adding Financial Account Balance History. Processed items: {dataList.Count}");
            foreach (ISyncData item in dataList)
            {
                this.syncsDictionary[TypeFilename.FinancialAccountBalanceHistory].Add(item);
            }
        }

        public void Add(List<FinancialAccountSync> dataList)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"Adding Financial Accounts. Processed items: {dataList.Count}");
            foreach (ISyncData item in dataList)
            {
                this.syncsDictionary[TypeFilename.FinancialAccount].Add(item);
            }
        }

        public void Add(List<FinancialYearSettingSync> dataList)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"Adding Financial Year Settings. Processed items: {dataList.Count}");
            foreach (ISyncData item in dataList)
            {
                this.syncsDictionary[TypeFilename.FinancialYearSetting].Add(item);
            }
        }

        public void Add(List<InvoiceLineSync> dataList)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"Adding Invoice Lines. Processed items: {dataList.Count}");
            foreach (ISyncData item in dataList)
            {
                this.syncsDictionary[TypeFilename.InvoiceLine].Add(item);
            }
        }

        public void Add(List<InvoiceSync> dataList)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"Adding Invoices. Processed items: {dataList.Count}");
            foreach (ISyncData item in dataList)
            {
                this.syncsDictionary[TypeFilename.Invoice].Add(item);
            }
        }

        public void Add(List<JournalEntryLineSync> dataList)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"Adding Journal Entry Lines. Processed items: {dataList.Count}");
            foreach (ISyncData item in dataList)
            {
                this.syncsDictionary[TypeFilename.JournalEntryLine].Add(item);
            }
        }

        public void Add(List<JournalEntrySync> dataList)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"Adding Journal Entries. Processed items: {dataList.Count}");
            foreach (ISyncData item in dataList)
            {
                this.syncsDictionary[TypeFilename.JournalEntry].Add(item);
            }
        }

        public void Add(List<PaymentAppliedSync> dataList)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"Adding Payments Applied. Processed items: {dataList.Count}");
            foreach (ISyncData item in dataList)
            {
                this.syncsDictionary[TypeFilename.PaymentApplied].Add(item);
            }
        }

        public void Add(List<PaymentSync> dataList)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"Adding Payments. Processed items: {dataList.Count}");
            foreach (ISyncData item in dataList)
            {
                this.syncsDictionary[TypeFilename.Payment].Add(item);
            }
        }

        /// <summary>
        /// Custom field counts appear in GetLastUploadedFileDetails, as do invoice, payment,
        /// company, contact, financial account and journal entry counts; the other kinds reach only
        /// the CSV files.
        /// </summary>
        public void Add(List<CustomFieldSync> dataList)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"Adding Custom Fields. Processed items: {dataList.Count}");
            foreach (ISyncData item in dataList)
            {
                this.syncsDictionary[TypeFilename.CustomField].Add(item);
            }
        }
        #endregion

        /// <summary>
        /// Returns a BulkSyncZipData whose fileName and fileChecksum are empty strings when no list
        /// produced a CSV, so testing fileName tells whether a zip was made.
        /// </summary>
        public async Task<BulkSyncZipData> CreateZipAsync()
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"Starting");

            string zipArchiveName = "";
            // Holds full paths of the CSVs written, one per non-empty list that has a file name;
            // when it is empty, no zip is created.
            List<string> filenames = await this.AddFilesAsync();

            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"Adding files. Number processed {filenames.Count}");

            if (filenames.Count > 0)
            {
                // A fresh GUID name under the temp path, such as %TEMP%\<guid>_sync.zip. Deleting
                // first matters, because ZipFile.Open in Create mode fails on a file that already
                // exists.
                zipArchiveName = Path.Combine(Path.GetTempPath(), Convert.ToString(Guid.NewGuid()) + "_sync.zip");
                DeleteFile(zipArchiveName);
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"Preparing new zip container in  {zipArchiveName}");
                
                // The using block must close before the backup copy and checksum below, because
                // disposing the archive writes its central directory; reading the file earlier
                // would see an incomplete zip.
                using (ZipArchive zipArchive = ZipFile.Open(zipArchiveName, ZipArchiveMode.Create))
                {
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"Zip container created. Adding files");

                    foreach (string filename in filenames)
                    {
                        if (File.Exists(filename))
                        {
                            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"Adding existing file to archive. File -> {filename}");

                            // CSVs go in at the archive root under their bare names, and each temp
                            // copy is then removed. This leaves the session folder holding only
                            // the attachment tree when it is zipped below.
                            zipArchive.CreateEntryFromFile(filename, Path.GetFileName(filename), CompressionLevel.Optimal);

                            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"Deleting old file {filename}");
                            DeleteFile(filename);
                        }
                        else
                        {
                            // A listed path that has gone missing is only logged; the zip is still
                            // built without it.
                            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"Trying to add a non existing file to archive. File -> {filename}");
                        }
                    }

                    string tempReferencePath = Path.Combine(Path.GetTempPath(), this.attachmentSessionfolder);
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"Adding attachments folder to Zip container.");
                    // The folder exists if an attachment was copied by Add(List<AttachmentSync>)
                    // or a CSV was written; the CSVs have already been deleted above.
                    if (Directory.Exists(tempReferencePath))
                    {
                        // Everything left in the session folder is stored recursively under the
                        // attachments entry, and the folder is then deleted with its contents.
                        AddFolderToZip(zipArchive, tempReferencePath, "attachments");
                        LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"Attachments folder archived. Deleting old files.");
                        Directory.Delete(tempReferencePath, true);
                    }
                    else
                    {
                        LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"No attachments folder found.");
                    }
                }

                if (LoggerHelper.IsLoggingEnabled())
                {
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"Creating a backup copy of the Zip created.");

                    // A relative path, so the backup folder lands under the process's current
                    // working directory. An existing copy with the same name is overwritten, and
                    // the zip in the temp folder stays where it is.
                    string currentDirectory = @".\SageNetworkSyncZipBackup";
                    if (!Directory.Exists(currentDirectory))
                    {
                        Directory.CreateDirectory(currentDirectory);
                    }

                    string sourcePath = zipArchiveName;
                    string backupPath = Path.Combine(@currentDirectory, Path.GetFileName(sourcePath));

                    File.Copy(sourcePath, backupPath, true);

                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"Backup copy of the Zip created successfully at {backupPath}");
                }
            }
            else
            {
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"No files available for archive.");
            }

            // In the empty case zipContentDetails is left at its default. Otherwise the counts
            // come from the in-memory lists, not from the CSVs, and the checksum is read from the
            // finished zip file.
            return string.IsNullOrEmpty(zipArchiveName) ? 
                new BulkSyncZipData { 
                    fileName = string.Empty,
                    fileChecksum = string.Empty
                } 
                : new BulkSyncZipData
                {
                    fileName = zipArchiveName,
                    zipContentDetails = this.GetLastUploadedFileDetails(),
                    fileChecksum = FileChecksumHelper.CalculateSHA256(zipArchiveName)
            };
        }

        /// <summary>
        /// Counts are read straight from the lists, so they cover every record added so far,
        /// duplicates included. Only seven kinds are reported; attachments, invoice lines, journal
        /// entry lines, payments applied and the other kinds are left out.
        /// </summary>
        public SageConnectLogic.UploadedFileDetails GetLastUploadedFileDetails()
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"Starting.");
            SageConnectLogic.UploadedFileDetails details = new SageConnectLogic.UploadedFileDetails
            {
                TotalInvoices = this.syncsDictionary[TypeFilename.Invoice].Count,
                TotalPayments = this.syncsDictionary[TypeFilename.Payment].Count,
                TotalCompanies = this.syncsDictionary[TypeFilename.Company].Count,
                TotalContacts = this.syncsDictionary[TypeFilename.Contact].Count,
                TotalGlAccounts = this.syncsDictionary[TypeFilename.FinancialAccount].Count,
                TotalGlAccountEntries = this.syncsDictionary[TypeFilename.JournalEntry].Count,
                TotalCustomFields = this.syncsDictionary[TypeFilename.CustomField].Count
            };

            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"Returning UploadedFileDetails: {Newtonsoft.Json.JsonConvert.SerializeObject(details)}");
            return details;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Writes a header row and one row per record to a file in the session folder and returns
        /// its full path. When data is null or empty it creates no file and returns an empty
        /// string. Encoding.UTF8 makes StreamWriter start the file with a byte order mark, and an
        /// existing file with the same name is overwritten.
        /// </summary>
        private async Task<string> SaveToCSVAsync(List<ISyncData> data, string filename, Encoding encoding = null)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"Starting");

            string filePath = string.Empty;

            if (data?.Count > 0)
            {
                encoding = encoding ?? Encoding.UTF8;
                string csvFolder = Path.Combine(Path.GetTempPath(), this.attachmentSessionfolder);
                Directory.CreateDirectory(csvFolder);
                filePath = Path.Combine(csvFolder, filename);
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"Saving data to {filePath}");
                try
                {
                    using (var writer = new StreamWriter(filePath, false, encoding))
                    {
                        // Columns come from the public properties of the first record's runtime
                        // type, and those same PropertyInfo objects read every row. All records in
                        // one list must therefore share that type; a record of another type makes
                        // GetValue throw.
                        var properties = this.GetElementType(data)?.GetProperties();
                        if (properties != null)
                        {
                            // Header cells are quoted and start lower-case, so property
                            // InvoiceNumber becomes "invoiceNumber", while data cells are quoted
                            // only when FormatValue decides so.
                            var headers = string.Join(",", properties.Select(p => $"\"{char.ToLowerInvariant(p.Name[0])}{p.Name.Substring(1)}\""));
                            await writer.WriteLineAsync(headers);
                            foreach (var row in data)
                            {
                                // Each value passes through FormatValue, so dates, numbers and
                                // text get the fixed formats and escaping set out there.
                                var values = properties.Select(p => p.GetValue(row, null)).Select(v => this.FormatValue(v));
                                var csvRow = string.Join(",", values);
                                await writer.WriteLineAsync(csvRow);
                            }
                        }
                    }
                }
                catch(Exception ex)
                {
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"Unhandled exception thrown: {LoggerHelper.ProcessExceptionForLog(ex)}");
                    throw;
                }
            }

            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"Successfully exported data to {filePath}");

            return filePath;
        }

        /// <summary>
        /// Turns one property value into the text of its CSV cell.
        /// </summary>
        private string FormatValue(object value)
        {
            if (this.nfi == null)
            {
                this.nfi = new NumberFormatInfo();
                this.nfi.NumberDecimalSeparator = ".";
            }

            // A boxed DateTime? with a value arrives as a DateTime and takes this branch, while a
            // null one falls through to the empty string below. The time of day is dropped.
            if (value is DateTime)
            {
                return ((DateTime)value).ToString("yyyy-MM-dd");
            }
            else if (value is decimal)
            {
                // Numbers use the period from nfi, so 1234.5 is written as 1234.5 even where the
                // culture uses a comma; with no format string, no thousands separator is added.
                return ((decimal)value).ToString(this.nfi);
            }
            else if (value is double)
            {
                return ((double)value).ToString(this.nfi);
            }
            else if (value is float)
            {
                return ((float)value).ToString(this.nfi);
            }
            else
            {
                // Values are escaped in a fixed order: quotes are doubled first, then the whole
                // value is wrapped if it contains a comma, a quote or a line break. For example
                // a,"b" becomes "a,""b""".
                var val = value?.ToString() ?? "";
                if (val.Contains("\""))
                {
                    val = val.Replace("\"", "\"\"");
                }

                if (val.Contains(",") || val.Contains("\"") || val.Contains("\n") || val.Contains("\r"))
                {
                    val = $"\"{val}\"";
                }

                // Runs after the quoting, so a value holding Environment.NewLine is already
                // wrapped, and the break is then removed inside the quotes: x, newline, y becomes
                // "xy". A lone \n or \r that is not part of Environment.NewLine stays in the
                // quoted value.
                if (val.Contains(Environment.NewLine))
                {
                    val = val.Replace(Environment.NewLine, "");
                }

                return val;
            }
        }

        /// <summary>
        /// Returns the runtime type of the first element, or null for a null or empty list;
        /// SaveToCSVAsync calls it only with at least one element.
        /// </summary>
        private Type GetElementType(List<ISyncData> list)
        {
            Type type = null;
            if (list?.Count > 0)
            {
                type = list[0].GetType();
            }

            return type;
        }

        /// <summary>
        /// Produces the CSV and appends its path to filenames; the zipping itself happens later in
        /// CreateZipAsync. Null or empty data adds nothing.
        /// </summary>
        private async Task AddToZipAsync(List<ISyncData> data, string filename, List<string> filenames)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"Starting");

            if (data?.Count > 0)
            {
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"Trying to export data to CSV on {filename}");
                var createdFile = await this.SaveToCSVAsync(data, filename);

                // A blank path means no file was written; adding it to the list would only make
                // CreateZipAsync log a missing file.
                if (string.IsNullOrWhiteSpace(createdFile))
                {
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"File not generated successfully. Ignoring it on the final Zip.");
                }
                else
                {
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"File generated successfully.");
                    filenames.Add(createdFile);
                }
            }
            else
            {
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"No data available for the requested file.");
            }
        }

        /// <summary>
        /// Ignores a blank path or a file that does not exist, so it can be called before a file is
        /// created at a name that may already be taken.
        /// </summary>
        private void DeleteFile(string deleteFilePath)
        {
            if (!string.IsNullOrWhiteSpace(deleteFilePath) && File.Exists(deleteFilePath))
            {
                File.Delete(deleteFilePath);
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"Deleting preexisting file {deleteFilePath}");
            }
        }

        /// <summary>
        /// Adds the files first, then recurses into each subfolder with the entry path extended by
        /// the subfolder's name, so the layout is mirrored: folderPath\T\O\E\a.pdf becomes
        /// attachments\T\O\E\a.pdf. Empty folders produce no entries, because only files are added.
        /// </summary>
        private void AddFolderToZip(ZipArchive zipArchive, string folderPath, string entryPath)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"Starting");

            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"Adding files to Zip from {folderPath}");

            foreach (string filePath in Directory.GetFiles(folderPath))
            {
                zipArchive.CreateEntryFromFile(filePath, Path.Combine(entryPath, Path.GetFileName(filePath)), CompressionLevel.Optimal);
            }

            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"Recursively adding subfolders to Zip from under {folderPath}");
            foreach (string subdirectory in Directory.GetDirectories(folderPath))
            {
                this.AddFolderToZip(zipArchive, subdirectory, Path.Combine(entryPath, Path.GetFileName(subdirectory)));
            }

            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"Done adding files to Zip");
        }

        /// <summary>
        /// Walks the enum in Enum.GetValues order, which sorts by underlying value, so the CSVs are
        /// written and zipped in that order. Each value's file name comes from its Description
        /// attribute; a value with no such attribute, or with no list in syncsDictionary, is logged
        /// and skipped.
        /// </summary>
        private async Task<List<string>> AddFilesAsync()
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"Starting");
            List<string> filenames = new List<string>();

            foreach (TypeFilename file in Enum.GetValues(typeof(TypeFilename)))
            {
                var attributes = (DescriptionAttribute[])typeof(TypeFilename).GetField(file.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
                if (attributes.Length > 0 && this.syncsDictionary.TryGetValue(file, out List<ISyncData> data))
                {
                    var filename = attributes[0].Description;
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"Processing date from structure {filename}");

                    await AddToZipAsync(data, filename, filenames);
                }
                else
                {
                    LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"Could not add data to structure {file.ToString()}");
                }
            }

            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"Done adding files to queue");

            return filenames;
        }

        #region Nested Types

        /// <summary>
        /// Result of CreateZipAsync; an empty fileName means no zip was created.
        /// </summary>
        public struct BulkSyncZipData
        {
            public string fileName;
            public SageConnectLogic.UploadedFileDetails zipContentDetails;
            public string fileChecksum;
        }

        #endregion

        #endregion

    }
}
