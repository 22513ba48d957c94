/*
 * Shows the loyalty points for one sale or cancellation and lets the user pick, propose or look up
 * the card and a credit-note document before saving. The constructor takes the shared
 * AcumulacionPuntosTarjetaFidelizacion object, and _Mostrar_Datos copies its state into the
 * controls and sets which ones are enabled. Any change of card, from typing, the browser, the
 * proposal button or a document lookup, goes through _Refrescar_Tarjeta, which reloads the object
 * and then redraws. Accept writes the document fields into the object's _dicCab_AV dictionary,
 * calls _Save and closes only on success.
 */
using gardenix.fideliza.Negocio.Clases;
using brinoria.db;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace gardenix.fideliza.Visual.Forms
{
    /// <summary>
    /// The dialog keeps no points figures of its own: every value shown is read back from
    /// _oAcuTarjFid each time _Mostrar_Datos runs.
    /// </summary>
    public class frmAcumulacionPuntosTarjetaFidelizacion : FormDialog
    {
        /// <summary>
        /// Objeto que controla la acumulación de puntos de una tarjeta de fidelización.
        /// </summary>
        public AcumulacionPuntosTarjetaFidelizacion _oAcuTarjFid;

        /// <summary>
        /// almacena la tarjeta propuesta
        /// </summary>
        private String _tarjetaPropuesta;

        private System.ComponentModel.IContainer components = null;
        private ewlabel lblTarjeta;
        private ewlabel lblPuntos;
        private ewlabel lblPuntosAcum;
        private ewlabel lblDatosCli;
        private ewlabel lblDocAbono;
        private ewtextbox txtTarjeta;
        private ewbutton cmdObtener;
        private ewbutton cmdTarjMax;
        private ewtextbox txtPuntos;
        private ewbutton cmdFactorPtos;
        private ewlabel lblImporte;
        private ewlabel lblImportePtosDisp;
        private ewtextbox txtImporte;
        private ewtextbox txtPuntosAcum;
        private ewtextbox txtDatosCli;
        private ewtextbox txtNumeroAbono;
        private txtEjercicio cmbEjercicios;
        private ewlabel lblValorPunto;
        private txtSerie cmbSeries;
        private ewLine ewLine1;
        private ewtextbox lblAniversario;
        private ewbutton cmdBuscar;

        /// <summary>
        /// InitializeComponent must run first because _Mostrar_Datos writes to the controls. The
        /// object is assigned before _Mostrar_Datos, which returns early while it is null.
        /// </summary>
        public frmAcumulacionPuntosTarjetaFidelizacion(AcumulacionPuntosTarjetaFidelizacion toAcuTarjFid)
        {
            // Stays empty unless cmdTarjMax proposes a card, so Accept only updates _MaxTarjeta
            // after a proposal.
            _tarjetaPropuesta = "";
            InitializeComponent();

            _oAcuTarjFid = toAcuTarjFid;

            _Pantalla = "ACUTARJFID";
            if (!this.DesignMode)
            {
                _MostrarAccesoFavoritos = false;
                _MostrarCrearAccesoDirecto = false;
            }

            _Mostrar_Datos();

            System.Data.DataTable dt = new System.Data.DataTable();
            // Each row's display text is the code followed by the name. _Clave makes the combo's
            // _Codigo hold the bare code, which Accept stores under "letra_ab".
            DB.SQLExec("select codigo, codigo+' '+nombre as nombre from " + DB.SQLDatabase("comunes", "letras") + " order by codigo", ref dt, 0, false);
            cmbSeries._Mostrar_Mante = false;
            cmbSeries._DataTable = dt;
            cmbSeries._Clave = "codigo";
            cmbSeries._Concepto = "nombre";
            cmbSeries._PrimeraVez = true;
            cmbSeries._Refresh();


            cmdFactorPtos.Image = brinoria.images.Properties.Resources.insert_linea_32x32;

            // Set after the first display, so the read-only state applies on top of whatever
            // _Mostrar_Datos enabled.
            if (FIDELIZA._Get_Objeto_Fideliza()._BajaSuscripcion)
            {
                _ReadOnly = true;
            }
        }

        /// <summary>
        /// Muestra los datos de los puntos de la tarjeta seleccionada.
        /// </summary>
        private void _Mostrar_Datos()
        {
            // With no object, the controls keep their designer defaults.
            if (_oAcuTarjFid == null)
            {
                return;
            }

            // Both masks come from the same units mask: mu formats amounts and np formats points.
            ewMascara mu = new ewMascara(EW_GLOBAL._GetMascara(KeyDiccionarioMascara.wc_unidades));
            ewMascara np = new ewMascara(EW_GLOBAL._GetMascara(KeyDiccionarioMascara.wc_unidades));

            // Accept starts enabled, and the card branches below may turn it off again.
            btDocAceptar1.Enabled = true;

            bool cancelacion = _oAcuTarjFid._TipoProceso == AcumulacionPuntosTarjetaFidelizacion._TiposProceso.Cancelacion;
            object oparam1;
            // Missing keys or null values become "". The branches below read three empty strings
            // as "no document given".
            _oAcuTarjFid._dicCab_AV.TryGetValue("ejer_ab", out oparam1);
            string ejer_ab = oparam1 == null ? "" : oparam1.ToString(); ;
            _oAcuTarjFid._dicCab_AV.TryGetValue("num_ab", out oparam1);
            string num_ab = oparam1 == null ? "" : oparam1.ToString(); ;
            _oAcuTarjFid._dicCab_AV.TryGetValue("letra_ab", out oparam1);
            string letra_ab = oparam1 == null ? "" : oparam1.ToString(); ;

            if (_oAcuTarjFid._TipoProceso == AcumulacionPuntosTarjetaFidelizacion._TiposProceso.Cancelacion)
            {
                this.Text = "Cancelación de puntos de tarjetas de fidelización";
            }
            else
            {
                this.Text = "Acumulación de puntos de tarjetas de fidelización";
            }

            // Example: with _Valor_Punto = 2 the label reads "Por cada 1 € = 2 puntos " followed
            // by the system name in upper case. Only a value of exactly 1 uses the singular.
            lblValorPunto.Text = "Por cada 1 € = " + _oAcuTarjFid._Valor_Punto.ToString(np._Mascara_Net) + (_oAcuTarjFid._Valor_Punto == 1M ? " punto " : " puntos ") + _oAcuTarjFid._ofideliza._FidelizaWS._NombreSistema.ToUpper();

            txtPuntos.Text = _oAcuTarjFid._Puntos.ToString(np._Mascara_Net);

            // The factor-detail window is only offered when the object reports a non-zero factor.
            this.cmdFactorPtos.Enabled = _oAcuTarjFid._FactorPtos != 0M;

            txtImporte.Text = _oAcuTarjFid._Importe.ToString(mu._Mascara_Net);
            // A zero or positive amount hides the whole "Documento abono" row. A negative amount
            // leaves it visible.
            if (_oAcuTarjFid._Importe >= 0)
            {
                this.lblDocAbono.Visible = false;
                this.cmbEjercicios.Visible = false;
                this.cmbSeries.Visible = false;
                this.txtNumeroAbono.Visible = false;
                this.cmdBuscar.Visible = false;
            }
            else
            {
                // When the wl_factser global is false, the series combo is hidden. The number box
                // moves into its place and the search button sits 5 px to the right of the number
                // box.
                if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factser")))
                {
                    this.cmbSeries.Visible = false;
                    this.txtNumeroAbono.Left = this.cmbSeries.Left;
                    this.cmdBuscar.Left = this.txtNumeroAbono.Left + this.txtNumeroAbono.Width + 5;
                }

                if (_oAcuTarjFid._ofideliza._Configuracion._OrigenAbonos)
                {
                    // With _OrigenAbonos set, a card present and no document number yet, Cancel
                    // and the window's close box are disabled, so the dialog can only be left
                    // through Accept.
                    if (!String.IsNullOrWhiteSpace(_oAcuTarjFid._TarjetaFidelizacion) && String.IsNullOrWhiteSpace(txtNumeroAbono.Text))
                    {
                        btDocCancelar1.Enabled = false;
                        ControlBox = false;
                    }
                }
            }

            txtTarjeta.Text = _oAcuTarjFid._Tarjeta;
            txtPuntosAcum.Text = _oAcuTarjFid._PuntosAcumulados.ToString(np._Mascara_Net);
            // Example: 150 points × _Valor_Punto_Liq 0.05 gives 7.5, shown as "Corresponden a 7.50
            // €" in the units mask.
            lblImportePtosDisp.Text = "Corresponden a " + (_oAcuTarjFid._PuntosAcumulados * _oAcuTarjFid._Valor_Punto_Liq).ToString(mu._Mascara_Net) + " €";



            // There are four cases, checked in order: a loyalty card on the object; no card but a
            // negative amount with _OrigenAbonos; only a client card; nothing at all.
            if (!String.IsNullOrWhiteSpace(_oAcuTarjFid._TarjetaFidelizacion))
            {
                // The card can only be changed when the web service reported no error and the
                // process is not a cancellation.
                txtTarjeta.Enabled = String.IsNullOrWhiteSpace(_oAcuTarjFid._ofideliza._FidelizaWS._Error_Message) && !cancelacion;
                cmdObtener.Enabled = String.IsNullOrWhiteSpace(_oAcuTarjFid._ofideliza._FidelizaWS._Error_Message) && !cancelacion;
                if (cancelacion)
                {
                    // cancelacion is true in this branch, so Accept is enabled exactly when there
                    // is no service error message.
                    btDocAceptar1.Enabled = !String.IsNullOrWhiteSpace(_oAcuTarjFid._ofideliza._FidelizaWS._Error_Message) ? false : cancelacion;
                }
                else
                {
                    btDocAceptar1.Enabled = String.IsNullOrWhiteSpace(_oAcuTarjFid._ofideliza._FidelizaWS._Error_Message);
                }
                if (_oAcuTarjFid._Importe < 0)
                {
                    // If any of the three document values arrived with the object, they are shown
                    // and locked, together with search and Cancel.
                    if (!String.IsNullOrWhiteSpace(ejer_ab) || !String.IsNullOrWhiteSpace(num_ab) || !String.IsNullOrWhiteSpace(letra_ab))
                    {
                        cmbEjercicios._Codigo = ejer_ab;
                        txtNumeroAbono.Text = num_ab;
                        cmbSeries._Codigo = letra_ab;
                        cmbEjercicios.Enabled = false;
                        cmbSeries.Enabled = false;
                        txtNumeroAbono.Enabled = false;
                        cmdBuscar.Enabled = false;
                        btDocCancelar1.Enabled = false;
                        this.ControlBox = true;
                    }
                }

                if (!String.IsNullOrWhiteSpace(_oAcuTarjFid._Aniversario))
                {
                    lblAniversario.Visible = true;
                    lblAniversario.Text = _oAcuTarjFid._Aniversario;
                }
            }
            else if (_oAcuTarjFid._ofideliza._Configuracion._OrigenAbonos && _oAcuTarjFid._Importe < 0)
            {
                // Here the document values are filled in without changing the Enabled state of
                // those fields, and both Accept and Cancel are re-enabled.
                if (!String.IsNullOrWhiteSpace(ejer_ab) || !String.IsNullOrWhiteSpace(num_ab) || !String.IsNullOrWhiteSpace(letra_ab))
                {
                    cmbEjercicios._Codigo = ejer_ab;
                    txtNumeroAbono.Text = num_ab;
                    cmbSeries._Codigo = letra_ab;
                    btDocAceptar1.Enabled = true;
                    btDocCancelar1.Enabled = true;
                }
            }
            else if (!String.IsNullOrWhiteSpace(_oAcuTarjFid._TarjetaCliente))
            {
                this.btDocAceptar1.Enabled = String.IsNullOrWhiteSpace(_oAcuTarjFid._ofideliza._FidelizaWS._Error_Message);
                if (!String.IsNullOrWhiteSpace(_oAcuTarjFid._Aniversario))
                {
                    lblAniversario.Visible = true;
                    lblAniversario.Text = _oAcuTarjFid._Aniversario;
                }
            }
            else
            {
                // With no card of either kind, Accept is disabled and the available-points box
                // shows zero.
                this.txtPuntosAcum.Text = Convert.ToDecimal(0).ToString(np._Mascara_Net);
                this.lblImportePtosDisp.Text = "Corresponden a " + (_oAcuTarjFid._PuntosAcumulados * _oAcuTarjFid._Valor_Punto_Liq).ToString(mu._Mascara_Net) + " €";
                this.btDocAceptar1.Enabled = false;
            }


            // Proposing a new card number is only offered when the process is not a cancellation.
            this.cmdTarjMax.Visible = !cancelacion;
            this.txtDatosCli.Text = _oAcuTarjFid._NombreCliente;
        }

        private void txtTarjeta_Leave(object sender, System.EventArgs e)
        {
            // Tag holds the text captured on Enter, so the object is reloaded only when the card
            // text changed while the field had focus. A null Tag means Enter never fired, and the
            // object is not reloaded.
            if (txtTarjeta.Tag != null && txtTarjeta.Tag.ToString() != txtTarjeta.Text)
            {
                _Refrescar_Tarjeta();
            }
        }

        private void txtTarjeta_Enter(object sender, System.EventArgs e)
        {
            txtTarjeta.Tag = txtTarjeta.Text;
        }

        /// <summary>
        /// The three document values are added or overwritten in _dicCab_AV, with the number
        /// trimmed, before _Save reads them.
        /// </summary>
        private void btDocAceptar1_Click(object sender, System.EventArgs e)
        {
            if (!_oAcuTarjFid._dicCab_AV.ContainsKey("ejer_ab"))
            {
                _oAcuTarjFid._dicCab_AV.Add("ejer_ab", this.cmbEjercicios._Codigo);
            }
            else
            {
                _oAcuTarjFid._dicCab_AV["ejer_ab"] = this.cmbEjercicios._Codigo;
            }

            if (!_oAcuTarjFid._dicCab_AV.ContainsKey("letra_ab"))
            {
                _oAcuTarjFid._dicCab_AV.Add("letra_ab", this.cmbSeries._Codigo);
            }
            else
            {
                _oAcuTarjFid._dicCab_AV["letra_ab"] = this.cmbSeries._Codigo;
            }

            if (!_oAcuTarjFid._dicCab_AV.ContainsKey("num_ab"))
            {
                _oAcuTarjFid._dicCab_AV.Add("num_ab", this.txtNumeroAbono.Text.Trim());
            }
            else
            {
                _oAcuTarjFid._dicCab_AV["num_ab"] = this.txtNumeroAbono.Text.Trim();
            }

            // A save counts as failed if it returns false or leaves any error message.
            // DialogResult None keeps the dialog open so the user can correct the data.
            if (!_oAcuTarjFid._Save() || !String.IsNullOrWhiteSpace(_oAcuTarjFid._Error_Message))
            {
                _MessageBox(_oAcuTarjFid._Error_Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                this.DialogResult = DialogResult.None;
                return;
            }
            else
            {
                // If the saved card is still the one proposed, it becomes _MaxTarjeta. The next
                // proposal then starts from it, because cmdTarjMax passes _MaxTarjeta to
                // _Obtener_Max_Tarjeta.
                if (!String.IsNullOrWhiteSpace(_tarjetaPropuesta) && String.Compare(_oAcuTarjFid._Tarjeta, _tarjetaPropuesta) == 0)
                {
                    _oAcuTarjFid._ofideliza._FidelizaWS._MaxTarjeta = _tarjetaPropuesta;
                }
            }


            this.Close();
        }

        private void txtNumeroAbono_Leave(object sender, System.EventArgs e)
        {
            string ret = "";

            // Acts only on a non-empty number that changed since Enter. The number is trimmed and
            // right-aligned to 10 characters, so "123" becomes seven spaces plus "123". A card is
            // loaded only if the lookup by year, number and series returns one.
            if (!String.IsNullOrWhiteSpace(this.txtNumeroAbono.Text) && this.txtNumeroAbono.Tag.ToString() != this.txtNumeroAbono.Text)
            {
                this.txtNumeroAbono.Text = this.txtNumeroAbono.Text.Trim().PadLeft(10);
                ret = this._oAcuTarjFid._ofideliza._FidelizaFuncs._Get_Tarjeta_Ejercicio(this.cmbEjercicios._Codigo, this.txtNumeroAbono.Text, this.cmbSeries._Codigo, this._oAcuTarjFid._ofideliza._AliasDB);
                if (!String.IsNullOrWhiteSpace(ret))
                {
                    this.txtTarjeta.Text = ret;
                    this._Refrescar_Tarjeta();
                }
            }
        }

        private void cmdObtener_Click(object sender, System.EventArgs e)
        {
            this._Buscar_Tarjeta();
        }

        private void txtTarjeta_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Typing a lowercase 's' is swallowed and opens the card browser instead of adding the
            // letter.
            if (e.KeyChar == 's')
            {
                e.Handled = true;
                this._Buscar_Tarjeta();
            }
        }

        /// <summary>
        /// Busca la tarjeta de fidelización del cliente
        /// </summary>
        private void _Buscar_Tarjeta()
        {
            // An empty result, such as the browser closed without a choice, leaves the current
            // card untouched.
            string ret = this._oAcuTarjFid._ofideliza._FidelizaFuncs._Brow_Tarjetas(1);
            if (!String.IsNullOrWhiteSpace(ret))
            {
                this.txtTarjeta.Text = ret;
                this._Refrescar_Tarjeta();
            }
        }

        private void cmdTarjMax_Click(object sender, System.EventArgs e)
        {
            // A configured length of 0 falls back to 20. Example: with 0 configured, a
            // 21-character candidate is rejected with a message and a 20-character one is
            // accepted.
            int longMax = 20;
            longMax = this._oAcuTarjFid._ofideliza._FidelizaWS._LongitudTarjetasPuntos;
            longMax = longMax == 0 ? 20 : longMax;

            string maxTarjeta = this._oAcuTarjFid._ofideliza._FidelizaFuncs._Obtener_Max_Tarjeta(this._oAcuTarjFid._ofideliza._FidelizaWS._MaxTarjeta);
            if (maxTarjeta.Length <= longMax)
            {
                // The proposal is stored in both places so Accept can tell whether the user kept
                // it.
                this._tarjetaPropuesta = this.txtTarjeta.Text = maxTarjeta;
                this._Refrescar_Tarjeta();
            }
            else
            {
                this._MessageBox("Se ha superado el número máximo de tarjeta posible.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Refresca la tarjeta
        /// </summary>
        private void _Refrescar_Tarjeta()
        {
            // _Load must come first because _Mostrar_Datos only reads the object's current state.
            this._oAcuTarjFid._Load(this.txtTarjeta.Text);
            this._Mostrar_Datos();
        }

        private void txtNumeroAbono_Enter(object sender, System.EventArgs e)
        {
            // Saved so txtNumeroAbono_Leave can tell whether the number changed.
            this.txtNumeroAbono.Tag = this.txtNumeroAbono.Text;
        }

        /// <summary>
        /// Abre la ventana de detalle de los factores puntos aplicados a la cuenta de puntos
        /// </summary>
        private void cmdFactorPtos_Click(object sender, System.EventArgs e)
        {
            frmFactorPuntosAplicado mov = new frmFactorPuntosAplicado();

            mov._Show(_oAcuTarjFid._dtPuntos);
        }

        private void cmdBuscar_Click(object sender, EventArgs e)
        {
            Datos_Documento documento;

            // The search uses the current card text. Year, number and series are always filled
            // from the document found, but the document's card replaces the field only when the
            // field is empty.
            if (this._oAcuTarjFid._ofideliza._FidelizaFuncs._Buscar_Documentos(this.txtTarjeta.Text, out documento))
            {
                cmbEjercicios._Codigo = documento.Ejercicio;
                txtNumeroAbono.Text = documento.Numero;
                cmbSeries._Codigo = documento.Letra;
                if (String.IsNullOrWhiteSpace(txtTarjeta.Text))
                {
                    txtTarjeta.Text = documento.Tarjeta;
                    _Refrescar_Tarjeta();
                }
            }
        }

        private void txtTarjeta_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                // Enter behaves like leaving the field: the key is marked handled and the card is
                // reloaded only if its text differs from the value saved on Enter.
                if (txtTarjeta.Tag != null && txtTarjeta.Tag.ToString() != txtTarjeta.Text)
                {
                    _Refrescar_Tarjeta();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// In this designer layout the card box accepts numbers only, and the points, amount,
        /// client and anniversary boxes are read-only. The year, series and number controls start
        /// disabled, and the number box also starts read-only.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAcumulacionPuntosTarjetaFidelizacion));
            this.lblTarjeta = new ewlabel();
            this.lblPuntos = new ewlabel();
            this.lblPuntosAcum = new ewlabel();
            this.lblDatosCli = new ewlabel();
            this.lblDocAbono = new ewlabel();
            this.txtTarjeta = new ewtextbox();
            this.cmdObtener = new ewbutton();
            this.cmdTarjMax = new ewbutton();
            this.txtPuntos = new ewtextbox();
            this.cmdFactorPtos = new ewbutton();
            this.lblImporte = new ewlabel();
            this.lblImportePtosDisp = new ewlabel();
            this.txtImporte = new ewtextbox();
            this.txtPuntosAcum = new ewtextbox();
            this.txtDatosCli = new ewtextbox();
            this.txtNumeroAbono = new ewtextbox();
            this.cmbEjercicios = new txtEjercicio();
            this.lblValorPunto = new ewlabel();
            this.cmbSeries = new txtSerie();
            this.ewLine1 = new ewLine();
            this.lblAniversario = new ewtextbox();
            this.cmdBuscar = new ewbutton();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(439, 185);
            this.btDocCancelar1.Size = new System.Drawing.Size(120, 40);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(460, 204);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(314, 185);
            this.btDocAceptar1.Size = new System.Drawing.Size(120, 40);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // lblTarjeta
            // 
            this.lblTarjeta.AutoSize = true;
            this.lblTarjeta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblTarjeta.Location = new System.Drawing.Point(12, 16);
            this.lblTarjeta.Name = "lblTarjeta";
            this.lblTarjeta.Size = new System.Drawing.Size(120, 17);
            this.lblTarjeta.TabIndex = 3;
            this.lblTarjeta.Text = "Tarjeta fidelización:";
            // 
            // lblPuntos
            // 
            this.lblPuntos.AutoSize = true;
            this.lblPuntos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblPuntos.Location = new System.Drawing.Point(12, 46);
            this.lblPuntos.Name = "lblPuntos";
            this.lblPuntos.Size = new System.Drawing.Size(50, 17);
            this.lblPuntos.TabIndex = 4;
            this.lblPuntos.Text = "Puntos:";
            // 
            // lblPuntosAcum
            // 
            this.lblPuntosAcum.AutoSize = true;
            this.lblPuntosAcum.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblPuntosAcum.Location = new System.Drawing.Point(12, 75);
            this.lblPuntosAcum.Name = "lblPuntosAcum";
            this.lblPuntosAcum.Size = new System.Drawing.Size(121, 17);
            this.lblPuntosAcum.TabIndex = 5;
            this.lblPuntosAcum.Text = "Puntos disponibles:";
            // 
            // lblDatosCli
            // 
            this.lblDatosCli.AutoSize = true;
            this.lblDatosCli.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblDatosCli.Location = new System.Drawing.Point(12, 104);
            this.lblDatosCli.Name = "lblDatosCli";
            this.lblDatosCli.Size = new System.Drawing.Size(86, 17);
            this.lblDatosCli.TabIndex = 6;
            this.lblDatosCli.Text = "Datos cliente:";
            // 
            // lblDocAbono
            // 
            this.lblDocAbono.AutoSize = true;
            this.lblDocAbono.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblDocAbono.Location = new System.Drawing.Point(12, 134);
            this.lblDocAbono.Name = "lblDocAbono";
            this.lblDocAbono.Size = new System.Drawing.Size(120, 17);
            this.lblDocAbono.TabIndex = 7;
            this.lblDocAbono.Text = "Documento abono:";
            // 
            // txtTarjeta
            // 
            this.txtTarjeta._CanChangeStyle = false;
            this.txtTarjeta._NoMostrarTecladoTactil = false;
            this.txtTarjeta._PasswordChar = '\0';
            this.txtTarjeta._SoloNumeros = true;
            this.txtTarjeta._Tactil_Teclat_Numeric = false;
            this.txtTarjeta.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtTarjeta.Location = new System.Drawing.Point(139, 14);
            this.txtTarjeta.Name = "txtTarjeta";
            this.txtTarjeta.Size = new System.Drawing.Size(213, 22);
            this.txtTarjeta.TabIndex = 8;
            this.txtTarjeta.Enter += new System.EventHandler(this.txtTarjeta_Enter);
            this.txtTarjeta.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTarjeta_KeyDown);
            this.txtTarjeta.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTarjeta_KeyPress);
            this.txtTarjeta.Leave += new System.EventHandler(this.txtTarjeta_Leave);
            // 
            // cmdObtener
            // 
            ((EstilosBase)(this.cmdObtener._PropiedadesDeEstilos))._AplicarEstilos = false;
            this.cmdObtener._Tooltip = "";
            this.cmdObtener.FlatAppearance.BorderSize = 0;
            this.cmdObtener.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdObtener.Font = new System.Drawing.Font("Arial", 9.5F);
            this.cmdObtener.Image = ((System.Drawing.Image)(resources.GetObject("cmdObtener.Image")));
            this.cmdObtener.Location = new System.Drawing.Point(358, 13);
            this.cmdObtener.Name = "cmdObtener";
            this.cmdObtener.Size = new System.Drawing.Size(24, 24);
            this.cmdObtener.TabIndex = 9;
            this.cmdObtener.UseVisualStyleBackColor = true;
            this.cmdObtener.Click += new System.EventHandler(this.cmdObtener_Click);
            // 
            // cmdTarjMax
            // 
            this.cmdTarjMax._Tooltip = "";
            this.cmdTarjMax.Font = new System.Drawing.Font("Arial", 9.5F);
            this.cmdTarjMax.Location = new System.Drawing.Point(391, 13);
            this.cmdTarjMax.Name = "cmdTarjMax";
            this.cmdTarjMax.Size = new System.Drawing.Size(120, 24);
            this.cmdTarjMax.TabIndex = 10;
            this.cmdTarjMax.Text = "Proponer tarjeta";
            this.cmdTarjMax.UseVisualStyleBackColor = true;
            this.cmdTarjMax.Click += new System.EventHandler(this.cmdTarjMax_Click);
            // 
            // txtPuntos
            // 
            this.txtPuntos._CanChangeStyle = false;
            this.txtPuntos._NoMostrarTecladoTactil = false;
            this.txtPuntos._PasswordChar = '\0';
            this.txtPuntos._SoloNumeros = false;
            this.txtPuntos._Tactil_Teclat_Numeric = false;
            this.txtPuntos.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtPuntos.Location = new System.Drawing.Point(139, 44);
            this.txtPuntos.Name = "txtPuntos";
            this.txtPuntos.ReadOnly = true;
            this.txtPuntos.Size = new System.Drawing.Size(143, 22);
            this.txtPuntos.TabIndex = 11;
            this.txtPuntos.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // cmdFactorPtos
            // 
            this.cmdFactorPtos._Tooltip = "";
            this.cmdFactorPtos.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cmdFactorPtos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdFactorPtos.Font = new System.Drawing.Font("Arial", 9.5F);
            this.cmdFactorPtos.Location = new System.Drawing.Point(289, 43);
            this.cmdFactorPtos.Name = "cmdFactorPtos";
            this.cmdFactorPtos.Size = new System.Drawing.Size(24, 24);
            this.cmdFactorPtos.TabIndex = 12;
            this.cmdFactorPtos.UseVisualStyleBackColor = true;
            this.cmdFactorPtos.Click += new System.EventHandler(this.cmdFactorPtos_Click);
            // 
            // lblImporte
            // 
            this.lblImporte.AutoSize = true;
            this.lblImporte.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblImporte.Location = new System.Drawing.Point(388, 46);
            this.lblImporte.Name = "lblImporte";
            this.lblImporte.Size = new System.Drawing.Size(57, 17);
            this.lblImporte.TabIndex = 13;
            this.lblImporte.Text = "Importe:";
            // 
            // lblImportePtosDisp
            // 
            this.lblImportePtosDisp.AutoSize = true;
            this.lblImportePtosDisp.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblImportePtosDisp.ForeColor = System.Drawing.Color.Blue;
            this.lblImportePtosDisp.Location = new System.Drawing.Point(289, 75);
            this.lblImportePtosDisp.Name = "lblImportePtosDisp";
            this.lblImportePtosDisp.Size = new System.Drawing.Size(145, 17);
            this.lblImportePtosDisp.TabIndex = 14;
            this.lblImportePtosDisp.Text = "Corresponden a 0.00 €";
            // 
            // txtImporte
            // 
            this.txtImporte._CanChangeStyle = false;
            this.txtImporte._NoMostrarTecladoTactil = false;
            this.txtImporte._PasswordChar = '\0';
            this.txtImporte._SoloNumeros = false;
            this.txtImporte._Tactil_Teclat_Numeric = false;
            this.txtImporte.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtImporte.Location = new System.Drawing.Point(448, 44);
            this.txtImporte.Name = "txtImporte";
            this.txtImporte.ReadOnly = true;
            this.txtImporte.Size = new System.Drawing.Size(110, 22);
            this.txtImporte.TabIndex = 15;
            this.txtImporte.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtPuntosAcum
            // 
            this.txtPuntosAcum._CanChangeStyle = false;
            this.txtPuntosAcum._NoMostrarTecladoTactil = false;
            this.txtPuntosAcum._PasswordChar = '\0';
            this.txtPuntosAcum._SoloNumeros = false;
            this.txtPuntosAcum._Tactil_Teclat_Numeric = false;
            this.txtPuntosAcum.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtPuntosAcum.Location = new System.Drawing.Point(139, 73);
            this.txtPuntosAcum.Name = "txtPuntosAcum";
            this.txtPuntosAcum.ReadOnly = true;
            this.txtPuntosAcum.Size = new System.Drawing.Size(143, 22);
            this.txtPuntosAcum.TabIndex = 16;
            this.txtPuntosAcum.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtDatosCli
            // 
            this.txtDatosCli._CanChangeStyle = false;
            this.txtDatosCli._NoMostrarTecladoTactil = false;
            this.txtDatosCli._PasswordChar = '\0';
            this.txtDatosCli._SoloNumeros = false;
            this.txtDatosCli._Tactil_Teclat_Numeric = false;
            this.txtDatosCli.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtDatosCli.Location = new System.Drawing.Point(139, 102);
            this.txtDatosCli.Name = "txtDatosCli";
            this.txtDatosCli.ReadOnly = true;
            this.txtDatosCli.Size = new System.Drawing.Size(419, 22);
            this.txtDatosCli.TabIndex = 17;
            // 
            // txtNumeroAbono
            // 
            this.txtNumeroAbono._CanChangeStyle = false;
            this.txtNumeroAbono._NoMostrarTecladoTactil = false;
            this.txtNumeroAbono._PasswordChar = '\0';
            this.txtNumeroAbono._SoloNumeros = false;
            this.txtNumeroAbono._Tactil_Teclat_Numeric = false;
            this.txtNumeroAbono.Enabled = false;
            this.txtNumeroAbono.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtNumeroAbono.Location = new System.Drawing.Point(307, 132);
            this.txtNumeroAbono.Name = "txtNumeroAbono";
            this.txtNumeroAbono.ReadOnly = true;
            this.txtNumeroAbono.Size = new System.Drawing.Size(172, 22);
            this.txtNumeroAbono.TabIndex = 18;
            this.txtNumeroAbono.Enter += new System.EventHandler(this.txtNumeroAbono_Enter);
            this.txtNumeroAbono.Leave += new System.EventHandler(this.txtNumeroAbono_Leave);
            // 
            // cmbEjercicios
            // 
            this.cmbEjercicios._Alto_Despleg_Combo = 106;
            this.cmbEjercicios._Ancho_Despleg_Combo = 109;
            this.cmbEjercicios._Autoload_Mante_FirstValue = false;
            this.cmbEjercicios._CaracterAncho = ' ';
            this.cmbEjercicios._Consultar_Usuario_Seleccion_Multiple = true;
            this.cmbEjercicios._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbEjercicios._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("cmbEjercicios._ListaTodosCodigos")));
            this.cmbEjercicios._Mostrar_Mante = false;
            this.cmbEjercicios._Mostrar_Mensaje = true;
            this.cmbEjercicios._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Combo;
            this.cmbEjercicios.Enabled = false;
            this.cmbEjercicios.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbEjercicios.Location = new System.Drawing.Point(139, 131);
            this.cmbEjercicios.Margin = new System.Windows.Forms.Padding(2);
            this.cmbEjercicios.Name = "cmbEjercicios";
            this.cmbEjercicios.Size = new System.Drawing.Size(109, 26);
            this.cmbEjercicios.TabIndex = 19;
            // 
            // lblValorPunto
            // 
            this.lblValorPunto.AutoSize = true;
            this.lblValorPunto.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblValorPunto.ForeColor = System.Drawing.Color.Blue;
            this.lblValorPunto.Location = new System.Drawing.Point(8, 206);
            this.lblValorPunto.Name = "lblValorPunto";
            this.lblValorPunto.Size = new System.Drawing.Size(293, 17);
            this.lblValorPunto.TabIndex = 20;
            this.lblValorPunto.Text = "Por cada 1 € = 1 punto fidelización de clientes";
            // 
            // cmbSeries
            // 
            this.cmbSeries._Alto_Despleg_Combo = 106;
            this.cmbSeries._Ancho_Despleg_Combo = 51;
            this.cmbSeries._Autoload_Mante_FirstValue = false;
            this.cmbSeries._CaracterAncho = ' ';
            this.cmbSeries._Clave = "codigo";
            this.cmbSeries._Consultar_Usuario_Seleccion_Multiple = true;
            this.cmbSeries._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbSeries._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("cmbSeries._ListaTodosCodigos")));
            this.cmbSeries._Mostrar_Mante = false;
            this.cmbSeries._Mostrar_Mensaje = true;
            this.cmbSeries._Nombre = "nombre";
            this.cmbSeries._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Combo;
            this.cmbSeries.Enabled = false;
            this.cmbSeries.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbSeries.Location = new System.Drawing.Point(252, 131);
            this.cmbSeries.Margin = new System.Windows.Forms.Padding(2);
            this.cmbSeries.Name = "cmbSeries";
            this.cmbSeries.Size = new System.Drawing.Size(51, 26);
            this.cmbSeries.TabIndex = 21;
            // 
            // ewLine1
            // 
            this.ewLine1.BackColor = System.Drawing.Color.DarkGray;
            this.ewLine1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ewLine1.Location = new System.Drawing.Point(11, 173);
            this.ewLine1.Name = "ewLine1";
            this.ewLine1.Size = new System.Drawing.Size(548, 1);
            this.ewLine1.TabIndex = 23;
            // 
            // lblAniversario
            // 
            this.lblAniversario._CanChangeStyle = false;
            this.lblAniversario._NoMostrarTecladoTactil = false;
            this.lblAniversario._PasswordChar = '\0';
            this.lblAniversario._SoloNumeros = false;
            this.lblAniversario._Tactil_Teclat_Numeric = false;
            this.lblAniversario.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblAniversario.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblAniversario.Location = new System.Drawing.Point(0, 235);
            this.lblAniversario.Name = "lblAniversario";
            this.lblAniversario.ReadOnly = true;
            this.lblAniversario.Size = new System.Drawing.Size(568, 22);
            this.lblAniversario.TabIndex = 24;
            // 
            // cmdBuscar
            // 
            ((EstilosBase)(this.cmdBuscar._PropiedadesDeEstilos))._AplicarEstilos = false;
            this.cmdBuscar._Tooltip = "";
            this.cmdBuscar.FlatAppearance.BorderSize = 0;
            this.cmdBuscar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdBuscar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.cmdBuscar.Image = ((System.Drawing.Image)(resources.GetObject("cmdBuscar.Image")));
            this.cmdBuscar.Location = new System.Drawing.Point(485, 131);
            this.cmdBuscar.Name = "cmdBuscar";
            this.cmdBuscar.Size = new System.Drawing.Size(24, 24);
            this.cmdBuscar.TabIndex = 19;
            this.cmdBuscar.UseVisualStyleBackColor = true;
            this.cmdBuscar.Click += new System.EventHandler(this.cmdBuscar_Click);
            // 
            // frmAcumulacionPuntosTarjetaFidelizacion
            // 
            this._MostrarAccesoFavoritos = false;
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(568, 257);
            this.Controls.Add(this.cmdBuscar);
            this.Controls.Add(this.lblAniversario);
            this.Controls.Add(this.ewLine1);
            this.Controls.Add(this.cmbSeries);
            this.Controls.Add(this.lblValorPunto);
            this.Controls.Add(this.cmbEjercicios);
            this.Controls.Add(this.txtNumeroAbono);
            this.Controls.Add(this.txtDatosCli);
            this.Controls.Add(this.txtPuntosAcum);
            this.Controls.Add(this.txtImporte);
            this.Controls.Add(this.lblImportePtosDisp);
            this.Controls.Add(this.lblImporte);
            this.Controls.Add(this.cmdFactorPtos);
            this.Controls.Add(this.txtPuntos);
            this.Controls.Add(this.cmdTarjMax);
            this.Controls.Add(this.cmdObtener);
            this.Controls.Add(this.txtTarjeta);
            this.Controls.Add(this.lblDocAbono);
            this.Controls.Add(this.lblDatosCli);
            this.Controls.Add(this.lblPuntosAcum);
            this.Controls.Add(this.lblPuntos);
            this.Controls.Add(this.lblTarjeta);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "frmAcumulacionPuntosTarjetaFidelizacion";
            this.Text = "Acumulación de puntos de tarjetas de fidelización";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.lblTarjeta, 0);
            this.Controls.SetChildIndex(this.lblPuntos, 0);
            this.Controls.SetChildIndex(this.lblPuntosAcum, 0);
            this.Controls.SetChildIndex(this.lblDatosCli, 0);
            this.Controls.SetChildIndex(this.lblDocAbono, 0);
            this.Controls.SetChildIndex(this.txtTarjeta, 0);
            this.Controls.SetChildIndex(this.cmdObtener, 0);
            this.Controls.SetChildIndex(this.cmdTarjMax, 0);
            this.Controls.SetChildIndex(this.txtPuntos, 0);
            this.Controls.SetChildIndex(this.cmdFactorPtos, 0);
            this.Controls.SetChildIndex(this.lblImporte, 0);
            this.Controls.SetChildIndex(this.lblImportePtosDisp, 0);
            this.Controls.SetChildIndex(this.txtImporte, 0);
            this.Controls.SetChildIndex(this.txtPuntosAcum, 0);
            this.Controls.SetChildIndex(this.txtDatosCli, 0);
            this.Controls.SetChildIndex(this.txtNumeroAbono, 0);
            this.Controls.SetChildIndex(this.cmbEjercicios, 0);
            this.Controls.SetChildIndex(this.lblValorPunto, 0);
            this.Controls.SetChildIndex(this.cmbSeries, 0);
            this.Controls.SetChildIndex(this.ewLine1, 0);
            this.Controls.SetChildIndex(this.lblAniversario, 0);
            this.Controls.SetChildIndex(this.cmdBuscar, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
