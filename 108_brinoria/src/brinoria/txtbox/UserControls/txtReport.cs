/*
 * Lets the user choose a report file name for one document type and manage that report's files in
 * one of two formats. The legacy format uses .frx/.frt pairs, or .lbx/.lbt pairs, copied between a
 * server folder and a terminal folder. The other format uses .report files located through
 * BaseReportPath subclasses. _EditarNET, driven by _TipoImpresion and the FRX/REPORT combo,
 * decides which branch _Editar, _CreateFile, _ExistsFile and _Actualizar_Local take. The Load
 * handler fills the folder paths from global variables, so file operations depend on it having run
 * first. Setting _Fichero to a blank name falls back to the base name built from _TipoReport, and
 * validating the text box commits the name and creates a personal copy of the base report when it
 * is missing.
 */
using brinoria.formul;

using brinoria.ewbase.Clases;
using brinoria.interficies;
using brinoria.netvfp;
using brinoria.reports;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.txtbox.UserControls
{
    public partial class txtReport : UserControl
    {
        /// <summary>
        /// Key codes checked in TxtFichero_KeyPress: 13 is carriage return (Enter) and 8 is
        /// backspace.
        /// </summary>
        private const char _TECL_CR = (char)13;
        private const char _TECL_BACKSPACE = (char)8;

        /// <summary>
        /// Terminal report root, set in Load to wc_pathinicio plus REPORTS\. Base .frx/.frt and
        /// .lbx/.lbt files are looked up directly in it, while _RutaReportsTermDef is its REPORTS
        /// subfolder holding the per-name copies.
        /// </summary>
        private string _cRutaReportsTerm = string.Empty;
        /// <summary>
        /// Server folder for legacy report files. Load overwrites it with wc_IniServidor combined
        /// with REPORTS\REPORTS, so a value set before Load does not survive.
        /// </summary>
        public string _RutaReportsServDef { get; set; } = string.Empty;

        /// <summary>
        /// Terminal folder for per-name legacy copies, set in Load with a trailing separator. That
        /// separator lets _Editar_VFP and _CreateFileVFP append the typed name by plain string
        /// concatenation.
        /// </summary>
        public string _RutaReportsTermDef { get; set; } = string.Empty;

        /// <summary>
        /// Company code read in Load and used as the key when reading the factucnf row into
        /// _oDicFactucnf.
        /// </summary>
        private string _cEmpresa = string.Empty;
        /// <summary>
        /// Passed on to ReportEtiquetaPath by _GetReportPath when _TipoReportPath is Etiqueta.
        /// </summary>
        public string _TipoEtiqueta { get; set; } = string.Empty;

        /// <summary>
        /// Backing field for _Fichero; it stays null until the setter first runs, a case that
        /// IsReportBase and _Revisar_Boton_Opciones both check for.
        /// </summary>
        private string _cFichero;
        /// <summary>
        /// Index taken from the FRX/REPORT combo: 0 means legacy files and any value above 0 means
        /// .report editing.
        /// </summary>
        private int _nTipoImpresion;
        private bool _lEditarNET;
        private bool _bReadOnly;
        /// <summary>
        /// First read from wl_color in Load, then overwritten in BtOpciones_Click with the inverse
        /// of _EditarNET; _Restablecer reads whichever value was stored last.
        /// </summary>
        private bool _lColor;
        /// <summary>
        /// Read from wl_albatalla in Load; decides whether the breakdown size/colour menu item is
        /// shown for document types.
        /// </summary>
        private bool _lTyCdesglosado;

        /// <summary>
        /// Raised while _Definir_Estilo_Visual resizes the child controls and cleared at its end.
        /// </summary>
        private bool _lRedimensionInterna;

        /// <summary>
        /// Applied to txtFichero on every layout pass by _Definir_Estilo_Visual, and therefore also
        /// the font _Ancho_TextBox measures the width with.
        /// </summary>
        private Font _oFont = new Font("Arial", 9.5f);

        // Funciones referentes a las propiedades.
        [DefaultValue("")]
        [Description("Nombre del report base a utilizar")]
        public _Tipos_Reports _TipoReport { get; set; }

        /// <summary>
        /// A null value is ignored entirely. A blank or whitespace value is replaced by the base
        /// name, e.g. with _TipoReport Albaven, setting "  " stores "ALBAVEN". Any other value is
        /// stored as given, without trimming.
        /// </summary>
        [DefaultValue("")]
        [Description("Nombre del fichero de report a utilizar")]
        public string _Fichero
        {
            get { return _cFichero; }
            set
            {
                if (value != null)
                {
                    _cFichero = (string.IsNullOrEmpty(value.Trim()) ? _Report_Base() : value);
                    // Writing the text box here keeps it in step when the name comes from a menu
                    // item or from code rather than from typing.
                    txtFichero.Text = _cFichero;
                    // The options button state depends on the name, so it is recomputed after
                    // every accepted change.
                    _Revisar_Boton_Opciones();
                }
            }
        }

        /// <summary>
        /// The combo's own Visible flag is the storage for this property.
        /// </summary>
        [DefaultValue(false)]
        [Description("Seleccionar el tipo de impresión FOX o .Net")]
        public bool _MostrarSelectorTipoImpresion
        {
            get => ewComboSelectorType.Visible;

            set
            {
                ewComboSelectorType.Visible = value;

                // Restyling needs a created handle; before that, the Layout handler sizes the
                // controls once layout starts.
                if (Created)
                    _Definir_Estilo_Visual();

                if (value)
                {
                    // Clearing first lets this setter run more than once without adding a second
                    // binding for SelectedIndex.
                    ewComboSelectorType.DataBindings.Clear();
                    // Binds the combo's SelectedIndex to this control's _TipoImpresion, so index 0
                    // (FRX) or 1 (REPORT) flows into the print type and on to _EditarNET.
                    ewComboSelectorType.DataBindings.Add("SelectedIndex", this, "_TipoImpresion");
                }
            }
        }

        /// <summary>
        /// The setter derives _EditarNET from the index: 0 gives false, and any positive value
        /// gives true.
        /// </summary>
        public int _TipoImpresion
        {
            get => _nTipoImpresion;
            set
            {
                _nTipoImpresion = value;
                _EditarNET = (value > 0);
            }
        }

        /// <summary>
        /// True selects .report handling and false selects the legacy files in _Editar,
        /// _CreateFile, _ExistsFile and _Actualizar_Local.
        /// </summary>
        [DefaultValue(false)]
        [Description("Utilizará el report antiguo para la impresión de pedidos, albaranes y facturas de venta lanzados desde Sage TPV")]
        public bool _EditarNET
        {
            get { return _lEditarNET; }
            set
            {
                // The button state is only recomputed when the mode actually changes.
                if (_lEditarNET != value)
                {
                    _lEditarNET = value;
                    _Revisar_Boton_Opciones();
                }
            }
        }

        /// <summary>
        /// A null font or the same instance is ignored; a new font only reaches the text box on the
        /// next _Definir_Estilo_Visual pass.
        /// </summary>
        [Category("Varios")]
        [Description("Fuente a utilizar en cualquier texto dentro del txtReport")]
        public Font _Font
        {
            get { return _oFont; }
            set
            {
                if (value != null && value != null && value != _oFont)
                {
                    _oFont = value;
                }
            }
        }

        [Category("Varios")]
        [DefaultValue(false)]
        [Description("Bloquea/desbloquea todos los controles")]
        public bool _ReadOnly
        {
            get { return _bReadOnly; }
            set
            {
                // Locks the text box, the button and the combo together.
                _bReadOnly = value;
                txtFichero.ReadOnly = _bReadOnly;
                btOpciones.Enabled = !_bReadOnly;
                ewComboSelectorType.Enabled = !_bReadOnly;
                // Runs last, so the final btOpciones.Enabled also reflects the base-name rule, not
                // just the read-only flag.
                _Revisar_Boton_Opciones();
            }
        }

        /// <summary>
        /// Used by _Definir_Estilo_Visual as txtFichero.MaxLength, replacing the designer value of
        /// 10, and by _Ancho_TextBox as the number of 'M' characters measured for the width.
        /// </summary>
        [DefaultValue(0)]
        [Description("Longitud del texto.")]
        public int _Len { get; set; } = 15;

        /// <summary>
        /// Chooses the BaseReportPath subclass in _GetReportPath and, for Pagare, the print type
        /// and table name in _Editar_NET.
        /// </summary>
        public Report.TipoReport _TipoReportPath { get; set; }

        /// <summary>
        /// The upper-cased member name is the base report name in _Report_Base, except Hoja_rep,
        /// which keeps its casing; e.g. Factuven gives "FACTUVEN".
        /// </summary>
        public enum _Tipos_Reports
        {
            Pediven,
            Albaven,
            Factuven,
            Ticket,
            Depoven,
            Presuven,
            Precom,
            Pedicom,
            Albacom,
            Factucom,
            Depocom,
            Envio,
            Envio2,
            Recibo,
            Rec_espe,
            Reccuota,
            Pagare,
            Letracnv,
            Hoja_rep,
            Autofactura
        }

        /// <summary>
        /// Filled in Load from the factucnf table, using empresa = _cEmpresa as the key.
        /// </summary>
        private Dictionary<string, object> _oDicFactucnf = new Dictionary<string, object>();

        /// <summary>
        /// Sets the menu icons, selects FRX and wires the combo and layout events.
        /// </summary>
        public txtReport()
        {
            InitializeComponent();

            editarToolStripMenuItem.Image = brinoria.images.Properties.Resources.mant_edit_16;
            reestablecerToolStripMenuItem.Image = brinoria.images.Properties.Resources.mant_undo_16;
            actualizarDocumentoLocalToolStripMenuItem.Image = brinoria.images.Properties.Resources.import_report_16;
            copiarDocumentoLocalAlServidorToolStripMenuItem.Image = brinoria.images.Properties.Resources.export_report_16;

            // Selecting index 0 before the handler is attached means the initial selection neither
            // shows the FRX warning nor changes _EditarNET.
            ewComboSelectorType.SelectedIndex = 0;
            ewComboSelectorType.SelectedIndexChanged += EwComboSelectorType_SelectedIndexChanged;
            // From here on, every layout pass reruns the sizing in _Definir_Estilo_Visual.
            if (!DesignMode)
                Layout += TxtReport_Layout;
        }

        /// <summary>
        /// Reads global settings into fields. Every path-based file method relies on these values,
        /// so file actions only make sense after this has run outside the designer.
        /// </summary>
        private void TxtReport_Load(object sender, EventArgs e)
        {
            if (DesignMode)
                return;

            _cEmpresa = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa"));
            _oDicFactucnf = brinoria.db.DB.SQLREGValor("factucnf", "empresa", _cEmpresa, "GESTION");

            _lColor = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_color"));
            _lTyCdesglosado = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_albatalla"));
            // With wc_IniServidor equal to X this gives X\REPORTS\REPORTS, the server-side source
            // for legacy report updates.
            _RutaReportsServDef = Path.Combine(brinoria.global.EW_GLOBAL._GetVariable("wc_IniServidor").ToString(), @"REPORTS\REPORTS");
            // With wc_pathinicio equal to Y this gives the root Y\REPORTS\ and the per-name folder
            // Y\REPORTS\REPORTS\.
            _cRutaReportsTerm = Path.Combine(brinoria.global.EW_GLOBAL._GetVariable("wc_pathinicio").ToString(), @"REPORTS\");
            _RutaReportsTermDef = Path.Combine(_cRutaReportsTerm, @"REPORTS\");

            btOpciones.Image = brinoria.images.Properties.Resources.open_folder;
        }

        #region Funciones para redimensionar los controles y el estilo visual
        /// <summary>
        /// Disables the options button when the control is read-only or when the name equals the
        /// base name, compared trimmed and case-insensitively. E.g. for Albaven, "albaven "
        /// disables it while "ALBATALLA1" enables it. The text box is always re-enabled.
        /// </summary>
        private void _Revisar_Boton_Opciones()
        {
            txtFichero.Enabled = true;

            var lBtOpciones = (_ReadOnly || (this._Fichero != null && _Report_Base().ToLower().Trim() == this._Fichero.ToLower().Trim()));
            btOpciones.Enabled = !lBtOpciones;
        }

        /// <summary>
        /// Uses the same comparison as _Revisar_Boton_Opciones; it is false while _Fichero is still
        /// null, which makes _ExistsFileNet and _CreateFileNet treat the name as personal.
        /// </summary>
        public bool IsReportBase
        {
            get
            {
                return this._Fichero != null && _Report_Base().ToLower().Trim() == this._Fichero.ToLower().Trim();
            }
        }

        /// <summary>
        /// A valid name is committed through the _Fichero setter, so blank text becomes the base
        /// name. Existence is then checked with _ExistsFileNet, while _CreateFile picks the legacy
        /// or .report copy according to _EditarNET.
        /// </summary>
        private void TxtFichero_Validated(object sender, EventArgs e)
        {
            // Invalid characters only produce a message; the host form must derive from FormBase
            // for the cast in the else branch.
            if (_ValidaCaracteres(txtFichero.Text.Trim()))
            {
                _Fichero = txtFichero.Text.Trim();

                if (!_ExistsFileNet())
                    _CreateFile();
            }
            else
            {
                ((FormBase)this.FindForm())._MessageBox("El nombre del report contiene caracteres no validos.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
        }

        /// <summary>
        /// Order matters here: the font and MaxLength are set before the width because the width is
        /// measured with txtFichero.Font, and the button is placed after the width is known.
        /// </summary>
        void _Definir_Estilo_Visual()
        {
            if (!_lRedimensionInterna)
                _lRedimensionInterna = true;

            txtFichero.Font = _oFont;
            txtFichero.MaxLength = _Len;
            txtFichero.Width = _Ancho_TextBox();

            btOpciones.FlatAppearance.BorderSize = 0;

            // E.g. a text box at Left 78 with Width 192 puts the button at Left 271, one pixel to
            // its right.
            btOpciones.Left = this.txtFichero.Left + this.txtFichero.Width + 1;
            ewComboSelectorType.Height = this.txtFichero.Height;
            // The button is two pixels taller than the text box and then made square, and the
            // control's own height follows the same rule.
            btOpciones.Height = txtFichero.Height + 2;
            btOpciones.Width = btOpciones.Height;
            this.Height = txtFichero.Height + 2;

            btOpciones.Margin = new Padding(0);

            _lRedimensionInterna = false;
        }

        private void TxtReport_Layout(object sender, LayoutEventArgs e)
        {
            _Definir_Estilo_Visual();
        }

        /// <summary>
        /// Measures _Len 'M' characters in the current font. When the combo is visible, its width
        /// is subtracted so the row keeps roughly the same total width; e.g. 180 px measured with a
        /// 75 px combo gives 105.
        /// </summary>
        private int _Ancho_TextBox()
        {
            int lnWidth = TextRenderer.MeasureText(new string('M', _Len), txtFichero.Font).Width;

            if (!_MostrarSelectorTipoImpresion)
                return lnWidth;

            return lnWidth - ewComboSelectorType.Width;
        }

        #endregion

        private void BtOpciones_Click(object sender, EventArgs e)
        {
            // In legacy mode this makes _lColor true, showing the standard and size/colour items
            // for document types plus the copy and update items; in .report mode they are hidden.
            _lColor = !(_EditarNET);
            switch (_TipoReport)
            {
                case _Tipos_Reports.Pediven:
                case _Tipos_Reports.Albaven:
                case _Tipos_Reports.Factuven:
                case _Tipos_Reports.Depoven:
                case _Tipos_Reports.Presuven:
                case _Tipos_Reports.Precom:
                case _Tipos_Reports.Pedicom:
                case _Tipos_Reports.Albacom:
                case _Tipos_Reports.Depocom:
                case _Tipos_Reports.Factucom:
                    {
                        reportEstandarToolStripMenuItem.Visible = _lColor;
                        reportDeTallasYColoresToolStripMenuItem.Visible = _lColor;
                        // The breakdown item depends on the wl_albatalla setting rather than on
                        // the mode.
                        reportDeTallasYColoresConDesgloseToolStripMenuItem.Visible = _lTyCdesglosado;
                        break;
                    }

                // Ticket and every non-document type hide all three reset choices.
                default:
                    {
                        reportEstandarToolStripMenuItem.Visible = false;
                        reportDeTallasYColoresToolStripMenuItem.Visible = false;
                        reportDeTallasYColoresConDesgloseToolStripMenuItem.Visible = false;
                        break;
                    }
            }

            copiarDocumentoLocalAlServidorToolStripMenuItem.Visible = _lColor;
            actualizarDocumentoLocalToolStripMenuItem.Visible = _lColor;

            // Opens the menu 10 pixels right of and below the button's top-left corner, in this
            // control's coordinates.
            mnOpciones.Show(this, btOpciones.Location.X + 10, btOpciones.Location.Y + 10);
        }

        /// <summary>
        /// Menu handlers only delegate to public virtual methods, so derived controls can replace
        /// the actions.
        /// </summary>
        private void EditarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _Editar();
        }

        private void RestablecerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _Restablecer();
        }

        private void ActualizarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _Actualizar_Local();
        }

        private void CopiarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _Copiar_Servidor();
        }

        private void ReportEstandarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Going through the setter also disables the options button, because the name now
            // equals the base name.
            _Fichero = _Report_Base();
        }

        /// <summary>
        /// Maps each document type to a fixed size/colour report name; Ticket and any unlisted type
        /// fall back to the base name.
        /// </summary>
        private void ReportDeTallasYColoresToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var lcNombreFicheroReport = "";
            switch (_TipoReport)
            {
                case _Tipos_Reports.Pediven:
                    lcNombreFicheroReport = "PEDTALLA";
                    break;
                case _Tipos_Reports.Albaven:
                    lcNombreFicheroReport = "ALBATALLA1";
                    break;
                case _Tipos_Reports.Factuven:
                    lcNombreFicheroReport = "FRATALLA1";
                    break;
                case _Tipos_Reports.Ticket:
                    lcNombreFicheroReport = _Report_Base();
                    break;
                case _Tipos_Reports.Depoven:
                    lcNombreFicheroReport = "DEPVTALLA";
                    break;
                case _Tipos_Reports.Presuven:
                    lcNombreFicheroReport = "PRESTALLA";
                    break;
                case _Tipos_Reports.Precom:
                    lcNombreFicheroReport = "PRCOMTALL1";
                    break;
                case _Tipos_Reports.Pedicom:
                    lcNombreFicheroReport = "PEDCTALL1";
                    break;
                case _Tipos_Reports.Albacom:
                    lcNombreFicheroReport = "ALBCTALL1";
                    break;
                case _Tipos_Reports.Depocom:
                    lcNombreFicheroReport = "DEPCTALL1";
                    break;
                case _Tipos_Reports.Factucom:
                    lcNombreFicheroReport = "FACTCTALL1";
                    break;
                default:
                    lcNombreFicheroReport = _Report_Base();
                    break;
            }

            if (!string.IsNullOrWhiteSpace(lcNombreFicheroReport))
            {
                _Fichero = lcNombreFicheroReport;
            }
        }

        /// <summary>
        /// Breakdown variant of the previous map; names differ for the same type, e.g. Albaven
        /// gives ALBATALLA here but ALBATALLA1 in the plain size/colour handler.
        /// </summary>
        private void ReportDeTallasYColoresConDesgloseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var lcNombreFicheroReport = "";
            switch (_TipoReport)
            {
                case _Tipos_Reports.Pediven:
                    lcNombreFicheroReport = "PVENTALL";
                    break;
                case _Tipos_Reports.Albaven:
                    lcNombreFicheroReport = "ALBATALLA";
                    break;
                case _Tipos_Reports.Factuven:
                    lcNombreFicheroReport = "FRATALLA";
                    break;
                case _Tipos_Reports.Ticket:
                    lcNombreFicheroReport = _Report_Base();
                    break;
                case _Tipos_Reports.Depoven:
                    lcNombreFicheroReport = "DEPVTALLA1";
                    break;
                case _Tipos_Reports.Presuven:
                    lcNombreFicheroReport = "PRESTALCO";
                    break;
                case _Tipos_Reports.Precom:
                    lcNombreFicheroReport = "PRCOMTALL";
                    break;
                case _Tipos_Reports.Pedicom:
                    lcNombreFicheroReport = "PEDCTALL";
                    break;
                case _Tipos_Reports.Albacom:
                    lcNombreFicheroReport = "ALBCTALL";
                    break;
                case _Tipos_Reports.Depocom:
                    lcNombreFicheroReport = "DEPCTALL";
                    break;
                case _Tipos_Reports.Factucom:
                    lcNombreFicheroReport = "FACTCTALL";
                    break;
                default:
                    lcNombreFicheroReport = _Report_Base();
                    break;
            }

            if (!string.IsNullOrWhiteSpace(lcNombreFicheroReport))
            {
                _Fichero = lcNombreFicheroReport;
            }
        }

        /// <summary>
        /// E.g. Pediven gives "PEDIVEN" and Hoja_rep gives "Hoja_rep"; comparisons elsewhere ignore
        /// case, but file lookups use this exact text.
        /// </summary>
        private string _Report_Base()
        {
            var lcReportBase = string.Empty;

            if (_TipoReport == _Tipos_Reports.Hoja_rep)
                lcReportBase = "Hoja_rep";
            else
                lcReportBase = _TipoReport.ToString().ToUpper().Trim();

            return lcReportBase;
        }

        /// <summary>
        /// Dispatches to the .report editor or the legacy editor according to _EditarNET.
        /// </summary>
        public virtual void _Editar()
        {
            if (_EditarNET)
                _Editar_NET();
            else
                _Editar_VFP();
        }

        /// <summary>
        /// Makes sure a terminal copy exists, seeding it from the base files in the terminal root
        /// if needed, then hands the path to NETVFP._Ejecutar_Funcion_VFP with "MODI_REPORT".
        /// </summary>
        private void _Editar_VFP()
        {
            // Built by concatenation, which relies on _RutaReportsTermDef ending with a separator.
            string lcRutaTerminalesReport = _RutaReportsTermDef + txtFichero.Text.Trim();
            object[] oParametros = new object[] { lcRutaTerminalesReport };

            string lcRutaBaseReportDef = "";
            string lcRutaBaseReport = "";
            string lcRutaTerminalesReportDef = "";
            string lcRutaTerminalesReportFR = "";
            string lcReportBase = "";
            FormBase Dispositivo = (FormBase)this.FindForm();

            if (string.IsNullOrWhiteSpace(lcRutaTerminalesReport))
            {
                Dispositivo._MessageBox("No ha declarado nombre de archivo de report ...", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            // Appends .frx unless the name already ends with it, compared case-insensitively.
            if (lcRutaTerminalesReport.ToLower().Substring(lcRutaTerminalesReport.Length - 4, 4) != ".frx")
                lcRutaTerminalesReportDef = Path.Combine(_RutaReportsTermDef, lcRutaTerminalesReport + ".frx");
            else
                lcRutaTerminalesReportDef = Path.Combine(_RutaReportsTermDef, lcRutaTerminalesReport);

            // The companion .frt path is derived by swapping the extension text.
            lcRutaTerminalesReportFR = lcRutaTerminalesReportDef.Replace(".frx", ".frt");

            /// <summary>
            /// Se comprueba existencia de archivo de report en terminal
            /// </summary>
            if (!File.Exists(lcRutaTerminalesReportDef) && !File.Exists(lcRutaTerminalesReportFR))
            {
                // Seeding only happens when neither terminal file exists; base files are looked up
                // under the base name in the terminal root.
                lcReportBase = _Report_Base();
                lcRutaBaseReportDef = Path.Combine(_cRutaReportsTerm, lcReportBase + ".frx");
                lcRutaBaseReport = Path.Combine(_cRutaReportsTerm, lcReportBase + ".frt");

                // Both files of a pair must exist. When the .lbx/.lbt pair is the one found, it is
                // copied onto the .frx/.frt target names.
                bool lbLBXExists = (File.Exists(lcRutaBaseReportDef) && File.Exists(lcRutaBaseReport));

                if (!lbLBXExists)
                {
                    /// Si no encuentra el frx y el frt comprueba la existencia de un LBX y LBT asociados
                    lcRutaBaseReportDef = Path.Combine(_cRutaReportsTerm, lcReportBase + ".lbx");
                    lcRutaBaseReport = Path.Combine(_cRutaReportsTerm, lcReportBase + ".lbt");

                    lbLBXExists = (File.Exists(lcRutaBaseReportDef) && File.Exists(lcRutaBaseReport));
                }

                if (lbLBXExists)
                {
                    // Overwrite is allowed, although both targets were just found missing.
                    File.Copy(lcRutaBaseReportDef, lcRutaTerminalesReportDef, true);
                    File.Copy(lcRutaBaseReport, lcRutaTerminalesReportFR, true);
                }
                else
                {
                    // The message names the last path tried, which is the .lbx path.
                    Dispositivo._MessageBox("No se ha localizado el fichero " + lcRutaBaseReportDef + "." + Environment.NewLine + Environment.NewLine + "Imposible crear el informe...", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return;
                }
            }

            // oParametros was built before the extension was added, so it carries the typed name
            // under _RutaReportsTermDef.
            NETVFP._Ejecutar_Funcion_VFP("MODI_REPORT", oParametros, false);
        }

        /// <summary>
        /// Validates the name, makes sure a personal .report copy exists, and builds a document
        /// object for the type to supply filters and a data table. It then creates a ReportTPV,
        /// points it at the path from _GetReportPath and opens the editor. Empty or invalid names
        /// end with a single message.
        /// </summary>
        private void _Editar_NET()
        {
            string lcNombreReport;
            string lcMsg = string.Empty;
            DataTable loTabla = new DataTable();
            var loFiltros = new Dictionary<string, object>();

            lcNombreReport = txtFichero.Text.Trim();

            if (!string.IsNullOrEmpty(lcNombreReport))
            {
                if (_ValidaCaracteres(lcNombreReport))
                {
                    // The personal copy is created before the editor opens, so the editor works on
                    // it rather than on the base file.
                    if (!_ExistsFileNet())
                        _CreateFileNet();

                    ReportTPV loReportTPV = null;

                    // dynamic lets _ReportBase and _DocPrint resolve at run time across unrelated
                    // document classes.
                    dynamic loForm = null;
                    switch (_TipoReport)
                    {
                        case _Tipos_Reports.Pediven:
                            loForm = new docsven.obveVanPED();
                            break;
                        case _Tipos_Reports.Albaven:
                            loForm = new docventatpv.obveVanTPV();
                            break;
                        case _Tipos_Reports.Factuven:
                            loForm = new docsven.obveVanFRA();
                            break;
                        case _Tipos_Reports.Depoven:
                            loForm = new docsven.obveVanDEPOSITO();
                            break;
                        case _Tipos_Reports.Presuven:
                            loForm = new docsven.obveVanPRESUP();
                            break;
                        case _Tipos_Reports.Depocom:
                            loForm = new docscompra.ewDocCompraDEPOSITO();
                            break;
                        case _Tipos_Reports.Pedicom:
                            loForm = new docscompra.ewDocCompraPEDIDO();
                            break;
                        case _Tipos_Reports.Precom:
                            loForm = new docscompra.ewDocCompraPROPUESTA();
                            break;
                        case _Tipos_Reports.Albacom:
                            loForm = new docscompra.ewDocCompraALBARAN();
                            break;
                        case _Tipos_Reports.Factucom:
                            loForm = new docscompra.ewDocCompraFACTURA();
                            break;
                        case _Tipos_Reports.Envio:
                            loForm = new cliente.EtiquetasEnvio() { _TipoImpresion = cliente.EtiquetasEnvio.TipoImpresion.Etiquetas };
                            break;
                        case _Tipos_Reports.Hoja_rep:
                            loForm = new cliente.EtiquetasEnvio() { _TipoImpresion = cliente.EtiquetasEnvio.TipoImpresion.HojaReparto };
                            break;
                        case _Tipos_Reports.Recibo:
                            loForm = new cliente.Recibo();
                            break;
                        case _Tipos_Reports.Rec_espe:
                            loForm = new cliente.ReciboEspecial();
                            break;
                        case _Tipos_Reports.Reccuota:
                            loForm = new cliente.ReciboCuota();
                            break;
                        case _Tipos_Reports.Letracnv:
                            loForm = new cliente.ReciboLetraCnv();
                            break;
                        case _Tipos_Reports.Pagare:
                            // For Pagare, the print type follows _TipoReportPath: Pagare gives
                            // PagareEntidad and anything else gives CartaPagareStandar.
                            loForm = new docscompra.PagarePago();
                            ((docscompra.DocPrintPagarePago)loForm._DocPrint)._TipoImpresion = (_TipoReportPath == Report.TipoReport.Pagare) ? docscompra.DocPrintPagarePago.TipoImpresion.PagareEntidad : docscompra.DocPrintPagarePago.TipoImpresion.CartaPagareStandar;
                            break;
                        default:
                            break;
                    }

                    // Types with no case above, such as Ticket, Envio2 and Autofactura, get an
                    // editor with no data table and the typed name as base.
                    if (loForm != null)
                    {
                        // Filters are configured into a dictionary first, and both the filter set
                        // and the data table are derived from it.
                        if (loForm is IDocumentoImprimible loDocumentoImprimible)
                        {
                            var loFiltrosDocumento = new Dictionary<string, object>();
                            loDocumentoImprimible._DocPrint._ConfigurarObtencionFiltros(ref loFiltrosDocumento);
                            loFiltros = loDocumentoImprimible._Obtener_Filtros_SageReports(loFiltrosDocumento);
                            loTabla = loDocumentoImprimible._Obtener_Datos_SageReports(loFiltrosDocumento);
                        }

                        // The base comes from the document object, while the file is the typed
                        // name plus .report.
                        loReportTPV = new ReportTPV(loForm._ReportBase, lcNombreReport + ".report", loTabla, null, loFiltros, _TipoReportPath) { _Name = loForm._ReportBase };
                    }
                    else
                    {
                        loReportTPV = new ReportTPV(lcNombreReport, lcNombreReport + ".report", null, null, _TipoReportPath, false) { _Name = lcNombreReport };
                    }

                    // Overrides the path with the one from _GetReportPath, so the file location
                    // follows _TipoReportPath.
                    loReportTPV._Path = _GetReportPath($"{lcNombreReport}.report");

                    switch (_TipoReport)
                    {
                        case _Tipos_Reports.Pagare:
                            // Pagare reports read table PAGARE for an entity pagare and
                            // PREVISIONES otherwise.
                            loReportTPV._TableName = (_TipoReportPath == Report.TipoReport.Pagare ? "PAGARE" : "PREVISIONES");
                            break;
                    }

                    loReportTPV._OpenEditor();
                }
                else
                {
                    lcMsg = "El nombre del report contiene caracteres no validos.";
                }
            }
            else
            {
                lcMsg = "No ha declarado nombre de archivo de report ...";
            }

            if (!string.IsNullOrEmpty(lcMsg))
            {
                ((FormBase)this.FindForm())._MessageBox(lcMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
        }

        /// <summary>
        /// True when none of Path.GetInvalidFileNameChars appears, e.g. "A/B" is false; an empty
        /// name is true, and the _Fichero setter then turns it into the base name.
        /// </summary>
        private bool _ValidaCaracteres(string tcNombre)
        {
            char[] loCaracteresInvalidos = Path.GetInvalidFileNameChars();
            bool llValido = true;

            /// Buscamos los caracteres no validos en el nombre.
            var liCaracteresInvalidos = loCaracteresInvalidos.Where(loChar => tcNombre.ToCharArray().Contains(loChar)).ToList().Count;

            if (liCaracteresInvalidos > 0)
                llValido = false;

            return llValido;
        }

        /// <summary>
        /// Returns true when there is nothing to create (base name or empty text); otherwise it
        /// returns the inverse of _PersonalizarFichero.
        /// </summary>
        private bool _ExistsFileNet()
        {
            if (!this.IsReportBase && !string.IsNullOrEmpty(txtFichero.Text.Trim()))
            {
                var lcFichero = txtFichero.Text.Trim() + ".report";
                var loRP = _GetReportPath(lcFichero);
                return !loRP._PersonalizarFichero();
            }

            return true;
        }

        /// <summary>
        /// Copies the base .report to the personal path for non-base names. For Pagare, a base file
        /// named after the typed name is preferred when it exists; otherwise the type's base file
        /// is used.
        /// </summary>
        private bool _CreateFileNet()
        {
            if (!this.IsReportBase)
            {
                var lcFichero = txtFichero.Text.Trim() + ".report";
                var loRP = _GetReportPath(lcFichero);
                var lcPathFichero = loRP._GetPathFicheroPersonalizado();
                string lcPathBaseFichero;
                if (_TipoReport == _Tipos_Reports.Pagare && File.Exists(loRP._GetPathBase(lcFichero)))
                    lcPathBaseFichero = loRP._GetPathBase(lcFichero);
                else
                    lcPathBaseFichero = loRP._GetPathBase($"{_Report_Base()}.report");

                // _CreateFile does not overwrite here, so an existing personal copy is kept.
                return _CreateFile(lcPathBaseFichero, lcPathFichero);
            }
            return true;
        }

        /// <summary>
        /// Returns a new path object per call, chosen by _TipoReportPath, with the file name and
        /// the server root from wc_iniservidor set.
        /// </summary>
        private BaseReportPath _GetReportPath(string tcReportFile)
        {
            BaseReportPath loReportPath = null;
            switch (_TipoReportPath)
            {
                case Report.TipoReport.Etiqueta:
                    loReportPath = new ReportEtiquetaPath() { _TipoEtiqueta = _TipoEtiqueta };
                    break;
                case Report.TipoReport.Pagare:
                    loReportPath = new ReportPagarePath();
                    break;
                default:
                    loReportPath = new ReportPath();
                    break;
            }

            loReportPath._ReportFile = tcReportFile;
            loReportPath._PathServer = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_iniservidor"));

            return loReportPath;
        }

        /// <summary>
        /// Dispatches creation by mode: legacy files when _EditarNET is false, .report otherwise.
        /// </summary>
        public bool _CreateFile()
        {
            if (!_EditarNET)
                return _CreateFileVFP();

            return _CreateFileNet();
        }

        /// <summary>
        /// Silent version of the seeding in _Editar_VFP. It returns true when a terminal file
        /// already exists and false only when neither base pair is found.
        /// </summary>
        private bool _CreateFileVFP()
        {
            string lcRutaTerminalesReport = _RutaReportsTermDef + txtFichero.Text.Trim();
            object[] oParametros = new object[] { lcRutaTerminalesReport };

            string lcRutaBaseReportDef = "";
            string lcRutaBaseReport = "";
            string lcRutaTerminalesReportDef = "";
            string lcRutaTerminalesReportFR = "";
            string lcReportBase = "";
            bool lbExiste = true;

            lcRutaTerminalesReportDef = Path.Combine(_RutaReportsTermDef, lcRutaTerminalesReport + ".frx");
            lcRutaTerminalesReportFR = Path.Combine(_RutaReportsTermDef, lcRutaTerminalesReport + ".frt");

            /// <summary>
            /// Se comprueba existencia de archivo de report en terminal
            /// </summary>
            if (!File.Exists(lcRutaTerminalesReportDef) && !File.Exists(lcRutaTerminalesReportFR))
            {
                lcReportBase = _Report_Base();
                lcRutaBaseReportDef = Path.Combine(_cRutaReportsTerm, lcReportBase + ".frx");
                lcRutaBaseReport = Path.Combine(_cRutaReportsTerm, lcReportBase + ".frt");

                lbExiste = (File.Exists(lcRutaBaseReportDef) && File.Exists(lcRutaBaseReport));
                // Unlike _Editar_VFP, the targets switch to .lbx/.lbt together with the sources.
                if (!lbExiste)
                {
                    /// Si no encuentra el frx y el frt comprueba la existencia de un LBX y LBT asociados
                    lcRutaBaseReportDef = Path.Combine(_cRutaReportsTerm, lcReportBase + ".lbx");
                    lcRutaBaseReport = Path.Combine(_cRutaReportsTerm, lcReportBase + ".lbt");
                    lcRutaTerminalesReportDef = Path.Combine(_RutaReportsTermDef, lcRutaTerminalesReport + ".lbx");
                    lcRutaTerminalesReportFR = Path.Combine(_RutaReportsTermDef, lcRutaTerminalesReport + ".lbt");
                    lbExiste = (File.Exists(lcRutaBaseReportDef) && File.Exists(lcRutaBaseReport));
                }

                if (lbExiste)
                {
                    File.Copy(lcRutaBaseReportDef, lcRutaTerminalesReportDef, true);
                    File.Copy(lcRutaBaseReport, lcRutaTerminalesReportFR, true);
                }
            }

            return lbExiste;
        }

        /// <summary>
        /// Dispatches the existence check by mode, mirroring _CreateFile.
        /// </summary>
        public bool _ExistsFile()
        {
            if (!_EditarNET)
                return _ExistFileVFP();

            return _ExistsFileNet();
        }

        /// <summary>
        /// True when the .frx exists, without checking the .frt; otherwise both the .lbx and the
        /// .lbt must exist.
        /// </summary>
        private bool _ExistFileVFP()
        {
            string lcRutaBaseReportDef = "";
            string lcReportBase = "";

            lcReportBase = txtFichero.Text.Trim();
            lcRutaBaseReportDef = Path.Combine(_RutaReportsTermDef, lcReportBase + ".frx");
            string lcRutaBaseReport = Path.Combine(_RutaReportsTermDef, lcReportBase + ".frt");
            bool lbExiste = true;

            /// Si no encuentra el frx comprueba la existencia de un LBX y LBT asociados
            if (!File.Exists(lcRutaBaseReportDef))
            {
                lcRutaBaseReportDef = Path.Combine(_RutaReportsTermDef, lcReportBase + ".lbx");
                lcRutaBaseReport = Path.Combine(_RutaReportsTermDef, lcReportBase + ".lbt");
                lbExiste = (File.Exists(lcRutaBaseReportDef) && File.Exists(lcRutaBaseReport));
            }

            return lbExiste;
        }

        /// <summary>
        /// Creates the target folder, then copies when the target is missing or tlForze is true. It
        /// returns true also when nothing was copied, and false on any exception.
        /// </summary>
        private bool _CreateFile(string tcPathOrigen, string tcPathDestino, bool tlForze = false)
        {
            try
            {
                FileInfo loFile = new FileInfo(tcPathDestino);

                if (!loFile.Directory.Exists)
                {
                    Directory.CreateDirectory(loFile.Directory.FullName);
                }

                // E.g. an existing target with tlForze false is left untouched and the method
                // still reports true.
                if (!File.Exists(tcPathDestino) | tlForze)
                {
                    File.Copy(tcPathOrigen, tcPathDestino, true);

                    // A copied file can carry the source's read-only flag; clearing it lets later
                    // edits save over the copy.
                    FileAttributes atts = File.GetAttributes(tcPathDestino);
                    if ((atts & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        File.SetAttributes(tcPathDestino, (atts & ~FileAttributes.ReadOnly));
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Resets to the base name when _lColor is false or for the listed non-document types;
        /// otherwise it does nothing, and the reset submenu items offer the choices.
        /// </summary>
        public virtual void _Restablecer()
        {
            if (!_lColor ||
                _TipoReport == _Tipos_Reports.Ticket ||
                _TipoReport == _Tipos_Reports.Pagare ||
                _TipoReport == _Tipos_Reports.Rec_espe ||
                _TipoReport == _Tipos_Reports.Recibo ||
                _TipoReport == _Tipos_Reports.Reccuota ||
                _TipoReport == _Tipos_Reports.Envio ||
                _TipoReport == _Tipos_Reports.Envio2 ||
                _TipoReport == _Tipos_Reports.Hoja_rep)
            {
                _Fichero = _Report_Base();
            }
        }

        /// <summary>
        /// Dispatches the server-to-local update by mode.
        /// </summary>
        public virtual void _Actualizar_Local()
        {
            if (_EditarNET)
                _Actualizar_Local_NET();
            else
                _Actualizar_Local_VPF();
        }

        /// <summary>
        /// Copies base.report from the server base folder over name.report in the local
        /// personalised folder, both under wc_iniservidor. Confirmation is asked only when a local
        /// copy already exists, and the copy is forced.
        /// </summary>
        public virtual void _Actualizar_Local_NET()
        {
            string lcFichero;
            string lcServidorEnLocal;
            string lcFicheroEnLocal;
            string lcFicheroEnServidor;
            var loReport = new brinoria.reports.ReportPath();
            FormBase Dispositivo = (FormBase)this.FindForm();

            lcServidorEnLocal = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_iniservidor"));
            lcFichero = txtFichero.Text.Trim();

            if (!string.IsNullOrEmpty(lcFichero))
            {
                lcFichero = $"{lcFichero}.report";
                lcFicheroEnLocal = Path.Combine(lcServidorEnLocal, loReport._IniPamReportStoredPath, lcFichero);
                // The source is always the type's base report, whatever name was typed.
                lcFicheroEnServidor = Path.Combine(lcServidorEnLocal, loReport._BaseReportStoredPath, $"{_Report_Base()}.report");

                if (File.Exists(lcFicheroEnServidor))
                {
                    DialogResult loDialogResult = DialogResult.Yes;

                    if (File.Exists(lcFicheroEnLocal))
                    {
                        loDialogResult = Dispositivo._MessageBox("La nueva versión actualizará la versión local, por tanto aquellas modificaciones" + Environment.NewLine +
                            "locales que no se hayan actualizado al servidor se perderán." + Environment.NewLine + Environment.NewLine +
                            "¿ Está seguro de actualizar la nueva versión del informe " + lcFichero + " ?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No);
                    }

                    if (loDialogResult == DialogResult.Yes)
                    {
                        _CreateFile(lcFicheroEnServidor, lcFicheroEnLocal, true);

                        Dispositivo._MessageBox("El fichero se ha actualizado correctamente", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    }
                }
                else
                {
                    Dispositivo._MessageBox("No ha encontrado el archivo de report ...", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return;
                }
            }
            else
            {
                Dispositivo._MessageBox("No ha declarado nombre de archivo de report ...", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
        }

        /// <summary>
        /// Copies the legacy pair from the server folder to the terminal folder, falling back to
        /// the .lbx/.lbt pair, and copies only when the user answers Yes.
        /// </summary>
        public virtual void _Actualizar_Local_VPF()
        {
            string lcRutaBaseReportDef = "";
            string lcRutaTerminalesReportDef = "";
            string lcRutaBaseReport = "";
            string lcRutaTerminalesReport = "";
            string lcReportBase = txtFichero.Text.Trim();
            FormBase Dispositivo = (FormBase)this.FindForm();

            if (string.IsNullOrWhiteSpace(lcReportBase))
            {
                Dispositivo._MessageBox("No ha declarado nombre de archivo de report ...", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            if (!lcReportBase.ToLower().EndsWith(".frx"))
                lcRutaBaseReportDef = Path.Combine(_RutaReportsServDef, lcReportBase + ".frx");
            else
                lcRutaBaseReportDef = Path.Combine(_RutaReportsServDef, lcReportBase);

            lcRutaBaseReport = lcRutaBaseReportDef.Replace(".frx", ".frt");

            if (!lcReportBase.ToLower().EndsWith(".frx"))
                lcRutaTerminalesReportDef = Path.Combine(_RutaReportsTermDef, lcReportBase + ".frx");
            else
                lcRutaTerminalesReportDef = Path.Combine(_RutaReportsTermDef, lcReportBase);

            lcRutaTerminalesReport = lcRutaTerminalesReportDef.Replace(".frx", ".frt");

            // The question is asked before the files are checked, so it also appears when the
            // source turns out to be missing.
            DialogResult result = Dispositivo._MessageBox("La nueva versión actualizará la versión local, por tanto aquellas modificaciones" + Environment.NewLine +
                "locales que no se hayan actualizado al servidor se perderán." + Environment.NewLine + Environment.NewLine +
                "¿ Está seguro de actualizar la nueva versión del informe " + lcReportBase + " ?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No);

            /// Si no encuentra el frx comprueba si existe un LBX asociado
            bool lbExisteFicBase = (File.Exists(lcRutaBaseReportDef) && File.Exists(lcRutaBaseReport));
            // The fallback rewrites both the server and terminal paths to .lbx/.lbt.
            if (!lbExisteFicBase)
            {
                lcRutaBaseReportDef = Path.Combine(_RutaReportsServDef, lcReportBase + ".lbx");
                lcRutaBaseReport = Path.Combine(_RutaReportsServDef, lcReportBase + ".lbt");

                lcRutaTerminalesReportDef = Path.Combine(_RutaReportsTermDef, lcReportBase + ".lbx");
                lcRutaTerminalesReport = Path.Combine(_RutaReportsTermDef, lcReportBase + ".lbt");

                lbExisteFicBase = (File.Exists(lcRutaBaseReportDef) && File.Exists(lcRutaBaseReport));
            }

            if (lbExisteFicBase)
            {
                if (result == DialogResult.Yes)
                {
                    File.Copy(lcRutaBaseReportDef, lcRutaTerminalesReportDef, true);
                    File.Copy(lcRutaBaseReport, lcRutaTerminalesReport, true);
                }
            }
            else
            {
                Dispositivo._MessageBox("No se ha localizado el fichero " + lcRutaBaseReportDef + "." + Environment.NewLine + Environment.NewLine +
                    "Imposible actualizar el informe...", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
        }

        /// <summary>
        /// Reverse of _Actualizar_Local_VPF: copies the terminal pair over the server pair,
        /// checking existence on the terminal side.
        /// </summary>
        public virtual void _Copiar_Servidor()
        {
            string lcRutaBaseReportDef = "";
            string lcRutaTerminalesReportDef = "";
            string lcRutaBaseReport = "";
            string lcRutaTerminalesReport = "";
            string lcReportBase = txtFichero.Text.Trim();
            FormBase Dispositivo = (FormBase)this.FindForm();

            if (string.IsNullOrWhiteSpace(lcReportBase))
            {
                Dispositivo._MessageBox("No ha declarado nombre de archivo de report ...", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            if (!lcReportBase.ToLower().EndsWith(".frx"))
                lcRutaBaseReportDef = Path.Combine(_RutaReportsServDef, lcReportBase + ".frx");
            else
                lcRutaBaseReportDef = Path.Combine(_RutaReportsServDef, lcReportBase);

            lcRutaBaseReport = lcRutaBaseReportDef.Replace(".frx", ".frt");

            if (!lcReportBase.ToLower().EndsWith(".frx"))
                lcRutaTerminalesReportDef = Path.Combine(_RutaReportsTermDef, lcReportBase + ".frx");
            else
                lcRutaTerminalesReportDef = Path.Combine(_RutaReportsTermDef, lcReportBase);

            lcRutaTerminalesReport = lcRutaTerminalesReportDef.Replace(".frx", ".frt");

            DialogResult result = Dispositivo._MessageBox("La nueva versión actualizará la versión del servidor," + Environment.NewLine +
                "por tanto si dispone de terminales que utilicen este informe" + Environment.NewLine +
                "deberán actualizar su informe local." + Environment.NewLine + Environment.NewLine +
                "¿ Está seguro de actualizar la nueva versión del informe " + lcReportBase + " ?", MessageBoxButtons.YesNo,
                MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No);

            /// Si no encuentra el frx comprueba si existe un LBX asociado
            bool lbExisteFicBase = (File.Exists(lcRutaTerminalesReportDef) && File.Exists(lcRutaTerminalesReport));
            if (!lbExisteFicBase)
            {
                lcRutaBaseReportDef = Path.Combine(_RutaReportsServDef, lcReportBase + ".lbx");
                lcRutaBaseReport = Path.Combine(_RutaReportsServDef, lcReportBase + ".lbt");

                lcRutaTerminalesReportDef = Path.Combine(_RutaReportsTermDef, lcReportBase + ".lbx");
                lcRutaTerminalesReport = Path.Combine(_RutaReportsTermDef, lcReportBase + ".lbt");

                lbExisteFicBase = (File.Exists(lcRutaTerminalesReportDef) && File.Exists(lcRutaTerminalesReport));
            }

            if (lbExisteFicBase)
            {
                if (result == DialogResult.Yes)
                {
                    File.Copy(lcRutaTerminalesReportDef, lcRutaBaseReportDef, true);
                    File.Copy(lcRutaTerminalesReport, lcRutaBaseReport, true);
                }
            }
            else
            {
                Dispositivo._MessageBox("No se ha localizado el fichero " + lcRutaTerminalesReportDef + "." + Environment.NewLine + Environment.NewLine +
                    "Imposible actualizar el informe...", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
        }

        /// <summary>
        /// Warns about the legacy FRX format when the visible selector is set to FRX, then updates
        /// the mode and pushes the index to any binding.
        /// </summary>
        private void EwComboSelectorType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_MostrarSelectorTipoImpresion && ewComboSelectorType.SelectedIndex == 0)
            {
                functions.FUNCTIONS._MessageBox($"Se ha detectado que la impresión de pagarés está configurada con un formato de impresión antiguo (FRX), que dejará de estar disponible a partir de la versión 50.7720.0 del 24/03/21.{Environment.NewLine}{Environment.NewLine}" +
                    $"Será necesario revisar si los nuevos formatos se adaptan o será necesario algún ajuste adicional.{Environment.NewLine}{Environment.NewLine}" +
                    $"Se recomienda cambiar la configuración al nuevo formato de impresión (REPORT) antes de esa fecha.");
            }

            // The next line sets _EditarNET again through the _TipoImpresion setter, so its final
            // value is SelectedIndex > 0 even when the selector is hidden.
            _EditarNET = _MostrarSelectorTipoImpresion && ewComboSelectorType.SelectedIndex > 0;
            _TipoImpresion = ewComboSelectorType.SelectedIndex;
            // WriteValue pushes the value to the bound source straight away instead of waiting for
            // validation; the indexer returns null when _TipoImpresion is not bound.
            if (DataBindings["_TipoImpresion"] != null)
                DataBindings["_TipoImpresion"].WriteValue();
        }

        /// <summary>
        /// Enter moves focus like Tab, which triggers Validated and commits the name. '.' and
        /// backspace are always allowed, and any invalid file-name character is blocked with a
        /// message.
        /// </summary>
        private void TxtFichero_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == _TECL_CR)
            {
                e.Handled = true;
                SendKeys.Send("{TAB}");
                return;
            }

            if (e.KeyChar == '.' || e.KeyChar == _TECL_BACKSPACE)
                return;

            char[] loCaracteresInvalidos = Path.GetInvalidFileNameChars();

            /// Buscamos los caracteres no validos en el nombre.
            var liCaracteresInvalidos = loCaracteresInvalidos.Where(loChar => loChar == e.KeyChar).ToList().Count;

            if (liCaracteresInvalidos > 0)
            {
                ((FormBase)this.FindForm())._MessageBox("El carácter no se puede usar para el nombre del report.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                e.Handled = true;
            }
        }
    }
}
