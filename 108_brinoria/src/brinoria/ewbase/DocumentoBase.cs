/*
 * Gives header-and-lines documents a shared base on top of the maintenance class. The full
 * constructor rejects null data-access objects, builds the in-use lock tracker, runs the
 * subclass's Inicializar, creates the detail object and loads the record when a code is given.
 * Loading locks the record under a key made from a global variable plus the code, and deleting or
 * abandoning releases that lock and resets the code to an empty mask. Printing goes through the
 * nested DocPrintDocument: its _CrearReport gathers filters and asks the document for a DataTable,
 * which by default is built by reflection over properties marked with the nested ReportProperty
 * attribute. _Show_Print then shows an action dialog and copies the user's choices onto that print
 * object before _Print runs it.
 */
using brinoria.interficies;
using brinoria.usuario;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.ewbase.DataAccess.Interfaz;
using brinoria.ewbase.DataAccess.Clases;
using brinoria.ewbase.Clases;
using brinoria.formul;
using brinoria.db;
using brinoria.functions;
using brinoria.reports;
using brinoria.formul.Forms;
using brinoria.@global;
using CallaBex.S50.Addons;
using System.Reflection;
using brinoria.empresa;

namespace brinoria.ewbase
{
    public abstract class DocumentoBase : ewMante, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, IDocumentoBase, IMante
    {
        protected internal bool _lEnUso = false;
        /// <summary>
        /// Lock tracker built by the full constructor from the in-use data access; _EnUso, _Load,
        /// _Bloquear_Documento, _Comprovar_KeyCopy and _Abandonar_Documento all read or change it.
        /// </summary>
        protected internal EnUso _loEnUso = null;
        public brinoria.formul.FormBaseDocumento _oForm = null;
        public FormBase _FormDocumento = null;

        public Type _DetalleDocumentoType = null;
        /// <summary>
        /// Detail object that holds the lines, created in InicializarPrivado from
        /// _DetalleDocumentoType. Because it is dynamic, members such as _Items, _Grid and
        /// _ActualizarAccesoDatos are bound at run time, and a missing member fails only when that
        /// line runs.
        /// </summary>
        protected dynamic detalleDocumento = null;

        /// <summary>
        /// Read once per instance when it is constructed; _Bloquear_Documento passes it to the
        /// tracker only when taking the lock.
        /// </summary>
        protected internal string _lcKeyCopy = Convert.ToString(EW_GLOBAL._GetVariable("wc_keycopy"));
        public string _Mensaje_Error = "";
        /// <summary>
        /// Captured from the static Usuario._This when the instance is constructed, so later access
        /// checks use that user object.
        /// </summary>
        protected internal Usuario _oUsuario = Usuario._This;
        protected internal string _NombreAddon = "";
        /// <summary>
        /// Cached print object. The _DocPrint getter creates it lazily, and _Print clears it after
        /// an accepted dialog so that the next print starts from fresh settings.
        /// </summary>
        protected brinoria.interficies.IDocPrint xok;

        /// <summary>
        /// Reads true only when a tracker exists, it reports the record as in use, and its
        /// _Editando flag is off. Setting it forwards the value to _CambiarBloqueo and does nothing
        /// when there is no tracker.
        /// </summary>
        public bool _EnUso
        {
            get
            {
                return _loEnUso != null && _loEnUso._EnUso && !_loEnUso._Editando;
            }

            set
            {
                if (_loEnUso != null)
                {
                    _loEnUso._CambiarBloqueo(value);
                }
            }
        }

        /// <summary>
        /// Empty text when there is no tracker; otherwise the tracker builds the message, with
        /// "documento" as the noun.
        /// </summary>
        public string _MensajeEnUso
        {
            get
            {
                if (_loEnUso != null)
                {
                    return _loEnUso._MensajeEnUso("documento");
                }
                return "";
            }
        }

        /// <summary>
        /// Access to _Tabla is asked again on every read, so a change in the user's rights shows at
        /// once; either an in-use record or a Denegado or SoloLectura access makes the document
        /// read-only.
        /// </summary>
        public virtual bool _Solo_Lectura
        {
            get
            {
                _TiposAccesosPantalla loAccess = _oUsuario._Acceso(_Tabla, false);
                return _EnUso || loAccess == _TiposAccesosPantalla.Denegado || loAccess == _TiposAccesosPantalla.SoloLectura;
            }
        }

        /// <summary>
        /// The getter never returns null because it creates a DocPrintDocument on demand. A
        /// non-null value given to the setter must be a DocPrintDocument, or the cast throws
        /// InvalidCastException; null empties the cache so the next read builds a new one.
        /// </summary>
        public virtual IDocPrint _DocPrint
        {
            get
            {
                if (xok == null)
                {
                    xok = new DocPrintDocument(this);
                }
                return xok;
            }            
            set
            {
                if (value != null)
                    xok= (DocPrintDocument)value;

                else if (value == null)
                    xok = null;
            }
        }

        public dynamic _Detalle
        {
            get
            {
                return detalleDocumento;
            }
        }

        private string _cReportBase = null;
        public virtual string _ReportBase { get { return _cReportBase; } set { _cReportBase = value; } }

        protected abstract void Inicializar();

        private string empresa = "";
        public string _Empresa { get { return empresa; } set { empresa = value; } }

        private string _cReportTitlePreview = "";
        public virtual string _ReportTitlePreview { get { return _cReportTitlePreview; } set { _cReportTitlePreview = value; } }
        /// <summary>
        /// Computed on every read from today's date and the global custom date format, so it
        /// carries no time part.
        /// </summary>
        string IDocumentoImprimible._Fecha { get { return DateTime.Today.ToString(EW_GLOBAL._CustomFormatDate); } }

        private Type _oTypeLinea = null;
        public Type _TypeLinea { get { return _oTypeLinea; } set { _oTypeLinea = value; } }

        /// <summary>
        /// Builds the report first, then shows the action dialog only when a report name is set and
        /// the data has rows. The stored settings for this report are loaded, the file path is
        /// fixed up, and on OK the dialog's choices are saved and copied onto the print object.
        /// Returns true only in that case.
        /// </summary>
        public virtual Boolean _Show_Print(int tnAbrirEn = 1)
        {
            // Creating the report here also runs the document's data query, so the empty-data
            // check below looks at the rows that would actually print.
            var oVariableGlobal = ((DocPrintDocument)_DocPrint)._CrearReport();
            // Starting value passed by reference; SageReportLoad may replace it with the type
            // stored for this report.
            short lnTipo = 99;

            DocPrintDocument loCurrentPrint = (DocPrintDocument)_DocPrint;
            loCurrentPrint._Path = _NombreAddon;


            string lcFilePath, lcPrinter;
            lcFilePath = lcPrinter = "";

            if (!string.IsNullOrEmpty(_ReportBase) && oVariableGlobal._ReportData != null && oVariableGlobal._ReportData.Rows.Count > 0)
            {
                frmReportAction foFormReportAction = new frmReportAction();
                // The settings key joins the addon name and the report name with a dot; for
                // example "Mod" and "Rep" give "Mod.Rep", and the same key is used when saving on
                // OK.
                _oUsuario.SageReportLoad(string.Format("{0}.{1}", _NombreAddon, _ReportBase), ref lnTipo,ref lcFilePath, ref lcPrinter);

                foFormReportAction._Tipo = lnTipo;
                // When no path was stored, the preview title is used as the file name and is moved
                // to the desktop below.
                if (string.IsNullOrEmpty(lcFilePath) || string.IsNullOrWhiteSpace(lcFilePath))
                {
                    lcFilePath = _ReportTitlePreview;
                }

                lcFilePath = lcFilePath.Trim();

                // The path goes to the desktop when it is the title, has no backslash, or names a
                // folder that does not exist. For example, "C:\Falta\out.pdf" with no C:\Falta is
                // rooted and becomes Desktop\out.pdf, while "sub\x.pdf" with no sub folder is not
                // rooted and becomes Desktop\sub\x.pdf.
                if (lcFilePath == _ReportTitlePreview || !lcFilePath.Contains(@"\") || lcFilePath.Contains(@"\") && !System.IO.Directory.Exists(lcFilePath.Substring(0, lcFilePath.LastIndexOf(@"\"))))
                {
                    lcFilePath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), System.IO.Path.IsPathRooted(lcFilePath) ? System.IO.Path.GetFileName(lcFilePath) : lcFilePath);
                }

                foFormReportAction._UserControlAdicional = loCurrentPrint._UserControlAdicional;
                foFormReportAction._FilePath = lcFilePath;
                foFormReportAction._Printer = lcPrinter;
                foFormReportAction._ShowEditMode = true;
                foFormReportAction._ShowDialog();

                // Only an OK result stores and copies the choices; any other result falls through
                // and returns false without a message.
                if (foFormReportAction.DialogResult == DialogResult.OK)
                {
                    _oUsuario.SageReportSave(string.Format("{0}.{1}", _NombreAddon, _ReportBase), foFormReportAction._Tipo, foFormReportAction._FilePath, foFormReportAction._Printer);
                    if (oVariableGlobal._ReportData.Rows.Count > 0)
                    {
                        loCurrentPrint._Vista_Preliminar = foFormReportAction._Action == Report.ReportAction.preview;
                        loCurrentPrint._Ruta_Fichero = foFormReportAction._FilePath;
                        loCurrentPrint._Numero_Copias = foFormReportAction._PrinterCopies;
                        loCurrentPrint._Printer = foFormReportAction._Printer;
                        // Export is on only for actions that make a file. Edit mode, printer,
                        // email, web, preview and close all leave it off, so xls, xlsx, url, xml,
                        // txt and pdf export.
                        loCurrentPrint._Exportar = !foFormReportAction._EditMode && foFormReportAction._Action != Report.ReportAction.prn && foFormReportAction._Action != Report.ReportAction.Email && foFormReportAction._Action != Report.ReportAction.web && foFormReportAction._Action != Report.ReportAction.preview && foFormReportAction._Action != Report.ReportAction.close;
                        loCurrentPrint._EditMode = foFormReportAction._EditMode;
                        loCurrentPrint._FieldRandomBackColor = foFormReportAction._FieldRandomBackColor;
                        // Pdf is the default; the pdf case and any action not listed in the switch
                        // keep it.
                        DocPrint.eFormato_exportacion teFormato = DocPrint.eFormato_exportacion.Pdf;
                        switch (foFormReportAction._Action)
                        {
                            case Report.ReportAction.xls:
                                teFormato = DocPrint.eFormato_exportacion.Excel;
                                break;
                            case Report.ReportAction.xlsx:
                                teFormato = DocPrint.eFormato_exportacion.Excel_xlsx;
                                break;
                            case Report.ReportAction.url:
                                teFormato = DocPrint.eFormato_exportacion.Html;
                                break;
                            case Report.ReportAction.xml:
                                teFormato = DocPrint.eFormato_exportacion.Xml;
                                break;
                            case Report.ReportAction.txt:
                                teFormato = DocPrint.eFormato_exportacion.txt;
                                break;
                            case Report.ReportAction.pdf:                                
                                break;
                        }
                        loCurrentPrint._Formato_exportacion = teFormato;
                        // Tells _Print that it may run the print object with these settings.
                        return true;
                    }
                    else 
                    {
                        FUNCTIONS._MessageBox("No se puede imprimir un informe vacío", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            else if (oVariableGlobal._ReportData == null ||  oVariableGlobal._ReportData.Rows.Count == 0)
            {
                FUNCTIONS._MessageBox("No se puede imprimir un informe vacío", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                FUNCTIONS._MessageBox("No se ha establecido el fichero del Report", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // Reached on a cancelled dialog, on empty or missing data, or when no report name is
            // set.
            return false;
        }

        /// <summary>
        /// Copies each source entry into the destination and throws DuplicateNameException at the
        /// first key that is already there. Entries copied before that key stay in the destination.
        /// Returns true whenever no exception is thrown.
        /// </summary>
        protected bool _AddValuesToDiccionary(Dictionary<string, object> toFuente, ref Dictionary<string, object> toDestino)
        {
            foreach (KeyValuePair<string, object> loItem in toFuente)
            {
                if (!toDestino.ContainsKey(loItem.Key))
                {
                    toDestino.Add(loItem.Key, loItem.Value);
                }
                else
                {
                    throw new DuplicateNameException("Clave diccionario filtros duplicada: " + loItem.Key);
                }
            }
            return true;
        }

        /// <summary>
        /// Print object for a document. It builds a tabular report from the document's title, name,
        /// filters and data, and prints through the base class's _PrintNET.
        /// </summary>
        public class DocPrintDocument : DocPrint
        {
            /// <summary>
            /// Copied into the report's module path by _CrearReport. _Print sets it to
            /// "addon\addon" before _Show_Print builds the report, and _Show_Print sets it to the
            /// plain addon name after building.
            /// </summary>
            public string _Path = "";

            public DocPrintDocument(IDocumentoImprimible loDocumentoImprimible)
            {
                _Documento = loDocumentoImprimible;
            }

            /// <summary>
            /// Builds the report, then fills the parameter dictionary, the filters from _GetFilters
            /// and the fixed filters, in that order. Data is fetched with the parameter dictionary
            /// only after all of these, so _Obtener_Datos_SageReports can use every parameter.
            /// </summary>
            public override Report _CrearReport()
            {              
                DataTable loDataSource = new DataTable();
                ewbase.Clases.ReportTPV oReport = null;
                List<FilterReportBase> llisFiltros = new List<FilterReportBase>();
                // An empty table stands in until the document's data replaces it; with no
                // document, the report keeps it and an empty filter list.
                oReport = new ewbase.Clases.ReportTPV(_Documento._ReportTitlePreview, _GetReportFileName(), loDataSource, null, null, Report.TipoReport.Tabular);

                //propiedades de visualizacion:
                oReport._ReportTitle = _Documento._ReportTitlePreview;
                oReport._ReportTitlePreview = _Documento._ReportTitlePreview;
                oReport._Name = _Documento._Nombre;
                oReport._FieldNameOnAutosizeForze = "descripcion";

                // The report's path object is cast to ReportModuloPath, so any other path type
                // throws here.
                oReport._PathServer = Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor"));              
                ((ReportModuloPath)oReport._Path)._Modulo = this._Path;

                if (_Documento != null)
                {
                    Dictionary<string, object> ldicParametrosReport = new Dictionary<string, object>();
                    _Configurar_obtencion_filtros(ref ldicParametrosReport);
                    _GetFilters(_Documento, ldicParametrosReport, ref llisFiltros);
                    // The fixed filters are added after those from _GetFilters, so they come last
                    // in the list.
                    _SetDefaultFilters(_Documento, ldicParametrosReport, ref llisFiltros);

                    oReport._ReportData = _Documento._Obtener_Datos_SageReports(ldicParametrosReport);
                    oReport._WorksWithDivisa = _DivisaActiva;
                }

                oReport._Filtros = llisFiltros;
                return oReport;
            }

            /// <summary>
            /// Adds five fixed filters: title, fiscal year, company, print time and page number
            /// "1". The title is the document name, or the preview title when the trimmed name is
            /// empty. The company reads as "code - name", for example "01 - Demo". The subclass
            /// hook runs last.
            /// </summary>
            private void _SetDefaultFilters(IDocumentoImprimible _Documento, Dictionary<string, object> ldicParametrosReport, ref List<FilterReportBase> llisFiltros)
            {
                llisFiltros.Add(new FilterReport("wc_Titulo", string.IsNullOrEmpty(_Documento._Nombre.Trim()) ? _Documento._ReportTitlePreview : _Documento._Nombre));
                llisFiltros.Add(new FilterReport("wc_Ejercicio", DB.Ejercicio_EW));
                // With no current company, both parts are null and the value becomes " - ".
                llisFiltros.Add(new FilterReport("wc_Empresa", string.Format("{0} - {1}", EW_GLOBAL._Empresa?._Codigo.Trim(), EW_GLOBAL._Empresa?._Nombre.Trim())));
                llisFiltros.Add(new FilterReport("wc_FechaImpresion", DateTime.Now.ToString()));
                llisFiltros.Add(new FilterReport("wn_NumeroPagina", "1"));

                _SetDefaultFiltersAfter(_Documento, ldicParametrosReport, ref llisFiltros);
            }

            /// <summary>
            /// Hook for subclasses, empty by default. It runs after the fixed filters, so it can
            /// add to the list or change entries already in it.
            /// </summary>
            protected virtual void _SetDefaultFiltersAfter(IDocumentoImprimible _Documento, Dictionary<string, object> ldicParametrosReport, ref List<FilterReportBase> llisFiltros)
            {                
            }

            /// <summary>
            /// Printing is left to the base class's _PrintNET, which uses the settings _Show_Print
            /// copied onto this object.
            /// </summary>
            public override Boolean _Print()
            {
                return _PrintNET();
            }          
        }

        /// <summary>
        /// Scans this object's public properties for ReportProperty attributes. Each non-null value
        /// becomes a FilterReport keyed by the attribute name and described by its title, with the
        /// value formatted by _FormatValue. When two properties share a name, the one that
        /// reflection returns later is the one kept.
        /// </summary>
        public virtual Dictionary<string, object> _Obtener_Filtros_SageReports(Dictionary<string, object>tdicParametros=null)
        {
            //Creación de los filtros:
            Dictionary<string, object> ldicParametrosReport = new Dictionary<string, object>();
            foreach (PropertyInfo loPropertyInfo in this.GetType().GetProperties())
            {
                foreach (ReportProperty attribute in loPropertyInfo.GetCustomAttributes(typeof(ReportProperty), false))
                {
                    //en la property tenemos el valor de la propiedad
                    Object loValue = loPropertyInfo.GetValue(this, null);
                    if (loValue != null)
                    {
                        string lcName = attribute._Nombre;
                        string lcDescription = attribute._Titulo;

                        //aseguramos que no se repita nunca el filtro, cuando primero ganan los de abajo
                        if (ldicParametrosReport.ContainsKey(lcName))
                        {
                            ldicParametrosReport.Remove(lcName);
                        }
                        FilterReport loParam = new FilterReport(lcName, Convert.ToString(_FormatValue(loValue, attribute._FormatString)));
                        loParam._Description = lcDescription;
                        ldicParametrosReport.Add(lcName, loParam);
                    }
                }
            }
            return ldicParametrosReport;
        }

        /// <summary>
        /// Default report data: one row per detail item, with columns taken from _TypeLinea.
        /// Subclasses override it to build the table from the filter parameters.
        /// </summary>
        public virtual DataTable _Obtener_Datos_SageReports(Dictionary<string, object> tdicParametros = null)
        {
            return _CreaDataTableReports(_TypeLinea, detalleDocumento._Items);
        }
        /// <summary>
        /// Builds columns from the ReportProperty attributes of oType, then one row per element of
        /// toRel, reading the same properties by reflection. Elements must be of oType or a type
        /// derived from it, or GetValue throws.
        /// </summary>
        protected DataTable _CreaDataTableReports(Type oType, dynamic toRel,DataTable toDt=null)
        {
            PropertyInfo[] loPropertyInfo = oType.GetProperties();

            // When a table is given, a copy is extended, so the caller's table is left as it was;
            // columns it already has are kept and not retyped.
            DataTable loDt = toDt != null?toDt.Copy() : new DataTable();
            foreach (PropertyInfo attribute in loPropertyInfo)
            {
                foreach (ReportProperty lAtri in attribute.GetCustomAttributes(typeof(ReportProperty), false))
                {
                    if (!loDt.Columns.Contains(lAtri._Nombre))
                    {
                        DataColumn loDc = loDt.Columns.Add(lAtri._Nombre, _GetType(attribute));
                        loDc.Caption = lAtri._Titulo;
                        if (!string.IsNullOrEmpty(lAtri._FormatString))
                        {
                            // The format string travels with the column under the key "Mascara"
                            // for whatever lays out the report.
                            loDc.ExtendedProperties.Add("Mascara", lAtri._FormatString);
                        }
                    }
                }
            }

            // With no items, a single blank row is added, so the default report data always has at
            // least one row and passes the empty check in _Show_Print.
            if (toRel.Count > 0)
            {
                foreach (Object oRel in toRel)
                {
                    DataRow loDataRow = loDt.NewRow();
                    foreach (PropertyInfo loProperty in loPropertyInfo)
                    {
                        foreach (ReportProperty attribute in loProperty.GetCustomAttributes(typeof(ReportProperty), false))
                        {
                            var Value = _FormatValue(loProperty.GetValue(oRel, null), attribute._FormatString);
                            // Nulls reach here as empty strings from _FormatValue. In a column
                            // that is not text they are stored as DBNull, because an empty string
                            // cannot go into an int or decimal column; for example, a null int?
                            // gives DBNull and a null string gives "".
                            loDataRow[attribute._Nombre] = (Value is string && string.IsNullOrEmpty((string)Value) && loDt.Columns[attribute._Nombre].DataType != typeof(string)) ? DBNull.Value : Value;
                        }
                    }
                    loDt.Rows.Add(loDataRow);
                }
            }
            else
                loDt.Rows.Add(loDt.NewRow());
            return loDt;
        }

        /// <summary>
        /// Produces the value to store in the report table. A DateTime with a format becomes text;
        /// a format that throws is ignored, and the DateTime goes through as is.
        /// </summary>
        protected virtual object _FormatValue(object toValue, string tcFormat)
        {
            // Null becomes an empty string; the report table writes it as DBNull in a column that is
            // not text.
            if (toValue == null)
            {
                toValue = string.Empty;
            }
            else if (!string.IsNullOrEmpty(tcFormat) && toValue is DateTime)
            {
                try
                {
                    toValue = ((DateTime)toValue).ToString(tcFormat);
                }
                catch { }
            }
            return toValue;
        }

        /// <summary>
        /// Column type for a property. Nullable types are unwrapped, so int? becomes int, and
        /// DateTime, plain or nullable, becomes string because _FormatValue may turn dates into
        /// text.
        /// </summary>
        private Type _GetType(System.Reflection.PropertyInfo info)
        {
            Type loType = info.PropertyType;
            if (loType.IsGenericType && loType.GetGenericTypeDefinition() == typeof(Nullable<>))
            {
                loType = loType.GetGenericArguments()[0];
            }

            if (loType == typeof(DateTime))
            {
                loType = typeof(string);
            }
            return loType;
        }

        /// <summary>
        /// Marks a property for reports: _Nombre is the column and filter key, _Titulo the column
        /// caption and filter description, and _FormatString the optional mask used for dates and
        /// stored on the column.
        /// </summary>
        public class ReportProperty : System.Attribute
        {
            private string _cNombre;
            public string _Nombre
            {
                get { return _cNombre; }
                set { _cNombre = value; }
            }

            private string _cFormat ;
            private string _cTitulo;

            public string _Titulo
            {
                get { return _cTitulo; }
                set { _cTitulo = value; }
            }

            public string _FormatString
            {
                get { return _cFormat; }
                set { _cFormat = value; }
            }

            private Type _oType;

            public ReportProperty(string tcNombre, string tcFormat = "", string tcTitulo = "")
            {
                _cNombre = tcNombre;
                _cFormat = tcFormat;
                _cTitulo = tcTitulo;
                _oType = typeof(string);
            }
        }

        /// <summary>
        /// The base class's _dataAccess viewed as IDocumentoBaseDA; the as cast yields null when it
        /// is of another type.
        /// </summary>
        protected brinoria.ewbase.DataAccess.Interfaz.IDocumentoBaseDA _dataAccessDocumentoBase { get { return _dataAccess as brinoria.ewbase.DataAccess.Interfaz.IDocumentoBaseDA; } }

        /// <summary>
        /// Every shorter constructor forwards to the full one, putting new default data-access
        /// objects in place of any it is not given. Without a code, nothing is loaded.
        /// </summary>
        public DocumentoBase()
            : this(null, new brinoria.ewbase.DataAccess.Clases.DocumentoBaseDA(), new brinoria.ewbase.DataAccess.Clases.EnUsoDA())
        {}

        public DocumentoBase(brinoria.ewbase.DataAccess.Interfaz.IDocumentoBaseDA documentobaseDA)
            : this(null, documentobaseDA, new brinoria.ewbase.DataAccess.Clases.EnUsoDA())
        {
        }

        public DocumentoBase(brinoria.ewbase.DataAccess.Interfaz.IEnUsoDA enUsoDA)
            : this(null, new brinoria.ewbase.DataAccess.Clases.DocumentoBaseDA(), enUsoDA)
        {
        }

        public DocumentoBase(brinoria.ewbase.DataAccess.Interfaz.IDocumentoBaseDA documentobaseDA, brinoria.ewbase.DataAccess.Interfaz.IEnUsoDA enUsoDA)
            : this(null, documentobaseDA, enUsoDA)
        {
        }
        
        public DocumentoBase(string tcCodigo)
            : this(tcCodigo, new brinoria.ewbase.DataAccess.Clases.DocumentoBaseDA(), new brinoria.ewbase.DataAccess.Clases.EnUsoDA())
        {
        }

        public DocumentoBase(string tcCodigo, brinoria.ewbase.DataAccess.Interfaz.IDocumentoBaseDA documentobaseDA)
            : this(tcCodigo, documentobaseDA, new brinoria.ewbase.DataAccess.Clases.EnUsoDA())
        {
        }

        public DocumentoBase(string tcCodigo, brinoria.ewbase.DataAccess.Interfaz.IEnUsoDA enUsoDA)
            : this(tcCodigo, new brinoria.ewbase.DataAccess.Clases.DocumentoBaseDA(), enUsoDA)
        {
        }

        /// <summary>
        /// Order matters here. The tracker must exist before InicializarPrivado, and initialization
        /// must finish before _Load, which uses the key fields, the detail object and the tracker.
        /// </summary>
        public DocumentoBase(string tcCodigo, brinoria.ewbase.DataAccess.Interfaz.IDocumentoBaseDA documentobaseDA, brinoria.ewbase.DataAccess.Interfaz.IEnUsoDA enUsoDA) : base(documentobaseDA)
        {
            if (documentobaseDA == null)
            {
                throw new ArgumentNullException("documentobaseDA", "El parámetro de acceso a datos documentobaseDA no puede tener valor null.");
            }

            if (enUsoDA == null)
            {
                throw new ArgumentNullException("enUsoDA", "El parámetro de acceso a datos enUsoDA no puede tener valor null.");
            }

            _loEnUso = new brinoria.ewbase.Clases.EnUso(enUsoDA);
            InicializarPrivado();

            // Both null and empty codes leave the document unloaded, waiting for a code.
            if (!String.IsNullOrEmpty(tcCodigo))
            {
                _Codigo = tcCodigo;
                _Load();
            }
        }
        
        /// <summary>
        /// Creates the form from _FormManteBaseType and wires navigation, this document and the
        /// detail grid to it. It loads the document into the form when a code is set, then blocks
        /// in ShowDialog until the form closes.
        /// </summary>
        public void _ShowDialog()
        {
            _FormMante = Activator.CreateInstance(_FormManteBaseType);
            _FormMante.btNavegacion._Navegacion = this.Navegacion;

            //Inicializar comuns 
            _FormMante.Documento = this;

            //Inicializar general 
            _FormMante._ewMante = this;

            //Inicializar para el Detalle
            detalleDocumento._Grid = _FormMante.mantegridLinies;
            if (!String.IsNullOrWhiteSpace(_Codigo))
            {
                if (_FormMante != null)
                {
                    _FormMante._Cargar_Documento();
                }
            }
            ((FormBaseDocumento)_FormMante).ShowDialog();

        }

        /// <summary>
        /// Non-modal counterpart of _ShowDialog. It also sets the form state to no document and
        /// shows the form before loading, because the call does not block.
        /// </summary>
        public override void _Show()
        {
            _FormMante = Activator.CreateInstance(_FormManteBaseType);
            _FormMante.btNavegacion._Navegacion = Navegacion;

            //Inicializar comuns 
            _FormMante.Documento = this;

            //Inicializar general 
            _FormMante._ewMante = this;

            //Inicializar para el Detalle
            _FormMante._EstadoDocumento = EstadosDocumento.NoHayDocumento;

            detalleDocumento._Grid = _FormMante.mantegridLinies;

            _FormMante._Show();

            if (!String.IsNullOrWhiteSpace(_Codigo))
            {
                if (_FormMante != null)
                {
                    _FormMante._Cargar_Documento();
                }
            }
        }

        /// <summary>
        /// After a successful base delete, releases the lock unless the record is held elsewhere,
        /// calls the _Resta_Numero hook with the current number, then clears the code and waits for
        /// a new one. A failed delete changes nothing.
        /// </summary>
        public virtual Boolean _Delete(string numeroactual)
        {
            Boolean lResultado = base._Delete();

            if (lResultado)
            {
                if (!_EnUso)
                {
                    _Bloquear_Documento(false);
                }

                _Resta_Numero(numeroactual);
                _Codigo = Vaciar_Codigo();

                _Estado = _EstadosMantenimiento.EsperandoCodigo;
            }

            return lResultado;
        }

        /// <summary>
        /// The previous loading flag is saved and restored, so a nested load does not clear an
        /// outer one. While it is set, the error handler shows no message box.
        /// </summary>
        public override void _Load()
        {
            bool loOldIsLoanding = _IsLoading;
            _IsLoading = true;

            base._Load();

            // The tracker's key and type are set before the in-use check, so that the check and
            // the lock refer to this record.
            _Comprovar_KeyCopy();
            if (!_loEnUso._EnUso)
            {
                _Bloquear_Documento(true);
            }

            _Estado = _EstadosMantenimiento.MostrandoRegistro;
            _IsLoading = loOldIsLoanding;
        }

        public override Boolean _Save()
        {
            return base._Save();
        }

        /// <summary>
        /// Returns false when there are no fields or no code is shown, setting a message in the
        /// latter case. Otherwise the data access updates the header fields matched by _Where(),
        /// and a failure copies DB.Error_Message.
        /// </summary>
        public virtual Boolean _Update_Cabecera()
        {
            if (_lisCampos.Count == 0)
            {
                return false;
            }

            if (String.IsNullOrWhiteSpace(_Codigo))
            {
                _Error_Message = "No se está mostrando ningún registro.";
                return false;
            }

            var lResultado = _dataAccessDocumentoBase._Update_Cabecera(this, _lisCampos, _Where());
            if (!lResultado)
            {
                _Error_Message = DB.Error_Message;
            }

            return lResultado;
        }

        /// <summary>
        /// Points the tracker at this document's key and table without taking or releasing any
        /// lock.
        /// </summary>
        public virtual void _Comprovar_KeyCopy()
        {
            _loEnUso._Clave = _Obtener_Clave_Documento();
            _loEnUso._Tipo = _Tabla;
        }

        /// <summary>
        /// Does nothing when there is no code. Taking the lock passes the copy key read at
        /// construction; releasing it passes an empty string.
        /// </summary>
        public virtual void _Bloquear_Documento(Boolean tlBloqueo)
        {
            string lxKey = _Obtener_Clave_Documento();
            if (!String.IsNullOrEmpty(lxKey))
            {
                _loEnUso._Clave = lxKey;
                _loEnUso._Tipo = _Tabla;
                _loEnUso._CambiarBloqueo(tlBloqueo, false, tlBloqueo ? _lcKeyCopy : String.Empty);
            }
        }

        /// <summary>
        /// The key is the trimmed global "wc_any" value followed by the code; for example, "E1 "
        /// and "A001" give "E1A001". A blank code gives "", which makes _Bloquear_Documento skip
        /// the lock.
        /// </summary>
        public virtual string _Obtener_Clave_Documento()
        {
            if (string.IsNullOrWhiteSpace(_Codigo))
            {
                return "";
            }
            else
            {
                return Convert.ToString(EW_GLOBAL._GetVariable("wc_any")).Trim() + _Codigo;
            }
        }

        /// <summary>
        /// Same as the numbered overload without the _Resta_Numero hook: on success, unlock unless
        /// the record is held elsewhere, clear the code and wait for a new one.
        /// </summary>
        public override Boolean _Delete()
        {
            Boolean lResultado = base._Delete();

            if (lResultado)
            {
                if (!_EnUso)
                {
                    _Bloquear_Documento(false);
                }
                _Codigo = Vaciar_Codigo();
                _Estado = _EstadosMantenimiento.EsperandoCodigo;
            }

            return lResultado;
        }

        /// <summary>
        /// Empty means no items, or exactly one item that is not full per Fila_Plena. For example,
        /// one blank row gives true, while two rows give false even when both are blank; a single
        /// null item also gives false.
        /// </summary>
        public virtual Boolean _Documento_Vacio()
        {
            bool lbReturn_value = false;
            if (detalleDocumento._Items.Count == 0) return true;
            if (detalleDocumento._Items.Count == 1)
            {
                var loUltimaLinea = detalleDocumento._Items[detalleDocumento._Items.Count - 1];
                if (loUltimaLinea != null && !loUltimaLinea.Fila_Plena()) return true;
            }
            return lbReturn_value;
        }

        /// <summary>
        /// Sets the module path, runs the dialog and, if it was accepted, prints. When the action
        /// exported a file, a missing file is reported, and an existing one can be opened with the
        /// shell.
        /// </summary>
        public virtual void _Print()
        {
            DocPrintDocument loCurrentPrint = (DocPrintDocument)_DocPrint;
            loCurrentPrint._Path = _NombreAddon + "\\" + _NombreAddon;

            if (_Show_Print())
            {
                if (loCurrentPrint._Print())
                {
                    if (loCurrentPrint._Exportar)
                    {
                        if (!FUNCTIONS._Existe_Fichero(loCurrentPrint._Ruta_Fichero))
                        {
                            FUNCTIONS._MessageBox(string.Format("No se ha encontrado el documento {0}.", loCurrentPrint._Ruta_Fichero), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            if (FUNCTIONS._MessageBox(string.Format("¿ Desea ver el documento {0} generado ?", loCurrentPrint._Ruta_Fichero), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                System.Diagnostics.Process.Start(loCurrentPrint._Ruta_Fichero);
                            }
                        }
                    }
                }
                // Cleared only after an accepted dialog, so a cancelled dialog keeps the cached
                // print object with its settings.
                _DocPrint = null;
            }
        }

        /// <summary>
        /// Hook that returns true by default; subclasses can call the two-argument overload, which
        /// asks the data access to step back the counter for a key.
        /// </summary>
        public virtual Boolean _Resta_Numero(string numeroactual)
        {
            return true;
        }

        public virtual Boolean _Resta_Numero(string clave, string numeroactual)
        {
            return _dataAccessDocumentoBase._Resta_Numero(_DataBase, _Tabla, clave, numeroactual);
        }

        /// <summary>
        /// Hook that returns true by default; the overload below asks the data access for the next
        /// number for a key.
        /// </summary>
        public virtual Boolean _Suma_Numero()
        {
            return true;
        }

        public virtual String _Suma_Numero(string clave)
        {
            return _dataAccessDocumentoBase._Suma_Numero(this, clave);
        }
        public virtual Boolean _Comprobar_Existe_Documento(string numero)
        {
            return true;
        }

        /// <summary>
        /// Leaves the current document. Unless the state is editing, new or showing, it saves and
        /// cleans up directly. In those states, a document with no full line is deleted and any
        /// other must pass _Es_Valido. Returns false when validation or saving fails.
        /// </summary>
        public virtual Boolean _Abandonar_Documento()
        {
            Boolean llResult = true;
            Boolean llRegistro = false;

            // A document counts as having content when at least one detail line reports
            // Fila_Plena.
            if (_Estado == _EstadosMantenimiento.EditandoRegistro || _Estado == _EstadosMantenimiento.EntrandoNuevo || _Estado == _EstadosMantenimiento.MostrandoRegistro)
            {
                //si esta vacio el documento no hay validaciones
                foreach (var detail in _Detalle._Items)
                {
                    if (detail.Fila_Plena())
                    {
                        llRegistro = true;
                    }
                }
                if (!llRegistro)
                {
                    _Delete();
                }
                else
                {
                    llResult = _Es_Valido();
                }
            }

            // Only a valid document is saved, unlocked and cleared. An invalid one, or one whose
            // save fails, keeps its code and state.
            if (llResult)
            {
                // Saves and unlocks only when the record is not held elsewhere and has a key; a
                // failed save returns at once, leaving the lock, code and state as they were.
                if (!_EnUso && !string.IsNullOrWhiteSpace(_Obtener_Clave_Documento()))
                {
                    llResult = _Save();
                    if (!llResult)
                    {
                        return llResult;
                    }
                    _Bloquear_Documento(false);
                }

                // The tracker drops its data and refreshes its stamp even when no save was needed.
                _loEnUso._DescargarDatos();
                _loEnUso._RefreshSello();

                //limpio todo
                _Codigo = Vaciar_Codigo();
                _Estado = _EstadosMantenimiento.EsperandoCodigo;
            }
            return llResult;
        }

        public virtual Boolean _Es_Valido()
        {
            return true;
        }

        /// <summary>
        /// Resets the code to the empty mask and reloads the form; _FormMante must already exist.
        /// </summary>
        protected virtual void AsignarValoresClave()
        {
            //Cargamos por defecto la Clave vacia.
            _Codigo = Vaciar_Codigo();
            _FormMante._Cargar_Documento();
        }

        /// <summary>
        /// This method return a string with values '|'
        /// The mount is constructed with the values _Clave + "|"
        /// </summary>
        public virtual String Vaciar_Codigo()
        {
            String lcMask = "";

            // The mask has one '|' for each comma in _Clave; for example, "empresa,serie,numero"
            // has two commas and gives "||", while a single-field key gives "".
            if (_Clave.Contains(','))
            {
                int key_counter = 0;
                int startAt = 0; // start at position zero
                while ((startAt = _Clave.IndexOf(',', startAt)) != -1)
                {
                    startAt++; //next time we'll start at the position after the last one found
                    key_counter++; // we count how many times we found the character
                }
                if (key_counter > 0)
                {
                    lcMask = new string('|', key_counter);
                }
            }

            return lcMask;
        }

        /// <summary>
        /// Runs the subclass's Inicializar first, so that _Clave, _DataBase, _Tabla and
        /// _DetalleDocumentoType are read only after it. It then builds fields and navigation,
        /// creates the detail object, hands it the data access, registers it, loads addons and
        /// subscribes the error handler.
        /// </summary>
        private void InicializarPrivado()
        {
            Inicializar();

            ValidarCampoNombre = false;
            _lTodos = true;

            _CrearCampos(true);

            Navegacion._Clave = _Clave;
            Navegacion._DataBase = _DataBase;
            Navegacion._Tabla = _Tabla;

            //Creamos el Detalle del Documento.
            detalleDocumento = Activator.CreateInstance(_DetalleDocumentoType);

            //Propagamos la instancia de DataAccess a los documentos relacionados.
            detalleDocumento._ActualizarAccesoDatos(_dataAccessDocumentoBase);

            // The detail object must implement IManteTRel, or this cast throws.
            _AddManteTRel((IManteTRel)detalleDocumento);

            _Addons_Cargar();

            _Error_Message_After += new _Error_Message_After_Handler(DocumentoBase__Error_Message_After);
        }

        /// <summary>
        /// Messages appear only when not loading and when the form exists, is visible and is
        /// showing a record, so errors raised during a load or before the form opens stay silent.
        /// </summary>
        void DocumentoBase__Error_Message_After(string tcMissatge)
        {
            if (!_IsLoading && _FormMante != null && _FormMante.Visible && _Estado == _EstadosMantenimiento.MostrandoRegistro)
            {
                FUNCTIONS._MessageBox(tcMissatge, _TituloMantenimiento, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Asks the addon controller to attach its extensions to this maintenance object.
        /// </summary>
        protected void _Addons_Cargar()
        {
            if (this != null)
                AddonsController.Instance.Commands.CargarExtensionesMante(this);
        }

        /// <summary>
        /// Sets before or after on each addon, then runs its abandon step. Any false result makes
        /// the whole result false, but the loop goes on to the remaining addons. An addon's message
        /// is shown only when it is not blank. An exception, including a failed cast to
        /// ExtensionDocumentoBase, is shown but leaves the result unchanged; with no addons the
        /// result is true.
        /// </summary>
        protected internal Boolean _Addons_Abandonar_Documento(TipoExecute teBeforeAfter, Boolean tbNoValidarDocumento = false, bool tlSalirDocumento = false)
        {
            var llResult = true;
            ExtensionDocumentoBase loAddon = null;

            if (_Addons.Count <= 0)
            {
                return true;
            }

            foreach (KeyValuePair<string, object> loItem in _Addons)
            {
                try
                {
                    loAddon = (ExtensionDocumentoBase)loItem.Value;
                    loAddon._eBeforeAfter = teBeforeAfter;
                    if (!loAddon._Abandonar_Documento(tbNoValidarDocumento, tlSalirDocumento))
                    {
                        if (!string.IsNullOrWhiteSpace(loAddon._Error_Message))
                        {
                            _Addons_Messagebox(loItem.Key, "Abandonar_Documento", loAddon._Error_Message);
                        }

                        llResult = false;
                    }
                }
                catch (Exception e)
                {
                    _Addons_Messagebox(loItem.Key, "Abandonar_Documento", e.Message);
                }
            }

            return llResult;
        }
    }
}
