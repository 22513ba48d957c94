/*
 * Shows the offer records held by an ArticulosOfertas object in an editable grid, filtered by a
 * date range, and writes the edits back when the user accepts. The constructor wires the grid
 * events and attaches browse and maintenance buttons to the code columns. OnLoad then builds the
 * columns and runs the refresh handler, which sets the date bounds, calls _Load and binds the
 * offer list through a new BindingSource. Edits, additions and deletions set _HayCambios, and
 * deleted offers wait in _FilasBorradas until the accept button calls _Delete on them and then
 * _Save on the whole object. Every close path goes through ControlCambios, and its llSalir result
 * lets FormClosing pass without asking again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.functions;
using brinoria.objetos.UserControls;
using brinoria.botones;
using brinoria.@global;
using brinoria.txtbox.Clases;
using brinoria.ewbase;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.formul.Forms
{
    /// <summary>
    /// Dialog form that manages offers; the grid, the date filter, the two description boxes and
    /// the change flags below are all kept in step by the event handlers of this class.
    /// </summary>
    public class frmOfertas : FormDialog
    {


        /// <summary>
        /// Holds the loaded offers, and its _Ofertas list is the grid's data source.
        /// _Grid_CellEnter and the row-new handler index that list with grid row numbers, so grid
        /// rows must stay in the same order as the list.
        /// </summary>
        public brinoria.articulo.Clases.ArticulosOfertas _Ofertas;
        /// <summary>
        /// Dirty flag. It is set by any cell value change, row addition or row deletion, and
        /// cleared after a refresh, after a save, or when the user agrees to discard. It decides
        /// whether accept saves and whether closing asks first.
        /// </summary>
        private bool _HayCambios;
        /// <summary>
        /// Offers the user removed from the grid. Only btDocAceptar1_Click deletes them, by calling
        /// _Delete on each one. A refresh clears the list so rows from an earlier load are never
        /// deleted.
        /// </summary>
        List<brinoria.articulo.Clases.ArticulosOfertas.Ofertas> _FilasBorradas = new List<brinoria.articulo.Clases.ArticulosOfertas.Ofertas>();
        /// <summary>
        /// Set by ControlCambios when leaving is allowed. FormClosing returns early while it is
        /// true, so a close that follows an answered prompt does not ask a second time.
        /// </summary>
        private bool llSalir;
        /// <summary>
        /// The article browser serves both the _Articulo and the _Articulore columns.
        /// </summary>
        private btBrowArticulo _btBrowArticulo = new btBrowArticulo();
        /// <summary>
        /// The size and colour browsers have no table of their own; their rows are filled from the
        /// current row's article just before they open.
        /// </summary>
        private btBrowser _btBrowTalla = new btBrowser();
        private btBrowser _btBrowColor = new btBrowser();
        /// <summary>
        /// The tariff browser reads the TARIFAS table of the GESTION database, so it does not
        /// depend on the selected row.
        /// </summary>
        private btBrowser _btBrowTarifa = new btBrowser();
        private btManteArticulos _btManteArticulo = new btManteArticulos();
        private btManteTallas _btManteTalla = new btManteTallas();
        private btManteColores _btManteColor = new btManteColores();
        private btManteTarifas _btManteTarifas = new btManteTarifas();
        /// <summary>
        /// Label for boxes. When both wl_torbetro and wl_cajas are true it is the fixed text "Nº
        /// Agrup."; otherwise it is the trimmed wc_descajas value, read with "Cajas" as the second
        /// argument. It is used in the boxes header and tooltip, and its first letter appears in
        /// the Regalo header.
        /// </summary>
        private string _cDesCajas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas")) ? "Nº Agrup." : Convert.ToString(EW_GLOBAL._GetVariable("wc_descajas", "Cajas")).Trim();
        /// <summary>
        /// Label for units, used in the Desde and Hasta headers and in the Regalo header and
        /// tooltip.
        /// </summary>
        private string _cDesUnidades = Convert.ToString(EW_GLOBAL._GetVariable("wc_desunidades")).Trim();

        private System.ComponentModel.IContainer components;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewpanel ewpanel2;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private brinoria.objetos.ewpanel ewpanel5;
        private brinoria.objetos.UserControls.Mantegrid mantegrid1;
        private brinoria.objetos.ewpanel ewpanel4;
        private brinoria.objetos.ewbutton ewbtRefrescar;
        private brinoria.txtbox.UserControls.txtFechaDesdeHasta txtFechaDesdeHasta1;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel2;
        private brinoria.objetos.ewlabel ewlabel3;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewtextbox ewtextbox2;
        private brinoria.objetos.ewtextbox ewtextbox1;
        private brinoria.objetos.ewpanel ewpanel6;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
        private brinoria.objetos.ewpanel ewpanel7;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo2;

        /// <summary>
        /// Builds the controls first, because every later step uses them. Outside the designer it
        /// then attaches the grid events and browsers and sets the initial date range, but loads no
        /// data; loading waits for OnLoad.
        /// </summary>
        public frmOfertas()
        {
            this.InitializeComponent();

            if (this.DesignMode) return;

            this._Pantalla = "MOFERTAS";

            // A new, empty offers object; it gets its data on the first refresh.
            this._Ofertas = new brinoria.articulo.Clases.ArticulosOfertas();

            ewbtRefrescar.Image = brinoria.images.Properties.Resources.refresh;
            this.ewbtRefrescar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;

            this.FormClosing += new FormClosingEventHandler(frmOfertas_FormClosing);
            // Adding and deleting rows go through these two handlers, so the dirty flag and the
            // deletion queue stay in step with the grid.
            this.mantegrid1._DataSource_Row_Delete_Event += new Mantegrid._DataSource_Row_Delete_Event_Handler(mantegrid1__DataSource_Row_Delete_Event);
            this.mantegrid1._DataSource_Row_New_Event += new Mantegrid._DataSource_Row_New_Event_Handler(mantegrid1__DataSource_Row_New_Event);

            this.mantegrid1._Grid.CellEnter += new DataGridViewCellEventHandler(_Grid_CellEnter);
            this.mantegrid1._Grid.CellValueChanged += new DataGridViewCellEventHandler(_Grid_CellValueChanged);
            // Cell formatting uses a handler shared from ExtensionesGrids, not one defined here.
            this.mantegrid1._Grid.CellFormatting += new DataGridViewCellFormattingEventHandler(ExtensionesGrids.__Grid_CellFormatting);
            // _Row_Ok lets the grid accept or reject a finished row, using
            // mantegrid1__Row_Ok_Event.
            this.mantegrid1._Row_Ok += mantegrid1__Row_Ok_Event;

            // Grid-wide sizing by cell contents; each column later set to Fill overrides it for
            // itself.
            this.mantegrid1._Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;

            // Attaches the article browse button to the _Articulo column through _TeclaF4 and the
            // article maintenance button through _TeclaF5.
            this.mantegrid1._TeclaF4("_Articulo", this._btBrowArticulo);
            this.mantegrid1._TeclaF5("_Articulo", this._btManteArticulo);
            // Empty _Tabla and _DataBase plus an empty _DatatablePersonalizado: the size list is
            // supplied at run time by _btBrowTalla__Click_Before.
            this._btBrowTalla._Campo_Predet = "CODIGO";
            this._btBrowTalla._Campos = "CODIGO,NOMBRE";
            this._btBrowTalla._Clave = "CODIGO";
            this._btBrowTalla._Condicion = "";
            this._btBrowTalla._DataBase = "";
            this._btBrowTalla._Tabla = "";
            this._btBrowTalla._Titulo = "Listado de tallas";
            this._btBrowTalla._Titulos_Campos = "Código, Nombre";
            this._btBrowTalla._DatatablePersonalizado = new DataTable();
            this._btBrowTalla._Click_Before += _btBrowTalla__Click_Before;
            this.mantegrid1._TeclaF4("_Talla", this._btBrowTalla);
            this.mantegrid1._TeclaF5("_Talla", this._btManteTalla);
            // Set up like the size browser; _btBrowColor__Click_Before supplies its rows from the
            // current article's colours.
            this._btBrowColor._Campo_Predet = "CODIGO";
            this._btBrowColor._Campos = "CODIGO,NOMBRE";
            this._btBrowColor._Clave = "CODIGO";
            this._btBrowColor._Condicion = "";
            this._btBrowColor._DataBase = "";
            this._btBrowColor._Tabla = "";
            this._btBrowColor._Titulo = "Listado de colores";
            this._btBrowColor._Titulos_Campos = "Código, Nombre";
            this._btBrowColor._DatatablePersonalizado = new DataTable();
            this._btBrowColor._Click_Before += _btBrowColor__Click_Before;
            this.mantegrid1._TeclaF4("_Color", this._btBrowColor);
            this.mantegrid1._TeclaF5("_Color", this._btManteColor);
            // The gift-article column reuses the article browser but gets no maintenance button.
            this.mantegrid1._TeclaF4("_Articulore", this._btBrowArticulo);
            // The tariff browser is the only one with a fixed table and no _Click_Before handler,
            // so it lists the same tariffs on every row.
            this._btBrowTarifa._Campo_Predet = "CODIGO";
            this._btBrowTarifa._Campos = "CODIGO,NOMBRE";
            this._btBrowTarifa._Clave = "CODIGO";
            this._btBrowTarifa._Condicion = "";
            this._btBrowTarifa._DataBase = "GESTION";
            this._btBrowTarifa._Tabla = "TARIFAS";
            this._btBrowTarifa._Titulo = "Listado de tarifas";
            this._btBrowTarifa._Titulos_Campos = "Código, Nombre";
            this.mantegrid1._TeclaF4("_Tarifa", this._btBrowTarifa);
            this.mantegrid1._TeclaF5("_Tarifa", this._btManteTarifas);

            // With read-only access the refresh button and both date fields stay usable, so the
            // user can still reload another range.
            if (this._NivelAcceso == _TiposAccesosPantalla.SoloLectura)
            {
                ewbtRefrescar.Enabled = true;
                this.txtFechaDesdeHasta1._oFiltroDesde._ReadOnly = false;
                this.txtFechaDesdeHasta1._oFiltroHasta._ReadOnly = false;
            }
           
            // The starting range comes from the wd_periodoini and wd_periodofin variables, written
            // as dd/MM/yyyy. It replaces the designer values of _Desde and _Hasta.
            this.txtFechaDesdeHasta1._Desde = Convert.ToDateTime(brinoria.@global.EW_GLOBAL._GetVariable("wd_periodoini")).ToString("dd/MM/yyyy");
            this.txtFechaDesdeHasta1._Hasta = Convert.ToDateTime(brinoria.@global.EW_GLOBAL._GetVariable("wd_periodofin")).ToString("dd/MM/yyyy");
            this.txtFechaDesdeHasta1._MostrarCheckTodos = false;
            this.txtFechaDesdeHasta1._MostrarBotonLista = false;

        }

        /// <summary>
        /// Before the colour browser opens, takes the row of the first selected cell and builds an
        /// Articulo from that row's _Articulo code. It hands the article's _Colores table to the
        /// browser after dropping its "rgb" column, so only the remaining columns are listed.
        /// </summary>
        private void _btBrowColor__Click_Before(ref bool tlOk)
        {
            DataTable _dtTable = new DataTable();
            int _Index = mantegrid1._Grid.SelectedCells[0].RowIndex;
            _dtTable = new brinoria.articulo.Articulo(mantegrid1._Grid.Rows[_Index].Cells["_Articulo"].Value.ToString(), "", "")._Colores();
            _dtTable.Columns.Remove("rgb");
            _btBrowColor._DatatablePersonalizado = _dtTable;
        }

        /// <summary>
        /// Same as the colour case, but hands over the article's _Tallas table unchanged.
        /// </summary>
        private void _btBrowTalla__Click_Before(ref bool tlOk)
        {
            int _Index = mantegrid1._Grid.SelectedCells[0].RowIndex;
            brinoria.articulo.Articulo _Articulo = new brinoria.articulo.Articulo(mantegrid1._Grid.Rows[_Index].Cells["_Articulo"].Value.ToString(), "", "");
            _btBrowTalla._DatatablePersonalizado = _Articulo._Tallas();
        }

        /// <summary>
        /// Lets the close go ahead if leaving was already approved or another handler has cancelled
        /// it. Otherwise ControlCambios decides, and a false result (the user chose to keep the
        /// changes) cancels the close.
        /// </summary>
        private void frmOfertas_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (llSalir || e.Cancel) return;
           
            if (this.ControlCambios()) return;
            e.Cancel = true;
           
        }

        /// <summary>
        /// The order matters: columns must exist before data is bound, since AutoGenerateColumns is
        /// turned off. The refresh handler is called directly with a null sender to do the first
        /// load.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.Form_Configurar_Grid();
            ewbtRefrescar_Click(null, e);
            ewtextbox1.ReadOnly = true;
            ewtextbox2.ReadOnly = true; 
        }

        /// <summary>
        /// Any value change in any cell counts as a change to be saved.
        /// </summary>
        private void _Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            _HayCambios = true;
        }

        /// <summary>
        /// Clears both description boxes, then fills in the names of the row's article and gift
        /// article by building an Articulo for each non-blank code and reading its "nombre" field.
        /// e.RowIndex is used directly as an index into _Ofertas._Ofertas.
        /// </summary>
        private void _Grid_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            int rowIndex = e.RowIndex;
            brinoria.articulo.Articulo _Articulo = null;
            ewtextbox1.Text = string.Empty;
            ewtextbox2.Text = string.Empty;
            if ( !string.IsNullOrWhiteSpace(_Ofertas._Ofertas[rowIndex]._Articulo.ToString()) )
            {
                _Articulo = new brinoria.articulo.Articulo(_Ofertas._Ofertas[rowIndex]._Articulo.ToString(), "", "");
                ewtextbox1.Text = _Articulo._Campo("nombre").ToString();
            }

            if ( !string.IsNullOrWhiteSpace(_Ofertas._Ofertas[rowIndex]._Articulore.ToString()) )
            {
                _Articulo = new brinoria.articulo.Articulo(_Ofertas._Ofertas[rowIndex]._Articulore.ToString(), "", "");
                ewtextbox2.Text = _Articulo._Campo("nombre").ToString();
            }

        }

        /// <summary>
        /// Accepts a finished row only when its bound offer has a non-blank article code. A null
        /// row or a row with no bound item returns without touching tlOk.
        /// </summary>
        private void mantegrid1__Row_Ok_Event(DataGridViewRow tdgvRowLastInsert, ref bool tlOk)
        {
            if (tdgvRowLastInsert == null) return;
            if (tdgvRowLastInsert.DataBoundItem == null) return;
            brinoria.articulo.Clases.ArticulosOfertas.Ofertas _Oferta = (brinoria.articulo.Clases.ArticulosOfertas.Ofertas)tdgvRowLastInsert.DataBoundItem;

            tlOk = !string.IsNullOrWhiteSpace(_Oferta._Articulo);
        }

        /// <summary>
        /// AddNew on the BindingSource appends a new offer to _Ofertas._Ofertas, because that list
        /// is its data source. The new item is therefore the last one, at Count - 1, and it gets
        /// _Load(_Ofertas) and then a line number.
        /// </summary>
        void mantegrid1__DataSource_Row_New_Event(int tnInsertLinea)
        {
            _HayCambios = true;
            ((BindingSource) this.mantegrid1._Grid.DataSource).AddNew();
            _Ofertas._Ofertas[this._Ofertas._Ofertas.Count - 1]._Load(_Ofertas);
            // The line number is one past the highest line already in use, so with lines 1, 2 and
            // 4 present the new line gets 5.
            int _MaxLinea = 0;
            // The loop also visits the item just added, so the maximum includes whatever _Linea it
            // has after _Load.
            foreach (brinoria.articulo.Clases.ArticulosOfertas.Ofertas _Of in _Ofertas._Ofertas)
            {
                if (Convert.ToInt32(_Of._Linea) > _MaxLinea) _MaxLinea = Convert.ToInt32(_Of._Linea);
            }
            _Ofertas._Ofertas[this._Ofertas._Ofertas.Count - 1]._Linea = _MaxLinea + 1;
            this.mantegrid1.Refresh();
        }

        /// <summary>
        /// Queues the bound offer before removing its row, so the database delete waits until
        /// accept. Removing a row from a bound grid goes through the BindingSource, so the offer
        /// also leaves the list that _Save later writes.
        /// </summary>
        void mantegrid1__DataSource_Row_Delete_Event(DataGridViewRow trRowDelete)
        {
            _HayCambios = true;
            _FilasBorradas.Add((brinoria.articulo.Clases.ArticulosOfertas.Ofertas)trRowDelete.DataBoundItem);
            this.mantegrid1._Grid.Rows.Remove(trRowDelete);
            this.mantegrid1.Refresh();
        }

        /// <summary>
        /// Sets the offer date bounds from the filter and reloads. While _Todos is false, each
        /// bound works the same way: a non-blank value other than "01/01/0001" (the minimum date in
        /// dd/MM/yyyy) is parsed into _FechaMin or _FechaMax. Otherwise the filter box is filled
        /// back from the current bound, and only in that case the bound itself stays unchanged for
        /// this load.
        /// </summary>
        private void ewbtRefrescar_Click(object sender, EventArgs e)
        {

            if (!txtFechaDesdeHasta1._Todos)
            {
                if (!string.IsNullOrWhiteSpace(txtFechaDesdeHasta1._oFiltroDesde._Codigo) && txtFechaDesdeHasta1._oFiltroDesde._Codigo != "01/01/0001")
                {
                    _Ofertas._FechaMin = Convert.ToDateTime(txtFechaDesdeHasta1._oFiltroDesde._Codigo);
                }
                else if (!string.IsNullOrWhiteSpace(_Ofertas._FechaMin.ToString()))
                {
                    // Example: with Desde left blank and _FechaMin already holding the first of
                    // March, the box shows that date and the load still uses it.
                    txtFechaDesdeHasta1._oFiltroDesde._Codigo = _Ofertas._FechaMin.ToString("dd/MM/yyyy");
                }
                else
                {
                    // Only the box gets the first of January of the current year here; _FechaMin
                    // is not assigned in this branch.
                    txtFechaDesdeHasta1._oFiltroDesde._Codigo = "01/01/" + DateTime.Now.ToString("yyyy"); 
                }

                if (!string.IsNullOrWhiteSpace(txtFechaDesdeHasta1._oFiltroHasta._Codigo) && txtFechaDesdeHasta1._oFiltroHasta._Codigo != "01/01/0001")
                {
                    _Ofertas._FechaMax = Convert.ToDateTime(txtFechaDesdeHasta1._oFiltroHasta._Codigo);
                }
                else if (!string.IsNullOrWhiteSpace(_Ofertas._FechaMax.ToString()))
                {
                    txtFechaDesdeHasta1._oFiltroHasta._Codigo = _Ofertas._FechaMax.ToString("dd/MM/yyyy");
                }
                else
                {
                    txtFechaDesdeHasta1._oFiltroHasta._Codigo = "31/12/" + DateTime.Now.ToString("yyyy"); 
                }
            }
            else
            {
                // With _Todos set, the range is the whole current calendar year, from 01/01 to
                // 31/12. These strings are parsed with the current culture, which must read the
                // day first for "31/12" to parse.
                _Ofertas._FechaMin = Convert.ToDateTime("01/01/" + DateTime.Now.ToString("yyyy"));
                _Ofertas._FechaMax = Convert.ToDateTime("31/12/" + DateTime.Now.ToString("yyyy"));
            }

            // Reloads from the new bounds and forgets pending deletions, since they referred to
            // offers from the previous load.
            _Ofertas._Load();
            _FilasBorradas.Clear();

            // A new BindingSource is created on every refresh and replaces the grid's previous
            // data source.
            BindingSource _BindingSource = new BindingSource();

            _BindingSource.DataSource = _Ofertas._Ofertas;

            mantegrid1._Grid.DataSource = _BindingSource;

            // Reset after rebinding, so a fresh load counts as having no changes.
            _HayCambios = false;
        }


        /// <summary>
        /// Adds the columns in a fixed order, with _Articulo first; btDocAceptar1_Click depends on
        /// that, because it checks Cells[0] for a blank article. The Tarifa, hour, size, colour and
        /// boxes columns appear only as the wl_torbetro, wl_color and wl_cajas variables allow.
        /// </summary>
        void Form_Configurar_Grid()
        {
            this.mantegrid1._Grid.AutoGenerateColumns = false;

            this.mantegrid1._RecuadroVisible = false;

            int iWidthGrid = this.mantegrid1._Grid.Width;

            // Maximum input lengths in characters: 13 for article codes, 4 for colours and 2 for
            // sizes.
            int iLenArt = 13;
            int iLenArtRe = 13;
            int iLenCol = 4;
            int iLenTall = 2;

            // Width in pixels of one "A" in the grid font; Convert.ToInt16 rounds the float
            // measure to a whole number. A quantity column is eight such characters wide, so a 9
            // px "A" gives 72 px.
            int iLenWidthTpc = System.Convert.ToInt16(this.CreateGraphics().MeasureString("A", (this.mantegrid1._Grid.Font)).Width);
            int iLenWidthDescuento = (8 * iLenWidthTpc);

            // Global masks for units and percentages. NumeriUpDownColProperties turns each mask
            // into a column's format, decimal places and range.
            ewMascara _oMascaraUnidades = new ewMascara(Convert.ToString(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_unidades)));
            ewMascara _oMascaraDto = new ewMascara(Convert.ToString(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_tpc)));

            ewMascara _MascaraMonedaPvp_Maxima_parteEntera;
            ewMascara _MascaraMonedaPvp_Maxima_parteDecimal;

            // Gets the widest integer-part mask for prices across currencies; the _Pvp column uses
            // it.
            Divisa._obtenerMascarasMaximas(out _MascaraMonedaPvp_Maxima_parteEntera, out _MascaraMonedaPvp_Maxima_parteDecimal, "");

            using (Mantegrid.ewDataGridViewTextBoxColumn _col = new Mantegrid.ewDataGridViewTextBoxColumn())
            {
                _col.Name = "_Articulo";
                _col.HeaderText = "Artículo";
                _col.ValueType = typeof(System.String);
                // Both article lengths are 13, so the limit is 13 characters; Fill sizing then
                // sets the displayed width.
                _col.MaxInputLength = Math.Max(iLenArt, iLenArtRe);
                _col.Width = iLenArt;
                _col.DataPropertyName = "_Articulo";

                _col.SortMode = DataGridViewColumnSortMode.NotSortable;
                _col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                mantegrid1._Grid.Columns.Add(_col);
            }

            //Si no es para torbetro, mostrar columnas de tarifas
            if ( !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) )
            {
                // Has no DataPropertyName here; the loop at the end binds it to "_Tarifa".
                using (Mantegrid.ewDataGridViewTextBoxColumn _col = new Mantegrid.ewDataGridViewTextBoxColumn())
                {
                    _col.Name = "_Tarifa";
                    _col.HeaderText = "Tarifa";
                    _col.ValueType = typeof(System.String);
                    _col.Width = 70;
                    _col.Visible = true;
                    _col._NoParar = false;
                    _col.ReadOnly = false;
                    _col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    _col.ToolTipText = "Tarifa de la oferta";
                    mantegrid1._Grid.Columns.Add(_col);
                }
            }

            // Both date columns use the calendar editor. They also get their DataPropertyName only
            // from the final loop.
            using (brinoria.objetos.UserControls.Mantegrid.CalendarColumn _col = new brinoria.objetos.UserControls.Mantegrid.CalendarColumn())
            {
                _col.Name = "_Fecha_in";
                _col.HeaderText = "Fecha Ini";
                _col.ValueType = typeof(System.DateTime);
                _col.Width = 100;
                _col.Visible = true;
                _col._NoParar = false;
                _col.ReadOnly = false;
                _col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                _col.ToolTipText = "Fecha inicial de la oferta";
                mantegrid1._Grid.Columns.Add(_col);
            }

            using (brinoria.objetos.UserControls.Mantegrid.CalendarColumn _col = new brinoria.objetos.UserControls.Mantegrid.CalendarColumn())
            {
                _col.Name = "_Fecha_fin";
                _col.HeaderText = "Fecha Fin";
                _col.ValueType = typeof(System.DateTime);
                _col.Width = 100;
                _col.Visible = true;
                _col._NoParar = false;
                _col.ReadOnly = false;
                _col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                _col.ToolTipText = "Fecha final de la oferta";
                mantegrid1._Grid.Columns.Add(_col);
            }

            // Size and colour columns only appear when colours are enabled and wl_torbetro is off.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color")) && !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
            {
                using (Mantegrid.ewDataGridViewTextBoxColumn _col = new Mantegrid.ewDataGridViewTextBoxColumn())
                {
                    // 2 characters at 15 px each gives a 30 px width; colour gets Math.Max(4 * 15,
                    // 50) = 60 px.
                    _col.Name = "_Talla";
                    _col.ValueType = typeof(System.String);
                    _col.HeaderText = "Talla";
                    _col.MaxInputLength = iLenTall;
                    _col.Width = iLenTall * 15;
                    _col.DataPropertyName = "_Talla";

                    _col.SortMode = DataGridViewColumnSortMode.NotSortable;
                    _col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    mantegrid1._Grid.Columns.Add(_col);
                }

                using (Mantegrid.ewDataGridViewTextBoxColumn _col = new Mantegrid.ewDataGridViewTextBoxColumn())
                {
                    _col.Name = "_Color";
                    _col.ValueType = typeof(System.String);
                    _col.HeaderText = "Color";
                    _col.MaxInputLength = iLenCol;
                    _col.Width = Math.Max(iLenCol * 15, 50);
                    _col.DataPropertyName = "_Color";

                    _col.SortMode = DataGridViewColumnSortMode.NotSortable;
                    _col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    mantegrid1._Grid.Columns.Add(_col);
                }
            }

            // Drop-down for the currency: it shows each row's "nombre" from Divisa._Monedas and
            // stores its "codigo" in _Moneda. The header text comes from the translator.
            using (Mantegrid.ewDataGridViewComboBoxColumn _col = new Mantegrid.ewDataGridViewComboBoxColumn())
            {
                _col.Name = "_Moneda";
                _col.HeaderText = functions.Translate._This._Get("divisa", "");
                _col.ValueType = typeof(System.String);
                _col.DataPropertyName = "_Moneda";

                _col.SortMode = DataGridViewColumnSortMode.NotSortable;
                _col.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;

                DataTable _monedas = Divisa._Monedas();
                _col.DisplayMember = "nombre";
                _col.ValueMember = "codigo";
                _col.DataSource = _monedas;

                mantegrid1._Grid.Columns.Add(_col);
            }
            
            using (Mantegrid.DataGridViewNumericUpDownColumn _col = new Mantegrid.DataGridViewNumericUpDownColumn())
            {
                _col.Name = "_Pvp";
                _col.HeaderText = "Precio";
                _col.ValueType = typeof(System.Decimal);
                _col.DataPropertyName = "_Pvp";

                _col.SortMode = DataGridViewColumnSortMode.NotSortable;
                _col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                mantegrid1._Grid.Columns.Add(_col);
                // The mask properties are applied after the column is added to the grid.
                NumeriUpDownColProperties(_col, _MascaraMonedaPvp_Maxima_parteEntera);
            }

            // No ValueType is set here; NumeriUpDownColProperties sets it to Decimal.
            using (Mantegrid.DataGridViewNumericUpDownColumn _col = new Mantegrid.DataGridViewNumericUpDownColumn())
            {
                _col.Name = "_Desde";
                _col.HeaderText = "Desde " + _cDesUnidades;
                _col.Width = iLenWidthDescuento;
                _col.DataPropertyName = "_Desde";

                _col.SortMode = DataGridViewColumnSortMode.NotSortable;
                _col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                mantegrid1._Grid.Columns.Add(_col);
                NumeriUpDownColProperties(_col, _oMascaraUnidades);

            }

            using (Mantegrid.DataGridViewNumericUpDownColumn _col = new Mantegrid.DataGridViewNumericUpDownColumn())
            {
                _col.Name = "_Hasta";
                _col.HeaderText = "Hasta " + _cDesUnidades;
                _col.Width = iLenWidthDescuento;
                _col.DataPropertyName = "_Hasta";

                _col.SortMode = DataGridViewColumnSortMode.NotSortable;
                _col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                mantegrid1._Grid.Columns.Add(_col);
                NumeriUpDownColProperties(_col, _oMascaraUnidades);

            }

            // The boxes flag is shown only with boxes enabled and wl_torbetro off; its header reuses
            // _cDesCajas.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas")) && !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
            {

                // Boolean column telling whether the offer counts in boxes; its header and tooltip
                // use _cDesCajas.
                using (Mantegrid.ewDataGridViewCheckBoxColumn _col = new Mantegrid.ewDataGridViewCheckBoxColumn())
                {
                    _col.Name = "_Cajas";
                    _col.HeaderText = _cDesCajas;
                    _col.ValueType = typeof(System.Boolean);
                    _col.Width = iLenWidthDescuento;
                    _col.DataPropertyName = "_Cajas";
                    _col.Visible = true;
                    _col._NoParar = true;

                    _col.SortMode = DataGridViewColumnSortMode.NotSortable;
                    _col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    _col.ToolTipText = "La oferta es con " + _cDesCajas;
                    mantegrid1._Grid.Columns.Add(_col);
                }

            }

            using (Mantegrid.DataGridViewNumericUpDownColumn _col = new Mantegrid.DataGridViewNumericUpDownColumn())
            {
                // The header uses the first letter of each label, upper-cased, with "U" and "C"
                // when a label is blank. "unidades" and "cajas" give "Regalo U/C", and "Nº Agrup."
                // gives "N".
                string _U = !string.IsNullOrWhiteSpace(_cDesUnidades) ? _cDesUnidades.Substring(0, 1).ToUpper() : "U";
                string _C = !string.IsNullOrWhiteSpace(_cDesCajas) ? _cDesCajas.Substring(0, 1).ToUpper() : "C";
                _col.Name = "_Regalo";
                _col.HeaderText = "Regalo " + _U + "/" + _C;
                _col.Width = iLenWidthDescuento;
                _col.DataPropertyName = "_Regalo";

                _col.SortMode = DataGridViewColumnSortMode.NotSortable;
                _col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                _col.ToolTipText = "Indica la cantidad de " + _cDesUnidades + " de regalo por cada " + _cDesCajas;
                mantegrid1._Grid.Columns.Add(_col);
                NumeriUpDownColProperties(_col, _oMascaraUnidades);

            }

            using (Mantegrid.DataGridViewNumericUpDownColumn _col = new Mantegrid.DataGridViewNumericUpDownColumn())
            {
                _col.Name = "_Descuento";
                _col.HeaderText = "Dto %";
                _col.ValueType = typeof(System.Decimal);
                _col.Width = 100;
                _col.DataPropertyName = "_Descuento";

                _col.SortMode = DataGridViewColumnSortMode.NotSortable;
                _col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                mantegrid1._Grid.Columns.Add(_col);
                NumeriUpDownColProperties(_col, _oMascaraDto);
            }

            //Solo mostrar para ef
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
            {
                // Start and end hours are strings entered through the "##:##" mask, which accepts
                // four digits with a colon between them.
                using (Mantegrid.ewDataGridViewMaskedTextColumn _col = new Mantegrid.ewDataGridViewMaskedTextColumn())
                {
                    _col.Name = "_HoraIni";
                    _col.HeaderText = "Hora Ini";
                    _col.ValueType = typeof(System.String);
                    _col.DataPropertyName = "_HoraIni";
                    _col.Width = 100;
                    _col.Visible = true;
                    _col._NoParar = false;
                    _col.ReadOnly = false;
                    _col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    _col.ToolTipText = "Hora inicial de la oferta";
                    _col.Mask = "##:##";
                    mantegrid1._Grid.Columns.Add(_col);
                }

                using (Mantegrid.ewDataGridViewMaskedTextColumn _col = new Mantegrid.ewDataGridViewMaskedTextColumn())
                {
                    _col.Name = "_HoraFin";
                    _col.HeaderText = "Hora Fin";
                    _col.ValueType = typeof(System.String);
                    _col.DataPropertyName = "_HoraFin";
                    _col.Width = 100;
                    _col.Visible = true;
                    _col._NoParar = false;
                    _col.ReadOnly = false;
                    _col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    _col.ToolTipText = "Hora final de la oferta";
                    _col.Mask = "##:##";
                    mantegrid1._Grid.Columns.Add(_col);
                }
            }

            //Columna de artículo de regalo
            using (Mantegrid.ewDataGridViewTextBoxColumn _col = new Mantegrid.ewDataGridViewTextBoxColumn())
            {
                // Gift article code, with the same length limit as the main article column; its
                // name is shown in ewtextbox2.
                _col.Name = "_Articulore";
                _col.HeaderText = "Regalo";
                _col.ValueType = typeof(System.String);
                _col.MaxInputLength = Math.Max(iLenArt, iLenArtRe);
                _col.Width = iLenArt;
                _col.DataPropertyName = "_Articulore";

                _col.SortMode = DataGridViewColumnSortMode.NotSortable;
                _col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                mantegrid1._Grid.Columns.Add(_col);
            }

            //Esto es para los que no tienen DataPropertyName
            foreach (DataGridViewColumn _columna in this.mantegrid1._Grid.Columns)
            {
                // Every column name therefore doubles as the bound property name, so renaming a
                // column also changes what it binds to.
                _columna.DataPropertyName = _columna.Name;
            }

            // Registers the grid's column type for the date, unit and discount columns, by column
            // name.
            mantegrid1._Grid._TipoColumna("_Fecha_in", ewgrid.ewGridTipoColumna.Fecha);
            mantegrid1._Grid._TipoColumna("_Fecha_fin", ewgrid.ewGridTipoColumna.Fecha);
            mantegrid1._Grid._TipoColumna("_Desde", ewgrid.ewGridTipoColumna.Unidades);
            mantegrid1._Grid._TipoColumna("_Hasta", ewgrid.ewGridTipoColumna.Unidades);
            mantegrid1._Grid._TipoColumna("_Descuento", ewgrid.ewGridTipoColumna.Dto);
            mantegrid1._Grid._TipoColumna("_Regalo", ewgrid.ewGridTipoColumna.Unidades);
            

        }

        /// <summary>
        /// Copies a mask's .NET format, decimal places, minimum and maximum into a numeric column,
        /// and makes it a right-aligned Decimal column that steps by 1 with no thousands separator.
        /// A mask with two decimals gives DecimalPlaces = 2.
        /// </summary>
        protected internal virtual void NumeriUpDownColProperties(Mantegrid.DataGridViewNumericUpDownColumn toCol, ewMascara toMascara)
        {
            toCol.ValueType = typeof(System.Decimal);
            toCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            toCol.DefaultCellStyle.Format = toMascara._Mascara_Net;
            toCol.DecimalPlaces = toMascara._Num_Decimales;
            toCol.Maximum = toMascara._Rango_Max;
            toCol.Minimum = toMascara._Rango_Min;
            toCol.Increment = 1;
            toCol.ThousandsSeparator = false;
        }

        /// <summary>
        /// Saves only when something changed. Queued offers are deleted first, rows without an
        /// article code are dropped, and then the whole offers object is saved. With or without
        /// changes, it shows a message and closes with OK.
        /// </summary>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            if (_HayCambios)
            {
                if (_FilasBorradas.Count > 0)
                {
                    foreach (brinoria.articulo.Clases.ArticulosOfertas.Ofertas _Oferta in _FilasBorradas)
                    {
                        _Oferta._Delete();
                    }
                }
                // Walks backwards so that removing a row does not shift rows still to be visited.
                // With rows 0 to 4, removing row 3 moves row 4 down, and row 4 has already been
                // checked.
                for (int _i = mantegrid1._Grid.Rows.Count - 1; _i >= 0; _i--)
                {
                    DataGridViewRow _Fila = mantegrid1._Grid.Rows[_i];
                    if (string.IsNullOrWhiteSpace(_Fila.Cells[0].Value.ToString()))
                    {
                        mantegrid1._Grid.Rows.Remove(_Fila);
                    }
                }

                // Runs after the blank rows are removed, so the blank offers have left the bound
                // list before _Save.
                _Ofertas._Save();

                // Cleared before Close, so FormClosing finds no changes and closes without asking.
                _HayCambios = false;

                _MessageBox("Se han actualizado las ofertas.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
            }
            else
            {
                _MessageBox("No se han detectado cambios a realizar.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
            }

            DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Closes only if there are no changes or the user agrees to lose them.
        /// </summary>
        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            if (this.ControlCambios())
                this.Close();
        }

        /// <summary>
        /// Returns true when the form may close and records that in llSalir. With changes pending
        /// it asks, defaulting to No: Yes clears the flag, sets DialogResult to OK and allows the
        /// close. No or Cancel sets DialogResult to None and keeps the form open. With no changes
        /// it allows the close at once.
        /// </summary>
        private bool ControlCambios()
        {
            llSalir = false;
            if (_HayCambios)
            {
                switch (_MessageBox("Ha efectuado cambios en las ofertas." + Environment.NewLine + Environment.NewLine
                            + "¿Desea continuar y perder los cambios?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, System.Windows.Forms.DialogResult.Cancel))
                {
                    case System.Windows.Forms.DialogResult.Yes:
                        DialogResult = System.Windows.Forms.DialogResult.OK;
                        _HayCambios = false;
                        llSalir = true;
                        break;
                    case System.Windows.Forms.DialogResult.Cancel:
                    case System.Windows.Forms.DialogResult.No:
                        DialogResult = System.Windows.Forms.DialogResult.None;
                        break;
                }
            }
            else
            {
                DialogResult = System.Windows.Forms.DialogResult.OK;
                llSalir = true;
            }

            return llSalir;
        }

        /// <summary>
        /// Applies the final look of the date filter when the form is shown. From then on, every
        /// PropertyChanged event raised by the offers object is shown to the user.
        /// </summary>
        private void frmOfertas_Shown(object sender, EventArgs e)
        {
            this.txtFechaDesdeHasta1._AnchoFijoFiltros = true;
            this.txtFechaDesdeHasta1._Mostrar_Mante = false;
            this.txtFechaDesdeHasta1._ModoVisual = ewFiltro.ModoVisual.GraficosSinLineas;
            this._Ofertas.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(Evento_Clientes_PropertyChanged);
        }

        /// <summary>
        /// Shows the raised property name as the text of an error box. It ignores events with a
        /// null sender and does nothing if no offers object is set.
        /// </summary>
        void Evento_Clientes_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if ((sender != null) && (this._Ofertas != null))
            {
                _MessageBox(e.PropertyName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
            }
        }

        /// <summary>
        /// Disposes the designer component container, then the base form.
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
        /// Designer layout: a table with a 74 px filter row, a grid row that takes the remaining
        /// height, and a 60 px bottom row where the accept and cancel buttons sit. Their Click
        /// handlers are attached here, and the _Desde and _Hasta values set here are later replaced
        /// by the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOfertas));
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanel7 = new brinoria.objetos.ewpanel();
            this.ewbtRefrescar = new brinoria.objetos.ewbutton();
            this.txtFechaDesdeHasta1 = new brinoria.txtbox.UserControls.txtFechaDesdeHasta();
            this.ewPanelTitulo2 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanel5 = new brinoria.objetos.ewpanel();
            this.mantegrid1 = new brinoria.objetos.UserControls.Mantegrid();
            this.ewpanel4 = new brinoria.objetos.ewpanel();
            this.ewtablelayoutpanel2 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewtextbox1 = new brinoria.objetos.ewtextbox();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewtextbox2 = new brinoria.objetos.ewtextbox();
            this.ewpanel6 = new brinoria.objetos.ewpanel();
            this.ewpanel2 = new brinoria.objetos.ewpanel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewpanel1.SuspendLayout();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewPanelTitulo1._Panel.SuspendLayout();
            this.ewPanelTitulo1.SuspendLayout();
            this.ewpanel7.SuspendLayout();
            this.ewPanelTitulo2._Panel.SuspendLayout();
            this.ewPanelTitulo2.SuspendLayout();
            this.ewpanel5.SuspendLayout();
            this.ewpanel4.SuspendLayout();
            this.ewtablelayoutpanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(880, 676);
            this.btDocCancelar1.TabIndex = 10;
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(182, 220);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btDocAceptar1.Location = new System.Drawing.Point(755, 676);
            this.btDocAceptar1.TabIndex = 9;
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.ewtablelayoutpanel1);
            this.ewpanel1.Controls.Add(this.ewpanel2);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(1008, 730);
            this.ewpanel1.TabIndex = 2;
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelTitulo1, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelTitulo2, 0, 1);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 3;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 74F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(1008, 729);
            this.ewtablelayoutpanel1.TabIndex = 22;
            // 
            // ewPanelTitulo1
            // 
            this.ewPanelTitulo1._Panel.AllowDrop = true;
            this.ewPanelTitulo1._Panel.Controls.Add(this.ewpanel7);
            this.ewPanelTitulo1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Padding = new System.Windows.Forms.Padding(0, 24, 0, 0);
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(1008, 74);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Filtros";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(1008, 74);
            this.ewPanelTitulo1.TabIndex = 23;
            // 
            // ewpanel7
            // 
            this.ewpanel7.Controls.Add(this.ewbtRefrescar);
            this.ewpanel7.Controls.Add(this.txtFechaDesdeHasta1);
            this.ewpanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel7.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel7.Location = new System.Drawing.Point(0, 24);
            this.ewpanel7.Name = "ewpanel7";
            this.ewpanel7.Size = new System.Drawing.Size(1008, 50);
            this.ewpanel7.TabIndex = 0;
            // 
            // ewbtRefrescar
            // 
            this.ewbtRefrescar._Tooltip = "";
            this.ewbtRefrescar.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.ewbtRefrescar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbtRefrescar.Location = new System.Drawing.Point(878, 3);
            this.ewbtRefrescar.Name = "ewbtRefrescar";
            this.ewbtRefrescar.Size = new System.Drawing.Size(118, 46);
            this.ewbtRefrescar.TabIndex = 16;
            this.ewbtRefrescar.Text = "Refrescar";
            this.ewbtRefrescar.UseVisualStyleBackColor = true;
            this.ewbtRefrescar.Click += new System.EventHandler(this.ewbtRefrescar_Click);
            // 
            // txtFechaDesdeHasta1
            // 
            this.txtFechaDesdeHasta1._AnchoFijoFiltros = false;
            this.txtFechaDesdeHasta1._ColorActivo = System.Drawing.Color.FromArgb(220, 255, 220);
            this.txtFechaDesdeHasta1._ColorBase = System.Drawing.Color.White;
            this.txtFechaDesdeHasta1._ColorFuenteActivo = System.Drawing.SystemColors.ControlText;
            this.txtFechaDesdeHasta1._ColorFuenteBase = System.Drawing.SystemColors.ControlText;
            this.txtFechaDesdeHasta1._Descripcion = "txtFechaDesdeHasta";
            this.txtFechaDesdeHasta1._Desde = "12/06/2015";
            this.txtFechaDesdeHasta1._FiltroRelacionado = null;
            this.txtFechaDesdeHasta1._Hasta = "12/06/2015";
            this.txtFechaDesdeHasta1._Lista = ((System.Collections.Generic.List<string>)(resources.GetObject("txtFechaDesdeHasta1._Lista")));
            this.txtFechaDesdeHasta1._ModoVisual = ewFiltro.ModoVisual.GraficosSinLineas;
            this.txtFechaDesdeHasta1._Mostrar_Mante = false;
            this.txtFechaDesdeHasta1._MostrarBotonLista = false;
            this.txtFechaDesdeHasta1._MostrarCheckTodos = false;
            this.txtFechaDesdeHasta1._TituloFiltro = "Fechas";
            this.txtFechaDesdeHasta1._Todos = true;
            this.txtFechaDesdeHasta1._ToolTip = null;
            this.txtFechaDesdeHasta1._TooltipText = "Permite acotar los datos que se van a procesar";
            this.txtFechaDesdeHasta1._UsarColorEnFiltrosActivos = false;
            this.txtFechaDesdeHasta1._VariableFiltro = "Fecha";
            this.txtFechaDesdeHasta1.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.txtFechaDesdeHasta1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFechaDesdeHasta1.Location = new System.Drawing.Point(0, 0);
            this.txtFechaDesdeHasta1.Margin = new System.Windows.Forms.Padding(0);
            this.txtFechaDesdeHasta1.Name = "txtFechaDesdeHasta1";
            this.txtFechaDesdeHasta1.Size = new System.Drawing.Size(875, 50);
            this.txtFechaDesdeHasta1.TabIndex = 17;
            // 
            // ewPanelTitulo2
            // 
            this.ewPanelTitulo2._Panel.AllowDrop = true;
            this.ewPanelTitulo2._Panel.Controls.Add(this.ewpanel5);
            this.ewPanelTitulo2._Panel.Controls.Add(this.ewpanel4);
            this.ewPanelTitulo2._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo2._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTitulo2._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo2._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo2._Panel.Name = "_Panel";
            this.ewPanelTitulo2._Panel.Padding = new System.Windows.Forms.Padding(0, 24, 0, 0);
            this.ewPanelTitulo2._Panel.Size = new System.Drawing.Size(1008, 595);
            this.ewPanelTitulo2._Panel.TabIndex = 1;
            this.ewPanelTitulo2._Titulo = "Características";
            this.ewPanelTitulo2.AllowDrop = true;
            this.ewPanelTitulo2.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo2.Location = new System.Drawing.Point(0, 74);
            this.ewPanelTitulo2.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo2.Name = "ewPanelTitulo2";
            this.ewPanelTitulo2.Size = new System.Drawing.Size(1008, 595);
            this.ewPanelTitulo2.TabIndex = 24;
            // 
            // ewpanel5
            // 
            this.ewpanel5.Controls.Add(this.mantegrid1);
            this.ewpanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel5.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel5.Location = new System.Drawing.Point(0, 74);
            this.ewpanel5.Name = "ewpanel5";
            this.ewpanel5.Size = new System.Drawing.Size(1008, 521);
            this.ewpanel5.TabIndex = 26;
            // 
            // mantegrid1
            // 
            this.mantegrid1._Anadir_Location = new System.Drawing.Point(620, 224);
            this.mantegrid1._Anadir_Text = "&Añadir";
            this.mantegrid1._Anadir_Tooltip = "";
            this.mantegrid1._Anadir_Visible = true;
            this.mantegrid1._Borrar_Location = new System.Drawing.Point(700, 224);
            this.mantegrid1._Borrar_Text = "&Borrar";
            this.mantegrid1._Borrar_Tooltip = "";
            this.mantegrid1._Borrar_Visible = true;
            this.mantegrid1._CurrentCel = null;
            this.mantegrid1._Insertar_Text = "Insertar";
            this.mantegrid1._Insertar_Tooltip = "";
            this.mantegrid1._Insertar_Visible = false;
            this.mantegrid1._InsertarConIntro = true;
            this.mantegrid1._ManteTRel = null;
            this.mantegrid1._MostrarBrowMante = true;
            this.mantegrid1._ReadOnly = false;
            this.mantegrid1._RecuadroVisible = true;
            this.mantegrid1._Tactil = false;
            this.mantegrid1._Texto_Borrar_Registro = "¿ Desea borrar el registro de oferta ?";
            this.mantegrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mantegrid1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.mantegrid1.Location = new System.Drawing.Point(0, 0);
            this.mantegrid1.Name = "mantegrid1";
            this.mantegrid1.Size = new System.Drawing.Size(1008, 521);
            this.mantegrid1.TabIndex = 24;
            // 
            // ewpanel4
            // 
            this.ewpanel4.Controls.Add(this.ewtablelayoutpanel2);
            this.ewpanel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewpanel4.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel4.Location = new System.Drawing.Point(0, 24);
            this.ewpanel4.Name = "ewpanel4";
            this.ewpanel4.Size = new System.Drawing.Size(1008, 50);
            this.ewpanel4.TabIndex = 25;
            // 
            // ewtablelayoutpanel2
            // 
            this.ewtablelayoutpanel2.ColumnCount = 5;
            this.ewtablelayoutpanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.ewtablelayoutpanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 175F));
            this.ewtablelayoutpanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.ewtablelayoutpanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 175F));
            this.ewtablelayoutpanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.ewtablelayoutpanel2.Controls.Add(this.ewtextbox1, 1, 0);
            this.ewtablelayoutpanel2.Controls.Add(this.ewlabel3, 0, 0);
            this.ewtablelayoutpanel2.Controls.Add(this.ewlabel2, 2, 0);
            this.ewtablelayoutpanel2.Controls.Add(this.ewtextbox2, 3, 0);
            this.ewtablelayoutpanel2.Controls.Add(this.ewpanel6, 4, 0);
            this.ewtablelayoutpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanel2.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel2.Name = "ewtablelayoutpanel2";
            this.ewtablelayoutpanel2.RowCount = 1;
            this.ewtablelayoutpanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel2.Size = new System.Drawing.Size(1008, 50);
            this.ewtablelayoutpanel2.TabIndex = 0;
            // 
            // ewtextbox1
            // 
            this.ewtextbox1._CanChangeStyle = false;
            this.ewtextbox1._NoMostrarTecladoTactil = false;
            this.ewtextbox1._PasswordChar = '\0';
            this.ewtextbox1._SoloNumeros = false;
            this.ewtextbox1._Tactil_Teclat_Numeric = false;
            this.ewtextbox1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.ewtextbox1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextbox1.Location = new System.Drawing.Point(73, 13);
            this.ewtextbox1.Name = "ewtextbox1";
            this.ewtextbox1.ReadOnly = true;
            this.ewtextbox1.Size = new System.Drawing.Size(169, 24);
            this.ewtextbox1.TabIndex = 27;
            this.ewtextbox1.TabStop = false;
            // 
            // ewlabel3
            // 
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(3, 0);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(64, 50);
            this.ewlabel3.TabIndex = 22;
            this.ewlabel3.Text = "Artículo: ";
            this.ewlabel3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ewlabel2
            // 
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(248, 0);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(134, 50);
            this.ewlabel2.TabIndex = 23;
            this.ewlabel2.Text = "Artículo de regalo: ";
            this.ewlabel2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ewtextbox2
            // 
            this.ewtextbox2._CanChangeStyle = false;
            this.ewtextbox2._NoMostrarTecladoTactil = false;
            this.ewtextbox2._PasswordChar = '\0';
            this.ewtextbox2._SoloNumeros = false;
            this.ewtextbox2._Tactil_Teclat_Numeric = false;
            this.ewtextbox2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.ewtextbox2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextbox2.Location = new System.Drawing.Point(388, 13);
            this.ewtextbox2.Name = "ewtextbox2";
            this.ewtextbox2.ReadOnly = true;
            this.ewtextbox2.Size = new System.Drawing.Size(169, 24);
            this.ewtextbox2.TabIndex = 26;
            this.ewtextbox2.TabStop = false;
            // 
            // ewpanel6
            // 
            this.ewpanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel6.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel6.Location = new System.Drawing.Point(563, 3);
            this.ewpanel6.Name = "ewpanel6";
            this.ewpanel6.Size = new System.Drawing.Size(442, 44);
            this.ewpanel6.TabIndex = 28;
            // 
            // ewpanel2
            // 
            this.ewpanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ewpanel2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(0, 729);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Size = new System.Drawing.Size(1008, 1);
            this.ewpanel2.TabIndex = 8;
            // 
            // frmOfertas
            // 
            this.ClientSize = new System.Drawing.Size(1008, 730);
            this.Controls.Add(this.ewpanel1);
            this.MaximizeBox = true;
            this.MinimumSize = new System.Drawing.Size(1024, 768);
            this.Name = "frmOfertas";
            this.Text = "Mantenimiento de ofertas";
            this.Shown += new System.EventHandler(this.frmOfertas_Shown);
            this.Controls.SetChildIndex(this.ewpanel1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewpanel1.ResumeLayout(false);
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewPanelTitulo1._Panel.ResumeLayout(false);
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ewpanel7.ResumeLayout(false);
            this.ewPanelTitulo2._Panel.ResumeLayout(false);
            this.ewPanelTitulo2.ResumeLayout(false);
            this.ewpanel5.ResumeLayout(false);
            this.ewpanel4.ResumeLayout(false);
            this.ewtablelayoutpanel2.ResumeLayout(false);
            this.ewtablelayoutpanel2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
