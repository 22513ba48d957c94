/*
 * Brings the initial stock records of one warehouse into line with the quantities counted in this
 * inventory document. For each document line, _GenerarStockInicial finds the matching initial
 * stock record and takes the net regularization movement from the current account listing. It then
 * adjusts the record's units, weight and boxes. Where the article uses lots or series,
 * generarStockInicialLotes and generarStockInicialSeries run first, and they can veto the update.
 * Lines that cannot be applied go into _oListaNoExisten, which the method clears at the start and
 * NotificarIncidencias reads at the end to raise warning notifications.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.db;
using brinoria.serie;
using brinoria.lote.Clases;
using System.IO;
using brinoria.listados;
using brinoria.listados.Clases;

namespace velnetor
{
    public partial class DocumentStock<_TipoDocumentLinea> : brinoria.ewbase.ewMante, brinoria.interficies.IDocumentoBase, brinoria.interficies.IMante, brinoria.interficies.IDocumentoImprimible, brinoria.interficies.ISageReportsFilterProvider, brinoria.interficies.ISageReportsDataProvider, brinoria.interficies.IDocument<_TipoDocumentLinea>, brinoria.interficies.IGestionDocumental, brinoria.interficies.IProgresoObservable<brinoria.ewbase.ProgresoProceso>, brinoria.interficies.IProgresoObserver<brinoria.ewbase.ProgresoProceso>
        where _TipoDocumentLinea : brinoria.interficies.IDocStockLinea
    {

        #region Metodos Varios

        /// <summary>
        /// With tlAuto true, every message box is skipped and the confirmation counts as Yes, so
        /// the process runs unattended. For each line, lots are handled first and series only if
        /// lots succeeded; the STOCKINI row is updated only when both report success.
        /// </summary>
        public virtual void _GenerarStockInicial(bool tlAuto = false)
        {

            // Holds every initial stock row of the company and warehouse; each document line is
            // later matched against it in memory with DataTable.Select instead of a query per
            // line.
            DataTable ldt = new DataTable();
            bool existe = true;
            
            // The company value is concatenated without DB.SQLString, while the warehouse goes
            // through it.
            DB.SQLExec("" +
                " SELECT articulo" +
                ", talla" +
                ", color" +
                ", linia" +
                ", unidades" +
                ", peso" +
                ", cajas" +
                ", asi" +
                ", fecha " +
                " FROM " + DB.SQLDatabase("GESTION", "STOCKINI") +
                " WHERE EMPRESA = " + EW_GLOBAL._GetVariable("wc_empresa") +
                " AND ALMACEN = " + DB.SQLString(_Almacen)
                , ref ldt);

            // Comprobar si se ha creado el stock inicial
            if (ldt != null && ldt.Rows.Count == 0)
            {
                // Without any initial stock there is nothing to adjust, because this process only
                // modifies existing records and never creates the base STOCKINI rows.
                if (!tlAuto) _MessageBoxDoc("Ejecute un cálculo de stock inicial automático o cree un stock inicial manualmente para que se pueda realizar la actualización.", _TituloMantenimiento, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }

            // preguntar si es seguro que quiere sobreescribir las existencias del periodo actual 
            string Mensaje = "El proceso que está a punto de ejecutar calculará el stock inicial necesario para que el stock " +
                "de los artículos introducidos en el inventario a fecha " + Convert.ToDateTime(_Fecha).ToShortDateString() + 
                " en el almacén " + _Almacen + " sea el indicado en el inventario, modificando el stock inicial existente " +
                "actualmente, pero deberá tener en cuenta que: " + Environment.NewLine + Environment.NewLine +
                "– Si no se ha incluido un artículo en el inventario no se modificará stock inicial de dicho artículo, por lo que " +
                "si quiere modificar stock inicial de algún artículo que tenga stock 0 se debe incluir en el inventario " +
                "mediante opción Incluir art. a 0 o manualmente. " + Environment.NewLine + Environment.NewLine +
                "– Si algún artículo incluido en el inventario no existe en el stock inicial no se regularizará " +
                "el stock del artículo en el stock inicial, el stock de dicho artículo quedará regularizado en el inventario. ";

            // The extra warnings about series and lots are appended only when the installation
            // uses them, so the prompt describes just the cases that can occur.
            if (instalacionConSeries)
            {
                Mensaje += Environment.NewLine + Environment.NewLine +
                "– Solo se podrá actualizar stock inicial de series, si se debe dar de baja series y dichas " +
                "series se encuentran en el stock inicial o bien si se deben dar de alta nuevas series que se hayan " +
                "creado en el inventario siempre que realizar dichos cambios implique informar el número de unidades " +
                "calculado por el proceso. ";
            }
            
            if (instalacionConLotes)
            {
                Mensaje += Environment.NewLine + Environment.NewLine +
                "– Solo se podrá actualizar stock inicial de lotes, si se debe sumar o restar unidades en lotes y dichos " +
                "lotes se encuentran en el stock inicial o bien si se deben dar de nuevos lotes que se hayan " +
                "creado en el inventario siempre que realizar dichos cambios implique informar el número de unidades " +
                "calculado por el proceso. ";
            }

            Mensaje += Environment.NewLine + Environment.NewLine + Environment.NewLine + "¿Desea ejecutar el proceso?";


            DialogResult result = DialogResult.Yes;
            // The default button is the second one (No), so pressing Enter cancels the process.
            if (!tlAuto) result = _MessageBoxDoc(Mensaje, _TituloMantenimiento, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

            // Only an explicit No stops here; in automatic mode result stays Yes.
            if (result == DialogResult.No) return;


            DataRow[] updateRow;
            string Condicion = string.Empty;
            DataTable ldtNew = new DataTable();

            // The list is shared with StockInicial_Anadir_No_Existen and NotificarIncidencias, so
            // it is cleared here to keep incidents from an earlier run out of this run's
            // notifications.
            _oListaNoExisten.Clear();

            // existe is reset on every line because the lot and series steps of the previous line
            // may have set it to false.
            foreach (_TipoDocumentLinea loLin in _oDocumentLineas)
            {
                // creo un objeto interficie de _TipoDocumentLinea para utilizar sus propiedades
                brinoria.interficies.IDocStockLinea loDocStockLinea = loLin;
                existe = true;
                // The article is trimmed on the right for the in-memory filter, but talla and
                // color are used as stored. Blank talla or color adds no condition, so the match
                // widens to every talla and color of the article.
                Condicion = "articulo = '" + loDocStockLinea._Articulo.TrimEnd() + "' ";
                // Without _llColor, talla and color are ignored entirely, and the match is on the
                // article only.
                if (_llColor)
                {
                    if (!string.IsNullOrWhiteSpace(loDocStockLinea._Talla)) Condicion += " AND talla = '" + loDocStockLinea._Talla + "' ";
                    if (!string.IsNullOrWhiteSpace(loDocStockLinea._Color)) Condicion += " AND color = '" + loDocStockLinea._Color + "' ";

                }
                // Only the first matching row (updateRow[0]) is used from here on, both for the
                // base quantities and for the key of the UPDATE.
                updateRow = ldt.Select(Condicion);
                // Incident type 0 means the article has no initial stock row; NotificarIncidencias
                // lists it under the articles that do not exist in the initial stock.
                if (updateRow.Count() == 0)
                {
                    // El artículo ya no existe
                    StockInicial_Anadir_No_Existen(0, loDocStockLinea._Articulo, loDocStockLinea._Talla, loDocStockLinea._Color);
                    continue;
                }

                // Obtener los datos de los movimientos de stock de un artículo.
                var loFiltros = new Dictionary<string, object>
                {
                    { "FechaDesde", _ldPeriodoIni },
                    { "FechaHasta", Convert.ToDateTime(_Fecha) },
                    { "ArticuloUnico",loDocStockLinea._Articulo }
                };
                // The listing filters mirror the in-memory condition: talla and color narrow the
                // movements only when color handling is on and the value is not blank.
                if (_llColor)
                {
                    if (!string.IsNullOrWhiteSpace(loDocStockLinea._Talla)) loFiltros.Add("TallaUnico", loDocStockLinea._Talla);
                    if (!string.IsNullOrWhiteSpace(loDocStockLinea._Color)) loFiltros.Add("ColorUnico", loDocStockLinea._Color);
                }

                // The warehouse option limits the listing to the same warehouse as the initial
                // stock rows.
                var loOpcion = new Dictionary<string, object>
                {
                    { "nTodosAlbaranesdev ", 0 },
                    { "ctxtAlmacen", _Almacen }
                };

                // The movement window runs from the period start _ldPeriodoIni to the document
                // date _Fecha.
                var lo = new brinoria.listados.Listados.CuentaCorriente { _Filtros = loFiltros, _Opciones = loOpcion };

                // An empty or null result skips the line without recording an incident.
                ldtNew = lo._Execute();


                if (ldtNew != null && ldtNew.Rows.Count > 0)
                {
                    // Only rows of type "R" are kept, and rows with a null tipo are dropped first.
                    // If nothing is left the line is skipped and no notification is raised.
                    // When no row matches, an empty copy of the table is used.
                    var loFilasR = ldtNew.AsEnumerable().Where(loEle => !loEle.IsNull("tipo") && loEle.Field<string>("tipo") == "R").ToList();
                    // Clone copies only the column structure, so the Rows.Count check below sees
                    // zero and the line is skipped.
                    ldtNew = loFilasR.Count > 0 ? loFilasR.CopyToDataTable() : ldtNew.Clone();
                    if (ldtNew.Rows.Count > 0)
                    {
                        // Only the last "R" row of the listing is read for entradas and salidas.
                        // Example: initial units 10, last row entradas 5 and salidas 2, so the new
                        // initial stock is 10 + 5 - 2 = 13.
                        decimal lnStk = Convert.ToDecimal(updateRow[0]["Unidades"]) + ldtNew.Rows[ldtNew.Rows.Count - 1].Field<decimal>("entradas") - ldtNew.Rows[ldtNew.Rows.Count - 1].Field<decimal>("salidas");
                        string lcCampos = " SET UNIDADES = " + DB.SQLString(lnStk);

                        // Weight and boxes follow the same rule as units, each from its own
                        // entradas_/salidas_ columns, and only when the installation tracks them.
                        if (_llPeso)
                        {
                            decimal lnPeso = Convert.ToDecimal(updateRow[0]["Peso"]) + ldtNew.Rows[ldtNew.Rows.Count - 1].Field<decimal>("entradas_peso") - ldtNew.Rows[ldtNew.Rows.Count - 1].Field<decimal>("salidas_peso");
                            lcCampos += ",  PESO = " + DB.SQLString(lnPeso);
                        }
                        // lcCampos is passed by reference to generarStockInicialSeries, which may
                        // append ", REGULARI = 1 " to the same SET clause.
                        if (_llCajas)
                        {
                            decimal lnStkCaj = Convert.ToDecimal(updateRow[0]["Cajas"]) + ldtNew.Rows[ldtNew.Rows.Count - 1].Field<decimal>("entradas_cajas") - ldtNew.Rows[ldtNew.Rows.Count - 1].Field<decimal>("salidas_cajas");
                            lcCampos += ",  CAJAS = " + DB.SQLString(lnStkCaj);
                        }

                        // Comprobar si hay lotes en el artículo
                        if (_llLotes && loDocStockLinea._UsaLotes) existe = generarStockInicialLotes(updateRow, Condicion, loDocStockLinea);

                        // Comprobar si hay series en el artículo
                        if (existe && _llSeries && loDocStockLinea._UsaSeries) existe = generarStockInicialSeries(updateRow, Condicion, loDocStockLinea, lnStk, ref lcCampos);

                        // Actualizar el stock en el stock inicial solo si todo ha sido correcto en las series y en los lotes
                        if (existe) DB.SQLExec(" UPDATE " + DB.SQLDatabase("GESTION", "STOCKINI") + lcCampos +
                                            " WHERE EMPRESA = " + EW_GLOBAL._GetVariable("wc_empresa") +
                                            " AND ALMACEN = " + DB.SQLString(_Almacen) +
                                            " AND LINIA = " + DB.SQLString(updateRow[0]["Linia"]) +
                                            " AND ARTICULO = " + DB.SQLString(updateRow[0]["Articulo"]) +
                                            " AND FECHA = " + DB.SQLString(updateRow[0]["Fecha"]));

                    }
                }
            }


            // An empty list means every line was either updated or skipped without an incident.
            if (_oListaNoExisten.Count == 0)
            {
                // The reminder is needed because the stock is not recalculated here after the
                // initial values change.
                if (!tlAuto) _MessageBoxDoc("Proceso finalizado con éxito." + Environment.NewLine + "No olvide realizar un recálculo de stock.", _TituloMantenimiento, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
            else NotificarIncidencias(tlAuto);

        }

        /// <summary>
        /// Reconciles the serial numbers of one initial stock record with the series regularized in
        /// the inventory. It queries the series of this document line whose article has a stock
        /// value of 0. For each such series whose movements since the period start come only from
        /// REGULARI or INICIAL documents, it registers the series in or out of the initial stock.
        /// Inside a transaction it then checks that the active series count equals tnUnidades. On a
        /// mismatch it rolls back, records incident type 1 and returns false, so the caller skips
        /// the STOCKINI update.
        /// </summary>
        private bool generarStockInicialSeries(DataRow[] tdrStockInicial, string tcCondicion, brinoria.interficies.IDocStockLinea toLin, decimal tnUnidades, ref string tcRef)
        {
            brinoria.serie.StocksDeSeries loSerStock = new brinoria.serie.StocksDeSeries();

            DataTable ldtStockSeries = new DataTable();
            DataTable ldtStockSeriesNew = new DataTable();
            string lcCampos = string.Empty;
            string lcRef = string.Empty;

            // Coger las series del articulo del stock inicial
            DB.SQLExec(""+
                " SELECT articulo" +
                ", space(" + _nLongTalla.ToString() + ") as talla" +
                ", space(" + _nLongColor.ToString() + ") as color" +
                ", linea as linia" +
                ", (CASE WHEN baja = 0 THEN 1.00 ELSE -1.00 END) AS unidades" +
                ", 0.00 as peso" +
                ", fecha" +
                ", serie " +
                " FROM " + DB.SQLDatabase("GESTION", "INICIALSER") + 
                " WHERE EMPRESA = " + EW_GLOBAL._GetVariable("wc_empresa") +
                " AND ALMACEN = " + DB.SQLString(_Almacen) +
                " AND LINEA = " + DB.SQLString(tdrStockInicial[0]["Linia"]) +
                " AND ARTICULO = " + DB.SQLString(tdrStockInicial[0]["Articulo"]) +
                " AND FECHA = " + DB.SQLString(tdrStockInicial[0]["Fecha"])
                ,
                ref ldtStockSeries
            );

            // The regularization rows are tied to this exact document line by date, company,
            // article, warehouse and document number.
            string lcWhereReg = " AND c.fecha = " + DB.SQLString(toLin._Fecha) +
                                  " AND c.empresa = " + DB.SQLString(toLin._Empresa) +
                                  " AND d.articulo = " + DB.SQLString(toLin._Articulo) +
                                  " AND c.almacen = " + DB.SQLString(toLin._Almacen) +
                                  " AND c.documento = " + DB.SQLString(toLin._Documento);

            // Talla and color narrow the query only with color handling on and non-blank values,
            // the same rule as the caller.
            if (_llColor)
            {
                if (!string.IsNullOrWhiteSpace(toLin._Talla)) lcWhereReg += " AND d.talla = " + DB.SQLString(toLin._Talla);
                if (!string.IsNullOrWhiteSpace(toLin._Color)) lcWhereReg += " AND d.color = " + DB.SQLString(toLin._Color);
            }

            // Obtener las series regularizadas en el inventario a partir del artículo, almacén, fecha y linea
            string lcSQL = " SELECT c.almacen" +
                                ", d.articulo" +
                                ", d.talla" +
                                ", d.color" +
                                ", s.serie" +
                                ", (CASE WHEN s.baja = 0 THEN 1.00 ELSE -1.00 END) AS unidades" +
                                ", 0.00 as peso " +
                                " FROM " + DB.SQLDatabase("GESTION", "REGULARI") +  " c  " +
                                " INNER JOIN " + DB.SQLDatabase("GESTION", "REGULARI") +  " d ON c.empresa = d.empresa AND c.almacen = d.almacen AND c.fecha = d.fecha AND c.linia = d.linia AND c.documento = d.documento "+
                                " INNER JOIN " + DB.SQLDatabase("GESTION", "REGULARISER") +" s ON d.empresa = s.empresa AND d.almacen = s.almacen AND d.fecha = s.fecha AND d.linia = s.linea AND d.documento = s.documento " +
                                " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON d.articulo = a.codigo AND a.stock = 0 " +
                                " WHERE 1=1 " + lcWhereReg;
            // Each row carries one series with +1 units when not cancelled (baja = 0) and -1
            // otherwise.
            DataTable ldtSeries = new DataTable();
            // Series sin stock regularizadas en el inventario
            DB.SQLExec(lcSQL, ref ldtSeries);
               
            // The transaction opens before any series is moved so the count check below can undo
            // all the moves of this article. It also opens and commits when ldtSeries is empty.
            DB.SQLBegin();
            
            foreach (DataRow loSer in ldtSeries.Rows)
            {
                // baja ends up true when the first movement in the period is "Alta", and that case
                // calls the Alta method below.
                bool baja = true;
                bool nuevo = true;
                // Obtener los movimientos de una serie
                ldtStockSeriesNew = obtenerMovimientosSeries(toLin, loSer);
                // A series with no movements since the period start is left unchanged.
                if (ldtStockSeriesNew.Rows.Count > 0)
                {
                    // The first row of the filtered history decides the direction.
                    baja = ldtStockSeriesNew.Rows[0].Field<string>("Movimiento").TrimEnd() == "Alta";
                    // One movement from any other document type (a sale, purchase or similar)
                    // makes the series not new, and then it is not touched.
                    foreach (DataRow l in ldtStockSeriesNew.Rows)
                        if (!(l.Field<string>("Doc").TrimEnd() == "REGULARI" || l.Field<string>("Doc").TrimEnd() == "INICIAL")) nuevo = false;

                    if (nuevo)
                    {
                        // The virtual line carries the key of the initial stock record (line,
                        // date, article) so the series is moved inside that record and not the
                        // inventory line.
                        string tcSerie = loSer.Field<string>("serie");
                        // Creamos el objeto LineaDocStockInicialVirtual que sera la línea, creada virtualmente, del documento.
                        LineaDocStockInicialVirtual toLinea = UTILES.ObtenerLineaStockInicialVirtual();
                        // _Linea and _LineaReal both take the same STOCKINI line number.
                        toLinea._Empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                        toLinea._Linea = Convert.ToInt32(tdrStockInicial[0]["Linia"]);
                        toLinea._LineaReal = Convert.ToInt32(tdrStockInicial[0]["Linia"]);
                        toLinea._Articulo = Convert.ToString(tdrStockInicial[0]["Articulo"]);
                        toLinea._Fecha = Convert.ToDateTime(tdrStockInicial[0]["Fecha"]);
                        toLinea._Almacen = toLin._Almacen;
                        // Creamos el objeto Serie de negocio, y le pasamos la linea del documento virtual.
                        brinoria.serie.Serie loSerie = new brinoria.serie.Serie(tcSerie, toLinea);
                        // Movimos la serie según si razón negocio.
                        if (baja)
                        {
                            // A null argument is passed to both the alta and the baja call.
                            loSerie._AltaEnStockInicialPorRegularizacion(null);
                        }
                        else
                        {
                            // Removing a series from the initial stock also marks the STOCKINI row
                            // as regularized, through the SET clause the caller later runs.
                            loSerie._BajaEnStockInicialPorRegularizacion(null);
                            // lcRef stays empty until the first removal, so ", REGULARI = 1 " is
                            // appended to tcRef only once even when several series are removed.
                            if (string.IsNullOrWhiteSpace(lcRef))
                            {
                                lcRef = ", REGULARI = 1 ";
                                tcRef += lcRef;
                            }
                        }
                             
                    }
                }
            }

            // Comprobar que el stock en series de stock inicial coincide con las unidades calculadas
            if (ldtSeries.Rows.Count > 0)
            {
                DataTable ldt = new DataTable();
                // COUNT is grouped by the full record key, so it returns one row when active
                // series exist and no rows when none do.
                DB.SQLExec(" SELECT COUNT(*) AS UNIDADES " +
                            " FROM " + DB.SQLDatabase("GESTION", "INICIALSER") +
                            " WHERE EMPRESA = " + EW_GLOBAL._GetVariable("wc_empresa") +
                            " AND ALMACEN = " + DB.SQLString(_Almacen) +
                            " AND LINEA = " + DB.SQLString(tdrStockInicial[0]["Linia"]) +
                            " AND ARTICULO = " + DB.SQLString(tdrStockInicial[0]["Articulo"]) +
                            " AND FECHA = " + DB.SQLString(tdrStockInicial[0]["Fecha"]) +
                            " AND BAJA = 0  GROUP BY EMPRESA, ALMACEN, LINEA, FECHA, ARTICULO "
                            , ref ldt
                            );
                // The check runs only when exactly one row comes back. Example: tnUnidades 3 with
                // 2 active series gives 2 != 3, so the moves are rolled back. With no active
                // series left, the query returns no rows and the moves are committed.
                if (ldt != null && ldt.Rows.Count == 1 && Convert.ToDecimal(ldt.Rows[0].Field<int>("unidades")) != tnUnidades) {
                    DB.SQLRollback();
                    // Incident type 1 lists the article among those whose changes would not match
                    // the calculated units.
                    StockInicial_Anadir_No_Existen(1, toLin._Articulo, toLin._Talla, toLin._Color);
                    return false;
                }
            }

            // Reached both when the counts match and when no regularized series was found.
            DB.SQLCommit();
            
            return  true;

        }

        /// <summary>
        /// Returns the movement history of one series, limited to movements dated on or after the
        /// period start _ldPeriodoIni.
        /// </summary>
        private DataTable obtenerMovimientosSeries(brinoria.interficies.IDocStockLinea toLin, DataRow itemSeries) {

            var loSerieStockHist = new brinoria.listados.Listados.SeriesHistoricoMovimientos();

            DataTable ldt = new DataTable();

            // The listing is filtered only by the series number; the date window is applied
            // afterwards in memory.
            loSerieStockHist._Filtros.Add("SerieArticuloUnico", itemSeries.Field<string>("serie"));
            loSerieStockHist._Opciones.Add("nTodosCompraVentaD", 0);
            loSerieStockHist._Opciones.Add("nTodosAltaBajaModi", 0);

            ldt = loSerieStockHist._Execute();

            // los movimientos se deben filtar por la fecha del periodo ya que no le podemos pasar la fecha de las _Filtros
            if (ldt.Rows.Count > 0)
            {
                // The loop runs from the last index down so that marking a row deleted does not
                // shift the rows still to be visited.
                for (int i = ldt.Rows.Count - 1; i >= 0; i--)
                {
                    if (ldt.Rows[i].Field<DateTime>("fechadoc") < _ldPeriodoIni) ldt.Rows[i].Delete();
                }
                // AcceptChanges physically removes the deleted rows. Without it they would remain
                // in Rows, and the caller's Rows[0] and Field reads could hit a deleted row and
                // throw.
                ldt.AcceptChanges();
            }
            return ldt;
        }

        /// <summary>
        /// Reconciles the lots of one initial stock record with the lots regularized in the
        /// inventory line. A first pass only validates: a lot missing from the initial stock that
        /// still has a net movement makes the method record incident type 1 and return false before
        /// anything is written. A second pass then inserts the new lots and updates the existing
        /// ones. Returning true lets the caller go on to series and the STOCKINI update.
        /// </summary>
        private bool generarStockInicialLotes(DataRow[] tdrStockInicial, string tcCondicion, brinoria.interficies.IDocStockLinea toLin)
        {

            // Holds the LTSTINI lots of this one STOCKINI row, selected by the same line, article
            // and date key.
            DataTable ldtStockLotes = new DataTable();
            DataTable ldtStockLotesNeww = new DataTable();

            //Coger los lotes del articulo del stock inicial
            DB.SQLExec("" +
                " SELECT articulo" +
                ", talla" +
                ", color" +
                ", linia" +
                ", unidades" +
                ", peso" +
                ", asi" +
                ", fecha" +
                ", lote" +
                ", ubica" +
                " FROM " + DB.SQLDatabase("LOTES", "LTSTINI") +
                " WHERE EMPRESA = " + EW_GLOBAL._GetVariable("wc_empresa") +
                " AND ALMACEN = " + DB.SQLString(_Almacen) +
                " AND LINIA = " + DB.SQLString(tdrStockInicial[0]["Linia"]) +
                " AND ARTICULO = " + DB.SQLString(tdrStockInicial[0]["Articulo"]) +
                " AND FECHA = " + DB.SQLString(tdrStockInicial[0]["Fecha"])
                ,
                ref ldtStockLotes
            );


            brinoria.lote.Clases.Lote loLote = new brinoria.lote.Clases.Lote();

            // The lot regularization rows are tied to this document line by date, company,
            // article, warehouse and document number.
            string loWhere = " AND lt.fecha = " + DB.SQLString(toLin._Fecha) +
                                  " AND lt.empresa = " + DB.SQLString(toLin._Empresa) +
                                  " AND lt.articulo = " + DB.SQLString(toLin._Articulo) +
                                  " AND lt.almacen = " + DB.SQLString(toLin._Almacen) +
                                  " AND lt.documento = " + DB.SQLString(toLin._Documento);

            if (_llColor)
            {
                if (!string.IsNullOrWhiteSpace(toLin._Talla)) loWhere += " AND lt.talla = " + DB.SQLString(toLin._Talla);
                if (!string.IsNullOrWhiteSpace(toLin._Color)) loWhere += " AND lt.color = " + DB.SQLString(toLin._Color);
            }

            // Each returned row carries at least the lot code and its expiry date, which the
            // INSERT below uses.
            DataTable ldtLotes = loLote._Inventa_Lotes_Ltregul(loWhere);



            // ldPeso stays 0 when weight is not tracked, so the nonzero checks then depend on
            // units only.
            decimal ldUnid = 0, ldPeso = 0;

            foreach (DataRow loLot in ldtLotes.Rows)
            {
               // tcCondicion is the caller's article, talla and color filter, here extended with
               // the lot code to find the lot in the initial stock lots.
               if (ldtStockLotes.Select(tcCondicion + " AND lote = '" + loLot.Field<string>("lote") + "' ").Count() == 0)
               {
                    // Es un lote nuevo, detectar los movimientos desde la última regularización de lotes
                    ldtStockLotesNeww = obtenerMovimientosLotes(toLin, loLot);
                    // For a new lot, a result of one row (the count itself) or none is taken as
                    // nothing to adjust. With more rows the first row is read, and a net change in
                    // units or weight stops the whole item before any lot is written.
                    if (ldtStockLotesNeww.Rows.Count > 1)
                    {
                         // Example: unient 5 and unisal 5 give 0 with no weight change, so this
                         // lot does not stop the item.
                         ldUnid = ldtStockLotesNeww.Rows[0].Field<decimal>("unient") - ldtStockLotesNeww.Rows[0].Field<decimal>("unisal");
                        if (_llPeso) ldPeso = ldtStockLotesNeww.Rows[0].Field<decimal>("pesoent") - ldtStockLotesNeww.Rows[0].Field<decimal>("pesosal");
                        if (ldUnid != 0 || ldPeso != 0)
                        {
                            StockInicial_Anadir_No_Existen(1, toLin._Articulo, toLin._Talla, toLin._Color);
                            return false;
                        }
                    }
                }
            }

            // This pass runs only after every new lot has passed the check, so an item is never
            // left with part of its lots written.
            foreach (DataRow loLot in ldtLotes.Rows)
            {
                // The lookup is repeated here because the first pass kept no result.
                DataRow[] updateRow = ldtStockLotes.Select(tcCondicion + " AND lote = '" + loLot.Field<string>("lote") + "' ");
                // The totals are reset for each lot so a value from the previous lot or the
                // validation pass cannot carry over.
                ldUnid = 0;
                ldPeso = 0;
                bool lbNew = true;

                // Si ya existía en el stock inicial, mantenemos su cantidad del stock inicial
                if (updateRow.Count() > 0)
                {
                    // An existing lot starts from its current initial stock units and weight, and
                    // the movements are added to them.
                    ldUnid = Convert.ToDecimal(updateRow[0]["Unidades"]);
                    if (_llPeso) ldPeso = Convert.ToDecimal(updateRow[0]["Peso"]);
                    lbNew = false;
                }

                // Detectar los movimientos desde la última regularización de lotes
                ldtStockLotesNeww = obtenerMovimientosLotes(toLin, loLot);
                // Example: an existing lot with 4 units, then unient 6 and unisal 1, gives 4 + 6 -
                // 1 = 9.
                if (ldtStockLotesNeww.Rows.Count > 0) ldUnid +=  ldtStockLotesNeww.Rows[0].Field<decimal>("unient") - ldtStockLotesNeww.Rows[0].Field<decimal>("unisal");
                string lcCampos = " SET UNIDADES = " + DB.SQLString(ldUnid);
                if (_llPeso)
                {
                    if (ldtStockLotesNeww.Rows.Count > 0) ldPeso += ldtStockLotesNeww.Rows[0].Field<decimal>("pesoent") - ldtStockLotesNeww.Rows[0].Field<decimal>("pesosal");
                    lcCampos += ",  PESO = " + DB.SQLString(ldPeso);
                }

                // New lots are inserted only when they have a nonzero quantity or weight, while
                // existing lots are always updated, even to zero.
                if (lbNew)
                {
                    if (ldUnid != 0 || ldPeso != 0)
                    {
                        // The key fields come from the STOCKINI row, and talla and color from the
                        // document line. UBICA and ASI are stored empty, and FECHA2 holds the
                        // current time.
                        DB.SQLExec("INSERT INTO " + DB.SQLDatabase("LOTES", "LTSTINI") +
                        "  (EMPRESA,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,TALLA,COLOR,ASI) " +
                        "VALUES(" +
                        DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) +
                        ", " +
                        DB.SQLString(tdrStockInicial[0]["Fecha"]) +
                        ", " +
                        DB.SQLString(tdrStockInicial[0]["Articulo"]) +
                        ", " +
                        DB.SQLString(tdrStockInicial[0]["Linia"]) +
                        ", " +
                        DB.SQLString(loLot.Field<string>("lote")) +
                        ", " +
                        DB.SQLString(ldUnid) +
                        ", " +
                        DB.SQLString(_Almacen) +
                        ", " +
                        DB.SQLString(loLot.Field<DateTime?>("caducidad")) +
                        ", " +
                        DB.SQLString(string.Empty) +
                        ", " +
                        DB.SQLString(DateTime.Now) +
                        ", " +
                        DB.SQLString(ldPeso) +
                        ", " +
                        DB.SQLString(toLin._Talla) +
                        ", " +
                        DB.SQLString(toLin._Color) +
                        ", " +
                        DB.SQLString(string.Empty) +
                        ") "
                        );
                    }
                }
                else
                {
                    // The UPDATE uses the same key as the LTSTINI query plus the lot code, so it
                    // changes only this lot's row.
                    DB.SQLExec(" UPDATE " + DB.SQLDatabase("LOTES", "LTSTINI") + lcCampos +
                                    " WHERE EMPRESA = " + EW_GLOBAL._GetVariable("wc_empresa") +
                                    " AND ALMACEN = " + DB.SQLString(_Almacen) +
                                    " AND LINIA = " + DB.SQLString(tdrStockInicial[0]["Linia"]) +
                                    " AND ARTICULO = " + DB.SQLString(tdrStockInicial[0]["Articulo"]) +
                                    " AND FECHA = " + DB.SQLString(tdrStockInicial[0]["Fecha"]) +
                                    " AND LOTE = " + DB.SQLString(loLot.Field<string>("lote")));
                }
            }

            return true;

        }

        private DataTable obtenerMovimientosLotes(brinoria.interficies.IDocStockLinea toLin, DataRow itemLotes)
        {
            // The movements are read for the current warehouse up to the document date _Fecha.
            return brinoria.lote.Clases.Lote._ObtenerLotesArticuloDetalle(toLin, itemLotes, _Almacen, Convert.ToDateTime(_Fecha));
        }

        /// <summary>
        /// Splits the recorded incidents by type into two tables. It raises one warning
        /// notification for each non-empty table, and in interactive mode it then shows a closing
        /// message.
        /// </summary>
        private void NotificarIncidencias(bool tlAuto)
        {
            // Both tables use the same three columns so the notification viewer shows them alike.
            DataTable ldtNoExisten = new DataTable();
            DataColumn column1 = new DataColumn("Artículo", typeof(String));
            DataColumn column2 = new DataColumn("Talla", typeof(string));
            DataColumn column3 = new DataColumn("Color", typeof(string));

            ldtNoExisten.Columns.AddRange(new DataColumn[] {
                column1,
                column2,
                column3
            });

            DataTable ldtNoActualizado = new DataTable();
            DataColumn column4 = new DataColumn("Artículo", typeof(String));
            DataColumn column5 = new DataColumn("Talla", typeof(string));
            DataColumn column6 = new DataColumn("Color", typeof(string));

            ldtNoActualizado.Columns.AddRange(new DataColumn[] {
                column4,
                column5,
                column6
            });



            // Item4 holds the incident type: 0 for an article with no initial stock row, and any
            // other value for one whose update was refused.
            foreach (Tuple<string, string, string, int> Art in _oListaNoExisten)
            {
                DataRow rows;
                if (Art.Item4 == 0) rows = ldtNoExisten.NewRow();
                else rows = ldtNoActualizado.NewRow();
                rows["Artículo"] = Art.Item1;
                // Talla and color are filled only when at least one of them is set; otherwise both
                // cells stay DBNull.
                if (!string.IsNullOrWhiteSpace(Art.Item2) || !string.IsNullOrWhiteSpace(Art.Item3))
                {
                    rows["Talla"] = Art.Item2;
                    rows["Color"] = Art.Item3;
                }

                if (Art.Item4 == 0) ldtNoExisten.Rows.Add(rows);
                else ldtNoActualizado.Rows.Add(rows);
            }

            // Without color handling, the Talla and Color columns are removed so the lists show
            // only the article.
            if (!_llColor)
            {
                ldtNoExisten.Columns.Remove("Talla");
                ldtNoExisten.Columns.Remove("Color");

                ldtNoActualizado.Columns.Remove("Talla");
                ldtNoActualizado.Columns.Remove("Color");
            }
            string DescripNotifica = string.Empty;

            // carga de notificaciones 
            if (ldtNoExisten.Rows.Count > 0)
            {
                // This text is built only when there are articles with no initial stock row.
                DescripNotifica = "No se han podido actualizar algunos artículos porque no existen en el stock inicial." + Environment.NewLine + Environment.NewLine;
                DescripNotifica = DescripNotifica + "Pulse botón acción para ver la lista de artículos no actualizados." + Environment.NewLine + Environment.NewLine;
                DescripNotifica += "El stock de dichos artículos quedará regularizado en el inventario.";

                // _Accion with VisualizadorResultadoProceso lets the user open the table stored in
                // _Datos from the notification, and the schema in the XML keeps the column types.
                var lNotifica = new brinoria.functions.Notificacion
                {
                    _Categoria = "Actualización de stock inicial",
                    _Nombre = "No se han actualizado todos los artículos",
                    _Descrip = DescripNotifica,
                    _Icono = brinoria.functions.NotificaIconos.warning.ToString(),
                    _Permanente = false,
                    _Visto = false,
                    _Usuario = "",
                    _Datos = DatatableToXMLStringWithSchema(ldtNoExisten),
                    _Libreria = "brinoria.functions",
                    _Clase = "VisualizadorResultadoProceso",
                    _Accion = true,
                    _Imagen = "table_grey_16"
                };
                // Añado notificación
                brinoria.functions.Notifica._This._Add(lNotifica);
            }

            // This second notification is raised on its own, so a run can produce both warnings.
            if (ldtNoActualizado.Rows.Count > 0)
            {
                DescripNotifica = "No se han podido actualizar algunos artículos por que las modificaciones a realizar no permitirían informar el " +
                    "número de unidades de stock inicial que corresponde." + Environment.NewLine + Environment.NewLine;
                DescripNotifica = DescripNotifica + "Pulse botón Acción para ver la lista de artículos no actualizados." + Environment.NewLine + Environment.NewLine;
                DescripNotifica += "El stock de dichos artículos quedará regularizado en el inventario.";

                var lNotifica = new brinoria.functions.Notificacion
                {
                    _Categoria = "Actualización de stock inicial",
                    _Nombre = "No se han actualizado todos los artículos",
                    _Descrip = DescripNotifica,
                    _Icono = brinoria.functions.NotificaIconos.warning.ToString(),
                    _Permanente = false,
                    _Visto = false,
                    _Usuario = "",
                    _Datos = DatatableToXMLStringWithSchema(ldtNoActualizado),
                    _Libreria = "brinoria.functions",
                    _Clase = "VisualizadorResultadoProceso",
                    _Accion = true,
                    _Imagen = "table_grey_16"
                };
                // Añado notificación
                brinoria.functions.Notifica._This._Add(lNotifica);
            }
            // This closing message is shown whenever the method runs in interactive mode, since
            // the caller invokes it only when incidents exist.
            if(!tlAuto) _MessageBoxDoc("El proceso ha finalizado. " + Environment.NewLine + "Revise las notificaciones porque no se ha podido actualizar stock inicial de todos los artículos." + Environment.NewLine + "No olvide realizar un recálculo de stock.", _TituloMantenimiento, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);

        }

        /// <summary>
        ///  Convertir un objeto DataTable en formato XML
        /// </summary>
        /// <param name="tdtDatos">DataTable a convertir</param>
        private string DatatableToXMLStringWithSchema(DataTable tdtDatos)
        {
            // DefaultView.ToTable builds a new table that belongs to no DataSet, so it can be
            // added below whatever DataSet owns the source table.
            DataTable ldt = tdtDatos.DefaultView.ToTable();
            //
            // Add the table to a new dataset.
            //
            DataSet ds = new DataSet();
            ds.Tables.Add(ldt);
            //
            // Returns the output with the XML schema.
            //
            StringWriter sw = new StringWriter();
            // WriteSchema puts the column definitions in the output, so the reader can rebuild the
            // table with the same columns and types.
            ds.WriteXml(sw, XmlWriteMode.WriteSchema);
            return sw.ToString();
        }


        #endregion
    }
}
