using System;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.ewbase;
using System.Linq;
using brinoria.@global;
using System.Collections.Generic;
using brinoria.images;
using System.Drawing;
using brinoria.interficies;
using System.Globalization;
using brinoria.enumerations;
using brinoria.txtbox.UserControls;
using System.Text;
using System.ComponentModel;

namespace brinoria.formul
{
    public partial class frmMoneda : Forms.FormMante
    {
        #region Private "Definition"
        private bool _lAbrirEnCotizaciones;

        //Errores.
        private Boolean _lErrorCtaNegativa = false;
        private Boolean _lErrorCtaPositiva = false;
        #endregion
        #region Public "Description"
        private Divisa _Divisa
        {
            get { return (Divisa)_ewMante; }
            set { _ewMante = value; }
        }

        /// <summary>
        /// Propiedad para posicionar formulario en pestaña cotizaciones.
        /// </summary>
        public Boolean AbrirEnCotizaciones
        {
            get { return _lAbrirEnCotizaciones; }
            set { _lAbrirEnCotizaciones = value; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        public frmMoneda()
        {
            InitializeComponent();

            PrepararFormulario();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="tcDivisa">Contiene el codigo de divisa.</param>
        public frmMoneda(string tcDivisa)
        {
            InitializeComponent();

            PrepararFormulario();

            // The currency is assigned after PrepararFormulario, so that method must not use
            // _Divisa.
            _Divisa = new Divisa(tcDivisa);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public frmMoneda(Divisa toDivisa)
        {
            InitializeComponent();

            PrepararFormulario();

            _Divisa = toDivisa;
        }
        #endregion

        #region Métodos
        /// <summary>
        /// Prepara el formulario para ser usado.
        /// </summary>
        private void PrepararFormulario()
        {
            ewtTxtUno.Text = "1";

            _Pantalla = "MONMANTE";

            // When WL_TORBETRO is on, only the rates section title panel is hidden.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_TORBETRO")))
            {
                ewPanelGeneralCotizaciones.Visible = false;
            }

            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_solofactu")))
            {
                // When wl_solofactu is on, the exchange-difference accounts tab is removed
                // entirely.
                ewtcPaginas.TabPages.Remove(tpDiferencias);
            }

            ewFlowLayoutPanelGeneralCME.Visible = false;

            //Conver letters accents in ewtextboxCodigo
            ewtextboxCodigo.TextChanged += EwtextboxCodigo_TextChanged;
        }

        /// <summary>
        /// Normaliza el texto contenido en ewtextboxCodigo, convirtiendo los caracteres acentuados en sus equivalentes no acentuados.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EwtextboxCodigo_TextChanged(object sender, EventArgs e)
        {
            // FormD splits each accented letter into its base letter plus a combining mark, and
            // the filter drops those marks, so "ÉUR" becomes "EUR" and "ñ" becomes "n". Letters
            // with no decomposition pass through unchanged.
            string normalizedString = new string(ewtextboxCodigo.Text
                            .Normalize(NormalizationForm.FormD)
                            .Where(c => char.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                            .ToArray());
            // Setting Text raises TextChanged again, but the second pass finds no marks left and
            // writes the same string, so the recursion stops after one step.
            ewtextboxCodigo.Text = normalizedString;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The browse filters and event hookups depend on _Divisa, which is not available in
            // the designer.
            if (!DesignMode)
            {
                // The account pickers only browse codes that start with the currency's
                // exchange-difference pattern; trailing blanks are trimmed and single quotes are
                // doubled so that the pattern stays a valid SQL literal, e.g. a pattern "66'"
                // becomes "CODIGO LIKE '66''%' ".
                _otxtCuentaPositiva._Browser_Condicion = "CODIGO LIKE '" + _Divisa.PatronDifPositiva.TrimEnd().Replace("'", "''") + "%' ";
                _otxtCuentaNegativa._Browser_Condicion = "CODIGO LIKE '" + _Divisa.PatronDifNegativa.TrimEnd().Replace("'", "''") + "%' ";

                establecerDatasourcePosicionSimbolo();

                _otxtCuentaPositiva._Codigo_Cambiado_Before_Extended += EventoCuentaPositivaBeforeChange;
                _otxtCuentaPositiva._Codigo_Cambiado += delegate () { Evento_LoadCodigo_Erroneo(_otxtCuentaPositiva, ref _lErrorCtaPositiva); };

                _otxtCuentaNegativa._Codigo_Cambiado_Before_Extended += EventoCuentaNegativaBeforeChange;
                _otxtCuentaNegativa._Codigo_Cambiado += delegate () { Evento_LoadCodigo_Erroneo(_otxtCuentaNegativa, ref _lErrorCtaNegativa); };

                _Divisa._TRelCotizaciones._Error_Validar_Cotizacion += _TRelCotizaciones__Error_Validar_Cotizacion;
                _Divisa._TRelCotizaciones._Saved += _TRelCotizaciones__Saved;
            }

            btCotiza.Image = brinoria.images.Properties.Resources.search_16;
            btCotiza.Text = "";

            btCotiza._PropiedadesDeEstilos._AplicarEstilos = false;
            btCotiza.FlatStyle = FlatStyle.Flat;
            btCotiza.FlatAppearance.BorderSize = 0;

            _oGridCotiza._RecuadroVisible = false;
            // The button is set up with an image and a tooltip but then hidden.
            // setReadOnlyControles only changes Enabled, never Visible.
            btCotiza.Visible = false;
            _ToolTip.SetToolTip(btCotiza, "Histórico de cotizaciones");

            // Comprobar si debemos abrir por tabpage proporcionado.
            evaluarTabPageDeInicio();
        }

        private void _TRelCotizaciones__Saved(object sender, EventArgs e)
        {
            _LoadCotiza();
        }

        /// <summary>
        /// Evento que salta si se da un error al validar la cotización.
        /// </summary>
        /// <param name="tcErrorMessage">Contiene el error producido.</param>
        private void _TRelCotizaciones__Error_Validar_Cotizacion(string tcErrorMessage)
        {
            if (!string.IsNullOrWhiteSpace(tcErrorMessage))
            {
                _MessageBox(tcErrorMessage, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Prepara el datasource para el comboBox posiciones del simbolo (Izquierda/Darecha)
        /// </summary>
        private void establecerDatasourcePosicionSimbolo()
        {
            // Each enum description becomes a combo key. Two values with the same description
            // would make Add throw.
            Dictionary<string, DerechaIzquierda> oCmbData = new Dictionary<string, DerechaIzquierda>();
            foreach (DerechaIzquierda oEnumData in Enum.GetValues(typeof(DerechaIzquierda)))
            {
                oCmbData.Add(oEnumData.__GetDescription(), oEnumData);
            }
            cmbSimbolo.DisplayMember = "Key";
            cmbSimbolo.ValueMember = "Value";

            // The combo binds to Key and Value of the pairs, which lets the "_PosicionSimbolo"
            // binding work with the enum value itself.
            cmbSimbolo.DataSource = oCmbData.ToList();
        }

        /// <summary>
        /// Evento que salta cuando la cuenta negativa cambia.
        /// </summary>
        /// <param name="sender">Objeto que ha provocado que se ejecute el evento.</param>
        /// <param name="tcValorCandidato">Contiene el valor a validar.</param>
        /// <param name="tlOk">Mensaje de respuesta.</param>
        private void EventoCuentaNegativaBeforeChange(object sender, string tcValorCandidato, ref Boolean tlOk)
        {
            validacionTxtboxCtaCambio(false, sender, tcValorCandidato, ref tlOk);
        }
        /// <summary>
        /// Evento que salta cuando la cuenta positiva cambia.
        /// </summary>
        /// <param name="sender">Objeto que ha provocado que se ejecute el evento.</param>
        /// <param name="tcValorCandidato">Contiene el valor a validar.</param>
        /// <param name="tlOk">Mensaje de respuesta.</param>
        private void EventoCuentaPositivaBeforeChange(object sender, string tcValorCandidato, ref Boolean tlOk)
        {
            validacionTxtboxCtaCambio(true, sender, tcValorCandidato, ref tlOk);
        }
        /// <summary>
        /// Evento que salta si el mante consigo un error al cargar cuenta.
        /// </summary>
        /// <param name="sender">Control en el cual se ha producido el evento.</param>
        /// <param name="tlVariableControl">Booleano responsable de controlar la validacion.</param>
        private void Evento_LoadCodigo_Erroneo(ewtxtcodlabel sender, ref Boolean tlVariableControl)
        {
            // The flag is passed by ref so that clearing it here resets the form field. That way
            // each failed validation shows its error exactly once.
            if (sender != null & tlVariableControl)
            {
                _oErrorProvider.SetError(sender, _Divisa._Error_Message);
                tlVariableControl = false;
            }
        }

        /// <summary>
        /// Metodo responsabilizado de validar el cambio de cuenta por parte de los txtbox.
        /// </summary>
        /// <param name="tlCuentaPositiva">Contiene si el control es cuenta positiva o negativa.</param>
        /// <param name="sender">Control que ha provocado el evento.</param>
        /// <param name="tcValorCandidato">Contiene el valor candidato.</param>
        /// <param name="tlOk">Respuesta a si el valor es valido o no.</param>
        private void validacionTxtboxCtaCambio(Boolean tlCuentaPositiva, object sender, string tcValorCandidato, ref Boolean tlOk)
        {
            if (sender == null)
            {
                return;
            }

            // The previous error mark is cleared before each new candidate. An empty or blank
            // value returns here with tlOk left as the caller passed it.
            _oErrorProvider.SetError((ewtxtcodlabel)sender, "");

            if (String.IsNullOrWhiteSpace(tcValorCandidato))
            {
                return;
            }

            Boolean lolok = _Divisa.ValidarValorCtaDiferenciaCambio(tcValorCandidato, tlCuentaPositiva);

            // While a record is only being shown, a rejected account is not refused. The matching
            // flag is set instead, and the error icon is placed later from the _Codigo_Cambiado
            // handler. Only in the other states does the validation result reach tlOk and block
            // the change.
            if (this._Divisa._Estado == ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro && !lolok)
            {
                if (tlCuentaPositiva)
                {
                    _lErrorCtaPositiva = true;
                }
                else
                {
                    _lErrorCtaNegativa = true;
                }
            }
            else
            {
                tlOk = lolok;
            }
        }

        /// <summary>
        /// Prepara las imagenes de las opciones.
        /// </summary>
        protected override void _PrepararImagenesOpciones()
        {
            base._PrepararImagenesOpciones();
            _ImagenesOpciones.Add("tpGeneral", brinoria.images.Properties.Resources.general);
            _ImagenesOpciones.Add("tpDiferencias", brinoria.images.Properties.Resources.pay_invoices);
            _ImagenesOpciones.Add("tpNombres", brinoria.images.Properties.Resources.tarifas);
            _ImagenesOpciones.Add("tpCotizaciones", brinoria.images.Properties.Resources.doc_forecast);
        }

        /// <summary>
        /// Creacion del binding del formulario Moneda.
        /// </summary>
        protected override void _Binding()
        {
            base._Binding();
            BindearControlPropiedadMante(ewckCME, "Checked", "_CME");
            BindearControlPropiedadMante(ewTxtAbrev, "Text", "_Abrev");
            BindearControlPropiedadMante(ewTxtGTotal, "Text", "_GranTotal");
            BindearControlPropiedadMante(ewTxtTotal, "Text", "_Total");
            BindearControlPropiedadMante(ewTxtSTotal, "Text", "_SubTotal");
            BindearControlPropiedadMante(ewTxtPVEnta, "Text", "_PreuVenta");
            BindearControlPropiedadMante(ewDecimales, "Value", "_Decimales");
            BindearControlPropiedadMante(_otxtCuentaPositiva, "_Codigo", "_DiferenciaPositiva");
            BindearControlPropiedadMante(_otxtCuentaNegativa, "_Codigo", "_DiferenciaNegativa");
            //Añadir los campos añadidos (PANEL NOMBRES Y SIMBOLOS).
            BindearControlPropiedadMante(_otxtSimbolo, "Text", "_Simbolo");
            BindearControlPropiedadMante(cmbSimbolo, "SelectedValue", "_PosicionSimbolo");
            BindearControlPropiedadMante(_otxtNomMoneda, "Text", "_NombreMoneda");
            BindearControlPropiedadMante(_otxtNomFraccion, "Text", "_NombreFraccion");
            BindearControlPropiedadMante(_otxtCodigoISO, "Text", "_ISO");

            _LoadCotiza();
        }

        /// <summary>
        /// Para poder bindear el control es necesario que coscidan las propiedades.
        /// En este caso debemos cambiar como se establece la cotizacion.
        /// Y poner un mecanismo mediante el cual si el dato esta vacio añadirle el maximo de decimales.
        /// </summary>
        private void _LoadCotiza()
        {
            // The company's own currency, and a record that has no code yet, always quote at a
            // fixed 1.000000, so the history button is disabled for them.
            // SetReadOnlyCotizaciones(false) still leaves the grid read-only for these currencies,
            // because of its own check.
            if (esDivisaDeEmpresa(_Divisa._Codigo) || string.IsNullOrWhiteSpace(_Divisa._Codigo))
            {
                lblCotiza.Text = ewtTxtCotiza.Text = "1.000000";
                btCotiza.Enabled = false;
                this.SetReadOnlyCotizaciones(false);
            }
            else
            {
                lblCotiza.Text = ewtTxtCotiza.Text = _Divisa._GetLastCotizaDiv().ToString();
            }

            lblUno.Text = "1 " + _Divisa._Nombre;
            // This runs after lblCotiza.Text has been set, so the company currency name is
            // appended to the rate, e.g. "0.92 Euro". The cast assumes EW_GLOBAL._Moneda is a
            // Divisa.
            lblCotiza.Text = lblCotiza.Text + " " + EW_GLOBAL._Moneda._Nombre;

            // The grid is attached only once. OnClosing sets it back to null so that the Divisa
            // object does not keep a reference to this form's grid.
            if (_Divisa._TRelCotizaciones._Grid == null)
            {
                _Divisa._TRelCotizaciones._Grid = _oGridCotiza;
            }
            // _Load runs on every call, so the grid reloads after each binding, after each save
            // and after the history dialog closes.
            _Divisa._TRelCotizaciones._Load();
        }

        /// <summary>
        /// Función que da valoración a la lógica de Solo de lectura para el apartado de cotizaciones.
        /// </summary>
        /// <param name="tlEstadoPropuesto">Contiene el estado propuesto por los botones.</param>
        private void SetReadOnlyCotizaciones(bool tlEstadoPropuesto)
        {
            // Rates can never be edited for the company currency or for a currency without a code,
            // whatever state the buttons propose.
            _oGridCotiza._ReadOnly = (esDivisaDeEmpresa(_Divisa._Codigo) || String.IsNullOrWhiteSpace(_Divisa._Codigo)) || tlEstadoPropuesto;
        }

        /// <summary>
        /// Evalua si se debe abrir por defecto por pestaña Tab page cotizaciones.
        /// </summary>
        private void evaluarTabPageDeInicio()
        {
            if (_lAbrirEnCotizaciones)
            {
                // The form switches to the rates tab only when the base form reports that the tab
                // is available.
                if (_ObtenerEstadoTabpagePrincipal(tpCotizaciones) == true)
                {
                    ewtcPaginas.SelectedTab = tpCotizaciones;
                }
            }
        }

        /// <summary>
        /// Metodo que informa si la moneda a tratar es la moneda de la empresa.
        /// </summary>
        /// <param name="tcCodigo">Contiene la moneda en cuestion.</param>
        /// <returns></returns>
        private bool esDivisaDeEmpresa(string tcCodigo)
        {
            // The comparison is exact string equality, so a code that differs only in padding or
            // case does not count as the company currency.
            return tcCodigo == Convert.ToString(EW_GLOBAL._GetVariable("WC_MONEDA"));
        }

        /// <summary>
        /// Metodo que da valoración a la logica de solo de lectura para el formulario.
        /// </summary>
        /// <param name="tlReadOnly">Booleano con el estado propuesto.</param>
        private void setReadOnlyControles(bool tlReadOnly)
        {
            ewTxtAbrev.ReadOnly = tlReadOnly;
            ewckCME.Enabled = !tlReadOnly;
            ewtTxtUno.ReadOnly = true;
            ewtTxtCotiza.ReadOnly = true;
            ewTxtGTotal.ReadOnly = tlReadOnly;
            ewTxtTotal.ReadOnly = tlReadOnly;
            ewTxtSTotal.ReadOnly = tlReadOnly;
            ewTxtPVEnta.ReadOnly = tlReadOnly;
            _otxtCuentaPositiva._ReadOnly = tlReadOnly;
            _otxtCuentaNegativa._ReadOnly = tlReadOnly;
            //Panel nombres y textos.
            _otxtNomMoneda.ReadOnly = tlReadOnly;
            cmbSimbolo.Enabled = !tlReadOnly;
            _otxtNomFraccion.ReadOnly = tlReadOnly;
            _otxtSimbolo.ReadOnly = tlReadOnly;
            _otxtCodigoISO.ReadOnly = tlReadOnly;

            // The history button depends only on which currency is loaded, not on the edit state,
            // so it can stay enabled while the record is read-only.
            btCotiza.Enabled = !esDivisaDeEmpresa(_Divisa._Codigo) && !String.IsNullOrWhiteSpace(_Divisa._Codigo);
            // Decimal rounding stays locked for the company currency even while that record is
            // being edited.
            ewDecimales.ReadOnly = tlReadOnly || esDivisaDeEmpresa(_ewMante._Codigo);
            this.SetReadOnlyCotizaciones(tlReadOnly);
        }

        /// <summary>
        /// Metodo para bloqueear los controles.
        /// </summary>
        protected override void _BloquearControles()
        {
            base._BloquearControles();

            /*
             * Aquí determinaremos si los controles deben estar en modo readonly.
            */

            bool lbEsBloqueado = false;
            // States that are not listed keep lbEsBloqueado at false, which leaves the controls
            // editable.
            switch (_ewMante._Estado)
            {
                case ewMante._EstadosMantenimiento.MostrandoRegistro:
                case ewMante._EstadosMantenimiento.SinRegistro:
                case ewMante._EstadosMantenimiento.EsperandoCodigo:
                    lbEsBloqueado = true;
                    break;
                case ewMante._EstadosMantenimiento.EntrandoNuevo:
                case ewMante._EstadosMantenimiento.EditandoRegistro:
                    lbEsBloqueado = false;
                    break;
            }

            this.setReadOnlyControles(lbEsBloqueado);
        }

        /// <summary>
        /// Este evento se ejecuta al salir del mante de Divisas.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            _Divisa._TRelCotizaciones._Grid = null;
        }

        /// <summary>
        /// Desengancha los eventos de cotizaciones al cerrarse el formulario.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (!DesignMode && _Divisa != null)
            {
                _Divisa._TRelCotizaciones._Error_Validar_Cotizacion -= _TRelCotizaciones__Error_Validar_Cotizacion;
                _Divisa._TRelCotizaciones._Saved -= _TRelCotizaciones__Saved;
            }
            base.OnFormClosed(e);
        }
        #endregion

        #region Eventos MANTE

        private void btCotiza_Click(object sender, System.EventArgs e)
        {
            frmCotiza formCotiza = new frmCotiza(_Divisa);
            formCotiza._CambiarMoneda = false;
            formCotiza._ShowDialog();

            // Binding runs again after the dialog closes, so rates changed in frmCotiza are shown
            // here. This also repeats every binding call and the grid load.
            _Binding();
        }
        #endregion
    }
}
