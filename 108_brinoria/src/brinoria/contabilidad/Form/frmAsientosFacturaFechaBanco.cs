/*
 * A dialog that shows an invoice's name, number and amount read-only and asks for a date and a
 * bank account code. Callers set _Factura, _Nombre, _Importe, _Divisa and optionally _Banco and
 * _Fecha before showing it. OnLoad copies these into the controls, picks a default bank from
 * global variables when none is given, and limits which codes the bank browser offers. The accept
 * click writes the chosen bank and date back to _Banco and _Fecha.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.contabilidad.Form
{
    public class frmAsientosFacturaFechaBanco : brinoria.formul.Forms.frmFechaBanco
    {

         objetos.ewtextbox ewtxtFactura;

         objetos.ewtextbox ewtxtNombre;

         objetos.txtImporte ewnumImporte;

         objetos.ewlabel ewlblFactura;

         objetos.ewlabel ewlblImporte;

         objetos.ewlabel ewlblCliPro;

         objetos.UserControls.ewPanelTitulo ewPanelTituloDatosFactura;
 
        [DefaultValueAttribute("Petición de datos")]
        public string _Titulo { get; set; }

        [DefaultValueAttribute("")]
        public string _Nombre { get; set; }

        [DefaultValueAttribute(0)]
        public decimal _Importe { get; set; }

        [DefaultValueAttribute("")]
        public string _Factura { get; set; }

        [DefaultValueAttribute("")]
        public string _Divisa { get; set; }
        
        public frmAsientosFacturaFechaBanco()
        {
            InitializeComponent();
            _MostrarAccesoFavoritos = false;
            _MostrarCrearAccesoDirecto = false;
            _Fecha = System.DateTime.Today;
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            brinoria.ewbase.Divisa divisa = new ewbase.Divisa(_Divisa);
            // _Factura must be set before the form loads, because Trim is called on it here.
            ewtxtFactura.Text = _Factura.Trim();
            // The decimal places come from the currency and are set before Value, so the amount
            // shows with that currency's precision.
            ewnumImporte.DecimalPlaces = divisa._Decimales;
            ewnumImporte.Value = _Importe;
            ewtxtFactura.Enabled = false;
            ewtxtNombre.Enabled = false;
            ewnumImporte._ReadOnly = true;
            ewtxtNombre.Text = _Nombre;
            if (_Fecha != null)
            { txtFecha.Value = (DateTime)_Fecha; }
            else
            { txtFecha.Value = DateTime.Today; }
            txtBanco._Codigo = _Banco;
            // With no bank passed in, and only when running as an executable, wc_ctacobroefec is
            // tried first, then wc_banco; otherwise the bank stays empty.
            if (String.IsNullOrWhiteSpace(_Banco))
            {
                if (@global.EW_GLOBAL._EsEjecutable)
                {
                    string _wc_ctacobroefec = "";
                    _wc_ctacobroefec = Convert.ToString(@global.EW_GLOBAL._GetVariable("wc_ctacobroefec"));
                    if (!String.IsNullOrWhiteSpace(_wc_ctacobroefec)) { txtBanco._Codigo = _wc_ctacobroefec; }
                    else
                    {
                        string _wc_banco2 = Convert.ToString(@global.EW_GLOBAL._GetVariable("wc_banco"));
                        if (!String.IsNullOrWhiteSpace(_wc_banco2)) { txtBanco._Codigo = _wc_banco2; }
                    }
                }
            }
            string _wc_banco = Convert.ToString(@global.EW_GLOBAL._GetVariable("wc_banco"));
            //Codigos que empiezan por = de wc_banco
            txtBanco._Browser_Condicion = "left(codigo,1)='" + (_wc_banco.Length > 0 ? _wc_banco.Substring(0, 1) : "").Replace("'", "''") + "'";
            string _wc_CtaEnt = Convert.ToString(@global.EW_GLOBAL._GetVariable("wc_CtaEnt"));
            //Codigos que empiezan por = de wc_CtaEnt
            if (_wc_CtaEnt.Trim().Length > 0) { txtBanco._Browser_Condicion += "OR codigo like '" + _wc_CtaEnt.Trim().Substring(0, Math.Min(3, _wc_CtaEnt.Trim().Length)).Replace("'", "''") + "%' "; }
            if (!string.IsNullOrWhiteSpace(_Titulo)) { this.Text = _Titulo; }
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // An empty bank code sets DialogResult to None so the dialog stays open, but _Banco
            // and _Fecha are still overwritten below.
            if (string.IsNullOrWhiteSpace(txtBanco._Codigo))
            {
                this.DialogResult = DialogResult.None;
            }
            _Banco = txtBanco._Codigo;
            _Fecha = txtFecha.Value;
        }


        /// <summary>
        /// Places the invoice controls above the inherited date and bank controls and wires the
        /// accept click.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewlblCliPro = new brinoria.objetos.ewlabel();
            this.ewlblImporte = new brinoria.objetos.ewlabel();
            this.ewlblFactura = new brinoria.objetos.ewlabel();
            this.ewnumImporte = new brinoria.objetos.txtImporte();
            this.ewtxtNombre = new brinoria.objetos.ewtextbox();
            this.ewtxtFactura = new brinoria.objetos.ewtextbox();
            this.ewPanelTituloDatosFactura = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelTituloPetiDatos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumImporte)).BeginInit();
            this.ewPanelTituloDatosFactura.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtBanco
            // 
            this.txtBanco._Codigo = null;
            this._oErrorProvider.SetIconAlignment(this.txtBanco, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.txtBanco.Location = new System.Drawing.Point(110, 193);
            this.txtBanco.Size = new System.Drawing.Size(363, 26);
            this.txtBanco.TabIndex = 11;
            // 
            // txtFecha
            // 
            this.txtFecha.Location = new System.Drawing.Point(110, 161);
            this.txtFecha.Size = new System.Drawing.Size(103, 25);
            this.txtFecha.TabIndex = 9;
            // 
            // ewlabel10
            // 
            this.ewlabel10.Location = new System.Drawing.Point(38, 196);
            this.ewlabel10.TabIndex = 10;
            // 
            // ewlabel1
            // 
            this.ewlabel1.Location = new System.Drawing.Point(38, 164);
            this.ewlabel1.TabIndex = 8;
            // 
            // ewPanelTituloPetiDatos
            // 
            this.ewPanelTituloPetiDatos._Panel.Size = new System.Drawing.Size(526, 30);
            this.ewPanelTituloPetiDatos.Location = new System.Drawing.Point(7, 123);
            this.ewPanelTituloPetiDatos.Size = new System.Drawing.Size(526, 30);
            this.ewPanelTituloPetiDatos.TabIndex = 7;
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(406, 240);
            this.btDocCancelar1.TabIndex = 13;
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(427, 240);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(281, 240);
            this.btDocAceptar1.TabIndex = 12;
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewlblCliPro
            // 
            this.ewlblCliPro.AutoSize = true;
            this.ewlblCliPro.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblCliPro.Location = new System.Drawing.Point(38, 43);
            this.ewlblCliPro.Name = "ewlblCliPro";
            this.ewlblCliPro.Size = new System.Drawing.Size(60, 17);
            this.ewlblCliPro.TabIndex = 1;
            this.ewlblCliPro.Text = "Nombre:";
            // 
            // ewlblImporte
            // 
            this.ewlblImporte.AutoSize = true;
            this.ewlblImporte.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblImporte.Location = new System.Drawing.Point(291, 78);
            this.ewlblImporte.Name = "ewlblImporte";
            this.ewlblImporte.Size = new System.Drawing.Size(57, 17);
            this.ewlblImporte.TabIndex = 5;
            this.ewlblImporte.Text = "Importe:";
            // 
            // ewlblFactura
            // 
            this.ewlblFactura.AutoSize = true;
            this.ewlblFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblFactura.Location = new System.Drawing.Point(38, 78);
            this.ewlblFactura.Name = "ewlblFactura";
            this.ewlblFactura.Size = new System.Drawing.Size(53, 17);
            this.ewlblFactura.TabIndex = 3;
            this.ewlblFactura.Text = "Factura:";
            // 
            // ewnumImporte
            // 
            this.ewnumImporte._DescripcionError = "";
            this.ewnumImporte._DescripcionOpcional = null;
            this.ewnumImporte._Divisa = "";
            this.ewnumImporte._EditMode = false;
            this.ewnumImporte._ErrorValidation = false;
            this.ewnumImporte._EsOpcionalConfigUser = false;
            this.ewnumImporte._PermitirConfigUser = true;
            this.ewnumImporte._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnumImporte._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewnumImporte._ReadOnly = false;
            this.ewnumImporte._SelectOnEntry = false;
            this.ewnumImporte._Tooltip = "";
            this.ewnumImporte._UsuarioPermiteConfigUser = false;
            this.ewnumImporte.BackColor = System.Drawing.SystemColors.Window;
            this.ewnumImporte.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnumImporte.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewnumImporte.Location = new System.Drawing.Point(351, 75);
            this.ewnumImporte.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ewnumImporte.Name = "ewnumImporte";
            this.ewnumImporte.Size = new System.Drawing.Size(120, 24);
            this.ewnumImporte.TabIndex = 6;
            this.ewnumImporte.TabStop = false;
            this.ewnumImporte.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnumImporte.ThousandsSeparator = true;
            this.ewnumImporte.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewtxtNombre
            // 
            this.ewtxtNombre._CanChangeStyle = false;
            this.ewtxtNombre._NoMostrarTecladoTactil = false;
            this.ewtxtNombre._PasswordChar = '\0';
            this.ewtxtNombre._SoloNumeros = false;
            this.ewtxtNombre._Tactil_Teclat_Numeric = false;
            this.ewtxtNombre.Enabled = false;
            this.ewtxtNombre.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtNombre.Location = new System.Drawing.Point(110, 40);
            this.ewtxtNombre.Name = "ewtxtNombre";
            this.ewtxtNombre.Size = new System.Drawing.Size(363, 24);
            this.ewtxtNombre.TabIndex = 2;
            this.ewtxtNombre.TabStop = false;
            // 
            // ewtxtFactura
            // 
            this.ewtxtFactura._CanChangeStyle = false;
            this.ewtxtFactura._NoMostrarTecladoTactil = false;
            this.ewtxtFactura._PasswordChar = '\0';
            this.ewtxtFactura._SoloNumeros = false;
            this.ewtxtFactura._Tactil_Teclat_Numeric = false;
            this.ewtxtFactura.Enabled = false;
            this.ewtxtFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtFactura.Location = new System.Drawing.Point(110, 75);
            this.ewtxtFactura.Name = "ewtxtFactura";
            this.ewtxtFactura.Size = new System.Drawing.Size(160, 24);
            this.ewtxtFactura.TabIndex = 4;
            this.ewtxtFactura.TabStop = false;
            this.ewtxtFactura.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewPanelTituloDatosFactura
            // 
            this.ewPanelTituloDatosFactura._Panel.AllowDrop = true;
            this.ewPanelTituloDatosFactura._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloDatosFactura._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTituloDatosFactura._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloDatosFactura._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloDatosFactura._Panel.Name = "_Panel";
            this.ewPanelTituloDatosFactura._Panel.Size = new System.Drawing.Size(525, 30);
            this.ewPanelTituloDatosFactura._Panel.TabIndex = 1;
            this.ewPanelTituloDatosFactura._Titulo = "Datos factura";
            this.ewPanelTituloDatosFactura.AllowDrop = true;
            this.ewPanelTituloDatosFactura.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloDatosFactura.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloDatosFactura.Location = new System.Drawing.Point(7, 2);
            this.ewPanelTituloDatosFactura.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloDatosFactura.Name = "ewPanelTituloDatosFactura";
            this.ewPanelTituloDatosFactura.Size = new System.Drawing.Size(525, 30);
            this.ewPanelTituloDatosFactura.TabIndex = 0;
            // 
            // frmAsientosFacturaFechaBanco
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(536, 292);
            this.Controls.Add(this.ewPanelTituloDatosFactura);
            this.Controls.Add(this.ewtxtFactura);
            this.Controls.Add(this.ewtxtNombre);
            this.Controls.Add(this.ewnumImporte);
            this.Controls.Add(this.ewlblFactura);
            this.Controls.Add(this.ewlblImporte);
            this.Controls.Add(this.ewlblCliPro);
            this.Name = "frmAsientosFacturaFechaBanco";
            this.Controls.SetChildIndex(this.ewPanelTituloPetiDatos, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.ewlabel1, 0);
            this.Controls.SetChildIndex(this.ewlabel10, 0);
            this.Controls.SetChildIndex(this.txtFecha, 0);
            this.Controls.SetChildIndex(this.txtBanco, 0);
            this.Controls.SetChildIndex(this.ewlblCliPro, 0);
            this.Controls.SetChildIndex(this.ewlblImporte, 0);
            this.Controls.SetChildIndex(this.ewlblFactura, 0);
            this.Controls.SetChildIndex(this.ewnumImporte, 0);
            this.Controls.SetChildIndex(this.ewtxtNombre, 0);
            this.Controls.SetChildIndex(this.ewtxtFactura, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloDatosFactura, 0);
            this.ewPanelTituloPetiDatos.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumImporte)).EndInit();
            this.ewPanelTituloDatosFactura.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
