using System;

namespace brinoria.contabilidad
{
    public partial class frmDisenoBalancesColumnas : formul.Forms.FormMante
    {
        /// <summary>
        /// Procedimiento que se encarga de inicializar los componentes de la clase, configurando los parámetros especificos.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof (frmDisenoBalancesColumnas));
            this.TreeViewAnuales = new brinoria.objetos.ewTreeView();
            this.ToolStripContainerArbol = new System.Windows.Forms.ToolStripContainer();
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
            this.toolStripContainerColumnas = new System.Windows.Forms.ToolStripContainer();
            this.ewgridColumnas = new brinoria.objetos.ewgrid();
            this.toolStripColumnas = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonColumnaAnadir = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonColumnaBorrar = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonColumnaSubir = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonColumnaBajar = new System.Windows.Forms.ToolStripButton();
            this.ewtcFilasColumnas = new brinoria.objetos.ewtabcontrol();
            this.tabPageColumnas = new System.Windows.Forms.TabPage();
            this.ewtablelayoutColumnas = new brinoria.objetos.ewtablelayoutpanel();
            this.TituloCodigoColumna = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelTituloCodigoColumna = new brinoria.objetos.ewpanel();
            this.txtColumnaCodigoIS = new brinoria.txtbox.UserControls.txtCodigoIS();
            this.lblColumnaCodigoIS = new brinoria.objetos.ewlabel();
            this.lblCodigoColumna = new brinoria.objetos.ewlabel();
            this.ewtxtCodigoColumna = new brinoria.objetos.ewtextbox();
            this.TituloCaracteristicasColumna = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelTituloCaracteristicasColumna = new brinoria.objetos.ewpanel();
            this.ewchkNoImprimibleColumna = new brinoria.objetos.ewcheckbox();
            this.ewchkHaberColumna = new brinoria.objetos.ewcheckbox();
            this.ewchkAjusteColumna = new brinoria.objetos.ewcheckbox();
            this.ewchkAperturaColumna = new brinoria.objetos.ewcheckbox();
            this.ewlabelTipoColumna = new brinoria.objetos.ewlabel();
            this.ewchkDebeColumna = new brinoria.objetos.ewcheckbox();
            this.ewcomboboxTipoColumna = new brinoria.objetos.ewcombobox();
            this.TituloFormulaColumna = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelTituloFormulaColumna = new brinoria.objetos.ewpanel();
            this.ewtextboxColumnaDescripcion = new brinoria.objetos.ewtextbox();
            this.tabPageFilas = new System.Windows.Forms.TabPage();
            this.ewtablelayoutFilas = new brinoria.objetos.ewtablelayoutpanel();
            this.TituloCodigoNodo = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelCodigoNodo = new brinoria.objetos.ewpanel();
            this.txtCodigoDC = new brinoria.txtbox.UserControls.txtCodigoDC();
            this.txtCodigoIS = new brinoria.txtbox.UserControls.txtCodigoIS();
            this.lblCodigoIS = new brinoria.objetos.ewlabel();
            this.lblCodigoDC = new brinoria.objetos.ewlabel();
            this.lblCodigo = new brinoria.objetos.ewlabel();
            this.ewtxtCodigo = new brinoria.objetos.ewtextbox();
            this.TituloCaracteristicasNodo = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelCaracteristicasNodo = new brinoria.objetos.ewpanel();
            this.ewbuttonSigno = new brinoria.objetos.ewbutton();
            this.ewbuttonObservaciones = new brinoria.objetos.ewbutton();
            this.ewcheckboxSoloAjuste = new brinoria.objetos.ewcheckbox();
            this.ewcheckboxHaber = new brinoria.objetos.ewcheckbox();
            this.ewcheckboxDebe = new brinoria.objetos.ewcheckbox();
            this.ewcheckboxAjuste = new brinoria.objetos.ewcheckbox();
            this.ewcheckboxNoImprimible = new brinoria.objetos.ewcheckbox();
            this.ewcheckboxSaldo = new brinoria.objetos.ewcheckbox();
            this.ewcheckboxCierre = new brinoria.objetos.ewcheckbox();
            this.ewcheckboxApertura = new brinoria.objetos.ewcheckbox();
            this.ewlblEjercicio = new brinoria.objetos.ewlabel();
            this.ewlblTipo = new brinoria.objetos.ewlabel();
            this.ewcheckboxTitulo = new brinoria.objetos.ewcheckbox();
            this.ewcomboboxNodoEjercicio = new brinoria.objetos.ewcombobox();
            this.ewcomboboxNodoTipo = new brinoria.objetos.ewcombobox();
            this.TituloNodoDescripcion = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelFormulaNodo = new brinoria.objetos.ewpanel();
            this.ewtextboxNodoDescripcion = new brinoria.objetos.ewtextbox();
            this.TituloNodoNotas = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelNodoNotas = new brinoria.objetos.ewpanel();
            this.ewtextboxNodoNotas = new brinoria.objetos.ewtextbox();
            this.ewPanelTituloColumnas = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelTituloFilas = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelTituloDetalle = new brinoria.objetos.UserControls.ewPanelTitulo();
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
            this.ToolStripContainerArbol.ContentPanel.SuspendLayout();
            this.ToolStripContainerArbol.TopToolStripPanel.SuspendLayout();
            this.ToolStripContainerArbol.SuspendLayout();
            this.ToolStripArbol.SuspendLayout();
            this.TableLaoutArbol.SuspendLayout();
            this.toolStripContainerColumnas.ContentPanel.SuspendLayout();
            this.toolStripContainerColumnas.TopToolStripPanel.SuspendLayout();
            this.toolStripContainerColumnas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridColumnas)).BeginInit();
            this.toolStripColumnas.SuspendLayout();
            this.ewtcFilasColumnas.SuspendLayout();
            this.tabPageColumnas.SuspendLayout();
            this.ewtablelayoutColumnas.SuspendLayout();
            this.TituloCodigoColumna.SuspendLayout();
            this.ewPanelTituloCodigoColumna.SuspendLayout();
            this.TituloCaracteristicasColumna.SuspendLayout();
            this.ewPanelTituloCaracteristicasColumna.SuspendLayout();
            this.TituloFormulaColumna.SuspendLayout();
            this.ewpanelTituloFormulaColumna.SuspendLayout();
            this.tabPageFilas.SuspendLayout();
            this.ewtablelayoutFilas.SuspendLayout();
            this.TituloCodigoNodo.SuspendLayout();
            this.ewpanelCodigoNodo.SuspendLayout();
            this.TituloCaracteristicasNodo.SuspendLayout();
            this.ewpanelCaracteristicasNodo.SuspendLayout();
            this.TituloNodoDescripcion.SuspendLayout();
            this.ewpanelFormulaNodo.SuspendLayout();
            this.TituloNodoNotas.SuspendLayout();
            this.ewpanelNodoNotas.SuspendLayout();
            this.ewPanelTituloColumnas.SuspendLayout();
            this.ewPanelTituloFilas.SuspendLayout();
            this.ewPanelTituloDetalle.SuspendLayout();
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
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(29891, 22);
            this.ewPanelTituloLineaDetalles._Titulo = "";
            this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(29891, 22);
            // 
            // ewLinea1
            // 
            this.ewLinea1.Size = new System.Drawing.Size(30559, 1);
            // 
            // TreeViewAnuales
            // 
            this.TreeViewAnuales.BackColor = System.Drawing.SystemColors.Window;
            this.TreeViewAnuales.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TreeViewAnuales.ForeColor = System.Drawing.SystemColors.ControlText;
            this.TreeViewAnuales.LabelEdit = true;
            this.TreeViewAnuales.Location = new System.Drawing.Point(0, 0);
            this.TreeViewAnuales.Name = "TreeViewAnuales";
            this.TreeViewAnuales.Size = new System.Drawing.Size(481, 540);
            this.TreeViewAnuales.TabIndex = 0;
            // 
            // ToolStripContainerArbol
            // 
            this.ToolStripContainerArbol.BottomToolStripPanel.BackColor = System.Drawing.Color.White;
            this.ToolStripContainerArbol.BottomToolStripPanelVisible = false;
            // 
            // ToolStripContainerArbol.ContentPanel
            // 
            this.ToolStripContainerArbol.ContentPanel.Controls.Add(this.TreeViewAnuales);
            this.ToolStripContainerArbol.ContentPanel.Size = new System.Drawing.Size(481, 540);
            this.ToolStripContainerArbol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ToolStripContainerArbol.LeftToolStripPanel.BackColor = System.Drawing.Color.White;
            this.ToolStripContainerArbol.LeftToolStripPanelVisible = false;
            this.ToolStripContainerArbol.Location = new System.Drawing.Point(163, 25);
            this.ToolStripContainerArbol.Name = "ToolStripContainerArbol";
            this.ToolStripContainerArbol.RightToolStripPanel.BackColor = System.Drawing.Color.White;
            this.ToolStripContainerArbol.RightToolStripPanelVisible = false;
            this.TableLaoutArbol.SetRowSpan(this.ToolStripContainerArbol, 2);
            this.ToolStripContainerArbol.Size = new System.Drawing.Size(481, 565);
            this.ToolStripContainerArbol.TabIndex = 0;
            this.ToolStripContainerArbol.Text = "toolStripContainer1";
            // 
            // ToolStripContainerArbol.TopToolStripPanel
            // 
            this.ToolStripContainerArbol.TopToolStripPanel.BackColor = System.Drawing.Color.White;
            this.ToolStripContainerArbol.TopToolStripPanel.Controls.Add(this.ToolStripArbol);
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
            this.toolStripButtonNodo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonNodo.Name = "toolStripButtonNodo";
            this.toolStripButtonNodo.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonNodo.Text = "Añadir epígrafe";
            this.toolStripButtonNodo.ToolTipText = "Añadir epígrafe";
            // 
            // toolStripButtonNivel
            // 
            this.toolStripButtonNivel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonNivel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonNivel.Name = "toolStripButtonNivel";
            this.toolStripButtonNivel.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonNivel.Text = "Añadir epígrafe como subnivel";
            this.toolStripButtonNivel.ToolTipText = "Añadir epígrafe como subnivel";
            // 
            // toolStripButtonBorrar
            // 
            this.toolStripButtonBorrar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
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
            this.toolStripButtonSubir.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSubir.Name = "toolStripButtonSubir";
            this.toolStripButtonSubir.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonSubir.Text = "Subir epígrafe dentro del mismo nivel";
            // 
            // toolStripButtonBajar
            // 
            this.toolStripButtonBajar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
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
            this.toolStripButtonHerencia.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonHerencia.Name = "toolStripButtonHerencia";
            this.toolStripButtonHerencia.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonHerencia.Text = "Ver descendencia";
            this.toolStripButtonHerencia.ToolTipText = "Ver descendencia del epígrafe";
            // 
            // toolStripButtonExpandir
            // 
            this.toolStripButtonExpandir.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonExpandir.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonExpandir.Name = "toolStripButtonExpandir";
            this.toolStripButtonExpandir.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonExpandir.Text = "Expandir / contraer epígrafes";
            this.toolStripButtonExpandir.ToolTipText = "Expandir / contraer todos los epígrafes del árbol";
            // 
            // TableLaoutArbol
            // 
            this.TableLaoutArbol.ColumnCount = 3;
            this.TableLaoutArbol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            this.TableLaoutArbol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60.3015F));
            this.TableLaoutArbol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 39.6985F));
            this.TableLaoutArbol.Controls.Add(this.toolStripContainerColumnas, 0, 1);
            this.TableLaoutArbol.Controls.Add(this.ToolStripContainerArbol, 1, 1);
            this.TableLaoutArbol.Controls.Add(this.ewtcFilasColumnas, 2, 2);
            this.TableLaoutArbol.Controls.Add(this.ewPanelTituloColumnas, 0, 0);
            this.TableLaoutArbol.Controls.Add(this.ewPanelTituloFilas, 1, 0);
            this.TableLaoutArbol.Controls.Add(this.ewPanelTituloDetalle, 2, 0);
            this.TableLaoutArbol.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.TableLaoutArbol.Location = new System.Drawing.Point(22, 23);
            this.TableLaoutArbol.Name = "TableLaoutArbol";
            this.TableLaoutArbol.RowCount = 2;
            this.TableLaoutArbol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.TableLaoutArbol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.TableLaoutArbol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TableLaoutArbol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.TableLaoutArbol.Size = new System.Drawing.Size(969, 593);
            this.TableLaoutArbol.TabIndex = 1;
            // 
            // toolStripContainerColumnas
            // 
            this.toolStripContainerColumnas.BottomToolStripPanel.BackColor = System.Drawing.Color.White;
            this.toolStripContainerColumnas.BottomToolStripPanelVisible = false;
            // 
            // toolStripContainerColumnas.ContentPanel
            // 
            this.toolStripContainerColumnas.ContentPanel.Controls.Add(this.ewgridColumnas);
            this.toolStripContainerColumnas.ContentPanel.Size = new System.Drawing.Size(154, 540);
            this.toolStripContainerColumnas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainerColumnas.LeftToolStripPanel.BackColor = System.Drawing.Color.White;
            this.toolStripContainerColumnas.LeftToolStripPanelVisible = false;
            this.toolStripContainerColumnas.Location = new System.Drawing.Point(3, 25);
            this.toolStripContainerColumnas.Name = "toolStripContainerColumnas";
            this.toolStripContainerColumnas.RightToolStripPanel.BackColor = System.Drawing.Color.White;
            this.toolStripContainerColumnas.RightToolStripPanelVisible = false;
            this.TableLaoutArbol.SetRowSpan(this.toolStripContainerColumnas, 2);
            this.toolStripContainerColumnas.Size = new System.Drawing.Size(154, 565);
            this.toolStripContainerColumnas.TabIndex = 10;
            this.toolStripContainerColumnas.Text = "toolStripContainer1";
            // 
            // toolStripContainerColumnas.TopToolStripPanel
            // 
            this.toolStripContainerColumnas.TopToolStripPanel.BackColor = System.Drawing.Color.White;
            this.toolStripContainerColumnas.TopToolStripPanel.Controls.Add(this.toolStripColumnas);
            // 
            // ewgridColumnas
            // 
            this.ewgridColumnas._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridColumnas._FiltrarPorColumna = true;
            this.ewgridColumnas.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridColumnas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle13.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle13.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle13.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle13.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridColumnas.DefaultCellStyle = dataGridViewCellStyle13;
            this.ewgridColumnas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewgridColumnas.EnableHeadersVisualStyles = false;
            this.ewgridColumnas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgridColumnas.Location = new System.Drawing.Point(0, 0);
            this.ewgridColumnas.Name = "ewgridColumnas";
            this.ewgridColumnas.RowHeadersVisible = false;
            this.ewgridColumnas.Size = new System.Drawing.Size(154, 540);
            this.ewgridColumnas.TabIndex = 1;
            // 
            // toolStripColumnas
            // 
            this.toolStripColumnas.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripColumnas.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonColumnaAnadir,
            this.toolStripButtonColumnaBorrar,
            this.toolStripSeparator3,
            this.toolStripButtonColumnaSubir,
            this.toolStripButtonColumnaBajar});
            this.toolStripColumnas.Location = new System.Drawing.Point(3, 0);
            this.toolStripColumnas.Name = "toolStripColumnas";
            this.toolStripColumnas.Size = new System.Drawing.Size(110, 25);
            this.toolStripColumnas.TabIndex = 1;
            // 
            // toolStripButtonColumnaAnadir
            // 
            this.toolStripButtonColumnaAnadir.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonColumnaAnadir.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonColumnaAnadir.Name = "toolStripButtonColumnaAnadir";
            this.toolStripButtonColumnaAnadir.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonColumnaAnadir.Text = "Añadir columnas";
            // 
            // toolStripButtonColumnaBorrar
            // 
            this.toolStripButtonColumnaBorrar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonColumnaBorrar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonColumnaBorrar.Name = "toolStripButtonColumnaBorrar";
            this.toolStripButtonColumnaBorrar.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonColumnaBorrar.Text = "Eliminar columna";
            this.toolStripButtonColumnaBorrar.ToolTipText = "Eliminar columna";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonColumnaSubir
            // 
            this.toolStripButtonColumnaSubir.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonColumnaSubir.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonColumnaSubir.Name = "toolStripButtonColumnaSubir";
            this.toolStripButtonColumnaSubir.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonColumnaSubir.Text = "Subir columna";
            // 
            // toolStripButtonColumnaBajar
            // 
            this.toolStripButtonColumnaBajar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonColumnaBajar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonColumnaBajar.Name = "toolStripButtonColumnaBajar";
            this.toolStripButtonColumnaBajar.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonColumnaBajar.Text = "Bajar columna";
            // 
            // ewtcFilasColumnas
            // 
            this.ewtcFilasColumnas._NavegacionTeclasEspeciales = false;
            this.ewtcFilasColumnas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcFilasColumnas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcFilasColumnas.Controls.Add(this.tabPageColumnas);
            this.ewtcFilasColumnas.Controls.Add(this.tabPageFilas);
            this.ewtcFilasColumnas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtcFilasColumnas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtcFilasColumnas.Location = new System.Drawing.Point(650, 47);
            this.ewtcFilasColumnas.Name = "ewtcFilasColumnas";
            this.ewtcFilasColumnas.SelectedIndex = 0;
            this.ewtcFilasColumnas.Size = new System.Drawing.Size(316, 543);
            this.ewtcFilasColumnas.TabIndex = 11;
            // 
            // tabPageColumnas
            // 
            this.tabPageColumnas.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageColumnas.Controls.Add(this.ewtablelayoutColumnas);
            this.tabPageColumnas.Location = new System.Drawing.Point(4, 25);
            this.tabPageColumnas.Name = "tabPageColumnas";
            this.tabPageColumnas.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageColumnas.Size = new System.Drawing.Size(308, 514);
            this.tabPageColumnas.TabIndex = 1;
            this.tabPageColumnas.Text = "Columnas";
            // 
            // ewtablelayoutColumnas
            // 
            this.ewtablelayoutColumnas.ColumnCount = 1;
            this.ewtablelayoutColumnas.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutColumnas.Controls.Add(this.TituloCodigoColumna, 0, 0);
            this.ewtablelayoutColumnas.Controls.Add(this.ewPanelTituloCodigoColumna, 0, 1);
            this.ewtablelayoutColumnas.Controls.Add(this.TituloCaracteristicasColumna, 0, 2);
            this.ewtablelayoutColumnas.Controls.Add(this.ewPanelTituloCaracteristicasColumna, 0, 3);
            this.ewtablelayoutColumnas.Controls.Add(this.TituloFormulaColumna, 0, 4);
            this.ewtablelayoutColumnas.Controls.Add(this.ewpanelTituloFormulaColumna, 0, 5);
            this.ewtablelayoutColumnas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutColumnas.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutColumnas.Name = "ewtablelayoutColumnas";
            this.ewtablelayoutColumnas.RowCount = 6;
            this.ewtablelayoutColumnas.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutColumnas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.ewtablelayoutColumnas.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutColumnas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 210F));
            this.ewtablelayoutColumnas.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutColumnas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.ewtablelayoutColumnas.Size = new System.Drawing.Size(302, 512);
            this.ewtablelayoutColumnas.TabIndex = 2;
            // 
            // TituloCodigoColumna
            // 
            this.TituloCodigoColumna._Panel.AllowDrop = true;
            this.TituloCodigoColumna._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TituloCodigoColumna._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TituloCodigoColumna._Panel.Location = new System.Drawing.Point(0, 0);
            this.TituloCodigoColumna._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.TituloCodigoColumna._Panel.Name = "_Panel";
            this.TituloCodigoColumna._Panel.Size = new System.Drawing.Size(302, 20);
            this.TituloCodigoColumna._Panel.TabIndex = 1;
            this.TituloCodigoColumna._Titulo = "Código";
            this.TituloCodigoColumna.AccessibleDescription = "";
            this.TituloCodigoColumna.AllowDrop = true;
            this.TituloCodigoColumna.BackColor = System.Drawing.SystemColors.Control;
            this.TituloCodigoColumna.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TituloCodigoColumna.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TituloCodigoColumna.Location = new System.Drawing.Point(0, 0);
            this.TituloCodigoColumna.Margin = new System.Windows.Forms.Padding(0);
            this.TituloCodigoColumna.Name = "TituloCodigoColumna";
            this.TituloCodigoColumna.Size = new System.Drawing.Size(302, 20);
            this.TituloCodigoColumna.TabIndex = 2;
            // 
            // ewPanelTituloCodigoColumna
            // 
            this.ewPanelTituloCodigoColumna.Controls.Add(this.txtColumnaCodigoIS);
            this.ewPanelTituloCodigoColumna.Controls.Add(this.lblColumnaCodigoIS);
            this.ewPanelTituloCodigoColumna.Controls.Add(this.lblCodigoColumna);
            this.ewPanelTituloCodigoColumna.Controls.Add(this.ewtxtCodigoColumna);
            this.ewPanelTituloCodigoColumna.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloCodigoColumna.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTituloCodigoColumna.Location = new System.Drawing.Point(3, 23);
            this.ewPanelTituloCodigoColumna.Name = "ewPanelTituloCodigoColumna";
            this.ewPanelTituloCodigoColumna.Size = new System.Drawing.Size(296, 94);
            this.ewPanelTituloCodigoColumna.TabIndex = 4;
            // 
            // txtColumnaCodigoIS
            // 
            this.txtColumnaCodigoIS._Alto_Despleg_Combo = 106;
            this.txtColumnaCodigoIS._Ancho_Despleg_Combo = 197;
            this.txtColumnaCodigoIS._AnchoCombo = 0;
            this.txtColumnaCodigoIS._Autoload_Mante_FirstValue = false;
            this.txtColumnaCodigoIS._CaracterAncho = ' ';
            this.txtColumnaCodigoIS._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtColumnaCodigoIS._CrearManteSiCodigoNoExiste = true;
            this.txtColumnaCodigoIS._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtColumnaCodigoIS._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtColumnaCodigoIS._ListaTodosCodigos")));
            this.txtColumnaCodigoIS._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtColumnaCodigoIS._Mostrar_Mensaje = true;
            this.txtColumnaCodigoIS._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtColumnaCodigoIS._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtColumnaCodigoIS.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtColumnaCodigoIS.Location = new System.Drawing.Point(131, 66);
            this.txtColumnaCodigoIS.Margin = new System.Windows.Forms.Padding(2);
            this.txtColumnaCodigoIS.Name = "txtColumnaCodigoIS";
            this.txtColumnaCodigoIS.Size = new System.Drawing.Size(156, 25);
            this.txtColumnaCodigoIS.TabIndex = 7;
            // 
            // lblColumnaCodigoIS
            // 
            this.lblColumnaCodigoIS._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblColumnaCodigoIS.AutoSize = true;
            this.lblColumnaCodigoIS.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblColumnaCodigoIS.Location = new System.Drawing.Point(9, 66);
            this.lblColumnaCodigoIS.Name = "lblColumnaCodigoIS";
            this.lblColumnaCodigoIS.Size = new System.Drawing.Size(65, 17);
            this.lblColumnaCodigoIS.TabIndex = 5;
            this.lblColumnaCodigoIS.Text = "Código IS";
            // 
            // lblCodigoColumna
            // 
            this.lblCodigoColumna._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblCodigoColumna.AutoSize = true;
            this.lblCodigoColumna.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblCodigoColumna.Location = new System.Drawing.Point(9, 6);
            this.lblCodigoColumna.Name = "lblCodigoColumna";
            this.lblCodigoColumna.Size = new System.Drawing.Size(51, 17);
            this.lblCodigoColumna.TabIndex = 1;
            this.lblCodigoColumna.Text = "Código";
            // 
            // ewtxtCodigoColumna
            // 
            this.ewtxtCodigoColumna._CanChangeStyle = false;
            this.ewtxtCodigoColumna._ErrorValidation = false;
            this.ewtxtCodigoColumna._NoMostrarTecladoTactil = false;
            this.ewtxtCodigoColumna._PasswordChar = '\0';
            this.ewtxtCodigoColumna._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.ewtxtCodigoColumna._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtCodigoColumna._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtxtCodigoColumna._SoloNumeros = false;
            this.ewtxtCodigoColumna._Tactil_Teclat_Numeric = false;
            this.ewtxtCodigoColumna._Tooltip = "";
            this.ewtxtCodigoColumna.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtCodigoColumna.Location = new System.Drawing.Point(131, 3);
            this.ewtxtCodigoColumna.Name = "ewtxtCodigoColumna";
            this.ewtxtCodigoColumna.Size = new System.Drawing.Size(156, 24);
            this.ewtxtCodigoColumna.TabIndex = 0;
            // 
            // TituloCaracteristicasColumna
            // 
            this.TituloCaracteristicasColumna._Panel.Location = new System.Drawing.Point(0, 0);
            this.TituloCaracteristicasColumna._Panel.Name = "_Panel";
            this.TituloCaracteristicasColumna._Panel.Size = new System.Drawing.Size(200, 957);
            this.TituloCaracteristicasColumna._Panel.TabIndex = 1;
            this.TituloCaracteristicasColumna._Titulo = "Características";
            this.TituloCaracteristicasColumna.AccessibleDescription = "";
            this.TituloCaracteristicasColumna.AllowDrop = true;
            this.TituloCaracteristicasColumna.BackColor = System.Drawing.SystemColors.Control;
            this.TituloCaracteristicasColumna.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TituloCaracteristicasColumna.Location = new System.Drawing.Point(0, 120);
            this.TituloCaracteristicasColumna.Margin = new System.Windows.Forms.Padding(0);
            this.TituloCaracteristicasColumna.Name = "TituloCaracteristicasColumna";
            this.TituloCaracteristicasColumna.Size = new System.Drawing.Size(302, 20);
            this.TituloCaracteristicasColumna.TabIndex = 7;
            // 
            // ewPanelTituloCaracteristicasColumna
            // 
            this.ewPanelTituloCaracteristicasColumna.Controls.Add(this.ewchkNoImprimibleColumna);
            this.ewPanelTituloCaracteristicasColumna.Controls.Add(this.ewchkHaberColumna);
            this.ewPanelTituloCaracteristicasColumna.Controls.Add(this.ewchkAjusteColumna);
            this.ewPanelTituloCaracteristicasColumna.Controls.Add(this.ewchkAperturaColumna);
            this.ewPanelTituloCaracteristicasColumna.Controls.Add(this.ewlabelTipoColumna);
            this.ewPanelTituloCaracteristicasColumna.Controls.Add(this.ewchkDebeColumna);
            this.ewPanelTituloCaracteristicasColumna.Controls.Add(this.ewcomboboxTipoColumna);
            this.ewPanelTituloCaracteristicasColumna.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloCaracteristicasColumna.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTituloCaracteristicasColumna.Location = new System.Drawing.Point(3, 143);
            this.ewPanelTituloCaracteristicasColumna.Name = "ewPanelTituloCaracteristicasColumna";
            this.ewPanelTituloCaracteristicasColumna.Size = new System.Drawing.Size(296, 204);
            this.ewPanelTituloCaracteristicasColumna.TabIndex = 6;
            // 
            // ewchkNoImprimibleColumna
            // 
            this.ewchkNoImprimibleColumna._GuardarEnSettings = false;
            this.ewchkNoImprimibleColumna._OpcionConfiguracion = "";
            this.ewchkNoImprimibleColumna._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchkNoImprimibleColumna._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchkNoImprimibleColumna.AutoSize = true;
            this.ewchkNoImprimibleColumna.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchkNoImprimibleColumna.Location = new System.Drawing.Point(12, 178);
            this.ewchkNoImprimibleColumna.Name = "ewchkNoImprimibleColumna";
            this.ewchkNoImprimibleColumna.Size = new System.Drawing.Size(111, 21);
            this.ewchkNoImprimibleColumna.TabIndex = 8;
            this.ewchkNoImprimibleColumna.Text = "No imprimible";
            this.ewchkNoImprimibleColumna.UseVisualStyleBackColor = true;
            // 
            // ewchkHaberColumna
            // 
            this.ewchkHaberColumna._GuardarEnSettings = false;
            this.ewchkHaberColumna._OpcionConfiguracion = "";
            this.ewchkHaberColumna._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchkHaberColumna._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchkHaberColumna.AutoSize = true;
            this.ewchkHaberColumna.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchkHaberColumna.Location = new System.Drawing.Point(12, 124);
            this.ewchkHaberColumna.Name = "ewchkHaberColumna";
            this.ewchkHaberColumna.Size = new System.Drawing.Size(63, 21);
            this.ewchkHaberColumna.TabIndex = 7;
            this.ewchkHaberColumna.Text = "Haber";
            this.ewchkHaberColumna.UseVisualStyleBackColor = true;
            // 
            // ewchkAjusteColumna
            // 
            this.ewchkAjusteColumna._GuardarEnSettings = false;
            this.ewchkAjusteColumna._OpcionConfiguracion = "";
            this.ewchkAjusteColumna._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchkAjusteColumna._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchkAjusteColumna.AutoSize = true;
            this.ewchkAjusteColumna.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchkAjusteColumna.Location = new System.Drawing.Point(12, 151);
            this.ewchkAjusteColumna.Name = "ewchkAjusteColumna";
            this.ewchkAjusteColumna.Size = new System.Drawing.Size(62, 21);
            this.ewchkAjusteColumna.TabIndex = 6;
            this.ewchkAjusteColumna.Text = "Ajuste";
            this.ewchkAjusteColumna.UseVisualStyleBackColor = true;
            // 
            // ewchkAperturaColumna
            // 
            this.ewchkAperturaColumna._GuardarEnSettings = false;
            this.ewchkAperturaColumna._OpcionConfiguracion = "";
            this.ewchkAperturaColumna._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchkAperturaColumna._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchkAperturaColumna.AutoSize = true;
            this.ewchkAperturaColumna.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchkAperturaColumna.Location = new System.Drawing.Point(12, 70);
            this.ewchkAperturaColumna.Name = "ewchkAperturaColumna";
            this.ewchkAperturaColumna.Size = new System.Drawing.Size(78, 21);
            this.ewchkAperturaColumna.TabIndex = 5;
            this.ewchkAperturaColumna.Text = "Apertura";
            this.ewchkAperturaColumna.UseVisualStyleBackColor = true;
            // 
            // ewlabelTipoColumna
            // 
            this.ewlabelTipoColumna._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelTipoColumna.AutoSize = true;
            this.ewlabelTipoColumna.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelTipoColumna.Location = new System.Drawing.Point(9, 6);
            this.ewlabelTipoColumna.Name = "ewlabelTipoColumna";
            this.ewlabelTipoColumna.Size = new System.Drawing.Size(34, 17);
            this.ewlabelTipoColumna.TabIndex = 3;
            this.ewlabelTipoColumna.Text = "Tipo";
            // 
            // ewchkDebeColumna
            // 
            this.ewchkDebeColumna._GuardarEnSettings = false;
            this.ewchkDebeColumna._OpcionConfiguracion = "";
            this.ewchkDebeColumna._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchkDebeColumna._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchkDebeColumna.AutoSize = true;
            this.ewchkDebeColumna.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchkDebeColumna.Location = new System.Drawing.Point(12, 97);
            this.ewchkDebeColumna.Name = "ewchkDebeColumna";
            this.ewchkDebeColumna.Size = new System.Drawing.Size(58, 21);
            this.ewchkDebeColumna.TabIndex = 2;
            this.ewchkDebeColumna.Text = "Debe";
            this.ewchkDebeColumna.UseVisualStyleBackColor = true;
            // 
            // ewcomboboxTipoColumna
            // 
            this.ewcomboboxTipoColumna._ErrorValidation = false;
            this.ewcomboboxTipoColumna._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcomboboxTipoColumna._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcomboboxTipoColumna._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcomboboxTipoColumna.BackColor = System.Drawing.SystemColors.Window;
            this.ewcomboboxTipoColumna.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcomboboxTipoColumna.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcomboboxTipoColumna.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcomboboxTipoColumna.FormattingEnabled = true;
            this.ewcomboboxTipoColumna.Location = new System.Drawing.Point(131, 3);
            this.ewcomboboxTipoColumna.Name = "ewcomboboxTipoColumna";
            this.ewcomboboxTipoColumna.Size = new System.Drawing.Size(156, 24);
            this.ewcomboboxTipoColumna.TabIndex = 0;
            // 
            // TituloFormulaColumna
            // 
            this.TituloFormulaColumna._Panel.AllowDrop = true;
            this.TituloFormulaColumna._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TituloFormulaColumna._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TituloFormulaColumna._Panel.Location = new System.Drawing.Point(0, 0);
            this.TituloFormulaColumna._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.TituloFormulaColumna._Panel.Name = "_Panel";
            this.TituloFormulaColumna._Panel.Size = new System.Drawing.Size(302, 20);
            this.TituloFormulaColumna._Panel.TabIndex = 1;
            this.TituloFormulaColumna._Titulo = "Fórmula";
            this.TituloFormulaColumna.AccessibleDescription = "";
            this.TituloFormulaColumna.AllowDrop = true;
            this.TituloFormulaColumna.BackColor = System.Drawing.SystemColors.Control;
            this.TituloFormulaColumna.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TituloFormulaColumna.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TituloFormulaColumna.Location = new System.Drawing.Point(0, 350);
            this.TituloFormulaColumna.Margin = new System.Windows.Forms.Padding(0);
            this.TituloFormulaColumna.Name = "TituloFormulaColumna";
            this.TituloFormulaColumna.Size = new System.Drawing.Size(302, 20);
            this.TituloFormulaColumna.TabIndex = 1;
            // 
            // ewpanelTituloFormulaColumna
            // 
            this.ewpanelTituloFormulaColumna.Controls.Add(this.ewtextboxColumnaDescripcion);
            this.ewpanelTituloFormulaColumna.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelTituloFormulaColumna.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelTituloFormulaColumna.Location = new System.Drawing.Point(3, 373);
            this.ewpanelTituloFormulaColumna.Name = "ewpanelTituloFormulaColumna";
            this.ewpanelTituloFormulaColumna.Size = new System.Drawing.Size(296, 136);
            this.ewpanelTituloFormulaColumna.TabIndex = 6;
            // 
            // ewtextboxColumnaDescripcion
            // 
            this.ewtextboxColumnaDescripcion._CanChangeStyle = false;
            this.ewtextboxColumnaDescripcion._ErrorValidation = false;
            this.ewtextboxColumnaDescripcion._NoMostrarTecladoTactil = false;
            this.ewtextboxColumnaDescripcion._PasswordChar = '\0';
            this.ewtextboxColumnaDescripcion._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.ewtextboxColumnaDescripcion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxColumnaDescripcion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtextboxColumnaDescripcion._SoloNumeros = false;
            this.ewtextboxColumnaDescripcion._Tactil_Teclat_Numeric = false;
            this.ewtextboxColumnaDescripcion._Tooltip = "";
            this.ewtextboxColumnaDescripcion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtextboxColumnaDescripcion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxColumnaDescripcion.Location = new System.Drawing.Point(0, 0);
            this.ewtextboxColumnaDescripcion.Multiline = true;
            this.ewtextboxColumnaDescripcion.Name = "ewtextboxColumnaDescripcion";
            this.ewtextboxColumnaDescripcion.Size = new System.Drawing.Size(296, 136);
            this.ewtextboxColumnaDescripcion.TabIndex = 1;
            // 
            // tabPageFilas
            // 
            this.tabPageFilas.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageFilas.Controls.Add(this.ewtablelayoutFilas);
            this.tabPageFilas.Location = new System.Drawing.Point(4, 25);
            this.tabPageFilas.Name = "tabPageFilas";
            this.tabPageFilas.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageFilas.Size = new System.Drawing.Size(308, 514);
            this.tabPageFilas.TabIndex = 0;
            this.tabPageFilas.Text = "Filas";
            // 
            // ewtablelayoutFilas
            // 
            this.ewtablelayoutFilas.ColumnCount = 1;
            this.ewtablelayoutFilas.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutFilas.Controls.Add(this.TituloCodigoNodo, 0, 0);
            this.ewtablelayoutFilas.Controls.Add(this.ewpanelCodigoNodo, 0, 1);
            this.ewtablelayoutFilas.Controls.Add(this.TituloCaracteristicasNodo, 0, 2);
            this.ewtablelayoutFilas.Controls.Add(this.ewpanelCaracteristicasNodo, 0, 3);
            this.ewtablelayoutFilas.Controls.Add(this.TituloNodoDescripcion, 0, 4);
            this.ewtablelayoutFilas.Controls.Add(this.ewpanelFormulaNodo, 0, 5);
            this.ewtablelayoutFilas.Controls.Add(this.TituloNodoNotas, 0, 6);
            this.ewtablelayoutFilas.Controls.Add(this.ewpanelNodoNotas, 0, 7);
            this.ewtablelayoutFilas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutFilas.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutFilas.Name = "ewtablelayoutFilas";
            this.ewtablelayoutFilas.RowCount = 8;
            this.ewtablelayoutFilas.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutFilas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.ewtablelayoutFilas.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutFilas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 210F));
            this.ewtablelayoutFilas.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutFilas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 65F));
            this.ewtablelayoutFilas.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutFilas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.ewtablelayoutFilas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.ewtablelayoutFilas.Size = new System.Drawing.Size(302, 512);
            this.ewtablelayoutFilas.TabIndex = 1;
            // 
            // TituloCodigoNodo
            // 
            this.TituloCodigoNodo._Panel.AllowDrop = true;
            this.TituloCodigoNodo._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TituloCodigoNodo._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TituloCodigoNodo._Panel.Location = new System.Drawing.Point(0, 0);
            this.TituloCodigoNodo._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.TituloCodigoNodo._Panel.Name = "_Panel";
            this.TituloCodigoNodo._Panel.Size = new System.Drawing.Size(302, 20);
            this.TituloCodigoNodo._Panel.TabIndex = 1;
            this.TituloCodigoNodo._Titulo = "Código";
            this.TituloCodigoNodo.AccessibleDescription = "";
            this.TituloCodigoNodo.AllowDrop = true;
            this.TituloCodigoNodo.BackColor = System.Drawing.SystemColors.Control;
            this.TituloCodigoNodo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TituloCodigoNodo.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TituloCodigoNodo.Location = new System.Drawing.Point(0, 0);
            this.TituloCodigoNodo.Margin = new System.Windows.Forms.Padding(0);
            this.TituloCodigoNodo.Name = "TituloCodigoNodo";
            this.TituloCodigoNodo.Size = new System.Drawing.Size(302, 20);
            this.TituloCodigoNodo.TabIndex = 2;
            // 
            // ewpanelCodigoNodo
            // 
            this.ewpanelCodigoNodo.Controls.Add(this.txtCodigoDC);
            this.ewpanelCodigoNodo.Controls.Add(this.txtCodigoIS);
            this.ewpanelCodigoNodo.Controls.Add(this.lblCodigoIS);
            this.ewpanelCodigoNodo.Controls.Add(this.lblCodigoDC);
            this.ewpanelCodigoNodo.Controls.Add(this.lblCodigo);
            this.ewpanelCodigoNodo.Controls.Add(this.ewtxtCodigo);
            this.ewpanelCodigoNodo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelCodigoNodo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelCodigoNodo.Location = new System.Drawing.Point(3, 23);
            this.ewpanelCodigoNodo.Name = "ewpanelCodigoNodo";
            this.ewpanelCodigoNodo.Size = new System.Drawing.Size(296, 94);
            this.ewpanelCodigoNodo.TabIndex = 4;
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
            this.txtCodigoDC.Size = new System.Drawing.Size(153, 25);
            this.txtCodigoDC.TabIndex = 6;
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
            this.txtCodigoIS.Size = new System.Drawing.Size(153, 25);
            this.txtCodigoIS.TabIndex = 5;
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
            this.ewtxtCodigo.Size = new System.Drawing.Size(156, 24);
            this.ewtxtCodigo.TabIndex = 0;
            // 
            // TituloCaracteristicasNodo
            // 
            this.TituloCaracteristicasNodo._Panel.Location = new System.Drawing.Point(0, 0);
            this.TituloCaracteristicasNodo._Panel.Name = "_Panel";
            this.TituloCaracteristicasNodo._Panel.Size = new System.Drawing.Size(200, 901);
            this.TituloCaracteristicasNodo._Panel.TabIndex = 1;
            this.TituloCaracteristicasNodo._Titulo = "Características";
            this.TituloCaracteristicasNodo.AccessibleDescription = "";
            this.TituloCaracteristicasNodo.AllowDrop = true;
            this.TituloCaracteristicasNodo.BackColor = System.Drawing.SystemColors.Control;
            this.TituloCaracteristicasNodo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TituloCaracteristicasNodo.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TituloCaracteristicasNodo.Location = new System.Drawing.Point(0, 120);
            this.TituloCaracteristicasNodo.Margin = new System.Windows.Forms.Padding(0);
            this.TituloCaracteristicasNodo.Name = "TituloCaracteristicasNodo";
            this.TituloCaracteristicasNodo.Size = new System.Drawing.Size(302, 20);
            this.TituloCaracteristicasNodo.TabIndex = 3;
            // 
            // ewpanelCaracteristicasNodo
            // 
            this.ewpanelCaracteristicasNodo.Controls.Add(this.ewbuttonSigno);
            this.ewpanelCaracteristicasNodo.Controls.Add(this.ewbuttonObservaciones);
            this.ewpanelCaracteristicasNodo.Controls.Add(this.ewcheckboxSoloAjuste);
            this.ewpanelCaracteristicasNodo.Controls.Add(this.ewcheckboxHaber);
            this.ewpanelCaracteristicasNodo.Controls.Add(this.ewcheckboxDebe);
            this.ewpanelCaracteristicasNodo.Controls.Add(this.ewcheckboxAjuste);
            this.ewpanelCaracteristicasNodo.Controls.Add(this.ewcheckboxNoImprimible);
            this.ewpanelCaracteristicasNodo.Controls.Add(this.ewcheckboxSaldo);
            this.ewpanelCaracteristicasNodo.Controls.Add(this.ewcheckboxCierre);
            this.ewpanelCaracteristicasNodo.Controls.Add(this.ewcheckboxApertura);
            this.ewpanelCaracteristicasNodo.Controls.Add(this.ewlblEjercicio);
            this.ewpanelCaracteristicasNodo.Controls.Add(this.ewlblTipo);
            this.ewpanelCaracteristicasNodo.Controls.Add(this.ewcheckboxTitulo);
            this.ewpanelCaracteristicasNodo.Controls.Add(this.ewcomboboxNodoEjercicio);
            this.ewpanelCaracteristicasNodo.Controls.Add(this.ewcomboboxNodoTipo);
            this.ewpanelCaracteristicasNodo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelCaracteristicasNodo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelCaracteristicasNodo.Location = new System.Drawing.Point(3, 143);
            this.ewpanelCaracteristicasNodo.Name = "ewpanelCaracteristicasNodo";
            this.ewpanelCaracteristicasNodo.Size = new System.Drawing.Size(296, 204);
            this.ewpanelCaracteristicasNodo.TabIndex = 5;
            // 
            // ewbuttonSigno
            // 
            this.ewbuttonSigno._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbuttonSigno._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbuttonSigno._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbuttonSigno._Tooltip = "Signo";
            this.ewbuttonSigno.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbuttonSigno.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ewbuttonSigno.Location = new System.Drawing.Point(131, 95);
            this.ewbuttonSigno.Name = "ewbuttonSigno";
            this.ewbuttonSigno.Size = new System.Drawing.Size(75, 23);
            this.ewbuttonSigno.TabIndex = 16;
            this.ewbuttonSigno.Text = "Signo";
            this.ewbuttonSigno.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ewbuttonSigno.UseVisualStyleBackColor = true;
            this.ewbuttonSigno.Click += new System.EventHandler(this.ewbuttonSigno_Click);
            // 
            // ewbuttonObservaciones
            // 
            this.ewbuttonObservaciones._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbuttonObservaciones._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbuttonObservaciones._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbuttonObservaciones._Tooltip = "Avisos y observaciones";
            this.ewbuttonObservaciones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbuttonObservaciones.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ewbuttonObservaciones.Location = new System.Drawing.Point(209, 95);
            this.ewbuttonObservaciones.Name = "ewbuttonObservaciones";
            this.ewbuttonObservaciones.Size = new System.Drawing.Size(75, 23);
            this.ewbuttonObservaciones.TabIndex = 15;
            this.ewbuttonObservaciones.Text = "Avisos";
            this.ewbuttonObservaciones.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ewbuttonObservaciones.UseVisualStyleBackColor = true;
            this.ewbuttonObservaciones.Click += new System.EventHandler(this.ewbuttonObservaciones_Click);
            // 
            // ewcheckboxSoloAjuste
            // 
            this.ewcheckboxSoloAjuste._GuardarEnSettings = false;
            this.ewcheckboxSoloAjuste._OpcionConfiguracion = "";
            this.ewcheckboxSoloAjuste._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcheckboxSoloAjuste._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcheckboxSoloAjuste.AutoSize = true;
            this.ewcheckboxSoloAjuste.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckboxSoloAjuste.Location = new System.Drawing.Point(131, 178);
            this.ewcheckboxSoloAjuste.Name = "ewcheckboxSoloAjuste";
            this.ewcheckboxSoloAjuste.Size = new System.Drawing.Size(159, 21);
            this.ewcheckboxSoloAjuste.TabIndex = 12;
            this.ewcheckboxSoloAjuste.Text = "Sólo ajuste / resultado";
            this.ewcheckboxSoloAjuste.UseVisualStyleBackColor = true;
            // 
            // ewcheckboxHaber
            // 
            this.ewcheckboxHaber._GuardarEnSettings = false;
            this.ewcheckboxHaber._OpcionConfiguracion = "";
            this.ewcheckboxHaber._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcheckboxHaber._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcheckboxHaber.AutoSize = true;
            this.ewcheckboxHaber.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckboxHaber.Location = new System.Drawing.Point(131, 151);
            this.ewcheckboxHaber.Name = "ewcheckboxHaber";
            this.ewcheckboxHaber.Size = new System.Drawing.Size(63, 21);
            this.ewcheckboxHaber.TabIndex = 11;
            this.ewcheckboxHaber.Text = "Haber";
            this.ewcheckboxHaber.UseVisualStyleBackColor = true;
            // 
            // ewcheckboxDebe
            // 
            this.ewcheckboxDebe._GuardarEnSettings = false;
            this.ewcheckboxDebe._OpcionConfiguracion = "";
            this.ewcheckboxDebe._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcheckboxDebe._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcheckboxDebe.AutoSize = true;
            this.ewcheckboxDebe.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckboxDebe.Location = new System.Drawing.Point(131, 124);
            this.ewcheckboxDebe.Name = "ewcheckboxDebe";
            this.ewcheckboxDebe.Size = new System.Drawing.Size(58, 21);
            this.ewcheckboxDebe.TabIndex = 10;
            this.ewcheckboxDebe.Text = "Debe";
            this.ewcheckboxDebe.UseVisualStyleBackColor = true;
            // 
            // ewcheckboxAjuste
            // 
            this.ewcheckboxAjuste._GuardarEnSettings = false;
            this.ewcheckboxAjuste._OpcionConfiguracion = "";
            this.ewcheckboxAjuste._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcheckboxAjuste._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcheckboxAjuste.AutoSize = true;
            this.ewcheckboxAjuste.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckboxAjuste.Location = new System.Drawing.Point(131, 70);
            this.ewcheckboxAjuste.Name = "ewcheckboxAjuste";
            this.ewcheckboxAjuste.Size = new System.Drawing.Size(62, 21);
            this.ewcheckboxAjuste.TabIndex = 9;
            this.ewcheckboxAjuste.Text = "Ajuste";
            this.ewcheckboxAjuste.UseVisualStyleBackColor = true;
            // 
            // ewcheckboxNoImprimible
            // 
            this.ewcheckboxNoImprimible._GuardarEnSettings = false;
            this.ewcheckboxNoImprimible._OpcionConfiguracion = "";
            this.ewcheckboxNoImprimible._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcheckboxNoImprimible._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcheckboxNoImprimible.AutoSize = true;
            this.ewcheckboxNoImprimible.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckboxNoImprimible.Location = new System.Drawing.Point(12, 178);
            this.ewcheckboxNoImprimible.Name = "ewcheckboxNoImprimible";
            this.ewcheckboxNoImprimible.Size = new System.Drawing.Size(111, 21);
            this.ewcheckboxNoImprimible.TabIndex = 8;
            this.ewcheckboxNoImprimible.Text = "No imprimible";
            this.ewcheckboxNoImprimible.UseVisualStyleBackColor = true;
            // 
            // ewcheckboxSaldo
            // 
            this.ewcheckboxSaldo._GuardarEnSettings = false;
            this.ewcheckboxSaldo._OpcionConfiguracion = "";
            this.ewcheckboxSaldo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcheckboxSaldo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcheckboxSaldo.AutoSize = true;
            this.ewcheckboxSaldo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckboxSaldo.Location = new System.Drawing.Point(12, 151);
            this.ewcheckboxSaldo.Name = "ewcheckboxSaldo";
            this.ewcheckboxSaldo.Size = new System.Drawing.Size(60, 21);
            this.ewcheckboxSaldo.TabIndex = 7;
            this.ewcheckboxSaldo.Text = "Saldo";
            this.ewcheckboxSaldo.UseVisualStyleBackColor = true;
            // 
            // ewcheckboxCierre
            // 
            this.ewcheckboxCierre._GuardarEnSettings = false;
            this.ewcheckboxCierre._OpcionConfiguracion = "";
            this.ewcheckboxCierre._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcheckboxCierre._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcheckboxCierre.AutoSize = true;
            this.ewcheckboxCierre.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckboxCierre.Location = new System.Drawing.Point(12, 124);
            this.ewcheckboxCierre.Name = "ewcheckboxCierre";
            this.ewcheckboxCierre.Size = new System.Drawing.Size(62, 21);
            this.ewcheckboxCierre.TabIndex = 6;
            this.ewcheckboxCierre.Text = "Cierre";
            this.ewcheckboxCierre.UseVisualStyleBackColor = true;
            // 
            // ewcheckboxApertura
            // 
            this.ewcheckboxApertura._GuardarEnSettings = false;
            this.ewcheckboxApertura._OpcionConfiguracion = "";
            this.ewcheckboxApertura._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcheckboxApertura._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcheckboxApertura.AutoSize = true;
            this.ewcheckboxApertura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckboxApertura.Location = new System.Drawing.Point(12, 97);
            this.ewcheckboxApertura.Name = "ewcheckboxApertura";
            this.ewcheckboxApertura.Size = new System.Drawing.Size(78, 21);
            this.ewcheckboxApertura.TabIndex = 5;
            this.ewcheckboxApertura.Text = "Apertura";
            this.ewcheckboxApertura.UseVisualStyleBackColor = true;
            // 
            // ewlblEjercicio
            // 
            this.ewlblEjercicio._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblEjercicio.AutoSize = true;
            this.ewlblEjercicio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblEjercicio.Location = new System.Drawing.Point(9, 43);
            this.ewlblEjercicio.Name = "ewlblEjercicio";
            this.ewlblEjercicio.Size = new System.Drawing.Size(56, 17);
            this.ewlblEjercicio.TabIndex = 4;
            this.ewlblEjercicio.Text = "Ejercicio";
            // 
            // ewlblTipo
            // 
            this.ewlblTipo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTipo.AutoSize = true;
            this.ewlblTipo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTipo.Location = new System.Drawing.Point(9, 6);
            this.ewlblTipo.Name = "ewlblTipo";
            this.ewlblTipo.Size = new System.Drawing.Size(34, 17);
            this.ewlblTipo.TabIndex = 3;
            this.ewlblTipo.Text = "Tipo";
            // 
            // ewcheckboxTitulo
            // 
            this.ewcheckboxTitulo._GuardarEnSettings = false;
            this.ewcheckboxTitulo._OpcionConfiguracion = "";
            this.ewcheckboxTitulo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcheckboxTitulo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcheckboxTitulo.AutoSize = true;
            this.ewcheckboxTitulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckboxTitulo.Location = new System.Drawing.Point(12, 70);
            this.ewcheckboxTitulo.Name = "ewcheckboxTitulo";
            this.ewcheckboxTitulo.Size = new System.Drawing.Size(118, 21);
            this.ewcheckboxTitulo.TabIndex = 2;
            this.ewcheckboxTitulo.Text = "Título de grupo";
            this.ewcheckboxTitulo.UseVisualStyleBackColor = true;
            // 
            // ewcomboboxNodoEjercicio
            // 
            this.ewcomboboxNodoEjercicio._ErrorValidation = false;
            this.ewcomboboxNodoEjercicio._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcomboboxNodoEjercicio._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcomboboxNodoEjercicio._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcomboboxNodoEjercicio.BackColor = System.Drawing.SystemColors.Window;
            this.ewcomboboxNodoEjercicio.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcomboboxNodoEjercicio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcomboboxNodoEjercicio.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcomboboxNodoEjercicio.FormattingEnabled = true;
            this.ewcomboboxNodoEjercicio.Location = new System.Drawing.Point(131, 40);
            this.ewcomboboxNodoEjercicio.Name = "ewcomboboxNodoEjercicio";
            this.ewcomboboxNodoEjercicio.Size = new System.Drawing.Size(156, 24);
            this.ewcomboboxNodoEjercicio.TabIndex = 1;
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
            this.ewcomboboxNodoTipo.Location = new System.Drawing.Point(131, 3);
            this.ewcomboboxNodoTipo.Name = "ewcomboboxNodoTipo";
            this.ewcomboboxNodoTipo.Size = new System.Drawing.Size(156, 24);
            this.ewcomboboxNodoTipo.TabIndex = 0;
            // 
            // TituloNodoDescripcion
            // 
            this.TituloNodoDescripcion._Panel.AllowDrop = true;
            this.TituloNodoDescripcion._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TituloNodoDescripcion._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TituloNodoDescripcion._Panel.Location = new System.Drawing.Point(0, 0);
            this.TituloNodoDescripcion._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.TituloNodoDescripcion._Panel.Name = "_Panel";
            this.TituloNodoDescripcion._Panel.Size = new System.Drawing.Size(302, 20);
            this.TituloNodoDescripcion._Panel.TabIndex = 1;
            this.TituloNodoDescripcion._Titulo = "Fórmula";
            this.TituloNodoDescripcion.AccessibleDescription = "";
            this.TituloNodoDescripcion.AllowDrop = true;
            this.TituloNodoDescripcion.BackColor = System.Drawing.SystemColors.Control;
            this.TituloNodoDescripcion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TituloNodoDescripcion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TituloNodoDescripcion.Location = new System.Drawing.Point(0, 350);
            this.TituloNodoDescripcion.Margin = new System.Windows.Forms.Padding(0);
            this.TituloNodoDescripcion.Name = "TituloNodoDescripcion";
            this.TituloNodoDescripcion.Size = new System.Drawing.Size(302, 20);
            this.TituloNodoDescripcion.TabIndex = 1;
            // 
            // ewpanelFormulaNodo
            // 
            this.ewpanelFormulaNodo.Controls.Add(this.ewtextboxNodoDescripcion);
            this.ewpanelFormulaNodo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelFormulaNodo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFormulaNodo.Location = new System.Drawing.Point(3, 373);
            this.ewpanelFormulaNodo.Name = "ewpanelFormulaNodo";
            this.ewpanelFormulaNodo.Size = new System.Drawing.Size(296, 59);
            this.ewpanelFormulaNodo.TabIndex = 6;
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
            this.ewtextboxNodoDescripcion.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewtextboxNodoDescripcion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxNodoDescripcion.Location = new System.Drawing.Point(0, 0);
            this.ewtextboxNodoDescripcion.Multiline = true;
            this.ewtextboxNodoDescripcion.Name = "ewtextboxNodoDescripcion";
            this.ewtextboxNodoDescripcion.Size = new System.Drawing.Size(296, 59);
            this.ewtextboxNodoDescripcion.TabIndex = 1;
            // 
            // TituloNodoNotas
            // 
            this.TituloNodoNotas._Panel.AllowDrop = true;
            this.TituloNodoNotas._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TituloNodoNotas._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TituloNodoNotas._Panel.Location = new System.Drawing.Point(0, 0);
            this.TituloNodoNotas._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.TituloNodoNotas._Panel.Name = "_Panel";
            this.TituloNodoNotas._Panel.Size = new System.Drawing.Size(302, 20);
            this.TituloNodoNotas._Panel.TabIndex = 1;
            this.TituloNodoNotas._Titulo = "Notas";
            this.TituloNodoNotas.AccessibleDescription = "";
            this.TituloNodoNotas.AllowDrop = true;
            this.TituloNodoNotas.BackColor = System.Drawing.SystemColors.Control;
            this.TituloNodoNotas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TituloNodoNotas.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TituloNodoNotas.Location = new System.Drawing.Point(0, 435);
            this.TituloNodoNotas.Margin = new System.Windows.Forms.Padding(0);
            this.TituloNodoNotas.Name = "TituloNodoNotas";
            this.TituloNodoNotas.Size = new System.Drawing.Size(302, 20);
            this.TituloNodoNotas.TabIndex = 7;
            // 
            // ewpanelNodoNotas
            // 
            this.ewpanelNodoNotas.Controls.Add(this.ewtextboxNodoNotas);
            this.ewpanelNodoNotas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelNodoNotas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelNodoNotas.Location = new System.Drawing.Point(3, 458);
            this.ewpanelNodoNotas.Name = "ewpanelNodoNotas";
            this.ewpanelNodoNotas.Size = new System.Drawing.Size(296, 54);
            this.ewpanelNodoNotas.TabIndex = 7;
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
            this.ewtextboxNodoNotas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtextboxNodoNotas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxNodoNotas.Location = new System.Drawing.Point(0, 0);
            this.ewtextboxNodoNotas.Multiline = true;
            this.ewtextboxNodoNotas.Name = "ewtextboxNodoNotas";
            this.ewtextboxNodoNotas.Size = new System.Drawing.Size(296, 54);
            this.ewtextboxNodoNotas.TabIndex = 8;
            // 
            // ewPanelTituloColumnas
            // 
            this.ewPanelTituloColumnas._Panel.AllowDrop = true;
            this.ewPanelTituloColumnas._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloColumnas._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloColumnas._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloColumnas._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloColumnas._Panel.Name = "_Panel";
            this.ewPanelTituloColumnas._Panel.Size = new System.Drawing.Size(160, 22);
            this.ewPanelTituloColumnas._Panel.TabIndex = 1;
            this.ewPanelTituloColumnas._Titulo = "Columnas";
            this.ewPanelTituloColumnas.AllowDrop = true;
            this.ewPanelTituloColumnas.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloColumnas.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewPanelTituloColumnas.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloColumnas.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloColumnas.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloColumnas.Name = "ewPanelTituloColumnas";
            this.ewPanelTituloColumnas.Size = new System.Drawing.Size(160, 22);
            this.ewPanelTituloColumnas.TabIndex = 12;
            // 
            // ewPanelTituloFilas
            // 
            this.ewPanelTituloFilas._Panel.AllowDrop = true;
            this.ewPanelTituloFilas._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloFilas._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloFilas._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloFilas._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloFilas._Panel.Name = "_Panel";
            this.ewPanelTituloFilas._Panel.Size = new System.Drawing.Size(487, 22);
            this.ewPanelTituloFilas._Panel.TabIndex = 1;
            this.ewPanelTituloFilas._Titulo = "Filas";
            this.ewPanelTituloFilas.AllowDrop = true;
            this.ewPanelTituloFilas.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloFilas.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewPanelTituloFilas.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloFilas.Location = new System.Drawing.Point(160, 0);
            this.ewPanelTituloFilas.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloFilas.Name = "ewPanelTituloFilas";
            this.ewPanelTituloFilas.Size = new System.Drawing.Size(487, 22);
            this.ewPanelTituloFilas.TabIndex = 13;
            // 
            // ewPanelTituloDetalle
            // 
            this.ewPanelTituloDetalle._Panel.AllowDrop = true;
            this.ewPanelTituloDetalle._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloDetalle._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloDetalle._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloDetalle._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloDetalle._Panel.Name = "_Panel";
            this.ewPanelTituloDetalle._Panel.Size = new System.Drawing.Size(322, 22);
            this.ewPanelTituloDetalle._Panel.TabIndex = 1;
            this.ewPanelTituloDetalle._Titulo = "Detalle";
            this.ewPanelTituloDetalle.AllowDrop = true;
            this.ewPanelTituloDetalle.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloDetalle.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewPanelTituloDetalle.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloDetalle.Location = new System.Drawing.Point(647, 0);
            this.ewPanelTituloDetalle.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloDetalle.Name = "ewPanelTituloDetalle";
            this.ewPanelTituloDetalle.Size = new System.Drawing.Size(322, 22);
            this.ewPanelTituloDetalle.TabIndex = 14;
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
            this.ewcomboboxTipoBalance.Location = new System.Drawing.Point(598, 39);
            this.ewcomboboxTipoBalance.Name = "ewcomboboxTipoBalance";
            this.ewcomboboxTipoBalance.Size = new System.Drawing.Size(156, 24);
            this.ewcomboboxTipoBalance.TabIndex = 10;
            // 
            // frmDisenoBalancesColumnas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 861);
            this.Name = "frmDisenoBalancesColumnas";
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
            this.ToolStripContainerArbol.ContentPanel.ResumeLayout(false);
            this.ToolStripContainerArbol.TopToolStripPanel.ResumeLayout(false);
            this.ToolStripContainerArbol.TopToolStripPanel.PerformLayout();
            this.ToolStripContainerArbol.ResumeLayout(false);
            this.ToolStripContainerArbol.PerformLayout();
            this.ToolStripArbol.ResumeLayout(false);
            this.ToolStripArbol.PerformLayout();
            this.TableLaoutArbol.ResumeLayout(false);
            this.toolStripContainerColumnas.ContentPanel.ResumeLayout(false);
            this.toolStripContainerColumnas.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainerColumnas.TopToolStripPanel.PerformLayout();
            this.toolStripContainerColumnas.ResumeLayout(false);
            this.toolStripContainerColumnas.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridColumnas)).EndInit();
            this.toolStripColumnas.ResumeLayout(false);
            this.toolStripColumnas.PerformLayout();
            this.ewtcFilasColumnas.ResumeLayout(false);
            this.tabPageColumnas.ResumeLayout(false);
            this.ewtablelayoutColumnas.ResumeLayout(false);
            this.TituloCodigoColumna.ResumeLayout(false);
            this.ewPanelTituloCodigoColumna.ResumeLayout(false);
            this.ewPanelTituloCodigoColumna.PerformLayout();
            this.TituloCaracteristicasColumna.ResumeLayout(false);
            this.ewPanelTituloCaracteristicasColumna.ResumeLayout(false);
            this.ewPanelTituloCaracteristicasColumna.PerformLayout();
            this.TituloFormulaColumna.ResumeLayout(false);
            this.ewpanelTituloFormulaColumna.ResumeLayout(false);
            this.ewpanelTituloFormulaColumna.PerformLayout();
            this.tabPageFilas.ResumeLayout(false);
            this.ewtablelayoutFilas.ResumeLayout(false);
            this.TituloCodigoNodo.ResumeLayout(false);
            this.ewpanelCodigoNodo.ResumeLayout(false);
            this.ewpanelCodigoNodo.PerformLayout();
            this.TituloCaracteristicasNodo.ResumeLayout(false);
            this.ewpanelCaracteristicasNodo.ResumeLayout(false);
            this.ewpanelCaracteristicasNodo.PerformLayout();
            this.TituloNodoDescripcion.ResumeLayout(false);
            this.ewpanelFormulaNodo.ResumeLayout(false);
            this.ewpanelFormulaNodo.PerformLayout();
            this.TituloNodoNotas.ResumeLayout(false);
            this.ewpanelNodoNotas.ResumeLayout(false);
            this.ewpanelNodoNotas.PerformLayout();
            this.ewPanelTituloColumnas.ResumeLayout(false);
            this.ewPanelTituloFilas.ResumeLayout(false);
            this.ewPanelTituloDetalle.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
