/*
 * Wraps one text box where the user types or requests the number of a purchase document, and loads
 * or creates that document through the dynamically typed object assigned to _Documento. KeyPress
 * records each key; Validating can cancel leaving a blank box with Enter when the user is
 * read-only, and Validated then runs the processing step. That step pads the number and loads the
 * document, offers to create it when not found, or asks for an automatic number when the box is
 * blank. Afterwards focus moves to the supplier box, the article grid or the next tabbable
 * control, and on the "albacom" screen the sibling txtNumFacCompra control is locked or unlocked.
 * _Documento must be set before the number is read, written, entered or validated, because those
 * paths use it without a null check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.docscompra.UserControls
{
    /// <summary>
    /// User control del número de documento de compra.
    /// </summary>
    public partial class txtNumDocCompra : UserControl, brinoria.interficies.IObjetoDocumento, brinoria.interficies.IObjetoRefresh
    {
        /// <summary>
        /// Company code, read once from the global "wc_empresa" in the constructor and passed to
        /// every _Load and _New call.
        /// </summary>
        private string _lcEmpresa = string.Empty;

        /// <summary>
        /// Usuario que ejecuta la aplicación.
        /// </summary>
        private string _cUsuario = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_usuario")).ToString().Trim();
        /// <summary>
        /// Last character typed; '\r' means Enter was pressed. Processing and the read-only check
        /// reset it to new char() ('\0'), so a later focus change without Enter is not taken as
        /// Enter.
        /// </summary>
        private char _cUltima_Tecla_Pulsada;
        /// <summary>
        /// User permission flag, copied from the parent FormBase's _ReadOnly in Validating and
        /// _Numero_Automatico; separate from _ReadOnly, which only locks the text box.
        /// </summary>
        private bool _lSoloLectura;
        /// <summary>
        /// Declared dynamic, so members such as _TipoDocumento, _Load and _New are bound at run
        /// time, and using them while it is null fails.
        /// </summary>
        private dynamic _oDocumento;

        /// <summary>
        /// Width used to left-pad typed numbers and as the box's MaxLength; stays 10, as in the
        /// designer, unless a FacturaCompra document supplies a field length.
        /// </summary>
        private int _lnLongNumero = 10;

        /// <summary>
        /// Determina el control debe aplicar los estilos de configuración.
        /// </summary>
        [Category("Varios_Apariencia")]
        [DefaultValue(true)]
        [Description("Aplicar estilos visuales al control.")]
        [DisplayName("Aplicar estilos")]
        public bool _AplicarEstilos
        {
            get
            {
                return _lAplicarEstilos;
            }
            set
            {
                this._lAplicarEstilos = value;
                // Forwards the flag to the inner text box, which holds the style settings.
                this.txtNumero._PropiedadesDeEstilos._AplicarEstilos = this._lAplicarEstilos;
            }
        }
        private bool _lAplicarEstilos = true;

        /// <summary>
        /// Constructor.
        /// </summary>
        public txtNumDocCompra()
        {
            InitializeComponent();
            this.txtNumero.CausesValidation = true;
            // Assigns false to the EW_GLOBAL flag on every construction; the flag belongs to
            // EW_GLOBAL, not to this instance.
            brinoria.global.EW_GLOBAL._lMostrarMensajes = false;
            this._lcEmpresa = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa"));
        }

        /// <summary>
        /// Empresa.
        /// </summary>
        public string _Empresa
        {
            get { return this._lcEmpresa; }
        }

        /// <summary>
        /// Contenido del número de documento de compra.
        /// </summary>
        public string _Numero
        {
            get
            {
                // Invoice numbers are returned right-aligned: trimmed text "123" with length 10
                // becomes seven spaces plus "123". Other types return the text as typed.
                if (this._oDocumento._TipoDocumento == brinoria.docsven.eTipoDocumento.FacturaCompra)
                    return txtNumero.Text.Trim().PadLeft(this._lnLongNumero);
                return txtNumero.Text;
            }
            set
            {
                // Invoices are shown without their padding; the getter adds it back.
                if (this._oDocumento._TipoDocumento == brinoria.docsven.eTipoDocumento.FacturaCompra)
                    txtNumero.Text = value.Trim();
                else
                    txtNumero.Text = value;
            }
        }

        /// <summary>
        /// Indica si el número de nuevo documento de compra sea de solo lectura.
        /// </summary>
        public bool _SoloLectura
        {
            get { return this._lSoloLectura; }
            set { this._lSoloLectura = value; }
        }

        public dynamic _Documento
        {
            get { return this._oDocumento; }
            set
            {
                this._oDocumento = value;
                // Only FacturaCompra takes its number length from the field-length dictionary;
                // other types leave the current length and MaxLength as they were.
                if (this._oDocumento != null && this._oDocumento._TipoDocumento == brinoria.docsven.eTipoDocumento.FacturaCompra)
                {
                    this._lnLongNumero = Convert.ToInt32(brinoria.global.EW_GLOBAL._GetLenCampo(brinoria.global.Diccionarios.KeyDiccionarioLenCampos.wn_factcompra));
                    this.txtNumero.MaxLength = this._lnLongNumero;
                }
            }
        }

        public bool _ReadOnly
        {
            // Locks the text box itself; _SoloLectura is the separate user permission.
            get { return this.txtNumero.ReadOnly; }
            set { this.txtNumero.ReadOnly = value; }
        }

        private void txtNumero_Keypress(object sender, KeyPressEventArgs e)
        {
            // Every key, including Enter as '\r', is remembered for Validating and Validated;
            // single and double quotes are swallowed so they never reach the text.
            this._cUltima_Tecla_Pulsada = e.KeyChar;
            if ('\'' == this._cUltima_Tecla_Pulsada || '"' == this._cUltima_Tecla_Pulsada)
                e.Handled = true;
        }

        private void txtNumero_Enter(object sender, EventArgs e)
        {
            this.EntrartxtNumero(sender, e);
        }

        private void txtNumero_Click(object sender, EventArgs e)
        {
            this.EntrartxtNumero(sender, e);
        }

        private void txtNumero_Validated(object sender, EventArgs e)
        {
            if (!this.DesignMode) 
            {
                // Processing runs only when something was typed or Enter was pressed, so tabbing
                // out of an empty box does nothing, while a blank box left with Enter asks for an
                // automatic number.
                if (!string.IsNullOrWhiteSpace(this.txtNumero.Text) || _cUltima_Tecla_Pulsada == '\r')
                {
                    this._txtNumDocCompra_Procesar();
                    this._cUltima_Tecla_Pulsada = new char();
                }
            }
        }

        private void txtNumero_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!this.DesignMode)
            {
                // Refreshes _SoloLectura from the form; Validating runs before Validated, so the
                // processing step sees this value.
                brinoria.formul.FormBase _FormBase = ((brinoria.formul.FormBase)this.ParentForm);
                if (_FormBase != null)
                {
                    this._SoloLectura = _FormBase._ReadOnly;
                }

                // Only blank input with Enter, the request for an automatic number, is blocked
                // here; cancelling keeps focus in the box and Validated does not run.
                if (string.IsNullOrWhiteSpace(txtNumero.Text)
                    && this._cUltima_Tecla_Pulsada == '\r'
                    && this._SoloLectura)
                {
                    this._oDocumento._MessageBox("El usuario activo tiene acceso a esta pantalla de sólo lectura.\n\nNo se permite crear nuevos documentos."
                                                    , MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);

                    e.Cancel = true;
                    this._cUltima_Tecla_Pulsada = new char();
                }
            }
        }

        private void EntrartxtNumero(object sender, EventArgs e)
        {
            if (!this.DesignMode)
            {
                // Selects everything only when the text is non-empty but blank, such as padding
                // spaces alone, so typing replaces it.
                if (!string.IsNullOrEmpty(this.txtNumero.Text) && string.IsNullOrWhiteSpace(this.txtNumero.Text))
                {
                    this.txtNumero.SelectionStart = 0;
                    this.txtNumero.SelectionLength = this.txtNumero.Text.Length;
                }

                // For an editable AlbaranCompra box, entering it unlocks and clears the
                // txtNumFacCompra control on the "albacom" screen.
                if (this._oDocumento._TipoDocumento == brinoria.docsven.eTipoDocumento.AlbaranCompra && !this._ReadOnly)
                    this._ReadOnly_NumFacCompra(lReadOnlyUC: false, lVacioTextBoxUC: true);
            }
        }

        private void ProcesarDocumentoNoEncontrado()
        {

            // FacturaCompra documents are never offered for creation here; the box is left as it
            // is.
            if (this._oDocumento._TipoDocumento == brinoria.docsven.eTipoDocumento.FacturaCompra)
            {
                return;
            }

            // Screen name of the document's form, or null when it has none; it goes with the fixed
            // code to _MessageBoxAutomatico, whose result is passed to the message box.
            string cMensaje;
            cMensaje = this._oDocumento._FormDocumento != null ?
                this._oDocumento._FormDocumento._Pantalla :
                null;

            string cCodMensaje = "E40D7B09-A15D-4A06-808E-428F0066DC10";
            DialogResult _mnuOpcionDocumentoNoEncontrado;
            // Button2 is the default, so No is preselected.
            _mnuOpcionDocumentoNoEncontrado = this._oDocumento._MessageBox("Documento no encontrado." + Environment.NewLine + "¿ Desea crear el documento ?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.Yes, brinoria.functions.FUNCTIONS._MessageBoxAutomatico(cMensaje, cCodMensaje));

            switch (_mnuOpcionDocumentoNoEncontrado)
            {
                case DialogResult.Yes:
                    {
                        if (this._oDocumento._New(this._Empresa, this.txtNumero.Text))
                        {
                            // After _New succeeds, the first binding is read again so the box
                            // shows the value held by the bound source.
                            if (this.txtNumero.DataBindings.Count > 0)
                                this.txtNumero.DataBindings[0].ReadValue();
                            this._ReadOnly = true;
                        }

                        break;
                    }
                // No empties and unlocks the box and returns focus for another number.
                case DialogResult.No:
                    {
                        this.txtNumero.Text = "";
                        this._ReadOnly = false;
                        this.txtNumero.Focus();
                        break;
                    }
            }
        }

        private void ProcesarPasarFoco(bool llPasarFoco)
        {
            // True for any successful non-invoice load and for an invoice with lines; false for an
            // invoice loaded with no lines.
            if (llPasarFoco == true)
            {
                System.Windows.Forms.Form _FormularioActual = this.FindForm();
                bool llFocoDetalle = false;
                if (_FormularioActual != null)
                {
                    brinoria.perfiles.Forms.frmGestionPerfil _oFormPerfil = (brinoria.perfiles.Forms.frmGestionPerfil)_FormularioActual;

                    if (_oFormPerfil._Pantalla == "albacom")
                    {
                        // On the "albacom" screen the article grid is searched in the whole form
                        // and focused; otherwise, or if it is missing, a TAB key press is sent.
                        System.Windows.Forms.Control[] _oColeccion = _oFormPerfil.Controls.Find("gridArtDocCompra", true);
                        if (_oColeccion.Length > 0)
                        {
                            gridArtDocCompra _ogridArtDocCompra = (gridArtDocCompra)_oColeccion[0];
                            llFocoDetalle = true;
                            _ogridArtDocCompra.Focus();
                        }
                    }
                }

                if (llFocoDetalle == false)
                {
                    System.Windows.Forms.SendKeys.Send("{TAB}");
                }
            }
            else
            {
                // An invoice without lines sends focus to the first tabbable control after this
                // one.
                this.EstablecerFoco();
            }
        }
        private void _txtNumDocCompra_Procesar()
        {
            // A locked box means a document is already loaded or created, so validating again does
            // nothing.
            if (this._ReadOnly)
            {
                return;
            }
            bool llContinuar = false;
            bool llLoad_FoundFocus = true;
            // Blank input requests an automatic number instead of a lookup.
            if (string.IsNullOrWhiteSpace(this.txtNumero.Text))
            {
                this._Numero_Automatico();
                return;
            }

            if (!string.IsNullOrEmpty(this.txtNumero.Text))
            {
                this.txtNumero.Text = this.txtNumero.Text.Trim();
                // Example: " 45 " with length 10 becomes "        45", eight spaces then the
                // digits.
                this.txtNumero.Text = this.txtNumero.Text.PadLeft(this._lnLongNumero);
            }
            else
                this.txtNumero.Text = "";

            // AlbaranCompra numbers are not looked up: the padded number is assigned to the
            // document, txtNumFacCompra is locked, and moving to the supplier locks this box
            // again.
            if (this._oDocumento._TipoDocumento == brinoria.docsven.eTipoDocumento.AlbaranCompra)
            {
                this._oDocumento._Numero = this.txtNumero.Text;
                this._ReadOnly = false;
                this._ReadOnly_NumFacCompra(lReadOnlyUC: true, lVacioTextBoxUC: false);
                this.Pasar_Foco_Proveedor();
                return;
            }

            if (this._oDocumento._TipoDocumento == brinoria.docsven.eTipoDocumento.FacturaCompra)
            {
                // The padded value is kept for _Load while the box shows it trimmed; the lookup
                // also uses the header's supplier.
                string lcNumero = this.txtNumero.Text;
                this.txtNumero.Text = this.txtNumero.Text.Trim();
                llContinuar = this._oDocumento._Load(this._Empresa, lcNumero, this._Documento._Cabecera._Proveedor, true);
                // A read-only user gets false even when the load succeeded, so that user reaches
                // the warning below.
                llContinuar = llContinuar && !this._SoloLectura;
                // Decides where focus goes next: the grid when the invoice has lines, otherwise
                // the next tabbable control.
                llLoad_FoundFocus = this._oDocumento._Lineas.Count > 0;
            }
            else
            {
                llContinuar = this._oDocumento._Load(this._Empresa, this.txtNumero.Text);
            }

            if (!llContinuar)
            {
                // Read-only users get a warning and an empty, unlocked box instead of the offer to
                // create.
                if (_SoloLectura)
                {
                    this._oDocumento._MessageBox("Documento no encontrado. El usuario activo tiene configurado acceso a esta pantalla de sólo lectura."
                                                + Environment.NewLine + Environment.NewLine + "No se permite crear nuevos documentos.",
                                                System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                    this.txtNumero.Text = "";
                    this._ReadOnly = false;
                    this.txtNumero.Focus();
                    return;
                }
                this.ProcesarDocumentoNoEncontrado();
                return;
            }

            // Success locks the number, so later validation returns early in processing.
            this._ReadOnly = true;
            ProcesarPasarFoco(llLoad_FoundFocus);
        }

        private void EstablecerFoco()
        {
            // Keys are paths of tab indexes, so the sorted order follows tab order through nested
            // containers.
            System.Collections.Generic.SortedDictionary<string, System.Windows.Forms.Control> sdicControles = new System.Collections.Generic.SortedDictionary<string, System.Windows.Forms.Control>();

            // Only top-level controls are compared with this control's TabIndex; deeper calls use
            // the default 0 and scan everything.
            foreach (System.Windows.Forms.Control _oControl in this.FindForm().Controls)
            {
                this.FormFindTabulableControlsRecursive(_oControl, ref sdicControles, "0", this.TabIndex);
            }

            // The smallest key is the earliest tab path; if nothing was found, focus does not
            // change.
            if (sdicControles.Count > 0)
                sdicControles[sdicControles.Keys.First()].Focus();
        }

        private void FormFindTabulableControlsRecursive(System.Windows.Forms.Control toControl, ref System.Collections.Generic.SortedDictionary<string, System.Windows.Forms.Control> tdicControles, string tcTabIndexHeredado, int tnIndice = 0)
        {
            try
            {
                // Descends only into containers with a nonzero TabIndex, and at top level only
                // when that TabIndex exceeds this control's. Article grids, and ewtabcontrol
                // instances whose _TabStop is false, are not entered.
                if (toControl.HasChildren && toControl.TabIndex != 0)
                {
                    if (toControl.TabIndex > tnIndice && tnIndice > 0 || tnIndice == 0)
                    {
                        if (!(toControl is gridArtDocCompra))
                        {
                            if (!(toControl is brinoria.objetos.ewtabcontrol)
                                || toControl is brinoria.objetos.ewtabcontrol && ((brinoria.objetos.ewtabcontrol)toControl)._TabStop)
                            {
                                foreach (System.Windows.Forms.Control _oControlHijo in toControl.Controls)
                                {
                                    // Each child receives the parent's segment once, after the
                                    // inherited prefix.
                                    FormFindTabulableControlsRecursive(_oControlHijo, ref tdicControles, tcTabIndexHeredado + "," + (10000 + toControl.TabIndex).ToString());
                                }
                            }
                        }
                    }
                }

                // The 10000 offset makes each segment five digits for TabIndex below 90000, so
                // string order matches numeric order: 9 and 10 give "10009" before "10010",
                // whereas "9" would sort after "10". A child with TabIndex 1 in a top-level panel
                // with TabIndex 3 gets "0,10003,10001".
                tcTabIndexHeredado += "," + (10000 + toControl.TabIndex).ToString();
                // Adds focusable leaf controls, plus the article grid as a whole. Siblings sharing
                // a TabIndex give the same key; Add then throws, the catch shows the message and
                // that control is left out.
                if ((toControl.TabStop && toControl.CanFocus && !toControl.HasChildren) || toControl is gridArtDocCompra)
                    tdicControles.Add(tcTabIndexHeredado, toControl);
            }
            catch (Exception ex)
            {
                brinoria.functions.FUNCTIONS._MessageBox(ex.Message, (brinoria.formul.FormBase)this.FindForm());
            }
        }

        private void Pasar_Foco_Proveedor()
        {
            // Locks this box first, so later validation of it returns early in processing.
            this._ReadOnly = true;

            bool llHaPasadoFoco = false;

            System.Windows.Forms.Form _FormularioActual = this.FindForm();
            if (_FormularioActual != null)
            {
                brinoria.perfiles.Forms.frmGestionPerfil _oFormPerfil = (brinoria.perfiles.Forms.frmGestionPerfil)_FormularioActual;

                // On "albacom" the supplier control is unlocked and focused; on other screens, or
                // if it is not found, TAB is sent.
                if (_oFormPerfil._Pantalla == "albacom")
                {
                    System.Windows.Forms.Control[] _oColeccion = _oFormPerfil.Controls.Find("txtProveedorDocCompra", true);
                    if (_oColeccion.Length > 0)
                    {
                        txtProveedorDocCompra _otxtProveedorDocCompra = (txtProveedorDocCompra)_oColeccion[0];
                        _otxtProveedorDocCompra._ReadOnly = false;
                        llHaPasadoFoco = true;
                        _otxtProveedorDocCompra.Focus();
                    }
                }
            }

            if (llHaPasadoFoco == false)
            {
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
        }

        private void _ReadOnly_NumFacCompra(bool lReadOnlyUC, bool lVacioTextBoxUC = false)
        {
            System.Windows.Forms.Form _FormularioActual = this.FindForm();
            if (_FormularioActual != null)
            {
                brinoria.perfiles.Forms.frmGestionPerfil _oFormPerfil = (brinoria.perfiles.Forms.frmGestionPerfil)_FormularioActual;

                if (_oFormPerfil._Pantalla == "albacom")
                {
                    System.Windows.Forms.Control[] _oColeccion = _oFormPerfil.Controls.Find("txtNumFacCompra", true);
                    if (_oColeccion.Length > 0)
                    {
                        txtNumFacCompra _otxtNumFacCompra = (txtNumFacCompra)_oColeccion[0];

                        // Locking never clears; clearing happens only when unlocking with
                        // lVacioTextBoxUC set, as EntrartxtNumero does.
                        _otxtNumFacCompra._ReadOnly = lReadOnlyUC;
                        if (!lReadOnlyUC)
                            if (lVacioTextBoxUC)
                                _otxtNumFacCompra._Vaciar_Campo();
                    }
                }
            }
        }

        /// <summary>
        /// Se resetea o refresca la información que muestra un Objeto.
        /// </summary>
        public void _Refresh()
        {
            if (this._oDocumento != null)
            {
                // Goes through _Numero, so invoice numbers appear trimmed.
                this._Numero = this._oDocumento._Numero;
                if (this._oDocumento._TipoDocumento == brinoria.docsven.eTipoDocumento.FacturaCompra)
                {
                    // An invoice box stays locked once numbered and also while no supplier is set:
                    // an empty number with an empty supplier is locked, an empty number with a
                    // supplier is editable.
                    this._ReadOnly = !string.IsNullOrWhiteSpace(this._oDocumento._Numero) || string.IsNullOrWhiteSpace(this._oDocumento._Cabecera._Proveedor);
                    return;
                }

                // Other types are editable only while the document has no number.
                this._ReadOnly = !string.IsNullOrWhiteSpace(this._oDocumento._Numero);
            }
        }

        /// <summary>
        /// Número Automático.
        /// </summary>
        /// <returns></returns>
        public bool _Numero_Automatico()
        {
            System.Windows.Forms.Form _ParentForm = this.ParentForm;
            if (_ParentForm != null)
            {
                brinoria.formul.FormBase _FormBase = ((brinoria.formul.FormBase)_ParentForm);
                // Refreshes the permission from the form, as Validating does, before a number is
                // requested.
                this._SoloLectura = _FormBase._ReadOnly;
            }

            // The only path that returns false.
            if (this._SoloLectura)
            {
                this._oDocumento._MessageBox("El usuario activo tiene acceso a esta pantalla de solo lectura."
                                                + Environment.NewLine + Environment.NewLine + "No se permite crear nuevos documentos.",
                                                MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                this.txtNumero.Text = "";
                this._ReadOnly = false;
                this.txtNumero.Focus();
                return false;
            }
            // AlbaranCompra gets no number here; focus just moves to the supplier.
            if (this._oDocumento._TipoDocumento == brinoria.docsven.eTipoDocumento.AlbaranCompra)
            {
                this.Pasar_Foco_Proveedor();
                return true;
            }

            // _New given only the company is expected to assign the next number itself.
            if (this._oDocumento._New(this._Empresa))
            {
                this.txtNumero.Text = this._oDocumento._Numero.Trim();
                if (this._oDocumento._TipoDocumento == brinoria.docsven.eTipoDocumento.FacturaCompra)
                {
                    // A blank invoice number returns focus to the box for manual entry; neither
                    // invoice branch locks the box.
                    if (string.IsNullOrWhiteSpace(this._oDocumento._Numero))
                    {
                        this.txtNumero.Focus();
                        return true;
                    }
                    EstablecerFoco();
                    return true;
                }

                // Only types other than FacturaCompra lock the box after numbering.
                this._ReadOnly = true;

            }
            else
            {
                // Default text, replaced by the document's _Mensaje_Error when it has one; the
                // method still returns true afterwards.
                string cMensaje = "No se ha podido dar número." + Environment.NewLine + "No se obtuvo ningún registro de contador.";
                if (!string.IsNullOrWhiteSpace(this._oDocumento._Mensaje_Error))
                {
                    cMensaje = this._oDocumento._Mensaje_Error;
                }

                this._oDocumento._MessageBox(cMensaje, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);

                this.txtNumero.Text = "";
                this._ReadOnly = false;
                this.txtNumero.Focus();
            }
            return true;
        }

        /// <summary>
        /// Pasar Foco al Número.
        /// </summary>
        /// <returns></returns>
        public bool _Pasar_Foco_Numero()
        {
            // Focuses only when CanFocus holds, for example when the box is visible and enabled,
            // and reports whether focus was set.
            if (this.txtNumero.CanFocus)
            {
                this.txtNumero.Focus();
                return true;
            }
            return false;
        }
    }
}
