/*
 * Records cash replenishments for a TPV till. A Reposicion header (till, date, operator, company,
 * year) holds a list of ReposicionLinea lines, and _loReposAvui is the line being edited, bound to
 * the form's controls. A caller may run _Init first to replace the header. The Shown handler then
 * loads the header, appends a fresh line to its list and binds the controls. The accept, print and
 * day-list buttons go through _ValidarDatos, which may pass the amount to an ICash device before
 * storing it on the line, and the totals sum the header's lines for the selected currency.
 */
using brinoria.ewbase;
using brinoria.@global;
using brinoria.interficies;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.tpv.Forms
{
    public partial class frmReposicion : brinoria.formul.Forms.FormSatelite
    {
        /// <summary>
        /// Stays null until frmReposicion_Shown creates it. _PrepararFormulario, _EstableceMascaras
        /// and _ValidarDatos dereference it without a null check.
        /// </summary>
        private ReposicionLinea _loReposAvui = null;
        /// <summary>
        /// The lazy getter builds a header from global variables, dated today with _Arqueo 0, only
        /// when nothing has been assigned through the setter. _Init assigns through the setter, so
        /// its parameters take precedence.
        /// </summary>
        public Reposicion _Reposicion
        {
            get
            {
                if (_oReposicion == null)
                {
                    _oReposicion = new Reposicion();
                    _oReposicion._Caja = EW_GLOBAL._GetVariable("wc_cajatpv").ToString().Trim();
                    _oReposicion._Fecha = DateTime.Today;
                    _oReposicion._Operario = EW_GLOBAL._GetVariable("wc_operariotpv").ToString().Trim();
                    _oReposicion._Ejercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
                    _oReposicion._Empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                    _oReposicion._Arqueo = 0;
                }

                return _oReposicion;
            }

            set { _oReposicion = value; }
        }

        private Reposicion _oReposicion;

        /// <summary>
        /// Keeps its own copy of the flag and forwards every assignment to the base form.
        /// </summary>
        public override bool _ReadOnly
        {
            get { return _oReadOnly; }
            set
            {
                _oReadOnly = value;
                base._ReadOnly = value;
            }
        }

        private bool _oReadOnly;

        private ICash _oICash;

        /// <summary>
        /// Read once, when the form is constructed; it decides whether the currency panel is shown.
        /// </summary>
        private bool _lDivisaActiva = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisaventa"));

        public frmReposicion()
        {
            InitializeComponent();
            _Pantalla = "REPOS_TPV";
            _MostrarCrearAccesoDirecto = false;
            _MostrarGestionAccesos = false;
            _MostrarAccesoFavoritos = false;
        }

        #region Funciones Privadas

        /// <summary>
        /// Runs on Shown and again each time _loReposAvui is replaced. Amount, operator and
        /// currency bind to the current line; date and till bind to the header. Each Clear comes
        /// before its Add because WinForms rejects a second binding to the same control property.
        /// </summary>
        private void _PrepararFormulario()
        {
            ewbtImprimir.Image = brinoria.images.Properties.Resources.print_32x32_2;
            ewPanelDivisa.Visible = _lDivisaActiva;

            // The combo must not stay empty; it is preset to the company's currency before its
            // binding to the line is added.
            cmbDivisaVenta._Valor_Vacio = false;
            cmbDivisaVenta._Refresh();
            cmbDivisaVenta._Codigo = EW_GLOBAL._Empresa._Moneda;

            // The touch keypad writes its digits into the amount box.
            btNumerosTactiles1._otxtBox = txtImporte1;

            // Añadimos los enlaces.
            txtImporte1.DataBindings.Clear();
            txtImporte1.DataBindings.Add("Value", _loReposAvui, "_Importe", true);

            txtOperario1.DataBindings.Clear();
            txtOperario1.DataBindings.Add("_Codigo", _loReposAvui, "_Operario", true);
            txtOperario1._ValidarClaveOperario = true;

            cmbDivisaVenta.DataBindings.Clear();
            cmbDivisaVenta.DataBindings.Add("_Codigo", _loReposAvui, "_Moneda", true);

            ewdateTPV1.DataBindings.Clear();
            ewdateTPV1.DataBindings.Add("Text", _Reposicion, "_Fecha", true);

            txtCajasTpv1.DataBindings.Clear();
            txtCajasTpv1.DataBindings.Add("_Codigo", _Reposicion, "_Caja", true);

            _Refrescar_Totales();

            txtImporte1._Refresh();
            txtOperario1._Refresh();
            txtCajasTpv1._Refresh();

            _EstableceMascaras();
        }

        /// <summary>
        /// WriteValue pushes the combo's code into the line's _Moneda, so the line holds the chosen
        /// currency before its _Divisa mask is read.
        /// </summary>
        private void _EstableceMascaras()
        {
            if (cmbDivisaVenta.DataBindings.Count > 0)
            {
                cmbDivisaVenta.DataBindings[0].WriteValue();
            }

            ewMascara oMascara = _loReposAvui._Divisa._MascaraImporte;

            txtImporte1.DecimalPlaces = oMascara._Num_Decimales;
            txtImporte1.Maximum = oMascara._Rango_Max;
            txtImporte1.Minimum = oMascara._Rango_Min;

            // Only the decimal places change for the total; its range keeps the designer's values.
            txtTotalReposiciones.DecimalPlaces = oMascara._Num_Decimales;
        }

        private void _Refrescar_Totales()
        {
            IEnumerable<ReposicionLinea> lTotales;

            // Counts and sums only lines whose _Moneda equals the combo's code and whose _Nova is
            // false. Example: EUR 10 and EUR 20 (both not new) plus USD 5, with EUR selected, give
            // a count of 2 and a total of 30.
            lTotales = _Reposicion._lisDetalleRep.AsEnumerable()
                .Where(loRow => loRow._Moneda == cmbDivisaVenta._Codigo && loRow._Nova == false);

            txtNumeroReposiciones.Value = lTotales.Count();
            txtTotalReposiciones.Value = lTotales.Sum(f => f._Importe);
        }

        /// <summary>
        /// Returns true only when the line has a cash account for its currency and an operator is
        /// set. Validation messages appear only when tMostrarMensaje is true, but a device refusal
        /// always shows its message and returns false.
        /// </summary>
        private bool _ValidarDatos(bool tMostrarMensaje = true)
        {
            bool lLinia = false;          
            string lcMensaje = "";


            if (_loReposAvui._ValidaCuentaEfectivo())
            {
                if (!string.IsNullOrWhiteSpace(txtOperario1._Codigo))
                {
                    Decimal lImporte = txtImporte1.Value;
                    // The device is consulted only when an ICash can be obtained and it allows
                    // replenishments; otherwise the typed amount is stored unchanged.
                    if (Cash._GetICash(out _oICash) && _oICash._Permitir_Reposiciones)
                    {
                        if (_oICash._Reposicion(_Reposicion, lImporte))
                        {
                            if (!string.IsNullOrWhiteSpace(_oICash._Error_Message))
                            {
                                _MessageBox(_oICash._Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                            }
                            // When the device reports an _Entrega of 0, the stored amount becomes
                            // 0; any other _Entrega leaves the typed amount.
                            if (_oICash._Entrega == 0)
                            {
                                lImporte = _oICash._Entrega;
                            }
                        }
                        else
                        {
                            // A device refusal shows its message and the line is not stored.
                            _MessageBox(_oICash._Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                            return false;
                        }
                    }

                    // Writing to the line also updates txtImporte1 through its binding.
                    _loReposAvui._Importe = lImporte;

                    lLinia = true;
                }
                else
                {
                    lcMensaje = string.Format("Datos introducidos incorrectos o incompletos:{0} - El operario no puede estar en blanco.", Environment.NewLine);
                }
            }
            else
            {
                lcMensaje = string.Format("Debe informar una forma de cobro en efectivo para la divisa {0} ", _loReposAvui._NombreMoneda);
            }
            if (tMostrarMensaje && !string.IsNullOrEmpty(lcMensaje))
            {
                _MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }

            return lLinia;
        }

        #endregion Funciones Privadas

        #region Eventos

        /// <summary>
        /// Setting DialogResult.None keeps the dialog open after a failed validation. On success
        /// the line is saved, the cash drawer is opened and the form closes with OK.
        /// </summary>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            if (!_ValidarDatos())
            {
                this.DialogResult = DialogResult.None;
                return;
            }

            // _oReposicion is non-null here because the Shown handler has already gone through the
            // _Reposicion getter.
            _oReposicion._Save(_loReposAvui);
            ((brinoria.tpv.Clases.Terminal)brinoria.@global.EW_GLOBAL._Terminal)._AbrirCaja();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Validates silently. On success it saves, opens the drawer and shows the line; if the
        /// shown list no longer contains the line, a new line is appended and the controls are
        /// rebound to it. On failure the line is moved to the end of the list, shown, and the
        /// controls are rebound.
        /// </summary>
        private void ewbtReposicionesDia_Click(object sender, EventArgs e)
        {
            if (_ValidarDatos(false))
            {
                _oReposicion._Save(_loReposAvui);
                ((brinoria.tpv.Clases.Terminal)brinoria.@global.EW_GLOBAL._Terminal)._AbrirCaja();

                _loReposAvui._Show();

                if (!_Reposicion._lisDetalleRep.Contains(_loReposAvui))
                {
                    _loReposAvui = new ReposicionLinea(_Reposicion);
                    _Reposicion._lisDetalleRep.Add(_loReposAvui);

                    txtImporte1.ResetText();
                    _PrepararFormulario();
                }

                txtImporte1.Focus();
            }
            else
            {
                _Reposicion._lisDetalleRep.Remove(_loReposAvui);
                _loReposAvui._Show();

                _Reposicion._lisDetalleRep.Add(_loReposAvui);

                _PrepararFormulario();
                txtImporte1.Focus();
            }

            _Refrescar_Totales();
        }

        private void frmReposicion_Shown(object sender, EventArgs e)
        {
            // Loading comes before the append, so the new editing line is always last in
            // _lisDetalleRep.
            _Reposicion._Load();

            _loReposAvui = new ReposicionLinea(_Reposicion);
            _Reposicion._lisDetalleRep.Add(_loReposAvui);

            _PrepararFormulario();

            // In touch mode the operator field switches to the hybrid visual and the amount box
            // drops its own touch input. The keypad below is made visible in both modes.
            if (_TipoFormulario == brinoria.formul._TiposFormulario.Tactil)
            {
                txtOperario1._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Hibrido;
                txtImporte1._Tactil = false;
            }
            else
            {
                txtOperario1._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Estandar;
            }

            btNumerosTactiles1.Visible = true;

            txtImporte1._SelectOnEntry = true;
            txtImporte1.Select();
            txtImporte1.Focus();

            _ValidarSoloLectura();
        }

        /// <summary>
        /// When the header reports read-only, the title is prefixed and the inputs, keypad and
        /// accept button are disabled. The print and day-list buttons stay enabled.
        /// </summary>
        private void _ValidarSoloLectura()
        {
            if (_Reposicion._Validar_Solo_Lectura())
            {
                this.Text = "(Sólo lectura) " + this.Text;

                txtCajasTpv1.Enabled = false;
                txtOperario1.Enabled = false;
                ewdateTPV1.Enabled = false;
                cmbDivisaVenta.Enabled = false;
                txtImporte1.Enabled = false;

                btNumerosTactiles1.Enabled = false;
                btDocAceptar1.Enabled = false;
            }
        }

        #endregion Eventos

        #region Funciones Teclas de Función

        /// <summary>
        /// Parámetros necesarios para el correcto funcionamiento de este formulario:
        ///     [0] bool     - FormSatelite._ReadOnly del frmTPV_Reposicion
        ///     [1] string   - _OperarioTpv activo desde el frmTPV_Principal
        ///     [2] DateTime - _DiaNegocio activo desde el frmTPV_Principal
        /// </summary>
        /// <param name="taParams"></param>
        public override bool _Init(object[] taParams)
        {
            // Defaults apply when taParams is null or an entry is null: editable, operator from
            // the globals, and the current date and time as the business day.
            bool lnSoloLectura = false;
            string lcOperarioTpv = "";
            DateTime ldDiaNegocio = DateTime.Now;

            if (taParams != null)
            {
                if (taParams[0] != null)
                {
                    lnSoloLectura = Convert.ToBoolean(taParams[0]);
                }

                if (taParams[1] != null)
                {
                    lcOperarioTpv = taParams[1].ToString().Trim();
                    // Keeps at most two characters, matching the operator field's _Len of 2; for
                    // example " 0123 " becomes "01".
                    if (lcOperarioTpv.Length > 2)
                    {
                        lcOperarioTpv = lcOperarioTpv.Substring(0, 2);
                    }
                }

                if (taParams[2] != null)
                {
                    ldDiaNegocio = Convert.ToDateTime(taParams[2]);
                }
            }

            // The till field is read-only and the date is disabled when lnSoloLectura is false;
            // both become editable when it is true.
            txtCajasTpv1._ReadOnly = !lnSoloLectura;
            ewdateTPV1.Enabled = lnSoloLectura;

            if (string.IsNullOrWhiteSpace(lcOperarioTpv))
            {
                lcOperarioTpv = Convert.ToString(EW_GLOBAL._GetVariable("wc_operariotpv"));
            }

            // The header is built here but only loaded, with _Load, in the Shown handler.
            Reposicion oReposicion = new Reposicion();
            oReposicion._Operario = lcOperarioTpv;
            oReposicion._Fecha = ldDiaNegocio;
            oReposicion._Empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            oReposicion._Caja = Convert.ToString(EW_GLOBAL._GetVariable("wc_CajaTPV"));
            oReposicion._Ejercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_Any"));

            _Reposicion = oReposicion;
            return true;
        }

        #endregion Funciones Teclas de Función

        /// <summary>
        /// Printing shows the validation messages and refreshes the totals only after validation
        /// passes. It does not save the line or open the drawer.
        /// </summary>
        private void ewbtImprimir_Click(object sender, EventArgs e)
        {
            if (_ValidarDatos())
            {
                _loReposAvui._Print();
                _Refrescar_Totales();
            }
        }

        /// <summary>
        /// Totals are recomputed for the new currency before the amount box takes that currency's
        /// mask.
        /// </summary>
        private void cmbDivisaVenta__Codigo_Cambiado()
        {
            _Refrescar_Totales();
            _EstableceMascaras();
        }

        /// <summary>
        /// Closes with Cancel without validating or saving the current line.
        /// </summary>
        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
