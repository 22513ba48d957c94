/*
 * Holds the print settings of one printable document and carries out the print, preview, edit,
 * export or email action through a Report that is created on first use. Company, terminal, file
 * dialog, report and printer name are each resolved on first read and cached; changing the
 * language or template clears the cached printer so it is resolved again. _Show_Print lets the
 * user choose options in a dialog and copies them back only on OK. _Print runs _PrintNET, which
 * picks the action, redirects a path the file dialog recognises to a local temp file, runs the
 * report, then, depending on the action, uploads the file, raises the export event and emails it.
 * The document must be set before either call, since both read its name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.CSharp.RuntimeBinder;
using brinoria.empresa;
using brinoria.enumerations;
using brinoria.@global;
using brinoria.interficies;
using brinoria.reports;
using brinoria.tpv.Clases;
using brinoria.usuario;
using brinoria.ewbase.Clases;
using static brinoria.reports.Report;

namespace brinoria.ewbase
{
    public partial class DocPrint : IDocPrint, ISageReportDataSorteable
    {
        //Instancias propiadas del objeto DocPrint
        private Empresa _oEmpresa;
        private Terminal _oTerminal;
        private Report _oReport;
        private IDocumentoImprimible _oDocumento;
        /// <summary>
        /// Print options list; it is only stored and exposed here and is not read by this class's
        /// own logic.
        /// </summary>
        private List<OpcionesImpresion> _oOpciones_Impresion;
        private eFormato_exportacion _eFormato_exportacion;
        /// <summary>
        /// Sort fields; when a DocPrint is cloned, the list reference is shared, not copied.
        /// </summary>
        protected List<CampoOrdenacion> _oCamposOrdenacion;

        private string _cTemplate;

        private int _nNumero_Copias;

        private bool _lEditMode;
        private bool _lVista_Preliminar;
        private bool _lFieldRandomBackColor;
        private bool _lExportar;
        private bool _lEmail;
        private bool _lEmailAut;

        private DataTable _dtPlantillasComunicados;

        /// <summary>
        /// Normal or multiple printing; any value other than Normal makes _Vista_Preliminar read as
        /// false.
        /// </summary>
        private ImpresionNormalMultiple _oTipoImpresion;

        protected UserControl _oUserControlAdicional;

        private bool _bUnMailCliente;
        private bool _bMarcarImpreso;
        /// <summary>
        /// Chooses the OpenXml Excel writer over the report engine, but only when exporting to
        /// DestinationApplication (see _PrintNET).
        /// </summary>
        private bool _bImprimirExelOpenXml = false;

        // Fichero 365
        IFileDialog365 _oFileDialog;

        #region EventosPublicos

        public event _ImpresionVistaPreliminarEvent _ImpresionVistaPreliminar;
        #endregion EventosPublicos

        #region PropiedadesPublicas

        public bool _ImprimirExelOpenXml
        {
            get { return _bImprimirExelOpenXml; }
            set { _bImprimirExelOpenXml = value; }
        }

        public ewMascara _Mascara_Importes { get { return _oMascaraImport; } }
        public ewMascara _Mascara_Precios { get { return _oMascaraPrecio; } }
        public ewMascara _Mascara_Porcentajes { get { return _oMascaraPorcent; } }
        public ewMascara _Mascara_Unidades { get { return _oMascaraUnidades; } }
        public ewMascara _Mascara_Pesos { get { return _oMascaraPeso; } }
        public ewMascara _Mascara_Cajas { get { return _oMascaraCajas; } }

        public virtual bool _ShowEditMode
        {
            get
            {
                return true;
            }
        }

        public string _Idioma
        {
            // The language is kept in xoe; changing it to a different value clears the cached
            // printer so the next read of _Printer resolves it again.
            get { return xoe; }
            set
            {
                if (xoe != value)
                {
                    xoe = value;
                    _Printer = String.Empty;
                }
            }
        }

        public string _ErrorMessage
        {
            get { return _cErrorMessage; }
            set { _cErrorMessage = value; }
        }

        public string _ReportBaseEW
        {
            get { return _cReportBaseEW; }
        }

        public bool _UnMailCliente
        {
            get
            {
                return _bUnMailCliente;
            }
            set
            {
                _bUnMailCliente = value;
            }
        }

        public bool _MarcarImpreso
        {
            get { return _bMarcarImpreso; }
            set { _bMarcarImpreso = value; }
        }

        public string _Template
        {
            get { return _cTemplate; }
            set
            {
                // Only a real change clears the printer cache, so assigning the same template
                // keeps an explicitly chosen printer.
                if (_cTemplate != value)
                {
                    _cTemplate = value;
                    _cPrinter = string.Empty;
                }
            }
        }

        /// <summary>
        /// Permite asignar un documento IDocumentoImprimible al objeto Report,
        /// que es utilizado para obtener la información a mostrar por parte de CrystalReport
        /// </summary>
        protected IDocumentoImprimible _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }

        protected Empresa _Empresa
        {
            get
            {
                // A blank company code on the document, or no document, falls back to the global
                // company and overwrites any cached one.
                if (_oDocumento == null || string.IsNullOrWhiteSpace(_oDocumento._Empresa))
                {
                    _oEmpresa = EW_GLOBAL._Empresa;
                }
                else if (_oDocumento != null)
                {
                    // Reloads only when the document's company code differs from the cached one,
                    // e.g. cached "01" and document "02" loads company "02" once and reuses it
                    // while the code stays "02".
                    if (_oEmpresa == null || _oEmpresa._Codigo != _oDocumento._Empresa)
                    {
                        _oEmpresa = Empresa._NewEmpresa(_oDocumento._Empresa);
                        _oEmpresa._Load_Codigo_Config();
                    }
                }
                return _oEmpresa;
            }
        }

        protected Terminal _Terminal
        {
            get
            {
                if (_oTerminal == null)
                {
                    // Falls back to a new Terminal when no global one exists; if the global object
                    // is not a Terminal, the cast yields null and the next read tries again.
                    _oTerminal = (brinoria.@global.EW_GLOBAL._Terminal == null) ? new Terminal() : brinoria.@global.EW_GLOBAL._Terminal as Terminal;
                }
                return _oTerminal;
            }
        }

        protected IFileDialog365 _FileDialog
        {
            get
            {
                if (_oFileDialog == null)
                {
                    // If the global dialog is null, nothing is cached and every read retries;
                    // _PrintNET needs a non-null dialog.
                    _oFileDialog = EW_GLOBAL._FileDialog365;
                }
                return _oFileDialog;
            }
        }

        /// <summary>
        /// Propiedad para acceder a al objeto report sin tener que saber si esta instanciado
        /// </summary>
        protected Report _Report
        {
            get
            {
                if (_oReport == null)
                {
                    // Created on first read; assigning null through the setter makes the next read
                    // build a fresh report.
                    _oReport = _CrearReport();
                }
                return _oReport;
            }
            set { _oReport = value; }
        }

        public brinoria.enumerations.ImpresionNormalMultiple _ImpresionNormalMultiple
        {
            get { return _oTipoImpresion; }
            set { _oTipoImpresion = value; }
        }

        public virtual bool _DivisaActiva
        {
            get
            {
                bool divisaActiva = false;

                // True only for a document implementing IDivisaOperable whose currency is
                // non-blank and for which Divisa._EsDivisaEmpresa returns false; any other
                // document reads false.
                if (_Documento != null && _Documento is IDivisaOperable)
                {
                    if (!string.IsNullOrWhiteSpace(((IDivisaOperable)_Documento)._Divisa))
                    {
                        divisaActiva = !Divisa._EsDivisaEmpresa(((IDivisaOperable)_Documento)._Divisa);
                    }
                }

                return divisaActiva;
            }
        }

        public virtual string _Printer
        {
            get
            {
                // Resolution order: the cached value, then Obtener_impresora, then the system
                // default printer. The first non-blank result is cached for later reads.
                if (string.IsNullOrWhiteSpace(_cPrinter)) _cPrinter = Obtener_impresora();
                if (string.IsNullOrWhiteSpace(_cPrinter)) _cPrinter = _DefaultSystemPrinter;
                return _cPrinter;
            }
            set
            {
                _cPrinter = value;
            }
        }

        public virtual string _DefaultSystemPrinter
        {
            get
            {
                // A new PrinterSettings starts out pointing at the system's default printer, so
                // its name is the default printer name.
                PrinterSettings settings = new PrinterSettings();
                return settings.PrinterName;
            }
        }

        public List<OpcionesImpresion> _Opciones_Impresion
        {
            get { return _oOpciones_Impresion; }
            set { _oOpciones_Impresion = value; }
        }

        /// <summary>
        /// Permite asignar un UserControl a la propiedad _UserControlAdicional de CrystalReport.
        /// </summary>
        public virtual UserControl _UserControlAdicional
        {
            get { return _oUserControlAdicional; }
            set { _oUserControlAdicional = value; }
        }

        public bool _IVA_Desglosado
        {
            get { return _lIVA_Desglosado; }
            set { _lIVA_Desglosado = value; }
        }

        public bool _Valorado
        {
            get { return _lValorado; }
            set { _lValorado = value; }
        }

        public virtual bool _Vista_Preliminar
        {
            get
            {
                // Preview is never reported in multiple-printing mode, whatever the stored flag
                // says.
                if (_ImpresionNormalMultiple != ImpresionNormalMultiple.Normal)
                {
                    return false;
                }
                else
                {
                    return _lVista_Preliminar;
                }
            }
            set
            {
                _lVista_Preliminar = value;

                // The first time preview is switched on with no handler attached, marking the
                // document as printed is hooked to the preview print event, so it fires when the
                // user prints from the preview.
                if (value && _ImpresionVistaPreliminar == null)
                {
                    _ImpresionVistaPreliminar += () => {
                        _MarcaDocumentoImpreso();
                    };
                }
            }
        }

        /// <summary>
        /// Método para marcar el documento como impreso en el caso de que tenga el Interface IMarcaImpreso
        /// </summary>
        public virtual void _MarcaDocumentoImpreso()
        {
            // Documents that do not implement IMarcaImpreso are left untouched.
            if (_oDocumento is IMarcaImpreso)
            {
                ((IMarcaImpreso)_oDocumento)._Printed();
            }
        }

        public int _Numero_Copias
        {
            get { return _nNumero_Copias; }
            set { _nNumero_Copias = value; }
        }

        public string _Ruta_Fichero
        {
            get { return _cRutaFichero; }
            set
            {
                // Null is stored as an empty string, so callers reading the path can use string
                // methods without null checks.
                if (value == null)
                {
                    _cRutaFichero = "";
                    return;
                }
                _cRutaFichero = value;
            }
        }

        public bool _EditMode
        {
            get { return _lEditMode; }
            set { _lEditMode = value; }
        }

        public bool _FieldRandomBackColor
        {
            get { return _lFieldRandomBackColor; }
            set { _lFieldRandomBackColor = value; }
        }

        public eFormato_exportacion _Formato_exportacion
        {
            get { return _eFormato_exportacion; }
            set { _eFormato_exportacion = value; }
        }

        public bool _Exportar
        {
            get { return _lExportar; }
            set { _lExportar = value; }
        }

        public string _Destinatario_Email
        {
            get { return _cDestinatario_Email; }
            set
            {
                // Null becomes an empty string; _PrintNET sends email only when this value is not
                // blank.
                if (value == null)
                {
                    _cDestinatario_Email = "";
                    return;
                }
                _cDestinatario_Email = value;
            }
        }

        public bool _EmailAut
        {
            get { return _lEmailAut; }
            set { _lEmailAut = value; }
        }

        public bool _Email
        {
            get { return _lEmail; }
            set { _lEmail = value; }
        }

        public virtual List<CampoOrdenacion> _CamposOrdenacion
        {
            get { return _oCamposOrdenacion; }
            set { _oCamposOrdenacion = value; }
        }

        public string _PlantillaComunicado
        {
            get { return _cPlantillaComunicado; }
            set { _cPlantillaComunicado = value; }
        }
        #endregion PropiedadesPublicas

        #region EventosPublicos
        public event _Evento_Exportacion_Completada _Evento_Exportacion_Finalizada;
        #endregion EventosPublicos

        #region MétodosProtegidos
        protected void _LanzarEvento_ExportacionCompletada(string tcPath)
        {
            // Raised only if someone subscribed; the path is the file actually written, which is
            // the local temp copy when the target was a remote path.
            if (_Evento_Exportacion_Finalizada != null)
            {
                _Evento_Exportacion_Finalizada(this, new ExportEventArgs(tcPath));
            }
        }
        #endregion MétodosProtegidos

        #region MetodosPublicos
        public virtual DocPrint _Clonar(DocPrint toDocPrint)
        {
            toDocPrint._Valorado = this._Valorado;
            toDocPrint._IVA_Desglosado = this._IVA_Desglosado;
            // Order matters: the language and template setters each clear the target's printer, so
            // _Printer is copied after both or its value would be lost.
            toDocPrint._Idioma = this._Idioma;
            toDocPrint._EmailAut = this._EmailAut;
            // This reads false outside Normal mode, and setting true on the target may hook the
            // mark-as-printed handler there.
            toDocPrint._Vista_Preliminar = this._Vista_Preliminar;
            toDocPrint._Destinatario_Email = this._Destinatario_Email;
            toDocPrint._PlantillaComunicado = this._PlantillaComunicado;
            toDocPrint._Numero_Copias = this._Numero_Copias;
            toDocPrint._Ruta_Fichero = this._Ruta_Fichero;
            toDocPrint._CamposOrdenacion = this._CamposOrdenacion;
            toDocPrint._Exportar = this._Exportar;
            toDocPrint._Formato_exportacion = this._Formato_exportacion;
            toDocPrint._Email = this._Email;
            toDocPrint._Template = this._Template;
            // Reading this._Printer resolves and caches a concrete name here, so the clone
            // receives an actual printer rather than an empty one.
            toDocPrint._Printer = this._Printer;
            toDocPrint._ImpresionNormalMultiple = this._ImpresionNormalMultiple;

            // temporal, para evitar problemas posibles el usercontrol de cabecera no se copia
            toDocPrint._UserControlAdicional = null;

            return toDocPrint;
        }

        /// <summary>
        /// Método para ordenar los datos del data table que se le pase.
        /// </summary>
        /// <param name="loCamposOrdenacion"></param>
        /// <param name="tdDatos"></param>
        /// <returns></returns>
        public virtual DataTable _OrdenarDatosSageReports(List<CampoOrdenacion> loCamposOrdenacion, DataTable tdDatos)
        {
            string cOrder = "";
            // Builds a DataView sort string from the requested fields, skipping those not present
            // as columns. E.g. [Fecha asc, Cliente desc, Falta asc] on a table without Falta gives
            // "Fecha asc,Cliente desc". The list must not be null.
            if (loCamposOrdenacion.Count > 0)
            {
                foreach (CampoOrdenacion loCampoOrdenacion in loCamposOrdenacion)
                {
                    if (tdDatos.Columns.Contains(loCampoOrdenacion._Campo))
                    {
                        if (!string.IsNullOrEmpty(cOrder)) cOrder = cOrder + ",";
                        cOrder = cOrder + string.Format("{0} {1}", loCampoOrdenacion._Campo, loCampoOrdenacion._TipoOrden == ENUM_TipoOrden.Ascendente ? "asc" : "desc");
                    }
                }

                if (!string.IsNullOrEmpty(cOrder))
                {
                    // Makes string keys sort case-sensitively; this setting and the Sort string
                    // stay on the passed table and its DefaultView.
                    tdDatos.CaseSensitive = true;
                    DataView dataView = tdDatos.DefaultView;
                    dataView.Sort = cOrder;
                    // ToTable returns a new table in sorted order; when no field matched, the
                    // original table is returned unchanged.
                    tdDatos = dataView.ToTable();
                }
            }
            return tdDatos;
        }

        /// <summary>
        /// Muestra el editor del informe cargado.
        /// </summary>
        public virtual void _OpenEditor()
        {
            _Report?._OpenEditor();
        }

        // _Print and _Show_Print were written from their callers (IDocPrint and the overrides in
        // the subclasses): printing goes through the .NET report path, and the dialog copies the
        // user's choices back onto this object only on OK, as DocPrintEtiquetasEnvioBase does.
        public virtual bool _Print()
        {
            return _PrintNET();
        }

        public virtual bool _Show_Print(int tnAbrirEn = 1)
        {
            // Requires _Documento to be set, and _Numero_Copias must fit in a short, or
            // Convert.ToInt16 throws OverflowException.
            brinoria.formul.Forms.frmReportAction loForm = new brinoria.formul.Forms.frmReportAction
            {
                _ReportBase = _ReportBase,
                _Nombre = _Documento._Nombre,
                _FilePath = _Ruta_Fichero,
                _Printer = _Printer,
                _ImpresionNormalMultiple = _ImpresionNormalMultiple,
                _UserControlAdicional = _UserControlAdicional,
                _PrinterCopies = Convert.ToInt16(_Numero_Copias),
                _ShowEditMode = _ShowEditMode
            };
            loForm._ShowDialog();
            if (loForm.DialogResult != System.Windows.Forms.DialogResult.OK)
                return false;

            // Setting preview here may hook the mark-as-printed handler (see the _Vista_Preliminar
            // setter).
            _Vista_Preliminar = loForm._VistaPreliminar;
            _Numero_Copias = loForm._PrinterCopies;
            _Ruta_Fichero = loForm._FilePath;
            _Printer = loForm._Printer;
            _Exportar = loForm._Exportar;
            _EditMode = loForm._EditMode;
            _FieldRandomBackColor = loForm._FieldRandomBackColor;
            _Formato_exportacion = loForm._FormatoExportacion;
            return true;
        }
        #endregion MetodosPublicos

        #region MetodosProtegidos
        protected virtual bool _PrintNET()
        {
            bool lRet = true;
            Report.ReportAction nAction = Obtener_accion();
            // The report name comes from the document name via the overridable _GetFileReportName,
            // so _Documento must be set.
            _Report._Name = this._GetFileReportName(_Documento._Nombre);

            string lcFichero = _Ruta_Fichero;

            bool lExportLocal = false;
            if (_FileDialog._IsPath(lcFichero))
            {
                // A path the file dialog recognises is written first to a local temp file with the
                // same extension, e.g. "...\tmp12.tmp" + ".pdf", and uploaded later. The path must
                // contain a '.', since Substring(-1) throws.
                lcFichero = Path.GetTempFileName() + lcFichero.Substring(lcFichero.LastIndexOf("."));
                lExportLocal = true;
            }

            _Report._FieldRandomBackColor = _FieldRandomBackColor;
            // Wired before the action runs so that a preview can forward its print event.
            _AsignarEventoImpresionVistaPreviaAfter(nAction);
            
            // The OpenXml writer bypasses _ExecuteAction entirely, so no lock is taken on this
            // branch.
            if (_ImprimirExelOpenXml && _Exportar &&  nAction == ReportAction.DestinationApplication)
            {
                _ExportarOpenXml(lcFichero);
            }
            else
            {
                // Only edit takes the user connection lock. It must stay paired with the
                // _UnLock call after _ExecuteAction.
                _Lock(nAction);
                try
                {
                    // lcFichero is passed by ref, so the engine may change the path; the later
                    // upload, event and email all use the updated value.
                    _Report._ExecuteAction(ref lcFichero, nAction, _Printer, Convert.ToInt16(_Numero_Copias), 0, 0, true);
                }
                finally
                {
                    _UnLock(nAction);
                }
            }
            // Email actions skip all of the post-processing below; destination actions skip the
            // upload and export event but may still send an email.
            if (nAction != ReportAction.Email &&
                nAction != ReportAction.EmailPdf &&
                nAction != ReportAction.EmailExcelEw &&
                nAction != ReportAction.EmailExcelOpenXml)
            {
                if (nAction != ReportAction.Destination &&
                    nAction != ReportAction.DestinationPdf &&
                    nAction != ReportAction.DestinationExcelEw &&
                    nAction != ReportAction.DestinationExcelOpenXml &&
                    nAction != ReportAction.DestinationApplication)
                {
                    if (lExportLocal)
                    {
                        // Copies the local temp file to the target path the caller originally
                        // asked for.
                        _FileDialog._UploadFile(lcFichero, _Ruta_Fichero);
                    }
                    _LanzarEvento_ExportacionCompletada(lcFichero);
                }

                if (!string.IsNullOrWhiteSpace(_Destinatario_Email))
                {
                    // No email is sent when the action left no file at the final path.
                    if (File.Exists(lcFichero))
                    {
                        _SendEmail(lcFichero);
                    }
                }
            }

            // The engine's error text is shown only while a debugger is attached; otherwise it
            // stays in _Report._Error_Message.
            if (Debugger.IsAttached)
            {
                if (!string.IsNullOrEmpty(_Report._Error_Message))
                {
                    System.Windows.Forms.MessageBox.Show(_Report._Error_Message);
                }
            }

            // Clears the document's back-reference once the action has finished; an exception
            // earlier in the method skips this step.
            _Documento._DocPrint = null;

            return lRet;
        }

        /// <summary>
        /// Método que realizará el bloqueo de una conexión.
        /// </summary>
        /// <param name="toAction">Acción de la que se dererminará si bloqueará la conexión o no.</param>
        protected void _Lock(ReportAction toAction)
        {
            //En el caso de querer editar el informe bloqueamos el usuario
            if (toAction == ReportAction.edit)
                Usuario._This._LockConnect("EDIT " + _ReportBase);
        }

        /// <summary>
        /// Método que realizará el desbloqueo de una conexión.
        /// </summary>
        /// <param name="toAction">Acción de la que se dererminará si desbloqueará la conexión o no.</param>
        protected void _UnLock(ReportAction toAction)
        {
            //Si en el momento de Imprimir el informe es para editar desbloquearemos el Usuario
            if (toAction == ReportAction.edit)
                Usuario._This._UnLockConnect();
        }

        public virtual string _GetFileReportName(string tcNombre)
        {
            // Hook for overriding the report name; by default the document name is used unchanged.
            return tcNombre;
        }

        protected virtual bool _ExportarOpenXml(String tcPath)
        {
            ExportExcel loExcelEW = new ExportExcel(tcPath);
            // Writes the report's title and data to the given path without going through the
            // report engine.
            return loExcelEW.CreateFile(_Report._ReportTitle, _Report._ReportData);
        }

        public string _ValidaExtension(string tcPath)
        {
            // Checks the path against the action Obtener_accion currently returns, so the result
            // follows the current print settings.
            string result = brinoria.reports.Report._ValidaExtension(Obtener_accion(), tcPath);

            return result;
        }

        protected void _AsignarEventoImpresionVistaPreviaAfter(ReportAction toAction, Report toReport = null)
        {
            // Only preview forwards the engine's preview print event to this object's handlers.
            // The given report is used when one is passed, otherwise _Report.
            if (toAction == ReportAction.preview && _ImpresionVistaPreliminar != null)
            {
                if (toReport != null)
                {
                    // Each call adds another forwarding handler, so calling this more than once
                    // for the same report makes the handlers run once per call.
                    toReport._ImpresionVistaPreliminar += () =>
                    {
                        _ImpresionVistaPreliminar();
                    };
                }
                else
                {
                    _Report._ImpresionVistaPreliminar += () =>
                    {
                        _ImpresionVistaPreliminar();
                    };
                }
            }
        }

        protected virtual bool _SendEmail(string tcFileName)
        {
            // A single file with no blind-copy recipients.
            return _SendEmail(tcFileName, new List<string>());
        }

        protected bool _SendEmail(string tcFicherosAdjuntos, List<string> toEmailsCCO)
        {
            // Several attachments can be passed as one '|'-separated string, e.g. "a.pdf|b.xlsx"
            // becomes two files, and are handed to the list overload.
            return _SendEmail(tcFicherosAdjuntos.Split('|').ToList(), toEmailsCCO);
        }
        #endregion MetodosProtegidos
    }
}
