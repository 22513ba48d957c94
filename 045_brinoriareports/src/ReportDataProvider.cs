/*
 * Serves a DataTable-backed report to the reporting engine as its data provider and service hooks,
 * and reshapes each report's layout to fit the data when the report loads. The Report object
 * returned by Utils._GetReport is the shared state: the _Report getter loads it lazily, and
 * _Refresh drops it together with the cached fields, schema and row reader so the next access
 * reloads all of them. AfterLoadReport branches on the design mode. A plain run hides variables
 * for missing or hidden columns and closes the gaps, adds per-row colour copies, and lays out
 * filters and dynamic columns. Build mode generates a template from the columns, personalized mode
 * appends flagged columns, and any other mode rewrites page-count expressions and adds fixed
 * filter variables. Run wraps the table in a CSV or normal row reader that Cancel later closes,
 * and BeforeSaveReport records the saved file name that AfterSaveReport then copies or moves to
 * the customised report path.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using Sage.Expressions;
using Sage.Query.Engine;
using Sage.Query.Engine.Model;
using Sage.Query.Engine.Model.DataProvider;
using Sage.Reporting.Services;
using Sage.Designer.Model;
using Sage.Reporting.Model;
using System.Text.RegularExpressions;
using Sage.Reporting.Engine.Model;
using System;
using System.Windows.Forms;
using static brinoria.reports.BaseGeneratorElementAlign;
using TextAlign = Sage.Reporting.Model.TextAlign;

namespace brinoria.reports
{
    /// <summary>
    /// Clase principal de acceso al informe. Quien contiene la programación del informe dinámico.
    /// </summary>
    public class ReportDataProvider : IDataProvider, IReportExpressionFieldsService, IServiceProvider, IReportEventHandlerService, IReportExpressionLibrariesService, IReportConfigurationService, IMenuConfiguration
    {
        #region Propiedades
        /// <summary>
        /// Constante del nombre del provider
        /// </summary>
        public const string PROVIDER_NAME = "Sage Zallavia Provider";
        /// <summary>
        /// Constante del nombre del fichero temporal para exportació a CSV
        /// </summary>
        public const string PROVIDER_TMP_FILE = "report.file";
        /// <summary>
        /// Constante del nombre del fichero temporal para ser usado por las funciones
        /// </summary>
        public const string PROVIDER_TMP_FILE_FUNCTIONS = "reportfunc.file";

        //Información general del informe
        private Report _oReport;
        /// <summary>
        /// Información general del informe
        /// </summary>
        public Report _Report
        {
            get
            {
                // A null field means either the first access or a preceding _Refresh. In both
                // cases this getter loads a fresh Report through Utils._GetReport, so every method
                // that reads _Report after a _Refresh works on the reloaded object and its table.
                if (_oReport == null)
                {
                    _oReport = Utils._GetReport();
                }

                return _oReport;
            }
        }
        //Lista de columnas que no se ponen en modo automático
        private List<string> _oListNotAllowedAutomaticColumns;
        //Lista de campos q no se aplicarán el formato especial modo automático
        private List<string> _oListNotAllowedAutomaticEspecialColumns;
        /// <summary>
        /// Holds lower-case column names that _GetColumnsToBuild never turns into automatic fields.
        /// That method lower-cases the column name before comparing, so a column named Talla or
        /// COLOR is excluded as well.
        /// </summary>
        private List<string> _ListNotAllowedAutomaticColumns
        {
            get
            {
                if (_oListNotAllowedAutomaticColumns == null)
                {
                    _oListNotAllowedAutomaticColumns = new List<string>();
                    _oListNotAllowedAutomaticColumns.Add("talla");
                    _oListNotAllowedAutomaticColumns.Add("color");
                    _oListNotAllowedAutomaticColumns.Add("peso");
                    _oListNotAllowedAutomaticColumns.Add("cajas");
                }

                return _oListNotAllowedAutomaticColumns;
            }
        }
        /// <summary>
        /// Holds lower-case names that are excluded from automatic fields, from personalized
        /// columns and from the caption measuring in _CalcFontSize. The bold column is instead
        /// referenced per row by the rules that _SetBold and _SetColors generate.
        /// </summary>
        private List<string> _ListNotAllowedAutomaticEspecialColumns
        {
            get
            {
                if (_oListNotAllowedAutomaticEspecialColumns == null)
                {
                    _oListNotAllowedAutomaticEspecialColumns = new List<string>();
                    _oListNotAllowedAutomaticEspecialColumns.Add("bold");
                    _oListNotAllowedAutomaticEspecialColumns.Add("_ids50");
                }

                return _oListNotAllowedAutomaticEspecialColumns;
            }
        }
        //Variable Random
        private Random _loRnd;
        //Variable random manejadora
        private Random _Rnd
        {
            get
            {
                if (_loRnd == null)
                {
                    // Casting the tick count to int keeps only its low 32 bits in the default
                    // unchecked context, so the seed can be negative, which Random accepts. The
                    // generator is created once and reused for every random background colour this
                    // provider instance assigns.
                    int tmpInt = (int)DateTime.Now.Ticks;
                    _loRnd = new Random(tmpInt);
                }

                return _loRnd;
            }
        }
        /// <summary>
        /// Holds the file name passed to BeforeSaveReport. AfterSaveReport reads it later, so it
        /// stays empty until a save of a report owned by this provider has started.
        /// </summary>
        private string _cFileName = string.Empty;
        #endregion

        #region    MÉTODOS IDataProvider
        public string Name
        {
            get
            {
                // The same constant is compared with report.DataProvider in BeforeSaveReport and
                // AfterSaveReport and is looked up in the data source registry by GetLibraries.
                // The setter ignores assignments, so the name used by those checks cannot change.
                return PROVIDER_NAME;
            }

            set
            {
                //Nothing to do
            }
        }
        /// <summary>
        /// Método que lanza la consulta
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public IRowReader Run(IQuery query)
        {
            // _Refresh only clears the cached objects. The reload itself happens inside the
            // _Report getter on the next access, which the following statement performs when it
            // builds the reader.
            if (_Report == null || _Report._ReportData == null)
            {
                _Refresh();
            }

            // The delimited action gets the CSV reader and every other action gets the normal one;
            // both receive the same table, query, zero-amount flag and numeric-to-string flag.
            // Storing the reader in _oRowReader lets Cancel close it, and because both branches
            // share that field the CSV reader has to be assignable to ReportRowReader.
            _oRowReader = _Report._ReportAction == Report.ReportAction.delimited ? new ReportRowReaderCSV(_Report._ReportData, query, _Report.VerImportes0,_Report._ConvertNumericToString) :
                new ReportRowReader(_Report._ReportData, query, _Report.VerImportes0,_Report._ConvertNumericToString);
            return _oRowReader;
        }

        public void AfterLoadReport(IReport report)
        {
            // loElementsRemoved collects variables to hide, whose width is handed on to their
            // neighbours. loListToAdd collects colour copies from _SetColors; they are inserted
            // only after the section loops, because adding to Children while it is being
            // enumerated would invalidate the enumeration. loListObjetos maps lower-case element
            // names to elements and keeps the first element seen for each name.
            List<IElement> loElementsRemoved = new List<IElement>();
            List<ColorElement> loListToAdd = new List<ColorElement>();
            Dictionary<string, IElement> loListObjetos = new Dictionary<string, IElement>();
            // Clears every cache first, so this layout pass and any later Run work on a freshly
            // loaded Report and table rather than on data left over from an earlier report.
            _Refresh();

            // Renaming the data object has to come before any field lookup below, because
            // _ExistField and _GetNameField match expressions against report.DataObject, and a
            // stale name would make every field look absent.
            _RenameDataObject(report);

            // Sets the semicolon delimiter on the report's delimited-export attribute. A report
            // without that attribute is left untouched, because the method swallows every failure.
            _SetPropertiesCSV(report);

            // When the table carries a bold column, every variable is later offered to _SetBold,
            // which adds a per-row bold rule to the variables that qualify.
            bool lbContieneCampoBold = _Report._ReportData.Columns.Contains("bold");
            // Mode no is the normal run: hide, relayout and colour fields, then always add the
            // ShowAlways filter variables. Build generates a template, personalized appends
            // flagged columns, and every other mode only adjusts page-count expressions and fixed
            // variables.
            if (_Report._Mode == Report.DesignMode.no)
            {
                foreach (IPage loPage in report.Pages)
                {
                    foreach (ISection loSection in loPage.Sections)
                    {
                        //Elementos
                        foreach (Element loElement in loSection.Children)
                        {
                            if (loElement is Variable)
                            {
                                //Variable
                                Variable loVariableOri = (Variable)loElement;
                                if (!_Report._IsEmpty)
                                {
                                    // Only variables bound to a schema field, or named with the
                                    // divisa prefix, are candidates for hiding or colouring.
                                    // Nothing is hidden or coloured while _IsEmpty is set, because
                                    // this whole block is skipped then.
                                    if (loVariableOri.SchemaDetails != null || (loVariableOri.Name != null && loVariableOri.Name.StartsWith("divisa")))
                                    {
                                        // The expression has to reference the report's data
                                        // object, bracketed or not, before a column name can be
                                        // extracted from it. Expressions over filters or literals
                                        // fall through untouched.
                                        if (_ExistField(report.DataObject, loVariableOri.Expression))
                                        {
                                            string lcNameField = _GetNameField(report.DataObject, loVariableOri.Expression);

                                            // A variable is queued for hiding when its column is
                                            // absent from the table, when the column has a Visible
                                            // extended property that parses as false, or when it
                                            // is a divisa column while currency is off. Example:
                                            // column importe with Visible = False queues the
                                            // variable, while Visible = abc does not, because the
                                            // parse fails.
                                            if (_RemoveField(lcNameField) || _RemoveColumnsDivisa(lcNameField))
                                            {
                                                //Eliminar Variable que no debe mostrarse
                                                loElementsRemoved.Add(loVariableOri);
                                            }
                                            else if (loVariableOri.SchemaDetails != null && !_Report._IsExportCSV)
                                            {
                                                //Repintar IElement de forma random
                                                if (_Report._FieldRandomBackColor)
                                                {
                                                    // With random background colouring on, the field
                                                    // first gets a random colour. _SetColors, called
                                                    // next, keeps using random backgrounds in this mode
                                                    // for the variants it creates instead of the values
                                                    // in the backcolor column.
                                                    _SetBackColor(loVariableOri);
                                                }
                                                //Colores de campos individualizados
                                                _SetColors(lcNameField, ref loVariableOri, loListToAdd, report);
                                            }
                                        }
                                    }
                                }

                                //Ponemos Negrita los elementos que afectan a las líneas destacadas
                                if (lbContieneCampoBold)
                                {
                                    // _SetColors runs just before this and may already have
                                    // written conditional formatting. _SetBold only acts on
                                    // schema-bound variables that are not yet bold and have no
                                    // conditional formatting, so a variable that received colour
                                    // rules is left alone here. The call runs for hidden and kept
                                    // variables alike.
                                    _SetBold(loVariableOri, _Report._ReportData.TableName);
                                }
                            }
                            else if (loElement is ImageElement) //Tratamos la firma
                            {
                                // Image elements are handed to _TrataFirma, which only changes
                                // something for the signature filter expression during preview.
                                _TrataFirma(loElement);
                            }

                            // Elements are keyed by lower-case Name, or by Description when Name
                            // is null. Label lookups later build keys such as label_importe from
                            // this map, so a label has to be named label_<field> to be moved or
                            // hidden together with its field.
                            string lcName = loElement.Name != null ? loElement.Name.ToLower() : loElement.Description.ToLower();

                            if (!loListObjetos.ContainsKey(lcName))
                            {
                                // Only the first element registered under a name has its
                                // LinkedPositionAnchor cleared; a later element with the same name
                                // keeps its anchor and is not stored in the map.
                                if (loElement is Variable && loElement.LinkedPosition != null)
                                {
                                    loElement.LinkedPositionAnchor = AnchorStyles.None;
                                }

                                //Nos guardamos la información del IElement
                                loListObjetos.Add(lcName, loElement);
                            }
                        }

                        //Contruiye el campo vacío
                        if (_Report._IsEmpty && loSection.SectionType == SectionType.Detail)
                        {
                            // With no data, every table column is added as a hidden variable to
                            // each detail section, bound to the table by name.
                            _SetEmptyReport(loSection, report);
                        }
                    }

                    //Aplica el filtro a los labels
                    _SetFilters(report, loListObjetos);

                    //Contruye los Campos
                    float lnCalculoDistanciaEspacioEntreCampos = 20;
                    // The handled list is rebuilt for each page. It holds variables whose chain
                    // has been processed, so a hidden variable that _Resize already merged into
                    // another chain is not widened or packed a second time. This and the following
                    // steps run once per page, after all of that page's sections have been scanned
                    // and its filters laid out.
                    List<IElement> loElementsOrtenados = new List<IElement>();
                    // For each hidden variable, the fields linked to it are widened by its width
                    // and repacked from the left so that no hole remains in the row.
                    foreach (Variable loVariableOri in loElementsRemoved)
                    {
                        List<IElement> loElements = new List<IElement>(); //Lista de elementos enlazados al que hay que cambiar posición

                        // A variable already handled as part of an earlier chain skips the
                        // widening and packing, but its label is still hidden and it is still
                        // cleared below.
                        if (!loElementsOrtenados.Contains(loVariableOri))
                        {
                            //Control de captura de elementos
                            //Link de elementos encontrado -> LinkedPosition != null
                            if (loVariableOri.LinkedPosition is Variable)
                            {
                                // _Links first gathers the chain of variables this one is
                                // positioned relative to, root first, and then the variables
                                // positioned relative to it. The variable itself is appended
                                // later.
                                _Links(loVariableOri, loElements);
                                // _Resize adds the hidden widths of the chain to the kept members,
                                // or all of it to the element named by _FieldNameOnAutosizeForze
                                // when that element is in the map. It also marks hidden chain
                                // members as handled.
                                _Resize(loVariableOri, loElements, loElementsRemoved, loElementsOrtenados, !string.IsNullOrEmpty(_Report._FieldNameOnAutosizeForze) && loListObjetos.ContainsKey(_Report._FieldNameOnAutosizeForze) ? loListObjetos[_Report._FieldNameOnAutosizeForze] : null);
                            }
                            // Marked as handled here, so the placement loop below never moves this
                            // hidden variable.
                            loElementsOrtenados.Add(loVariableOri);
                            // The gap is computed from the chain without the hidden variable
                            // itself, which is only appended afterwards. Members already marked as
                            // handled still count for the span but not for the used width.
                            lnCalculoDistanciaEspacioEntreCampos = _CalculateFieldsDistance(loElements, loElementsOrtenados);

                            //El que estabamos recorriendo tambiíen lo inclullo, dado que no contenía LinkedPosition
                            loElements.Add(loVariableOri);

                            //Ordenación
                            loElements = _Sort(loElements);

                            //Colocación de Labels y Variables
                            PointF loInitialPoint = new PointF();
                            // Packing starts at the location of the leftmost element, even when
                            // that element is hidden; handled elements are skipped and do not
                            // advance the cursor. Example with a gap of 20: A at X 100 and 275
                            // wide, hidden V at X 400, C at X 600 and 295 wide. A stays at 100 and
                            // C moves to 100 + 275 + 20 = 395.
                            for (int i = 0; i < loElements.Count; i++)
                            {
                                IElement oElement = loElements[i];
                                if (i == 0) //Primer elemento
                                {
                                    loInitialPoint = oElement.Location;
                                }

                                if (!loElementsOrtenados.Contains(oElement))
                                {
                                    //Colocamos el IElement.
                                    oElement.Location = loInitialPoint;

                                    //Ajustamod la posición del campo color
                                    _TrataPosicionCampoColor(oElement, loListToAdd);

                                    //Situamos el label en su sitio
                                    string lcFieldName;

                                    // Elements named with the expr_ prefix are expressions rather
                                    // than plain fields, so their own name stands in for the field
                                    // name in the label lookup.
                                    if (!string.IsNullOrEmpty(oElement.Name) && oElement.Name.StartsWith("expr_"))
                                    {
                                        lcFieldName = oElement.Name; //Si es una expresión , no pasa por aquí
                                    }
                                    else
                                    {
                                        // The cast assumes every chain member is a Variable. That
                                        // holds because _FallElements is only entered through a
                                        // Variable link and recurses only into Variables, and
                                        // _LinkedElement adds only Variables.
                                        lcFieldName = _GetNameField(report.DataObject, ((Variable)oElement).Expression);
                                    }

                                    // Two label names are tried: label_<element name> as written,
                                    // and label_<field name> lower-cased. The lower-case field
                                    // form wins when both keys are present in the map.
                                    string lcLabelName = string.Format("label_{0}", oElement.Name);
                                    string lcLabelLowerName = string.Format("label_{0}", lcFieldName.ToLower());

                                    if (loListObjetos.ContainsKey(lcLabelLowerName) || loListObjetos.ContainsKey(lcLabelName))
                                    {
                                        string lcNameLabel = loListObjetos.ContainsKey(lcLabelLowerName) ? lcLabelLowerName : lcLabelName;
                                        // The label takes the field's new X and width and keeps
                                        // its own Y and height. _PosicionaLabel carries the same
                                        // change along the label's own link chain.
                                        _PosicionaLabel(loListObjetos[lcNameLabel], oElement.Location.X, oElement.Dimension.Width);
                                    }

                                    //El siguiente punto, se ajusta al próximo elemento.
                                    loInitialPoint = new PointF(oElement.Location.X + oElement.Dimension.Width + lnCalculoDistanciaEspacioEntreCampos, oElement.Location.Y);
                                }
                            }
                        }

                        //Eliminar label referente a la variable -> Variable nunca se ha de eliminar.
                        string lcNameColumn = _GetNameField(report.DataObject, loVariableOri.Expression);
                        // The hidden variable's label is looked up by its field name first, then
                        // by the variable's own name when that name differs from the field. The
                        // label is hidden rather than removed.
                        string lclNameLabel2 = string.Format("label_{0}", lcNameColumn.ToLower());

                        if (loListObjetos.ContainsKey(lclNameLabel2))
                        {
                            loListObjetos[lclNameLabel2].Visible = false;
                        }
                        else if (!string.IsNullOrEmpty(loVariableOri.Name) && lcNameColumn.ToLower() != loVariableOri.Name.ToLower())
                        {
                            lclNameLabel2 = string.Format("label_{0}", loVariableOri.Name.ToLower());
                            if (loListObjetos.ContainsKey(lclNameLabel2))
                            {
                                loListObjetos[lclNameLabel2].Visible = false;
                            }
                        }


                        // The variable stays in its section but evaluates and prints nothing. Its
                        // position and size remain available to elements linked to it.
                        loVariableOri.Expression = string.Empty;
                        loVariableOri.Visible = false;
                    }

                    //Generamos los campos del informe si es necesario
                    _BuildDinamicFields(report, loListObjetos, loListToAdd);
                    // Dynamic placeholders were expanded just above. Colour copies from both
                    // _SetColors passes are now added to the section that holds their original;
                    // _CloneVariable copied the original's Parent, so each copy lands in the same
                    // section.
                    foreach (ColorElement loVariableColor in loListToAdd)
                    {
                        loVariableColor._ColorElement.Parent.Children.Add(loVariableColor._ColorElement);
                    }
                }

                // For delimited output, the columns flagged add_csv are appended to the detail
                // section first, so _TrataCSV includes them when it writes the caption row.
                if (_Report._ReportAction == Report.ReportAction.delimited)
                {
                    _AddPersonalizedColumns(report, loListObjetos, "add_csv");
                    _TrataCSV(report, loListObjetos);
                }

                //Añadimos las variables fijas
                _AddFixedVariables(report, _Report._Filtros.FindAll(a => a._TypeActionFilter == FilterReportBase.TypeActionFilter.ShowAlways));
            }
            else if (_Report._Mode == Report.DesignMode.build)
            {
                // Build mode generates labels and fields from the table. Dynamic reports also get
                // the filter block, and delimited output gets its caption row written after the
                // template exists.
                _BuildTemplate(report, loListObjetos);

                if (_Report._TipoReport == Report.TipoReport.Dinamico)
                {
                    _SetFilters(report, loListObjetos);
                }

                if (_Report._ReportAction == Report.ReportAction.delimited)
                {
                    _TrataCSV(report, loListObjetos);
                }
            }
            else if (_Report._Mode == Report.DesignMode.personalized)
            {
                // Appends every column flagged personalizada to the detail section, unless the
                // template has a dynamic_fields placeholder.
                _AddPersonalizedColumns(report, loListObjetos);
            }
            else
            {
                // Any other mode rewrites page-count expressions and adds both ShowAlways and
                // CreateOnEdit filter variables. Passing the mode lets _AddFixedVariables show its
                // warning in design mode yes, and it skips the condition copying that only runs in
                // mode no.
                _ChangeReportPage(report);
                _AddFixedVariables(report, _Report._Filtros.FindAll(a => a._TypeActionFilter == FilterReportBase.TypeActionFilter.ShowAlways || a._TypeActionFilter == FilterReportBase.TypeActionFilter.CreateOnEdit), _Report._Mode);
            }

            //Create Make readonly reports
            if (_Report._Path._ReadOnly)
            {
                // Read-only reports get both the data-object lock and the expression lock here;
                // BeforeSaveReport later sets only the data-object lock when such a report is
                // saved.
                report.Flags = ReportFlags.DataObjectReadOnly | ReportFlags.ExpressionsReadOnly; //No deja borrar ni modificar datos, show capturas, ni cambiar filtros o capturas
            }

            //Renombramos el informe
            if (!string.IsNullOrEmpty(_Report._Name))
            {
                report.Name = _Report._Name;
            }

            // Printer settings are applied in every mode. The report file is removed through Utils
            // only after all layout work has finished.
            _SetPrinterSettings(report);
            Utils._RemoveFileReport();
        }
        private void _SetPrinterSettings(IReport toReport)
        {
            IPaper oPaperLayout = toReport.PaperLayout;
            // This default is overwritten through the out parameter of the configuration call. It
            // is only assigned to the layout when that call returns true.
            System.Drawing.Printing.PrinterSettings loSettingsNew = new System.Drawing.Printing.PrinterSettings();

            if (oPaperLayout != null && oPaperLayout.PrinterSettings != null)
            {
                //Nueva versón 4.50
                if (_HasConfig && PrintersConfigManager.GetPrinterSettings(_Report._PathServer, ReportTransferData._GetAttribute("PrinterName").Trim(), out loSettingsNew))
                {
                    oPaperLayout.PrinterSettings = loSettingsNew;
                }

                // Attributes passed in ReportTransferData override the configured settings, and
                // each one is applied only when it is present.
                if (!string.IsNullOrEmpty(ReportTransferData._GetAttribute("PrinterName")))
                {
                    oPaperLayout.PrinterSettings.PrinterName = ReportTransferData._GetAttribute("PrinterName").Trim();
                }

                if (!string.IsNullOrEmpty(ReportTransferData._GetAttribute("PrinterCopies")))
                {
                    // Copies, like the page bounds below, go through Convert.ToInt16, so the
                    // attribute has to hold integer text within the short range.
                    oPaperLayout.PrinterSettings.Copies = Convert.ToInt16(ReportTransferData._GetAttribute("PrinterCopies"));
                }

                // A page range is applied only when both ends are given, and then PrintRange
                // switches to SomePages. Example: PrinterFromPage 2 and PrinterToPage 5 print
                // pages 2 to 5.
                if (!string.IsNullOrEmpty(ReportTransferData._GetAttribute("PrinterFromPage")) && !string.IsNullOrEmpty(ReportTransferData._GetAttribute("PrinterToPage")))
                {
                    oPaperLayout.PrinterSettings.FromPage = Convert.ToInt16(ReportTransferData._GetAttribute("PrinterFromPage"));
                    oPaperLayout.PrinterSettings.ToPage = Convert.ToInt16(ReportTransferData._GetAttribute("PrinterToPage"));
                    oPaperLayout.PrinterSettings.PrintRange = System.Drawing.Printing.PrintRange.SomePages;
                }
            }

            // Cleared in every case, including when the layout has no printer settings at all.
            toReport.SavePrinterSettings = false;
        }

        private void _ChangeReportPage(IReport toReport)
        {
            int lnIndexOfPageCount;

            //proceso para cambiar la interpretación prevista PageCount()
            //de la sentencia de la pág. 1 a la página final, así la página 1 muestra PageCount() y la página final o siguiente
            //muestra PageCount()s.
            bool lbFound = false;

            // lbFound spans all pages and sections. Across the whole report, only the first
            // page-count reference found in a header or footer stays PageCount(), and every other
            // one becomes GetCountPage(). Example: a first variable PageCount() + PageCount()
            // becomes PageCount() + GetCountPage(), and in any later variable every PageCount()
            // becomes GetCountPage().
            foreach (IPage oPage in toReport.Pages)
            {
                foreach (ISection oSection in oPage.Children)
                {
                    if (oSection.SectionType == SectionType.Header || oSection.SectionType == SectionType.Footer)
                        foreach (Element oElement in oSection.Children)
                        {
                            if (oElement is Variable)
                            {
                                Variable oVar = (Variable)oElement;

                                if (!string.IsNullOrEmpty(oVar.Expression))
                                {
                                    // Variables named with the lock_ prefix keep their expressions
                                    // unchanged.
                                    if (string.IsNullOrEmpty(oVar.Name) || (!string.IsNullOrEmpty(oVar.Name) && !oVar.Name.StartsWith("lock_")))
                                    {
                                        if (oVar.Expression.Contains("PageCount()S"))
                                        {
                                            // PageCount()S is turned into REPORT.PAGES before the
                                            // main replacement. The (?!S) lookahead then keeps
                                            // REPORT.PAGES from being matched as REPORT.PAGE.
                                            oVar.Expression = oVar.Expression.Replace("PageCount()S", "REPORT.PAGES");
                                        }

                                        string expr = oVar.Expression;

                                        if (Regex.IsMatch(expr, @"PageCount\(\)|REPORT.PAGE(?!S)"))
                                        {
                                            expr = Regex.Replace(expr, @"PageCount\(\)|REPORT.PAGE(?!S)", "GetCountPage()", RegexOptions.IgnoreCase);

                                            if (!lbFound)
                                            {
                                                lbFound = true;
                                                // Splits the expression just after the first
                                                // GetCountPage() and restores only that occurrence
                                                // in the prefix, leaving the rest of the expression
                                                // as rewritten.
                                                lnIndexOfPageCount = expr.IndexOf("GetCountPage()") + "GetCountPage()".Length;
                                                string exprPt1 = expr.Substring(0, lnIndexOfPageCount);
                                                string exprPt2 = expr.Substring(lnIndexOfPageCount);
                                                expr = Regex.Replace(exprPt1, Regex.Escape("GetCountPage()"), "PageCount()", RegexOptions.IgnoreCase) + exprPt2;
                                            }

                                            oVar.Expression = expr;
                                        }
                                    }
                                }
                            }
                        }
                }
            }
        }
        private void _AddFixedVariables(IReport toReport, List<FilterReportBase> toFilters, Report.DesignMode toMode = Report.DesignMode.no)
        {
            // An empty filter list leaves the report untouched.
            if (toFilters.Count > 0)
            {
                Dictionary<ISection, float> loListPosYIni = new Dictionary<ISection, float>();
                // Returns the filters that no Variable, LinkedImage or barcode expression
                // references yet, keyed Filtro.<key>. It also fills loListPosYIni with the bottom
                // edge of the lowest element in each visible section.
                Dictionary<string, FilterReportBase> loDic = _GetNonDefinedVariables(toReport, toFilters, ref loListPosYIni);

                if (loDic.Count > 0)
                {
                    // Groups the pending filters by the section location their generator asks for,
                    // so each target section is resolved once per page.
                    var loListFilterReportBaseByLocation = new Dictionary<BaseGeneratorElement.SectionTypeLocation, List<FilterReportBase>>();
                    foreach (var item in loDic)
                    {
                        var liLocation = item.Value._GeneratorElement._SectionLocation;
                        if (loListFilterReportBaseByLocation.ContainsKey(liLocation))
                        {
                            loListFilterReportBaseByLocation[liLocation].Add(item.Value);
                        }
                        else
                        {
                            loListFilterReportBaseByLocation.Add(liLocation, new List<FilterReportBase>() { item.Value });
                        }
                    }

                    // For every page the locations are mapped to actual sections. A null entry
                    // makes _AddComponents create and insert a new section.
                    foreach (IPage oPage in toReport.Pages)
                    {
                        var loListSections = _GetSections(oPage);
                        var todosections = _GetSectionsLocation(loListSections);
                        foreach (var item in loListFilterReportBaseByLocation)
                        {
                            _AddComponents(toReport, oPage, item.Key, todosections[item.Key], item.Value, loListPosYIni);
                        }
                    }

                    // Design mode yes also warns with the count of added components. Example: 3
                    // added components give a message about 3 componentes.
                    if (toMode == Report.DesignMode.yes)
                    {
                        System.Windows.Forms.MessageBox.Show(string.Format("Se han añadido automáticamente {0} componente{1}.{2}Por favor, revise el diseño.", loDic.Count, loDic.Count > 1 ? "s" : "", Environment.NewLine), "Atención",
                            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    }
                }


                if (toMode == Report.DesignMode.no)
                {
                    // Collects the filters that carry a Condition and whose key is not a key of
                    // loDic. A visible header or footer variable whose Name equals such a filter
                    // key exactly takes that condition as its conditional formatting.
                    List<FilterReportBase> loLstFiltroConIf = toFilters.FindAll(f => !loDic.ContainsKey(f._Key) && !string.IsNullOrEmpty(f._GeneratorElement.Condition));

                    foreach (IPage page in toReport.Pages)
                    {
                        foreach (ISection sc in page.Children)
                        {
                            if (sc.Visible)
                            {
                                //Colocación posición Y del IElement "dinámico"
                                if (sc.SectionType == SectionType.Header || sc.SectionType == SectionType.Footer)
                                {
                                    foreach (Element loEle in sc.Children)
                                    {
                                        if (loEle is Variable)
                                        {
                                            var loVariable = (Variable)loEle;
                                            FilterReportBase loFiltroConIf = loLstFiltroConIf.Find(f => f._Key == loEle.Name);
                                            if (loFiltroConIf != null)
                                            {
                                                loVariable.ConditionalFormatting = loFiltroConIf._GeneratorElement.Condition;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        private Dictionary<BaseGeneratorElement.SectionTypeLocation, ISection> _GetSectionsLocation(List<ISection> loSections)
        {
            // Each location maps to a visible section. AppearOnFirstOrLastPageOnly marks the
            // Report* locations, First* takes the first match and Last* the last, and the *Empty
            // variants need a section with no children. NewHeaderSection and NewFooterSection
            // always map to null, as does any location without a match, which makes _AddComponents
            // create a section.
            return new Dictionary<BaseGeneratorElement.SectionTypeLocation, ISection>()
            {
                { BaseGeneratorElement.SectionTypeLocation.Detail , loSections.Find(e => e.Visible && e.SectionType == SectionType.Detail)},
                { BaseGeneratorElement.SectionTypeLocation.ReportHeaderSection, loSections.Find(e=> e.Visible && e.SectionType == SectionType.Header && e.AppearOnFirstOrLastPageOnly)},
                { BaseGeneratorElement.SectionTypeLocation.ReportFooterSection, loSections.Find(e=> e.Visible && e.SectionType == SectionType.Footer && e.AppearOnFirstOrLastPageOnly ) },
                { BaseGeneratorElement.SectionTypeLocation.FirstFooterSection , loSections.Find(e => e.Visible && e.SectionType == SectionType.Footer && !e.AppearOnFirstOrLastPageOnly) } ,
                { BaseGeneratorElement.SectionTypeLocation.FirstHeaderSection , loSections.Find(e => e.Visible && e.SectionType == SectionType.Header && !e.AppearOnFirstOrLastPageOnly) } ,
                { BaseGeneratorElement.SectionTypeLocation.LastFooterSection , loSections.FindLast(e => e.Visible && e.SectionType == SectionType.Footer && !e.AppearOnFirstOrLastPageOnly) } ,
                { BaseGeneratorElement.SectionTypeLocation.LastHeaderSection , loSections.FindLast(e => e.Visible && e.SectionType == SectionType.Header && !e.AppearOnFirstOrLastPageOnly) } ,
                { BaseGeneratorElement.SectionTypeLocation.FirstHeaderSectionEmpty , loSections.Find(e => e.Visible && e.SectionType == SectionType.Header && e.Children.Count == 0 && !e.AppearOnFirstOrLastPageOnly) } ,
                { BaseGeneratorElement.SectionTypeLocation.LastHeaderSectionEmpty , loSections.FindLast(e => e.Visible && e.SectionType == SectionType.Header && e.Children.Count == 0 && !e.AppearOnFirstOrLastPageOnly) } ,
                { BaseGeneratorElement.SectionTypeLocation.FirstFooterSectionEmpty , loSections.Find(e => e.Visible && e.SectionType == SectionType.Footer && e.Children.Count == 0 && !e.AppearOnFirstOrLastPageOnly) } ,
                { BaseGeneratorElement.SectionTypeLocation.LastFooterSectionEmpty , loSections.FindLast(e => e.Visible && e.SectionType == SectionType.Footer && e.Children.Count == 0 && !e.AppearOnFirstOrLastPageOnly) } ,
                { BaseGeneratorElement.SectionTypeLocation.NewFooterSection , null },
                { BaseGeneratorElement.SectionTypeLocation.NewHeaderSection , null },
                { BaseGeneratorElement.SectionTypeLocation.ReportHeaderSectionEmpty , loSections.Find(e=> e.Visible && e.SectionType == SectionType.Header && e.AppearOnFirstOrLastPageOnly && e.Children.Count == 0)},
                { BaseGeneratorElement.SectionTypeLocation.ReportFooterSectionEmpty , loSections.Find(e=> e.Visible && e.SectionType == SectionType.Footer && e.AppearOnFirstOrLastPageOnly && e.Children.Count == 0) },
                { BaseGeneratorElement.SectionTypeLocation.LastReportFooterSectionEmpty , loSections.FindLast(e=> e.Visible && e.SectionType == SectionType.Footer && e.AppearOnFirstOrLastPageOnly && e.Children.Count == 0) },
            };
        }
        private List<ISection> _GetSections(IPage page)
        {
            // Copies the page's sections into a List so that Find and FindLast can be used on
            // them.
            List<ISection> loSections = new List<ISection>();
            foreach (ISection loSection in page.Sections)
            {
                loSections.Add(loSection);
            }
            return loSections;
        }
        private void _AddComponents(IReport toReport, IPage toPage, BaseGeneratorElement.SectionTypeLocation toType, ISection toSection, List<FilterReportBase> toElements, Dictionary<ISection, float> toListPosIni)
        {
            // A missing section is created and inserted into the page before anything is placed in
            // it.
            if (toSection == null)
            {
                toSection = _CreateSection(toPage, toType);
            }
            // Placement starts at X 0 and at the bottom of the section's existing elements, as
            // recorded by _GetNonDefinedVariables. A new or empty section starts at 0.
            PointF loPositionInitial = _GetPosInicialY(toSection, toListPosIni);
            IElement loElementPrevious = null;
            foreach (FilterReportBase loItem in toElements)
            {
                // Each filter builds its own element on the report canvas, and its point generator
                // derives the next position from the element placed just before it in this call.
                var loCalculatedElement = loItem._Generate(toReport.AttributeCanvas);
                loPositionInitial = loItem._PointGenerator._Calculate(toReport , toPage ,toSection , loElementPrevious , loCalculatedElement , loPositionInitial);
                loCalculatedElement.Location = new PointF(loPositionInitial.X, loPositionInitial.Y);

                //Condición de la sección
                if (!string.IsNullOrEmpty(loItem._GeneratorElement.SectionCondition))
                {
                    // The section filter is overwritten by each filter that has a
                    // SectionCondition, so the last such filter wins.
                    toSection.FilterExpression = loItem._GeneratorElement.SectionCondition;
                }

                toSection.Children.Add(loCalculatedElement);
                loElementPrevious = loCalculatedElement;
                // Footers keep 100 units below the element and other sections keep 10. Example:
                // BottomMargin 50 and an element at Y 200 with height 40 in a footer need 50 + 40
                // + 200 + 100 = 390. The section is only ever enlarged, never shrunk.
                float lnMargenInferior = toSection.SectionType == SectionType.Footer ? 100 : 10;//Tiene que quedarse su espacio
                float lnNuevoY = toPage.BottomMargin + loCalculatedElement.Dimension.Height + loCalculatedElement.Location.Y + lnMargenInferior;
                if (toSection.Dimension.Height < lnNuevoY)
                {
                    toSection.Dimension = new SizeF(toSection.Dimension.Width, lnNuevoY);
                }

            }
        }
        private PointF _GetPosInicialY(ISection toSection, Dictionary<ISection, float> toListPosIni)
        {
            //Colocación posición Y del IElement "dinámico"
            PointF loPosicionInicial = new PointF(0, 0);
            // The recorded Y is used only when the section already has children and was measured.
            // A section created by _CreateSection is not in the dictionary and therefore starts at
            // Y 0.
            if (toSection.Children.Count > 0 && toListPosIni.ContainsKey(toSection))
            { 
                loPosicionInicial = new PointF(0, toListPosIni[toSection]);
            }
            return loPosicionInicial;
        }

        private ISection _CreateSection(IPage toPage, BaseGeneratorElement.SectionTypeLocation toType)
        {
            //Se crea la sección
            ISection loSection;
            // The generic section kind comes from the TypeSection attribute on the location's enum
            // member. Any value other than Header, including Unknown, takes the footer branch.
            SectionType loTypeSection = _GetSectionType(toType);
            if (loTypeSection == SectionType.Header)//Se crea la cabecera
            {
                if (toType == BaseGeneratorElement.SectionTypeLocation.ReportHeaderSection
                 || toType == BaseGeneratorElement.SectionTypeLocation.ReportHeaderSectionEmpty)
                {
                    loSection = new ReportHeaderSection();
                }
                else
                {
                    loSection = new PageHeaderSection();
                }
            }
            else//Se crea el pie de pagina
            {
                switch (toType)
                {
                    case BaseGeneratorElement.SectionTypeLocation.ReportFooterSection:
                    case BaseGeneratorElement.SectionTypeLocation.ReportFooterSectionEmpty:
                    case BaseGeneratorElement.SectionTypeLocation.LastReportFooterSectionEmpty:
                        loSection = new ReportFooterSection();
                        break;
                    default:
                        loSection = new PageFooterSection();
                        break;
                }
            }
            // Headers are inserted at index 0 and footers appended at the end, so a new header
            // precedes all existing sections of the page.
            toPage.Sections.Insert(loTypeSection == SectionType.Header ? 0 : toPage.Sections.Count, loSection);//Se añade en la sección indicada

            // AlignToTopOrBottomOfPage is true only for new headers. Every new section starts 100
            // units high, which _AddComponents may enlarge.
            loSection.AlignToTopOrBottomOfPage = loTypeSection == SectionType.Header;//Se fija a la parte superior del informe
            loSection.Dimension = new SizeF(loSection.Dimension.Width, 100);//Se inicializa a 100 de altura
            return loSection;
        }

        private SectionType _GetSectionType(BaseGeneratorElement.SectionTypeLocation toType)
        {
            // Reads TypeSectionAttribute from the enum field through reflection. A member without
            // the attribute yields SectionType.Unknown.
            TypeSectionAttribute[] attributes = (TypeSectionAttribute[])toType.GetType().GetField(toType.ToString()).GetCustomAttributes(typeof(TypeSectionAttribute), false);

            if (attributes == null || attributes.Length == 0)
            {
                return SectionType.Unknown;
            }

            return attributes[0].SectionType;
        }

        /// <summary>
        /// Método que nos retorna las variables a incluir en el informe
        /// </summary>
        /// <param name="report">Información del informe</param>
        /// <returns>Lista de variables con los datos que tienen que añadirse en el informe</returns>
        private Dictionary<string, FilterReportBase> _GetNonDefinedVariables(IReport toReport, List<FilterReportBase> toFilters, ref Dictionary<ISection, float> toListPosYIni)
        {
            float lnPosY = 0;

            Dictionary<string, FilterReportBase> loDic = new Dictionary<string, FilterReportBase>();
            Dictionary<string, string> loDicAddicional = new Dictionary<string, string>();

            // Dictionary.Add throws ArgumentException if two filters share a key, or two share an
            // additional name. Each additional name maps to the main key, so an element showing
            // Filtro.<additional> also marks Filtro.<key> as present.
            toFilters.ForEach(a => loDic.Add("Filtro." + a._Key, a));
            toFilters.FindAll(f => !string.IsNullOrEmpty(f._AdditionalName)).ForEach(a => loDicAddicional.Add("Filtro." + a._AdditionalName, "Filtro." + a._Key));
            foreach (IPage page in toReport.Pages)
            {
                foreach (ISection sc in page.Sections)
                {
                    if (sc.Visible)
                    {
                        //Colocación posición Y del IElement "dinámico"
                        lnPosY = 0;
                        // Each visible section starts at Y 0, and that value is replaced after the
                        // scan by the lowest bottom edge among its elements.
                        toListPosYIni.Add(sc, lnPosY);

                        foreach (Element loEle in sc.Children)
                        {
                            if (loEle is Variable || loEle is LinkedImage || loEle is BarcodeElement)
                            {
                                // Only whole expressions count: after trimming, the expression has
                                // to equal Filtro.<key> exactly, so a key used inside a longer
                                // expression still counts as missing.
                                string lcExpression = ((IExpression)loEle).Expression.Trim();

                                if (loDic.ContainsKey(lcExpression))
                                {
                                    loDic.Remove(lcExpression);
                                }
                                else if (loDicAddicional.ContainsKey(lcExpression))
                                {
                                    loDic.Remove(loDicAddicional[lcExpression]);
                                }
                            }

                            // The bottom edge is Y plus height. Example: elements at Y 10 with
                            // height 40 and at Y 60 with height 30 give 90.
                            if (lnPosY < loEle.Location.Y + loEle.Dimension.Height)
                            {
                                lnPosY = loEle.Location.Y + loEle.Dimension.Height;
                            }
                        }

                        //Colocación de la posición Y del nuevo IElement
                        toListPosYIni[sc] = lnPosY;
                    }
                }
            }

            return loDic;
        }

        private bool _RemoveField(string tcNameColumn)
        {
            bool lbVisible;
            // True when the column is missing, or when its Visible extended property parses as
            // false. An unparseable value keeps the field. Example: False hides the field, while 0
            // keeps it, since bool.TryParse accepts only true or false text.
            return !_Report._ReportData.Columns.Contains(tcNameColumn) || (_Report._ReportData.Columns[tcNameColumn].ExtendedProperties.ContainsKey("Visible") &&
                bool.TryParse(_Report._ReportData.Columns[tcNameColumn].ExtendedProperties["Visible"].ToString(), out lbVisible) && !lbVisible);
        }

        private void _PosicionaLabel(IElement toElement, float tnX, float tnWidth)
        {
            // A label linked to another element first moves that element to the same X and width,
            // recursing along the chain until it reaches an element that already sits at that X.
            if (toElement.LinkedPosition != null)
            {
                if (toElement.LinkedPosition.Location.X != tnX)
                {
                    _PosicionaLabel(toElement.LinkedPosition, tnX, tnWidth);
                }
            }

            toElement.Location = new PointF(tnX, toElement.Location.Y);
            toElement.Dimension = new SizeF(tnWidth, toElement.Dimension.Height);
        }

        private void _TrataCSV(IReport toReport, Dictionary<string, IElement> loListObjetos)
        {
            // Builds the caption row of the CSV export from the visible variables of detail and
            // group header sections, in reading order, and writes it through ExportCSV.
            ExportCSV loExportCSV = null;
            loExportCSV = new ExportCSV(_Report._ReportFile);

            string lcLabel;
            foreach (IPage oPage in toReport.Pages)
            {
                foreach (ISection oSection in oPage.Sections)
                {
                    //Elementos -> Solo si estamos en Detalle
                    if (oSection is DetailSection || oSection is GroupHeaderSection)
                    {
                        List<IElement> loElements = _GetElementsCaptionByPos(oSection.Children);

                        foreach (Element loElement in loElements)
                        {
                            if (loElement is Variable)
                            {
                                Variable toVariableOri = (Variable)loElement;
                                string lcExpression = toVariableOri.Expression;
                                string lcLabelNameCsv = string.Format("label_{0}", toVariableOri.Name != null ? toVariableOri.Name.ToLower() : "");
                                string lcNameField = _GetNameField(toReport.DataObject, lcExpression);
                                string lcName = string.Format("label_{0}", lcNameField.ToLower());
                                string lclNameDynamyc = string.Format("label_dinamyc_{0}", lcNameField.ToLower());

                                //Para ver si son las cabeceras de los grupos
                                if ((oSection is GroupHeaderSection) && toVariableOri.Name != null && toVariableOri.Name.StartsWith("label_"))
                                {
                                    // Variables named with the label_ prefix in group headers are
                                    // hidden, so they are neither printed nor turned into CSV
                                    // columns.
                                    toVariableOri.Visible = false;
                                }

                                // Only visible variables get a column. The caption is looked up as
                                // label_<variable name>, then label_<field name>, both read from a
                                // Textbox Description, then label_dinamyc_<field name>, whose
                                // Variable expression is a quoted literal, so its quotes are
                                // stripped. Example: a dynamic label whose expression is the
                                // quoted text Importe yields Importe.
                                if (toVariableOri.Visible == true)
                                {
                                    //Tenemos que añadir cabecera en el fichero
                                    lcLabel = "";

                                    //1º comprobamos si existe el label_{name columna}
                                    if (loListObjetos.ContainsKey(lcLabelNameCsv)) //label
                                    {
                                        if (loListObjetos[lcLabelNameCsv] is Textbox)
                                        {
                                            lcLabel = ((Textbox)loListObjetos[lcLabelNameCsv]).Description;
                                        }
                                    }
                                    else if (loListObjetos.ContainsKey(lcName))//label
                                    {
                                        if (loListObjetos[lcName] is Textbox)
                                        {
                                            lcLabel = ((Textbox)loListObjetos[lcName]).Description;
                                        }
                                    }
                                    else if (loListObjetos.ContainsKey(lclNameDynamyc)) //label_dinamyc_{namecolumn}
                                    {
                                        if (loListObjetos[lclNameDynamyc] is Variable)
                                        {
                                            lcLabel = Regex.Replace(((Variable)loListObjetos[lclNameDynamyc]).Expression, "\\\"", "");
                                        }
                                    }

                                    // Without a label, the column caption is used, or # followed
                                    // by the column name when the caption is empty; both pass
                                    // through Utils._FormatearStringEspecial. A variable whose
                                    // field is not a table column still adds an empty caption.
                                    if (string.IsNullOrEmpty(lcLabel) && _Report._ReportData.Columns.Contains(lcNameField))
                                    {
                                        string lcDataCaption = _Report._ReportData.Columns[lcNameField].Caption;
                                        lcLabel = Utils._FormatearStringEspecial(!string.IsNullOrEmpty(lcDataCaption) ? lcDataCaption : string.Format("#{0}", _Report._ReportData.Columns[lcNameField].ColumnName));
                                    }

                                    loExportCSV._AddColumnName(lcLabel);
                                }
                            }
                        }
                    }
                }
            }

            loExportCSV._SaveFileCaptions();
        }

        private List<IElement> _GetElementsCaptionByPos(IElements toElementsOri)
        {
            //Pasamos de IElements a lista que podamos manejar
            List<IElement> loElements = new List<IElement>();
            foreach (Element loElement in toElementsOri)
            {
                if (loElement is Variable)
                {
                    loElements.Add(loElement);
                }
            }

            // The comparison below uses only e1's height, so it can disagree depending on which
            // element comes first. If List.Sort throws, the list keeps whatever order it had
            // reached at that point.
            try
            {
                //Ordenamos la lista
                loElements.Sort(delegate (IElement e1, IElement e2)
                {
                    // Two elements are on the same line when their Y values differ by less than
                    // half of the first element's height, and are then ordered by X; otherwise
                    // they are ordered by Y. Example: e1 at Y 100 with height 40 and e2 at Y 115
                    // differ by 15, which is within 20, so X decides.
                    float lnDivisión = e1.Dimension.Height / 2;
                    float lnResultado = e1.Location.Y - e2.Location.Y;
                    if (lnResultado > lnDivisión * -1 && lnResultado < lnDivisión)//Pertenecen a la misma linea
                    {
                        return e1.Location.X.CompareTo(e2.Location.X);
                    }

                    //Están en distinta linia
                    return e1.Location.Y.CompareTo(e2.Location.Y);

                });
            }
            catch
            {
                //Nothing to do, no se ordena
            }

            return loElements;
        }

        private List<IElement> _Sort(List<IElement> toElements)
        {
            // Bubble sort by X ascending, done in place on the same list that is returned; equal X
            // values keep their order. Every element is cast to Variable, so the list may only
            // hold variables.
            for (int i = 0; i < toElements.Count; i++)
            {
                for (int j = 0; j < toElements.Count - i; j++)
                {
                    if (j + 1 < toElements.Count)
                    {
                        Variable loVariableA = (Variable)toElements[j];
                        Variable loVariableB = (Variable)toElements[j + 1];
                        if (loVariableA.Location.X > loVariableB.Location.X)
                        {
                            //Cambiamos de posición
                            Variable loVariableOri = (Variable)toElements[j];
                            toElements[j] = loVariableB;
                            toElements[j + 1] = loVariableOri;
                        }
                    }
                }
            }
            return toElements;
        }

        private void _SetPropertiesCSV(IReport toReport)
        {
            // The Delimiter property is set through reflection on whatever object the attribute
            // holds. A missing attribute or property ends in the empty catch.
            try
            {
                //Cambiamos el separador en el elemento CSV
                toReport.Attributes["DelimitedExtendedProperties"].GetType().GetProperty("Delimiter").SetValue(toReport.Attributes["DelimitedExtendedProperties"], ";", null);
            }
            catch (Exception)
            {
            }
        }

        private void _TrataPosicionCampoColor(IElement loelementoAMover, List<ColorElement> loListToAdd)
        {
            foreach (ColorElement loItem in loListToAdd)
            {
                // Copies are matched by reference to the moved original and get its location and
                // size, so the stacked colour variants stay exactly on top of it.
                if (loItem._Parent == loelementoAMover)
                {
                    loItem._ColorElement.Location = loelementoAMover.Location;
                    loItem._ColorElement.Dimension = loelementoAMover.Dimension;
                }
            }
        }

        private void _RenameDataObject(IReport report)
        {
            if (!string.IsNullOrEmpty(_Report._TableName))
            {
                // Rewrites references to the data object stored in the report so that they point
                // to [<table>]. Bracket and pipe characters are stripped from the old name before
                // the patterns are built. Example: DataObject [ventas] and table informe turn both
                // [ventas].importe and ventas.importe into [informe].importe.
                string lcDataObject = string.Format("[{0}]", _Report._TableName);
                string lcPattern = string.Format("{0}\\.", Regex.Replace(report.DataObject, "[\\[|\\]]", ""));
                string lcReplacement = string.Format("[{0}].", _Report._TableName);

                string lcPatternLocation = string.Format(@"\[{0}\]", Regex.Replace(report.DataObject, "[\\[|\\]]", ""));

                // Only non-dynamic reports are rewritten, only when the name actually differs, and
                // never for the report_sin_datos table.
                if (_Report._TipoReport != Report.TipoReport.Dinamico && report.DataObject != lcDataObject && _Report._TableName != "report_sin_datos")
                {
                    try
                    {
                        foreach (IPage oPage in report.Pages)
                        {
                            foreach (ISection oSection in oPage.Sections)
                            {
                                //Grupos
                                if (!string.IsNullOrEmpty(oSection.GroupExpression))
                                {
                                    string lcRes = oSection.GroupExpression;
                                    // The bracketed form is replaced first, then the dotted form.
                                    // The same two steps run for group expressions, section
                                    // filters, variable expressions and conditional formatting.
                                    lcRes = Regex.Replace(lcRes, lcPatternLocation, lcDataObject, RegexOptions.IgnoreCase);
                                    lcRes = Regex.Replace(lcRes, lcPattern, lcReplacement, RegexOptions.IgnoreCase);
                                    oSection.GroupExpression = lcRes;
                                }

                                //Filtros
                                if (!string.IsNullOrEmpty(oSection.FilterExpression))
                                {
                                    string lcRes = oSection.FilterExpression;
                                    lcRes = Regex.Replace(lcRes, lcPatternLocation, lcDataObject, RegexOptions.IgnoreCase);
                                    lcRes = Regex.Replace(lcRes, lcPattern, lcReplacement, RegexOptions.IgnoreCase);
                                    oSection.FilterExpression = lcRes;
                                }

                                //Si es una variable
                                foreach (Element loElement in oSection.Children)
                                {
                                    if (loElement is Variable)
                                    {
                                        Variable loVariable = (Variable)loElement;
                                        //Expresión
                                        if (!string.IsNullOrEmpty(loVariable.Expression))
                                        {
                                            string lcRes = loVariable.Expression;
                                            lcRes = Regex.Replace(lcRes, lcPatternLocation, lcDataObject, RegexOptions.IgnoreCase);
                                            lcRes = Regex.Replace(lcRes, lcPattern, lcReplacement, RegexOptions.IgnoreCase);
                                            loVariable.Expression = lcRes;
                                        }
                                    }

                                    //Formateo condicional
                                    if (loElement is IFormattedReportElement)
                                    {
                                        IFormattedReportElement loFormat = (IFormattedReportElement)loElement;
                                        if (!string.IsNullOrEmpty(loFormat.ConditionalFormatting))
                                        {
                                            string lcRes = loFormat.ConditionalFormatting;
                                            lcRes = Regex.Replace(lcRes, lcPatternLocation, lcDataObject, RegexOptions.IgnoreCase);
                                            lcRes = Regex.Replace(lcRes, lcPattern, lcReplacement, RegexOptions.IgnoreCase);
                                            loFormat.ConditionalFormatting = lcRes;
                                        }
                                    }
                                }
                            }
                        }

                        // The new data object is saved back to the report file, so on the next
                        // load the names already match and no rewrite is needed. Any failure ends
                        // the method silently through the empty catch.
                        report.DataObject = lcDataObject;
                        _SaveFile(report);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Método para guardar el fichero
        /// </summary>
        /// <param name="report">Información del informe</param>
        private void _SaveFile(IReport report)
        {
            bool lbReadOnly = false;
            // A read-only report file is made writable just for the save and set read-only again
            // afterwards, keeping whatever other attributes it has at that moment.
            FileAttributes attributes = File.GetAttributes(_Report._Path._PathFile);

            //Se establece que no es de lectura
            if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
            {
                File.SetAttributes(_Report._Path._PathFile, attributes & ~FileAttributes.ReadOnly);
                lbReadOnly = true;
            }

            //Guardamos el fichero
            ReportFile.SaveToFile(report, ReportFileIOFactory.CreateReportFile(_Report._Path._PathFile, null));

            //Se devuelve a su valor read only
            if (lbReadOnly)
            {
                File.SetAttributes(_Report._Path._PathFile, File.GetAttributes(_Report._Path._PathFile) | FileAttributes.ReadOnly);
            }

        }

        /// <summary>
        /// Método para quitar las columnas con divisa
        /// </summary>
        /// <param name="lcNameField">Nombre del campo a validar</param>
        /// <returns>True, si contiene divisa, false, en caso contrario</returns>
        private bool _RemoveColumnsDivisa(string lcNameField)
        {
            // Example: with _WorksWithDivisa false, DivisaImporte is removed because its
            // lower-case name starts with divisa. With it true, nothing is removed.
            return !_Report._WorksWithDivisa && (lcNameField.ToLower().StartsWith("divisa"));
        }

        /// <summary>
        /// Método para tratar la firma
        /// </summary>
        /// <param name="loElement">Elemento para tratar su propiedad</param>
        /// <returns>Tratar la variable firma</returns>
        private void _TrataFirma(Sage.Designer.Model.Element loElement)
        {
            try
            {
                ImageElement loVariableOri = (ImageElement)loElement;
                // Acts only during preview, and only for an image bound exactly to
                // Filtro.wc_Firma. The wc_Firma filter value is treated as a file path, and the
                // image is loaded only when that file exists.
                if (loVariableOri.Expression == "Filtro.wc_Firma" && _Report._IsPreview)
                {
                    foreach (FilterReport loFilterReport in _Report._Filtros)
                    {
                        if (loFilterReport._Key == "wc_Firma")
                        {
                            if (!string.IsNullOrEmpty(loFilterReport._Value) && File.Exists(loFilterReport._Value))
                            {
                                // The expression is cleared so that the element shows the loaded
                                // bitmap instead of evaluating the filter.
                                loVariableOri.Expression = string.Empty;

                                //Se cierra al finalizar
                                using (FileStream loFileStream = new FileStream(loFilterReport._Value, FileMode.Open))
                                {
                                    //Piller la imagen
                                    using (Image loImagen = Image.FromStream(loFileStream))
                                    {
                                        // Image.FromStream needs its stream for the lifetime of
                                        // the image, so a separate Bitmap copy is kept and both
                                        // the image and the stream can then be disposed.
                                        loVariableOri.Image = new Bitmap(loImagen);
                                    }
                                    loFileStream.Close();
                                }
                                loVariableOri.isEmpty = false;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Metodo para modificar los elementos del informe si es de colores
        /// </summary>
        /// <param name="toVariableOri">Elemento a cambiar</param>
        /// <param name="tcTableName">Nombre de la Tabla</param>
        private void _SetBold(Variable toVariableOri, string tcTableName)
        {
            // Acts only on schema-bound variables that have no conditional formatting and are not
            // bold yet. The variable becomes bold and gets a rule that turns bold off when the
            // row's bold column reads false. For table ventas the rule is: if
            // CString([ventas].bold) = "false" then begin TextStyle->Bold := False; end.
            if (toVariableOri.SchemaDetails != null && string.IsNullOrEmpty(toVariableOri.ConditionalFormatting) && !toVariableOri.TextStyle.Bold)
            {
                toVariableOri.TextStyle.Bold = true;
                // The table name is wrapped in brackets unless it already starts with [ and ends
                // with ].
                if (!tcTableName.StartsWith("[") || !tcTableName.EndsWith("]"))
                {
                    tcTableName = string.Format("[{0}]", tcTableName);
                }
                toVariableOri.ConditionalFormatting = string.Format("if CString({0}.bold) = \"false\" then\nbegin\n\tTextStyle->Bold := False;\nend", tcTableName);
            }
        }

        /// <summary>
        /// Método para obtener el color del texto/foreground y el de fondo.
        /// </summary>
        /// <param name="toVariableOri">Campo para tratar</param>
        /// <param name="loExpressions">Lista de expresiones</param>
        private void _SetColors(string tcNameField, ref Variable toVariableOri, List<ColorElement> toListToAdd, IReport toReport)
        {
            int lnCount = 0;
            Variable loVariableAdd;

            //Nombres de columnas
            string lcForecolor = string.Format("{0}{1}", tcNameField, "_forecolor");
            // Colour columns are looked up as <field>_forecolor and <field>_backcolor, both with
            // the field name as given and with its brackets removed. The as-given form wins when
            // both columns exist.
            string lcForecolorOld = string.Format("{0}{1}", tcNameField.Replace("[", "").Replace("]", ""), "_forecolor");
            string lcBackcolor = string.Format("{0}{1}", tcNameField, "_backcolor");
            string lcBackcolorOld = string.Format("{0}{1}", tcNameField.Replace("[", "").Replace("]", ""), "_backcolor");

            //Miramos si tiene certeza de la existencia de los campos
            bool lbExiteBackColorField = _Report._ReportData.Columns.Contains(lcBackcolor) || _Report._ReportData.Columns.Contains(lcBackcolorOld);
            bool lbExisteForeColorField = _Report._ReportData.Columns.Contains(lcForecolor) || _Report._ReportData.Columns.Contains(lcForecolorOld);

            // The variable's existing conditional formatting, trimmed, becomes the else branch of
            // every generated rule, so it still applies on rows where this variant is shown.
            string lcExpressionOri = (toVariableOri.ConditionalFormatting != null) &&
                                              (!string.IsNullOrEmpty(toVariableOri.ConditionalFormatting.Trim()))
                                              ? toVariableOri.ConditionalFormatting.Trim() : string.Empty;
            string lcExpressionFinally = string.Empty;

            if (lbExiteBackColorField || lbExisteForeColorField)
            {
                bool lbExiteBold = _Report._ReportData.Columns.Contains("bold");

                // There are three else variants: bold plus the original rule, bold alone, or the
                // original rule alone. With neither a bold column nor an original rule, the
                // generated rule ends without an else. With a bold column the variable also starts
                // bold, and ToBoolean of the row's bold value decides it per row.
                if (!string.IsNullOrEmpty(lcExpressionOri) && lbExiteBold)
                {
                    lcExpressionFinally = string.Format("\nelse\nbegin\nTextStyle->Bold := ToBoolean({0}.bold);\n {1} end\n", _Report._ReportData.TableName, lcExpressionOri);
                }
                else if (lbExiteBold)
                {
                    lcExpressionFinally = string.Format("\nelse\nbegin\nTextStyle->Bold := ToBoolean({0}.bold);\nend\n", _Report._ReportData.TableName);
                }
                else if (!string.IsNullOrEmpty(lcExpressionOri))
                {
                    lcExpressionFinally = string.Format("\nelse\nbegin\n{0}\nend\n", lcExpressionOri);
                }

                if (lbExiteBold)
                {
                    toVariableOri.TextStyle.Bold = true;
                }

                // With both colour columns present, one variable is produced per combination of
                // distinct back and fore values, so 2 back colours and 3 fore colours give 6
                // stacked variables. Each one hides itself unless the current row's two colour
                // cells equal its pair, so at most one shows per row.
                if (lbExiteBackColorField && lbExisteForeColorField)
                {
                    string _Backcolor = _Report._ReportData.Columns.Contains(lcBackcolor) ? lcBackcolor : lcBackcolorOld;
                    string _Forecolor = _Report._ReportData.Columns.Contains(lcForecolor) ? lcForecolor : lcForecolorOld;

                    // Column names containing spaces are bracketed so that they form valid
                    // references after <data object>.
                    _Backcolor = _Backcolor.Contains(" ") ? string.Format("[{0}]", _Backcolor) : _Backcolor;
                    _Forecolor = _Forecolor.Contains(" ") ? string.Format("[{0}]", _Forecolor) : _Forecolor;

                    // _GetColors returns a map from raw cell text to colour, taken from all rows;
                    // its keys are what the generated conditions compare against.
                    Dictionary<string, Color> loColoresBackColor = _GetColors(_Backcolor, Color.Transparent);
                    Dictionary<string, Color> loColoresForeColor = _GetColors(_Forecolor, Color.Transparent);

                    foreach (KeyValuePair<string, Color> loItemColor in loColoresBackColor)
                    {
                        foreach (KeyValuePair<string, Color> loItemForeColor in loColoresForeColor)
                        {
                            string lcSentencia = string.Format("if Index(CurrentIndex(), {1}) != \"{2}\" OR Index(CurrentIndex(), {3}) != \"{4}\" then\nbegin\n Visible := False;\nend{5}",
                                _Report._ReportData.TableName,
                                string.Format("{0}.{1}", toReport.DataObject, _Backcolor),
                                loItemColor.Key, string.Format("{0}.{1}", toReport.DataObject, _Forecolor),
                                loItemForeColor.Key, lcExpressionFinally);

                            // The first combination is applied to the original variable. Every
                            // further combination goes to a copy from _CloneVariable that is
                            // queued in toListToAdd and inserted after the caller's loops.
                            if (lnCount == 0)
                            {
                                lnCount++;
                                toVariableOri.TextStyle.Color = loItemForeColor.Value;
                                toVariableOri.Formatting.TextStyle.Color = loItemForeColor.Value;
                                // With random background colouring on, each variant gets a random
                                // background instead of the colour read from the data, while its
                                // text colour still comes from the data.
                                if (_Report._FieldRandomBackColor)
                                {
                                    _SetBackColor(toVariableOri);
                                }
                                else
                                {
                                    _SetBackColor(toVariableOri, loItemColor.Value);
                                }
                                toVariableOri.ConditionalFormatting = lcSentencia;
                            }
                            else
                            {
                                loVariableAdd = _CloneVariable(toVariableOri);
                                loVariableAdd.TextStyle.Color = loItemForeColor.Value;
                                loVariableAdd.Formatting.TextStyle.Color = loItemForeColor.Value;
                                if (_Report._FieldRandomBackColor)
                                {
                                    _SetBackColor(loVariableAdd);
                                }
                                else
                                {
                                    _SetBackColor(loVariableAdd, loItemColor.Value);
                                }
                                loVariableAdd.ConditionalFormatting = lcSentencia;

                                toListToAdd.Add(new ColorElement(toVariableOri, loVariableAdd));
                            }
                        }
                    }

                }
                else if (lbExisteForeColorField)
                {
                    // Foreground only: one variant per distinct forecolor value, with the
                    // background left untouched.
                    string _Forecolor = _Report._ReportData.Columns.Contains(lcForecolor) ? lcForecolor : lcForecolorOld;
                    _Forecolor = _Forecolor.Contains(" ") ? string.Format("[{0}]", _Forecolor) : _Forecolor;

                    Dictionary<string, Color> loColoresForeColor = _GetColors(_Forecolor, Color.Transparent);
                    foreach (KeyValuePair<string, Color> loItemForeColor in loColoresForeColor)
                    {
                        string lcSentencia = string.Format("if Index(CurrentIndex(), {1}) != \"{2}\" then\nbegin\n Visible := False;\nend{3}",
                            _Report._ReportData.TableName, string.Format("{0}.{1}", toReport.DataObject, _Forecolor), loItemForeColor.Key, lcExpressionFinally);

                        if (lnCount == 0)
                        {
                            lnCount++;
                            toVariableOri.TextStyle.Color = loItemForeColor.Value;
                            toVariableOri.Formatting.TextStyle.Color = loItemForeColor.Value;
                            toVariableOri.ConditionalFormatting = lcSentencia;
                        }
                        else
                        {
                            loVariableAdd = _CloneVariable(toVariableOri);
                            loVariableAdd.TextStyle.Color = loItemForeColor.Value;
                            loVariableAdd.Formatting.TextStyle.Color = loItemForeColor.Value;
                            loVariableAdd.ConditionalFormatting = lcSentencia;

                            toListToAdd.Add(new ColorElement(toVariableOri, loVariableAdd));
                        }
                    }
                }
                else if (lbExiteBackColorField)
                {
                    // Background only: one variant per distinct backcolor value, with the text
                    // colour left untouched.
                    string _Backcolor = _Report._ReportData.Columns.Contains(lcBackcolor) ? lcBackcolor : lcBackcolorOld;
                    _Backcolor = _Backcolor.Contains(" ") ? string.Format("[{0}]", _Backcolor) : _Backcolor;

                    Dictionary<string, System.Drawing.Color> loColoresBackColor = _GetColors(_Backcolor, Color.Transparent);
                    foreach (KeyValuePair<string, Color> loItemColor in loColoresBackColor)
                    {
                        string lcSentencia = string.Format("if Index(CurrentIndex(), {1}) != \"{2}\" then\nbegin\n Visible := False;\nend{3}",
                            _Report._ReportData.TableName, string.Format("{0}.{1}", toReport.DataObject, _Backcolor), loItemColor.Key, lcExpressionFinally);

                        if (lnCount == 0)
                        {
                            lnCount++;
                            if (_Report._FieldRandomBackColor)
                            {
                                _SetBackColor(toVariableOri);
                            }
                            else
                            {
                                _SetBackColor(toVariableOri, loItemColor.Value);
                            }
                            toVariableOri.ConditionalFormatting = lcSentencia;
                        }
                        else
                        {
                            loVariableAdd = _CloneVariable(toVariableOri);
                            if (_Report._FieldRandomBackColor)
                            {
                                _SetBackColor(loVariableAdd);
                            }
                            else
                            {
                                _SetBackColor(loVariableAdd, loItemColor.Value);
                            }
                            loVariableAdd.ConditionalFormatting = lcSentencia;

                            toListToAdd.Add(new ColorElement(toVariableOri, loVariableAdd));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Método para setear el mensaje si el informe está vacío
        /// </summary>
        /// <param name="section">Sección a modificar</param>
        /// <param name="toReport">Informe</param>
        private void _SetEmptyReport(ISection section, IReport toReport)
        {
            //Creamos el Nuevo elemento
            Variable loVariable = null;
            DataColumn loColumn;
            // Adds one hidden variable per table column, named after the column and bound to
            // [<table name>].<column>. Example: column importe in table ventas gives the
            // expression [ventas].importe.
            for (int j = 0; j < _Report._ReportData.Columns.Count; j++)
            {
                loColumn = _Report._ReportData.Columns[j];
                loVariable = _AddVariable(loColumn.ColumnName, string.Format("[{0}].{1}", _Report._TableName, loColumn.ColumnName), toReport.AttributeCanvas);
                loVariable.Visible = false;
                section.Children.Add(loVariable);
            }

        }

        /// <summary>
        /// METODO PARA CALCULAR LA DISTANCIA ENTRE LOS CAMPOS
        /// </summary>
        /// <param name="loElements">Lista de campos</param>
        /// <returns>Distancai entre campos</returns>
        private float _CalculateFieldsDistance(List<IElement> loElements, List<IElement> loListToRemove)
        {
            float lnCalculoDistanciaEspacioEntreCampos = 20;
            float lnwithRealTotalUsed = 0;
            // The start value for the minimum X is replaced by the first element's X, since any
            // real position is smaller.
            float lnXMinimoActual = 9999999;
            float lnXMaximoActual = 0;
            float lnXMaximoWidthActual = 0;
            int lnValidAlltems = 0;

            // An empty list, as for a hidden variable without links, skips the computation and
            // keeps 20. Otherwise the free space is the span from the smallest X to the right edge
            // of the element with the largest X, minus the used width, divided by the number of
            // counted elements. Example: X 100 width 200, X 330 width 150, X 500 width 100, none
            // handled: span 500, used 450, gap 50 / 3 ≈ 16.7, which lies within 10 to 25 and is
            // kept.
            if (loElements.Count > 0)//En el caso de la NO lista al principio no hay elementos que recorrer
            {
                //1º Recorremos los campos hasta encontrar el ultimo y la primera
                for (int i = 0; i < loElements.Count; i++)
                {
                    IElement loElement = loElements[i];
                    if (loElement.Location.X < lnXMinimoActual)
                    {
                        //Puesición X mínima
                        lnXMinimoActual = loElement.Location.X;
                    }

                    if (loElement.Location.X > lnXMaximoActual)
                    {
                        //Posición X máxima
                        lnXMaximoActual = loElement.Location.X;
                        // The width kept is that of the element with the largest X, so the span
                        // ends at that element's right edge.
                        lnXMaximoWidthActual = loElement.Dimension.Width;
                    }

                    //2º Vamos calculando el total ocupado para poder sacar la distancia entre campos
                    if (!(loListToRemove.Contains(loElement)))
                    {
                        // Handled elements count for the span but not for the used width or the
                        // divisor.
                        lnValidAlltems++;
                        lnwithRealTotalUsed += loElement.Dimension.Width; //Obtenemos el tamaño del campo;
                    }
                }


                //Calculamos el ancho de campos ocupado y lo repartimos todo entre los campos, si es una imagen o si está oculto el campo, no se suma.
                lnCalculoDistanciaEspacioEntreCampos = ((lnXMaximoActual + lnXMaximoWidthActual - lnXMinimoActual) - (lnwithRealTotalUsed)) / lnValidAlltems;

                //Si la distancia está fuera del rango 10-25 dejamos 20, por defecto
                if (lnCalculoDistanciaEspacioEntreCampos < 10 || (lnCalculoDistanciaEspacioEntreCampos > 25))
                {
                    //ponemos la entre distancia por defecto a 20
                    lnCalculoDistanciaEspacioEntreCampos = 20;
                }
            }

            // xls and xlsx outputs never use a gap below 25, so the 16.7 from the example becomes
            // 25 there.
            if (lnCalculoDistanciaEspacioEntreCampos < 25)
            {

                //Cambiamos el tamaño de las separaciones
                if (_Report._ReportAction == Report.ReportAction.xls || _Report._ReportAction == Report.ReportAction.xlsx)
                    lnCalculoDistanciaEspacioEntreCampos = 25;
            }
            return lnCalculoDistanciaEspacioEntreCampos;
        }

        /// <summary>
        /// Método que nos retorna el nombre de los campos de una expresión
        /// </summary>
        /// <param name="tcDataObject">nombre de la tabla</param>
        /// <param name="tcCadena">Cadena a buscar </param>
        /// <returns>Lista de aquellos campos válidos de la consulta</returns>
        private List<string> _GetNameFields(string tcDataObject, string tcCadena)
        {
            // Collects every field name referenced through the data object, first in the
            // unbracketed form and then in the bracketed one, so ventas.a + [ventas].b gives a and
            // b. The name is the run of word characters after the dot, and duplicates are kept.
            List<string> loLstFields = new List<string>();

            tcDataObject = Regex.Replace(tcDataObject, "[\\[|\\]]", "");

            //Buscar sin []
            string lcRegexPattern = string.Format(@"{0}\.(?<nombre>\w*)", tcDataObject);
            foreach (Match oMatch in Regex.Matches(tcCadena, lcRegexPattern))
            {
                loLstFields.Add(Regex.Replace(oMatch.Groups["nombre"].Value, "[\\[|\\]]", "").Trim());
            }

            //Buscar con []
            lcRegexPattern = string.Format(@"\[{0}\]\.(?<nombre>\w*)", tcDataObject);
            foreach (Match oMatch in Regex.Matches(tcCadena, lcRegexPattern))
            {
                loLstFields.Add(Regex.Replace(oMatch.Groups["nombre"].Value, "[\\[|\\]]", "").Trim());
            }

            return loLstFields;
        }
        /// <summary>
        /// Método que nos retorna el nombre de los campos de una expresión
        /// </summary>
        /// <param name="tcDataObject">nombre de la tabla</param>
        /// <param name="tcCadena">Cadena a buscar </param>
        /// <returns>Lista de aquellos campos válidos de la consulta</returns>
        private string _GetNameField(string tcDataObject, string tcCadena)
        {
            //Si hay [] se lo quitamos
            tcDataObject = Regex.Replace(tcDataObject, "[\\[|\\]]", "");
            // The table part of this pattern matches the table name, with or without brackets,
            // directly before the dot. With \w*
            // the field name stops at the first character that is not a word character. A
            // bracketed name with spaces therefore needs the second pattern.
            Match oMatch = Regex.Match(tcCadena, string.Format(@"(?:{0}|\[{0}\])\.(?<nombre>\w*)", tcDataObject));
            //Nueva versión 4.20
            if (string.IsNullOrEmpty(oMatch.Groups["nombre"].Value))
            {
                oMatch = Regex.Match(tcCadena, string.Format(@"(?:{0}|\[{0}\])\.\[(?<nombre>.*)\]", tcDataObject));
            }

            // Only the first match is returned, with brackets removed and trimmed; no match gives
            // an empty string. Example: [ventas].importe gives importe, and [ventas].[precio neto]
            // falls through to the second pattern and gives precio neto.
            return Regex.Replace(oMatch.Groups["nombre"].Value, "[\\[|\\]]", "").Trim();
        }


        /// <summary>
        /// Método que comprueba que una expresión tiene válida una campo de nuestra consulta
        /// </summary>
        /// <param name="tcDataObject">Tabla a buscar</param>
        /// <param name="tcCadena">Cadena del campos</param>
        /// <returns>True, si tiene un campo válido de la consulta, false, en caso contrario</returns>
        private bool _ExistField(string tcDataObject, string tcCadena)
        {
            //Si hay [] se lo quitamos
            tcDataObject = Regex.Replace(tcDataObject, "[\\[|\\]]", "");

            // True when the data object name followed by a dot appears anywhere in the expression,
            // bracketed or not. Since \w* may match nothing, ventas. alone is enough.
            return Regex.IsMatch(tcCadena, string.Format(@"{0}\.(?<nombre>\w*)", tcDataObject)) || Regex.IsMatch(tcCadena, string.Format(@"\[{0}\]\.(?<nombre>\w*)", tcDataObject));
        }

        /// <summary>
        /// Método que establece un color de fondo en el campo
        /// </summary>
        /// <param name="toVariable">Campo a tratar</param>
        private void _SetBackColor(Variable toVariable, Color toColor)
        {
            SolidColorBackgroundShader loShader = new SolidColorBackgroundShader();
            loShader.Color = toColor;
            // Replaces the whole background with a new solid shader of the given colour.
            toVariable.Background = loShader;
        }

        /// <summary>
        /// Método que establece un color en el campo de forma aleatoria
        /// </summary>
        /// <param name="toVariable">Campo a tratar</param>
        private void _SetBackColor(Variable toVariable)
        {
            // Random.Next has an exclusive upper bound, so each channel lies between 25 and 254.
            _SetBackColor(toVariable, Color.FromArgb(_Rnd.Next(25, 255), _Rnd.Next(25, 255), _Rnd.Next(25, 255)));
        }

        /// <summary>
        /// Método que establece que convierte un número rgb en texto
        /// </summary>
        /// <param name="tcColumn">Columna a buscar</param>
        /// <param name="lcNameField">Nombre del Campo</param>
        /// <returns>Diccionario con los colores correspondientes al número rgb procesado</returns>
        private Dictionary<string, Color> _GetColors(string tcColumnColor, Color loColorXDefecte)
        {
            string lcColorAux;
            string[] laRGB;
            Dictionary<string, Color> loColores = new Dictionary<string, Color>();
            Color loColor = loColorXDefecte;
            string lcExpresion;

            // Every row is read. The raw cell text is the key, and duplicates keep their first
            // colour. RGB(12, 34, 56) loses RGB( and ), splits into three parts, and
            // Convert.ToInt32 tolerates the spaces, giving Color(12, 34, 56). Fewer than three
            // parts, or text that does not parse, adds nothing for that row.
            for (int j = 0; j < _Report._ReportData.Rows.Count; j++)
            {
                try
                {
                    lcExpresion = lcColorAux = Convert.ToString(_Report._ReportData.Rows[j][tcColumnColor]);
                    lcColorAux = lcColorAux.StartsWith("RGB(") ? lcColorAux.Replace("RGB(", "").Replace(")", "") : lcColorAux;
                    if (!loColores.ContainsKey(lcExpresion))
                    {
                        laRGB = lcColorAux.Split(',');
                        if (laRGB.Length > 2)
                        {
                            // A component outside 0 to 255 makes _GetColor fall back to the
                            // default colour, so such a key is still added, mapped to Transparent.
                            loColor = _GetColor(Convert.ToInt32(laRGB[0]), Convert.ToInt32(laRGB[1]), Convert.ToInt32(laRGB[2]), loColorXDefecte);
                            loColores.Add(lcExpresion, loColor);
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            return loColores;
        }

        private Color _GetColor(int lnRed, int lnGreen, int lnBlue, Color loColorXDefecte)
        {
            Color loColor = loColorXDefecte;

            // Color.FromArgb throws ArgumentException for any component outside 0 to 255, and the
            // default passed in is returned then.
            try
            {
                loColor = Color.FromArgb(lnRed, lnGreen, lnBlue);
            }
            catch (Exception)
            {
            }

            return loColor;

        }

        /// <summary>
        /// Método que asigna valores por defecto en el data set i lo modifica en el propio report si es necesario en propiedades
        /// </summary>
        /// <param name="report">Información del informe</param>
        /// <returns>True o False en función de si existe o ha podido crear o no la columna necesaria</returns>
        private void _SetDefaultValues(IReport toReport)
        {
            // Adds a string column for every field referenced by a Variable expression that the
            // table lacks. When any column was added, the report is serialised through
            // _ResultSerialize and the caches are cleared. Any exception ends the method silently.
            bool lbHayCambios = false;
            try
            {
                DataColumn loDataColumn;
                //Se recorren todas las expresiones del informe generando variables nuevas en el DataSet
                foreach (IPage oPage in toReport.Pages)
                {
                    foreach (ISection oSection in oPage.Sections)
                    {
                        foreach (Element loElement in oSection.Children)
                        {
                            //Variables
                            if (loElement is Variable)
                            {
                                Variable loVariable = (Variable)loElement;
                                //Expressión
                                if (_ExistField(toReport.DataObject, loVariable.Expression))
                                {
                                    //Buscamos todos los campos que hay en la Expression
                                    foreach (string lcNameField in _GetNameFields(toReport.DataObject, loVariable.Expression))
                                    {
                                        //Si no existe en el dataset lo creamos
                                        if (!_Report._ReportData.Columns.Contains(lcNameField))
                                        {
                                            //Creamos la nueva columna
                                            loDataColumn = new DataColumn(lcNameField, System.Type.GetType("System.String"));
                                            _Report._ReportData.Columns.Add(loDataColumn);
                                            lbHayCambios = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                if (lbHayCambios)
                {
                    _Report._ResultSerialize();
                    _Refresh();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// METODO PARA CARGAR LOS OBJETOS DE LA PLANTILLA
        /// </summary>
        /// <param name="report"></param>
        /// <param name="toListObjetos"></param>
        private void _LoadDocumentObjects(IReport toReport, ref Dictionary<string, IElement> toListObjetos)
        {
            //Pasamos al diccionario todos los labels
            foreach (IPage oPage in toReport.Pages)
            {
                // Adds every element of every section under its lower-case Name, or its
                // Description when Name is null. Existing keys are kept, so calling this on an
                // already filled map only adds new names.
                foreach (ISection oSection in oPage.Sections)
                {
                    foreach (Element loElement in oSection.Children)
                    {
                        //Seteamos en el diccionario
                        string lcName = loElement.Name != null ? loElement.Name.ToLower() : loElement.Description.ToLower();

                        if (!toListObjetos.ContainsKey(lcName))
                        {
                            //Nos guardamos la información del IElement
                            toListObjetos.Add(lcName, loElement);
                        }
                    }
                }
            }
        }

        private void _AddPersonalizedColumns(IReport toReport, Dictionary<string, IElement> loListObjetos, string tcFieldValidate = "personalizada")
        {
            string lcLabel;
            string lcDataObject = toReport.DataObject;

            // The schema is fetched once, so each new variable can be initialised from its
            // matching schema property.
            ISchema loSchema = toReport.DataProviderInstance.GetSchema(null);
            int loTamanyLetra = 8;
            PointF loPosIni = new PointF(0, 0);
            bool loHaAñadido = false;

            // The element map is completed first, so a column whose label text already names an
            // element is not added a second time.
            _LoadDocumentObjects(toReport, ref loListObjetos);

            // A template with a dynamic_fields placeholder lays out its columns through
            // _BuildDinamicFields, so nothing is added here in that case.
            if (!loListObjetos.ContainsKey("dynamic_fields"))
            {
                foreach (IPage loPage in toReport.Pages)
                {
                    foreach (ISection loSection in loPage.Sections)
                    {
                        if (loSection.SectionType == SectionType.Detail)
                        {
                            // The start point is the left-most X and the lowest Y of the existing
                            // detail elements, and the font size is that of the last variable
                            // found there.
                            _InitialPosPersonalizedColumns(loSection, ref loPosIni, ref loTamanyLetra);

                            float lnPosXInicial = loPosIni.X;
                            float lnPosYInicial = loPosIni.Y;
                            float lnX = lnPosXInicial, lnZ = 0;
                            float loSectionWitdh = loSection.Dimension.Width - (loPage.LeftMargin + loPage.RightMargin);
                            float loPlusByColum = 25;
                            float loPlusByField = 60;
                            float loLocationY = 1;

                            foreach (DataColumn loColumn in _Report._ReportData.Columns)
                            {
                                // Only columns whose extended property named by tcFieldValidate
                                // converts to true are added. The property is personalizada by
                                // default and add_csv for delimited output.
                                if (loColumn.ExtendedProperties.ContainsKey(tcFieldValidate) && Convert.ToBoolean(loColumn.ExtendedProperties[tcFieldValidate]))
                                {
                                    //Tenemos que crear los campos personalizados
                                    lcLabel = loColumn.ColumnName.ToLower();

                                    if (!_ListNotAllowedAutomaticEspecialColumns.Contains(lcLabel) && !_RemoveColumnsDivisa(lcLabel))
                                    {
                                        // When present, the custom column name property replaces
                                        // the lower-case column name as both label and variable
                                        // name.
                                        lcLabel = loColumn.ExtendedProperties.ContainsKey("nombre_columna_personalizada") ? Convert.ToString(loColumn.ExtendedProperties["nombre_columna_personalizada"]) : lcLabel;

                                        if (!loListObjetos.ContainsKey(lcLabel))//Control del campo requerido pero de texto fijo
                                        {
                                            Variable loVariableOri = null;
                                            TextAlign loAlign = _GetFieldAlign(loColumn.DataType);
                                            string lcFormat;
                                            if (loColumn.DataType == typeof(bool))
                                            {
                                                // Boolean columns print Sí or No, with null counted
                                                // as No.
                                                lcFormat = string.Format("!IsNull({0}.{1}) && {0}.{1} ? \"Sí\" : \"No\" ", lcDataObject, loColumn.ColumnName);

                                            }
                                            else
                                            {
                                                lcFormat = string.Format("{0}.{1}", lcDataObject, loColumn.ColumnName);
                                            }

                                            loVariableOri = _AddVariable(lcLabel, lcFormat, toReport.AttributeCanvas, false, loSchema, loTamanyLetra, loAlign);

                                            // lnZ tracks the width used on the current row,
                                            // including a 25-unit gap per field. When the next
                                            // field would not fit, the cursor goes back to the
                                            // start X one row down, and AutoGrow is turned off for
                                            // every variable in the section.
                                            if (loSectionWitdh > lnZ + loVariableOri.Dimension.Width + loPlusByColum)
                                            {
                                                lnZ += loVariableOri.Dimension.Width + loPlusByColum;
                                            }
                                            else
                                            {
                                                lnX = lnPosXInicial;
                                                lnZ = 0;
                                                loLocationY++;
                                                _RemoveAutoGrow(loSection.Children);
                                            }

                                            loVariableOri.Parent = loSection;
                                            // Rows are 60 units apart, and the first new row is
                                            // already one step below the start point, since
                                            // loLocationY starts at 1. Example: start Y 40 places
                                            // row one at 100 and row two at 160.
                                            loVariableOri.Location = new PointF(lnX, lnPosYInicial + loPlusByField * loLocationY);
                                            lnX += loVariableOri.Dimension.Width + loPlusByColum;


                                            //Repintar IElement de forma random
                                            if (_Report._FieldRandomBackColor)
                                            {
                                                _SetBackColor(loVariableOri);
                                            }

                                            ///Control de Formatos especiales
                                            _ApplyPropierties(loColumn, ref loVariableOri);

                                            //Incluimos los campos personalizados
                                            loListObjetos.Add(loVariableOri.Name, loVariableOri);
                                            // Registering the variable in the map under its name
                                            // keeps a second column with the same label from being
                                            // added.
                                            loSection.Children.Add(loVariableOri);
                                            loHaAñadido = true;
                                        }
                                    }
                                }
                            }


                            //Cambiamos el tamaño de la cabecera de detalle
                            if (loHaAñadido)
                            {
                                // The detail section grows to the last row's Y plus 55 and never
                                // shrinks. With the two rows of the example that is 40 + 120 + 55
                                // = 215.
                                float lnNewHeight = lnPosYInicial + (loPlusByField * loLocationY) + 55;
                                if (loSection.Dimension.Height < lnNewHeight)
                                {
                                    loSection.Dimension = new SizeF(loSection.Dimension.Width, lnNewHeight);
                                }
                            }
                        }
                    }
                }

            }
        }

        private void _InitialPosPersonalizedColumns(ISection toSection, ref PointF toPoint, ref int tnTamanyletra)
        {
            float lnPosX = 0, lnMaxPosY = 0;

            // Only elements whose location lies within the section's width and height count.
            // lnPosX = 0 doubles as not set, so an element at X 0 is replaced by the next one
            // considered. Example: elements at (120, 10) and (80, 45) give a start of (80, 45).
            foreach (IElement loElement in toSection.Children)
            {
                //Buscamos el primer campo del informe, para dejar las coordenadas de la primera
                if (loElement.Location.X <= toSection.Dimension.Width)
                {
                    if (loElement.Location.Y <= toSection.Dimension.Height)
                    {
                        if (loElement.Location.Y > lnMaxPosY)
                        {
                            lnMaxPosY = loElement.Location.Y;
                        }

                        if (loElement.Location.X < lnPosX || lnPosX == 0)
                        {
                            lnPosX = loElement.Location.X;
                        }
                    }
                }

                //Aprovechamos el paso para coger el tamaño del texto
                if (loElement is Variable)
                {
                    // The font size is overwritten by each Variable, so the last one in the
                    // section decides. Convert.ToInt32 rounds fractional sizes to the nearest
                    // integer, with ties to even.
                    tnTamanyletra = Convert.ToInt32(((Variable)loElement).TextStyle.Size);
                }
            }

            toPoint = new PointF(lnPosX, lnMaxPosY);
        }

        private void _BuildTemplate(IReport toReport, Dictionary<string, IElement> loListObjetos)
        {
            ISchema loSchema = toReport.DataProviderInstance.GetSchema(null);
            int loTamanyLetra = 8;
            // Only the txt action counts as CSV here. It keeps the font at 8 and never wraps
            // fields onto new rows.
            bool lbIsCSV = _Report._ReportAction == Report.ReportAction.txt;

            List<ColorElement> loListToAdd = new List<ColorElement>();
            List<DataColumn> loListDataColumns = new List<DataColumn>();

            //Pasamos al diccionario todos los labels
            _LoadDocumentObjects(toReport, ref loListObjetos);

            //Además, nos quedamos con las columnas que NO contiene un campo en la plantilla 
            loListDataColumns = _GetColumnsToBuild(_Report._ReportData, loListObjetos);
            // The column list leaves out excluded, currency and colour columns as well as columns
            // already named by a template element. From here on every generated expression refers
            // to the table as [<table name>].
            toReport.DataObject = string.Format("[{0}]", _Report._ReportData.TableName);

            foreach (IPage loPage in toReport.Pages)
            {
                foreach (ISection loSection in loPage.Sections)
                {
                    float lnZ = 0;
                    float lnIncri = 60;
                    float lnSeparacionX = 15;
                    float lnY = 0;

                    float lnSectionWidthReal;
                    float lnPosXInicial;
                    float lnPosYInicial;
                    // Inside the page header that holds label_cabecera, the fields fit within that
                    // element: its width, starting 20 units to its right and at half its height
                    // less 10. Example: label_cabecera at X 100 with height 100 gives a start of X
                    // 120, Y 40. Elsewhere the start is 50 units past the left margin at Y 10, and
                    // the width is the page minus both margins.
                    if (loListObjetos.ContainsKey("label_cabecera") && loSection.SectionType == SectionType.Header && loListObjetos["label_cabecera"].Parent == loSection)
                    {
                        var loElement = loListObjetos["label_cabecera"];

                        //Ancho fijo
                        lnSectionWidthReal = loElement.Dimension.Width;
                        lnPosXInicial = loElement.Location.X + 20;
                        lnPosYInicial = (loElement.Dimension.Height / 2) - 10;
                    }
                    else
                    {
                        //Ancho Dinámico
                        lnPosXInicial = loPage.LeftMargin + 50;
                        lnPosYInicial = 10;
                        lnSectionWidthReal = loSection.Dimension.Width - (loPage.LeftMargin + loPage.RightMargin);
                    }

                    float lnX = lnPosXInicial;
                    float lnSectionWidthTotal = loSection.Dimension.Width - (loPage.LeftMargin + loPage.RightMargin);

                    //Elementos
                    switch (loSection.SectionType)
                    {
                        case SectionType.Header: //Cabecera
                            if ((loSection.Description == "Page Header" && loListObjetos.ContainsKey("label_cabecera") && loListObjetos["label_cabecera"].Parent == loSection))
                            {
                                // The font size is the largest from 8 down to 5 at which all
                                // captions fit on one row of the usable width.
                                loTamanyLetra = lbIsCSV ? 8 : _CalcFontSize(toReport, toReport.AttributeCanvas, lnSectionWidthReal, lnSeparacionX, 8, loListDataColumns);

                                //Añadimos los campos como labels
                                foreach (DataColumn loColumna in loListDataColumns)
                                {
                                    Textbox loColumnaOri = null;
                                    //en caso que no tengamos caption se pilla el nombre del campo
                                    string lcLablel = !string.IsNullOrEmpty(loColumna.Caption) ? loColumna.Caption : loColumna.ColumnName;

                                    //Alineamos a izquierda
                                    TextAlign loAlign = _GetFieldAlign(loColumna.DataType);

                                    string c_MaxLonXCampo = loColumna.ExtendedProperties.Contains("MAX_LENGTH") && !string.IsNullOrEmpty(loColumna.ExtendedProperties["MAX_LENGTH"].ToString()) ? loColumna.ExtendedProperties["MAX_LENGTH"].ToString() : string.Empty;
                                    string lcfieldName = loColumna.ColumnName.ToLower();
                                    loColumnaOri = _AddTextBox(string.Format("label_{0}", lcfieldName), lcLablel, toReport.AttributeCanvas, true, c_MaxLonXCampo, loTamanyLetra, loAlign);
                                    loListObjetos.Add(loColumnaOri.Name, loColumnaOri);

                                    // Each label falls into one of three cases: it fits the usable
                                    // width, it fits the whole printable width and label_cabecera
                                    // is widened, or it starts a new row 60 units lower at the
                                    // start X. Widening example: total 2000 and usable 1500 make
                                    // label_cabecera 1500 + 2 × 500 = 2500 wide and move it 500 to
                                    // the left.
                                    if (lbIsCSV || lnSectionWidthReal > lnZ + loColumnaOri.Dimension.Width + lnSeparacionX)
                                    {
                                        //Calculamos el tamaño real del detalle que tenemos que situar
                                        lnZ += loColumnaOri.Dimension.Width + lnSeparacionX;
                                    }
                                    else if (lnSectionWidthTotal > lnZ + loColumnaOri.Dimension.Width + lnSeparacionX)
                                    {
                                        lnZ += loColumnaOri.Dimension.Width + lnSeparacionX;

                                        //Situamos la cabecera, si existe
                                        if (loListObjetos.ContainsKey("label_cabecera"))
                                        {
                                            var loElement = loListObjetos["label_cabecera"];
                                            //Aumentamos también
                                            float lncalculoBiggerWidth = lnSectionWidthTotal - lnSectionWidthReal;
                                            loElement.Dimension = new SizeF(lnSectionWidthReal + (lncalculoBiggerWidth * 2), loElement.Dimension.Height);
                                            loElement.Location = new PointF((loElement.Location.X - lncalculoBiggerWidth), loElement.Location.Y);
                                        }
                                    }
                                    else
                                    {
                                        lnX = lnPosXInicial;
                                        lnZ = 0;
                                        lnY++;
                                    }

                                    loSection.Children.Add(loColumnaOri);
                                    loColumnaOri.Location = new PointF(lnX, lnPosYInicial + (lnIncri * lnY));
                                    lnX += loColumnaOri.Dimension.Width + lnSeparacionX;
                                }

                                //Como la cabecera ahora solo va a contener una única fila, la altura del mismo, será fija
                                float lcNewSectionHeight = lnPosYInicial + (lnIncri * lnY) + 35;
                                // The header grows to the last row's Y plus 35 and never shrinks.
                                if (loSection.Dimension.Height < lcNewSectionHeight)
                                {
                                    loSection.Dimension = new SizeF(loSection.Dimension.Width, lcNewSectionHeight);
                                }
                            }

                            break;
                        case SectionType.Detail: //Cuerpo

                            string lcDataObject = toReport.DataObject;
                            foreach (DataColumn loColumna in loListDataColumns)
                            {
                                // The detail pass looks up label_<column>, which only the header
                                // pass creates. A page therefore has to list its label_cabecera
                                // header before its detail section, or the lookup throws
                                // KeyNotFoundException. Each field then takes its label's size, so
                                // header and detail columns match in width.
                                string lcfieldName = loColumna.ColumnName.ToLower();
                                Variable loVariable = null;
                                //Label
                                IElement loLabel = loListObjetos[string.Format("label_{0}", lcfieldName)];
                                TextAlign loAlign = _GetFieldAlign(loColumna.DataType);

                                //Creamos los campos de los datos
                                string lcExpression;
                                // Booleans print Sí or No, integers go through CString, and every
                                // other type is referenced directly.
                                if (loColumna.DataType == typeof(bool))
                                {
                                    lcExpression = string.Format("!IsNull({0}.{1}) && {0}.{1} ? \"Sí\" : \"No\" ", lcDataObject, loColumna.ColumnName);
                                }
                                else if (loColumna.DataType == typeof(int))
                                {
                                    lcExpression = string.Format("CString({0}.{1})", lcDataObject, loColumna.ColumnName);
                                }
                                else
                                {
                                    lcExpression = string.Format("{0}.{1}", lcDataObject, loColumna.ColumnName);
                                }


                                loVariable = _AddVariable(lcfieldName, lcExpression, toReport.AttributeCanvas, false, loSchema, loTamanyLetra, loAlign);
                                loVariable.Dimension = loLabel.Dimension;

                                //Actualizamos los toSections del Campo
                                if (lbIsCSV || lnSectionWidthReal > lnZ + loVariable.Dimension.Width + lnSeparacionX)
                                {
                                    //Calculamos el tamaño real del detalle que tenemos que situar
                                    lnZ += loVariable.Dimension.Width + lnSeparacionX;
                                }
                                else
                                {
                                    // Wrapping mirrors the header, except that a new detail row
                                    // also turns off AutoGrow for every variable already in the
                                    // section.
                                    lnX = lnPosXInicial;
                                    lnZ = 0;
                                    lnY++;

                                    //Remove_Auto_grow
                                    _RemoveAutoGrow(loSection.Children);
                                }

                                loVariable.Parent = loSection;
                                //Situamos el campo dinámico
                                loVariable.Location = new PointF(lnX, lnPosYInicial + (lnIncri * lnY));

                                lnX += loVariable.Dimension.Width + lnSeparacionX;


                                //Repintar IElement de forma random
                                if (_Report._FieldRandomBackColor)
                                {
                                    _SetBackColor(loVariable);
                                }

                                ///Control de Formatos especiales
                                _ApplyPropierties(loColumna, ref loVariable);


                                // Column properties were applied just before, and _SetColors runs
                                // after, so a ConditionalFormating property becomes the else
                                // branch of the colour rules.
                                loSection.Children.Add(loVariable);
                                //Comprueba los colors en función de la tablas de colores
                                _SetColors(loColumna.ColumnName, ref loVariable, loListToAdd, toReport);
                            }


                            // The detail section grows to the last row's Y without extra margin
                            // and never shrinks.
                            float lcNewHeight = lnPosYInicial + (lnIncri * lnY);
                            if (loSection.Dimension.Height < lcNewHeight)
                            {
                                loSection.Dimension = new SizeF(loSection.Dimension.Width, lcNewHeight);
                            }


                            break;
                    }
                }

            }

            // Colour copies are inserted only now, once no section is being enumerated.
            foreach (ColorElement loItem in loListToAdd)
            {
                loItem._ColorElement.Parent.Children.Add(loItem._ColorElement);
            }

            //Buscamos los labels optativos para crearlos y que aparezcan en el informe
            _BuildDinamicFieldsAddon(toReport, loListObjetos, loSchema);
        }

        private void _BuildDinamicFieldsAddon(Sage.Reporting.Model.IReport toReport, Dictionary<string, IElement> toListObjetos, Sage.Query.Engine.Model.DataProvider.ISchema toShema)
        {
            // Expands the label_cabecera_campos placeholder into one label and value pair per
            // Especial filter, stacked 60 units apart below it, then hides the placeholder.
            // Example: with the placeholder at Y 100, the first pair sits at Y 160 and the second
            // at 220, and the section grows to at least 100 + 60 × (pairs + 1).
            if (toListObjetos.ContainsKey("label_cabecera_campos"))
            {
                foreach (IPage loPage in toReport.Pages)
                {
                    foreach (ISection loSection in loPage.Sections)
                    {
                        if (toListObjetos.ContainsKey("label_cabecera_campos") && toListObjetos["label_cabecera_campos"].Parent == loSection)
                        {
                            var loElement = (Textbox)toListObjetos["label_cabecera_campos"];
                            var loTamanyLetra = loElement.TextStyle.Font.Size;

                            short lnCount = 1;
                            var lnLocPlus = 60;
                            var lnY = loElement.Location.Y;
                            foreach (FilterReport loFiltro in _Report._Filtros)
                            {
                                if (loFiltro._TypeFilter == FilterReportBase.TypeFilter.Especial)
                                {
                                    var loValue = string.Format("{0}.{1}", "Filtro", loFiltro._Key);
                                    Variable loVariable = null;
                                    Textbox loLabel = null;

                                    string lcLabel = string.IsNullOrEmpty(loFiltro._Description) ? loFiltro._Key : loFiltro._Description;
                                    // Labels are named label<n>_<key> and show the description, or
                                    // the key when the description is empty, in the placeholder's
                                    // font size.
                                    loLabel = _AddTextBox(string.Format("label{0}_{1}", lnCount, loFiltro._Key), lcLabel.Trim(), toReport.AttributeCanvas, true, "", Convert.ToInt16(loTamanyLetra));
                                    loLabel.Location = new PointF(loElement.Location.X, lnY + (lnLocPlus * lnCount));
                                    loSection.Children.Add(loLabel);

                                    loVariable = _AddVariable(loFiltro._Key, loValue, toReport.AttributeCanvas, false, toShema, Convert.ToInt16(loTamanyLetra));
                                    // The value variable shows Filtro.<key>, sits 20 units to the
                                    // right of its label, and is fixed at 500 units wide.
                                    loVariable.Location = new PointF(loLabel.Location.X + loLabel.Dimension.Width + 20, lnY + (lnLocPlus * lnCount));
                                    loVariable.Dimension = new SizeF(500, loVariable.Dimension.Height);

                                    loVariable.Parent = loSection;
                                    loSection.Children.Add(loVariable);
                                    lnCount++;
                                }
                            }

                            var lnNewHeight = lnY + (lnLocPlus * lnCount);
                            if (loSection.Dimension.Height < lnNewHeight)
                            {
                                loSection.Dimension = new SizeF(loSection.Dimension.Width, lnNewHeight);
                            }
                        }
                    }
                }

                toListObjetos["label_cabecera_campos"].Visible = false;
            }
        }
        private TextAlign _GetFieldAlign(Type type)
        {
            TextAlign loAlign;
            // Only decimal and int align right here, and every other numeric type falls to left.
            // _BuildDinamicFields right-aligns float separately afterwards.
            if (type == typeof(decimal) || type == typeof(int))
            {
                loAlign = TextAlign.Right;
            }
            else if (type == typeof(bool))
            {
                loAlign = TextAlign.Center;
            }
            else
            {
                loAlign = TextAlign.Left;
            }

            return loAlign;
        }

        private int _CalcFontSize(IReport toReport, ICanvas toCanvas, float lnSectionWidth, float lnSeparacionX, int tnSize, List<DataColumn> toColums)
        {
            SizeF loLargo;
            string lcLablel;
            float lnActualSize = 0;
            TextFormatting loText = new TextFormatting();
            loText.TextStyle.Bold = true;
            loText.TextStyle.Alignment = TextAlign.Left;
            loText.TextStyle.Size = tnSize;
            loText.TextStyle.FontName = "Verdana";

            //Vamos Controlando el tamaño de la letra, para ver si me cabe
            if (tnSize > 5)
            {
                //Añadimos los campos como labels
                foreach (DataColumn loColumna in toColums)
                {
                    string lcFieldName = loColumna.ColumnName.ToLower();
                    if (!_ListNotAllowedAutomaticEspecialColumns.Contains(lcFieldName) && !_RemoveColumnsDivisa(lcFieldName))
                    {
                        lcLablel = !string.IsNullOrEmpty(loColumna.Caption) ? loColumna.Caption : loColumna.ColumnName;
                        string c_MaxLonXCampo = loColumna.ExtendedProperties.Contains("MAX_LENGTH") && !string.IsNullOrEmpty(loColumna.ExtendedProperties["MAX_LENGTH"].ToString()) ? loColumna.ExtendedProperties["MAX_LENGTH"].ToString() : string.Empty;

                        loText.Length = lcLablel.Length;
                        // The string measured is whichever has more characters: the caption or the
                        // MAX_LENGTH property text.
                        loLargo = Utils.MeasureString(lcLablel.Length > c_MaxLonXCampo.Length ? lcLablel : c_MaxLonXCampo, loText.TextStyle, toCanvas);
                        // Widths plus one gap each accumulate, and the first caption that no
                        // longer fits restarts the whole check one size smaller. Example: width
                        // 1000, gap 15 and captions 300 wide: three fit, since 945 < 1000, but a
                        // fourth needs 1260, so size 7 is tried.
                        if (lnSectionWidth > lnActualSize + loLargo.Width + lnSeparacionX)
                        {
                            lnActualSize += loLargo.Width + lnSeparacionX;
                        }
                        else
                        {
                            tnSize--;
                            return _CalcFontSize(toReport, toCanvas, lnSectionWidth, lnSeparacionX, tnSize, toColums);
                        }
                    }
                }
            }


            // Sizes of 5 or below are returned without measuring, so starting from 8 the result
            // never drops under 5.
            return tnSize;
        }

        private void _RemoveAutoGrow(IElements iElements)
        {
            foreach (IElement loElement in iElements)
            {
                // Applies to every Variable in the collection, including those placed before the
                // wrap.
                if (loElement is Variable)
                {
                    ((Variable)loElement).AutoGrow = false;
                }
            }
        }

        private void _BuildDinamicFields(IReport toReport, Dictionary<string, IElement> toListObjetos, List<ColorElement> toListToAdd)
        {
            IElement loFieldIni, loLabelIni;
            List<DataColumn> loListDataColumns = new List<DataColumn>();
            float lnPlusPerColumn = 7;
            float lnAuxSize = 7;

            // Both placeholders have to exist. dynamic_fields gives the position and text size of
            // the data row, and dynamic_labels those of the caption row.
            if (toListObjetos.ContainsKey("dynamic_fields") && toListObjetos.ContainsKey("dynamic_labels"))
            {
                loFieldIni = toListObjetos["dynamic_fields"];
                // Sizes are read from the first TextAttributes entry, so both placeholders have to
                // be Textbox elements with at least one text attribute.
                lnPlusPerColumn = ((TextFormatting)((Textbox)loFieldIni).TextAttributes.Attributes[0]).TextStyle.Size;
                loLabelIni = toListObjetos["dynamic_labels"];
                lnAuxSize = ((TextFormatting)((Textbox)loLabelIni).TextAttributes.Attributes[0]).TextStyle.Size;

                bool lbBoldConditions;

                //Acumular
                int lnCount;
                float lnPosX;
                float lnZ = 0;
                float lnIncri = 50, lnIncriX = 20;

                lbBoldConditions = _Report._ReportData.Columns.Contains("bold");

                // The remaining columns are those neither excluded nor already named by an
                // element, and ComparerDataColum then orders them.
                loListDataColumns = _GetColumnsToBuild(_Report._ReportData, toListObjetos);

                //Ordenación de campos por columna, no por campos! In dubio PRO Company (funcionamiento por defecto)
                loListDataColumns.Sort(new ComparerDataColum());

                //Control de número de columnas
                lnCount = loListDataColumns.Count;

                ISchema loSchema = toReport.DataProviderInstance.GetSchema(null);
                //Si hay [] se lo quitamos
                string lcDataObject = Regex.Replace(_Report._ReportData.TableName.Trim(), "[\\[|\\]]", "");
                lcDataObject = string.Format("[{0}]", lcDataObject);
                toReport.DataObject = lcDataObject;
                foreach (IPage loPage in toReport.Pages)
                {
                    foreach (ISection loSection in loPage.Sections)
                    {
                        //Calcular el tamaño máximo a aplicar a los labels y agrandar a estos(en caso que sea necesario)
                        lnZ = 0;
                        float lnNumberBack = 0;
                        switch (loSection.SectionType)
                        {
                            case SectionType.Header: //Cabecera
                                lnPosX = loLabelIni.Location.X;
                                var lnY = loLabelIni.Location.Y;
                                float lnX = lnPosX;
                                float lnSectionWidthReal = loSection.Dimension.Width - (loPage.LeftMargin + loPage.RightMargin + lnPosX);
                                // Every column gets the same width: the section width minus 20 per
                                // column, both margins and the start X, divided by the column
                                // count. Example: width 3000, margins 100 and 100, start X 50 and
                                // 5 columns give (3000 - 350) / 5 = 530.
                                float loFieldWitdh = (loSection.Dimension.Width - (lnIncriX * lnCount + loPage.LeftMargin + loPage.RightMargin + lnPosX)) / lnCount;

                                // The caption row is only built in the section that holds
                                // dynamic_labels.
                                if ((loLabelIni == null && loSection.Description == "Page Header") || (loLabelIni != null && loLabelIni.Parent == loSection))
                                {
                                    //Añadimos los campos como labels
                                    foreach (DataColumn loColumna in loListDataColumns)
                                    {
                                        // Caption prefixes are handled as follows: @@ and @ are
                                        // dropped, a leading * upper-cases the caption and keeps
                                        // the star, and an all-capital caption longer than one
                                        // character is capitalised. Examples: @@Total gives Total,
                                        // *ref gives *REF, and IMPORTE gives Importe.
                                        Variable lóVariableColumna = null;
                                        //en caso que no tengamos caption se pilla el nombre del campo
                                        string lcLablel = !string.IsNullOrEmpty(loColumna.Caption) ? loColumna.Caption : loColumna.ColumnName;

                                        //Alineamos a izquierda
                                        TextAlign loAlign = _GetFieldAlign(loColumna.DataType);

                                        //Control de campos de control
                                        if (lcLablel.StartsWith("@@"))
                                        {
                                            lcLablel = lcLablel.Substring(2);
                                        }
                                        else if (lcLablel.StartsWith("@"))
                                        {
                                            lcLablel = lcLablel.Substring(1);
                                        }
                                        else if (lcLablel.StartsWith("*"))
                                        {
                                            lcLablel = lcLablel.ToUpper();
                                        }
                                        else if (lcLablel.Length > 1 && lcLablel == lcLablel.ToUpper())
                                        {
                                            //Todo el testo en mayúsculas, solo el primera letra la ponemos en mayúsuclas y el testo en minúsculas
                                            lcLablel = string.Format("{0}{1}", lcLablel.Substring(0, 1).ToUpper(), lcLablel.Substring(1).ToLower());
                                        }

                                        // Captions are literal variables named
                                        // label_dinamyc_<column>; _TrataCSV finds a column's
                                        // caption through that name.
                                        lóVariableColumna = _AddVariable(lcLablel, toReport.AttributeCanvas, true, 8);
                                        lóVariableColumna.Name = string.Format("label_dinamyc_{0}", loColumna.ColumnName.ToLower());
                                        // The height is the larger of the measured height and the
                                        // placeholder's height.
                                        lóVariableColumna.Dimension = new SizeF(loFieldWitdh, Math.Max(lóVariableColumna.Dimension.Height, loLabelIni.Dimension.Height));
                                        lóVariableColumna.TextStyle.Alignment = loAlign;
                                        if (loLabelIni is Textbox)
                                        {
                                            lóVariableColumna.TextStyle.VerticalAlignment = ((Textbox)loLabelIni).TextStyle.VerticalAlignment;
                                        }

                                        //Actualizamos los toSections del Campo
                                        if (lnSectionWidthReal >= lnZ + lóVariableColumna.Dimension.Width + lnIncriX)
                                        {
                                            // lnZ adds only widths, while the test also includes
                                            // one 20-unit gap. A caption that would pass the
                                            // usable width starts a new row 50 units lower. With
                                            // widths of 530 and a usable width of 2750 all five
                                            // fit, at X 50, 600, 1150, 1700 and 2250.
                                            lnZ += lóVariableColumna.Dimension.Width;
                                        }
                                        else
                                        {
                                            lnX = lnPosX;
                                            lnZ = 0;
                                            lnNumberBack++;
                                        }

                                        if (loColumna.DataType == typeof(decimal) || loColumna.DataType == typeof(int) || loColumna.DataType == typeof(float))
                                        {
                                            lóVariableColumna.TextStyle.Alignment = TextAlign.Right;
                                        }

                                        // The caption takes the text size of dynamic_labels,
                                        // replacing the 8 used for measuring.
                                        lóVariableColumna.TextStyle.Size = lnAuxSize;

                                        loSection.Children.Add(lóVariableColumna);
                                        if (!toListObjetos.ContainsKey(lóVariableColumna.Name))
                                        {
                                            toListObjetos.Add(lóVariableColumna.Name, lóVariableColumna);
                                        }
                                        //Situamos el campo dinámico
                                        lóVariableColumna.Location = new PointF(lnX, lnY + (lnIncri * lnNumberBack));
                                        lnX += lóVariableColumna.Dimension.Width + lnIncriX;
                                    }

                                    //Ajustamos la altura de la cabecera a las filas de labels
                                    float lcNewSectionHeight = lnY + (lnIncri * (lnNumberBack + 1)) + 20;
                                    // The header grows to the start Y plus 50 per row plus 20 and
                                    // never shrinks.
                                    if (loSection.Dimension.Height < lcNewSectionHeight)
                                    {
                                        loSection.Dimension = new SizeF(loSection.Dimension.Width, lcNewSectionHeight);
                                    }
                                }

                                break;
                            case SectionType.Detail: //Cuerpo

                                lnPosX = loFieldIni.Location.X;
                                var lnnAuxY = loFieldIni.Location.Y;
                                float lnAuxX = lnPosX;
                                float lnSectionWidthRealDetail = loSection.Dimension.Width - (loPage.LeftMargin + loPage.RightMargin + lnPosX);
                                float lnFieldWitdhDetail = (loSection.Dimension.Width - (lnIncriX * lnCount + loPage.LeftMargin + loPage.RightMargin + lnPosX)) / lnCount;

                                //Creamos los campos de los datos
                                foreach (DataColumn loColumna in loListDataColumns)
                                {
                                    Variable loVariableColumna = null;

                                    //Alineamos a izquierda
                                    TextAlign loAlign = _GetFieldAlign(loColumna.DataType);

                                    //Creamos los campos de los datos
                                    string lcCadena;
                                    if (loColumna.DataType == typeof(bool))
                                    {
                                        lcCadena = string.Format("{0}.[{1}] ? \"Sí\" : \"No\" ", lcDataObject, loColumna.ColumnName);
                                    }
                                    else
                                    {
                                        // Column names are always bracketed, so names with spaces
                                        // stay valid references, for example [ventas].[precio
                                        // neto].
                                        lcCadena = string.Format("{0}.[{1}]", lcDataObject, loColumna.ColumnName);
                                    }
                                    // Data fields are created with the rounded font size of
                                    // dynamic_fields, then get the width computed above.
                                    loVariableColumna = _AddVariable(loColumna.ColumnName, lcCadena, toReport.AttributeCanvas, false, loSchema, _GetSize(loFieldIni), loAlign);
                                    loVariableColumna.Dimension = new SizeF(lnFieldWitdhDetail, loVariableColumna.Dimension.Height);

                                    //Actualizamos los toSections del Campo
                                    if (lnSectionWidthRealDetail >= lnZ + loVariableColumna.Dimension.Width + lnIncriX)
                                    {
                                        lnZ += loVariableColumna.Dimension.Width;
                                    }
                                    else
                                    {
                                        lnAuxX = lnPosX;
                                        lnZ = 0;
                                        lnNumberBack++;
                                    }
                                    loVariableColumna.Parent = loSection;

                                    //Aplicamos cambios(si necesario)
                                    if (loColumna.DataType == typeof(int) || loColumna.DataType == typeof(float))
                                    {
                                        loVariableColumna.TextStyle.Alignment = TextAlign.Right;
                                    }

                                    // The exact size from the first text attribute of
                                    // dynamic_fields replaces the rounded size used for measuring.
                                    loVariableColumna.TextStyle.Size = lnPlusPerColumn;
                                    // Column properties are applied before _SetBold and
                                    // _SetColors. A ConditionalFormating property therefore stops
                                    // _SetBold, which only acts on variables without conditional
                                    // formatting, and becomes the else branch of any colour rules.
                                    _ApplyPropierties(loColumna, ref loVariableColumna);
                                    loSection.Children.Add(loVariableColumna);
                                    if (!toListObjetos.ContainsKey(loVariableColumna.Name))
                                    {
                                        toListObjetos.Add(loVariableColumna.Name, loVariableColumna);
                                    }
                                    //Situamos el campo dinámico
                                    loVariableColumna.Location = new PointF(lnAuxX, lnnAuxY + (lnIncri * lnNumberBack));
                                    lnAuxX += loVariableColumna.Dimension.Width + lnIncriX;

                                    if (loColumna.DataType == typeof(decimal) || loColumna.DataType == typeof(int) || loColumna.DataType == typeof(float))
                                    {
                                        loVariableColumna.TextStyle.Alignment = TextAlign.Right;
                                    }

                                    if (lbBoldConditions)
                                    {
                                        _SetBold(loVariableColumna, lcDataObject);
                                    }

                                    //Comprueba los colors en función de la tablas de colores
                                    if (!_Report._IsExportCSV)
                                    {
                                        // No colour variants are made for CSV exports.
                                        _SetColors(loColumna.ColumnName, ref loVariableColumna, toListToAdd, toReport);
                                    }
                                }

                                var lnNewHeightVariable = lnnAuxY + (lnIncri * (lnNumberBack + 1)) + 20;
                                if (loSection.Dimension.Height < lnNewHeightVariable)
                                {
                                    loSection.Dimension = new SizeF(loSection.Dimension.Width, lnNewHeightVariable);
                                }
                                break;
                        }

                    }
                }
                // The placeholders stay in the report but are hidden once the real fields exist.
                loFieldIni.Visible = false;
                loLabelIni.Visible = false;
            }
        }

        /// <summary>
        /// FUNCIÓN PARA RECUPERAR LOS DATOS
        /// </summary>
        /// <param name="loFieldIni"></param>
        /// <param name="loTitleIni"></param>
        /// <param name="loSchema"></param>
        /// <returns></returns>
        private List<System.Data.DataColumn> _GetColumnsToBuild(DataTable toReportData, Dictionary<string, IElement> toListObjetos)
        {
            string lcName;
            List<DataColumn> loListDataColumns = new List<DataColumn>();

            foreach (DataColumn loColumn in toReportData.Columns)
            {

                lcName = loColumn.ColumnName.ToLower();

                // Example: of the columns Importe, talla, importe_backcolor, bold and Cliente with
                // Visible = false, only Importe is kept, provided no element is named importe. A
                // NoBuild property that converts to true also drops a column.
                if (!_ListNotAllowedAutomaticColumns.Contains(lcName) && !_ListNotAllowedAutomaticEspecialColumns.Contains(lcName) &&
                    !toListObjetos.ContainsKey(lcName) && !_RemoveColumnsDivisa(lcName) && !lcName.Contains("_backcolor") && !lcName.Contains("_forecolor"))
                {
                    //Comprobaciones especificas Spa: Si está en modo autómatico, buscamos si  existe la propiedad Visible ..
                    //Comprobaciones especificas Spa: - y si existe la propiedad , la comprobamos..
                    //Comprobaciones especificas Spa: - si la propiedad visible existe y tiene valor falso el campo no se añadira..
                    //Comprobaciones especificas Spa: - los campos q no estan ordenado por label tiene la propiedad visible false..
                    //Comprobaciones especificas Spa: - tambien se comprueba q exista una propidad NoBuild.. si existe en una podra siempre añadir campos. y añadira el campo donde esta colocado..
                    if (!loColumn.ExtendedProperties.Contains("Visible") || (loColumn.ExtendedProperties.Contains("Visible") && Convert.ToBoolean(loColumn.ExtendedProperties["Visible"])))
                    {
                        if (!loColumn.ExtendedProperties.Contains("NoBuild") || (loColumn.ExtendedProperties.Contains("NoBuild") && !Convert.ToBoolean(loColumn.ExtendedProperties["NoBuild"])))
                        {
                            loListDataColumns.Add(loColumn);
                        }
                    }
                }
            }
            return loListDataColumns;
        }


        /// <summary>
        /// ASIGNACIÓN DE PROPIEDADES EXTERNAS A LAS VARIABLES DIRECTAMENTE
        /// </summary>
        /// <param name="loColumn"></param>
        /// <param name="loColumna"></param>
        private void _ApplyPropierties(DataColumn loColumn, ref Variable loColumna)
        {
            bool lbBold = false;
            // The ConditionalFormating property replaces any existing conditional formatting.
            // TextStyleBold sets bold only when it parses as true; any other value, including
            // unparseable text, clears bold.
            if (loColumn.ExtendedProperties.Contains("ConditionalFormating"))
            {
                loColumna.ConditionalFormatting = System.Convert.ToString(loColumn.ExtendedProperties["ConditionalFormating"]);
            }
            if (loColumn.ExtendedProperties.Contains("TextStyleBold"))
            {
                loColumna.TextStyle.Bold = bool.TryParse(System.Convert.ToString(loColumn.ExtendedProperties["TextStyleBold"]), out lbBold) ? lbBold : false;
            }
        }

        /// <summary>
        /// FUNCIÓN AUXILIAR PARA COGER EL TAMAÑO DE PARAMETRE
        /// </summary>
        /// <param name="loFieldIni"></param>
        /// <returns></returns>
        private int _GetSize(IElement loFieldIni)
        {
            int lnSize = 8;

            // Only a Textbox supplies a size, and other elements use 8. Convert.ToInt32 rounds a
            // fractional size to the nearest integer with ties to even, so 8.5 becomes 8.
            if (loFieldIni is Textbox)
            {
                lnSize = System.Convert.ToInt32(((Textbox)loFieldIni).TextStyle.Font.Size);
            }

            return lnSize;
        }

        /// <summary>
        /// Método que establece los filtros del informe
        /// </summary>
        /// <param name="report">Objeto Report que representa las propiedades del informe</param>
        private void _SetFilters(Sage.Reporting.Model.IReport report, Dictionary<string, IElement> toListObjetos)
        {
            Variable loVariable;
            int lnRows, lnCol, lnMaxLen = 0, lnRow = 0, lnParcial = 0, lnValues = 0;
            float lnY, lnX, lnZ, lnIncri = 50, lnIncriX = 20, lnZ1 = 0, lnZ2 = 0, lnZ3 = 0, lnLabelWidth = 0;
            float[] laSizes;
            List<object>[] laVariables;
            bool loIndicator = true;

            //Controlamos la existencia del elemento
            if (toListObjetos.ContainsKey("filtros"))
            {
                // Lays out every Normal filter as a label <key>: followed by its value, under the
                // filtros Textbox and in up to three column pairs across its width.
                Textbox loVariableOriFiltros = (Textbox)toListObjetos["filtros"];
                // The placeholder itself is always hidden. A width over 2500 gives three columns,
                // over 1000 gives two, and anything else one; example 1200 gives two.
                loVariableOriFiltros.Visible = false;

                //Determinamos el número de columnas posibles
                lnCol = (loVariableOriFiltros.Dimension.Width > 2500) ? 3 : ((loVariableOriFiltros.Dimension.Width > 1000) ? 2 : 1);

                //Se inicializan aquí para poderlos modificar al crear la sentencia if
                int lnLetterSize = System.Convert.ToInt32(loVariableOriFiltros.TextStyle.Size) - 1;
                // Labels and string values use the placeholder's size minus one, while array
                // values always use 8. Slot 2i holds the labels of column i and slot 2i+1 its
                // values.
                laSizes = new float[lnCol * 2];
                laVariables = new List<object>[lnCol * 2];

                lnY = loVariableOriFiltros.Location.Y;
                lnX = loVariableOriFiltros.Location.X;
                lnIncri = 50;
                lnIncriX = 20;

                for (int i = 0; i < lnCol * 2; i++)
                {
                    laVariables[i] = new List<object>();
                    laSizes[i] = (i == 0) ? lnX : lnIncriX;
                }


                // The shared filter list is reordered in place, so later readers of _Filtros see
                // this order too.
                _SortFiltros();
                //Recuperamos la lista de filtros
                foreach (FilterReport loFilter in _Report._Filtros)
                {
                    // Filters fill a slot until their summed _Lenght would exceed the budget set
                    // by the first filter of the band, then move one column to the right. After
                    // the last column they start a new band in column 0 with a new budget. Example
                    // with two columns: lengths 10, 5, 3, 4 put 10 in column 0, 5 and 3 in column
                    // 1, and 4 back in column 0 with budget 4.
                    if (loFilter._TypeFilter == FilterReportBase.TypeFilter.Normal)
                    {
                        //Controlamos si se ha de cambiar de fila
                        if (lnParcial == 0 || lnParcial + loFilter._Lenght > lnMaxLen)
                        {
                            if (lnParcial == 0 || (lnRow + 2) >= (lnCol * 2))
                            {
                                lnMaxLen = loFilter._Lenght;
                                lnRow = 0;
                            }
                            else
                            {
                                //Añadimos el valor en la misma fila
                                lnRow += 2;
                            }

                            lnParcial = 0;
                        }

                        lnParcial += loFilter._Lenght;

                        //Añadimos el campo
                        Variable loVariableFiltro = _AddVariable(string.Format("{0}: ", loFilter._Key), report.AttributeCanvas, true, lnLetterSize);

                        //Se añade el campo de la izquierda, pero se comprueba que no sea el ancho máximo. En este caso se extiende el ancho máximo.
                        laVariables[lnRow].Add(loVariableFiltro);

                        // lnLabelWidth ends as the widest label over all filters plus 5, and every
                        // value column starts that far to the right of its label column.
                        if (lnLabelWidth < loVariableFiltro.Dimension.Width + 5)
                        {
                            lnLabelWidth = loVariableFiltro.Dimension.Width + 5;
                        }

                        if (laSizes[lnRow] < loVariableFiltro.Dimension.Width)
                        {
                            laSizes[lnRow] = loVariableFiltro.Dimension.Width;
                        }

                        if (loFilter._TypeValueFilter == FilterReportBase.TypeValueFilter.String)
                        {
                            //Añadimos el valor
                            loVariable = _AddVariable(loFilter._Value, report.AttributeCanvas, false, lnLetterSize);

                            //Se añade el campo de la derecha, pero se comprueba que no sea el ancho máximo. En este caso se extiende el ancho máximo.
                            laVariables[lnRow + 1].Add(loVariable);
                            if (laSizes[lnRow + 1] < loVariable.Dimension.Width)
                            {
                                laSizes[lnRow + 1] = loVariable.Dimension.Width;
                            }
                        }
                        else if (loFilter._TypeValueFilter == FilterReportBase.TypeValueFilter.Array)
                        {
                            // An array shows one value per line. From the second value on, an
                            // empty spacer is added to the label slot, so the next filter's label
                            // lines up with the line after the last value.
                            int i = 0;
                            foreach (string lcValue in loFilter._Values)
                            {
                                //Añadimos el valor
                                loVariable = _AddVariable(lcValue, report.AttributeCanvas, false, 8);

                                //Se añade el campo de la derecha, pero se comprueba que no sea el ancho máximo. En este caso se extiende el ancho máximo.
                                laVariables[lnRow + 1].Add(loVariable);
                                if (laSizes[lnRow + 1] < loVariable.Dimension.Width)
                                {
                                    laSizes[lnRow + 1] = loVariable.Dimension.Width;
                                }
                                if (i++ > 0)
                                {
                                    loVariableFiltro = _AddVariable(string.Empty, report.AttributeCanvas, false, 8);
                                    laVariables[lnRow].Add(loVariableFiltro);
                                }
                            }
                        }
                    }
                }

                //Establecemos las distintas posiciones y las ajustamos en función del ancho máximo
                lnZ = (loVariableOriFiltros.Dimension.Width / lnCol);
                // lnZ is the width of one column, and the column's right edge lnZ1 clips the texts
                // placed in it.
                lnRows = 0;

                for (int i = 0; i < lnCol; i++)
                {
                    //Situamos cada una de las columnas
                    lnX = loVariableOriFiltros.Location.X + (lnZ * i);
                    lnZ1 = lnX + lnZ;

                    for (int j = 0; j < 2; j++)
                    {
                        //Situamos los campos de la columna i
                        List<object> loLista = laVariables[lnRows];
                        // Labels start at the column's X and values lnLabelWidth to its right,
                        // both a further 20 units in.
                        lnX = (j == 0) ? lnX : lnX + lnLabelWidth;
                        lnValues = 0;
                        foreach (Variable loVariableFiltro in loLista)
                        {
                            // Spacers have an empty expression. They are not placed but still
                            // advance the line index, and lines are 50 units apart.
                            if (!string.IsNullOrEmpty(loVariableFiltro.Expression)) //Variables sin expressiones, son variables ficticas, para dejar espacio entre medias
                            {
                                loVariableFiltro.Location = new PointF(lnX + lnIncriX, lnY + (lnIncri * lnValues));

                                //Controlamos el texto, por que quede en la sección
                                lnZ3 = loVariableFiltro.Location.X + loVariableFiltro.Dimension.Width;
                                // A text crossing the column's right edge is shortened by the
                                // overflow, or set to 10 units wide when the overflow is at least
                                // its width, and stops growing. Example: right edge at 600 and a
                                // label at X 20 that is 700 wide give an overflow of 120 and a new
                                // width of 580.
                                if (lnZ3 > lnZ1)
                                {
                                    lnZ2 = lnZ3 - lnZ1;

                                    if (loVariableFiltro.Dimension.Width > lnZ2)
                                    {
                                        //Acortamos el tamaño
                                        loVariableFiltro.Dimension = new SizeF(loVariableFiltro.Dimension.Width - lnZ2, loVariableFiltro.Dimension.Height);
                                        loVariableFiltro.AutoGrow = false;
                                    }
                                    else
                                    {
                                        //Acortamos el tamaño
                                        loVariableFiltro.Dimension = new SizeF(10, loVariableFiltro.Dimension.Height);
                                        loVariableFiltro.AutoGrow = false;
                                    }
                                }
                                loIndicator = false;
                                loVariableOriFiltros.Parent.Children.Add(loVariableFiltro);
                            }
                            lnValues++;
                        }

                        lnRows++;
                    }
                }

                // When no filter was placed, the section holding the placeholder shrinks by the
                // placeholder's height.
                if (loIndicator && loVariableOriFiltros.Parent != null)
                {
                    loVariableOriFiltros.Parent.Dimension = new SizeF(loVariableOriFiltros.Parent.Dimension.Width, loVariableOriFiltros.Parent.Dimension.Height - loVariableOriFiltros.Dimension.Height);
                }
            }
        }

        private void _SortFiltros()
        {
            //Ordenación de la lista
            for (int i = 0; i < _Report._Filtros.Count; i++)
            {
                // Bubble pass over _Report._Filtros that swaps a neighbouring pair only when
                // CompareTo returns exactly 2. Any other result, whether negative, zero or 1,
                // leaves the pair in place.
                for (int j = 0; j < _Report._Filtros.Count - i; j++)
                {
                    if (j + 1 < _Report._Filtros.Count)
                    {
                        FilterReportBase loA = _Report._Filtros[j];
                        FilterReportBase loB = _Report._Filtros[j + 1];
                        if (loA.CompareTo(loB) == 2)
                        {
                            //Cambiamos de posición
                            FilterReportBase loOri = _Report._Filtros[j];
                            _Report._Filtros[j] = loB;
                            _Report._Filtros[j + 1] = loOri;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// METODO PARA DUPLICAR UNA VARIABLE
        /// </summary>
        /// <param name="loVariableOri">Variable a clonar</param>
        /// <returns>Variable nueva</returns>
        private Variable _CloneVariable(Variable loVariableOri)
        {
            // Copies the expression, growth and wrapping settings, an independent clone of the
            // text style, the size, position, parent and visibility. Name, Background and
            // ConditionalFormatting are not copied, and _SetColors sets the ones it needs. The
            // copy is not added to Parent.Children here.
            Variable loVariable = new Variable();

            loVariable.Expression = loVariableOri.Expression;
            loVariable.AutoGrow = loVariableOri.AutoGrow;
            loVariable.WordWrap = loVariableOri.WordWrap;
            loVariable.Expression = loVariableOri.Expression;
            // The style is cloned, so changing the copy's colour leaves the original's text style
            // untouched.
            loVariable.TextStyle = (ITextStyle)((ICloneable)loVariableOri.TextStyle).Clone();

            loVariable.Dimension = loVariableOri.Dimension;
            loVariable.Location = loVariableOri.Location;
            loVariable.Parent = loVariableOri.Parent;
            loVariable.Visible = loVariableOri.Visible;

            return loVariable;
        }

        /// <summary>
        /// MÉTODOS AUXILIARS PARA LA CREACIÓN DE EXPRESIONES SIMPLES REPORTBUILD
        /// </summary>
        /// <param name="tcText"></param>
        /// <param name="tlBold"></param>
        /// <param name="tnFontSize"></param>
        /// <returns></returns>
        private Variable _AddVariable(string tcText, Sage.Designer.Model.ICanvas toCanvas, bool tlBold = false, int tnFontSize = 8)
        {
            var loRes = new Variable();
            loRes.Expression = string.Empty;

            // Empty text gives a spacer variable with an empty expression and default size, which
            // _SetFilters skips because of that empty expression. Otherwise the text becomes a
            // quoted literal, for example Cliente: becomes "Cliente: ", sized to the measured text
            // in Verdana.
            if (!string.IsNullOrEmpty(tcText))
            {
                loRes.AutoGrow = true;
                loRes.WordWrap = true;
                loRes.TextStyle.Bold = tlBold;
                loRes.Expression = string.Format("\"{0}\"", tcText);
                loRes.TextStyle.Alignment = TextAlign.Left;
                loRes.TextStyle.Size = tnFontSize;
                loRes.TextStyle.FontName = "Verdana";
                loRes.Dimension = Utils.MeasureString(tcText, loRes.TextStyle, toCanvas);
            }

            return loRes;
        }
        /// <summary>
        /// MÉTODOS AUXILIARS PARA LA CREACIÓN DE EXPRESIONES SIMPLES REPORTBUILD
        /// </summary>
        /// <param name="tcText"></param>
        /// <param name="tlBold"></param>
        /// <param name="tnFontSize"></param>
        /// <returns></returns>
        private Textbox _AddTextBox(string tcName, string tcText, Sage.Designer.Model.ICanvas toCanvas, bool tlBold = false, string tcCadenaLenght = "", int tnFontSize = 8, TextAlign toTextAlign = TextAlign.Left)
        {
            var loRes = new Textbox();

            // Empty text returns an unnamed default Textbox. Otherwise the style is set both on
            // the box and on a single TextFormatting entry whose Length covers the whole text.
            if (!string.IsNullOrEmpty(tcText))
            {
                loRes.Name = tcName;
                loRes.TextStyle.Bold = tlBold;
                loRes.TextStyle.Alignment = toTextAlign;
                loRes.TextStyle.Size = tnFontSize;
                loRes.TextStyle.FontName = "Verdana";
                loRes.Text = loRes.Description = tcText;

                TextFormatting loTextFormatting = new TextFormatting();
                loTextFormatting.TextStyle.Bold = tlBold;
                loTextFormatting.TextStyle.Alignment = toTextAlign;
                loTextFormatting.TextStyle.Size = tnFontSize;
                loTextFormatting.TextStyle.FontName = "Verdana";
                loTextFormatting.Length = tcText.Length;
                loRes.TextAttributes.Attributes.Add(loTextFormatting);
                loRes.TextAttributes.Alignment = toTextAlign;

                // The box is measured on the caption or on tcCadenaLenght, whichever has more
                // characters.
                loRes.Dimension = Utils.MeasureString(tcText.Length > tcCadenaLenght.Length ? tcText : tcCadenaLenght, loRes.TextStyle, toCanvas);
            }

            return loRes;
        }

        /// <summary>
        /// MÉTODOS AUXILIARES PARA LA CREACIÓN DE EXPRESIONES CON TAMAÑO Y LABELS
        /// </summary>
        /// <param name="tcName"></param>
        /// <param name="tcText"></param>
        /// <param name="tcBold"></param>
        /// <param name="tnFontSize"></param>
        /// <param name="toShema"></param>
        /// <returns></returns>
        private Variable _AddVariable(string tcName, string tcText, Sage.Designer.Model.ICanvas toCanvas, bool tlBold = false, ISchema toShema = null, int tnFontSize = 8, TextAlign toTextAlign = TextAlign.Left)
        {
            var loRes = new Variable();

            if (toShema != null)
            {
                // With a schema, the first property of its first object whose name equals tcName
                // exactly, case-sensitively, initialises the variable. The explicit settings below
                // then override name, style and expression.
                foreach (ReportSchemaProperty loItem in toShema.Objects[0].Properties)
                {
                    if (tcName == loItem.Name)
                    {
                        loRes.InitialiseProperties(loItem);
                        break;
                    }
                }
            }

            loRes.Name = tcName;
            loRes.AutoGrow = true;
            loRes.WordWrap = true;
            loRes.TextStyle.Bold = tlBold;
            loRes.Expression = tcText;
            loRes.TextStyle.Alignment = toTextAlign;
            loRes.TextStyle.Size = tnFontSize;
            loRes.TextStyle.FontName = "Verdana";
            loRes.CurrentValue = "W";
            // The width comes from measuring the name, not the expression, unless the name is
            // empty. _BuildTemplate and _BuildDinamicFields overwrite that width afterwards.
            loRes.Dimension = Utils.MeasureString(!string.IsNullOrEmpty(tcName) ? tcName : tcText, loRes.TextStyle, toCanvas);

            return loRes;
        }

        /// <summary>
        /// MÉTODO PARA MANEJAR LOS TAMAÑOS DE LAS VARIABLES
        /// </summary>
        /// <param name="loVariable">Variable en cuestión</param>
        /// <param name="loElements">Elmentos a tratar</param>
        private void _Links(Variable loVariable, List<IElement> loElements)
        {
            // Collects the elements this variable is positioned relative to, root first, then
            // every variable in the same section that is positioned relative to it, recursively.
            // The variable itself is not added.
            _FallElements(loVariable.LinkedPosition, loElements);
            _LinkedElement(loVariable, loElements);
        }

        /// <summary>
        /// MÉTODO PARA CARGAR LOS ELEMENTOS DESDE LOS FICHEROS
        /// </summary>
        /// <param name="toIElement"></param>
        /// <param name="toElements"></param>
        private void _FallElements(IElement toIElement, List<IElement> toElements)
        {
            // Recursing before adding puts the root first: if V links to B and B links to A, a
            // call with B yields [A, B]. Recursion stops at the first link that is not a Variable.
            if (toIElement.LinkedPosition != null && toIElement.LinkedPosition is Variable)
            {
                _FallElements(toIElement.LinkedPosition, toElements);
            }

            toElements.Add(toIElement);
        }

        /// <summary>
        /// MÉTODO PARA CARGAR LOS ELEMENTOS DESDE LOS FICHEROS
        /// </summary>
        /// <param name="toVariable"></param>
        /// <param name="tcElements"></param>
        private void _LinkedElement(Variable toVariable, List<IElement> tcElements)
        {
            foreach (Element loElement in toVariable.Parent.Children)
            {
                // The Contains check keeps an element from being added twice, which also ends the
                // recursion on circular links.
                if (loElement.LinkedPosition != null && loElement.LinkedPosition == toVariable && !(tcElements.Contains(loElement)) && loElement is Variable)
                {
                    tcElements.Add(loElement);
                    _LinkedElement((Variable)loElement, tcElements);
                }
            }
        }

        /// <summary>
        /// MÉTODO PARA DETERMINAR EL TAMAÑO QUE HA DE TENER CADA ELEMENTO
        /// </summary>
        /// <param name="toIElement"></param>
        /// <param name="toElements"></param>
        /// <param name="toRemovedElements"></param>
        private void _Resize(IElement toIElement, List<IElement> toElements, List<IElement> toRemovedElements, List<IElement> toRemovedElementsRel, IElement toIElementForze = null)
        {
            int lnLinkedPositionCount = 0;
            // The hidden variable's width plus the widths of hidden chain members is shared
            // equally among the kept members, whose heights become the hidden variable's height.
            // Example: hidden V 200 wide with chain A 100, B 150 hidden and C 120: 350 is split,
            // so A becomes 275, C becomes 295, and B is marked handled.
            float lnSizeToDistribuir = toIElement.Dimension.Width; //Ancho base

            //Contamos los elementos que no se han de borrar y acumulamos el ancho de los eliminados
            foreach (IElement loAuxIElement in toElements)
            {
                if (!(toRemovedElements.Contains(loAuxIElement)))
                {
                    lnLinkedPositionCount++;
                }
                else
                {
                    lnSizeToDistribuir = lnSizeToDistribuir + loAuxIElement.Dimension.Width;

                    //Añadimos el elemento
                    if (!(toRemovedElementsRel.Contains(loAuxIElement)))
                    {
                        toRemovedElementsRel.Add(loAuxIElement);
                    }
                }
            }

            //Distribuimos
            if (toIElementForze == null)
            {
                if (lnLinkedPositionCount > 0)
                {
                    foreach (IElement loElement in toElements)
                    {
                        if (!(toRemovedElements.Contains(loElement)))
                        {
                            loElement.Dimension = new SizeF(loElement.Dimension.Width + lnSizeToDistribuir / lnLinkedPositionCount, toIElement.Dimension.Height);
                        }
                    }
                }
            }
            else
            {
                // With a forced element, that element alone receives the whole width, even when it
                // is not in the chain, and the chain members keep their sizes.
                toIElementForze.Dimension = new SizeF(toIElementForze.Dimension.Width + lnSizeToDistribuir, toIElementForze.Dimension.Height);
            }

        }

        /// <summary>
        /// METODO PARA REFRESCAR LAS VARIABLES DE CONTROL DEL PROVIDER
        /// </summary>
        private void _Refresh()
        {
            _oReport = null;
            _oReportFields = null;
            _oSchema = null;
            _oRowReader = null;
            // Clearing these four caches makes the next _Report, GetFields, GetSchema and Run
            // calls rebuild them. The forced garbage collection lets the dropped table and reader
            // be reclaimed at once, while the library list from GetLibraries is kept.
            GC.Collect();
        }

        #endregion

        #region    INTERFASES PARA EL DESARROLLO DEL PROVIDER CON SAGE.REPORTS
        /// <summary>
        /// MÉTODO PARA OBTENER EL SERVICIO (SIRVE PARA HABILITAR EL SERVICIO DE EVENTOS, CAMPOS Y LIBRERIAS)
        /// </summary>
        /// <param name="serviceType"></param>
        /// <returns></returns>
        public object GetService(Type serviceType)
        {
            // Returns this provider for each of the six listed service interfaces and null for any
            // other type.
            if (serviceType != typeof(IServiceProvider) && serviceType != typeof(IReportExpressionFieldsService) &&
              serviceType != typeof(IReportEventHandlerService) && serviceType != typeof(IReportExpressionLibrariesService)
              && serviceType != typeof(IReportConfigurationService) && serviceType != typeof(IMenuConfiguration))
            {
                return null;
            }

            return this;
        }

        public void AfterSaveReport(IReport report)
        {
            // Acts only for reports of this provider that have a report file. lcFicheroDestino is
            // the path of the customised copy, and _cFileName is the file just saved, as recorded
            // by BeforeSaveReport.
            if (report.DataProvider == PROVIDER_NAME && !string.IsNullOrEmpty(_Report._ReportFile))
            {
                string lcFicheroDestino = _Report._Path._GetPathFicheroPersonalizado();
                if (!string.IsNullOrEmpty(_Report._ReportFile))
                {
                    // For a read-only report whose saved file differs from the destination, a file
                    // under the server's base report folder is copied over the destination, using
                    // a case-insensitive substring check on the path. Any other file asks the
                    // user: yes replaces the destination by moving the saved file there, and no
                    // deletes the saved file.
                    if (_Report._Path._ReadOnly)
                    {
                        //El nombre temporal no es el mismo que el destino, hay que migrarlo movndolo
                        if (_cFileName != lcFicheroDestino && !string.IsNullOrEmpty(_Report._Path._PathServer))
                        {
                            //Si el fichero que estamos salvando es el de la carpeta de informes del servidor se copia al destino
                            if (_cFileName.ToLower().Contains(Path.Combine(_Report._Path._PathServer, _Report._Path._BaseReportStoredPath).ToLower()))
                            {
                                File.Copy(_cFileName, lcFicheroDestino, true);
                            }
                            else
                            {
                                if (MessageBox.Show(string.Format("El fichero se guardará y renombrará,  con los datos predeterminados {0} ¿Desea continuar?", Environment.NewLine), "Información",
                                   MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                                {
                                    //Movemos el temporal al destino
                                    if (File.Exists(lcFicheroDestino))
                                    {
                                        File.Delete(lcFicheroDestino);
                                    }
                                    File.Move(_cFileName, lcFicheroDestino);//Movemos el temporal

                                }
                                else
                                {
                                    File.Delete(_cFileName);
                                }
                            }
                        }
                    }
                    else
                    {
                        // For a writable report, the saved file is copied only when no customised
                        // copy exists yet, so an existing one is never overwritten.
                        if (!File.Exists(lcFicheroDestino))
                        {
                            File.Copy(_cFileName, lcFicheroDestino);
                        }
                    }
                }

            }
        }

        /// <summary>
        /// MÉTODO QUE CONTROLA ANTES DE SAVAR
        /// </summary>
        /// <param name="report"></param>
        /// <param name="filename"></param>
        /// <returns></returns>
        public bool BeforeSaveReport(IReport report, string filename)
        {
            if (report.DataProvider == PROVIDER_NAME)
            {
                // Records the target file for AfterSaveReport. The method always returns true, so
                // it never cancels a save.
                _cFileName = filename;

                if (_Report._Path._ReadOnly)
                {
                    // Read-only reports are saved with only the data-object lock.
                    report.Flags = ReportFlags.DataObjectReadOnly; //No deja borrar ni modificar datos
                }
            }

            return true;
        }

        private ReportsDataFields _oReportFields;
        /// <summary>
        /// MÉTODO QUE RETORNA LOS DATOS DE LAS TABLAS PARA FILTRAR ETC...
        /// </summary>
        /// <returns></returns>
        public IDataFields GetFields()
        {
            // Built once from the current Report and reused until _Refresh clears it.
            if (_oReportFields == null)
            {
                _oReportFields = new ReportsDataFields(_Report);
            }
            return _oReportFields.GetFields();
        }

        Type[] _oListTypesLibraries;
        /// <summary>
        /// MÉTODO QUE RETORNA EL CONJUNTO DE LIBRERIAS TIPOS LIBRERIA
        /// </summary>
        /// <returns></returns>
        public Type[] GetLibraries()
        {
            // Built once and not cleared by _Refresh. Funciones always comes first, followed by
            // every type from each DLL matching brinoria.reports.*.dll in the folder of this data
            // source's registered file. A DLL that fails to load or to list its types is skipped
            // without error.
            if (_oListTypesLibraries == null)
            {
                //Por defecto cargamos las funciones de la propia librería
                List<Type> loList = new List<Type>();
                loList.Add(typeof(Funciones));
                //Miramos si hay mas dlls en base a algún configurador, si no. no hará nada
                //Este código ha de estar aquí por temas de LOAD del provider.
                if (DataSourceRegistry.Current.Contains(ReportDataProvider.PROVIDER_NAME))
                {
                    foreach (RegisteredDataSource lItem in DataSourceRegistry.Current.Registered)
                    {
                        if (lItem.Name == ReportDataProvider.PROVIDER_NAME)
                        {
                            FileInfo loFileName = new FileInfo(lItem.Filename);
                            foreach (FileInfo loFile in loFileName.Directory.GetFiles("brinoria.reports.*.dll"))
                            {
                                try
                                {
                                    //Cargamos la librería
                                    System.Reflection.Assembly loAssembly = System.Reflection.Assembly.LoadFile(loFile.FullName);
                                    if (loAssembly != null)
                                    {
                                        //Añadimos los tipos de la librería
                                        foreach (Type item in loAssembly.GetTypes())
                                        {
                                            loList.Add(item);
                                        }
                                    }
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }

                    }
                }

                _oListTypesLibraries = loList.ToArray();
            }

            return _oListTypesLibraries;
        }
        #endregion

        #region MÉTODOS PARA EL ADAPTER PROVIDER
        /// <summary>
        /// Los atributos de la consulta
        /// </summary>
        IAttributes _oAttributes;
        /// <summary>
        /// Obtiene y establece los atributos de la consulta
        /// </summary>
        public IAttributes Attributes
        {
            get { return _oAttributes; }
            set { _oAttributes = value; }
        }

        /// <summary>
        /// Información del Schema
        /// </summary>
        ReportSchema _oSchema;

        /// <summary>
        /// Metodo que retorna la información del Schema
        /// </summary>
        /// <param name="queryAttributes"></param>
        /// <returns></returns>
        public ISchema GetSchema(IAttributes queryAttributes)
        {
            // Built once from the table with the attributes of the first call. Later calls return
            // the cached schema even when they pass other attributes, until _Refresh clears it.
            if (_oSchema == null)
            {
                _oSchema = new ReportSchema(_Report._ReportData);
                _oSchema.Load(this, queryAttributes);
            }

            return _oSchema;
        }

        /// <summary>
        /// Metodo que valida la query
        /// </summary>
        /// <param name="query"></param>
        public void Validate(IQuery query)
        {
            //Nothing To do
        }

        ReportRowReader _oRowReader;

        /// <summary>
        /// Método para Cancelar
        /// </summary>
        public void Cancel()
        {
            // Closes the reader created by the latest Run.
            _oRowReader.Close();
        }

        /// <summary>
        /// Metodo que retorna las capacidades del provider
        /// </summary>
        public IDataProviderCapabilities Capabilities
        {
            get
            {
                // A new capabilities object is returned on every access.
                return new ReportDataProviderCapabilities();
            }
        }

        /// <summary>
        /// Metodo que retorna la configuración del Provider
        /// </summary>
        public object Configuration
        {
            get
            {
                // Every read returns a new empty object, and writes are ignored.
                return new object();
            }
            set
            {
            }
        }

        public IMenuItem[] GetAdditionalMenuItems(MenuType menu)
        {
            // CustomMenuItems._CreaMenus is called for the current report, and the engine always
            // receives an empty item list from this method.
            CustomMenuItems._CreaMenus(_Report);
            return new IMenuItem[] { };
        }

        public string GetDefaultReport(ReportType type)
        {
            // Path.ChangeExtension yields Nuevo followed by a dot and the report type's name.
            return Path.ChangeExtension("Nuevo", "." + type.ToString());
        }

        public string GetFilePath(PathType type, PathOperation operation, object operationArgument)
        {
            return OnGetFilePath(type, operation, operationArgument);
        }

        private IReportTypeGroup _oReportTypes;

        /// <summary>
        /// MÉTODO PARA OBTENER LOS PROVIDERS
        /// </summary>
        public IReportTypeGroup ReportTypes
        {
            get
            {
                // A null result is not cached, so while the type file is missing every access
                // looks for it again.
                if (_oReportTypes == null)
                {
                    _oReportTypes = OnGetReportTypes();
                }
                return _oReportTypes;
            }
        }

        public bool _HasConfig
        {
            get
            {
                short lnCount;
                // True only when PrinterConfig parses as a short other than 0. Example: 1 or -1
                // give true, while 0 and yes give false.
                return ReportTransferData._Attributes.ContainsKey("PrinterConfig") && short.TryParse(ReportTransferData._GetAttribute("PrinterConfig"), out lnCount) && Convert.ToBoolean(lnCount);
            }
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Método para obtener los tipos de los informes
        /// </summary>
        /// <returns>Devuelve los tipos</returns>
        protected IReportTypeGroup OnGetReportTypes()
        {
            // The type group file sits at a fixed relative path under the server path, and a
            // missing or unreadable file yields null.
            string lccCarpeta = Path.Combine(_Report._Path._PathServer, @"reports\brinoria.reports\base\sage.reports.reporttypes");
            if (File.Exists(lccCarpeta))
            {
                FileSerializer ser = new FileSerializer();
                try
                {
                    return (IReportTypeGroup)ser.LoadFromFile(lccCarpeta);
                }
                catch
                {
                    return null;
                }

            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// MÉTODO PARA TRATAR TIPOS DE LOS DIRECTORIOS
        /// </summary>
        /// <param name="type">Tipo de Directorio</param>
        /// <param name="operation">Operación</param>
        /// <param name="operationArgument">Operation Argument</param>
        /// <returns>Devuelve la ruta del informe</returns>
        protected string OnGetFilePath(PathType type, PathOperation operation, object operationArgument)
        {
            // Without a folder, every path request returns null. PathType.None returns the folder
            // itself, and any other type returns <folder>\<type name>.
            string lcFolder = _Report._Path._PathFolder;

            //Comprobamos si tiene alguna otra ruta
            if (lcFolder != null)
            {
                //Intercambio de ruta
                if (type == PathType.None)
                {
                    return lcFolder;
                }
                return Path.Combine(lcFolder, type.ToString());
            }
            return null;
        }
        #endregion
    }
}
