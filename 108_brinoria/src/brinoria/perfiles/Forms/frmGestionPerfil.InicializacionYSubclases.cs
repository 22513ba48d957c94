/*
 * Builds the profile-editing form. It has a hidden side panel with document and profile combo
 * boxes, three tabs (an element tree with search, an input-order list and a styles list) and
 * action buttons. The panel sits over a shape container holding a dashed grid rectangle, and
 * control events are hooked to the form's handlers. Two small holder classes keep resolution and
 * element data for display.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data.SqlClient;
using Microsoft.Win32;
using brinoria.objetos;
using brinoria.reports;
using Newtonsoft.Json;
using CallaBex.S50.Update;
using Microsoft.VisualBasic;
using brinoria.formul;

namespace brinoria.perfiles.Forms
{
    /// <summary>
    /// Descripción breve de frmGestionPerfil.
    /// </summary>
    public partial class frmGestionPerfil : FormBase
    {
        /// <summary>
        /// Layout is suspended and BeginInit is called before properties are set. Layout is resumed
        /// and EndInit is called at the end, so controls do not re-layout after each change.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGestionPerfil));
            this.Menu_Controles = new brinoria.objetos.ewcontextmenustrip(this.components);
            this.Menu_Opciones = new brinoria.objetos.ewcontextmenustrip(this.components);
            this.shapeContainerRejilla = new Microsoft.VisualBasic.PowerPacks.ShapeContainer();
            this.rsRejilla = new Microsoft.VisualBasic.PowerPacks.RectangleShape();
            this.ewPanelPerfil = new System.Windows.Forms.Panel();
            this.cmbDocumento = new ewComboboxDocumentosPerfil();
            this.cmdOpciones = new brinoria.objetos.ewbutton();
            this.cmdSalir = new brinoria.botones.btDocSalir();
            this.cmdGuardar = new brinoria.objetos.ewbutton();
            this.pbDesplegar = new System.Windows.Forms.PictureBox();
            this.pbPlegar = new System.Windows.Forms.PictureBox();
            this.pbHerramientas = new System.Windows.Forms.PictureBox();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageElementos = new System.Windows.Forms.TabPage();
            this.cmdNext = new brinoria.objetos.ewbutton();
            this.cmdPrev = new brinoria.objetos.ewbutton();
            this.ewbtBuscar = new brinoria.objetos.ewbutton();
            this.ewtxtBuscar = new brinoria.objetos.ewtextbox();
            this.lblBuscar = new brinoria.objetos.ewlabel();
            this.chkRejilla = new brinoria.objetos.ewcheckbox();
            this.TreeViewElementos = new System.Windows.Forms.TreeView();
            this.tabPageOrden = new System.Windows.Forms.TabPage();
            this.cmdBorrar_Control = new System.Windows.Forms.Button();
            this.cmdSubir = new System.Windows.Forms.Button();
            this.cmdBajar = new System.Windows.Forms.Button();
            this.chkPresentar_Orden = new brinoria.objetos.ewcheckbox();
            this.listBoxOrden = new System.Windows.Forms.ListBox();
            this.tabPageEstilos = new System.Windows.Forms.TabPage();
            this.buttonEsditarEstilos = new System.Windows.Forms.Button();
            this.listBoxEstilos = new System.Windows.Forms.ListBox();
            this.cmdNuevo = new brinoria.objetos.ewbutton();
            this.cmbPerfil = new ewComboboxPerfil();
            this.cmdBorrar = new brinoria.objetos.ewbutton();
            this.ToolTip_Controles = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelPerfil.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbDesplegar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPlegar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbHerramientas)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabPageElementos.SuspendLayout();
            this.tabPageOrden.SuspendLayout();
            this.tabPageEstilos.SuspendLayout();
            this.SuspendLayout();
            // 
            // Menu_Controles
            // 
            this.Menu_Controles.Font = new System.Drawing.Font("Arial", 9.5F);
            this.Menu_Controles.Name = "contextMenuStrip1";
            this.Menu_Controles.Size = new System.Drawing.Size(61, 4);
            // 
            // Menu_Opciones
            // 
            this.Menu_Opciones.Font = new System.Drawing.Font("Arial", 9.5F);
            this.Menu_Opciones.Name = "Menu_Opciones";
            this.Menu_Opciones.Size = new System.Drawing.Size(61, 4);
            // 
            // shapeContainerRejilla
            // 
            this.shapeContainerRejilla.Location = new System.Drawing.Point(0, 0);
            this.shapeContainerRejilla.Margin = new System.Windows.Forms.Padding(0);
            this.shapeContainerRejilla.Name = "shapeContainerRejilla";
            this.shapeContainerRejilla.Shapes.AddRange(new Microsoft.VisualBasic.PowerPacks.Shape[] {
            this.rsRejilla});
            this.shapeContainerRejilla.Size = new System.Drawing.Size(1008, 694);
            this.shapeContainerRejilla.TabIndex = 2;
            this.shapeContainerRejilla.TabStop = false;
            // 
            // rsRejilla
            // 
            this.rsRejilla.BackStyle = Microsoft.VisualBasic.PowerPacks.BackStyle.Opaque;
            this.rsRejilla.BorderColor = System.Drawing.Color.Crimson;
            this.rsRejilla.BorderStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            this.rsRejilla.Enabled = false;
            this.rsRejilla.FillColor = System.Drawing.Color.FromArgb(179, 204, 219);
            this.rsRejilla.FillStyle = Microsoft.VisualBasic.PowerPacks.FillStyle.DottedGrid;
            this.rsRejilla.Location = new System.Drawing.Point(1, 1);
            this.rsRejilla.Name = "rsRejilla";
            this.rsRejilla.Size = new System.Drawing.Size(600, 600);
            this.rsRejilla.Visible = false;
            // 
            // ewPanelPerfil
            // 
            this.ewPanelPerfil.BackColor = System.Drawing.Color.LightGray;
            this.ewPanelPerfil.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ewPanelPerfil.Controls.Add(this.cmbDocumento);
            this.ewPanelPerfil.Controls.Add(this.cmdOpciones);
            this.ewPanelPerfil.Controls.Add(this.cmdSalir);
            this.ewPanelPerfil.Controls.Add(this.cmdGuardar);
            this.ewPanelPerfil.Controls.Add(this.pbDesplegar);
            this.ewPanelPerfil.Controls.Add(this.pbPlegar);
            this.ewPanelPerfil.Controls.Add(this.pbHerramientas);
            this.ewPanelPerfil.Controls.Add(this.tabControl);
            this.ewPanelPerfil.Controls.Add(this.cmdNuevo);
            this.ewPanelPerfil.Controls.Add(this.cmbPerfil);
            this.ewPanelPerfil.Controls.Add(this.cmdBorrar);
            this.ewPanelPerfil.Location = new System.Drawing.Point(671, 12);
            this.ewPanelPerfil.Name = "ewPanelPerfil";
            this.ewPanelPerfil.Size = new System.Drawing.Size(328, 570);
            this.ewPanelPerfil.TabIndex = 1;
            this.ewPanelPerfil.Visible = false;
            // 
            // cmbDocumento
            // 
            this.cmbDocumento.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDocumento.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cmbDocumento.FormattingEnabled = true;
            this.cmbDocumento.Items.AddRange(new object[] {
            "Albarán / Ticket",
            "Pedido",
            "Albarán / Ticket",
            "Pedido",
            "Albarán / Ticket",
            "Pedido"});
            this.cmbDocumento.Location = new System.Drawing.Point(3, 23);
            this.cmbDocumento.Name = "cmbDocumento";
            this.cmbDocumento.Size = new System.Drawing.Size(104, 21);
            this.cmbDocumento.TabIndex = 45;
            this.cmbDocumento.SelectedIndexChanged += new System.EventHandler(this.cmbDocumento_SelectedIndexChanged);
            // 
            // cmdOpciones
            // 
            this.cmdOpciones._PropiedadesDeEstilos._AplicarEstilos = false;
            this.cmdOpciones._Tooltip = "";
            this.cmdOpciones.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOpciones.Enabled = false;
            this.cmdOpciones.Font = new System.Drawing.Font("Arial", 8.25F);
            this.cmdOpciones.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.cmdOpciones.Location = new System.Drawing.Point(2, 509);
            this.cmdOpciones.Name = "cmdOpciones";
            this.cmdOpciones.Size = new System.Drawing.Size(64, 55);
            this.cmdOpciones.TabIndex = 26;
            this.cmdOpciones.Text = "Opciones";
            this.cmdOpciones.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cmdOpciones.UseVisualStyleBackColor = true;
            this.cmdOpciones.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cmdOpciones_MouseClick);
            // 
            // cmdSalir
            // 
            this.cmdSalir._PropiedadesDeEstilos._AplicarEstilos = false;
            this.cmdSalir._Tooltip = "";
            this.cmdSalir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdSalir.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdSalir.Font = new System.Drawing.Font("Arial", 8.25F);
            this.cmdSalir.Image = ((System.Drawing.Image)(resources.GetObject("cmdSalir.Image")));
            this.cmdSalir.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.cmdSalir.Location = new System.Drawing.Point(259, 509);
            this.cmdSalir.Name = "cmdSalir";
            this.cmdSalir.Size = new System.Drawing.Size(64, 55);
            this.cmdSalir.TabIndex = 24;
            this.cmdSalir.Text = "Salir";
            this.cmdSalir.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cmdSalir.UseVisualStyleBackColor = true;
            // 
            // cmdGuardar
            // 
            this.cmdGuardar._PropiedadesDeEstilos._AplicarEstilos = false;
            this.cmdGuardar._Tooltip = "";
            this.cmdGuardar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdGuardar.Font = new System.Drawing.Font("Arial", 8.25F);
            this.cmdGuardar.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.cmdGuardar.Location = new System.Drawing.Point(191, 509);
            this.cmdGuardar.Name = "cmdGuardar";
            this.cmdGuardar.Size = new System.Drawing.Size(64, 55);
            this.cmdGuardar.TabIndex = 23;
            this.cmdGuardar.Text = "Guardar";
            this.cmdGuardar.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cmdGuardar.UseVisualStyleBackColor = true;
            this.cmdGuardar.Click += new System.EventHandler(this.cmdGuardar_Click);
            // 
            // pbDesplegar
            // 
            this.pbDesplegar.BackColor = System.Drawing.Color.Silver;
            this.pbDesplegar.Location = new System.Drawing.Point(308, 2);
            this.pbDesplegar.Name = "pbDesplegar";
            this.pbDesplegar.Size = new System.Drawing.Size(17, 16);
            this.pbDesplegar.TabIndex = 22;
            this.pbDesplegar.TabStop = false;
            this.pbDesplegar.Visible = false;
            this.pbDesplegar.Click += new System.EventHandler(this.pbDesplegar_Click);
            // 
            // pbPlegar
            // 
            this.pbPlegar.BackColor = System.Drawing.Color.Silver;
            this.pbPlegar.Location = new System.Drawing.Point(308, 2);
            this.pbPlegar.Name = "pbPlegar";
            this.pbPlegar.Size = new System.Drawing.Size(16, 16);
            this.pbPlegar.TabIndex = 21;
            this.pbPlegar.TabStop = false;
            this.pbPlegar.Click += new System.EventHandler(this.pbPlegar_Click);
            // 
            // pbHerramientas
            // 
            this.pbHerramientas.BackColor = System.Drawing.Color.Silver;
            this.pbHerramientas.Location = new System.Drawing.Point(0, -1);
            this.pbHerramientas.Name = "pbHerramientas";
            this.pbHerramientas.Size = new System.Drawing.Size(327, 21);
            this.pbHerramientas.TabIndex = 20;
            this.pbHerramientas.TabStop = false;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPageElementos);
            this.tabControl.Controls.Add(this.tabPageOrden);
            this.tabControl.Controls.Add(this.tabPageEstilos);
            this.tabControl.Location = new System.Drawing.Point(1, 46);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(323, 457);
            this.tabControl.TabIndex = 6;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // tabPageElementos
            // 
            this.tabPageElementos.Controls.Add(this.cmdNext);
            this.tabPageElementos.Controls.Add(this.cmdPrev);
            this.tabPageElementos.Controls.Add(this.ewbtBuscar);
            this.tabPageElementos.Controls.Add(this.ewtxtBuscar);
            this.tabPageElementos.Controls.Add(this.lblBuscar);
            this.tabPageElementos.Controls.Add(this.chkRejilla);
            this.tabPageElementos.Controls.Add(this.TreeViewElementos);
            this.tabPageElementos.Location = new System.Drawing.Point(4, 22);
            this.tabPageElementos.Name = "tabPageElementos";
            this.tabPageElementos.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageElementos.Size = new System.Drawing.Size(315, 431);
            this.tabPageElementos.TabIndex = 0;
            this.tabPageElementos.Text = "Elementos";
            this.tabPageElementos.UseVisualStyleBackColor = true;
            // 
            // cmdNext
            // 
            this.cmdNext._PropiedadesDeEstilos._AplicarEstilos = false;
            this.cmdNext._Tooltip = "";
            this.cmdNext.Enabled = false;
            this.cmdNext.Font = new System.Drawing.Font("Arial", 9.5F);
            this.cmdNext.Location = new System.Drawing.Point(283, 385);
            this.cmdNext.Name = "cmdNext";
            this.cmdNext.Size = new System.Drawing.Size(30, 23);
            this.cmdNext.TabIndex = 38;
            this.cmdNext.Text = ">>";
            this.cmdNext.UseVisualStyleBackColor = true;
            this.cmdNext.Click += new System.EventHandler(this.cmdNext_Click);
            // 
            // cmdPrev
            // 
            this.cmdPrev._PropiedadesDeEstilos._AplicarEstilos = false;
            this.cmdPrev._Tooltip = "";
            this.cmdPrev.Enabled = false;
            this.cmdPrev.Font = new System.Drawing.Font("Arial", 9.5F);
            this.cmdPrev.Location = new System.Drawing.Point(251, 385);
            this.cmdPrev.Name = "cmdPrev";
            this.cmdPrev.Size = new System.Drawing.Size(30, 23);
            this.cmdPrev.TabIndex = 37;
            this.cmdPrev.Text = "<<";
            this.cmdPrev.UseVisualStyleBackColor = true;
            this.cmdPrev.Click += new System.EventHandler(this.cmdPrev_Click);
            // 
            // ewbtBuscar
            // 
            this.ewbtBuscar._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewbtBuscar._Tooltip = "";
            this.ewbtBuscar.Font = new System.Drawing.Font("Arial", 9F);
            this.ewbtBuscar.Location = new System.Drawing.Point(188, 385);
            this.ewbtBuscar.Name = "ewbtBuscar";
            this.ewbtBuscar.Size = new System.Drawing.Size(61, 23);
            this.ewbtBuscar.TabIndex = 36;
            this.ewbtBuscar.Text = "Buscar";
            this.ewbtBuscar.UseVisualStyleBackColor = true;
            this.ewbtBuscar.Click += new System.EventHandler(this.ewbtBuscar_Click);
            // 
            // ewtxtBuscar
            // 
            this.ewtxtBuscar._CanChangeStyle = false;
            this.ewtxtBuscar._NoMostrarTecladoTactil = false;
            this.ewtxtBuscar._PasswordChar = '\0';
            this.ewtxtBuscar._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewtxtBuscar._SoloNumeros = false;
            this.ewtxtBuscar._Tactil_Teclat_Numeric = false;
            this.ewtxtBuscar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtxtBuscar.Location = new System.Drawing.Point(53, 386);
            this.ewtxtBuscar.Name = "ewtxtBuscar";
            this.ewtxtBuscar.Size = new System.Drawing.Size(129, 22);
            this.ewtxtBuscar.TabIndex = 35;
            this.ewtxtBuscar.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ewtxtBuscar_KeyPress);
            // 
            // lblBuscar
            // 
            this.lblBuscar._PropiedadesDeEstilos._AplicarEstilos = false;
            this.lblBuscar.AutoSize = true;
            this.lblBuscar.Font = new System.Drawing.Font("Arial", 9F);
            this.lblBuscar.Location = new System.Drawing.Point(3, 390);
            this.lblBuscar.Name = "lblBuscar";
            this.lblBuscar.Size = new System.Drawing.Size(52, 15);
            this.lblBuscar.TabIndex = 34;
            this.lblBuscar.Text = "Buscar: ";
            // 
            // chkRejilla
            // 
            this.chkRejilla._GuardarEnSettings = false;
            this.chkRejilla._OpcionConfiguracion = "";
            this.chkRejilla._PropiedadesDeEstilos._AplicarEstilos = false;
            this.chkRejilla.AutoSize = true;
            this.chkRejilla.Checked = true;
            this.chkRejilla.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRejilla.Font = new System.Drawing.Font("Arial", 9F);
            this.chkRejilla.Location = new System.Drawing.Point(6, 412);
            this.chkRejilla.Name = "chkRejilla";
            this.chkRejilla.Size = new System.Drawing.Size(158, 19);
            this.chkRejilla.TabIndex = 33;
            this.chkRejilla.Text = "Mostrar rejilla de diseño";
            this.chkRejilla.UseVisualStyleBackColor = true;
            this.chkRejilla.CheckedChanged += new System.EventHandler(this.chkRejilla_CheckedChanged);
            // 
            // TreeViewElementos
            // 
            this.TreeViewElementos.AllowDrop = true;
            this.TreeViewElementos.HideSelection = false;
            this.TreeViewElementos.Location = new System.Drawing.Point(2, 3);
            this.TreeViewElementos.Name = "TreeViewElementos";
            this.TreeViewElementos.Size = new System.Drawing.Size(310, 381);
            this.TreeViewElementos.TabIndex = 19;
            this.TreeViewElementos.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeViewElementos_ItemDrag);
            this.TreeViewElementos.Click += new System.EventHandler(this.treeViewElementos_Click);
            this.TreeViewElementos.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeViewElementos_DragDrop);
            this.TreeViewElementos.DoubleClick += new System.EventHandler(this.treeViewElementos_DoubleClick);
            // 
            // tabPageOrden
            // 
            this.tabPageOrden.Controls.Add(this.cmdBorrar_Control);
            this.tabPageOrden.Controls.Add(this.cmdSubir);
            this.tabPageOrden.Controls.Add(this.cmdBajar);
            this.tabPageOrden.Controls.Add(this.chkPresentar_Orden);
            this.tabPageOrden.Controls.Add(this.listBoxOrden);
            this.tabPageOrden.Location = new System.Drawing.Point(4, 22);
            this.tabPageOrden.Name = "tabPageOrden";
            this.tabPageOrden.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageOrden.Size = new System.Drawing.Size(315, 431);
            this.tabPageOrden.TabIndex = 1;
            this.tabPageOrden.Text = "Orden introducción";
            this.tabPageOrden.UseVisualStyleBackColor = true;
            // 
            // cmdBorrar_Control
            // 
            this.cmdBorrar_Control.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdBorrar_Control.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdBorrar_Control.Location = new System.Drawing.Point(289, 53);
            this.cmdBorrar_Control.Name = "cmdBorrar_Control";
            this.cmdBorrar_Control.Size = new System.Drawing.Size(24, 24);
            this.cmdBorrar_Control.TabIndex = 32;
            this.cmdBorrar_Control.UseVisualStyleBackColor = true;
            this.cmdBorrar_Control.Visible = false;
            this.cmdBorrar_Control.Click += new System.EventHandler(this.cmdBorrar_Control_Click);
            // 
            // cmdSubir
            // 
            this.cmdSubir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdSubir.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdSubir.Location = new System.Drawing.Point(289, 5);
            this.cmdSubir.Name = "cmdSubir";
            this.cmdSubir.Size = new System.Drawing.Size(23, 24);
            this.cmdSubir.TabIndex = 29;
            this.cmdSubir.UseVisualStyleBackColor = true;
            this.cmdSubir.Click += new System.EventHandler(this.cmdSubir_Click);
            // 
            // cmdBajar
            // 
            this.cmdBajar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdBajar.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdBajar.Location = new System.Drawing.Point(289, 29);
            this.cmdBajar.Name = "cmdBajar";
            this.cmdBajar.Size = new System.Drawing.Size(24, 24);
            this.cmdBajar.TabIndex = 30;
            this.cmdBajar.UseVisualStyleBackColor = true;
            this.cmdBajar.Click += new System.EventHandler(this.cmdBajar_Click);
            // 
            // chkPresentar_Orden
            // 
            this.chkPresentar_Orden._GuardarEnSettings = false;
            this.chkPresentar_Orden._OpcionConfiguracion = "";
            this.chkPresentar_Orden.AutoSize = true;
            this.chkPresentar_Orden.Checked = true;
            this.chkPresentar_Orden.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPresentar_Orden.Font = new System.Drawing.Font("Arial", 9F);
            this.chkPresentar_Orden.Location = new System.Drawing.Point(6, 412);
            this.chkPresentar_Orden.Name = "chkPresentar_Orden";
            this.chkPresentar_Orden.Size = new System.Drawing.Size(189, 19);
            this.chkPresentar_Orden.TabIndex = 31;
            this.chkPresentar_Orden.Text = "Mostrar orden de Introducción";
            this.chkPresentar_Orden.UseVisualStyleBackColor = true;
            this.chkPresentar_Orden.CheckedChanged += new System.EventHandler(this.chkPresentar_Orden_CheckedChanged);
            // 
            // listBoxOrden
            // 
            this.listBoxOrden.FormattingEnabled = true;
            this.listBoxOrden.Location = new System.Drawing.Point(2, 3);
            this.listBoxOrden.Name = "listBoxOrden";
            this.listBoxOrden.Size = new System.Drawing.Size(284, 407);
            this.listBoxOrden.TabIndex = 2;
            this.listBoxOrden.Click += new System.EventHandler(this.listBoxOrden_Click);
            this.listBoxOrden.DoubleClick += new System.EventHandler(this.listBoxOrden_DoubleClick);
            // 
            // tabPageEstilos
            // 
            this.tabPageEstilos.Controls.Add(this.buttonEsditarEstilos);
            this.tabPageEstilos.Controls.Add(this.listBoxEstilos);
            this.tabPageEstilos.Location = new System.Drawing.Point(4, 22);
            this.tabPageEstilos.Name = "tabPageEstilos";
            this.tabPageEstilos.Size = new System.Drawing.Size(315, 431);
            this.tabPageEstilos.TabIndex = 2;
            this.tabPageEstilos.Text = "Estilos";
            this.tabPageEstilos.UseVisualStyleBackColor = true;
            // 
            // buttonEsditarEstilos
            // 
            this.buttonEsditarEstilos.Location = new System.Drawing.Point(3, 4);
            this.buttonEsditarEstilos.Name = "buttonEsditarEstilos";
            this.buttonEsditarEstilos.Size = new System.Drawing.Size(94, 24);
            this.buttonEsditarEstilos.TabIndex = 4;
            this.buttonEsditarEstilos.Text = "Editar estilos";
            this.buttonEsditarEstilos.UseVisualStyleBackColor = true;
            // 
            // listBoxEstilos
            // 
            this.listBoxEstilos.FormattingEnabled = true;
            this.listBoxEstilos.Location = new System.Drawing.Point(3, 32);
            this.listBoxEstilos.Name = "listBoxEstilos";
            this.listBoxEstilos.Size = new System.Drawing.Size(309, 394);
            this.listBoxEstilos.Sorted = true;
            this.listBoxEstilos.TabIndex = 3;
            this.listBoxEstilos.SelectedIndexChanged += new System.EventHandler(this.listBoxEstilos_SelectedIndexChanged);
            this.listBoxEstilos.DoubleClick += new System.EventHandler(this.listBoxEstilos_DoubleClick);
            // 
            // cmdNuevo
            // 
            this.cmdNuevo._PropiedadesDeEstilos._AplicarEstilos = false;
            this.cmdNuevo._Tooltip = "";
            this.cmdNuevo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdNuevo.Font = new System.Drawing.Font("Arial", 8.25F);
            this.cmdNuevo.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.cmdNuevo.Location = new System.Drawing.Point(128, 509);
            this.cmdNuevo.Name = "cmdNuevo";
            this.cmdNuevo.Size = new System.Drawing.Size(64, 55);
            this.cmdNuevo.TabIndex = 5;
            this.cmdNuevo.Text = "Nuevo";
            this.cmdNuevo.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cmdNuevo.UseVisualStyleBackColor = true;
            this.cmdNuevo.Click += new System.EventHandler(this.cmdNuevo_Click);
            // 
            // cmbPerfil
            // 
            this.cmbPerfil.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbPerfil.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPerfil.FormattingEnabled = true;
            this.cmbPerfil.Location = new System.Drawing.Point(108, 23);
            this.cmbPerfil.Name = "cmbPerfil";
            this.cmbPerfil.Size = new System.Drawing.Size(215, 21);
            this.cmbPerfil.TabIndex = 4;
            this.cmbPerfil.SelectedIndexChanged += new System.EventHandler(this.cmbPerfil_SelectedIndexChanged);
            // 
            // cmdBorrar
            // 
            this.cmdBorrar._PropiedadesDeEstilos._AplicarEstilos = false;
            this.cmdBorrar._Tooltip = "";
            this.cmdBorrar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdBorrar.Enabled = false;
            this.cmdBorrar.Font = new System.Drawing.Font("Arial", 8.25F);
            this.cmdBorrar.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.cmdBorrar.Location = new System.Drawing.Point(65, 509);
            this.cmdBorrar.Name = "cmdBorrar";
            this.cmdBorrar.Size = new System.Drawing.Size(64, 55);
            this.cmdBorrar.TabIndex = 2;
            this.cmdBorrar.Text = "Borrar";
            this.cmdBorrar.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cmdBorrar.UseVisualStyleBackColor = true;
            this.cmdBorrar.Click += new System.EventHandler(this.cmdBorrar_Click);
            // 
            // ToolTip_Controles
            // 
            this.ToolTip_Controles.IsBalloon = true;
            // 
            // frmGestionPerfil
            // 
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.TitleBar;
            this.AllowDrop = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1008, 694);
            this.Controls.Add(this.ewPanelPerfil);
            this.Controls.Add(this.shapeContainerRejilla);
            this.Name = "frmGestionPerfil";
            this.ShowIcon = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this._FrmGestionPerfil_FormClosing);
            this.Shown += new System.EventHandler(this.frmGestionPerfil_Shown);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.frmGestionPerfil_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.frmGestionPerfil_DragEnter);
            this.DoubleClick += new System.EventHandler(this.frmGestionPerfil_DoubleClick);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this._FrmGestionPerfil_KeyPress);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.frmGestionPerfil_MouseClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.frmGestionPerfil_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.frmGestionPerfil_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.frmGestionPerfil_MouseUp);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelPerfil.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbDesplegar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPlegar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbHerramientas)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabPageElementos.ResumeLayout(false);
            this.tabPageElementos.PerformLayout();
            this.tabPageOrden.ResumeLayout(false);
            this.tabPageOrden.PerformLayout();
            this.tabPageEstilos.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #region Subclases del form

        /// <summary>
        /// ToString returns the resolution label, which WinForms list controls show for the item.
        /// The position fields stay 0 until they are set outside the constructor.
        /// </summary>
        private class KEY_resoluciones
        {
            public int _Ancho;
            public int _Alto;
            public int _Posicion_X;
            public int _Posicion_Y;
            public string _Resolucion = string.Empty;

            public KEY_resoluciones(int tnAncho, int tnAlto, string tcResolucion)
            {
                _Ancho = tnAncho;
                _Alto = tnAlto;
                _Resolucion = tcResolucion;
            }
            public override string ToString()
            {
                return _Resolucion.ToString();
            }
        }

        /// <summary>
        /// Holds an element's name, class, object name, position and required flag. ToString
        /// returns _Nombre, so list and tree displays show the element name.
        /// </summary>
        private class KEY_elementos
        {
            public int _Posicion_X;
            public int _Posicion_Y;
            public bool _Obligatorio;
            public string _Nombre = string.Empty;
            public string _Clase = string.Empty;
            public string _Nombre_Objeto = string.Empty;
            

            public KEY_elementos(string tcNombre, string tcNombre_Clase, string tcNombre_Objeto, int tnPosicion_X, int tnPosicion_Y, bool tlObligatorio)
            {
                _Nombre = tcNombre;
                _Clase = tcNombre_Clase;
                _Nombre_Objeto = tcNombre_Objeto;
                _Posicion_X = tnPosicion_X;
                _Posicion_Y = tnPosicion_Y;
                _Obligatorio = tlObligatorio;            
            }
            public override string ToString()
            {
                return _Nombre.ToString();
            }
        }

        #endregion
    }
}
