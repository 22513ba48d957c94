/*
 * A cash-withdrawal screen for a point-of-sale till. `_Init` builds the `Retiros` header from its
 * parameters, or `_Retiro` builds one lazily from global variables. On `Shown`, the form loads the
 * header, appends an editable `RetirosLinea` to its detail list and binds the controls to both
 * objects. `_ValidarDatos` checks the entry and, when a cash device is available, runs the
 * withdrawal through it before writing the amount into the line. The accept, day-list and print
 * buttons then save, show or print the line, and `_Refrescar_Totales` recomputes the count and
 * total for the selected currency.
 */
using brinoria.db;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos.UserControls;
using brinoria.txtbox.UserControls;
using brinoria.tpv.Clases;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.tpv.Forms
{
    /// <summary>
    /// Every handler reads and writes `_loRetiroAvui` and `_Retiro`, so both must be set (by
    /// `frmRetiros_Shown`) before any button or currency change is handled.
    /// </summary>
    public class frmRetiros : FormSatelite
    {
        /// <summary>
        /// The detail line being edited; controls bind to it, and it is replaced after a successful
        /// "Retiros del día".
        /// </summary>
        private RetirosLinea _loRetiroAvui;
        /// <summary>
        /// Backing field of `_Retiro`; `btDocAceptar1_Click` and `ewbtRetirosDia_Click` use it
        /// directly, relying on `frmRetiros_Shown` having already gone through the property.
        /// </summary>
        private Retiros _oRetiro;
        /// <summary>
        /// Filled by `Cash._GetICash` during validation and read right after to decide how much was
        /// withdrawn.
        /// </summary>
        private brinoria.interficies.ICash _oICash;

        private System.ComponentModel.IContainer components;
        private brinoria.objetos.ewlabel ewlabel3;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewbutton ewbtRetirosDia;
        private brinoria.botones.UserControls.btNumerosTactiles btNumerosTactiles1;
        private brinoria.txtbox.UserControls.txtOperario txtOperario1;
        private brinoria.objetos.ewtextbox ewtxtConcepto;
        private brinoria.objetos.ewlabel ewlabel5;
        private brinoria.objetos.ewbutton ewbtImprimir;
        private brinoria.txtbox.UserControls.txtCajasTpv txtCajasTpv1;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowPpal;
        private brinoria.objetos.UserControls.ewPanelTitulo ewTitulo;
        private brinoria.objetos.ewpanel ewpanelCaja;
        private brinoria.objetos.ewpanel ewpanelOperario;
        private brinoria.objetos.ewpanel ewpanelConcepto;
        private brinoria.objetos.ewpanel ewpanelResto;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel1;
        private brinoria.objetos.ewpanel ewPanelFecha;
        private brinoria.objetos.ewdate ewdateTPV1;
        private brinoria.objetos.ewlabel ewlabel8;
        private brinoria.objetos.ewpanel ewPanelDivisa;
        private brinoria.txtbox.UserControls.cmbDivisa cmbDivisaVenta;
        private brinoria.objetos.ewlabel ewlabel9;
        private brinoria.objetos.ewpanel ewPanelImporte;
        private brinoria.objetos.ewlabel ewlabel10;
        private brinoria.objetos.txtImporte txtImporte1;
        private brinoria.objetos.ewpanel ewPanelNumRepo;
        private brinoria.objetos.ewlabel ewlabel11;
        private brinoria.objetos.txtImporte txtNumeroRetiros;
        private brinoria.objetos.ewpanel ewPanelTotalRepo;
        private brinoria.objetos.ewlabel ewlabel12;
        private brinoria.objetos.txtImporte txtTotalRetiros;

        /// <summary>
        /// Header for the withdrawals; if `_Init` did not set one, the first read builds it from
        /// the global till, operator, year and company with today's date and `_Arqueo` 0.
        /// </summary>
        public Retiros _Retiro
        {
            get
            {
                if (_oRetiro == null)
                {
                    _oRetiro = new Retiros
                    {
                        _Caja = EW_GLOBAL._GetVariable("wc_cajatpv").ToString().Trim(),
                        _Fecha = DateTime.Today,
                        _Operario = EW_GLOBAL._GetVariable("wc_operariotpv").ToString().Trim(),
                        _Ejercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any")),
                        _Empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")),
                        _Arqueo = 0,
                    };
                }
                return _oRetiro;
            }
            set { _oRetiro = value; }
        }

        /// <summary>
        /// Re-enables the accept and cancel buttons and marks the dialog as accepted.
        /// </summary>
        public virtual void _RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.btDocAceptar1.Enabled = true;
            this.btDocCancelar1.Enabled = true;
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Read once when the form is created; `frmRetiros_Shown` uses it to show or hide the
        /// currency panel.
        /// </summary>
        private bool _lDivisaActiva = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisaventa"));

        public frmRetiros()
        {
            InitializeComponent();
            _Pantalla = "RETIR_TPV";
            _MostrarCrearAccesoDirecto = false;
            _MostrarGestionAccesos = false;
            _MostrarAccesoFavoritos = false;
        }

        /// <summary>
        /// Rebinds every input to the current `_Retiro` and `_loRetiroAvui`; bindings are cleared
        /// first because this runs again each time a new line replaces the old one.
        /// </summary>
        private void PrepararFormulario()
        {
            ewbtImprimir.Image = brinoria.images.Properties.Resources.print_32x32_2;
            btNumerosTactiles1._otxtBox = txtImporte1;
            ewdateTPV1.DataBindings.Clear();
            // Formatting is enabled so the `DateTime` `_Fecha` can be shown as picker text.
            ewdateTPV1.DataBindings.Add("Text", _Retiro, "_Fecha", true);
            txtCajasTpv1.DataBindings.Clear();
            txtCajasTpv1.DataBindings.Add("_Codigo", _Retiro, "_Caja", true);
            // Runs after the currency combo has its code, since the totals filter by that code.
            _Refrescar_Totales();
            txtCajasTpv1._Refresh();
            ewtxtConcepto.DataBindings.Clear();
            ewtxtConcepto.DataBindings.Add("Text", _loRetiroAvui, "_Concepto");
            txtOperario1.DataBindings.Clear();
            txtOperario1.DataBindings.Add("_Codigo", _loRetiroAvui, "_Operario", true);
            txtOperario1._ValidarClaveOperario = true;
            cmbDivisaVenta.DataBindings.Clear();
            cmbDivisaVenta.DataBindings.Add("_Codigo", _loRetiroAvui, "_Moneda", true);
            _EstableceMascaras();
        }

        /// <summary>
        /// Sets the amount field's decimals and allowed range from the mask of the line's currency,
        /// and the total's decimals from the same mask.
        /// </summary>
        private void _EstableceMascaras()
        {
            // Pushes the combo's code into the line first, so `_Divisa` reflects the currently
            // selected currency rather than the previous one.
            if (cmbDivisaVenta.DataBindings.Count > 0) cmbDivisaVenta.DataBindings[0].WriteValue();
            var loMascara = _loRetiroAvui._Divisa._MascaraImporte;
            txtImporte1.DecimalPlaces = loMascara._Num_Decimales;
            txtImporte1.Maximum = loMascara._Rango_Max;
            txtImporte1.Minimum = loMascara._Rango_Min;
            txtTotalRetiros.DecimalPlaces = loMascara._Num_Decimales;
        }

        /// <summary>
        /// Counts and sums the lines in the selected currency whose `_Nova` flag is false. For
        /// example, saved lines of 10 and 15 in the company currency give 2 and 25.
        /// </summary>
        private void _Refrescar_Totales()
        {
            var infosPresenter = _Retiro._lisDetalleRet.AsEnumerable()
               .Where(loRow => loRow._Moneda == cmbDivisaVenta._Codigo && !loRow._Nova);
            txtNumeroRetiros.Value = infosPresenter.Count();
            // In the company currency the sum uses `_Importe`; in any other currency it uses
            // `_ImporteDiv`, matching where `_SetImporte` stores the amount.
            txtTotalRetiros.Value = infosPresenter.Sum(f => cmbDivisaVenta._Codigo == EW_GLOBAL._Empresa._Moneda ? f._Importe : f._ImporteDiv);
        }

        /// <summary>
        /// Returns true only when a non-zero amount has been written into the line;
        /// `tMostrarMensaje` false suppresses the error dialog.
        /// </summary>
        private bool _ValidarDatos(bool tMostrarMensaje = true, bool tlCheckForICash=true)
        {
            var lResult = false;
            var sMissatge = "";

            // Without a cash payment method for the line's currency, nothing else is checked and
            // the message names that currency.
            if (_loRetiroAvui._ValidaCuentaEfectivo())
            {
                if (!string.IsNullOrWhiteSpace(ewtxtConcepto.Text) && !string.IsNullOrWhiteSpace(txtOperario1._Codigo))
                {
                    decimal importe = txtImporte1.Value;

                    // The device path runs only if a cash device exists and allows withdrawals;
                    // otherwise the typed amount is used as is.
                    if (Cash._GetICash(out _oICash) && _oICash._Permitir_Retiros)
                    {
                        if (_oICash._Retiro(_Retiro, importe))
                        {
                            // A successful withdrawal may still carry a message, which is shown
                            // but does not fail validation.
                            if(!string.IsNullOrWhiteSpace(_oICash._Error_Message))
                                _MessageBox(_oICash._Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);

                            // When the device reports zero delivered, the amount becomes 0, so
                            // validation fails below.
                            if (_oICash._Entrega == 0)
                            {
                                importe = _oICash._Entrega;
                            }
                        }
                        else
                        {
                            // A rejected withdrawal zeroes the amount, which also makes validation
                            // fail.
                            FUNCTIONS._MessageBox(_oICash._Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                            importe = 0;
                        }
                    }

                    // The amount is stored into `_Importe` or `_ImporteDiv` only when validation
                    // passes.
                    if (importe != 0)
                    {
                        _SetImporte(importe);
                        lResult = true;
                    }
                }

                // One generic message covers a zero amount, a blank concept and a blank operator.
                if (!lResult)
                {
                    sMissatge = "Datos introducidos incorrectos o incompletos:" + Environment.NewLine +
                                "1.- El importe no puede ser 0." + Environment.NewLine +
                                "2.- El concepto no puede estar en blanco." + Environment.NewLine +
                                "3.- El operario no puede estar en blanco.";
                }
            }
            else sMissatge = $"Debe informar una forma de cobro en efectivo para la divisa {_loRetiroAvui._NombreMoneda}";
            if (!lResult & tMostrarMensaje) _MessageBox(sMissatge, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
            return lResult;
        }

        /// <summary>
        /// Saves the line, opens the till drawer and closes with OK; on failed validation the
        /// dialog result is reset to None so the form stays open.
        /// </summary>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            if (!_ValidarDatos(true, tlCheckForICash: true))
            {
                DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }

            _oRetiro._Save(_loRetiroAvui);
            ((Terminal)EW_GLOBAL._Terminal)._AbrirCaja();
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Validates silently, saves the line, opens the drawer and shows the line.
        /// </summary>
        private void ewbtRetirosDia_Click(object sender, EventArgs e)
        {
            if (_ValidarDatos(false))
            {
                _oRetiro._Save(_loRetiroAvui);
                ((Terminal)EW_GLOBAL._Terminal)._AbrirCaja();
                _loRetiroAvui._Show();
                // If the shown line is no longer in the list, a fresh line is appended and the
                // inputs are cleared and rebound so the next withdrawal can be entered.
                if (!_Retiro._lisDetalleRet.Contains(_loRetiroAvui))
                {
                    _loRetiroAvui = new RetirosLinea(_Retiro);
                    _Retiro._lisDetalleRet.Add(_loRetiroAvui);
                    txtImporte1.ResetText();
                    ewtxtConcepto.ResetText();
                    PrepararFormulario();
                }
                ActiveControl = txtImporte1;
            }
            else
            {
                // On failed validation, the current line is taken out, shown, and appended again
                // at the end of the list.
                _Retiro._lisDetalleRet.Remove(_loRetiroAvui);
                _loRetiroAvui._Show();
                _Retiro._lisDetalleRet.Add(_loRetiroAvui);
            }
            _Refrescar_Totales();
        }

        /// <summary>
        /// Prints the line only after validation (with messages) succeeds.
        /// </summary>
        private void ewbtImprimir_Click(object sender, EventArgs e)
        {
            if (_ValidarDatos())
            {
                _loRetiroAvui._Print();
                _Refrescar_Totales();
            }
        }

        /// <summary>
        /// The order matters: the editable line must exist before `PrepararFormulario` binds to it.
        /// The header is loaded before the line is appended, and the currency is set to the
        /// company's before the totals are computed.
        /// </summary>
        private void frmRetiros_Shown(object sender, EventArgs e)
        {
            _loRetiroAvui = new RetirosLinea(_Retiro);
            _Retiro._Load();
            _Retiro._lisDetalleRet.Add(_loRetiroAvui);

            ewPanelDivisa.Visible = _lDivisaActiva;

            cmbDivisaVenta._Valor_Vacio = false;
            cmbDivisaVenta._Refresh();

            cmbDivisaVenta._Codigo = EW_GLOBAL._Empresa._Moneda;
            PrepararFormulario();

            // In touch mode the operator field uses the hybrid look and the amount keeps its
            // non-touch input, while the on-screen keypad is shown in both modes.
            if (_TipoFormulario == _TiposFormulario.Tactil)
            {
                txtOperario1._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Hibrido;
                txtImporte1._Tactil = false;//el importe no es tactil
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
        /// When the header reports read-only, the title is prefixed and the inputs and accept
        /// button are disabled.
        /// </summary>
        private void _ValidarSoloLectura()
        {
            if (_Retiro._Validar_Solo_Lectura())
                {
                    Text = "(Sólo lectura) " + Text;

                    txtCajasTpv1.Enabled = false;
                    txtOperario1.Enabled = false;
                    ewdateTPV1.Enabled = false;
                    cmbDivisaVenta.Enabled = false;
                    txtImporte1.Enabled = false;
                    btNumerosTactiles1.Enabled = false;
                    btDocAceptar1.Enabled = false;
                    ewtxtConcepto.Enabled = false;
                }
        }

        /// <summary>
        /// Expects at least three parameters when not null: operator id, whether the till and date
        /// may change, and the date. Null entries keep the defaults.
        /// </summary>
        public override bool _Init(object[] taParams)
        {
            //wc_OperariToTPV|wl_Any_Modificable|wd_Fecha
            var sOperarioId = "";
            var bModificarAny = false;
            var dtFecha = DateTime.Now;

            if (taParams != null)
            {
                // Only the first two characters of the trimmed operator id are kept; for example "
                // 0123 " becomes "01".
                if (taParams[0] != null) sOperarioId = new string(taParams[0].ToString().Trim().Take(2).ToArray());
                if (taParams[1] != null) bModificarAny = Convert.ToBoolean(taParams[1]);
                if (taParams[2] != null) dtFecha = Convert.ToDateTime(taParams[2]);
            }

            // The till and date become editable only when the second parameter is true.
            txtCajasTpv1._ReadOnly = !bModificarAny;
            ewdateTPV1.Enabled = bModificarAny;

            if (string.IsNullOrWhiteSpace(sOperarioId)) sOperarioId = Convert.ToString(EW_GLOBAL._GetVariable("wc_operariotpv"));

            _Retiro = new Retiros
            {
                _Operario = sOperarioId,
                _Fecha = dtFecha,
                _Empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")),
                _Caja = Convert.ToString(EW_GLOBAL._GetVariable("wc_CajaTPV")),
                _Ejercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_Any")),
                _Arqueo = 0,
            };

            return true;
        }

        /// <summary>
        /// On a currency change, the amount is re-stored under the new currency, then the totals
        /// and masks are refreshed.
        /// </summary>
        private void cmbDivisaVenta__Codigo_Cambiado()
        {
            _SetImporte(txtImporte1.Value);
            _Refrescar_Totales();
            _EstableceMascaras();
        }

        private void txtImporte1_Validated(object sender, EventArgs e)
        {
            _SetImporte(txtImporte1.Value);
        }

        /// <summary>
        /// Amounts in the company currency go to `_Importe`; any other currency goes to
        /// `_ImporteDiv`.
        /// </summary>
        private void _SetImporte(decimal tnImporte)
        {
            if (cmbDivisaVenta._Codigo == EW_GLOBAL._Empresa._Moneda)
            {
                _loRetiroAvui._Importe = tnImporte;

                return;
            }

            _loRetiroAvui._ImporteDiv = tnImporte;
        }

        /// <summary>
        /// Closes without saving.
        /// </summary>
        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It wires the button clicks, the currency `_Codigo_Cambiado`, the amount
        /// `Validated` and the form `Shown` events. The till and date start disabled, and the
        /// amount maximum starts at 0 until `_EstableceMascaras` sets the real range.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRetiros));
            this.txtCajasTpv1 = new brinoria.txtbox.UserControls.txtCajasTpv();
            this.ewtxtConcepto = new brinoria.objetos.ewtextbox();
            this.ewlabel5 = new brinoria.objetos.ewlabel();
            this.txtOperario1 = new brinoria.txtbox.UserControls.txtOperario();
            this.btNumerosTactiles1 = new brinoria.botones.UserControls.btNumerosTactiles();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewbtRetirosDia = new brinoria.objetos.ewbutton();
            this.ewbtImprimir = new brinoria.objetos.ewbutton();
            this.ewFlowPpal = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewTitulo = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelCaja = new brinoria.objetos.ewpanel();
            this.ewpanelOperario = new brinoria.objetos.ewpanel();
            this.ewpanelConcepto = new brinoria.objetos.ewpanel();
            this.ewpanelResto = new brinoria.objetos.ewpanel();
            this.ewFlowLayoutPanel1 = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelFecha = new brinoria.objetos.ewpanel();
            this.ewdateTPV1 = new brinoria.objetos.ewdate();
            this.ewlabel8 = new brinoria.objetos.ewlabel();
            this.ewPanelDivisa = new brinoria.objetos.ewpanel();
            this.cmbDivisaVenta = new brinoria.txtbox.UserControls.cmbDivisa();
            this.ewlabel9 = new brinoria.objetos.ewlabel();
            this.ewPanelImporte = new brinoria.objetos.ewpanel();
            this.ewlabel10 = new brinoria.objetos.ewlabel();
            this.txtImporte1 = new brinoria.objetos.txtImporte();
            this.ewPanelNumRepo = new brinoria.objetos.ewpanel();
            this.ewlabel11 = new brinoria.objetos.ewlabel();
            this.txtNumeroRetiros = new brinoria.objetos.txtImporte();
            this.ewPanelTotalRepo = new brinoria.objetos.ewpanel();
            this.ewlabel12 = new brinoria.objetos.ewlabel();
            this.txtTotalRetiros = new brinoria.objetos.txtImporte();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewFlowPpal.SuspendLayout();
            this.ewTitulo.SuspendLayout();
            this.ewpanelCaja.SuspendLayout();
            this.ewpanelOperario.SuspendLayout();
            this.ewpanelConcepto.SuspendLayout();
            this.ewpanelResto.SuspendLayout();
            this.ewFlowLayoutPanel1.SuspendLayout();
            this.ewPanelFecha.SuspendLayout();
            this.ewPanelDivisa.SuspendLayout();
            this.ewPanelImporte.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtImporte1)).BeginInit();
            this.ewPanelNumRepo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumeroRetiros)).BeginInit();
            this.ewPanelTotalRepo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalRetiros)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(515, 378);
            this.btDocCancelar1.Size = new System.Drawing.Size(120, 44);
            this.btDocCancelar1.TabIndex = 4;
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(165, 354);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(388, 378);
            this.btDocAceptar1.Size = new System.Drawing.Size(120, 44);
            this.btDocAceptar1.TabIndex = 3;
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // txtCajasTpv1
            // 
            this.txtCajasTpv1._Alto_Despleg_Combo = 106;
            this.txtCajasTpv1._Ancho_Despleg_Combo = 197;
            this.txtCajasTpv1._Autoload_Mante_FirstValue = false;
            this.txtCajasTpv1._Browser_Campo_Predet = "NOMBRE";
            this.txtCajasTpv1._Browser_Campos = "CODIGO,NOMBRE";
            this.txtCajasTpv1._Browser_Clave = "CODIGO";
            this.txtCajasTpv1._Browser_Database = "TPV";
            this.txtCajasTpv1._Browser_Tabla = "CAJAS";
            this.txtCajasTpv1._Browser_Titulo = "Listado de cajas";
            this.txtCajasTpv1._Browser_Titulos_Campos = "Código,Nombre";
            this.txtCajasTpv1._CaracterAncho = ' ';
            this.txtCajasTpv1._Clave = "CODIGO";
            this.txtCajasTpv1._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCajasTpv1._Database = "TPV";
            this.txtCajasTpv1._Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txtCajasTpv1._Len = 4;
            this.txtCajasTpv1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCajasTpv1._ListaTodosCodigos")));
            this.txtCajasTpv1._Mante = "CAJAS_TPV";
            this.txtCajasTpv1._Mensaje_No_Existe = "El código de la caja no existe";
            this.txtCajasTpv1._Mostrar_Mensaje = true;
            this.txtCajasTpv1._Nombre = "NOMBRE";
            this.txtCajasTpv1._Relleno = '0';
            this.txtCajasTpv1._Tabla = "CAJAS";
            this.txtCajasTpv1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCajasTpv1._Valor_Vacio = true;
            this.txtCajasTpv1.Enabled = false;
            this.txtCajasTpv1.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txtCajasTpv1.Location = new System.Drawing.Point(203, 3);
            this.txtCajasTpv1.Margin = new System.Windows.Forms.Padding(2);
            this.txtCajasTpv1.Name = "txtCajasTpv1";
            this.txtCajasTpv1.Size = new System.Drawing.Size(408, 30);
            this.txtCajasTpv1.TabIndex = 1;
            this.txtCajasTpv1.TabStop = false;
            // 
            // ewtxtConcepto
            // 
            this.ewtxtConcepto._CanChangeStyle = false;
            this.ewtxtConcepto._NoMostrarTecladoTactil = false;
            this.ewtxtConcepto._PasswordChar = '\0';
            this.ewtxtConcepto._SoloNumeros = false;
            this.ewtxtConcepto._Tactil_Teclat_Numeric = false;
            this.ewtxtConcepto.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.ewtxtConcepto.Location = new System.Drawing.Point(203, 1);
            this.ewtxtConcepto.Name = "ewtxtConcepto";
            this.ewtxtConcepto.Size = new System.Drawing.Size(410, 29);
            this.ewtxtConcepto.TabIndex = 5;
            // 
            // ewlabel5
            // 
            this.ewlabel5.AutoSize = true;
            this.ewlabel5.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.ewlabel5.Location = new System.Drawing.Point(3, 3);
            this.ewlabel5.Name = "ewlabel5";
            this.ewlabel5.Size = new System.Drawing.Size(79, 21);
            this.ewlabel5.TabIndex = 4;
            this.ewlabel5.Text = "Concepto:";
            // 
            // txtOperario1
            // 
            this.txtOperario1._Alto_Despleg_Combo = 106;
            this.txtOperario1._Ancho_Despleg_Combo = 197;
            this.txtOperario1._Autoload_Mante_FirstValue = false;
            this.txtOperario1._Browser_Campo_Predet = "NOMBRE";
            this.txtOperario1._Browser_Campos = "CODIGO,NOMBRE";
            this.txtOperario1._Browser_Clave = "CODIGO";
            this.txtOperario1._Browser_Database = "COMUNES";
            this.txtOperario1._Browser_Tabla = "OPERARIO";
            this.txtOperario1._Browser_Titulo = "Listado de operarios";
            this.txtOperario1._Browser_Titulos_Campos = "Código,Nombre";
            this.txtOperario1._CaracterAncho = ' ';
            this.txtOperario1._Clave = "CODIGO";
            this.txtOperario1._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtOperario1._Database = "COMUNES";
            this.txtOperario1._Documento = null;
            this.txtOperario1._Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txtOperario1._Len = 2;
            this.txtOperario1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtOperario1._ListaTodosCodigos")));
            this.txtOperario1._Mante = "OPERARIOS";
            this.txtOperario1._Mensaje_No_Existe = "El código de operario no existe";
            this.txtOperario1._Mostrar_Mensaje = true;
            this.txtOperario1._Nombre = "NOMBRE";
            this.txtOperario1._Relleno = '0';
            this.txtOperario1._Tabla = "OPERARIO";
            this.txtOperario1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtOperario1._Valor_Vacio = true;
            this.txtOperario1.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txtOperario1.Location = new System.Drawing.Point(203, 3);
            this.txtOperario1.Margin = new System.Windows.Forms.Padding(2);
            this.txtOperario1.Name = "txtOperario1";
            this.txtOperario1.Size = new System.Drawing.Size(409, 30);
            this.txtOperario1.TabIndex = 3;
            // 
            // btNumerosTactiles1
            // 
            this.btNumerosTactiles1._BotoIntro = false;
            this.btNumerosTactiles1._BotonsNumeric = true;
            this.btNumerosTactiles1._Decimals = 2;
            this.btNumerosTactiles1._MaxLenght = 10;
            this.btNumerosTactiles1._Numero = 0m;
            this.btNumerosTactiles1._otxtBox = null;
            this.btNumerosTactiles1._SelectOnEntry = true;
            this.btNumerosTactiles1.Location = new System.Drawing.Point(402, 4);
            this.btNumerosTactiles1.Name = "btNumerosTactiles1";
            this.btNumerosTactiles1.Size = new System.Drawing.Size(200, 200);
            this.btNumerosTactiles1.TabIndex = 8;
            this.btNumerosTactiles1.TabStop = false;
            this.btNumerosTactiles1.Visible = false;
            // 
            // ewlabel3
            // 
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.ewlabel3.Location = new System.Drawing.Point(3, 3);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(75, 21);
            this.ewlabel3.TabIndex = 2;
            this.ewlabel3.Text = "Operario:";
            // 
            // ewlabel1
            // 
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.ewlabel1.Location = new System.Drawing.Point(3, 3);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(47, 21);
            this.ewlabel1.TabIndex = 0;
            this.ewlabel1.Text = "Caja: ";
            // 
            // ewbtRetirosDia
            // 
            this.ewbtRetirosDia._Tooltip = "";
            this.ewbtRetirosDia.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.ewbtRetirosDia.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewbtRetirosDia.Image = ((System.Drawing.Image)(resources.GetObject("ewbtRetirosDia.Image")));
            this.ewbtRetirosDia.Location = new System.Drawing.Point(12, 378);
            this.ewbtRetirosDia.Margin = new System.Windows.Forms.Padding(4);
            this.ewbtRetirosDia.Name = "ewbtRetirosDia";
            this.ewbtRetirosDia.Size = new System.Drawing.Size(180, 44);
            this.ewbtRetirosDia.TabIndex = 1;
            this.ewbtRetirosDia.Text = "Retiros del día";
            this.ewbtRetirosDia.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ewbtRetirosDia.UseVisualStyleBackColor = true;
            this.ewbtRetirosDia.Click += new System.EventHandler(this.ewbtRetirosDia_Click);
            // 
            // ewbtImprimir
            // 
            this.ewbtImprimir._Tooltip = "";
            this.ewbtImprimir.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.ewbtImprimir.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewbtImprimir.Image = ((System.Drawing.Image)(resources.GetObject("ewbtImprimir.Image")));
            this.ewbtImprimir.Location = new System.Drawing.Point(200, 378);
            this.ewbtImprimir.Margin = new System.Windows.Forms.Padding(4);
            this.ewbtImprimir.Name = "ewbtImprimir";
            this.ewbtImprimir.Size = new System.Drawing.Size(133, 44);
            this.ewbtImprimir.TabIndex = 2;
            this.ewbtImprimir.Text = "&Imprimir";
            this.ewbtImprimir.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ewbtImprimir.UseVisualStyleBackColor = true;
            this.ewbtImprimir.Click += new System.EventHandler(this.ewbtImprimir_Click);
            // 
            // ewFlowPpal
            // 
            this.ewFlowPpal.AutoSize = true;
            this.ewFlowPpal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPpal.Controls.Add(this.ewTitulo);
            this.ewFlowPpal.Controls.Add(this.ewpanelCaja);
            this.ewFlowPpal.Controls.Add(this.ewpanelOperario);
            this.ewFlowPpal.Controls.Add(this.ewpanelConcepto);
            this.ewFlowPpal.Controls.Add(this.ewpanelResto);
            this.ewFlowPpal.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPpal.Location = new System.Drawing.Point(12, 10);
            this.ewFlowPpal.Name = "ewFlowPpal";
            this.ewFlowPpal.Size = new System.Drawing.Size(623, 360);
            this.ewFlowPpal.TabIndex = 0;
            // 
            // ewTitulo
            // 
            this.ewTitulo._Panel.AllowDrop = true;
            this.ewTitulo._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewTitulo._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewTitulo._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewTitulo._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewTitulo._Panel.Name = "_Panel";
            this.ewTitulo._Panel.Size = new System.Drawing.Size(622, 24);
            this.ewTitulo._Panel.TabIndex = 1;
            this.ewTitulo._Titulo = "Detalle del retiro";
            this.ewTitulo.AllowDrop = true;
            this.ewTitulo.BackColor = System.Drawing.SystemColors.Control;
            this.ewTitulo.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewTitulo.Location = new System.Drawing.Point(0, 0);
            this.ewTitulo.Margin = new System.Windows.Forms.Padding(0);
            this.ewTitulo.Name = "ewTitulo";
            this.ewTitulo.Size = new System.Drawing.Size(622, 24);
            this.ewTitulo.TabIndex = 0;
            // 
            // ewpanelCaja
            // 
            this.ewpanelCaja.AutoSize = true;
            this.ewpanelCaja.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelCaja.Controls.Add(this.ewlabel1);
            this.ewpanelCaja.Controls.Add(this.txtCajasTpv1);
            this.ewpanelCaja.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelCaja.Location = new System.Drawing.Point(3, 27);
            this.ewpanelCaja.Name = "ewpanelCaja";
            this.ewpanelCaja.Size = new System.Drawing.Size(613, 35);
            this.ewpanelCaja.TabIndex = 1;
            // 
            // ewpanelOperario
            // 
            this.ewpanelOperario.AutoSize = true;
            this.ewpanelOperario.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelOperario.Controls.Add(this.ewlabel3);
            this.ewpanelOperario.Controls.Add(this.txtOperario1);
            this.ewpanelOperario.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelOperario.Location = new System.Drawing.Point(3, 68);
            this.ewpanelOperario.Name = "ewpanelOperario";
            this.ewpanelOperario.Size = new System.Drawing.Size(614, 35);
            this.ewpanelOperario.TabIndex = 2;
            // 
            // ewpanelConcepto
            // 
            this.ewpanelConcepto.AutoSize = true;
            this.ewpanelConcepto.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelConcepto.Controls.Add(this.ewlabel5);
            this.ewpanelConcepto.Controls.Add(this.ewtxtConcepto);
            this.ewpanelConcepto.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelConcepto.Location = new System.Drawing.Point(3, 109);
            this.ewpanelConcepto.Name = "ewpanelConcepto";
            this.ewpanelConcepto.Size = new System.Drawing.Size(616, 33);
            this.ewpanelConcepto.TabIndex = 3;
            // 
            // ewpanelResto
            // 
            this.ewpanelResto.Controls.Add(this.ewFlowLayoutPanel1);
            this.ewpanelResto.Controls.Add(this.btNumerosTactiles1);
            this.ewpanelResto.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelResto.Location = new System.Drawing.Point(3, 148);
            this.ewpanelResto.Name = "ewpanelResto";
            this.ewpanelResto.Size = new System.Drawing.Size(617, 209);
            this.ewpanelResto.TabIndex = 4;
            // 
            // ewFlowLayoutPanel1
            // 
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelFecha);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelDivisa);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelImporte);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelNumRepo);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelTotalRepo);
            this.ewFlowLayoutPanel1.Location = new System.Drawing.Point(0, 2);
            this.ewFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
            this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(390, 202);
            this.ewFlowLayoutPanel1.TabIndex = 10;
            // 
            // ewPanelFecha
            // 
            this.ewPanelFecha.Controls.Add(this.ewdateTPV1);
            this.ewPanelFecha.Controls.Add(this.ewlabel8);
            this.ewPanelFecha.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelFecha.Location = new System.Drawing.Point(0, 0);
            this.ewPanelFecha.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelFecha.Name = "ewPanelFecha";
            this.ewPanelFecha.Size = new System.Drawing.Size(390, 40);
            this.ewPanelFecha.TabIndex = 10;
            // 
            // ewdateTPV1
            // 
            this.ewdateTPV1._FechaFinIntervalo = new System.DateTime(0L);
            this.ewdateTPV1._FechaIniIntervalo = new System.DateTime(0L);
            this.ewdateTPV1._Intervalo_Ejercicio = false;
            this.ewdateTPV1.Checked = false;
            this.ewdateTPV1.Enabled = false;
            this.ewdateTPV1.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.ewdateTPV1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ewdateTPV1.Location = new System.Drawing.Point(205, 6);
            this.ewdateTPV1.Name = "ewdateTPV1";
            this.ewdateTPV1.Size = new System.Drawing.Size(144, 29);
            this.ewdateTPV1.TabIndex = 1;
            // 
            // ewlabel8
            // 
            this.ewlabel8.AutoSize = true;
            this.ewlabel8.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.ewlabel8.Location = new System.Drawing.Point(12, 10);
            this.ewlabel8.Name = "ewlabel8";
            this.ewlabel8.Size = new System.Drawing.Size(53, 21);
            this.ewlabel8.TabIndex = 0;
            this.ewlabel8.Text = "Fecha:";
            // 
            // ewPanelDivisa
            // 
            this.ewPanelDivisa.Controls.Add(this.cmbDivisaVenta);
            this.ewPanelDivisa.Controls.Add(this.ewlabel9);
            this.ewPanelDivisa.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelDivisa.Location = new System.Drawing.Point(0, 40);
            this.ewPanelDivisa.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelDivisa.Name = "ewPanelDivisa";
            this.ewPanelDivisa.Size = new System.Drawing.Size(390, 40);
            this.ewPanelDivisa.TabIndex = 13;
            // 
            // cmbDivisaVenta
            // 
            this.cmbDivisaVenta._Alto_Despleg_Combo = 106;
            this.cmbDivisaVenta._Ancho_Despleg_Combo = 116;
            this.cmbDivisaVenta._Autoload_Mante_FirstValue = false;
            this.cmbDivisaVenta._CaracterAncho = ' ';
            this.cmbDivisaVenta._Consultar_Usuario_Seleccion_Multiple = true;
            this.cmbDivisaVenta._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbDivisaVenta._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("cmbDivisaVenta._ListaTodosCodigos")));
            this.cmbDivisaVenta._Mostrar_Mensaje = true;
            this.cmbDivisaVenta._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.cmbDivisaVenta._Valor_Vacio = true;
            this.cmbDivisaVenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbDivisaVenta.Location = new System.Drawing.Point(203, 7);
            this.cmbDivisaVenta.Margin = new System.Windows.Forms.Padding(2);
            this.cmbDivisaVenta.Name = "cmbDivisaVenta";
            this.cmbDivisaVenta.Size = new System.Drawing.Size(173, 26);
            this.cmbDivisaVenta.TabIndex = 0;
            this.cmbDivisaVenta._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.cmbDivisaVenta__Codigo_Cambiado);
            // 
            // ewlabel9
            // 
            this.ewlabel9.AutoSize = true;
            this.ewlabel9.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.ewlabel9.Location = new System.Drawing.Point(12, 10);
            this.ewlabel9.Name = "ewlabel9";
            this.ewlabel9.Size = new System.Drawing.Size(55, 21);
            this.ewlabel9.TabIndex = 2;
            this.ewlabel9.Text = "Divisa:";
            // 
            // ewPanelImporte
            // 
            this.ewPanelImporte.Controls.Add(this.ewlabel10);
            this.ewPanelImporte.Controls.Add(this.txtImporte1);
            this.ewPanelImporte.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelImporte.Location = new System.Drawing.Point(0, 80);
            this.ewPanelImporte.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelImporte.Name = "ewPanelImporte";
            this.ewPanelImporte.Size = new System.Drawing.Size(390, 40);
            this.ewPanelImporte.TabIndex = 10;
            // 
            // ewlabel10
            // 
            this.ewlabel10.AutoSize = true;
            this.ewlabel10.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.ewlabel10.Location = new System.Drawing.Point(12, 10);
            this.ewlabel10.Name = "ewlabel10";
            this.ewlabel10.Size = new System.Drawing.Size(68, 21);
            this.ewlabel10.TabIndex = 2;
            this.ewlabel10.Text = "Importe:";
            // 
            // txtImporte1
            // 
            this.txtImporte1._Divisa = "";
            this.txtImporte1._ReadOnly = false;
            this.txtImporte1._SelectOnEntry = false;
            this.txtImporte1._Tooltip = "";
            this.txtImporte1.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txtImporte1.Location = new System.Drawing.Point(205, 6);
            this.txtImporte1.Maximum = 0m;
            this.txtImporte1.Name = "txtImporte1";
            this.txtImporte1.Size = new System.Drawing.Size(144, 29);
            this.txtImporte1.TabIndex = 3;
            this.txtImporte1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtImporte1.Value = 0m;
            this.txtImporte1.Validated += new System.EventHandler(this.txtImporte1_Validated);
            // 
            // ewPanelNumRepo
            // 
            this.ewPanelNumRepo.Controls.Add(this.ewlabel11);
            this.ewPanelNumRepo.Controls.Add(this.txtNumeroRetiros);
            this.ewPanelNumRepo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelNumRepo.Location = new System.Drawing.Point(0, 120);
            this.ewPanelNumRepo.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelNumRepo.Name = "ewPanelNumRepo";
            this.ewPanelNumRepo.Size = new System.Drawing.Size(390, 40);
            this.ewPanelNumRepo.TabIndex = 11;
            // 
            // ewlabel11
            // 
            this.ewlabel11.AutoSize = true;
            this.ewlabel11.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.ewlabel11.Location = new System.Drawing.Point(12, 10);
            this.ewlabel11.Name = "ewlabel11";
            this.ewlabel11.Size = new System.Drawing.Size(85, 21);
            this.ewlabel11.TabIndex = 4;
            this.ewlabel11.Text = "Nº Retiros:";
            // 
            // txtNumeroRetiros
            // 
            this.txtNumeroRetiros._Divisa = "";
            this.txtNumeroRetiros._ReadOnly = true;
            this.txtNumeroRetiros._SelectOnEntry = false;
            this.txtNumeroRetiros._Tooltip = "";
            this.txtNumeroRetiros.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txtNumeroRetiros.Increment = 0m;
            this.txtNumeroRetiros.Location = new System.Drawing.Point(205, 6);
            this.txtNumeroRetiros.Maximum = 500m;
            this.txtNumeroRetiros.Minimum = -500m;
            this.txtNumeroRetiros.Name = "txtNumeroRetiros";
            this.txtNumeroRetiros.ReadOnly = true;
            this.txtNumeroRetiros.Size = new System.Drawing.Size(144, 29);
            this.txtNumeroRetiros.TabIndex = 5;
            this.txtNumeroRetiros.TabStop = false;
            this.txtNumeroRetiros.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtNumeroRetiros.Value = 0m;
            // 
            // ewPanelTotalRepo
            // 
            this.ewPanelTotalRepo.Controls.Add(this.ewlabel12);
            this.ewPanelTotalRepo.Controls.Add(this.txtTotalRetiros);
            this.ewPanelTotalRepo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTotalRepo.Location = new System.Drawing.Point(0, 160);
            this.ewPanelTotalRepo.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTotalRepo.Name = "ewPanelTotalRepo";
            this.ewPanelTotalRepo.Size = new System.Drawing.Size(390, 40);
            this.ewPanelTotalRepo.TabIndex = 12;
            // 
            // ewlabel12
            // 
            this.ewlabel12.AutoSize = true;
            this.ewlabel12.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.ewlabel12.Location = new System.Drawing.Point(12, 9);
            this.ewlabel12.Name = "ewlabel12";
            this.ewlabel12.Size = new System.Drawing.Size(100, 21);
            this.ewlabel12.TabIndex = 6;
            this.ewlabel12.Text = "Total Retiros:";
            // 
            // txtTotalRetiros
            // 
            this.txtTotalRetiros._Divisa = "";
            this.txtTotalRetiros._ReadOnly = true;
            this.txtTotalRetiros._SelectOnEntry = false;
            this.txtTotalRetiros._Tooltip = "";
            this.txtTotalRetiros.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txtTotalRetiros.Increment = 0m;
            this.txtTotalRetiros.Location = new System.Drawing.Point(205, 5);
            this.txtTotalRetiros.Maximum = 9999999999m;
            this.txtTotalRetiros.Minimum = -9999999999m;
            this.txtTotalRetiros.Name = "txtTotalRetiros";
            this.txtTotalRetiros.ReadOnly = true;
            this.txtTotalRetiros.Size = new System.Drawing.Size(144, 29);
            this.txtTotalRetiros.TabIndex = 7;
            this.txtTotalRetiros.TabStop = false;
            this.txtTotalRetiros.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTotalRetiros.Value = 0m;
            // 
            // frmRetiros
            // 
            this._Pantalla = "RETIR_TPV";
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(647, 435);
            this.Controls.Add(this.ewFlowPpal);
            this.Controls.Add(this.ewbtRetirosDia);
            this.Controls.Add(this.ewbtImprimir);
            this.Name = "frmRetiros";
            this.ShowInTaskbar = false;
            this.Text = "Retiros";
            this.Shown += new System.EventHandler(this.frmRetiros_Shown);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.ewbtImprimir, 0);
            this.Controls.SetChildIndex(this.ewbtRetirosDia, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewFlowPpal, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewFlowPpal.ResumeLayout(false);
            this.ewFlowPpal.PerformLayout();
            this.ewTitulo.ResumeLayout(false);
            this.ewpanelCaja.ResumeLayout(false);
            this.ewpanelCaja.PerformLayout();
            this.ewpanelOperario.ResumeLayout(false);
            this.ewpanelOperario.PerformLayout();
            this.ewpanelConcepto.ResumeLayout(false);
            this.ewpanelConcepto.PerformLayout();
            this.ewpanelResto.ResumeLayout(false);
            this.ewFlowLayoutPanel1.ResumeLayout(false);
            this.ewPanelFecha.ResumeLayout(false);
            this.ewPanelFecha.PerformLayout();
            this.ewPanelDivisa.ResumeLayout(false);
            this.ewPanelDivisa.PerformLayout();
            this.ewPanelImporte.ResumeLayout(false);
            this.ewPanelImporte.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtImporte1)).EndInit();
            this.ewPanelNumRepo.ResumeLayout(false);
            this.ewPanelNumRepo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumeroRetiros)).EndInit();
            this.ewPanelTotalRepo.ResumeLayout(false);
            this.ewPanelTotalRepo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalRetiros)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
