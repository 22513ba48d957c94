/*
 * Manages serial numbers on stock inventory document lines. Each serial is recorded as a row in
 * the REGULARISER table, keyed by company, warehouse, date, document, article and line, with BAJA
 * marking a stock out rather than a stock in. SerieDocStockInventario validates serials, registers
 * or cancels them as the detail rows change, counts and lists them, checks whether they may be
 * deleted and opens the serial dialog. The four operation classes wrap a Serie so one inventory
 * action can be run or returned as its SQL. The assignment behaviour decides from the serial's
 * availability whether a line gets -1, +1 or 0 units.
 */
using brinoria.db;
using brinoria.docventatpv;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.interficies;
using brinoria.serie.Forms;
using velnetor;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;

namespace brinoria.serie
{
    /// <summary>
    /// Clase que gestiona las series para un documento de inventarios
    /// </summary>
    public class SerieDocStockInventario : Serie, IStockExt, ILinVenDetOperable
    {
        public SerieDocStockInventario()
            : base()
        { }

        /// <summary>
        /// Passes the serial code and the owning line straight to the base Serie constructor; the
        /// line can be null.
        /// </summary>
        public SerieDocStockInventario(string tcSerie, IDocumentLinea toDocVentaLin = null)
            : base(tcSerie, toDocVentaLin)
        { }

        /// <summary>
        /// Removes every serial detail row of the line by loading them through the private helper
        /// below and deleting them as a set.
        /// </summary>
        public bool _Delete(IDocStockLinea toLinea)
        {
            return _Eliminar_Series_Invetaser(toLinea);
        }

        private bool _Eliminar_Series_Invetaser(IDocStockLinea toLinea)
        {
            // The detail collection must have its line assigned before _Load, because the load
            // reads the rows of that line.
            LinVenDet<LinVenDetSeries> lvds = new LinVenDet<LinVenDetSeries>();
            lvds._Lineas = toLinea;
            lvds._Load();

            return lvds._Delete();
        }

        /// <summary>
        /// Only a change of units does any work: it opens the serial dialog and then makes the
        /// line's units match the serials actually stored. For any other field, Coste included, it
        /// returns false.
        /// </summary>
        public bool _Show(IDocStockLinea toLinea, eCampoDocumentLinea teCampo, object toValue, ref string tcMensajeError)
        {
            bool llRetorno = false;

            switch (teCampo)
            {
                case eCampoDocumentLinea.Unidades:
                    // Loads the line's current serials so the modal dialog opens on them.
                    LinVenDet<LinVenDetSeries> loDocVentaLinSerie = new LinVenDet<LinVenDetSeries>();
                    loDocVentaLinSerie._Lineas = toLinea;
                    loDocVentaLinSerie._Load();

                    // Runs as a modal dialog, so the recount below sees what the user saved.
                    _Show(loDocVentaLinSerie, toLinea);

                    // Counts only stock-in rows (BAJA false), so stock-out serials do not add to
                    // the units.
                    decimal lnSeries = _RecuentoSeriesAltaLinea(toLinea);

                    // Example: the user typed 5 units but stored 3 serials, so the line is set
                    // back to 3 silently, with old and new value both 3.
                    if (toLinea._Unidades != lnSeries)
                    {
                        Dictionary<string, object> loDiccionarioCampos = new Dictionary<string, object>();
                        ewCampo loCampoNumeroUnidades = new ewCampo();
                        loCampoNumeroUnidades._OldVal = loCampoNumeroUnidades._NewVal = lnSeries;
                        loDiccionarioCampos.Add("_nUnidades", loCampoNumeroUnidades);
                        toLinea._UpdateSilent(loDiccionarioCampos);
                    }

                    // Passes on any error the base class recorded, yet the method still reports
                    // success.
                    tcMensajeError = _Error_Message;
                    llRetorno = true;

                    if (_llNuevoCalculo)
                    {
                        // Only non-empty stock-in serials are passed to the cost updates, which
                        // apply serial-specific costs to the three cost fields in turn.
                        List<string> llistaSeriesConSerie = _DetalleSeriesAltaLinea(toLinea);
                        AplicarCostesEspecificosLinea(toLinea, (llistaSeriesConSerie), "_nPMStock", false, true);
                        AplicarCostesEspecificosLinea(toLinea, (llistaSeriesConSerie), "_nPMCompra", false, true);
                        AplicarCostesEspecificosLinea(toLinea, (llistaSeriesConSerie), "_nUltimoCoste", false, true);
                    }
                    break;
                case eCampoDocumentLinea.Coste:
                        break;
            }
            return llRetorno;
        }

        /// <summary>
        /// Does nothing and always reports success.
        /// </summary>
        public bool _Update(IDocStockLinea toLinea)
        {
            return true;
        }

        /// <summary>
        /// Deletion needs both no serial operations running on the line and no serial on it that
        /// was sold or moved on or after the document date.
        /// </summary>
        public bool _Se_Puede_Borrar(IDocStockLinea toLinea)
        {
            bool llOperaciones = ProcesosLinVen<LinVenDetSeries>._NoHayProcesosEnCurso(toLinea);

            // The message is set only for the running-operations case; the date check leaves the
            // message as it was.
            if (!llOperaciones)
            {
                _Error_Message = "Hay operaciones de series en curso. " + Environment.NewLine + "Debe esperar a que finalicen para proceder al borrado. ";
            }

            // The running-operations result comes first, so when it fails the database check is
            // skipped.
            return llOperaciones && _Comprobaciones_Borrado_Series_Lineal(toLinea);
        }

        /// <summary>
        /// Returns one row per stored serial with its code, a unit sign and a weight of 0.
        /// </summary>
        public bool _Obtener_Detalle(IDocStockLinea toLinea, ref DataTable tdtResultados)
        {
            string tcSQLResum = string.Empty;

            // The sign follows the line: if the line has -2 units, every serial row reports -1;
            // with 0 or more units, each reports 1.
            tcSQLResum = " SELECT SERIE AS CODIGO, " +
                            (toLinea._Unidades >= 0 ? "1" : "-1") +
                            "  AS UNIDADES, " +
                                " 0 AS PESO " +
                            " FROM " + DB.SQLDatabase("GESTION", "REGULARISER") +
                            " WHERE EMPRESA = " + DB.SQLString(toLinea._Empresa) +
                            " AND ALMACEN  = " + DB.SQLString(toLinea._Almacen) +
                            " AND FECHA  = " + DB.SQLString(toLinea._Fecha) +
                            " AND DOCUMENTO  = " + DB.SQLString(toLinea._Numero) +
                            " AND ARTICULO = " + DB.SQLString(toLinea._Articulo) +
                            " AND LINEA   = " + DB.SQLString(toLinea._LineaReal);

            return DB.SQLExec(tcSQLResum, ref tdtResultados);
        }

        /// <summary>
        /// Only an article change is checked. Putting in the same code is allowed, and any other
        /// field is always allowed.
        /// </summary>
        public bool _Operacion_Permitida(IDocStockLinea toLinea, eCampoDocumentLinea teCampo, object toValue, ref string tcMensajeRespuesta)
        {
            switch (teCampo)
            {
                case eCampoDocumentLinea.Articulo:
                    // String.Compare is case-sensitive here, so a code that differs only in case
                    // counts as a change and is rejected.
                    if (String.Compare(toLinea._Articulo, (string)toValue) != 0)
                    {
                        tcMensajeRespuesta = "No se permite modificar el artículo, trabaja con series. " + Environment.NewLine + "Pruebe a borrar el artículo e introducir uno de nuevo.";
                        return false;
                    }
                    break;
            }

            return true;
        }

        /// <summary>
        /// Uses the document number with trailing spaces removed as the line number.
        /// </summary>
        protected override string ObtenerNumeroDeLaLinea(IDocumentLinea toLinea)
        {
            return toLinea._Numero.ToString().TrimEnd();
        }

        /// <summary>
        /// Reports false without touching the list.
        /// </summary>
        public bool _ObtenerSeriesPermitidas(ref List<string> tlisSeriesValidas)
        {
            return false;
        }

        /// <summary>
        /// A serial whose availability comes back null passes with no checks. Otherwise it must
        /// match the line's article, the warehouse and the purchase date, and the first check that
        /// fails sets the message.
        /// </summary>
        public bool _ComprobarValor(LinVenDetSeries toLineaSerie, string tcValor, bool tlAbono, IDocumentLinea toLinea, ref string tcMensaje)
        {
            bool? lbDisponible;

            lbDisponible = null;

            // Reads the serial's stored data once; the three checks below all use this object.
            SerieInfo ioSerieInfo = new SerieInfo(tcValor);

            lbDisponible = ioSerieInfo._Disponible;

            // Returns before the article, warehouse and date checks run.
            if (!lbDisponible.HasValue) return true;

            if (!ioSerieInfo._ValidarArticulo(toLinea))//Validar el código de artículo de la línea
            {
                tcMensaje = string.Format("La serie introducida no pertenece al artículo de la línea." +
                                            Environment.NewLine + "Serie: {0}", tcValor);

                return false;
            }

            if (!ioSerieInfo._ValidarAlmacen(toLinea))//Validar el Almacén de la línea
            {
                tcMensaje = string.Format("La serie introducida no se encuentra en el almacén del documento." +
                                            Environment.NewLine + "Serie: {0}", tcValor);

                return false;
            }

            //Validar la fecha de compra con la fecha del documento
            if (!ioSerieInfo._ValidarFechaCompra(toLinea))
            {
                // Fails when the serial's registration date is later than the document date.
                tcMensaje = string.Format("La serie introducida tiene una fecha de alta posterior al documento." +
                                            Environment.NewLine + "Serie: {0}", tcValor);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs the full check with no detail row.
        /// </summary>
        public bool _ComprobarValor(string tcValor, bool tlAbono, IDocumentLinea toLinea, ref string tcMensaje)
        {
            return this._ComprobarValor(null, tcValor, tlAbono, toLinea, ref tcMensaje);
        }

        /// <summary>
        /// Cancels the registration of one serial only when the sender is a serial detail row: a
        /// stock out is reversed with the stock-out cancel, anything else with the stock-in cancel.
        /// For any other sender it does nothing and returns true.
        /// </summary>
        public bool _Delete(string tcSerie, IDocumentLinea toLinea, bool tlAbono, object sender = null)
        {
            Stopwatch watch = new Stopwatch();
            watch.Start();
            bool llReturn = true;

            // The line is passed on so the cancel applies to this document line.
            if (sender is LinVenDetSeries)
            {
                using (SerieDocStockInventario loSerie = new SerieDocStockInventario(tcSerie, toLinea))
                {
                    if (((LinVenDetSeries)sender)._Baja)
                        llReturn = loSerie._Cancelar_Baja_Inventario();
                    else
                        llReturn = loSerie._Cancelar_Alta_Inventario();
                }
            }

            // Timing is traced only while a debugger is attached.
            watch.Stop();
            Trace.WriteLineIf(Debugger.IsAttached, string.Format("Operacion _Delete de la serie {0} finalizada en {1} milisegundos.", tcSerie, watch.Elapsed.TotalMilliseconds.ToString()));

            return llReturn;
        }

        // Written from ILinVenDetOperable: as in _Delete, the detail row says whether the serial
        // is a stock out or a stock in; a set serial is registered that way, a changed one swaps
        // the registration and a cleared one cancels it.
        private static bool _EsBaja(object sender)
        {
            return sender is LinVenDetSeries && ((LinVenDetSeries)sender)._Baja;
        }

        /// <summary>
        /// Registers a newly entered serial as a stock out or a stock in on the line, according to
        /// the sender row.
        /// </summary>
        public bool _Save_NullToValue(string tcSerie, IDocumentLinea toLinea, object sender = null)
        {
            using (SerieDocStockInventario loSerie = new SerieDocStockInventario(tcSerie, toLinea))
            {
                return _EsBaja(sender) ? loSerie._Baja_Inventario(toLinea) : loSerie._Alta_Inventario(toLinea);
            }
        }

        /// <summary>
        /// Moves the line from the old serial to the new one by cancelling the old registration and
        /// then registering the new one.
        /// </summary>
        public bool _Save_ValueToValue(ewCampo toSeries, IDocumentLinea toLinea, object sender = null)
        {
            using (SerieDocStockInventario loSerieOld = new SerieDocStockInventario(Convert.ToString(toSeries._OldVal), toLinea))
            using (SerieDocStockInventario loSerieNueva = new SerieDocStockInventario(Convert.ToString(toSeries._NewVal), toLinea))
            {
                // The cancel result is kept apart so the new registration still runs when the
                // cancel fails.
                bool llRes = _EsBaja(sender) ? loSerieOld._Cancelar_Baja_Inventario() : loSerieOld._Cancelar_Alta_Inventario();
                // Succeeds only if both steps succeeded.
                return (_EsBaja(sender) ? loSerieNueva._Baja_Inventario(toLinea) : loSerieNueva._Alta_Inventario(toLinea)) && llRes;
            }
        }

        /// <summary>
        /// Cancels the registration of a serial that was cleared, choosing the stock-out or
        /// stock-in cancel as the sender row says.
        /// </summary>
        public bool _Save_ValueToNull(string tcSerie, IDocumentLinea toLinea, object sender = null)
        {
            using (SerieDocStockInventario loSerie = new SerieDocStockInventario(tcSerie, toLinea))
            {
                return _EsBaja(sender) ? loSerie._Cancelar_Baja_Inventario() : loSerie._Cancelar_Alta_Inventario();
            }
        }

        /// <summary>
        /// Defaults to the rows of this line only, with no serial filter.
        /// </summary>
        public bool _ConsultarDatos(IDocumentLinea toLinea, ref DataTable tdtDatos)
        {
            return this._ConsultarDatos(toLinea, ref tdtDatos, true, "");
        }

        /// <summary>
        /// Expects toPadre to be a serial detail collection; any other object makes the cast throw.
        /// </summary>
        public bool _Show(object toPadre, IDocumentLinea toLinea)
        {
            frmInventarioSeries loInventarioSeries = new frmInventarioSeries();
            // The dialog edits the collection given, so the caller sees the changes afterwards.
            loInventarioSeries._LinVenDetSeries = (LinVenDet<LinVenDetSeries>)toPadre;
            loInventarioSeries._ShowDialog();
            return true;
        }

        /// <summary>
        /// Same as the editable version, but the read-only flag is set before the dialog opens.
        /// </summary>
        public bool _Show(object toPadre, bool tlReadOnly, IDocumentLinea toLinea)
        {
            frmInventarioSeries loInventarioSeries = new frmInventarioSeries();
            loInventarioSeries._ReadOnly = tlReadOnly;
            loInventarioSeries._LinVenDetSeries = (LinVenDet<LinVenDetSeries>)toPadre;
            loInventarioSeries._ShowDialog();
            return true;
        }

        public bool _ActualizarPosicionTabla(string tcSerie, string tcNumero, IDocumentLinea toLinea)
        {
            // The serial field must be set first because the base update runs on the current
            // serial.
            _Serie = tcSerie;
            return _ActualizarPosicionTabla_Regulariser(tcNumero, toLinea);
        }

        /// <summary>
        /// Returns the stored serials of a line, joined to their purchase data, ordered by serial
        /// row number. A null line returns false without querying.
        /// </summary>
        public bool _ConsultarDatos(IDocumentLinea toLinea, ref DataTable tdtDatos, bool tlFiltrarLineas = true, string tcSerie = "")
        {
            string tcSQLResum = string.Empty;
            bool llResultado = false;

            // The query needs the line's keys, so there is nothing to ask for without a line.
            if (toLinea == null) return llResultado;

            // Through the left join, serials with no purchase record still appear, with EXISTE 0
            // and empty warranty and cost; a matching record gives EXISTE 1.
            tcSQLResum = "SELECT REGULARISER.EMPRESA, REGULARISER.DOCUMENTO, REGULARISER.ALMACEN, REGULARISER.FECHA, REGULARISER.ARTICULO," +
                                   " REGULARISER.LINEA, REGULARISER.MODELO, REGULARISER.NUMERO, REGULARISER.SERIE, REGULARISER.BAJA, REGULARISER.FECHALOG, " +
                            "(CASE COALESCE(COMPRAS.SERIE, 'noexiste') WHEN 'noexiste' THEN 0  ELSE 1 END) AS EXISTE " +
                            ",COMPRAS.GARANTIA, COMPRAS.COSTE " +
                            " FROM " + DB.SQLDatabase("GESTION", "REGULARISER") +
                            " LEFT JOIN " + DB.SQLDatabase("COMUNES", "COMPRAS") +
                            " COMPRAS on REGULARISER.SERIE = compras.SERIE " +
                            " WHERE REGULARISER.EMPRESA = " + DB.SQLString(toLinea._Empresa) +
                            " AND REGULARISER.ALMACEN  = " + DB.SQLString(toLinea._Almacen) +
                            " AND REGULARISER.FECHA  = " + DB.SQLString(toLinea._Fecha) +
                            " AND REGULARISER.DOCUMENTO  = " + DB.SQLString(toLinea._Numero) +
                            " AND REGULARISER.ARTICULO = " + DB.SQLString(toLinea._Articulo);

            // Turning the filter off widens the result to every line of the same article in the
            // document.
            if (tlFiltrarLineas) tcSQLResum += " AND REGULARISER.LINEA   = " + DB.SQLString(toLinea._LineaReal);

            // A blank or whitespace serial means no serial filter.
            if (!string.IsNullOrWhiteSpace(tcSerie)) tcSQLResum += " AND REGULARISER.SERIE   = " + DB.SQLString(tcSerie);

            tcSQLResum += " ORDER BY REGULARISER.NUMERO ";

            llResultado = DB.SQLExec(tcSQLResum, ref tdtDatos);

            return llResultado;
        }

        /// <summary>
        /// Counts the line's stock-in serials and returns 0 when there are none or the query fails.
        /// </summary>
        public static decimal _RecuentoSeriesAltaLinea(IDocStockLinea toLinea)
        {
            DataTable tdtDatosSeries = new DataTable();

            decimal lnRecuentoSeries = 0;
            // Because only BAJA false rows are kept, the grouping yields one row at most; four
            // stock-in rows give CONTA 4.
            string tcSQLComprobaciones = "SELECT BAJA, COUNT(*) AS CONTA " +
                                              " FROM " + DB.SQLDatabase("GESTION", "REGULARISER") +
                                                             " WHERE EMPRESA = " + DB.SQLString(toLinea._Empresa) +
                                                                 " AND ALMACEN  = " + DB.SQLString(toLinea._Almacen) +
                                                                 " AND FECHA  = " + DB.SQLString(toLinea._Fecha) +
                                                                 " AND DOCUMENTO  = " + DB.SQLString(toLinea._Numero) +
                                                                 " AND ARTICULO = " + DB.SQLString(toLinea._Articulo) +
                                                                 " AND LINEA   = " + DB.SQLString(toLinea._LineaReal) +
                                                                 " AND BAJA = " + DB.SQLFalse() +
                                                 " GROUP BY BAJA ";

            if (DB.SQLExec(tcSQLComprobaciones, ref tdtDatosSeries) && tdtDatosSeries.Rows.Count > 0)
            {
                lnRecuentoSeries = Convert.ToDecimal(tdtDatosSeries.Rows[0]["CONTA"]);
            }

            return lnRecuentoSeries;
        }

        /// <summary>
        /// True when the line has any serial rows, stock in or stock out.
        /// </summary>
        public static bool _ExisteSeriesLinea(IDocStockLinea toLinea)
        {
            DataTable tdtDatosSeries = new DataTable();
            bool llExisteSeries = false;
            // Grouping by BAJA makes an empty line return no rows at all, so finding a row means
            // serials exist.
            string tcSQLComprobaciones = "SELECT COUNT(*) AS CONTA " +
                                              " FROM " + DB.SQLDatabase("GESTION", "REGULARISER") +
                                                             " WHERE EMPRESA = " + DB.SQLString(toLinea._Empresa) +
                                                                 " AND ALMACEN  = " + DB.SQLString(toLinea._Almacen) +
                                                                 " AND FECHA  = " + DB.SQLString(toLinea._Fecha) +
                                                                 " AND DOCUMENTO  = " + DB.SQLString(toLinea._Numero) +
                                                                 " AND ARTICULO = " + DB.SQLString(toLinea._Articulo) +
                                                                 " AND LINEA   = " + DB.SQLString(toLinea._LineaReal) +
                                                  " GROUP BY BAJA ";

            if (DB.SQLExec(tcSQLComprobaciones, ref tdtDatosSeries)
                && tdtDatosSeries.Rows.Count > 0 && tdtDatosSeries.Rows[0]["CONTA"] != DBNull.Value)
            {
                llExisteSeries = true;
            }

            return llExisteSeries;
        }

        /// <summary>
        /// Lists the trimmed codes of the line's non-empty stock-in serials; an empty list means
        /// none or a failed query.
        /// </summary>
        public static List<string> _DetalleSeriesAltaLinea(IDocStockLinea toLinea)
        {
            DataTable tdtDatosSeries = new DataTable();
            List<string> results = new List<string>();

            string tcSQLComprobaciones = "SELECT SERIE FROM " +
                DB.SQLDatabase("GESTION", "REGULARISER") +
                                              " WHERE EMPRESA = " + DB.SQLString(toLinea._Empresa) +
                                                                 " AND ALMACEN  = " + DB.SQLString(toLinea._Almacen) +
                                                                 " AND FECHA  = " + DB.SQLString(toLinea._Fecha) +
                                                                 " AND DOCUMENTO  = " + DB.SQLString(toLinea._Numero) +
                                                                 " AND ARTICULO = " + DB.SQLString(toLinea._Articulo) +
                                                                 " AND LINEA   = " + DB.SQLString(toLinea._LineaReal) +
                                                                 " AND SERIE != '' " +
                                                                 " AND BAJA = " + DB.SQLFalse();

            if (DB.SQLExec(tcSQLComprobaciones, ref tdtDatosSeries)
                && tdtDatosSeries.Rows.Count > 0)
            {
                foreach (DataRow dr in tdtDatosSeries.Rows)
                {
                    // Trailing spaces are trimmed so the codes can be compared and used for cost
                    // lookups.
                    string lcSerie = Convert.ToString(dr["SERIE"]).TrimEnd();
                    results.Add(lcSerie);
                }
            }

            return results;
        }

        //Pre-comprobaciones para el borrado de series
        public static bool _Comprobaciones_Borrado_Series(StockInventario toDocStock, ref string tcMensaje)
        {
            // Checks every line of the document that uses serials and stops at the first line that
            // fails. A document with no such line passes.
            bool llRetorno = true;

            foreach (StockInventario.ArticuloStockInventario oStockInventarioLinea in toDocStock._Lineas)
            {
                if (oStockInventarioLinea._UsaSeries)
                {
                    // Checks whether serial operations are still running on this line, the same
                    // check used for a single line.
                    bool llOperaciones = ProcesosLinVen<LinVenDetSeries>._NoHayProcesosEnCurso(oStockInventarioLinea);

                    if (!llOperaciones)
                        tcMensaje = "Hay operaciones de series en curso. " + Environment.NewLine + "Debe esperar a que finalicen para proceder al borrado. ";

                    // The date check runs before the running-operations result is applied, so a
                    // failing line still gets its database check.
                    llRetorno = llRetorno && _Comprobaciones_Borrado_Series_Lineal(oStockInventarioLinea) && llOperaciones;

                    // Leaving here keeps any message set for the failing line.
                    if (!llRetorno) break;
                }
            }

            return llRetorno;
        }

        /// <summary>
        /// Fails when a failed query or any serial of the line has a sale date or warehouse deposit
        /// date on or after the document date; passes only when none do.
        /// </summary>
        private static bool _Comprobaciones_Borrado_Series_Lineal(IDocStockLinea toLinea)
        {
            DataTable tdtDatosSeries = new DataTable();
            bool llRetorno = false;

            //Si la fecha de venta o de movimiento de almacén de la serie es posterior a este documento
            //no se permite el borrado.
            string tcSQLComprobaciones = "SELECT COUNT(COMPRAS.EMPRESA) AS CONTA "
                   + " FROM " + DB.SQLDatabase("COMUNES", "COMPRAS") + " COMPRAS "
                   + " LEFT JOIN "
                   + DB.SQLDatabase("GESTION", "REGULARISER") + " REGULARISER"
                   + " ON COMPRAS.SERIE = REGULARISER.SERIE " +
                   " WHERE REGULARISER.EMPRESA = " + DB.SQLString(toLinea._Empresa) +
                                                                 " AND REGULARISER.ALMACEN  = " + DB.SQLString(toLinea._Almacen) +
                                                                 " AND REGULARISER.FECHA  = " + DB.SQLString(toLinea._Fecha) +
                                                                 " AND REGULARISER.DOCUMENTO  = " + DB.SQLString(toLinea._Numero) +
                                                                 " AND REGULARISER.ARTICULO = " + DB.SQLString(toLinea._Articulo) +
                                                                 " AND REGULARISER.LINEA   = " + DB.SQLString(toLinea._LineaReal) +
        " AND ((COMPRAS.FEC_VENTA IS NOT NULL AND COMPRAS.FEC_VENTA >= REGULARISER.FECHA) OR (COMPRAS.FEC_DEPO IS NOT NULL AND COMPRAS.FEC_DEPO >= REGULARISER.FECHA)) ";

            // A failed query leaves the result false, so deletion is blocked.
            llRetorno = DB.SQLExec(tcSQLComprobaciones, ref tdtDatosSeries);

            if (llRetorno)
            {
                // Example: one serial sold on the document date gives CONTA 1, so the check fails.
                llRetorno = Convert.ToInt32(tdtDatosSeries.Rows[0]["CONTA"]) == 0;
            }

            return llRetorno;
        }
    }

    /// <summary>
    /// Wraps a Serie as an operation that registers it as an inventory stock in, either run now or
    /// returned as SQL.
    /// </summary>
    public class AltaInventarioStockOp : IOperacion, IQueryOperacion
    {
        private Serie _oSerie;

        /// <summary>
        /// Being private, the empty constructor means callers must supply a Serie.
        /// </summary>
        private AltaInventarioStockOp()
        {
        }

        public AltaInventarioStockOp(Serie toSerie)
        {
            _oSerie = toSerie;
        }

        /// <summary>
        /// Runs the stock-in registration of the wrapped serial.
        /// </summary>
        public bool _Execute()
        {
            return _oSerie._Alta_Inventario();
        }

        /// <summary>
        /// Returns the SQL for the same stock in without running it.
        /// </summary>
        public string _GetQuery()
        {
            return _oSerie.ObtenerQuery_Alta_Inventario();
        }
    }

    /// <summary>
    /// Stock-out counterpart: runs the registration or returns its SQL.
    /// </summary>
    public class BajaInventarioStockOp : IOperacion, IQueryOperacion
    {
        private Serie _oSerie;

        private BajaInventarioStockOp()
        {
        }

        public BajaInventarioStockOp(Serie toSerie)
        {
            _oSerie = toSerie;
        }

        public bool _Execute()
        {
            return _oSerie._Baja_Inventario();
        }

        public string _GetQuery()
        {
            return _oSerie.ObtenerQuery_Baja_Inventario();
        }
    }

    /// <summary>
    /// Runs or returns as SQL the cancel of the wrapped serial's inventory stock in.
    /// </summary>
    public class CancelarAltaInventarioStockOp : IOperacion, IQueryOperacion
    {
        private Serie _oSerie;

        private CancelarAltaInventarioStockOp()
        {
        }

        public CancelarAltaInventarioStockOp(Serie toSerie)
        {
            _oSerie = toSerie;
        }

        public bool _Execute()
        {
            return _oSerie._Cancelar_Alta_Inventario();
        }

        public string _GetQuery()
        {
            return _oSerie.ObtenerQuery_Cancelar_Alta_Inventario();
        }
    }

    /// <summary>
    /// Runs or returns as SQL the cancel of the wrapped serial's inventory stock out.
    /// </summary>
    public class CancelarBajaInventarioStockOp : IOperacion, IQueryOperacion
    {
        private Serie _oSerie;

        private CancelarBajaInventarioStockOp()
        {
        }

        public CancelarBajaInventarioStockOp(Serie toSerie)
        {
            _oSerie = toSerie;
        }

        public bool _Execute()
        {
            return _oSerie._Cancelar_Baja_Inventario();
        }

        public string _GetQuery()
        {
            return _oSerie.ObtenerQuery_Cancelar_Baja_Inventario();
        }
    }

    /// <summary>
    /// When a serial is entered on an inventory line, this sets the line's units from the serial's
    /// availability. An available serial is taken out of stock (-1), an unavailable one is brought
    /// in (+1), and an unknown one leaves 0.
    /// </summary>
    public class _Asignar_Articulos_SerieDocStockInventario_Behaviour : IValidadorSerie
    {
        /// <summary>
        /// Holds the units last given to the line, so callers can read the result.
        /// </summary>
        private decimal _nUnidades;

        public decimal _Unidades { get { return _nUnidades; } set { _nUnidades = value; } }

        public _Asignar_Articulos_SerieDocStockInventario_Behaviour()
        {
        }

        public bool _Asignar_Articulos_Serie(Serie toSerie, IDocumentLinea toLinea)
        {
            string tcError = string.Empty;

            // With no valid subscription the line's units are reset to 0 and the assignment fails.
            if (!toSerie._Suscripcion_Valida(ref tcError))
            {
                FUNCTIONS._MessageBox(tcError, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");

                // Units are reset as well, so nothing is left from an earlier entry.
                Serie._UpdateSilentLinea(toLinea, "_nUnidades", decimal.Zero, true);
                _nUnidades = decimal.Zero;
                return false;
            }

            // Availability has three states, and null goes to the last branch.
            bool? lbDisponible = toSerie._Disponible();

            // A serial that is in stock is counted as missing in the inventory, so it is taken
            // out.
            if (lbDisponible == true)
            {
                using (SerieDocStockInventario lo_new_serieStock = new SerieDocStockInventario(toSerie._Codigo, toLinea))
                {
                    lo_new_serieStock._Obtener_Articulo();
                    // Units change only when the stock out is recorded; if it fails, the line and
                    // _nUnidades stay as they were.
                    if (lo_new_serieStock._Baja_Inventario(toLinea))
                    {
                        Serie._UpdateSilentLinea(toLinea, "_nUnidades", decimal.MinusOne, true);
                        Serie._UpdateSilentLinea(toLinea, "_nUnidadesConSerie", -1);
                        _nUnidades = decimal.MinusOne;
                    }
                }
            }
            else if (toSerie._Disponible() == false)
            {
                // An unavailable serial found in the inventory is brought back into stock as a
                // stock in.
                using (SerieDocStockInventario lo_new_serieStock = new SerieDocStockInventario(toSerie._Codigo, toLinea))
                {
                    lo_new_serieStock._Obtener_Articulo();
                    // As with the stock out, units change only when the stock in is recorded.
                    if (lo_new_serieStock._Alta_Inventario(toLinea))
                    {
                        Serie._UpdateSilentLinea(toLinea, "_nUnidades", decimal.One, true);
                        Serie._UpdateSilentLinea(toLinea, "_nUnidadesConSerie", 1);
                        _nUnidades = decimal.One;
                    }
                }
            }
            else
            {
                // Unknown availability leaves the line with no units.
                Serie._UpdateSilentLinea(toLinea, "_nUnidades", decimal.Zero, true);
                Serie._UpdateSilentLinea(toLinea, "_nUnidadesConSerie", 0);
                _nUnidades = 0;
            }

            // After the subscription check, this reports true even when the stock in or stock out
            // was not recorded.
            return true;
        }
    }
}
