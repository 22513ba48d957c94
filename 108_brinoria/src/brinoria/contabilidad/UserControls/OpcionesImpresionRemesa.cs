/*
 * A print-order panel with four radio options. On load, the group's selected index is bound to
 * _Tipo. The caption of the fourth option follows _TipoPagoCobro.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.formul.UserControls;
using brinoria.objetos;

namespace brinoria.contabilidad.UserControls
{
    public class OpcionesImpresionRemesa : OpcionesAdicionalesImpresion
    {
        public enum TipoPagoCobro
        {
            Cobro = 0,
            Pago = 1
        }

        private int _nTipo;
        private TipoPagoCobro _oTipoPagoCobro;
        private IContainer components;
        private ewradiobuttonGroup ewRadioTipo;
        private ewradiobutton ewradiobutton4;
        private ewradiobutton ewradiobutton3;
        private ewradiobutton ewradiobutton2;
        private ewradiobutton ewradiobutton1;

        public TipoPagoCobro _TipoPagoCobro
        {
            get { return _oTipoPagoCobro; }
            set
            {
                _oTipoPagoCobro = value;
                // Cobro gives "Nombre de cliente" and Pago gives "Nombre de proveedor", so this
                // setter keeps the label consistent with the designer default.
                ewradiobutton4.Text = string.Format("Nombre de {0}", _oTipoPagoCobro == TipoPagoCobro.Cobro ? "cliente" : "proveedor");
            }
        }
        public int _Tipo { get { return _nTipo; } set { _nTipo = value; } }

        public OpcionesImpresionRemesa():base()
        {
            InitializeComponent();

            _cTitulo = "Orden de impresión";
        }

        private void OpcionesImpresionRemesa_Load(object sender, EventArgs e)
        {
            // The count check prevents adding a second binding to _SelectedItemIndex, which
            // WinForms would reject with an exception. The binding reads _Tipo, so its value,
            // rather than the designer's index 1, decides the initial selection.
            if (ewRadioTipo.DataBindings.Count == 0)
                ewRadioTipo.DataBindings.Add("_SelectedItemIndex", this, "_Tipo");
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ewRadioTipo = new ewradiobuttonGroup();
            this.ewradiobutton3 = new ewradiobutton();
            this.ewradiobutton2 = new ewradiobutton();
            this.ewradiobutton1 = new ewradiobutton();
            this.ewradiobutton4 = new ewradiobutton();
            this.ewRadioTipo.SuspendLayout();
            this.SuspendLayout();
            //
            // ewRadioTipo
            //
            this.ewRadioTipo._SelectedItemIndex = 1;
            this.ewRadioTipo._Tooltip = "";
            this.ewRadioTipo.AutoSize = true;
            this.ewRadioTipo.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.ewRadioTipo.Controls.Add(this.ewradiobutton4);
            this.ewRadioTipo.Controls.Add(this.ewradiobutton3);
            this.ewRadioTipo.Controls.Add(this.ewradiobutton2);
            this.ewRadioTipo.Controls.Add(this.ewradiobutton1);
            this.ewRadioTipo.Font = new Font("Segoe UI", 9.5F);
            this.ewRadioTipo.Location = new Point(0, 0);
            this.ewRadioTipo.Margin = new Padding(0);
            this.ewRadioTipo.Name = "ewRadioTipo";
            this.ewRadioTipo.Size = new Size(146, 111);
            this.ewRadioTipo.TabIndex = 19;
            //
            // ewradiobutton3
            //
            this.ewradiobutton3._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewradiobutton3._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewradiobutton3.AutoSize = true;
            this.ewradiobutton3.Font = new Font("Segoe UI", 9.5F);
            this.ewradiobutton3.Location = new Point(9, 58);
            this.ewradiobutton3.Margin = new Padding(3, 4, 3, 4);
            this.ewradiobutton3.Name = "ewradiobutton3";
            this.ewradiobutton3.Size = new Size(120, 21);
            this.ewradiobutton3.TabIndex = 2;
            this.ewradiobutton3.Text = "Cuenta bancaria";
            this.ewradiobutton3.UseVisualStyleBackColor = true;
            //
            // ewradiobutton2
            //
            this.ewradiobutton2._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewradiobutton2._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewradiobutton2.AutoSize = true;
            this.ewradiobutton2.Font = new Font("Segoe UI", 9.5F);
            this.ewradiobutton2.Location = new Point(9, 31);
            this.ewradiobutton2.Margin = new Padding(3, 4, 3, 4);
            this.ewradiobutton2.Name = "ewradiobutton2";
            this.ewradiobutton2.Size = new Size(97, 21);
            this.ewradiobutton2.TabIndex = 1;
            this.ewradiobutton2.Text = "Vencimiento";
            this.ewradiobutton2.UseVisualStyleBackColor = true;
            //
            // ewradiobutton1
            //
            this.ewradiobutton1._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewradiobutton1._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewradiobutton1.AutoSize = true;
            this.ewradiobutton1.Checked = true;
            this.ewradiobutton1.Font = new Font("Segoe UI", 9.5F);
            this.ewradiobutton1.Location = new Point(9, 4);
            this.ewradiobutton1.Margin = new Padding(3, 4, 3, 4);
            this.ewradiobutton1.Name = "ewradiobutton1";
            this.ewradiobutton1.Size = new Size(88, 21);
            this.ewradiobutton1.TabIndex = 0;
            this.ewradiobutton1.TabStop = true;
            this.ewradiobutton1.Text = "Nº Factura";
            this.ewradiobutton1.UseVisualStyleBackColor = true;
            //
            // ewradiobutton4
            //
            this.ewradiobutton4._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewradiobutton4._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewradiobutton4.AutoSize = true;
            this.ewradiobutton4.Font = new Font("Segoe UI", 9.5F);
            this.ewradiobutton4.Location = new Point(8, 86);
            this.ewradiobutton4.Margin = new Padding(3, 4, 3, 4);
            this.ewradiobutton4.Name = "ewradiobutton4";
            this.ewradiobutton4.Size = new Size(135, 21);
            this.ewradiobutton4.TabIndex = 3;
            this.ewradiobutton4.Text = "Nombre de cliente";
            this.ewradiobutton4.UseVisualStyleBackColor = true;
            //
            // OpcionesImpresionRemesa
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.ewRadioTipo);
            this.Name = "OpcionesImpresionRemesa";
            this.Size = new Size(146, 111);
            this.Load += new EventHandler(this.OpcionesImpresionRemesa_Load);
            this.ewRadioTipo.ResumeLayout(false);
            this.ewRadioTipo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
