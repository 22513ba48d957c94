/*
 * Shows a listing's result DataTable in a read-only DataGridView-based grid and builds the action
 * buttons around it. Assigning _Listado, or calling _RefreshData or _ForceColumnFormatForReport,
 * runs AdjustPropertiesGridForReport. That method binds _Resultados, sets up the columns, headers,
 * selection checks and sort modes, rebuilds the cell styles, and places navigation, map, chart and
 * check buttons on the "ewpanelBotonera" panel. Header clicks either toggle check columns or sort,
 * in one of three modes that the bind step chooses. Search and condition highlighting live in
 * evaluator objects that _AplicaEvaluadores runs for every cell during CellFormatting, while the
 * older _AnalyzeInGridView writes colours straight into row and cell styles. The nested
 * ewExpression class rewrites simple user conditions into DataTable.Select syntax, and the
 * listing's _Resultados and _ResultadoOriginal tables are shared state that check toggles keep in
 * step by row index.
 */
using brinoria.botones;
using brinoria.botones.Clases;
using brinoria.formul.Clases;
using brinoria.functions;
using brinoria.interficies;
using brinoria.listados.Clases;
using static brinoria.objetos.UserControls.Mantegrid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;

namespace brinoria.objetos
{
    /// <summary>
    /// The grid keeps all of its per-listing state in fields, so one instance can be rebound to
    /// another listing through _Listado. Event handlers are attached only on the first bind, which
    /// is tracked by _Initialized.
    /// </summary>
    public class gridViewList : ewgrid
    {
        /// <summary>
        /// Set to true at the end of the first AdjustPropertiesGridForReport. From then on the
        /// header, painting, mouse-up and formatting handlers are not attached again, and every
        /// later bind runs ReorderGridView a second time after the columns have been rebuilt.
        /// </summary>
        private bool _Initialized = false;

        //Vuelvo a estandarizar los estilos de celda porque se ha demostrado que el clon de celdas es caro (500 ms solamente en clonar celdas)
        private DataGridViewCellStyle _oCellStyle_Defecto_SinNegrita;
        /// <summary>
        /// Both default styles are rebuilt from DefaultCellStyle on every bind. CellFormatting
        /// clones one of them into each row's DefaultCellStyle, depending on whether the row's
        /// "bold" value is true.
        /// </summary>
        private DataGridViewCellStyle _oCellStyle_Defecto_ConNegrita;
        //-----------------------------------------------------------------------------------------

        private DataGridViewCellStyle _oCellStyle_Buscar_ConNegritaFondoColor;
        private DataGridViewCellStyle _oCellStyle_Buscar_SinNegritaFondoColor;

        /// <summary>
        /// The four condition styles start from the grid's base colours on each bind, and
        /// _AnalyzeInGridView overwrites only ForeColor or BackColor on them. They are null until
        /// the first AdjustPropertiesGridForReport, so condition analysis must not run before the
        /// grid has been bound.
        /// </summary>
        private DataGridViewCellStyle _oCellStyle_Analizar_Cumple_SinNegrita;
        private DataGridViewCellStyle _oCellStyle_Analizar_Cumple_ConNegrita;
        private DataGridViewCellStyle _oCellStyle_Analizar_NoCumple_SinNegrita;
        private DataGridViewCellStyle _oCellStyle_Analizar_NoCumple_ConNegrita;

        /// <summary>
        /// These hold the last condition text per colour mode. When the stored text is non-empty
        /// and the new one is blank, _AnalyzeInGridView resets the colours and stops. Setting one
        /// mode always empties the other.
        /// </summary>
        private string _cTextoExpresionAnalizarLetra = "";
        private string _cTextoExpresionAnalizarFondo = "";
        /// <summary>
        /// The form that hosts the grid, taken from FindForm in the constructor or in the _Listado
        /// setter. Navigation double clicks read filters and options from it when it is a known
        /// form type.
        /// </summary>
        private Form _oFormResult;
        /// <summary>
        /// The button panel named "ewpanelBotonera". Every button and label that
        /// AdjustPropertiesGridForReport creates is added here, and when it is null the whole
        /// button section is skipped.
        /// </summary>
        private Control _oControlContenedor = null;
        private brinoria.listados.Clases.IListados _oListado;

        /// <summary>
        /// A copy of _Resultados taken at every bind. _RemoveSort and _SetResultadosOriginales copy
        /// it back into the listing.
        /// </summary>
        private DataTable DataSourceOriginal = null;
        /// <summary>
        /// Becomes true after _AnalyzeExpresion rounds the decimal cells of the table, so the
        /// rounding runs once. _SetResultadosOriginales sets it back to false when it restores the
        /// snapshot.
        /// </summary>
        private bool _DataTableModified = false;

        /// <summary>
        /// When true, a navigation double click also sets _NavegacionDirecta on the listing before
        /// navigating. A false value here never clears the listing's flag.
        /// </summary>
        private bool _lNavegacionDirecta = false;
        /// <summary>
        /// When false, ReorderGridView returns at once, so report column order is no longer pushed
        /// onto DisplayIndex.
        /// </summary>
        private bool _lReorderGridView = true;
        private bool disposed = false;

        /// <summary>
        /// Gets or sets the datatable definition that holds all required information to manage the grid properties
        /// </summary>
        public brinoria.listados.Clases.IListados _Listado
        {
            get { return _oListado; }
            set
            {
                // Setting the listing is the main entry point. After the form and panel lookups
                // below, it binds at once only when a host form was found and results exist;
                // otherwise it only stores the listing and waits for _RefreshData.
                _oListado = value;
                //Esto de aquí es porque si que se haya asignado la propiedad directamente desde el formulario podemos saber con certeza 
                //que "FindForm" nos devuelve algo, además, no todos los listados son heredados de FormListadoResultados, hay la posibilidad de que
                //se herede de FormUserForm ( y esa posibilidad es siempre será la más probable ) que no contiene ningún método para conocer que parámetros fue provocó la ejecución del listado
                //Aún así no hay drama inicialmente esto lo intentaba obtener con "FindForm", simplemente es un intento extra para saber el formulario de donde se está invocando el 
                //listado, esto tiene sentido porque podemos llamar intercambiadamente a grids (o listados) en el mismo formulario también, con la idea de reciclar recursos
                if (_oFormResult == null)
                {
                    Form loForm = this.FindForm();
                    if (loForm != null)
                    {
                        _oFormResult = loForm;
                    }
                }

                // Searches from the top-level control, so a panel anywhere on the hosting form is
                // found and not only one among the grid's siblings. A panel found once is kept for
                // later listings.
                if (_oControlContenedor == null)
                {
                    Control loPanel = TopLevelControl.__FindControlRecursive("ewpanelBotonera");
                    if ((loPanel != null))
                    {
                        _oControlContenedor = loPanel;
                    }
                }

                // Requires both a host form and a results table. Example: a grid not yet placed on
                // a form stores the listing without creating any columns.
                if (_oFormResult != null && _oListado != null && _oListado._Resultados != null)
                {
                    AdjustPropertiesGridForReport();
                }
            }
        }

        public bool _NavegacionDirecta
        {
            get { return _lNavegacionDirecta; }
            set { _lNavegacionDirecta = value; }
        }

        /// <summary>
        /// Hidden from designer serialization, so forms never store a value for it and it always
        /// starts as true.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool _ReorderGridView
        {
            get { return _lReorderGridView; }
            set { _lReorderGridView = value; }
        }

        /// <summary>
        /// Puts back the snapshot only when decimal rounding changed the data. It replaces the
        /// listing's table but does not rebind, so the grid keeps showing the bound table until
        /// something calls _RefreshData or similar.
        /// </summary>
        public void _SetResultadosOriginales()
        {
            if (_DataTableModified && DataSourceOriginal != null)
            {
                _oListado._Resultados = DataSourceOriginal.Copy();
                _DataTableModified = false;
            }
        }

        /// <summary>
        /// Looks the name up in the lazily built name-to-index cache and returns -1 for an unknown
        /// or empty name. The search evaluator receives this -1 when no column was chosen.
        /// </summary>
        private int obtenerIndiceColumna(string tcNombreColumna)
        {
            if (_IndiceColumnas.ContainsKey(tcNombreColumna))
            {
                return _IndiceColumnas[tcNombreColumna];
            }
            return -1;
        }

        #region ORDENAR_POR_COLUMNA

        /// <summary>
        /// Sorts through the bound table's DefaultView, without copying the table, after
        /// changeOrderByCol has flipped the column's Tag between "asc" and "desc".
        /// </summary>
        public void _Ordenar_GridViewList_Por_Columna_Programmatic(DataGridViewColumn toCol)
        {
            string lcNombreColumnaDataTable = "";
            changeOrderByCol(ref toCol, ref lcNombreColumnaDataTable);

            // The last row's style object is kept and put back after the sort. Because Rows[Count
            // - 1] is read first, the grid must hold at least one row.
            DataGridViewCellStyle loCellStyleOriginalFinal = this.Rows[this.Rows.Count - 1].DefaultCellStyle;           
            // Example: column "Importe" with Tag "desc" gives "bold asc, Importe desc". Ascending
            // Boolean order puts rows with bold false (and empty values) before bold rows, so data
            // rows and totals stay in separate blocks.
            _oListado._Resultados.DefaultView.Sort = "bold asc, " + lcNombreColumnaDataTable + " " + toCol.Tag?.ToString();
            this.Rows[this.Rows.Count - 1].DefaultCellStyle = loCellStyleOriginalFinal;           
        }

        /// <summary>
        /// Used when the listing has no bold rows. It sorts both result tables by the clicked
        /// column and rebinds, so the physical row order changes and does not live only in a view.
        /// </summary>
        public void _Ordenar_GridViewList_Por_Columna_Automatic(DataGridViewColumn toCol)
        {
            string lcNombreColumnaDataTable = "";
            changeOrderByCol(ref toCol, ref lcNombreColumnaDataTable);

            // Returns when there are no rows; the Tag has already been flipped, so the next click
            // sorts in the other direction.
            if (this.Rows.Count == 0) return;
            DataGridViewCellStyle loCellStyleOriginalFinal = this.Rows[this.Rows.Count - 1].DefaultCellStyle;
                          
            _oListado._Resultados.DefaultView.Sort = lcNombreColumnaDataTable + " " + toCol.Tag?.ToString();  
            // ToTable builds a new table in the view's order, and the listing property now points
            // to it rather than to the table that was bound.
            _oListado._Resultados = _oListado._Resultados.DefaultView.ToTable();

            // _ResultadoOriginal gets the same ordering because check clicks write into it by grid
            // row index.
            _oListado._ResultadoOriginal.DefaultView.Sort = lcNombreColumnaDataTable + " " + toCol.Tag?.ToString();
            _oListado._ResultadoOriginal = _oListado._ResultadoOriginal.DefaultView.ToTable();

            // Rebinding sets DataSource to the new table and also rebuilds columns, styles and
            // buttons, which is why the last row's style has to be restored afterwards.
            AdjustPropertiesGridForReport();
          
            this.Rows[this.Rows.Count - 1].DefaultCellStyle = loCellStyleOriginalFinal;
        }

        /// <summary>
        /// Used when bold total or group rows exist. It sorts only the data rows inside each block
        /// between bold rows and leaves the bold rows where they are.
        /// </summary>
        public bool _Ordenar_GridViewList_Agrupado_Por_Columna_Programmatic(DataGridViewColumn toCol)
        {
            // Frozen columns block sorting. Returning false makes the header handler skip
            // _AfterColumnReorder.
            if (this._CheckFrozenCols())
            {
                FUNCTIONS._MessageBox("No se puede ordenar un listado con columnas inmovilizadas.\n\nPara ordenar primero debes movilizar las columnas.", "Listados", MessageBoxButtons.OK, MessageBoxIcon.Warning, (brinoria.formul.FormBase)this.FindForm());
                return false;
            }
            string lcNombreColumnaDataTable = "";
            changeOrderByCol(ref toCol, ref lcNombreColumnaDataTable);

            // DataSource is the _Resultados table that AdjustPropertiesGridForReport bound, so the
            // sorted copy is built from what is shown.
            DataTable ldtSalida = Copy_And_Sort_DataTable(toCol, lcNombreColumnaDataTable, (DataTable)(this.DataSource));
            // An empty output leaves the listing unchanged, but the method still reports success.
            if (ldtSalida.Rows.Count > 0)
            {
                this._oListado._Resultados = ldtSalida;
                this.AdjustPropertiesGridForReport();

                if (this._oListado._ResultadoOriginal != null)
                {
                    // The combined original is the source here, and on success both
                    // _ResultadoOriginalCombinado and _ResultadoOriginal point to the same sorted
                    // table.
                    DataTable ldtSalidaOriginal = Copy_And_Sort_DataTable(toCol, lcNombreColumnaDataTable, this._oListado._ResultadoOriginalCombinado);
                    if (ldtSalidaOriginal.Rows.Count > 0)
                    {
                        this._oListado._ResultadoOriginalCombinado = this._oListado._ResultadoOriginal = ldtSalidaOriginal;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Buffers the data rows between bold rows and flushes them sorted into the output each
        /// time a bold row appears. Example: D2, D1, B1, D4, D3, B2 sorted ascending gives D1, D2,
        /// B1, D3, D4, B2. The bold test treats an empty value as false.
        /// </summary>
        private DataTable Copy_And_Sort_DataTable(DataGridViewColumn toCol, string lcNombreColumnaDataTable, DataTable toDatatable)
        {
            bool tlGrupoDespuesTotal = false;

            //Creo dos tablas, una para tratmiento temporal y otra es la salida final de todo el procesado 
            DataTable ldtTemporal = toDatatable.Clone();

            // Clone copies only the schema, so both tables start empty with the source's columns.
            DataTable ldtSalidaFinal = toDatatable.Clone();

            //Recorro la tabla original
            foreach (DataRow ldr in toDatatable.Rows)
            {
                //Evaluo si tengo una _fila total o de agrupación
                if (ldr["bold"].ToString().Trim() != "" && Convert.ToBoolean(ldr["bold"]))
                {
                    //Evaluo si es el primer grupo o si vengo de un total
                    if (!tlGrupoDespuesTotal)
                    {
                        //Para mi primer grupo o cuando vengo de una _fila totaL
                        tlGrupoDespuesTotal = true;
                    }
                    else
                    {
                        //Cuando es la última ejecución o vengo de un total
                        tlGrupoDespuesTotal = false;
                    }
                    //Ordeno lo que tengo al momento
                    orderTableBy(lcNombreColumnaDataTable, toCol.Tag.ToString(), ref ldtTemporal, ref ldtSalidaFinal);
                    //Añado el grupo a la tabla final sin ordenar
                    ldtSalidaFinal.Rows.Add(ldr.ItemArray);
                }
                else
                {
                    // Non-bold rows wait in the buffer until the next bold row or the end of the
                    // table.
                    ldtTemporal.Rows.Add(ldr.ItemArray);
                }
            }

            //Cuando la tabla sala del bucle debo ordenar nuevamente
            orderTableBy(lcNombreColumnaDataTable, toCol.Tag.ToString(), ref ldtTemporal, ref ldtSalidaFinal);

            //Libero recursos
            FUNCTIONS._DisposeDatatable(ldtTemporal);

            // Returns a new table; the input table is not modified.
            return ldtSalidaFinal;
        }

        #endregion ORDENAR_POR_COLUMNA

        /// <summary>
        /// Clears only when a search is active, and then it replaces the search, background and
        /// letter evaluators together, so any analysis colours disappear as well. The business
        /// evaluator list is left untouched.
        /// </summary>
        public void _Reestablecer_Colores_Grid_Defecto(bool tlEstilosDeCeldasInviduales = true, bool tlEstilosDeFilas = true)
        {
            if (_EvaluadorCeldasBusquedas.esBusqueda())
            {
                _EvaluadorCeldasBusquedas = new EvaluadorVacio();
                _EvaluadorCeldasFondo = new EvaluadorVacio();
                _EvaluadorCeldasLetra = new EvaluadorVacio(); 
                this.Invalidate();
            }
           
        }

        /// <summary>
        /// Collects the result columns whose grid column is a checkbox column; a name the grid
        /// lacks yields null and is skipped.
        /// </summary>
        private List<string> obtenerNombresColumnasCheckBox()
        {
            List<string> nombresColumnasKO = new List<string>();
            foreach (DataColumn item in _oListado._Resultados.Columns)
            {
                if (this.Columns[item.ColumnName] is DataGridViewCheckBoxColumn)
                {
                    nombresColumnasKO.Add(item.ColumnName);
                }
            }

            return nombresColumnasKO;
        }

        /// <summary>
        /// Escapes text for a DataTable filter literal: %, * and [ are wrapped in brackets and
        /// single quotes are doubled. Example: "50% O'x" becomes "50[%] O''x".
        /// </summary>
        private string _TrataCaracteresEspeciales(string lcValor)
        {
            lcValor = Regex.Replace(lcValor, @"(?<car>[%*\[])", @"[$1]");
            lcValor = lcValor.Replace("'", "''");
            return lcValor;
        }

        /// <summary>
        /// A cache of column name to grid index, built on first read. It is not rebuilt when
        /// columns change unless the setter puts it back to null.
        /// </summary>
        private Dictionary<string, int> dicIndiceColumnas = null;

        private Dictionary<string, int> _IndiceColumnas
        {
            get
            {
                if (this.dicIndiceColumnas == null)
                {
                    this.crearDiccionarioInidcesColumnas();
                }
                return this.dicIndiceColumnas;
            }
            set { this.dicIndiceColumnas = value; }
        }

        /// <summary>
        /// Maps each grid column's Name to its Index at the time of the call.
        /// </summary>
        private void crearDiccionarioInidcesColumnas()
        {
            dicIndiceColumnas = new Dictionary<string, int>();

            foreach (DataGridViewColumn item in this.Columns)
            {
                dicIndiceColumnas.Add(item.Name, item.Index);
            }
        }
        
        /// <summary>
        /// Only sets up the search evaluator; the highlighting happens later, when Invalidate makes
        /// CellFormatting run _AplicaEvaluadores. A blank text turns an active search off.
        /// </summary>
        public void _FindInGridView(Color toColor, string tcTextoBuscar, string tcNombreColumnaBuscar = "",
             bool tlConcidirMayusculasMinusculas = false, 
             bool tlResaltarTodaLaLinea = false,
             int tnRowBusquedaHaciaAtras =- 1)
        {
            //En el caso en que el texto sea correcto haremos la busqueda
            if (!string.IsNullOrWhiteSpace(tcTextoBuscar))
            {
                //Esto es para que el grid quede preparado en caso de que haya parámetros iniciales en el listado, si no existen parámetros no hay asignación al grid, y cuando el choque elimina
                //esos parámetros la línea anterior no existe y no queda asignado EvaluadorCeldaBusqueda
                if (!_EvaluadorCeldasBusquedas.esBusqueda())
                {
                    // A new search evaluator gets the highlight colour and the grid's cell
                    // background colour; an existing one only changes its highlight colour.
                    _EvaluadorCeldasBusquedas = new EvaluadorBusqueda(toColor, _ColorFondoCelda);
                }
                else
                {
                    ((EvaluadorBusqueda)_EvaluadorCeldasBusquedas).setColorResalte(toColor);
                }
                // Once esBusqueda reports true, the slot is treated as an EvaluadorBusqueda for
                // the settings that follow, including the column index, which is -1 when no column
                // was named.
                _EvaluadorCeldasBusquedas.setTexto(tcTextoBuscar);
                ((EvaluadorBusqueda)_EvaluadorCeldasBusquedas)._setColumnaBusqueda(obtenerIndiceColumna(tcNombreColumnaBuscar));
                ((EvaluadorBusqueda)_EvaluadorCeldasBusquedas)._setCaseSensitive(tlConcidirMayusculasMinusculas);
                ((EvaluadorBusqueda)_EvaluadorCeldasBusquedas)._setResalteFila(tlResaltarTodaLaLinea);
                ((EvaluadorBusqueda)_EvaluadorCeldasBusquedas)._setBusquedahaciaAtras(tnRowBusquedaHaciaAtras);
               
            }
            //En cas que el text sigui buid i hi havia una busqueda el que fem es reestablir els colors a com estaven abans, previ a la busqueda
            else if (this._EvaluadorCeldasBusquedas.esBusqueda())
            {
                // A blank text replaces the active search with an EvaluadorVacio, which brings
                // back the colours from before the search.
                _EvaluadorCeldasBusquedas = new EvaluadorVacio();
            }
            // Invalidate makes every visible cell format again, which is when the evaluators are
            // applied.
            this.Invalidate();
        }

        /// <summary>
        /// Empties the list of business evaluators that _AnalyzeInGridViewOptimized filled when
        /// tlNegocio was true.
        /// </summary>
        public void _ResetEvaluadorCeldasNegocio()
        {
            this._EvaluadorCeldasNegocio.Clear();
        }

        /// <summary>
        /// Business evaluators add up in this list until _ResetEvaluadorCeldasNegocio;
        /// _AplicaEvaluadores applies only entries whose exact type is EvaluadorAnalisisLetra or
        /// EvaluadorAnalisisFondo.
        /// </summary>
        private void _AddAnalizeStyles(EvaluadorCeldas toEval )
        {
            this._EvaluadorCeldasNegocio.Add(toEval);
        }

        /// <summary>
        /// Colours rows or one column by whether each row matches the condition, writing directly
        /// into row and cell styles, and can hide rows that do not match. It returns false and may
        /// set _Error_Message when there is no data, the condition is blank, or it cannot be
        /// evaluated.
        /// </summary>
        public bool _AnalyzeInGridView(string tcExpresionAnalizar,
            _GridViewList_Tipo_Expresion_Analizar teTipoExpresion,
            Color toColorCumpleExpre,
            Color toColorNoCumpleExpre,
            string tcColumnaAplicarColor = "",
            bool tlFiltrarResultados = false)
        {
            DataRow[] aResultadoExpresion = null;
            int lnRowIndex = -1;
            bool tlNegrita = false;
            bool tlEliminarEstilosDeFila = false;
            DataTable ltResultados = this._oListado._Resultados;
            // With _ResetAnalizeStylesLoading the condition runs against _ResultadoOriginal, and
            // rows that do not match keep their current colour instead of getting the "does not
            // match" colour.
            if (this._ResetAnalizeStylesLoading)
            {
                ltResultados = this._oListado._ResultadoOriginal;
            }
            // The table's CaseSensitive setting is saved so it can be put back after the
            // case-insensitive Select.
            bool tlCaseSensitive = ltResultados != null && ltResultados.CaseSensitive;


            if (ltResultados == null)
            {
                _Error_Message = "No se han obtenido aún los datos resultado del listado.";
                return false;
            }
           
            if (ltResultados.Rows.Count == 0)
            {
                _Error_Message = "Los resultados del listado no tienen ningún dato.";
                return false;
            }
            // Example: the last foreground condition was "[Importe] > 10" and the new text is
            // blank, so the styles are reset and the call returns false without painting.
            tcExpresionAnalizar = tcExpresionAnalizar.Trim();
            //Siempre que el usuario cambie el color seleccionado (foreColor/backcolor) hacemos un reset de estilos de fila para restaurar los estilos de todo el grid sin la necesidad de iterar sobre cada celda
            switch (teTipoExpresion)
            {
                case _GridViewList_Tipo_Expresion_Analizar.ForeColor:
                    if (!string.IsNullOrWhiteSpace(this._cTextoExpresionAnalizarLetra) && string.IsNullOrWhiteSpace(tcExpresionAnalizar))
                    {
                        tlEliminarEstilosDeFila = true;
                    }
                    _cTextoExpresionAnalizarFondo = "";
                    _cTextoExpresionAnalizarLetra = tcExpresionAnalizar;
                    break;
                case _GridViewList_Tipo_Expresion_Analizar.BackColor:
                    if (!string.IsNullOrWhiteSpace(this._cTextoExpresionAnalizarFondo) && string.IsNullOrWhiteSpace(tcExpresionAnalizar))
                    {
                        tlEliminarEstilosDeFila = true;
                    }
                    _cTextoExpresionAnalizarFondo = tcExpresionAnalizar;
                    _cTextoExpresionAnalizarLetra = "";
                    break;
                default:
                    break;
            }

            // A target column triggers a colour reset before painting, so cell colours from an
            // earlier column choice do not stay.
            if (!string.IsNullOrWhiteSpace(tcColumnaAplicarColor)||tlEliminarEstilosDeFila)
            {
                _Reestablecer_Colores_Grid_Defecto(true, true);
                if (tlEliminarEstilosDeFila)
                {
                    return false;
                }
            }

            if (string.IsNullOrWhiteSpace(tcExpresionAnalizar))
            {
                return false;
            }
            tcColumnaAplicarColor = tcColumnaAplicarColor.Trim();
            // A blank column name means the whole row is coloured; otherwise only that column's
            // cells are.
            bool tlColorPorFila = string.IsNullOrWhiteSpace(tcColumnaAplicarColor) ? true : false;
            // Select compares strings without case while the condition is evaluated.
            ltResultados.CaseSensitive = false; //Para evitar problemas amb les majúscules i minúscules durant l'evaluació de la condició
            // Turns header captions in brackets into real column names and normalises numbers
            // before evaluation.
            string lcExpresionAdaptada = _Analizar_Adaptar_Expresion(tcExpresionAnalizar);

            aResultadoExpresion = _AnalyzeExpresion(lcExpresionAdaptada);

            if (aResultadoExpresion == null)
            {
                return false;
            }

            ltResultados.CaseSensitive = tlCaseSensitive;//Para evitar problemas amb les majúscules i minúscules durant l'evaluació de la condició

            //No és possible renderitzar una fila amb diferent tipografia, los estilos de celda tenen preferència sobre los estilos de fila
            bool lbCompleLaColumnaEsNegrita = ltResultados.Columns.Contains("bold");
            //_oCellStyle lo utilizo para guardar los cuatro tipos de celda 

            //En funció de l'ColorMode es defineix un o l'altre
            if (teTipoExpresion == _GridViewList_Tipo_Expresion_Analizar.ForeColor)
            {
                _oCellStyle_Analizar_Cumple_SinNegrita.ForeColor = toColorCumpleExpre;
                _oCellStyle_Analizar_NoCumple_SinNegrita.ForeColor = toColorNoCumpleExpre;
                _oCellStyle_Analizar_Cumple_ConNegrita.ForeColor = toColorCumpleExpre;
                _oCellStyle_Analizar_NoCumple_ConNegrita.ForeColor = toColorNoCumpleExpre;

                _AnalyzeInGridViewForecolorMode(lbCompleLaColumnaEsNegrita, tlColorPorFila,
                    tcColumnaAplicarColor, aResultadoExpresion, ref ltResultados);
            }
            else  //_BackColorMode
            {
                _oCellStyle_Analizar_Cumple_SinNegrita.BackColor = toColorCumpleExpre;
                _oCellStyle_Analizar_NoCumple_SinNegrita.BackColor = toColorNoCumpleExpre;
                _oCellStyle_Analizar_Cumple_ConNegrita.BackColor = toColorCumpleExpre;
                _oCellStyle_Analizar_NoCumple_ConNegrita.BackColor = toColorNoCumpleExpre;
            }

            //Se evaluen els cops d'entrar amb condicio a ficar per fila o per columna cada un dels pintats de la fila segons si es o no es Negre en cada cas
            if (tlColorPorFila)
            {
                if (!lbCompleLaColumnaEsNegrita)
                {
                    lnRowIndex = 0;
                    foreach (DataRow ldr in ltResultados.Rows)
                    {
                        if (teTipoExpresion == _GridViewList_Tipo_Expresion_Analizar.ForeColor)
                        {
                            // A matching row gets the "matches" colour; a row that does not match
                            // gets the "does not match" colour, unless loading mode is on, in
                            // which case it keeps its colour.
                            this.Rows[lnRowIndex].DefaultCellStyle.ForeColor = (aResultadoExpresion.Contains(ldr) ? _oCellStyle_Analizar_Cumple_SinNegrita.ForeColor : 
                                                                    (!_ResetAnalizeStylesLoading ? _oCellStyle_Analizar_NoCumple_SinNegrita.ForeColor : this.Rows[lnRowIndex].DefaultCellStyle.ForeColor));
                        }
                        else //_BackColorMode
                        {
                            this.Rows[lnRowIndex].DefaultCellStyle.BackColor = (aResultadoExpresion.Contains(ldr) ? _oCellStyle_Analizar_Cumple_SinNegrita.BackColor : 
                                                                    (!_ResetAnalizeStylesLoading ? _oCellStyle_Analizar_NoCumple_SinNegrita.BackColor : this.Rows[lnRowIndex].DefaultCellStyle.BackColor));
                        }
                        lnRowIndex++;
                    }
                }
                else
                {
                    lnRowIndex = 0;
                    foreach (DataRow ldr in ltResultados.Rows)
                    {
                        // An empty bold value counts as not bold.
                        tlNegrita = !DBNull.Value.Equals(ltResultados.Rows[lnRowIndex]["bold"]) && Convert.ToBoolean(ltResultados.Rows[lnRowIndex]["bold"]);
                        if (teTipoExpresion == _GridViewList_Tipo_Expresion_Analizar.ForeColor)
                        {
                            if (tlNegrita)
                            {
                                this.Rows[lnRowIndex].DefaultCellStyle.ForeColor = (aResultadoExpresion.Contains(ldr) ? _oCellStyle_Analizar_Cumple_ConNegrita.ForeColor :
                                                                        (!_ResetAnalizeStylesLoading ? _oCellStyle_Analizar_NoCumple_ConNegrita.ForeColor : this.Rows[lnRowIndex].DefaultCellStyle.ForeColor));
                            }
                            else
                            {
                                this.Rows[lnRowIndex].DefaultCellStyle.ForeColor = (aResultadoExpresion.Contains(ldr) ? _oCellStyle_Analizar_Cumple_SinNegrita.ForeColor :
                                                                        (!_ResetAnalizeStylesLoading ? _oCellStyle_Analizar_NoCumple_SinNegrita.ForeColor : this.Rows[lnRowIndex].DefaultCellStyle.ForeColor));
                            }
                        }
                        else
                        {
                            //_BackColorMode
                            if (tlNegrita)
                            {
                                this.Rows[lnRowIndex].DefaultCellStyle.BackColor = (aResultadoExpresion.Contains(ldr) ? _oCellStyle_Analizar_Cumple_ConNegrita.BackColor :
                                                                        (!_ResetAnalizeStylesLoading ? _oCellStyle_Analizar_NoCumple_ConNegrita.BackColor : this.Rows[lnRowIndex].DefaultCellStyle.BackColor));
                            }
                            else
                            {
                                this.Rows[lnRowIndex].DefaultCellStyle.BackColor = (aResultadoExpresion.Contains(ldr) ? _oCellStyle_Analizar_Cumple_SinNegrita.BackColor :
                                                                        (!_ResetAnalizeStylesLoading ? _oCellStyle_Analizar_NoCumple_SinNegrita.BackColor : this.Rows[lnRowIndex].DefaultCellStyle.BackColor));
                            }
                        }
                        lnRowIndex++;
                    }
                }
            }
            else //Aqui estendo que estic aplicant el color sols en la columna corresponent
            {
                // In column mode loading mode has no effect: every row gets one of the two colours
                // on the named cell.
                if (!lbCompleLaColumnaEsNegrita)
                {
                    lnRowIndex = 0;
                    foreach (DataRow ldr in ltResultados.Rows)
                    {
                        if (teTipoExpresion == _GridViewList_Tipo_Expresion_Analizar.ForeColor)
                        {
                            Color laColor = (aResultadoExpresion.Contains(ldr) ? _oCellStyle_Analizar_Cumple_SinNegrita.ForeColor : _oCellStyle_Analizar_NoCumple_SinNegrita.ForeColor);
                            setForeColorFila(lnRowIndex, tcColumnaAplicarColor, laColor);
                        }
                        else
                        {
                            //_BackColorMode
                            Color laColor = (aResultadoExpresion.Contains(ldr) ? _oCellStyle_Analizar_Cumple_SinNegrita.BackColor : _oCellStyle_Analizar_NoCumple_SinNegrita.BackColor);
                            setBackColorFila(lnRowIndex, tcColumnaAplicarColor, laColor);
                        }
                        lnRowIndex++;
                    }
                }
                else
                {
                    lnRowIndex = 0;
                    foreach (DataRow ldr in ltResultados.Rows)
                    {
                        tlNegrita = !DBNull.Value.Equals(ltResultados.Rows[lnRowIndex]["bold"]) && Convert.ToBoolean(ltResultados.Rows[lnRowIndex]["bold"]);
                        if (teTipoExpresion == _GridViewList_Tipo_Expresion_Analizar.ForeColor)
                        {
                            Color laColor;
                            if (tlNegrita)
                            {
                                laColor = (aResultadoExpresion.Contains(ldr) ? _oCellStyle_Analizar_Cumple_ConNegrita.ForeColor : _oCellStyle_Analizar_NoCumple_ConNegrita.ForeColor);
                            }
                            else
                            {
                                laColor = (aResultadoExpresion.Contains(ldr) ? _oCellStyle_Analizar_Cumple_SinNegrita.ForeColor : _oCellStyle_Analizar_NoCumple_SinNegrita.ForeColor);
                            }
                            setForeColorFila(lnRowIndex, tcColumnaAplicarColor, laColor);
                        }
                        else //_BackColorMode
                        {
                            Color laColor;
                            if (tlNegrita)
                            {
                                laColor = (aResultadoExpresion.Contains(ldr) ? _oCellStyle_Analizar_Cumple_ConNegrita.BackColor : _oCellStyle_Analizar_NoCumple_ConNegrita.BackColor);
                            }
                            else
                            {
                                laColor = (aResultadoExpresion.Contains(ldr) ? _oCellStyle_Analizar_Cumple_SinNegrita.BackColor : _oCellStyle_Analizar_NoCumple_SinNegrita.BackColor);
                            }
                            setBackColorFila(lnRowIndex, tcColumnaAplicarColor, laColor);
                        }
                        lnRowIndex++;
                    }
                }
            }

            //Si el usuario ha pedido filtrar según condición
            if (tlFiltrarResultados && aResultadoExpresion.Count() > 0)
            {
                // The current cell is cleared first because a DataGridView does not let the row
                // holding the current cell be hidden.
                this.CurrentCell = null;
                lnRowIndex = 0;
                foreach (DataRow ldr in ltResultados.Rows)
                {
                    Rows[lnRowIndex].Visible = (aResultadoExpresion.Contains(ldr));
                    lnRowIndex++;
                }
            }
            else //En caso que no se haya marcado el check de filtrar y el grid quedreo filtrado de alguna condición anterior el 
                //filtro no se elimina, esta instrucción es la que nos borra el filtro del grid en caso que el check de filtrar no se ha habilitado anteriormente
            {
                // Without filtering, every row is shown again, which removes a filter left by an
                // earlier call.
                foreach (DataGridViewRow item in this.Rows)
                {
                    item.Visible = true;
                }
            }

            return true;
        }

        /// <summary>
        /// Keeps the condition as an evaluator object instead of writing styles, and lets
        /// CellFormatting apply it to the visible cells. tlNegocio adds it to the business list
        /// instead of replacing the single letter or background slot; a blank condition empties
        /// that slot.
        /// </summary>
        public bool _AnalyzeInGridViewOptimized(string tcExpresionAnalizar,
            _GridViewList_Tipo_Expresion_Analizar teTipoExpresion,
            Color toColorCumpleExpre,
            Color toColorNoCumpleExpre,
            string tcColumnaAplicarColor = "",
            bool tlFiltrarResultados = false,
            bool tlNegocio = false,
            bool tlOmitirSiNoCumple = false
            )
        {
            DataRow[] aResultadoExpresion = null;
            int lnRowIndex = -1;
            DataTable ltResultados = this._oListado._Resultados;
            if (this._ResetAnalizeStylesLoading)
            {
                ltResultados = this._oListado._ResultadoOriginal;
            }
            bool tlCaseSensitive = ltResultados != null && ltResultados.CaseSensitive;

            if (ltResultados == null)
            {
                _Error_Message = "No se han obtenido aún los datos resultado del listado.";
                return false;
            }

            if (ltResultados.Rows.Count == 0)
            {
                _Error_Message = "Los resultados del listado no tienen ningún dato.";
                return false;
            }

            tcExpresionAnalizar = tcExpresionAnalizar.Trim();
            tcColumnaAplicarColor = tcColumnaAplicarColor.Trim();
            bool tlColorPorFila = string.IsNullOrWhiteSpace(tcColumnaAplicarColor) ? true : false;
            // Only a non-blank condition is evaluated; a blank one goes to the else branch that
            // clears the slot.
            if (!string.IsNullOrWhiteSpace(tcExpresionAnalizar))
            {
                ltResultados.CaseSensitive = false; //Para evitar problemas amb les majúscules i minúscules durant l'evaluació de la condició
                string lcExpresionAdaptada = _Analizar_Adaptar_Expresion(tcExpresionAnalizar);

                aResultadoExpresion = _AnalyzeExpresion(lcExpresionAdaptada);

                if (aResultadoExpresion == null)
                {
                    return false;
                }

                ltResultados.CaseSensitive = tlCaseSensitive;//Para evitar problemas amb les majúscules i minúscules durant l'evaluació de la condició


                switch (teTipoExpresion)
                {
                    case _GridViewList_Tipo_Expresion_Analizar.ForeColor:
                        // tlOmitirSiNoCumple reaches only the letter evaluator; the background
                        // evaluator has no such option.
                        EvaluadorAnalisisLetra leAnalisisLetra = new EvaluadorAnalisisLetra(toColorCumpleExpre, toColorNoCumpleExpre, tlOmitirSiNoCumple);
                        leAnalisisLetra._setResalteFila(tlColorPorFila);
                        // -1 means the whole row; a column name must be an existing grid column,
                        // because its Index is read directly.
                        leAnalisisLetra._setColumnaBusqueda(tlColorPorFila ? -1 : this.Columns[tcColumnaAplicarColor].Index);
                        // The evaluator keeps the matching DataRow array and colours a cell
                        // according to whether that row's DataRow is in it.
                        leAnalisisLetra._DataRow = aResultadoExpresion;
                        if (tlNegocio)
                        {
                            _AddAnalizeStyles(leAnalisisLetra);
                        }
                        else
                        {
                            _EvaluadorCeldasLetra = leAnalisisLetra;
                        }
                       
                        break;
                    case _GridViewList_Tipo_Expresion_Analizar.BackColor:
                        EvaluadorAnalisisFondo leAnalisisFondo = new EvaluadorAnalisisFondo(toColorCumpleExpre, toColorNoCumpleExpre);
                        leAnalisisFondo._setResalteFila(tlColorPorFila);
                        leAnalisisFondo._setColumnaBusqueda(tlColorPorFila ? -1 : this.Columns[tcColumnaAplicarColor].Index);
                        leAnalisisFondo._DataRow = aResultadoExpresion;

                        if (tlNegocio)
                        {
                            _AddAnalizeStyles(leAnalisisFondo);
                        }
                        else
                        {
                            _EvaluadorCeldasFondo = leAnalisisFondo;
                        }
                        
                        break;
                }

                //Si el usuario ha pedido filtrar según condición
                if (tlFiltrarResultados && aResultadoExpresion.Count() > 0)
                {
                    this.CurrentCell = null;
                    lnRowIndex = 0;
                    foreach (DataRow ldr in ltResultados.Rows)
                    {
                        Rows[lnRowIndex].Visible = (aResultadoExpresion.Contains(ldr));
                        lnRowIndex++;
                    }
                }
                else //En caso que no se haya marcado el check de filtrar y el grid quedreo filtrado de alguna condición anterior el 
                     //filtro no se elimina, esta instrucción es la que nos borra el filtro del grid en caso que el check de filtrar no se ha habilitado anteriormente
                {
                    foreach (DataGridViewRow item in this.Rows)
                    {
                        item.Visible = true;
                    }
                }
            }
            else
            {
                // A blank condition resets only the slot of the chosen mode; business evaluators
                // stay.
                switch (teTipoExpresion)
                {
                    case _GridViewList_Tipo_Expresion_Analizar.ForeColor:
                        _EvaluadorCeldasLetra = new EvaluadorVacio();
                        break;
                    case _GridViewList_Tipo_Expresion_Analizar.BackColor:
                        _EvaluadorCeldasFondo = new EvaluadorVacio();
                        break;
                  
                }
            }

            // The repaint applies the new evaluators through CellFormatting.
            this.Invalidate();
            return true;
        }


       
        /// <summary>
        /// The row needs a "bold" column; DBNull counts as false.
        /// </summary>
        private bool filaNegrita(DataRow toRow)
        {
            return !DBNull.Value.Equals(toRow["bold"]) && Convert.ToBoolean(toRow["bold"]);
        }

        /// <summary>
        /// Paints foreground colours for _AnalyzeInGridView, either on each row's DefaultCellStyle
        /// or on one named cell per row, matching rows to grid rows by position.
        /// </summary>
        private void _AnalyzeInGridViewForecolorMode(bool tlHayNegrita, bool tlColorPorFila, string tcColumnaAplicarColor, DataRow[] taDataRow, ref DataTable toDatos)
        {
            int lnRowIndex = 0;
            if (tlColorPorFila)
            {
                if (!tlHayNegrita)
                {
                    lnRowIndex = 0;
                    foreach (DataRow ldr in toDatos.Rows)
                    {
                        this.Rows[lnRowIndex].DefaultCellStyle.ForeColor = (taDataRow.Contains(ldr) ? _oCellStyle_Analizar_Cumple_SinNegrita.ForeColor :
                                                                (!_ResetAnalizeStylesLoading ? _oCellStyle_Analizar_NoCumple_SinNegrita.ForeColor : this.Rows[lnRowIndex].DefaultCellStyle.ForeColor));
                        lnRowIndex++;
                    }
                }
                else
                {
                    lnRowIndex = 0;
                    foreach (DataRow ldr in toDatos.Rows)
                    {
                        // Bold and non-bold rows choose between style pairs that hold the same
                        // colours, since both pairs got the same ForeColor before this call.
                        if (filaNegrita(toDatos.Rows[lnRowIndex]))
                        {
                            this.Rows[lnRowIndex].DefaultCellStyle.ForeColor = (taDataRow.Contains(ldr) ? _oCellStyle_Analizar_Cumple_ConNegrita.ForeColor :
                                                                   (!_ResetAnalizeStylesLoading ? _oCellStyle_Analizar_NoCumple_ConNegrita.ForeColor : this.Rows[lnRowIndex].DefaultCellStyle.ForeColor));

                        }
                        else
                        {
                            this.Rows[lnRowIndex].DefaultCellStyle.ForeColor = (taDataRow.Contains(ldr) ? _oCellStyle_Analizar_Cumple_SinNegrita.ForeColor :
                                                                    (!_ResetAnalizeStylesLoading ? _oCellStyle_Analizar_NoCumple_SinNegrita.ForeColor : this.Rows[lnRowIndex].DefaultCellStyle.ForeColor));
                        }
                        lnRowIndex++;
                    }
                }
            }
            else //Aqui estoy aplicando el color sólo en la columna correspondiente
            {
                if (!tlHayNegrita)
                {
                    lnRowIndex = 0;
                    foreach (DataRow ldr in toDatos.Rows)
                    {
                        Color laColor = (taDataRow.Contains(ldr) ? _oCellStyle_Analizar_Cumple_SinNegrita.ForeColor : _oCellStyle_Analizar_NoCumple_SinNegrita.ForeColor);
                        setForeColorFila(lnRowIndex, tcColumnaAplicarColor, laColor);
                        lnRowIndex++;
                    }

                }
                else
                {
                    lnRowIndex = 0;
                    foreach (DataRow ldr in toDatos.Rows)
                    {
                        Color laColor;
                        if (filaNegrita(toDatos.Rows[lnRowIndex]))
                        {
                            laColor = (taDataRow.Contains(ldr) ? _oCellStyle_Analizar_Cumple_ConNegrita.ForeColor : _oCellStyle_Analizar_NoCumple_ConNegrita.ForeColor);

                        }
                        else
                        {
                            laColor = (taDataRow.Contains(ldr) ? _oCellStyle_Analizar_Cumple_SinNegrita.ForeColor : _oCellStyle_Analizar_NoCumple_SinNegrita.ForeColor);
                        }
                        setForeColorFila(lnRowIndex, tcColumnaAplicarColor, laColor);
                        lnRowIndex++;
                    }
                }
            }
        }

        private void _AnalyzeInGridViewBackColorMode()
        {

        }

        /// <summary>
        /// Sets the colour on the cell's own Style, which takes priority over the row style; the
        /// column name must exist.
        /// </summary>
        private void setForeColorFila(int tnFila, string tcColumna, Color toForecolor)
        {
            this.Rows[tnFila].Cells[tcColumna].Style.ForeColor = toForecolor;
        }

        private void setBackColorFila(int tnFila, string tcColumna, Color toForecolor)
        {
            this.Rows[tnFila].Cells[tcColumna].Style.BackColor = toForecolor;
        }

        /// <summary>
        /// The last evaluated expression. Together with _lAnalizarCorrecto it makes an error
        /// message appear on the first failure after a success or after a new expression, and not
        /// on every repeat.
        /// </summary>
        private string _lAnalizarLastExpression = "";

        /// <summary>
        /// Tries, in order: the ewExpression rewrite; the raw expression; for string columns, the
        /// raw expression with trim() around bracketed names; for decimal columns, a retry after
        /// rounding the data. It returns the matching rows, possibly empty, or null when the
        /// expression cannot be evaluated.
        /// </summary>
        private DataRow[] _AnalyzeExpresion(string tcExpresion)
        {
            // A new expression clears the earlier failure state, so its first problem is reported
            // again.
            if (string.IsNullOrWhiteSpace(_lAnalizarLastExpression) || tcExpresion != _lAnalizarLastExpression)
            {
                _lAnalizarCorrecto = true;
                _lAnalizarLastExpression = tcExpresion;
            }

            DataRow[] _aResultadoExpresion = null;
            DataTable ltResultados = this._oListado._Resultados;
            if (this._ResetAnalizeStylesLoading)
            {
                ltResultados = this._oListado._ResultadoOriginal;
            }

            try
            {
                try
                {
                    // A fresh ewExpression is built on each call because _GenerarExpresion adds
                    // every column to its dictionaries with Add, which would throw on a second
                    // run.
                    ewExpression ewExp = new ewExpression();
                    string tcExpresionAdaptada = string.Empty;
                    // Example: "[Estado] = abierto" on a string column becomes "TRIM([Estado]) =
                    // 'abierto'". When the rewrite succeeds its result is returned at once and the
                    // type fallbacks below are skipped.
                    if (ewExp._GenerarExpresion(ltResultados, tcExpresion, out tcExpresionAdaptada))
                    {
                        DataRow[] tResultado = ltResultados.Select(tcExpresionAdaptada);
                        if (tResultado.Count() > 0)
                        {
                            _lAnalizarCorrecto = true;
                        }
                        else
                        {
                            // An empty result is still returned, but the message is written only
                            // on the first empty outcome.
                            if (_lAnalizarCorrecto)
                            {
                                this._Error_Message = "La expresión introducida no devuelve resultados.";
                            }
                            _lAnalizarCorrecto = false;
                        }
                        return tResultado;
                    }
                    else
                    { 
                      // A condition the rewriter does not accept is passed to Select unchanged.
                      _aResultadoExpresion = ltResultados.Select(tcExpresion);
                    }
                }
                catch (Exception ex)
                {
                    // When the rewrite throws, for example on column names that differ only in
                    // case, Select gets the raw expression. An error from that Select goes to the
                    // outer catch.
                    _aResultadoExpresion = ltResultados.Select(tcExpresion);
                }

                //si ha habido excepción de tipos de datos no coincidentes en la expresión
                foreach (Type ldType in _AnalyzeDataTypeException)
                {
                    switch (ldType.Name)
                    {
                        #region TRATAMIENTO STRING
                        case "String":
                            // The trim retry runs only when nothing matched and the condition
                            // names a column. Example: "[Estado] = 'x'" is retried as
                            // "trim([Estado]) = 'x'", so values padded with spaces can match.
                            if (!(_aResultadoExpresion.Count() > 0) && tcExpresion.IndexOf("[") >= 0)
                            {
                                //SI NO HAY RESULTADOS Y HAY COLUMNAS EN LA EXPRESIÓN:
                                //Tratamos posibles espacios en las columnas string
                                string tcExpresionTemp = tcExpresion;
                                tcExpresionTemp = tcExpresionTemp.Replace("[", "trim([");
                                tcExpresionTemp = tcExpresionTemp.Replace("]", "])");

                                try
                                {
                                    _aResultadoExpresion = ltResultados.Select(tcExpresionTemp);
                                }
                                catch (Exception ex)
                                {
                                    // A failing trim retry returns null without setting a message.
                                    return null;
                                }
                            }
                            break;
                        #endregion
                        #region TRATAMIENTO DECIMAL
                        case "Decimal":
                            //Si la expresión ha tenido problemas con tipo de datos y uno de ellos es el decimal, tenemos 2 opciones:
                            // 1-Que el usuario haya introducido un número con más de 2 decimales
                            // 2-Que el buscador no busca campos con más de 2 decimales

                            //Sólo lo hacemos la primera vez (si aún no se ha hecho)
                            if (!_DataTableModified)
                            {
                                //Redondeamos los decimales de toda la tabla
                                foreach (DataRow ldr in ltResultados.Rows)
                                {
                                    //ES MUY IMPORTANTE QUE HAYA CASTING PORQUE DEVUELVE entero O decimal SEGÚN COMO ESTEN REDONDEADOS LOS CAMPOS
                                    for (int lnIndex = 0; lnIndex < ltResultados.Columns.Count; lnIndex++)
                                    {
                                        // The check uses the runtime type of the value, so DBNull
                                        // cells are skipped and only decimal values are rounded.
                                        if (ldr[lnIndex].GetType() == typeof(decimal))
                                        {
                                            ldr[lnIndex] = Decimal.Round(Convert.ToDecimal(ldr[lnIndex]), 2, MidpointRounding.AwayFromZero);
                                        }
                                    }
                                }
                                //Repetimos la búsqueda tras el redondeo
                                _aResultadoExpresion = ltResultados.Select(tcExpresion);
                                //Set para evitar repetir el cálculo varias veces
                                _DataTableModified = true;
                            }
                            break;
                            #endregion
                    }
                }

                // Any non-empty result counts as a success and re-enables the message for the next
                // failure.
                if (_aResultadoExpresion != null && _aResultadoExpresion.Count() > 0)
                {
                    _lAnalizarCorrecto = true;
                }

                return _aResultadoExpresion;

            }
            catch
            {
                // Reports an invalid expression once, then returns null, which callers treat as
                // failure.
                if (_lAnalizarCorrecto)
                {
                    _Error_Message = "La expresión introducida no es válida. " + Environment.NewLine + Environment.NewLine + "Revise que los nombres de columna, la sintaxis y los tipos de datos sean correctos.";
                }

                _lAnalizarCorrecto = false;
                return null;
            }
        }

        /// <summary>
        /// A click on a check column header ticks or unticks the whole column; on other columns it
        /// sorts in the SortMode that the bind step chose.
        /// </summary>
        public void gridViewList1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {

            //Guardamos la columna donde se ha hecho clic
            DataGridViewColumn loCol = this.Columns[e.ColumnIndex];

            //En el caso en que la columna a ordenar sea una checkBoxColumna lo que realizaremos serà l'accio de marcar els checks en la columna actual
            //realitzem la seleccio en el resultados original
            if (loCol.Name.Contains("CheckSelec") || (_oListado._CheckColums.Contains(loCol.Name) && _oListado._EditableColumns.ContainsKey(loCol.Name)))
            {
                // A _ToggleChecks subscriber that returns true has handled the click itself; with
                // no subscriber the null result converts to false and the default toggle runs.
                if (!Convert.ToBoolean(this._ToggleChecks?.Invoke(e.ColumnIndex)))
                {
                    ToggleSeleccionChecks(e.ColumnIndex);
                }
            }
            else
            {
                // The bind step sets the modes: NotSortable when the CheckSelec column exists,
                // Automatic when no row is bold, and Programmatic when bold rows exist.
                switch (loCol.SortMode)
                {
                    case DataGridViewColumnSortMode.NotSortable:
                        //Mensaje de cuidado porque las columnas no se pueden ordenar: es normalmente por tener checkbox
                        FUNCTIONS._MessageBox("Debido a la estructura de este listado no se permite la ordenación por columnas, ya que contiene datos agrupados o casillas de selección", "Listados", MessageBoxButtons.OK, MessageBoxIcon.Error, (brinoria.formul.FormBase)this.FindForm());
                        break;
                    case DataGridViewColumnSortMode.Automatic:
                        _Ordenar_GridViewList_Por_Columna_Automatic(loCol);
                        break;
                    case DataGridViewColumnSortMode.Programmatic:
                        if (!_Ordenar_GridViewList_Agrupado_Por_Columna_Programmatic(toCol: loCol))
                        {
                            return;
                        }
                        break;
                    default:
                        break;
                }

                // Listeners hear about every sort attempt, except a grouped sort that was refused
                // because of frozen columns.
                if (loCol.SortMode != DataGridViewColumnSortMode.NotSortable)
                {
                    _AfterColumnReorder?.Invoke();
                }
            }

            if (e.RowIndex >= 0)
            {
                this.CurrentCell = this.Rows[e.RowIndex].Cells[e.ColumnIndex];
            }

        }

        /// <summary>
        /// The header click ticks or unticks every checkbox cell and mirrors the value into
        /// _ResultadoOriginal at the same row index, in the column of the same name. This relies
        /// on both tables being row-aligned.
        /// </summary>
        private void ToggleSeleccionChecks(int tnColIndex)
        {
            DataGridViewColumn loCol = Columns[tnColIndex];

            // _ResultadoOriginal gets a Boolean column of the same name at ordinal 0 the first
            // time it is needed.
            if (!this._oListado._ResultadoOriginal.Columns.Contains(loCol.Name))
            {
                _oListado._ResultadoOriginal.Columns.Add(loCol.Name, typeof(Boolean)).SetOrdinal(0);
            }

            // A null Tag or "unchecked" ticks all; "checked" unticks all; any other Tag value
            // leaves the column unchanged.
            if (loCol.Tag == null || Convert.ToString(loCol.Tag) == "unchecked")
            {
                //logicaTodoChecked
                foreach (DataGridViewRow loDr in this.Rows)
                {
                    // Rows whose check cell was replaced by a text cell during binding (Check_cond
                    // not true) are skipped.
                    if (loDr.Cells[tnColIndex] is DataGridViewCheckBoxCell)
                    {
                        loDr.Cells[tnColIndex].Value = true;
                        _oListado._ResultadoOriginal.Rows[loDr.Index][loCol.Name] = true;
                    }
                }
                loCol.Tag = "checked";
            }
            else
            {
                //logicaTodoUnChecked
                if (Convert.ToString(loCol.Tag) == "checked")
                {
                    foreach (DataGridViewRow loDr in this.Rows)
                    {
                        if (loDr.Cells[tnColIndex] is DataGridViewCheckBoxCell)
                        {
                            loDr.Cells[tnColIndex].Value = false;
                            _oListado._ResultadoOriginal.Rows[loDr.Index][loCol.Name] = false;
                        }
                    }
                    loCol.Tag = "unchecked";
                }

            }
        }

        /// <summary>
        /// Flips the column's Tag through empty → "asc" → "desc" → "asc" and returns the bound
        /// DataPropertyName. An unbound column always gets "asc" and an empty name. The tooltip
        /// tells the user the current direction.
        /// </summary>
        private void changeOrderByCol(ref DataGridViewColumn toCol, ref string tcNombreColumnaDatatable)
        {
            if (toCol.IsDataBound==false)
            {
                toCol.Tag = "asc";
            }
            else
            {
                tcNombreColumnaDatatable = toCol.DataPropertyName;
                if (string.IsNullOrWhiteSpace(Convert.ToString(toCol.Tag)))
                {
                    toCol.Tag = "asc";
                }
                else
                {
                    if (toCol.Tag.ToString() == "asc")
                    {
                        toCol.Tag = "desc";
                    }
                    else
                    {
                        toCol.Tag = "asc";
                    }
                }
            }

            //Para indicar qué tipo de orden se ha aplicado al pasar el ratón por encima
            string lcNomOrdre = "ascendente";
            if (toCol.Tag.ToString() == "desc")
            {
                lcNomOrdre = "descendente";
            }
            toCol.ToolTipText = "Los datos de esta columna se muestran ordenados de forma " + lcNomOrdre + ". " + Environment.NewLine + "Esta ordenación no se aplica en filas que identifican bloques de agrupación o totales, sólo a los datos.";
        }

        /// <summary>
        /// Sorts the buffered run and appends it to the output, then empties the buffer so the next
        /// run starts fresh. With no column name (an unbound column) the run is appended unsorted.
        /// </summary>
        private void orderTableBy(string tcNombreCol, string tcOrderBy, ref DataTable tdtTemp, ref DataTable toTmpFinal)
        {
            if (string.IsNullOrWhiteSpace(tcNombreCol))
            {
                foreach (DataRow item in tdtTemp.Rows)
                {
                    toTmpFinal.Rows.Add(item.ItemArray);
                }
                tdtTemp.Rows.Clear();
                return;
            }
            //Si tengo información en mi datatable temporal ordeno y lo coloco en el destino, de lo contratio sigo
            if (tdtTemp.Rows.Count > 0)
            {
                //Ordeno la tabla
                DataView dv = tdtTemp.DefaultView;
                // Example: column "Importe" with Tag "desc" gives "Importe desc".
                dv.Sort = tcNombreCol + " " + tcOrderBy;
                // Because tdtTemp is passed by ref, the caller's buffer becomes the sorted copy,
                // which is emptied after copying so the next block starts in a table with the same
                // schema.
                tdtTemp = dv.ToTable();
                foreach (DataRow item in tdtTemp.Rows)
                {
                    toTmpFinal.Rows.Add(item.ItemArray);
                }
                //Después de procesado elimino la tabla
                tdtTemp.Rows.Clear();
            }
        }

        /// <summary>
        /// Paints the header image of the selection check columns and hides the check box on bold rows
        /// </summary>
        private void gridViewList_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            DataGridViewColumn loCol = Columns[e.ColumnIndex];
            if (loCol.Name == "CheckSelec" || (_oListado._CheckColums.Contains(loCol.Name) && _oListado._EditableColumns.ContainsKey(loCol.Name)))
            {

                // Row index -1 is the header. The header image follows the Tag: unchecked when Tag
                // is null or "unchecked", checked otherwise.
                if (e.RowIndex == -1)
                {
                    Image loBoolean;
                    if (loCol.Tag == null || Convert.ToString(loCol.Tag) == "unchecked")
                    {
                        loBoolean = brinoria.images.Properties.Resources._unchecked;
                    }
                    else
                    {
                        loBoolean = brinoria.images.Properties.Resources._checked;
                    }
                    //Sólo hay caso base para datagridviewcheckboxcolumn
                    if (loCol is ewDataGridViewCheckBoxColumn)
                    {
                        // A column with its own header text shows the image on the left next to
                        // that text; without text the image is centred.
                        if (!string.IsNullOrEmpty(((ewDataGridViewCheckBoxColumn)loCol)._ColumnHeaderText))
                        {
                            ((ewDataGridViewCheckBoxColumn)loCol)._ColumnHeaderImageAlign = HorizontalAlignment.Left;
                            loCol.HeaderText = ((ewDataGridViewCheckBoxColumn)loCol)._ColumnHeaderText;
                        }
                        else
                        {
                            ((ewDataGridViewCheckBoxColumn)loCol)._ColumnHeaderImageAlign = HorizontalAlignment.Center;
                        }
                        ((ewDataGridViewCheckBoxColumn)loCol)._ColumnHeaderImage = loBoolean;
                    }

                    // The header is marked as handled without calling e.Paint here.
                    e.Handled = true;
                    return;
                }


            }

            //Si és una fila amb casella de selecció i la fila esta en negreta amagarem la casella de selecció
            bool tlBold;
            // Bold rows show only background and border in any checkbox column, so totals and
            // group rows offer nothing to tick.
            if (loCol is DataGridViewCheckBoxColumn && e.RowIndex >= 0)
            {
                if (this.Rows[e.RowIndex].DataBoundItem is DataRowView oData)
                {
                    DataRow loRow = oData.Row;
                    // TryParse accepts "True"/"False" text, so an empty bold value fails and the
                    // cell paints normally.
                    if (loRow != null && loRow.Table.Columns.Contains("bold") && Boolean.TryParse(loRow["bold"].ToString(), out tlBold) && tlBold)
                    {
                        e.Paint(e.ClipBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border);
                        e.Handled = true;
                    }
                }
            }


        }

        /// <summary>
        /// A mouse-up on a non-check header raises _AfterColumnReposition, which also covers a
        /// header that was dragged to a new position.
        /// </summary>
        private void gridViewList_MouseUp(object sender, MouseEventArgs e)
        {
            //Si se ha hecho click en el gridview...
            DataGridView lxmGrid = (DataGridView)sender;
            DataGridView.HitTestInfo loTest = lxmGrid.HitTest(e.X, e.Y);
            if (loTest.Type == DataGridViewHitTestType.ColumnHeader)
            {
                //Hemos hecho click en la cabecera.
                if (!_Listado._CheckColums.Contains(this.Columns[loTest.ColumnIndex].Name)&&this.Columns[loTest.ColumnIndex].Name!="CheckSelec")
                {
                    _AfterColumnReposition?.Invoke();
                }
              
            }

        }

        /// <summary>
        /// Applies a saved column layout: titles, widths, colours, visibility, formats and order by
        /// _Posicion. Example: definitions at positions 5, 1 and 3 get DisplayIndex 0, 1 and 2 in
        /// the order 1, 3, 5; definitions without a grid column use no index. tlNoInmo ignores
        /// freezing.
        /// </summary>
        public void _RefreshPresentacion(List<ColumnDefinition> toPresentacion, bool tlNoInmo = false)
        {
            int lnIndex = 0;
            List<ColumnDefinition> loLayoutFinal = toPresentacion.OrderBy(l => l._Posicion).ToList();
            // Turning off auto-size keeps the set widths; a later bind switches None back to Fill.
            this.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;

            foreach (DataGridViewColumn item in this.Columns)
            {
                // Columns are unfrozen first because a DataGridView freezes every column shown
                // before a frozen one, so moving DisplayIndex with frozen columns in place would
                // spread the freeze.
                item.Frozen = false;
            }

            this.SuspendLayout();
            foreach (ColumnDefinition loCol in loLayoutFinal)
            {
                if (this.Columns.Contains(loCol._Codigo))
                {
                    // The selection column name is compared in lower case and always gets an empty
                    // header.
                    this.Columns[loCol._Codigo].HeaderText = loCol._Codigo.ToLower() == "checkselec" ? string.Empty: loCol._Titulo; //La columna de selección no lleva título
                        this.Columns[loCol._Codigo].MinimumWidth = loCol._Width;
                        this.Columns[loCol._Codigo].Width = loCol._UserWidth;
                        this.Columns[loCol._Codigo].DefaultCellStyle.BackColor = loCol._ColorFondo;
                        this.Columns[loCol._Codigo].DefaultCellStyle.ForeColor = loCol._ColorLetra;
                        //Volvemos a meter la información de inmovilización de control pero ahora nos aseguramos de reaplicar el estilo
                        this.Columns[loCol._Codigo].Frozen = (!tlNoInmo && loCol._Inmobilizada);
                        this.Columns[loCol._Codigo].Visible = loCol._Visible;
                        this.Columns[loCol._Codigo].DisplayIndex = lnIndex++;
                        //Els left i els right parteixen predeterminats com a none des del desdisseny. Si l'usuari no les marca al configurar-ho se li dona per defecte
                        //si la columna es un String ( es a dir no es numeric) però es important que no sigui numeric ja que en aquest cas si la columna no es marca en
                        //configurar-ho el que fara es deixar-ho a None que es la seva alineació per defecte
                        string lcMascara = loCol._GetMascara();
                        // The format is set when a mask exists, or when a numeric column has mask
                        // type Ninguna, in which case whatever _GetMascara returned is used.
                        if (!string.IsNullOrEmpty(lcMascara) || (loCol._IsNumeric && loCol._Mascara == brinoria.formul.Clases.ColumnDefinition.TipoMascara.Ninguna))
                        {
                            this.Columns[loCol._Codigo].DefaultCellStyle.Format = lcMascara;
                        }

                }
            }

            // Freezing is applied again after all DisplayIndex values are final, and frozen
            // columns get the ManagerColumns colours for frozen columns.
            bool tlHayColumnasForzadasInmovilizadas = loLayoutFinal.Where(loCol => loCol._Inmobilizada == true).Count() > 0;

            if (!tlNoInmo & tlHayColumnasForzadasInmovilizadas)
            {
                foreach (ColumnDefinition loCol in loLayoutFinal)
                {
                    if (this.Columns.Contains(loCol._Codigo))
                    {
                        this.Columns[loCol._Codigo].Frozen = loCol._Inmobilizada;
                        if (loCol._Inmobilizada)
                        {

                            this.Columns[loCol._Codigo].DefaultCellStyle.BackColor = ManagerColumns._BackColorInmo;
                            this.Columns[loCol._Codigo].DefaultCellStyle.ForeColor = ManagerColumns._ForeColorInmo;
                        }
                    }
                }
            }
            
           
            this.ResumeLayout();
        }

        /// <summary>
        /// Saves each column as &lt;Columna&gt; with Nombre, Ancho, Visible and DisplayIndex inside
        /// a &lt;Config&gt; root, skipping a column whose data property is "_ids50" in any case.
        /// </summary>
        public XElement _GetPresentacion()
        {
            List<XElement> loLayout = new List<XElement>();
            foreach (DataGridViewColumn item in this.Columns)
            {
                //en las columnas del grid de identificador de fila del datatable no guardamos nada ya que dada la naturaleza de esta la elimianmos al leer
                if (!(item.DataPropertyName.ToString().ToLower() == "_ids50"))
                {
                    loLayout.Add(new XElement("Columna",
                    new XElement("Nombre", item.Name),
                    new XElement("Ancho", Convert.ToString(item.Width)),
                    new XElement("Visible", Convert.ToString(item.Visible)),
                    new XElement("DisplayIndex", Convert.ToString(item.DisplayIndex))));
                }
            }

            return new XElement("Config", loLayout);
        }

        /// <summary>
        /// Applies saved widths and visibility at once and collects the saved positions. Positions
        /// are used only when no column is frozen: either through the ManagerColumns presentation,
        /// or by placing columns in ascending saved order, e.g. {A:2, B:0, C:5} gives B=0, A=1,
        /// C=2.
        /// </summary>
        public void _LoadPresentacion(XElement tConfig, ManagerColumns loManager)
        {
            string lcNombre;
            Dictionary<string, int> loPosiciones = new Dictionary<string, int>();
            foreach (XElement loColumna in tConfig.Elements("Columna"))
            {
                lcNombre = (string)loColumna.Element("Nombre");
                if (this.Columns.Contains(lcNombre))
                {
                    this.Columns[lcNombre].Width = Convert.ToInt32((string)loColumna.Element("Ancho"));
                    this.Columns[lcNombre].Visible = Convert.ToBoolean((string)loColumna.Element("Visible"));
                    // A name that appears twice in the XML makes Dictionary.Add throw on the
                    // second entry.
                    loPosiciones.Add(lcNombre, Convert.ToInt32((string)loColumna.Element("DisplayIndex")));
                }
            }

            //Con columnas inmovilizadas no se reposiciona nada
            if (!_CheckFrozenCols())
            {
                if (loManager != null)
                {
                    foreach (DataGridViewColumn item in this.Columns)
                    {
                        if (loManager._PresentacionActual.ContainsKey(item.Name))
                        {
                            // Columns without a saved position keep their current DisplayIndex in
                            // the manager's presentation.
                            loManager._PresentacionActual[item.Name]._Posicion = loPosiciones.ContainsKey(item.Name) ? loPosiciones[item.Name] : item.DisplayIndex;
                            loManager._PresentacionActual[item.Name]._UserWidth = item.Width;
                        }
                    }
                    loManager._RefreshConfigInicial();
                    return;
                }

                int lnPosicion = 0;
                foreach (string lcColumna in loPosiciones.OrderBy(loEle => loEle.Value).Select(loEle => loEle.Key))
                {
                    this.Columns[lcColumna].DisplayIndex = lnPosicion;
                    lnPosicion++;
                }
            }
        }


        private void ReorderTable(DataTable tdtTable, params string[] tcColumns)
        {
            int lnCont = 0;
            foreach (string item in tcColumns)
            {
                if (tdtTable.Columns.Contains(item))
                {
                    if (tdtTable.Columns.Count > lnCont)
                    {
                        tdtTable.Columns[item].SetOrdinal(lnCont);
                        lnCont++;
                    }
                }
            }
        }
        


        /// <summary>
        /// With no names it checks every grid column. It returns true as soon as one named column
        /// exists and is frozen; unknown names read as null and are ignored.
        /// </summary>
        private bool _CheckFrozenCols(params string[] tcColumns)
        {
            bool tlEncontradas = false;
            if (tcColumns.Count() <= 0)
            {
                string[] tcAllCols = new string[this.Columns.Count];
                int lnCont = 0;
                foreach (DataGridViewColumn item in Columns)
                {
                    tcAllCols[lnCont] = item.Name;
                    lnCont++;
                }

                tcColumns = tcAllCols;
            }

            if (tcColumns.Count() > 0)
            {
                for (int lnindex = 0; lnindex < tcColumns.Length; lnindex++)
                {
                    if (this.Columns[tcColumns[lnindex]] != null && this.Columns[tcColumns[lnindex]].ToString() != "" && this.Columns[tcColumns[lnindex]].Frozen)
                    {
                        tlEncontradas = true;
                        break;
                    }
                }
            }
            return tlEncontradas;
        }

        /// <summary>
        /// Places report columns first in the given order, each followed by its NavigateTo column
        /// when it is navigable. Example: report A, B with B navigable gives A=0, B=1,
        /// NavigateToB=2. Nothing moves when any named column is frozen.
        /// </summary>
        private void ReorderGridView(params string[] tcColumns)
        {
            if (!_lReorderGridView) return;

            int lnCont = 0;

            //Borramos las columnas Navegables sobrantes
            if (!_CheckFrozenCols(tcColumns))
            {
                if (_oListado._NavigableColumns != null && _oListado._NavigableColumns.Count > 0)
                {
                    // Removes NavigateTo columns whose base column is no longer navigable;
                    // navigable names are compared with trailing spaces trimmed. The ToList keeps
                    // Columns from changing while the query enumerates it.
                    foreach (DataGridViewColumn loc in Columns.Cast<DataGridViewColumn>().Where(loCol => loCol.Name.StartsWith("NavigateTo") && !_oListado._NavigableColumns.Select(loNav => loNav.TrimEnd()).Contains(loCol.Name.Replace("NavigateTo", ""))).ToList())
                    {
                        Columns.Remove(loc);
                    }
                }

                for (int lnindex = 0; lnindex < tcColumns.Length; lnindex++)
                {
                    if (this.Columns[tcColumns[lnindex]] != null && this.Columns[tcColumns[lnindex]].ToString() != "" && Columns.Count > lnCont)
                    {
                        //Movemos las posiciones de visualización sin perder su orden
                        string clNombreColumna = Columns[tcColumns[lnindex]].Name;

                        Columns[tcColumns[lnindex]].DisplayIndex = lnCont;
                        lnCont++;

                        if (_oListado._NavigableColumns.Contains(clNombreColumna) && Columns.Contains("NavigateTo" + clNombreColumna))
                        {
                            Columns["NavigateTo" + clNombreColumna].DisplayIndex = lnCont;
                            lnCont++;
                        }

                    }
                }
            }


        }

        /// <summary>
        /// Rebinds with button refresh, but only when a listing and its results exist.
        /// </summary>
        public void _ForceColumnFormatForReport()
        {
            if (_oListado == null || _oListado._Resultados == null)
            {
                return;
            }

            //Si forcem la columna per reporting també haurem de redimensionar les columnes i recolorar-les
            AdjustPropertiesGridForReport();
        }

        public void _RefreshData(bool tlRefrescarBotones = true)
        {
            if (_oListado != null && _oListado._Resultados != null)
            {
                AdjustPropertiesGridForReport(tlRefrescarBotones);
            }
        }

        /// <summary>
        /// Binds the listing and rebuilds the grid around it, in this order: report column order,
        /// bind and snapshot, grid settings, column inclusion and formatting, selection and check
        /// columns, cell styles, Check_cond cells, sort mode, handlers, then buttons on the panel.
        /// The grid stays hidden while this runs.
        /// </summary>
        private void AdjustPropertiesGridForReport(bool tlRefrescarBotones = true)
        {
            this.Visible = false;
            this.SuspendLayout();

            List<string> clReportColumns = _Listado._GetReportColumns();
            if (clReportColumns.Count > 0)
            {
                string[] tcColumns = clReportColumns.ToArray();
                // Before the first bind there are no columns, so the table's own column order is
                // changed; after that only display order is changed.
                if (Columns.Count == 0)
                {
                    ReorderTable(_oListado._Resultados, tcColumns);
                }
                else
                {
                    ReorderGridView(tcColumns);
                }
            }

            // Every column is unfrozen before rebinding; _RefreshPresentacion is what freezes
            // columns again.
            foreach (DataGridViewColumn col in Columns)
            {
                col.Frozen = false;
            }

            Color colorLetra = _ColorFuenteCelda;
            Color colorFondo = _ColorFondoCelda;

            AutoGenerateColumns = true;
            // AutoGenerateColumns creates grid columns for table columns that have none yet; the
            // loop below removes the ones that should not be shown.
            DataSource = _oListado._Resultados;

            // The snapshot is taken on every bind, so it holds the table as it was last bound.
            DataSourceOriginal = _oListado._Resultados.Copy(); 

            //Una vez asignada la propiedad DataSource, hacemos esto
            BorderStyle = BorderStyle.Fixed3D;
            CellBorderStyle = DataGridViewCellBorderStyle.Single;

            ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            ReadOnly = true;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            AllowUserToResizeColumns = true;
            AllowUserToOrderColumns = true;
            RowHeadersVisible = false;
            ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            ScrollBars = ScrollBars.Both;
            SelectionMode = DataGridViewSelectionMode.CellSelect;
            MultiSelect = true;
            SelectionMode = DataGridViewSelectionMode.CellSelect;
            //Solucionamos el problema que se autoprovocara de ponerlo en modo none par un forzado, restituimos el mode a fill
            //ya que no hay nada concreto que se haya definido en el formulario con lo que haya que interferir
            if (this.AutoSizeColumnsMode == DataGridViewAutoSizeColumnsMode.None)
            {
                this.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            }
           
            GridColor = Color.FromArgb(192, 192, 192);

            bool tlIncluir = false;


            // These columns are never shown, whatever the report column list says. Names are
            // compared without case.
            List<string> _lcColumnasHardExluded = new List<string>() {
                 "Bold",
                 "GroupSageReports",
                 "GroupSageReports2",
                 "GroupSageReports3",
                "_ids50"
            };


            foreach (DataColumn ldc in _oListado._Resultados.Columns)
            {
                tlIncluir = false;
                //Si no hemos detectado columnas a presentar las incluiremos todas...
                if (clReportColumns.Count > 0)
                {

                    var lcColumnaEncontrada = clReportColumns.Find(item => item == ldc.ColumnName);
                    if (lcColumnaEncontrada != null)
                    {
                        tlIncluir = true;
                    }
                }
                else
                {
                    //...salvo las columnas excluidas siguientes
                    tlIncluir = true;
                }

                //On estem posant aquestes columnes com a excloses amb el Hard Excluded ho hem de controlar si es que no estan presentes en el layout de columnes per si de cas
                //també les haguesim tretes anteriorment
                var lcColumnaEncontrada2 = _lcColumnasHardExluded.Find(item => item.ToLower() == ldc.ColumnName.ToLower());
                if (lcColumnaEncontrada2 != null)
                {
                    tlIncluir = false;
                }

                //Tenemos capacidad de exlusión herramientas como GroupSageReports que agrupan...
                //...o campos perdurables en los filtros
                if (tlIncluir)
                {
                  
                        // Included columns that have no grid column are skipped entirely,
                        // including the navigation check at the end of the loop.
                        if (!Columns.Contains(ldc.ColumnName))
                        {
                            continue;
                        }
                    
                    string sHeader = ldc.Caption.Trim();

                    //El símbolo de asterisco significa que todo su encabezado es mayúsculas
                    if (sHeader.Length > 0)
                    {
                        if (sHeader.Substring(0, 1) == "*")
                        {
                            sHeader = sHeader.Substring(1);
                            Columns[ldc.ColumnName].HeaderText = sHeader.ToUpper();
                        }
                        //El símbolo "@" se quita del encabezado
                        else if (sHeader.Substring(0, 1) == "@")
                        {
                            sHeader = sHeader.Substring(1);
                            Columns[ldc.ColumnName].HeaderText = sHeader;
                        }
                        //El resto se pone en tipografía "Proper"
                        else
                        {
                            if (Columns.Contains(ldc.ColumnName))
                            {
                                Columns[ldc.ColumnName].HeaderText = FUNCTIONS._Proper(sHeader);
                            }
                        }
                    }

                    //Las columnas de tipo decimal o int se alinean a la derecha
                    if (ldc.DataType == typeof(decimal) || ldc.DataType == typeof(Int32))
                    {
                        Columns[ldc.ColumnName].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        Columns[ldc.ColumnName].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    }

                    if (ldc.DataType == typeof(DateTime) || ldc.DataType == typeof(Boolean))
                    {
                        Columns[ldc.ColumnName].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        Columns[ldc.ColumnName].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    }
                    //Aplicamos las mascaras numericas:
                    if (ldc.ExtendedProperties["Mascara"] != null)
                    {
                        Columns[ldc.ColumnName].DefaultCellStyle.Format = ldc.ExtendedProperties["Mascara"].ToString();
                    }

                    //Aplicamos el ancho que se haya aplicado a la columna
                    if (ldc.ExtendedProperties["Width"] != null)
                    {
                        Columns[ldc.ColumnName].Width = Convert.ToInt32(ldc.ExtendedProperties["Width"]);
                        Columns[ldc.ColumnName].MinimumWidth = Convert.ToInt32(ldc.ExtendedProperties["Width"]);
                    }

                    //Aplicamos el caption de divisa:
                    if (ldc.ExtendedProperties["Divisa"] != null)
                    {
                        Columns[ldc.ColumnName].HeaderText = Columns[ldc.ColumnName].HeaderText.TrimEnd() + " (" + ((DivisaConfiguracion)ldc.ExtendedProperties["Divisa"]).ObtenerSimboloDivisa() + ")";
                    }
                }
                else if (Columns.Contains(ldc.ColumnName))
                {
                    // Columns that are excluded or not listed are removed from the grid, while the
                    // table keeps them.
                    Columns.Remove(ldc.ColumnName);
                }

                //Si hay alguna columna _navegable añadimos la columna con el icono de navegación
                if (_oListado._NavigableColumns.Contains(ldc.ColumnName) && !Columns.Contains("NavigateTo" + ldc.ColumnName))
                {
                    using (DataGridViewImageColumn clmn = new DataGridViewImageColumn())
                    {
                        clmn.Name = "NavigateTo" + ldc.ColumnName;
                        clmn.HeaderText = "";
                        clmn.Width = 25;
                        clmn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        clmn.Image = brinoria.images.Properties.Resources.search_16;
                        clmn.CellTemplate.ToolTipText = "Doble clic para abrir";

                        Columns.Add(clmn);
                    }
                    Subscribirse_al_Click(true);
                }

            }

            // The selection column is needed when check-action buttons exist and a panel was
            // found, or when no check buttons exist but the listing has editable columns outside
            // simple mode.
            if ((_oListado._NavigateButtonsCheck.Count > 0 && _oControlContenedor!=null) ||
                (_oListado._NavigateButtonsCheck.Count <= 0 && _oListado._EditableColumns != null && _oListado._EditableColumns.Count > 0 && !_oListado._EditableColumnsSimpleMode))
            {
                //Aseguramos que existe la columna
                if (!Columns.Contains("CheckSelec") || (Columns.Contains("CheckSelec") && !(Columns["CheckSelec"] is ewDataGridViewCheckBoxColumn)))
                {
                    ewDataGridViewCheckBoxColumn clmn = new ewDataGridViewCheckBoxColumn();
                    clmn.Name = "CheckSelec";
                    clmn.Width = 25;

                    if (_oListado._Resultados.Columns["CheckSelec"] != null && _oListado._Resultados.Columns["CheckSelec"].ExtendedProperties.ContainsKey("CheckSelecCaption"))
                    {
                        clmn.HeaderText = Convert.ToString(_oListado._Resultados.Columns["CheckSelec"].ExtendedProperties["CheckSelecCaption"]);
                        clmn._ColumnHeaderImageAlign = HorizontalAlignment.Left;
                        clmn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    }
                    else
                    {
                        clmn.HeaderText = "";
                        clmn._ColumnHeaderImageAlign = System.Windows.Forms.HorizontalAlignment.Center;
                        clmn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                    }
                    clmn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    clmn.CellTemplate.ToolTipText = "Doble clic para abrir";

                    if (Columns.Contains("CheckSelec"))
                    {
                        Columns.Remove("CheckSelec");
                        clmn.DataPropertyName = "CheckSelec";
                        if (_oListado._Resultados.Rows.Count > 0)
                        {
                            int cont = _oListado._Resultados.AsEnumerable().Where(loRow => !Convert.ToBoolean(loRow["CheckSelec"])).Count();
                            if (cont == 0)
                            {
                               clmn.Tag="checked";
                            }
                        }
                    }

                    // The selection column is always inserted at grid index 0; the left-click
                    // handler relies on that when it writes back by column index.
                    Columns.Insert(0, clmn);
                    Subscribirse_al_Click_Check(true);
                }
                //En caso de que exista ya como ewDataGridViewCheckBoxColumn reajustamos el titulo en caso de que exista el metadato de CheckSelecCaption
                else if (Columns.Contains("CheckSelec") && Columns["CheckSelec"] is ewDataGridViewCheckBoxColumn && _oListado._Resultados.Columns["CheckSelec"] != null && _oListado._Resultados.Columns["CheckSelec"].ExtendedProperties.ContainsKey("CheckSelecCaption"))
                {
                       Columns["CheckSelec"].HeaderText = Convert.ToString(_oListado._Resultados.Columns["CheckSelec"].ExtendedProperties["CheckSelecCaption"]);
                       ((ewDataGridViewCheckBoxColumn)Columns["CheckSelec"])._ColumnHeaderText = ((ewDataGridViewCheckBoxColumn)Columns["CheckSelec"]).HeaderText;  
                }

                //Aseguramos que los checks existen como columnas
                if (_oListado._CheckColums.Count > 0)
                {
                    // Every listed check column that is editable becomes an
                    // ewDataGridViewCheckBoxColumn at the same index, with the same data property,
                    // header and width. The return inside the lambda only skips columns that
                    // already have that type.
                    _oListado._CheckColums.ForEach(f =>
                    {

                        if (_oListado._EditableColumns.ContainsKey(f))
                        {
                            //sustituimos la columna si no es de tipo check
                            if (Columns.Contains(f))
                            {
                                if (Columns[f] is ewDataGridViewCheckBoxColumn)
                                {
                                    var loColh = (ewDataGridViewCheckBoxColumn)Columns[f];
                                    loColh._ColumnHeaderText = loColh.HeaderText;
                                    return;
                                }
                                else
                                {
                                    ewDataGridViewCheckBoxColumn loCol = new ewDataGridViewCheckBoxColumn();
                                    loCol.Name = f;
                                    loCol.DataPropertyName = Columns[f].DataPropertyName;
                                    loCol._ColumnHeaderText = Columns[f].HeaderText;
                                    loCol.Width = Columns[f].Width;
                                    int loOriginalIndex = Columns[f].Index;
                                    Columns.Remove(f);
                                    Columns.Insert(loOriginalIndex, loCol);
                                }

                            }
                        }
                    });
                }

            }

            #region DEFININICION ESTILOS

            // Grid and row defaults take the configured cell and selection colours, and the
            // analysis styles below start from these values.
            DefaultCellStyle.BackColor = colorFondo;
            RowsDefaultCellStyle.BackColor = colorFondo;
            DefaultCellStyle.ForeColor = _ColorFuenteCelda;
            RowsDefaultCellStyle.ForeColor = _ColorFuenteCelda;
            DefaultCellStyle.SelectionBackColor = _ColorFondoSelCelda;
            DefaultCellStyle.SelectionForeColor = _ColorFuenteSelCelda;
            RowsDefaultCellStyle.SelectionBackColor = _ColorFondoSelCelda;
            RowsDefaultCellStyle.SelectionForeColor = _ColorFuenteSelCelda;

            //Vuelvo a estandarizar los estilos de celda porque se ha demostrado que el clon de celdas es caro (500 ms solamente en clonar celdas)
            _oCellStyle_Defecto_SinNegrita = DefaultCellStyle.Clone();
            _oCellStyle_Defecto_SinNegrita.Alignment = DataGridViewContentAlignment.NotSet;
            _oCellStyle_Defecto_ConNegrita = DefaultCellStyle.Clone();
            _oCellStyle_Defecto_ConNegrita.Font = new Font(_oCellStyle_Defecto_ConNegrita.Font, FontStyle.Bold);
            _oCellStyle_Defecto_ConNegrita.Alignment = DataGridViewContentAlignment.NotSet;
            //-----------------------------------------------------------------------------------------
            
            _oCellStyle_Buscar_ConNegritaFondoColor = DefaultCellStyle.Clone();
            _oCellStyle_Buscar_ConNegritaFondoColor.Font = new Font(_oCellStyle_Buscar_ConNegritaFondoColor.Font, FontStyle.Bold);
            _oCellStyle_Buscar_ConNegritaFondoColor.Alignment = DataGridViewContentAlignment.NotSet;
            _oCellStyle_Buscar_SinNegritaFondoColor = DefaultCellStyle.Clone();
            _oCellStyle_Buscar_SinNegritaFondoColor.Alignment = DataGridViewContentAlignment.NotSet;

            _oCellStyle_Analizar_Cumple_ConNegrita = DefaultCellStyle.Clone();
            _oCellStyle_Analizar_Cumple_ConNegrita.Font = new Font(_oCellStyle_Analizar_Cumple_ConNegrita.Font, FontStyle.Bold);
            _oCellStyle_Analizar_Cumple_ConNegrita.Alignment = DataGridViewContentAlignment.NotSet;
            _oCellStyle_Analizar_Cumple_ConNegrita.ForeColor = colorLetra;
            _oCellStyle_Analizar_Cumple_ConNegrita.BackColor = colorFondo;

            _oCellStyle_Analizar_NoCumple_ConNegrita = DefaultCellStyle.Clone();
            _oCellStyle_Analizar_NoCumple_ConNegrita.Font = new Font(_oCellStyle_Analizar_NoCumple_ConNegrita.Font, FontStyle.Bold);
            _oCellStyle_Analizar_NoCumple_ConNegrita.Alignment = DataGridViewContentAlignment.NotSet;
            _oCellStyle_Analizar_NoCumple_ConNegrita.ForeColor = colorLetra;
            _oCellStyle_Analizar_NoCumple_ConNegrita.BackColor = colorFondo;

            _oCellStyle_Analizar_Cumple_SinNegrita = DefaultCellStyle.Clone();
            _oCellStyle_Analizar_Cumple_SinNegrita.Alignment = DataGridViewContentAlignment.NotSet;
            _oCellStyle_Analizar_Cumple_SinNegrita.ForeColor = colorLetra;
            _oCellStyle_Analizar_Cumple_SinNegrita.BackColor = colorFondo;

            _oCellStyle_Analizar_NoCumple_SinNegrita = DefaultCellStyle.Clone();
            _oCellStyle_Analizar_NoCumple_SinNegrita.Alignment = DataGridViewContentAlignment.NotSet;
            _oCellStyle_Analizar_NoCumple_SinNegrita.ForeColor = colorLetra;
            _oCellStyle_Analizar_NoCumple_SinNegrita.BackColor = colorFondo;

            #endregion

            //Marcamos la accions de bold amb el estil correcte
            DataRow[] ltDataBold = null;
            if (_oListado._Resultados.Columns.Contains("bold"))
            {
                // The filter compares with true, so rows with an empty bold value are not
                // selected.
                ltDataBold = _oListado._Resultados.Select("bold = true");
            }

            if (_oListado._Resultados.Columns.Contains("Check_cond"))
            {
                // Rows whose Check_cond is false or null lose their checkbox: the CheckSelec cell
                // becomes an empty text cell. Rows are matched by table index and only within the
                // grid's row range. Example: null gives isnull(..., false) = false, so the row is
                // changed.
                DataRow[] ltCheckFalse = _oListado._Resultados.Select("isnull(Check_cond, false) <> true");
                int lnRowBorrar = -1;
                foreach (DataRow item in ltCheckFalse)
                {
                    lnRowBorrar = _oListado._Resultados.Rows.IndexOf(item);
                    if (lnRowBorrar >= 0 && lnRowBorrar <= (Rows.Count - 1))
                    {
                        Rows[lnRowBorrar].Cells["CheckSelec"].Value = false;
                        Rows[lnRowBorrar].Cells["CheckSelec"] = new DataGridViewTextBoxCell();
                        Rows[lnRowBorrar].Cells["CheckSelec"].Value = "";
                    }
                }

                // Check_cond stays in the data but is never shown.
                if (Columns.Contains("Check_cond"))
                {
                    Columns["Check_cond"].Visible = false;
                }
            }

            //Activem el ordeandor de columnes
            int lnSortMode = 0;
            // lnSortMode 1 = Automatic when no row is bold, 2 = Programmatic when bold rows exist,
            // and 0 = NotSortable whenever the selection column exists, which takes precedence.
            if (ltDataBold == null || ltDataBold.GetLength(0) == 0)
            {
                //...Sortable
                lnSortMode = 1;
            }
            else
            {
                lnSortMode = 2;
            }

            //Con columna de selección lo marcamos como NotSortable
            if (Columns.Contains("CheckSelec"))
            {
                lnSortMode = 0;
            }

            foreach (DataGridViewColumn loCol in Columns)
            {
                //No sortable
                loCol.SortMode = lnSortMode <= 0 ? DataGridViewColumnSortMode.NotSortable : (lnSortMode == 1 ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.Programmatic);
            }

            //Anyadimos funcionalidad a las cabeceras de columna
            if (!_Initialized)
            {
                ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(gridViewList1_ColumnHeaderMouseClick);
               
                //Asignamos la pintada de cada uno de los registros de la fila
                this.CellPainting += new DataGridViewCellPaintingEventHandler(gridViewList_CellPainting);
                this.MouseUp += new MouseEventHandler(gridViewList_MouseUp);

                this.CellFormatting += new DataGridViewCellFormattingEventHandler(gridViewList_CellFormatting);
            }


            // Button layout values: width 228, height 46, top 10, left starting at 10 and moving
            // by width plus 10, so the first navigation buttons sit at 10, 248 and 486.
            int lnAncho = 228;
            int lnAlto = 46;
            int lnTop = 10;
            int lnLeft = 10;
            Dictionary<string, Control> _btToAdd = new Dictionary<string, Control>();

            if (tlRefrescarBotones && _oControlContenedor != null)
            {
                // Removal matches by prefix, so any control whose name starts with "btNavigate" is
                // removed, including btNavigateChecks.
                if (_oControlContenedor != null && _oControlContenedor.Controls.Count > 0)
                {
                    _RemoveControlsAdded("btNavigate");
                    _RemoveControlsAdded("btNavigateMante");
                }

                //Añadimos los botones de navegación del listado!
                //Los botones de navegación los creamos nuevamente ya que cambian según el listado -> creamos un botón que hereda y que posee un evento - Mirar - btNavigate.cs
                if (_oListado._NavigateButtons.Count > 0)
                {
                    foreach (var item in _oListado._NavigateButtons)
                    {
                        // Keys prevent two buttons with the same name; each button runs its key's
                        // navigation, and clicking it returns focus to the grid.
                        if (!_btToAdd.ContainsKey("btNavigate" + item.Key))
                        {
                            btNavigate loBt = new btNavigate(_oListado, this, item.Key);
                            {
                                loBt.Name = "btNavigate" + item.Key;
                                loBt.Size = new Size(lnAncho, lnAlto);
                                loBt.Top = lnTop;
                                loBt.Left = lnLeft;
                                loBt.Text = item.Value;
                                loBt.Anchor = (AnchorStyles)System.Windows.Forms.AnchorStyles.Bottom + (int)System.Windows.Forms.AnchorStyles.Left;
                                lnLeft += lnAncho + 10;
                            }
                            loBt.Click += new EventHandler(loBt_Click);
                            _btToAdd.Add(loBt.Name, loBt);
                        }
                    }
                }

                //Navigables por tabla
                if (_oListado._GetNavigateAddedColumns().Count > 0)
                {

                    foreach (var x in _oListado._GetNavigateAddedColumns())
                    {
                        // Table navigation buttons are keyed by the parent code, so two added
                        // columns with the same parent give one button.
                        string lcKey = x._GetCodigoParent();
                        if (!_btToAdd.ContainsKey("btNavigateMante" + lcKey))
                        {
                            btNavigateMante loBt = new btNavigateMante(_oListado, this, x._Mante, lcKey);
                            {
                                loBt.Name = "btNavigateMante" + lcKey;
                                loBt.Size = new Size(lnAncho, lnAlto);
                                loBt.Top = lnTop;
                                loBt.Left = lnLeft;
                                loBt.Text = x._TituloNavegacion;
                                loBt.Anchor = (AnchorStyles)System.Windows.Forms.AnchorStyles.Bottom + (int)System.Windows.Forms.AnchorStyles.Left;
                                loBt._Tooltip = x._TituloNavegacion;
                                lnLeft += lnAncho + 10;
                            }
                            loBt.Click += new EventHandler(loBt_Click);
                            _btToAdd.Add("btNavigateMante" + lcKey, loBt);
                        }

                    }

                }

                var tlAnyadido = false;
                string _ClaveBotonMapAgregado = string.Empty;
                bool tlAnyadidoGrafica = false;
                string _ClaveBotonGraficaAgregado = string.Empty;

                // An existing map button on the panel is reused and gets the new key, so a rebind
                // never adds a second one.
                var loButtonAny = _oControlContenedor.__FindControlRecursive("btButtonsGoogleMaps");
                if (_oListado._NavigateButtonsGoogleMaps.Count > 0 || _oListado._GetNavigateGoogleMapsColumns().Count>0)
                {
                    // The count is the configured map buttons plus map columns whose _Activo is
                    // not false. Example: one button and two active columns give 3, so the generic
                    // caption is used instead of the first item's title.
                    int lnNumBtns = _oListado._NavigateButtonsGoogleMaps.Count;
                    foreach (var item in _oListado._GetNavigateGoogleMapsColumns())
                    {
                        lnNumBtns= item._Activo != false ? lnNumBtns +1 : lnNumBtns;
                    }

                    string tcText;
                    string tcClave;
                    
                    if (_oListado._NavigateButtonsGoogleMaps.Count > 0)
                    {
                        var loFirstItem = _oListado._NavigateButtonsGoogleMaps.First();
                        tcText = loFirstItem.Value;
                        tcClave = loFirstItem.Key; 
                    }
                    else
                    {
                        var loFirstItem = _oListado._GetNavigateGoogleMapsColumns().First();
                        tcText = loFirstItem._Titulo;
                        tcClave = loFirstItem._Codigo;
                    }
                 
                    //El botón llamará al mapa original en caso que solo exista una columna marcada para mapa o existiera algún botón configurado como mapa
                    tcText = lnNumBtns == 1 ? tcText : "Google Maps";

                    //Mirem si ja hi ha un botó de Google maps per tant no hem de crear-ne un, sinó posar el mateix botó amb les llistes corresponents
                    btGoogleMaps oBtn;
                    if (loButtonAny is btGoogleMaps) 
                    {
                        oBtn = (btGoogleMaps)loButtonAny;
                        oBtn._Clave = tcClave;
                    }
                    else
                    {
                        oBtn = new btGoogleMaps(_oListado, this, tcClave);
                        {
                            oBtn.Name = "btButtonsGoogleMaps";
                            oBtn.Size = new Size(lnAncho, lnAlto);
                            oBtn.Top = lnTop;
                            oBtn.Left = lnLeft;
                            oBtn.Anchor = (AnchorStyles)System.Windows.Forms.AnchorStyles.Bottom + (int)System.Windows.Forms.AnchorStyles.Right;

                        }
                        oBtn.Click += new EventHandler(loBt_Click);
                        _oControlContenedor.Controls.Add(oBtn);
                    }
                    
                    oBtn.Visible = true;
                    // The button is resized only when its text changes: measured text width plus
                    // 20, plus the image width when there is one. Example: text 90 wide gives 110.
                    if (oBtn.Text.Trim() != tcText.Trim())
                    {

                        int tnNewWidth = TextRenderer.MeasureText(tcText, oBtn.Font).Width;
                        oBtn.Width = tnNewWidth + 20;
                        if (oBtn.Image != null)
                        {
                            oBtn.Width += oBtn.Image.Width;
                        }
                        oBtn.Padding = new Padding(0, 0, 5, 0);
                        oBtn.Text = tcText;
                    }

                    var btControles = _oControlContenedor.Controls.Find("btSalir", true);
                    ewbutton btParent = null;
                    if (btControles.Length > 0)
                    {
                        btParent = (ewbutton)btControles[0];
                        // The map button sits 10 pixels left of btSalir. Example: btSalir at Left
                        // 800 and a button 110 wide gives Left 690.
                        oBtn.Left = btParent.Left - (oBtn.Width + 10);
                    }
                    _ClaveBotonMapAgregado = oBtn.Name;
                    tlAnyadido = true;
                }
                else if (loButtonAny is btGoogleMaps)
                {
                    // A map button left from an earlier listing is hidden when the new listing has
                    // no map sources.
                    loButtonAny.Visible = false;
                }

                if (_oListado._NavigateButtonsGraficas.Count > 0)
                {
                    var loFirstItem = _oListado._NavigateButtonsGraficas.First();

                    btNavigateGrafica oBt = new btNavigateGrafica(_oListado, loFirstItem.Key);
                    {
                        Control[] ctrSalir = null;
                        ctrSalir = this._oControlContenedor.Controls.Find("btSalir", true);
                        //Si el botón de salir es mayor que el tamaño preferido usamos su tamaño
                        if (ctrSalir.Length > 0)
                        {
                            if (ctrSalir[0].Size.Height > oBt.PreferredSize.Height || ctrSalir[0].Size.Width > oBt.PreferredSize.Width)
                            {
                                oBt.Size = ctrSalir[0].Size;
                            }
                            else
                            {
                                oBt.Size = oBt.PreferredSize;
                            }
                        }else{
                            oBt.Size = oBt.PreferredSize;
                        }
                        oBt.Top = lnTop;
                        oBt.Left = lnLeft;
                        oBt.Anchor = (AnchorStyles)System.Windows.Forms.AnchorStyles.Bottom + (int)System.Windows.Forms.AnchorStyles.Right;

                        ctrSalir = null;
                        // The chart button is placed left of the map button when one was added,
                        // otherwise left of btSalir, and copies that control's height.
                        if (tlAnyadido)
                        {
                            ctrSalir = _oControlContenedor.Controls.Find(_ClaveBotonMapAgregado, true);
                        }
                        else
                        {
                            ctrSalir = _oControlContenedor.Controls.Find("btSalir", true);
                        }
                        if (ctrSalir.Length > 0)
                        {
                            oBt.Left = ((ewbutton)ctrSalir[0]).Left - (oBt.Width + 10);
                            oBt.Height = ((ewbutton)ctrSalir[0]).Height;
                        }
                        
                    }
                    oBt.Click += new EventHandler(loBt_Click);
                    _oControlContenedor.Controls.Add(oBt);
                    tlAnyadidoGrafica = true;
                    _ClaveBotonGraficaAgregado = oBt.Name;
                }

                //btNavigateChecks
                if (_oListado._NavigateButtonsCheck.Count > 0)
                {
                    var loFirstItem = _oListado._NavigateButtonsCheck.First();

                    btNavigateChecks loBt = new btNavigateChecks(_oListado, this, loFirstItem.Key);
                    {
                        loBt.Name = "btNavigateChecks";
                        loBt.Size = new Size(lnAncho, lnAlto);
                        loBt.Top = lnTop;
                        loBt.Left = lnLeft;
                        // One check action shows its own caption; several share a generic caption.
                        // The width is text width plus 20 plus the image width.
                        loBt.Text = _oListado._NavigateButtonsCheck.Count == 1 ? loFirstItem.Value : "Acciones selección";

                        //Aplicamos la metodología del googlemap en este site también
                        int tnNewWidth = TextRenderer.MeasureText(loBt.Text, loBt.Font).Width;
                        loBt.Width = tnNewWidth + 10 + 10;
                        if (loBt.Image != null)
                        {
                            loBt.Width += loBt.Image.Width;
                        }

                        loBt.Anchor = (AnchorStyles)System.Windows.Forms.AnchorStyles.Bottom + (int)System.Windows.Forms.AnchorStyles.Right;
                    }
                    Control[] ctr = null;
                    ctr = null;
                    // Buttons line up from the right: check button left of the chart button, else
                    // left of the map button, else left of btSalir.
                    if (tlAnyadidoGrafica)
                    {
                        ctr = _oControlContenedor.Controls.Find(_ClaveBotonGraficaAgregado, true);
                    }
                    else if (tlAnyadido)
                    {
                        ctr = _oControlContenedor.Controls.Find(_ClaveBotonMapAgregado, true);
                    } else
                    {
                        ctr = _oControlContenedor.Controls.Find("btSalir", true);
                    }
                    if (ctr.Length > 0)
                    {
                        loBt.Left = ((ewbutton)ctr[0]).Left - (loBt.Width + 10);
                        loBt.Height = ((ewbutton)ctr[0]).Height;
                    }

                    loBt.Click += new EventHandler(loBt_Click);

                    // Only a single check action is registered with the results form's click
                    // events.
                    if (_oListado._NavigateButtonsCheck.Count == 1)
                    {
                        this.FormListadoResulado_AddButton(loBt);
                    }

                    _oControlContenedor.Controls.Add(loBt);
                }

                //Creamos una botonera de navegación en base a los filtros de la tabla!
                if (_oListado._BotoneraNavegacion != null && _oListado._BotoneraNavegacion._DataTableNavegacion.Rows.Count > 1)
                {
                    brinoria.botones.UserControls.btNavegacion btNavegacion = new brinoria.botones.UserControls.btNavegacion();
                    btNavegacion._Navegacion = _oListado._BotoneraNavegacion;
                    btNavegacion.Top = lnTop;
                    btNavegacion.Left = lnLeft;
                    btNavegacion.Height = lnAlto;
                    btNavegacion.Width = btNavegacion.Height * 4;
                    Control[] ctr = null;

                    // It goes left of the check button when one exists, otherwise it follows the
                    // same chain of chart, map and btSalir.
                    ctr = _oControlContenedor.Controls.Find("btNavigateChecks", true);
                    if (ctr.Length == 0)
                    {

                        if (tlAnyadidoGrafica)
                        {
                            ctr = _oControlContenedor.Controls.Find(_ClaveBotonGraficaAgregado, true);
                        }
                        else if (tlAnyadido)
                        {
                            ctr = _oControlContenedor.Controls.Find(_ClaveBotonMapAgregado, true);
                        }
                        else
                        {
                            ctr = _oControlContenedor.Controls.Find("btSalir", true);
                        }    
                    }

                    
                    if (ctr.Length > 0)
                    {
                        btNavegacion.Left = ((ewbutton)ctr[0]).Left - (btNavegacion.Width + 10);
                        ewbutton loBtnTemplate = (ewbutton)ctr[0];
                        // Its first four inner controls take every style property of the control
                        // it is placed next to, so they match the panel's buttons.
                        for (int i = 0; i < 4; i++)
                        {
                            brinoria.botones.UserControls.btNavegacionewbutton btCreado = (brinoria.botones.UserControls.btNavegacionewbutton)btNavegacion.Controls[i];
                            btCreado._PropiedadesDeEstilos._AnguloDegradado = loBtnTemplate._PropiedadesDeEstilos._AnguloDegradado;
                            btCreado._PropiedadesDeEstilos._AplicarEstilos = loBtnTemplate._PropiedadesDeEstilos._AplicarEstilos;
                            btCreado._PropiedadesDeEstilos._ColorBorde = loBtnTemplate._PropiedadesDeEstilos._ColorBorde;
                            btCreado._PropiedadesDeEstilos._ColorDisabled = loBtnTemplate._PropiedadesDeEstilos._ColorDisabled;
                            btCreado._PropiedadesDeEstilos._ColorFondoClaro = loBtnTemplate._PropiedadesDeEstilos._ColorFondoClaro;
                            btCreado._PropiedadesDeEstilos._ColorFondoClaroMouseDown = loBtnTemplate._PropiedadesDeEstilos._ColorFondoClaroMouseDown;
                            btCreado._PropiedadesDeEstilos._ColorFondoClaroMouseMove = loBtnTemplate._PropiedadesDeEstilos._ColorFondoClaroMouseMove;
                            btCreado._PropiedadesDeEstilos._ColorFondoOscuro = loBtnTemplate._PropiedadesDeEstilos._ColorFondoOscuro;
                            btCreado._PropiedadesDeEstilos._ColorFondoOscuroMouseDown = loBtnTemplate._PropiedadesDeEstilos._ColorFondoOscuroMouseDown;
                            btCreado._PropiedadesDeEstilos._ColorFondoOscuroMouseMove = loBtnTemplate._PropiedadesDeEstilos._ColorFondoOscuroMouseMove;
                            btCreado._PropiedadesDeEstilos._ColorFuente = loBtnTemplate._PropiedadesDeEstilos._ColorFuente;
                            btCreado._PropiedadesDeEstilos._ColorFuenteDisabled = loBtnTemplate._PropiedadesDeEstilos._ColorFuenteDisabled;
                            btCreado._PropiedadesDeEstilos._ColorResalte = loBtnTemplate._PropiedadesDeEstilos._ColorResalte;
                            btCreado._PropiedadesDeEstilos._ColorTransparenteImagen = loBtnTemplate._PropiedadesDeEstilos._ColorTransparenteImagen;
                            btCreado._PropiedadesDeEstilos._DistanciaDegradado = loBtnTemplate._PropiedadesDeEstilos._DistanciaDegradado;
                            btCreado._PropiedadesDeEstilos._EstiloDeBorde = loBtnTemplate._PropiedadesDeEstilos._EstiloDeBorde;
                            btCreado._PropiedadesDeEstilos._ColorTransparenteImagen = loBtnTemplate._PropiedadesDeEstilos._ColorTransparenteImagen;
                            btCreado._PropiedadesDeEstilos._EstiloDeBoton = loBtnTemplate._PropiedadesDeEstilos._EstiloDeBoton;
                            btCreado._PropiedadesDeEstilos._RadioRedondeo = loBtnTemplate._PropiedadesDeEstilos._RadioRedondeo;
                        }

                    }

                    btNavegacion.Anchor = (AnchorStyles)System.Windows.Forms.AnchorStyles.Bottom + (int)System.Windows.Forms.AnchorStyles.Right;

                    _oControlContenedor.Controls.Add(btNavegacion);
                    
                    // The label is 400 wide and sits 10 pixels left of the navigation bar, 10
                    // pixels lower than the buttons; it starts empty.
                    var lblPosicion = new ewlabel();
                    lblPosicion.Name = "lblNavigacion";
                    lblPosicion.Text = "";
                    lblPosicion.Width = 400;
                    lblPosicion.TextAlign = ContentAlignment.BottomRight;
                    lblPosicion.Top = lnTop + 10;
                    lblPosicion.Left = btNavegacion.Left-(lblPosicion.Width+10);
                    lblPosicion.Anchor = (AnchorStyles)System.Windows.Forms.AnchorStyles.Bottom + (int)System.Windows.Forms.AnchorStyles.Right;
                    _oControlContenedor.Controls.Add(lblPosicion);
                }

                //Añadimos los controles a los listados de fichas del sistema
                _AddButtonsControlContainer(_btToAdd.Values.ToList(), lnAncho); 
            }

            this.ResumeLayout();
            this.Visible = true;

            // Later binds run ReorderGridView again, once the navigation columns have been added.
            if (_Initialized)
            {
                ReorderGridView(clReportColumns.ToArray());
            }


            _Initialized = true;

        }



        /// <summary>
        /// Casts the listing to the concrete Listados class and hands the button to its results
        /// form, when there is one, so that form can attach its click events.
        /// </summary>
        private void FormListadoResulado_AddButton(ewbutton toButton)
        {
            if (_oListado == null)
            {
                return;
            }
            brinoria.listados.Clases.Listados loConexion = (brinoria.listados.Clases.Listados)_oListado;
            if (loConexion._FormListadoResultados != null)
            {
                loConexion._FormListadoResultados._AddButtonEventosOnClick(toButton);
            }
        }

        //Eliminador de añadidos de botones
        private void _RemoveControlsAdded(string lcKey)
        {
            // Controls are collected first and removed afterwards so that Controls does not change
            // while it is being enumerated.
            List<Control> lcToRemove = new List<Control>();
            foreach (Control item in _oControlContenedor.Controls)
            {
                if (item.Name.StartsWith(lcKey))
                {
                    lcToRemove.Add(item);
                }
            }
            foreach (Control item in lcToRemove)
            {
                _oControlContenedor.Controls.Remove(item);
            }
        }

        /// <summary>
        /// Shares the space left of the leftmost other control among the btNavigate buttons, not
        /// counting btNavigateChecks. Example: that control at X=700 and three buttons gives (700 -
        /// 30) / 3 = 223, so the Lefts are 10, 233 and 456. A single button or a result above 228
        /// gives 228.
        /// </summary>
        public void _ResizeButtonsControlContainer()
        {
            int lnNewWidth = 0;
            int lnAnchoBotonDefecto = 228;
            List<Control> ltBtToAdjust = new List<Control>();
            List<Control> ltControles = new List<Control>();
            List<Control> ltControlesResults = new List<Control>();
            if (this._oControlContenedor != null)
            {

                this._oControlContenedor.SuspendLayout();
                foreach (Control item in _oControlContenedor.Controls)
                {
                    if (item.Name.StartsWith("btNavigate") && !item.Name.StartsWith("btNavigateChecks")) ltBtToAdjust.Add(item);
                    ltControles.Add(item);
                }

                //El botón de salir es determentente respecto del ancho de columna, presupondremos los botones ajustables de navegación que están a la izquierda ( de tal manera que el click nunca quedará fuera)
                ltControlesResults = ltControles.Where(loControl => !loControl.Name.StartsWith("btNavigate")).OrderBy(loControl => loControl.Location.X).ToList();
                Control loBoton = ltControlesResults.FirstOrDefault();

                if (ltBtToAdjust.Count > 1)
                {
                    if (ltControlesResults.Count > 0)
                    {
                        // Each button gets its share after 10 pixels per button are taken off as
                        // margin.
                        lnNewWidth = (loBoton.Location.X - (10 * ltBtToAdjust.Count)) / ltBtToAdjust.Count;
                    }
                    else
                    {
                        lnNewWidth = this._oControlContenedor.Width / ltBtToAdjust.Count;
                    }

                }

                if (lnNewWidth > lnAnchoBotonDefecto || lnNewWidth == 0)
                {
                    lnNewWidth = lnAnchoBotonDefecto;
                }

                ltBtToAdjust = ltBtToAdjust.OrderBy(loControl => loControl.Location.X).ToList();

                for (int i = 0; i < ltBtToAdjust.Count; i++)
                {
                    Control lobTmp = ltBtToAdjust[i];
                    lobTmp.Width = lnNewWidth;
                    lobTmp.Left = (lnNewWidth * i) + 10;
                }

                this._oControlContenedor.ResumeLayout();
            }
        }

        /// <summary>
        /// ...Es util para poder añadir botones extra como genericos que previamente ha pasado por esta función
        /// </summary>
        /// <param name="toControlToAdd"></param>
        /// <param name="tnAnchoBotonDefecto"></param>
        private void _AddButtonsControlContainer(List<Control> toControlToAdd, int tnAnchoBotonDefecto)
        {
            int lnNewWidth = 0;
            if (toControlToAdd.Count > 0)
            {
                List<Control> ltControles = new List<Control>();
                foreach (Control item in _oControlContenedor.Controls)
                {
                    ltControles.Add(item);
                }

                if (ltControles.Count > 0)
                {
                    ltControles = ltControles.OrderBy(loControl => loControl.Location.X).ToList();

                    //El botón de salir es determentente respecto del ancho de columna, presupondremos los botones ajustables de navegación que están a la izquierda ( de tal manera que el click nunca quedará fuera)
                    Control loBoton = ltControles.First();

                    if (toControlToAdd.Count > 1)
                    {
                        if (ltControles.Count > 0)
                        {
                            lnNewWidth = (loBoton.Location.X - (10 * toControlToAdd.Count)) / toControlToAdd.Count;
                        }
                        else
                        {
                            lnNewWidth = this._oControlContenedor.Width / toControlToAdd.Count;
                        }

                    }

                    if (lnNewWidth > tnAnchoBotonDefecto || lnNewWidth == 0)
                    {
                        lnNewWidth = tnAnchoBotonDefecto;
                    }

                    // A btDocAceptar serves only as a source of standard colours, copied when the
                    // global variable "wl_sage50" converts to true.
                    btDocAceptar btDocAceptar = new btDocAceptar(); //Esto es para obtener unos estilos estandar de ewbutton
                    for (int i = 0; i < toControlToAdd.Count; i++)
                    {
                        ewbutton lobTmp = (ewbutton)toControlToAdd[i];
                        lobTmp.Width = lnNewWidth;
                        lobTmp.Left = (lnNewWidth * i) + 10;

                        //Solo en caso que la variable wl_sage50 esté habilitada aplicaremos los estilos
                        if (Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_sage50")))
                        {
                            lobTmp._PropiedadesDeEstilos._ColorFondoClaro = btDocAceptar._PropiedadesDeEstilos._ColorFondoClaro;
                            lobTmp._PropiedadesDeEstilos._ColorFondoOscuro = btDocAceptar._PropiedadesDeEstilos._ColorFondoOscuro;
                            lobTmp._PropiedadesDeEstilos._ColorFuente = btDocAceptar._PropiedadesDeEstilos._ColorFuente;
                            lobTmp._PropiedadesDeEstilos._ColorFuenteDisabled = btDocAceptar._PropiedadesDeEstilos._ColorFuenteDisabled;
                            lobTmp._PropiedadesDeEstilos._ColorFondoClaroMouseDown = btDocAceptar._PropiedadesDeEstilos._ColorFondoClaroMouseDown;
                            lobTmp._PropiedadesDeEstilos._ColorFondoClaroMouseMove = btDocAceptar._PropiedadesDeEstilos._ColorFondoClaroMouseMove;
                            lobTmp._PropiedadesDeEstilos._ColorFondoOscuroMouseDown = btDocAceptar._PropiedadesDeEstilos._ColorFondoOscuroMouseDown;
                            lobTmp._PropiedadesDeEstilos._ColorFondoOscuroMouseMove = btDocAceptar._PropiedadesDeEstilos._ColorFondoOscuroMouseMove;
                        }
                        //-------------------------------------------------------------------------------------------------------------------

                        FormListadoResulado_AddButton(lobTmp);
                        _oControlContenedor.Controls.Add(lobTmp);

                    }
                }

            }
        }

        /// <summary>
        /// Copies back the snapshot from the most recent bind and rebinds. Without a snapshot it
        /// calls RemoveSort on a new BindingSource over the table.
        /// </summary>
        public void _RemoveSort()
        {

            BindingSource bs = new BindingSource();
            if (DataSourceOriginal != null)
            {
                _oListado._Resultados = DataSourceOriginal.Copy();
                AdjustPropertiesGridForReport();
            }
            else
            {
                bs.DataSource = this._oListado._Resultados;
                bs.RemoveSort();
            }

        }

        /// <summary>
        /// Focus returns to the grid after any panel button except the map button.
        /// </summary>
        private void loBt_Click(object sender, EventArgs e)
        {
            //Es necesario que siempre que se etablezca el foco se mueva al grid impidiendo que otro control actualice al del grid tras la aplicación del filtro
            if (sender is btGoogleMaps)
            {
                return;
            }
            this.Focus();
        }

        /// <summary>
        /// The flag makes subscribing idempotent, so repeated binds with navigable columns attach
        /// the double-click handler once; unsubscribing clears the flag.
        /// </summary>
        private void Subscribirse_al_Click(bool tlSuscribir)
        {
            if (!tlSuscribir)
            {
                this.CellDoubleClick -= new DataGridViewCellEventHandler(Evento_Navigate_CellDoubleClick);
            }
            else
            {
                if (!_lClickSuscription)
                {
                    this.CellDoubleClick += new DataGridViewCellEventHandler(Evento_Navigate_CellDoubleClick);
                }

            }
            _lClickSuscription = tlSuscribir;
        }

        private bool _lClickSuscription = false;

        private void Subscribirse_al_Click_Check(bool tlSuscribir)
        {
            if (!tlSuscribir)
            {
                this.CellMouseClick -= new DataGridViewCellMouseEventHandler(Evento_CheckSel_CellMouseClick);
            }
            else
            {
                if (!_lClickSuscription_Check)
                {
                    this.CellMouseClick += new DataGridViewCellMouseEventHandler(Evento_CheckSel_CellMouseClick);
                }

            }
            _lClickSuscription_Check = tlSuscribir;
        }

        private bool _lClickSuscription_Check = false;

        /// <summary>
        /// Double clicking a NavigateTo cell navigates with the code after the prefix, passing the
        /// clicked row's DataRow and a parameter dictionary.
        /// </summary>
        private void Evento_Navigate_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            //obtenemos el código de navegación a partir de la columna
            if (e.RowIndex >= 0 && this.Columns[e.ColumnIndex].Name.Contains("NavigateTo"))
            {
                string lcCodigoNavega = this.Columns[e.ColumnIndex].Name.Replace("NavigateTo", "");

                Dictionary<string, object> _params = new Dictionary<string, object>() { { "NavigateFrom", _oFormResult } };

                // Filters and options come from whichever known form type hosts the grid; the
                // listing's own filters and options are always added under separate keys.
                if (_oFormResult is brinoria.formul.Forms.FormListadoResultados &&
                    ((brinoria.formul.Forms.FormListadoResultados)_oFormResult)._FormListado != null)
                {
                    _params.Add("NavigateFromFiltros", ((brinoria.formul.Forms.FormListadoResultados)_oFormResult)._FormListado._Filtros);
                    _params.Add("NavigateFromOpciones", ((brinoria.formul.Forms.FormListadoResultados)_oFormResult)._FormListado._Opciones);
                }
                else if (_oFormResult is brinoria.formul.Forms.frmGraficasVentas)
                {
                    _params.Add("NavigateFromFiltros", ((brinoria.formul.Forms.frmGraficasVentas)_oFormResult)._Filtros);
                    _params.Add("NavigateFromOpciones", ((brinoria.formul.Forms.frmGraficasVentas)_oFormResult)._Opciones);
                }
                else if (_oFormResult is IFiltros_y_Opciones)
                {
                    _params.Add("NavigateFromFiltros", ((IFiltros_y_Opciones)_oFormResult)._Filtros);
                    _params.Add("NavigateFromOpciones", ((IFiltros_y_Opciones)_oFormResult)._Opciones);
                }

                _params.Add("NavigateFromFiltrosListado", _oListado._Filtros);
                _params.Add("NavigateFromOpcionesListado", _oListado._Opciones);

                //En el caso de que _NavegacionDirecta esté seleccionada no es efectivo el navegar con las opciones del filtro... 
                //...ya que se navegaría a donde se hubiera en el mismo formulario del listado y no con los filtros del listado
                if (_NavegacionDirecta)
                {
                    _oListado._NavegacionDirecta = true;
                }

                _oListado._Navigate(lcCodigoNavega, ((DataRowView)this.Rows[e.RowIndex].DataBoundItem).Row, _params);

            }

        }

        private void Evento_CheckSel_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            switch (e.Button)
            {
                case MouseButtons.Left:
                    if (e.RowIndex >= 0 && this.Columns[e.ColumnIndex].Name.Contains("CheckSelec") && CurrentCell is DataGridViewCheckBoxCell)
                    {

                        // A missing CheckSelec column in _ResultadoOriginal is added at ordinal 0,
                        // which matches the grid's selection column at index 0.
                        if (!_oListado._ResultadoOriginal.Columns.Contains("CheckSelec"))
                        {
                            _oListado._ResultadoOriginal.Columns.Add("CheckSelec", typeof(Boolean)).SetOrdinal(0);
                        }


                        var loCurrentCell = (DataGridViewCheckBoxCell)CurrentCell;

                        //Convertimos el valor a booleano ya que en caso que venga vacio de inicio (no ha dibujado el grid dando valores por defecto) miraremos con false directamente
                        if (loCurrentCell.Value == null || !Convert.ToBoolean(loCurrentCell.Value))
                        {
                            loCurrentCell.Value = true;
                            // The value is written to the same row index and to the clicked column
                            // index in _ResultadoOriginal, so both tables must keep the same row
                            // order and column position.
                            _oListado._ResultadoOriginal.Rows[loCurrentCell.RowIndex][e.ColumnIndex] = true;
                        }
                        else
                        {
                            loCurrentCell.Value = false;
                            _oListado._ResultadoOriginal.Rows[loCurrentCell.RowIndex][e.ColumnIndex] = false;
                        }
                    }

                    break;
                case MouseButtons.Right:
                    // A right click on a ticked selection cell of the current row runs the first
                    // check action at once, without showing the list of options.
                    if (_oListado._NavigateButtonsCheck.Count > 0 && this.Columns[e.ColumnIndex].Name == "CheckSelec" && this.CurrentRow.Cells["CheckSelec"] is DataGridViewCheckBoxCell && Convert.ToBoolean(this.CurrentRow.Cells["CheckSelec"].Value))
                    {
                        //Creamos un control de tipo btNavigate, le damos la clave del botón navegación de tal manera que funcione como uno de la botonera
                        var loFirstItem = _oListado._NavigateButtonsCheck.First();
                        btNavigateChecks loBtn = new btNavigateChecks(_oListado, this, loFirstItem.Key);
                        loBtn._MostrarUnaOpcion = true; //booleano que se acciona en casos excepcionales como este, que queremos que botón dispare la ejecución sin mostrar las opciones del botón
                        FormListadoResulado_AddButton(loBtn);
                        //Ejecutamos el evento click del botón de forma externa al grid...
                        loBtn.PerformClick();
                    }

                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// Blanks zero decimals when VerImportes0 is false and blanks the date 1900-01-01 00:00. It
        /// sets bold or plain row styles and tooltips on bold cells, then runs the evaluators.
        /// </summary>
        private void gridViewList_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (this._Listado != null && e.Value != null)
            {

                if (e.Value.GetType() == typeof(decimal))
                {
                    decimal lrImporte;
                    if (!this._Listado.VerImportes0 && decimal.TryParse(e.Value.ToString(), out lrImporte) && lrImporte == decimal.Zero)
                    {
                        e.Value = string.Empty;
                    }

                }
                else if (e.Value.GetType() == typeof(DateTime))
                {
                    DateTime fecha;
                    // Only exactly midnight on that date is blanked; any other time keeps the
                    // value.
                    if (DateTime.TryParse(e.Value.ToString(), out fecha))
                    {
                        if (DateTime.Compare(fecha, new DateTime(1900, 1, 1, 0, 0, 0)) == 0)
                        {
                            e.Value = string.Empty;
                        }
                    }
                }

            }


            if (e.RowIndex >= 0 && this.Rows[e.RowIndex].DataBoundItem is DataRowView)
            {
                //Si en la tabla de datos tenemos definida la columna "bold" entonces miraremos
                //los estilos a aplicar para cada una de las filas.
                DataRow loRow = ((DataRowView)this.Rows[e.RowIndex].DataBoundItem).Row;
                DataGridViewCell loCell = this.Rows[e.RowIndex].Cells[e.ColumnIndex];
                loCell.ToolTipText = "";
                if (loRow.Table.Columns.Contains("bold"))
                {
                    //.........................................
                    //...Negrita o normal
                    //.........................................             
                    if (!loRow.IsNull("bold") && Convert.ToBoolean(loRow["bold"]))
                    {

                        // Bold rows receive a fresh clone of the bold default style every time one
                        // of their cells is formatted, which puts back the bold font after other
                        // style changes.
                        this.Rows[e.RowIndex].DefaultCellStyle = _oCellStyle_Defecto_ConNegrita.Clone(); //Devolvemos el estandar, se me olvido hacer esto y me di cuenta que me dejaba negritas fuera total

                        // Bold cells that have a value get the listing's action tooltip for that
                        // column.
                        if (loCell != null && loCell.Value != null && !string.IsNullOrEmpty(loCell.Value.ToString()))
                        {
                            loCell.ToolTipText = ((brinoria.listados.Clases.Listados)_Listado)._GetToolTipTextAcciones(this.Columns[e.ColumnIndex].Name);

                        }
                    }
                    else
                    {
                        this.Rows[e.RowIndex].DefaultCellStyle = _oCellStyle_Defecto_SinNegrita.Clone(); //Devolvemos el estandar, se me olvido hacer esto y me di cuenta que me dejaba negritas fuera total

                    }
                }

            }

            //Código que aplica los evaluadores para aplicar los estilos de celda

            _AplicaEvaluadores(sender, e);
        }

        //Código que aplica los evaluadores para aplicar los estilos de celda
        public void _AplicaEvaluadores(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                //Primero ponemos a blanco y negro
                e.CellStyle.ForeColor = Color.Black;
                e.CellStyle.BackColor = Color.White;
                
                //Acceso a la variable privada, para poder definir el color en caso de que El usuario no haya entrado en la configuración de Color
                if (((brinoria.listados.Clases.Listados)_Listado)._HabilitarColorFondoColumnas)
                {
                    //Revisamos si en la columna hay algún estilo definido
                    //Es muy importante esta condicion para que las columnas que hemos inmovilizado de forma manual no se les aplique ningún estilo
                   if (Columns[e.ColumnIndex].DefaultCellStyle.ForeColor.ToArgb() != Color.Black.ToArgb()) {
                        e.CellStyle.ForeColor = Columns[e.ColumnIndex].DefaultCellStyle.ForeColor;
                   }
                    else if (e.CellStyle.ForeColor == ManagerColumns._ForeColorInmo)
                    {
                        e.CellStyle.ForeColor = Columns[e.ColumnIndex].DefaultCellStyle.ForeColor;
                    }
                }

                // Each business letter evaluator sees the colour produced so far as its default,
                // so several conditions stack in list order.
                foreach (EvaluadorCeldas lobEvaluador in _EvaluadorCeldasNegocio.Where(loEval => loEval.GetType() == typeof(EvaluadorAnalisisLetra)))
                {
                    lobEvaluador.ForeColorDefecto = e.CellStyle.ForeColor;
                    lobEvaluador.Evaluar(sender, ref e);
                }

                // Each evaluator gets the colours reached so far as its defaults before it runs,
                // so it can fall back to them for cells it leaves alone.
                if (_EvaluadorCeldasLetra is EvaluadorVacio)
                {
                    _EvaluadorCeldasLetra.ForeColorDefecto = e.CellStyle.ForeColor;
                    _EvaluadorCeldasLetra.BackColorDefecto = e.CellStyle.BackColor;
                }
                _EvaluadorCeldasLetra.ForeColorDefecto = e.CellStyle.ForeColor;
                _EvaluadorCeldasLetra.Evaluar(sender, ref e);

                foreach (EvaluadorCeldas lobEvaluador in _EvaluadorCeldasNegocio.Where(loEval => loEval.GetType() == typeof(EvaluadorAnalisisFondo)))
                {
                    lobEvaluador.BackColorDefecto = e.CellStyle.BackColor;
                    lobEvaluador.Evaluar(sender, ref e);
                }

                if (((brinoria.listados.Clases.Listados)_Listado)._HabilitarColorFondoColumnas)
                {
                    //Revisamos si en la columna hay algún estilo definido
                    if (Columns[e.ColumnIndex].DefaultCellStyle.BackColor.ToArgb() != Color.White.ToArgb())
                    {
                        e.CellStyle.BackColor = Columns[e.ColumnIndex].DefaultCellStyle.BackColor;
                    }
                    //Es muy importante esta condicion para que las columnas que hemos inmovilizado de forma manual no se les aplique ningún estilo
                    else if (e.CellStyle.BackColor == ManagerColumns._BackColorInmo)
                    {
                        e.CellStyle.BackColor = Columns[e.ColumnIndex].DefaultCellStyle.BackColor;
                    }
                }

                if (_EvaluadorCeldasFondo is EvaluadorVacio)
                {
                    _EvaluadorCeldasFondo.ForeColorDefecto = e.CellStyle.ForeColor;
                    _EvaluadorCeldasFondo.BackColorDefecto = e.CellStyle.BackColor;
                }

                _EvaluadorCeldasFondo.BackColorDefecto = e.CellStyle.BackColor;
                _EvaluadorCeldasFondo.Evaluar(sender, ref e);

                // The search evaluator runs after both analysis slots, so a search highlight
                // covers condition colours.
                _EvaluadorCeldasBusquedas.ForeColorDefecto = e.CellStyle.ForeColor;
                _EvaluadorCeldasBusquedas.BackColorDefecto = e.CellStyle.BackColor;
                _EvaluadorCeldasBusquedas.Evaluar(sender, ref e);

                //Tenemos que permitir que el usuario pueda ponderar los estilos finales en caso que él quiera personalizarlos directamente
                if (_Listado != null)
                {
                    // A custom evaluator from the listing runs last and has the final say.
                    IEvaluadorCelda loEval = _Listado._GetEvaluadorCeldaPersonalizado();
                    if (loEval != null)
                    {
                        loEval.ForeColorDefecto = e.CellStyle.ForeColor;
                        loEval.BackColorDefecto = e.CellStyle.BackColor;
                        loEval.Evaluar(sender, ref e);
                    }
                }
                //Realiza una asignación directa de los estilos operados tras aplicarlos
                this.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.ForeColor = e.CellStyle.ForeColor;
                this.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor = e.CellStyle.BackColor;
            }
            catch (Exception loEx)
            {
                brinoria.db.DB.Registrar_Error(loEx);
            }
        }

        public void setTextoBusqueda(string tcTexto)
        {
            texteBuscat = tcTexto;
        }

        /// <summary>
        /// Splits the condition into bracketed fields and the text between them and swaps each
        /// field that matches a header caption (trimmed, any case) for the column name. For decimal
        /// and Int32 columns it changes number format. Example: "[Importe] &gt; 1.234,5" with
        /// caption Importe on column IMP becomes "[IMP] &gt; 1234.5".
        /// </summary>
        public string _Analizar_Adaptar_Expresion(string tcExpresionAnalizar)
        {
            string lcTextoFiltro = "";
            string lcChar = "";
            string lcCampoFiltro = "";
            string lcTextoFinal = "";
            int lnCont = 0;
            bool lbDentroCorchetes = false;
            List<string> lcCampos = new List<string>();
            List<string> lcText = new List<string>();

            for (lnCont = 0; lnCont < tcExpresionAnalizar.Length; lnCont++)
            {
                lcChar = tcExpresionAnalizar.Substring(lnCont, 1);
                if (lcChar == "[")
                {
                    lbDentroCorchetes = true;
                    if (!string.IsNullOrWhiteSpace(lcTextoFiltro))
                    {
                        lcText.Add(lcTextoFiltro);
                        lcTextoFiltro = "";
                    }

                }
                else
                {
                    if (lbDentroCorchetes)
                    {
                        if (lcChar == "]")
                        {
                            lcCampos.Add(lcCampoFiltro);
                            lbDentroCorchetes = false;
                            lcCampoFiltro = "";
                        }
                        else
                        {
                            lcCampoFiltro += lcChar;
                        }
                    }
                    else
                    {
                        lcTextoFiltro += lcChar;
                    }

                }
            }

            if (!string.IsNullOrWhiteSpace(lcTextoFiltro))
            {
                lcText.Add(lcTextoFiltro);
                lcTextoFiltro = "";
            }

            // The copy is used only to read column types.
            DataTable ltResultados = _oListado._Resultados.Copy();
            Type ltType = null;

            lcTextoFinal = tcExpresionAnalizar;
            lnCont = 0;
            foreach (string item in lcCampos)
            {
                lcCampoFiltro = "";
                ltType = null;

                foreach (DataGridViewColumn loCol in this.Columns)
                {
                    if (loCol.HeaderText.ToLower().Trim() == item.ToLower().Trim())
                    {
                        lcCampoFiltro = loCol.Name;
                        ltType = ltResultados.Columns[lcCampoFiltro].DataType;
                        break;
                    }
                }
                if (!string.IsNullOrWhiteSpace(lcCampoFiltro))
                {
                    lcTextoFinal = lcTextoFinal.Replace(item, lcCampoFiltro);

                    // Recording the type turns on the matching fallback in _AnalyzeExpresion.
                    if (!_AnalyzeDataTypeException.Contains(ltType))
                    {
                        _AnalyzeDataTypeException.Add(ltType);
                    }

                    //Actualmente adaptada sólo a los casos decimal e integer
                    if (ltType != null)
                    {
                        if (ltType == typeof(Decimal) || ltType == typeof(Int32))
                        {
                            // The n-th text segment belongs to the n-th field: dots are removed
                            // and commas become decimal points, and that segment is replaced
                            // wherever it occurs.
                            lcTextoFiltro = lcText[lnCont];
                            lcTextoFinal = lcTextoFinal.Replace(lcTextoFiltro, lcTextoFiltro.Replace(".", "").Replace(",", "."));
                        }
                    }
                }

                lnCont++;
            }

            return lcTextoFinal;

        }

        /// <summary>
        /// Shows or hides the first column whose header text matches exactly; returns false when
        /// none matches.
        /// </summary>
        public bool _ShowHideCol(string tcColumna, bool tlVisible)
        {
            for (int lnIndex = 0; lnIndex < this.Columns.Count; lnIndex++)
            {
                if (this.Columns[lnIndex].HeaderText.ToString() == tcColumna)
                {
                    this.Columns[lnIndex].Visible = tlVisible;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Set by the analysis methods when they fail, for the caller to show.
        /// </summary>
        public string _Error_Message { get; set; }

        /// <summary>
        /// Filled by _Analizar_Adaptar_Expresion and read by _AnalyzeExpresion.
        /// </summary>
        private List<Type> _AnalyzeDataTypeException = new List<Type>();
        private bool _lAnalizarCorrecto = true;
        /// <summary>
        /// Makes analysis work on _ResultadoOriginal and keep existing colours on rows that do not
        /// match.
        /// </summary>
        public bool _ResetAnalizeStylesLoading = false;
        public bool _ResetAnalizeStyles = true;

        /// <summary>
        /// Parses conditions of the form "column operator value", joined by and or or, and rebuilds
        /// them as a DataTable.Select filter with the real column names, string values in quotes,
        /// and TRIM around string columns.
        /// </summary>
        public class ewExpression
        {
            private DataTable _dtDatatableOrigen = new DataTable();
            /// <summary>
            /// Keys are lower-case column names; the values are the real names and types.
            /// </summary>
            private Dictionary<string, Type> _dicTiposCampo = new Dictionary<string, Type>();
            private Dictionary<string, string> _dicNombreColumnas = new Dictionary<string, string>();
            private Dictionary<string, string> _dicAliasCampos = new Dictionary<string, string>();
            private List<ewExpresionItem> _Expresiones = new List<ewExpresionItem>();

            public ewExpression()
            {

            }

            #region PROCESAR EXPRESION
            /// <summary>
            /// Retorna "True" en el caso que detecte qué los campos en la expresión son correctos y la expresión tratable con la única opción posible de version
            /// en este caso una expresion filtrable con fields normal, es decir, queda en exclusiva dejar que el láser haga la conversión en los casos en los que no se puede.
            /// Es decir, antes del NET 3.5 no hacíamos nada y siempre había una opción de que no funcionase caso críticos = VER (boolean), y en los casos en los que se
            /// compara integer con string nunca entraba al no saber si eran campos o textos, una contradicción parcial que se ha cerrado con esta función p
            /// </summary>
            /// <param name="tcExpresion"></param>
            /// <returns></returns>
            private bool TratarExpresion(string tcExpresion)
            {

                //Cortamos los blancos por delante puesto que en caso que hubiera un blanco llegaría un campo con blanco por delante y nunca se considerarían cabeceras 
                //de filtrado
                tcExpresion = tcExpresion.TrimStart();

                ewExpresionItem loItem = new ewExpresionItem();
                //Transformamos la expresión en un array de posibles condiciones
                int lnStart = 0;
                // Splitting on single spaces keeps empty entries for repeated spaces;
                // _MoveToNextValidIndex skips them.
                string[] tcExp = tcExpresion.Split(new string[] { " " }, StringSplitOptions.None);

                //Una expresión completao es: 
                //Campo, operación, parámetro, operador
                //.....0          1           2           3
                if (tcExp.Where(loEle => loEle != string.Empty).Count() > 2)
                {
                    // Only real column names are accepted here: brackets are removed, accents
                    // stripped and the text lowered, so a caption in brackets does not match.
                    string tcKey = FUNCTIONS._Quitar_Acentos(tcExp[lnStart].Replace("[", "").Replace("]", "").Trim()).ToLower();

                    if (_dicNombreColumnas.Keys.Contains(tcKey))
                    {
                        //Si es una columna válida, procesamos...
                        loItem._Campo = _dicNombreColumnas[tcKey];
                        loItem._DataType = _dicTiposCampo[tcKey];
                        lnStart++;
                    }
                    else
                    {
                        return false;
                    }

                    if (!_MoveToNextValidIndex(ref tcExp, ref lnStart)) { return false; }

                    //Si la primera palabra es correcta, miramos el operador relacional
                    string tcOperador = tcExp[lnStart].ToLower().Trim();
                    // The regex only screens the token; the switch accepts just the exact
                    // operators, so something like "=>" passes the regex and then fails.
                    Regex loRegex = new Regex(@"<|>|<>|=|<=|>=|like");
                    if (loRegex.IsMatch(tcOperador))
                    {
                        bool tlNohAlSwitch = false;
                        switch (tcOperador)
                        {
                            case "<":
                                loItem._Condicion = _eCondicion.Menor;
                                break;
                            case ">":
                                loItem._Condicion = _eCondicion.Mayor;
                                break;
                            case "<=":
                                loItem._Condicion = _eCondicion.Menor_o_igual;
                                break;
                            case ">=":
                                loItem._Condicion = _eCondicion.Mayor_o_igual;
                                break;
                            case "=":
                                loItem._Condicion = _eCondicion.Igual;
                                break;
                            case "<>":
                                loItem._Condicion = _eCondicion.Distinto;
                                break;
                            case "like":
                                loItem._Condicion = _eCondicion.Like;
                                break;
                            default:
                                tlNohAlSwitch = true;
                                break;
                        }

                        if (tlNohAlSwitch)
                        {
                            return false;
                        }

                        lnStart++;
                    }
                    else
                    {
                        //En cualquier otro caso la expresión ya está equivocada
                        return false;
                    }

                    if (!_MoveToNextValidIndex(ref tcExp, ref lnStart)) { return false; }

                    // When the value is the last token, a string value without a quote is quoted,
                    // e.g. abierto becomes 'abierto'.
                    if (tcExp.Count() == lnStart + 1)
                    {
                        //Si es la última posición en la expresión y es correcta...añadimos y salimos
                        //...A partir de aquí controlamos los parámetros
                        //-------------------------------------------------------
                        if (loItem._DataType == typeof(string))
                        {
                            if (tcExp[lnStart].Contains('\''))
                            {
                                loItem._Valor = tcExp[lnStart];
                            }
                            else
                            {
                                loItem._Valor = "'" + tcExp[lnStart] + "'";
                            }
                        }
                        else
                        {
                            loItem._Valor = tcExp[lnStart].Trim();
                        }
                        this._Expresiones.Add(loItem);
                    }
                    else
                    {
                        //Si no estamos al final la expresión tiene que ser tratable
                        if (loItem._DataType == typeof(string))
                        {
                            string lcChekStringIsRightExpression = tcExp[lnStart];
                            // A quoted string may span tokens: "'San" is joined with the next
                            // tokens until the text holds two quotes, e.g. "'San Juan'".
                            if (lcChekStringIsRightExpression.Contains('\'') && lcChekStringIsRightExpression.StartsWith("'"))
                            {
                                int lnComillas = lcChekStringIsRightExpression.Split(new string[] { "'" }, StringSplitOptions.None).Count() - 1;
                                //Las comillas pueden estar en la misma cadena o repartidas
                                if (lnComillas == 2)
                                {
                                    //Caso un solo valor
                                    loItem._Valor = tcExp[lnStart];
                                    lnStart++;
                                }
                                else if (lnComillas == 1)
                                {
                                    //...El string no está completo...
                                    string lcNuevoSring = tcExp[lnStart];
                                    for (int lnIndex = lnStart + 1; lnIndex < tcExp.Count(); lnIndex++)
                                    {
                                        lcNuevoSring += " ";
                                        lcNuevoSring += tcExp[lnIndex];
                                        if (lcNuevoSring.Split(new string[] { "'" }, StringSplitOptions.None).Count() == 3)
                                        {
                                            loItem._Valor = lcNuevoSring;
                                            lnStart = lnIndex;
                                            lnStart++;
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    //En cualquier otro caso no se puede tratar...
                                    return false;
                                }


                            }
                            else
                            {
                                //En caso de no ser un string estaría fuera de lugar, y se demostraría que la expresión tampoco estñà bien
                                //si no tenía comillas debería valer un blanco o más cosas...
                                return false;
                            }
                        }
                        else
                        {
                            loItem._Valor = tcExp[lnStart].Trim();
                            lnStart++;
                        }

                        if (tcExp.Count() == lnStart)
                        {
                            this._Expresiones.Add(loItem);
                        }
                        else
                        {
                            // A connector token containing "and" gives AND, else one containing
                            // "or" gives OR; the rest of the condition is parsed recursively and
                            // added to the same item list.
                            if (_MoveToNextValidIndex(ref tcExp, ref lnStart) && lnStart < tcExp.Count())
                            {
                                //...Evaluamos el separador
                                if (tcExp[lnStart].Trim().ToLower().Contains("and"))
                                {
                                    loItem._OperadorConjunto = _eOperacion.AND;
                                }
                                else if (tcExp[lnStart].Trim().ToLower().Contains("or"))
                                {
                                    loItem._OperadorConjunto = _eOperacion.OR;
                                }
                                else
                                {
                                    loItem._OperadorConjunto = _eOperacion.None;
                                }

                                //Añadimos este elemento a la expresión
                                this._Expresiones.Add(loItem);

                                //Construimos una cadena con la parte que falta por leer
                                string tcChangedExp = "";
                                for (int lnNew = lnStart + 1; lnNew < tcExp.Count(); lnNew++)
                                {
                                    tcChangedExp += tcExp[lnNew];
                                    if (lnNew != tcExp.Count() - 1)
                                    {
                                        tcChangedExp += " ";
                                    }
                                }
                                //Se llama a la función recursiva
                                this.TratarExpresion(tcChangedExp);
                            }
                        }
                    }
                }
                else
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Función muy básico que te devuelve el índice válido siguiente movido a partir de uno dado, util para tratar expresiones
            /// </summary>
            /// <param name="taArray"></param>
            private bool _MoveToNextValidIndex(ref string[] taArray, ref int tnStartIndex)
            {
                // Moves the index to the next non-empty token; when only empty tokens are left it
                // returns false and leaves the index unchanged.
                for (var lnIndex = tnStartIndex; lnIndex < taArray.Count(); lnIndex++)
                {
                    if (taArray[lnIndex] != string.Empty)
                    {
                        tnStartIndex = lnIndex;
                        return true;
                    }
                }
                return false;
            }

            #endregion

            /// <summary>
            /// Fills the lookup dictionaries from the table, parses the condition and joins the
            /// items' text. On failure, or when the table is empty, it returns false and hands back
            /// the original text. Column names that differ only in case, or two captions that
            /// differ only in accents, make Add throw.
            /// </summary>
            public bool _GenerarExpresion(DataTable tdtDatos, string tcExpresionOriginal, out string tcExpresionResultante)
            {

                bool tlRetorno = false;
                string tcExpresion = "";
                if (tdtDatos != null && tdtDatos.Rows.Count > 0)
                {
                    foreach (DataColumn item in tdtDatos.Columns)
                    {
                        //El key va en letra minuscular porque le aplicaremos toLower!!!!
                        this._dicNombreColumnas.Add(item.ColumnName.ToLower(), item.ColumnName);
                        this._dicTiposCampo.Add(item.ColumnName.ToLower(), item.DataType);

                        // An alias is stored only when the caption, without accents and in lower
                        // case, differs from the column name.
                        if (FUNCTIONS._Quitar_Acentos(item.Caption).ToLower() != item.ColumnName.ToLower())
                        {
                            this._dicAliasCampos.Add(FUNCTIONS._Quitar_Acentos(item.Caption).ToLower(), item.ColumnName);
                        }
                    }

                    tlRetorno = TratarExpresion(tcExpresionOriginal);

                    if (tlRetorno)
                    {
                        foreach (ewExpresionItem item in _Expresiones)
                        {
                            tcExpresion += item._ToString();
                        }

                        tcExpresionResultante = tcExpresion;
                    }
                    else
                    {
                        tcExpresionResultante = tcExpresionOriginal;
                    }
                }
                else
                {
                    tcExpresionResultante = tcExpresionOriginal;
                }
                return tlRetorno;
            }

            protected enum _eCondicion
            {
                Mayor,
                Menor,
                Mayor_o_igual,
                Menor_o_igual,
                Igual,
                Distinto,
                Like
            }

            protected enum _eOperacion
            {
                None,
                AND,
                OR
            }
            private class ewExpresionItem
            {
                public ewExpresionItem()
                {
                }
                public string _Campo;
                public _eCondicion _Condicion;
                public string _Valor;
                public _eOperacion _OperadorConjunto;
                public Type _DataType;
                /// <summary>
                /// String columns are wrapped in TRIM unless the condition is = or &lt;&gt; and the
                /// value starts or ends with a space, so padded values compare exactly. Example: "=
                /// ' x'" keeps [Estado] untrimmed.
                /// </summary>
                public string _ToString()
                {

                    string tcText = "";

                    if (this._DataType == typeof(string))
                    {
                        if ((this._Condicion == _eCondicion.Igual) || this._Condicion == _eCondicion.Distinto)
                        {
                            if ((this._Valor.Replace("'", "").StartsWith(" ") || this._Valor.Replace("'", "").EndsWith(" ")))
                            {
                                tcText = "[" + this._Campo + "]";
                            }
                            else
                            {
                                tcText = "TRIM([" + this._Campo + "])";
                            }
                        }
                        else
                        {
                            tcText = "TRIM([" + this._Campo + "])";
                        }

                    }
                    else
                    {
                        // Other types use the bracketed name followed by a space, so "[Importe]  >
                        // 100" has two spaces, which Select accepts.
                        tcText = "[" + this._Campo + "] ";
                    }

                    switch (this._Condicion)
                    {
                        case _eCondicion.Mayor:
                            tcText += " > ";
                            break;
                        case _eCondicion.Menor:
                            tcText += " < ";
                            break;
                        case _eCondicion.Mayor_o_igual:
                            tcText += " >= ";
                            break;
                        case _eCondicion.Menor_o_igual:
                            tcText += " <= ";
                            break;
                        case _eCondicion.Igual:
                            tcText += " = ";
                            break;
                        case _eCondicion.Distinto:
                            tcText += " <> ";
                            break;
                        case _eCondicion.Like:
                            tcText += " like ";
                            break;
                        default:
                            break;
                    }

                    tcText += this._Valor;

                    // The connector goes after the item, so the last item ends the text without
                    // one.
                    switch (this._OperadorConjunto)
                    {
                        case _eOperacion.AND:
                            tcText += " AND ";
                            break;
                        case _eOperacion.OR:
                            tcText += " OR ";
                            break;
                        default:
                            break;
                    }

                    return tcText;
                }

            }

        }

        private string texteBuscat = "";

        /// <summary>
        /// During construction the control normally has no parent yet, so these lookups usually
        /// find nothing and the _Listado setter repeats them.
        /// </summary>
        public gridViewList()
        {
            Form loForm = this.FindForm();
            if (loForm != null)
            {
                _oFormResult = loForm;
            }

            if (this.Parent != null)
            {
                Control loPanel = TopLevelControl.__FindControlRecursive("ewpanelBotonera");
                if ((loPanel != null))
                {
                    _oControlContenedor = loPanel;
                }
            }

            // Column header text stays on one line.
            ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.False;
        }

        //Objetos que guardan la cache de las ultimas operaciones para no repetirlo ni volver a buscar las expresiones
        private EvaluadorCeldas _EvaluadorCeldasBusquedas = new EvaluadorVacio();
        /// <summary>
        /// Each slot holds one evaluator; EvaluadorVacio marks an idle slot. The slots are replaced
        /// rather than changed, apart from the search settings updated in place.
        /// </summary>
        private EvaluadorCeldas _EvaluadorCeldasFondo = new EvaluadorVacio();
        private EvaluadorCeldas _EvaluadorCeldasLetra = new EvaluadorVacio();

        /// <summary>
        /// Conditions added with tlNegocio gather here and apply together with the slots above.
        /// </summary>
        private List<EvaluadorCeldas> _EvaluadorCeldasNegocio = new List<EvaluadorCeldas>();

        #region EVENTOS

        /// <summary>
        /// A _ToggleChecks handler returns true when it has handled a header click on a check
        /// column itself.
        /// </summary>
        public delegate bool _ToggleChecksEvent(int tnColumnIndex);

        public delegate void _AfterColumnReorderEvent();

        public delegate void _AfterColumnRepositionEvent();
        public event _AfterColumnRepositionEvent _AfterColumnReposition;
        public event _ToggleChecksEvent _ToggleChecks;
        public event _AfterColumnReorderEvent _AfterColumnReorder;

        /// <summary>
        /// Clear empties the listing's shared tables themselves, so any other holder of the same
        /// listing sees them empty. Handlers are then detached; detaching one that was never
        /// attached has no effect.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposed) return;
            if (disposing)
            {
                //Eliminación de los eventos realizados internamente... si (por algún motivo) se pulsa más de 1 vez en el Generar del FormGrafica habrá múltiples instancias 
                
                if(_oListado != null)
                {
                    if (_oListado._Resultados != null)
                    {
                        _oListado._Resultados.Clear();
                        _oListado._Resultados = null;
                    }
                    if (_oListado._ResultadoOriginal != null)
                    {
                        _oListado._ResultadoOriginal.Clear();
                        _oListado._ResultadoOriginal = null;
                    }
                    _oListado = null;
                }

                this.ColumnHeaderMouseClick -= new DataGridViewCellMouseEventHandler(gridViewList1_ColumnHeaderMouseClick);
                this.CellPainting -= new DataGridViewCellPaintingEventHandler(gridViewList_CellPainting);
                this.CellFormatting -= new DataGridViewCellFormattingEventHandler(gridViewList_CellFormatting);
                this.MouseUp -= new MouseEventHandler(gridViewList_MouseUp);
                this.CellDoubleClick -= new DataGridViewCellEventHandler(Evento_Navigate_CellDoubleClick);
                this.CellMouseClick -= new DataGridViewCellMouseEventHandler(Evento_CheckSel_CellMouseClick);
                this.CellDoubleClick -= new DataGridViewCellEventHandler(Evento_Navigate_CellDoubleClick);

            
            }
            disposed = true;
            base.Dispose(disposing);
        }

        #endregion eventos
    }


}
