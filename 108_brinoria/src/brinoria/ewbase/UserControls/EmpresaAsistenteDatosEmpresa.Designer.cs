namespace brinoria.ewbase.UserControls
{
	partial class EmpresaAsistenteDatosEmpresa
	{
		/// <summary>
		/// Variable del diseñador requerida.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Limpiar los recursos que se estén utilizando.
		/// </summary>
		/// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Código generado por el Diseñador de componentes

		/// <summary>
		/// Método necesario para admitir el Diseñador. No se puede modificar
		/// el contenido del método con el editor de código.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EmpresaAsistenteDatosEmpresa));
			this.ewtlpDatosEmpresa = new brinoria.objetos.ewtablelayoutpanel();
			this.ewPanelNombre = new brinoria.objetos.ewpanel();
			this.ewPanelLinea = new brinoria.objetos.ewpanel();
			this.ewTextboxNombre = new brinoria.objetos.ewtextbox();
			this.ewLabelNombre = new brinoria.objetos.ewlabel();
			this.ewTabControlEmpresa = new brinoria.objetos.ewtabcontrolNoBorder();
			this.tabPageDatos = new System.Windows.Forms.TabPage();
			this.tabPageLogo = new System.Windows.Forms.TabPage();
			this.ewPanelSuperiorLogo = new brinoria.objetos.ewpanel();
			this.ewPanelTituloLogo = new brinoria.objetos.UserControls.ewPanelTitulo();
			this.tabPageConsolida = new System.Windows.Forms.TabPage();
			this.ewPanelSuperiorConsolida = new brinoria.objetos.ewpanel();
			this.ewLabelConsolida = new brinoria.objetos.ewlabel();
			this.ewPanelTituloConsolida = new brinoria.objetos.UserControls.ewPanelTitulo();
			this.ewPanelContent.SuspendLayout();
			this.ewtlpDatosEmpresa.SuspendLayout();
			this.ewPanelNombre.SuspendLayout();
			this.ewTabControlEmpresa.SuspendLayout();
			this.tabPageDatos.SuspendLayout();
			this.tabPageLogo.SuspendLayout();
			this.ewPanelSuperiorLogo.SuspendLayout();
			this.ewPanelTituloLogo.SuspendLayout();
			this.tabPageConsolida.SuspendLayout();
			this.ewPanelSuperiorConsolida.SuspendLayout();
			this.ewPanelTituloConsolida.SuspendLayout();
			this.SuspendLayout();
			// 
			// ewPanelContent
			// 
			this.ewPanelContent.BackColor = System.Drawing.Color.White;
			this.ewPanelContent.Controls.Add(this.ewTabControlEmpresa);
			this.ewPanelContent.Size = new System.Drawing.Size(628, 460);
			// 
			// ewtlpDatosEmpresa
			// 
			this.ewtlpDatosEmpresa.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ewtlpDatosEmpresa.ColumnCount = 1;
			this.ewtlpDatosEmpresa.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.ewtlpDatosEmpresa.Controls.Add(this.ewPanelNombre, 0, 0);
			this.ewtlpDatosEmpresa.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewtlpDatosEmpresa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewtlpDatosEmpresa.Location = new System.Drawing.Point(3, 3);
			this.ewtlpDatosEmpresa.Name = "ewtlpDatosEmpresa";
			this.ewtlpDatosEmpresa.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
			this.ewtlpDatosEmpresa.RowCount = 2;
			this.ewtlpDatosEmpresa.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
			this.ewtlpDatosEmpresa.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.ewtlpDatosEmpresa.Size = new System.Drawing.Size(614, 425);
			this.ewtlpDatosEmpresa.TabIndex = 0;
			// 
			// ewPanelNombre
			// 
			this.ewPanelNombre.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.ewPanelNombre.BackColor = System.Drawing.Color.White;
			this.ewPanelNombre.Controls.Add(this.ewPanelLinea);
			this.ewPanelNombre.Controls.Add(this.ewTextboxNombre);
			this.ewPanelNombre.Controls.Add(this.ewLabelNombre);
			this.ewPanelNombre.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewPanelNombre.Location = new System.Drawing.Point(3, 6);
			this.ewPanelNombre.Name = "ewPanelNombre";
			this.ewPanelNombre.Size = new System.Drawing.Size(622, 44);
			this.ewPanelNombre.TabIndex = 0;
			// 
			// ewPanelLinea
			// 
			this.ewPanelLinea.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ewPanelLinea.BackColor = System.Drawing.Color.LightGray;
			this.ewPanelLinea.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewPanelLinea.Location = new System.Drawing.Point(10, 43);
			this.ewPanelLinea.Name = "ewPanelLinea";
			this.ewPanelLinea.Size = new System.Drawing.Size(605, 1);
			this.ewPanelLinea.TabIndex = 2;
			// 
			// ewTextboxNombre
			// 
			this.ewTextboxNombre._CanChangeStyle = false;
			this.ewTextboxNombre._DescripcionError = "";
			this.ewTextboxNombre._EditMode = false;
			this.ewTextboxNombre._ErrorValidation = false;
			this.ewTextboxNombre._NoMostrarTecladoTactil = false;
			this.ewTextboxNombre._PasswordChar = '\0';
			this.ewTextboxNombre._PermitirConfigUser = true;
			this.ewTextboxNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
			this.ewTextboxNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.ewTextboxNombre._SoloNumeros = false;
			this.ewTextboxNombre._Tactil_Teclat_Numeric = false;
			this.ewTextboxNombre._Tooltip = "";
			this.ewTextboxNombre.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
			this.ewTextboxNombre.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewTextboxNombre.Location = new System.Drawing.Point(120, 11);
			this.ewTextboxNombre.Name = "ewTextboxNombre";
			this.ewTextboxNombre.Size = new System.Drawing.Size(473, 24);
			this.ewTextboxNombre.TabIndex = 1;
			this.ewTextboxNombre.Validated += new System.EventHandler(this.ewTextboxNombre_Validated);
			// 
			// ewLabelNombre
			// 
			this.ewLabelNombre._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewLabelNombre.AutoSize = true;
			this.ewLabelNombre.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewLabelNombre.Location = new System.Drawing.Point(22, 14);
			this.ewLabelNombre.Name = "ewLabelNombre";
			this.ewLabelNombre.Size = new System.Drawing.Size(60, 17);
			this.ewLabelNombre.TabIndex = 0;
			this.ewLabelNombre.Text = "Nombre:";
			// 
			// ewTabControlEmpresa
			// 
			this.ewTabControlEmpresa._NavegacionTeclasEspeciales = false;
			this.ewTabControlEmpresa._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.ewTabControlEmpresa._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.ewTabControlEmpresa.Controls.Add(this.tabPageDatos);
			this.ewTabControlEmpresa.Controls.Add(this.tabPageLogo);
			this.ewTabControlEmpresa.Controls.Add(this.tabPageConsolida);
			this.ewTabControlEmpresa.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewTabControlEmpresa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewTabControlEmpresa.Location = new System.Drawing.Point(0, 0);
			this.ewTabControlEmpresa.Multiline = true;
			this.ewTabControlEmpresa.Name = "ewTabControlEmpresa";
			this.ewTabControlEmpresa.SelectedIndex = 0;
			this.ewTabControlEmpresa.Size = new System.Drawing.Size(628, 460);
			this.ewTabControlEmpresa.TabIndex = 0;
			// 
			// tabPageDatos
			// 
			this.tabPageDatos.BackColor = System.Drawing.SystemColors.Control;
			this.tabPageDatos.Controls.Add(this.ewtlpDatosEmpresa);
			this.tabPageDatos.Location = new System.Drawing.Point(4, 25);
			this.tabPageDatos.Name = "tabPageDatos";
			this.tabPageDatos.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageDatos.Size = new System.Drawing.Size(620, 431);
			this.tabPageDatos.TabIndex = 0;
			this.tabPageDatos.Text = "Datos empresa";
			// 
			// tabPageLogo
			// 
			this.tabPageLogo.BackColor = System.Drawing.SystemColors.Control;
			this.tabPageLogo.Controls.Add(this.ewPanelSuperiorLogo);
			this.tabPageLogo.Location = new System.Drawing.Point(4, 25);
			this.tabPageLogo.Name = "tabPageLogo";
			this.tabPageLogo.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageLogo.Size = new System.Drawing.Size(620, 431);
			this.tabPageLogo.TabIndex = 1;
			this.tabPageLogo.Text = "Logo";
			// 
			// ewPanelSuperiorLogo
			// 
			this.ewPanelSuperiorLogo.Controls.Add(this.ewPanelTituloLogo);
			this.ewPanelSuperiorLogo.Dock = System.Windows.Forms.DockStyle.Top;
			this.ewPanelSuperiorLogo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewPanelSuperiorLogo.Location = new System.Drawing.Point(3, 3);
			this.ewPanelSuperiorLogo.Name = "ewPanelSuperiorLogo";
			this.ewPanelSuperiorLogo.Size = new System.Drawing.Size(614, 30);
			this.ewPanelSuperiorLogo.TabIndex = 1;
			// 
			// ewPanelTituloLogo
			// 
			// 
			// ewPanelTituloLogo._Panel
			// 
			this.ewPanelTituloLogo._Panel.AllowDrop = true;
			this.ewPanelTituloLogo._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewPanelTituloLogo._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewPanelTituloLogo._Panel.Location = new System.Drawing.Point(0, 32);
			this.ewPanelTituloLogo._Panel.Margin = new System.Windows.Forms.Padding(4);
			this.ewPanelTituloLogo._Panel.Name = "_Panel";
			this.ewPanelTituloLogo._Panel.Size = new System.Drawing.Size(614, 0);
			this.ewPanelTituloLogo._Panel.TabIndex = 1;
			this.ewPanelTituloLogo._Titulo = "Introduce aquí el logo de la empresa";
			this.ewPanelTituloLogo.AllowDrop = true;
			this.ewPanelTituloLogo.BackColor = System.Drawing.Color.White;
			this.ewPanelTituloLogo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewPanelTituloLogo.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewPanelTituloLogo.Location = new System.Drawing.Point(0, 0);
			this.ewPanelTituloLogo.Margin = new System.Windows.Forms.Padding(0);
			this.ewPanelTituloLogo.Name = "ewPanelTituloLogo";
			this.ewPanelTituloLogo.Padding = new System.Windows.Forms.Padding(0, 32, 0, 0);
			this.ewPanelTituloLogo.Size = new System.Drawing.Size(614, 30);
			this.ewPanelTituloLogo.TabIndex = 0;
			// 
			// tabPageConsolida
			// 
			this.tabPageConsolida.BackColor = System.Drawing.SystemColors.Control;
			this.tabPageConsolida.Controls.Add(this.ewPanelSuperiorConsolida);
			this.tabPageConsolida.Location = new System.Drawing.Point(4, 67);
			this.tabPageConsolida.Name = "tabPageConsolida";
			this.tabPageConsolida.Size = new System.Drawing.Size(142, 39);
			this.tabPageConsolida.TabIndex = 2;
			this.tabPageConsolida.Text = "Consolidada";
			// 
			// ewPanelSuperiorConsolida
			// 
			this.ewPanelSuperiorConsolida.BackColor = System.Drawing.Color.White;
			this.ewPanelSuperiorConsolida.Controls.Add(this.ewLabelConsolida);
			this.ewPanelSuperiorConsolida.Controls.Add(this.ewPanelTituloConsolida);
			this.ewPanelSuperiorConsolida.Dock = System.Windows.Forms.DockStyle.Top;
			this.ewPanelSuperiorConsolida.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewPanelSuperiorConsolida.Location = new System.Drawing.Point(0, 0);
			this.ewPanelSuperiorConsolida.Name = "ewPanelSuperiorConsolida";
			this.ewPanelSuperiorConsolida.Size = new System.Drawing.Size(142, 116);
			this.ewPanelSuperiorConsolida.TabIndex = 4;
			// 
			// ewLabelConsolida
			// 
			this.ewLabelConsolida._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewLabelConsolida.Dock = System.Windows.Forms.DockStyle.Top;
			this.ewLabelConsolida.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewLabelConsolida.Location = new System.Drawing.Point(0, 0);
			this.ewLabelConsolida.Margin = new System.Windows.Forms.Padding(0);
			this.ewLabelConsolida.Name = "ewLabelConsolida";
			this.ewLabelConsolida.Padding = new System.Windows.Forms.Padding(15, 15, 0, 0);
			this.ewLabelConsolida.Size = new System.Drawing.Size(142, 86);
			this.ewLabelConsolida.TabIndex = 4;
			this.ewLabelConsolida.Text = resources.GetString("ewLabelConsolida.Text");
			// 
			// ewPanelTituloConsolida
			// 
			// 
			// ewPanelTituloConsolida._Panel
			// 
			this.ewPanelTituloConsolida._Panel.AllowDrop = true;
			this.ewPanelTituloConsolida._Panel.BackColor = System.Drawing.Color.White;
			this.ewPanelTituloConsolida._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewPanelTituloConsolida._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewPanelTituloConsolida._Panel.Location = new System.Drawing.Point(0, 0);
			this.ewPanelTituloConsolida._Panel.Margin = new System.Windows.Forms.Padding(4);
			this.ewPanelTituloConsolida._Panel.Name = "_Panel";
			this.ewPanelTituloConsolida._Panel.Size = new System.Drawing.Size(142, 31);
			this.ewPanelTituloConsolida._Panel.TabIndex = 1;
			this.ewPanelTituloConsolida._Titulo = "   Seleccione las empresas a consolidar";
			this.ewPanelTituloConsolida.AllowDrop = true;
			this.ewPanelTituloConsolida.BackColor = System.Drawing.Color.White;
			this.ewPanelTituloConsolida.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.ewPanelTituloConsolida.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewPanelTituloConsolida.Location = new System.Drawing.Point(0, 85);
			this.ewPanelTituloConsolida.Margin = new System.Windows.Forms.Padding(0);
			this.ewPanelTituloConsolida.Name = "ewPanelTituloConsolida";
			this.ewPanelTituloConsolida.Size = new System.Drawing.Size(142, 31);
			this.ewPanelTituloConsolida.TabIndex = 3;
			// 
			// EmpresaAsistenteDatosEmpresa
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "EmpresaAsistenteDatosEmpresa";
			this.Size = new System.Drawing.Size(628, 500);
			this.ewPanelContent.ResumeLayout(false);
			this.ewtlpDatosEmpresa.ResumeLayout(false);
			this.ewPanelNombre.ResumeLayout(false);
			this.ewPanelNombre.PerformLayout();
			this.ewTabControlEmpresa.ResumeLayout(false);
			this.tabPageDatos.ResumeLayout(false);
			this.tabPageLogo.ResumeLayout(false);
			this.ewPanelSuperiorLogo.ResumeLayout(false);
			this.ewPanelTituloLogo.ResumeLayout(false);
			this.tabPageConsolida.ResumeLayout(false);
			this.ewPanelSuperiorConsolida.ResumeLayout(false);
			this.ewPanelTituloConsolida.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
        private brinoria.objetos.ewtablelayoutpanel ewtlpDatosEmpresa;
        private brinoria.objetos.ewpanel ewPanelNombre;
        private brinoria.objetos.ewpanel ewPanelLinea;
        private brinoria.objetos.ewtextbox ewTextboxNombre;
        private brinoria.objetos.ewlabel ewLabelNombre;
        private brinoria.objetos.ewtabcontrolNoBorder ewTabControlEmpresa;
        private System.Windows.Forms.TabPage tabPageDatos;
        private System.Windows.Forms.TabPage tabPageLogo;
        private System.Windows.Forms.TabPage tabPageConsolida;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloConsolida;
        private brinoria.objetos.ewpanel ewPanelSuperiorConsolida;
        private brinoria.objetos.ewlabel ewLabelConsolida;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloLogo;
        private brinoria.objetos.ewpanel ewPanelSuperiorLogo;
	}
}
