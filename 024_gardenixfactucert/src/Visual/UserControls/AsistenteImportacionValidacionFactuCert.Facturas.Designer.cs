using brinoria.objetos;
using brinoria.objetos.UserControls;

namespace gardenix.factucert.Visual.UserControls
{
	partial class AsistenteImportacionValidacionFactuCertFacturas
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

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AsistenteImportacionValidacionFactuCertFacturas));
			this.ewtlpIncidencias = new ewtablelayoutpanel();
			this.panelTitulo = new ewpanel();
			this.ewPanelTituloFacturas = new ewPanelTitulo();
			this.gridResultados = new ewgrid();
			this.panelPie = new ewpanel();
			this.imgError = new ewImagen();
			this.btVerDatosAsiento = new ewbutton();
			this.lblIncidencia = new ewlabel();
			this.ewlabel1 = new ewlabel();
			this.ewlabel2 = new ewlabel();
			this.ewpanel1 = new ewpanel();
			this.ewlabel3 = new ewlabel();
			this.ewComboMostrar = new ewcombobox();
			this.ewtlpIncidencias.SuspendLayout();
			this.panelTitulo.SuspendLayout();
			this.ewPanelTituloFacturas.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridResultados)).BeginInit();
			this.panelPie.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.imgError)).BeginInit();
			this.ewpanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// ewtlpIncidencias
			// 
			this.ewtlpIncidencias.ColumnCount = 1;
			this.ewtlpIncidencias.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.ewtlpIncidencias.Controls.Add(this.panelTitulo, 0, 0);
			this.ewtlpIncidencias.Controls.Add(this.gridResultados, 0, 4);
			this.ewtlpIncidencias.Controls.Add(this.panelPie, 0, 5);
			this.ewtlpIncidencias.Controls.Add(this.ewlabel1, 0, 1);
			this.ewtlpIncidencias.Controls.Add(this.ewlabel2, 0, 2);
			this.ewtlpIncidencias.Controls.Add(this.ewpanel1, 0, 3);
			this.ewtlpIncidencias.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewtlpIncidencias.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewtlpIncidencias.Location = new System.Drawing.Point(0, 0);
			this.ewtlpIncidencias.Name = "ewtlpIncidencias";
			this.ewtlpIncidencias.RowCount = 6;
			this.ewtlpIncidencias.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
			this.ewtlpIncidencias.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.ewtlpIncidencias.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
			this.ewtlpIncidencias.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
			this.ewtlpIncidencias.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.ewtlpIncidencias.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
			this.ewtlpIncidencias.Size = new System.Drawing.Size(593, 521);
			this.ewtlpIncidencias.TabIndex = 2;
			// 
			// panelTitulo
			// 
			this.panelTitulo.Controls.Add(this.ewPanelTituloFacturas);
			this.panelTitulo.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTitulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.panelTitulo.Location = new System.Drawing.Point(3, 3);
			this.panelTitulo.Name = "panelTitulo";
			this.panelTitulo.Size = new System.Drawing.Size(587, 18);
			this.panelTitulo.TabIndex = 0;
			// 
			// ewPanelTituloFacturas
			// 
			this.ewPanelTituloFacturas._Panel.AllowDrop = true;
			this.ewPanelTituloFacturas._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewPanelTituloFacturas._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewPanelTituloFacturas._Panel.Location = new System.Drawing.Point(0, 0);
			this.ewPanelTituloFacturas._Panel.Margin = new System.Windows.Forms.Padding(4);
			this.ewPanelTituloFacturas._Panel.Name = "_Panel";
			this.ewPanelTituloFacturas._Panel.Size = new System.Drawing.Size(587, 18);
			this.ewPanelTituloFacturas._Panel.TabIndex = 1;
			this.ewPanelTituloFacturas._Titulo = "Relación de ficheros XML con asientos de facturas de venta";
			this.ewPanelTituloFacturas.AllowDrop = true;
			this.ewPanelTituloFacturas.BackColor = System.Drawing.SystemColors.Control;
			this.ewPanelTituloFacturas.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewPanelTituloFacturas.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewPanelTituloFacturas.Location = new System.Drawing.Point(0, 0);
			this.ewPanelTituloFacturas.Margin = new System.Windows.Forms.Padding(0);
			this.ewPanelTituloFacturas.Name = "ewPanelTituloFacturas";
			this.ewPanelTituloFacturas.Size = new System.Drawing.Size(587, 18);
			this.ewPanelTituloFacturas.TabIndex = 0;
			// 
			// gridResultados
			// 
			this.gridResultados._BackgroundColor = System.Drawing.SystemColors.Window;
			this.gridResultados._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
			this.gridResultados._DescripcionOpcional = null;
			this.gridResultados._EditMode = false;
			this.gridResultados._EsOpcionalConfigUser = false;
			this.gridResultados._PermitirConfigUser = false;
			this.gridResultados._UsuarioPermiteConfigUser = false;
			this.gridResultados.AllowUserToAddRows = false;
			this.gridResultados.AllowUserToDeleteRows = false;
			this.gridResultados.AllowUserToResizeRows = false;
			this.gridResultados.BackgroundColor = System.Drawing.SystemColors.Window;
			this.gridResultados.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.gridResultados.DefaultCellStyle = dataGridViewCellStyle1;
			this.gridResultados.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridResultados.EnableHeadersVisualStyles = false;
			this.gridResultados.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.gridResultados.Location = new System.Drawing.Point(6, 119);
			this.gridResultados.Margin = new System.Windows.Forms.Padding(6, 0, 6, 3);
			this.gridResultados.Name = "gridResultados";
			this.gridResultados.ReadOnly = true;
			this.gridResultados.RowHeadersVisible = false;
			this.gridResultados.Size = new System.Drawing.Size(581, 367);
			this.gridResultados.TabIndex = 1;
			// 
			// panelPie
			// 
			this.panelPie.Controls.Add(this.imgError);
			this.panelPie.Controls.Add(this.btVerDatosAsiento);
			this.panelPie.Controls.Add(this.lblIncidencia);
			this.panelPie.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelPie.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.panelPie.Location = new System.Drawing.Point(3, 489);
			this.panelPie.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
			this.panelPie.Name = "panelPie";
			this.panelPie.Size = new System.Drawing.Size(587, 29);
			this.panelPie.TabIndex = 2;
			// 
			// imgError
			// 
			this.imgError.Location = new System.Drawing.Point(5, 7);
			this.imgError.Name = "imgError";
			this.imgError.Size = new System.Drawing.Size(20, 17);
			this.imgError.TabIndex = 22;
			this.imgError.TabStop = false;
			// 
			// btVerDatosAsiento
			// 
			this.btVerDatosAsiento._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.btVerDatosAsiento._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.btVerDatosAsiento._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.btVerDatosAsiento._Tooltip = "";
			this.btVerDatosAsiento.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btVerDatosAsiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.btVerDatosAsiento.Location = new System.Drawing.Point(432, 4);
			this.btVerDatosAsiento.Name = "btVerDatosAsiento";
			this.btVerDatosAsiento.Size = new System.Drawing.Size(151, 23);
			this.btVerDatosAsiento.TabIndex = 2;
			this.btVerDatosAsiento.Text = "Ver datos del asiento";
			this.btVerDatosAsiento.UseVisualStyleBackColor = true;
			this.btVerDatosAsiento.Click += new System.EventHandler(this.btVerDatosAsiento_Click);
			// 
			// lblIncidencia
			// 
			this.lblIncidencia._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.lblIncidencia.AutoSize = true;
			this.lblIncidencia.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblIncidencia.Location = new System.Drawing.Point(24, 1);
			this.lblIncidencia.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
			this.lblIncidencia.Name = "lblIncidencia";
			this.lblIncidencia.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
			this.lblIncidencia.Size = new System.Drawing.Size(298, 21);
			this.lblIncidencia.TabIndex = 1;
			this.lblIncidencia.Text = "Los registros cuyo resultado sea Error no se importarán.";
			// 
			// ewlabel1
			// 
			this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabel1.AutoSize = true;
			this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewlabel1.Location = new System.Drawing.Point(5, 24);
			this.ewlabel1.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
			this.ewlabel1.Name = "ewlabel1";
			this.ewlabel1.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
			this.ewlabel1.Size = new System.Drawing.Size(582, 30);
			this.ewlabel1.TabIndex = 2;
			this.ewlabel1.Text = resources.GetString("ewlabel1.Text");
			// 
			// ewlabel2
			// 
			this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabel2.AutoSize = true;
			this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewlabel2.Location = new System.Drawing.Point(5, 54);
			this.ewlabel2.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
			this.ewlabel2.Name = "ewlabel2";
			this.ewlabel2.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
			this.ewlabel2.Size = new System.Drawing.Size(561, 32);
			this.ewlabel2.TabIndex = 3;
			this.ewlabel2.Text = resources.GetString("ewlabel2.Text");
			// 
			// ewpanel1
			// 
			this.ewpanel1.Controls.Add(this.ewlabel3);
			this.ewpanel1.Controls.Add(this.ewComboMostrar);
			this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewpanel1.Location = new System.Drawing.Point(3, 89);
			this.ewpanel1.Name = "ewpanel1";
			this.ewpanel1.Size = new System.Drawing.Size(587, 27);
			this.ewpanel1.TabIndex = 4;
			// 
			// ewlabel3
			// 
			this.ewlabel3._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabel3.AutoSize = true;
			this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabel3.Location = new System.Drawing.Point(3, 5);
			this.ewlabel3.Name = "ewlabel3";
			this.ewlabel3.Size = new System.Drawing.Size(58, 17);
			this.ewlabel3.TabIndex = 7;
			this.ewlabel3.Text = "Mostrar:";
			// 
			// ewComboMostrar
			// 
			this.ewComboMostrar._DescripcionError = "";
			this.ewComboMostrar._DescripcionOpcional = null;
			this.ewComboMostrar._EditMode = false;
			this.ewComboMostrar._ErrorValidation = false;
			this.ewComboMostrar._EsOpcionalConfigUser = false;
			this.ewComboMostrar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewComboMostrar._PermitirConfigUser = true;
			this.ewComboMostrar._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
			this.ewComboMostrar._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
			this.ewComboMostrar._UsuarioPermiteConfigUser = false;
			this.ewComboMostrar.BackColor = System.Drawing.SystemColors.Window;
			this.ewComboMostrar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ewComboMostrar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewComboMostrar.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewComboMostrar.FormattingEnabled = true;
			this.ewComboMostrar.Location = new System.Drawing.Point(63, 3);
			this.ewComboMostrar.Name = "ewComboMostrar";
			this.ewComboMostrar.Size = new System.Drawing.Size(167, 24);
			this.ewComboMostrar.TabIndex = 6;
			// 
			// AsistenteImportacionValidacionFactuCertFacturas
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.ewtlpIncidencias);
			this.Name = "AsistenteImportacionValidacionFactuCertFacturas";
			this.Size = new System.Drawing.Size(593, 521);
			this.ewtlpIncidencias.ResumeLayout(false);
			this.ewtlpIncidencias.PerformLayout();
			this.panelTitulo.ResumeLayout(false);
			this.ewPanelTituloFacturas.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridResultados)).EndInit();
			this.panelPie.ResumeLayout(false);
			this.panelPie.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.imgError)).EndInit();
			this.ewpanel1.ResumeLayout(false);
			this.ewpanel1.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private ewtablelayoutpanel ewtlpIncidencias;
		private ewpanel panelTitulo;
		private ewPanelTitulo ewPanelTituloFacturas;
		private ewgrid gridResultados;
		private ewpanel panelPie;
        private ewlabel lblIncidencia;
        private ewlabel ewlabel1;
        private ewlabel ewlabel2;
        private ewpanel ewpanel1;
        private ewlabel ewlabel3;
        private ewcombobox ewComboMostrar;
        private ewbutton btVerDatosAsiento;
        private ewImagen imgError;
    }
}
