/*
 * Edits an article's component breakdown (escandallo) on one tab page: a breakdown check box,
 * combos for breakdown type, document type and cost type, a check box for not moving component
 * stock, a grid of component rows and read-only cost and sale totals. The constructor wires the
 * handlers, attaches the grid to the article's component list and fills the combos. _Binding then
 * ties the controls to the article's properties, and _BloquearControles decides which controls are
 * editable. The change handlers keep the controls consistent with each other and with the article:
 * ticking one check box clears the other, the document type limits the cost types offered, and
 * grid edits reprice rows and refresh the totals. The _lReadOnly flag stored by _BloquearControles
 * is read by these handlers, so later enable decisions still respect read-only mode.
 */
using System;
using System.Linq;
using brinoria.articulo.Forms;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.functions;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.formul.UserControls;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Resources;

namespace brinoria.articulo.UserControls
{
    /// <summary>
    /// Tab page bound to an article; it observes CambioOpcArtTrazaEsca notifications so the stock
    /// check box can be refreshed from the business object.
    /// </summary>
    public class ArticulosPaginaEscandallo : PaginaManteBase, ITabMante, IObserver<CambioOpcArtTrazaEsca>
    {
        /// <summary>
        /// Read-only state last passed to _BloquearControles; every handler that re-enables a combo
        /// ANDs with its negation.
        /// </summary>
        private bool _lReadOnly;
        /// <summary>
        /// True only while prepararTipoEscandallo replaces the document-type combo's data source,
        /// so the SelectedValueChanged events raised by that reload do not overwrite the article's
        /// cost or breakdown type.
        /// </summary>
        private bool _lRecargandoTipoEscandallo;

        /// <summary>
        /// Refreshes the stock check box from the article whenever an option change is pushed; the
        /// notification's contents are not read.
        /// </summary>
        public void OnNext(CambioOpcArtTrazaEsca toCambioOpcArtTrazaEsca)
        {
                actualizarControlVisualConValorDeNegocio(ewchkDesactivarEscandallo);
        }

        public void OnCompleted()
        {}

        public void OnError(Exception error)
        {
        }

        /// <summary>
        /// Casts the bound ewMante to Articulo, so the page throws InvalidCastException if it was
        /// built with any other ewMante subtype.
        /// </summary>
        public Articulo _oArticulo
        {
            get { return (Articulo)_ewMante; }
        }

        public String _Articulo
        {
            get { return _ewMante._Codigo; }
        }

        #region "Constructores"
        public ArticulosPaginaEscandallo()
        {

            InitializeComponent();
        }

        /// <summary>
        /// Handlers are subscribed before _ewMante is set, and all of this is skipped in design
        /// mode, where no article exists.
        /// </summary>
        public ArticulosPaginaEscandallo(ewbase.ewMante toArticulo, brinoria.formul.FormBase loForm = null)
        {
            InitializeComponent();
            if (!DesignMode)
            {
                eventosControles();
                _ewMante = toArticulo;
                _oForm = loForm;

                constructorVarios();
            }
        }

        /// <summary>
        /// Runs once from the constructor, after _ewMante is set, because every step reads
        /// _oArticulo.
        /// </summary>
        private void constructorVarios()
        {
            Articulo.Escandallos laux = _oArticulo._Escandallos;
            // An existing grid on the component list is kept; this grid is attached only when none
            // is set.
            if (laux._Grid == null)
            {
                laux._Grid = mtgEscandallos;
            }

            mtgEscandallos._Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            mtgEscandallos._Grid.ScrollBars = ScrollBars.Both;

            // These panels are hidden when _lTorbetro is set.
            ewpanelDesactivar.Visible = !_lTorbetro;
            ewPanelTotalesEscandallo.Visible = !_lTorbetro;

            // All three combos are filled with their "none" entries here; _Binding must run
            // afterwards to select the article's values.
            prepararTipoDesglose();
            prepararTipoCoste();
            prepararTipoEscandallo();
            // Help page address built from a global download base variable plus a fixed relative
            // path.
            btInfo._UrlWeb = btInfo._UrlMasInformacion = EW_GLOBAL._GetVariable("wc_DescargasSage50") + "help/articulos_escandallo.html"; ;           

            // On screens 900 pixels tall or less, the component panel loses 55 pixels so the page
            // fits.
            if (Screen.PrimaryScreen.Bounds.Height <= 900)
                ewPanelEscandallos.Height -= 55;
        }

        #endregion

        #region "Eventos"
        /// <summary>
        /// Called once from the constructor; calling it again would subscribe each handler twice.
        /// </summary>
        protected override void eventosControles()
        {
            ewchkDesglose.CheckedChanged += ewchkDesglose_CheckedChanged;
            ewcomboTipoEscandallo.SelectedValueChanged += ewcomboTipoEscandallo_SelectedValueChanged;
            ewchkDesactivarEscandallo.CheckedChanged += ewchkDesactivarEscandallo_CheckedChanged;            
            mtgEscandallos._Row_Delete_After += mtgEscandallos__Row_Delete_After;
            mtgEscandallos._Row_New_After += mtgEscandallos__Row_New_After;
            mtgEscandallos._Grid.CellValueChanged += mtgEscandallos_CellValueChanged;
            mtgEscandallos._ColChange += mtgEscandallos__ColChange;            
        }

        /// <summary>
        /// Runs for every grid cell edit. Only edits to the tariff, color or size columns reprice
        /// the row, but the totals are recalculated after any edit.
        /// </summary>
        private void mtgEscandallos_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (mtgEscandallos._Grid.Columns[e.ColumnIndex].Name == "_Tarifa" ||
                mtgEscandallos._Grid.Columns[e.ColumnIndex].Name == "_Color" ||
                mtgEscandallos._Grid.Columns[e.ColumnIndex].Name == "_Talla")
            {
                Articulo.Escandallos.Escandallo _oEscandallo = (Articulo.Escandallos.Escandallo)mtgEscandallos._Grid.Rows[e.RowIndex].DataBoundItem;
                // Loads the component article by its code to look up its price; the row's _Pvp is
                // changed only when a tariff is set.
                Articulo _oArticuloAux = new Articulo(_oEscandallo._Componente);
                if (!String.IsNullOrWhiteSpace(_oEscandallo._Tarifa))
                {
                    if (!String.IsNullOrWhiteSpace(_oEscandallo._Talla) && !String.IsNullOrWhiteSpace(_oEscandallo._Color))
                    {
                        // The size and color lookup is used only when both are filled and the
                        // component's _PreciosDistintos equals 2; every other case uses the price
                        // for the tariff alone. The values are trimmed at the end because they are
                        // stored with trailing spaces.
                        if (_oArticuloAux._PreciosDistintos == 2)
                        {
                            _oEscandallo._Pvp = _oArticuloAux._GetPrecioByTarifa(_oEscandallo._Tarifa, _oEscandallo._Talla.TrimEnd(), _oEscandallo._Color.TrimEnd());
                        }
                        else
                        {
                            _oEscandallo._Pvp = _oArticuloAux._GetPrecioByTarifa(_oEscandallo._Tarifa);
                        }

                    }
                    else
                    {
                        _oEscandallo._Pvp = _oArticuloAux._GetPrecioByTarifa(_oEscandallo._Tarifa);
                    }
                }
            }
            bindingTotales();
        }

        /// <summary>
        /// Makes the size and color cells editable only for components that have sizes and colors.
        /// An empty component code makes the cell read-only. The check uses the grid's CurrentCell,
        /// not the argument, and runs only when _lTalCol is set.
        /// </summary>
        private void mtgEscandallos__ColChange(DataGridViewCell tdgvCurrentCel)
        {
            if (tdgvCurrentCel != null)
            {
                if (_lTalCol)
                {
                    if (mtgEscandallos._Grid.Columns[mtgEscandallos._Grid.CurrentCell.ColumnIndex].Name == "_Talla" || mtgEscandallos._Grid.Columns[mtgEscandallos._Grid.CurrentCell.ColumnIndex].Name == "_Color")
                    {
                        if (Convert.ToString(mtgEscandallos._Grid.Rows[mtgEscandallos._Grid.CurrentCell.RowIndex].Cells["_Componente"].Value).Trim() != "")
                        {
                            Articulo _oArticuloAux = new Articulo(Convert.ToString(mtgEscandallos._Grid.Rows[mtgEscandallos._Grid.CurrentCell.RowIndex].Cells["_Componente"].Value));
                            if (!_oArticuloAux._Con_TallasyColores)
                                mtgEscandallos._Grid.CurrentCell.ReadOnly = true;
                            else
                                mtgEscandallos._Grid.CurrentCell.ReadOnly = false;
                        }
                        else
                            mtgEscandallos._Grid.CurrentCell.ReadOnly = true;
                    }
                }
            }
        }

        /// <summary>
        /// Validates the chosen document type and then sets the cost combo's list, value and
        /// enabled state. Purchase-related types need the global WL_COMESC option; without it a
        /// warning is shown, the combo goes back to the article's stored type and the cost combo is
        /// disabled.
        /// </summary>
        private void ewcomboTipoEscandallo_SelectedValueChanged(object sender, EventArgs e)
        {
            if (ewcomboTipoEscandallo.SelectedValue != null)
            {
                Articulo.TipoEscandallo vTipoEscandallo = (Articulo.TipoEscandallo)ewcomboTipoEscandallo.SelectedValue;

                if (vTipoEscandallo == Articulo.TipoEscandallo.Compras || vTipoEscandallo == Articulo.TipoEscandallo.VentasCompras)
                {
                    if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_COMESC")))
                    {
                        FUNCTIONS._MessageBox("Para seleccionar este tipo de escandallo debe activar la opción 'DESGLOSAR EN COMPRAS ESCANDALLO DE ARTÍCULO' del mantenimiento de empresa.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // Setting SelectedValue here raises this handler again with the restored
                        // type.
                        ewcomboTipoEscandallo.SelectedValue = _oArticulo._TipoEscandallo;
                        ewcomboCosteEscandallo.Enabled = false;
                        return;
                    }
                }
                    switch (vTipoEscandallo)
                    {
                            // Sales only: the cost list includes the "none" entry, and the cost
                            // type is reset to SinTipo unless the list is being reloaded.
                            case Articulo.TipoEscandallo.Ventas:
                            prepararTipoCoste();
                            if (!_lRecargandoTipoEscandallo)
                            {
                                ewcomboCosteEscandallo.SelectedValue = Articulo.TipoCosteEscandallo.SinTipo;
                                _oArticulo._TipoCosteEscandallo = Articulo.TipoCosteEscandallo.SinTipo;
                            }
                            ewcomboCosteEscandallo.Enabled = false;
                            break;
                            // Purchases: the "none" cost entry is removed, and an article whose
                            // cost type is still SinTipo gets Ventas, so a purchase breakdown
                            // always has a real cost type. Example: the article holds SinTipo and
                            // the combo shows Compras; the values differ, so both become Ventas.
                            case Articulo.TipoEscandallo.Compras:
                            prepararTipoCoste(false);
                            ewcomboTipoDesglose.Enabled = false;
                                if (!_lRecargandoTipoEscandallo && _oArticulo._TipoCosteEscandallo != (Articulo.TipoCosteEscandallo)ewcomboCosteEscandallo.SelectedValue)
                                {
                                    if (_oArticulo._TipoCosteEscandallo == Articulo.TipoCosteEscandallo.SinTipo)
                                    {
                                        ewcomboCosteEscandallo.SelectedValue = Articulo.TipoCosteEscandallo.Ventas;
                                        _oArticulo._TipoCosteEscandallo = Articulo.TipoCosteEscandallo.Ventas;
                                    }
                                    ewcomboCosteEscandallo.SelectedValue = _oArticulo._TipoCosteEscandallo;
                                }
                                ewcomboCosteEscandallo.Enabled = !_lReadOnly;
                            break;
                            case Articulo.TipoEscandallo.VentasCompras:
                            prepararTipoCoste(false);
                            ewcomboTipoDesglose.Enabled = !_lReadOnly;
                            if (!_lRecargandoTipoEscandallo && _oArticulo._TipoCosteEscandallo != (Articulo.TipoCosteEscandallo)ewcomboCosteEscandallo.SelectedValue)
                            {
                                if (_oArticulo._TipoCosteEscandallo == Articulo.TipoCosteEscandallo.SinTipo)
                                {
                                    ewcomboCosteEscandallo.SelectedValue = Articulo.TipoCosteEscandallo.Ventas;
                                    _oArticulo._TipoCosteEscandallo = Articulo.TipoCosteEscandallo.Ventas;
                                }
                                ewcomboCosteEscandallo.SelectedValue = _oArticulo._TipoCosteEscandallo;
                            }
                            ewcomboCosteEscandallo.Enabled = !_lReadOnly;
                            break;
                            // Production forces the breakdown to PrecioProductoPrincipal and the
                            // cost to Compras, and locks both combos, except while the list is
                            // reloading.
                            case Articulo.TipoEscandallo.Produccion:
                            prepararTipoCoste(false);
                            if (!_lRecargandoTipoEscandallo)
                            {
                                ewcomboTipoDesglose.SelectedValue = Articulo.TipoDesglose.PrecioProductoPrincipal;
                                _oArticulo._TipoDesglose = Articulo.TipoDesglose.PrecioProductoPrincipal;
                                ewcomboTipoDesglose.Enabled = false;
                                ewcomboCosteEscandallo.SelectedValue = Articulo.TipoCosteEscandallo.Compras;
                                _oArticulo._TipoCosteEscandallo = Articulo.TipoCosteEscandallo.Compras;
                                ewcomboCosteEscandallo.Enabled = false;
                            }
                            break;
                    }
                // This final assignment overrides the enabled state set inside the switch: the
                // breakdown-type combo stays disabled for Compras and Produccion.
                ewcomboTipoDesglose.Enabled = !_lReadOnly && vTipoEscandallo != Articulo.TipoEscandallo.Compras && vTipoEscandallo != Articulo.TipoEscandallo.Produccion;
            }
        }

        /// <summary>
        /// The binding is written before anything else so the article's _Desglose matches the box.
        /// Both lists are rebuilt with their "none" entry only while the box is unchecked.
        /// Replacing the data sources drops the selections, which is why the three combos re-read
        /// the article at the end.
        /// </summary>
        private void ewchkDesglose_CheckedChanged(object sender, EventArgs e)
        {
            if (ewchkDesglose.DataBindings.Count > 0)
                ewchkDesglose.DataBindings[0].WriteValue();
            prepararTipoDesglose(!ewchkDesglose.Checked);
            prepararTipoEscandallo(!ewchkDesglose.Checked);
            ewcomboTipoDesglose.Enabled = ewchkDesglose.Checked && !_lReadOnly;
            ewcomboTipoEscandallo.Enabled = ewchkDesglose.Checked && !_lReadOnly;
            if (ewchkDesglose.Checked)
            {
                // Breakdown and "don't move stock" cannot both be set; clearing that box runs its
                // handler.
                ewchkDesactivarEscandallo.Checked = false;
                // Turning on the breakdown never leaves SinDesglose selected; it defaults to
                // PrecioProductoPrincipal.
                ewcomboTipoDesglose.SelectedValue = _oArticulo._TipoDesglose == Articulo.TipoDesglose.SinDesglose ? Articulo.TipoDesglose.PrecioProductoPrincipal : _oArticulo._TipoDesglose;
                ewcomboTipoEscandallo.Enabled = ewcomboTipoEscandallo.Enabled && !_oArticulo._EsMontaje;
            }
            if (ewcomboTipoEscandallo.DataBindings.Count > 0)
                ewcomboTipoEscandallo.DataBindings[0].ReadValue();
            if (ewcomboTipoDesglose.DataBindings.Count > 0)
                ewcomboTipoDesglose.DataBindings[0].ReadValue();
            if(ewcomboCosteEscandallo.DataBindings.Count >0)
                ewcomboCosteEscandallo.DataBindings[0].ReadValue();
        }

               /// <summary>
               /// Writes the box to the article directly. If the property does not keep the value,
               /// the binding re-reads it so the box shows what the article holds.
               /// </summary>
               private void ewchkDesactivarEscandallo_CheckedChanged(object sender, EventArgs e)
        {
            _oArticulo._Desactivar_Escandallo = ewchkDesactivarEscandallo.Checked;
            if (_oArticulo._Desactivar_Escandallo != ewchkDesactivarEscandallo.Checked)
                ewchkDesactivarEscandallo.DataBindings[0].ReadValue();
            // When checked, the breakdown is turned off on the article and on the box (which runs
            // the breakdown handler), and the breakdown type goes back to SinDesglose.
            if (ewchkDesactivarEscandallo.Checked)
            {
                _oArticulo._Desglose = ewchkDesglose.Checked = false;                
                ewcomboTipoDesglose.SelectedValue = Articulo.TipoDesglose.SinDesglose;
            }
        }

        private void mtgEscandallos__Row_Delete_After(DataGridViewRow trRowDelete)
        {
            bindingTotales();
        }

        private void mtgEscandallos__Row_New_After(DataGridViewRow tdgvRowLastInsert, bool tlInsert)
        {
            bindingTotales();
        }

        #endregion

        /// <summary>
        /// Refreshes the totals text from the article's component list. Called after grid edits,
        /// inserts and deletes and from _Binding.
        /// </summary>
        private void bindingTotales()
        {
            if (!_lTorbetro)
            {
                // The totals are shown only when _lTorbetro is false, the same condition that controls
                // the totals panel's visibility. A null component list shows empty text.
                ewTxtTotalCosteEscandallo.Text = _oArticulo._Escandallos != null ? _oArticulo._Escandallos._TotalCoste : "";
                ewTxtTotalVentaEscandallo.Text = _oArticulo._Escandallos != null ? _oArticulo._Escandallos._TotalVenta : ""; ;
            }
            // The currency label is set only while empty, so it is computed once. The symbol is
            // preferred, with the abbreviation used when the symbol is blank, and both labels get
            // the same text.
            if (string.IsNullOrWhiteSpace(ewlabelDivisaTotalVenta.Text))
            {
                ewlabelDivisaTotalVenta.Text = ewlabelDivisaTotalCoste.Text = EW_GLOBAL._Moneda != null ? (!String.IsNullOrWhiteSpace(EW_GLOBAL._Moneda._Simbolo) ? EW_GLOBAL._Moneda._Simbolo : EW_GLOBAL._Moneda._Abrev) : "";
            }
            // Assembly articles relabel the breakdown box to show it applies only to quotes.
            if (_oArticulo._EsMontaje)
                ewchkDesglose.Text = "Desglose (solo presupuestos)";
            else ewchkDesglose.Text = "Desglose";
        }

        #region "Metodos privados"
        /// <summary>
        /// Builds a description-to-value list from every TipoDesglose member in ascending enum
        /// order. The zero member is the "none" entry and is kept only when the flag is true.
        /// Descriptions must be unique, because Dictionary.Add throws on a duplicate key.
        /// </summary>
        private void prepararTipoDesglose(bool tbIncluirSinDesglose = true)
        {
            Dictionary<String, Articulo.TipoDesglose> loLista = new Dictionary<string, Articulo.TipoDesglose>();
            foreach (Articulo.TipoDesglose item in Enum.GetValues(typeof(Articulo.TipoDesglose)))
            {
                if (tbIncluirSinDesglose && item == 0)
                {
                    loLista.Add(item.__GetDescription(), item);
                    continue;
                }
                if (item == 0)
                    continue;

                loLista.Add(item.__GetDescription(), item);
            }

            ewcomboTipoDesglose.DisplayMember = "Key";
            ewcomboTipoDesglose.ValueMember = "Value";
            // ToList yields KeyValuePair items, which is why the members are "Key" and "Value".
            ewcomboTipoDesglose.DataSource = loLista.ToList();
        }

        /// <summary>
        /// Same scheme as prepararTipoDesglose, for TipoCosteEscandallo: the zero member is the
        /// "none" entry and is included only on request.
        /// </summary>
        private void prepararTipoCoste(bool tbIncluirSinCoste = true)
        {
            Dictionary<String, Articulo.TipoCosteEscandallo> loLista = new Dictionary<string, Articulo.TipoCosteEscandallo>();
            foreach (Articulo.TipoCosteEscandallo item in Enum.GetValues(typeof(Articulo.TipoCosteEscandallo)))
            {
                if (tbIncluirSinCoste && item == 0)
                {
                    loLista.Add(item.__GetDescription(), item);
                    continue;
                }
                if (item == 0)
                    continue;

                loLista.Add(item.__GetDescription(), item);
            }

            ewcomboCosteEscandallo.DisplayMember = "Key";
            ewcomboCosteEscandallo.ValueMember = "Value";
            ewcomboCosteEscandallo.DataSource = loLista.ToList();
        }

        /// <summary>
        /// Like the other list builders, but the shown text depends on the global wl_protran
        /// option. Without it the production-only member is dropped and the combined members are
        /// relabeled without production, e.g. "Compra y producción" is shown as "Compra". Matching
        /// is done on the Spanish description text, so renaming a description stops its relabel or
        /// removal.
        /// </summary>
        private void prepararTipoEscandallo(bool tbIncluirSinDesglose = true)
        {
            Dictionary<String, Articulo.TipoEscandallo> loLista = new Dictionary<string, Articulo.TipoEscandallo>();
            bool lProtran = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_protran"));
            foreach (Articulo.TipoEscandallo item in Enum.GetValues(typeof(Articulo.TipoEscandallo)))
            {
                String strDesc = item.__GetDescription();

                if (!lProtran)
                {
                    switch (item.__GetDescription())
                    {
                        case "Solo producción":
                            continue;

                        case "Venta y producción":
                            strDesc = "Venta";
                            break;
                        case "Compra y producción":
                            strDesc = "Compra";
                            break;
                        case "Venta,compra y producción":
                            strDesc = "Venta y compra";
                            break;
                    }
                }                

                // Relabeled texts must also stay unique among the kept members, or Add throws.
                if (tbIncluirSinDesglose && item == 0)
                {
                    loLista.Add(strDesc, item);
                    continue;
                }
                if (item == 0)
                    continue;

                loLista.Add(strDesc, item);
            }
            // The flag is set around the DataSource assignment only, because that assignment
            // raises SelectedValueChanged.
            _lRecargandoTipoEscandallo = true;
            ewcomboTipoEscandallo.DisplayMember = "Key";
            ewcomboTipoEscandallo.ValueMember = "Value";
            ewcomboTipoEscandallo.DataSource = loLista.ToList();
            _lRecargandoTipoEscandallo = false;
        }
        #endregion
        #region "Publicos"
        /// <summary>
        /// Stores the read-only flag for the handlers and applies the same enable rules they use.
        /// The breakdown-type combo needs the breakdown on and a type other than Compras or
        /// Produccion. The document-type combo needs the breakdown on and a non-assembly article.
        /// The cost combo is off for Ventas and Produccion. The totals boxes are read-only in every
        /// case.
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            _lReadOnly = llReadOnlyPaginas;
            ewchkDesglose.Enabled = !llReadOnlyPaginas;
            ewcomboTipoDesglose.Enabled = !llReadOnlyPaginas && _oArticulo._Desglose && _oArticulo._TipoEscandallo != Articulo.TipoEscandallo.Compras && _oArticulo._TipoEscandallo != Articulo.TipoEscandallo.Produccion;
            ewcomboTipoEscandallo.Enabled = !llReadOnlyPaginas && _oArticulo._Desglose && !_oArticulo._EsMontaje;
            ewchkDesactivarEscandallo.Enabled = !llReadOnlyPaginas;                        
            ewcomboCosteEscandallo.Enabled = !llReadOnlyPaginas && _oArticulo._TipoEscandallo != Articulo.TipoEscandallo.Ventas && _oArticulo._TipoEscandallo != Articulo.TipoEscandallo.Produccion;
            // A sales-only breakdown always shows the SinTipo cost.
            if (_oArticulo._TipoEscandallo == Articulo.TipoEscandallo.Ventas)
                ewcomboCosteEscandallo.SelectedValue = Articulo.TipoCosteEscandallo.SinTipo;
            ewTxtTotalCosteEscandallo.ReadOnly = true;
            ewTxtTotalVentaEscandallo.ReadOnly = true;            
            mtgEscandallos._ReadOnly = llReadOnlyPaginas;
        }

        /// <summary>
        /// The first call adds a two-way binding for each control; later calls re-read the current
        /// values. The breakdown box is bound first, then the breakdown, cost and document-type
        /// combos, and the stock box last. The totals are refreshed at the end.
        /// </summary>
        public override void _Binding()
        {
            if (ewchkDesglose.DataBindings["Checked"] != null)
            {
                ewchkDesglose.DataBindings[0].ReadValue();
            }
            else { ewchkDesglose.DataBindings.Add("Checked", _ewMante, "_Desglose", true); }

            if (ewcomboTipoDesglose.DataBindings["SelectedValue"] != null)
            {
                ewcomboTipoDesglose.DataBindings[0].ReadValue();
            }
            else { ewcomboTipoDesglose.DataBindings.Add("SelectedValue", _ewMante, "_TipoDesglose", true); }

            if (ewcomboCosteEscandallo.DataBindings["SelectedValue"] != null)
            {
                ewcomboCosteEscandallo.DataBindings[0].ReadValue();
            }
            else { ewcomboCosteEscandallo.DataBindings.Add("SelectedValue", _ewMante, "_TipoCosteEscandallo", true); }

            if (ewcomboTipoEscandallo.DataBindings["SelectedValue"] != null)
            {
                ewcomboTipoEscandallo.DataBindings[0].ReadValue();
            }
            else { ewcomboTipoEscandallo.DataBindings.Add("SelectedValue", _ewMante, "_TipoEscandallo", true); }

            if (ewchkDesactivarEscandallo.DataBindings["Checked"] != null)
            {
                ewchkDesactivarEscandallo.DataBindings[0].ReadValue();
            }
            else { ewchkDesactivarEscandallo.DataBindings.Add("Checked", _ewMante, "_Desactivar_Escandallo", true); }            
            Articulo.Escandallos laux = _oArticulo._Escandallos;            
            bindingTotales();
        }
        #endregion

        #region "Form events"
        
        /// <summary>
        /// Opens the same help page as btInfo in a modal informational window.
        /// </summary>
        private void ewImgInfo_Click(object sender, EventArgs e)
        {
            frmInformativo _oinfo = new frmInformativo(true) {_Web = EW_GLOBAL._GetVariable("wc_DescargasSage50") + "help/articulos_escandallo.html" };
            _oinfo.ShowDialog();
        }
        #endregion

        #region "Diseñador"

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer container, then the base page.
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
        /// Builds the layout: a flow panel holding an options section (the breakdown and stock
        /// rows), the titled component panel, the grid and a totals row.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewFlowPanelEscandallos = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewFlowPanelOpciones = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelOpciones = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelDesglose = new brinoria.objetos.ewpanel();
            this.ewcomboTipoEscandallo = new brinoria.objetos.ewcombobox();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewchkDesglose = new brinoria.objetos.ewcheckbox();
            this.ewcomboTipoDesglose = new brinoria.objetos.ewcombobox();
            this.ewlblTipoEscandallo = new brinoria.objetos.ewlabel();
            this.ewpanelDesactivar = new brinoria.objetos.ewpanel();
            this.ewcomboCosteEscandallo = new brinoria.objetos.ewcombobox();
            this.ewchkDesactivarEscandallo = new brinoria.objetos.ewcheckbox();
            this.ewlblCosteEscandallo = new brinoria.objetos.ewlabel();
            this.ewPanelEscandallos = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.mtgEscandallos = new brinoria.objetos.UserControls.Mantegrid();
            this.ewPanelTotalesEscandallo = new brinoria.objetos.ewpanel();
            this.ewlabelDivisaTotalCoste = new brinoria.objetos.ewlabel();
            this.ewlabelDivisaTotalVenta = new brinoria.objetos.ewlabel();
            this.ewTxtTotalVentaEscandallo = new brinoria.objetos.ewtextbox();
            this.ewTxtTotalCosteEscandallo = new brinoria.objetos.ewtextbox();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.btInfo = new brinoria.botones.UserControls.btInfo();
            this.ewFlowPanelEscandallos.SuspendLayout();
            this.ewFlowPanelOpciones.SuspendLayout();
            this.ewPanelOpciones.SuspendLayout();
            this.ewpanelDesglose.SuspendLayout();
            this.ewpanelDesactivar.SuspendLayout();
            this.ewPanelEscandallos.SuspendLayout();
            this.ewPanelTotalesEscandallo.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewFlowPanelEscandallos
            // 
            this.ewFlowPanelEscandallos.AutoSize = true;
            this.ewFlowPanelEscandallos.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelEscandallos.Controls.Add(this.ewFlowPanelOpciones);
            this.ewFlowPanelEscandallos.Controls.Add(this.ewPanelEscandallos);
            this.ewFlowPanelEscandallos.Controls.Add(this.mtgEscandallos);
            this.ewFlowPanelEscandallos.Controls.Add(this.ewPanelTotalesEscandallo);
            this.ewFlowPanelEscandallos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowPanelEscandallos.Location = new System.Drawing.Point(0, 0);
            this.ewFlowPanelEscandallos.Name = "ewFlowPanelEscandallos";
            this.ewFlowPanelEscandallos.Size = new System.Drawing.Size(918, 499);
            this.ewFlowPanelEscandallos.TabIndex = 1;
            // 
            // ewFlowPanelOpciones
            // 
            this.ewFlowPanelOpciones.AutoSize = true;
            this.ewFlowPanelOpciones.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelOpciones.Controls.Add(this.ewPanelOpciones);
            this.ewFlowPanelOpciones.Controls.Add(this.ewpanelDesglose);
            this.ewFlowPanelOpciones.Controls.Add(this.ewpanelDesactivar);
            this.ewFlowPanelOpciones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowPanelOpciones.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelOpciones.Location = new System.Drawing.Point(3, 3);
            this.ewFlowPanelOpciones.Name = "ewFlowPanelOpciones";
            this.ewFlowPanelOpciones.Size = new System.Drawing.Size(898, 97);
            this.ewFlowPanelOpciones.TabIndex = 0;
            // 
            // ewPanelOpciones
            // 
            this.ewPanelOpciones._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelOpciones._Panel.Name = "_Panel";
            this.ewPanelOpciones._Panel.Size = new System.Drawing.Size(898, 65535);
            this.ewPanelOpciones._Panel.TabIndex = 1;
            this.ewPanelOpciones._Titulo = "Opciones";
            this.ewPanelOpciones.AllowDrop = true;
            this.ewPanelOpciones.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelOpciones.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelOpciones.Location = new System.Drawing.Point(0, 0);
            this.ewPanelOpciones.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelOpciones.Name = "ewPanelOpciones";
            this.ewPanelOpciones.Size = new System.Drawing.Size(898, 25);
            this.ewPanelOpciones.TabIndex = 6;
            this.ewPanelOpciones.TabStop = false;
            // 
            // ewpanelDesglose
            // 
            this.ewpanelDesglose.AutoSize = true;
            this.ewpanelDesglose.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelDesglose.Controls.Add(this.btInfo);
            this.ewpanelDesglose.Controls.Add(this.ewcomboTipoEscandallo);
            this.ewpanelDesglose.Controls.Add(this.ewlabel1);
            this.ewpanelDesglose.Controls.Add(this.ewchkDesglose);
            this.ewpanelDesglose.Controls.Add(this.ewcomboTipoDesglose);
            this.ewpanelDesglose.Controls.Add(this.ewlblTipoEscandallo);
            this.ewpanelDesglose.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelDesglose.Location = new System.Drawing.Point(3, 28);
            this.ewpanelDesglose.Name = "ewpanelDesglose";
            this.ewpanelDesglose.Size = new System.Drawing.Size(875, 30);
            this.ewpanelDesglose.TabIndex = 14;
            // 
            // ewcomboTipoEscandallo
            // 
            this.ewcomboTipoEscandallo._DescripcionError = "";
            this.ewcomboTipoEscandallo._DescripcionOpcional = null;
            this.ewcomboTipoEscandallo._EditMode = false;
            this.ewcomboTipoEscandallo._ErrorValidation = false;
            this.ewcomboTipoEscandallo._EsOpcionalConfigUser = false;
            this.ewcomboTipoEscandallo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcomboTipoEscandallo._PermitirConfigUser = true;
            this.ewcomboTipoEscandallo._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcomboTipoEscandallo._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcomboTipoEscandallo._UsuarioPermiteConfigUser = false;
            this.ewcomboTipoEscandallo.BackColor = System.Drawing.SystemColors.Window;
            this.ewcomboTipoEscandallo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcomboTipoEscandallo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcomboTipoEscandallo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcomboTipoEscandallo.FormattingEnabled = true;
            this.ewcomboTipoEscandallo.Location = new System.Drawing.Point(304, 3);
            this.ewcomboTipoEscandallo.Name = "ewcomboTipoEscandallo";
            this.ewcomboTipoEscandallo.Size = new System.Drawing.Size(191, 24);
            this.ewcomboTipoEscandallo.TabIndex = 2;
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(531, 7);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(94, 17);
            this.ewlabel1.TabIndex = 3;
            this.ewlabel1.Text = "Tipo desglose:";
            // 
            // ewchkDesglose
            // 
            this.ewchkDesglose._DescripcionError = "";
            this.ewchkDesglose._DescripcionOpcional = null;
            this.ewchkDesglose._EditMode = false;
            this.ewchkDesglose._EsOpcionalConfigUser = false;
            this.ewchkDesglose._GuardarEnSettings = false;
            this.ewchkDesglose._OpcionConfiguracion = "";
            this.ewchkDesglose._PermitirConfigUser = true;
            this.ewchkDesglose._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewchkDesglose._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewchkDesglose._UsuarioPermiteConfigUser = false;
            this.ewchkDesglose.AutoSize = true;
            this.ewchkDesglose.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchkDesglose.Location = new System.Drawing.Point(10, 6);
            this.ewchkDesglose.Name = "ewchkDesglose";
            this.ewchkDesglose.Size = new System.Drawing.Size(81, 21);
            this.ewchkDesglose.TabIndex = 0;
            this.ewchkDesglose.Text = "Desglose";
            this.ewchkDesglose.UseVisualStyleBackColor = true;
            // 
            // ewcomboTipoDesglose
            // 
            this.ewcomboTipoDesglose._DescripcionError = "";
            this.ewcomboTipoDesglose._DescripcionOpcional = null;
            this.ewcomboTipoDesglose._EditMode = false;
            this.ewcomboTipoDesglose._ErrorValidation = false;
            this.ewcomboTipoDesglose._EsOpcionalConfigUser = false;
            this.ewcomboTipoDesglose._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcomboTipoDesglose._PermitirConfigUser = true;
            this.ewcomboTipoDesglose._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcomboTipoDesglose._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcomboTipoDesglose._UsuarioPermiteConfigUser = false;
            this.ewcomboTipoDesglose.BackColor = System.Drawing.SystemColors.Window;
            this.ewcomboTipoDesglose.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcomboTipoDesglose.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcomboTipoDesglose.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcomboTipoDesglose.FormattingEnabled = true;
            this.ewcomboTipoDesglose.Location = new System.Drawing.Point(629, 3);
            this.ewcomboTipoDesglose.Name = "ewcomboTipoDesglose";
            this.ewcomboTipoDesglose.Size = new System.Drawing.Size(243, 24);
            this.ewcomboTipoDesglose.TabIndex = 4;
            // 
            // ewlblTipoEscandallo
            // 
            this.ewlblTipoEscandallo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTipoEscandallo.AutoSize = true;
            this.ewlblTipoEscandallo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTipoEscandallo.Location = new System.Drawing.Point(199, 7);
            this.ewlblTipoEscandallo.Name = "ewlblTipoEscandallo";
            this.ewlblTipoEscandallo.Size = new System.Drawing.Size(101, 17);
            this.ewlblTipoEscandallo.TabIndex = 1;
            this.ewlblTipoEscandallo.Text = "En documentos:";
            // 
            // ewpanelDesactivar
            // 
            this.ewpanelDesactivar.AutoSize = true;
            this.ewpanelDesactivar.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelDesactivar.Controls.Add(this.ewcomboCosteEscandallo);
            this.ewpanelDesactivar.Controls.Add(this.ewchkDesactivarEscandallo);
            this.ewpanelDesactivar.Controls.Add(this.ewlblCosteEscandallo);
            this.ewpanelDesactivar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelDesactivar.Location = new System.Drawing.Point(3, 64);
            this.ewpanelDesactivar.Name = "ewpanelDesactivar";
            this.ewpanelDesactivar.Size = new System.Drawing.Size(759, 30);
            this.ewpanelDesactivar.TabIndex = 15;
            // 
            // ewcomboCosteEscandallo
            // 
            this.ewcomboCosteEscandallo._DescripcionError = "";
            this.ewcomboCosteEscandallo._DescripcionOpcional = null;
            this.ewcomboCosteEscandallo._EditMode = false;
            this.ewcomboCosteEscandallo._ErrorValidation = false;
            this.ewcomboCosteEscandallo._EsOpcionalConfigUser = false;
            this.ewcomboCosteEscandallo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcomboCosteEscandallo._PermitirConfigUser = true;
            this.ewcomboCosteEscandallo._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcomboCosteEscandallo._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcomboCosteEscandallo._UsuarioPermiteConfigUser = false;
            this.ewcomboCosteEscandallo.BackColor = System.Drawing.SystemColors.Window;
            this.ewcomboCosteEscandallo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcomboCosteEscandallo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcomboCosteEscandallo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcomboCosteEscandallo.FormattingEnabled = true;
            this.ewcomboCosteEscandallo.Location = new System.Drawing.Point(629, 3);
            this.ewcomboCosteEscandallo.Name = "ewcomboCosteEscandallo";
            this.ewcomboCosteEscandallo.Size = new System.Drawing.Size(127, 24);
            this.ewcomboCosteEscandallo.TabIndex = 2;
            // 
            // ewchkDesactivarEscandallo
            // 
            this.ewchkDesactivarEscandallo._DescripcionError = "";
            this.ewchkDesactivarEscandallo._DescripcionOpcional = null;
            this.ewchkDesactivarEscandallo._EditMode = false;
            this.ewchkDesactivarEscandallo._EsOpcionalConfigUser = false;
            this.ewchkDesactivarEscandallo._GuardarEnSettings = false;
            this.ewchkDesactivarEscandallo._OpcionConfiguracion = "";
            this.ewchkDesactivarEscandallo._PermitirConfigUser = true;
            this.ewchkDesactivarEscandallo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewchkDesactivarEscandallo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewchkDesactivarEscandallo._UsuarioPermiteConfigUser = false;
            this.ewchkDesactivarEscandallo.AutoSize = true;
            this.ewchkDesactivarEscandallo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchkDesactivarEscandallo.Location = new System.Drawing.Point(10, 6);
            this.ewchkDesactivarEscandallo.Name = "ewchkDesactivarEscandallo";
            this.ewchkDesactivarEscandallo.Size = new System.Drawing.Size(302, 21);
            this.ewchkDesactivarEscandallo.TabIndex = 0;
            this.ewchkDesactivarEscandallo.Text = "No mover stock de los componentes en ventas";
            this.ewchkDesactivarEscandallo.UseVisualStyleBackColor = true;
            // 
            // ewlblCosteEscandallo
            // 
            this.ewlblCosteEscandallo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblCosteEscandallo.AutoSize = true;
            this.ewlblCosteEscandallo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblCosteEscandallo.Location = new System.Drawing.Point(515, 7);
            this.ewlblCosteEscandallo.Name = "ewlblCosteEscandallo";
            this.ewlblCosteEscandallo.Size = new System.Drawing.Size(110, 17);
            this.ewlblCosteEscandallo.TabIndex = 1;
            this.ewlblCosteEscandallo.Text = "Coste escandallo:";
            // 
            // ewPanelEscandallos
            // 
            this.ewPanelEscandallos._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelEscandallos._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelEscandallos._Panel.Name = "_Panel";
            this.ewPanelEscandallos._Panel.Padding = new System.Windows.Forms.Padding(0, 1866, 0, 0);
            this.ewPanelEscandallos._Panel.Size = new System.Drawing.Size(898, 30);
            this.ewPanelEscandallos._Panel.TabIndex = 1;
            this.ewPanelEscandallos._Titulo = "Desglose de escandallo";
            this.ewPanelEscandallos.AllowDrop = true;
            this.ewPanelEscandallos.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelEscandallos.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewPanelEscandallos.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelEscandallos.Location = new System.Drawing.Point(0, 103);
            this.ewPanelEscandallos.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelEscandallos.Name = "ewPanelEscandallos";
            this.ewPanelEscandallos.Size = new System.Drawing.Size(898, 30);
            this.ewPanelEscandallos.TabIndex = 5;
            this.ewPanelEscandallos.TabStop = false;
            // 
            // mtgEscandallos
            // 
            this.mtgEscandallos._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mtgEscandallos._Anadir_Text = "&Añadir";
            this.mtgEscandallos._Anadir_Tooltip = "";
            this.mtgEscandallos._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mtgEscandallos._Borrar_Text = "&Borrar";
            this.mtgEscandallos._Borrar_Tooltip = "";
            this.mtgEscandallos._CurrentCel = null;
            this.mtgEscandallos._Insertar_Text = "Insertar";
            this.mtgEscandallos._Insertar_Tooltip = "";
            this.mtgEscandallos._InsertarConIntro = true;
            this.mtgEscandallos._ManteTRel = null;
            this.mtgEscandallos._MostrarBrowMante = false;
            this.mtgEscandallos._PrintTitle = null;
            this.mtgEscandallos._ReadOnly = false;
            this.mtgEscandallos._RecuadroVisible = true;
            this.mtgEscandallos._Tactil = false;
            this.mtgEscandallos._Texto_Borrar_Registro = "";
            this.mtgEscandallos.Location = new System.Drawing.Point(0, 133);
            this.mtgEscandallos.Margin = new System.Windows.Forms.Padding(0);
            this.mtgEscandallos.Name = "mtgEscandallos";
            this.mtgEscandallos.Size = new System.Drawing.Size(898, 300);
            this.mtgEscandallos.TabIndex = 17;
            // 
            // ewPanelTotalesEscandallo
            // 
            this.ewPanelTotalesEscandallo.AutoSize = true;
            this.ewPanelTotalesEscandallo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelTotalesEscandallo.Controls.Add(this.ewlabelDivisaTotalCoste);
            this.ewPanelTotalesEscandallo.Controls.Add(this.ewlabelDivisaTotalVenta);
            this.ewPanelTotalesEscandallo.Controls.Add(this.ewTxtTotalVentaEscandallo);
            this.ewPanelTotalesEscandallo.Controls.Add(this.ewTxtTotalCosteEscandallo);
            this.ewPanelTotalesEscandallo.Controls.Add(this.ewlabel3);
            this.ewPanelTotalesEscandallo.Controls.Add(this.ewlabel4);
            this.ewPanelTotalesEscandallo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTotalesEscandallo.Location = new System.Drawing.Point(3, 436);
            this.ewPanelTotalesEscandallo.Name = "ewPanelTotalesEscandallo";
            this.ewPanelTotalesEscandallo.Size = new System.Drawing.Size(878, 29);
            this.ewPanelTotalesEscandallo.TabIndex = 16;
            // 
            // ewlabelDivisaTotalCoste
            // 
            this.ewlabelDivisaTotalCoste._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelDivisaTotalCoste.AutoSize = true;
            this.ewlabelDivisaTotalCoste.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelDivisaTotalCoste.Location = new System.Drawing.Point(875, 6);
            this.ewlabelDivisaTotalCoste.Name = "ewlabelDivisaTotalCoste";
            this.ewlabelDivisaTotalCoste.Size = new System.Drawing.Size(0, 17);
            this.ewlabelDivisaTotalCoste.TabIndex = 18;
            // 
            // ewlabelDivisaTotalVenta
            // 
            this.ewlabelDivisaTotalVenta._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelDivisaTotalVenta.AutoSize = true;
            this.ewlabelDivisaTotalVenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelDivisaTotalVenta.Location = new System.Drawing.Point(642, 6);
            this.ewlabelDivisaTotalVenta.Name = "ewlabelDivisaTotalVenta";
            this.ewlabelDivisaTotalVenta.Size = new System.Drawing.Size(0, 17);
            this.ewlabelDivisaTotalVenta.TabIndex = 17;
            // 
            // ewTxtTotalVentaEscandallo
            // 
            this.ewTxtTotalVentaEscandallo._CanChangeStyle = false;
            this.ewTxtTotalVentaEscandallo._DescripcionError = "";
            this.ewTxtTotalVentaEscandallo._DescripcionOpcional = null;
            this.ewTxtTotalVentaEscandallo._EditMode = false;
            this.ewTxtTotalVentaEscandallo._ErrorValidation = false;
            this.ewTxtTotalVentaEscandallo._EsOpcionalConfigUser = false;
            this.ewTxtTotalVentaEscandallo._NoMostrarTecladoTactil = false;
            this.ewTxtTotalVentaEscandallo._PasswordChar = '\0';
            this.ewTxtTotalVentaEscandallo._PermitirConfigUser = true;
            this.ewTxtTotalVentaEscandallo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewTxtTotalVentaEscandallo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewTxtTotalVentaEscandallo._SoloNumeros = false;
            this.ewTxtTotalVentaEscandallo._Tactil_Teclat_Numeric = false;
            this.ewTxtTotalVentaEscandallo._Tooltip = "";
            this.ewTxtTotalVentaEscandallo._UsuarioPermiteConfigUser = false;
            this.ewTxtTotalVentaEscandallo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTxtTotalVentaEscandallo.Location = new System.Drawing.Point(530, 2);
            this.ewTxtTotalVentaEscandallo.Name = "ewTxtTotalVentaEscandallo";
            this.ewTxtTotalVentaEscandallo.Size = new System.Drawing.Size(106, 24);
            this.ewTxtTotalVentaEscandallo.TabIndex = 16;
            this.ewTxtTotalVentaEscandallo.TabStop = false;
            this.ewTxtTotalVentaEscandallo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewTxtTotalCosteEscandallo
            // 
            this.ewTxtTotalCosteEscandallo._CanChangeStyle = false;
            this.ewTxtTotalCosteEscandallo._DescripcionError = "";
            this.ewTxtTotalCosteEscandallo._DescripcionOpcional = null;
            this.ewTxtTotalCosteEscandallo._EditMode = false;
            this.ewTxtTotalCosteEscandallo._ErrorValidation = false;
            this.ewTxtTotalCosteEscandallo._EsOpcionalConfigUser = false;
            this.ewTxtTotalCosteEscandallo._NoMostrarTecladoTactil = false;
            this.ewTxtTotalCosteEscandallo._PasswordChar = '\0';
            this.ewTxtTotalCosteEscandallo._PermitirConfigUser = true;
            this.ewTxtTotalCosteEscandallo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewTxtTotalCosteEscandallo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewTxtTotalCosteEscandallo._SoloNumeros = false;
            this.ewTxtTotalCosteEscandallo._Tactil_Teclat_Numeric = false;
            this.ewTxtTotalCosteEscandallo._Tooltip = "";
            this.ewTxtTotalCosteEscandallo._UsuarioPermiteConfigUser = false;
            this.ewTxtTotalCosteEscandallo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTxtTotalCosteEscandallo.Location = new System.Drawing.Point(763, 2);
            this.ewTxtTotalCosteEscandallo.Name = "ewTxtTotalCosteEscandallo";
            this.ewTxtTotalCosteEscandallo.Size = new System.Drawing.Size(106, 24);
            this.ewTxtTotalCosteEscandallo.TabIndex = 15;
            this.ewTxtTotalCosteEscandallo.TabStop = false;
            this.ewTxtTotalCosteEscandallo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewlabel3
            // 
            this.ewlabel3._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(678, 6);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(76, 17);
            this.ewlabel3.TabIndex = 12;
            this.ewlabel3.Text = "Total Coste:";
            // 
            // ewlabel4
            // 
            this.ewlabel4._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel4.Location = new System.Drawing.Point(447, 6);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(75, 17);
            this.ewlabel4.TabIndex = 10;
            this.ewlabel4.Text = "Total Venta:";
            // 
            // btInfo
            // 
            this.btInfo._UrlMasInformacion = null;
            this.btInfo._UrlWeb = null;
            this.btInfo.Location = new System.Drawing.Point(173, 2);
            this.btInfo.Margin = new System.Windows.Forms.Padding(0);
            this.btInfo.Name = "btInfo";
            this.btInfo.Size = new System.Drawing.Size(27, 27);
            this.btInfo.TabIndex = 66;
            // 
            // ArticulosPaginaEscandallo
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewFlowPanelEscandallos);
            this.Name = "ArticulosPaginaEscandallo";
            this.Size = new System.Drawing.Size(918, 499);
            this.ewFlowPanelEscandallos.ResumeLayout(false);
            this.ewFlowPanelEscandallos.PerformLayout();
            this.ewFlowPanelOpciones.ResumeLayout(false);
            this.ewFlowPanelOpciones.PerformLayout();
            this.ewPanelOpciones.ResumeLayout(false);
            this.ewpanelDesglose.ResumeLayout(false);
            this.ewpanelDesglose.PerformLayout();
            this.ewpanelDesactivar.ResumeLayout(false);
            this.ewpanelDesactivar.PerformLayout();
            this.ewPanelEscandallos.ResumeLayout(false);
            this.ewPanelTotalesEscandallo.ResumeLayout(false);
            this.ewPanelTotalesEscandallo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Designer-created controls; the combos and check boxes among them are bound to the
        /// article in _Binding.
        /// </summary>
        private brinoria.objetos.ewFlowLayoutPanel ewFlowPanelEscandallos;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowPanelOpciones;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelOpciones;
        private brinoria.objetos.ewpanel ewpanelDesglose;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewcheckbox ewchkDesglose;
        private brinoria.objetos.ewcombobox ewcomboTipoDesglose;
        private brinoria.objetos.ewpanel ewpanelDesactivar;
        private brinoria.objetos.ewcombobox ewcomboTipoEscandallo;
        private brinoria.objetos.ewcombobox ewcomboCosteEscandallo;
        private brinoria.objetos.ewcheckbox ewchkDesactivarEscandallo;
        private brinoria.objetos.ewlabel ewlblCosteEscandallo;
        private brinoria.objetos.ewlabel ewlblTipoEscandallo;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelEscandallos;
        /// <summary>
        /// Component grid; constructorVarios assigns it to the article's component list when that
        /// list has no grid.
        /// </summary>
        private brinoria.objetos.UserControls.Mantegrid mtgEscandallos;
        private brinoria.objetos.ewpanel ewPanelTotalesEscandallo;
        private brinoria.objetos.ewlabel ewlabelDivisaTotalCoste;
        private brinoria.objetos.ewlabel ewlabelDivisaTotalVenta;
        /// <summary>
        /// Both totals boxes show preformatted strings from the component list and are always
        /// read-only.
        /// </summary>
        private brinoria.objetos.ewtextbox ewTxtTotalVentaEscandallo;
        private brinoria.objetos.ewtextbox ewTxtTotalCosteEscandallo;
        private brinoria.objetos.ewlabel ewlabel3;
        private brinoria.objetos.ewlabel ewlabel4;
        /// <summary>
        /// Help button whose target addresses are set in constructorVarios.
        /// </summary>
        private brinoria.botones.UserControls.btInfo btInfo;
        #endregion
    }
}
