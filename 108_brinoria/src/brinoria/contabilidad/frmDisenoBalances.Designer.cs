namespace brinoria.contabilidad
{
	partial class frmDisenoBalances
	{
		/// <summary>
		/// Contenedor de los componentes del formulario.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Libera los recursos utilizados.
		/// </summary>
		/// <param name="disposing">Indica si se deben liberar los recursos administrados.</param>
		protected override void Dispose(bool disposing) {
			if(disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Código generado por el Diseñador de Windows Forms

		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDisenoBalances));
			this.TreeViewAnuales = new brinoria.objetos.ewTreeView();
			this.ToolStripContainer = new System.Windows.Forms.ToolStripContainer();
			this.ToolStripArbol = new System.Windows.Forms.ToolStrip();
			this.toolStripButtonNodo = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonNivel = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonBorrar = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonSubir = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonBajar = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonHerencia = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonExpandir = new System.Windows.Forms.ToolStripButton();
			this.TableLaoutArbol = new brinoria.objetos.ewtablelayoutpanel();
			this.ewpanelNotasNodo = new brinoria.objetos.ewpanel();
			this.ewtextboxNodoNotas = new brinoria.objetos.ewtextbox();
			this.TituloCodigoNodo = new brinoria.objetos.UserControls.ewPanelTitulo();
			this.TituloNotas = new brinoria.objetos.UserControls.ewPanelTitulo();
			this.TituloCalculoAdicional = new brinoria.objetos.UserControls.ewPanelTitulo();
			this.TituloAnteriorActual = new brinoria.objetos.UserControls.ewPanelTitulo();
			this.TituloCaracterísticasNodo = new brinoria.objetos.UserControls.ewPanelTitulo();
			this.ewpanelCodigoNodo = new brinoria.objetos.ewpanel();
			this.txtCodigoIS = new brinoria.txtbox.UserControls.txtCodigoIS();
			this.txtCodigoDC = new brinoria.txtbox.UserControls.txtCodigoDC();
			this.lblCodigoIS = new brinoria.objetos.ewlabel();
			this.lblCodigoDC = new brinoria.objetos.ewlabel();
			this.lblCodigo = new brinoria.objetos.ewlabel();
			this.ewtxtCodigo = new brinoria.objetos.ewtextbox();
			this.ewpanelCaracteristicasNodo = new brinoria.objetos.ewpanel();
			this.ewlblCondicion = new brinoria.objetos.ewlabel();
			this.ewlblTipo = new brinoria.objetos.ewlabel();
			this.ewcheckboxNodoTitulo = new brinoria.objetos.ewcheckbox();
			this.ewcomboboxNodoSigno = new brinoria.objetos.ewcombobox();
			this.ewcomboboxNodoTipo = new brinoria.objetos.ewcombobox();
			this.ewpanelFormulaNodo = new brinoria.objetos.ewpanel();
			this.cmdFormula = new brinoria.objetos.ewbutton();
			this.ewtextboxNodoDescripcion = new brinoria.objetos.ewtextbox();
			this.ewpanelCalculoNodo = new brinoria.objetos.ewpanel();
			this.cmdAdicional = new brinoria.objetos.ewbutton();
			this.ewtextboxNodoFormula = new brinoria.objetos.ewtextbox();
			this.lblTipoBalance = new brinoria.objetos.ewlabel();
			this.lblPlantilla = new brinoria.objetos.ewlabel();
			this.ewcomboboxTipoBalance = new brinoria.objetos.ewcombobox();
			this.ewtcCodigoNombre.SuspendLayout();
			this.tabPageCodigoNombre.SuspendLayout();
			this.ewtcPaginas.SuspendLayout();
			this.tpGeneral.SuspendLayout();
			this._oToolStripContainer.SuspendLayout();
			this.ewPanelTituloLineaDetalles.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
			this.ToolStripContainer.ContentPanel.SuspendLayout();
			this.ToolStripContainer.TopToolStripPanel.SuspendLayout();
			this.ToolStripContainer.SuspendLayout();
			this.ToolStripArbol.SuspendLayout();
			this.TableLaoutArbol.SuspendLayout();
			this.ewpanelNotasNodo.SuspendLayout();
			this.TituloCodigoNodo.SuspendLayout();
			this.TituloNotas.SuspendLayout();
			this.TituloCalculoAdicional.SuspendLayout();
			this.TituloAnteriorActual.SuspendLayout();
			this.TituloCaracterísticasNodo.SuspendLayout();
			this.ewpanelCodigoNodo.SuspendLayout();
			this.ewpanelCaracteristicasNodo.SuspendLayout();
			this.ewpanelFormulaNodo.SuspendLayout();
			this.ewpanelCalculoNodo.SuspendLayout();
			this.SuspendLayout();
			// 
			// _btBrowser
			// 
			this._btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
			this._btBrowser._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this._btBrowser._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this._btBrowser.FlatAppearance.BorderSize = 0;
			// 
			// ewtextboxNombre
			// 
			this.ewtextboxNombre._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
			this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
			this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
			// 
			// ewtextboxCodigo
			// 
			this.ewtextboxCodigo._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
			this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
			this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
			// 
			// ewtcCodigoNombre
			// 
			this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.ewtcCodigoNombre.Size = new System.Drawing.Size(1008, 120);
			// 
			// tabPageCodigoNombre
			// 
			this.tabPageCodigoNombre.Controls.Add(this.ewcomboboxTipoBalance);
			this.tabPageCodigoNombre.Controls.Add(this.lblPlantilla);
			this.tabPageCodigoNombre.Controls.Add(this.lblTipoBalance);
			this.tabPageCodigoNombre.Size = new System.Drawing.Size(1000, 88);
			this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewlabelNombre, 0);
			this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewlabelCodigo, 0);
			this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewtextboxNombre, 0);
			this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewtextboxCodigo, 0);
			this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewPanelTituloLineaDetalles, 0);
			this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewLinea1, 0);
			this.tabPageCodigoNombre.Controls.SetChildIndex(this.lblTipoBalance, 0);
			this.tabPageCodigoNombre.Controls.SetChildIndex(this.lblPlantilla, 0);
			this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewcomboboxTipoBalance, 0);
			// 
			// ewtcPaginas
			// 
			this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.ewtcPaginas.Size = new System.Drawing.Size(1008, 656);
			// 
			// tpGeneral
			// 
			this.tpGeneral.Controls.Add(this.TableLaoutArbol);
			this.tpGeneral.Size = new System.Drawing.Size(1000, 624);
			// 
			// _oToolStripContainer
			// 
			this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(1008, 828);
			this._oToolStripContainer.Size = new System.Drawing.Size(1008, 828);
			// 
			// ewPanelTituloLineaDetalles
			// 
			this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(13196, 22);
			this.ewPanelTituloLineaDetalles._Titulo = "Filas";
			this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(13196, 22);
			// 
			// ewLinea1
			// 
			this.ewLinea1.Size = new System.Drawing.Size(13864, 1);
			// 
			// TreeViewAnuales
			// 
			this.TreeViewAnuales.BackColor = System.Drawing.SystemColors.Window;
			this.TreeViewAnuales.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TreeViewAnuales.ForeColor = System.Drawing.SystemColors.ControlText;
			this.TreeViewAnuales.LabelEdit = true;
			this.TreeViewAnuales.Location = new System.Drawing.Point(0, 0);
			this.TreeViewAnuales.Name = "TreeViewAnuales";
			this.TreeViewAnuales.Size = new System.Drawing.Size(646, 562);
			this.TreeViewAnuales.TabIndex = 0;
			// 
			// ToolStripContainer
			// 
			this.ToolStripContainer.BottomToolStripPanel.BackColor = System.Drawing.Color.White;
			// 
			// ToolStripContainer.ContentPanel
			// 
			this.ToolStripContainer.ContentPanel.Controls.Add(this.TreeViewAnuales);
			this.ToolStripContainer.ContentPanel.Size = new System.Drawing.Size(646, 562);
			this.ToolStripContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ToolStripContainer.LeftToolStripPanel.BackColor = System.Drawing.Color.White;
			this.ToolStripContainer.Location = new System.Drawing.Point(3, 3);
			this.ToolStripContainer.Name = "ToolStripContainer";
			this.ToolStripContainer.RightToolStripPanel.BackColor = System.Drawing.Color.White;
			this.TableLaoutArbol.SetRowSpan(this.ToolStripContainer, 12);
			this.ToolStripContainer.Size = new System.Drawing.Size(646, 587);
			this.ToolStripContainer.TabIndex = 0;
			this.ToolStripContainer.Text = "toolStripContainer1";
			this.ToolStripContainer.TopToolStripPanel.BackColor = System.Drawing.Color.White;
			// 
			// ToolStripContainer.TopToolStripPanel
			// 
			this.ToolStripContainer.TopToolStripPanel.Controls.Add(this.ToolStripArbol);
			// 
			// ToolStripArbol
			// 
			this.ToolStripArbol.Dock = System.Windows.Forms.DockStyle.None;
			this.ToolStripArbol.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripButtonNodo,
			this.toolStripButtonNivel,
			this.toolStripButtonBorrar,
			this.toolStripSeparator1,
			this.toolStripButtonSubir,
			this.toolStripButtonBajar,
			this.toolStripSeparator2,
			this.toolStripButtonHerencia,
			this.toolStripButtonExpandir});
			this.ToolStripArbol.Location = new System.Drawing.Point(3, 0);
			this.ToolStripArbol.Name = "ToolStripArbol";
			this.ToolStripArbol.Size = new System.Drawing.Size(185, 25);
			this.ToolStripArbol.TabIndex = 0;
			// 
			// toolStripButtonNodo
			// 
			this.toolStripButtonNodo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonNodo.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonNodo.Image")));
			this.toolStripButtonNodo.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonNodo.Name = "toolStripButtonNodo";
			this.toolStripButtonNodo.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonNodo.Text = "Añadir epígrafe";
			this.toolStripButtonNodo.ToolTipText = "Añadir epígrafe";
			// 
			// toolStripButtonNivel
			// 
			this.toolStripButtonNivel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonNivel.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonNivel.Image")));
			this.toolStripButtonNivel.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonNivel.Name = "toolStripButtonNivel";
			this.toolStripButtonNivel.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonNivel.Text = "Añadir epígrafe como subnivel";
			this.toolStripButtonNivel.ToolTipText = "Añadir epígrafe como subnivel";
			// 
			// toolStripButtonBorrar
			// 
			this.toolStripButtonBorrar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonBorrar.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonBorrar.Image")));
			this.toolStripButtonBorrar.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonBorrar.Name = "toolStripButtonBorrar";
			this.toolStripButtonBorrar.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonBorrar.Text = "Eliminar epígrafe";
			this.toolStripButtonBorrar.ToolTipText = "Eliminar epígrafe";
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripButtonSubir
			// 
			this.toolStripButtonSubir.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonSubir.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonSubir.Image")));
			this.toolStripButtonSubir.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonSubir.Name = "toolStripButtonSubir";
			this.toolStripButtonSubir.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonSubir.Text = "Subir epígrafe dentro del mismo nivel";
			// 
			// toolStripButtonBajar
			// 
			this.toolStripButtonBajar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonBajar.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonBajar.Image")));
			this.toolStripButtonBajar.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonBajar.Name = "toolStripButtonBajar";
			this.toolStripButtonBajar.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonBajar.Text = "Bajar epígrafe dentro del mismo nivel";
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripButtonHerencia
			// 
			this.toolStripButtonHerencia.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonHerencia.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonHerencia.Image")));
			this.toolStripButtonHerencia.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonHerencia.Name = "toolStripButtonHerencia";
			this.toolStripButtonHerencia.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonHerencia.Text = "Ver descendencia";
			this.toolStripButtonHerencia.ToolTipText = "Ver descendencia del epígrafe";
			// 
			// toolStripButtonExpandir
			// 
			this.toolStripButtonExpandir.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonExpandir.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonExpandir.Image")));
			this.toolStripButtonExpandir.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonExpandir.Name = "toolStripButtonExpandir";
			this.toolStripButtonExpandir.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonExpandir.Text = "Expandir / contraer epígrafes";
			this.toolStripButtonExpandir.ToolTipText = "Expandir / contraer todos los epígrafes del árbol";
			// 
			// TableLaoutArbol
			// 
			this.TableLaoutArbol.ColumnCount = 2;
			this.TableLaoutArbol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 67.34694F));
			this.TableLaoutArbol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 32.65306F));
			this.TableLaoutArbol.Controls.Add(this.ewpanelNotasNodo, 1, 10);
			this.TableLaoutArbol.Controls.Add(this.TituloCodigoNodo, 1, 1);
			this.TableLaoutArbol.Controls.Add(this.TituloNotas, 1, 9);
			this.TableLaoutArbol.Controls.Add(this.TituloCalculoAdicional, 1, 7);
			this.TableLaoutArbol.Controls.Add(this.ToolStripContainer, 0, 0);
			this.TableLaoutArbol.Controls.Add(this.TituloAnteriorActual, 1, 5);
			this.TableLaoutArbol.Controls.Add(this.TituloCaracterísticasNodo, 1, 3);
			this.TableLaoutArbol.Controls.Add(this.ewpanelCodigoNodo, 1, 2);
			this.TableLaoutArbol.Controls.Add(this.ewpanelCaracteristicasNodo, 1, 4);
			this.TableLaoutArbol.Controls.Add(this.ewpanelFormulaNodo, 1, 6);
			this.TableLaoutArbol.Controls.Add(this.ewpanelCalculoNodo, 1, 8);
			this.TableLaoutArbol.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.TableLaoutArbol.Location = new System.Drawing.Point(22, 23);
			this.TableLaoutArbol.Name = "TableLaoutArbol";
			this.TableLaoutArbol.RowCount = 12;
			this.TableLaoutArbol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
			this.TableLaoutArbol.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.TableLaoutArbol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
			this.TableLaoutArbol.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.TableLaoutArbol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 120F));
			this.TableLaoutArbol.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.TableLaoutArbol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
			this.TableLaoutArbol.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.TableLaoutArbol.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.TableLaoutArbol.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.TableLaoutArbol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
			this.TableLaoutArbol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.TableLaoutArbol.Size = new System.Drawing.Size(969, 593);
			this.TableLaoutArbol.TabIndex = 1;
			// 
			// ewpanelNotasNodo
			// 
			this.ewpanelNotasNodo.Controls.Add(this.ewtextboxNodoNotas);
			this.ewpanelNotasNodo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewpanelNotasNodo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewpanelNotasNodo.Location = new System.Drawing.Point(655, 495);
			this.ewpanelNotasNodo.Name = "ewpanelNotasNodo";
			this.ewpanelNotasNodo.Size = new System.Drawing.Size(311, 64);
			this.ewpanelNotasNodo.TabIndex = 8;
			// 
			// ewtextboxNodoNotas
			// 
			this.ewtextboxNodoNotas._CanChangeStyle = false;
			this.ewtextboxNodoNotas._ErrorValidation = false;
			this.ewtextboxNodoNotas._NoMostrarTecladoTactil = false;
			this.ewtextboxNodoNotas._PasswordChar = '\0';
			this.ewtextboxNodoNotas._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
			this.ewtextboxNodoNotas._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
			this.ewtextboxNodoNotas._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
			this.ewtextboxNodoNotas._SoloNumeros = false;
			this.ewtextboxNodoNotas._Tactil_Teclat_Numeric = false;
			this.ewtextboxNodoNotas._Tooltip = "";
			this.ewtextboxNodoNotas.Dock = System.Windows.Forms.DockStyle.Left;
			this.ewtextboxNodoNotas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewtextboxNodoNotas.Location = new System.Drawing.Point(0, 0);
			this.ewtextboxNodoNotas.Multiline = true;
			this.ewtextboxNodoNotas.Name = "ewtextboxNodoNotas";
			this.ewtextboxNodoNotas.Size = new System.Drawing.Size(283, 64);
			this.ewtextboxNodoNotas.TabIndex = 3;
			// 
			// TituloCodigoNodo
			// 
			this.TituloCodigoNodo._Panel.AllowDrop = true;
			this.TituloCodigoNodo._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TituloCodigoNodo._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.TituloCodigoNodo._Panel.Location = new System.Drawing.Point(0, 0);
			this.TituloCodigoNodo._Panel.Margin = new System.Windows.Forms.Padding(4);
			this.TituloCodigoNodo._Panel.Name = "_Panel";
			this.TituloCodigoNodo._Panel.Size = new System.Drawing.Size(317, 22);
			this.TituloCodigoNodo._Panel.TabIndex = 1;
			this.TituloCodigoNodo._Titulo = "Código";
			this.TituloCodigoNodo.AccessibleDescription = "";
			this.TituloCodigoNodo.AllowDrop = true;
			this.TituloCodigoNodo.BackColor = System.Drawing.SystemColors.Control;
			this.TituloCodigoNodo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TituloCodigoNodo.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.TituloCodigoNodo.Location = new System.Drawing.Point(652, 22);
			this.TituloCodigoNodo.Margin = new System.Windows.Forms.Padding(0);
			this.TituloCodigoNodo.Name = "TituloCodigoNodo";
			this.TituloCodigoNodo.Size = new System.Drawing.Size(317, 22);
			this.TituloCodigoNodo.TabIndex = 2;
			// 
			// TituloNotas
			// 
			this.TituloNotas._Panel.AllowDrop = true;
			this.TituloNotas._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TituloNotas._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.TituloNotas._Panel.Location = new System.Drawing.Point(0, 0);
			this.TituloNotas._Panel.Margin = new System.Windows.Forms.Padding(4);
			this.TituloNotas._Panel.Name = "_Panel";
			this.TituloNotas._Panel.Size = new System.Drawing.Size(314, 22);
			this.TituloNotas._Panel.TabIndex = 1;
			this.TituloNotas._Titulo = "Notas";
			this.TituloNotas.AccessibleDescription = "";
			this.TituloNotas.AllowDrop = true;
			this.TituloNotas.BackColor = System.Drawing.SystemColors.Control;
			this.TituloNotas.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.TituloNotas.Location = new System.Drawing.Point(652, 470);
			this.TituloNotas.Margin = new System.Windows.Forms.Padding(0);
			this.TituloNotas.Name = "TituloNotas";
			this.TituloNotas.Size = new System.Drawing.Size(314, 22);
			this.TituloNotas.TabIndex = 3;
			// 
			// TituloCalculoAdicional
			// 
			this.TituloCalculoAdicional._Panel.AllowDrop = true;
			this.TituloCalculoAdicional._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TituloCalculoAdicional._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.TituloCalculoAdicional._Panel.Location = new System.Drawing.Point(0, 0);
			this.TituloCalculoAdicional._Panel.Margin = new System.Windows.Forms.Padding(4);
			this.TituloCalculoAdicional._Panel.Name = "_Panel";
			this.TituloCalculoAdicional._Panel.Size = new System.Drawing.Size(317, 22);
			this.TituloCalculoAdicional._Panel.TabIndex = 1;
			this.TituloCalculoAdicional._Titulo = "Fórmula cálculo adicional";
			this.TituloCalculoAdicional.AccessibleDescription = "";
			this.TituloCalculoAdicional.AllowDrop = true;
			this.TituloCalculoAdicional.BackColor = System.Drawing.SystemColors.Control;
			this.TituloCalculoAdicional.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TituloCalculoAdicional.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.TituloCalculoAdicional.Location = new System.Drawing.Point(652, 378);
			this.TituloCalculoAdicional.Margin = new System.Windows.Forms.Padding(0);
			this.TituloCalculoAdicional.Name = "TituloCalculoAdicional";
			this.TituloCalculoAdicional.Size = new System.Drawing.Size(317, 22);
			this.TituloCalculoAdicional.TabIndex = 2;
			// 
			// TituloAnteriorActual
			// 
			this.TituloAnteriorActual._Panel.AllowDrop = true;
			this.TituloAnteriorActual._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TituloAnteriorActual._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.TituloAnteriorActual._Panel.Location = new System.Drawing.Point(0, 0);
			this.TituloAnteriorActual._Panel.Margin = new System.Windows.Forms.Padding(4);
			this.TituloAnteriorActual._Panel.Name = "_Panel";
			this.TituloAnteriorActual._Panel.Size = new System.Drawing.Size(317, 22);
			this.TituloAnteriorActual._Panel.TabIndex = 1;
			this.TituloAnteriorActual._Titulo = "Fórmula anterior / actual";
			this.TituloAnteriorActual.AccessibleDescription = "";
			this.TituloAnteriorActual.AllowDrop = true;
			this.TituloAnteriorActual.BackColor = System.Drawing.SystemColors.Control;
			this.TituloAnteriorActual.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TituloAnteriorActual.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.TituloAnteriorActual.Location = new System.Drawing.Point(652, 286);
			this.TituloAnteriorActual.Margin = new System.Windows.Forms.Padding(0);
			this.TituloAnteriorActual.Name = "TituloAnteriorActual";
			this.TituloAnteriorActual.Size = new System.Drawing.Size(317, 22);
			this.TituloAnteriorActual.TabIndex = 1;
			// 
			// TituloCaracterísticasNodo
			// 
			this.TituloCaracterísticasNodo._Panel.Location = new System.Drawing.Point(0, 0);
			this.TituloCaracterísticasNodo._Panel.Name = "_Panel";
			this.TituloCaracterísticasNodo._Panel.Size = new System.Drawing.Size(200, 100);
			this.TituloCaracterísticasNodo._Panel.TabIndex = 1;
			this.TituloCaracterísticasNodo._Titulo = "Características";
			this.TituloCaracterísticasNodo.AccessibleDescription = "";
			this.TituloCaracterísticasNodo.AllowDrop = true;
			this.TituloCaracterísticasNodo.BackColor = System.Drawing.SystemColors.Control;
			this.TituloCaracterísticasNodo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TituloCaracterísticasNodo.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.TituloCaracterísticasNodo.Location = new System.Drawing.Point(652, 144);
			this.TituloCaracterísticasNodo.Margin = new System.Windows.Forms.Padding(0);
			this.TituloCaracterísticasNodo.Name = "TituloCaracterísticasNodo";
			this.TituloCaracterísticasNodo.Size = new System.Drawing.Size(317, 22);
			this.TituloCaracterísticasNodo.TabIndex = 3;
			// 
			// ewpanelCodigoNodo
			// 
			this.ewpanelCodigoNodo.Controls.Add(this.txtCodigoIS);
			this.ewpanelCodigoNodo.Controls.Add(this.txtCodigoDC);
			this.ewpanelCodigoNodo.Controls.Add(this.lblCodigoIS);
			this.ewpanelCodigoNodo.Controls.Add(this.lblCodigoDC);
			this.ewpanelCodigoNodo.Controls.Add(this.lblCodigo);
			this.ewpanelCodigoNodo.Controls.Add(this.ewtxtCodigo);
			this.ewpanelCodigoNodo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewpanelCodigoNodo.Location = new System.Drawing.Point(655, 47);
			this.ewpanelCodigoNodo.Name = "ewpanelCodigoNodo";
			this.ewpanelCodigoNodo.Size = new System.Drawing.Size(308, 94);
			this.ewpanelCodigoNodo.TabIndex = 4;
			// 
			// txtCodigoIS
			// 
			this.txtCodigoIS._Alto_Despleg_Combo = 106;
			this.txtCodigoIS._Ancho_Despleg_Combo = 197;
			this.txtCodigoIS._AnchoCombo = 0;
			this.txtCodigoIS._Autoload_Mante_FirstValue = false;
			this.txtCodigoIS._CaracterAncho = ' ';
			this.txtCodigoIS._Consultar_Usuario_Seleccion_Multiple = true;
			this.txtCodigoIS._CrearManteSiCodigoNoExiste = true;
			this.txtCodigoIS._Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtCodigoIS._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCodigoIS._ListaTodosCodigos")));
			this.txtCodigoIS._MensajeNoSePuedeCrear = "El código no es válido.";
			this.txtCodigoIS._Mostrar_Mensaje = true;
			this.txtCodigoIS._PermitirFiltradoAutomaticoTextoParcial = true;
			this.txtCodigoIS._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
			this.txtCodigoIS.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtCodigoIS.Location = new System.Drawing.Point(131, 62);
			this.txtCodigoIS.Margin = new System.Windows.Forms.Padding(2);
			this.txtCodigoIS.Name = "txtCodigoIS";
			this.txtCodigoIS.Size = new System.Drawing.Size(152, 25);
			this.txtCodigoIS.TabIndex = 6;
			// 
			// txtCodigoDC
			// 
			this.txtCodigoDC._Alto_Despleg_Combo = 106;
			this.txtCodigoDC._Ancho_Despleg_Combo = 197;
			this.txtCodigoDC._AnchoCombo = 0;
			this.txtCodigoDC._Autoload_Mante_FirstValue = false;
			this.txtCodigoDC._CaracterAncho = ' ';
			this.txtCodigoDC._Consultar_Usuario_Seleccion_Multiple = true;
			this.txtCodigoDC._CrearManteSiCodigoNoExiste = true;
			this.txtCodigoDC._Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtCodigoDC._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCodigoDC._ListaTodosCodigos")));
			this.txtCodigoDC._MensajeNoSePuedeCrear = "El código no es válido.";
			this.txtCodigoDC._Mostrar_Mensaje = true;
			this.txtCodigoDC._PermitirFiltradoAutomaticoTextoParcial = true;
			this.txtCodigoDC._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
			this.txtCodigoDC.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtCodigoDC.Location = new System.Drawing.Point(131, 33);
			this.txtCodigoDC.Margin = new System.Windows.Forms.Padding(2);
			this.txtCodigoDC.Name = "txtCodigoDC";
			this.txtCodigoDC.Size = new System.Drawing.Size(152, 25);
			this.txtCodigoDC.TabIndex = 5;
			// 
			// lblCodigoIS
			// 
			this.lblCodigoIS._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.lblCodigoIS.AutoSize = true;
			this.lblCodigoIS.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.lblCodigoIS.Location = new System.Drawing.Point(9, 66);
			this.lblCodigoIS.Name = "lblCodigoIS";
			this.lblCodigoIS.Size = new System.Drawing.Size(65, 17);
			this.lblCodigoIS.TabIndex = 3;
			this.lblCodigoIS.Text = "Código IS";
			// 
			// lblCodigoDC
			// 
			this.lblCodigoDC._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.lblCodigoDC.AutoSize = true;
			this.lblCodigoDC.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.lblCodigoDC.Location = new System.Drawing.Point(9, 36);
			this.lblCodigoDC.Name = "lblCodigoDC";
			this.lblCodigoDC.Size = new System.Drawing.Size(107, 17);
			this.lblCodigoDC.TabIndex = 2;
			this.lblCodigoDC.Text = "Código depósito";
			// 
			// lblCodigo
			// 
			this.lblCodigo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.lblCodigo.AutoSize = true;
			this.lblCodigo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.lblCodigo.Location = new System.Drawing.Point(9, 6);
			this.lblCodigo.Name = "lblCodigo";
			this.lblCodigo.Size = new System.Drawing.Size(51, 17);
			this.lblCodigo.TabIndex = 1;
			this.lblCodigo.Text = "Código";
			// 
			// ewtxtCodigo
			// 
			this.ewtxtCodigo._CanChangeStyle = false;
			this.ewtxtCodigo._ErrorValidation = false;
			this.ewtxtCodigo._NoMostrarTecladoTactil = false;
			this.ewtxtCodigo._PasswordChar = '\0';
			this.ewtxtCodigo._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
			this.ewtxtCodigo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
			this.ewtxtCodigo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
			this.ewtxtCodigo._SoloNumeros = false;
			this.ewtxtCodigo._Tactil_Teclat_Numeric = false;
			this.ewtxtCodigo._Tooltip = "";
			this.ewtxtCodigo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewtxtCodigo.Location = new System.Drawing.Point(131, 3);
			this.ewtxtCodigo.Name = "ewtxtCodigo";
			this.ewtxtCodigo.Size = new System.Drawing.Size(153, 24);
			this.ewtxtCodigo.TabIndex = 0;
			// 
			// ewpanelCaracteristicasNodo
			// 
			this.ewpanelCaracteristicasNodo.Controls.Add(this.ewlblCondicion);
			this.ewpanelCaracteristicasNodo.Controls.Add(this.ewlblTipo);
			this.ewpanelCaracteristicasNodo.Controls.Add(this.ewcheckboxNodoTitulo);
			this.ewpanelCaracteristicasNodo.Controls.Add(this.ewcomboboxNodoSigno);
			this.ewpanelCaracteristicasNodo.Controls.Add(this.ewcomboboxNodoTipo);
			this.ewpanelCaracteristicasNodo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewpanelCaracteristicasNodo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewpanelCaracteristicasNodo.Location = new System.Drawing.Point(655, 169);
			this.ewpanelCaracteristicasNodo.Name = "ewpanelCaracteristicasNodo";
			this.ewpanelCaracteristicasNodo.Size = new System.Drawing.Size(311, 114);
			this.ewpanelCaracteristicasNodo.TabIndex = 5;
			// 
			// ewlblCondicion
			// 
			this.ewlblCondicion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlblCondicion.AutoSize = true;
			this.ewlblCondicion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlblCondicion.Location = new System.Drawing.Point(9, 55);
			this.ewlblCondicion.Name = "ewlblCondicion";
			this.ewlblCondicion.Size = new System.Drawing.Size(66, 17);
			this.ewlblCondicion.TabIndex = 4;
			this.ewlblCondicion.Text = "Condición";
			// 
			// ewlblTipo
			// 
			this.ewlblTipo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlblTipo.AutoSize = true;
			this.ewlblTipo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlblTipo.Location = new System.Drawing.Point(9, 18);
			this.ewlblTipo.Name = "ewlblTipo";
			this.ewlblTipo.Size = new System.Drawing.Size(34, 17);
			this.ewlblTipo.TabIndex = 3;
			this.ewlblTipo.Text = "Tipo";
			// 
			// ewcheckboxNodoTitulo
			// 
			this.ewcheckboxNodoTitulo._GuardarEnSettings = false;
			this.ewcheckboxNodoTitulo._OpcionConfiguracion = "";
			this.ewcheckboxNodoTitulo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.ewcheckboxNodoTitulo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.ewcheckboxNodoTitulo.AutoSize = true;
			this.ewcheckboxNodoTitulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewcheckboxNodoTitulo.Location = new System.Drawing.Point(12, 86);
			this.ewcheckboxNodoTitulo.Name = "ewcheckboxNodoTitulo";
			this.ewcheckboxNodoTitulo.Size = new System.Drawing.Size(118, 21);
			this.ewcheckboxNodoTitulo.TabIndex = 2;
			this.ewcheckboxNodoTitulo.Text = "Título de grupo";
			this.ewcheckboxNodoTitulo.UseVisualStyleBackColor = true;
			// 
			// ewcomboboxNodoSigno
			// 
			this.ewcomboboxNodoSigno._ErrorValidation = false;
			this.ewcomboboxNodoSigno._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewcomboboxNodoSigno._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
			this.ewcomboboxNodoSigno._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
			this.ewcomboboxNodoSigno.BackColor = System.Drawing.SystemColors.Window;
			this.ewcomboboxNodoSigno.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ewcomboboxNodoSigno.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewcomboboxNodoSigno.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewcomboboxNodoSigno.FormattingEnabled = true;
			this.ewcomboboxNodoSigno.Location = new System.Drawing.Point(131, 52);
			this.ewcomboboxNodoSigno.Name = "ewcomboboxNodoSigno";
			this.ewcomboboxNodoSigno.Size = new System.Drawing.Size(153, 24);
			this.ewcomboboxNodoSigno.TabIndex = 1;
			// 
			// ewcomboboxNodoTipo
			// 
			this.ewcomboboxNodoTipo._ErrorValidation = false;
			this.ewcomboboxNodoTipo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewcomboboxNodoTipo._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
			this.ewcomboboxNodoTipo._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
			this.ewcomboboxNodoTipo.BackColor = System.Drawing.SystemColors.Window;
			this.ewcomboboxNodoTipo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ewcomboboxNodoTipo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewcomboboxNodoTipo.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewcomboboxNodoTipo.FormattingEnabled = true;
			this.ewcomboboxNodoTipo.Location = new System.Drawing.Point(131, 15);
			this.ewcomboboxNodoTipo.Name = "ewcomboboxNodoTipo";
			this.ewcomboboxNodoTipo.Size = new System.Drawing.Size(153, 24);
			this.ewcomboboxNodoTipo.TabIndex = 0;
			// 
			// ewpanelFormulaNodo
			// 
			this.ewpanelFormulaNodo.Controls.Add(this.cmdFormula);
			this.ewpanelFormulaNodo.Controls.Add(this.ewtextboxNodoDescripcion);
			this.ewpanelFormulaNodo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewpanelFormulaNodo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewpanelFormulaNodo.Location = new System.Drawing.Point(655, 311);
			this.ewpanelFormulaNodo.Name = "ewpanelFormulaNodo";
			this.ewpanelFormulaNodo.Size = new System.Drawing.Size(311, 64);
			this.ewpanelFormulaNodo.TabIndex = 6;
			// 
			// cmdFormula
			// 
			this.cmdFormula._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.cmdFormula._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.cmdFormula._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.cmdFormula._Tooltip = "";
			this.cmdFormula.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.cmdFormula.Location = new System.Drawing.Point(288, 0);
			this.cmdFormula.Name = "cmdFormula";
			this.cmdFormula.Size = new System.Drawing.Size(23, 23);
			this.cmdFormula.TabIndex = 28;
			this.cmdFormula.Click += new System.EventHandler(this.cmdFormula_Click);
			// 
			// ewtextboxNodoDescripcion
			// 
			this.ewtextboxNodoDescripcion._CanChangeStyle = false;
			this.ewtextboxNodoDescripcion._ErrorValidation = false;
			this.ewtextboxNodoDescripcion._NoMostrarTecladoTactil = false;
			this.ewtextboxNodoDescripcion._PasswordChar = '\0';
			this.ewtextboxNodoDescripcion._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
			this.ewtextboxNodoDescripcion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
			this.ewtextboxNodoDescripcion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
			this.ewtextboxNodoDescripcion._SoloNumeros = false;
			this.ewtextboxNodoDescripcion._Tactil_Teclat_Numeric = false;
			this.ewtextboxNodoDescripcion._Tooltip = "";
			this.ewtextboxNodoDescripcion.Dock = System.Windows.Forms.DockStyle.Left;
			this.ewtextboxNodoDescripcion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewtextboxNodoDescripcion.Location = new System.Drawing.Point(0, 0);
			this.ewtextboxNodoDescripcion.Multiline = true;
			this.ewtextboxNodoDescripcion.Name = "ewtextboxNodoDescripcion";
			this.ewtextboxNodoDescripcion.Size = new System.Drawing.Size(283, 64);
			this.ewtextboxNodoDescripcion.TabIndex = 1;
			// 
			// ewpanelCalculoNodo
			// 
			this.ewpanelCalculoNodo.Controls.Add(this.cmdAdicional);
			this.ewpanelCalculoNodo.Controls.Add(this.ewtextboxNodoFormula);
			this.ewpanelCalculoNodo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewpanelCalculoNodo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewpanelCalculoNodo.Location = new System.Drawing.Point(655, 403);
			this.ewpanelCalculoNodo.Name = "ewpanelCalculoNodo";
			this.ewpanelCalculoNodo.Size = new System.Drawing.Size(311, 64);
			this.ewpanelCalculoNodo.TabIndex = 7;
			// 
			// cmdAdicional
			// 
			this.cmdAdicional._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.cmdAdicional._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.cmdAdicional._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.cmdAdicional._Tooltip = "";
			this.cmdAdicional.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.cmdAdicional.Location = new System.Drawing.Point(288, 0);
			this.cmdAdicional.Name = "cmdAdicional";
			this.cmdAdicional.Size = new System.Drawing.Size(23, 23);
			this.cmdAdicional.TabIndex = 27;
			this.cmdAdicional.Click += new System.EventHandler(this.cmdAdicional_Click);
			// 
			// ewtextboxNodoFormula
			// 
			this.ewtextboxNodoFormula._CanChangeStyle = false;
			this.ewtextboxNodoFormula._ErrorValidation = false;
			this.ewtextboxNodoFormula._NoMostrarTecladoTactil = false;
			this.ewtextboxNodoFormula._PasswordChar = '\0';
			this.ewtextboxNodoFormula._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
			this.ewtextboxNodoFormula._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
			this.ewtextboxNodoFormula._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
			this.ewtextboxNodoFormula._SoloNumeros = false;
			this.ewtextboxNodoFormula._Tactil_Teclat_Numeric = false;
			this.ewtextboxNodoFormula._Tooltip = "";
			this.ewtextboxNodoFormula.Dock = System.Windows.Forms.DockStyle.Left;
			this.ewtextboxNodoFormula.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewtextboxNodoFormula.Location = new System.Drawing.Point(0, 0);
			this.ewtextboxNodoFormula.Multiline = true;
			this.ewtextboxNodoFormula.Name = "ewtextboxNodoFormula";
			this.ewtextboxNodoFormula.Size = new System.Drawing.Size(283, 64);
			this.ewtextboxNodoFormula.TabIndex = 2;
			// 
			// lblTipoBalance
			// 
			this.lblTipoBalance._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.lblTipoBalance.AutoSize = true;
			this.lblTipoBalance.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.lblTipoBalance.Location = new System.Drawing.Point(483, 42);
			this.lblTipoBalance.Name = "lblTipoBalance";
			this.lblTipoBalance.Size = new System.Drawing.Size(105, 17);
			this.lblTipoBalance.TabIndex = 8;
			this.lblTipoBalance.Text = "Tipo de informe:";
			// 
			// lblPlantilla
			// 
			this.lblPlantilla._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.lblPlantilla.AutoSize = true;
			this.lblPlantilla.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Bold);
			this.lblPlantilla.ForeColor = System.Drawing.Color.Red;
			this.lblPlantilla.Location = new System.Drawing.Point(872, 42);
			this.lblPlantilla.Name = "lblPlantilla";
			this.lblPlantilla.Size = new System.Drawing.Size(91, 17);
			this.lblPlantilla.TabIndex = 9;
			this.lblPlantilla.Text = "Plantilla base";
			// 
			// ewcomboboxTipoBalance
			// 
			this.ewcomboboxTipoBalance._ErrorValidation = false;
			this.ewcomboboxTipoBalance._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewcomboboxTipoBalance._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
			this.ewcomboboxTipoBalance._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
			this.ewcomboboxTipoBalance.BackColor = System.Drawing.SystemColors.Window;
			this.ewcomboboxTipoBalance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ewcomboboxTipoBalance.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewcomboboxTipoBalance.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewcomboboxTipoBalance.FormattingEnabled = true;
			this.ewcomboboxTipoBalance.Location = new System.Drawing.Point(599, 39);
			this.ewcomboboxTipoBalance.Name = "ewcomboboxTipoBalance";
			this.ewcomboboxTipoBalance.Size = new System.Drawing.Size(153, 24);
			this.ewcomboboxTipoBalance.TabIndex = 10;
			// 
			// frmDisenoBalances
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1008, 861);
			this.Name = "frmDisenoBalances";
			this.Text = "";
			this.Controls.SetChildIndex(this._oToolStripContainer, 0);
			this.ewtcCodigoNombre.ResumeLayout(false);
			this.tabPageCodigoNombre.ResumeLayout(false);
			this.tabPageCodigoNombre.PerformLayout();
			this.ewtcPaginas.ResumeLayout(false);
			this.tpGeneral.ResumeLayout(false);
			this._oToolStripContainer.ResumeLayout(false);
			this._oToolStripContainer.PerformLayout();
			this.ewPanelTituloLineaDetalles.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
			this.ToolStripContainer.ContentPanel.ResumeLayout(false);
			this.ToolStripContainer.TopToolStripPanel.ResumeLayout(false);
			this.ToolStripContainer.TopToolStripPanel.PerformLayout();
			this.ToolStripContainer.ResumeLayout(false);
			this.ToolStripContainer.PerformLayout();
			this.ToolStripArbol.ResumeLayout(false);
			this.ToolStripArbol.PerformLayout();
			this.TableLaoutArbol.ResumeLayout(false);
			this.ewpanelNotasNodo.ResumeLayout(false);
			this.ewpanelNotasNodo.PerformLayout();
			this.TituloCodigoNodo.ResumeLayout(false);
			this.TituloNotas.ResumeLayout(false);
			this.TituloCalculoAdicional.ResumeLayout(false);
			this.TituloAnteriorActual.ResumeLayout(false);
			this.TituloCaracterísticasNodo.ResumeLayout(false);
			this.ewpanelCodigoNodo.ResumeLayout(false);
			this.ewpanelCodigoNodo.PerformLayout();
			this.ewpanelCaracteristicasNodo.ResumeLayout(false);
			this.ewpanelCaracteristicasNodo.PerformLayout();
			this.ewpanelFormulaNodo.ResumeLayout(false);
			this.ewpanelFormulaNodo.PerformLayout();
			this.ewpanelCalculoNodo.ResumeLayout(false);
			this.ewpanelCalculoNodo.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private brinoria.objetos.ewTreeView TreeViewAnuales;
		private System.Windows.Forms.ToolStripContainer ToolStripContainer;
		private System.Windows.Forms.ToolStrip ToolStripArbol;
		private System.Windows.Forms.ToolStripButton toolStripButtonNodo;
		private System.Windows.Forms.ToolStripButton toolStripButtonNivel;
		private System.Windows.Forms.ToolStripButton toolStripButtonBorrar;
		private brinoria.objetos.ewtablelayoutpanel TableLaoutArbol;
		private brinoria.objetos.ewpanel ewpanelNotasNodo;
		private brinoria.objetos.ewtextbox ewtextboxNodoNotas;
		private brinoria.objetos.UserControls.ewPanelTitulo TituloCodigoNodo;
		private brinoria.objetos.UserControls.ewPanelTitulo TituloNotas;
		private brinoria.objetos.UserControls.ewPanelTitulo TituloCalculoAdicional;
		private brinoria.objetos.UserControls.ewPanelTitulo TituloAnteriorActual;
		private brinoria.objetos.UserControls.ewPanelTitulo TituloCaracterísticasNodo;
		private brinoria.objetos.ewpanel ewpanelCodigoNodo;
		private brinoria.objetos.ewtextbox ewtxtCodigo;
		private brinoria.objetos.ewpanel ewpanelCaracteristicasNodo;
		private brinoria.objetos.ewcheckbox ewcheckboxNodoTitulo;
		private brinoria.objetos.ewcombobox ewcomboboxNodoSigno;
		private brinoria.objetos.ewcombobox ewcomboboxNodoTipo;
		private brinoria.objetos.ewpanel ewpanelFormulaNodo;
		private brinoria.objetos.ewtextbox ewtextboxNodoDescripcion;
		private brinoria.objetos.ewpanel ewpanelCalculoNodo;
		private brinoria.objetos.ewtextbox ewtextboxNodoFormula;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton toolStripButtonHerencia;
		private System.Windows.Forms.ToolStripButton toolStripButtonExpandir;
		private brinoria.objetos.ewlabel lblCodigo;
		private brinoria.objetos.ewlabel lblCodigoIS;
		private brinoria.objetos.ewlabel lblCodigoDC;
		private brinoria.objetos.ewlabel lblTipoBalance;
		private brinoria.objetos.ewlabel lblPlantilla;
		private brinoria.objetos.ewlabel ewlblCondicion;
		private brinoria.objetos.ewlabel ewlblTipo;
		private brinoria.objetos.ewbutton cmdAdicional;
		private brinoria.objetos.ewbutton cmdFormula;
		private System.Windows.Forms.ToolStripButton toolStripButtonSubir;
		private System.Windows.Forms.ToolStripButton toolStripButtonBajar;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private brinoria.objetos.ewcombobox ewcomboboxTipoBalance;
		private brinoria.txtbox.UserControls.txtCodigoDC txtCodigoDC;
		private brinoria.txtbox.UserControls.txtCodigoIS txtCodigoIS;
	}
}
