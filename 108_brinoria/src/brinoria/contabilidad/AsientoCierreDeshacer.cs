/*
 * Undoes a company's year-end regularization and closing entries. _Load reads the ASIENTOS lines
 * whose TIPO or TIPO_MOV matches a definition in the two lists. It collapses them into one RowAsi
 * per entry number and sorts them by each definition's order. The caller marks rows through _Sel
 * and then calls _Delete. _Delete reopens the closed months, hands the selected ASI codes to
 * EliminarAsientos, runs follow-up steps for each entry reported as deleted, and gives the
 * previously closed months back to be closed again. Registered addons run before and after both
 * loading and deleting, and a before-delete addon returning false cancels the deletion.
 */
using brinoria.cliente;
using brinoria.contabilidad.Procesos;
using brinoria.db;
using brinoria.docscompra;
using brinoria.functions;
using brinoria.functions.Clases.DiccionariosLoader;
using brinoria.global;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace brinoria.contabilidad
{
    public class AsientoCierreDeshacer : IAsientoCierreDeshacer, IAddons
    {
        #region Propiedades
        /// <summary>
        /// Stays null until _ProgressBar is read or set. _Delete attaches a gauge only when this
        /// field is non-null, so touching the property first is what turns progress reporting on.
        /// </summary>
        private formul.Classes.ProcessBar _oProcessBar;
        public formul.Classes.ProcessBar _ProgressBar
        {
            get
            {
                if (_oProcessBar == null)
                {
                    _oProcessBar = new formul.Classes.ProcessBar(false, "");
                }
                return _oProcessBar;
            }
            set { _oProcessBar = value; }
        }
        private List<IDefinicionTipoAsientoDeshacer> _oTiposAEliminar = new List<IDefinicionTipoAsientoDeshacer>();
        public List<IDefinicionTipoAsientoDeshacer> _TiposAEliminar
        {
            get
            {
                // The list is filled the first time the getter finds it empty. Code that reads the
                // backing field directly only sees these entries after some earlier read of this
                // property.
                if (_oTiposAEliminar.Count == 0)
                {
                    _oTiposAEliminar.Add(new DefinicionTipoAsientoDeshacer(eTipoMovimientoAsiento.RegularizacionExistencias, 10));
                    _oTiposAEliminar.Add(new DefinicionTipoAsientoDeshacer(eTipoMovimientoAsiento.CierreGrupos8y9, "Asiento de cierre(grupos 8 y 9)", 20));
                    _oTiposAEliminar.Add(new DefinicionTipoAsientoDeshacer(eTipoMovimientoAsiento.RegularizacionProrrataIVA, "Asiento de regularización prorrata (bienes)", 30));
                    _oTiposAEliminar.Add(new DefinicionTipoAsientoDeshacer(eTipoMovimientoAsiento.RegularizacionProrrataIGIC, "Asiento de regularización prorrata (bienes)", 40));
                    _oTiposAEliminar.Add(new DefinicionTipoAsientoDeshacer(eTipoMovimientoAsiento.Regularizacion, "Asiento de regularización (grupos 6 y 7)", 70));
                    _oTiposAEliminar.Add(new DefinicionTipoAsientoDeshacer(eTipoMovimientoAsiento.Cierre, 80));
                }
                return _oTiposAEliminar;
            }
        }
        /// <summary>
        /// Null until _Delete has run EliminarAsientos; after that it holds that process's
        /// per-entry results, which _OperacionesAdicionales filters on Resultado.
        /// </summary>
        private List<ResultadoOperacionEliminacionAsientos> _oResultadoOperacion;
        public List<ResultadoOperacionEliminacionAsientos> _ResultadoOperacion
        {
            get { return _oResultadoOperacion; }
        }
        private List<RowAsi> _oAsientos = new List<RowAsi>();
        public List<RowAsi> _Asientos
        {
            get { return _oAsientos; }
        }
        private List<IDefinicionTipoMovAsientoDeshacer> _oTiposMovAEliminar = new List<IDefinicionTipoMovAsientoDeshacer>();
        public List<IDefinicionTipoMovAsientoDeshacer> _TiposMovAEliminar
        {
            get
            {
                // _GetDefinicionDeshacer consults these movement-type definitions, matched against
                // TIPO_MOV, only when an entry's TIPO is not positive.
                if (_oTiposMovAEliminar.Count == 0)
                {
                    _oTiposMovAEliminar.Add(new DefinicionTipoMovAsientoDeshacer(AsientoTipoMov.LiquidacionBienesIva, "Asiento de regularización prorrata (bienes de inversión)", 50));
                    _oTiposMovAEliminar.Add(new DefinicionTipoMovAsientoDeshacer(AsientoTipoMov.LiquidacionBienesIgic, "Asiento de regularización prorrata (bienes de inversión)", 60));
                    _oTiposMovAEliminar.Add(new DefinicionTipoMovAsientoDeshacer(AsientoTipoMov.DiferenciasCambioCierrePago, "Asiento por diferencias de cambio en cierre", 61));
                    _oTiposMovAEliminar.Add(new DefinicionTipoMovAsientoDeshacer(AsientoTipoMov.DiferenciasCambioCierreCobro, "Asiento por diferencias de cambio en cierre", 62));
                    _oTiposMovAEliminar.Add(new DefinicionTipoMovAsientoDeshacer(AsientoTipoMov.DiferenciasCambioBancoCajaCierre, "Asiento por diferencias de cambio en cierre", 63));
                }
                return _oTiposMovAEliminar;
            }
        }

        /// <summary>
        /// Each value is cast to ewbase._ExtensionDeshacerCierre whenever a hook runs, so a value
        /// of another type throws inside the hook loop and is reported through a message box.
        /// </summary>
        public Dictionary<string, object> _Addons { get; } = new Dictionary<string, object>();
        #endregion

        public AsientoCierreDeshacer()
        {
            _Addons_Cargar();
        }

        #region Métodos
        /// <summary>
        /// Rebuilds _Asientos from the database. The addon results are not checked here, and the
        /// method always returns true. When no line matches, _Asientos stays as the cleared list.
        /// </summary>
        public bool _Load()
        {
            string lcSql;
            DataTable loCargaAsientos = new DataTable();

            _oAsientos.Clear();

            _Addons_Load(TipoExecute.Before);

            // Reading both properties here fills the lazy definition lists, which
            // _GetDefinicionDeshacer reads through the fields further down.
            lcSql = _GetFilterSql();
            // The query returns every line of the matching entries for the current company,
            // ordered by entry number.
            DB.SQLExec(string.Format("SELECT NUMERO, FECHA, ASI, TIPO, TIPO_MOV FROM {0} WHERE EMPRESA = {1} {2} ORDER BY NUMERO ", DB.SQLDatabase("GESTION", "ASIENTOS"), DB.SQLString(EW_GLOBAL._Empresa._Codigo), lcSql), ref loCargaAsientos);

            if (loCargaAsientos.Rows.Count > 0)
            {
                // ASIENTOS holds one row per line, so lines are grouped by NUMERO, and date, TIPO,
                // ASI and the undo definition come from the first line of each group. The second
                // orderby sorts by the definition's _Orden. LINQ to Objects ordering is stable, so
                // entries that share an _Orden keep ascending number order.
                _oAsientos = (from DataRow loAsiento in loCargaAsientos.AsEnumerable()
                              group loAsiento by new
                              {
                                  Numero = Convert.ToInt32(loAsiento["NUMERO"])
                              } into g
                              orderby g.Key.Numero
                              select new RowAsi
                              {
                                  // Nothing starts selected; the caller sets _Sel on the rows that
                                  // should be deleted.
                                  _Sel = false,
                                  _Numero = g.Key.Numero,
                                  _Fecha = Convert.ToDateTime(g.First()["FECHA"]).ToShortDateString(),
                                  _Tipo = Convert.ToInt32(g.First()["TIPO"]),
                                  _Asi = Convert.ToString(g.First()["ASI"]),
                                  _DefinicionDeshacer = _GetDefinicionDeshacer(Convert.ToInt32(g.First()["TIPO"]), Convert.ToInt32(g.First()["TIPO_MOV"]))
                              } into f
                              orderby f._DefinicionDeshacer._Orden
                              select f).ToList();
            }

            _Addons_Load(TipoExecute.After);

            return true;
        }
        /// <summary>
        /// A positive TIPO is looked up in the entry-type list and anything else in the
        /// movement-type list, by _Codigo. Returns null when the chosen list has no matching code.
        /// </summary>
        private IDefinicionDeshacer _GetDefinicionDeshacer(int tnTipo, int tnTipoMov)
        {
            if (tnTipo > 0)
            {
                return _oTiposAEliminar.Where(loTipo => loTipo._Codigo == tnTipo).FirstOrDefault();
            }
            else
            {
                return _oTiposMovAEliminar.Where(loTipo => loTipo._Codigo == tnTipoMov).FirstOrDefault();
            }
        }
        /// <summary>
        /// Builds one clause per definition across both lists, joined with OR, giving a string
        /// shaped like AND (TIPO = a OR ... OR TIPO_MOV = b) that _Load appends after the EMPRESA
        /// filter. Aggregate throws on an empty sequence, but going through the properties
        /// guarantees both lists are populated.
        /// </summary>
        private string _GetFilterSql()
        {
            List<string> loFiltro = new List<string>();

            _TiposAEliminar.ForEach(f => loFiltro.Add($"TIPO = {f._Codigo}"));
            _TiposMovAEliminar.ForEach(f => loFiltro.Add($"TIPO_MOV = {f._Codigo}"));

            string lcfiltroe = loFiltro.Aggregate((a, b) => a + " OR " + b);
            // With six entry-type and five movement-type definitions the joined filter is never
            // empty, so the AND prefix is always added.
            if (!String.IsNullOrEmpty(lcfiltroe))
            {
                lcfiltroe = $"AND ({lcfiltroe})";
            }

            return lcfiltroe;
        }


        /// <summary>
        /// Returns false only when a before-delete addon returns false. Otherwise it returns true
        /// even if EliminarAsientos reports failures for some entries; those are found in
        /// _ResultadoOperacion. An exception from the deletion or the follow-up steps propagates
        /// once the months are closed again, and the after-delete addons are then skipped.
        /// </summary>
        public bool _Delete()
        {
            bool lbResult = false;
            List<string> loIdMesesCerrados = null;

            if (_Addons_Delete(TipoExecute.Before))
            {
                // The months closed before the run are captured before opening everything, so the
                // finally block can hand that same list back to Cerrar.
                loIdMesesCerrados = MesesCerrados.ObtenerMesesCerrados();
                MesesCerrados.AbrirTodos();
                try
                {
                // La lista de _oAsientos debe de ir ordenada para hacer el proceso poco a poco
                // El orden será: (prefijo)regularizaciones, (prefijo)cierre
                // Tenemos que recorrerlos de forma inversa para evitar problemas con restricciones en BBDD
                EliminarAsientos _EliminarAsientos = new EliminarAsientos();
                // Only selected rows are sent, sorted by entry number descending. The _Orden sort
                // applied in _Load plays no part in the deletion order.
                List<string> lcAsis = _Asientos.Where(f => f._Sel == true).OrderByDescending(f => f._Numero).Select(f => f._Asi).ToList();

                _EliminarAsientos._MostrarAviso = false;

                if (_oProcessBar != null)
                {
                    _EliminarAsientos.Subscribe(_oProcessBar);
                    _oProcessBar._SleepTime = 250;
                    _oProcessBar._Title = "Eliminando asientos de regularización y cierre";
                    // The gauge runs from 0 to the number of selected entries, e.g. 0 to 3 when
                    // three rows are marked.
                    _oProcessBar.InitGauge(0, lcAsis.Count, _oProcessBar._Title);
                }

                _EliminarAsientos._Asis = lcAsis;
                _EliminarAsientos._Execute_Process();
                _oResultadoOperacion = _EliminarAsientos._ResultadoOperacion;

                // Runs inside the try, after the whole deletion process, so the follow-up updates
                // also happen while all months are open.
                _OperacionesAdicionales();
                }
                finally
                {
                    // The months are closed again whether the steps above return normally or
                    // raise an exception.
                    MesesCerrados.Cerrar(loIdMesesCerrados);
                }

                _Addons_Delete(TipoExecute.After);

                lbResult = true;
            }

            return lbResult;
        }
        /// <summary>
        /// For each result whose Resultado is true, applies the follow-up step to every loaded row
        /// with the same ASI; entries whose deletion failed get no follow-up.
        /// </summary>
        private void _OperacionesAdicionales()
        {
            if (_oResultadoOperacion != null)
            {
                foreach (ResultadoOperacionEliminacionAsientos loResultado in _oResultadoOperacion.Where(f => f.Resultado).ToList())
                {
                    _Asientos.Where(loAsiento => loAsiento._Asi == loResultado.Asi).ToList().ForEach(a => _OperacionAdicional(a));
                }
            }
        }
        /// <summary>
        /// Chooses the follow-up by the entry's TIPO, and any TIPO other than 2, 3, 6 or 7 gets
        /// none. When several type 2 or 3 entries are deleted, the later calls find PREVI_CIERRE
        /// already emptied by the first and change nothing.
        /// </summary>
        private void _OperacionAdicional(RowAsi toRowAsi)
        {
            Decimal lnProrrata;
            DataTable loTablaDatos;

            switch (toRowAsi._Tipo)
            {
                #region Cierre Debe y Cierre Deposito
                case 2:
                case 3:
                    _DeshacerDiferenciasCambioCierre();
                    break;

                #endregion

                #region Cierre año
                case 6:
                case 7:
                    /// Elimina impuestos sobre inversiones
                    DB.SQLExec(string.Format("DELETE FROM {0} WHERE EMPRESA = {1} AND EJERCICIO = {2} AND REGULA = 1 ", DB.SQLDatabase("COMUNES", "HISTPRTPRC"), DB.SQLString(EW_GLOBAL._Empresa._Codigo), DB.SQLString(DB.Ejercicio_EW)));

                    // After the current year's REGULA = 1 rows are deleted, the newest remaining
                    // row for this or an earlier year, ordered by fecha and then hora, supplies
                    // the percentage. With no row left, the company's prtprc is set to 0.
                    loTablaDatos = new DataTable();
                    DB.SQLExec(string.Format("SELECT prcprorrat FROM {0} WHERE EMPRESA = {1} AND EJERCICIO <= {2} ORDER BY fecha desc, hora desc ", DB.SQLDatabase("COMUNES", "HISTPRTPRC"), DB.SQLString(EW_GLOBAL._Empresa._Codigo), DB.SQLString(DB.Ejercicio_EW)), ref loTablaDatos);
                    lnProrrata = (loTablaDatos.Rows.Count > 0) ? Convert.ToDecimal(loTablaDatos.Rows[0]["prcprorrat"]) : Convert.ToDecimal(0);

                    /// Establece prorrata en empresa del ejercicio actual
                    DB.SQLExec(string.Format("UPDATE {0} SET prtprc = {1} WHERE CODIGO = {2} ", DB.SQLDatabase("GESTION", "EMPRESA"), DB.SQLString(lnProrrata), DB.SQLString(EW_GLOBAL._Empresa._Codigo)));

                    // Runs after the EMPRESA update, so the reloaded dictionaries see the new
                    // prtprc value.
                    DiccionariosLoader.ReCargarDiccionarios();
                    break;
                    #endregion
            }
        }
        /// <summary>
        /// Writes the IMPORTE and CAMBIO stored in PREVI_CIERRE back onto the current company's
        /// collection (TIPO 0) and payment (TIPO 1) forecasts, then empties PREVI_CIERRE for that
        /// company. Rows with any other TIPO are skipped. A forecast that _Load does not find is
        /// not recreated. Always returns true, and being static it can be called without an
        /// instance.
        /// </summary>
        public static bool _DeshacerDiferenciasCambioCierre()
        {
            /*
            ' Campos: EMPRESA, protrecli, tipo, periodo, factura, orden, pendiente, importe, cambio
            ' Los importes y cambios serán los del ejercicio anterior.
            */
            DataTable loTablaPrev = new DataTable();

            DB.SQLExec(string.Format("SELECT * FROM {0} WHERE EMPRESA = {1} ", DB.SQLDatabase("GESTION", "PREVI_CIERRE"), DB.SQLString(EW_GLOBAL._Empresa._Codigo)), ref loTablaPrev);

            foreach (DataRow loFila in loTablaPrev.Rows)
            {
                switch (Convert.ToInt32(loFila["TIPO"]))
                {
                    #region Prevision Cobros
                    case 0:
                        PrevisionCobro loPrevisionCobro = new PrevisionCobro();
                        loPrevisionCobro._Empresa = loFila["EMPRESA"].ToString();
                        loPrevisionCobro._Ejercicio = Convert.ToInt32(loFila["PERIODO"].ToString());
                        loPrevisionCobro._Cliente = loFila["PROVECLIEN"].ToString();
                        // Trailing spaces are trimmed from FACTURA before it is used for the
                        // lookup by _Load.
                        loPrevisionCobro._Factura = Convert.ToString(loFila["FACTURA"]).TrimEnd();
                        loPrevisionCobro._Orden = Convert.ToInt32(loFila["ORDEN"].ToString());
                        loPrevisionCobro._Pendiente = Convert.ToInt32(loFila["PENDIENTE"].ToString());
                        loPrevisionCobro._Load();

                        // Only the exchange rate and amount are overwritten, and only on a record
                        // that _Load found.
                        if (loPrevisionCobro._Existe_Registro())
                        {
                            loPrevisionCobro._Cambio = Convert.ToDecimal(loFila["CAMBIO"].ToString());
                            loPrevisionCobro._Importe = Convert.ToDecimal(loFila["IMPORTE"].ToString());
                            loPrevisionCobro._Save();
                        }
                        break;
                    #endregion
                    #region Prevision Pagos
                    case 1:
                        PrevisionPago loPrevisionPago = new PrevisionPago();
                        loPrevisionPago._Empresa = loFila["EMPRESA"].ToString();
                        loPrevisionPago._Ejercicio = Convert.ToInt32(loFila["PERIODO"].ToString());
                        loPrevisionPago._Proveedor = loFila["PROVECLIEN"].ToString();
                        // For payments the ORDEN column goes into _Numereb.
                        loPrevisionPago._Numereb = Convert.ToInt32(loFila["ORDEN"].ToString());
                        loPrevisionPago._Pendiente = Convert.ToInt32(loFila["PENDIENTE"].ToString());
                        loPrevisionPago._Factura = Convert.ToString(loFila["FACTURA"]).TrimEnd();
                        loPrevisionPago._Load();

                        if (loPrevisionPago._Existe_Registro())
                        {
                            loPrevisionPago._Cambio = Convert.ToDecimal(loFila["CAMBIO"].ToString());
                            loPrevisionPago._Importe = Convert.ToDecimal(loFila["IMPORTE"].ToString());
                            loPrevisionPago._Save();
                        }
                        break;
                        #endregion
                }
            }

            /// Borra todos los datos de la tabla de previsión de cierre
            DB.SQLExec(string.Format("DELETE FROM {0} WHERE EMPRESA = {1}", DB.SQLDatabase("GESTION", "PREVI_CIERRE"), DB.SQLString(EW_GLOBAL._Empresa._Codigo)));

            return true;
        }
        #endregion

        #region Extensiones y Addons
        /// <summary>
        /// Runs once from the constructor, so the addon controller receives this instance before
        /// any _Load or _Delete call can run hooks.
        /// </summary>
        private void _Addons_Cargar()
        {
            CallaBex.S50.Addons.AddonsController.Instance.Commands.CargarExtensionesDeshacerCierre(this);
        }
        /// <summary>
        /// Sets the given phase on each addon and calls its _Load. The first addon returning false
        /// stops the loop and makes the method return false. An exception from one addon is shown
        /// in a message box, and the loop continues with the next one. Returns true when no addons
        /// are registered.
        /// </summary>
        protected internal bool _Addons_Load(TipoExecute teBeforeAfter)
        {
            if (_Addons.Count > 0)
            {
                foreach (var oElemento in _Addons)
                {
                    try
                    {
                        ewbase._ExtensionDeshacerCierre oExtension = (ewbase._ExtensionDeshacerCierre)oElemento.Value;
                        oExtension._eBeforeAfter = teBeforeAfter;

                        if (!oExtension._Load())
                        {
                            return false;
                        }
                    }
                    catch (Exception ex)
                    {
                        _Addons_Messagebox(oElemento.Key, "Load", ex.Message);
                    }
                }
            }

            return true;
        }
        /// <summary>
        /// Same loop as _Addons_Load, but calling each addon's _Delete. In the Before phase a false
        /// result here is what makes _Delete skip the deletion.
        /// </summary>
        protected internal bool _Addons_Delete(TipoExecute teBeforeAfter)
        {
            foreach (var oElemento in _Addons)
            {
                try
                {
                    ewbase._ExtensionDeshacerCierre oExtension = (ewbase._ExtensionDeshacerCierre)oElemento.Value;
                    oExtension._eBeforeAfter = teBeforeAfter;

                    if (!oExtension._Delete())
                    {
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    _Addons_Messagebox(oElemento.Key, "Delete", ex.Message);
                }
            }
            return true;
        }
        /// <summary>
        /// Shows the hook name, the addon key and the exception text, separated by a blank line, in
        /// an OK-only exclamation box.
        /// </summary>
        protected internal void _Addons_Messagebox(string tcAddon, string tcMetodo, string tcMessage)
        {
            FUNCTIONS._MessageBox("Se ha producido la siguiente incidencia en la ejecución del método " + tcMetodo + " del addon " + tcAddon + ": " + Environment.NewLine + Environment.NewLine + tcMessage, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK, true);
        }
        #endregion
    }
}
