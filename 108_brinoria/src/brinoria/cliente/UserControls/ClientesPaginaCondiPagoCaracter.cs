/*
 * Tab page of the client maintenance form that shows the generic options (offers, sales block, a
 * tax exemption) and a cadastral reference, all bound to the record held in _ewMante. The
 * form-taking constructor wires the event handlers, stores the record and form, and sets
 * visibility, and _Binding then links each control to its property. As an observer of country and
 * client-type changes, the page re-syncs the tax checkbox with the business value. Before a new
 * cadastral reference code is accepted, the page validates it and can veto it.
 */
using brinoria.ewbase;
using brinoria.formul.UserControls;
using brinoria.functions;
using brinoria.@global;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.txtbox.UserControls;
using System;
using System.Windows.Forms;

namespace brinoria.cliente.UserControls
{
    public partial class ClientesPaginaCondiPagoCaracter : PaginaManteBase, interficies.ITabMante, IObserver<brinoria.cliente.Forms.CambioPaisCliente>, IObserver<brinoria.cliente.Forms.CambioTipoCliente>
    {
        /// <summary>
        /// When true, _Binding hides the three checkboxes and links the cadastral reference through
        /// ReBindearControlPropiedadMante instead of bindearControlPropiedadMante.
        /// </summary>
        public bool _FromCuentasContables = false;
     
        public void OnNext(Forms.CambioPaisCliente toCambioPaisCliente)
        {
            // A country change re-syncs ewchNoAplicImpuesto with the value held by the business
            // object.
            actualizarControlVisualConValorDeNegocio(ewchNoAplicImpuesto);
        }

        public void OnCompleted()
        {
           
        }

        public void OnError(Exception error)
        {
        }

        public void OnNext(Forms.CambioTipoCliente toCambioTipoCliente)
        {
            actualizarControlVisualConValorDeNegocio(ewchNoAplicImpuesto);
        }

        public Cliente _oCliente
        {
            // Direct cast, so reading this throws InvalidCastException if the page was given an
            // ewMante that is not a Cliente.
            get { return (Cliente)_ewMante; }
        }

        public string _Cliente
        {
            get { return _ewMante._Codigo; }
        }
        /// <summary>
        /// Formulario usado en DESIGNER
        /// </summary>
        public ClientesPaginaCondiPagoCaracter()
        {
            InitializeComponent();
        }

        public ClientesPaginaCondiPagoCaracter(brinoria.ewbase.ewMante toCliente, brinoria.formul.FormBase loForm = null)
        {
            // Controls must exist before eventosControles subscribes to them, and the handlers are
            // hooked before the record is assigned.
            InitializeComponent();

            if (!this.DesignMode)
            {
                eventosControles();

                _ewMante = toCliente;
                _oForm = loForm;
                constructorVarios();
            }
        }

        private void constructorVarios()
        {
            //Visibilidades
            ewchNoAplicImpuesto.Visible = (!_lTorbetro) ? _lPVerde : false;
            // ewchNoAplicImpuesto shows only when _lTorbetro is false and _lPVerde is true; with
            // _lTorbetro the whole general panel is hidden.
            ewpanelCaracGenerales.Visible = (!_lTorbetro);
            string lcWC = "";

            lcWC = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_desimpart"));

            // Replaces the designer caption, e.g. a variable value of " IVA " gives "No aplicar
            // iva"; Convert.ToString of null yields an empty string, leaving "No aplicar ".
            ewchNoAplicImpuesto.Text = "No aplicar " + lcWC.Trim().ToLower();
        }

        protected override void eventosControles()
        {
            ewchNoAplicImpuesto.CheckedChanged += new EventHandler(ewchNoAplicImpuesto_CheckedChanged);

            txtReferCatastral._Codigo_Cambiado_Before_Extended += TxtReferCatastral__Codigo_Cambiado_Before_Extended;
        }

        /// <summary>
        /// Función de validación para Referencia catastral
        /// </summary>
        private void TxtReferCatastral__Codigo_Cambiado_Before_Extended(object sender, 
            string tcValorCandidato, ref bool tlOk)
        {
            // A blank candidate is accepted without checks and tlOk is left unchanged.
            if (string.IsNullOrWhiteSpace(tcValorCandidato)) return;

            var loReferenciaCatastral = new contabilidad.RefCatastral(tcValorCandidato);
            if (string.IsNullOrWhiteSpace(loReferenciaCatastral._Referencia))
            {
                // && binds tighter than ||, so with no _Referencia the code is rejected when
                // territory is not 5 and situation is neither 3 nor 4, or when territory is 5 and
                // situation is 1 or 3; e.g. territory 2, situation 1 is rejected, territory 5,
                // situation 2 passes.
                if (loReferenciaCatastral._Territorio != 5 && loReferenciaCatastral._Situacion != 3
                    && loReferenciaCatastral._Situacion != 4
                    || (loReferenciaCatastral._Territorio == 5 && (loReferenciaCatastral._Situacion == 1 || loReferenciaCatastral._Situacion == 3)))//Si no es situación “Cualquiera” o “En trámite” en Canarias. En Canarias “Cualquiera” o “Lindera con el mar”
                {
                    FUNCTIONS._MessageBox("No es posible seleccionar una referencia catastral sin referencia.", "Referencia catastral",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    // Returning false through the ref flag makes the textbox refuse the new code.
                    tlOk = false;
                }
            }
            loReferenciaCatastral = null;
        }

        private void ewchNoAplicImpuesto_CheckedChanged(object sender, EventArgs e)
        {
            // Writes back to the client only while editing or creating; in other states toggling
            // the box does not change the record.
            if (_ewMante._Estado == ewbase.ewMante._EstadosMantenimiento.EditandoRegistro ||
                _ewMante._Estado == ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo)
            {
                _oCliente._NoApli_Impuesto_Artic = ewchNoAplicImpuesto.Checked;
                actualizarControlVisualConValorDeNegocio(ewchNoAplicImpuesto);
            }
        }

        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            ewchOfertas.Enabled = !llReadOnlyPaginas;
            ewchNoAplicImpuesto.Enabled = !llReadOnlyPaginas;
            ewchBloqVentas.Enabled = !llReadOnlyPaginas;
            // Checkboxes are disabled while the reference textbox uses its own read-only mode.
            txtReferCatastral._ReadOnly = llReadOnlyPaginas;
        }

        public override void _Binding()
        {
            if (_FromCuentasContables)
            {
                ewchOfertas.Visible = false;
                ewchNoAplicImpuesto.Visible = false;
                ewchBloqVentas.Visible = false;
            }
            bindearControlPropiedadMante(ewchOfertas, _ewMante, "Checked", "_Oferta");

            Binding lbCheck = ewchNoAplicImpuesto.DataBindings["Checked"];
            // The handler is detached while the binding is refreshed or created so that loading
            // the value does not run the write-back logic; an existing binding is re-read instead
            // of added again, since binding the same property twice throws.
            ewchNoAplicImpuesto.CheckedChanged -= new EventHandler(ewchNoAplicImpuesto_CheckedChanged);
            if (lbCheck != null) ewchNoAplicImpuesto.DataBindings[0].ReadValue();
            else ewchNoAplicImpuesto.DataBindings.Add("Checked", _ewMante, "_NoApli_Impuesto_Artic", true, DataSourceUpdateMode.OnPropertyChanged);
            ewchNoAplicImpuesto.CheckedChanged += new EventHandler(ewchNoAplicImpuesto_CheckedChanged);

            bindearControlPropiedadMante(ewchBloqVentas, _ewMante, "Checked", "_Bloq_Cli");

            // Both branches link the same property; only the call differs.
            if (!_FromCuentasContables)
            {
                bindearControlPropiedadMante(txtReferCatastral, _ewMante, "_Codigo", "_ReferCatastral");
            }
            else
            {
                ReBindearControlPropiedadMante(txtReferCatastral, _ewMante, "_Codigo", "_ReferCatastral");
            }
        }
    }
}
