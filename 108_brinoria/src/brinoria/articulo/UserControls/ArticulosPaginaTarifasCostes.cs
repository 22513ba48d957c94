/*
 * Edits an article's costs: its last cost and last purchase date, read-only stock and purchase
 * averages, a grid of supplier references and a tab of costs per warehouse, with size and color
 * when that option is on. Construction reads global options, hooks handlers, sets up the
 * references grid and builds the warehouse grid columns. _Binding works out the averages by
 * switching the stock calculation mode for a moment and then restoring it. Selecting the warehouse
 * tab loads that grid and may offer a recalculation run. Averages per warehouse row are worked out
 * the first time each row is painted and remembered by row index until the next _Binding.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.formul.UserControls;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.objetos;
using brinoria.usuario;
using static brinoria.objetos.UserControls.Mantegrid;

#endregion

namespace brinoria.articulo.UserControls
{
    public partial class ArticulosPaginaTarifasCostes : PaginaManteBase, ITabMante
    {
        
        /// <summary>
        /// Read once, when the control is created. When true, _Binding skips switching to the
        /// grouped series or model calculation modes.
        /// </summary>
        private readonly bool
            _llNuevoCalculo = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_nuevoCalculoStock"));
        /// <summary>
        /// Also read once. It decides whether CrearEstructuraGridCostesAlmacen adds the four size
        /// and color columns, so changing the option needs a new page instance.
        /// </summary>
        private readonly bool _lUsaTallaColor = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
        /// <summary>
        /// 0 to 3, set in constructorVarios from three flags in order of precedence. Its only use
        /// here is hiding the info picture in _Binding when it is 0.
        /// </summary>
        private int TipoPrecio;

        /// <summary>
        /// Row indexes of ewgridCostesAlmacen whose averages were already recalculated in
        /// RowPrePaint. It is keyed by position, not by item, and is cleared only by
        /// ResetCachePreciosMedios.
        /// </summary>
        private HashSet<int> _cachePreciosMediosCalculados = new HashSet<int>();

        /// <summary>
        /// The edited entity cast to Articulo. The cast throws if the page was built with some
        /// other ewMante.
        /// </summary>
        public Articulo _oArticulo
        {
            get { return (Articulo)_ewMante; }
        }

        public string _Articulo
        {
            get { return _ewMante._Codigo; }
        }

        /// <summary>
        /// Used by the designer. No handlers are hooked and no entity is set here.
        /// </summary>
        public ArticulosPaginaTarifasCostes()
        {
            this.InitializeComponent();
        }

        public ArticulosPaginaTarifasCostes(ewMante toArticulo, FormBase loForm = null)
        {
            this.InitializeComponent();
            // Skips every call below at design time, because they read global options and the
            // database.
            if (DesignMode) return;

            this.eventosControles();

            // _ewMante must be set before constructorVarios, which reads _oArticulo's references
            // collection.
            _ewMante = toArticulo;
            _oForm = loForm;

            constructorVarios();
        }

        private void constructorVarios()
        {
            this.ewTxtPMC.Visible = !this._lTorbetro;
            this.ewlblPMC.Visible = !this._lTorbetro;
            // With the wl_torbetro option the stock average is hidden. The last-cost label is renamed
            // only when configerp has a ValorarStock row whose first value is "1". A
            // CalculoPrecioMedio value of "0" then selects the stock label, and any other value
            // selects the cost label.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
            {
                this.ewTxtPMS.Visible = false;
                this.ewlblPMS.Visible = false;
                DataTable dtParametro1 = new DataTable();
                if (DB.SQLExec(
                    $"Select VALOR  From {DB.SQLDatabase("TPV", "configerp")} Where OPCION = 'ValorarStock'",
                    ref dtParametro1) && dtParametro1.Rows.Count > 0)
                {
                    if (dtParametro1.Rows[0].Field<string>("Valor").Trim() == "1")
                    {
                        DataTable dtParametro2 = new DataTable();
                        if (DB.SQLExec(
                                $"Select VALOR  From {DB.SQLDatabase("TPV", "configerp")} Where OPCION = 'CalculoPrecioMedio'",
                                ref dtParametro2) &&
                            dtParametro2.Rows.Count > 0)
                        {
                            if (dtParametro2.Rows[0].Field<string>("Valor").Trim() == "0")
                            {
                                this.ewlblUltimoCoste.Text = "P.M. stock:";
                            }
                            else
                            {
                                this.ewlblUltimoCoste.Text = "P.M. coste:";
                            }
                        }
                    }
                }
            }

            // Links the article's references collection to this page's grid only if it has no grid
            // yet. A grid assigned earlier is kept.
            var LRef = _oArticulo._Referencias;
            if (LRef._Grid == null)
            {
                LRef._Grid = this.mtgReferpro;
            }
            

            // These three columns are frozen and shaded light gray so they stay visible while
            // scrolling. Names missing from the grid are skipped without error.
            List<string> cols = new List<string>();
            cols.Add("_Predet");
            cols.Add("_Proveedor");
            cols.Add("_Nombre");

            foreach (var columnName in cols)
            {
                if (this.mtgReferpro._Grid.Columns.Contains(columnName))
                {
                    this.mtgReferpro._Grid.Columns[columnName].Frozen = true;
                    this.mtgReferpro._Grid.Columns[columnName].DefaultCellStyle.BackColor =
                        Color.FromArgb(255, 245, 245, 245);

                }
            }

            this.mtgReferpro._Grid.__AutoSizeColumnsMode();

            this.ewlblUltimaCompra.Visible = !this._lTorbetro;
            this.txtFechaUltimaCompra.Visible = !this._lTorbetro;
            
            this.ewtcCostes.Visible = !this._lTorbetro;

            bool lAlbCost = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_albCost"));
            bool lPmCompra = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_pmcomp"));
            bool lReferpro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_referpro"));
            // The first true flag wins. For example, wl_albCost false, wl_pmcomp true and
            // wl_referpro true give 2. All three false give 0.
            TipoPrecio = lAlbCost ? 1 : (lPmCompra ? 2 : (lReferpro ? 3 : 0));

            CrearEstructuraGridCostesAlmacen();
        }

        protected override void eventosControles()
        {
            // The editing handlers are hooked up only when _lTorbetro is false, so with _lTorbetro set,
            // editing the references never asks for confirmation and never updates the last cost.
            if (!_lTorbetro)
            {
                this.mtgReferpro._Grid.CellValueChanged += this.mtgReferpro_CellValueChanged;
                this.mtgReferpro._Grid.CellValidating += this.mtgReferpro_CellValidating;
                this.mtgReferpro._Grid.CurrentCellDirtyStateChanged += this.mtgReferpro_CurrentCellDirtyStateChanged;
            }

            // These handlers are hooked whatever _lTorbetro is.
            this.mtgReferpro._ColChange += this.mtgReferpro__ColChange;
            this.mtgReferpro._Row_Delete_After += this.mtgReferpro__Row_Delete_After;
            this.ewTxtUltimoCoste.ValueChanged += this.EwTxtUltimoCoste_ValueChanged;
            // Each handler is removed before it is added, so a second call of eventosControles
            // does not hook it twice and run it twice per event.
            ewgridCostesAlmacen.CellBeginEdit -= EwgridCostesAlmacen_CellBeginEdit;
            ewgridCostesAlmacen.CellBeginEdit += EwgridCostesAlmacen_CellBeginEdit;

            ewtcCostes.Selected -= EwtcCostes_Selected;
            ewtcCostes.Selected += EwtcCostes_Selected;

            ewgridCostesAlmacen.RowPrePaint -= EwgridCostesAlmacen_RowPrePaint;
            ewgridCostesAlmacen.RowPrePaint += EwgridCostesAlmacen_RowPrePaint;
        }

        /// <summary>
        /// Works out the row's averages only the first time its index is painted. Later repaints
        /// are skipped because the index stays in the cache. Rows whose bound item is not an
        /// UltimoCoste are still marked as done.
        /// </summary>
        private void EwgridCostesAlmacen_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            if (!_cachePreciosMediosCalculados.Contains(e.RowIndex))
            {
                var ultimoCoste = ewgridCostesAlmacen.Rows[e.RowIndex].DataBoundItem as Articulo.UltimosCostes.UltimoCoste;
                if (ultimoCoste != null)
                {
                    _oArticulo._UltimosCostes._RecalcularPMPorTyCyAlmacen(ultimoCoste);
                }
                _cachePreciosMediosCalculados.Add(e.RowIndex);
            }
        }

        private void EwtcCostes_Selected(object sender, TabControlEventArgs e)
        {
            // Every time the warehouse tab is selected, its grid is reloaded. The recalculation
            // prompt appears only when the AVISO_ULTCOST database variable can be read and is
            // true, and the article is not a new entry.
            if (e.TabPage == tabPageCostesCostesAlmacen)
            {
                InicializarCostesAlmacen();
                object lVAlor = null;

                if (EW_GLOBAL._GetDbVariable("AVISO_ULTCOST", ref lVAlor) && _oArticulo._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo &&
                    Convert.ToBoolean(lVAlor))
                {
                    string mensaje = $"Para asegurar que los últimos costes que se muestran en la cuadrícula sean correctos es necesario ejecutar el proceso ‘Recálculo últimos costes’.{Environment.NewLine}{Environment.NewLine}El proceso puede tardar unos minutos en finalizar.{Environment.NewLine}{Environment.NewLine}¿Qué desea recalcular?";
                    var botones = new Dictionary<eBotonesMessagebox, string>();
                    botones.Add(eBotonesMessagebox.Yes, "Sólo este artículo");
                    botones.Add(eBotonesMessagebox.No, "Todos");
                    botones.Add(eBotonesMessagebox.Cancel, "Cancelar");
                    var btReponse = FUNCTIONS._MessageBox(mensaje, $"{Text}", MessageBoxButtons.YesNoCancel,
                        MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, botones, null);
                    // Yes limits the REC_ULTCOS listing filter to this article's trimmed code. No
                    // leaves the filter empty, which covers every article. The listing opens as a
                    // modal dialog.
                    if (btReponse != DialogResult.Cancel)
                    {
                        FormListado listadoPendiAlba = new FormListado("REC_ULTCOS");
                        ConfiguradorFiltroVisual cfgFiltroRecalculoCostes = new ConfiguradorFiltroVisual();
                        if (btReponse == DialogResult.Yes)
                        {
                            cfgFiltroRecalculoCostes._Unico = _ewMante._Codigo.Trim();
                        }

                        ((IEwFiltro)listadoPendiAlba._Filtros["txtArticuloDesdeHasta"])._SetValuesFrom_ConfiguradorFiltroVisual(cfgFiltroRecalculoCostes);
                        listadoPendiAlba.ShowDialog();
                        
                    }
                    else
                    {
                        FUNCTIONS._MessageBox(
                            $"Puede ejecutar en el momento que quiera el proceso Recálculo últimos costes desde la opción en menú Costes del botón Opciones",
                            Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }

                    // Runs after either answer, including Cancel, so the article reloads its data
                    // after any run of the process.
                    _oArticulo._Reload();
                }
            }
            else _oArticulo._ActualizarPreciosMediosEnUltimosCostes = false;
        }

        private void InicializarCostesAlmacen()
        {
            CargarDatosGridCostesAlmacen();
        }

        private void ResetCachePreciosMedios()
        {
            // Needed whenever the rows may be new, so that RowPrePaint recalculates them. _Binding
            // calls it only for an article with a code.
            _cachePreciosMediosCalculados.Clear();
        }

        /// <summary>
        /// Clears the columns and builds them again in a fixed order: warehouse and its name, then
        /// size, size name, color and color name when wl_color is set, then last cost, stock
        /// average and purchase average. All are read-only, and the text columns are frozen on the
        /// left.
        /// </summary>
        private void CrearEstructuraGridCostesAlmacen()
        {
            this.ewgridCostesAlmacen.Columns.Clear();
            // Stops data binding from adding a column for each property of the bound items. Only
            // the columns built here appear.
            this.ewgridCostesAlmacen.AutoGenerateColumns = false;

            using (var idCol = new ewDataGridViewTextBoxColumn())
            {
                idCol.Name = "ALMACEN";
                idCol.HeaderText = "Almacén";
                idCol.ValueType = typeof(string);
                idCol.Visible = true;
                idCol._NoParar = false;
                idCol.ReadOnly = true;
                idCol.Width = 75;
                idCol.ToolTipText = "Almacén";
                idCol.Frozen = true;
                this.ewgridCostesAlmacen.Columns.Add(idCol);
            }

            using (var idCol = new ewDataGridViewTextBoxColumn())
            {
                idCol.Name = "NOMBREALMACEN";
                idCol.HeaderText = "Nombre";
                idCol.ValueType = typeof(string);
                idCol.Visible = true;
                idCol._NoParar = false;
                idCol.ReadOnly = true;
                idCol.Width = 110;
                idCol.ToolTipText = "Nombre almacén";
                idCol.Frozen = true;
                this.ewgridCostesAlmacen.Columns.Add(idCol);
            }

            if (_lUsaTallaColor)
            {
                using (var idCol = new ewDataGridViewTextBoxColumn())
                {
                    idCol.Name = "TALLA";
                    idCol.HeaderText = "Talla";
                    idCol.ValueType = typeof(string);
                    idCol.Visible = true;
                    idCol._NoParar = false;
                    idCol.ReadOnly = true;
                    idCol.Width = 70;
                    idCol.ToolTipText = "Talla";
                    idCol.Frozen = true;
                    this.ewgridCostesAlmacen.Columns.Add(idCol);
                }

                using (var idCol = new ewDataGridViewTextBoxColumn())
                {
                    idCol.Name = "NOMBRETALLA";
                    idCol.HeaderText = "Nombre";
                    idCol.ValueType = typeof(string);
                    idCol.Visible = true;
                    idCol._NoParar = false;
                    idCol.ReadOnly = true;
                    idCol.Width = 110;
                    idCol.ToolTipText = "Nombre talla";
                    idCol.Frozen = true;
                    this.ewgridCostesAlmacen.Columns.Add(idCol);
                }

                using (var idCol = new ewDataGridViewTextBoxColumn())
                {
                    idCol.Name = "COLOR";
                    idCol.HeaderText = "Color";
                    idCol.ValueType = typeof(string);
                    idCol.Visible = true;
                    idCol._NoParar = false;
                    idCol.ReadOnly = true;
                    idCol.Width = 70;
                    idCol.ToolTipText = "Color";
                    idCol.Frozen = true;
                    this.ewgridCostesAlmacen.Columns.Add(idCol);
                }

                using (var idCol = new ewDataGridViewTextBoxColumn())
                {
                    idCol.Name = "NOMBRECOLOR";
                    idCol.HeaderText = "Nombre";
                    idCol.ValueType = typeof(string);
                    idCol.Visible = true;
                    idCol._NoParar = false;
                    idCol.ReadOnly = true;
                    idCol.Width = 110;
                    idCol.ToolTipText = "Nombre color";
                    idCol.Frozen = true;
                    this.ewgridCostesAlmacen.Columns.Add(idCol);
                }
            }

            using (var IdCol = new DataGridViewNumericUpDownColumn())
            {
                IdCol.Name = "ULTIMOCOSTE";
                IdCol.HeaderText = "Último coste";
                IdCol.ValueType = typeof(decimal);
                IdCol.Visible = true;
                IdCol._NoParar = false;
                IdCol.ReadOnly = true;
                IdCol.Width = 120;
                IdCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                // The numeric columns share the import mask format and show no thousands
                // separator, unlike the text boxes above the grid.
                IdCol.DefaultCellStyle.Format = _oMascaraImport._Mascara_Net;
                IdCol.ThousandsSeparator = false;
                IdCol.ToolTipText = "Último coste";
                this.ewgridCostesAlmacen.Columns.Add(IdCol);
            }

            using (var IdCol = new DataGridViewNumericUpDownColumn())
            {
                IdCol.Name = "PRECIOMEDIOSTOCK";
                IdCol.HeaderText = "P.M. Stock";
                IdCol.ValueType = typeof(decimal);
                IdCol.Visible = true;
                IdCol._NoParar = false;
                IdCol.ReadOnly = true;
                IdCol.Width = 120;
                IdCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                IdCol.DefaultCellStyle.Format = _oMascaraImport._Mascara_Net;
                IdCol.ThousandsSeparator = false;
                IdCol.ToolTipText = "P.M. Stock";
                this.ewgridCostesAlmacen.Columns.Add(IdCol);
            }

            using (var IdCol = new DataGridViewNumericUpDownColumn())
            {
                IdCol.Name = "PRECIOMEDIOCOMPRA";
                IdCol.HeaderText = "P.M. Compra";
                IdCol.ValueType = typeof(decimal);
                IdCol.Visible = true;
                IdCol._NoParar = false;
                IdCol.ReadOnly = true;
                IdCol.Width = 120;
                IdCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                IdCol.DefaultCellStyle.Format = _oMascaraImport._Mascara_Net;
                IdCol.ThousandsSeparator = false;
                IdCol.ToolTipText = "P.M. Compra";
                this.ewgridCostesAlmacen.Columns.Add(IdCol);
            }

        }

        private void CargarDatosGridCostesAlmacen()
        {
            // Must be set before _Load so the loaded items carry their averages.
            // EwtcCostes_Selected clears it when another tab is chosen.
            _oArticulo._ActualizarPreciosMediosEnUltimosCostes = true;
            var uc = _oArticulo._UltimosCostes;
            // Links the collection to this grid only if it has no grid yet.
            if (uc._Grid == null) uc._Grid = ewgridCostesAlmacen;
            ewgridCostesAlmacen.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            _oArticulo._UltimosCostes._Load();
        }

        private void EwTxtUltimoCoste_ValueChanged(object sender, EventArgs e)
        {
            // Reacts only while the box is editable, so values set by binding while the page is
            // locked are not checked.
            if (ewTxtUltimoCoste.Enabled)
            {
                string warningMessage = string.Empty;
                // Nothing happens when the typed value equals the article's current last cost.
                // When _ArticuloCompradoEjercicioActual returns true, it also fills
                // warningMessage.
                if (ewTxtUltimoCoste.Value != _oArticulo._UltimoCoste &&
                    _oArticulo._ArticuloCompradoEjercicioActual(ref warningMessage))
                {
                    FUNCTIONS._MessageBox(warningMessage, MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
                        MessageBoxDefaultButton.Button1, DialogResult.OK);
                    // Puts the old value back. The ValueChanged event this raises stops at the
                    // equality test above, so it does not loop.
                    ewTxtUltimoCoste.Value = _oArticulo._UltimoCoste;
                }
            }
        }

        private void mtgReferpro_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // The default checkbox column commits at once. Without this, its new value would reach
            // CellValueChanged only when the cell is left, and the single-default rule there would
            // run late.
            if (this.mtgReferpro._Grid.Columns[this.mtgReferpro._Grid.CurrentCell.ColumnIndex].Name == "_Predet")
            {
                this.mtgReferpro._Grid.EndEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        private void mtgReferpro__ColChange(DataGridViewCell tdgvCurrentCel)
        {
            // The passed cell is only checked for null. The column and row used below are the
            // grid's current ones.
            if (tdgvCurrentCel != null)
            {
                if (this._lTalCol)
                {
                    // Size and color cells are editable only when the article uses sizes and
                    // colors. Other columns keep whatever ReadOnly state they already had.
                    if (this.mtgReferpro._Grid.Columns[this.mtgReferpro._Grid.CurrentCell.ColumnIndex].Name == "_Talla" ||
                        this.mtgReferpro._Grid.Columns[this.mtgReferpro._Grid.CurrentCell.ColumnIndex].Name == "_Color")
                    {
                        if (!_oArticulo._Con_TallasyColores)
                        {
                            this.mtgReferpro._Grid.CurrentCell.ReadOnly = true;
                        }
                        else
                        {
                            this.mtgReferpro._Grid.CurrentCell.ReadOnly = false;
                        }
                    }
                }

                if (this.mtgReferpro._Grid.Columns[this.mtgReferpro._Grid.CurrentCell.ColumnIndex].Name == "_Cambio")
                {
                    // The exchange rate is locked when the row's currency equals the company
                    // currency, both trimmed. For example, a company currency of "EUR" and a row
                    // currency of "EUR " lock the cell.
                    if (this._lcMonedaEmpresa.Trim() ==
                        this.mtgReferpro._Grid.Rows[this.mtgReferpro._Grid.CurrentRow.Index].Cells["_Moneda"].Value.ToString().Trim())
                    {
                        this.mtgReferpro._Grid.CurrentCell.ReadOnly = true;
                    }
                    else
                    {
                        this.mtgReferpro._Grid.CurrentCell.ReadOnly = false;
                    }

                }
            }
        }

        private void mtgReferpro_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // A negative index means a header cell, which has no bound reference.
            if (e.RowIndex < 0) return;
            bool isColor = _oArticulo._lColor;
            bool preciosDistintos = _oArticulo._PreciosDistintos == 2;

            // The whole block is skipped only for an article that uses color and has
            // _PreciosDistintos equal to 2. Refresh and the modified flag still run.
            if (!isColor || !preciosDistintos)
            {
                Articulo.Referencias.Referencia toRef = (Articulo.Referencias.Referencia)this.mtgReferpro._Grid.Rows[e.RowIndex].DataBoundItem;

                if (this.mtgReferpro._Grid.Columns[e.ColumnIndex].Name == "_Pcompra" ||
                    this.mtgReferpro._Grid.Columns[e.ColumnIndex].Name.StartsWith("_Dto") ||
                    this.mtgReferpro._Grid.Columns[e.ColumnIndex].Name == "_Gastos" ||
                    this.mtgReferpro._Grid.Columns[e.ColumnIndex].Name == "_Cambio" ||
                    this.mtgReferpro._Grid.Columns[e.ColumnIndex].Name == "_Fecha_Ult")
                {
                    // Only the default reference offers to copy its cost into the last-cost box.
                    // The copy goes into the text box first, and the article's _UltimoCoste is
                    // written only if it still differs.
                    if (toRef._Predet)
                    {
                        if (DialogResult.Yes == FUNCTIONS._MessageBox(
                                "¿Desea actualizar el último coste de la ficha del artículo con el coste del proveedor?", this.Text,
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
                        {
                            this.ewTxtUltimoCoste.Value = toRef._CosteEuro;
                            if (this.ewTxtUltimoCoste.Value != _oArticulo._UltimoCoste)
                            {
                                _oArticulo._UltimoCoste = toRef._CosteEuro;
                            }
                        }
                    }
                }
                else if (this.mtgReferpro._Grid.Columns[e.ColumnIndex].Name == "_Predet")
                {
                    List<Articulo.Referencias.Referencia> tListReferencias =
                        _oArticulo._Referencias._Items.ToList<Articulo.Referencias.Referencia>();

                    // Checking one reference unchecks all the others and then sets this one again,
                    // so at most one stays default. Unchecking a reference leaves none marked
                    // default.
                    if (toRef._Predet)
                    {
                        foreach (Articulo.Referencias.Referencia curRef in tListReferencias)
                        {
                            curRef._Predet = false;
                        }

                        toRef._Predet = true;
                    }
                }
                else if (this.mtgReferpro._Grid.Columns[e.ColumnIndex].Name == "_Moneda" &&
                         !string.IsNullOrEmpty(toRef._Moneda))
                {
                    // If the typed currency code is not in the combo's list, a row with that code
                    // and its name from the MONEDA table is added, so the cell can display it. A
                    // missing name still adds the row.
                    DataTable dtMonedas =
                        (DataTable)((ewDataGridViewComboBoxColumn)this.mtgReferpro._Grid.Columns[e.ColumnIndex])
                        .DataSource;
                    if (dtMonedas.Select("index='" + toRef._Moneda + "'").Count() == 0)
                    {
                        DataRow tDrRowMoneda = dtMonedas.NewRow();
                        tDrRowMoneda["index"] = toRef._Moneda;
                        tDrRowMoneda["value"] = DB.SQLValor("MONEDA", "CODIGO", toRef._Moneda, "nombre", "GESTION");

                        dtMonedas.Rows.Add(tDrRowMoneda);
                    }
                }

            }
            this.mtgReferpro._Grid.Refresh();
            if (_oArticulo != null)
                _oArticulo._ModifReferpro = true;
        }

        private void EwgridCostesAlmacen_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Only edits in the _Cost_Ult column are checked. Warehouse, size and color are read
            // from the row when those columns exist and are otherwise passed as empty strings.
            if (ewgridCostesAlmacen.Columns[e.ColumnIndex].Name == "_Cost_Ult")
            {
                string Almacen = string.Empty;
                string Talla = string.Empty;
                string Color = string.Empty;

                if (ewgridCostesAlmacen.Columns.Contains("_Almacen"))
                {
                    Almacen = (string)ewgridCostesAlmacen["_Almacen", e.RowIndex].Value;
                }

                if (ewgridCostesAlmacen.Columns.Contains("_Talla"))
                {
                    Talla = (string)ewgridCostesAlmacen["_Talla", e.RowIndex].Value;
                }

                if (ewgridCostesAlmacen.Columns.Contains("_Color"))
                {
                    Color = (string)ewgridCostesAlmacen["_Color", e.RowIndex].Value;
                }

                string warningMessage = string.Empty;
                if (_oArticulo._ArticuloCompradoEjercicioActual(ref warningMessage, Almacen, Talla, Color))
                {
                    FUNCTIONS._MessageBox(warningMessage, MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
                        MessageBoxDefaultButton.Button1, DialogResult.OK);
                    // Cancels the edit before it starts when the article was bought in the current
                    // year for that warehouse, size and color.
                    e.Cancel = true;
                }
            }
        }

        private void mtgReferpro_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            Articulo.Referencias.Referencia toRef =
                (Articulo.Referencias.Referencia)this.mtgReferpro._Grid.Rows[e.RowIndex].DataBoundItem;
            string s = this.mtgReferpro._Grid.Columns[e.ColumnIndex].Name;

            // A reference with a non-blank _AlbNum is linked to a document. Edits to the listed
            // columns of such a row need confirmation.
            if (!string.IsNullOrEmpty(toRef._AlbNum.Trim()) &&
                (s == "_Color" || s == "_Talla" || s == "_Moneda" || s == "_Pcompra" || s.StartsWith("_Dto") ||
                 s == "_Gastos" || s == "_Cambio" || s == "_Fecha_Ult"))
            {
                // Compares the shown text with the typed text, so typing the same value again does
                // not prompt.
                if (this.mtgReferpro._Grid[e.ColumnIndex, e.RowIndex].FormattedValue.ToString() != e.FormattedValue.ToString())
                {
                    if (DialogResult.Yes == FUNCTIONS._MessageBox(
                        $"El registro está relacionado con un documento, si cambia los datos de éste se eliminará la relación.{Environment.NewLine} ¿Está seguro de continuar?", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.Yes))
                    {
                        // Confirming clears the number, year and company of the linked document,
                        // which removes the link before the new value is stored.
                        toRef._AlbNum = toRef._AlbEjer = toRef._Empresa = string.Empty;
                    }
                    else
                    {
                        // Declining cancels validation and throws away the typed value, so the
                        // cell shows the stored value again.
                        e.Cancel = true;
                        this.mtgReferpro._Grid.CancelEdit();
                        this.mtgReferpro._Grid.RefreshEdit();
                    }
                }
            }
        }

        private void mtgReferpro__Row_Delete_After(DataGridViewRow tdgvRowDelete)
        {
            // Deleting a row marks the references as changed, as CellValueChanged does.
            if (_oArticulo != null)
                _oArticulo._ModifReferpro = true;
        }

        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            this.ewTxtUltimoCoste.Enabled = !llReadOnlyPaginas;
            this.txtFechaUltimaCompra.Enabled = !llReadOnlyPaginas;
            this.mtgReferpro._ReadOnly = llReadOnlyPaginas;
            this.ewgridCostesAlmacen.ReadOnly = llReadOnlyPaginas;

            // A user who is not a superuser and for whom _Opcesp returns true for "0003" always
            // gets the references grid read-only, even on an editable page.
            if (!Usuario._This._IsSuperUser && Usuario._This._Opcesp("0003"))
                this.mtgReferpro._ReadOnly = true;

            // The two average boxes are always disabled because their values are computed in
            // _Binding and never typed in.
            ewTxtPMS.Enabled = false;
            ewTxtPMC.Enabled = false;
        }

        public override void _Binding()
        {
            this.bindearControlPropiedadMante(ewTxtUltimoCoste, _ewMante, "Value", "_UltimoCoste");
            this.bindearControlPropiedadMante(txtFechaUltimaCompra, _ewMante, "Value", "_FechaUltimaCompra");

           
            // Averages are computed only for an article with a non-blank code. A new article
            // without one gets zeros.
            if (!string.IsNullOrWhiteSpace(this._ewMante._Codigo))
            {
                _oArticulo._Stock._Fecha = DateTime.Today;
                _oArticulo._Stock._Articulo = this._ewMante._Codigo;
                // The current calculation mode is saved here and restored after both averages are
                // read, so the temporary mode does not affect other users of _Stock.
                velnetor.Stock.TipoCalculo lOldtc = _oArticulo._Stock._TipoCalculo;
                // A Peso mode is kept. Any other mode becomes Stocks, unless the series rules
                // below replace it.
                if (_oArticulo._Stock._TipoCalculo != velnetor.Stock.TipoCalculo.Peso)
                {
                    _oArticulo._Stock._TipoCalculo = velnetor.Stock.TipoCalculo.Stocks;
                }
                if (!_llNuevoCalculo)
                {
                    // With the old calculation, a series article uses the grouped series mode when
                    // it has no model and the grouped models mode when it has one. The stock
                    // average label below follows the same split.
                    if (_oArticulo._UsaSeries)
                    {
                        if (string.IsNullOrWhiteSpace(_oArticulo._Modelo))
                        {
                            _oArticulo._Stock._TipoCalculo = velnetor.Stock.TipoCalculo.SeriesAgrupado;
                        }
                        else
                        {
                            _oArticulo._Stock._TipoCalculo = velnetor.Stock.TipoCalculo.ModelosAgrupado;
                        }
                    }
                }

                if (!_lTorbetro)
                {
                    // The purchase average is computed only when it is shown.
                    this.ewTxtPMC.Value = _oArticulo._Coste_Medio_Compra("");
                }
                if (_oArticulo._UsaSeries)
                {
                    if (string.IsNullOrWhiteSpace(_oArticulo._Modelo))
                    {
                        this.ewlblPMS.Text = "P.M. series:";
                    }
                    else
                    {
                        this.ewlblPMS.Text = "P.M. modelos:";
                    }
                }
                else
                {
                    this.ewlblPMS.Text = "P.M. stock:";
                }
                this.ewTxtPMS.Value = _oArticulo._Coste_Medio_stock("");
                var lColor = _oArticulo._lColor;
                var lPreciosDistintos = _oArticulo._PreciosDistintos;
                _oArticulo._Stock._TipoCalculo = lOldtc;
                if (TipoPrecio == 0)
                    this.ewpictureinfo1.Visible = false;
                // Clears the per-row averages cache so the warehouse rows are recalculated when
                // they are next painted for this article.
                ResetCachePreciosMedios();
            }
            else
            {
                this.ewTxtPMC.Value = 0;
                this.ewTxtPMS.Value = 0;
                this.ewpictureinfo1.Visible = false;
            }

            var LRef = _oArticulo._Referencias;
            var LUltCo = _oArticulo._UltimosCostes;
        }

    }
}
