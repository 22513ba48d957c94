using brinoria.objetos;

namespace brinoria.tpv.Forms
{
    partial class frmDescuentoTotal
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewRecuadro1 = new brinoria.objetos.ewRecuadro();
            this.txtImporte = new brinoria.objetos.txtImporte();
            this.lbImporte = new brinoria.objetos.ewlabel();
            this.txtDescuento = new brinoria.objetos.txtImporte();
            this.ewlTipoDescuento = new brinoria.objetos.ewlabel();
            this.txtTotal = new brinoria.objetos.txtImporte();
            this.ewlabel5 = new brinoria.objetos.ewlabel();
            this.btNumerosTactilesDescuento = new brinoria.botones.UserControls.btNumerosTactiles();
            this.ewrbDescuentoTanto = new brinoria.objetos.ewradiobutton();
            this.ewrbDescuentoCantidad = new brinoria.objetos.ewradiobutton();
            this.ewcbNota = new brinoria.objetos.ewcheckbox();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewRecuadro1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtImporte)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescuento)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotal)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(570, 247);
            this.btDocCancelar1.Size = new System.Drawing.Size(120, 44);
            this.btDocCancelar1.TabIndex = 2;
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(171, 375);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(444, 247);
            this.btDocAceptar1.Size = new System.Drawing.Size(120, 44);
            this.btDocAceptar1.TabIndex = 1;
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewRecuadro1
            // 
            this.ewRecuadro1.Controls.Add(this.txtImporte);
            this.ewRecuadro1.Controls.Add(this.lbImporte);
            this.ewRecuadro1.Controls.Add(this.txtDescuento);
            this.ewRecuadro1.Controls.Add(this.ewlTipoDescuento);
            this.ewRecuadro1.Controls.Add(this.txtTotal);
            this.ewRecuadro1.Controls.Add(this.ewlabel5);
            this.ewRecuadro1.Controls.Add(this.btNumerosTactilesDescuento);
            this.ewRecuadro1.Controls.Add(this.ewrbDescuentoTanto);
            this.ewRecuadro1.Controls.Add(this.ewrbDescuentoCantidad);
            this.ewRecuadro1.Font = new System.Drawing.Font("Arial", 8.25F);
            this.ewRecuadro1.Location = new System.Drawing.Point(14, 12);
            this.ewRecuadro1.Name = "ewRecuadro1";
            this.ewRecuadro1.Size = new System.Drawing.Size(676, 220);
            this.ewRecuadro1.TabIndex = 0;
            this.ewRecuadro1.TabStop = false;
            // 
            // txtImporte
            // 
            this.txtImporte._Divisa = "";
            this.txtImporte._SelectOnEntry = false;
            this.txtImporte.BackColor = System.Drawing.SystemColors.Window;
            this.txtImporte.Font = new System.Drawing.Font("Microsoft Sans Serif", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtImporte.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtImporte.Increment = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtImporte.Location = new System.Drawing.Point(283, 20);
            this.txtImporte.Name = "txtImporte";
            this.txtImporte.ReadOnly = true;
            this.txtImporte.Size = new System.Drawing.Size(144, 33);
            this.txtImporte.TabIndex = 9;
            this.txtImporte.TabStop = false;
            this.txtImporte.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // lbImporte
            // 
            this.lbImporte.AutoSize = true;
            this.lbImporte.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.lbImporte.Location = new System.Drawing.Point(14, 26);
            this.lbImporte.Name = "lbImporte";
            this.lbImporte.Size = new System.Drawing.Size(73, 24);
            this.lbImporte.TabIndex = 8;
            this.lbImporte.Text = "Importe";
            // 
            // txtDescuento
            // 
            this.txtDescuento._Divisa = "";
            this.txtDescuento._SelectOnEntry = false;
            this.txtDescuento.BackColor = System.Drawing.SystemColors.Window;
            this.txtDescuento.Font = new System.Drawing.Font("Microsoft Sans Serif", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDescuento.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtDescuento.Location = new System.Drawing.Point(283, 72);
            this.txtDescuento.Name = "txtDescuento";
            this.txtDescuento.Size = new System.Drawing.Size(144, 33);
            this.txtDescuento.TabIndex = 3;
            this.txtDescuento.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtDescuento.ValueChanged += new System.EventHandler(this.txtDescuento_ValueChanged);
            // 
            // ewlTipoDescuento
            // 
            this.ewlTipoDescuento.AutoSize = true;
            this.ewlTipoDescuento.Font = new System.Drawing.Font("Arial", 14F);
            this.ewlTipoDescuento.Location = new System.Drawing.Point(14, 78);
            this.ewlTipoDescuento.Name = "ewlTipoDescuento";
            this.ewlTipoDescuento.Size = new System.Drawing.Size(102, 22);
            this.ewlTipoDescuento.TabIndex = 2;
            this.ewlTipoDescuento.Text = "Descuento";
            // 
            // txtTotal
            // 
            this.txtTotal._Divisa = "";
            this.txtTotal._SelectOnEntry = false;
            this.txtTotal.BackColor = System.Drawing.SystemColors.Window;
            this.txtTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotal.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtTotal.Increment = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtTotal.Location = new System.Drawing.Point(283, 124);
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.ReadOnly = true;
            this.txtTotal.Size = new System.Drawing.Size(144, 33);
            this.txtTotal.TabIndex = 1;
            this.txtTotal.TabStop = false;
            this.txtTotal.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlabel5
            // 
            this.ewlabel5.AutoSize = true;
            this.ewlabel5.Font = new System.Drawing.Font("Arial", 14F);
            this.ewlabel5.Location = new System.Drawing.Point(14, 130);
            this.ewlabel5.Name = "ewlabel5";
            this.ewlabel5.Size = new System.Drawing.Size(150, 22);
            this.ewlabel5.TabIndex = 0;
            this.ewlabel5.Text = "Total documento";
            // 
            // btNumerosTactilesDescuento
            // 
            this.btNumerosTactilesDescuento._BotoIntro = false;
            this.btNumerosTactilesDescuento._BotonsNumeric = true;
            this.btNumerosTactilesDescuento._Decimals = ((byte)(2));
            this.btNumerosTactilesDescuento._MaxLenght = ((short)(10));
            this.btNumerosTactilesDescuento._Numero = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.btNumerosTactilesDescuento._otxtBox = null;
            this.btNumerosTactilesDescuento._SelectOnEntry = true;
            this.btNumerosTactilesDescuento.Location = new System.Drawing.Point(470, 15);
            this.btNumerosTactilesDescuento.Name = "btNumerosTactilesDescuento";
            this.btNumerosTactilesDescuento.Size = new System.Drawing.Size(200, 200);
            this.btNumerosTactilesDescuento.TabIndex = 7;
            // 
            // ewrbDescuentoTanto
            // 
            this.ewrbDescuentoTanto.AutoSize = true;
            this.ewrbDescuentoTanto.Font = new System.Drawing.Font("Arial", 14F);
            this.ewrbDescuentoTanto.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewrbDescuentoTanto.Location = new System.Drawing.Point(283, 172);
            this.ewrbDescuentoTanto.Name = "ewrbDescuentoTanto";
            this.ewrbDescuentoTanto.Size = new System.Drawing.Size(175, 26);
            this.ewrbDescuentoTanto.TabIndex = 5;
            this.ewrbDescuentoTanto.TabStop = true;
            this.ewrbDescuentoTanto.Text = "Descuento por %";
            this.ewrbDescuentoTanto.UseVisualStyleBackColor = true;
            this.ewrbDescuentoTanto.CheckedChanged += new System.EventHandler(this.ewrbDescuentoCantidad_CheckedChanged);
            // 
            // ewrbDescuentoCantidad
            // 
            this.ewrbDescuentoCantidad.AutoSize = true;
            this.ewrbDescuentoCantidad.Font = new System.Drawing.Font("Arial", 14F);
            this.ewrbDescuentoCantidad.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewrbDescuentoCantidad.Location = new System.Drawing.Point(18, 172);
            this.ewrbDescuentoCantidad.Name = "ewrbDescuentoCantidad";
            this.ewrbDescuentoCantidad.Size = new System.Drawing.Size(229, 26);
            this.ewrbDescuentoCantidad.TabIndex = 4;
            this.ewrbDescuentoCantidad.TabStop = true;
            this.ewrbDescuentoCantidad.Text = "Descuento por cantidad";
            this.ewrbDescuentoCantidad.UseVisualStyleBackColor = true;
            this.ewrbDescuentoCantidad.CheckedChanged += new System.EventHandler(this.ewrbDescuentoCantidad_CheckedChanged);
            // 
            // ewcbNota
            // 
            this.ewcbNota._GuardarEnSettings = false;
            this.ewcbNota._OpcionConfiguracion = "";
            this.ewcbNota.AutoSize = true;
            this.ewcbNota.Font = new System.Drawing.Font("Arial", 14F);
            this.ewcbNota.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcbNota.Location = new System.Drawing.Point(13, 252);
            this.ewcbNota.Name = "ewcbNota";
            this.ewcbNota.Size = new System.Drawing.Size(243, 26);
            this.ewcbNota.TabIndex = 7;
            this.ewcbNota.Text = "Añadir nota al documento";
            this.ewcbNota.UseVisualStyleBackColor = true;
            this.ewcbNota.CheckedChanged += new System.EventHandler(this.ewcbNota_CheckedChanged);
            // 
            // frmDescuentoTotal
            // 
            this.ClientSize = new System.Drawing.Size(703, 306);
            this.Controls.Add(this.ewcbNota);
            this.Controls.Add(this.ewRecuadro1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmDescuentoTotal";
            this.Text = "Descuento total";
            this.Shown += new System.EventHandler(this.frmDescuentoTotal_Shown);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.ewRecuadro1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.ewcbNota, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtImporte)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescuento)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotal)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private ewRecuadro ewRecuadro1;
        private ewlabel ewlTipoDescuento;
        private txtImporte txtTotal;
        private ewlabel ewlabel5;
        private ewradiobutton ewrbDescuentoCantidad;
        private ewcheckbox ewcbNota;
        private ewradiobutton ewrbDescuentoTanto;
        private txtImporte txtDescuento;
        private brinoria.botones.UserControls.btNumerosTactiles btNumerosTactilesDescuento;
        private ewlabel lbImporte;
        private txtImporte txtImporte;
    }
}
