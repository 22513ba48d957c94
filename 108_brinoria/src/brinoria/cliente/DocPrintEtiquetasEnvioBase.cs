/*
 * Holds the printing logic shared by shipping labels and delivery sheets. _Print chooses between
 * the .NET report path and a VFP path that subclasses override, and the report name comes from the
 * company's default template for the current print type. _Show_Print collects the user's options
 * in a dialog and stores the copies, printer, file path and export choice in inherited fields.
 * _PrintNET and the subclasses' filter setup read those fields later, so the dialog must run
 * before printing for the user's choices to apply.
 */
using System;
using System.IO;
using System.Linq;
using brinoria.interficies;
using brinoria.ewbase;
using brinoria.reports;
using brinoria.enumerations;
using brinoria.netvfp;
using brinoria.@global;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.formul.Forms;
using Microsoft.VisualBasic;
using System.Diagnostics;

namespace brinoria.cliente
{
    public class DocPrintEtiquetasEnvioBase : DocPrint
    {
        /// <summary>
        /// Defaults to HojaReparto; subclass constructors overwrite it before any report name is
        /// resolved.
        /// </summary>
        public EtiquetasEnvio.TipoImpresion _TipoImpresion { get; protected set; } = EtiquetasEnvio.TipoImpresion.HojaReparto;

        public DocPrintEtiquetasEnvioBase()
            : base()
        {

        }

        /// <summary>
        /// This constructor names no base constructor, so the implicit parameterless base
        /// constructor runs.
        /// </summary>
        public DocPrintEtiquetasEnvioBase(IDocumentoImprimible toDocumento)
        {
            this._Documento = toDocumento;
        }

        /// <summary>
        /// When exporting, checks for the file at _Ruta_Fichero and warns if it is missing;
        /// otherwise it offers to open the file through Process.Start.
        /// </summary>
        protected override bool _PrintNET()
        {
            bool result = base._PrintNET();

            if (result && _Exportar)
            {
                if (!FUNCTIONS._Existe_Fichero(_Ruta_Fichero, 30))
                    FUNCTIONS._MessageBox("No se ha encontrado el documento " + _Ruta_Fichero + ".", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                else
                {
                    if (FUNCTIONS._MessageBox("¿ Desea ver el documento " + _Ruta_Fichero + " generado ?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        Process.Start(_Ruta_Fichero);
                }
            }

            // The base result only gates the export prompt. The value returned is false when the
            // chosen action is CancelarImpresion and true for any other action.
            bool _print = true;
            if (Obtener_accion() == Report.ReportAction.CancelarImpresion)
                _print = false;

            return _print;
        }

        public override bool _Print()
        {
            // When _lTorbetro is set, the company's SageReports setting decides; otherwise _Torbetro is
            // false and only _lSage50 can select the report engine.
            bool _Torbetro = this._lTorbetro ? EW_GLOBAL._Empresa._ImprimirSageReports : this._lTorbetro;
            if (_Torbetro || (_Torbetro || this._lSage50))
                return this._PrintNET();
            else
                return this._PrintVFP();
        }


        #region VFP PRINT METHODS
        protected virtual bool _PrintVFP()
        {
            return false;
        }
        #endregion

        protected override string _GetReportName()
        {
            // Only HojaReparto maps to Hoja_rep; Etiquetas and any other value use Envio.
            TiposReport _TipoReport = _TipoImpresion == EtiquetasEnvio.TipoImpresion.HojaReparto ? TiposReport.Hoja_rep : TiposReport.Envio;
            return this._GetReportNameByTemplates(_TipoReport);
        }

        public override bool _Show_Print(int tnAbrirEn = 1)
        {
            // _ReportTitlePreview must not be null, because Trim is called on it.
            EtiquetasEnvio _rEtiquetaEnvio = (EtiquetasEnvio)this._Documento;

            //Si el ReportTitlePreview es un path continuamos sin modificar la ruta, si no le asignamos el DirectorioEscritorio a la ruta antes de mostrar la ventana.
            string filePath = _rEtiquetaEnvio._ReportTitlePreview;
            filePath = filePath.Trim();
            // The desktop folder is prefixed when the trimmed title equals the untrimmed one, when
            // it has no backslash, or when its directory part does not exist. Path.Combine returns
            // a rooted second argument unchanged, so an absolute path is kept as is.
            if (filePath == _rEtiquetaEnvio._ReportTitlePreview || !filePath.Contains("\\") || (filePath.Contains("\\") && !Directory.Exists(filePath.Substring(0, filePath.LastIndexOf("\\")))))
                filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), filePath);

            // Export is offered, but CSV export, colour options and edit mode are hidden. The copy
            // count is narrowed to Int16, and Convert throws OverflowException above 32767.
            frmReportAction _frmReportAction =
                new frmReportAction
                    {
                        _ReportBase = _ReportBase,
                        _Nombre = _rEtiquetaEnvio._Nombre,
                        _FilePath = filePath,
                        _Printer = _Printer,
                        _ImpresionNormalMultiple = _ImpresionNormalMultiple,
                        _UserControlAdicional = _UserControlAdicional,
                        _PrinterCopies = Convert.ToInt16(_Numero_Copias),
                        _MostrarExportacionCSV = false,
                        _MostrarOpcionColores = false,
                        _ShowEditMode = false,
                        _ShowExport = true,
                        _Tipo = (int)EditorLabel.DisenoEditorEtiquetasEnvioSIMPLE
                    };
            _frmReportAction._ShowDialog();
            // The dialog's choices are copied back only on OK; these fields drive the later print,
            // the export and the file check in _PrintNET.
            if (_frmReportAction.DialogResult == DialogResult.OK)
            {
                this._Vista_Preliminar = _frmReportAction._VistaPreliminar;
                this._Numero_Copias = _frmReportAction._PrinterCopies;
                this._Ruta_Fichero = _frmReportAction._FilePath;
                this._Printer = _frmReportAction._Printer;
                this._Exportar = _frmReportAction._Exportar;
                this._EditMode = _frmReportAction._EditMode;
                this._FieldRandomBackColor = _frmReportAction._FieldRandomBackColor;
                this._Formato_exportacion = _frmReportAction._FormatoExportacion;
                return true;
            }
            else
            {
                // Cancel leaves every earlier print setting as it was.
                return false;
            }
        }

        private brinoria.cliente.UserControls.OpcionesImpresionEtiquetasEnvio _userControlAdicional;
        public override System.Windows.Forms.UserControl _UserControlAdicional
        {
            get
            {
                // The control is created on first read, with this printer passed in. The setter
                // casts, so assigning any other UserControl type throws InvalidCastException, and
                // assigning null makes the next read create a new control.
                if (this._userControlAdicional == null)
                    this._userControlAdicional = new brinoria.cliente.UserControls.OpcionesImpresionEtiquetasEnvio(this);
                return this._userControlAdicional;
            }
            set
            {
                this._userControlAdicional = (brinoria.cliente.UserControls.OpcionesImpresionEtiquetasEnvio)value;
            }
        }

        protected string _GetReportNameByTemplates(TiposReport toTipo)
        {
            string _ReportName = string.Empty;

            // A template code that is already set is kept. Only an empty or whitespace code
            // triggers the company default lookup, which uses _Idioma when it is non-empty. The
            // result is cached in _Template, so later calls reuse it even if _TipoImpresion
            // changes.
            if (string.IsNullOrWhiteSpace(this._Template))
            {
                var _EmpresaTemplateReports = !String.IsNullOrEmpty(_Idioma) ? new ReportTemplates(EW_GLOBAL._Empresa._Codigo, _Idioma) : new ReportTemplates(EW_GLOBAL._Empresa._Codigo);
                this._Template = _EmpresaTemplateReports._GetPredet((int)toTipo);

            }

            // If the company has no default either, the name stays empty and the subclasses build
            // the bare name ".report".
            if (!string.IsNullOrWhiteSpace(this._Template))
            {
                var template = new ReportTemplate() { _Codigo = this._Template };
                _ReportName = template._Fichero;
            }

            return _ReportName;
        }
    }
}
