/*
 * Runs a dialog where the user assigns serial codes to one document line, one grid row per
 * required unit. PrepararFormulario does nothing until _LinVenDetSeries is set; it then works out
 * how many units need a code, sets up the lookup browsers and binds the grid to the detail's
 * _lisCodigos list, which every handler reads and changes. Codes come from typing in the grid,
 * from a start/end range in two code boxes, or from the automatic generator. After each change the
 * lookups are narrowed to leave out codes already used and the average cost is recomputed. Accept
 * renumbers and saves the list, while Cancel reloads it.
 */
namespace gardenix.services.Visual.Forms
{
   using System;
   using System.Collections.Generic;
   using System.ComponentModel;
   using System.Data;
   using System.Drawing;
   using System.Linq;
   using System.Windows.Forms;
    using gardenix.services.Negocio.Clases;
    using brinoria.@global;
    using brinoria.articulo;
    using brinoria.botones;
    using brinoria.db;
    using brinoria.docscompra;
    using brinoria.docsven;
    using brinoria.formul.Forms;
    using brinoria.interficies;
    using brinoria.objetos;
    using brinoria.serie;
    using brinoria.serie.Forms;
    using brinoria.txtbox;
    using brinoria.txtbox.UserControls;

    public class frmServiceSeries : frmVentaSeriesBase
    {

        /// <summary>
        /// Backing field for _LinVenDetSeries; it holds the line (_Lineas) and the _lisCodigos list
        /// that the grid shows and every method uses.
        /// </summary>
        private LinVenDetServices<LinVenDetSeriesServices> _oLinVenDetSeries;

        public LinVenDetServices<LinVenDetSeriesServices> _LinVenDetSeries
        {
            get { return this._oLinVenDetSeries; }
            set { this._oLinVenDetSeries = value; }
        }

        /// <summary>
        /// Number of codes the line needs. It is set in prepararaFormulario_ConfigurarBrowsers and
        /// compared against the count of non-empty codes to decide whether the list is complete or
        /// has extra codes.
        /// </summary>
        int _nUnidadesDeseadas;
        /// <summary>
        /// Extra provider or client SQL condition, built while the browser conditions are computed
        /// and later passed to the automatic generator in ewbtautomaticas_Click; it stays empty if
        /// neither condition was added.
        /// </summary>
        private String _cClausulaWhereAdicional = "";
        /// <summary>
        /// Read once, when the form is built, from the global variable wl_facturaser; it decides in
        /// EvaluarFacturable whether a TPV line can be invoiced with codes missing.
        /// </summary>
        private bool _lFacturarSinSerie = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_facturaser"));
        private System.ComponentModel.IContainer components;
        private ewbutton ewbuttonInformacion;
        private ewlabel ewlabelCosteMedio;
        private ewTxtPrecio ewTxtCosteMedio;
        

        public frmServiceSeries()
        {
            // The delete button is moved into the operations flow panel, and the panel is widened
            // to fit it.
            InitializeComponent();
            this._oFlowOperaciones.Controls.Add(this.ewbtborrar);
            this._oFlowOperaciones.Size = new System.Drawing.Size(495, 56);
        }

        public override void _Show()
        {
            // The average is computed before the form opens so the box matches the codes already
            // loaded; _CalcularCosteMedio returns 0 if the detail is still null.
            this.ewTxtCosteMedio.Value = this._CalcularCosteMedio();
            base._Show();
        }

        public override void _ShowDialog()
        {
            // Same as _Show, for the modal path.
            this.ewTxtCosteMedio.Value = this._CalcularCosteMedio();
            base._ShowDialog();
        }

        private void _Grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Only the column with header "Series" (the _Codigo column defined in
            // prepararaFormulario_DefinirColumnas) is tracked.
            if (!this.mantegrid1._Grid.Columns[e.ColumnIndex].HeaderText.Equals("Series"))
                return;
            // Keeps the cell's text before editing so _Grid_CellValidating can put it back when it
            // rejects the new code.
            this._CellOldVal = Convert.ToString(this.mantegrid1._Grid[e.ColumnIndex, e.RowIndex].Value);
        }

        private void _Grid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Rejects a code that already belongs to another row. Positions are 1-based and rows
            // 0-based, so an entry whose _Posicion minus one differs from the edited row is
            // another row. Example: code "A" held by _Posicion 3, typed into row 0: 3 - 1 = 2,
            // which is not 0, so the old value is restored and the edit is cancelled.
            if (!this.mantegrid1._Grid.Columns[e.ColumnIndex].HeaderText.Equals("Series"))
                return;
            // Skips validation when the cell only loses focus without having been edited.
            if (!this.mantegrid1._Grid.CurrentCell.IsInEditMode)
                return;
            
            if (this._oLinVenDetSeries._lisCodigos.FirstOrDefault(loEle => loEle._Codigo == e.FormattedValue.ToString()) != null)
            {
                // A non-blank code found more than once in the list is also rejected, even when
                // its first match is the edited row.
                if (this._oLinVenDetSeries._lisCodigos.FirstOrDefault(loEle => loEle._Codigo == e.FormattedValue.ToString())._Posicion - 1 != e.RowIndex || 
                    (!String.IsNullOrWhiteSpace(e.FormattedValue.ToString()) && this._oLinVenDetSeries._lisCodigos.Where(loEle => loEle._Codigo == e.FormattedValue.ToString()).Count() > 1))
                {
                    this.mantegrid1._Grid[e.ColumnIndex, e.RowIndex].Value = this._CellOldVal;
                    e.Cancel = true;
                }
            }
        }

        private void _Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Runs after every cell change: it closes the form if the list is now complete,
            // narrows the lookup filter, and repaints the rows before the cost step below.
            var loGridSender = ((ewgrid)sender);
            this.Comprobar_Series_Completas();
            this._Ajustar_Filtro();
            this._Pintar_Series(this.mantegrid1._Grid.CurrentCell.RowIndex);
            this.mantegrid1._Grid.RefreshEdit();

            // Uses the current cell rather than e.ColumnIndex to decide whether the code column
            // changed.
            if (loGridSender.Columns[loGridSender.CurrentCell.ColumnIndex].Name == "_Codigo")
            {
                var lcSerie = loGridSender.CurrentRow.Cells["_Codigo"].Value == null ? "" : loGridSender.CurrentRow.Cells["_Codigo"].Value.ToString();
                // The handler is detached while _Coste is written, because that write would raise
                // CellValueChanged again and run this method again; it is attached again
                // afterwards.
                this.mantegrid1._Grid.CellValueChanged -= new DataGridViewCellEventHandler(this._Grid_CellValueChanged);
                if (!String.IsNullOrWhiteSpace(lcSerie))
                {
                    loGridSender.CurrentRow.Cells["_Coste"].Value = this._LinVenDetSeries._LoadCurrentCoste(loGridSender.CurrentRow.Cells["_Codigo"].Value.ToString());
                }
                else
                {
                    // A cleared code gets cost 0, so _CalcularCosteMedio (which skips blank codes
                    // anyway) stays consistent with the row.
                    loGridSender.CurrentRow.Cells["_Coste"].Value = Convert.ToDecimal(0);
                }

                this.mantegrid1._Grid.CellValueChanged += new DataGridViewCellEventHandler(this._Grid_CellValueChanged);
                this.ewTxtCosteMedio.Value = this._CalcularCosteMedio();
            }
        }
        
        /// <summary>
        /// Marks that an end code is present; the range is filled only once both ends are set and
        /// the list is not already complete.
        /// </summary>
        private void ewtxtseriefin__Codigo_Cambiado()
        {
            if (!string.IsNullOrEmpty(this.ewtxtseriefin._Codigo.ToString().Trim()))
            {
                this._lSerieFin = true;
                if (this._lSerieIni && !this._Series_Introducidas())
                    this._RellenarSeries();
            }
            else
                this._lSerieFin = false;
        }

        private void ewtxtserieini__Codigo_Cambiado()
        {
            if (!string.IsNullOrEmpty(this.ewtxtserieini._Codigo.ToString().Trim()))
            {
                // With a single unit wanted, the end code copies the start code, so choosing one
                // code is enough to fill the row.
                if (this._nUnidadesDeseadas == 1)
                {
                    this.ewtxtseriefin._Codigo = this.ewtxtserieini._Codigo;
                    this._lSerieFin = true;
                }
                this._lSerieIni = true;
                if (this._lSerieFin && !this._Series_Introducidas())
                    this._RellenarSeries();
            }
            else
                this._lSerieIni = false;
        }
        

        /// <summary>
        /// Auto-close: when ewchkCerrar is checked and the count of non-empty codes equals the
        /// units wanted, it clicks Accept, which runs btDocAceptar1_Click and saves.
        /// </summary>
        protected void Comprobar_Series_Completas()
        {
            if (this.ewchkCerrar.Checked)
                if (this._nUnidadesDeseadas == this._LinVenDetSeries._lisCodigos.Count(ele => !string.IsNullOrEmpty(ele._Codigo)))
                    this.btDocAceptar1.PerformClick();
        }

        
        protected override void PrepararFormulario()
        {
            // Without a detail object nothing can be bound, so the form is left as the base built
            // it.
            if (this._oLinVenDetSeries == null) 
                return;

            base.PrepararFormulario();
            this.prepararFormulario_Eventos();
            // The order matters: DeterminarModoOperacion and the browser setup need the detail's
            // list, prepararaFormulario_ConfigurarBrowsers sets _nUnidadesDeseadas used below, and
            // the grid is bound only in prepararaFormulario_DefinirColumnas.
            this.DeterminarModoOperacion();
            this.prepararaFormulario_EnlacesFormularioObjetos();
            this.prepararaFormulario_ConfigurarBrowsers();
            this.prepararaFormulario_DefinirColumnas();

            // Activar el modo táctil si el formulario está en modo tablet
            Boolean llTactil = this._TipoFormulario == brinoria.formul._TiposFormulario.Tactil;

            // Según el estado, actualizar el modo de introducción del código
            this.ewtxtserieini._Tactil = llTactil;
            this.ewtxtseriefin._Tactil = llTactil;
            
            this.mantegrid1._Tactil = llTactil;
            
            // Pending count: if the list already has one entry per unit, it counts the entries
            // with no code; otherwise it is units wanted minus list length. Example: 5 wanted and
            // 5 entries with 2 blank gives 2; 5 wanted and 3 entries gives 2; more entries than
            // wanted gives a negative number.
            if (this._nUnidadesDeseadas - this._LinVenDetSeries._lisCodigos.Count == 0)
                this.ewTxtPendientes.Value = this._LinVenDetSeries._lisCodigos.Where(loEle => String.IsNullOrEmpty(loEle._Codigo)).Count();
            else
                this.ewTxtPendientes.Value = this._nUnidadesDeseadas - this._LinVenDetSeries._lisCodigos.Count();
            this.ActiveControl = this.mantegrid1._Grid;

            this._Pintar_Series(-1);

            if (this._lEsUnAbonoDeCompra)
            {
                // Purchase credit notes cannot use automatic generation, so the button is hidden.
                this.ewbtautomaticas.Visible = false;
            }
        }



        private void prepararaFormulario_EnlacesFormularioObjetos()
        {
            // Shows the article's image and binds the article code to the read-only text box.
            Articulo loArticulo = new Articulo(this._LinVenDetSeries._Lineas._Articulo);
            this._ShowImagenArticulo(loArticulo);

            this.ewtxtboxArticulo.DataBindings.Clear();
            this.ewtxtboxArticulo.DataBindings.Add("Text", this._LinVenDetSeries._Lineas, "_Articulo", true);
            
            // The definition is bound only when the line's type has a _Definicion property, found
            // by reflection. Otherwise the article is loaded and its name is copied once, without
            // a binding.
            if (this._LinVenDetSeries._Lineas.GetType().GetProperty("_Definicion") != null)
            {
                this.ewtxtboxDefinicion.DataBindings.Clear();
                this.ewtxtboxDefinicion.DataBindings.Add("Text", this._LinVenDetSeries._Lineas, "_Definicion", true);
            }
            else
            {
                loArticulo._Load();
                this.ewtxtboxDefinicion.Text = loArticulo._Nombre;
            }
        }

        private void prepararFormulario_Eventos()
        {
            // Handlers are added each time this runs; it is meant to run once per form from
            // PrepararFormulario, since a second call would fire every handler twice.
            this.ewtxtserieini._Codigo_Cambiado += new ewtxtcodlabel.Delegar_Codigo_Cambiado(this.ewtxtserieini__Codigo_Cambiado);
            this.ewtxtseriefin._Codigo_Cambiado += new ewtxtcodlabel.Delegar_Codigo_Cambiado(this.ewtxtseriefin__Codigo_Cambiado);

            this.mantegrid1._Grid.CellValidating += new DataGridViewCellValidatingEventHandler(this._Grid_CellValidating);
            this.mantegrid1._Grid.CellBeginEdit += new DataGridViewCellCancelEventHandler(this._Grid_CellBeginEdit);
            this.mantegrid1._Grid.CellValueChanged += new DataGridViewCellEventHandler(this._Grid_CellValueChanged);

            this.ewbtautomaticas.Click += new System.EventHandler(this.ewbtautomaticas_Click);
            this.ewbtborrar.Click += new EventHandler(this.ewborrar_Click);
            this.btDocAceptar1.Click += new EventHandler(this.btDocAceptar1_Click);
            this.btDocCancelar1.Click += new EventHandler(this.btDocCancelar1_Click);
            
        }

        private void prepararaFormulario_ConfigurarBrowsers() 
        {
            // Negative units mark the line as a credit note, which later switches the browsers to
            // codes with BAJA = 'S'.
            if (this._LinVenDetSeries._Lineas._Unidades < 0)
                this._lEsUnAbono = true;
            // Units wanted start as the absolute unit count. Example: -3 units gives 3, with
            // _lEsUnAbono set.
            this._nUnidadesDeseadas = Math.Abs(Convert.ToInt32(this._LinVenDetSeries._Lineas._Unidades));
            var i = 0;
            // For transferable, non-deposit lines the units already served are subtracted, and a
            // non-zero transfer amount smaller than that result replaces it. Example: 10 units, 4
            // served, gives 6; a transfer of 3 gives 3; a transfer of 0 or 8 leaves 6.
            if (this.Es_Una_Linea_Traspasable_NoSeriada())
            {
                i = Math.Abs(Convert.ToInt32(((ILineaTraspasable)this._LinVenDetSeries._Lineas)._Traspaso));
                this._nUnidadesDeseadas = this._nUnidadesDeseadas - Math.Abs(Convert.ToInt32(((ILineaTraspasable)this._LinVenDetSeries._Lineas)._Servidas));
                if (i < this._nUnidadesDeseadas && i != 0)
                {
                    this._nUnidadesDeseadas = i;
                }
            }

            // It must run after _nUnidadesDeseadas is set, because it compares against it.
            this.Evaluar_Boton_Borrado_Activo();

            this.ewTxtUnidades1.Text = this._nUnidadesDeseadas.ToString();
            string lcCondicionBrowsers = this._Establecer_Condiciones_Browsers();
            // Titles and field names are listed in the same order, sixteen each.
            String lcTitulosCampos = "Series disponibles, Definición, Baja, Código artículo, Garantía, Albarán compra, Fecha compra, Código proveedor, Nombre proveedor, Coste, Venta, Modelo, Albarán venta, Fecha venta, Devolución, Técnico ";

            String lcCamposBrowsers = "SERIE,NOMBRE,BAJA,ARTICULO,GARANTIA,ALBARAN,FECHA,PROVEEDOR,EMPRESA,COSTE,VENTA,MODELO,ALB_VENTA,FEC_VENTA,DEVOLUCION,TECNICO";

            // Both code boxes and the grid's F4 button query SERIE in table COMPRAS of database
            // COMUNES with the same condition; _Ajustar_Filtro later overwrites that condition on
            // all three together.
            this.ewtxtserieini._Clave = "SERIE";
            this.ewtxtserieini._Browser_Clave = "SERIE";
            this.ewtxtserieini._Browser_Tabla = "COMPRAS";
            this.ewtxtserieini._Browser_Database = "COMUNES";
            this.ewtxtserieini._Browser_Condicion = lcCondicionBrowsers;
            this.ewtxtserieini._Browser_Titulo = "Elige la serie inicial";
            this.ewtxtserieini._Browser_Titulos_Campos = lcTitulosCampos;
            this.ewtxtserieini._Browser_Campo_Predet = "SERIE";
            this.ewtxtserieini._Browser_Campos = lcCamposBrowsers;

            //// Añadimos el browser de la serie final.
            this.ewtxtseriefin._Clave = "SERIE";
            this.ewtxtseriefin._Browser_Clave = "SERIE";
            this.ewtxtseriefin._Browser_Tabla = "COMPRAS";
            this.ewtxtseriefin._Browser_Database = "COMUNES";
            this.ewtxtseriefin._Browser_Condicion = lcCondicionBrowsers;
            this.ewtxtseriefin._Browser_Titulo = "Elige la serie final";
            this.ewtxtseriefin._Browser_Titulos_Campos = lcTitulosCampos;
            this.ewtxtseriefin._Browser_Campo_Predet = "SERIE";
            this.ewtxtseriefin._Browser_Campos = lcCamposBrowsers;

            this.ewtxtserieini._Tabla = "COMPRAS";
            this.ewtxtserieini._Database = "COMUNES";
            this.ewtxtserieini._Concepto = "SERIE";
            // _Refresh is called after _Tabla, _Database and _Concepto are set so the box uses
            // them.
            this.ewtxtserieini._Refresh();


            this.ewtxtseriefin._Tabla = "COMPRAS";
            this.ewtxtseriefin._Database = "COMUNES";
            this.ewtxtseriefin._Concepto = "SERIE";
            this.ewtxtseriefin._Refresh();


            this._btBrowSeries._Clave = "SERIE";
            this._btBrowSeries._Tabla = "COMPRAS";
            this._btBrowSeries._DataBase = "COMUNES";
            this._btBrowSeries._Condicion = lcCondicionBrowsers;
            this._btBrowSeries._Titulo = "Elige la serie inicial";
            this._btBrowSeries._Titulos_Campos = lcTitulosCampos;
            this._btBrowSeries._Campo_Predet = "SERIE";
            this._btBrowSeries._Campos = lcCamposBrowsers;

            // Añadimos Browser de tecla F4
            this.mantegrid1._TeclaF4(NomColsSeries.Series.ToString(),
                this._btBrowSeries);
        }



        private void prepararaFormulario_DefinirColumnas()
        {

            // Columns are defined by hand and bound by DataPropertyName to the entry properties
            // _Posicion, _Codigo and _Coste. The name "_Codigo" is used by _Grid_CellValueChanged,
            // and the header "Series" by the edit and validation handlers.
            this.mantegrid1._Grid.AutoGenerateColumns = false;
            this.mantegrid1._RecuadroVisible = false;

            using (var loPosicion = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn())
            {
                loPosicion.Name = "_Posicion";
                loPosicion.HeaderText = "Número";
                loPosicion.DataPropertyName = "_Posicion";
                loPosicion.ValueType = typeof(Int32);
                loPosicion.Visible = true;
                loPosicion._NoParar = true;

                loPosicion.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                loPosicion.ToolTipText = "Número de series requeridas.";
                // The position column is read-only; positions change only in _GrabarSeries and
                // ewborrar_Click.
                loPosicion.ReadOnly = true;
                this.mantegrid1._Grid.Columns.Add(loPosicion);
            }

            using (var loSeries = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn())
            {
                loSeries.Name = "_Codigo";
                loSeries.HeaderText = "Series";
                loSeries.DataPropertyName = "_Codigo";
                loSeries.ValueType = typeof(String);
                loSeries.Visible = true;
                loSeries._NoParar = false;

                loSeries.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                loSeries.ToolTipText = "Código de la Serie.";
                this.mantegrid1._Grid.Columns.Add(loSeries);
            }

            using (var loCoste = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn())
            {
                loCoste.Name = "_Coste";
                loCoste.HeaderText = "Coste";
                loCoste.DataPropertyName = "_Coste";
                loCoste.ValueType = typeof(String);
                loCoste.Visible = true;
                loCoste._NoParar = false;

                loCoste.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                loCoste.ToolTipText = "Coste de la Serie.";
                this.mantegrid1._Grid.Columns.Add(loCoste);
            }

            // The DataSource is set after the columns exist so the bound properties map onto them
            // rather than onto generated columns.
            this.mantegrid1._Grid.DataSource = this._LinVenDetSeries._lisCodigos;

        }
        
        private bool sonLineasDeFactura()
        {
            // True only when the line's exact runtime type is one of the two invoice line types;
            // subclasses do not match.
            return this._oLinVenDetSeries._Lineas.GetType() == typeof(obveVanLinFRA) || this._oLinVenDetSeries._Lineas.GetType() == typeof(ewDocCompraFACTURA);
        }

        private void Evaluar_Boton_Borrado_Activo()
        {
            // Disables delete while the filled codes do not exceed the units wanted; this method
            // only ever disables it. Example: 3 wanted with 3 filled stays disabled, while 3
            // wanted with 4 filled leaves the button as it was.
            if (_nUnidadesDeseadas >= _LinVenDetSeries._lisCodigos.Count(ele => !String.IsNullOrEmpty(ele._Codigo)))
                this.ewbtborrar.Enabled = false;
        }

        private Boolean Es_Una_Linea_Traspasable_NoSeriada()
        {

            // A line counts as transferable when it implements ILineaTraspasable and is neither a
            // purchase nor a sales deposit line.
            Boolean llEsUnaLineaTraspasable = _LinVenDetSeries._Lineas is brinoria.interficies.ILineaTraspasable;

            Boolean llLineaNoDepositoCompra = !(_LinVenDetSeries._Lineas is brinoria.docscompra.ewDocCompraLinDEPOSITO);
            Boolean llLineaNoDepositoVenta = !(_LinVenDetSeries._Lineas is brinoria.docsven.obveVanLinDEPOSITO);

            return llEsUnaLineaTraspasable && llLineaNoDepositoCompra && llLineaNoDepositoVenta;

        }
        
        protected void DeterminarModoOperacion()
        {
            // Calls the first entry of the list, so the list must hold at least one entry here or
            // indexing throws.
            this._oLinVenDetSeries._lisCodigos[0].DeterminarModoFuncionamiento();
        }

    
        private void _RellenarSeries()
        {
            // A start code that sorts after the end code (by string CompareTo) clears both boxes
            // and flags, and focus goes back to the grid.
            if (this.ewtxtserieini._Codigo.CompareTo(this.ewtxtseriefin._Codigo) > 0)
            {
                this.ewtxtserieini._Codigo = string.Empty;
                this._lSerieIni = false;
                this.ewtxtseriefin._Codigo = string.Empty;
                this._lSerieFin = false;
                this.ActiveControl = this.mantegrid1._Grid;
            }
            else
            {
                // The generator fills the shared list with codes from start to end, with automatic
                // minimum and warehouse filter off; Refresh shows the new rows and the
                // completeness check may close the form.
                var loGeneradorSeries = new GeneradorSeriesServices(this._LinVenDetSeries._Lineas);
                loGeneradorSeries._SetLista(this._LinVenDetSeries._lisCodigos);
                loGeneradorSeries._SerieMinimaAutomatica = false;
                loGeneradorSeries._SerieInicial = this.ewtxtserieini._Codigo;
                loGeneradorSeries._SerieFinal = this.ewtxtseriefin._Codigo;
                loGeneradorSeries._FiltrarAlmacen = false;
                loGeneradorSeries._Series_Automaticas();                
                this.Refresh();
                this.Comprobar_Series_Completas();
            }
        }


        private void _Ajustar_Filtro()
        {

            // Starts from the base condition and appends a NOT IN list of the quoted, trimmed
            // codes already assigned, so the lookups cannot offer them again. Example: codes A and
            // B add " AND SERIE NOT IN ('A','B')" in the form DB.SQLString produces.
            String lcClausulaWhereGlobal = this._Establecer_Condiciones_Browsers();

            var loCodigos = String.Empty;
            foreach (var loSerie in this._LinVenDetSeries._lisCodigos.Where(loSerie => !String.IsNullOrEmpty(loSerie._Codigo)))
            {
                if (!String.IsNullOrEmpty(loCodigos))
                    loCodigos += ",";
                loCodigos += DB.SQLString(loSerie._Codigo.Trim());
            }

            // When no code is assigned, the three conditions keep whatever they last held.
            if (!String.IsNullOrEmpty(loCodigos))
                this._btBrowSeries._Condicion = this.ewtxtserieini._Browser_Condicion = this.ewtxtseriefin._Browser_Condicion = lcClausulaWhereGlobal + " AND SERIE NOT IN (" + loCodigos + ")";

        }



        protected override String _Establecer_Condiciones_Browsers()
        {

            string lcArticulo = this._LinVenDetSeries._Lineas._Articulo.ToString();
            // Warehouse source order: the detail's _AlmacenOperaciones if non-blank, then the
            // line's _Almacen, then the company default.
            string lcAlmacen = !string.IsNullOrWhiteSpace(this._LinVenDetSeries._AlmacenOperaciones) ? this._LinVenDetSeries._AlmacenOperaciones : this._LinVenDetSeries._Lineas._Almacen;
            String lcOpcionesAdicionales = string.Empty;
            if (string.IsNullOrWhiteSpace(lcAlmacen))
                lcAlmacen = EW_GLOBAL._Empresa._AlmacenPorDefecto;

            if (!string.IsNullOrWhiteSpace(lcAlmacen))
            {
                // Sales lines and purchase credit notes pick codes still in stock (BAJA empty);
                // other credit notes pick codes already marked with BAJA = 'S'.
                if(!_lEsUnAbono || _lEsUnAbonoDeCompra)
                    lcOpcionesAdicionales = obtenerCondicionesBrowsersParaSeriesDeAlta(lcArticulo, lcAlmacen);
                else
                    lcOpcionesAdicionales = obtenerCondicionBrowsersParaSeriesDeBaja(lcArticulo, lcAlmacen);                
            }
            else
            {
                this._MessageBox("Debe configurar el almacen de la empresa.",
                MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1,
                System.Windows.Forms.DialogResult.OK);
                // With no warehouse at all, " 1 = 0 " makes every lookup return no rows.
                lcOpcionesAdicionales = lcOpcionesAdicionales + " 1 = 0 ";
            }
            // The allowed-codes restriction is appended after the base condition.
            lcOpcionesAdicionales = lcOpcionesAdicionales + this._Establecer_Condiciones_Adicionales();

            return lcOpcionesAdicionales;
        }

        private string obtenerCondicionesBrowsersParaSeriesDeAlta(string lcArticulo, string lcAlmacen)
        {
            string lcClausulaWhereGlobal = "BAJA = '' AND ARTICULO = " + DB.SQLString(lcArticulo) + " AND ALMACEN = " + DB.SQLString(lcAlmacen);
            if (_lEsUnAbonoDeCompra)
            {
                // Purchase credit notes are also limited to the line's provider; the clause is
                // kept in _cClausulaWhereAdicional for the automatic generator.
                this._cClausulaWhereAdicional = (" AND PROVEEDOR = " + DB.SQLString(this._LinVenDetSeries._Lineas._Proveedor));
                lcClausulaWhereGlobal = lcClausulaWhereGlobal + _cClausulaWhereAdicional;
            }

            return lcClausulaWhereGlobal;
        }

        private string obtenerCondicionBrowsersParaSeriesDeBaja(string lcArticulo, string lcAlmacen)
        {
            string lcClausulaWhereGlobal;
            lcClausulaWhereGlobal = "BAJA = 'S' AND ARTICULO = " + DB.SQLString(lcArticulo) + " AND ALMACEN = " + DB.SQLString(lcAlmacen);
            // The client restriction is added unless global variable wl_serasigcli is true; if
            // reading the client throws, the error is logged and the condition is returned without
            // it.
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serasigcli", false)))
                {
                try
                {
                    this._cClausulaWhereAdicional = (" AND CLIENTE = " + DB.SQLString(this._LinVenDetSeries._Lineas._Cliente));
                    lcClausulaWhereGlobal = lcClausulaWhereGlobal + _cClausulaWhereAdicional;
                }
                catch (Exception ex)
                {
                    DB.Registrar_Error(ex);
                }
            }
            return lcClausulaWhereGlobal;
        }
        
        /// <summary>
        /// Método para especificar condiciones adicionales para los browser de series.
        /// </summary>
        private String _Establecer_Condiciones_Adicionales()
        {

            String lcClausulaWhereAd = "";

            // Reads the list's first entry, so it needs a non-empty list. When
            // _ObtenerListaPermitidos returns true, its filled list becomes " AND SERIE IN (...)"
            // with each code end-trimmed and quoted; otherwise an empty string is returned.
            var aSeries = new List<String>();
            if (_LinVenDetSeries._lisCodigos[0] != null && _LinVenDetSeries._lisCodigos[0]._ObtenerListaPermitidos(ref aSeries))
            {
                String lcSeries = string.Empty;
                foreach (String lcSerie in aSeries)
                {
                    if (!String.IsNullOrEmpty(lcSeries))
                        lcSeries += ",";
                    lcSeries += DB.SQLString(lcSerie.TrimEnd());
                }
                
                lcClausulaWhereAd = lcClausulaWhereAd + " AND SERIE IN (" + lcSeries + ")";
            }

            return lcClausulaWhereAd;
        }

       
               
        private Boolean _GrabarSeries()
        {

            // Facturability is evaluated from the filled count before saving.
            Int32 lnUnidades = this._LinVenDetSeries._lisCodigos.Count(ele => !string.IsNullOrEmpty(ele._Codigo));

            EvaluarFacturable(_nUnidadesDeseadas, lnUnidades, _lFacturarSinSerie);

            // Filled entries are renumbered from 1 in code order, while blank entries keep their
            // old positions. Example: codes "B", blank, "A" give A = 1 and B = 2. The result of
            // _Save is returned.
            var loCodigos = this._LinVenDetSeries._lisCodigos.Where(loSerie => !String.IsNullOrEmpty(loSerie._Codigo)).OrderBy(loEle => loEle._Codigo).ToList();
            
            var lnPosicion = 1;
            foreach (LinVenDetSeriesServices loSerie in loCodigos)
            {
                this._LinVenDetSeries._lisCodigos[this._LinVenDetSeries._lisCodigos.IndexOf(loSerie)]._Posicion = lnPosicion;
                lnPosicion++;
            }
            return _LinVenDetSeries._Save();
        }

        private Boolean _Series_Introducidas()
        {
            // Returns true, after telling the user, when every wanted unit already has a code; the
            // range handlers then skip filling.
            var llSeriesYaIntroducidas = this._nUnidadesDeseadas == this._LinVenDetSeries._lisCodigos.Count(ele => !string.IsNullOrEmpty(ele._Codigo));
            if (llSeriesYaIntroducidas)
            {
                this._MessageBox("No se pueden asignar nuevas series puesto que ya las tiene todas asignadas, borre las series que desea reasignar.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1,
                 System.Windows.Forms.DialogResult.OK);
            }
            
            return llSeriesYaIntroducidas;            
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            int lnUnidadesIntroducidas = this._LinVenDetSeries._lisCodigos.Count(ele => !string.IsNullOrEmpty(ele._Codigo));
            // A matching count saves at once. Too few or too many codes ask for confirmation with
            // Cancel as the default, and cancelling sets DialogResult to None so the dialog stays
            // open.
            if (this._nUnidadesDeseadas == lnUnidadesIntroducidas)
            {
                this._GrabarSeries();
            }
            else
            {
                DialogResult opcion = System.Windows.Forms.DialogResult.None;
                if (this._nUnidadesDeseadas > lnUnidadesIntroducidas)
                {
                    opcion = this._MessageBox("No se han introducido todas las series. \n¿Desea continuar de todos modos?", MessageBoxButtons.OKCancel,
                          MessageBoxIcon.Hand, MessageBoxDefaultButton.Button2, System.Windows.Forms.DialogResult.OK);
                }
                else
                {
                    opcion = this._MessageBox("No se han borrado todas las series sobrantes. \n¿Desea continuar de todos modos?", MessageBoxButtons.OKCancel,
                          MessageBoxIcon.Hand, MessageBoxDefaultButton.Button2, System.Windows.Forms.DialogResult.OK);
                }
                if (opcion == System.Windows.Forms.DialogResult.OK)
                    this._GrabarSeries();
                else
                    this.DialogResult = System.Windows.Forms.DialogResult.None;
            }
        }

        private void EvaluarFacturable(Int32 tnUnidadesDeseadas, Int32 tnUnidadesIntroducidas, Boolean tlFacturarSinSerie)
        {

            // Applies only to TPV lines: the line is not facturable when the counts differ and
            // wl_facturaser is off, otherwise it is facturable; the document is then re-evaluated.
            // Example: 3 wanted, 2 entered, flag false gives not facturable.
            if (this._LinVenDetSeries._Lineas != null && this._LinVenDetSeries._Lineas is brinoria.docventatpv.obveVanLinTPV)
            {

                if (tnUnidadesDeseadas != tnUnidadesIntroducidas && !tlFacturarSinSerie)
                    ((brinoria.docventatpv.obveVanLinTPV)this._LinVenDetSeries._Lineas)._LineaFacturable = false;
                else
                    ((brinoria.docventatpv.obveVanLinTPV)this._LinVenDetSeries._Lineas)._LineaFacturable = true;

                ((brinoria.docventatpv.obveVanLinTPV)this._LinVenDetSeries._Lineas)._Evaluar_Documento_Facturable();
            }
        }




        private void ewborrar_Click(object sender, EventArgs e)
        {
            // The current row's position is kept before the entry is deleted and its row removed.
            var lnPosicion = this._LinVenDetSeries._lisCodigos[this.mantegrid1._Grid.CurrentCell.RowIndex]._Posicion;
            this._LinVenDetSeries._lisCodigos[this.mantegrid1._Grid.CurrentCell.RowIndex]._Delete();

            this.mantegrid1._Grid.Rows.Remove(this.mantegrid1._Grid.CurrentRow);
            // Later positions shift down by one to close the gap. Example: deleting position 2 of
            // 4 turns 3 and 4 into 2 and 3. The grid is then rebound and refreshed.
            this._LinVenDetSeries._lisCodigos.Where(loSerie => loSerie._Posicion > lnPosicion).ToList().ForEach(loSerie => { loSerie._Posicion--; });
            this.mantegrid1._Grid.DataSource = this._LinVenDetSeries._lisCodigos;
            this.mantegrid1._Grid.Refresh();
            // After a delete the completeness check and the delete button state are re-evaluated.
            this.Comprobar_Series_Completas();
            this.Evaluar_Boton_Borrado_Activo();
        }

        private void ewbtautomaticas_Click(object sender, EventArgs e)
        {
            // Unlike _RellenarSeries, the generator picks the starting code itself and gets the
            // provider or client clause built for the lookups.
            var loGeneradorSeries = new GeneradorSeriesServices(this._LinVenDetSeries._Lineas);
            loGeneradorSeries._SetLista(this._LinVenDetSeries._lisCodigos);
            loGeneradorSeries._SerieMinimaAutomatica = true;
            loGeneradorSeries._ClausulaWhereAdicional = _cClausulaWhereAdicional;
            loGeneradorSeries._FiltrarAlmacen = false;
            loGeneradorSeries._Series_Automaticas();
            

            this.mantegrid1._Grid.Refresh();
            // With auto-close checked, the form accepts straight away; otherwise the lookup filter
            // and row colours are updated for the new codes.
            if (this.ewchkCerrar.Checked)
                this.btDocAceptar1.PerformClick();
            else
            {
                this._Ajustar_Filtro();
                this._Pintar_Series(-1);
            }

        }

        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            var opcion = System.Windows.Forms.DialogResult.None;

            opcion = System.Windows.Forms.DialogResult.Yes;
            // Confirmation is asked only when some code is filled; with an empty list the answer
            // defaults to Yes.
            if (_LinVenDetSeries._lisCodigos.Count(ele => !string.IsNullOrEmpty(ele._Codigo)) > 0)
            {
                opcion = this._MessageBox("Se perderán todos los cambios.\n ¿Desea continuar de todos modos?", MessageBoxButtons.YesNo,
                MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, System.Windows.Forms.DialogResult.Yes);
            }

            if (opcion == System.Windows.Forms.DialogResult.Yes)
            {
                // Clearing and reloading drops the unsaved edits from the list, and the TPV line's
                // facturable state is recomputed from the reloaded codes.
                this._LinVenDetSeries._lisCodigos.Clear();
                this._LinVenDetSeries._Load();
                Int32 lnUnidadesIntroducidas = this._LinVenDetSeries._lisCodigos.Count(ele => !string.IsNullOrEmpty(ele._Codigo));
                this.EvaluarFacturable(this._nUnidadesDeseadas, lnUnidadesIntroducidas, this._lFacturarSinSerie);
            }
            else
                this.DialogResult = System.Windows.Forms.DialogResult.None;

        }


        private void ewbuttonInformacion_Click(object sender, EventArgs e)
        {
            var lnPosicion = this._LinVenDetSeries._lisCodigos[this.mantegrid1._Grid.CurrentCell.RowIndex]._Posicion;
            // Opens the detail form for the current row's code as a modal dialog.
            var loSerie = new Serie(this._LinVenDetSeries._lisCodigos[this.mantegrid1._Grid.CurrentCell.RowIndex]._Codigo);
            var frmSerie = new frmSeries(loSerie);
            frmSerie.ShowDialog();
        }


        private decimal _CalcularCosteMedio()
        {
            var lnCosteMedio = (decimal)0; var lnCosteLinea = (decimal)0;
            var lcSeries = String.Empty;

            if(this._LinVenDetSeries != null) 
            {
                // Averages _Coste over the entries with a code. Example: costs 10 and 20 plus a
                // blank row give 30 / 2 = 15.
                foreach (var loSerie in this._LinVenDetSeries._lisCodigos.Where(loSerie => !String.IsNullOrEmpty(loSerie._Codigo)))
                {
                    lnCosteLinea = lnCosteLinea + loSerie._Coste;
                }
                // Returns 0 when there is no detail or no entry has a code, which avoids dividing by
                // zero.
                var lnSeriesConCodigo = this._LinVenDetSeries._lisCodigos.Count(loSerie => !String.IsNullOrEmpty(loSerie._Codigo));
                if(lnSeriesConCodigo > 0) lnCosteMedio = lnCosteLinea / lnSeriesConCodigo;
            }
            return lnCosteMedio;
        }



        #region Código generado por el Diseñador de Windows Forms


        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            // Owned components are disposed only on an explicit Dispose, and the base then
            // releases the rest.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmServiceSeries));
            this.ewbuttonInformacion = new brinoria.objetos.ewbutton();
            this.ewlabelCosteMedio = new brinoria.objetos.ewlabel();
            this.ewTxtCosteMedio = new brinoria.txtbox.ewTxtPrecio();
            this.ewRecuadro1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewpicturebox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtUnidades1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtPendientes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtCosteMedio)).BeginInit();
            this._oPanelSerieIni.SuspendLayout();
            this._oPanelSerieFin.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // _btBrowSeries
            // 
            this._btBrowSeries._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btBrowSeries._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this._btBrowSeries._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this._btBrowSeries.FlatAppearance.BorderSize = 0;
            this.ewRecuadro1.Controls.Add(this.ewTxtCosteMedio);
            this.ewRecuadro1.Controls.Add(this.ewlabelCosteMedio);
            this.ewRecuadro1.Controls.SetChildIndex(this.mantegrid1, 0);
            this.ewRecuadro1.Controls.SetChildIndex(this.lblarticulo, 0);
            this.ewRecuadro1.Controls.SetChildIndex(this.lbldefinicion, 0);
            this.ewRecuadro1.Controls.SetChildIndex(this.lblpendientes, 0);
            this.ewRecuadro1.Controls.SetChildIndex(this.lblunidades, 0);
            this.ewRecuadro1.Controls.SetChildIndex(this.ewtxtboxArticulo, 0);
            this.ewRecuadro1.Controls.SetChildIndex(this.ewtxtboxDefinicion, 0);
            this.ewRecuadro1.Controls.SetChildIndex(this.ewchkCerrar, 0);
            this.ewRecuadro1.Controls.SetChildIndex(this.ewpicturebox1, 0);
            this.ewRecuadro1.Controls.SetChildIndex(this.ewTxtUnidades1, 0);
            this.ewRecuadro1.Controls.SetChildIndex(this.ewTxtPendientes, 0);
            this.ewRecuadro1.Controls.SetChildIndex(this._oPanelSerieFin, 0);
            this.ewRecuadro1.Controls.SetChildIndex(this._oPanelSerieIni, 0);
            this.ewRecuadro1.Controls.SetChildIndex(this.ewlabelCosteMedio, 0);
            this.ewRecuadro1.Controls.SetChildIndex(this.ewTxtCosteMedio, 0);
            // 
            // lblpendientes
            // 
            this.lblpendientes.Location = new System.Drawing.Point(560, 18);
            // 
            // ewtxtboxDefinicion
            // 
            this.ewtxtboxDefinicion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtboxDefinicion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtboxDefinicion.ReadOnly = true;
            // 
            // ewtxtboxArticulo
            // 
            this.ewtxtboxArticulo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtboxArticulo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtboxArticulo.ReadOnly = true;
            // 
            // ewchkCerrar
            // 
            this.ewchkCerrar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchkCerrar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            // 
            // ewTxtUnidades1
            // 
            this.ewTxtUnidades1._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewTxtUnidades1._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTxtUnidades1._ReadOnly = true;
            this.ewTxtUnidades1.DecimalPlaces = 0;
            this.ewTxtUnidades1.Increment = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.ewTxtUnidades1.Location = new System.Drawing.Point(460, 16);
            this.ewTxtUnidades1.ReadOnly = true;
            // 
            // ewTxtPendientes
            // 
            this.ewTxtPendientes._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewTxtPendientes._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTxtPendientes._ReadOnly = true;
            this.ewTxtPendientes.DecimalPlaces = 0;
            this.ewTxtPendientes.Increment = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.ewTxtPendientes.Location = new System.Drawing.Point(650, 16);
            this.ewTxtPendientes.ReadOnly = true;
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(869, 473);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            // 
            // ewbuttonInformacion
            // 
            this.ewbuttonInformacion._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbuttonInformacion._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbuttonInformacion._Tooltip = "";
            this.ewbuttonInformacion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewbuttonInformacion.Location = new System.Drawing.Point(298, 466);
            this.ewbuttonInformacion.Name = "ewbuttonInformacion";
            this.ewbuttonInformacion.Size = new System.Drawing.Size(133, 50);
            this.ewbuttonInformacion.TabIndex = 23;
            this.ewbuttonInformacion.Text = "Información";
            this.ewbuttonInformacion.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.ewbuttonInformacion, "Información de la serie");
            this.ewbuttonInformacion.UseVisualStyleBackColor = true;
            this.ewbuttonInformacion.Click += new System.EventHandler(this.ewbuttonInformacion_Click);
            // 
            // ewlabelCosteMedio
            // 
            this.ewlabelCosteMedio.AutoSize = true;
            this.ewlabelCosteMedio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelCosteMedio.Location = new System.Drawing.Point(750, 18);
            this.ewlabelCosteMedio.Name = "ewlabelCosteMedio";
            this.ewlabelCosteMedio.Size = new System.Drawing.Size(82, 17);
            this.ewlabelCosteMedio.TabIndex = 23;
            this.ewlabelCosteMedio.Text = "Coste medio";
            // 
            // ewTxtCosteMedio
            // 
            this.ewTxtCosteMedio._Divisa = "";
            this.ewTxtCosteMedio._ErrorValidation = false;
            this.ewTxtCosteMedio._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewTxtCosteMedio._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTxtCosteMedio._SelectOnEntry = false;
            this.ewTxtCosteMedio._Tooltip = "";
            this.ewTxtCosteMedio.BackColor = System.Drawing.SystemColors.Window;
            this.ewTxtCosteMedio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTxtCosteMedio.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewTxtCosteMedio.Increment = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.ewTxtCosteMedio.Location = new System.Drawing.Point(850, 13);
            this.ewTxtCosteMedio.Maximum = new decimal(new int[] {
            1410065407,
            2,
            0,
            0});
            this.ewTxtCosteMedio.Minimum = new decimal(new int[] {
            1410065407,
            2,
            0,
            -2147483648});
            this.ewTxtCosteMedio.Name = "ewTxtCosteMedio";
            this.ewTxtCosteMedio.ReadOnly = true;
            this.ewTxtCosteMedio.Size = new System.Drawing.Size(94, 24);
            this.ewTxtCosteMedio.TabIndex = 24;
            this.ewTxtCosteMedio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewTxtCosteMedio.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // frmServiceSeries
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(980, 530);
            this.Controls.Add(this.ewbuttonInformacion);
            this.Name = "frmServiceSeries";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.ewRecuadro1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewbuttonInformacion, 0);
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewpicturebox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtUnidades1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtPendientes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtCosteMedio)).EndInit();
            this._oPanelSerieIni.ResumeLayout(false);
            this._oPanelSerieIni.PerformLayout();
            this._oPanelSerieFin.ResumeLayout(false);
            this._oPanelSerieFin.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
