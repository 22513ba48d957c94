/*
 * Edits one miscellaneous cash payment held in a CobrosVarios object. _Init must run first: it
 * builds and loads that object from the caller's parameters and global variables, and every
 * handler later reads _oCobrosVarios without a null check. When the form is shown, it locks
 * controls when there is no open cash session, binds the controls to the object, chooses between
 * the ERP and the bridging account panel, and shows the amount on the customer display. On Accept,
 * _ValidarDatos rebuilds the payment lines, optionally through a smart cash drawer (ICash). The
 * payment may then go to the card terminal before it is saved, the drawer is opened and a ticket
 * is printed. The display text saved when the form is shown is written back when the form closes.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.txtbox;
using brinoria.txtbox.UserControls;
using brinoria.interficies;
using brinoria.tpv.Clases;

using System.Windows.Forms.DataVisualization.Charting;

using System.Drawing.Printing;
using brinoria.objetos;
using brinoria.@global;

namespace brinoria.tpv.Forms
{
    public partial class frmCobrosVarios : brinoria.formul.Forms.FormSatelite
    {
        /// <summary>
        /// Stays null until _Init or the _CobrosVarios setter assigns it, so one of them must run
        /// before the form is shown.
        /// </summary>
        private CobrosVarios _oCobrosVarios = null;
        /// <summary>
        /// Filled by Cash._GetICash on each validation, replacing the drawer object from any
        /// earlier attempt.
        /// </summary>
        private ICash _oICash = null;
        /// <summary>
        /// The wl_torbetro flag is read once, when the form is constructed, and then picks the ERP or
        /// the bridging account layout for the life of the form.
        /// </summary>
        private bool _lTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
        /// <summary>
        /// Display text captured in the Shown handler and written back in FormClosed. It stays
        /// empty when the payment has no document with an active display.
        /// </summary>
        private string _cTextDisplay = "";
        public CobrosVarios _CobrosVarios
        {
            get { return _oCobrosVarios; }
            set { _oCobrosVarios = value; }
        }

        /// <summary>
        /// InitializeComponent sets _Pantalla to "COB_VARIOS". The assignment below replaces it
        /// with "TICKET", so the later value is the one in effect.
        /// </summary>
        public frmCobrosVarios()
        {
            InitializeComponent();
            _Pantalla = "TICKET";
            _MostrarCrearAccesoDirecto = false;
            _MostrarGestionAccesos = false;
            _MostrarAccesoFavoritos = false;
        }

        /// <summary>
        /// Setting DialogResult to None on each failure path keeps a modal form open so the user
        /// can correct the data. Validation runs before the terminal step because it rebuilds
        /// _lisDetalleMov, the list the terminal receives.
        /// </summary>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            if (!_ValidarDatos())
            {
                this.DialogResult = DialogResult.None;
                return;
            }
            //Comprobamos si es un cobro por tarjeta a través del datáfono.
            if (_oCobrosVarios._oDataFono != null && _oCobrosVarios._EsTarjeta(txtFormaCobro1._Codigo))
            {
                //Si la entrega es distinta de cero, antes de guardar, hemos de enviar el cobro al datáfono.
                if (TxtEntrega.Value != 0)
                {
                    // When the terminal does not admit PayTef payments, the card payment skips the
                    // terminal and goes straight to saving.
                    if (_oCobrosVarios._Admite_Cobro_PayTef())
                    {
                        // A failed terminal charge stops before _Save. If the terminal gave no
                        // error text, the form simply stays open with no message.
                        if (!_oCobrosVarios._oDataFono._ProcesarCobro(_oCobrosVarios._lisDetalleMov.ToList<IMovCajaLinea>()))
                        {
                            //Si hay un mensaje de error, mostrarlo y salir sin grabar el cobro.
                            if (!String.IsNullOrWhiteSpace(_oCobrosVarios._oDataFono._Mensaje_Error))
                            {
                                this._MessageBox(_oCobrosVarios._oDataFono._Mensaje_Error,
                                                    MessageBoxButtons.OK,
                                                    MessageBoxIcon.Error,
                                                    MessageBoxDefaultButton.Button1,
                                                    DialogResult.OK);
                            }
                            this.DialogResult = DialogResult.None;
                            return;
                        }
                    }
                }
            }
            // Reached only after validation passed and the terminal step either did not apply or
            // succeeded.
            _oCobrosVarios._Save();

            ((Terminal)EW_GLOBAL._Terminal)._AbrirCaja();
            //[27089] Si hay entrega imprimimos el ticket
            if (_oCobrosVarios._Entrega != 0)
                _oCobrosVarios._Print();
            // Setting OK is what closes the form as accepted.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Moves the three buttons into a new flow panel added at the end of _oFlowPpal. With
        /// RightToLeft flow, the first button added, btSalir1, sits rightmost and btDocAceptar1
        /// leftmost.
        /// </summary>
        private void _PrepararFormulario()
        {
            ewFlowLayoutPanel oFLPBotonesPpal = new ewFlowLayoutPanel();
            oFLPBotonesPpal.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            oFLPBotonesPpal.AutoSize = true;
            oFLPBotonesPpal.FlowDirection = FlowDirection.RightToLeft;
            oFLPBotonesPpal.Dock = DockStyle.Right;
            oFLPBotonesPpal.Padding = new Padding(0, 10, 0, 0);
            oFLPBotonesPpal.Margin = new Padding(0, 0, 0, 0);
            oFLPBotonesPpal.Controls.Add(this.btSalir1);
            oFLPBotonesPpal.Controls.Add(this.btDocCancelar1);
            oFLPBotonesPpal.Controls.Add(this.btDocAceptar1);
            this._oFlowPpal.Controls.Add(oFLPBotonesPpal);

            this.AutoSizeMode = AutoSizeMode.GrowAndShrink; this.AutoSize = true;
            this.MaximizeBox = false; this.MinimizeBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;

            // Clearing first means a repeated call does not throw the WinForms error for two
            // bindings on the same property.
            this.txtOperario1.DataBindings.Clear();
            this.txtOperario1.DataBindings.Add("_Codigo", this._oCobrosVarios, "_Operario", true);
            this.txtOperario1._ValidarClaveOperario = true;
            this.ewdateTPV1.DataBindings.Clear();
            this.ewdateTPV1.DataBindings.Add("Value", this._oCobrosVarios, "_Fecha", true);
            this.txtConcepto.DataBindings.Clear();
            this.txtConcepto.DataBindings.Add("Text", this._oCobrosVarios, "_Concepto", true);
            this.txtPuenteCobro.DataBindings.Clear();
            this.txtPuenteCobro.DataBindings.Add("_Codigo", this._oCobrosVarios, "_CuentaPuenteCobro", true);

            // The explicit assignments load the current values right away. TxtEntrega,
            // txtFormaCobro1 and txtCuentaERP have no binding, so these lines and the ones below
            // are their only source.
            this.txtOperario1._Codigo = _oCobrosVarios._Operario;
            this.ewdateTPV1.Value = _oCobrosVarios._Fecha;
            this.TxtEntrega.Value = _oCobrosVarios._Entrega;
            this.txtConcepto.Text = _oCobrosVarios._Concepto;
            this.txtPuenteCobro._Codigo = _oCobrosVarios._CuentaPuenteCobro;

            // Limits the payment-method browser to rows whose moneda equals the wc_moneda global.
            // _PrimeraVez and _Refresh then reload the control under that condition.
            this.txtFormaCobro1._Browser_Condicion = "moneda = '" + Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")) + "'";
            this.txtFormaCobro1._PrimeraVez = true;
            this.txtFormaCobro1._Refresh();
            // An existing payment shows the payment method, and with wl_torbetro the ERP account, of
            // its first detail line.
            if (_oCobrosVarios._lisDetalleMov.Count > 0)
            {
                this.txtFormaCobro1._Codigo = _oCobrosVarios._lisDetalleMov[0]._Forma_Cob;
                if (_lTorbetro)
                {
                    this.txtCuentaERP._Codigo = _oCobrosVarios._lisDetalleMov[0]._CuentaERP;
                }
            }
            //PRODSS-46678 Si el cobro está exportado no se puede modificar
            if (_oCobrosVarios._ExportadoMurano)
            {
                // Once a payment is exported, Accept is disabled so it cannot be saved again. Some
                // boxes are only made read-only, not disabled.
                btNumerosTactiles1.Enabled = false;
                ewdateTPV1.Enabled = false;
                txtFormaCobro1.Enabled = false;
                btDocAceptar1.Enabled = false;
                txtFormaCobro1._ReadOnly = true;
                TxtEntrega.ReadOnly = true;
                txtOperario1._ReadOnly = true;
                txtConcepto.ReadOnly = true;
                txtCuentaERP._ReadOnly = true;
                txtPuenteCobro._ReadOnly = true;
            }
        }
        /// <summary>
        /// Returns false to keep the form open. Even on failure it has already reset and reassigned
        /// the payment lines from the current payment method and amount, because the account check
        /// runs last.
        /// </summary>
        private bool _ValidarDatos()
        {
            bool lRv = true;
            string cMsg = "";
            // The reset makes _CobrosAsignar build the lines from scratch rather than add to those
            // from a previous Accept attempt.
            _oCobrosVarios._CobrosReset();
            decimal dEntrega = TxtEntrega.Value;
            if (Cash._GetICash(out _oICash))
            {
                // A true result from _Personalizar aborts validation here without showing any
                // message.
                if (_oICash._Personalizar(_oCobrosVarios._Tipo, txtFormaCobro1._Codigo, dEntrega))
                {
                    return false;
                }
                // The drawer handles the payment only when it allows miscellaneous payments and
                // its own payment-method code is the one selected.
                if (_oICash._Permitir_CobrosVarios && _oICash._CodigoFormaCobro == txtFormaCobro1._Codigo)
                {
                    if (_oICash._CobroVarios(_oCobrosVarios, dEntrega))
                    {
                        if (!String.IsNullOrWhiteSpace(_oICash._Error_Message))
                        {
                            this._MessageBox(_oICash._Error_Message,
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Error,
                                                MessageBoxDefaultButton.Button1,
                                                DialogResult.OK);
                        }
                        if (_oICash._Entrega == 0)
                            dEntrega = _oICash._Entrega;
                    }
                    else
                    {
                        // A drawer failure only shows the message. Validation carries on and
                        // assigns the typed amount below.
                        this._MessageBox("Error al operar con el cajón inteligente:" + Environment.NewLine +_oICash._Error_Message,
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Error,
                                                MessageBoxDefaultButton.Button1,
                                                DialogResult.OK);
                    }
                }
            }
            // Runs in every path that reaches it, whether or not a drawer exists, so the lines
            // always reflect the selected method.
            _oCobrosVarios._CobrosAsignar(txtFormaCobro1._Codigo, dEntrega, true);

            // With wl_torbetro set, the ERP account is mandatory. Otherwise the bridging account is
            // mandatory instead, because only one of the two panels is shown.
            if (_lTorbetro)
            {
                if (String.IsNullOrWhiteSpace(txtCuentaERP._Codigo))
                {
                    lRv = false;
                    cMsg += Environment.NewLine + "- Se debe cumplimentar la cuenta.";
                }
            }
            else
            {
                if (String.IsNullOrWhiteSpace(txtPuenteCobro._Codigo))
                {
                    lRv = false;
                    cMsg += Environment.NewLine + "- Se debe cumplimentar la cuenta del puente de cobro.";
                }
            }

            // Each missing item adds its own line to cMsg, so one dialog lists every problem
            // found.
            if (!lRv)
            {
                this._MessageBox("Datos introducidos incorrectos o incompletos:" + Environment.NewLine + cMsg,
                                                    MessageBoxButtons.OK,
                                                    MessageBoxIcon.Error,
                                                    MessageBoxDefaultButton.Button1,
                                                    DialogResult.OK);
                lRv = false;
            }
            return lRv;
        }

        private void frmCobrosVarios_Shown(object sender, EventArgs e)
        {
            // This runs before the exported and card checks, which can only disable controls further.
            _BloquearControles();
            _PrepararFormulario();
            //Comprobar si es un cobro de tarjeta, si lo es deshabilitamos los controles para que no se pueda modificar.
            if (_oCobrosVarios._Admite_Cobro_PayTef() && _oCobrosVarios._Hay_Cobro_Tarjeta_PayTef_Efectuado())
            {
                // A card payment already made through PayTef is frozen on top of any locking done
                // earlier. The concept and account boxes are left as they are.
                btNumerosTactiles1.Enabled = false;
                ewdateTPV1.Enabled = false;
                txtFormaCobro1.Enabled = false;
                TxtEntrega.Enabled = false;
                txtOperario1.Enabled = false;
                // The wl_paylink global only changes the wording of the terminal name in the
                // warning.
                string cAppDataFono = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_paylink")) ? "datáfono Paytef" : " datáfono";
                //Informamos que no es posible modificar los datos del cobro.
                this._MessageBox("Cobro realizado por tarjeta via " + cAppDataFono + ", no se permite modificar el cobro.",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Exclamation,
                                    MessageBoxDefaultButton.Button1,
                                    DialogResult.OK);
            }

            // Links the touch keypad to the amount box so that keypad input goes into TxtEntrega.
            btNumerosTactiles1._otxtBox = TxtEntrega;
            btNumerosTactiles1.Visible = true;
            // Touch forms show the operator box in hybrid mode and turn off TxtEntrega's own touch
            // mode. Other forms reset the operator box to the standard mode.
            if (this._TipoFormulario == brinoria.formul._TiposFormulario.Tactil)
            {
                txtOperario1._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Hibrido;
                TxtEntrega._Tactil = false;
            }
            else
            {
                txtOperario1._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Estandar;
            }
            //PRODSS-49282 Si estamos cobrando un documento con display, mostramos el importe a cobrar
            if (_oCobrosVarios._Documento != null)
            {
                // The property check runs first, so a document header without _Display is never
                // read for it. The current display text is saved before the total replaces it.
                if (_oCobrosVarios.Control_Tiene_Propiedad(_oCobrosVarios._Documento._Cabecera, "_Display") && _oCobrosVarios._Documento._Cabecera._Display)
                {
                    //Guardar el texto que muestra el display antes de mostrar el importe del documento que se va a cobrar.
                    _cTextDisplay = ((Terminal)EW_GLOBAL._Terminal)._Display._Text;
                    ((Terminal)EW_GLOBAL._Terminal)._Display._Display_Total(this._oCobrosVarios._Importe);
                }
            }
            //Finaliza PRODSS-49282
            if (_lTorbetro)
            {
                // Only one account panel is visible, which matches the one account that
                // _ValidarDatos requires.
                ewpanelCtaPuente.Visible = false;
                ewpanelCta.Visible = true;
                // Limits the ERP account browser to the payment's company and to accounts with a
                // non-empty clienteerp.
                txtCuentaERP._Browser_Condicion = "empresa = '" + this._oCobrosVarios._Empresa + "' and clienteerp<>'' ";
            }
            else
            {
                ewpanelCtaPuente.Visible = true;
                ewpanelCta.Visible = false;
            }
            //Seleccionamos el importe de entrega por defecto.
            TxtEntrega._SelectOnEntry = true;
            // TxtEntrega._SelectOnEntry is set just before focusing, so the amount starts selected
            // and typing replaces it.
            TxtEntrega.Select();
            TxtEntrega.Focus();
        }

        /// <summary>
        /// Locks editing when no TPV cash register is configured, when wl_sage50 is set without the
        /// TPV module active, or when the payment has a nonzero _Arqueo. For example, an empty
        /// wc_CajaTPV locks the form. It sets each state both ways, so unlocked controls end up
        /// enabled. It does not touch btDocAceptar1.
        /// </summary>
        private void _BloquearControles()
        {
            bool lBloquear = false;
            string cCaja = Convert.ToString(EW_GLOBAL._GetVariable("wc_CajaTPV"));
            bool lSage50 = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50"));
            //apertura de caja
            lBloquear = String.IsNullOrWhiteSpace(cCaja) || (lSage50 && !EW_GLOBAL._ModuloActivo("TPV"));
            //cierre de caja
            lBloquear = lBloquear || _oCobrosVarios._Arqueo != 0;
            this.btNumerosTactiles1.Enabled = !lBloquear;
            this.ewdateTPV1.Enabled = !lBloquear;
            this.txtFormaCobro1.Enabled = !lBloquear;
            this.txtCuentaERP.Enabled = !lBloquear;
            this.txtPuenteCobro.Enabled = !lBloquear;
            this.txtFormaCobro1._ReadOnly = lBloquear;
            this.TxtEntrega.ReadOnly = lBloquear;
            this.txtOperario1._ReadOnly = lBloquear;
            this.txtConcepto.ReadOnly = lBloquear;
        }
        /// <summary>
        /// When taParams is not null, it is read at indexes 0 to 4 directly, so it needs at least
        /// five entries. A null entry keeps that value's default. The method always returns true.
        /// </summary>
        public override bool _Init(object[] taParams)
        {
            /*
            EventosPersonalizados llamada desde _EWObjetos -> _CobrarVario
            paras[0] _Numero
            paras[1] _tipo
            paras[2] _Importe
            paras[3] _Serie 
            paras[4] _Cod_Operario
            */
            string cOperario = "";
            string cNumero = "";
            string cTipo = "";
            int nSerie = 0;
            decimal dImporte = 0.0M;
            DateTime dFecha = DateTime.Now;
            if (taParams != null)
            {
                if (taParams[0] != null)
                {
                    cNumero = taParams[0].ToString().Trim();
                }
                if (taParams[1] != null)
                {
                    cTipo = taParams[1].ToString().Trim();
                }
                if (taParams[2] != null)
                {
                    dImporte = Convert.ToDecimal(taParams[2]);
                }
                if (taParams[3] != null)
                {
                    nSerie = Convert.ToInt32(taParams[3]);
                }
                if (taParams[4] != null)
                {
                    // The operator code is cut to two characters to match the operator box's
                    // length of 2. A shorter trimmed value is kept as it is.
                    cOperario = taParams[4].ToString().Trim();
                    // Example: " 123 " trims to "123" and is cut to "12".
                    if (cOperario.Length > 2)
                        cOperario = cOperario.Substring(0, 2);
                }
            }

            // An empty or whitespace code falls back to the wc_operariotpv global. That fallback
            // is not cut to two characters.
            if (String.IsNullOrWhiteSpace(cOperario))
            {
                cOperario = Convert.ToString(EW_GLOBAL._GetVariable("wc_operariotpv"));
            }
            CobrosVarios oCobrosVarios = new CobrosVarios();
            // The payment's key fields come from the global session and the parameters. They are
            // all set before _Load is called.
            oCobrosVarios._Caja = EW_GLOBAL._GetVariable("wc_cajatpv").ToString().Trim();
            oCobrosVarios._Fecha = DateTime.Today;
            oCobrosVarios._Operario = cOperario;
            oCobrosVarios._Tipo = MovCaja.TipoCobro.CobrosVarios;
            oCobrosVarios._Ejercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            oCobrosVarios._Empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            oCobrosVarios._Numero = cNumero;
            oCobrosVarios._Importe = dImporte;
            oCobrosVarios._Load();
            _CobrosVarios = oCobrosVarios;

            return true;
        }

        /// <summary>
        /// Forwards every change of the amount to the customer display, under the same document and
        /// _Display check used in the Shown handler.
        /// </summary>
        private void TxtEntrega_ValueChanged(object sender, EventArgs e)
        {
            //Comprobamos si se está cobrando un documento con display.
            //PRODSS-49282 Si el display está activado, mostramos la entrega
            if (_oCobrosVarios._Documento != null)
            {
                if (_oCobrosVarios.Control_Tiene_Propiedad(_oCobrosVarios._Documento._Cabecera, "_Display") && _oCobrosVarios._Documento._Cabecera._Display)
                {
                    //mostramos la entrega en el display.
                    ((Terminal)EW_GLOBAL._Terminal)._Display._Display_Entrega(this.TxtEntrega.Value);
                }
            }
        }
        /// <summary>
        /// Writes back the text saved in the Shown handler. The check matches the one made there,
        /// so the text it restores is the one captured then.
        /// </summary>
        private void frmCobrosVarios_FormClosed(object sender, FormClosedEventArgs e)
        {
            //Comprobamos si se está cobrando un documento con display.
            //PRODSS-49282 Si el display está activado, restauramos su texto
            if (_oCobrosVarios._Documento != null)
            {
                if (_oCobrosVarios.Control_Tiene_Propiedad(_oCobrosVarios._Documento._Cabecera, "_Display") && _oCobrosVarios._Documento._Cabecera._Display)
                {
                    //Restaurar la información que estaba presentando el display.
                    ((Terminal)EW_GLOBAL._Terminal)._Display._PrintDisplay(_cTextDisplay);
                }
            }
            //Finaliza PRODSS-49282
        }

        /// <summary>
        /// Copies the newly chosen ERP account code onto every detail line that exists at the
        /// moment of the change.
        /// </summary>
        private void txtCuentaERP__Codigo_Cambiado()
        {
            foreach (MovCajaLinea carrega in _oCobrosVarios._lisDetalleMov)
            {
                carrega._CuentaERP = txtCuentaERP._Codigo ;
            }
        }
    }
}
