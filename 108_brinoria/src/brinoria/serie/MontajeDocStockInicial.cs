/*
 * Manages serial numbers on lines of an initial stock document, kept as rows of GESTION
 * `INICIALSER` keyed by company, warehouse, date, article and real line number. The `IStockExt`
 * entry points receive the document line: they open `frmStockInicialSeries`, resync line units to
 * the count of rows not marked dropped, decide which field edits are allowed, and check whether a
 * line may be deleted. The `_Save_*` and `_Delete(string…)` methods each build a short-lived
 * instance for one serial inside `using` and call the inherited `_Alta_StockInicial` or
 * `_Cancelar_Alta_StockInicial` on it. `ObtenerQueryCompras` builds the matching COMUNES `COMPRAS`
 * update for `_Serie`.
 */
using brinoria.ewbase;
using brinoria.db;
using brinoria.docventatpv;
using brinoria.functions;
using brinoria.interficies;
using brinoria.serie.Forms;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using brinoria.@global;
using velnetor;
using System.Diagnostics;
using static brinoria.serie.MontajeDocStockInicial;
using static brinoria.serie.SerieDocStockInicial;
using System.Windows.Forms;

namespace brinoria.serie
{
    public class MontajeDocStockInicial : Montaje, IStockExt, ILinVenDetOperable
    {
        #region --------------[MEMBERS]-------------

        #endregion
        #region --------------[CONSTRUCTORES]-------------
        public MontajeDocStockInicial()
            : base()
        {
        }

        /// <summary>
        /// Passes the serial code and the optional document line to the `Montaje` base; the line is
        /// later read as `_oDocLin` in `ObtenerQueryCompras`.
        /// </summary>
        public MontajeDocStockInicial(string tcSerie, IDocumentLinea toDocVentaLin = null) : base(tcSerie, toDocVentaLin)
        {
        }
        #endregion
        #region --------------[FUNCIONES]-------------

        #region---------------[INTERFACE IStockExt]

        #region Editar lineas abonos
        public Boolean _Delete(IDocStockLinea toLinea)
        {
            return _Eliminar_Series_StockInicial(toLinea);
        }

        /// <summary>
        /// Binds a `LinVenDetSeriesMontajes` detail to the line, loads it, and returns whatever its
        /// `_Delete` reports.
        /// </summary>
        private bool _Eliminar_Series_StockInicial(IDocStockLinea toLinea)
        {
            LinVenDet<LinVenDetSeriesMontajes> Detalle = new LinVenDet<LinVenDetSeriesMontajes>();
            // `_Lineas` must be assigned before `_Load`, which is the step that reads this line's
            // serials.
            Detalle._Lineas = toLinea; //TP-3564 
            Detalle._Load();
            Boolean slRetorno = Detalle._Delete();
            return slRetorno;
        }
        #endregion
        /// <summary>
        /// Reacts only to the `Unidades` field and returns true only in that case. For any other
        /// field it returns false and leaves `tcMensajeError` untouched.
        /// </summary>
        public bool _Show(IDocStockLinea toLinea, eCampoDocumentLinea teCampo,
                    object toValue, ref string tcMensajeError)
        {
            Boolean oRetorno = false;

            if (teCampo == eCampoDocumentLinea.Unidades)
            {
                LinVenDet<LinVenDetSeries> oDetalle = new LinVenDet<LinVenDetSeries>();
                oDetalle._Lineas = toLinea;
                oDetalle._Load();
                // The second argument is `tlReadOnly`, so the serial dialog opens here in
                // read-only mode.
                this._Show(oDetalle, true, toLinea);
                decimal vnSeriesAlta = _RecuentoSeriesAltaLinea(toLinea);
                // Resyncs the line to the serial count: if the line says 3 units and 2
                // `INICIALSER` rows are not dropped, `_nUnidades` is rewritten silently to 2.
                if (toLinea._Unidades != vnSeriesAlta)
                {
                    Dictionary<string, Object> loCamposLin = new Dictionary<string, object>();
                    ewCampo loNumeroSeries = new ewCampo();
                    // Both old and new values carry the recount, so the field change passed to
                    // `_UpdateSilent` carries no difference between them.
                    loNumeroSeries._OldVal = vnSeriesAlta;
                    loNumeroSeries._NewVal = vnSeriesAlta;
                    loCamposLin.Add("_nUnidades", loNumeroSeries);
                    toLinea._UpdateSilent(loCamposLin);
                }
                // Copies `_Error_Message` as it stands, even when nothing failed.
                tcMensajeError = _Error_Message;
                oRetorno = true;
            }

            return oRetorno;
        }

        /// <summary>
        /// Line updates need no serial work here; it reports success without side effects.
        /// </summary>
        public Boolean _Update(IDocStockLinea toLinea)
        {
            return true;
        }

        #region ---------------[METODOS IStockExt]

        public bool _Se_Puede_Borrar(IDocStockLinea toLinea)
        {
            // Checks the `LinVenDetSeriesMontajes` process list for this line before any database
            // check.
            var slProcesosEnCurso = ProcesosLinVen<LinVenDetSeriesMontajes>._NoHayProcesosEnCurso(toLinea);
            
            if (!slProcesosEnCurso)
            {
                this._Error_Message = "Hay operaciones de series en curso. " + Environment.NewLine +
                        "Debe esperar a que finalicen para proceder al borrado. ";

            }

            // The `&&` short-circuits: while processes are running, the `COMPRAS` date check is
            // not queried.
            return slProcesosEnCurso &&  _Comprobaciones_Borrado_Series_Lineal(toLinea);
        }

        /// <summary>
        /// Returns one row per `INICIALSER` serial of the line, including dropped ones. `UNIDADES`
        /// follows the sign of the line's units and `PESO` is fixed at 0; for example, `_Unidades`
        /// of -2 gives -1 on every row, and 0 gives 1.
        /// </summary>
        public bool _Obtener_Detalle(IDocStockLinea toLinea, ref DataTable tdtResultados)
        {
            var oError = String.Empty;

            var result = DB.SQLExec("SELECT SERIE AS CODIGO, "
                                    + (toLinea._Unidades >= 0 ? "1" : "-1") + " AS UNIDADES, 0 AS PESO FROM "
                                    + DB.SQLDatabase("GESTION", "INICIALSER")
                                    + " WHERE EMPRESA = " + DB.SQLString(toLinea._Empresa)
                                    + " AND ALMACEN  = " + DB.SQLString(toLinea._Almacen)
                                    + " AND FECHA  = " + DB.SQLString(toLinea._Fecha)
                                    + " AND ARTICULO = " + DB.SQLString(toLinea._Articulo)
                                    + " AND LINEA   = " + DB.SQLString(toLinea._LineaReal),
                                ref tdtResultados);

            return result;
        }

        public Boolean _Operacion_Permitida(IDocStockLinea toLinea, eCampoDocumentLinea teCampo, Object toValue, ref string tcMensajeRespuesta)
        {
            //No permitir operaciones en artículo si ya hay uno incluido que trabaja con series
            if (teCampo == eCampoDocumentLinea.Articulo)
            {
                //Si el artículo que queremos poner es distinto al que ya hay, entonces no permitirlo
                //TP-2817, añadido para que el Articulo no se cambie
                if (String.Compare(toLinea._Articulo, (String)toValue) != 0)
                {
                    tcMensajeRespuesta = "No se permite modificar el artículo, trabaja con series. " + Environment.NewLine
                        + "Pruebe a borrar el artículo e introducir uno de nuevo.";
                    return false; ;
                }

                if (toLinea is velnetor.StockINI.ArticuloStockINI)
                {
                    var toLineaArtStockIni = (velnetor.StockINI.ArticuloStockINI)toLinea;
                    // Counts every line of the same stock document whose article, trimmed at the
                    // end, equals the requested value. A single match rejects the edit.
                    int cuantosSonDelMismoArticulo = toLineaArtStockIni._StockINI._Lineas.Count(l => l._Articulo.TrimEnd().Equals((String)toValue));
                    if (cuantosSonDelMismoArticulo > 0)
                    {
                        tcMensajeRespuesta = @"Este artículo que trabaja con series ya está incluido en el documento. ";
                        return false;
                    }
                }
            }

            // Quantity fields are rejected outright for serial articles. Every field not listed in
            // these two checks is allowed.
            if (teCampo == eCampoDocumentLinea.Unidades || teCampo == eCampoDocumentLinea.Peso || teCampo == eCampoDocumentLinea.Cajas)
            {
                tcMensajeRespuesta = "Este artículo trabaja como modelo y no se puede modificar. ";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns false and leaves the passed list as it was.
        /// </summary>
        public bool _ObtenerSeriesPermitidas(ref List<string> tlisSeriesValidas)
        {
            //Se permiten todos los modelos
            return false;
        }
        #endregion

        #region ---------------[METODOS SOBRECARGADOS IStockExt]
        /// <summary>
        /// Validates a serial through `MontajeInfo` in a fixed order: availability, article,
        /// warehouse, then purchase date. The first failing check sets a message naming the serial
        /// and returns false; `toLineaSerie` and `tlAbono` are not read.
        /// </summary>
        public bool _ComprobarValor(LinVenDetSeries toLineaSerie, string tcValor, bool tlAbono, IDocumentLinea toLinea, ref string tcMensaje)
        {
            bool? slConsultar;
            //Instanciamos y cargamos los datos de la serie. En el constructor se hace un select para la serie
            var serie = new MontajeInfo(tcValor);
            slConsultar = serie._Disponible;
            //Hay modelos que no necesitan venir dados de alta, en ese caso no se valida nada más
            if (slConsultar == null)
            {
                return true;
            }
            if (slConsultar == false)
            {
                tcMensaje = "La serie introducida está dada de baja." + Environment.NewLine
                    + " Serie: " + tcValor;

                return false;
            }
            if (serie._ValidarArticulo(toLinea) == false) {
                //TP-3347, mensaje de error para cuando la serie no pertenece al artículo de la línea
                tcMensaje = "La serie introducida no pertenece al artículo de la línea." + Environment.NewLine
                    + " Serie: " + tcValor;

                return false;
            }
            //TP-3224, mensaje de error para cuando la serie no está en el almacén del documento
            if (serie._ValidarAlmacen(toLinea) == false)
            {
                tcMensaje = "La serie introducida no se encuentra en el almacén del documento." + Environment.NewLine
                    + " Serie: " + tcValor;

                return false;
            }
            //TP-3370, mensaje de error para cuando la serie tiene una fecha de alta posterior a la fecha del documento
            if (serie._ValidarFechaCompra(toLinea) == false)
            {
                tcMensaje = "La serie introducida tiene una fecha de alta posterior al documento. " + Environment.NewLine
                    + " Serie: " + tcValor;

                return false;
            }

            return true;
        }

        /// <summary>
        /// Cancels the serial's initial-stock registration only when the sender is a
        /// `LinVenDetSeriesMontajes`. Any other sender, including null, returns true with no
        /// change.
        /// </summary>
        public bool _Delete(string tcSerie, IDocumentLinea toLinea, bool tlAbono, object sender = null)
        {
#region TP-3564    
            Stopwatch chrono = new Stopwatch();
            chrono.Start();
#endregion            
            var slResultado = true;
            MontajeDocStockInicial loMontaje;

            if (sender is LinVenDetSeriesMontajes)
            {
                using (loMontaje = new MontajeDocStockInicial(tcSerie, toLinea))
                {
                    slResultado = loMontaje._Cancelar_Alta_StockInicial();
                }
            }
#region TP-3564
            chrono.Stop();
            // Timing is written to the trace only while a debugger is attached.
            Trace.WriteLineIf(Debugger.IsAttached, "Operacion _Delete de la serie " + tcSerie + " finalizada en "
            + chrono.Elapsed.TotalMilliseconds.ToString() + " milisegundos.");
#endregion
            return slResultado;
        }

        // Written from ILinVenDetOperable: a serial set on the line is registered as initial
        // stock, a changed one swaps the registration and a cleared one cancels it.
        public bool _Save_NullToValue(string tcSerie, IDocumentLinea toLinea, object sender = null)
        {
            using (var loSerie = new MontajeDocStockInicial(tcSerie, toLinea))
            {
                return loSerie._Alta_StockInicial(toLinea);
            }
        }

        /// <summary>
        /// Cancels the old serial and registers the new one, returning true only if both succeed.
        /// The cancel runs first, and the registration runs even when the cancel failed, because
        /// `llRes` is read only after it.
        /// </summary>
        public bool _Save_ValueToValue(ewCampo toSeries, IDocumentLinea toLinea, object sender = null)
        {
            using (var loSerieOld = new MontajeDocStockInicial(Convert.ToString(toSeries._OldVal), toLinea))
            using (var loSerieNueva = new MontajeDocStockInicial(Convert.ToString(toSeries._NewVal), toLinea))
            {
                bool llRes = loSerieOld._Cancelar_Alta_StockInicial();
                return loSerieNueva._Alta_StockInicial(toLinea) && llRes;
            }
        }

        public bool _Save_ValueToNull(string tcSerie, IDocumentLinea toLinea, object sender = null)
        {
            using (var loSerie = new MontajeDocStockInicial(tcSerie, toLinea))
            {
                return loSerie._Cancelar_Alta_StockInicial();
            }
        }

        /// <summary>
        /// Defaults to filtering by the line's real number and to no serial filter.
        /// </summary>
        public bool _ConsultarDatos(IDocumentLinea toLinea, ref DataTable tdtDatos)
        {
            return _ConsultarDatos(toLinea, ref tdtDatos, true, "");
        }

        /// <summary>
        /// Assigns `_Serie` on this instance before the update; the new value stays on the instance
        /// afterwards.
        /// </summary>
        public bool _ActualizarPosicionTabla(string tcSerie, string tcNumero, IDocumentLinea toLinea)
        {
            this._Serie = tcSerie;
            return this._ActualizarPosicionTabla_Inicialser(tcNumero, toLinea);
        }

        #endregion

        #endregion


        /// <summary>
        /// Hides the base `_Show` and opens the dialog without setting read-only. `toPadre` must be
        /// a `LinVenDet&lt;LinVenDetSeries&gt;`, or the cast throws `InvalidCastException`. Returns
        /// true whatever the dialog outcome.
        /// </summary>
        public new bool _Show(object toPadre, IDocumentLinea toLinea)
        {
            frmStockInicialSeries oCheck = new frmStockInicialSeries();
            oCheck._LinVenDetSeries = (LinVenDet<LinVenDetSeries>)toPadre;
            oCheck._ShowDialog();
            return true;
        }

        /// <summary>
        /// Same as the overload above, but passes `tlReadOnly` to the form before showing it.
        /// </summary>
        public bool _Show(object toPadre, bool tlReadOnly, IDocumentLinea toLinea)
        {
            frmStockInicialSeries oCheck = new frmStockInicialSeries();
            oCheck._ReadOnly = tlReadOnly;
            oCheck._LinVenDetSeries = (LinVenDet<LinVenDetSeries>)toPadre;
            oCheck._ShowDialog();
            return true;
        }

        public bool _ConsultarDatos(IDocumentLinea toLinea, ref DataTable tdtDatos, bool tlFiltrarLineas = true, string tcSerie = "")
        {
            var lcError = string.Empty;

            // A null line returns false and leaves the table untouched; the query is never built.
            if (toLinea == null)
            {
                return false;
            }

            var opt = new ConsultaDatosConfigDTO(toLinea, tlFiltrarLineas, tcSerie);

            return ConsultarDatos(opt, ref tdtDatos);
        }
        /// <summary>
        /// Carries the filter values for `ConsultarDatos`. Defaults are empty strings,
        /// `DateTime.MinValue` and line filtering on, so a default instance filters on empty keys
        /// rather than skipping filters.
        /// </summary>
        internal class ConsultaDatosConfigDTO
        {
            public int Linea { get; set; }
            public string Empresa { get; set; } = string.Empty;
            public string Almacen { get; set; } = string.Empty;
            public DateTime Fecha { get; set; } = DateTime.MinValue;
            public string Articulo { get; set; } = string.Empty;
            public string Serie { get; set; } = string.Empty;
            public bool FiltrarLineas { get; set; } = true;
            public ConsultaDatosConfigDTO() { }
            public ConsultaDatosConfigDTO(IDocumentLinea lineaDocumento, bool usarFiltradoDeLinea, string serie) : this()
            {
                Empresa = lineaDocumento._Empresa;
                Almacen = lineaDocumento._Almacen;
                Fecha = lineaDocumento._Fecha;
                Articulo = lineaDocumento._Articulo;
                FiltrarLineas = usarFiltradoDeLinea;
                Linea = lineaDocumento._LineaReal;
                Serie = serie;
            }
        }
        /// <summary>
        /// Lists the line's model rows (`MODELO = 1`) from `INICIALSER`, ordered by `NUMERO`, with
        /// guarantee and cost from COMUNES `MODELO`. The line filter applies only when
        /// `FiltrarLineas` is true. A blank or whitespace `Serie` adds no serial filter.
        /// </summary>
        internal bool ConsultarDatos(ConsultaDatosConfigDTO config, ref DataTable datos)
        {
            var loQuery = string.Empty;


            loQuery = "SELECT INICIALSER.EMPRESA, INICIALSER.ALMACEN, INICIALSER.FECHA, INICIALSER.ARTICULO, "
                    + "INICIALSER.LINEA, INICIALSER.MODELO, INICIALSER.NUMERO, INICIALSER.SERIE, "
                    + "INICIALSER.BAJA, INICIALSER.DEPOSITO, "
                    + "(CASE COALESCE(MODELO.CODIGO, 'noexiste') WHEN 'noexiste' THEN 0  ELSE 1 END) AS EXISTE ,"
                    + "MODELO.MONTAJE AS GARANTIA, MODELO.COSTE " + Environment.NewLine
                    + "FROM " + DB.SQLDatabase("GESTION", "INICIALSER") + " " + Environment.NewLine
                    + "LEFT JOIN " + DB.SQLDatabase("COMUNES", "MODELO") + " MODELO ON inicialser.SERIE = MODELO.CODIGO " + Environment.NewLine
                    + "WHERE INICIALSER.EMPRESA = " + DB.SQLString(config.Empresa)
                    + " AND INICIALSER.ALMACEN  = " + DB.SQLString(config.Almacen)
                    + " AND INICIALSER.FECHA  = " + DB.SQLString(config.Fecha)
                    + " AND INICIALSER.ARTICULO = " + DB.SQLString(config.Articulo)
                    + " AND INICIALSER.MODELO = 1 ";

            if (config.FiltrarLineas)
            {
                loQuery += " AND INICIALSER.LINEA   = " + DB.SQLString(config.Linea);
            }

            if (!string.IsNullOrWhiteSpace(config.Serie))
            {
                loQuery += " AND INICIALSER.SERIE   = " + DB.SQLString(config.Serie);
            }

            loQuery += " ORDER BY INICIALSER.NUMERO ";

            return DB.SQLExec(loQuery, ref datos);
        }



        /// <summary>
        /// Builds an `UPDATE` of the `COMPRAS` row for `_Serie`. `Baja` stamps the document number
        /// and date, the fixed client code, the company and the drop flag. `Alta` clears those
        /// fields and does not touch `USUARIO`. Any other operation leaves the query empty.
        /// </summary>
        protected internal override string ObtenerQueryCompras(eOperacionesCompras teOperacion)
        {
            string loQuery = "";
            string usuario = "";
            string empresa = "";
            string oDocNum = "";
            string cliente = "";
            DateTime oFecha;
            // User stamp joins the application user and machine name, both upper-cased, with the
            // Windows user name as typed. For example, user1 on pc1 gives USER1#PC1#user1.
            usuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")).Trim().ToUpper()
                            + "#" + Environment.MachineName.Trim().ToUpper() + "#"
                            + Environment.UserName.Trim();
            empresa = _oDocLin._Empresa;
            oDocNum = _oDocLin._Numero;


            // A fixed literal written to `CLIENTE` on `Baja`, whatever the document's own party.
            cliente = "ALBAREGU";
            oFecha = _oDocLin._Fecha;
            switch (teOperacion)
            {
                case eOperacionesCompras.Baja:
                    loQuery = "UPDATE " + DB.SQLDatabase("COMUNES", "COMPRAS") + "  SET USUARIO = " + DB.SQLString(usuario)
                            + ", TECNICO = '', ALB_DEPO    = '', FEC_DEPO = " + DB.SQLString(null)
                            + ",ALB_VENTA = " + DB.SQLString(oDocNum) + ",FEC_VENTA = " + DB.SQLString(oFecha)
                            + ",CLIENTE = " + DB.SQLString(cliente) + ",BAJA = " + DB.SQLString("S")
                            + ",FBAJA = " + DB.SQLString(oFecha) + ",CODEMP = " + DB.SQLString(empresa)
                            + ",VENTA = " + DB.SQLString(0)
                            + " WHERE SERIE = " + DB.SQLString(_Serie);
                    break;
                case eOperacionesCompras.Alta:
                    loQuery = "UPDATE " + DB.SQLDatabase("COMUNES", "COMPRAS") + "  SET TECNICO = '', ALB_DEPO    = '', FEC_DEPO = " + DB.SQLString(null)
                            + ",ALB_VENTA = '', FEC_VENTA = " + DB.SQLString(null)
                            + ",CLIENTE = '', MODELO = '', BAJA = '', FBAJA = " + DB.SQLString(null)
                            + ",CODEMP = '', DEVOLUCION = '', VENTA = " + DB.SQLString(0)
                            + " WHERE SERIE = " + DB.SQLString(_Serie);
                    break;
            }
            // The text, including an empty one, is passed through `__ToConcatenableQuery` before
            // returning.
            return ExtensionesSerie.__ToConcatenableQuery(loQuery);
        }

        /// <summary>
        /// Recalcula las unidades de Articulo del documento basándose en el número de INICIALSER
        /// existentes en GESTION. 
        /// </summary>
        public static decimal _RecuentoSeriesAltaLinea(IDocStockLinea toLinea)
        {
            //Obtenemos las unidades de InicialSer
            var dtInfoSer = new DataTable();
            // Counts the line's rows not marked dropped. Grouping by `BAJA` after filtering it
            // leaves at most one row, so `CONTA` is the total: 3 rows with one dropped returns 2.
            // A failed query or no rows returns 0.
            var esValido = DB.SQLExec("SELECT BAJA, COUNT(*) AS CONTA "
                                    + " FROM " + DB.SQLDatabase("GESTION", "INICIALSER")
                                    + " WHERE EMPRESA = " + DB.SQLString(toLinea._Empresa)
                                    + " AND ALMACEN  = " + DB.SQLString(toLinea._Almacen)
                                    + " AND FECHA  = " + DB.SQLString(toLinea._Fecha)
                                    + " AND ARTICULO = " + DB.SQLString(toLinea._Articulo)
                                    + " AND LINEA   = " + DB.SQLString(toLinea._LineaReal)
                                    + " AND BAJA = " + DB.SQLFalse()
                                    + " GROUP BY BAJA ",
                                ref dtInfoSer);

            if (esValido && dtInfoSer.Rows.Count > 0)
            {
                return Convert.ToDecimal(dtInfoSer.Rows[0]["CONTA"]);
            }

            return 0.0M;
        }

        /// <summary>
        /// Checks every line of the document that uses serials and stops at the first failure.
        /// `tcMensaje` is set only for running processes, so a failure from the sale-date check
        /// leaves it unchanged.
        /// </summary>
        public static bool _Comprobaciones_Borrado_Series(StockINI toDocStock, ref string tcMensaje)
        {
            bool retorno = true;
            foreach (StockINI.ArticuloStockINI loDocVentaLin in toDocStock._Lineas)
            {
                if (loDocVentaLin._UsaSeries)
                {
                    var slProcesosEnCurso = ProcesosLinVen<LinVenDetSeries>._NoHayProcesosEnCurso(loDocVentaLin);

                    if (!slProcesosEnCurso)
                    {
                         tcMensaje = "Hay operaciones de series en curso. " + Environment.NewLine +
                            "Debe esperar a que finalicen para proceder al borrado. ";

                    }
                    // The database check is the left operand, so it runs even while processes are
                    // in progress. `&=` keeps `retorno` false once any line fails.
                    retorno &= _Comprobaciones_Borrado_Series_Lineal(loDocVentaLin) && slProcesosEnCurso;
                    if (retorno == false)
                    {
                        break;
                    }
                }
            }
            return retorno;
        }

        /// <summary>
        /// Counts `COMPRAS` rows for the line's serials whose sale or deposit date is on or after
        /// the initial stock date; the line is deletable only when the count is 0. The `WHERE` on
        /// `INICIALSER` columns drops unmatched rows, so the LEFT JOIN acts as an inner join.
        /// </summary>
        private static bool _Comprobaciones_Borrado_Series_Lineal(IDocStockLinea toLinea)
        {
            DataTable tdtSerie = new DataTable();
            Boolean retorno = false;
                retorno = DB.SQLExec("SELECT COUNT(COMPRAS.EMPRESA) AS CONTA "
                            + " FROM " + DB.SQLDatabase("COMUNES", "COMPRAS") + " COMPRAS "
                            + " LEFT JOIN " + DB.SQLDatabase("GESTION", "INICIALSER") + " INICIALSER ON COMPRAS.SERIE = INICIALSER.SERIE "
                            + " WHERE INICIALSER.EMPRESA = " + DB.SQLString(toLinea._Empresa)
                            + " AND INICIALSER.ALMACEN  = " + DB.SQLString(toLinea._Almacen)
                            + " AND INICIALSER.FECHA  = " + DB.SQLString(toLinea._Fecha)
                            + " AND INICIALSER.ARTICULO = " + DB.SQLString(toLinea._Articulo)
                            + " AND INICIALSER.LINEA   = " + DB.SQLString(toLinea._LineaReal)
                            + " AND ((COMPRAS.FEC_VENTA IS NOT NULL AND COMPRAS.FEC_VENTA >= INICIALSER.FECHA) "
                            + " OR (COMPRAS.FEC_DEPO IS NOT NULL AND COMPRAS.FEC_DEPO >= INICIALSER.FECHA)) ",
                    ref tdtSerie);
                // `Rows[0]` is read only after a successful query; `COUNT` without `GROUP BY`
                // returns exactly one row. A failed query returns false.
                if (retorno) retorno = Convert.ToInt32(tdtSerie.Rows[0]["CONTA"]) == 0;
            return retorno;
        }
        #endregion
    }
}
