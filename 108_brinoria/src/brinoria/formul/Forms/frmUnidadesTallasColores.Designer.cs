namespace brinoria.formul.Forms
{
    partial class frmUnidadesTallasColores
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

        #region Código generado por el Diseñador de Windows Forms

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUnidadesTallasColores));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.lbTotal = new brinoria.objetos.ewlabel();
            this.txtTotal = new brinoria.objetos.ewtextbox();
            this.gridTyC = new brinoria.objetos.ewgrid();
            this.ewRecuadro1 = new brinoria.objetos.ewRecuadro();
            this.btNumerosTactiles = new brinoria.botones.UserControls.btNumerosTactiles();
            this.chkPrecio = new brinoria.objetos.ewcheckbox();
            this.chkDto1 = new brinoria.objetos.ewcheckbox();
            this.chkDto2 = new brinoria.objetos.ewcheckbox();
            this.txtDto1 = new brinoria.objetos.ewnumericupdown();
            this.txtDto2 = new brinoria.objetos.ewnumericupdown();
            this.lblPrecio = new brinoria.objetos.ewlabel();
            this.lblDto1 = new brinoria.objetos.ewlabel();
            this.lblDto2 = new brinoria.objetos.ewlabel();
            this.txtPrecio = new brinoria.txtbox.ewTxtPrecio();
            this.ewArtículo = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTyC)).BeginInit();
            this.ewRecuadro1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDto1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDto2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrecio)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(607, 300);
            this.btDocCancelar1.Size = new System.Drawing.Size(120, 44);
            this.btDocCancelar1.TabIndex = 6;
            this.btDocCancelar1.Click += new System.EventHandler(this.BtDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(167, 412);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(482, 300);
            this.btDocAceptar1.Size = new System.Drawing.Size(120, 44);
            this.btDocAceptar1.TabIndex = 5;
            // 
            // lbTotal
            // 
            this.lbTotal._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lbTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbTotal.AutoSize = true;
            this.lbTotal.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lbTotal.Location = new System.Drawing.Point(2, 288);
            this.lbTotal.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbTotal.Name = "lbTotal";
            this.lbTotal.Size = new System.Drawing.Size(99, 19);
            this.lbTotal.TabIndex = 0;
            this.lbTotal.Text = "Total Unidades";
            // 
            // txtTotal
            // 
            this.txtTotal._CanChangeStyle = false;
            this.txtTotal._ErrorValidation = false;
            this.txtTotal._NoMostrarTecladoTactil = false;
            this.txtTotal._PasswordChar = '\0';
            this.txtTotal._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtTotal._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtTotal._SoloNumeros = false;
            this.txtTotal._Tactil_Teclat_Numeric = false;
            this.txtTotal._Tooltip = "";
            this.txtTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtTotal.BackColor = System.Drawing.Color.Beige;
            this.txtTotal.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.txtTotal.Location = new System.Drawing.Point(6, 313);
            this.txtTotal.Margin = new System.Windows.Forms.Padding(2);
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.ReadOnly = true;
            this.txtTotal.Size = new System.Drawing.Size(101, 22);
            this.txtTotal.TabIndex = 1;
            this.txtTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // gridTyC
            // 
            this.gridTyC._BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridTyC.AllowUserToAddRows = false;
            this.gridTyC.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridTyC.BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridTyC.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridTyC.DefaultCellStyle = dataGridViewCellStyle1;
            this.gridTyC.EnableHeadersVisualStyles = false;
            this.gridTyC.Font = new System.Drawing.Font("Arial", 9.5F);
            this.gridTyC.Location = new System.Drawing.Point(7, 40);
            this.gridTyC.Margin = new System.Windows.Forms.Padding(2);
            this.gridTyC.Name = "gridTyC";
            this.gridTyC.RowHeadersVisible = false;
            this.gridTyC.RowTemplate.Height = 24;
            this.gridTyC.Size = new System.Drawing.Size(451, 233);
            this.gridTyC.TabIndex = 0;
            // 
            // ewRecuadro1
            // 
            this.ewRecuadro1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewRecuadro1.Controls.Add(this.ewArtículo);
            this.ewRecuadro1.Controls.Add(this.gridTyC);
            this.ewRecuadro1.Controls.Add(this.btNumerosTactiles);
            this.ewRecuadro1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewRecuadro1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewRecuadro1.Location = new System.Drawing.Point(6, 0);
            this.ewRecuadro1.Margin = new System.Windows.Forms.Padding(2);
            this.ewRecuadro1.Name = "ewRecuadro1";
            this.ewRecuadro1.Padding = new System.Windows.Forms.Padding(2);
            this.ewRecuadro1.Size = new System.Drawing.Size(721, 284);
            this.ewRecuadro1.TabIndex = 0;
            this.ewRecuadro1.TabStop = false;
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
            this.btNumerosTactiles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btNumerosTactiles.Font = new System.Drawing.Font("Arial", 8.25F);
            this.btNumerosTactiles.Location = new System.Drawing.Point(465, 40);
            this.btNumerosTactiles.Name = "btNumerosTactiles";
            this.btNumerosTactiles.Size = new System.Drawing.Size(248, 240);
            this.btNumerosTactiles.TabIndex = 1;
            // 
            // chkPrecio
            // 
            this.chkPrecio._GuardarEnSettings = false;
            this.chkPrecio._OpcionConfiguracion = "";
            this.chkPrecio._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chkPrecio._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chkPrecio.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkPrecio.AutoSize = true;
            this.chkPrecio.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.chkPrecio.Location = new System.Drawing.Point(118, 292);
            this.chkPrecio.Name = "chkPrecio";
            this.chkPrecio.Size = new System.Drawing.Size(15, 14);
            this.chkPrecio.TabIndex = 8;
            this.chkPrecio.UseVisualStyleBackColor = true;
            // 
            // chkDto1
            // 
            this.chkDto1._GuardarEnSettings = false;
            this.chkDto1._OpcionConfiguracion = "";
            this.chkDto1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chkDto1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chkDto1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkDto1.AutoSize = true;
            this.chkDto1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.chkDto1.Location = new System.Drawing.Point(212, 292);
            this.chkDto1.Name = "chkDto1";
            this.chkDto1.Size = new System.Drawing.Size(15, 14);
            this.chkDto1.TabIndex = 9;
            this.chkDto1.UseVisualStyleBackColor = true;
            // 
            // chkDto2
            // 
            this.chkDto2._GuardarEnSettings = false;
            this.chkDto2._OpcionConfiguracion = "";
            this.chkDto2._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chkDto2._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chkDto2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkDto2.AutoSize = true;
            this.chkDto2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.chkDto2.Location = new System.Drawing.Point(291, 292);
            this.chkDto2.Name = "chkDto2";
            this.chkDto2.Size = new System.Drawing.Size(15, 14);
            this.chkDto2.TabIndex = 10;
            this.chkDto2.UseVisualStyleBackColor = true;
            // 
            // txtDto1
            // 
            this.txtDto1._ErrorValidation = false;
            this.txtDto1._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtDto1._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtDto1._ReadOnly = false;
            this.txtDto1._SelectOnEntry = false;
            this.txtDto1._Tooltip = "";
            this.txtDto1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtDto1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDto1.Location = new System.Drawing.Point(205, 313);
            this.txtDto1.Name = "txtDto1";
            this.txtDto1.Size = new System.Drawing.Size(76, 22);
            this.txtDto1.TabIndex = 3;
            this.txtDto1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtDto1.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtDto1.ValueChanged += new System.EventHandler(this.TxtDto1_ValueChanged);
            // 
            // txtDto2
            // 
            this.txtDto2._ErrorValidation = false;
            this.txtDto2._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtDto2._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtDto2._ReadOnly = false;
            this.txtDto2._SelectOnEntry = false;
            this.txtDto2._Tooltip = "";
            this.txtDto2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtDto2.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDto2.Location = new System.Drawing.Point(285, 313);
            this.txtDto2.Name = "txtDto2";
            this.txtDto2.Size = new System.Drawing.Size(76, 22);
            this.txtDto2.TabIndex = 4;
            this.txtDto2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtDto2.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // lblPrecio
            // 
            this.lblPrecio._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblPrecio.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblPrecio.AutoSize = true;
            this.lblPrecio.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lblPrecio.Location = new System.Drawing.Point(133, 288);
            this.lblPrecio.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblPrecio.Name = "lblPrecio";
            this.lblPrecio.Size = new System.Drawing.Size(46, 19);
            this.lblPrecio.TabIndex = 16;
            this.lblPrecio.Text = "Precio";
            // 
            // lblDto1
            // 
            this.lblDto1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblDto1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblDto1.AutoSize = true;
            this.lblDto1.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lblDto1.Location = new System.Drawing.Point(228, 288);
            this.lblDto1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblDto1.Name = "lblDto1";
            this.lblDto1.Size = new System.Drawing.Size(40, 19);
            this.lblDto1.TabIndex = 17;
            this.lblDto1.Text = "Dto1";
            // 
            // lblDto2
            // 
            this.lblDto2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblDto2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblDto2.AutoSize = true;
            this.lblDto2.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lblDto2.Location = new System.Drawing.Point(309, 288);
            this.lblDto2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblDto2.Name = "lblDto2";
            this.lblDto2.Size = new System.Drawing.Size(40, 19);
            this.lblDto2.TabIndex = 18;
            this.lblDto2.Text = "Dto2";
            // 
            // txtPrecio
            // 
            this.txtPrecio._Divisa = "";
            this.txtPrecio._ErrorValidation = false;
            this.txtPrecio._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtPrecio._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtPrecio._ReadOnly = false;
            this.txtPrecio._SelectOnEntry = false;
            this.txtPrecio._Tooltip = "";
            this.txtPrecio.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtPrecio.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.txtPrecio.Location = new System.Drawing.Point(111, 313);
            this.txtPrecio.Maximum = new decimal(new int[] {
            1410065407,
            2,
            0,
            0});
            this.txtPrecio.Minimum = new decimal(new int[] {
            1410065407,
            2,
            0,
            -2147483648});
            this.txtPrecio.Name = "txtPrecio";
            this.txtPrecio.Size = new System.Drawing.Size(89, 22);
            this.txtPrecio.TabIndex = 2;
            this.txtPrecio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPrecio.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewArtículo
            // 
            this.ewArtículo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewArtículo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewArtículo.AutoSize = true;
            this.ewArtículo.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.ewArtículo.Location = new System.Drawing.Point(11, 16);
            this.ewArtículo.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ewArtículo.Name = "ewArtículo";
            this.ewArtículo.Size = new System.Drawing.Size(56, 19);
            this.ewArtículo.TabIndex = 5;
            this.ewArtículo.Text = "Artículo";
            // 
            // frmUnidadesTallasColores
            // 
            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearAccesoDirecto = false;
            this._MostrarGestionAccesos = false;
            this._Pantalla = "COLTAL";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(733, 348);
            this.Controls.Add(this.txtPrecio);
            this.Controls.Add(this.lblDto2);
            this.Controls.Add(this.lblDto1);
            this.Controls.Add(this.lblPrecio);
            this.Controls.Add(this.txtDto2);
            this.Controls.Add(this.txtDto1);
            this.Controls.Add(this.chkDto2);
            this.Controls.Add(this.chkDto1);
            this.Controls.Add(this.chkPrecio);
            this.Controls.Add(this.txtTotal);
            this.Controls.Add(this.lbTotal);
            this.Controls.Add(this.ewRecuadro1);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MinimumSize = new System.Drawing.Size(560, 340);
            this.Name = "frmUnidadesTallasColores";
            this.Text = "Introducción de unidades por tallas y colores";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.ewRecuadro1, 0);
            this.Controls.SetChildIndex(this.lbTotal, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.txtTotal, 0);
            this.Controls.SetChildIndex(this.chkPrecio, 0);
            this.Controls.SetChildIndex(this.chkDto1, 0);
            this.Controls.SetChildIndex(this.chkDto2, 0);
            this.Controls.SetChildIndex(this.txtDto1, 0);
            this.Controls.SetChildIndex(this.txtDto2, 0);
            this.Controls.SetChildIndex(this.lblPrecio, 0);
            this.Controls.SetChildIndex(this.lblDto1, 0);
            this.Controls.SetChildIndex(this.lblDto2, 0);
            this.Controls.SetChildIndex(this.txtPrecio, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTyC)).EndInit();
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDto1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDto2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrecio)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private brinoria.objetos.ewlabel lbTotal;
        private brinoria.objetos.ewtextbox txtTotal;
        private brinoria.objetos.ewgrid gridTyC;
        private brinoria.objetos.ewRecuadro ewRecuadro1;
        private brinoria.botones.UserControls.btNumerosTactiles btNumerosTactiles;
        private brinoria.objetos.ewcheckbox chkPrecio;
        private brinoria.objetos.ewcheckbox chkDto1;
        private brinoria.objetos.ewcheckbox chkDto2;
        private brinoria.objetos.ewnumericupdown txtDto1;
        private brinoria.objetos.ewnumericupdown txtDto2;
        private brinoria.objetos.ewlabel lblPrecio;
        private brinoria.objetos.ewlabel lblDto1;
        private brinoria.objetos.ewlabel lblDto2;
        private brinoria.txtbox.ewTxtPrecio txtPrecio;
        private brinoria.objetos.ewlabel ewArtículo;
    }
}
