/*
 * Shows a dialog for choosing, article by article, which sales order lines to act on. The upper
 * grid binds to the business object's article groups and gets one extra numeric column per
 * warehouse, holding each article's original stock. The lower grid shows the selected article's
 * lines for the warehouse picked in the combo. Changing the upper row or the warehouse rebinds the
 * lower grid and brings the mark-all checkbox in line with it, while the checkbox itself marks or
 * unmarks the lines of one warehouse. Negocio must be assigned before the form loads, and the
 * caller reads the result through GetSeleccionados.
 */
using gardenix.gaped.Negocio;
using gardenix.gaped.Negocio.Clases;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.objetos;
using static brinoria.objetos.UserControls.Mantegrid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ew = brinoria;

namespace gardenix.gaped.Visual.Forms
{
    public class frmActualizacionEstadosManual : ew.formul.Forms.FormDialog
    {
        #region DECLARACIONES
        private IContainer components;
        private ewtablelayoutpanel ewtblCabecera;
        private ewtablelayoutpanel ewtblDetalle;
        private ew.objetos.UserControls.ewPanelTitulo tituloDetalle;
        private ew.botones.Clases.btNavegarPedido btNavegarPedido1;
        private ewgrid gridDetalle;
        private ewsplitcontainer splitBase;
        private ewgrid gridCabecera;
        private ew.objetos.UserControls.ewPanelTitulo tituloCabecera;
        private ewpanel panelMarcarDesmarcar;
        private ewcheckbox chkMarcarDesmarcar;
        private ewpanel panelAlmacen;
        private ew.txtbox.UserControls.txtAlmacen txtAlmacenCmb;
        private ewlabel lblAlmacen;
        private ewpanel PanelBotonesForm;
        private ew.botones.btManteArticulos btManteArticulos1;
        /// <summary>
        /// Supplies the article groups, the warehouse dictionary and the selected-lines table.
        /// OnLoad reads it through ConfigurarGrids, so it has to be set between construction and
        /// showing the form.
        /// </summary>
        internal ActualizaEstadosVentaSeleccion Negocio { get; set; }
        /// <summary>
        /// Pen colour for the bar that Evento_Barra_Separacion paints on the split container.
        /// </summary>
        private Color _oColorBarraSeparacion = Color.DimGray;
        /// <summary>
        /// Built once per form instance; _Mascara_Net is used as the .NET format string for the
        /// stock, cajas and unidades columns, and the weight mask for peso.
        /// </summary>
        private ewMascara _oMascaraUnidades = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_unidades));
        private ewMascara _oMascaraPeso = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_mascarapeso));
        /// <summary>
        /// Read and converted once, when the form is constructed. These flags decide whether the
        /// Talla/Color, cajas and peso columns are visible, so later changes to the global
        /// variables are not seen by an open form.
        /// </summary>
        private bool _TrabajaConTyC = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
        private bool _TrabajaConPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Peso"));
        private bool _TrabajaConCajas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Cajas"));
        #endregion

        #region PUBLICO

        public frmActualizacionEstadosManual()
        {
            InitializeComponent();
        }
        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            // Hooks the split container's paint so the bar is redrawn on every repaint.
            splitBase.Paint += new PaintEventHandler(Evento_Barra_Separacion);
            base._MostrarAccesoFavoritos = false;
            base._MostrarCrearAccesoDirecto = false;
            base._MostrarGestionAccesos = false;
            base.MaximizeBox = true;
            txtAlmacenCmb._Mostrar_Mante = false;

            // The warehouse combo is set up first because ConfigurarGrids binds the lower grid to
            // the combo's current code.
            ConfigurarComboAlmacenes();
            ConfigurarGrids();
            ConfigurarBotones();
        }
        private void ConfigurarBotones()
        {
            btNavegarPedido1._TipoDocumentoGeneral = eTipoDocumentoGeneral.Ventas;
            btNavegarPedido1._Click_Before += EventoNavegarPedido__Click_Before;

            btManteArticulos1.FlatStyle = FlatStyle.Standard;
            btManteArticulos1._PropiedadesDeEstilos._AplicarEstilos = true;
            this.btManteArticulos1.Image = null;
            btManteArticulos1._Click_Before += EventoManteArticulos__Click_Before;
        }
        private void ConfigurarGrids()
        {
            // Leaves both grids unbound when the business object has no article groups. Past this
            // check the code reads Negocio directly and takes its first item.
            if (this.Negocio != null)
            {
                if (this.Negocio._Items == null ||
                    this.Negocio._Items.Count == 0)
                {
                    return;
                }
            }

            gridCabecera.DataSource = this.Negocio._Items;
            gridCabecera.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            gridCabecera.AllowUserToAddRows = false;
            gridCabecera.ReadOnly = true;
            gridCabecera.MultiSelect = false;
            if (gridCabecera.Columns.Contains("Articulo"))
            {
                gridCabecera.Columns["Articulo"].HeaderText = "Artículo";
            }
            if (gridCabecera.Columns.Contains("Nombre"))
            {
                gridCabecera.Columns["Nombre"].HeaderText = "Nombre artículo";
                gridCabecera.Columns["Nombre"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                gridCabecera.Columns["Nombre"].MinimumWidth = 150;
            }
            // Each warehouse key becomes a column named with that code. For example, key 01 gives
            // column 01 headed "Stock 01", whose tooltip adds the dictionary's value for that key.
            foreach (var codigoAlmacen in this.Negocio.GetAlmacenes().Keys)
            {
                // Add copies only the column reference into the grid, so the grid owns the column
                // from then on and it is not disposed here.
                var ndvCol = new DataGridViewNumericUpDownColumn();
                {

                    ndvCol.Name = codigoAlmacen;
                    ndvCol.HeaderText = "Stock " + codigoAlmacen;
                    ndvCol.ValueType = typeof(decimal);
                    ndvCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    ndvCol.DefaultCellStyle.Format = _oMascaraUnidades._Mascara_Net;
                    ndvCol.ToolTipText = "Stock del almacén "+ codigoAlmacen +" - "+ this.Negocio.GetAlmacenes()[codigoAlmacen] +" ";
                    gridCabecera.Columns.Add(ndvCol);
                }
                // The added column is not part of the bound data, so its cells are filled here row
                // by row from each group's original stock for that warehouse. Nothing in this form
                // fills them again later.
                foreach (DataGridViewRow row in gridCabecera.Rows)
                {
                    row.Cells[codigoAlmacen].Value = ((GrupoDeLineasPorArticulo)row.DataBoundItem).GetStockOriginal(codigoAlmacen);
                }
            }

            if (gridCabecera.Rows.Count > 0)
            {
                // Selecting row 0 matches the First() item used below to bind the lower grid.
                gridCabecera.Rows[0].Selected = true;
            }
            if (gridCabecera.Columns.Contains("Talla"))
            {
                gridCabecera.Columns["Talla"].Visible = _TrabajaConTyC;
            }
            if (gridCabecera.Columns.Contains("Color"))
            {
                gridCabecera.Columns["Color"].Visible = _TrabajaConTyC;
            }

            // The lower grid starts with the first article's lines for the warehouse currently in
            // the combo.
            gridDetalle.DataSource = Negocio._Items.First().GetItemsByAlmacen(txtAlmacenCmb._Codigo);
            gridDetalle.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            gridDetalle.AllowUserToAddRows = false;
            gridDetalle.MultiSelect = false;
            gridDetalle.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            // Every column starts read-only and only Seleccionar is reopened below, so the
            // checkbox is the only editable cell.
            foreach (DataGridViewColumn col in gridDetalle.Columns)
            {
                col.ReadOnly = true;
            }
            if (gridDetalle.Columns.Contains("Seleccionar"))
            {
                gridDetalle.Columns["Seleccionar"].HeaderText = "Sel.";
                gridDetalle.Columns["Seleccionar"].ReadOnly = false;
                // Frozen keeps the checkbox column in view when the other columns scroll
                // horizontally.
                gridDetalle.Columns["Seleccionar"].Frozen = true;
            }
            if (gridDetalle.Columns.Contains("Almacen"))
            {
                gridDetalle.Columns["Almacen"].HeaderText = "Almacén";
            }
            if (gridDetalle.Columns.Contains("NuevoEstado"))
            {
                gridDetalle.Columns["NuevoEstado"].HeaderText = "Nuevo estado";
            }
            if (gridDetalle.Columns.Contains("Accion"))
            {
                gridDetalle.Columns["Accion"].HeaderText = "Acción a realizar";
                gridDetalle.Columns["Accion"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                gridDetalle.Columns["Accion"].MinimumWidth = 150;
            }
            if (gridDetalle.Columns.Contains("cajas"))
            {
                gridDetalle.Columns["cajas"].DefaultCellStyle.Format = _oMascaraUnidades._Mascara_Net;
                gridDetalle.Columns["cajas"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                gridDetalle.Columns["cajas"].Visible = _TrabajaConCajas;
            }
            if (gridDetalle.Columns.Contains("unidades"))
            {
                gridDetalle.Columns["unidades"].DefaultCellStyle.Format = _oMascaraUnidades._Mascara_Net;
                gridDetalle.Columns["unidades"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }
            if (gridDetalle.Columns.Contains("stock"))
            {
                gridDetalle.Columns["stock"].DefaultCellStyle.Format = _oMascaraUnidades._Mascara_Net;
                gridDetalle.Columns["stock"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }
            if (gridDetalle.Columns.Contains("peso"))
            {
                gridDetalle.Columns["peso"].DefaultCellStyle.Format = _oMascaraPeso._Mascara_Net;
                gridDetalle.Columns["peso"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                gridDetalle.Columns["peso"].Visible = _TrabajaConPeso;
            }

            if (gridDetalle.Rows.Count > 0)
            {
                gridDetalle.Rows[0].Selected = true;
            }

            // Handlers are attached only after both grids are bound and row 0 is selected, so that
            // setup does not run the detail refresh or the mark-all logic.
            gridCabecera.SelectionChanged += GridCabecera_SelectionChanged;

            UtilizarEventoDeMarcarTodo(eventoActivo: true);

            gridDetalle.CellContentClick += GridDetalle_CellContentClick;
            gridDetalle.CellContentDoubleClick += GridDetalle_CellContentDoubleClick;

            // Each recalculation by the business object repaints the lower grid through
            // Negocio_CalculoRealizado.
            this.Negocio.CalculoRealizado += Negocio_CalculoRealizado;
        }
        /// <summary>
        /// Attaches or detaches the mark-all handler. Calls must alternate; two consecutive true
        /// calls would attach it twice and run the marking twice per change.
        /// </summary>
        private void UtilizarEventoDeMarcarTodo(bool eventoActivo)
        {
            if (eventoActivo)
            {
                chkMarcarDesmarcar.CheckedChanged += EventoMarcarDesmarcar_CheckedChanged;
            }
            else
            {
                chkMarcarDesmarcar.CheckedChanged -= EventoMarcarDesmarcar_CheckedChanged;
            }
        }
        /// <summary>
        /// Clicks on the header row (index -1) are ignored; other double-clicks reuse the
        /// single-click logic, so a quick second click on a checkbox is also committed.
        /// </summary>
        private void GridDetalle_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1)
            {
                return;
            }

            GridDetalle_CellContentClick(sender, e);
        }
        private void GridDetalle_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1 || gridDetalle.Rows[e.RowIndex] == null)
            {
                return;
            }

            // The column name is trimmed and lowercased before comparing. A checkbox cell keeps
            // its new value as a pending edit until it is committed; EndEdit pushes it to the
            // bound line at once instead of waiting for the user to leave the cell.
            if (gridDetalle.Columns[e.ColumnIndex].Name.Trim().ToLower() == "seleccionar")
            {
                gridDetalle.EndEdit();
            }
        }
        private void Negocio_CalculoRealizado(object sender, EventArgs e)
        {
            // A pending edit is committed first so the refresh does not leave an edited cell
            // showing its own value over the recalculated data.
            if (this.gridDetalle.IsCurrentCellInEditMode)
            {
                this.gridDetalle.CommitEdit(DataGridViewDataErrorContexts.Commit);
                this.gridDetalle.EndEdit();
            }
            this.gridDetalle.Refresh();
        }
        private void ConfigurarComboAlmacenes()
        {
            txtAlmacenCmb._Valor_Vacio = false;
            txtAlmacenCmb._PrimeraVez = true;
            txtAlmacenCmb._Refresh();

            // The company's default warehouse is applied only when it is not blank; otherwise the
            // combo keeps whatever _Refresh left in it.
            var codigoAlmacenPorDefecto = EW_GLOBAL._Empresa._AlmacenPorDefecto;
            if (!string.IsNullOrWhiteSpace(codigoAlmacenPorDefecto))
            {
                txtAlmacenCmb._Codigo = codigoAlmacenPorDefecto;
            }

            // Subscribed after the initial code is set, so that assignment does not trigger a
            // detail rebind.
            txtAlmacenCmb._Codigo_Cambiado += EventoTxtAlmacenCmb__Codigo_Cambiado;
        }
        private void EventoTxtAlmacenCmb__Codigo_Cambiado()
        {
            GridDetalleActualizar(GetCurrentCabeceraItem());
        }
        /// <summary>
        /// Returns null when there is no current row or its bound item is not an article group.
        /// </summary>
        private GrupoDeLineasPorArticulo GetCurrentCabeceraItem()
        {
            if (gridCabecera.CurrentRow == null)
            {
                return null;
            }

            return gridCabecera.CurrentRow.DataBoundItem as GrupoDeLineasPorArticulo;
        }
        private void GridCabecera_SelectionChanged(object sender, EventArgs e)
        {
            // A null sender takes the else branch and clears the lower grid through
            // GridDetalleActualizar(null).
            if (sender != null && gridCabecera.CurrentRow.Index >= 0)
            {
                GridDetalleActualizar(GetCurrentCabeceraItem());
            }
            else
            {
                GridDetalleActualizar(null);
            }
        }
        private void GridDetalleActualizar(GrupoDeLineasPorArticulo grupo)
        {
            if (grupo != null)
            {
                // Rebinds the lower grid to the group's lines for the warehouse currently in the
                // combo.
                var items = grupo.GetItemsByAlmacen(txtAlmacenCmb._Codigo);
                gridDetalle.DataSource = items;

                // Brings the checkbox in line with the lines. With 3 of 3 lines selected it
                // becomes checked, with 0 of 3 it becomes unchecked, and with 2 of 3 it is left as
                // it was. An empty list satisfies All, so it counts as all selected.
                if (items.All(linea => linea.Seleccionar))
                {
                    if (!chkMarcarDesmarcar.Checked)
                    {
                        ModificarEstadoCheckboxMarcadoA(nuevoEstado: true);
                    }
                }
                else if (items.All(linea => !linea.Seleccionar))
                {
                    if (chkMarcarDesmarcar.Checked)
                    {
                        ModificarEstadoCheckboxMarcadoA(nuevoEstado: false);
                    }
                }

            }
            else
            {
                // With no group there is nothing to show, so the grid rows are cleared.
                gridDetalle.Rows.Clear();
            }
        }
        private void ModificarEstadoCheckboxMarcadoA(bool nuevoEstado)
        {
            // The handler is detached while Checked changes, so updating the display does not also
            // mark or unmark every line.
            UtilizarEventoDeMarcarTodo(eventoActivo: false);
            chkMarcarDesmarcar.Checked = nuevoEstado;
            UtilizarEventoDeMarcarTodo(eventoActivo: true);
        }

        /// <summary>
        /// Hands back the business object's table of selected lines unchanged.
        /// </summary>
        public DataTable GetSeleccionados()
        {
            return Negocio.GetSeleccionados();
        }

        #endregion
        #region PRIVADO

        private void Evento_Barra_Separacion(object sender, PaintEventArgs e)
        {
            SplitContainer split = sender as SplitContainer;
            if (split != null)
            {
                // Draws a 30-pixel-wide line at half the container's width, from y=5 down to
                // height-10. With the designer size 980×567 that is x=490, from 5 to 557.
                Pen pincel = new Pen(_oColorBarraSeparacion, 30f);
                int x = 5;
                int yInicio = split.Height - 10;
                int x2 = split.Width / 2;

                e.Graphics.DrawLine(pincel, x2, x, x2, yInicio);
            }
        }
        private void EventoMarcarDesmarcar_CheckedChanged(object sender, EventArgs e)
        {
            // Acts only when the lower grid is bound, has a Seleccionar column and has at least
            // one row.
            if (gridDetalle.DataSource != null && gridDetalle.Columns.Contains("Seleccionar") && gridDetalle.Rows.Count > 0)
            {
                var itemCabecera = gridCabecera.CurrentRow.DataBoundItem as GrupoDeLineasPorArticulo;
                if (itemCabecera != null)
                {
                    GrupoDeLineasPorArticuloItem itemDetalle = null;
                    // Both a current row at index 0 and no current row fall back to Rows[0]. The
                    // chosen line's Almacen tells MarcarDesmarcar which warehouse's lines of the
                    // article to set.
                    if (gridDetalle.CurrentRow != null && gridDetalle.CurrentRow.Index > 0)
                    {
                        itemDetalle = gridDetalle.CurrentRow.DataBoundItem as GrupoDeLineasPorArticuloItem;
                    }
                    else
                    {
                        itemDetalle = gridDetalle.Rows[0].DataBoundItem as GrupoDeLineasPorArticuloItem;
                    }
                    itemCabecera.MarcarDesmarcar(chkMarcarDesmarcar.Checked, itemDetalle.Almacen);
                    // Repaints so the checkboxes show the values changed in the bound items.
                    this.gridDetalle.Refresh();
                }
            }           
        }

        private void EventoManteArticulos__Click_Before(ref bool tlOk)
        {
            // The article code comes from the current upper row, or from row 0 when there is none.
            if (gridCabecera != null && gridCabecera.Rows.Count > 0)
            {
                GrupoDeLineasPorArticulo itemGrid = null;
                if (gridCabecera.CurrentRow != null)
                {
                    itemGrid = gridCabecera.CurrentRow.DataBoundItem as GrupoDeLineasPorArticulo;
                }
                else
                {
                    itemGrid = gridCabecera.Rows[0].DataBoundItem as GrupoDeLineasPorArticulo;
                }
                btManteArticulos1._Codigo = itemGrid.Articulo;
            }
            else
            {
                // With an empty upper grid, tlOk is cleared so the caller of this handler gets a
                // negative result, and an error box is shown.
                tlOk = false;
                base._MessageBox("No hay pedido seleccionado",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1,
                    DialogResult.None);
            }
        }
        private void EventoNavegarPedido__Click_Before(object sender, ref bool tlOk)
        {
            if (gridDetalle != null && gridDetalle.Rows.Count > 0)
            {
                GrupoDeLineasPorArticuloItem itemGrid = null;
                // Uses the current detail line, or row 0 when the current index is 0 or missing,
                // and copies its Empresa, Documento and Serie into the button.
                if (gridDetalle.CurrentRow != null && gridDetalle.CurrentRow.Index > 0)
                {
                    itemGrid = gridDetalle.CurrentRow.DataBoundItem as GrupoDeLineasPorArticuloItem;
                }
                else
                {
                    itemGrid = gridDetalle.Rows[0].DataBoundItem as GrupoDeLineasPorArticuloItem;
                }
                btNavegarPedido1._Empresa = itemGrid.Empresa;
                btNavegarPedido1._Numero = itemGrid.Documento;
                btNavegarPedido1._Letra = itemGrid.Serie;
            }
            else
            {
                // With no detail rows, tlOk is cleared and the same error box is shown.
                tlOk = false;
                base._MessageBox("No hay pedido seleccionado",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1,
                    DialogResult.None);
            }
        }
        #endregion
        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Disposes the designer component container, when one exists, before handing over to the
        /// base form's dispose.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmActualizacionEstadosManual));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitBase = new brinoria.objetos.ewsplitcontainer();
            this.ewtblCabecera = new brinoria.objetos.ewtablelayoutpanel();
            this.gridCabecera = new brinoria.objetos.ewgrid();
            this.tituloCabecera = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewtblDetalle = new brinoria.objetos.ewtablelayoutpanel();
            this.gridDetalle = new brinoria.objetos.ewgrid();
            this.panelMarcarDesmarcar = new brinoria.objetos.ewpanel();
            this.chkMarcarDesmarcar = new brinoria.objetos.ewcheckbox();
            this.panelAlmacen = new brinoria.objetos.ewpanel();
            this.txtAlmacenCmb = new brinoria.txtbox.UserControls.txtAlmacen();
            this.lblAlmacen = new brinoria.objetos.ewlabel();
            this.tituloDetalle = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.PanelBotonesForm = new brinoria.objetos.ewpanel();
            this.btNavegarPedido1 = new brinoria.botones.Clases.btNavegarPedido();
            this.btManteArticulos1 = new brinoria.botones.btManteArticulos();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitBase)).BeginInit();
            this.splitBase.Panel1.SuspendLayout();
            this.splitBase.Panel2.SuspendLayout();
            this.splitBase.SuspendLayout();
            this.ewtblCabecera.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridCabecera)).BeginInit();
            this.tituloCabecera.SuspendLayout();
            this.ewtblDetalle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDetalle)).BeginInit();
            this.panelMarcarDesmarcar.SuspendLayout();
            this.panelAlmacen.SuspendLayout();
            this.tituloDetalle.SuspendLayout();
            this.PanelBotonesForm.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(872, 596);
            // 
            // btSalir1
            // 
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(182, 220);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(747, 596);
            // 
            // splitBase
            // 
            this.splitBase.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitBase.Location = new System.Drawing.Point(12, 12);
            this.splitBase.MinimumSize = new System.Drawing.Size(980, 567);
            this.splitBase.Name = "splitBase";
            this.splitBase.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitBase.Panel1
            // 
            this.splitBase.Panel1.Controls.Add(this.ewtblCabecera);
            this.splitBase.Panel1MinSize = 100;
            // 
            // splitBase.Panel2
            // 
            this.splitBase.Panel2.Controls.Add(this.ewtblDetalle);
            this.splitBase.Panel2MinSize = 100;
            this.splitBase.Size = new System.Drawing.Size(980, 567);
            this.splitBase.SplitterDistance = 283;
            this.splitBase.SplitterWidth = 5;
            this.splitBase.TabIndex = 4;
            // 
            // ewtblCabecera
            // 
            this.ewtblCabecera.ColumnCount = 1;
            this.ewtblCabecera.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtblCabecera.Controls.Add(this.gridCabecera, 0, 1);
            this.ewtblCabecera.Controls.Add(this.tituloCabecera, 0, 0);
            this.ewtblCabecera.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtblCabecera.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtblCabecera.Location = new System.Drawing.Point(0, 0);
            this.ewtblCabecera.Name = "ewtblCabecera";
            this.ewtblCabecera.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.ewtblCabecera.RowCount = 2;
            this.ewtblCabecera.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtblCabecera.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtblCabecera.Size = new System.Drawing.Size(980, 283);
            this.ewtblCabecera.TabIndex = 5;
            // 
            // gridCabecera
            // 
            this.gridCabecera._BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridCabecera.BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridCabecera.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridCabecera.DefaultCellStyle = dataGridViewCellStyle1;
            this.gridCabecera.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridCabecera.EnableHeadersVisualStyles = false;
            this.gridCabecera.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.gridCabecera.Location = new System.Drawing.Point(3, 25);
            this.gridCabecera.Name = "gridCabecera";
            this.gridCabecera.RowHeadersVisible = false;
            this.gridCabecera.Size = new System.Drawing.Size(974, 250);
            this.gridCabecera.TabIndex = 7;
            // 
            // tituloCabecera
            // 
            this.tituloCabecera._Panel.AllowDrop = true;
            this.tituloCabecera._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tituloCabecera._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tituloCabecera._Panel.Location = new System.Drawing.Point(0, 0);
            this.tituloCabecera._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.tituloCabecera._Panel.Name = "_Panel";
            this.tituloCabecera._Panel.Size = new System.Drawing.Size(980, 22);
            this.tituloCabecera._Panel.TabIndex = 1;
            this.tituloCabecera.AllowDrop = true;
            this.tituloCabecera.BackColor = System.Drawing.SystemColors.Control;
            this.tituloCabecera.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tituloCabecera.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.tituloCabecera.Location = new System.Drawing.Point(0, 0);
            this.tituloCabecera.Margin = new System.Windows.Forms.Padding(0);
            this.tituloCabecera.Name = "tituloCabecera";
            this.tituloCabecera.Size = new System.Drawing.Size(980, 22);
            this.tituloCabecera.TabIndex = 5;
            this.tituloCabecera._Titulo = "Stock por almacén de artículos incluidos en pedidos";
            // 
            // ewtblDetalle
            // 
            this.ewtblDetalle.ColumnCount = 1;
            this.ewtblDetalle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtblDetalle.Controls.Add(this.gridDetalle, 0, 2);
            this.ewtblDetalle.Controls.Add(this.panelMarcarDesmarcar, 0, 3);
            this.ewtblDetalle.Controls.Add(this.panelAlmacen, 0, 1);
            this.ewtblDetalle.Controls.Add(this.tituloDetalle, 0, 0);
            this.ewtblDetalle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtblDetalle.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtblDetalle.Location = new System.Drawing.Point(0, 0);
            this.ewtblDetalle.Name = "ewtblDetalle";
            this.ewtblDetalle.RowCount = 4;
            this.ewtblDetalle.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtblDetalle.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtblDetalle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtblDetalle.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtblDetalle.Size = new System.Drawing.Size(980, 279);
            this.ewtblDetalle.TabIndex = 6;
            // 
            // gridDetalle
            // 
            this.gridDetalle._BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridDetalle.BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridDetalle.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridDetalle.DefaultCellStyle = dataGridViewCellStyle2;
            this.gridDetalle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDetalle.EnableHeadersVisualStyles = false;
            this.gridDetalle.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.gridDetalle.Location = new System.Drawing.Point(3, 66);
            this.gridDetalle.Name = "gridDetalle";
            this.gridDetalle.RowHeadersVisible = false;
            this.gridDetalle.Size = new System.Drawing.Size(974, 169);
            this.gridDetalle.TabIndex = 11;
            // 
            // panelMarcarDesmarcar
            // 
            this.panelMarcarDesmarcar.Controls.Add(this.chkMarcarDesmarcar);
            this.panelMarcarDesmarcar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMarcarDesmarcar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelMarcarDesmarcar.Location = new System.Drawing.Point(3, 241);
            this.panelMarcarDesmarcar.Name = "panelMarcarDesmarcar";
            this.panelMarcarDesmarcar.Size = new System.Drawing.Size(974, 35);
            this.panelMarcarDesmarcar.TabIndex = 11;
            // 
            // chkMarcarDesmarcar
            // 
            this.chkMarcarDesmarcar._GuardarEnSettings = false;
            this.chkMarcarDesmarcar._OpcionConfiguracion = "";
            this.chkMarcarDesmarcar.AutoSize = true;
            this.chkMarcarDesmarcar.Checked = true;
            this.chkMarcarDesmarcar.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMarcarDesmarcar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chkMarcarDesmarcar.Location = new System.Drawing.Point(3, 7);
            this.chkMarcarDesmarcar.Name = "chkMarcarDesmarcar";
            this.chkMarcarDesmarcar.Size = new System.Drawing.Size(172, 21);
            this.chkMarcarDesmarcar.TabIndex = 11;
            this.chkMarcarDesmarcar.Text = "Marcar/desmarcar todo ";
            this.chkMarcarDesmarcar.UseVisualStyleBackColor = true;
            // 
            // panelAlmacen
            // 
            this.panelAlmacen.Controls.Add(this.txtAlmacenCmb);
            this.panelAlmacen.Controls.Add(this.lblAlmacen);
            this.panelAlmacen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelAlmacen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelAlmacen.Location = new System.Drawing.Point(3, 25);
            this.panelAlmacen.Name = "panelAlmacen";
            this.panelAlmacen.Size = new System.Drawing.Size(974, 35);
            this.panelAlmacen.TabIndex = 12;
            // 
            // txtAlmacenCmb
            // 
            this.txtAlmacenCmb._Alto_Despleg_Combo = 106;
            this.txtAlmacenCmb._Ancho_Despleg_Combo = 291;
            this.txtAlmacenCmb._AnchoCombo = 0;
            this.txtAlmacenCmb._Autoload_Mante_FirstValue = false;
            this.txtAlmacenCmb._CaracterAncho = ' ';
            this.txtAlmacenCmb._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtAlmacenCmb._Delegacion = "";
            this.txtAlmacenCmb._Documento = null;
            this.txtAlmacenCmb._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtAlmacenCmb._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtAlmacenCmb._ListaTodosCodigos")));
            this.txtAlmacenCmb._Mostrar_Mensaje = true;
            this.txtAlmacenCmb._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtAlmacenCmb.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtAlmacenCmb.Location = new System.Drawing.Point(68, 6);
            this.txtAlmacenCmb.Margin = new System.Windows.Forms.Padding(2);
            this.txtAlmacenCmb.Name = "txtAlmacenCmb";
            this.txtAlmacenCmb.Size = new System.Drawing.Size(318, 25);
            this.txtAlmacenCmb.TabIndex = 12;
            // 
            // lblAlmacen
            // 
            this.lblAlmacen.AutoSize = true;
            this.lblAlmacen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblAlmacen.Location = new System.Drawing.Point(3, 9);
            this.lblAlmacen.Name = "lblAlmacen";
            this.lblAlmacen.Size = new System.Drawing.Size(60, 17);
            this.lblAlmacen.TabIndex = 11;
            this.lblAlmacen.Text = "Almacén:";
            // 
            // tituloDetalle
            // 
            this.tituloDetalle._Panel.Location = new System.Drawing.Point(0, 0);
            this.tituloDetalle._Panel.Name = "_Panel";
            this.tituloDetalle._Panel.Size = new System.Drawing.Size(200, 184);
            this.tituloDetalle._Panel.TabIndex = 1;
            this.tituloDetalle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tituloDetalle.AllowDrop = true;
            this.tituloDetalle.BackColor = System.Drawing.SystemColors.Control;
            this.tituloDetalle.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.tituloDetalle.Location = new System.Drawing.Point(0, 0);
            this.tituloDetalle.Margin = new System.Windows.Forms.Padding(0);
            this.tituloDetalle.Name = "tituloDetalle";
            this.tituloDetalle.Size = new System.Drawing.Size(980, 22);
            this.tituloDetalle.TabIndex = 6;
            this.tituloDetalle._Titulo = "Líneas de detalle de los pedidos";
            // 
            // PanelBotonesForm
            // 
            this.PanelBotonesForm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.PanelBotonesForm.Controls.Add(this.btNavegarPedido1);
            this.PanelBotonesForm.Controls.Add(this.btManteArticulos1);
            this.PanelBotonesForm.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.PanelBotonesForm.Location = new System.Drawing.Point(12, 585);
            this.PanelBotonesForm.Name = "PanelBotonesForm";
            this.PanelBotonesForm.Size = new System.Drawing.Size(569, 64);
            this.PanelBotonesForm.TabIndex = 5;
            // 
            // btNavegarPedido1
            // 
            this.btNavegarPedido1._Letra = "  ";
            this.btNavegarPedido1._TipoDocumentoGeneral = brinoria.@global.eTipoDocumentoGeneral.Ventas;
            this.btNavegarPedido1._Tooltip = "";
            this.btNavegarPedido1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btNavegarPedido1.Location = new System.Drawing.Point(135, 10);
            this.btNavegarPedido1.Name = "btNavegarPedido1";
            this.btNavegarPedido1.Size = new System.Drawing.Size(140, 44);
            this.btNavegarPedido1.TabIndex = 1;
            this.btNavegarPedido1.Text = "Ver pedido de venta";
            this.btNavegarPedido1.UseVisualStyleBackColor = true;
            // 
            // btManteArticulos1
            // 
            this.btManteArticulos1._Codigo = "";
            this.btManteArticulos1._Form = "Articulo";
            this.btManteArticulos1._NombreManteNet = "ARTICULO";
            this.btManteArticulos1._Tooltip = "";
            this.btManteArticulos1.FlatAppearance.BorderSize = 0;
            this.btManteArticulos1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btManteArticulos1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btManteArticulos1.Location = new System.Drawing.Point(9, 10);
            this.btManteArticulos1.Name = "btManteArticulos1";
            this.btManteArticulos1.Size = new System.Drawing.Size(120, 44);
            this.btManteArticulos1.TabIndex = 0;
            this.btManteArticulos1.Text = "Ver artículo";
            this.btManteArticulos1.UseVisualStyleBackColor = true;
            this.btManteArticulos1.Image = ((System.Drawing.Image)(resources.GetObject("btManteArticulos1.Image")));
            // 
            // frmActualizacionEstadosManual
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 661);
            this.Controls.Add(this.PanelBotonesForm);
            this.Controls.Add(this.splitBase);
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.MinimumSize = new System.Drawing.Size(1024, 700);
            this.Name = "frmActualizacionEstadosManual";
            this.Text = "Actualización de estados de pedidos de venta";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.splitBase, 0);
            this.Controls.SetChildIndex(this.PanelBotonesForm, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.splitBase.Panel1.ResumeLayout(false);
            this.splitBase.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitBase)).EndInit();
            this.splitBase.ResumeLayout(false);
            this.ewtblCabecera.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridCabecera)).EndInit();
            this.tituloCabecera.ResumeLayout(false);
            this.ewtblDetalle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridDetalle)).EndInit();
            this.panelMarcarDesmarcar.ResumeLayout(false);
            this.panelMarcarDesmarcar.PerformLayout();
            this.panelAlmacen.ResumeLayout(false);
            this.panelAlmacen.PerformLayout();
            this.tituloDetalle.ResumeLayout(false);
            this.PanelBotonesForm.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
