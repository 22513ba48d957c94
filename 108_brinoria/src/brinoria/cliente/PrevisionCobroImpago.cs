namespace brinoria.cliente
{
    using System;
    using System.Windows.Forms;

    using brinoria.ewbase;
    using brinoria.interficies;
    using brinoria.enumerations;
    using brinoria.functions;

    /// <summary>
    /// Clase auxiliar para definir las propiedades que se pueden actualizar 
    /// en un registro previsión de cobro al meter un impago.
    /// Creada inicialmente para gestionar la divisa del supplidos y poder obtener el cambio segun fecha y divisa.
    /// </summary>
    /// <remarks>
    /// La utilidad de esta clase es para aislar el comportamiento de estos campos de PrevisionCobroImpago 
    /// para que se pueda obtener el cambio una vez cambie la divisa y la fecha.
    /// </remarks>
    public class PrevisionCobroImpago : IDivisaOperable
    {
        private PrevisionCobro _oInstancia;

        Divisa _oDivisaImpago;

        /// <summary>
        /// Rate and currency are stored on the forecast itself; this class only adds the lookup of
        /// the rate when they change.
        /// </summary>
        public decimal _Cambio { get => _oInstancia._ImpagoGastosBancariosCambio; set => _oInstancia._ImpagoGastosBancariosCambio = value; }

        public String _Divisa
        {
            get => _oInstancia._ImpagoGastosBancariosDivisa;
            set
            {
                bool cambio = _oInstancia._ImpagoGastosBancariosDivisa != value;
                _oInstancia._ImpagoGastosBancariosDivisa = value;

                // Cualquier cambio de Impago Divisa busca el cambio correspondiente.
                if ((this._Cambio.Equals(0)) | cambio)
                {
                    this.obtenerCambio();
                }

            }
        }

        public DateTime _Fecha
        {
            get => _oInstancia._ImpagoGastosBancariosFecha.Value;
            set
            {
                bool cambioFecha = (_oInstancia._ImpagoGastosBancariosFecha != value);
                // The picker's minimum date stands for "no date" and is stored as null; reading
                // _Fecha afterwards will throw because .Value is taken.
                if (value == DateTimePicker.MinimumDateTime)
                {
                    _oInstancia._ImpagoGastosBancariosFecha = null;
                }
                else
                {
                    _oInstancia._ImpagoGastosBancariosFecha = value;
                }
                if (cambioFecha)
                {
                    this.obtenerCambio();
                }
            }
        }

        public Divisa _oDivisa
        {
            get
            {
                if (_oDivisaImpago == null)
                {
                    _oDivisaImpago = new Divisa(this._Divisa);
                }

                return _oDivisaImpago;
            }
            set { _oDivisaImpago = value; }
        }

        public PrevisionCobroImpago(PrevisionCobro toPrevisionCobro)
        {
            _oInstancia = toPrevisionCobro;
        }

        PrevisionCobroImpago() { }

        /// <summary>
        /// With no currency the rate is 1; otherwise, once a date is set, the customer's agreed rate
        /// for the currency and date is used, and its type is stored on the forecast.
        /// </summary>
        private void obtenerCambio()
        {
            eTipoCambio liTipo = eTipoCambio.Indeterminado;

            if (!string.IsNullOrWhiteSpace(this._Divisa))
            {
                if (!this._oInstancia._ImpagoGastosBancariosFecha.HasValue)
                {
                    return;
                }
                decimal t = this._oInstancia._oCliente._CambioPactado(this._Divisa, this._Fecha, out liTipo);
                this._oInstancia._TipoCambio = liTipo;
                this._Cambio = t;
            }
            else
            {
                this._Cambio = 1;
            }
        }


        /// <summary>
        /// Always allows the change and returns an empty message.
        /// </summary>
        bool IDivisaOperable._PermitirCambioValor(object sender, string tcValorCandidato, out string tcMensaje)
        {
            bool lbRetorno = true;
            tcMensaje = "";

            return lbRetorno;
        }
    }
}
