namespace brinoria.contabilidad.UserControls
{
    partial class DepositoCuentasAutocarteraA1
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        private void InitializeComponent()
        {
            this.panelEjerPreced = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.txtAccionesAnt = new brinoria.objetos.ewnumericupdown();
            this.lblAccionesAnt = new brinoria.objetos.ewlabel();
            this.txtSaldoAnt = new brinoria.objetos.ewnumericupdown();
            this.lblSaldoCierre = new brinoria.objetos.ewlabel();
            this.panelEjerActual = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.mtgConcepto = new brinoria.objetos.UserControls.Mantegrid();
            this.txtAcciones = new brinoria.objetos.ewnumericupdown();
            this.lblAcciones = new brinoria.objetos.ewlabel();
            this.txtSaldo = new brinoria.objetos.ewnumericupdown();
            this.lblSaldo = new brinoria.objetos.ewlabel();
            this.panelEjerPreced._Panel.SuspendLayout();
            this.panelEjerPreced.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtAccionesAnt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSaldoAnt)).BeginInit();
            this.panelEjerActual._Panel.SuspendLayout();
            this.panelEjerActual.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtAcciones)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSaldo)).BeginInit();
            this.SuspendLayout();
            // 
            // panelEjerPreced
            // 
            // 
            // panelEjerPreced._Panel
            // 
            this.panelEjerPreced._Panel.AllowDrop = true;
            this.panelEjerPreced._Panel.Controls.Add(this.txtAccionesAnt);
            this.panelEjerPreced._Panel.Controls.Add(this.lblAccionesAnt);
            this.panelEjerPreced._Panel.Controls.Add(this.txtSaldoAnt);
            this.panelEjerPreced._Panel.Controls.Add(this.lblSaldoCierre);
            this.panelEjerPreced._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEjerPreced._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelEjerPreced._Panel.Location = new System.Drawing.Point(0, 0);
            this.panelEjerPreced._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.panelEjerPreced._Panel.Name = "_Panel";
            this.panelEjerPreced._Panel.Size = new System.Drawing.Size(852, 84);
            this.panelEjerPreced._Panel.TabIndex = 1;
            this.panelEjerPreced._Titulo = "Ejercicio precedente";
            this.panelEjerPreced.AllowDrop = true;
            this.panelEjerPreced.BackColor = System.Drawing.SystemColors.Control;
            this.panelEjerPreced.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelEjerPreced.Location = new System.Drawing.Point(0, 0);
            this.panelEjerPreced.Margin = new System.Windows.Forms.Padding(0);
            this.panelEjerPreced.Name = "panelEjerPreced";
            this.panelEjerPreced.Size = new System.Drawing.Size(852, 84);
            this.panelEjerPreced.TabIndex = 0;
            // 
            // txtAccionesAnt
            // 
            this.txtAccionesAnt._ErrorValidation = false;
            this.txtAccionesAnt._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtAccionesAnt._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtAccionesAnt._ReadOnly = false;
            this.txtAccionesAnt._SelectOnEntry = false;
            this.txtAccionesAnt._Tooltip = "";
            this.txtAccionesAnt.DecimalPlaces = 2;
            this.txtAccionesAnt.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtAccionesAnt.Location = new System.Drawing.Point(231, 58);
            this.txtAccionesAnt.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.txtAccionesAnt.Name = "txtAccionesAnt";
            this.txtAccionesAnt.Size = new System.Drawing.Size(134, 24);
            this.txtAccionesAnt.TabIndex = 3;
            this.txtAccionesAnt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAccionesAnt.ThousandsSeparator = true;
            this.txtAccionesAnt.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // lblAccionesAnt
            // 
            this.lblAccionesAnt.AutoSize = true;
            this.lblAccionesAnt.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblAccionesAnt.Location = new System.Drawing.Point(73, 60);
            this.lblAccionesAnt.Name = "lblAccionesAnt";
            this.lblAccionesAnt.Size = new System.Drawing.Size(152, 17);
            this.lblAccionesAnt.TabIndex = 2;
            this.lblAccionesAnt.Text = "Acciones/participaciones";
            // 
            // txtSaldoAnt
            // 
            this.txtSaldoAnt._ErrorValidation = false;
            this.txtSaldoAnt._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtSaldoAnt._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtSaldoAnt._ReadOnly = false;
            this.txtSaldoAnt._SelectOnEntry = false;
            this.txtSaldoAnt._Tooltip = "";
            this.txtSaldoAnt.DecimalPlaces = 2;
            this.txtSaldoAnt.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSaldoAnt.Location = new System.Drawing.Point(231, 33);
            this.txtSaldoAnt.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.txtSaldoAnt.Minimum = new decimal(new int[] {
            999999999,
            0,
            0,
            -2147483648});
            this.txtSaldoAnt.Name = "txtSaldoAnt";
            this.txtSaldoAnt.Size = new System.Drawing.Size(134, 24);
            this.txtSaldoAnt.TabIndex = 1;
            this.txtSaldoAnt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtSaldoAnt.ThousandsSeparator = true;
            this.txtSaldoAnt.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // lblSaldoCierre
            // 
            this.lblSaldoCierre.AutoSize = true;
            this.lblSaldoCierre.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblSaldoCierre.Location = new System.Drawing.Point(133, 35);
            this.lblSaldoCierre.Name = "lblSaldoCierre";
            this.lblSaldoCierre.Size = new System.Drawing.Size(92, 17);
            this.lblSaldoCierre.TabIndex = 0;
            this.lblSaldoCierre.Text = "Saldo al cierre";
            // 
            // panelEjerActual
            // 
            // 
            // panelEjerActual._Panel
            // 
            this.panelEjerActual._Panel.AllowDrop = true;
            this.panelEjerActual._Panel.Controls.Add(this.mtgConcepto);
            this.panelEjerActual._Panel.Controls.Add(this.txtAcciones);
            this.panelEjerActual._Panel.Controls.Add(this.lblAcciones);
            this.panelEjerActual._Panel.Controls.Add(this.txtSaldo);
            this.panelEjerActual._Panel.Controls.Add(this.lblSaldo);
            this.panelEjerActual._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEjerActual._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelEjerActual._Panel.Location = new System.Drawing.Point(0, 0);
            this.panelEjerActual._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.panelEjerActual._Panel.Name = "_Panel";
            this.panelEjerActual._Panel.Size = new System.Drawing.Size(852, 406);
            this.panelEjerActual._Panel.TabIndex = 1;
            this.panelEjerActual._Titulo = "Ejercicio actual";
            this.panelEjerActual.AllowDrop = true;
            this.panelEjerActual.BackColor = System.Drawing.SystemColors.Control;
            this.panelEjerActual.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelEjerActual.Location = new System.Drawing.Point(0, 86);
            this.panelEjerActual.Margin = new System.Windows.Forms.Padding(0);
            this.panelEjerActual.Name = "panelEjerActual";
            this.panelEjerActual.Size = new System.Drawing.Size(852, 406);
            this.panelEjerActual.TabIndex = 1;
            // 
            // mtgConcepto
            // 
            this.mtgConcepto._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mtgConcepto._Anadir_Text = "Añadir";
            this.mtgConcepto._Anadir_Tooltip = "";
            this.mtgConcepto._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mtgConcepto._Borrar_Text = "Borrar";
            this.mtgConcepto._Borrar_Tooltip = "";
            this.mtgConcepto._CurrentCel = null;
            this.mtgConcepto._Insertar_Text = "Insertar";
            this.mtgConcepto._Insertar_Tooltip = "";
            this.mtgConcepto._InsertarConIntro = true;
            this.mtgConcepto._ManteTRel = null;
            this.mtgConcepto._MostrarBrowMante = false;
            this.mtgConcepto._ReadOnly = false;
            this.mtgConcepto._RecuadroVisible = true;
            this.mtgConcepto._Tactil = false;
            this.mtgConcepto._Texto_Borrar_Registro = "";
            this.mtgConcepto.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mtgConcepto.Location = new System.Drawing.Point(3, 87);
            this.mtgConcepto.Name = "mtgConcepto";
            this.mtgConcepto.Size = new System.Drawing.Size(846, 312);
            this.mtgConcepto.TabIndex = 8;
            // 
            // txtAcciones
            // 
            this.txtAcciones._ErrorValidation = false;
            this.txtAcciones._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtAcciones._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtAcciones._ReadOnly = false;
            this.txtAcciones._SelectOnEntry = false;
            this.txtAcciones._Tooltip = "";
            this.txtAcciones.DecimalPlaces = 2;
            this.txtAcciones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtAcciones.Location = new System.Drawing.Point(231, 58);
            this.txtAcciones.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.txtAcciones.Name = "txtAcciones";
            this.txtAcciones.Size = new System.Drawing.Size(134, 24);
            this.txtAcciones.TabIndex = 7;
            this.txtAcciones.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAcciones.ThousandsSeparator = true;
            this.txtAcciones.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // lblAcciones
            // 
            this.lblAcciones.AutoSize = true;
            this.lblAcciones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblAcciones.Location = new System.Drawing.Point(73, 60);
            this.lblAcciones.Name = "lblAcciones";
            this.lblAcciones.Size = new System.Drawing.Size(152, 17);
            this.lblAcciones.TabIndex = 6;
            this.lblAcciones.Text = "Acciones/participaciones";
            // 
            // txtSaldo
            // 
            this.txtSaldo._ErrorValidation = false;
            this.txtSaldo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtSaldo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtSaldo._ReadOnly = false;
            this.txtSaldo._SelectOnEntry = false;
            this.txtSaldo._Tooltip = "";
            this.txtSaldo.DecimalPlaces = 2;
            this.txtSaldo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSaldo.Location = new System.Drawing.Point(231, 31);
            this.txtSaldo.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.txtSaldo.Minimum = new decimal(new int[] {
            999999999,
            0,
            0,
            -2147483648});
            this.txtSaldo.Name = "txtSaldo";
            this.txtSaldo.Size = new System.Drawing.Size(134, 24);
            this.txtSaldo.TabIndex = 5;
            this.txtSaldo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtSaldo.ThousandsSeparator = true;
            this.txtSaldo.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // lblSaldo
            // 
            this.lblSaldo.AutoSize = true;
            this.lblSaldo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblSaldo.Location = new System.Drawing.Point(133, 33);
            this.lblSaldo.Name = "lblSaldo";
            this.lblSaldo.Size = new System.Drawing.Size(92, 17);
            this.lblSaldo.TabIndex = 4;
            this.lblSaldo.Text = "Saldo al cierre";
            // 
            // DepositoCuentasAutocarteraA1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEjerPreced);
            this.Controls.Add(this.panelEjerActual);
            this.Name = "DepositoCuentasAutocarteraA1";
            this.Size = new System.Drawing.Size(852, 492);
            this.panelEjerPreced._Panel.ResumeLayout(false);
            this.panelEjerPreced._Panel.PerformLayout();
            this.panelEjerPreced.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtAccionesAnt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSaldoAnt)).EndInit();
            this.panelEjerActual._Panel.ResumeLayout(false);
            this.panelEjerActual._Panel.PerformLayout();
            this.panelEjerActual.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtAcciones)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSaldo)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.UserControls.ewPanelTitulo panelEjerPreced;
        private brinoria.objetos.ewlabel lblSaldoCierre;
        private brinoria.objetos.ewnumericupdown txtSaldoAnt;
        private brinoria.objetos.ewnumericupdown txtAccionesAnt;
        private brinoria.objetos.ewlabel lblAccionesAnt;
        private brinoria.objetos.UserControls.ewPanelTitulo panelEjerActual;
        private brinoria.objetos.ewnumericupdown txtAcciones;
        private brinoria.objetos.ewlabel lblAcciones;
        private brinoria.objetos.ewnumericupdown txtSaldo;
        private brinoria.objetos.ewlabel lblSaldo;
        private brinoria.objetos.UserControls.Mantegrid mtgConcepto;
    }
}
