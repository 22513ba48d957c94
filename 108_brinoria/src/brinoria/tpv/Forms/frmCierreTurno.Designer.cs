namespace brinoria.tpv.Forms
{
    partial class frmCierreTurno
    {
        /// <summary>
        /// Descripción de las variables de diseño del formulario.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Libera los recursos utilizados.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Requerido por el diseñador de Windows Forms.
        /// No se puede modificar
        /// este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewRecuadro1 = new brinoria.objetos.ewRecuadro();
            this.ewLabelSimboloTecleado = new brinoria.objetos.ewlabel();
            this.ewLabelSimboloRetirado = new brinoria.objetos.ewlabel();
            this.ewLabelSimboloReposicion = new brinoria.objetos.ewlabel();
            this.txtTecleado = new brinoria.objetos.txtImporte();
            this.txtRetirado = new brinoria.objetos.txtImporte();
            this.btNumerosTactiles1 = new brinoria.botones.UserControls.btNumerosTactiles();
            this.txtRepEnCaja = new brinoria.objetos.txtImporte();
            this.chkImprimirArqueo = new brinoria.objetos.ewcheckbox();
            this.lblImporteTecleado = new brinoria.objetos.ewlabel();
            this.lblImporteRetirado = new brinoria.objetos.ewlabel();
            this.lblReposicion = new brinoria.objetos.ewlabel();
            this.ewAvisoAparcado = new brinoria.tpv.UserControls.ewAvisoAparcado();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewRecuadro1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTecleado)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRetirado)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRepEnCaja)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(530, 287);
            this.btDocCancelar1.Size = new System.Drawing.Size(120, 44);
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(167, 364);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(393, 287);
            this.btDocAceptar1.Size = new System.Drawing.Size(120, 44);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewRecuadro1
            // 
            this.ewRecuadro1.Controls.Add(this.ewLabelSimboloTecleado);
            this.ewRecuadro1.Controls.Add(this.ewLabelSimboloRetirado);
            this.ewRecuadro1.Controls.Add(this.ewLabelSimboloReposicion);
            this.ewRecuadro1.Controls.Add(this.txtTecleado);
            this.ewRecuadro1.Controls.Add(this.txtRetirado);
            this.ewRecuadro1.Controls.Add(this.btNumerosTactiles1);
            this.ewRecuadro1.Controls.Add(this.txtRepEnCaja);
            this.ewRecuadro1.Controls.Add(this.chkImprimirArqueo);
            this.ewRecuadro1.Controls.Add(this.lblImporteTecleado);
            this.ewRecuadro1.Controls.Add(this.lblImporteRetirado);
            this.ewRecuadro1.Controls.Add(this.lblReposicion);
            this.ewRecuadro1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewRecuadro1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewRecuadro1.Location = new System.Drawing.Point(12, 10);
            this.ewRecuadro1.Name = "ewRecuadro1";
            this.ewRecuadro1.Size = new System.Drawing.Size(638, 266);
            this.ewRecuadro1.TabIndex = 0;
            this.ewRecuadro1.TabStop = false;
            // 
            // ewLabelSimboloTecleado
            // 
            this.ewLabelSimboloTecleado.AutoSize = true;
            this.ewLabelSimboloTecleado.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.ewLabelSimboloTecleado.Location = new System.Drawing.Point(370, 149);
            this.ewLabelSimboloTecleado.Name = "ewLabelSimboloTecleado";
            this.ewLabelSimboloTecleado.Size = new System.Drawing.Size(20, 24);
            this.ewLabelSimboloTecleado.TabIndex = 10;
            this.ewLabelSimboloTecleado.Text = "€";
            // 
            // ewLabelSimboloRetirado
            // 
            this.ewLabelSimboloRetirado.AutoSize = true;
            this.ewLabelSimboloRetirado.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.ewLabelSimboloRetirado.Location = new System.Drawing.Point(370, 94);
            this.ewLabelSimboloRetirado.Name = "ewLabelSimboloRetirado";
            this.ewLabelSimboloRetirado.Size = new System.Drawing.Size(20, 24);
            this.ewLabelSimboloRetirado.TabIndex = 9;
            this.ewLabelSimboloRetirado.Text = "€";
            // 
            // ewLabelSimboloReposicion
            // 
            this.ewLabelSimboloReposicion.AutoSize = true;
            this.ewLabelSimboloReposicion.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.ewLabelSimboloReposicion.Location = new System.Drawing.Point(370, 38);
            this.ewLabelSimboloReposicion.Name = "ewLabelSimboloReposicion";
            this.ewLabelSimboloReposicion.Size = new System.Drawing.Size(20, 24);
            this.ewLabelSimboloReposicion.TabIndex = 8;
            this.ewLabelSimboloReposicion.Text = "€";
            // 
            // txtTecleado
            // 
            this.txtTecleado._Divisa = "";
            this.txtTecleado._ReadOnly = false;
            this.txtTecleado._SelectOnEntry = false;
            this.txtTecleado._Tooltip = "";
            this.txtTecleado.Font = new System.Drawing.Font("Microsoft Sans Serif", 17F);
            this.txtTecleado.Location = new System.Drawing.Point(250, 145);
            this.txtTecleado.Name = "txtTecleado";
            this.txtTecleado.Size = new System.Drawing.Size(114, 33);
            this.txtTecleado.TabIndex = 2;
            this.txtTecleado.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTecleado.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtTecleado.Enter += new System.EventHandler(this.txtTecleado_Enter);
            // 
            // txtRetirado
            // 
            this.txtRetirado._Divisa = "";
            this.txtRetirado._ReadOnly = false;
            this.txtRetirado._SelectOnEntry = false;
            this.txtRetirado._Tooltip = "";
            this.txtRetirado.Font = new System.Drawing.Font("Microsoft Sans Serif", 17F);
            this.txtRetirado.Location = new System.Drawing.Point(250, 90);
            this.txtRetirado.Name = "txtRetirado";
            this.txtRetirado.Size = new System.Drawing.Size(114, 33);
            this.txtRetirado.TabIndex = 1;
            this.txtRetirado.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtRetirado.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtRetirado.ValueChanged += new System.EventHandler(this.txtRetirado_ValueChanged);
            this.txtRetirado.Enter += new System.EventHandler(this.txtRetirado_Enter);
            // 
            // btNumerosTactiles1
            // 
            this.btNumerosTactiles1._BotoIntro = false;
            this.btNumerosTactiles1._BotonsNumeric = true;
            this.btNumerosTactiles1._Decimals = 2;
            this.btNumerosTactiles1._MaxLenght = 10;
            this.btNumerosTactiles1._Numero = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.btNumerosTactiles1._otxtBox = null;
            this.btNumerosTactiles1._SelectOnEntry = true;
            this.btNumerosTactiles1.Location = new System.Drawing.Point(435, 34);
            this.btNumerosTactiles1.Name = "btNumerosTactiles1";
            this.btNumerosTactiles1.Size = new System.Drawing.Size(198, 203);
            this.btNumerosTactiles1.TabIndex = 3;
            this.btNumerosTactiles1.TabStop = false;
            // 
            // txtRepEnCaja
            // 
            this.txtRepEnCaja._Divisa = "";
            this.txtRepEnCaja._ReadOnly = false;
            this.txtRepEnCaja._SelectOnEntry = false;
            this.txtRepEnCaja._Tooltip = "";
            this.txtRepEnCaja.Font = new System.Drawing.Font("Microsoft Sans Serif", 17F);
            this.txtRepEnCaja.Location = new System.Drawing.Point(250, 34);
            this.txtRepEnCaja.Name = "txtRepEnCaja";
            this.txtRepEnCaja.Size = new System.Drawing.Size(114, 33);
            this.txtRepEnCaja.TabIndex = 0;
            this.txtRepEnCaja.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtRepEnCaja.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtRepEnCaja.ValueChanged += new System.EventHandler(this.txtRepEnCaja_ValueChanged);
            this.txtRepEnCaja.Enter += new System.EventHandler(this.txtRepEnCaja_Enter);
            // 
            // chkImprimirArqueo
            // 
            this.chkImprimirArqueo._GuardarEnSettings = false;
            this.chkImprimirArqueo._OpcionConfiguracion = "";
            this.chkImprimirArqueo.AutoSize = true;
            this.chkImprimirArqueo.Checked = true;
            this.chkImprimirArqueo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkImprimirArqueo.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.chkImprimirArqueo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkImprimirArqueo.Location = new System.Drawing.Point(26, 209);
            this.chkImprimirArqueo.Name = "chkImprimirArqueo";
            this.chkImprimirArqueo.Size = new System.Drawing.Size(227, 28);
            this.chkImprimirArqueo.TabIndex = 7;
            this.chkImprimirArqueo.Text = "Imprimir arqueo de caja";
            this.chkImprimirArqueo.UseVisualStyleBackColor = true;
            // 
            // lblImporteTecleado
            // 
            this.lblImporteTecleado.AutoSize = true;
            this.lblImporteTecleado.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.lblImporteTecleado.Location = new System.Drawing.Point(26, 149);
            this.lblImporteTecleado.Name = "lblImporteTecleado";
            this.lblImporteTecleado.Size = new System.Drawing.Size(155, 24);
            this.lblImporteTecleado.TabIndex = 5;
            this.lblImporteTecleado.Text = "Importe tecleado:";
            // 
            // lblImporteRetirado
            // 
            this.lblImporteRetirado.AutoSize = true;
            this.lblImporteRetirado.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.lblImporteRetirado.Location = new System.Drawing.Point(26, 94);
            this.lblImporteRetirado.Name = "lblImporteRetirado";
            this.lblImporteRetirado.Size = new System.Drawing.Size(146, 24);
            this.lblImporteRetirado.TabIndex = 3;
            this.lblImporteRetirado.Text = "Importe retirado:";
            // 
            // lblReposicion
            // 
            this.lblReposicion.AutoSize = true;
            this.lblReposicion.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.lblReposicion.Location = new System.Drawing.Point(26, 38);
            this.lblReposicion.Name = "lblReposicion";
            this.lblReposicion.Size = new System.Drawing.Size(176, 24);
            this.lblReposicion.TabIndex = 0;
            this.lblReposicion.Text = "Reposición en caja:";
            // 
            // ewAvisoAparcado
            // 
            this.ewAvisoAparcado._Aviso = false;
            this.ewAvisoAparcado._CajaActiva = "";
            this.ewAvisoAparcado._Fecha = new System.DateTime(2015, 6, 5, 0, 0, 0, 0);
            this.ewAvisoAparcado._PermitirClick = true;
            this.ewAvisoAparcado.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ewAvisoAparcado.Location = new System.Drawing.Point(14, 295);
            this.ewAvisoAparcado.Margin = new System.Windows.Forms.Padding(4);
            this.ewAvisoAparcado.Name = "ewAvisoAparcado";
            this.ewAvisoAparcado.Padding = new System.Windows.Forms.Padding(4);
            this.ewAvisoAparcado.Size = new System.Drawing.Size(148, 28);
            this.ewAvisoAparcado.TabIndex = 17;
            this.ewAvisoAparcado.Visible = false;
            // 
            // _Pantalla
            // 
            this._Pantalla = "C_TURNO";
            // 
            // frmCierreTurno
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(661, 340);
            this.Controls.Add(this.ewAvisoAparcado);
            this.Controls.Add(this.ewRecuadro1);
            this.Name = "frmCierreTurno";
            this.Text = "Cierre de turno o caja";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewRecuadro1, 0);
            this.Controls.SetChildIndex(this.ewAvisoAparcado, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTecleado)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRetirado)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRepEnCaja)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
