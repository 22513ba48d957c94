namespace brinoria.docsven.Forms
{
	partial class frmPlantillasResultadosGeneracion
	{
		/// <summary>
		/// Variable del diseñador necesaria.
		/// </summary>
		private System.ComponentModel.IContainer components;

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

		/// <summary>
		/// Método necesario para admitir el Diseñador. No se puede modificar
		/// el contenido de este método con el editor de código.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPlantillasResultadosGeneracion));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			this.ewsplitfactura = new brinoria.objetos.ewsplitcontainer();
			this.ewgridPlanificaciones = new brinoria.objetos.ewgrid();
			this.btEliminarDocGenerados = new brinoria.objetos.ewbutton();
			this.btNavegarPlantilla = new brinoria.objetos.ewbutton();
			this.ewPanelTituloPlanificaciones = new brinoria.objetos.UserControls.ewPanelTitulo();
			this.ewgriddetalle = new brinoria.objetos.ewgrid();
			this.ewPanelTituloDetalleHistoricoDoc = new brinoria.objetos.UserControls.ewPanelTitulo();
			this.btManteClientes = new brinoria.objetos.ewbutton();
			this.btNavegarDocumento = new brinoria.objetos.ewbutton();
			this.btVerMensaje = new brinoria.objetos.ewbutton();
			((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ewsplitfactura)).BeginInit();
			this.ewsplitfactura.Panel1.SuspendLayout();
			this.ewsplitfactura.Panel2.SuspendLayout();
			this.ewsplitfactura.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ewgridPlanificaciones)).BeginInit();
			this.ewPanelTituloPlanificaciones.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ewgriddetalle)).BeginInit();
			this.ewPanelTituloDetalleHistoricoDoc.SuspendLayout();
			this.SuspendLayout();
			// 
			// btDocCancelar1
			// 
			this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
			this.btDocCancelar1.Location = new System.Drawing.Point(893, 671);
			this.btDocCancelar1.TabIndex = 2;
			this.btDocCancelar1.Visible = false;
			// 
			// btSalir1
			// 
			this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
			this.btSalir1.Location = new System.Drawing.Point(475, 658);
			this.btSalir1.Size = new System.Drawing.Size(99, 44);
			this.btSalir1.Visible = true;
			// 
			// btDocAceptar1
			// 
			this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
			this.btDocAceptar1.Location = new System.Drawing.Point(768, 671);
			this.btDocAceptar1.TabIndex = 3;
			this.btDocAceptar1.Visible = false;
			// 
			// ewsplitfactura
			// 
			this.ewsplitfactura.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ewsplitfactura.Location = new System.Drawing.Point(4, 6);
			this.ewsplitfactura.Name = "ewsplitfactura";
			this.ewsplitfactura.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// ewsplitfactura.Panel1
			// 
			this.ewsplitfactura.Panel1.Controls.Add(this.ewgridPlanificaciones);
			this.ewsplitfactura.Panel1.Controls.Add(this.btEliminarDocGenerados);
			this.ewsplitfactura.Panel1.Controls.Add(this.btNavegarPlantilla);
			this.ewsplitfactura.Panel1.Controls.Add(this.ewPanelTituloPlanificaciones);
			// 
			// ewsplitfactura.Panel2
			// 
			this.ewsplitfactura.Panel2.Controls.Add(this.ewgriddetalle);
			this.ewsplitfactura.Panel2.Controls.Add(this.ewPanelTituloDetalleHistoricoDoc);
			this.ewsplitfactura.Panel2.Controls.Add(this.btManteClientes);
			this.ewsplitfactura.Panel2.Controls.Add(this.btNavegarDocumento);
			this.ewsplitfactura.Panel2.Controls.Add(this.btVerMensaje);
			this.ewsplitfactura.Size = new System.Drawing.Size(1020, 709);
			this.ewsplitfactura.SplitterDistance = 353;
			this.ewsplitfactura.TabIndex = 1;
			// 
			// ewgridPlanificaciones
			// 
			this.ewgridPlanificaciones._BackgroundColor = System.Drawing.SystemColors.Window;
			this.ewgridPlanificaciones._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
			this.ewgridPlanificaciones._DescripcionOpcional = null;
			this.ewgridPlanificaciones._EditMode = false;
			this.ewgridPlanificaciones._EsOpcionalConfigUser = false;
			this.ewgridPlanificaciones._PermitirConfigUser = false;
			this.ewgridPlanificaciones._UsuarioPermiteConfigUser = false;
			this.ewgridPlanificaciones.AllowUserToAddRows = false;
			this.ewgridPlanificaciones.AllowUserToDeleteRows = false;
			this.ewgridPlanificaciones.AllowUserToResizeColumns = false;
			this.ewgridPlanificaciones.AllowUserToResizeRows = false;
			this.ewgridPlanificaciones.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ewgridPlanificaciones.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
			this.ewgridPlanificaciones.BackgroundColor = System.Drawing.SystemColors.Window;
			this.ewgridPlanificaciones.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F);
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.ewgridPlanificaciones.DefaultCellStyle = dataGridViewCellStyle1;
			this.ewgridPlanificaciones.EnableHeadersVisualStyles = false;
			this.ewgridPlanificaciones.Font = new System.Drawing.Font("Arial", 9.5F);
			this.ewgridPlanificaciones.Location = new System.Drawing.Point(8, 36);
			this.ewgridPlanificaciones.MultiSelect = false;
			this.ewgridPlanificaciones.Name = "ewgridPlanificaciones";
			this.ewgridPlanificaciones.RowHeadersVisible = false;
			this.ewgridPlanificaciones.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.ewgridPlanificaciones.Size = new System.Drawing.Size(1002, 240);
			this.ewgridPlanificaciones.TabIndex = 1;
			// 
			// btEliminarDocGenerados
			// 
			this.btEliminarDocGenerados._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.btEliminarDocGenerados._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.btEliminarDocGenerados._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.btEliminarDocGenerados._Tooltip = "";
			this.btEliminarDocGenerados.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btEliminarDocGenerados.Font = new System.Drawing.Font("Arial", 9.5F);
			this.btEliminarDocGenerados.Location = new System.Drawing.Point(764, 300);
			this.btEliminarDocGenerados.Name = "btEliminarDocGenerados";
			this.btEliminarDocGenerados.Size = new System.Drawing.Size(249, 44);
			this.btEliminarDocGenerados.TabIndex = 75;
			this.btEliminarDocGenerados.Text = "Eliminar documentos generados";
			this.btEliminarDocGenerados.UseVisualStyleBackColor = true;
			// 
			// btNavegarPlantilla
			// 
			this.btNavegarPlantilla._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.btNavegarPlantilla._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.btNavegarPlantilla._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.btNavegarPlantilla._Tooltip = "";
			this.btNavegarPlantilla.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btNavegarPlantilla.Font = new System.Drawing.Font("Arial", 9.5F);
			this.btNavegarPlantilla.Location = new System.Drawing.Point(8, 300);
			this.btNavegarPlantilla.Name = "btNavegarPlantilla";
			this.btNavegarPlantilla.Size = new System.Drawing.Size(140, 44);
			this.btNavegarPlantilla.TabIndex = 72;
			this.btNavegarPlantilla.Text = "Ver plantilla";
			this.btNavegarPlantilla.UseVisualStyleBackColor = true;
			// 
			// ewPanelTituloPlanificaciones
			// 
			// 
			// ewPanelTituloPlanificaciones._Panel
			// 
			this.ewPanelTituloPlanificaciones._Panel.AllowDrop = true;
			this.ewPanelTituloPlanificaciones._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewPanelTituloPlanificaciones._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
			this.ewPanelTituloPlanificaciones._Panel.Location = new System.Drawing.Point(0, 0);
			this.ewPanelTituloPlanificaciones._Panel.Margin = new System.Windows.Forms.Padding(4);
			this.ewPanelTituloPlanificaciones._Panel.Name = "_Panel";
			this.ewPanelTituloPlanificaciones._Panel.Size = new System.Drawing.Size(1019, 21);
			this.ewPanelTituloPlanificaciones._Panel.TabIndex = 1;
			this.ewPanelTituloPlanificaciones._Titulo = "Planificaciones utilizadas en la generación";
			this.ewPanelTituloPlanificaciones.AllowDrop = true;
			this.ewPanelTituloPlanificaciones.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ewPanelTituloPlanificaciones.BackColor = System.Drawing.SystemColors.Control;
			this.ewPanelTituloPlanificaciones.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewPanelTituloPlanificaciones.Location = new System.Drawing.Point(1, 3);
			this.ewPanelTituloPlanificaciones.Margin = new System.Windows.Forms.Padding(0);
			this.ewPanelTituloPlanificaciones.Name = "ewPanelTituloPlanificaciones";
			this.ewPanelTituloPlanificaciones.Size = new System.Drawing.Size(1019, 21);
			this.ewPanelTituloPlanificaciones.TabIndex = 10;
			// 
			// ewgriddetalle
			// 
			this.ewgriddetalle._BackgroundColor = System.Drawing.SystemColors.Window;
			this.ewgriddetalle._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
			this.ewgriddetalle._DescripcionOpcional = null;
			this.ewgriddetalle._EditMode = false;
			this.ewgriddetalle._EsOpcionalConfigUser = false;
			this.ewgriddetalle._PermitirConfigUser = false;
			this.ewgriddetalle._UsuarioPermiteConfigUser = false;
			this.ewgriddetalle.AllowUserToAddRows = false;
			this.ewgriddetalle.AllowUserToDeleteRows = false;
			this.ewgriddetalle.AllowUserToResizeColumns = false;
			this.ewgriddetalle.AllowUserToResizeRows = false;
			this.ewgriddetalle.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ewgriddetalle.BackgroundColor = System.Drawing.SystemColors.Window;
			this.ewgriddetalle.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 8.25F);
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.ewgriddetalle.DefaultCellStyle = dataGridViewCellStyle2;
			this.ewgriddetalle.EnableHeadersVisualStyles = false;
			this.ewgriddetalle.Font = new System.Drawing.Font("Arial", 9.5F);
			this.ewgriddetalle.Location = new System.Drawing.Point(8, 34);
			this.ewgriddetalle.Name = "ewgriddetalle";
			this.ewgriddetalle.RowHeadersVisible = false;
			this.ewgriddetalle.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.ewgriddetalle.Size = new System.Drawing.Size(1002, 240);
			this.ewgriddetalle.TabIndex = 2;
			// 
			// ewPanelTituloDetalleHistoricoDoc
			// 
			// 
			// ewPanelTituloDetalleHistoricoDoc._Panel
			// 
			this.ewPanelTituloDetalleHistoricoDoc._Panel.AllowDrop = true;
			this.ewPanelTituloDetalleHistoricoDoc._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewPanelTituloDetalleHistoricoDoc._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
			this.ewPanelTituloDetalleHistoricoDoc._Panel.Location = new System.Drawing.Point(0, 0);
			this.ewPanelTituloDetalleHistoricoDoc._Panel.Margin = new System.Windows.Forms.Padding(4);
			this.ewPanelTituloDetalleHistoricoDoc._Panel.Name = "_Panel";
			this.ewPanelTituloDetalleHistoricoDoc._Panel.Size = new System.Drawing.Size(1019, 21);
			this.ewPanelTituloDetalleHistoricoDoc._Panel.TabIndex = 1;
			this.ewPanelTituloDetalleHistoricoDoc._Titulo = "Histórico de documentos y avisos generados por planificación";
			this.ewPanelTituloDetalleHistoricoDoc.AllowDrop = true;
			this.ewPanelTituloDetalleHistoricoDoc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ewPanelTituloDetalleHistoricoDoc.BackColor = System.Drawing.SystemColors.Control;
			this.ewPanelTituloDetalleHistoricoDoc.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewPanelTituloDetalleHistoricoDoc.Location = new System.Drawing.Point(1, 2);
			this.ewPanelTituloDetalleHistoricoDoc.Margin = new System.Windows.Forms.Padding(0);
			this.ewPanelTituloDetalleHistoricoDoc.Name = "ewPanelTituloDetalleHistoricoDoc";
			this.ewPanelTituloDetalleHistoricoDoc.Size = new System.Drawing.Size(1019, 21);
			this.ewPanelTituloDetalleHistoricoDoc.TabIndex = 7;
			// 
			// btManteClientes
			// 
			this.btManteClientes._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.btManteClientes._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.btManteClientes._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.btManteClientes._Tooltip = "";
			this.btManteClientes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btManteClientes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btManteClientes.Font = new System.Drawing.Font("Arial", 9.5F);
			this.btManteClientes.Image = ((System.Drawing.Image)(resources.GetObject("btManteClientes.Image")));
			this.btManteClientes.Location = new System.Drawing.Point(151, 308);
			this.btManteClientes.Name = "btManteClientes";
			this.btManteClientes.Size = new System.Drawing.Size(133, 44);
			this.btManteClientes.TabIndex = 73;
			this.btManteClientes.Text = "Ver cliente";
			this.btManteClientes.UseVisualStyleBackColor = true;
			// 
			// btNavegarDocumento
			// 
			this.btNavegarDocumento._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.btNavegarDocumento._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.btNavegarDocumento._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.btNavegarDocumento._Tooltip = "";
			this.btNavegarDocumento.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btNavegarDocumento.Font = new System.Drawing.Font("Arial", 9.5F);
			this.btNavegarDocumento.Location = new System.Drawing.Point(8, 308);
			this.btNavegarDocumento.Name = "btNavegarDocumento";
			this.btNavegarDocumento.Size = new System.Drawing.Size(140, 44);
			this.btNavegarDocumento.TabIndex = 71;
			this.btNavegarDocumento.Text = "Ver documento";
			this.btNavegarDocumento.UseVisualStyleBackColor = true;
			// 
			// btVerMensaje
			// 
			this.btVerMensaje._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.btVerMensaje._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.btVerMensaje._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.btVerMensaje._Tooltip = "";
			this.btVerMensaje.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btVerMensaje.Font = new System.Drawing.Font("Arial", 9.5F);
			this.btVerMensaje.Location = new System.Drawing.Point(287, 308);
			this.btVerMensaje.Name = "btVerMensaje";
			this.btVerMensaje.Size = new System.Drawing.Size(120, 44);
			this.btVerMensaje.TabIndex = 74;
			this.btVerMensaje.Text = "Ver mensaje";
			this.btVerMensaje.UseVisualStyleBackColor = true;
			// 
			// frmPlantillasResultadosGeneracion
			// 
			this._MostrarAccesoFavoritos = false;
			this._MostrarCrearAccesoDirecto = false;
			this._MostrarGestionAccesos = false;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1027, 723);
			this.CancelButton = this.btSalir1;
			this.Controls.Add(this.ewsplitfactura);
			this.MaximizeBox = true;
			this.MinimumSize = new System.Drawing.Size(783, 508);
			this.Name = "frmPlantillasResultadosGeneracion";
			this.Text = "Documentos y avisos generados";
			this.Shown += new System.EventHandler(this.frmPlantillasResultadosGeneracion_Shown);
			this.Controls.SetChildIndex(this.ewsplitfactura, 0);
			this.Controls.SetChildIndex(this.btSalir1, 0);
			this.Controls.SetChildIndex(this.btDocAceptar1, 0);
			this.Controls.SetChildIndex(this.btDocCancelar1, 0);
			((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
			this.ewsplitfactura.Panel1.ResumeLayout(false);
			this.ewsplitfactura.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ewsplitfactura)).EndInit();
			this.ewsplitfactura.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ewgridPlanificaciones)).EndInit();
			this.ewPanelTituloPlanificaciones.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ewgriddetalle)).EndInit();
			this.ewPanelTituloDetalleHistoricoDoc.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		private brinoria.objetos.ewsplitcontainer ewsplitfactura;
		private brinoria.objetos.ewgrid ewgriddetalle;
		private brinoria.objetos.ewgrid ewgridPlanificaciones;
		private brinoria.objetos.ewbutton btNavegarDocumento;
		private brinoria.objetos.ewbutton btNavegarPlantilla;
		private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloPlanificaciones;
		private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloDetalleHistoricoDoc;
		private brinoria.objetos.ewbutton btManteClientes;
		private brinoria.objetos.ewbutton btEliminarDocGenerados;
		private brinoria.objetos.ewbutton btVerMensaje;
	}
}
