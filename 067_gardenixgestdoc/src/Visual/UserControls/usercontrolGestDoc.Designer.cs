using System.ComponentModel;
using System.Windows.Forms;
using brinoria.objetos;

namespace gardenix.gestdoc.Visual.UserControls
{
    partial class usercontrolGestDoc
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(usercontrolGestDoc));
            this.imgLstArbol = new System.Windows.Forms.ImageList(this.components);
            this.imgLstListViewDocsLarge = new System.Windows.Forms.ImageList(this.components);
            this.imgLstListViewDocsSmall = new System.Windows.Forms.ImageList(this.components);
            this.imgLstListViewFiltrosLarge = new System.Windows.Forms.ImageList(this.components);
            this.imgLstListViewFiltrosSmall = new System.Windows.Forms.ImageList(this.components);
            this.ewtcGestionDoc = new brinoria.objetos.ewtabcontrol();
            this.tpArchivos = new brinoria.objetos.ewTabPage();
            this.ewToolStripCntGestDoc = new brinoria.objetos.ewToolStripContainer();
            this.ewstatusstripEstadoDocs = new brinoria.objetos.ewstatusstrip();
            this.tsProgressBarDocs1 = new System.Windows.Forms.ToolStripProgressBar();
            this.tsProgressBarDocs2 = new System.Windows.Forms.ToolStripProgressBar();
            this.ewTsLblEstadoDocs = new brinoria.objetos.ewToolStripStatusLabel();
            this.ewsplitcntGestDoc = new brinoria.objetos.ewsplitcontainer();
            this.ArbolGestDoc = new brinoria.objetos.ewTreeView();
            this.ewListViewGestDoc = new brinoria.objetos.ewListView();
            this.ewtoolstripNavegacion = new brinoria.objetos.ewtoolstrip();
            this.ewTsAtras = new System.Windows.Forms.ToolStripButton();
            this.ewTsAdelante = new System.Windows.Forms.ToolStripButton();
            this.ewtoolstripVistaDocs = new brinoria.objetos.ewtoolstrip();
            this.ewTsLblTipoVistaDocs = new brinoria.objetos.ewToolStripLabel();
            this.ewTsVistaDetallesDocs = new System.Windows.Forms.ToolStripButton();
            this.ewTsVistaMosaicoDocs = new System.Windows.Forms.ToolStripButton();
            this.ewTsVistaIconosPequenosDocs = new System.Windows.Forms.ToolStripButton();
            this.ewTsVistaIconosMedianosDocs = new System.Windows.Forms.ToolStripButton();
            this.ewTsVistaIconosGrandesDocs = new System.Windows.Forms.ToolStripButton();
            this.ewTsVistaIconosMuyGrandesDocs = new System.Windows.Forms.ToolStripButton();
            this.ewTsVistaListaDocs = new System.Windows.Forms.ToolStripButton();
            this.tpFiltros = new brinoria.objetos.ewTabPage();
            this.ewToolStripCntFiltros = new brinoria.objetos.ewToolStripContainer();
            this.ewstatusstripEstadoFiltros = new brinoria.objetos.ewstatusstrip();
            this.tsProgressBarFiltros = new System.Windows.Forms.ToolStripProgressBar();
            this.ewTsLblEstadoFiltros = new brinoria.objetos.ewToolStripStatusLabel();
            this.ewsplitcntFiltros = new brinoria.objetos.ewsplitcontainer();
            this.ewpanelFiltros = new brinoria.objetos.ewpanel();
            this.filtrosGestdoc = new FiltrosGestdoc();
            this.ewbtBuscarDocs = new brinoria.objetos.ewbutton();
            this.ewListViewFiltros = new brinoria.objetos.ewListView();
            this.ewtoolstripVistaFiltros = new brinoria.objetos.ewtoolstrip();
            this.ewTsLblTipoVistaFiltros = new brinoria.objetos.ewToolStripLabel();
            this.ewTsVistaDetallesFiltros = new System.Windows.Forms.ToolStripButton();
            this.ewTsVistaMosaicoFiltros = new System.Windows.Forms.ToolStripButton();
            this.ewTsVistaIconosPequenosFiltros = new System.Windows.Forms.ToolStripButton();
            this.ewTsVistaIconosMedianosFiltros = new System.Windows.Forms.ToolStripButton();
            this.ewTsVistaIconosGrandesFiltros = new System.Windows.Forms.ToolStripButton();
            this.ewTsVistaIconosMuyGrandesFiltros = new System.Windows.Forms.ToolStripButton();
            this.ewTsVistaListaFiltros = new System.Windows.Forms.ToolStripButton();
            this.ewmenuCarpetaEnArbol = new brinoria.objetos.ewcontextmenustrip(this.components);
            this.ewmenuDocumento = new brinoria.objetos.ewcontextmenustrip(this.components);
            this.ewmenuZonaListViewNoOcupada = new brinoria.objetos.ewcontextmenustrip(this.components);
            this.ewmenuCarpetaEnListView = new brinoria.objetos.ewcontextmenustrip(this.components);
            this._oPanel = new TransparentPanel();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.ewtcGestionDoc.SuspendLayout();
            this.tpArchivos.SuspendLayout();
            this.ewToolStripCntGestDoc.BottomToolStripPanel.SuspendLayout();
            this.ewToolStripCntGestDoc.ContentPanel.SuspendLayout();
            this.ewToolStripCntGestDoc.TopToolStripPanel.SuspendLayout();
            this.ewToolStripCntGestDoc.SuspendLayout();
            this.ewstatusstripEstadoDocs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewsplitcntGestDoc)).BeginInit();
            this.ewsplitcntGestDoc.Panel1.SuspendLayout();
            this.ewsplitcntGestDoc.Panel2.SuspendLayout();
            this.ewsplitcntGestDoc.SuspendLayout();
            this.ewtoolstripNavegacion.SuspendLayout();
            this.ewtoolstripVistaDocs.SuspendLayout();
            this.tpFiltros.SuspendLayout();
            this.ewToolStripCntFiltros.BottomToolStripPanel.SuspendLayout();
            this.ewToolStripCntFiltros.ContentPanel.SuspendLayout();
            this.ewToolStripCntFiltros.TopToolStripPanel.SuspendLayout();
            this.ewToolStripCntFiltros.SuspendLayout();
            this.ewstatusstripEstadoFiltros.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewsplitcntFiltros)).BeginInit();
            this.ewsplitcntFiltros.Panel1.SuspendLayout();
            this.ewsplitcntFiltros.Panel2.SuspendLayout();
            this.ewsplitcntFiltros.SuspendLayout();
            this.ewpanelFiltros.SuspendLayout();
            this.ewtoolstripVistaFiltros.SuspendLayout();
            this.SuspendLayout();
            // 
            // imgLstArbol
            // 
            this.imgLstArbol.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imgLstArbol.ImageSize = new System.Drawing.Size(16, 16);
            this.imgLstArbol.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // imgLstListViewDocsLarge
            // 
            this.imgLstListViewDocsLarge.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imgLstListViewDocsLarge.ImageSize = new System.Drawing.Size(32, 32);
            this.imgLstListViewDocsLarge.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // imgLstListViewDocsSmall
            // 
            this.imgLstListViewDocsSmall.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imgLstListViewDocsSmall.ImageSize = new System.Drawing.Size(16, 16);
            this.imgLstListViewDocsSmall.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // imgLstListViewFiltrosLarge
            // 
            this.imgLstListViewFiltrosLarge.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imgLstListViewFiltrosLarge.ImageSize = new System.Drawing.Size(32, 32);
            this.imgLstListViewFiltrosLarge.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // imgLstListViewFiltrosSmall
            // 
            this.imgLstListViewFiltrosSmall.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imgLstListViewFiltrosSmall.ImageSize = new System.Drawing.Size(16, 16);
            this.imgLstListViewFiltrosSmall.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // ewtcGestionDoc
            // 
            this.ewtcGestionDoc._NavegacionTeclasEspeciales = false;
            this.ewtcGestionDoc._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewtcGestionDoc.Controls.Add(this.tpArchivos);
            this.ewtcGestionDoc.Controls.Add(this.tpFiltros);
            this.ewtcGestionDoc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtcGestionDoc.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtcGestionDoc.Location = new System.Drawing.Point(0, 0);
            this.ewtcGestionDoc.Name = "ewtcGestionDoc";
            this.ewtcGestionDoc.SelectedIndex = 0;
            this.ewtcGestionDoc.Size = new System.Drawing.Size(1000, 760);
            this.ewtcGestionDoc.TabIndex = 0;
            this.ewtcGestionDoc.TabStop = false;
            // 
            // tpArchivos
            // 
            this.tpArchivos.BackColor = System.Drawing.SystemColors.Control;
            this.tpArchivos.Controls.Add(this.ewToolStripCntGestDoc);
            this.tpArchivos.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tpArchivos.Location = new System.Drawing.Point(4, 25);
            this.tpArchivos.Margin = new System.Windows.Forms.Padding(0);
            this.tpArchivos.Name = "tpArchivos";
            this.tpArchivos.Size = new System.Drawing.Size(992, 731);
            this.tpArchivos.TabIndex = 0;
            this.tpArchivos.Text = "Documentos";
            // 
            // ewToolStripCntGestDoc
            // 
            // 
            // ewToolStripCntGestDoc.BottomToolStripPanel
            // 
            this.ewToolStripCntGestDoc.BottomToolStripPanel.BackColor = System.Drawing.SystemColors.Control;
            this.ewToolStripCntGestDoc.BottomToolStripPanel.Controls.Add(this.ewstatusstripEstadoDocs);
            // 
            // ewToolStripCntGestDoc.ContentPanel
            // 
            this.ewToolStripCntGestDoc.ContentPanel.Controls.Add(this.ewsplitcntGestDoc);
            this.ewToolStripCntGestDoc.ContentPanel.Margin = new System.Windows.Forms.Padding(0);
            this.ewToolStripCntGestDoc.ContentPanel.Size = new System.Drawing.Size(992, 684);
            this.ewToolStripCntGestDoc.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // ewToolStripCntGestDoc.LeftToolStripPanel
            // 
            this.ewToolStripCntGestDoc.LeftToolStripPanel.BackColor = System.Drawing.SystemColors.Control;
            this.ewToolStripCntGestDoc.LeftToolStripPanelVisible = false;
            this.ewToolStripCntGestDoc.Location = new System.Drawing.Point(0, 0);
            this.ewToolStripCntGestDoc.Margin = new System.Windows.Forms.Padding(0);
            this.ewToolStripCntGestDoc.Name = "ewToolStripCntGestDoc";
            // 
            // ewToolStripCntGestDoc.RightToolStripPanel
            // 
            this.ewToolStripCntGestDoc.RightToolStripPanel.BackColor = System.Drawing.SystemColors.Control;
            this.ewToolStripCntGestDoc.RightToolStripPanelVisible = false;
            this.ewToolStripCntGestDoc.Size = new System.Drawing.Size(992, 731);
            this.ewToolStripCntGestDoc.TabIndex = 0;
            this.ewToolStripCntGestDoc.TabStop = false;
            this.ewToolStripCntGestDoc.Text = "ewToolStripContainer1";
            // 
            // ewToolStripCntGestDoc.TopToolStripPanel
            // 
            this.ewToolStripCntGestDoc.TopToolStripPanel.BackColor = System.Drawing.SystemColors.Control;
            this.ewToolStripCntGestDoc.TopToolStripPanel.Controls.Add(this.ewtoolstripNavegacion);
            this.ewToolStripCntGestDoc.TopToolStripPanel.Controls.Add(this.ewtoolstripVistaDocs);
            // 
            // ewstatusstripEstadoDocs
            // 
            this.ewstatusstripEstadoDocs.Dock = System.Windows.Forms.DockStyle.None;
            this.ewstatusstripEstadoDocs.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewstatusstripEstadoDocs.GripMargin = new System.Windows.Forms.Padding(0);
            this.ewstatusstripEstadoDocs.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsProgressBarDocs1,
            this.tsProgressBarDocs2,
            this.ewTsLblEstadoDocs});
            this.ewstatusstripEstadoDocs.Location = new System.Drawing.Point(0, 0);
            this.ewstatusstripEstadoDocs.Name = "ewstatusstripEstadoDocs";
            this.ewstatusstripEstadoDocs.Size = new System.Drawing.Size(992, 22);
            this.ewstatusstripEstadoDocs.TabIndex = 1;
            this.ewstatusstripEstadoDocs.Text = "ewstatusstrip1";
            // 
            // tsProgressBarDocs1
            // 
            this.tsProgressBarDocs1.AutoSize = false;
            this.tsProgressBarDocs1.Name = "tsProgressBarDocs1";
            this.tsProgressBarDocs1.Size = new System.Drawing.Size(175, 16);
            this.tsProgressBarDocs1.Visible = false;
            // 
            // tsProgressBarDocs2
            // 
            this.tsProgressBarDocs2.AutoSize = false;
            this.tsProgressBarDocs2.Name = "tsProgressBarDocs2";
            this.tsProgressBarDocs2.Size = new System.Drawing.Size(175, 16);
            this.tsProgressBarDocs2.Visible = false;
            // 
            // ewTsLblEstadoDocs
            // 
            this.ewTsLblEstadoDocs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ewTsLblEstadoDocs.Name = "ewTsLblEstadoDocs";
            this.ewTsLblEstadoDocs.Size = new System.Drawing.Size(48, 17);
            this.ewTsLblEstadoDocs.Text = "Estado";
            this.ewTsLblEstadoDocs.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ewsplitcntGestDoc
            // 
            this.ewsplitcntGestDoc.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ewsplitcntGestDoc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewsplitcntGestDoc.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.ewsplitcntGestDoc.Location = new System.Drawing.Point(0, 0);
            this.ewsplitcntGestDoc.Margin = new System.Windows.Forms.Padding(0);
            this.ewsplitcntGestDoc.Name = "ewsplitcntGestDoc";
            // 
            // ewsplitcntGestDoc.Panel1
            // 
            this.ewsplitcntGestDoc.Panel1.Controls.Add(this.ArbolGestDoc);
            this.ewsplitcntGestDoc.Panel1MinSize = 150;
            // 
            // ewsplitcntGestDoc.Panel2
            // 
            this.ewsplitcntGestDoc.Panel2.Controls.Add(this.ewListViewGestDoc);
            this.ewsplitcntGestDoc.Size = new System.Drawing.Size(992, 684);
            this.ewsplitcntGestDoc.SplitterDistance = 150;
            this.ewsplitcntGestDoc.TabIndex = 0;
            this.ewsplitcntGestDoc.TabStop = false;
            // 
            // ArbolGestDoc
            // 
            this.ArbolGestDoc.BackColor = System.Drawing.SystemColors.Window;
            this.ArbolGestDoc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ArbolGestDoc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ArbolGestDoc.ImageIndex = 0;
            this.ArbolGestDoc.ImageList = this.imgLstArbol;
            this.ArbolGestDoc.Location = new System.Drawing.Point(0, 0);
            this.ArbolGestDoc.Margin = new System.Windows.Forms.Padding(0);
            this.ArbolGestDoc.Name = "ArbolGestDoc";
            this.ArbolGestDoc.SelectedImageIndex = 0;
            this.ArbolGestDoc.Size = new System.Drawing.Size(150, 684);
            this.ArbolGestDoc.TabIndex = 0;
            this.ArbolGestDoc.TabStop = false;
            // 
            // ewListViewGestDoc
            // 
            this.ewListViewGestDoc.BackColor = System.Drawing.SystemColors.Window;
            this.ewListViewGestDoc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewListViewGestDoc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewListViewGestDoc.HideSelection = false;
            this.ewListViewGestDoc.LargeImageList = this.imgLstListViewDocsLarge;
            this.ewListViewGestDoc.Location = new System.Drawing.Point(0, 0);
            this.ewListViewGestDoc.Name = "ewListViewGestDoc";
            this.ewListViewGestDoc.Size = new System.Drawing.Size(838, 684);
            this.ewListViewGestDoc.SmallImageList = this.imgLstListViewDocsSmall;
            this.ewListViewGestDoc.TabIndex = 0;
            this.ewListViewGestDoc.TabStop = false;
            this.ewListViewGestDoc.UseCompatibleStateImageBehavior = false;
            this.ewListViewGestDoc.View = System.Windows.Forms.View.Details;
            // 
            // ewtoolstripNavegacion
            // 
            this.ewtoolstripNavegacion.Dock = System.Windows.Forms.DockStyle.None;
            this.ewtoolstripNavegacion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtoolstripNavegacion.GripMargin = new System.Windows.Forms.Padding(0);
            this.ewtoolstripNavegacion.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.ewtoolstripNavegacion.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ewTsAtras,
            this.ewTsAdelante});
            this.ewtoolstripNavegacion.Location = new System.Drawing.Point(3, 0);
            this.ewtoolstripNavegacion.Name = "ewtoolstripNavegacion";
            this.ewtoolstripNavegacion.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.ewtoolstripNavegacion.Size = new System.Drawing.Size(57, 25);
            this.ewtoolstripNavegacion.TabIndex = 6;
            // 
            // ewTsAtras
            // 
            this.ewTsAtras.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ewTsAtras.Image = ((System.Drawing.Image)(resources.GetObject("ewTsAtras.Image")));
            this.ewTsAtras.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ewTsAtras.Name = "ewTsAtras";
            this.ewTsAtras.Padding = new System.Windows.Forms.Padding(0, 0, 7, 0);
            this.ewTsAtras.Size = new System.Drawing.Size(27, 22);
            this.ewTsAtras.Text = "toolStripButton1";
            // 
            // ewTsAdelante
            // 
            this.ewTsAdelante.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ewTsAdelante.Image = ((System.Drawing.Image)(resources.GetObject("ewTsAdelante.Image")));
            this.ewTsAdelante.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ewTsAdelante.Name = "ewTsAdelante";
            this.ewTsAdelante.Padding = new System.Windows.Forms.Padding(0, 0, 7, 0);
            this.ewTsAdelante.Size = new System.Drawing.Size(27, 22);
            this.ewTsAdelante.Text = "toolStripButton2";
            // 
            // ewtoolstripVistaDocs
            // 
            this.ewtoolstripVistaDocs.Dock = System.Windows.Forms.DockStyle.None;
            this.ewtoolstripVistaDocs.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtoolstripVistaDocs.GripMargin = new System.Windows.Forms.Padding(0);
            this.ewtoolstripVistaDocs.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.ewtoolstripVistaDocs.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ewTsLblTipoVistaDocs,
            this.ewTsVistaDetallesDocs,
            this.ewTsVistaMosaicoDocs,
            this.ewTsVistaIconosPequenosDocs,
            this.ewTsVistaIconosMedianosDocs,
            this.ewTsVistaIconosGrandesDocs,
            this.ewTsVistaIconosMuyGrandesDocs,
            this.ewTsVistaListaDocs});
            this.ewtoolstripVistaDocs.Location = new System.Drawing.Point(60, 0);
            this.ewtoolstripVistaDocs.Name = "ewtoolstripVistaDocs";
            this.ewtoolstripVistaDocs.Size = new System.Drawing.Size(716, 25);
            this.ewtoolstripVistaDocs.TabIndex = 7;
            // 
            // ewTsLblTipoVistaDocs
            // 
            this.ewTsLblTipoVistaDocs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ewTsLblTipoVistaDocs.Margin = new System.Windows.Forms.Padding(0, 3, 0, 2);
            this.ewTsLblTipoVistaDocs.Name = "ewTsLblTipoVistaDocs";
            this.ewTsLblTipoVistaDocs.Padding = new System.Windows.Forms.Padding(10, 0, 5, 0);
            this.ewTsLblTipoVistaDocs.Size = new System.Drawing.Size(47, 20);
            this.ewTsLblTipoVistaDocs.Text = "Vista";
            // 
            // ewTsVistaDetallesDocs
            // 
            this.ewTsVistaDetallesDocs.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ewTsVistaDetallesDocs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ewTsVistaDetallesDocs.Margin = new System.Windows.Forms.Padding(0);
            this.ewTsVistaDetallesDocs.Name = "ewTsVistaDetallesDocs";
            this.ewTsVistaDetallesDocs.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.ewTsVistaDetallesDocs.Size = new System.Drawing.Size(68, 25);
            this.ewTsVistaDetallesDocs.Text = "  Detalles";
            this.ewTsVistaDetallesDocs.ToolTipText = "Vista de detalles";
            // 
            // ewTsVistaMosaicoDocs
            // 
            this.ewTsVistaMosaicoDocs.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ewTsVistaMosaicoDocs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ewTsVistaMosaicoDocs.Margin = new System.Windows.Forms.Padding(0);
            this.ewTsVistaMosaicoDocs.Name = "ewTsVistaMosaicoDocs";
            this.ewTsVistaMosaicoDocs.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.ewTsVistaMosaicoDocs.Size = new System.Drawing.Size(72, 25);
            this.ewTsVistaMosaicoDocs.Text = "  Mosaico";
            this.ewTsVistaMosaicoDocs.ToolTipText = "Vista de mosaico";
            // 
            // ewTsVistaIconosPequenosDocs
            // 
            this.ewTsVistaIconosPequenosDocs.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ewTsVistaIconosPequenosDocs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ewTsVistaIconosPequenosDocs.Margin = new System.Windows.Forms.Padding(0);
            this.ewTsVistaIconosPequenosDocs.Name = "ewTsVistaIconosPequenosDocs";
            this.ewTsVistaIconosPequenosDocs.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.ewTsVistaIconosPequenosDocs.Size = new System.Drawing.Size(117, 25);
            this.ewTsVistaIconosPequenosDocs.Text = "  Iconos pequeños";
            this.ewTsVistaIconosPequenosDocs.ToolTipText = "Vista de iconos pequeños";
            // 
            // ewTsVistaIconosMedianosDocs
            // 
            this.ewTsVistaIconosMedianosDocs.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ewTsVistaIconosMedianosDocs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ewTsVistaIconosMedianosDocs.Margin = new System.Windows.Forms.Padding(0);
            this.ewTsVistaIconosMedianosDocs.Name = "ewTsVistaIconosMedianosDocs";
            this.ewTsVistaIconosMedianosDocs.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.ewTsVistaIconosMedianosDocs.Size = new System.Drawing.Size(117, 25);
            this.ewTsVistaIconosMedianosDocs.Text = "  Iconos medianos";
            this.ewTsVistaIconosMedianosDocs.ToolTipText = "Vista de iconos medianos";
            // 
            // ewTsVistaIconosGrandesDocs
            // 
            this.ewTsVistaIconosGrandesDocs.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ewTsVistaIconosGrandesDocs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ewTsVistaIconosGrandesDocs.Margin = new System.Windows.Forms.Padding(0);
            this.ewTsVistaIconosGrandesDocs.Name = "ewTsVistaIconosGrandesDocs";
            this.ewTsVistaIconosGrandesDocs.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.ewTsVistaIconosGrandesDocs.Size = new System.Drawing.Size(107, 25);
            this.ewTsVistaIconosGrandesDocs.Text = "  Iconos grandes";
            this.ewTsVistaIconosGrandesDocs.ToolTipText = "Vista de iconos grandes";
            // 
            // ewTsVistaIconosMuyGrandesDocs
            // 
            this.ewTsVistaIconosMuyGrandesDocs.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ewTsVistaIconosMuyGrandesDocs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ewTsVistaIconosMuyGrandesDocs.Margin = new System.Windows.Forms.Padding(0);
            this.ewTsVistaIconosMuyGrandesDocs.Name = "ewTsVistaIconosMuyGrandesDocs";
            this.ewTsVistaIconosMuyGrandesDocs.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.ewTsVistaIconosMuyGrandesDocs.Size = new System.Drawing.Size(134, 25);
            this.ewTsVistaIconosMuyGrandesDocs.Text = "  Iconos muy grandes";
            this.ewTsVistaIconosMuyGrandesDocs.ToolTipText = "Vista de iconos muy grandes";
            // 
            // ewTsVistaListaDocs
            // 
            this.ewTsVistaListaDocs.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ewTsVistaListaDocs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ewTsVistaListaDocs.Margin = new System.Windows.Forms.Padding(0);
            this.ewTsVistaListaDocs.Name = "ewTsVistaListaDocs";
            this.ewTsVistaListaDocs.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.ewTsVistaListaDocs.Size = new System.Drawing.Size(51, 25);
            this.ewTsVistaListaDocs.Text = "  Lista";
            this.ewTsVistaListaDocs.ToolTipText = "Vista de lista";
            // 
            // tpFiltros
            // 
            this.tpFiltros.BackColor = System.Drawing.SystemColors.Control;
            this.tpFiltros.Controls.Add(this.ewToolStripCntFiltros);
            this.tpFiltros.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tpFiltros.Location = new System.Drawing.Point(4, 25);
            this.tpFiltros.Margin = new System.Windows.Forms.Padding(0);
            this.tpFiltros.Name = "tpFiltros";
            this.tpFiltros.Size = new System.Drawing.Size(992, 731);
            this.tpFiltros.TabIndex = 1;
            this.tpFiltros.Text = "Filtros";
            // 
            // ewToolStripCntFiltros
            // 
            // 
            // ewToolStripCntFiltros.BottomToolStripPanel
            // 
            this.ewToolStripCntFiltros.BottomToolStripPanel.BackColor = System.Drawing.SystemColors.Control;
            this.ewToolStripCntFiltros.BottomToolStripPanel.Controls.Add(this.ewstatusstripEstadoFiltros);
            // 
            // ewToolStripCntFiltros.ContentPanel
            // 
            this.ewToolStripCntFiltros.ContentPanel.Controls.Add(this.ewsplitcntFiltros);
            this.ewToolStripCntFiltros.ContentPanel.Margin = new System.Windows.Forms.Padding(0);
            this.ewToolStripCntFiltros.ContentPanel.Size = new System.Drawing.Size(992, 684);
            this.ewToolStripCntFiltros.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // ewToolStripCntFiltros.LeftToolStripPanel
            // 
            this.ewToolStripCntFiltros.LeftToolStripPanel.BackColor = System.Drawing.SystemColors.Control;
            this.ewToolStripCntFiltros.LeftToolStripPanelVisible = false;
            this.ewToolStripCntFiltros.Location = new System.Drawing.Point(0, 0);
            this.ewToolStripCntFiltros.Margin = new System.Windows.Forms.Padding(0);
            this.ewToolStripCntFiltros.Name = "ewToolStripCntFiltros";
            // 
            // ewToolStripCntFiltros.RightToolStripPanel
            // 
            this.ewToolStripCntFiltros.RightToolStripPanel.BackColor = System.Drawing.SystemColors.Control;
            this.ewToolStripCntFiltros.RightToolStripPanelVisible = false;
            this.ewToolStripCntFiltros.Size = new System.Drawing.Size(992, 731);
            this.ewToolStripCntFiltros.TabIndex = 1;
            this.ewToolStripCntFiltros.TabStop = false;
            this.ewToolStripCntFiltros.Text = "ewToolStripContainer1";
            // 
            // ewToolStripCntFiltros.TopToolStripPanel
            // 
            this.ewToolStripCntFiltros.TopToolStripPanel.BackColor = System.Drawing.SystemColors.Control;
            this.ewToolStripCntFiltros.TopToolStripPanel.Controls.Add(this.ewtoolstripVistaFiltros);
            // 
            // ewstatusstripEstadoFiltros
            // 
            this.ewstatusstripEstadoFiltros.Dock = System.Windows.Forms.DockStyle.None;
            this.ewstatusstripEstadoFiltros.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewstatusstripEstadoFiltros.GripMargin = new System.Windows.Forms.Padding(0);
            this.ewstatusstripEstadoFiltros.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsProgressBarFiltros,
            this.ewTsLblEstadoFiltros});
            this.ewstatusstripEstadoFiltros.Location = new System.Drawing.Point(0, 0);
            this.ewstatusstripEstadoFiltros.Name = "ewstatusstripEstadoFiltros";
            this.ewstatusstripEstadoFiltros.Size = new System.Drawing.Size(992, 22);
            this.ewstatusstripEstadoFiltros.TabIndex = 1;
            this.ewstatusstripEstadoFiltros.Text = "ewstatusstrip1";
            // 
            // tsProgressBarFiltros
            // 
            this.tsProgressBarFiltros.AutoSize = false;
            this.tsProgressBarFiltros.Name = "tsProgressBarFiltros";
            this.tsProgressBarFiltros.Size = new System.Drawing.Size(175, 16);
            this.tsProgressBarFiltros.Visible = false;
            // 
            // ewTsLblEstadoFiltros
            // 
            this.ewTsLblEstadoFiltros.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ewTsLblEstadoFiltros.Name = "ewTsLblEstadoFiltros";
            this.ewTsLblEstadoFiltros.Size = new System.Drawing.Size(0, 17);
            this.ewTsLblEstadoFiltros.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ewsplitcntFiltros
            // 
            this.ewsplitcntFiltros.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ewsplitcntFiltros.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewsplitcntFiltros.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.ewsplitcntFiltros.Location = new System.Drawing.Point(0, 0);
            this.ewsplitcntFiltros.Margin = new System.Windows.Forms.Padding(0);
            this.ewsplitcntFiltros.Name = "ewsplitcntFiltros";
            // 
            // ewsplitcntFiltros.Panel1
            // 
            this.ewsplitcntFiltros.Panel1.BackColor = System.Drawing.Color.White;
            this.ewsplitcntFiltros.Panel1.Controls.Add(this.ewpanelFiltros);
            this.ewsplitcntFiltros.Panel1MinSize = 150;
            // 
            // ewsplitcntFiltros.Panel2
            // 
            this.ewsplitcntFiltros.Panel2.Controls.Add(this.ewListViewFiltros);
            this.ewsplitcntFiltros.Size = new System.Drawing.Size(992, 684);
            this.ewsplitcntFiltros.SplitterDistance = 244;
            this.ewsplitcntFiltros.TabIndex = 0;
            this.ewsplitcntFiltros.TabStop = false;
            // 
            // ewpanelFiltros
            // 
            this.ewpanelFiltros.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ewpanelFiltros.Controls.Add(this.filtrosGestdoc);
            this.ewpanelFiltros.Controls.Add(this.ewbtBuscarDocs);
            this.ewpanelFiltros.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelFiltros.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewpanelFiltros.Location = new System.Drawing.Point(0, 0);
            this.ewpanelFiltros.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelFiltros.Name = "ewpanelFiltros";
            this.ewpanelFiltros.Size = new System.Drawing.Size(244, 684);
            this.ewpanelFiltros.TabIndex = 7;
            // 
            // filtrosGestdoc
            // 
            this.filtrosGestdoc._PropiedadesSeleccionadas = ((System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>>)(resources.GetObject("filtrosGestdoc._PropiedadesSeleccionadas")));
            this.filtrosGestdoc.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.filtrosGestdoc.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.filtrosGestdoc.Location = new System.Drawing.Point(6, 3);
            this.filtrosGestdoc.Margin = new System.Windows.Forms.Padding(0);
            this.filtrosGestdoc.Name = "filtrosGestdoc";
            this.filtrosGestdoc.Size = new System.Drawing.Size(231, 640);
            this.filtrosGestdoc.TabIndex = 0;
            // 
            // ewbtBuscarDocs
            // 
            this.ewbtBuscarDocs._Tooltip = "Buscar los documentos que cumplan las condiciones de filtro indicadas.";
            this.ewbtBuscarDocs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewbtBuscarDocs.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewbtBuscarDocs.Location = new System.Drawing.Point(10, 646);
            this.ewbtBuscarDocs.Name = "ewbtBuscarDocs";
            this.ewbtBuscarDocs.Size = new System.Drawing.Size(222, 28);
            this.ewbtBuscarDocs.TabIndex = 8;
            this.ewbtBuscarDocs.Text = "&Aplicar filtros";
            this.ewbtBuscarDocs.UseVisualStyleBackColor = true;
            // 
            // ewListViewFiltros
            // 
            this.ewListViewFiltros.BackColor = System.Drawing.SystemColors.Window;
            this.ewListViewFiltros.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewListViewFiltros.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewListViewFiltros.HideSelection = false;
            this.ewListViewFiltros.LargeImageList = this.imgLstListViewFiltrosLarge;
            this.ewListViewFiltros.Location = new System.Drawing.Point(0, 0);
            this.ewListViewFiltros.Name = "ewListViewFiltros";
            this.ewListViewFiltros.Size = new System.Drawing.Size(744, 684);
            this.ewListViewFiltros.SmallImageList = this.imgLstListViewFiltrosSmall;
            this.ewListViewFiltros.TabIndex = 0;
            this.ewListViewFiltros.TabStop = false;
            this.ewListViewFiltros.UseCompatibleStateImageBehavior = false;
            this.ewListViewFiltros.View = System.Windows.Forms.View.Details;
            // 
            // ewtoolstripVistaFiltros
            // 
            this.ewtoolstripVistaFiltros.Dock = System.Windows.Forms.DockStyle.None;
            this.ewtoolstripVistaFiltros.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtoolstripVistaFiltros.GripMargin = new System.Windows.Forms.Padding(0);
            this.ewtoolstripVistaFiltros.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.ewtoolstripVistaFiltros.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ewTsLblTipoVistaFiltros,
            this.ewTsVistaDetallesFiltros,
            this.ewTsVistaMosaicoFiltros,
            this.ewTsVistaIconosPequenosFiltros,
            this.ewTsVistaIconosMedianosFiltros,
            this.ewTsVistaIconosGrandesFiltros,
            this.ewTsVistaIconosMuyGrandesFiltros,
            this.ewTsVistaListaFiltros});
            this.ewtoolstripVistaFiltros.Location = new System.Drawing.Point(3, 0);
            this.ewtoolstripVistaFiltros.Name = "ewtoolstripVistaFiltros";
            this.ewtoolstripVistaFiltros.Size = new System.Drawing.Size(716, 25);
            this.ewtoolstripVistaFiltros.TabIndex = 7;
            // 
            // ewTsLblTipoVistaFiltros
            // 
            this.ewTsLblTipoVistaFiltros.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ewTsLblTipoVistaFiltros.Margin = new System.Windows.Forms.Padding(0, 3, 0, 2);
            this.ewTsLblTipoVistaFiltros.Name = "ewTsLblTipoVistaFiltros";
            this.ewTsLblTipoVistaFiltros.Padding = new System.Windows.Forms.Padding(10, 0, 5, 0);
            this.ewTsLblTipoVistaFiltros.Size = new System.Drawing.Size(47, 20);
            this.ewTsLblTipoVistaFiltros.Text = "Vista";
            // 
            // ewTsVistaDetallesFiltros
            // 
            this.ewTsVistaDetallesFiltros.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ewTsVistaDetallesFiltros.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ewTsVistaDetallesFiltros.Margin = new System.Windows.Forms.Padding(0);
            this.ewTsVistaDetallesFiltros.Name = "ewTsVistaDetallesFiltros";
            this.ewTsVistaDetallesFiltros.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.ewTsVistaDetallesFiltros.Size = new System.Drawing.Size(68, 25);
            this.ewTsVistaDetallesFiltros.Text = "  Detalles";
            this.ewTsVistaDetallesFiltros.ToolTipText = "Vista de detalles";
            // 
            // ewTsVistaMosaicoFiltros
            // 
            this.ewTsVistaMosaicoFiltros.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ewTsVistaMosaicoFiltros.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ewTsVistaMosaicoFiltros.Margin = new System.Windows.Forms.Padding(0);
            this.ewTsVistaMosaicoFiltros.Name = "ewTsVistaMosaicoFiltros";
            this.ewTsVistaMosaicoFiltros.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.ewTsVistaMosaicoFiltros.Size = new System.Drawing.Size(72, 25);
            this.ewTsVistaMosaicoFiltros.Text = "  Mosaico";
            this.ewTsVistaMosaicoFiltros.ToolTipText = "Vista de mosaico";
            // 
            // ewTsVistaIconosPequenosFiltros
            // 
            this.ewTsVistaIconosPequenosFiltros.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ewTsVistaIconosPequenosFiltros.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ewTsVistaIconosPequenosFiltros.Margin = new System.Windows.Forms.Padding(0);
            this.ewTsVistaIconosPequenosFiltros.Name = "ewTsVistaIconosPequenosFiltros";
            this.ewTsVistaIconosPequenosFiltros.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.ewTsVistaIconosPequenosFiltros.Size = new System.Drawing.Size(117, 25);
            this.ewTsVistaIconosPequenosFiltros.Text = "  Iconos pequeños";
            this.ewTsVistaIconosPequenosFiltros.ToolTipText = "Vista de iconos pequeños";
            // 
            // ewTsVistaIconosMedianosFiltros
            // 
            this.ewTsVistaIconosMedianosFiltros.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ewTsVistaIconosMedianosFiltros.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ewTsVistaIconosMedianosFiltros.Margin = new System.Windows.Forms.Padding(0);
            this.ewTsVistaIconosMedianosFiltros.Name = "ewTsVistaIconosMedianosFiltros";
            this.ewTsVistaIconosMedianosFiltros.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.ewTsVistaIconosMedianosFiltros.Size = new System.Drawing.Size(117, 25);
            this.ewTsVistaIconosMedianosFiltros.Text = "  Iconos medianos";
            this.ewTsVistaIconosMedianosFiltros.ToolTipText = "Vista de iconos medianos";
            // 
            // ewTsVistaIconosGrandesFiltros
            // 
            this.ewTsVistaIconosGrandesFiltros.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ewTsVistaIconosGrandesFiltros.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ewTsVistaIconosGrandesFiltros.Margin = new System.Windows.Forms.Padding(0);
            this.ewTsVistaIconosGrandesFiltros.Name = "ewTsVistaIconosGrandesFiltros";
            this.ewTsVistaIconosGrandesFiltros.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.ewTsVistaIconosGrandesFiltros.Size = new System.Drawing.Size(107, 25);
            this.ewTsVistaIconosGrandesFiltros.Text = "  Iconos grandes";
            this.ewTsVistaIconosGrandesFiltros.ToolTipText = "Vista de iconos grandes";
            // 
            // ewTsVistaIconosMuyGrandesFiltros
            // 
            this.ewTsVistaIconosMuyGrandesFiltros.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ewTsVistaIconosMuyGrandesFiltros.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ewTsVistaIconosMuyGrandesFiltros.Margin = new System.Windows.Forms.Padding(0);
            this.ewTsVistaIconosMuyGrandesFiltros.Name = "ewTsVistaIconosMuyGrandesFiltros";
            this.ewTsVistaIconosMuyGrandesFiltros.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.ewTsVistaIconosMuyGrandesFiltros.Size = new System.Drawing.Size(134, 25);
            this.ewTsVistaIconosMuyGrandesFiltros.Text = "  Iconos muy grandes";
            this.ewTsVistaIconosMuyGrandesFiltros.ToolTipText = "Vista de iconos muy grandes";
            // 
            // ewTsVistaListaFiltros
            // 
            this.ewTsVistaListaFiltros.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ewTsVistaListaFiltros.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ewTsVistaListaFiltros.Margin = new System.Windows.Forms.Padding(0);
            this.ewTsVistaListaFiltros.Name = "ewTsVistaListaFiltros";
            this.ewTsVistaListaFiltros.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.ewTsVistaListaFiltros.Size = new System.Drawing.Size(51, 25);
            this.ewTsVistaListaFiltros.Text = "  Lista";
            this.ewTsVistaListaFiltros.ToolTipText = "Vista de lista";
            // 
            // ewmenuCarpetaEnArbol
            // 
            this.ewmenuCarpetaEnArbol.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewmenuCarpetaEnArbol.Name = "ewcontextmenustrip";
            this.ewmenuCarpetaEnArbol.Size = new System.Drawing.Size(61, 4);
            // 
            // ewmenuDocumento
            // 
            this.ewmenuDocumento.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewmenuDocumento.Name = "ewcontextmenustrip";
            this.ewmenuDocumento.Size = new System.Drawing.Size(61, 4);
            // 
            // ewmenuZonaListViewNoOcupada
            // 
            this.ewmenuZonaListViewNoOcupada.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewmenuZonaListViewNoOcupada.Name = "ewcontextmenustrip";
            this.ewmenuZonaListViewNoOcupada.Size = new System.Drawing.Size(61, 4);
            // 
            // ewmenuCarpetaEnListView
            // 
            this.ewmenuCarpetaEnListView.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewmenuCarpetaEnListView.Name = "ewcontextmenustrip";
            this.ewmenuCarpetaEnListView.Size = new System.Drawing.Size(61, 4);
            // 
            // _oPanel
            // 
            this._oPanel.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanel.Location = new System.Drawing.Point(479, 372);
            this._oPanel.Name = "_oPanel";
            this._oPanel.Size = new System.Drawing.Size(42, 17);
            this._oPanel.TabIndex = 5;
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // usercontrolGestDoc
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this._oPanel);
            this.Controls.Add(this.ewtcGestionDoc);
            this.Name = "usercontrolGestDoc";
            this.Size = new System.Drawing.Size(1000, 760);
            this.ewtcGestionDoc.ResumeLayout(false);
            this.tpArchivos.ResumeLayout(false);
            this.ewToolStripCntGestDoc.BottomToolStripPanel.ResumeLayout(false);
            this.ewToolStripCntGestDoc.BottomToolStripPanel.PerformLayout();
            this.ewToolStripCntGestDoc.ContentPanel.ResumeLayout(false);
            this.ewToolStripCntGestDoc.TopToolStripPanel.ResumeLayout(false);
            this.ewToolStripCntGestDoc.TopToolStripPanel.PerformLayout();
            this.ewToolStripCntGestDoc.ResumeLayout(false);
            this.ewToolStripCntGestDoc.PerformLayout();
            this.ewstatusstripEstadoDocs.ResumeLayout(false);
            this.ewstatusstripEstadoDocs.PerformLayout();
            this.ewsplitcntGestDoc.Panel1.ResumeLayout(false);
            this.ewsplitcntGestDoc.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewsplitcntGestDoc)).EndInit();
            this.ewsplitcntGestDoc.ResumeLayout(false);
            this.ewtoolstripNavegacion.ResumeLayout(false);
            this.ewtoolstripNavegacion.PerformLayout();
            this.ewtoolstripVistaDocs.ResumeLayout(false);
            this.ewtoolstripVistaDocs.PerformLayout();
            this.tpFiltros.ResumeLayout(false);
            this.ewToolStripCntFiltros.BottomToolStripPanel.ResumeLayout(false);
            this.ewToolStripCntFiltros.BottomToolStripPanel.PerformLayout();
            this.ewToolStripCntFiltros.ContentPanel.ResumeLayout(false);
            this.ewToolStripCntFiltros.TopToolStripPanel.ResumeLayout(false);
            this.ewToolStripCntFiltros.TopToolStripPanel.PerformLayout();
            this.ewToolStripCntFiltros.ResumeLayout(false);
            this.ewToolStripCntFiltros.PerformLayout();
            this.ewstatusstripEstadoFiltros.ResumeLayout(false);
            this.ewstatusstripEstadoFiltros.PerformLayout();
            this.ewsplitcntFiltros.Panel1.ResumeLayout(false);
            this.ewsplitcntFiltros.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewsplitcntFiltros)).EndInit();
            this.ewsplitcntFiltros.ResumeLayout(false);
            this.ewpanelFiltros.ResumeLayout(false);
            this.ewtoolstripVistaFiltros.ResumeLayout(false);
            this.ewtoolstripVistaFiltros.PerformLayout();
            this.ResumeLayout(false);
        }

	    #region Declaraciones

        private System.ComponentModel.IContainer components = null;
        #endregion
        #region Captura Eventos

        public event ArgumentosFileAttachedEventHandler EventoFiltrarNumeroDocumento;
        #endregion
        #region DataMembers

        private ewtabcontrol ewtcGestionDoc;
        private ewTabPage tpArchivos;
        private ewTabPage tpFiltros;
        private ewsplitcontainer ewsplitcntGestDoc;
        private ewTreeView ArbolGestDoc;
        private ewListView ewListViewGestDoc;
        private ewpanel ewpanelFiltros;
        private ewsplitcontainer ewsplitcntFiltros;
        private ewListView ewListViewFiltros;
        private ImageList imgLstArbol;

        private ewToolStripContainer ewToolStripCntGestDoc;
        private ewstatusstrip ewstatusstripEstadoDocs;
        private ewToolStripStatusLabel ewTsLblEstadoDocs;
        private ewToolStripContainer ewToolStripCntFiltros;
        private ewstatusstrip ewstatusstripEstadoFiltros;
        private ewToolStripStatusLabel ewTsLblEstadoFiltros;
        private ewtoolstrip ewtoolstripVistaDocs;
        private ewToolStripLabel ewTsLblTipoVistaDocs;
        private ToolStripButton ewTsVistaDetallesDocs;
        private ToolStripButton ewTsVistaMosaicoDocs;
        private ToolStripButton ewTsVistaIconosPequenosDocs;
        private ToolStripButton ewTsVistaIconosMedianosDocs;
        private ToolStripButton ewTsVistaIconosGrandesDocs;
        private ToolStripButton ewTsVistaIconosMuyGrandesDocs;
        private ToolStripButton ewTsVistaListaDocs;
        private ewtoolstrip ewtoolstripVistaFiltros;
        private ewToolStripLabel ewTsLblTipoVistaFiltros;
        private ToolStripButton ewTsVistaDetallesFiltros;
        private ToolStripButton ewTsVistaMosaicoFiltros;
        private ToolStripButton ewTsVistaIconosPequenosFiltros;
        private ToolStripButton ewTsVistaIconosMedianosFiltros;
        private ToolStripButton ewTsVistaIconosGrandesFiltros;
        private ToolStripButton ewTsVistaIconosMuyGrandesFiltros;
        private ToolStripButton ewTsVistaListaFiltros;
        private ImageList imgLstListViewDocsLarge;
        private ImageList imgLstListViewDocsSmall;
        private ImageList imgLstListViewFiltrosLarge;
        private ImageList imgLstListViewFiltrosSmall;
        private ewcontextmenustrip ewmenuCarpetaEnArbol;
        private ewcontextmenustrip ewmenuDocumento;
        private ewcontextmenustrip ewmenuZonaListViewNoOcupada;
        private ewcontextmenustrip ewmenuCarpetaEnListView;
        private ToolStripProgressBar tsProgressBarDocs1;
        private ToolStripProgressBar tsProgressBarDocs2;
        private ToolStripProgressBar tsProgressBarFiltros;
        private BackgroundWorker _oBackgroundadjunt;
        private ToolStripButton ewTsAtras;
        private ToolStripButton ewTsAdelante;
        private ewtoolstrip ewtoolstripNavegacion;
        private TransparentPanel _oPanel;
        private FiltrosGestdoc filtrosGestdoc;
        private ImageList imageList1;
        private ewbutton ewbtBuscarDocs;
        public TransparentPanel _PanelGestor { get; set; } = null;
        #endregion
    }
}
