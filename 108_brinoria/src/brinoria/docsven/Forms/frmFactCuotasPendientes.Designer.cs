namespace brinoria.docsven.Forms
{
	partial class frmFactCuotasPendientes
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFactCuotasPendientes));
            this.ewgridCuotas = new brinoria.objetos.UserControls.Mantegrid();
            this.ewPanelTituloCuotas = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewFlowLayoutPanel1 = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewlabelImporteDivisa = new brinoria.objetos.ewlabel();
            this.ewtxtImporte = new brinoria.objetos.ewtextbox();
            this._oImagen = new brinoria.objetos.ewpicturebox();
            this.ewlblTotalImporte = new brinoria.objetos.ewlabel();
            this.ewchkSel = new brinoria.objetos.ewcheckbox();
            this.ewPanelCuota = new System.Windows.Forms.Panel();
            this.lblleyenda = new brinoria.objetos.ewlabel();
            this.ewPanelCuotaLibre = new brinoria.objetos.UserControls.ewPanelBorder();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelTituloCuotas.SuspendLayout();
            this.ewFlowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oImagen)).BeginInit();
            this.ewPanelCuota.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(892, 616);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(913, 618);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(767, 616);
            // 
            // ewgridCuotas
            // 
            this.ewgridCuotas._Anadir_Location = new System.Drawing.Point(1, 221);
            this.ewgridCuotas._Anadir_Text = "&Añadir";
            this.ewgridCuotas._Anadir_Tooltip = "";
            this.ewgridCuotas._Borrar_Location = new System.Drawing.Point(82, 221);
            this.ewgridCuotas._Borrar_Text = "&Borrar";
            this.ewgridCuotas._Borrar_Tooltip = "";
            this.ewgridCuotas._CurrentCel = null;
            this.ewgridCuotas._Insertar_Text = "Insertar";
            this.ewgridCuotas._Insertar_Tooltip = "";
            this.ewgridCuotas._InsertarConIntro = true;
            this.ewgridCuotas._ManteTRel = null;
            this.ewgridCuotas._MostrarBrowMante = true;
            this.ewgridCuotas._ReadOnly = false;
            this.ewgridCuotas._RecuadroVisible = false;
            this.ewgridCuotas._Tactil = false;
            this.ewgridCuotas._Texto_Borrar_Registro = "";
            this.ewgridCuotas.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewgridCuotas.Location = new System.Drawing.Point(10, 38);
            this.ewgridCuotas.Name = "ewgridCuotas";
            this.ewgridCuotas.Size = new System.Drawing.Size(1006, 509);
            this.ewgridCuotas.TabIndex = 3;
            // 
            // ewPanelTituloCuotas
            // 
            this.ewPanelTituloCuotas._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloCuotas._Panel.Name = "_Panel";
            this.ewPanelTituloCuotas._Panel.Size = new System.Drawing.Size(200, 100);
            this.ewPanelTituloCuotas._Panel.TabIndex = 1;
            this.ewPanelTituloCuotas._Titulo = "Cuotas a facturar";
            this.ewPanelTituloCuotas.AllowDrop = true;
            this.ewPanelTituloCuotas.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloCuotas.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloCuotas.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloCuotas.Location = new System.Drawing.Point(10, 10);
            this.ewPanelTituloCuotas.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloCuotas.Name = "ewPanelTituloCuotas";
            this.ewPanelTituloCuotas.Size = new System.Drawing.Size(1003, 25);
            this.ewPanelTituloCuotas.TabIndex = 10;
            // 
            // ewFlowLayoutPanel1
            // 
            this.ewFlowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ewFlowLayoutPanel1.AutoSize = true;
            this.ewFlowLayoutPanel1.Controls.Add(this.ewlabelImporteDivisa);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewtxtImporte);
            this.ewFlowLayoutPanel1.Controls.Add(this._oImagen);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewlblTotalImporte);
            this.ewFlowLayoutPanel1.Location = new System.Drawing.Point(680, 576);
            this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
            this.ewFlowLayoutPanel1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(331, 34);
            this.ewFlowLayoutPanel1.TabIndex = 80;
            // 
            // ewlabelImporteDivisa
            // 
            this.ewlabelImporteDivisa._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelImporteDivisa.AutoSize = true;
            this.ewlabelImporteDivisa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelImporteDivisa.Location = new System.Drawing.Point(308, 8);
            this.ewlabelImporteDivisa.Margin = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.ewlabelImporteDivisa.Name = "ewlabelImporteDivisa";
            this.ewlabelImporteDivisa.Size = new System.Drawing.Size(23, 17);
            this.ewlabelImporteDivisa.TabIndex = 36;
            this.ewlabelImporteDivisa.Text = "(€)";
            this.ewlabelImporteDivisa.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ewlabelImporteDivisa.Visible = false;
            // 
            // ewtxtImporte
            // 
            this.ewtxtImporte._CanChangeStyle = false;
            this.ewtxtImporte._ErrorValidation = false;
            this.ewtxtImporte._NoMostrarTecladoTactil = false;
            this.ewtxtImporte._PasswordChar = '\0';
            this.ewtxtImporte._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtImporte._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtImporte._SoloNumeros = true;
            this.ewtxtImporte._Tactil_Teclat_Numeric = false;
            this.ewtxtImporte._Tooltip = "";
            this.ewtxtImporte.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtxtImporte.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtxtImporte.Location = new System.Drawing.Point(196, 5);
            this.ewtxtImporte.Name = "ewtxtImporte";
            this.ewtxtImporte.ReadOnly = true;
            this.ewtxtImporte.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ewtxtImporte.Size = new System.Drawing.Size(109, 22);
            this.ewtxtImporte.TabIndex = 57;
            this.ewtxtImporte.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _oImagen
            // 
            this._oImagen.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this._oImagen.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this._oImagen.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oImagen.ImageLocation = "";
            this._oImagen.Location = new System.Drawing.Point(173, 7);
            this._oImagen.Margin = new System.Windows.Forms.Padding(0, 7, 0, 3);
            this._oImagen.MinimumSize = new System.Drawing.Size(20, 20);
            this._oImagen.Name = "_oImagen";
            this._oImagen.Size = new System.Drawing.Size(20, 20);
            this._oImagen.TabIndex = 79;
            this._oImagen.TabStop = false;
            // 
            // ewlblTotalImporte
            // 
            this.ewlblTotalImporte._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTotalImporte.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.ewlblTotalImporte.AutoSize = true;
            this.ewlblTotalImporte.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlblTotalImporte.Location = new System.Drawing.Point(73, 7);
            this.ewlblTotalImporte.Name = "ewlblTotalImporte";
            this.ewlblTotalImporte.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ewlblTotalImporte.Size = new System.Drawing.Size(97, 16);
            this.ewlblTotalImporte.TabIndex = 78;
            this.ewlblTotalImporte.Text = "Total a facturar:";
            // 
            // ewchkSel
            // 
            this.ewchkSel._GuardarEnSettings = false;
            this.ewchkSel._OpcionConfiguracion = "";
            this.ewchkSel._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchkSel._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchkSel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewchkSel.AutoSize = true;
            this.ewchkSel.Checked = true;
            this.ewchkSel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ewchkSel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewchkSel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewchkSel.Location = new System.Drawing.Point(15, 584);
            this.ewchkSel.Name = "ewchkSel";
            this.ewchkSel.Size = new System.Drawing.Size(111, 20);
            this.ewchkSel.TabIndex = 81;
            this.ewchkSel.Text = "Facturar todos";
            this.ewchkSel.UseVisualStyleBackColor = true;
            this.ewchkSel.Visible = false;
            // 
            // ewPanelCuota
            // 
            this.ewPanelCuota.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewPanelCuota.Controls.Add(this.lblleyenda);
            this.ewPanelCuota.Controls.Add(this.ewPanelCuotaLibre);
            this.ewPanelCuota.Location = new System.Drawing.Point(12, 550);
            this.ewPanelCuota.Name = "ewPanelCuota";
            this.ewPanelCuota.Size = new System.Drawing.Size(1001, 22);
            this.ewPanelCuota.TabIndex = 83;
            // 
            // lblleyenda
            // 
            this.lblleyenda._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblleyenda.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblleyenda.AutoSize = true;
            this.lblleyenda.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblleyenda.Location = new System.Drawing.Point(22, 3);
            this.lblleyenda.Name = "lblleyenda";
            this.lblleyenda.Size = new System.Drawing.Size(486, 16);
            this.lblleyenda.TabIndex = 44;
            this.lblleyenda.Text = "Cuota entrada manualmente. El periodo de la cuota será el del mes seleccionado. ";
            // 
            // ewPanelCuotaLibre
            // 
            // 
            // 
            // 
            this.ewPanelCuotaLibre._BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(203)))), ((int)(((byte)(201)))));
            this.ewPanelCuotaLibre._Panel.AllowDrop = true;
            this.ewPanelCuotaLibre._Panel.BackColor = System.Drawing.Color.Moccasin;
            this.ewPanelCuotaLibre._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelCuotaLibre._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewPanelCuotaLibre._Panel.Location = new System.Drawing.Point(1, 1);
            this.ewPanelCuotaLibre._Panel.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelCuotaLibre._Panel.Name = "_Panel";
            this.ewPanelCuotaLibre._Panel.Size = new System.Drawing.Size(15, 15);
            this.ewPanelCuotaLibre._Panel.TabIndex = 0;
            this.ewPanelCuotaLibre.AllowDrop = true;
            this.ewPanelCuotaLibre.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelCuotaLibre.Location = new System.Drawing.Point(3, 3);
            this.ewPanelCuotaLibre.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewPanelCuotaLibre.Name = "ewPanelCuotaLibre";
            this.ewPanelCuotaLibre.Size = new System.Drawing.Size(17, 17);
            this.ewPanelCuotaLibre.TabIndex = 43;
            // 
            // frmFactCuotasPendientes
            // 
            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearAccesoDirecto = false;
            this._MostrarGestionAccesos = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 671);
            this.Controls.Add(this.ewPanelCuota);
            this.Controls.Add(this.ewchkSel);
            this.Controls.Add(this.ewFlowLayoutPanel1);
            this.Controls.Add(this.ewPanelTituloCuotas);
            this.Controls.Add(this.ewgridCuotas);
            this.MaximizeBox = true;
            this.MinimumSize = new System.Drawing.Size(783, 508);
            this.Name = "frmFactCuotasPendientes";
            this.Text = "Selección de cuotas a facturar";
            this.Controls.SetChildIndex(this.ewgridCuotas, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloCuotas, 0);
            this.Controls.SetChildIndex(this.ewFlowLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.ewchkSel, 0);
            this.Controls.SetChildIndex(this.ewPanelCuota, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelTituloCuotas.ResumeLayout(false);
            this.ewFlowLayoutPanel1.ResumeLayout(false);
            this.ewFlowLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oImagen)).EndInit();
            this.ewPanelCuota.ResumeLayout(false);
            this.ewPanelCuota.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
		}

		#endregion

		private brinoria.objetos.UserControls.Mantegrid ewgridCuotas;
		private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloCuotas;
		private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel1;
		private brinoria.objetos.ewlabel ewlabelImporteDivisa;
		private brinoria.objetos.ewtextbox ewtxtImporte;
		private brinoria.objetos.ewpicturebox _oImagen;
		private brinoria.objetos.ewlabel ewlblTotalImporte;
		private brinoria.objetos.ewcheckbox ewchkSel;
		private System.Windows.Forms.Panel ewPanelCuota;
		private brinoria.objetos.ewlabel lblleyenda;
		private brinoria.objetos.UserControls.ewPanelBorder ewPanelCuotaLibre;
	}
}
