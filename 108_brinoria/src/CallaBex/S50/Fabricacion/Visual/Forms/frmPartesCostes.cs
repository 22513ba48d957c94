/*
 * A Windows Forms screen for entering cost reports, built on the base document form. Reading
 * Documento for the first time creates a PartesCostes. Setting it runs _Constructor_Base, which
 * casts the object, subscribes to the previous-year delete question, binds the controls and
 * configures the grid, and then wires the browse button, the navigation and the lines grid. The
 * constructor closes the form when the global "wl_normal" is false. _Bloquear_Controles sets what
 * can be edited from the document state and the transferred seal, and _Borrar_Documento refuses
 * deletion in some cases before it delegates to the base form.
 */
namespace CallaBex.S50.Fabricacion.Visual.Forms {
    using Microsoft.VisualBasic;
    using Newtonsoft.Json;
    using CallaBex.S50.Fabricacion.Negocio.Documentos;
    using brinoria.ewbase;
    using brinoria.botones;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using brinoria.functions;
    using brinoria.@global;
    using brinoria.formul;
    using brinoria.objetos;
    using CallaBex.S50.Fabricacion.Negocio;
    using CallaBex.S50.Fabricacion.Visual.UserControls;
    using brinoria.objetos.UserControls;
    using brinoria.perfiles;
    using brinoria.txtbox.UserControls;
    using brinoria.contabilidad.UserControls;

    /// <summary>
    /// Pantalla de entrada de partes de coste.
    /// </summary>
    public partial class frmPartesCostes : brinoria.formul.FormBaseDocumento {

        /// <summary>
        /// The same object as _ewMante, typed as PartesCostes; it is set in _Constructor_Base and
        /// used for the document-specific checks below.
        /// </summary>
        public CallaBex.S50.Fabricacion.Negocio.Documentos.PartesCostes partesCostes;

        public brinoria.ewbase.ewMante _ewMante;

        /// <summary>
        /// While this seal is visible the document counts as transferred: controls are locked and
        /// deletion is refused.
        /// </summary>
        protected internal brinoria.objetos.UserControls.ewSello _loSelloTraspasado;
        public decimal lnValor;
        public bool lbCalculo;

        #region Componentes

        private System.ComponentModel.IContainer components;
        private brinoria.objetos.ewlabel ewlabelNumero;
        private brinoria.objetos.ewtextbox ewtextboxNumero;
        private brinoria.objetos.ewlabel ewlabelTipo_Coste;
        private brinoria.txtbox.UserControls.txtTipoCostFab txtTipo_Coste;
        public brinoria.objetos.ewbutton btOpciones;
        public brinoria.objetos.ewbutton btObserva;
        private brinoria.objetos.ewpanel ewpanelTotales;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloResumenCostes;
        private System.Windows.Forms.GroupBox groupBox1;
        private brinoria.contabilidad.UserControls.ewComboBoxCausaOperacionNoSujeta ewComboBoxCausaOperacionNoSujeta1;
        private brinoria.objetos.ewgrid ewgridResumenPorTipoOperacion;
        private brinoria.perfiles.ewRectangulo ewRectangulo1;
        private brinoria.objetos.ewlabel ewlabelEuros;
        private brinoria.objetos.ewlabel ewlabelTotal;
        private brinoria.objetos.ewlabel ewlabelhhmm;
        private CallaBex.S50.Fabricacion.Visual.UserControls.btBrowPartesCostes btBrowDocumento1;
        private brinoria.botones.UserControls.btNavegacionOrden btNavegacionOrden1;
        private brinoria.objetos.ewpanel _Panel;
        private brinoria.objetos.ewpanel ewpanelObserv;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewtabcontrol ewtabObserv;
        private System.Windows.Forms.TabPage tabObserv;
        private brinoria.objetos.ewtabcontrol ewtabcontrol1;
        private System.Windows.Forms.TabPage tabPage1;
        private brinoria.objetos.UserControls.ewPanelBorder ewPanelBorder2;
        private brinoria.objetos.UserControls.ewPanelBorder ewPanelBorderObserv;
        private brinoria.objetos.ewtextbox ewtextboxObserv;
        private brinoria.objetos.ewlabel ewlabelCantidadTotal;
        private brinoria.objetos.ewlabel ewlabelHorasTotal;
        private brinoria.objetos.ewlabel ewlabelUnidadesTotal;
        private CallaBex.S50.Fabricacion.Visual.UserControls.btBrowPartesCostes btBrowPartesCostes;

        #endregion

        /// <summary>
        /// Dynamic, so members such as _Numero and Navegacion are resolved at run time.
        /// </summary>
        public dynamic Documento {
            get {
                if (_oDocumento == null) {
                    // This assigns through the setter rather than the field, so a lazily created
                    // document gets the same wiring as one set from outside.
                    Documento = new PartesCostes();
                }
                return _oDocumento;
            }
            set {
                // _Constructor_Base casts value to ewMante and PartesCostes, so any other type
                // throws InvalidCastException here.
                this._Constructor_Base(value);
                // The lines after the base call use _oDocumento and the getter directly, so they
                // rely on _Constructor_Base having stored the new value; otherwise _oDocumento is
                // still null here.
                _oDocumento._FormMante = this;
                btBrowPartesCostes._Documento = value;

                btNavegacion._Navegacion = Documento.Navegacion;
                _oDocumento._Detalle._Grid = mantegridLinies;
            }
        }

        #region Constructores

        private CallaBex.S50.Fabricacion.Visual.UserControls.btBrowAlbaranProduccion _btBrowseProduc = new CallaBex.S50.Fabricacion.Visual.UserControls.btBrowAlbaranProduccion();
        private CallaBex.S50.Fabricacion.Visual.UserControls.btBrowAlbaranTransformacion _btBrowseTransf = new CallaBex.S50.Fabricacion.Visual.UserControls.btBrowAlbaranTransformacion();
        private string _nOldValue = "";

        /// <summary>
        /// Constructor.
        /// </summary>
        public frmPartesCostes() {
            InitializeComponent();
            // If the variable comes back null, Convert.ToBoolean gives false and the screen also
            // closes.
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal"))) {
                FUNCTIONS._MessageBox("En una empresa consolidada no se puede entrar partes de costes." + Environment.NewLine + Environment.NewLine + "Opción no disponible.", "Partes de costes",
                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk, null);
                this.Close();
                // Returning here skips the screen name and the hidden date controls, because the
                // form is being closed.
                return;
            }

            _Pantalla = "PARTESCOSTES";
            _MostrarAccesoFavoritos = true;
            // This document has no date, so the inherited date label and field are hidden.
            ewlabelFecha.Visible = false;
            txtFecha.Visible = false;
        }

        /// <summary>
        /// _ewMante is assigned before the base call and partesCostes after it. Each call adds the
        /// event handler again, so setting the same document twice subscribes twice.
        /// </summary>
        protected override void _Constructor_Base(object toDocumento) {
            _ewMante = (ewMante)toDocumento;
            base._Constructor_Base((PartesCostes)toDocumento);

            partesCostes = (PartesCostes)_ewMante;
            partesCostes.PreguntarSiBorrarDocumentoEjercicioAnterior += new PartesCostes._DisplayMessageBorrarDocumentoEjercicioAnterior(PartesCostes_PreguntarSiBorrarDocumentoEjercicioAnterior);

            _Binding();
            _ConfigurarGrid();
            // The totals area is switched to hours mode: the hours label is shown and the units
            // label is hidden.
            ewlabelhhmm.Visible = true;
            ewlabelHorasTotal.Visible = true;
            ewlabelUnidadesTotal.Visible = false;
            ewlabelTotal.Text = "Total horas";
            ewtextboxObserv.Enabled = false;
        }
        #endregion

        #region Binding
        protected override void _Binding() {
            // In the designer there is no document to bind to, so binding is skipped.
            if (this.DesignMode == true) return;
            
            base._Binding();
            // The bindings are cleared first because adding a second binding for the same property
            // throws when Documento is assigned again.
            ewtextboxNumero.DataBindings.Clear();
            ewtextboxNumero.DataBindings.Add("Text", Documento, "_Numero", true);
            // If the code field is already bound, the value is read again from the data source
            // instead of adding a binding.
            if (txtTipo_Coste.DataBindings["_Codigo"] != null) {
                txtTipo_Coste.DataBindings[0].ReadValue();
            } else {
                txtTipo_Coste.DataBindings.Add("_Codigo", Documento, "_Tipo_Coste", true);
            }
            _Refrescar_Observaciones();
            bindingPie();
        }
        #endregion

        #region _Show()
        public override void _Show() {
            if (Documento == null) return;
            base._Show();
        }

        /// <summary>
        /// A non-blank first parameter becomes the document number. For example, {"000123"} sets
        /// _Numero to "000123", while {" "} or an empty array leaves it unchanged.
        /// </summary>
        public override bool _Init(object[] taParams) {
            if (Documento==null) return false;
            if (taParams.Length > 0) {
                string tcClave = taParams[0].ToString();
                if (!string.IsNullOrWhiteSpace(tcClave)) {
                    Documento._Numero = tcClave;
                }
            }
            return true;
        }

        protected override void _Nuevo_Documento() {
            // A new document is started only when saving the current one succeeds; otherwise the
            // user stays on it.
            if (this.Save()) {
                base._Nuevo_Documento();

                _RefrescarGridTipoOperaciones();
            }
        }
        #endregion

        #region _Bloquear_Controles()
        protected override void _Bloquear_Controles() {
            // The flag is true when no document is loaded, and the seal forces it true. For
            // example, with HayDocumento and the seal hidden it is false: browsing is disabled,
            // the number is read-only, the cost type can be edited and the grid follows
            // _Validar_Solo_Lectura.
            bool lbTraspasado = _EstadoDocumento != EstadosDocumento.HayDocumento;

            if (_loSelloTraspasado.Visible) lbTraspasado = _loSelloTraspasado.Visible;

            base._Bloquear_Controles();
            btBrowPartesCostes.Enabled = lbTraspasado;
            // In read-only mode these buttons are still enabled, so the user can create, print and
            // open options and notes.
            if (_ReadOnly) {
                btNuevo.Enabled = _ReadOnly;
                btImprimir.Enabled = _ReadOnly;
                btObserva.Enabled = _ReadOnly;
                btOpciones.Enabled = _ReadOnly;
            }
            mantegridLinies._ReadOnly = lbTraspasado || partesCostes._Validar_Solo_Lectura();
            ewtextboxNumero.ReadOnly = !lbTraspasado;
            txtTipo_Coste._ReadOnly = lbTraspasado;

            // A transferred document keeps its number read-only whatever the state gave above.
            if (partesCostes._Traspasado) {
                ewtextboxNumero.ReadOnly = partesCostes._Traspasado;
            }

        }
        #endregion

        #region _Borrar_Documento(Boolean llPreguntar = true)
        protected override void _Borrar_Documento(bool llPreguntar = true) {
            // The checks run in order: transferred seal, then lines linked to a finished albaran,
            // then the document's own pre-delete checks.
            if (_loSelloTraspasado.Visible) {
                FUNCTIONS._MessageBox("Parte de coste traspasado de ejercicio no podrá borrase.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (partesCostes._Albaran_ProduccFabric(false)) {
                FUNCTIONS._MessageBox("Parte de coste con líneas asociadas a un albarán acabado." + Environment.NewLine + "No podrá ser eliminado.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            bool lbTraspasadoEjercicioAnterior = false;
            // The pre-delete checks can set the previous-year flag by ref. When they pass with it
            // set, the base deletion runs without asking again.
            bool lbCorrecto = partesCostes._Comprobaciones_Antes_Delete_Documento(ref lbTraspasadoEjercicioAnterior, llPreguntar);
            if (!lbCorrecto) return;
            if (lbCorrecto && lbTraspasadoEjercicioAnterior) llPreguntar = false;

            base._Borrar_Documento(llPreguntar);

            switch (_EstadoDocumento) {
                // Once the document is gone, focus returns to the number field and the
                // operation-type grid is refreshed to empty it.
                case EstadosDocumento.NoHayDocumento:
                    ewtextboxNumero.Focus();
                    _RefrescarGridTipoOperaciones();
                    break;
                case EstadosDocumento.HayDocumento:
                case EstadosDocumento.EntrandoNuevo:
                case EstadosDocumento.DocumentoBloqueado:
                    break;
                default:
                    break;
            }
        }
        #endregion
    }
}
