/*
 * Builds a listing of lot entries that have received units but have none leaving, gives each one a
 * cost from a chosen costing method, and lets the user write the checked costs back as specific
 * lot costs. _DataTable collects the lots through Lote, fills missing costs via
 * ObtenerCosteArticulo and groups the rows by article. It then calls _consultarDocumentos, which
 * gathers into _dtDades every document line touching those lots. When the results form is shown, a
 * one-shot timer pre-checks rows with a non-zero cost, and grid handlers keep rows without a cost
 * out of the selection. The "Actualizar" button runs _ActualizarCoste, which relies on _dtDades
 * from the preceding _DataTable run: it backs up COSTELOT to XML, upserts cost rows per document
 * line and stamps generated ASI values back into the document and lot tables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using brinoria.articulo;
using brinoria.db;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.lote.Clases;
using brinoria.objetos;
using velnetor;
using brinoria.txtbox.Clases;
using brinoria.txtbox.UserControls;

using Label = brinoria.objetos.ewlabel;
using ComboBox = brinoria.objetos.ewcombobox;
using CheckBox = brinoria.objetos.ewcheckbox;
using Drawing = System.Drawing;
using brinoria.ewbase;
using brinoria.formul;
using System.Drawing;

namespace gardenix.trazabilidad.Negocio.Listados
{
    public class ActualizacionCostesEspecificos : brinoria.listados.Clases.Listados
    {
        //Declaramos variables para guardar datos de los filtros
        private DateTime? _dFecha;
        /// <summary>
        /// Costing method read from the "nPreciocompraCoste" option in _DataTable. Values 0 to 3
        /// select a branch in ObtenerCosteArticulo; any other value yields a zero cost.
        /// </summary>
        private Int32 _nTipo;
        /// <summary>
        /// Read once from the global "wl_protran" when the instance is created. When it is false,
        /// _SetDefaultValues relabels the first item of the costing combo.
        /// </summary>
        private Boolean _lProTran = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_protran"));
        /// <summary>
        /// Current working year from the global "wc_any". It is the periodo condition in most lot
        /// joins, and the EJERCICIO value written to and matched in COSTELOT.
        /// </summary>
        private String _cPeriodo = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
        /// <summary>
        /// Lot configuration whose _Definicion becomes the caption of the lote column in
        /// _SetColumnCaptions.
        /// </summary>
        private LotesConfig _oLotesConfig = (LotesConfig) EW_GLOBAL._GetVariable("wo_lotesconfig");
        private String _cDef = String.Empty;
        /// <summary>
        /// SQL fragment made only of " AND ..." conditions. _DataTable builds it and the
        /// document-gathering queries append it verbatim after EW_GLOBAL._Consolida, so its lt and
        /// a aliases must exist in every one of those queries. Local variables with the same name
        /// in _ActualizarCoste and _Buscar_Coste_Original hide this field.
        /// </summary>
        private String _cFiltro = String.Empty;

        //Declaramos las variables que necesitamos para realizar cálculos generales
        DataTable _dtResultado = new DataTable();

        /// <summary>
        /// Started by the Shown handler. Its tick keeps firing until the results grid can be found,
        /// then marks rows once, stops and disposes itself.
        /// </summary>
        System.Windows.Forms.Timer _oTimerMarcarSelAuto = new System.Windows.Forms.Timer();

        // Datos de los documentos en los que intervienen los lotes.
        private DataTable _dtDades = new DataTable();

        // ASI generados para las líneas de documento sin ASI.
        private Dictionary<String, String> dicASI = new Dictionary<String, String>();

        /// <summary>
        /// Constructor.
        /// </summary>
        public ActualizacionCostesEspecificos() : base()
        {
            _ListadoOperativo = true;
        }

        /// <summary>
        /// Every read of this getter also rebuilds _dicDefEntidades, which maps the articulo,
        /// talla, color and almacen columns to their master tables. It then returns the report
        /// columns in display order.
        /// </summary>
        public override List<String> _ReportColumns
        {
            get
            {
                _dicDefEntidades = new Dictionary<string, IDefEntidad>()
                {
                    { "articulo", new DefEntidad() { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false} },
                    { "talla", new DefEntidad() { _DB = "COMUNES", _Tabla = "TALLAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false} },
                    { "color", new DefEntidad() { _DB = "COMUNES", _Tabla = "COLORES", _Campo = "CODIGO", _Relacion = "", _Empresa = false} },
                    { "almacen", new DefEntidad() { _DB = "GESTION", _Tabla = "ALMACEN", _Campo = "CODIGO", _Relacion = "", _Empresa = false} }
                };

                // nombre_articulo and coste are not returned by the lot query; _DataTable adds
                // them as extra columns before filling them.
                return new List<String> { "articulo", "nombre_articulo", "talla", "color", "almacen", "unidades", "peso", "lote", "coste" };
            }
        }

        public override String _CheckConditions
        {
            get
            {
                // Condition written over the result columns; a row whose articulo is an empty
                // string does not satisfy it.
                return " articulo <> '' ";
            }
        }

        public override String _ReportFile
        {
            get
            {
                return "list_actualizacion_costes_especificos.report";
            }
        }

        /// <summary>
        /// Método que define la "segunda" pantalla de filtros del listado.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null,
                                           Dictionary<string, object> toControlsOpciones = null)
        {
            // Valor por defecto del intervalo de fecha
            var today = DateTime.Now.ToString(EW_GLOBAL._CustomFormatDate);

            if (toControlsFiltros.ContainsKey("txtFechaDesdeHasta"))
            {
                // The range control gets today on both ends and is then hidden, so users cannot
                // change it on this screen.
                txtFechaDesdeHasta _ctrlFecha = (txtFechaDesdeHasta)toControlsFiltros["txtFechaDesdeHasta"];
                _ctrlFecha._Desde = today;
                _ctrlFecha._Hasta = today;
                _ctrlFecha.Visible = false;
            }

            if (toControlsOpciones.ContainsKey("ewlabelActualizarcos"))
            {
                ((Label)toControlsOpciones["ewlabelActualizarcos"]).Visible = false;
            }

            // The first combo item is relabelled only when _lProTran is false; the combo itself is
            // hidden in both cases.
            if (toControlsOpciones.ContainsKey("cmbPreciocompraCoste"))
            {
                ComboBox _ctrlCombo = (ComboBox)toControlsOpciones["cmbPreciocompraCoste"];
                if (!_lProTran)
                {
                    _ctrlCombo.Items[0] = "Precio compra";
                }

                _ctrlCombo.Visible = false;
            }
        }

        /// <summary>
        /// Highlight rule keyed by a filter expression over the result columns: rows whose coste
        /// equals zero are shown with red text on a white background. The setter only forwards to
        /// the base, so this getter always returns the same fixed rule.
        /// </summary>
        public override Dictionary<string, Dictionary<string, object>> AnalisisResultados
        {
            get
            {
                return new Dictionary<string, Dictionary<string, object>>()
                {
                    {" [coste] = 0 ", new Dictionary<string, object>() 
                        { 
                            { "backcolor", Drawing.Color.White},
                            { "forecolor", Drawing.Color.Red}
                        }
                    }
                };
            }

            set
            {
                base.AnalisisResultados = value;
            }
        }

        //// Crear botones de navegación en el grid de resultados
        /// <summary>
        /// Obtiene los datos que se usarán para crear los botones de navegación
        /// de la información del registro seleccionado en la grid de resultados.
        /// </summary>
        /// <returns>Lista de elemento Navegar.</returns>
        public override Dictionary<String, String> _NavigateButtons
        {
            get
            {
                // The "Articulo" key defined here is the value _Navigate compares against when the
                // button is pressed.
                return new Dictionary<String, String>
                {
                    {"Articulo", "&Ver artículo"}
                };
            }
            set
            {
                base._NavigateButtons = value;
            }
        }

        /// <summary>
        /// Realiza la navegación en función de la propiedad
        /// key del botón.
        /// </summary>
        /// <param name="tcKeyNavigate">Cadena de texto.</param>
        public override void _Navigate(String tcKeyNavigate, DataRow trRow)
        {
            // Si no tenemos datos pasamos a la siguiente.
            if (trRow == null)
            {
                return;
            }

            // Si es la navegación del artículo verificamos
            // que el dato no esté vacío para crear la lista con el
            // código del artículo que se usará en la navegación.
            if (tcKeyNavigate == "Articulo")
            {
                // Convert.ToString turns DBNull into an empty string. A row with no article code
                // therefore fails the whitespace check, and no navigation happens.
                String _idArticulo = Convert.ToString(trRow["articulo"]);
                if (!String.IsNullOrWhiteSpace(_idArticulo))
                {
                    _Navegar(brinoria.listados.Clases.Listados.Pantalla.Articulo, new List<string>() { _idArticulo });
                }
            }
        }

        /// <summary>
        /// Realiza el marcado automático de las filas que tengan un coste ya actualizado
        /// en su columna "coste".
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _FormListadoResultados_Shown(Object sender, EventArgs e)
        {
            ((FormBase)sender)._LockScreen(true);
            // A 100 ms timer delays the automatic checking until after the form is visible,
            // because the grid may not exist or hold rows at the moment Shown fires.
            _oTimerMarcarSelAuto.Enabled = true;
            _oTimerMarcarSelAuto.Tick += _oTimerMarcarSelAuto_Tick;
            _oTimerMarcarSelAuto.Interval = 100;
            _oTimerMarcarSelAuto.Start();
            ((FormBase)sender)._LockScreen(false);

            // Grid handlers are attached only if the grid is found now. Both handlers keep rows
            // whose coste is DBNull from being selected in _ResultadoOriginal.
            gridViewList _ctrl_Grid = (gridViewList)_FormListadoResultados._FindControl("gridViewList1");

            if (_ctrl_Grid != null)
            {
                _ctrl_Grid.CellValueChanged += Logrid_CellValueChanged;
                _ctrl_Grid._Event_ToggleSeleccionCheck += Logrid__Event_ToggleSeleccionCheck;
            }
        }

        /// <summary>
        /// Esta función deselecciona los registros de _ResultadoOriginales
        /// en caso de que el usuario haya seleccionado manualmente la opción de "seleccionar todos".
        /// </summary>
        /// <param name="tlEstado"></param>
        private void Logrid__Event_ToggleSeleccionCheck(bool tlEstado)
        {
            gridViewList _ctrl_Grid = (gridViewList)_FormListadoResultados._FindControl("gridViewList1");
            // The visual index of CheckSelec is used as the column index in both the grid and
            // _ResultadoOriginal. This relies on CheckSelec being at the same position in both;
            // the timer tick inserts it at ordinal 0 of the table.
            int _ColumnaVisual = _ctrl_Grid.Columns["CheckSelec"].Index;
            // Walks every grid row by position. Rows whose coste cell is DBNull are unchecked both
            // on screen and in _ResultadoOriginal at the same row index; rows that have a cost
            // keep whatever state the toggle gave them.
            for (int i = 0; i < _ctrl_Grid.Rows.Count; i++)
            {
                if (_ctrl_Grid.Rows[i].Cells["coste"].Value == DBNull.Value)
                {
                    _ctrl_Grid.Rows[i].Cells[_ColumnaVisual].Value = false;
                    _ResultadoOriginal.Rows[i][_ColumnaVisual] = false;
                }
            }
        }

        /// <summary>
        /// Función que solo se llama cuando el usuario selecciona el CheckBox de la tabla,
        /// se encarga de mirar si el coste de la celda es null, si lo es, se DESSELECCIONA el checkbox
        /// de la _resultadosOriginales, de forma que no se tengan en cuenta los null a la hora de 
        /// guardar. Esto NO cambia nada "visualmente", el cambio es puramente "interno" y "pasivo".
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Logrid_CellValueChanged(Object sender, DataGridViewCellEventArgs e)
        {
            // Changes to header cells arrive with a negative row index and are ignored.
            if (e.RowIndex < 0)
            {
                return;
            }

            gridViewList _ctrl_Grid = (gridViewList)sender;

            // Reacts only to changes in the CheckSelec column, only on a row bound to data, and
            // only while the grid has a current cell.
            if (_ctrl_Grid.Columns[e.ColumnIndex] == _ctrl_Grid.Columns["CheckSelec"] && (DataRowView)_ctrl_Grid.Rows[e.RowIndex].DataBoundItem != null && _ctrl_Grid.CurrentCell != null)
            {
                // A row without a cost is forced to unchecked in _ResultadoOriginal at the same
                // row index. This assumes the grid shows rows in the table's order. The visible
                // checkbox is left as the user set it.
                if (_ctrl_Grid.Rows[e.RowIndex].Cells["coste"].Value == DBNull.Value)
                {
                    if (_ResultadoOriginal.Columns.Contains("CheckSelec"))
                    {
                        _ResultadoOriginal.Rows[e.RowIndex]["CheckSelec"] = false;
                    }
                }
            }
        }

        /// <summary>
        /// Método que realiza los chequeos y marcados automáticos de
        /// las columnas necesarias.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _oTimerMarcarSelAuto_Tick(Object sender, EventArgs e)
        {
            // Obtenemos el grid para poder chequear y marcar lo que se necesite.
            gridViewList _ctrl_Grid;
            String _linea = "";

            // Comprobamos que exista el formulario de listado resultados.
            if (_FormListadoResultados == null)
            {
                return;
            }

            // Obtenemos el grid de resultados del formulario.
            _ctrl_Grid = (gridViewList)_FormListadoResultados._FindControl("gridViewList1");
            // Each early return leaves the timer running, so the tick retries every 100 ms until
            // both the results form and its grid exist.
            if (_ctrl_Grid == null)
            {
                return;
            }

            // Paramos el Timer.
            _oTimerMarcarSelAuto.Stop();
            // The timer is stopped, disabled and disposed before marking, so the marking below
            // runs only on this tick.
            _oTimerMarcarSelAuto.Enabled = false;
            _oTimerMarcarSelAuto.Dispose();

            //Hacemos la consulta a _ResultadoOriginal despues de dar valor a _linea.
            _linea = " [coste] <> 0 ";

            // Rows whose coste is non-zero are selected. A DBNull cost gives an unknown comparison
            // in a DataTable expression, and a zero cost fails the test, so both stay unchecked.
            // Each row's _ids50 value is then used as a row position in both grid and table:
            // _ids50 = 3 checks grid row 3 and table row 3. This relies on _ids50 matching the row
            // position.
            List<int> ids50 = _ResultadoOriginal
                               .Select(_linea)
                               .Select(x => x.Field<Int32>("_ids50"))
                               .ToList();
            
            //HACEMOS QUE SE SELECCIONEN LOS CORRESPONDIENTES REGISTROS QUE NO TIENEN VALOR NULL
            if (!_ResultadoOriginal.Columns.Contains("CheckSelec"))
                _ResultadoOriginal.Columns.Add("CheckSelec", typeof(System.Boolean)).SetOrdinal(0);

                
            //Recorremos la lista haciendo que por posición en la lista los valores del _resultadoOriginal y el _ctrl_Grid se marquen
            var _ColumnaVisual = 0;
            // Index of the CheckSelec column in the grid, used to set the visible cell values in
            // the loop.
            _ColumnaVisual = _ctrl_Grid.Columns["CheckSelec"].Index;

            foreach (var _i in ids50)
            {
                _ctrl_Grid.Rows[_i].Cells[_ColumnaVisual].Value = true;
                _ResultadoOriginal.Rows[_i]["CheckSelec"] = true;
            }
            _ctrl_Grid.Columns["CheckSelec"].Tag = "checked";

        }

        /// <summary>
        /// Propiedad que devuelve el TipoFormulario del menú de para asignar 
        /// el evento del botón de navegación.
        /// </summary>
        public override FormListadoResultados _FormListadoResultados
        {
            get
            {
                return base._FormListadoResultados;
            }
            set
            {
                base._FormListadoResultados = value;
                // Assigning a form hooks its Shown event, which starts the automatic marking.
                // Every assignment of a non-null form adds another subscription.
                if (_FormListadoResultados != null)
                {
                    _FormListadoResultados.Shown += _FormListadoResultados_Shown;
                }
            }
        }

        //// Crear botones de navegación en el grid de resultados
        /// <summary>
        /// Obtiene los datos que se usarán para crear los botones
        /// de los registros checkados de la información de la
        /// lista de resultados.
        /// </summary>
        /// <returns>Lista de elemento NavegarCheck.</returns>
        public override Dictionary<String, String> _NavigateButtonsCheck
        {
            get
            {
                // The "Actualizar" key defined here is the one _NavigateChecks dispatches to
                // _ActualizarCoste.
                return new Dictionary<String, String>
                {
                    {"Actualizar", "Actualizar coste"}
                };
            }
        }

        /// <summary>
        /// Realiza la navegación de los registros checkados en función
        /// de la propiedad key del botón.
        /// </summary>
        /// <param name="tcKeyNavigate">Cadena de texto.</param>
        /// <param name="trRowList">Lista de DataRow.</param>
        public override void _NavigateChecks(String tcKeyNavigate, DataRow[] trRowList)
        {
            // Any other key is ignored and nothing is written.
            if (tcKeyNavigate == "Actualizar")
            {
                _ActualizarCoste(trRowList);
            }
        }

        /// <summary>
        /// Realiza la función de actualizar los costes especificos en las
        /// líneas correspondientes de la base de datos.
        /// </summary>
        /// <param name="trRowList">Lista de DataRow.</param>
        private void _ActualizarCoste(DataRow[] trRowList)
        {
            // Filter over _dtDades, rebuilt for each selected row. It hides the class field of the
            // same name.
            String _cFiltro = String.Empty;
            String _cTipoDoc = String.Empty;
            String _cAsi = String.Empty;
            String _cSql = String.Empty;

            // Verificamos que no existan registros con coste igual a cero.
            if (trRowList.Count(c => c.Field<Decimal>("coste") == 0) > 0)
            {
                // Asked only when at least one selected row has a zero cost. The default is No
                // (Button2), so pressing Enter aborts before any backup or database write happens.
                if (FUNCTIONS._MessageBox("Existen lotes para los cuales no ha indicado coste específico, tenga en cuenta que dicho coste se utiliza para realizar cálculos de precios medios." + Environment.NewLine + "¿Está seguro de que desea continuar?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.No)
                {
                    return;
                }
            }

            // Realizamos copia de seguridad en COSTELOT.
            _CrearCopiaSeguridad();

            // ASI values generated in an earlier run are forgotten, so generated ASIs are shared
            // only between lines processed in this run.
            dicASI.Clear();

            // Verificamos la actualización realizada y actualizamos sus costes.
            foreach (DataRow _lotes in trRowList)
            {
                // The selected row is matched against _dtDades on article, warehouse, size,
                // colour, lot and date. Single quotes are doubled so the value stays a valid
                // expression literal: a lot written A'1 becomes 'A''1'.
                _cFiltro = " articulo = '" + Convert.ToString(_lotes["articulo"]).TrimEnd().Replace("'", "''") + "'";
                _cFiltro += " and almacen = '" + Convert.ToString(_lotes["almacen"]).TrimEnd().Replace("'", "''") + "'";
                _cFiltro += " and talla = '" + Convert.ToString(_lotes["talla"]).TrimEnd().Replace("'", "''") + "'";
                _cFiltro += " and color = '" + Convert.ToString(_lotes["color"]).TrimEnd().Replace("'", "''") + "'";
                _cFiltro += " and lote =  '" + Convert.ToString(_lotes["lote"]).TrimEnd().Replace("'", "''") + "'";
                // Only document lines dated the same day as the selected row match. One result row
                // can therefore match several lines, such as two lines on one receipt, or match
                // none.
                _cFiltro += " and fecha = '" + Convert.ToDateTime(_lotes["fecha"]).ToString(EW_GLOBAL._CustomFormatDate) + "'";
                DataRow[] _resultVariosRegistros = _dtDades.Select(_cFiltro);
                // Each matching document line is handled on its own. If none matched, nothing is
                // written for that result row.
                foreach (var _drLote in _resultVariosRegistros)
                {
                    // tipo is the one-letter source code set by the gathering queries (C, D, I, P,
                    // T, R, S or A). It picks which document and lot tables receive the ASI in the
                    // switch below.
                    _cTipoDoc = Convert.ToString(_drLote["tipo"]).TrimEnd();
                    _cAsi = Convert.ToString(_drLote["asi"]).TrimEnd();

                    // A line that already has an ASI gets an upsert into COSTELOT, keyed by year,
                    // company, lot, article, size, colour and ASI.
                    if (!string.IsNullOrWhiteSpace(_cAsi))
                    {
                        // On update, COSTE and PCOMPRA both take the selected row's coste and
                        // every discount and GASTOS are reset to zero, so the stored purchase
                        // price equals the chosen specific cost. On insert, that cost fills both
                        // columns along with the line's identifying fields, its type and the
                        // current user.
                        _cSql = " IF EXISTS " + Environment.NewLine +
                                          " ( SELECT * FROM " + DB.SQLDatabase("LOTES", "COSTELOT") + "  " +
                                            " WHERE EJERCICIO = " + DB.SQLString(_cPeriodo) +
                                            " AND EMPRESA = " + DB.SQLString(_drLote["empresa"]) +
                                            " AND LOTE = " + DB.SQLString(_drLote["lote"]) +
                                            " AND ARTICULO = " + DB.SQLString(_drLote["articulo"]) +
                                            " AND TALLA = " + DB.SQLString(_drLote["talla"]) +
                                            " AND COLOR = " + DB.SQLString(_drLote["color"]) +
                                            " AND ASI = " + DB.SQLString(_cAsi) +                                        
                                        " ) " + Environment.NewLine +
                            " BEGIN " + Environment.NewLine +       // True = Update en COSTELOT
                            " UPDATE " + DB.SQLDatabase("LOTES", "COSTELOT") + " SET " +
                                                "COSTE = " + DB.SQLString(_lotes["coste"]) +
                                                    ", PCOMPRA = " + DB.SQLString(_lotes["coste"]) +
                                                    ", DTO1 = " + DB.SQLString(0) +
                                                    ", DTO2 = " + DB.SQLString(0) +
                                                    ", DTO3 = " + DB.SQLString(0) +
                                                    ", DTO4 = " + DB.SQLString(0) +
                                                    ", DTO5 = " + DB.SQLString(0) +
                                                    ", DTO6 = " + DB.SQLString(0) +
                                                    ", DTO7 = " + DB.SQLString(0) +
                                                    ", GASTOS = " + DB.SQLString(0) +
                                     " WHERE EJERCICIO = " + DB.SQLString(_cPeriodo) +
                                         " AND EMPRESA = " + DB.SQLString(_drLote["empresa"]) +
                                         " AND LOTE = " + DB.SQLString(_drLote["lote"]) +
                                         " AND ARTICULO = " + DB.SQLString(_drLote["articulo"]) +
                                         " AND TALLA = " + DB.SQLString(_drLote["talla"]) +
                                         " AND COLOR = " + DB.SQLString(_drLote["color"]) +
                                         " AND ASI = " + DB.SQLString(_cAsi) +
                                          Environment.NewLine +
                            " END " + Environment.NewLine +
                            " ELSE " + Environment.NewLine +
                              " BEGIN" + Environment.NewLine +  // False = Insert en COSTELOT
                            " Insert into " + DB.SQLDatabase("LOTES", "COSTELOT") + "  (USUARIO,EJERCICIO,EMPRESA,NUMERO,PROVEEDOR,ASI,ARTICULO,LOTE,FECHA,PCOMPRA,COSTE,TIPO,LINIA,TALLA,COLOR) " +
                              " VALUES (" + DB.SQLString(EW_GLOBAL._GetVariable("wc_usuario")) + ", " +
                                             DB.SQLString(_cPeriodo) + ", " +
                                             DB.SQLString(_drLote["Empresa"]) + ", " +
                                             DB.SQLString(_drLote["Numero"]) + ", " +
                                             DB.SQLString(_drLote["Proveedor"]) + ", " +
                                             DB.SQLString(_cAsi) + ", " +
                                             DB.SQLString(_drLote["Articulo"]) + ", " +
                                             DB.SQLString(_drLote["Lote"]) + ", " +
                                             DB.SQLString(_drLote["fecha"]) + ", " +
                                             DB.SQLString(_lotes["coste"]) + ", " +
                                             DB.SQLString(_lotes["coste"]) + ", " +
                                             DB.SQLString(_cTipoDoc) + ", " +
                                             DB.SQLString(_drLote["Linia"]) + ", " +
                                             DB.SQLString(_drLote["Talla"]) + ", " +
                                             DB.SQLString(_drLote["Color"]) + " ) " +
                            " END ";
                        DB.SQLExec(_cSql);
                        
                    }
                    else //ASI = ""
                    {
                        // Las líneas de un mismo documento comparten el ASI generado.
                        bool bDatoRepetido = false;
                        // Key for reusing a generated ASI: line, type, company, supplier, number,
                        // warehouse, document and short date, joined without separators. Two lots
                        // on the same document line produce the same key, so the second one reuses
                        // the first one's ASI; a line that differs in any of these fields gets its
                        // own.
                        string cAux = _drLote["linia"].ToString() + _drLote["tipo"].ToString() + _drLote["empresa"].ToString() + _drLote["proveedor"].ToString() +
                            _drLote["numero"].ToString() + _drLote["almacen"].ToString() + _drLote["documento"].ToString() + Convert.ToDateTime(_drLote["fecha"]).ToShortDateString();

                        if (dicASI.ContainsKey(cAux))
                        {
                            bDatoRepetido = true;
                            _cAsi = dicASI[cAux];
                        }
                        else
                        {
                            // FUNCTIONS._Random_Asi is called only when this key has not yet been
                            // seen in the run.
                            _cAsi = FUNCTIONS._Random_Asi(20);
                        }

                        // A line without an ASI always gets an INSERT into COSTELOT carrying the
                        // generated or reused ASI, never an update.
                        _cSql +=  " Insert into " + DB.SQLDatabase("LOTES", "COSTELOT") + "  (USUARIO,EJERCICIO,EMPRESA,NUMERO,PROVEEDOR,ASI,ARTICULO,LOTE,FECHA,PCOMPRA,COSTE,TIPO,LINIA,TALLA,COLOR) " +
                               " VALUES (" + DB.SQLString(EW_GLOBAL._GetVariable("wc_usuario")) + ", " +
                                             DB.SQLString(_cPeriodo) + ", " +
                                             DB.SQLString(_drLote["Empresa"]) + ", " +
                                             DB.SQLString(_drLote["Numero"]) + ", " +
                                             DB.SQLString(_drLote["Proveedor"]) + ", " +
                                             DB.SQLString(_cAsi) + ", " +
                                             DB.SQLString(_drLote["Articulo"]) + ", " +
                                             DB.SQLString(_drLote["Lote"]) + ", " +
                                             DB.SQLString(_drLote["fecha"]) + ", " +
                                             DB.SQLString(_lotes["coste"]) + ", " +
                                             DB.SQLString(_lotes["coste"]) + ", " +
                                             DB.SQLString(_cTipoDoc) + ", " +
                                             DB.SQLString(_drLote["Linia"]) + ", " +
                                             DB.SQLString(_drLote["Talla"]) + ", " +
                                             DB.SQLString(_drLote["Color"]) + " ) ";

                        // The key is recorded after the statement is built. Later lines with the
                        // same key in this run then take the reuse branch above.
                        if (!bDatoRepetido)
                        {
                            dicASI.Add(cAux, _cAsi);
                        }
                    }
                    DB.SQLExec(_cSql);
                    
                    // The ASI is written back to the document line and its lot line, so the
                    // documents and COSTELOT share the same value. For a line that already had an
                    // ASI, this writes back the same value.
                    switch (_cTipoDoc)
                    {
                        // Purchase receipt lines are matched by company, supplier, number and
                        // line; the lot table additionally by lot and year.
                        case "C":   // Albaran compra
                            _cSql = " UPDATE " + DB.SQLDatabase("GESTION", "D_ALBCOM") + " SET ASI = " + DB.SQLString(_cAsi) +
                                    " WHERE EMPRESA = " + DB.SQLString(_drLote["empresa"]) +
                                    " AND PROVEEDOR = " + DB.SQLString(_drLote["proveedor"]) +
                                    " AND NUMERO = " + DB.SQLString(_drLote["numero"]) +
                                    " AND LINIA = " + DB.SQLString(_drLote["linia"]);
                            
                            DB.SQLExec(_cSql);

                            _cSql = " UPDATE " + DB.SQLDatabase("LOTES", "LTALBCO") + " SET ASI = " + DB.SQLString(_cAsi) +
                                    " WHERE EMPRESA = " + DB.SQLString(_drLote["empresa"]) +
                                    " AND PROVEEDOR = " + DB.SQLString(_drLote["proveedor"]) +
                                    " AND NUMERO = " + DB.SQLString(_drLote["numero"]) +
                                    " AND LINIA = " + DB.SQLString(_drLote["linia"]) +
                                    " AND LOTE = " + DB.SQLString(_drLote["lote"]) +
                                    " AND PERIODO = " + DB.SQLString(_cPeriodo);

                            DB.SQLExec(_cSql);
                            break;
                        // Purchase deposit lines are matched without the supplier, by company,
                        // number and line; the lot table additionally by lot and year.
                        case "D":   // Deposito compra
                            _cSql = " UPDATE " + DB.SQLDatabase("GESTION", "D_DEPCOM") + " SET ASI = " + DB.SQLString(_cAsi) +
                                    " WHERE EMPRESA = " + DB.SQLString(_drLote["empresa"]) +
                                    " AND NUMERO = " + DB.SQLString(_drLote["numero"]) +
                                    " AND LINIA = " + DB.SQLString(_drLote["linia"]);

                            DB.SQLExec(_cSql);

                            _cSql = " UPDATE " + DB.SQLDatabase("LOTES", "LTDEPCO") + " SET ASI = " + DB.SQLString(_cAsi) +
                                    " WHERE EMPRESA = " + DB.SQLString(_drLote["empresa"]) +
                                    " AND NUMERO = " + DB.SQLString(_drLote["numero"]) +
                                    " AND LINIA = " + DB.SQLString(_drLote["linia"]) +
                                    " AND LOTE = " + DB.SQLString(_drLote["lote"]) +
                                    " AND PERIODO = " + DB.SQLString(_cPeriodo);

                            DB.SQLExec(_cSql);
                            break;
                        // Regularisations have no number. They are keyed by company, warehouse,
                        // date, document and line, and their lot table has no year condition.
                        case "I":   // Inventario
                            _cSql = " UPDATE " + DB.SQLDatabase("GESTION", "REGULARI") + " SET ASI = " + DB.SQLString(_cAsi) +
                                    " WHERE EMPRESA = " + DB.SQLString(_drLote["empresa"]) +
                                    " AND ALMACEN = " + DB.SQLString(_drLote["almacen"]) +
                                    " AND FECHA = " + DB.SQLString(_drLote["fecha"]) +
                                    " AND DOCUMENTO = " + DB.SQLString(_drLote["documento"]) +
                                    " AND LINIA = " + DB.SQLString(_drLote["linia"]);

                            DB.SQLExec(_cSql);

                            _cSql = " UPDATE " + DB.SQLDatabase("LOTES", "LTREGUL") + " SET ASI = " + DB.SQLString(_cAsi) +
                                    " WHERE EMPRESA = " + DB.SQLString(_drLote["empresa"]) +
                                    " AND ALMACEN = " + DB.SQLString(_drLote["almacen"]) +
                                    " AND FECHA = " + DB.SQLString(_drLote["fecha"]) +
                                    " AND DOCUMENTO = " + DB.SQLString(_drLote["documento"]) +
                                    " AND LINIA = " + DB.SQLString(_drLote["linia"]) +
                                    " AND LOTE = " + DB.SQLString(_drLote["lote"]);

                            DB.SQLExec(_cSql);
                            break;
                        case "P":   // Producción
                            _cSql = " UPDATE " + DB.SQLDatabase("GESTION", "C_PROD") + " SET ASI = " + DB.SQLString(_cAsi) +
                                    " WHERE EMPRESA = " + DB.SQLString(_drLote["empresa"]) +
                                    " AND NUMERO = " + DB.SQLString(_drLote["numero"]);

                            DB.SQLExec(_cSql);

                            _cSql = " UPDATE " + DB.SQLDatabase("LOTES", "LTCPROD") + " SET ASI = " + DB.SQLString(_cAsi) +
                                    " WHERE EMPRESA = " + DB.SQLString(_drLote["empresa"]) +
                                    " AND NUMERO = " + DB.SQLString(_drLote["numero"]) +
                                    " AND LOTE = " + DB.SQLString(_drLote["lote"]) +
                                    " AND PERIODO = " + DB.SQLString(_cPeriodo);

                            DB.SQLExec(_cSql);
                            break;
                        // D_TRANS names its line column LINEA, while LTDTRAN uses LINIA for the
                        // same line number.
                        case "T":   // Transformación
                            _cSql = " UPDATE " + DB.SQLDatabase("GESTION", "D_TRANS") + " SET ASI = " + DB.SQLString(_cAsi) +
                                    " WHERE EMPRESA = " + DB.SQLString(_drLote["empresa"]) +
                                    " AND NUMERO = " + DB.SQLString(_drLote["numero"]) +
                                    " AND LINEA = " + DB.SQLString(_drLote["linia"]);

                            DB.SQLExec(_cSql);

                            _cSql = " UPDATE " + DB.SQLDatabase("LOTES", "LTDTRAN") + " SET ASI = " + DB.SQLString(_cAsi) +
                                    " WHERE EMPRESA = " + DB.SQLString(_drLote["empresa"]) +
                                    " AND NUMERO = " + DB.SQLString(_drLote["numero"]) +
                                    " AND LINIA = " + DB.SQLString(_drLote["linia"]) +
                                    " AND LOTE = " + DB.SQLString(_drLote["lote"]) +
                                    " AND PERIODO = " + DB.SQLString(_cPeriodo);

                            DB.SQLExec(_cSql);
                            break;
                        // D_ALBARE lines are keyed by company, number and line; the lot table
                        // additionally by lot and year.
                        case "R":   // Albaran
                            _cSql = " UPDATE " + DB.SQLDatabase("GESTION", "D_ALBARE") + " SET ASI = " + DB.SQLString(_cAsi) +
                                    " WHERE EMPRESA = " + DB.SQLString(_drLote["empresa"]) +
                                    " AND NUMERO = " + DB.SQLString(_drLote["numero"]) +
                                    " AND LINIA = " + DB.SQLString(_drLote["linia"]);

                            DB.SQLExec(_cSql);

                            _cSql = " UPDATE " + DB.SQLDatabase("LOTES", "LTALBRE") + " SET ASI = " + DB.SQLString(_cAsi) +
                                    " WHERE EMPRESA = " + DB.SQLString(_drLote["empresa"]) +
                                    " AND NUMERO = " + DB.SQLString(_drLote["numero"]) +
                                    " AND LINIA = " + DB.SQLString(_drLote["linia"]) +
                                    " AND LOTE = " + DB.SQLString(_drLote["lote"]) +
                                    " AND PERIODO = " + DB.SQLString(_cPeriodo);

                            DB.SQLExec(_cSql);
                            break;
                        // Initial stock is keyed by company, warehouse, date and line, with no
                        // year condition on the lot table.
                        case "S":   // Stock inicial.
                            _cSql = " UPDATE " + DB.SQLDatabase("GESTION", "STOCKINI") + " SET ASI = " + DB.SQLString(_cAsi) +
                                    " WHERE EMPRESA = " + DB.SQLString(_drLote["empresa"]) +
                                    " AND ALMACEN = " + DB.SQLString(_drLote["almacen"]) +
                                    " AND FECHA = " + DB.SQLString(_drLote["fecha"]) +
                                    " AND LINIA = " + DB.SQLString(_drLote["linia"]);

                            DB.SQLExec(_cSql);

                            _cSql = " UPDATE " + DB.SQLDatabase("LOTES", "LTSTINI") + " SET ASI = " + DB.SQLString(_cAsi) +
                                    " WHERE EMPRESA = " + DB.SQLString(_drLote["empresa"]) +
                                    " AND ALMACEN = " + DB.SQLString(_drLote["almacen"]) +
                                    " AND FECHA = " + DB.SQLString(_drLote["fecha"]) +
                                    " AND LINIA = " + DB.SQLString(_drLote["linia"]) +
                                    " AND LOTE = " + DB.SQLString(_drLote["lote"]);

                            DB.SQLExec(_cSql);
                            break;
                        // Transfer lines are keyed by company, number and line. In _dtDades their
                        // warehouse is the destination warehouse.
                        case "A":   // Albaran traspaso.
                            _cSql = " UPDATE " + DB.SQLDatabase("GESTION", "D_ALBATR") + " SET ASI = " + DB.SQLString(_cAsi) +
                                    " WHERE EMPRESA = " + DB.SQLString(_drLote["empresa"]) +
                                    " AND NUMERO = " + DB.SQLString(_drLote["numero"]) +
                                    " AND LINIA = " + DB.SQLString(_drLote["linia"]);

                            DB.SQLExec(_cSql);

                            _cSql = " UPDATE " + DB.SQLDatabase("LOTES", "LTALBTR") + " SET ASI = " + DB.SQLString(_cAsi) +
                                    " WHERE EMPRESA = " + DB.SQLString(_drLote["empresa"]) +
                                    " AND NUMERO = " + DB.SQLString(_drLote["numero"]) +
                                    " AND LINIA = " + DB.SQLString(_drLote["linia"]) +
                                    " AND LOTE = " + DB.SQLString(_drLote["lote"]) +
                                    " AND PERIODO = " + DB.SQLString(_cPeriodo);

                            DB.SQLExec(_cSql);
                            break;
                    }
                }                                               

            }// Fin foreach lote.

            // The results form is closed after the message, so its grid and selection are not
            // reused after an update.
            FUNCTIONS._MessageBox("Proceso finalizado.", "Actualización de costes específicos",
                                  MessageBoxButtons.OK, MessageBoxIcon.Information);

            _FormListadoResultados.Close();
        }

        /// <summary>
        /// Realiza la copia de seguridad que se guarda en la carpeta COSTELOT.
        /// </summary>
        private void _CrearCopiaSeguridad()
        {
            // The timestamp is taken once, so all parts of the file name come from the same
            // instant.
            DateTime _now = DateTime.Now;
            // The start path is lower-cased before TEMP and COSTELOT are appended, and the folder
            // is created on first use.
            String _cDirCabecera = Path.Combine(Convert.ToString(DB._GetVariable("wc_pathinicio")).ToLower(),
                                                 "TEMP", "COSTELOT");

            if (!Directory.Exists(_cDirCabecera))
            {
                Directory.CreateDirectory(_cDirCabecera);
            }

            DataTable _datosCopiaSeguridad = new DataTable();
            // The whole COSTELOT table is read, not just the rows about to change, so the file is
            // a full snapshot taken before the update. Name parts are not zero-padded: month 3
            // gives "_3_". Two backups in the same second get the same name, and the later one
            // replaces the earlier.
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("LOTES", "COSTELOT"),
                       ref _datosCopiaSeguridad);
            // Sobreescribimos la copia de seguridad.
            ConvertIndividualFile(_datosCopiaSeguridad, _cDirCabecera, "COSTELOT" +
                                 _now.Year + "_" + _now.Month + "_" + _now.Day + "_" +
                                 _now.Hour + "_" + _now.Minute + "_" + _now.Second);
        }

        //// Función para guardar la copia de seguridad en un XML.
        /// <summary>
        /// Genera un archivo de extensión .xml del datatable pasado por parámetro.
        /// </summary>
        /// <param name="tdDatos">DataTable.</param>
        /// <param name="tcCarpeta">Ruta del directorio donde lo guardaremos.</param>
        /// <param name="nombreTabla">Nombre que tendrá el archivo.</param>
        /// <returns></returns>
        private Boolean ConvertIndividualFile(DataTable tdDatos, String tcCarpeta, String nombreTabla)
        {
            // Definimos el fichero.
            string _cFileName = Path.Combine(tcCarpeta, nombreTabla + ".xml");
            // Si existe lo eliminamos.
            if (File.Exists(_cFileName))
            {
                // An existing file with the same name is removed before writing.
                File.Delete(_cFileName);
            }
            else if (!Directory.Exists(tcCarpeta))
            {
                // The folder is created only when the file did not exist; a file that existed
                // implies its folder exists.
                Directory.CreateDirectory(tcCarpeta);
            }

            // Guardamos la copia de seguridad en un archivo XML.
            tdDatos.TableName = nombreTabla;
            // A name is set because DataTable.WriteXml refuses to serialise an unnamed table.
            // WriteSchema embeds the column definitions, so the file can be read back into a table
            // with the same structure and types.
            tdDatos.WriteXml(_cFileName, XmlWriteMode.WriteSchema);
            // Always returns true. Any I/O failure is raised as an exception rather than reported
            // through the return value.
            return true;
        }

        /// <summary>
        /// Inicializa el datatable con todas las columnas que se devolveran de la query.
        /// </summary>
        private void _inicializar()
        {
            String cSql = String.Empty;

            // WHERE 1 = 2 returns no rows, only the column layout. _dtDades starts from this empty
            // set of columns: tipo, empresa, numero, letra, documento, proveedor, almacen, fecha,
            // articulo, linia, talla, color, asi and lote.
            DB.SQLExec(" SELECT 'C' as tipo, c.empresa, c.numero, '' as letra, '' as documento, c.proveedor, c.almacen, c.fecha, lt.articulo, lt.linia, lt.talla, lt.color, lt.asi, lt.lote " +
                      " FROM " + DB.SQLDatabase("GESTION", "C_ALBCOM") + " c  " +
                      " INNER JOIN " + DB.SQLDatabase("LOTES", "LTALBCO") + " lt ON c.EMPRESA = lt.EMPRESA AND c.NUMERO = lt.NUMERO AND c.PROVEEDOR = lt.PROVEEDOR AND lt.periodo = " + DB.SQLString(_cPeriodo) +
                      " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON lt.articulo = a.codigo  " +
                      " WHERE 1 = 2 ", ref _dtDades);
        }

        //// Función para insertar albaranes de compra.
        /// <summary>
        /// Realiza la inserción en el datatable de los datos de los albaranes de compra.
        /// </summary>
        private void _albaranesCompra()
        {
            String _cSql = String.Empty;
            DataTable _dt_Datos = new DataTable();

            // Every gathering query returns the same columns in the same order as _inicializar,
            // with constants ('' or 0) for fields the source lacks, so the rows can be appended to
            // _dtDades. Here the lot join also requires the same line and the current year.
            // _cFiltro adds the date, warehouse, article, family and other conditions.
            DB.SQLExec(" SELECT 'C' as tipo, c.empresa, c.numero, '' as letra, '' as documento, c.proveedor, c.almacen, c.fecha, lt.articulo, lt.linia, lt.talla, lt.color, lt.asi, lt.lote " +
                       " FROM " + DB.SQLDatabase("GESTION", "D_ALBCOM") + " c  " +
                       " INNER JOIN " + DB.SQLDatabase("LOTES", "LTALBCO") + " lt ON c.EMPRESA = lt.EMPRESA AND c.NUMERO = lt.NUMERO AND c.PROVEEDOR = lt.PROVEEDOR AND c.LINIA = lt.LINIA AND lt.periodo = " + DB.SQLString(_cPeriodo) +
                       " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON lt.articulo = a.codigo  " +
                       " WHERE " + EW_GLOBAL._Consolida("c.Empresa", true, true) + _cFiltro,
                       ref _dt_Datos);

            // Only non-empty results are merged into _dtDades.
            if (_dt_Datos.Rows.Count > 0)
            {
                DBfunctions.SQLUnionDatatable(ref _dtDades, _dt_Datos);
            }
        }

        //// Función para insertar depositos de compra.
        /// <summary>
        /// Realiza la inserción en el datatable de los datos de los depositos de compra.
        /// </summary>
        private void _depositosCompra()
        {
            String _cSql = String.Empty;
            DataTable _dt_Datos = new DataTable();

            // The deposit header C_DEPCOM supplies warehouse and date; it is joined by company,
            // number and supplier.
            DB.SQLExec(" SELECT 'D' as tipo, c.empresa, c.numero, '' as letra, '' as documento, c.proveedor, c1.almacen, c1.fecha, lt.articulo, lt.linia, lt.talla, lt.color, lt.asi, lt.lote " +
                       " FROM " + DB.SQLDatabase("GESTION", "D_DEPCOM") + " c " +
                       " INNER JOIN " + DB.SQLDatabase("GESTION", "C_DEPCOM") + " c1 ON c.empresa = c1.EMPRESA and c.NUMERO = c1.NUMERO AND c.PROVEEDOR = c1.PROVEEDOR  " +
                       " INNER JOIN " + DB.SQLDatabase("LOTES", "LTDEPCO") + " lt ON c.EMPRESA = lt.EMPRESA AND c.NUMERO = lt.NUMERO AND c.PROVEEDOR = lt.PROVEEDOR AND c.LINIA = lt.LINIA AND lt.periodo = " + DB.SQLString(_cPeriodo) +
                       " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON lt.articulo = a.codigo  " +
                       " WHERE " + EW_GLOBAL._Consolida("c.Empresa", true, true) + _cFiltro,
                       ref _dt_Datos);

            if (_dt_Datos.Rows.Count > 0)
            {
                DBfunctions.SQLUnionDatatable(ref _dtDades, _dt_Datos);
            }
        }

        //// Función para insertar inventarios.
        /// <summary>
        /// Realiza la inserción en el datatable de los datos de los inventarios.
        /// </summary>
        private void _stockInventario()
        {
            String _cSql = String.Empty;
            DataTable _dt_Datos = new DataTable();

            // Regularisations carry no number or supplier, and the lot join has no year condition.
            // Lines from earlier years are excluded only by the period-start bound in _cFiltro.
            DB.SQLExec(" SELECT 'I' as tipo, c.empresa, '' as numero, '' as letra, c.documento, '' as proveedor, c.almacen, c.fecha, lt.articulo, lt.linia, lt.talla, lt.color, lt.asi, lt.lote " +
                       " FROM " + DB.SQLDatabase("GESTION", "REGULARI") + " c " +
                       " INNER JOIN " + DB.SQLDatabase("LOTES", "LTREGUL") + " lt ON c.EMPRESA = lt.EMPRESA AND c.FECHA = lt.FECHA AND c.ALMACEN = lt.ALMACEN AND c.DOCUMENTO = lt.DOCUMENTO " +
                       " AND c.FECHA = lt.FECHA AND c.LINIA = lt.LINIA " +
                       " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON lt.articulo = a.codigo  " +
                       " WHERE " + EW_GLOBAL._Consolida("c.Empresa", true, true) + _cFiltro,
                       ref _dt_Datos);

            if (_dt_Datos.Rows.Count > 0)
            {
                DBfunctions.SQLUnionDatatable(ref _dtDades, _dt_Datos);
            }
        }

        //// Función para insertar albaranes de producción.
        /// <summary>
        /// Realiza la inserción en el datatable de los datos de los albaranes de producción.
        /// </summary>
        private void _albaranesProduccionCabecera()
        {
            String _cSql = String.Empty;
            DataTable _dt_Datos = new DataTable();

            // Production lots are tied to the header, so linia is reported as 0 on every row.
            DB.SQLExec(" SELECT 'P' as tipo, c.empresa, c.numero, '' as letra, '' as documento, '' as proveedor, c.almacen, c.fecha, lt.articulo, 0 as linia, lt.talla, lt.color, lt.asi, lt.lote " +
                       " FROM " + DB.SQLDatabase("GESTION", "C_PROD") + " c " +
                       " INNER JOIN " + DB.SQLDatabase("LOTES", "LTCPROD") + " lt ON c.EMPRESA = lt.EMPRESA AND c.NUMERO = lt.NUMERO AND lt.periodo = " + DB.SQLString(_cPeriodo) +
                       " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON lt.articulo = a.codigo  " +
                       " WHERE " + EW_GLOBAL._Consolida("c.Empresa", true, true) + _cFiltro,
                       ref _dt_Datos);

            if (_dt_Datos.Rows.Count > 0)
            {
                DBfunctions.SQLUnionDatatable(ref _dtDades, _dt_Datos);
            }
        }

        //// Función para insertar albaranes de transformación.
        /// <summary>
        /// Realiza la inserción en el datatable de los datos de los albaranes de transformación.
        /// </summary>
        private void _albaranesTransformacionDetalle()
        {
            String _cSql = String.Empty;
            DataTable _dt_Datos = new DataTable();

            // The document table names its line column LINEA, while the lot table uses linia.
            DB.SQLExec(" SELECT 'T' as tipo, c.empresa, c.numero, '' as letra, '' as documento, '' as proveedor, c.almacen, c.fecha, lt.articulo, lt.linia, lt.talla, lt.color, lt.asi, lt.lote " +
                       " FROM " + DB.SQLDatabase("GESTION", "D_TRANS") + " c " +
                       " INNER JOIN " + DB.SQLDatabase("LOTES", "LTDTRAN") + " lt ON c.EMPRESA = lt.EMPRESA AND c.NUMERO = lt.NUMERO AND c.LINEA = lt.linia AND lt.periodo = " + DB.SQLString(_cPeriodo) +
                       " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON lt.articulo = a.codigo  " +
                       " WHERE " + EW_GLOBAL._Consolida("c.Empresa", true, true) + _cFiltro,
                       ref _dt_Datos);

            if (_dt_Datos.Rows.Count > 0)
            {
                DBfunctions.SQLUnionDatatable(ref _dtDades, _dt_Datos);
            }
        }

        //// Función para insertar albaranes de regularización/deshace.
        /// <summary>
        /// Realiza la inserción en el datatable de los datos de los albaranes de regularización/deshace.
        /// </summary>
        private void _albaranesRegularizacion()
        {
            String _cSql = String.Empty;
            DataTable _dt_Datos = new DataTable();

            // The header C_ALBARE supplies the warehouse and date for these lines.
            DB.SQLExec(" SELECT 'R' as tipo, c.empresa, c.numero, '' as letra, '' as documento, '' as proveedor, c1.almacen, c1.fecha, lt.articulo, lt.linia, lt.talla, lt.color, lt.asi, lt.lote " +
                       " FROM " + DB.SQLDatabase("GESTION", "D_ALBARE") + " c " +
                       " INNER JOIN " + DB.SQLDatabase("GESTION", "C_ALBARE") + " c1 ON c.empresa = c1.EMPRESA and c.NUMERO = c1.NUMERO " +
                       " INNER JOIN " + DB.SQLDatabase("LOTES", "LTALBRE") + " lt ON c.EMPRESA = lt.EMPRESA AND c.NUMERO = lt.NUMERO AND c.LINIA = lt.LINIA AND lt.periodo = " + DB.SQLString(_cPeriodo) +
                       " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON lt.articulo = a.codigo  " +
                       " WHERE " + EW_GLOBAL._Consolida("c.Empresa", true, true) + _cFiltro,
                       ref _dt_Datos);

            if (_dt_Datos.Rows.Count > 0)
            {
                DBfunctions.SQLUnionDatatable(ref _dtDades, _dt_Datos);
            }
        }

        //// Función para insertar stocks iniciales.
        /// <summary>
        /// Realiza la inserción en el datatable de los datos de los stocks iniciales.
        /// </summary>
        private void _stockInicial()
        {
            String _cSql = String.Empty;
            DataTable _dt_Datos = new DataTable();

            // Initial stock rows are joined on company, date, warehouse and line, with no year
            // condition.
            DB.SQLExec(" SELECT 'S' as tipo, c.empresa, '' as numero, '' as letra, '' as documento, '' as proveedor, c.almacen, c.fecha, lt.articulo, lt.linia, lt.talla, lt.color, lt.asi, lt.lote " +
                       " FROM " + DB.SQLDatabase("GESTION", "STOCKINI") + " c " +
                       " INNER JOIN " + DB.SQLDatabase("LOTES", "LTSTINI") + " lt ON c.EMPRESA = lt.EMPRESA AND c.FECHA = lt.FECHA AND c.ALMACEN = lt.ALMACEN AND c.fecha = lt.fecha AND c.LINIA = lt.LINIA  " +
                       " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON lt.articulo = a.codigo  " +
                       " WHERE " + EW_GLOBAL._Consolida("c.Empresa", true, true) + _cFiltro,
                       ref _dt_Datos);

            if (_dt_Datos.Rows.Count > 0)
            {
                DBfunctions.SQLUnionDatatable(ref _dtDades, _dt_Datos);
            }
        }

        //// Función para insertar albaranes de traspaso.
        /// <summary>
        /// Realiza la inserción en el datatable de los datos de los albaranes de traspaso.
        /// </summary>
        private void _albaranesTraspaso()
        {
            String _cSql = String.Empty;
            DataTable _dt_Datos = new DataTable();
            // Every occurrence of "almacen" in the filter is replaced by "almdest", so a condition
            // written on lt.almacen becomes one on lt.almdest and filters on the destination
            // warehouse. Any other text containing "almacen" is rewritten as well.
            String _cFiltroComplem = _cFiltro.Replace("almacen", "almdest");

            // The destination warehouse is reported as almacen, so transfer lines match result
            // rows by the receiving warehouse.
            DB.SQLExec(" SELECT 'A' as tipo, c.empresa, c.numero, '' as letra, '' as documento, '' as proveedor, c1.almdest as almacen, c1.fecha, lt.articulo, lt.linia, lt.talla, lt.color, lt.asi, lt.lote " +
                       " FROM " + DB.SQLDatabase("GESTION", "D_ALBATR") + " c " +
                       " INNER JOIN " + DB.SQLDatabase("GESTION", "C_ALBATR") + " c1 ON c.empresa = c1.EMPRESA and c.NUMERO = c1.NUMERO " +
                       " INNER JOIN " + DB.SQLDatabase("LOTES", "LTALBTR") + " lt ON c.EMPRESA = lt.EMPRESA AND c.NUMERO = lt.NUMERO AND c.LINIA = lt.LINIA AND lt.periodo = " + DB.SQLString(_cPeriodo) +
                       " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON lt.articulo = a.codigo  " +
                       " WHERE " + EW_GLOBAL._Consolida("c.Empresa", true, true) + _cFiltroComplem,
                       ref _dt_Datos);

            if (_dt_Datos.Rows.Count > 0)
            {
                DBfunctions.SQLUnionDatatable(ref _dtDades, _dt_Datos);
            }
        }

        /// <summary>
        /// Realiza la funcion de evaluadorCeldaPersonalizado y macheja con la propiedad _ColumnasCeldaPersonalizado.
        /// </summary>
        /// <returns>Interfaz para evaluar celdas.</returns>
        public override IEvaluadorCelda _GetEvaluadorCeldaPersonalizado()
        {
            // Columnas para personalizar la celda
            var _columnas = new List<String>();
            // Only the coste column is handed to the evaluator, together with this listing
            // instance.
            _columnas.Add("coste");

            return new EvalCeldaPersActualizacionCostesEspecificos(this, _columnas);
        }

        /// <summary>
        /// Pone los títulos a las columnas.
        /// </summary>
        /// <param name="tldTranslate">Diccionario con la descripcion y el campo.</param>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // Sobreescribimos la leyenda de estas columnas.
            Dictionary<string, string> _ldTranslate = new Dictionary<string, string>
            { {"documento", "Nº Albarán"},
                {"lote", _oLotesConfig._Definicion}
            };

            // Información de divisa.
            if (_DivisaConfig._DivisaTodas)
            {
                // When all currencies are shown, the currency columns get generic captions.
                _ldTranslate.Add("divisa_precio", "Precio (divisa)");
                _ldTranslate.Add("divisa_importepte", "Importe (divisa)");
            }
            else if (_DivisaConfig._DivisaCodigo != EW_GLOBAL._Moneda._Codigo)
            {
                // When a single currency other than the company's is shown, its symbol goes into
                // the captions.
                String _cSimbolo = _DivisaConfig.ObtenerSimboloDivisa();
                _ldTranslate.Add("divisa_precio", "Precio (" + _cSimbolo + ")");
                _ldTranslate.Add("divisa_importe", "Importe (" + _cSimbolo + ")");
            }

            // Columns not listed here keep whatever caption the base assigns.
            base._SetColumnCaptions(_ldTranslate);
        }

        /// <summary>
        /// Comprueba que la aplicación esté ejecutandose desde el último ejercicio.
        /// </summary>
        /// <returns>True</returns>
        public override Boolean _Valid()
        {
            String cSql = String.Empty;
            DataTable dt_Datos = new DataTable();

            // Comprobamos que el ejercicio actual sea el último para poder actualizar los costes,
            // ya que si lo hacemos desde uno anterior al último puede dar problemas para mostrar la información.
            DB.SQLExec("SELECT top 1 [any] AS ejer FROM " + DB.SQLDatabase("COMUNES", "EJERCICI") + " ORDER BY [any] DESC ",
                        ref dt_Datos);

            // The highest year in EJERCICI must equal the current working year. The database value
            // is trimmed, but the global is compared as it is. An empty EJERCICI table also blocks
            // the run with the same message.
            if (dt_Datos.Rows.Count > 0)
            {
                if (Convert.ToString(dt_Datos.Rows[0]["ejer"]).Trim() != Convert.ToString(EW_GLOBAL._GetVariable("wc_any")))
                {
                    _Error_Message = "No se puede ejecutar el proceso, para ejecutar el proceso debe hacerlo desde el último ejercicio existente.";
                    return false;
                }
            }
            else
            {
                _Error_Message = "No se puede ejecutar el proceso, para ejecutar el proceso debe hacerlo desde el último ejercicio existente.";
                return false;
            }

            // The base validations run only after the year check has passed.
            return base._Valid();
        }

        /// <summary>
        /// Realiza las consultas necesarias para rellenar los datos que irán en el datatable.
        /// </summary>
        /// <returns>Datatable con los datos de la lista actualizaciones de costes especificos.</returns>
        public override DataTable _DataTable()
        {
            // Zero amounts stay visible, so zero-cost rows remain in the grid where
            // AnalisisResultados colours them.
            base.VerImportes0 = true;

            // Declaramos variables.
            String cSql = String.Empty;
            String cArticBefore = String.Empty;
            String cDescripcArt = String.Empty;
            // Reset so that conditions from a previous run do not pile up.
            _cFiltro = String.Empty;

            // Filtro fecha.
            _cFiltro += " AND lt.fecha >= " + DB.SQLString(EW_GLOBAL._GetVariable("wd_periodoini"));
            // The cut-off comes from the "Fecha" filter and may be null. In that case no upper
            // date bound is added.
            _dFecha = filtroFecha("Fecha");

            if (_dFecha != null)
            {
                // Every fragment starts with AND because consumers append it after
                // EW_GLOBAL._Consolida. The lower bound is always the period start taken from
                // "wd_periodoini".
                _cFiltro += " AND lt.fecha <= " + DB.SQLString(_dFecha);
            }

            // Filtros por intervalo.
            _cFiltro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "lt", "almacen");
            // Family, subfamily and brand are filtered through the article alias a, the rest
            // through the lot alias lt. Both aliases exist in every document-gathering query that
            // reuses this filter.
            _cFiltro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Articulo, "lt", "articulo");
            _cFiltro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Familia, "a", "familia");
            _cFiltro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Subfamilia, "a", "subfamilia");
            _cFiltro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Marca, "a", "marca");
            _cFiltro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Lote, "lt", "lote");
            _cFiltro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Talla, "lt", "talla");
            _cFiltro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Color, "lt", "color");


            // Costing method 0 is the default when the option carries no value.
            _nTipo = _Opcion_Entero("nPreciocompraCoste", 0);
            
            // Lot._Cuenta_Corriente_Lotes receives the same SQL filter. The code below reads
            // unient, unisal, coste, fecha and the key columns from what it returns.
            Lote _oLote = new Lote();
            // Obtenemos los lotes que corresponden con los filtros indicados.
            _dtResultado = _oLote._Cuenta_Corriente_Lotes(_cFiltro);

            // Ordenamos los resultados por artículo, talla, color, almacén y fecha.
            _dtResultado.DefaultView.Sort = " articulo ASC, talla ASC, color ASC, almacen ASC, fecha ASC ";
            // ToTable materialises the sort, so the row order follows article, size, colour,
            // warehouse and date.
            _dtResultado = _dtResultado.DefaultView.ToTable();

            // Nos quedamos solo con las entradas sin salidas.
            var _rows = _dtResultado.Select("unient > 0 AND unisal = 0");

            // Only lots with entries and no exits are kept. A row with unient 10 and unisal 0
            // stays; one with unient 10 and unisal 2 is dropped. The clone provides the column
            // layout for the copied rows.
            var _newtable = _dtResultado.Clone();

            foreach (var _row in _rows)
            {
                _newtable.ImportRow(_row);
            }
            _dtResultado = _newtable;
            // Sorting again after the copy restores the article order that the name cache below
            // depends on.
            _dtResultado.DefaultView.Sort = " articulo ASC, talla ASC, color ASC, almacen ASC, fecha ASC ";
            _dtResultado = _dtResultado.DefaultView.ToTable();


            //Creamos una columna nueva al datatable para contener el nombre de los artículos.
            _dtResultado.Columns.Add("nombre_articulo", typeof(string)).DefaultValue = string.Empty;
			
			//Añadimos la columna que guardara los costes
			_dtResultado.Columns.Add("coste", typeof(Decimal));

            // Columna con el coste original, para resaltar la celda si el coste cambia.
            _dtResultado.Columns.Add("coste_orig", typeof(Decimal));

            // With no rows, progress reporting and grouping are skipped, but _consultarDocumentos
            // still runs.
            if (_dtResultado.Rows.Count > 0)
            {
                // Incremento de la barra de progreso por registro.
                Decimal _nStep = 99.0m / _dtResultado.Rows.Count;
                // Progress starts at 1 and reaches 99 on the last row. Each row adds 99/count,
                // rounded by Convert.ToInt32. With 4 rows the step is 24.75, and rows 1, 2 and 4
                // report 25, 50 and 99 (49.5 rounds to the even 50).
                int _iPreogres = 0;
                int _i = 0;

                _lisObservadores.ForEach(loEle =>
                {
                    loEle.OnStart();
                });
                _lisObservadores.ForEach(loEle =>
                {
                    loEle.OnNext(new ProgresoProceso(this, string.Empty, 1));
                });

                //Buscamos el nombre del articulo y el coste
                foreach (DataRow _dr_lote in _dtResultado.Rows)
                {
                    // Actualizamos la barra de progreso.
                    _i++;
                    _iPreogres = Convert.ToInt32(_i * _nStep);

                    _lisObservadores.ForEach(loEle =>
                    {
                        loEle.OnNext(new ProgresoProceso(this, string.Empty, _iPreogres));
                    });

                    // Diferencia de articulos de la actualización, una única vez por registro.
                    if (cArticBefore != Convert.ToString(_dr_lote["articulo"]).TrimEnd())
                    {
                        // Rows are sorted by article, so the name is fetched once per run of equal
                        // articles: three lots of one article cost a single lookup. cArticBefore
                        // starts empty, so the first row with an article code always triggers one.
                        cDescripcArt = DB.SQLValor("ARTICULO", "CODIGO",
                                                   Convert.ToString(_dr_lote["articulo"]).TrimEnd(),
                                                   "NOMBRE", "GESTION").ToString();
                        cArticBefore = Convert.ToString(_dr_lote["articulo"]).TrimEnd();
                    }

                    // Si no hay coste lo calculamos según el tipo de coste elegido.
                    if (_dr_lote["coste"] == DBNull.Value || Convert.ToDecimal(_dr_lote["coste"]) == 0)
                    {
                        // The row's own date replaces the filter cut-off in _dFecha. Each computed
                        // cost then looks only at documents up to that lot entry's date.
                        _dFecha = Convert.ToDateTime(_dr_lote["fecha"]);

                        // A cost that is present and non-zero is kept. A missing or zero cost is
                        // replaced by the selected method's result, which can itself be 0.
                        _dr_lote["coste"] = ObtenerCosteArticulo(_nTipo,
                                                                 Convert.ToString(_dr_lote["lote"]).TrimEnd(),
                                                                 Convert.ToString(_dr_lote["articulo"]).TrimEnd(),
                                                                 Convert.ToString(_dr_lote["almacen"]).TrimEnd(),
                                                                 Convert.ToString(_dr_lote["talla"]).TrimEnd(),
                                                                 Convert.ToString(_dr_lote["color"]).TrimEnd());
                        
                    }
                    
                    // Guardamos el coste original.
                    _dr_lote["coste_orig"] = _dr_lote["coste"];
                                            

                    // Incluimos el nombre del artículo.
                    _dr_lote["nombre_articulo"] = cDescripcArt;
                }
                // Grouping by article inserts heading rows. Those rows carry bold and titulo
                // values, which the loop below uses to show the article name on the heading.
                _dtResultado = _dtResultado.__Agrupar("articulo", "nombre_articulo", new List<string>(), false, true, true);

                foreach (DataRow _dr_lote in _dtResultado.Rows)
                {
                    // Agregamos el nombre del artículo en la parte del grupo.
                    if (!DBNull.Value.Equals(_dr_lote["bold"]) && Convert.ToBoolean(_dr_lote["bold"]))
                    {
                        // Rows whose bold value is DBNull are treated as ordinary rows and keep
                        // their name.
                        _dr_lote["nombre_articulo"] = _dr_lote["titulo"].ToString();
                    }
                }

                // OnCompleted is sent only when rows existed, which pairs it with the OnStart
                // above.
                _lisObservadores.ForEach(loEle =>
                {
                    loEle.OnCompleted();
                });
            }

            // Llamamos a la función que ejecuta un montón de querys para sacar los datos.
            _consultarDocumentos();

            return _dtResultado;
        }
        

        /// <summary>
        /// Realiza la llamada a las funciones correspondientes
        /// para obtener los datos necesarios de todas las operaciones
        /// que puede tener el lote.
        /// </summary>
        private void _consultarDocumentos()
        {
            //Llamada a las funciones necesarias.
            _inicializar();
            // _inicializar must run first to reset _dtDades. Each later call appends one source's
            // lines, in this order: purchase receipts, deposits, regularisations, production,
            // transformation, D_ALBARE lines, initial stock and transfers.
            _albaranesCompra();
            _depositosCompra();
            _stockInventario();
            _albaranesProduccionCabecera();
            _albaranesTransformacionDetalle();
            _albaranesRegularizacion();
            _stockInicial();
            _albaranesTraspaso();
            
            // Ordenamos por artículo, talla, color y fecha.
            _dtDades.DefaultView.Sort = "articulo ASC, talla ASC, color ASC, fecha ASC";
            // Resorting groups lines of the same article, size and colour by date.
            // _ActualizarCoste filters explicitly, so this order only affects the order in which
            // lines are processed.
            _dtDades = _dtDades.DefaultView.ToTable();
        }

        /// <summary>
        /// Calcula y devuelve el coste original del artículo.
        /// </summary>
        /// <param name="tcLote">Codigo del lote.</param>
        /// <param name="tcArticulo">CodigO del artículo.</param>
        /// <param name="tcAlmacen">CodigO del almacén.</param>
        /// <param name="tcTalla">Código de la talla.</param>
        /// <param name="tcColor">CodigO del Color.</param>
        /// <returns>Coste del artículo. Si los campos de la consulta son nulos, devolverá 0,0.</returns>
        private Decimal _Buscar_Coste_Original(String tcLote, String tcArticulo, String tcAlmacen, String tcTalla = "", String tcColor = "")
        {
            // Si el lote o el artículo están vacios.
            if (String.IsNullOrWhiteSpace(tcLote) ||
                String.IsNullOrWhiteSpace(tcArticulo))
            {
                // A blank lot or article returns 0 without running any query, and that row ends
                // with a zero cost.
                return 0.0m;
            }

            // Declaramos variables. Guardaremos los datos que necesitamos del stock inicial.
            String _cSql = String.Empty;
            String _cFiltro = String.Empty;
            Decimal _nCoste = 0.0m;
            DataTable _dt_Datos = new DataTable();

            // Aplicamos los filtros necesarios.
            if (!String.IsNullOrWhiteSpace(tcTalla))
            {
                // Size and colour conditions are optional. With both blank, costs from any size
                // and colour of the lot are candidates.
                _cFiltro += " AND lt.talla = " + DB.SQLString(tcTalla.Trim());
            }
            if (!String.IsNullOrWhiteSpace(tcColor))
            {
                _cFiltro += " AND lt.color = " + DB.SQLString(tcColor.Trim());
            }

            // Obtenemos los datos.
            _cSql = " SELECT lt.fecha, i.PmCom2 As Coste " +
                    " FROM " + DB.SQLDatabase("GESTION", "stockini") + " AS i " +
                    " INNER JOIN " + DB.SQLDatabase("LOTES", "ltstini") + " AS lt " +
                    " ON lt.Empresa = i.Empresa AND lt.Almacen = i.Almacen AND lt.Fecha = i.Fecha AND lt.Linia = i.LINIA " +
                    " WHERE " + EW_GLOBAL._Consolida("lt.empresa", true, true) + _cFiltro +
                    " AND lt.lote=" + DB.SQLString(tcLote) + " AND lt.articulo=" + DB.SQLString(tcArticulo) +
                    " AND lt.ALMACEN = " + DB.SQLString(tcAlmacen) + " AND lt.FECHA <= " + DB.SQLString(_dFecha) +
                    " AND i.Fecha IN (" +
                                    " SELECT MAX(lt.Fecha) " +
                                    " FROM " + DB.SQLDatabase("LOTES", "ltstini") + " as lt " +
                                    " WHERE " + EW_GLOBAL._Consolida("lt.empresa", true, true) +
                                    " AND lt.lote = " + DB.SQLString(tcLote) +
                                    " AND lt.Articulo = " + DB.SQLString(tcArticulo) +
                                    " AND lt.ALMACEN = " + DB.SQLString(tcAlmacen) + " AND lt.FECHA <= " + DB.SQLString(_dFecha) +
                                    _cFiltro +
                                    " )";

            // The initial stock branch keeps only rows at the latest date on or before _dFecha.
            // All branches are unioned, and the newest candidate across every source is picked at
            // the end.
            _cSql += " UNION ALL ";

            // Regularisations follow the same rule, keeping only the latest date on or before
            // _dFecha, and take PmCom as the cost.
            _cSql += " SELECT lt.fecha, r.PmCom As Coste " +
                     " FROM " + DB.SQLDatabase("GESTION", "regulari") + " AS r " +
                     " INNER JOIN " + DB.SQLDatabase("LOTES", "ltregul") + " AS lt " +
                     " ON lt.Empresa = r.Empresa AND lt.Almacen = r.Almacen AND lt.Fecha = r.Fecha AND lt.documento = r.documento AND lt.Linia = r.Linia " +
                     " WHERE " + EW_GLOBAL._Consolida("lt.empresa", true, true) + _cFiltro +
                     " AND lt.lote=" + DB.SQLString(tcLote) + " AND lt.articulo=" + DB.SQLString(tcArticulo) +
                     " AND lt.ALMACEN = " + DB.SQLString(tcAlmacen) + " AND lt.FECHA <= " + DB.SQLString(_dFecha) +
                     " AND r.Fecha IN (" +
                                    " SELECT MAX(lt.Fecha) " +
                                    " FROM " + DB.SQLDatabase("LOTES", "ltregul") + " as lt " +
                                    " WHERE " + EW_GLOBAL._Consolida("lt.empresa", true, true) +
                                    " AND lt.lote=" + DB.SQLString(tcLote) +
                                    " AND lt.Articulo=" + DB.SQLString(tcArticulo) +
                                    " AND lt.ALMACEN = " + DB.SQLString(tcAlmacen) +
                                    " AND lt.FECHA <= " + DB.SQLString(_dFecha) +
                                    _cFiltro +
                                    " )";

            _cSql += " UNION ALL ";

            // Purchase receipts contribute every matching line up to _dFecha, not only the latest
            // date; the final sort picks the newest one.
            _cSql += " SELECT lt.fecha, d.coste " +
                     " FROM " + DB.SQLDatabase("GESTION", "d_albcom") + " AS d " +
                     " INNER JOIN " + DB.SQLDatabase("LOTES", "ltalbco") + " AS lt " +
                     " ON lt.periodo=" + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_any"))) + " AND lt.Empresa=d.Empresa AND lt.Numero=d.Numero AND lt.Proveedor=d.Proveedor " +
                     " AND lt.Linia=d.Linia " +
                     " WHERE " + EW_GLOBAL._Consolida("lt.empresa", true, true) + " AND lt.lote = " + DB.SQLString(tcLote) +
                     " AND lt.articulo = " + DB.SQLString(tcArticulo) + " AND lt.ALMACEN = " + DB.SQLString(tcAlmacen) +
                     " AND lt.FECHA <= " + DB.SQLString(_dFecha) + _cFiltro;

            _cSql += " UNION ALL ";

            // Production takes the header's PmCom, matched on the current year.
            _cSql += " SELECT lt.fecha, c.PmCom As Coste " +
                     " FROM " + DB.SQLDatabase("GESTION", "c_prod") + " AS c " +
                     " INNER JOIN " + DB.SQLDatabase("LOTES", "ltcprod") + " AS lt " +
                     " ON lt.Periodo = " + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_any"))) + " AND lt.Empresa = c.Empresa AND lt.Numero = c.Numero " +
                     " WHERE " + EW_GLOBAL._Consolida("lt.empresa", true, true) + " AND lt.lote=" + DB.SQLString(tcLote) +
                     " AND lt.articulo=" + DB.SQLString(tcArticulo) +
                     " AND lt.ALMACEN = " + DB.SQLString(tcAlmacen) + " AND lt.FECHA <= " + DB.SQLString(_dFecha) +
                     _cFiltro;

            _cSql += " UNION ALL ";

            // Transformation lines take PC as their cost, joined on LINEA in the document table.
            _cSql += " SELECT lt.fecha, d.PC As Coste " +
                     " FROM " + DB.SQLDatabase("GESTION", "d_trans") + " AS d " +
                     " INNER JOIN " + DB.SQLDatabase("LOTES", "ltdtran") + " AS lt " +
                     " ON lt.Periodo = " + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_any"))) + " AND lt.Empresa = d.Empresa AND lt.Numero = d.Numero AND lt.Linia = d.Linea " +
                     " WHERE " + EW_GLOBAL._Consolida("lt.empresa", true, true) + " AND lt.lote=" + DB.SQLString(tcLote) +
                     " AND lt.articulo=" + DB.SQLString(tcArticulo) +
                     " AND lt.ALMACEN = " + DB.SQLString(tcAlmacen) + " AND lt.FECHA <= " + DB.SQLString(_dFecha) +
                     _cFiltro;

            _cSql += " UNION ALL ";

            // Transfers match the lot by its destination warehouse, ALMDEST, instead of ALMACEN.
            _cSql += " SELECT lt.fecha, d.PmCom As Coste " +
                     " FROM " + DB.SQLDatabase("GESTION", "d_albatr") + " AS d " +
                     " INNER JOIN " + DB.SQLDatabase("LOTES", "ltalbtr") + " AS lt " +
                     " ON lt.Periodo = " + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_any"))) + " AND lt.Empresa = d.Empresa AND lt.Numero = d.Numero AND lt.Linia = d.Linia " +
                     " WHERE " + EW_GLOBAL._Consolida("lt.empresa", true, true) + " AND lt.lote=" + DB.SQLString(tcLote) +
                     " AND lt.articulo=" + DB.SQLString(tcArticulo) + " AND lt.ALMDEST = " + DB.SQLString(tcAlmacen) +
                     " AND lt.FECHA <= " + DB.SQLString(_dFecha) + _cFiltro;

            _cSql += " UNION ALL ";

            // Only D_ALBARE lines with negative units are candidates.
            _cSql += " SELECT lt.fecha, d.Coste " +
                     " FROM " + DB.SQLDatabase("GESTION", "d_albare") + " AS d " +
                     " INNER JOIN " + DB.SQLDatabase("LOTES", "ltalbre") + " AS lt " +
                     " ON lt.Periodo = " + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_any"))) + " AND lt.Empresa = d.Empresa AND lt.Numero = d.Numero AND lt.Linia = d.Linia " +
                     " WHERE " + EW_GLOBAL._Consolida("lt.empresa", true, true) + " AND d.unidades < 0 " +
                     " AND lt.lote=" + DB.SQLString(tcLote) + " AND lt.articulo=" + DB.SQLString(tcArticulo) +
                     " AND lt.ALMACEN = " + DB.SQLString(tcAlmacen) + " AND lt.FECHA <= " + DB.SQLString(_dFecha) +
                     _cFiltro;

            //Ejecutamos la Consulta
            DB.SQLExec(_cSql, ref _dt_Datos);

            // Sorting by fecha descending and taking row 0 returns the most recent cost: an older
            // candidate at 12.50 and a newer one at 13.00 give 13.00. This sort does not decide
            // which of several same-day candidates comes first. With no rows, the result stays 0.
            if (_dt_Datos != null && _dt_Datos.Rows.Count > 0)
            {
                // Ordenamos por fecha para obtener el coste más reciente.
                _dt_Datos.DefaultView.Sort = "fecha DESC ";
                _dt_Datos = _dt_Datos.DefaultView.ToTable();
                _nCoste = Convert.ToDecimal(_dt_Datos.Rows[0]["coste"]);
            }

            return _nCoste;
        }

        /// <summary>
        /// Busca el coste del artículo en base al tipo de coste pasado por parámetro.
        /// </summary>
        /// <param name="tnTipoCoste">
        /// Int32 obtenido del comboBox: Tipo de coste para cálculos precisos de coste medio. 
        /// 0 = Coste original, 1 = Último coste, 2 = Coste medio stock real, 3 = Coste medio compra.
        /// </param>
        /// <param name="tcLote">Código del lote que ha de procesar.</param>
        /// <param name="tcArticulo">Código del artículo.</param>
        /// <param name="tcAlmacen">Código de almacén.</param>
        /// <param name="tcTalla">Código de la talla.</param>
        /// <param name="tcColor">Código del color.</param>
        /// <returns></returns>
        private Decimal ObtenerCosteArticulo(Int32 tnTipoCoste, String tcLote, String tcArticulo, String tcAlmacen,
                                                String tcTalla = "", String tcColor = "")
        {
            // Declaramos variables.
            Decimal _nCoste = 0.0m;


            // Values outside 0 to 3 match no case and return 0.
            switch (tnTipoCoste)
            {
                case 0: // Lotes original.
                    // Option 0 reads the lot's own recorded cost and depends on _dFecha, which the
                    // caller has set to the row date.
                    _nCoste = _Buscar_Coste_Original(tcLote, tcArticulo, tcAlmacen, tcTalla, tcColor);
                    break;
                case 1: // Coste consulta de fichas de stock (ultimo coste).
                    Decimal _nCstoue = 0.0m;
                    // The using block disposes Articulo. The calculation mode is switched to
                    // Stocks unless it is already CosteUltimo, and the original mode is restored
                    // before disposal.
                    using (Articulo _oArticulo = new Articulo(tcArticulo, tcTalla, tcColor))
                    {
                        // Guardamos el tipo de cálculo actual para restablecerlo al finalizar.
                        Stock.TipoCalculo _nTpCalcAux = _oArticulo._Stock._TipoCalculo;
                        if (_oArticulo._Stock._TipoCalculo != Stock.TipoCalculo.CosteUltimo) { _oArticulo._Stock._TipoCalculo = Stock.TipoCalculo.Stocks; }

                        // Last cost for the warehouse as of _dFecha; only the return value becomes
                        // the cost.
                        _nCoste = _oArticulo._Coste_Ultimo(out _nCstoue, tcAlmacen, _dFecha, "", true);

                        // Restablecemos el tipo de cálculo original.
                        _oArticulo._Stock._TipoCalculo = _nTpCalcAux;
                    }
                    break;
                case 2: // Coste medio stock real.
                    using (Articulo _oArticulo = new Articulo(tcArticulo, tcTalla, tcColor))
                    {
                        
                        Stock.TipoCalculo _nTpCalcAux = _oArticulo._Stock._TipoCalculo;
                        if (_oArticulo._Stock._TipoCalculo != Stock.TipoCalculo.CosteUltimo) { _oArticulo._Stock._TipoCalculo = Stock.TipoCalculo.Stocks; }
                        // Same mode switch and restore as option 1, but returns the average stock
                        // cost up to _dFecha.
                        _nCoste = _oArticulo._Coste_Medio_stock(tcAlmacen, _dFecha);
                        _oArticulo._Stock._TipoCalculo = _nTpCalcAux;
                    }
                    break;
                case 3: // Coste medio compra.
                    using (Articulo _oArticulo = new Articulo(tcArticulo, tcTalla, tcColor)){
                        Stock.TipoCalculo _nTpCalcAux = _oArticulo._Stock._TipoCalculo;
                        
                        if (_oArticulo._Stock._TipoCalculo != Stock.TipoCalculo.CosteUltimo) { _oArticulo._Stock._TipoCalculo = Stock.TipoCalculo.Stocks; }
                        
                        // Average purchase cost for the warehouse up to _dFecha, with the same
                        // mode switch and restore.
                        _nCoste = _oArticulo._Coste_Medio_Compra(tcAlmacen, _dFecha);
                        _oArticulo._Stock._TipoCalculo = _nTpCalcAux;
                    }
                    break;
            }

            return _nCoste;

        }

        /// <summary>
        /// Compara dos fechas.
        /// </summary>
        /// <param name="tcFiltro">Nombre del filtro.</param>
        /// <returns>Nullable<DateTime> con los datos de las fechas comparadas.</returns>
        private DateTime? filtroFecha(String tcFiltro)
        {
            DateTime? fechaReturn;

            // Inicilizamos a null.
            fechaReturn = null;

            object _ofechaIni = null;
            // A single-date filter ("FechaUnico") takes precedence. The range end ("FechaHasta")
            // is used only when it is absent, and with neither the result is null. With no Unico
            // and a Hasta set, the Hasta date is returned.
            _Filtros.TryGetValue(tcFiltro + "Unico", out _ofechaIni);

            // Comprobamos si es de una fecha.
            if (_ofechaIni != null)
            {
                fechaReturn = Convert.ToDateTime(_ofechaIni);
                _ofechaIni = null;
            }
            else
            {
                _Filtros.TryGetValue(tcFiltro + "Hasta", out _ofechaIni);

                if (_ofechaIni != null)
                {
                    fechaReturn = Convert.ToDateTime(_ofechaIni);
                    _ofechaIni = null;
                }
            }

            return fechaReturn;
        }
    }
}
