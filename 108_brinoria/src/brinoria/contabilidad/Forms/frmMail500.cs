/*
 * Maintains Mail500 letter records in a FormMante screen, where each letter is either a file on
 * disk or a report edited through txtReportPagare. A type combo filled from the Mail500.TipoCarta
 * values decides which of two controls, both placed at the same spot, is shown.
 * _ConfiguraTipoCarta writes the chosen type back into the record before _ShowImprimir shows or
 * hides menu entries based on it. Two context menu entries edit or delete the letter's file.
 * Editing opens reports in their own editor, other files through the shell, and .FRX/.FRT files
 * through _EditFOX. _EditFOX resolves the path with _GetRuta, which may copy a template into
 * place, and then opens Word documents in Word or hands the rest to a VFP routine.
 */
using brinoria.@global;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.netvfp;
using brinoria.objetos;
using brinoria.reports;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using interop = Microsoft.Office.Interop.Word;

namespace brinoria.contabilidad.Forms
{
    public partial class frmMail500: FormMante
    {
        #region Propiedades

        /// <summary>
        /// Typed view of the record the base form maintains; the cast throws if _ewMante holds a
        /// non-null object that is not a Mail500.
        /// </summary>
        private Mail500 _Carta
        {
            get { return (Mail500)this._ewMante; }
        }
        #endregion

        #region Constructores

        public frmMail500()
        {
            this.InitializeComponent();

            this._Relleno = '0';
            this._Pantalla = "MAIL500";
            
            this.ewlabelNombre.Text = "Asunto";

            string lcRut = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")).TrimEnd();
            if(string.IsNullOrWhiteSpace(lcRut))
            {
                Path.GetTempPath().TrimEnd();
            }
            // Establecemos los controles de selección de fichero.

            this.txtSelFicheroRuta._ValidaRuta = false;
            this.txtSelFicheroRuta._ShowPath = true;
            this.txtSelFicheroRuta._PathDestino = "";
            this.txtSelFicheroRuta._Evento_Seleccion_Realizada += new txtSelFichero.Delegar_Seleccion_Realizada(this.txtSelFicheroRuta_Evento_Seleccion_Realizada);

            // Keyed by each enum value's description so the combo shows readable text;
            // Dictionary.Add throws ArgumentException if two values share a description.
            Dictionary<string, Mail500.TipoCarta> dicCondicion = new Dictionary<string, Mail500.TipoCarta>();

            if (ewComboTipoFichero.Items.Count == 0)
            {
                foreach (Mail500.TipoCarta lEnum in System.Enum.GetValues(typeof(Mail500.TipoCarta)))
                {
                    dicCondicion.Add(lEnum.__GetDescription(), lEnum);
                }

                this.ewComboTipoFichero.DisplayMember = "Key";
                this.ewComboTipoFichero.ValueMember = "Value";
                // ToList turns the dictionary into KeyValuePair items. With DisplayMember Key and
                // ValueMember Value, the combo shows descriptions while SelectedValue yields the
                // TipoCarta itself, which is what the _TipoCarta binding and _ConfiguraTipoCarta
                // expect.
                this.ewComboTipoFichero.DataSource = dicCondicion.ToList();
                ewComboTipoFichero.SelectedIndex = 0;
                // Subscribing only after SelectedIndex = 0 keeps that initial selection from
                // running _ConfiguraTipoCarta before any record is bound.
                this.ewComboTipoFichero.SelectedValueChanged += ewComboTipoFichero_SelectedValueChanged;

                this.txtSelFicheroRuta._ValidaRuta = false;
                this.txtSelFicheroRuta._ShowPath = true;
                this.txtSelFicheroRuta._PathDestino = "";
            }

            this.txtReportPagare._EditarNET = true;
        }
        #endregion

        #region Menu

        protected override void _PrepararMenu(ewcontextmenustrip toMenuStrip)
        {
            base._PrepararMenu(toMenuStrip);

            toMenuStrip.Items.Add("Editar fichero de carta");
            // Each entry is reached as the last item just added; the names set here are the keys
            // _ShowImprimir looks up when hiding entries.
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "btEditarCarta";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += new EventHandler(this.btEditarCarta_Click);

            toMenuStrip.Items.Add("Eliminar fichero de carta");
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "btEliminarCarta";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += new EventHandler(this.btEliminarCarta_Click);
        }

        #region Binding
        protected override void _Binding()
        {
            base._Binding();
            // Bindings restantes

            this.ewComboTipoFichero.DataBindings.Clear();
            // Binds the selected TipoCarta to the record's _TipoCarta; _ConfiguraTipoCarta pushes
            // the value with WriteValue on each change.
            this.ewComboTipoFichero.DataBindings.Add("SelectedValue", this._ewMante, "_TipoCarta");

            this.txtReportPagare.DataBindings.Clear();
            // The final true turns on formatting for the binding between the report control's
            // _Fichero and the record's _Report.
            this.txtReportPagare.DataBindings.Add("_Fichero", this._ewMante, "_Report", true);

            // Initial visibility comes from the stored type: only Fichero shows the file selector,
            // and any other type shows the report control.
            this.txtSelFicheroRuta.Visible = this._Carta._TipoCarta == Mail500.TipoCarta.Fichero;
            this.txtReportPagare.Visible = !this.txtSelFicheroRuta.Visible;
            this.ewComboTipoFichero.Visible = true;

            // A null or blank _Report resets whatever the report control still showed from a
            // previous record.
            if ((string.IsNullOrEmpty(_Carta._Report?.Trim())))
            {
                this.txtReportPagare._Restablecer();
            }

            // Both controls share one position, so switching type swaps which one is visible
            // without moving the layout.
            this.txtReportPagare.Location = this.txtSelFicheroRuta.Location;

            // Insertamos los bindings en el control.
            object lcBinding = this.txtSelFicheroRuta.DataBindings["_SafeFileName"];
            this.txtSelFicheroRuta.DataBindings.Clear();
            // Clearing first keeps repeated _Binding calls from adding a second binding for
            // _SafeFileName, which WinForms rejects with an exception.
            this.txtSelFicheroRuta.DataBindings.Add("_SafeFileName", this._ewMante, "_Fichero", true);

            // Runs last so that visibility and menu entries follow the combo's current value, not
            // only the stored type.
            this._ConfiguraTipoCarta();
        }

        private void _ConfiguraTipoCarta()
        {
            // SelectedValue is not a TipoCarta while the combo has no data source or no selection,
            // and in that case nothing is changed.
            if ((this.ewComboTipoFichero.SelectedValue is Mail500.TipoCarta))
            {
                this.txtReportPagare.Location = this.txtSelFicheroRuta.Location;
                // Here only SageReports shows the report control; every other type, Fichero
                // included, shows the file selector.
                if (((Mail500.TipoCarta)this.ewComboTipoFichero.SelectedValue) == Mail500.TipoCarta.SageReports)
                {
                    this.txtSelFicheroRuta.Visible = false;
                    this.txtReportPagare.Visible = true;
                }
                else
                {
                    this.txtSelFicheroRuta.Visible = true;
                    this.txtReportPagare.Visible = false;
                }

                if (this.ewComboTipoFichero.DataBindings.Count > 0)
                {
                    // Writes the combo's value into _Carta._TipoCarta now, because _ShowImprimir
                    // reads the type from the record, not from the combo.
                    this.ewComboTipoFichero.DataBindings[0].WriteValue();
                }

                this._ShowImprimir();
            }
        }

        private void _ShowImprimir()
        {
            // With no context menu, the null-conditional gives null and the comparison is false,
            // so nothing is touched.
            if (this._MenuContext_Opciones?.Items.Count > 0)
            {
                // The print and delete entries, when present, stay visible only for a file letter.
                bool isFichero = this._Carta._TipoCarta == Mail500.TipoCarta.Fichero;

                if (this._MenuContext_Opciones.Items.ContainsKey("btImpFichero"))
                {
                    this._MenuContext_Opciones.Items["btImpFichero"].Visible = isFichero;
                }

                if (this._MenuContext_Opciones.Items.ContainsKey("btEliminarCarta"))
                {
                    this._MenuContext_Opciones.Items["btEliminarCarta"].Visible = isFichero;
                }
            }
        }

        protected override void _BloquearControles()
        {
            base._BloquearControles();

            // The name textbox's ReadOnly state, set by the base lock, is copied to the controls
            // this form adds so they all lock and unlock together.
            bool isReadOnly = this.ewtextboxNombre.ReadOnly;

            this.txtSelFicheroRuta._ReadOnly = isReadOnly;
            this.ewComboTipoFichero.Enabled = !isReadOnly;
            this.txtReportPagare.Enabled = !isReadOnly;
        }
        #endregion

        protected override bool _Guardar()
        {
            // Only a non-blank selector text overwrites _Fichero, so an empty selector never
            // clears a stored file name on save.
            if (!string.IsNullOrWhiteSpace(this.txtSelFicheroRuta._Text))
            {
                this._Carta._Fichero = this.txtSelFicheroRuta._Text;
            }
            return base._Guardar();
        }
        #endregion

        #region Eventos

        private void txtSelFicheroRuta_Evento_Seleccion_Realizada(object sender, string tcRuta)
        {
        }
        #endregion

        #region Otros métodos

        /// <summary>
        /// Resolves a letter's file name to a full path, creating the file from a template when
        /// bGenerar is true. It returns an empty string when the template is missing or copying
        /// fails, and returns an empty input unchanged after a warning.
        /// </summary>
        private string _GetRuta(string tcRuta, bool bGenerar = true)
        {
            DataTable lcTable = new DataTable();

            if (string.IsNullOrEmpty(tcRuta))
            {
                FUNCTIONS._MessageBox("No se ha indicado ningún archivo de documento.",this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return tcRuta;
            }

            FileInfo lcFi = new FileInfo(tcRuta);
            string lcRut ;

            // Si no existe el fichero se busca en la carpeta de cartas de comunes
            if ((lcFi.Extension.ToUpper() == ".DOC" || lcFi.Extension.ToUpper() == ".DOCX"))
            {
                if (System.IO.File.Exists(tcRuta) == false)
                {
                    // Path.Combine returns a rooted tcRuta unchanged, so only relative names move
                    // into the common letters folder; for example, CARTA.DOC becomes
                    // <WC_COMUNES>\CARTAS\CARTA.DOC.
                    tcRuta = Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("WC_COMUNES")), Path.Combine("CARTAS", tcRuta));
                    // Fichero de plantilla de las cartas
                    lcRut = Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("WC_REPORTS")), "PLANTILL.DOC");
                    if (System.IO.File.Exists(lcRut) == false)
                    {
                        FUNCTIONS._MessageBox("No se ha encontrado la plantilla para las cartas", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // With tcRuta emptied, the result is empty whether or not the copy below
                        // is attempted, since a copy to an empty path throws into the catch.
                        tcRuta = string.Empty;
                    }
                    // The non-short-circuit & evaluates both sides; a copy happens only when
                    // generation is allowed and the target is still missing.
                    if (System.IO.File.Exists(tcRuta) == false & bGenerar)
                    {
                        // No existe fichero
                        try
                        {
                            // File.Copy does not overwrite, and any failure, such as a missing
                            // target folder, ends in an empty result.
                            System.IO.File.Copy(lcRut, tcRuta);
                        }
                        catch (Exception)
                        {
                            tcRuta = string.Empty;
                        }
                    }
                };
            }
            else
            {
                // Fichero .FRX
                if (lcFi.Extension.ToUpper() != ".FRX")
                {
                    // Any other extension gets .FRX appended rather than replaced: CARTA1 becomes
                    // CARTA1.FRX and NOTA.TXT becomes NOTA.TXT.FRX; ToUpper makes .frx count as
                    // already present.
                    tcRuta += ".FRX";
                }

                if (System.IO.File.Exists(tcRuta) == false)
                {
                    // No eexiste el fichero mirar si existe la plantilla sino se crea.
                    lcRut = Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("WC_PAGARE_E")), "PAGARE.FRX");
                    // Without the PAGARE.FRX template, or with bGenerar false, the path is
                    // returned even though no file exists there.
                    if (System.IO.File.Exists(lcRut) & bGenerar)
                    {
                        try
                        {
                            System.IO.File.Copy(lcRut, tcRuta);
                            // A report is the .FRX plus its companion .FRT, and both are copied.
                            // The companion target takes the report's name with its extension changed to ".FRT".
                            lcRut = lcRut.Replace(".FRX", ".FRT");
                            string lcRutDes = Path.ChangeExtension(tcRuta, ".FRT");
                            System.IO.File.Copy(lcRut, lcRutDes);
                        }
                        catch (Exception)
                        {
                            FUNCTIONS._MessageBox("Revise el nombre o la ruta del fichero. Se han registrado errores en la generación.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            tcRuta = string.Empty;
                        }
                    }
                }
            }

            return tcRuta;
        }
        #endregion

        #region Eventos

        private void btImprimirCarta_Click(object sender, EventArgs e)
        {
            // Short-circuit order: printing is tried only for a letter valid for direct printing,
            // and the error is shown only when Print returns false with a non-empty message.
            if (this._Carta.IsValidToDirectPrint()
                && !_Carta._DocPrint.Print()
                && !string.IsNullOrEmpty(_Carta._DocPrint.ErrorMessage))
            {
                this._MessageBox(this._Carta._DocPrint.ErrorMessage, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btEliminarCarta_Click(object sender, EventArgs e)
        {
            string lcNewFile;
            string lcMessage = string.Empty;
            if (this._Carta._TipoCarta == Mail500.TipoCarta.Fichero) { 
                // A file letter is deleted at its _PathFile. Any other type resolves _Fichero
                // through _GetRuta with bGenerar false, so no template is copied just to be
                // deleted.
                lcNewFile = _Carta._PathFile;
            }
            else
            {
                lcNewFile = this._GetRuta(_Carta._Fichero, false);
            }

            if(!string.IsNullOrEmpty(lcNewFile))
            {
                // Button2 makes No the default answer.
                if(_MessageBox("¿Está seguro de eliminar el fichero ?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    MessageBoxIcon lcIcon = MessageBoxIcon.Information;
                    try
                    {
                        File.Delete(lcNewFile);
                        lcMessage = $"El fichero {lcNewFile} ha sido borrada correctamente.";

                        // After the delete, the selector and the record's _Fichero are cleared and
                        // the record is saved, so it no longer names the removed file.
                        this.txtSelFicheroRuta._SafeFileName = string.Empty;
                        this._Carta._Fichero = string.Empty;
                        
                        this._ewMante._Save();
                    }
                    catch (Exception)
                    {
                        lcMessage = $"El fichero {lcNewFile} no ha podido ser borrada.";
                        lcIcon = MessageBoxIcon.Warning;
                    }
                    finally
                    {
                        // The finally shows either the success or the failure message once the
                        // user has confirmed.
                        this._MessageBox(lcMessage, MessageBoxButtons.OK, lcIcon);
                    }
                }                
            }            
        }
        private void btEditarCarta_Click(object sender, EventArgs e)
        {
            // Report letters are edited by the report control itself.
            if (this._Carta._TipoCarta == Mail500.TipoCarta.SageReports)
            {
                this.txtReportPagare._Editar();
                return;
            }

            if (this._Carta._TipoCarta == Mail500.TipoCarta.Fichero
                && File.Exists(this._Carta._PathFile))
            {
                // Files that are not .FRX or .FRT are started through Process by file name alone,
                // which leaves the choice of program to the file's association; ToUpper makes the
                // extension check case-insensitive.
                if (!this._Carta._PathFile.ToUpper().EndsWith(".FRX") 
                    && !_Carta._PathFile.ToUpper().EndsWith(".FRT"))
                {
                    Process lcProcesExcel = new Process();
                    lcProcesExcel.StartInfo.FileName = _Carta._PathFile;
                    lcProcesExcel.Start();
                    return;
                }
                _EditFOX();                
            }
        }

        private void _EditFOX()
        { 

            FileInfo lcFi;
            // The path comes from the selector's text and falls back to the record's _Fichero when
            // that text is blank.
            string lcRuta = this.txtSelFicheroRuta._Text;
            if (string.IsNullOrWhiteSpace(lcRuta)
                && _ewMante != null 
                && _ewMante is Mail500)
            {
                lcRuta = ((Mail500)_ewMante)._Fichero;
            }
            // Generation is on here, so a missing report or document is first created from its
            // template.
            string lcRut = _GetRuta(lcRuta);
            if (string.IsNullOrEmpty(lcRut) == false)
            {
                lcFi = new FileInfo(lcRut);

                if (lcFi.Extension.ToUpper() == ".DOC" || lcFi.Extension.ToUpper() == ".DOCX")
                {
                    try
                    {
                        // Abrir fichero .DOC
                        interop.Document lcWordDoc = null;
                        interop.Application lcWordApp = null;

                        object Opcional = System.Reflection.Missing.Value;
                        try
                        {
                            // GetActiveObject throws when no Word instance is registered as
                            // running; that case falls through to starting a new one.
                            lcWordApp = (interop.Application)Marshal.GetActiveObject("Word.Application");
                        }
                        catch
                        {
                            lcWordApp = null;
                        }

                        if (lcWordApp == null)
                        {
                            lcWordApp = new interop.ApplicationClass();
                        }

                        lcWordApp.Visible = true;

                        foreach (interop.Document lcDoc in lcWordApp.Documents)
                        {
                            // An exact, case-sensitive FullName match reuses a document already
                            // open in Word instead of opening it a second time.
                            if (lcDoc.FullName == lcRut)
                            {
                                lcWordDoc = lcDoc;
                            }
                        }

                        if (lcWordDoc == null)
                        {
                            object lcFichero = lcRut;
                            // Missing.Value fills every optional COM parameter so Word applies its
                            // defaults.
                            lcWordDoc = lcWordApp.Documents.Open(ref lcFichero, ref Opcional, ref Opcional, ref Opcional, ref Opcional, ref Opcional, ref Opcional, ref Opcional, ref Opcional, ref Opcional, ref Opcional, ref Opcional, ref Opcional, ref Opcional, ref Opcional, ref Opcional);
                        }
                        // Activating the application and the document, then focusing the window,
                        // brings the document to the front.
                        lcWordApp.Activate();
                        lcWordDoc.Activate();
                        lcWordApp.ActiveWindow.SetFocus();
                        
                    }
                    catch (Exception lcEx)
                    {
                        this._MessageBox("Ocurrió un error al intentar ejecutar Word:\n\n" + lcEx.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    object[] lcPar = new object[] { lcRut };
                    // Files that are not Word documents, .FRX reports included, go to the VFP
                    // routine MODI_REPORT with the resolved path as its only argument.
                    NETVFP._Ejecutar_Funcion_VFP("MODI_REPORT", lcPar, false);
                }
            }
        }

        protected override void _Nuevo()
        {
            base._Nuevo();
            // New letters default to SageReports; setting SelectedValue raises
            // SelectedValueChanged, which reconfigures the controls and writes the type into the
            // record.
            this.ewComboTipoFichero.SelectedValue = Mail500.TipoCarta.SageReports;
        }

        private void ewComboTipoFichero_SelectedValueChanged(object sender, EventArgs e)
        {
            this._ConfiguraTipoCarta();
        }
        #endregion

        private void frmMail500_Shown(object sender, EventArgs e)
        {
            // Runs again once the form is on screen, so visibility and menu entries match the
            // combo's value as it stands at first display.
            this._ConfiguraTipoCarta();
        }
    }
}
