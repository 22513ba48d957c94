/*
 * Runs a Report through the reporting engine: printing, preview in an embedded window, export to
 * files, opening the designer, and registering the report data provider. _ExecuteAction is the
 * main entry point. It falls back to _DefaultReport when the template is missing, sends prn,
 * preview and edit to their own paths, and passes other actions to _ExecuteOption after fixing the
 * file extension. Every engine run is preceded by _ResultSerialize, and copy handling rewrites the
 * wc_Copia and wn_NCopia filters and serializes again for each copy. Printer choices go to a temp
 * settings file and to ReportTransferData before the run, and several steps use reflection on
 * engine members such as Reports, LoadBatchItem and DesignSurface.
 */
using System;
using System.Collections.Generic;

using System.Drawing.Printing;
using System.Data;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.IO;
using System.Diagnostics;
using DevComponents.DotNetBar;
using CFG = System.Configuration;
using IO = System.IO;
using Sage.Reporting.Engine.Integration;
using Sage.Reporting.Engine.Model;
using System.Reflection;
using System.Collections;

using Sage.Reporting.Services;
using Sage.Query.Engine;

namespace brinoria.reports
{
    public partial class Report
    {

        public void _ExecuteAction(ref string tcFileName, ReportAction type, string tcPrinter = "", short tnPrinterCopies = 0, short tnPrinterFromPage = 0, short tcPrinterToPage = 0, bool llSuppressUserInteraction = false)
        {
            // Stored first, so the serialized report and _SetCSVCaption see the requested action.
            _ReportAction = type;

            // A missing template always ends in _DefaultReport; no export or print is attempted.
            if (!IO.File.Exists(_Path._PathFile))
            {
                //Si no existe el report se crea uno por defecto.
                _DefaultReport();
                return;
            }

            switch (type)
            {
                case Report.ReportAction.prn:
                    // With a named printer the suppress flag is passed through; without one, user
                    // interaction is always allowed.
                    if (!string.IsNullOrEmpty(tcPrinter))
                    {
                        short lnCopias = tnPrinterCopies;
                        _Print(tcPrinter: tcPrinter, tcPrinterCopies: lnCopias, tcPrinterFromPage: tnPrinterFromPage, tcPrinterToPage: tcPrinterToPage, llSuppressUserInteraction: llSuppressUserInteraction);
                    }
                    else
                        _Print("", tnPrinterCopies, tnPrinterFromPage, tcPrinterToPage, false);
                    break;
                case Report.ReportAction.preview:
                    _BasePreview(tcPrinter, tnPrinterCopies);
                    break;
                case Report.ReportAction.edit:
                    _BaseOpenEditor("");
                    break;
                default:
                    // Export actions need a file name; an empty name makes this call do nothing.
                    if (!string.IsNullOrEmpty(tcFileName))
                    {
                        // The corrected name is written back through the ref parameter for the
                        // caller.
                        tcFileName = _ValidaExtension(type, tcFileName.Trim());

                        // Cast by numeric value, for example pdf (1) becomes the engine's type
                        // numbered 1.
                        _ExecuteOption(tcFileName, (Sage.Reporting.Engine.Integration.ExportType)Convert.ToInt16(type), tcPrinter, tnPrinterCopies, tnPrinterFromPage, tcPrinterToPage, llSuppressUserInteraction);
                    }
                    break;
            }
        }

        public void _Preview()
        {
            String lcNull = "";
            _ExecuteAction(ref lcNull, ReportAction.preview);
        }


        public void _OpenEditor()
        {
            String lcNull = "";
            _ExecuteAction(ref lcNull, ReportAction.edit);
        }

        /// <summary>
        /// Offers to create a template only when a debugger is attached and the user answers Yes;
        /// otherwise the editor is opened with an empty path, which reports the missing file.
        /// </summary>
        private void _DefaultReport()
        {
            string path = string.Empty;
            if (System.Diagnostics.Debugger.IsAttached
                && _ShowMessageBox("El report " + _ReportFile + " no existe " + Environment.NewLine + " ¿Desea crearlo?", "Información", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
            {
                // A second question picks the orientation: Yes gives horizontal, No gives
                // vertical.
                _TipoVerticalHorizontal = (_ShowMessageBox("Pulse \"Sí\" para que el report sea horizontal o pulse \"No\" para que sea vertical", "Información", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes) ? TipoVerticalHorizontal.Horizontal : TipoVerticalHorizontal.Vertical;
                _Mode = DesignMode.build;
                path = _CreateNewReport(_ReportFile);
                // If creation failed, the message has already been shown by _CreateNewReport, so
                // the editor is not opened.
                if (string.IsNullOrEmpty(path))
                    return;
            }
            _BaseOpenEditor(path);
        }

        /// <summary>
        /// Strips one known extension, matched case-insensitively, then appends the action's
        /// extension. For example, ("Ventas.PDF", xls) gives "Ventas.xls". Actions with no mapped
        /// extension strip it and add nothing: ("Ventas.pdf", rtf) gives "Ventas".
        /// </summary>
        public static string _ValidaExtension(Report.ReportAction type, string tcFileName)
        {
            string tcFileNameTolower = string.Empty;
            string ext = string.Empty;
            tcFileNameTolower = tcFileName.ToLower();
            if (tcFileNameTolower.EndsWith(".csv") || tcFileNameTolower.EndsWith(".bmp") || tcFileNameTolower.EndsWith(".html") || tcFileNameTolower.EndsWith(".pdf") ||
              tcFileNameTolower.EndsWith(".txt") || tcFileNameTolower.EndsWith(".xls") || tcFileNameTolower.EndsWith(".xlsx") || tcFileNameTolower.EndsWith(".xml"))
            {
                tcFileName = tcFileName.Substring(0, tcFileName.LastIndexOf("."));
            }

            switch (type)
            {
                case ReportAction.csv:
                    ext = ".csv";
                    break;
                case ReportAction.bmp:
                    ext = ".bmp";
                    break;
                case ReportAction.html:
                    ext = ".html";
                    break;
                case ReportAction.pdf:
                    ext = ".pdf";
                    break;
                case ReportAction.txt:
                    ext = ".txt";
                    break;
                case ReportAction.xls:
                    ext = ".xls";
                    break;
                case ReportAction.xlsx:
                    ext = ".xlsx";
                    break;
                case ReportAction.xml:
                    ext = ".xml";
                    break;
                case ReportAction.delimited:
                    ext = ".csv";
                    break;
                default:
                    break;
            }

            // EndsWith("") is true, so unmapped actions append nothing.
            if (!tcFileName.EndsWith(ext))
                tcFileName = string.Format("{0}{1}", tcFileName, ext);

            return tcFileName;
        }

        /// <summary>
        /// Generica para todas las exportaciones
        /// </summary>
        private bool _ExecuteOption(String tcFileName,
            Sage.Reporting.Engine.Integration.ExportType type,
            String tcPrinter = "",
            short tnPrinterCopies = 0,
            short tnPrinterFromPage = 0,
            short tnPrinterToPage = 0,
            bool llSuppressUserInteraction = false)
        {
            // Runs only when a template name is set and its file exists; a missing file goes to
            // _DefaultReport, and the method returns false in both cases.
            if (!string.IsNullOrEmpty(_ReportFile) && IO.File.Exists(_Path._PathFile))
            {
                try
                {
                    string lcPathSettingsFile = "";
                    ExportFlags loExportFlags;

                    Host loHost = new Host();

                    // A new engine instance is created for every call; the export service handles
                    // exporting, printing and mailing.
                    IExportService toExport = (IExportService)new ReportingEngine().CreateInstance(loHost).GetService(ServiceIdentifiers.Export); //Export,print, email
                    
                    short lnPrinterCopies = tnPrinterCopies;

                    //Si trabajamos con copias de duplicados solamente cargamos el número de copias en el informe
                    if (_UsaEsCopia || _UnDocumentoCopia || _TrabajaConDobleCara(tcPrinter))
                    {
                        //Por usar duplicados
                        if (tnPrinterCopies > 0)
                        {
                            // Copies are produced as separate report items instead, so the driver
                            // copy count is cleared; _SavePrinterSettings then stores 1.
                            lnPrinterCopies = 0;
                        }
                    }
                    bool lTrabajaConDobleCara;
                    // The out value tells whether stored settings exist for this printer; it
                    // selects the per-copy path below.
                    lcPathSettingsFile = _SavePrinterSettings(toExport, tcPrinter, lnPrinterCopies, tnPrinterFromPage, tnPrinterToPage, out lTrabajaConDobleCara);
                    // Converts back by numeric value, the reverse of the cast in _ExecuteAction.
                    _ReportAction = (ReportAction)Convert.ToInt16(type);

                    // Set before serialization so the XML tells the engine this is a run, not a
                    // design session.
                    _Mode = _TipoReport == TipoReport.Dinamico ? DesignMode.build : DesignMode.no;
                    _bIsPreview = false;

                    // With a named printer and no settings file, the engine's printer options
                    // dialog is suppressed.
                    if (!string.IsNullOrEmpty(tcPrinter) && string.IsNullOrEmpty(lcPathSettingsFile))
                    {
                        loExportFlags = llSuppressUserInteraction ? ExportFlags.SilentExport | ExportFlags.SuppressPrinterOptions : ExportFlags.SuppressPrinterOptions;
                    }
                    else
                    {
                        loExportFlags = llSuppressUserInteraction ? ExportFlags.SilentExport : ExportFlags.None;
                    }

                    bool llRet;
                    // Copies are printed one run at a time when printing with copy marking and
                    // copies > 0, and either stored settings exist or a single-document copy is
                    // requested. They are also printed this way whenever the printer is set for
                    // duplex, whatever the action.
                    if ((_ReportAction == ReportAction.prn && ((_UsaEsCopia || _UnDocumentoCopia) && (tnPrinterCopies > 0 && (lTrabajaConDobleCara || _UnDocumentoCopia)))) || _TrabajaConDobleCara(tcPrinter))
                    {
                        llRet = _PrintCopies(toExport, tcFileName, lcPathSettingsFile, type, tcPrinter, tnPrinterCopies, tnPrinterFromPage, tnPrinterToPage, llSuppressUserInteraction);
                    }
                    else
                    {
                        // The single-run path: serialize, load the template, optionally add copy
                        // items to the batch, then run once.
                        _ResultSerialize();
                        toExport.Load(_Path._PathFile);
                        // For prn, copies are added only with _UsaEsCopia; for any other action
                        // they are added whenever copies > 0.
                        if ((_ReportAction == ReportAction.prn ? _UsaEsCopia : true) && tnPrinterCopies > 0)
                        {
                            _TrataCopias(toExport, tnPrinterCopies, loExportFlags, (_ReportAction == ReportAction.prn || _UsaEsCopia));
                        }
                        llRet = toExport.Run(type, tcFileName, loExportFlags);
                    }
                    // Delimited exports get a header row added afterwards by _SetCSVCaption.
                    if (type == Sage.Reporting.Engine.Integration.ExportType.Delimited) _SetCSVCaption(tcFileName);
                    return llRet;
                }
                catch (IO.IOException)
                {
                    // An IOException usually means the output file is open in another process; the
                    // method returns false.
                    _Error_Message = "El fichero esta siendo utilizado por otro proceso.";
                }
                catch (Exception loEx)
                {
                    _Error_Message = loEx.Message;
                    System.Console.WriteLine("Error al exportar: " + this._Error_Message + ", " + loEx.StackTrace);
                }
            }
            else
            {
                if (!IO.File.Exists(_Path._PathFile))
                    _DefaultReport();   
            }

            return false;
        }

        private bool _PrintCopies(IExportService oExport, string tcFileName, string tcFileSettings, Sage.Reporting.Engine.Integration.ExportType type, String tcPrinter = "", short tnPrinterCopies = 0, short tnPrinterFromPage = 0, short tnPrinterToPage = 0, bool llSuppressUserInteraction = false)
        {
            try
            {
                ExportFlags loExportFlags;
                // The loop is inclusive, so it runs copies + 1 times: a request for 2 prints items
                // numbered 0, 1 and 2.
                for (int I = 0; I <= tnPrinterCopies; I++)//hace x copias la exportación
                {
                    // Each copy gets its own copy number in the filters and a fresh serialization
                    // before it is loaded and run.
                    _TrataFiltros(I, true);

                    _ResultSerialize();
                    oExport.Load(_Path._PathFile);

                    if (!string.IsNullOrEmpty(tcPrinter) && string.IsNullOrEmpty(tcFileSettings))
                    {
                        loExportFlags = llSuppressUserInteraction ? ExportFlags.SilentExport | ExportFlags.SuppressPrinterOptions : ExportFlags.SuppressPrinterOptions;
                    }
                    else
                    {
                        loExportFlags = llSuppressUserInteraction ? ExportFlags.SilentExport : ExportFlags.None;
                    }
                    oExport.Run(type, tcFileName, loExportFlags);
                }

                // Returns true after all runs; any exception stops the loop, records the message
                // and returns false.
                return true;
            }
            catch (Exception loEx)
            {
                _Error_Message = loEx.Message;
            }
            return false;
        }

        private void _TrataFiltros(int lnY, bool tlUsaCopia)
        {
            // Does nothing unless copy marking is requested.
            if (!tlUsaCopia) return;

            FilterReportBase loESCOPIA = _GetFiltro("wc_Copia");
            FilterReportBase loNumCopia = _GetFiltro("wn_NCopia");
            // wc_Copia must be an EsCopiaFilter; a filter of another type under that key is
            // replaced.
            if (loESCOPIA == null || (loESCOPIA != null && (loESCOPIA is EsCopiaFilter) == false))
            {
                if (loESCOPIA != null)
                    _Filtros.Remove(loESCOPIA);

                loESCOPIA = new EsCopiaFilter();

                _Filtros.Add(loESCOPIA);
            }
            if (loNumCopia == null)
            {
                loNumCopia = new FilterReport("wn_NCopia", "0", FilterReportBase.TypeFilter.Especial);
                _Filtros.Add(loNumCopia);
            }
            // Both filters receive the same copy index as a string, e.g. "2" for the third run.
            loNumCopia._Value = loESCOPIA._Value = Convert.ToString(lnY);
        }

        private bool _TrabajaConDobleCara(String tcPrinter)
        {
            bool llWithLandSpace = false;
            try
            {
                //Revisamos la configuración de la impresora, para saber si trabaja a doble cara
                PrinterSettings loSettings = null;
                // Reads the stored settings for this printer; any exception, including a missing
                // settings object, counts as no duplex.
                PrintersConfigManager.GetPrinterSettings(_PathServer, tcPrinter, out loSettings);

                if (!string.IsNullOrEmpty(tcPrinter))
                {
                    loSettings.PrinterName = tcPrinter;
                }
                // Duplex means the printer can duplex and its stored mode is Horizontal or
                // Vertical.
                llWithLandSpace = loSettings.CanDuplex && ((loSettings.Duplex == Duplex.Horizontal) || (loSettings.Duplex == Duplex.Vertical));
            }
            catch
            {
                //Ningún dato grabado
                llWithLandSpace = false;
            }
            return llWithLandSpace;
        }

        private string _SavePrinterSettings(IExportService toExport, String tcPrinter, short tnPrinterCopies, short tnPrinterFromPage, short tnPrinterToPage, out bool tbPrinterConfig)
        {
            string lcPathSettingsFile = "";
            PrinterSettings loSettings;
            ExportServiceConfigurationFile loConfigFile = null;

            // Callers pass extra copies, so 1 is added: 0 becomes 1 and 2 becomes 3.
            tnPrinterCopies = Convert.ToInt16(tnPrinterCopies > 0 ? tnPrinterCopies + 1 : 1);
            // The end page is raised to the start page when lower: from 3, to 0 gives pages 3 to
            // 3.
            tnPrinterToPage = tnPrinterToPage < tnPrinterFromPage ? tnPrinterFromPage : tnPrinterToPage;
            tbPrinterConfig = PrintersConfigManager.GetPrinterSettings(_PathServer, tcPrinter, out loSettings);

            IConfigurableExportService loConfigurable = toExport as IConfigurableExportService;
            // A settings file is written only if the engine supports configuration and either a
            // page range was given or stored settings exist.
            if (loConfigurable != null && ((tnPrinterFromPage > 0 || tnPrinterToPage > 0) || tbPrinterConfig))
            {
                try
                {
                    if (loSettings == null)
                        loSettings = new PrinterSettings();
                    loSettings.PrinterName = tcPrinter;
                    loSettings.Copies = tnPrinterCopies;
                    if (tnPrinterFromPage > 0 || tnPrinterToPage > 0)
                    {
                        loSettings.FromPage = tnPrinterFromPage;
                        loSettings.ToPage = tnPrinterToPage;
                        loSettings.PrintRange = PrintRange.SomePages;
                    }

                    lcPathSettingsFile = IO.Path.Combine(IO.Path.GetTempPath(), "report.settings");
                    loConfigFile = new ExportServiceConfigurationFile(lcPathSettingsFile);
                    // The engine reads printer settings from this binary-serialized stream in the
                    // configuration file.
                    new BinaryFormatter().Serialize(loConfigFile.GetStream(ConfigStreamContentMarker.PrinterSettings), loSettings);
                    loConfigurable.SettingsFileName = lcPathSettingsFile;
                    loConfigurable.Flags = ConfigurableExportFlags.UseSettingsFile;
                }
                catch (Exception)
                {
                    // On failure no settings file is reported, and the caller then chooses flags
                    // as if none existed.
                    lcPathSettingsFile = "";
                }
                finally
                {
                    if (loConfigFile != null)
                        loConfigFile.Close();
                }
            }

            // These attributes are always set, with the copy count already adjusted by +1.
            ReportTransferData._SetAttribute("PrinterName", tcPrinter);
            ReportTransferData._SetAttribute("PrinterCopies", Convert.ToString(tnPrinterCopies));
            ReportTransferData._SetAttribute("PrinterConfig", tbPrinterConfig ? "1" : "0");
            if (tnPrinterFromPage > 0)
                ReportTransferData._SetAttribute("PrinterFromPage", Convert.ToString(tnPrinterFromPage));
            if (tnPrinterToPage > 0)
                ReportTransferData._SetAttribute("PrinterToPage", Convert.ToString(tnPrinterToPage));

            return lcPathSettingsFile;
        }

        /// <summary>
        /// Collects the colour-column names first and removes them afterwards, because removing
        /// from Columns while enumerating it would invalidate the enumerator; the columns are
        /// removed from the live table.
        /// </summary>
        private void _CleanColorColumns()
        {
            DataTable loData = _ReportData;
            String lcColumnName = String.Empty;
            List<String> loListaColumns = new System.Collections.Generic.List<string>();

            foreach (DataColumn loCol in loData.Columns)
            {
                lcColumnName = loCol.ColumnName;

                if (lcColumnName.EndsWith(Report._FIELD_BACK_COLOR))
                {
                    if (!loListaColumns.Contains(lcColumnName)) loListaColumns.Add(lcColumnName);
                }

                else
                    if (lcColumnName.EndsWith(Report._FIELD_FORE_COLOR))
                    {
                        if (!loListaColumns.Contains(lcColumnName)) loListaColumns.Add(lcColumnName);
                    }
            }

            if (loListaColumns.Count > 0)
            {
                foreach (String columnName in loListaColumns)
                {
                    _ReportData.Columns.Remove(columnName);
                }
            }
        }

        public bool _SetCSVCaption(String tcPathFile)
        {
            bool llRet = true;
            // Acts only for delimited output; otherwise it reports success without touching the
            // file.
            if (_ReportAction == ReportAction.delimited)
            {
                ExportCSV report = new ExportCSV(_ReportFile);
                llRet = report._AddCaptions(tcPathFile);
            }

            return llRet;
        }

        public bool _Print(String tcPrinter = "", short tcPrinterCopies = 0, short tcPrinterFromPage = 0, short tcPrinterToPage = 0, bool llSuppressUserInteraction = false)
        {
            // Printing needs no output file, so the name is empty.
            return _ExecuteOption(string.Empty,
                Sage.Reporting.Engine.Integration.ExportType.Print,
                tcPrinter,
                tcPrinterCopies,
                tcPrinterFromPage,
                tcPrinterToPage,
                llSuppressUserInteraction);
        }

        public bool _ExportPDF(String tcFileName)
        {
            // The extension check is case-sensitive, so "a.PDF" becomes "a.PDF.pdf";
            // _ValidaExtension is not used here.
            if (!tcFileName.EndsWith(".pdf")) tcFileName = string.Format("{0}.pdf", tcFileName);
            return _ExecuteOption(tcFileName, Sage.Reporting.Engine.Integration.ExportType.Pdf);
        }

        public bool _ExportCSV(String tcFileName)
        {
            if (!tcFileName.EndsWith(".csv")) tcFileName = string.Format("{0}.csv", tcFileName);
            return _ExecuteOption(tcFileName, Sage.Reporting.Engine.Integration.ExportType.Delimited);
        }

        public bool _ExportHTML(String tcFileName)
        {
            if (!tcFileName.EndsWith(".html")) tcFileName = string.Format("{0}.html", tcFileName);
            return _ExecuteOption(tcFileName, Sage.Reporting.Engine.Integration.ExportType.Html);
        }

        public bool _ExportXML(String tcFileName)
        {
            // Colour columns are removed from the report data for good before the XML export.
            _CleanColorColumns();
            if (!tcFileName.EndsWith(".xml")) tcFileName = string.Format("{0}.xml", tcFileName);
            return _ExecuteOption(tcFileName, Sage.Reporting.Engine.Integration.ExportType.Xml);
        }

        public bool _ExportTXT(String tcFileName)
        {
            if (!tcFileName.EndsWith(".txt")) tcFileName = string.Format("{0}.txt", tcFileName);
            return _ExecuteOption(tcFileName, Sage.Reporting.Engine.Integration.ExportType.Text);
        }

        /// <summary>
        /// "xlsx" selects Xlsx and any other value selects Xls, but the appended extension is
        /// tcType as given: "XLS" appends ".XLS".
        /// </summary>
        public virtual bool _ExportExcel(String tcFileName, string tcType = "xls")
        {
            Sage.Reporting.Engine.Integration.ExportType extype = Sage.Reporting.Engine.Integration.ExportType.Xls;

            switch (tcType)
            {
                case "xlsx":
                    extype = Sage.Reporting.Engine.Integration.ExportType.Xlsx;
                    break;
                default:
                    extype = Sage.Reporting.Engine.Integration.ExportType.Xls;
                    break;
            }
            if (!tcFileName.EndsWith("." + tcType)) tcFileName = string.Format("{0}." + tcType, tcFileName);
            return _ExecuteOption(tcFileName, extype);
        }

        private bool OpenPreview(long Hwnd, String tcPrinter = "", short tnCopies = 0)
        {
            bool llRet = false;

            Host loHost = new Host();

            IPreviewService toService = (IPreviewService)new ReportingEngine().CreateInstance(loHost).GetService(ServiceIdentifiers.Preview);

            String lcPathFile;

            // The preview is built only when a template name is set and its file exists; otherwise
            // a message is shown and false is returned.
            if (!string.IsNullOrEmpty(_ReportFile) && IO.File.Exists(_Path._PathFile))
            {
                ((IInPlaceDesignerService)toService).Attach(new IntPtr(Hwnd));
                // Set before serialization so the XML describes a preview run.
                _Mode = _TipoReport == TipoReport.Dinamico ? DesignMode.build : DesignMode.no;
                _IsPreview = true;

                if (_UsaEsCopia)
                {
                    // With copy marking, the preview shows the original, copy number 0.
                    _TrataFiltros(0, true);
                }
                lcPathFile = _ResultSerialize();

                // The data table is also handed over directly through ReportTransferData.
                ReportTransferData._Data = _ReportData;
                ((IInPlaceDesignerService)toService).Load(_Path._PathFile);
                ((IInPlaceDesignerService)toService).Visible = true;

                toService.Run(PreviewFlags.SQL);
                llRet = true;
                // The toolbar is adjusted after Run, once the preview surface exists.
                _DisableMessages(toService, tcPrinter, tnCopies);
            }
            else
            {
                String tcMessage = string.Format("El informe no se puede crear, la plantilla ({0}) no existe, o no esta accesible",
                    _Path._PathFile, Environment.NewLine);
                _ShowMessageBox(tcMessage, "Información", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
            return (llRet);
        }

        /// <summary>
        /// Desactivamos los mensajes no necesarios y gestionamos la impresión
        /// </summary>
        private void _DisableMessages(IPreviewService toServicePreview, String tcPrinter = "", short tnCopies = 0)
        {
            // Reaches private engine members by reflection; any failure is swallowed and the
            // toolbar is left unchanged.
            try
            {
                PropertyInfo loProp = toServicePreview.GetType().GetProperty("DesignSurface", BindingFlags.NonPublic | BindingFlags.Instance);
                if (loProp != null)
                {
                    Sage.Reporting.Engine.UserInterface.DesignSurface loDesignerSurface = (Sage.Reporting.Engine.UserInterface.DesignSurface)loProp.GetValue(toServicePreview, null);
                    if (loDesignerSurface != null)
                    {
                        // Disposes the preview's message filter object when one is present.
                        FieldInfo loField = loDesignerSurface.GetType().GetField("_oPreviewMessageFilter", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                        if (loField != null)
                        {
                            object loValue = loField.GetValue(loDesignerSurface);
                            if (loValue != null)
                            {
                                MethodInfo loMethod = loValue.GetType().GetMethod("Dispose");
                                if (loMethod != null) loMethod.Invoke(loValue, null);
                            }
                        }

                        DevComponents.DotNetBar.DotNetBarManager DotNetBarManager = (DevComponents.DotNetBar.DotNetBarManager)loDesignerSurface.GetType().GetField("dotNetBarManager", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(loDesignerSurface);
                        if (DotNetBarManager.Bars.Count > 0 && DotNetBarManager.Bars[0].Items.Count > 0)
                        {
                            ButtonItem loNewPrint = null;
                            BaseItem loItem = null;
                            foreach (BaseItem oitem in DotNetBarManager.Bars[0].Items)
                            {
                                if (oitem is ButtonItem)
                                {
                                    // Email, edit, printer offsets and page setup are hidden; the
                                    // original Print button is hidden and replaced by a clone.
                                    switch (oitem.Name)
                                    {
                                        case "Email":
                                        case "Edit":
                                        case "PrinterOffsetsPreview":
                                        case "PageSetupPreview":
                                            oitem.Enabled = false;
                                            oitem.Visible = false;
                                            break;
                                        case "Print":
                                            loNewPrint = (ButtonItem)oitem.Copy();
                                            oitem.Enabled = false;
                                            oitem.Visible = false;
                                            break;
                                    }
                                    // Tracks the last button so that the label following Export or
                                    // Spool can be hidden.
                                    loItem = oitem;
                                }
                                else
                                {
                                    if (loItem is ButtonItem && oitem is LabelItem)
                                        switch (loItem.Name)
                                        {
                                            case "Export":
                                            case "Spool":
                                                oitem.Visible = false;
                                                break;
                                            default:
                                                break;
                                        }
                                }
                            }

                            if (loNewPrint != null)
                            {
                                // The clone gets a "2" suffix, is placed first on the bar, and is
                                // routed to _Click with the printer and copy count captured here.
                                loNewPrint.Name = loNewPrint.Name + "2";
                                loNewPrint.Enabled = true;

                                DotNetBarManager.Bars[0].Items.Insert(0, loNewPrint);
                                loNewPrint.Click += (object sender, EventArgs e) => { _Click(sender, e, tcPrinter, tnCopies); };
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        private void _Click(object sender, EventArgs e, String tcPrinter = "", short tnCopies = 0)
        {
            PrintDialog loPrint = new PrintDialog();
            if (!string.IsNullOrEmpty(tcPrinter)) loPrint.PrinterSettings.PrinterName = tcPrinter;

            // Callers count extra copies while the dialog shows the total: a stored 0 shows as 1,
            // and choosing 3 prints with 2.
            tnCopies = Convert.ToInt16(tnCopies + 1);
            loPrint.PrinterSettings.Copies = tnCopies;
            loPrint.AllowPrintToFile = false;
            loPrint.AllowCurrentPage = true;
            loPrint.AllowSomePages = true;
            loPrint.PrinterSettings.PrintToFile = false;

            if (DialogResult.OK == loPrint.ShowDialog())
            {
                tnCopies = Convert.ToInt16(loPrint.PrinterSettings.Copies - 1);
                // Printing from the preview always suppresses engine dialogs, because the choices
                // come from this dialog.
                this._Print(loPrint.PrinterSettings.PrinterName, tnCopies, Convert.ToInt16(loPrint.PrinterSettings.FromPage), Convert.ToInt16(loPrint.PrinterSettings.ToPage), true);
                _ExecutePrintVistaPreliminarAfter();
            }
        }

        private void _ExecutePrintVistaPreliminarAfter()
        {
            try
            {
                if (_ImpresionVistaPreliminar != null)
                {
                    _ImpresionVistaPreliminar();
                }
            }
            catch { }
        }

        private void _TrataCopias(IExportService oExport, short tnPrinterCopies, ExportFlags toFlags, bool tlUsaCopia)
        {
            // Uses reflection on the export service's batch list, item loader and internal item
            // map.
            IBatchReportItems loReport = (IBatchReportItems)oExport.GetType().GetProperty("Reports", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(oExport, null);
            MethodInfo method = oExport.GetType().GetMethod("LoadBatchItem", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
            IDictionary loSboard = oExport.GetType().GetField("_oPublicToPrivateBatchItem", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(oExport) as IDictionary;


            // Does nothing unless the loader method exists and at least one item is already
            // loaded.
            if (method != null && loReport.Count > 0)
            {
                IBatchReportItem first = loReport[0];

                MethodInfo m2 = first.GetType().GetMethod("CreateReportData", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                // Builds the data for the first loaded item before copies are added.
                m2.Invoke(first, new object[] { toFlags });

                // For 2 copies, items 1 and 2 are added after item 0; each is reserialized with
                // its own copy number and loaded from the template.
                for (int I = 0; I < tnPrinterCopies; I++)//hace x copias la exportación
                {
                    _TrataFiltros(I + 1, tlUsaCopia);

                    _ResultSerialize();
                    first = (IBatchReportItem)method.Invoke(oExport, new object[] { _Path._PathFile });
                    m2.Invoke(first, new object[] { toFlags });

                    loReport.Add(first);
                    // Each new item is also registered in the internal map, keyed by itself.
                    loSboard.Add(first, first);
                }
            }
        }

        private string _CreateNewReport(string tcReportFile)
        {
            string lcPath = string.Empty;

            try
            {
                // Generates the template through the path object using the current orientation;
                // any exception is shown and an empty path is returned.
                lcPath = _Path._CreateNewReport(tcReportFile, _TipoVerticalHorizontal);
            }
            catch (Exception ex)
            {
                _MessageBox(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                lcPath = string.Empty;
            }
            return lcPath;
        }

        /// <summary>
        /// Genera un report dinámico con la tabla de datos.
        /// </summary>
        public string _CreateDinamycReport(string tcReportFile)
        {
            // The cast requires the path object to be a ReportDinamicoPath, which holds only if
            // _TipoReport was Dinamico when _Path was first read.
            string lcPath = _CreateNewReport(tcReportFile);
            ((ReportDinamicoPath)_Path)._PathFile = lcPath;
            return lcPath;
        }

        public static void _RegisterReportsDataSourceIni(String lcPathSageReports)
        {
            String lcDllLocation = "";
            Boolean llYaRegistrado = false;

            // A folder argument gets the library file name appended, and the result is used only
            // if that file exists.
            if (!string.IsNullOrEmpty(lcPathSageReports.Trim()))
            {
                try
                {
                    if (!lcPathSageReports.EndsWith("brinoria.reports.dll"))
                        lcPathSageReports = IO.Path.Combine(lcPathSageReports, "brinoria.reports.dll");

                    if (IO.File.Exists(lcPathSageReports))
                    {
                        lcDllLocation = lcPathSageReports;
                    }
                }
                catch (Exception)
                {
                    lcDllLocation = string.Empty;
                }
            }

            // When no valid argument was given, the running assembly is used and registration is
            // skipped if it is already current.
            if (String.IsNullOrEmpty(lcDllLocation))
            {
                // The library that holds the provider: brinoria.reports is compiled into sage.50.exe.
                lcDllLocation = Assembly.GetExecutingAssembly().Location;


                FileVersionInfo lofvir = System.Diagnostics.FileVersionInfo.GetVersionInfo(lcDllLocation);
                //Asegurarse de que si el fichero del registro es mas antiguo actualizar con el nuevo aunque esté registrado

                foreach (RegisteredDataSource loDataSource in DataSourceRegistry.Current.Registered)
                {
                    if (!llYaRegistrado && loDataSource.Name == "Sage Zallavia Provider")
                    {
                        IO.FileInfo foGuardada = new IO.FileInfo(loDataSource.Filename);
                        IO.FileInfo foActual = new IO.FileInfo(lcDllLocation);
                        // A registration counts only if it points at the same full path as the
                        // current assembly.
                        if (IO.File.Exists(loDataSource.Filename) && foGuardada.FullName == foActual.FullName)
                        {
                            FileVersionInfo IdentifacativeObject = System.Diagnostics.FileVersionInfo.GetVersionInfo(loDataSource.Filename);
                            // Only the build part of the version is compared: current 120 against
                            // registered 118 gives false, so it is registered again.
                            llYaRegistrado = lofvir.ProductBuildPart <= IdentifacativeObject.ProductBuildPart;
                        }
                    }
                }
            }

            // A valid path passed in as an argument always registers, because the check above is
            // skipped.
            if (!llYaRegistrado)
            {
                _RegisterReportsDataSource(lcDllLocation);
            }
        }

        public static void _RegisterReportsDataSource(string tcDllFilePath)
        {
            Host loHost = new Host();
            IDataSourceRegistrationService toDataSourceReg = (IDataSourceRegistrationService)new ReportingEngine().CreateInstance(loHost).GetService(ServiceIdentifiers.DataSourceRegistration);
            // Registers the provider name with the data provider type name and the library path.
            toDataSourceReg.Register("Sage Zallavia Provider", "brinoria.reports.ReportDataProvider", tcDllFilePath, null);
        }

        public static void _UnRegisterReportsDataSource()
        {
            Host loHost = new Host();
            IDataSourceRegistrationService toDataSourceReg = (IDataSourceRegistrationService)new ReportingEngine().CreateInstance(loHost).GetService(ServiceIdentifiers.DataSourceRegistration);
            // Removes the registration by the same provider name used in
            // _RegisterReportsDataSource.
            toDataSourceReg.Unregister("Sage Zallavia Provider");
        }

    }
}
