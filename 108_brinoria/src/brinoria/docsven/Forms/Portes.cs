// Written from its callers (docsven/ewPortesVenta.14.cs, objetos/ewTxtPortes.cs), modelled on
// the purchase freight dialog (docscompra/Forms/frmPortesCompra*.cs): the dialog that edits the
// freight charges of a document. The fields are bound to the document's freight object (IPortes),
// so edits act on the caller's object; the caller saves it on OK and restores it on cancel.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.@global;
using brinoria.objetos;
using brinoria.txtbox.UserControls;

namespace brinoria.docsven.Forms
{
    public class Portes : FormDialog
    {
        #region Variables
        private dynamic _oPortes;
        private dynamic _oDocVentaRef;
        private bool _llDivisaVentas;
        private string _lcMoneda = "";
        private string _lcTextoIva = "";
        private bool _lMostrarDocOrigen = true;
        #endregion

        #region Controles
        private IContainer components;
        private ewlabel ewLblCliente;
        private ewtextbox ewTxtNombreCliente;
        private ewlabel ewLabelAgencia;
        private txtAgencia txtAgencia;
        private ewlabel ewLblIvaAsignado;
        private txtTipoIva txtIva;
        private ewcheckbox ewChkInc_Fra;
        private ewcheckbox ewChkIvaInc;
        private ewlabel ewlblPronto;
        private ewradiobutton ewRdbAntesPronto;
        private ewradiobutton ewRdbDespuesPronto;
        private ewlabel ewLblImporte;
        private ewnumericupdown ewTxtImporte;
        private ewlabel ewLblImporteDiv;
        private ewnumericupdown ewTxtImporteDiv;
        private ewlabel ewLblCondiEntrega;
        private ewtextbox ewTxtCondEntrega;
        #endregion

        #region Constructor
        public Portes()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Takes the freight data and the sales document it belongs to.
        /// </summary>
        public Portes(brinoria.interficies.IPortes toPortes, dynamic toDocVenta)
        {
            InitializeComponent();
            if (!DesignMode)
            {
                _MenuOpcionesBoton = false;
                _lcMoneda = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
                _lcTextoIva = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));
                _llDivisaVentas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisaventa", false));
                _Pantalla = "PORTESV";
                _oPortes = toPortes;
                _oDocVentaRef = toDocVenta;
                Load += Portes_Load;
                btDocAceptar1.Click += btDocAceptar1_Click;
            }
        }
        #endregion

        #region Propiedades
        /// <summary>
        /// Title of the dialog.
        /// </summary>
        public string _Titulo
        {
            get { return Text; }
            set { Text = value; }
        }

        /// <summary>
        /// Shows the customer of the origin document (true by default).
        /// </summary>
        public bool _MostrarDocOrigen
        {
            get { return _lMostrarDocOrigen; }
            set { _lMostrarDocOrigen = ewLblCliente.Visible = ewTxtNombreCliente.Visible = value; }
        }
        #endregion

        #region Métodos
        private bool _MonedaDocumento()
        {
            return _llDivisaVentas && _oDocVentaRef != null &&
                !string.IsNullOrWhiteSpace(_oDocVentaRef._Cabecera._Divisa) &&
                _oDocVentaRef._Cabecera._Divisa != _lcMoneda;
        }

        private void Portes_Load(object sender, EventArgs e)
        {
            if (_oPortes == null || _oDocVentaRef == null)
                return;

            ewbase.ewMascara loMascara = new ewbase.ewMascara(global.Diccionarios.KeyDiccionarioMascara.wc_grantotal);
            ewTxtImporte.Maximum = loMascara._Rango_Max;
            ewTxtImporte.Minimum = loMascara._Rango_Min;
            ewTxtImporte.DecimalPlaces = loMascara._Num_Decimales;

            // The foreign-currency amount appears only when sales currencies are enabled and the
            // document has a currency other than the company one; then only that one is typed.
            bool llMonedaDocumento = _MonedaDocumento();
            ewLblImporteDiv.Visible = ewTxtImporteDiv.Visible = llMonedaDocumento;
            if (llMonedaDocumento)
            {
                ewTxtImporteDiv.Maximum = _oDocVentaRef._Cabecera._oDivisa._MascaraImporte._Rango_Max;
                ewTxtImporteDiv.Minimum = _oDocVentaRef._Cabecera._oDivisa._MascaraImporte._Rango_Min;
                ewTxtImporteDiv.DecimalPlaces = _oDocVentaRef._Cabecera._oDivisa._MascaraImporte._Num_Decimales;
                ewTxtImporte.Enabled = false;
                ewTxtImporte.TabStop = false;
                ewTxtImporteDiv.DataBindings.Clear();
                ewTxtImporteDiv.DataBindings.Add("Text", _oPortes, "_ImporteDivisa");
            }

            ewChkInc_Fra.DataBindings.Clear();
            ewChkInc_Fra.DataBindings.Add("Checked", _oPortes, "_Incluir_EnFactura");
            txtAgencia.DataBindings.Clear();
            txtAgencia.DataBindings.Add("_Codigo", _oPortes, "_Agencia");
            txtIva.DataBindings.Clear();
            txtIva.DataBindings.Add("_Codigo", _oPortes, "_Tipo_Iva");
            ewChkIvaInc.DataBindings.Clear();
            ewChkIvaInc.DataBindings.Add("Checked", _oPortes, "_Iva_Incluido");
            ewTxtImporte.DataBindings.Clear();
            ewTxtImporte.DataBindings.Add("Text", _oPortes, "_Importe");
            ewTxtCondEntrega.DataBindings.Clear();
            ewTxtCondEntrega.DataBindings.Add("Text", _oPortes, "_Condiciones_Entrega");

            // Early payment is not bound: both radio buttons are set from the one flag.
            ewRdbAntesPronto.Checked = _oPortes._Incluir_ProntoPago;
            ewRdbDespuesPronto.Checked = !_oPortes._Incluir_ProntoPago;
            ewRdbAntesPronto.CheckedChanged += ewRdbPronto_CheckedChanged;

            if (_MostrarDocOrigen && _oPortes is ewPortesVenta)
                ewTxtNombreCliente.Text = Convert.ToString(_oDocVentaRef._Cabecera._Cliente).Trim() + " - " +
                                          Convert.ToString(_oDocVentaRef._Cabecera._oCliente._Campo("nombre")).Trim();
            ewChkIvaInc.Text = _lcTextoIva + " incluido";
            ewLblIvaAsignado.Text = _lcTextoIva + " asignado:";

            PortesSoloLectura();
        }

        /// <summary>
        /// A read-only, in-use or already invoiced document, or anything short of full access,
        /// locks every field; VAT-included stays off while the charges are part of the
        /// early-payment base.
        /// </summary>
        private void PortesSoloLectura()
        {
            bool bBloqueo = _NivelAcceso != _TiposAccesosPantalla.Completo
                || _oDocVentaRef._Solo_Lectura
                || (_oDocVentaRef._TipoDocumento == eTipoDocumento.AlbaranVenta && !string.IsNullOrWhiteSpace(_oDocVentaRef._Cabecera._Factura));

            ewChkIvaInc.Enabled = !(_oPortes._Incluir_ProntoPago || bBloqueo);
            if (bBloqueo)
            {
                txtAgencia._ReadOnly = true;
                txtIva._ReadOnly = true;
                ewChkInc_Fra.Enabled = false;
                ewRdbAntesPronto.Enabled = ewRdbDespuesPronto.Enabled = false;
                ewTxtImporte.Enabled = ewTxtImporteDiv.Enabled = false;
                ewTxtCondEntrega.ReadOnly = true;
                btDocAceptar1.Enabled = false;
            }
        }

        private void ewRdbPronto_CheckedChanged(object sender, EventArgs e)
        {
            _oPortes._Incluir_ProntoPago = ewRdbAntesPronto.Checked;
            if (ewRdbAntesPronto.Checked)
                ewChkIvaInc.Checked = false;
            ewChkIvaInc.Enabled = !ewRdbAntesPronto.Checked;
        }

        /// <summary>
        /// A VAT type is required when the charges go on the invoice with a non-zero amount.
        /// </summary>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            decimal lnImporte = _MonedaDocumento() ? ewTxtImporteDiv.Value : ewTxtImporte.Value;
            if (ewChkInc_Fra.Checked && lnImporte != 0 && string.IsNullOrWhiteSpace(txtIva._Codigo))
            {
                _oDocVentaRef._MessageBox("Debe indicar un tipo de " + _lcTextoIva.Trim() + " si va a incluir los portes en factura.",
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                DialogResult = DialogResult.None;
                txtIva.Focus();
                return;
            }
            DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
        #endregion

        private void InitializeComponent()
        {
            this.ewLblCliente = new ewlabel();
            this.ewTxtNombreCliente = new ewtextbox();
            this.ewLabelAgencia = new ewlabel();
            this.txtAgencia = new txtAgencia();
            this.ewLblIvaAsignado = new ewlabel();
            this.txtIva = new txtTipoIva();
            this.ewChkInc_Fra = new ewcheckbox();
            this.ewChkIvaInc = new ewcheckbox();
            this.ewlblPronto = new ewlabel();
            this.ewRdbAntesPronto = new ewradiobutton();
            this.ewRdbDespuesPronto = new ewradiobutton();
            this.ewLblImporte = new ewlabel();
            this.ewTxtImporte = new ewnumericupdown();
            this.ewLblImporteDiv = new ewlabel();
            this.ewTxtImporteDiv = new ewnumericupdown();
            this.ewLblCondiEntrega = new ewlabel();
            this.ewTxtCondEntrega = new ewtextbox();
            ((ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            this.ewLblCliente.Location = new Point(12, 15);
            this.ewLblCliente.Size = new Size(110, 20);
            this.ewLblCliente.Text = "Cliente:";
            this.ewTxtNombreCliente.Location = new Point(128, 12);
            this.ewTxtNombreCliente.Size = new Size(380, 20);
            this.ewTxtNombreCliente.ReadOnly = true;
            this.ewTxtNombreCliente.TabStop = false;
            this.ewLabelAgencia.Location = new Point(12, 45);
            this.ewLabelAgencia.Size = new Size(110, 20);
            this.ewLabelAgencia.Text = "Agencia:";
            this.txtAgencia.Location = new Point(128, 42);
            this.txtAgencia.Size = new Size(380, 22);
            this.txtAgencia.TabIndex = 1;
            this.ewLblIvaAsignado.Location = new Point(12, 75);
            this.ewLblIvaAsignado.Size = new Size(110, 20);
            this.ewLblIvaAsignado.Text = "IVA asignado:";
            this.txtIva.Location = new Point(128, 72);
            this.txtIva.Size = new Size(380, 22);
            this.txtIva.TabIndex = 2;
            this.ewChkInc_Fra.Location = new Point(128, 102);
            this.ewChkInc_Fra.Size = new Size(180, 20);
            this.ewChkInc_Fra.Text = "Incluir en factura";
            this.ewChkInc_Fra.TabIndex = 3;
            this.ewChkIvaInc.Location = new Point(318, 102);
            this.ewChkIvaInc.Size = new Size(180, 20);
            this.ewChkIvaInc.Text = "IVA incluido";
            this.ewChkIvaInc.TabIndex = 4;
            this.ewlblPronto.Location = new Point(12, 132);
            this.ewlblPronto.Size = new Size(110, 20);
            this.ewlblPronto.Text = "Pronto pago:";
            this.ewRdbAntesPronto.Location = new Point(128, 130);
            this.ewRdbAntesPronto.Size = new Size(180, 20);
            this.ewRdbAntesPronto.Text = "Antes del pronto pago";
            this.ewRdbAntesPronto.TabIndex = 5;
            this.ewRdbDespuesPronto.Location = new Point(318, 130);
            this.ewRdbDespuesPronto.Size = new Size(190, 20);
            this.ewRdbDespuesPronto.Text = "Después del pronto pago";
            this.ewRdbDespuesPronto.TabIndex = 6;
            this.ewLblImporte.Location = new Point(12, 162);
            this.ewLblImporte.Size = new Size(110, 20);
            this.ewLblImporte.Text = "Importe:";
            this.ewTxtImporte.Location = new Point(128, 160);
            this.ewTxtImporte.Size = new Size(120, 20);
            this.ewTxtImporte.TabIndex = 7;
            this.ewLblImporteDiv.Location = new Point(260, 162);
            this.ewLblImporteDiv.Size = new Size(110, 20);
            this.ewLblImporteDiv.Text = "Importe divisa:";
            this.ewTxtImporteDiv.Location = new Point(388, 160);
            this.ewTxtImporteDiv.Size = new Size(120, 20);
            this.ewTxtImporteDiv.TabIndex = 8;
            this.ewLblCondiEntrega.Location = new Point(12, 192);
            this.ewLblCondiEntrega.Size = new Size(110, 20);
            this.ewLblCondiEntrega.Text = "Cond. entrega:";
            this.ewTxtCondEntrega.Location = new Point(128, 190);
            this.ewTxtCondEntrega.Size = new Size(120, 20);
            this.ewTxtCondEntrega.TabIndex = 9;
            this.btDocAceptar1.Location = new Point(290, 230);
            this.btDocCancelar1.Location = new Point(405, 230);
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(520, 285);
            this.Controls.Add(this.ewLblCliente);
            this.Controls.Add(this.ewTxtNombreCliente);
            this.Controls.Add(this.ewLabelAgencia);
            this.Controls.Add(this.txtAgencia);
            this.Controls.Add(this.ewLblIvaAsignado);
            this.Controls.Add(this.txtIva);
            this.Controls.Add(this.ewChkInc_Fra);
            this.Controls.Add(this.ewChkIvaInc);
            this.Controls.Add(this.ewlblPronto);
            this.Controls.Add(this.ewRdbAntesPronto);
            this.Controls.Add(this.ewRdbDespuesPronto);
            this.Controls.Add(this.ewLblImporte);
            this.Controls.Add(this.ewTxtImporte);
            this.Controls.Add(this.ewLblImporteDiv);
            this.Controls.Add(this.ewTxtImporteDiv);
            this.Controls.Add(this.ewLblCondiEntrega);
            this.Controls.Add(this.ewTxtCondEntrega);
            this.Name = "Portes";
            this.Text = "Portes";
            ((ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
