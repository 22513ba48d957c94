/*
 * Shows a payment forecast's currency on one row: a currency combo, an exchange-rate box, a button
 * that opens a quote dialog, the amount in that currency and its symbol. The combo, rate box and
 * amount box are data-bound to this control's own _Divisa, _Cambio and _ImporteDiv properties.
 * Those properties read and write the PrevisionPago passed in, and fall back to the company
 * currency and a rate of 1 when it is missing or empty. Changing the combo updates the symbol,
 * hides the rate and amount for the company currency, writes the code back, raises _CambioMoneda
 * and re-reads every binding. Editing the rate raises _CambioCotizacion.
 */
using brinoria.ewbase;
using brinoria.formul;
using brinoria.images;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using System;
using System.ComponentModel;
using System.Windows.Forms;


using brinoria.@global;

namespace brinoria.docscompra.UserControls
{
    public partial class txtDivisaCompra : UserControl
    {

        #region Propiedades

        /// <summary>
        /// Never initialised here, so events carry DateTime.MinValue until the parent sets _Fecha.
        /// </summary>
        private DateTime fecha;

        public PrevisionPago _PrevisionPago
        {
            get
            {
                // Created lazily only through this getter; the other properties read the field
                // directly, so reading them never creates a PrevisionPago.
                if (_oPrevisionPago == null) { _oPrevisionPago = new PrevisionPago(); }
                return _oPrevisionPago;
            }
            set
            {
                _oPrevisionPago = value;
                // The first assignment adds the three bindings; later assignments only re-read
                // values from the new object.
                _Binding();
            }
        }
        private PrevisionPago _oPrevisionPago;

        public decimal _Cambio
        {
            get
            {
                // A missing object or a stored rate of 0 both show as 1 in the rate box, so a new
                // forecast starts at parity instead of zero.
                if (_oPrevisionPago != null && _oPrevisionPago._Cambio != 0)
                {
                    return _oPrevisionPago._Cambio;
                }
                else
                {
                    return 1;
                }
            }
            set
            {
                // Writes made before a PrevisionPago exists are dropped rather than stored.
                if (_oPrevisionPago != null)
                {
                    _oPrevisionPago._Cambio = value;
                }
            }
        }
        public string _Divisa
        {
            get
            {
                if (_oPrevisionPago != null && !string.IsNullOrWhiteSpace(_oPrevisionPago._Divisa))
                {
                    return _oPrevisionPago._Divisa;
                }
                else
                {
                    // A blank or missing currency reads as the company currency, which also makes
                    // the rate box read-only.
                    return monedaEmpresa;
                }
            }
            set
            {
                if (_oPrevisionPago != null)
                {
                    _oPrevisionPago._Divisa = value;
                }
            }
        }

        public DateTime _Fecha { get { return fecha; } set { fecha = value; } }

        public decimal _ImporteDiv
        {
            get
            {
                return _oPrevisionPago != null ? _oPrevisionPago._ImporteDiv : 0;
            }
            set
            {
                if (_oPrevisionPago != null)
                {
                    _oPrevisionPago._ImporteDiv = value;
                }
            }
        }

        bool _lReadOnly;
        /// <summary>
        /// Applying the flag at once keeps the controls in step with it; the rate box can stay
        /// read-only even when this is false.
        /// </summary>
        public bool _ReadOnly { get { return _lReadOnly; } set { _lReadOnly = value; setReadOnlyTo(_lReadOnly); } }

        #endregion

        #region Constructores
        /// <summary>
        /// A separate Divisa instance per control, handed only to the quote dialog.
        /// </summary>
        Divisa _loDivisa = new Divisa();
        public txtDivisaCompra()
        {
            InitializeComponent();

            configurarControl();
        }
        #endregion

        // Se llama desde el padre cuando se ha cambiado la previsionpago a mano y se necesita refrescar los valores del usercontrol, sin que tenga que pasar todo por el constructor. Antes de llamar, hay que setear la nueva _PrevisionPago (que llama a _Binding() al setearla)
        public void _Refresh()
        {
            _Binding();
            setReadOnlyTo(_ReadOnly);
        }

        private void configurarControl()
        {

            btCotiza.Image = global::brinoria.images.Properties.Resources.search_16;
            btCotiza.Text = "";

            preconfigurarComboDivisa();           //preconfiguramos divisa

            //Déjalo así para que no lo declare en el diseñador
            if (EW_GLOBAL._EsEjecutable && !DesignMode)
            {
                // Hooked up only at run time; in the designer the combo has no live events or
                // bindings to react to.
                _oCmbDivisa.VisibleChanged += new EventHandler(_oCmbDivisa_VisibleChanged);
                _oCmbDivisa._Codigo_Cambiado_Before_Extended += new ewtxtcodlabel.Delegar_Codigo_Cambiado_Before_Extended(_oCmbDivisa__Codigo_Cambiado_Before_Extended);
                _oCmbDivisa._Codigo_Cambiado += new ewtxtcodlabel.Delegar_Codigo_Cambiado(_oCmbDivisa__Codigo_Cambiado);
                _oNudCotiza.ValueChanged += new System.EventHandler(this._oNudCotiza_ValueChanged);
            }
        }

        void _oCmbDivisa_VisibleChanged(object sender, EventArgs e)
        {
            preconfigurarComboDivisa();
        }

        private void preconfigurarComboDivisa()
        {
            // Runs before the combo's list is used, so the empty "all currencies" entry never
            // becomes selectable.
            suprimirOpcionTodas();
            _oCmbDivisa._Mostrar_Mante = false;
            // DropDownList stops free typing, so the code can only be one of the listed
            // currencies.
            _oCmbDivisa._GetComboBox().DropDownStyle = ComboBoxStyle.DropDownList;
            // Passes true because the bindings may not exist yet; the combo's own code is the only
            // value available.
            evaluarReadOnlyCotizacion(true);
        }

        private void suprimirOpcionTodas()
        {
            if (_oCmbDivisa._Valor_Vacio)
            {
                // The designer leaves _Valor_Vacio true, so only the first call clears it and
                // empties the code; later calls change nothing.
                _oCmbDivisa._Valor_Vacio = false;
                _oCmbDivisa._Codigo = "";
            }
        }

        private void _Binding()
        {
            BindearControlPropiedad(_oCmbDivisa, "_Codigo", "_Divisa");
            BindearControlPropiedad(_oNudCotiza, "Value", "_Cambio");
            BindearControlPropiedad(_oImporteDivisa, "Value", "_ImporteDiv");
        }

        #region logica
        /// <summary>
        /// Read from the global variables on every access, so a change there takes effect without
        /// rebuilding the control.
        /// </summary>
        private string monedaEmpresa { get { return Convert.ToString(EW_GLOBAL._GetVariable("WC_MONEDA")); } }

        private string ObtenerSimboloDivisa(string divisa)
        {
            return brinoria.ewbase.Divisa._ObtenerSimboloDivisa(divisa);
        }

        private void setReadOnlyTo(bool tlReadOnly)
        {
            _oCmbDivisa._ReadOnly = tlReadOnly;
            // Compares against the bound _Divisa, so a forecast in the company currency keeps its
            // rate locked whatever the flag.
            _oNudCotiza.ReadOnly = tlReadOnly || igualMonedaEmpresa();
            btCotiza.Enabled = !tlReadOnly;
            _oImporteDivisa.ReadOnly = tlReadOnly;
        }

        private bool igualMonedaEmpresa(bool tlFromControlValue = false)
        {
            if (tlFromControlValue)
            { //el control está "sin bindear"
                // Used while the combo has changed but its value has not yet been written to
                // _Divisa.
                return (_oCmbDivisa._Codigo == monedaEmpresa);
            }
            else
            {  //el control está bindeado
                return (_Divisa == monedaEmpresa);
            }
        }

        private void evaluarReadOnlyCotizacion(bool tlFromControlValue = false)
        {
            _oNudCotiza.ReadOnly = _lReadOnly || igualMonedaEmpresa(tlFromControlValue);
        }

        private void BindearControlPropiedad(Control toControl, string tcPropiedadControl, string tcPropiedadNegocio)
        {
            // Adding a second binding for the same control property throws, so an existing binding
            // is only asked to re-read its value.
            Binding loBinding = toControl.DataBindings[tcPropiedadControl];
            if (loBinding != null) //si ya estaba bindeado, refrescamos el valor
            {
                toControl.DataBindings[0].ReadValue();
            }
            else //primero hay que bindearlo, después refrescamos el valor
            {
                // The data source is this control, so values go through the fallback wrappers
                // rather than straight to PrevisionPago; formatting is enabled for the decimal and
                // string conversions.
                toControl.DataBindings.Add(tcPropiedadControl, this, tcPropiedadNegocio, true);
            }
        }

        #endregion

        #region Eventos internos

        public delegate void _CambioMoneda_Handler(object sender, DivisaEventArgs e);
        public event _CambioMoneda_Handler _CambioMoneda;
        private void raiseCambioMoneda()
        {
            // With no PrevisionPago the event still carries a currency and a rate of 1, from the
            // fallbacks.
            if (_CambioMoneda != null) { _CambioMoneda(this, new DivisaEventArgs(_Divisa, _Cambio, _Fecha)); }
        }

        public delegate void _CambioCotizacion_Handler(object sender, DivisaEventArgs e);
        public event _CambioCotizacion_Handler _CambioCotizacion;
        private void raiseCambioCotizacion()
        {
            if (_CambioCotizacion != null) { _CambioCotizacion(this, new DivisaEventArgs(_Divisa, _Cambio, _Fecha)); }
        }

        private void _oNudCotiza_ValueChanged(object sender, EventArgs e)
        {
            raiseCambioCotizacion();
        }
        #endregion

        #region Eventos de Controles

        private void _oCmbDivisa__Codigo_Cambiado()
        {
            // Uses the combo's code, not _Divisa, because the binding has not yet written the new
            // value back.
            _oSimbolo.Text = ObtenerSimboloDivisa(_oCmbDivisa._Codigo);
            // Picking the company currency hides the rate, button, amount and symbol, since no
            // conversion applies.
            hideShowControls();
            evaluarReadOnlyCotizacion(true);
            // The combo's code is pushed to _Divisa before the handlers run, so listeners of
            // _CambioMoneda read the new currency through _Divisa.
            _oCmbDivisa.DataBindings[0].WriteValue();
            // Raised before the rebind, so handlers can change the forecast and the following
            // _Binding shows their changes.
            raiseCambioMoneda();
            // Re-reads all three controls, so the rate and amount reflect whatever listeners set
            // for the new currency.
            _Binding();
        }

        private void hideShowControls()
        {
            if (igualMonedaEmpresa(true))
            {
                _oNudCotiza.Hide();
                btCotiza.Hide();
                _oImporteDivisa.Hide();
                _oSimbolo.Hide();
            }
            else
            {
                _oNudCotiza.Show();
                btCotiza.Show();
                _oImporteDivisa.Show();
                _oSimbolo.Show();
            }
        }

        private void _oCmbDivisa__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk)
        {
            // no permitimos seleccionar todas (ya lo suprimimos, pero MUY IMPORTANTE TENERLO EN CUENTA 
            // cuando se implementen pestañas de documentos con varios grupos de vencimientos)
        }
        #endregion

        private void btCotiza_Click(object sender, EventArgs e)
        {
            // Currency switching is turned off in the dialog, so it only works on the rate.
            frmCotiza loCotiza = new frmCotiza(_loDivisa);
            loCotiza._CambiarMoneda = false;
            loCotiza._ShowDialog();
            if (loCotiza.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                // Only an OK result refreshes the bound controls; a cancelled dialog leaves them
                // as they were.
                _Binding();
            }
        }
    }

    /// <summary>
    /// Fixed snapshot of the currency, rate and date at the moment an event is raised; later edits
    /// to the control do not change it.
    /// </summary>
    public class DivisaEventArgs : EventArgs
    {
        private decimal _nCotizacion;
        private string _cDivisa = string.Empty;
        /// <summary>
        /// This default is always replaced by the constructor's argument.
        /// </summary>
        private DateTime _dFecha = DateTime.Today;

        public DivisaEventArgs(string tcCodigoDivisa, decimal tnCotizacion, DateTime tdFecha)
        {
            _cDivisa = tcCodigoDivisa;
            _nCotizacion = tnCotizacion;
            _dFecha = tdFecha;
        }

        public string _Divisa
        {
            get { return _cDivisa; }
        }

        public decimal _Cotizacion
        {
            get { return _nCotizacion; }
        }

        public DateTime _Fecha
        {
            get { return _dFecha; }
        }
    }
}
