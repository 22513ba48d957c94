namespace brinoria.docscompra.Forms
{
    #pragma warning disable CS1591
    partial class frmRepartoGastosAdicionales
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRepartoGastosAdicionales));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewtxtReferencia = new brinoria.objetos.ewtextbox();
            this.ewlabelDiferencia = new brinoria.objetos.ewlabel();
            this.ewtxtTotalReparto = new brinoria.objetos.ewtextbox();
            this.ewlabelTotalReparto = new brinoria.objetos.ewlabel();
            this.ewtxtTotalGastos = new brinoria.objetos.ewtextbox();
            this.ewlabelTotalGastos = new brinoria.objetos.ewlabel();
            this.ewbtRepartirGastos = new brinoria.objetos.ewbutton();
            this.ewPanelTituloGastosAdicionales = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.txtProveedor = new brinoria.txtbox.UserControls.txtProveed();
            this.ewLblFactura = new brinoria.objetos.ewlabel();
            this.ewTxtFactura = new brinoria.objetos.ewtextbox();
            this.ewlabelProveedor = new brinoria.objetos.ewlabel();
            this.ewGridReparto = new brinoria.objetos.ewgrid();
            this.ewlblDivisa1 = new brinoria.objetos.ewlabel();
            this.ewlblDivisa2 = new brinoria.objetos.ewlabel();
            this.ewFlowLayoutPanel1 = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewlblDivisa3 = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelTituloGastosAdicionales.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewGridReparto)).BeginInit();
            this.ewFlowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(879, 631);
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(12, 184);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(753, 631);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewtxtReferencia
            // 
            this.ewtxtReferencia._CanChangeStyle = false;
            this.ewtxtReferencia._NoMostrarTecladoTactil = false;
            this.ewtxtReferencia._PasswordChar = ((char)(0));
            this.ewtxtReferencia._SoloNumeros = false;
            this.ewtxtReferencia._Tactil_Teclat_Numeric = false;
            this.ewtxtReferencia.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtxtReferencia.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtReferencia.Location = new System.Drawing.Point(141, 3);
            this.ewtxtReferencia.Multiline = true;
            this.ewtxtReferencia.Name = "ewtxtReferencia";
            this.ewtxtReferencia.ReadOnly = true;
            this.ewtxtReferencia.Size = new System.Drawing.Size(182, 24);
            this.ewtxtReferencia.TabIndex = 80;
            this.ewtxtReferencia.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewlabelDiferencia
            // 
            this.ewlabelDiferencia.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.ewlabelDiferencia.AutoSize = true;
            this.ewlabelDiferencia.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabelDiferencia.Location = new System.Drawing.Point(62, 6);
            this.ewlabelDiferencia.Name = "ewlabelDiferencia";
            this.ewlabelDiferencia.Size = new System.Drawing.Size(73, 17);
            this.ewlabelDiferencia.TabIndex = 79;
            this.ewlabelDiferencia.Text = "Diferencia :";
            // 
            // ewtxtTotalReparto
            // 
            this.ewtxtTotalReparto._CanChangeStyle = false;
            this.ewtxtTotalReparto._NoMostrarTecladoTactil = false;
            this.ewtxtTotalReparto._PasswordChar = ((char)(0));
            this.ewtxtTotalReparto._SoloNumeros = false;
            this.ewtxtTotalReparto._Tactil_Teclat_Numeric = false;
            this.ewtxtTotalReparto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtxtTotalReparto.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtTotalReparto.Location = new System.Drawing.Point(437, 104);
            this.ewtxtTotalReparto.Multiline = true;
            this.ewtxtTotalReparto.Name = "ewtxtTotalReparto";
            this.ewtxtTotalReparto.ReadOnly = true;
            this.ewtxtTotalReparto.Size = new System.Drawing.Size(182, 24);
            this.ewtxtTotalReparto.TabIndex = 78;
            this.ewtxtTotalReparto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewlabelTotalReparto
            // 
            this.ewlabelTotalReparto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlabelTotalReparto.AutoSize = true;
            this.ewlabelTotalReparto.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabelTotalReparto.Location = new System.Drawing.Point(346, 108);
            this.ewlabelTotalReparto.Name = "ewlabelTotalReparto";
            this.ewlabelTotalReparto.Size = new System.Drawing.Size(88, 17);
            this.ewlabelTotalReparto.TabIndex = 77;
            this.ewlabelTotalReparto.Text = "Total reparto:";
            // 
            // ewtxtTotalGastos
            // 
            this.ewtxtTotalGastos._CanChangeStyle = false;
            this.ewtxtTotalGastos._NoMostrarTecladoTactil = false;
            this.ewtxtTotalGastos._PasswordChar = ((char)(0));
            this.ewtxtTotalGastos._SoloNumeros = false;
            this.ewtxtTotalGastos._Tactil_Teclat_Numeric = false;
            this.ewtxtTotalGastos.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtTotalGastos.Location = new System.Drawing.Point(106, 104);
            this.ewtxtTotalGastos.Multiline = true;
            this.ewtxtTotalGastos.Name = "ewtxtTotalGastos";
            this.ewtxtTotalGastos.ReadOnly = true;
            this.ewtxtTotalGastos.Size = new System.Drawing.Size(180, 24);
            this.ewtxtTotalGastos.TabIndex = 82;
            this.ewtxtTotalGastos.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewlabelTotalGastos
            // 
            this.ewlabelTotalGastos.AutoSize = true;
            this.ewlabelTotalGastos.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabelTotalGastos.Location = new System.Drawing.Point(20, 108);
            this.ewlabelTotalGastos.Name = "ewlabelTotalGastos";
            this.ewlabelTotalGastos.Size = new System.Drawing.Size(83, 17);
            this.ewlabelTotalGastos.TabIndex = 81;
            this.ewlabelTotalGastos.Text = "Total gastos:";
            // 
            // ewbtRepartirGastos
            // 
            this.ewbtRepartirGastos._Tooltip = "";
            this.ewbtRepartirGastos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ewbtRepartirGastos.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewbtRepartirGastos.Location = new System.Drawing.Point(627, 631);
            this.ewbtRepartirGastos.Name = "ewbtRepartirGastos";
            this.ewbtRepartirGastos.Size = new System.Drawing.Size(119, 44);
            this.ewbtRepartirGastos.TabIndex = 83;
            this.ewbtRepartirGastos.Text = "Repartir gastos";
            this.ewbtRepartirGastos.UseVisualStyleBackColor = true;
            this.ewbtRepartirGastos.Click += new System.EventHandler(this.ewBtRepartirGastos_Click);
            // 
            // ewPanelTituloGastosAdicionales
            // 
            this.ewPanelTituloGastosAdicionales._Panel.AllowDrop = true;
            this.ewPanelTituloGastosAdicionales._Panel.AutoSize = true;
            this.ewPanelTituloGastosAdicionales._Panel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelTituloGastosAdicionales._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloGastosAdicionales._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTituloGastosAdicionales._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloGastosAdicionales._Panel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.ewPanelTituloGastosAdicionales._Panel.Name = "_Panel";
            this.ewPanelTituloGastosAdicionales._Panel.Padding = new System.Windows.Forms.Padding(0, 147618, 0, 0);
            this.ewPanelTituloGastosAdicionales._Panel.Size = new System.Drawing.Size(982, 25);
            this.ewPanelTituloGastosAdicionales._Panel.TabIndex = 1;
            this.ewPanelTituloGastosAdicionales._Titulo = "Reparto de gastos adicionales por artículo";
            this.ewPanelTituloGastosAdicionales.AllowDrop = true;
            this.ewPanelTituloGastosAdicionales.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ewPanelTituloGastosAdicionales.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloGastosAdicionales.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloGastosAdicionales.Location = new System.Drawing.Point(16, 72);
            this.ewPanelTituloGastosAdicionales.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.ewPanelTituloGastosAdicionales.Name = "ewPanelTituloGastosAdicionales";
            this.ewPanelTituloGastosAdicionales.Size = new System.Drawing.Size(982, 25);
            this.ewPanelTituloGastosAdicionales.TabIndex = 88;
            // 
            // txtProveedor
            // 
            this.txtProveedor._Alto_Despleg_Combo = 106;
            this.txtProveedor._Ancho_Despleg_Combo = 197;
            this.txtProveedor._Autoload_Mante_FirstValue = false;
            this.txtProveedor._Browser_Campo_Predet = "NOMBRE";
            this.txtProveedor._Browser_Campos = "CODIGO,NOMBRE";
            this.txtProveedor._Browser_Clave = "CODIGO";
            this.txtProveedor._Browser_Database = "GESTION";
            this.txtProveedor._Browser_Tabla = "PROVEED";
            this.txtProveedor._Browser_Titulo = "Listado de proveedores";
            this.txtProveedor._Browser_Titulos_Campos = "Código,Nombre";
            this.txtProveedor._CaracterAncho = ((char)(32));
            this.txtProveedor._Clave = "CODIGO";
            this.txtProveedor._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtProveedor._Database = "GESTION";
            this.txtProveedor._Documento = null;
            this.txtProveedor._Expandir = true;
            this.txtProveedor._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtProveedor._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtProveedor._ListaTodosCodigos")));
            this.txtProveedor._Mante = "PROVEED";
            this.txtProveedor._Mensaje_No_Existe = "El código del proveedor no existe";
            this.txtProveedor._Mostrar_Mensaje = true;
            this.txtProveedor._Nombre = "NOMBRE";
            this.txtProveedor._Relleno = '0';
            this.txtProveedor._Tabla = "PROVEED";
            this.txtProveedor._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtProveedor._Valor_Vacio = true;
            this.txtProveedor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtProveedor.Location = new System.Drawing.Point(106, 44);
            this.txtProveedor.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.txtProveedor.Name = "txtProveedor";
            this.txtProveedor.Size = new System.Drawing.Size(673, 25);
            this.txtProveedor.TabIndex = 87;
            // 
            // ewLblFactura
            // 
            this.ewLblFactura.AutoSize = true;
            this.ewLblFactura.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLblFactura.Location = new System.Drawing.Point(17, 18);
            this.ewLblFactura.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ewLblFactura.Name = "ewLblFactura";
            this.ewLblFactura.Size = new System.Drawing.Size(53, 17);
            this.ewLblFactura.TabIndex = 85;
            this.ewLblFactura.Text = "Factura:";
            // 
            // ewTxtFactura
            // 
            this.ewTxtFactura._CanChangeStyle = false;
            this.ewTxtFactura._NoMostrarTecladoTactil = false;
            this.ewTxtFactura._PasswordChar = ((char)(0));
            this.ewTxtFactura._SoloNumeros = false;
            this.ewTxtFactura._Tactil_Teclat_Numeric = false;
            this.ewTxtFactura.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewTxtFactura.Location = new System.Drawing.Point(106, 16);
            this.ewTxtFactura.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.ewTxtFactura.Name = "ewTxtFactura";
            this.ewTxtFactura.ReadOnly = true;
            this.ewTxtFactura.Size = new System.Drawing.Size(219, 25);
            this.ewTxtFactura.TabIndex = 86;
            this.ewTxtFactura.TabStop = false;
            this.ewTxtFactura.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewlabelProveedor
            // 
            this.ewlabelProveedor.AutoSize = true;
            this.ewlabelProveedor.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabelProveedor.Location = new System.Drawing.Point(17, 46);
            this.ewlabelProveedor.Name = "ewlabelProveedor";
            this.ewlabelProveedor.Size = new System.Drawing.Size(72, 17);
            this.ewlabelProveedor.TabIndex = 84;
            this.ewlabelProveedor.Text = "Proveedor:";
            // 
            // ewGridReparto
            // 
            this.ewGridReparto._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGridReparto.AllowUserToAddRows = false;
            this.ewGridReparto.AllowUserToDeleteRows = false;
            this.ewGridReparto.AllowUserToResizeColumns = false;
            this.ewGridReparto.AllowUserToResizeRows = false;
            this.ewGridReparto.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewGridReparto.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGridReparto.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewGridReparto.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewGridReparto.EnableHeadersVisualStyles = false;
            this.ewGridReparto.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewGridReparto.Location = new System.Drawing.Point(16, 134);
            this.ewGridReparto.MultiSelect = false;
            this.ewGridReparto.Name = "ewGridReparto";
            this.ewGridReparto.RowHeadersVisible = false;
            this.ewGridReparto.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ewGridReparto.Size = new System.Drawing.Size(982, 491);
            this.ewGridReparto.TabIndex = 89;
            // 
            // ewlblDivisa1
            // 
            this.ewlblDivisa1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlblDivisa1.AutoSize = true;
            this.ewlblDivisa1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblDivisa1.Location = new System.Drawing.Point(624, 108);
            this.ewlblDivisa1.Name = "ewlblDivisa1";
            this.ewlblDivisa1.Size = new System.Drawing.Size(0, 17);
            this.ewlblDivisa1.TabIndex = 93;
            // 
            // ewlblDivisa2
            // 
            this.ewlblDivisa2.AutoSize = true;
            this.ewlblDivisa2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblDivisa2.Location = new System.Drawing.Point(292, 108);
            this.ewlblDivisa2.Name = "ewlblDivisa2";
            this.ewlblDivisa2.Size = new System.Drawing.Size(0, 17);
            this.ewlblDivisa2.TabIndex = 94;
            // 
            // ewFlowLayoutPanel1
            // 
            this.ewFlowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewFlowLayoutPanel1.Controls.Add(this.ewlblDivisa3);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewtxtReferencia);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewlabelDiferencia);
            this.ewFlowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.ewFlowLayoutPanel1.Location = new System.Drawing.Point(666, 101);
            this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
            this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(332, 29);
            this.ewFlowLayoutPanel1.TabIndex = 95;
            // 
            // ewlblDivisa3
            // 
            this.ewlblDivisa3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.ewlblDivisa3.AutoSize = true;
            this.ewlblDivisa3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblDivisa3.Location = new System.Drawing.Point(329, 6);
            this.ewlblDivisa3.Name = "ewlblDivisa3";
            this.ewlblDivisa3.Size = new System.Drawing.Size(0, 17);
            this.ewlblDivisa3.TabIndex = 81;
            // 
            // frmRepartoGastosAdicionales
            // 
            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearAccesoDirecto = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 681);
            this.Controls.Add(this.ewGridReparto);
            this.Controls.Add(this.ewFlowLayoutPanel1);
            this.Controls.Add(this.ewlblDivisa1);
            this.Controls.Add(this.ewlblDivisa2);
            this.Controls.Add(this.ewPanelTituloGastosAdicionales);
            this.Controls.Add(this.txtProveedor);
            this.Controls.Add(this.ewLblFactura);
            this.Controls.Add(this.ewTxtFactura);
            this.Controls.Add(this.ewlabelProveedor);
            this.Controls.Add(this.ewbtRepartirGastos);
            this.Controls.Add(this.ewtxtTotalGastos);
            this.Controls.Add(this.ewlabelTotalGastos);
            this.Controls.Add(this.ewtxtTotalReparto);
            this.Controls.Add(this.ewlabelTotalReparto);
            this.MinimumSize = new System.Drawing.Size(1024, 720);
            this.Name = "frmRepartoGastosAdicionales";
            this.Text = "Reparto de gastos adicionales de la factura";
            this.Shown += new System.EventHandler(this.frmRepartoGastosAdicionales_Shown);
            this.Controls.SetChildIndex(this.ewlabelTotalReparto, 0);
            this.Controls.SetChildIndex(this.ewtxtTotalReparto, 0);
            this.Controls.SetChildIndex(this.ewlabelTotalGastos, 0);
            this.Controls.SetChildIndex(this.ewtxtTotalGastos, 0);
            this.Controls.SetChildIndex(this.ewbtRepartirGastos, 0);
            this.Controls.SetChildIndex(this.ewlabelProveedor, 0);
            this.Controls.SetChildIndex(this.ewTxtFactura, 0);
            this.Controls.SetChildIndex(this.ewLblFactura, 0);
            this.Controls.SetChildIndex(this.txtProveedor, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloGastosAdicionales, 0);
            this.Controls.SetChildIndex(this.ewlblDivisa2, 0);
            this.Controls.SetChildIndex(this.ewlblDivisa1, 0);
            this.Controls.SetChildIndex(this.ewFlowLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewGridReparto, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelTituloGastosAdicionales.ResumeLayout(false);
            this.ewPanelTituloGastosAdicionales.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewGridReparto)).EndInit();
            this.ewFlowLayoutPanel1.ResumeLayout(false);
            this.ewFlowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #pragma warning restore CS1591

        private brinoria.objetos.ewtextbox ewtxtReferencia;
        private brinoria.objetos.ewlabel ewlabelDiferencia;
        private brinoria.objetos.ewtextbox ewtxtTotalReparto;
        private brinoria.objetos.ewlabel ewlabelTotalReparto;
        private brinoria.objetos.ewtextbox ewtxtTotalGastos;
        private brinoria.objetos.ewlabel ewlabelTotalGastos;
        private brinoria.objetos.ewbutton ewbtRepartirGastos;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloGastosAdicionales;
        private brinoria.txtbox.UserControls.txtProveed txtProveedor;
        private brinoria.objetos.ewlabel ewLblFactura;
        private brinoria.objetos.ewtextbox ewTxtFactura;
        private brinoria.objetos.ewlabel ewlabelProveedor;
        private brinoria.objetos.ewgrid ewGridReparto;
        private brinoria.objetos.ewlabel ewlblDivisa1;
        private brinoria.objetos.ewlabel ewlblDivisa3;
        private brinoria.objetos.ewlabel ewlblDivisa2;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel1;
    }
}
