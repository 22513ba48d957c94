/*
 * Shows the amount of one document line and lets the user enter a discount either as a fixed
 * amount or as a percentage, recomputing the resulting line total on every change. Callers set
 * _Documento and _DocLinea before the form is shown; the Shown handler reads them, chooses the
 * format mask and fills the read-only amount fields. Changing the discount value, switching the
 * discount type or pressing accept runs _Calculo_Descuento, which writes the results into
 * _Descuento, _ValorDescuento, _TipoDescuento and _Nota for the caller to read afterwards.
 */
using brinoria.botones.UserControls;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.@global;
using brinoria.objetos;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.tpv.Forms
{
    public class frmDescuentosLineales : FormSatelite
    {
        /// <summary>
        /// Both are read only through dynamic member access, so a missing member fails at run time
        /// rather than at compile time; if either is null when the form is shown, the Shown handler
        /// returns without filling any field.
        /// </summary>
        public dynamic _Documento;
        public dynamic _DocLinea;

        /// <summary>
        /// Always holds the discount as an amount, even in percentage mode, where
        /// _Calculo_Descuento converts the entered percentage first.
        /// </summary>
        private decimal _nDescuento;
        private decimal _nValorDescuento;
        private bool _lTipoDescuento;
        private bool _lNota = true;
        /// <summary>
        /// Assigned in the Shown handler, from the document currency when it differs from the
        /// company currency, otherwise from the general total mask.
        /// </summary>
        private ewMascara _oMascaraImport;
        private ewMascara _oMascaraPorcent = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_tpc));

        /// <summary>
        /// True when the document currency differs from the company currency; it decides which line
        /// amounts are used and whether the currency symbol labels are shown.
        /// </summary>
        public bool _lDivisa;

        private System.ComponentModel.IContainer components;

        [DefaultValue(typeof(decimal), "0.00")]
        [Description("Importe de descuento lineal aplicado")]
        public decimal _Descuento
        {
            get { return _nDescuento; }
            set { _nDescuento = value; }
        }

        [DefaultValue(typeof(decimal), "0.00")]
        [Description("Valor del descuento (cantidad o porcentaje)")]
        public decimal _ValorDescuento
        {
            get { return _nValorDescuento; }
            set { _nValorDescuento = value; }
        }

        [DefaultValue(false)]
        [Description("Indica si hay que añadir una nota al albarán")]
        public bool _Nota
        {
            get { return _lNota; }
            set { _lNota = value; }
        }

        [DefaultValue(true)]
        [Description("Indica el tipo de descuento (True -> por cantidad, False -> por porcentaje)")]
        public bool _TipoDescuento
        {
            get { return _lTipoDescuento; }
            set { _lTipoDescuento = value; }
        }

        private ewRecuadro ewRecuadro2;
        private ewlabel lbTotal;
        private txtImporte txtTotal;
        private txtImporte txtImporte;
        private ewlabel lbDescuento;
        private txtImporte txtDescuento;
        private ewlabel lbImporte;
        private btNumerosTactiles btNumerosTactiles;
        private ewcheckbox chNota;
        private ewradiobutton optDtoCantidad;
        private ewradiobutton optDtoTpc;
        private ewlabel ewLabelDivisaTotal;
        private ewlabel ewLabelDivisaDescuento;
        private ewlabel ewLabelDivisaImporte;

        public frmDescuentosLineales()
        {
            InitializeComponent();

            _Pantalla = "DESCOM_TPV";

            _MostrarCrearAccesoDirecto = false;

            lbDescuento._CanChangeStyle = false;
            lbImporte._CanChangeStyle = false;
            lbTotal._CanChangeStyle = false;
            txtDescuento._CanChangeStyle = false;
            chNota._CanChangeStyle = false;
            optDtoCantidad._CanChangeStyle = false;
            optDtoTpc._CanChangeStyle = false;

            if (!this.DesignMode)
            {
                _MostrarAccesoFavoritos = false;
                _MostrarCrearAccesoDirecto = false;
            }
        }

        private void frmDescuentosLineales_Shown(object sender, EventArgs e)
        {
            decimal nTotal = 0;

            if (_Documento == null)
                return;

            string strDescrip;

            if (_DocLinea == null)
                return;

            // Binds the touch keypad to the discount field, so keypad presses edit that field.
            btNumerosTactiles._otxtBox = txtDescuento;

            if (_TipoFormulario == _TiposFormulario.Tactil)
            {
                txtDescuento._Tactil = false;
            }

            strDescrip = _DocLinea._Articulo;
            strDescrip = strDescrip.Trim();
            if (!string.IsNullOrWhiteSpace(strDescrip))
            {
                strDescrip += " - ";
            }
            strDescrip += _DocLinea._Definicion;
            // The amount comes from the currency fields or the company-currency fields, and within
            // each pair from the tax-included field when the document header says prices include
            // tax.
            _lDivisa = _Documento._Cabecera._Divisa != EW_GLOBAL._Empresa._Moneda;
            if (_lDivisa)
            {
                Divisa oDivisa;
                if (_Documento._Cabecera._IvaInc)
                {
                    nTotal = _DocLinea._ImporteDivisaIva;
                }
                else
                {
                    nTotal = _DocLinea._ImporteDivisa;
                }
                oDivisa = _Documento._Cabecera._oDivisa;
                _oMascaraImport = oDivisa._MascaraImporte;
                ewLabelDivisaImporte.Text = ewLabelDivisaTotal.Text = ewLabelDivisaDescuento.Text = oDivisa._ObtenerSimboloDivisa();
            }
            else
            {
                if (_Documento._Cabecera._IvaInc)
                {
                    nTotal = _DocLinea._ImporteIva;
                }
                else
                {
                    nTotal = _DocLinea._Importe;
                }
                _oMascaraImport = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_total));
            }

            // Amount and total start equal because no discount has been applied yet.
            txtImporte.Text = nTotal.ToString(_oMascaraImport._Mascara_Net);
            txtTotal.Text = txtImporte.Text;
            txtImporte.ReadOnly = true;
            txtTotal.ReadOnly = true;

            chNota.Checked = _lNota;

            this.Text = "Introducción de descuentos lineales (" + strDescrip.Trim() + ")";

            ewLabelDivisaTotal.Visible = ewLabelDivisaImporte.Visible = ewLabelDivisaDescuento.Visible = _lDivisa;

            txtDescuento._SelectOnEntry = true;
            txtDescuento.Select();
            txtDescuento.Focus();
        }

        /// <summary>
        /// Example with an amount of 50 and an entry of 10: in amount mode the total is 40 and
        /// _Descuento is 10; in percentage mode the total is 50 - 50*10/100 = 45 and _Descuento is
        /// 5. In both modes _ValorDescuento keeps the entered 10.
        /// </summary>
        private void _Calculo_Descuento()
        {
            if (optDtoCantidad.Checked)
            {
                txtTotal.Text = (txtImporte.Value - txtDescuento.Value).ToString(_oMascaraImport._Mascara_Net);
                _Descuento = txtDescuento.Value;
            }
            else
            {
                txtTotal.Text = (txtImporte.Value - ((txtImporte.Value * txtDescuento.Value) / 100)).ToString(_oMascaraPorcent._Mascara_Net);
                _Descuento = (txtImporte.Value * txtDescuento.Value) / 100;
            }
            // The note checkbox has no handler of its own, so _Nota only follows it when this
            // method runs.
            _Nota = chNota.Checked;
            _TipoDescuento = optDtoCantidad.Checked;
            _ValorDescuento = txtDescuento.Value;
            // A percentage has no currency, so the symbol beside the discount field is shown only
            // in amount mode with a foreign currency.
            ewLabelDivisaDescuento.Visible = _lDivisa && _TipoDescuento;
        }

        /// <summary>
        /// Runs whenever this option's checked state changes in either direction; it sets the
        /// discount field's decimals and range from the amount mask, then recomputes.
        /// </summary>
        private void optDtoCantidad_CheckedChanged(object sender, EventArgs e)
        {
            txtDescuento.DecimalPlaces = _oMascaraImport._Num_Decimales;
            txtDescuento.Maximum = _oMascaraImport._Rango_Max;
            txtDescuento.Minimum = _oMascaraImport._Rango_Min;
            _Calculo_Descuento();
        }

        /// <summary>
        /// Same as the amount option, but the decimals and range come from the percentage mask.
        /// </summary>
        private void optDtoTpc_CheckedChanged(object sender, EventArgs e)
        {
            txtDescuento.DecimalPlaces = _oMascaraPorcent._Num_Decimales;
            txtDescuento.Maximum = _oMascaraPorcent._Rango_Max;
            txtDescuento.Minimum = _oMascaraPorcent._Rango_Min;
            _Calculo_Descuento();
        }

        private void txtDescuento_ValueChanged(object sender, EventArgs e)
        {
            _Calculo_Descuento();
        }

        /// <summary>
        /// Recomputes on accept so the output properties, including _Nota, reflect the final state
        /// of the controls.
        /// </summary>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            _Calculo_Descuento();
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
        /// Lays out the controls and wires the event handlers; optDtoCantidad starts checked, so
        /// amount mode is the default.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewRecuadro2 = new brinoria.objetos.ewRecuadro();
            this.ewLabelDivisaTotal = new brinoria.objetos.ewlabel();
            this.ewLabelDivisaDescuento = new brinoria.objetos.ewlabel();
            this.ewLabelDivisaImporte = new brinoria.objetos.ewlabel();
            this.optDtoCantidad = new brinoria.objetos.ewradiobutton();
            this.optDtoTpc = new brinoria.objetos.ewradiobutton();
            this.btNumerosTactiles = new brinoria.botones.UserControls.btNumerosTactiles();
            this.lbTotal = new brinoria.objetos.ewlabel();
            this.txtTotal = new brinoria.objetos.txtImporte();
            this.lbDescuento = new brinoria.objetos.ewlabel();
            this.txtImporte = new brinoria.objetos.txtImporte();
            this.txtDescuento = new brinoria.objetos.txtImporte();
            this.lbImporte = new brinoria.objetos.ewlabel();
            this.chNota = new brinoria.objetos.ewcheckbox();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewRecuadro2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImporte)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescuento)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(572, 247);
            this.btDocCancelar1.Margin = new System.Windows.Forms.Padding(2);
            this.btDocCancelar1.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.btDocCancelar1.Size = new System.Drawing.Size(120, 44);
            this.btDocCancelar1.TabIndex = 3;
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(175, 375);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(446, 247);
            this.btDocAceptar1.Margin = new System.Windows.Forms.Padding(2);
            this.btDocAceptar1.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.btDocAceptar1.Size = new System.Drawing.Size(120, 44);
            this.btDocAceptar1.TabIndex = 2;
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewRecuadro2
            // 
            this.ewRecuadro2.Controls.Add(this.ewLabelDivisaTotal);
            this.ewRecuadro2.Controls.Add(this.ewLabelDivisaDescuento);
            this.ewRecuadro2.Controls.Add(this.ewLabelDivisaImporte);
            this.ewRecuadro2.Controls.Add(this.optDtoCantidad);
            this.ewRecuadro2.Controls.Add(this.optDtoTpc);
            this.ewRecuadro2.Controls.Add(this.btNumerosTactiles);
            this.ewRecuadro2.Controls.Add(this.lbTotal);
            this.ewRecuadro2.Controls.Add(this.txtTotal);
            this.ewRecuadro2.Controls.Add(this.lbDescuento);
            this.ewRecuadro2.Controls.Add(this.txtImporte);
            this.ewRecuadro2.Controls.Add(this.txtDescuento);
            this.ewRecuadro2.Controls.Add(this.lbImporte);
            this.ewRecuadro2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewRecuadro2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewRecuadro2.Location = new System.Drawing.Point(16, 12);
            this.ewRecuadro2.Name = "ewRecuadro2";
            this.ewRecuadro2.Size = new System.Drawing.Size(676, 220);
            this.ewRecuadro2.TabIndex = 0;
            this.ewRecuadro2.TabStop = false;
            // 
            // ewLabelDivisaTotal
            // 
            this.ewLabelDivisaTotal.AutoSize = true;
            this.ewLabelDivisaTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.ewLabelDivisaTotal.Location = new System.Drawing.Point(435, 128);
            this.ewLabelDivisaTotal.Name = "ewLabelDivisaTotal";
            this.ewLabelDivisaTotal.Size = new System.Drawing.Size(20, 24);
            this.ewLabelDivisaTotal.TabIndex = 13;
            this.ewLabelDivisaTotal.Text = "€";
            this.ewLabelDivisaTotal.UseMnemonic = false;
            // 
            // ewLabelDivisaDescuento
            // 
            this.ewLabelDivisaDescuento.AutoSize = true;
            this.ewLabelDivisaDescuento.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.ewLabelDivisaDescuento.Location = new System.Drawing.Point(435, 76);
            this.ewLabelDivisaDescuento.Name = "ewLabelDivisaDescuento";
            this.ewLabelDivisaDescuento.Size = new System.Drawing.Size(20, 24);
            this.ewLabelDivisaDescuento.TabIndex = 12;
            this.ewLabelDivisaDescuento.Text = "€";
            this.ewLabelDivisaDescuento.UseMnemonic = false;
            // 
            // ewLabelDivisaImporte
            // 
            this.ewLabelDivisaImporte.AutoSize = true;
            this.ewLabelDivisaImporte.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.ewLabelDivisaImporte.Location = new System.Drawing.Point(435, 24);
            this.ewLabelDivisaImporte.Name = "ewLabelDivisaImporte";
            this.ewLabelDivisaImporte.Size = new System.Drawing.Size(20, 24);
            this.ewLabelDivisaImporte.TabIndex = 11;
            this.ewLabelDivisaImporte.Text = "€";
            this.ewLabelDivisaImporte.UseMnemonic = false;
            // 
            // optDtoCantidad
            // 
            this.optDtoCantidad.AutoSize = true;
            this.optDtoCantidad.Checked = true;
            this.optDtoCantidad.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.optDtoCantidad.ForeColor = System.Drawing.SystemColors.ControlText;
            this.optDtoCantidad.Location = new System.Drawing.Point(18, 172);
            this.optDtoCantidad.Name = "optDtoCantidad";
            this.optDtoCantidad.Size = new System.Drawing.Size(228, 28);
            this.optDtoCantidad.TabIndex = 9;
            this.optDtoCantidad.TabStop = true;
            this.optDtoCantidad.Text = "Descuento por cantidad";
            this.optDtoCantidad.UseVisualStyleBackColor = true;
            this.optDtoCantidad.CheckedChanged += new System.EventHandler(this.optDtoCantidad_CheckedChanged);
            // 
            // optDtoTpc
            // 
            this.optDtoTpc.AutoSize = true;
            this.optDtoTpc.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.optDtoTpc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.optDtoTpc.Location = new System.Drawing.Point(283, 172);
            this.optDtoTpc.Name = "optDtoTpc";
            this.optDtoTpc.Size = new System.Drawing.Size(172, 28);
            this.optDtoTpc.TabIndex = 10;
            this.optDtoTpc.Text = "Descuento por %";
            this.optDtoTpc.UseVisualStyleBackColor = true;
            this.optDtoTpc.CheckedChanged += new System.EventHandler(this.optDtoTpc_CheckedChanged);
            // 
            // btNumerosTactiles
            // 
            this.btNumerosTactiles._BotoIntro = false;
            this.btNumerosTactiles._BotonsNumeric = true;
            this.btNumerosTactiles._Decimals = 2;
            this.btNumerosTactiles._MaxLenght = 10;
            this.btNumerosTactiles._Numero = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.btNumerosTactiles._otxtBox = null;
            this.btNumerosTactiles._SelectOnEntry = true;
            this.btNumerosTactiles.Location = new System.Drawing.Point(470, 15);
            this.btNumerosTactiles.Name = "btNumerosTactiles";
            this.btNumerosTactiles.Size = new System.Drawing.Size(200, 200);
            this.btNumerosTactiles.TabIndex = 8;
            this.btNumerosTactiles.TabStop = false;
            // 
            // lbTotal
            // 
            this.lbTotal.AutoSize = true;
            this.lbTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.lbTotal.Location = new System.Drawing.Point(14, 130);
            this.lbTotal.Name = "lbTotal";
            this.lbTotal.Size = new System.Drawing.Size(96, 24);
            this.lbTotal.TabIndex = 6;
            this.lbTotal.Text = "Total línea";
            // 
            // txtTotal
            // 
            this.txtTotal._Divisa = "";
            this.txtTotal._ReadOnly = true;
            this.txtTotal._SelectOnEntry = false;
            this.txtTotal._Tooltip = "";
            this.txtTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotal.Increment = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtTotal.Location = new System.Drawing.Point(283, 124);
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.ReadOnly = true;
            this.txtTotal.Size = new System.Drawing.Size(144, 33);
            this.txtTotal.TabIndex = 7;
            this.txtTotal.TabStop = false;
            this.txtTotal.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // lbDescuento
            // 
            this.lbDescuento.AutoSize = true;
            this.lbDescuento.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.lbDescuento.Location = new System.Drawing.Point(14, 78);
            this.lbDescuento.Name = "lbDescuento";
            this.lbDescuento.Size = new System.Drawing.Size(101, 24);
            this.lbDescuento.TabIndex = 4;
            this.lbDescuento.Text = "Descuento";
            // 
            // txtImporte
            // 
            this.txtImporte._Divisa = "";
            this.txtImporte._ReadOnly = true;
            this.txtImporte._SelectOnEntry = false;
            this.txtImporte._Tooltip = "";
            this.txtImporte.Font = new System.Drawing.Font("Microsoft Sans Serif", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtImporte.Increment = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtImporte.Location = new System.Drawing.Point(283, 20);
            this.txtImporte.Name = "txtImporte";
            this.txtImporte.ReadOnly = true;
            this.txtImporte.Size = new System.Drawing.Size(144, 33);
            this.txtImporte.TabIndex = 3;
            this.txtImporte.TabStop = false;
            this.txtImporte.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // txtDescuento
            // 
            this.txtDescuento._Divisa = "";
            this.txtDescuento._ReadOnly = false;
            this.txtDescuento._SelectOnEntry = false;
            this.txtDescuento._Tooltip = "";
            this.txtDescuento.Font = new System.Drawing.Font("Microsoft Sans Serif", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDescuento.Location = new System.Drawing.Point(283, 72);
            this.txtDescuento.Name = "txtDescuento";
            this.txtDescuento.Size = new System.Drawing.Size(144, 33);
            this.txtDescuento.TabIndex = 5;
            this.txtDescuento.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtDescuento.ValueChanged += new System.EventHandler(this.txtDescuento_ValueChanged);
            // 
            // lbImporte
            // 
            this.lbImporte.AutoSize = true;
            this.lbImporte.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.lbImporte.Location = new System.Drawing.Point(14, 26);
            this.lbImporte.Name = "lbImporte";
            this.lbImporte.Size = new System.Drawing.Size(73, 24);
            this.lbImporte.TabIndex = 2;
            this.lbImporte.Text = "Importe";
            // 
            // chNota
            // 
            this.chNota._GuardarEnSettings = false;
            this.chNota._OpcionConfiguracion = "";
            this.chNota.AutoSize = true;
            this.chNota.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.chNota.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chNota.Location = new System.Drawing.Point(17, 252);
            this.chNota.Name = "chNota";
            this.chNota.Size = new System.Drawing.Size(245, 28);
            this.chNota.TabIndex = 4;
            this.chNota.Text = "Añadir nota al documento";
            this.chNota.UseVisualStyleBackColor = true;
            // 
            // frmDescuentosLineales
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(707, 306);
            this.Controls.Add(this.chNota);
            this.Controls.Add(this.ewRecuadro2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "frmDescuentosLineales";
            this.Text = "Introducción de descuentos lineales";
            this.Shown += new System.EventHandler(this.frmDescuentosLineales_Shown);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.ewRecuadro2, 0);
            this.Controls.SetChildIndex(this.chNota, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewRecuadro2.ResumeLayout(false);
            this.ewRecuadro2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImporte)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescuento)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
