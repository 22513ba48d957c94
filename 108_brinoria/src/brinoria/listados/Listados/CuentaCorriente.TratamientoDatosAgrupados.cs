/*
 * Post-processes the movement rows in _dtDades for a current-account listing, grouped either by
 * article with size and color or by account. Each grouping method adds display columns and walks
 * the original rows once. It appends a bold header row (ordre 0) whenever the group key changes
 * and a bold total row (ordre 2) when a group closes, and marks the data rows ordre 1. It then
 * re-sorts the table so each group reads header, movements, total. The article grouping also keeps
 * running balances in the new stock columns. datosAcumular builds _dtDades from partial tables,
 * and the other helpers read lot settings and filter dates from global state and _Filtros.
 */
using CallaBex.Onboarding.Interfaces;
using System;
using System.Data;
using brinoria.db;
using brinoria.@global;

namespace brinoria.listados.Listados
{
    public partial class CuentaCorriente : brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// Needs _dtDades to hold the movement rows ordered so that rows sharing articulo, talla
        /// and color are consecutive. A key that reappears later gets a second header and total,
        /// which the final sort places beside the first. The loop bound registres is read before
        /// any row is appended, so the added header and total rows are never visited as data.
        /// </summary>
        private void TratarDatosAgrupadosPorArticulo()
        {
            // DataColumnCollection.Add throws on a duplicate column name, so this method can run
            // only once on a given table.
            _dtDades.Columns.Add(new DataColumn("stock", typeof(decimal)));
            _dtDades.Columns.Add(new DataColumn("stock_cajas", typeof(decimal)));
            _dtDades.Columns.Add(new DataColumn("stock_peso", typeof(decimal)));
            _dtDades.Columns.Add(new DataColumn("stock_series", typeof(decimal)));
            _dtDades.Columns.Add(new DataColumn("nombre_almacen", typeof(string)));
            _dtDades.Columns.Add(new DataColumn("nombre_almdest", typeof(string)));
            _dtDades.Columns.Add(new DataColumn("ordre", typeof(int)));
            _dtDades.Columns.Add(new DataColumn("articulo2", typeof(string)));
            _dtDades.Columns.Add(new DataColumn("bold", typeof(bool)));
            
            int registres = _dtDades.Rows.Count;
            // Running balances of the current group, written into each data row. Unlike the totals
            // below, they follow inventory resets.
            decimal stock = 0;
            decimal stockcajas = 0;
            decimal stockpeso = 0;
            // The lot balances are reset when a new group starts, like the other balances.
            decimal stockLotes = 0;
            decimal stockLotesPeso = 0;
            decimal stockSeries = 0;

            // Sums of the movement columns of the current group, taken after each row is
            // rewritten, so a reset row adds only its difference and an AA row adds zero. They are
            // emitted in the total row and zeroed after it.
            decimal totalentradas = 0;
            decimal totalsalidas = 0;
            decimal totalentradascajas = 0;
            decimal totalsalidascajas = 0;
            decimal totalentradaspeso = 0;
            decimal totalsalidaspeso = 0;
            decimal totalentradaslotes = 0;
            decimal totalsalidaslotes = 0;
            decimal totalentradaslotespeso = 0;
            decimal totalsalidaslotespeso = 0;
            decimal totalentradasseries = 0;
            decimal totalsalidasseries = 0;

            // Sentinel key that a real row is not expected to match, so the first row opens a
            // group without emitting a total for a previous one.
            string codigo = "|@#~";
            string codigo_traspaso = "";
            string codigo_articulo = "";
            string codigo_almacen = "";
            string talla = "";
            string color = "";
            // fecha_stock and tipo_stock hold the fecha and tipo of the row that opened the group
            // or last reset the balance; the R test below compares against them.
            DateTime? fecha_stock = null;
            string tipo_stock = "";

            for (int i = 0; i < registres; i++)
            {
                // The group key is the plain concatenation of articulo, talla and color.
                if ((_dtDades.Rows[i].Field<string>("articulo") +
                    _dtDades.Rows[i].Field<string>("talla") + 
                    _dtDades.Rows[i].Field<string>("color")) != codigo)
                {
                    //Total per articles
                    if (codigo != "|@#~")
                    {
                        // Total row for the group being closed. Its almacen is the warehouse of
                        // the last data row processed, because codigo_almacen is updated on every
                        // row, not only when a group opens.
                        DataRow drRow = _dtDades.NewRow();
                            drRow["articulo"] = "";
                            drRow["articulo2"] = codigo_traspaso;
                            drRow["nombre_articulo"] = "TOTAL " + codigo_traspaso;
                            drRow["almacen"] = (_datosDeMultiplesAlmacenes?"":codigo_almacen);
                            drRow["talla"] = talla;
                            drRow["color"] = color;
                            drRow["ordre"] = 2;
                            drRow["bold"] = true;
                            drRow["artserie"] = false;
                            drRow["artlote"] = false;
                            drRow["entradas"] = totalentradas;
                            drRow["salidas"] = totalsalidas;
                            drRow["entradas_cajas"] = totalentradascajas;
                            drRow["salidas_cajas"] = totalsalidascajas;
                            drRow["entradas_peso"] = totalentradaspeso;
                            drRow["salidas_peso"] = totalsalidaspeso;
                            drRow["lote_entradas"] = totalentradaslotes;
                            drRow["lote_salidas"] = totalsalidaslotes;
                            drRow["lote_entradas_peso"] = totalentradaslotespeso;
                            drRow["lote_salidas_peso"] = totalsalidaslotespeso;
                            drRow["serieart_entradas"] = totalentradasseries;
                            drRow["serieart_salidas"] = totalsalidasseries;
                        _dtDades.Rows.Add(drRow);
                        
                        totalentradas = 0;
                        totalsalidas = 0;
                        totalentradascajas = 0;
                        totalsalidascajas = 0;
                        totalentradaspeso = 0;
                        totalsalidaspeso = 0;
                        totalentradaslotes = 0;
                        totalsalidaslotes = 0;
                        totalentradaslotespeso = 0;
                        totalsalidaslotespeso = 0;
                        totalentradasseries = 0;
                        totalsalidasseries = 0;
                    }
                    
                    // The header leaves articulo empty and keeps the code in articulo2, so the
                    // final sort places it with its movements, and ordre 0 puts it first.
                    DataRow drRow1 = _dtDades.NewRow();
                    drRow1["articulo"] = "";
                    drRow1["articulo2"] = _dtDades.Rows[i].Field<string>("articulo");
                    drRow1["nombre_articulo"] = (_dtDades.Rows[i].Field<string>("articulo").Trim() + " - " + _dtDades.Rows[i].Field<string>("nombre_articulo"));
                    drRow1["almacen"] = (_datosDeMultiplesAlmacenes ? "" : _dtDades.Rows[i].Field<string>("almacen"));
                    drRow1["talla"] = _dtDades.Rows[i].Field<string>("talla");
                    drRow1["color"] = _dtDades.Rows[i].Field<string>("color");
                    drRow1["ordre"] = 0;
                    drRow1["bold"] = true;
                    drRow1["artserie"] = false;
                    drRow1["artlote"] = false;
                    _dtDades.Rows.Add(drRow1);
                    
                    // Unit, box, weight, lot and serial balances restart at zero for each group.
                    stock = 0;
                    stockcajas = 0;
                    stockpeso = 0;
                    stockLotes = 0;
                    stockLotesPeso = 0;
                    stockSeries = 0;

                    // Group state is taken from the group's first row, so that row's own fecha and
                    // tipo become the reference for the R test.
                    codigo = _dtDades.Rows[i].Field<string>("articulo") +
                          _dtDades.Rows[i].Field<string>("talla") + 
                          _dtDades.Rows[i].Field<string>("color");
                    codigo_traspaso = _dtDades.Rows[i].Field<string>("articulo");
                    codigo_articulo = _dtDades.Rows[i].Field<string>("articulo");
                    codigo_almacen = _dtDades.Rows[i].Field<string>("almacen");
                    talla = _dtDades.Rows[i].Field<string>("talla");
                    color = _dtDades.Rows[i].Field<string>("color");
                    fecha_stock = _dtDades.Rows[i].Field<DateTime>("fecha");
                    tipo_stock = _dtDades.Rows[i].Field<string>("tipo");
                }

                // A row resets the balance instead of moving it in two cases. The first is an SI
                // row whose almacen equals the previous row's warehouse, or its own for a group's
                // first row. The second is an R row whose fecha or untrimmed tipo differs from the
                // row that opened the group or last reset. An R row that opens a group matches
                // itself and so accumulates. On reset, each entradas column becomes its difference
                // from the balance and the balance takes the row's value: a balance of 10 and
                // entradas of 14 give entradas 4 and a balance of 14.
                if ((_dtDades.Rows[i].Field<string>("tipo").Trim() == "SI" && //Es un inventari
                     _dtDades.Rows[i].Field<string>("almacen") == codigo_almacen) ||  //el codi de almacen coincideix amb la linia anterior
                    (_dtDades.Rows[i].Field<string>("tipo").Trim() == "R" &&
                     (_dtDades.Rows[i].Field<DateTime>("fecha") != fecha_stock ||
                      _dtDades.Rows[i].Field<string>("tipo") != tipo_stock)))
                {
                    //actualitzam els valors de la línia actual si procedeix.
                    decimal _entradasActualitzades = (_dtDades.Rows[i].Field<decimal>("entradas") - stock);
                    // The difference has to be computed from the old balance before the balance is
                    // overwritten. The salidas columns are left as they are on a reset row and are
                    // not subtracted.
                    stock = _dtDades.Rows[i].Field<decimal>("entradas");
                    _dtDades.Rows[i]["entradas"] = _entradasActualitzades;

                    decimal _cajasActualitzades = (_dtDades.Rows[i].Field<decimal>("entradas_cajas") - stockcajas);
                    stockcajas = _dtDades.Rows[i].Field<decimal>("entradas_cajas");
                    _dtDades.Rows[i]["entradas_cajas"] = _cajasActualitzades;

                    decimal _pesoActualitzats = (_dtDades.Rows[i].Field<decimal>("entradas_peso") - stockpeso);
                    stockpeso = _dtDades.Rows[i].Field<decimal>("entradas_peso");
                    _dtDades.Rows[i]["entradas_peso"] = _pesoActualitzats;

                    decimal _lotesActualitzats = (_dtDades.Rows[i].Field<decimal>("lote_entradas") - stockLotes);
                    stockLotes = _dtDades.Rows[i].Field<decimal>("lote_entradas");
                    _dtDades.Rows[i]["lote_entradas"] = _lotesActualitzats;

                    decimal _lotesPesoActualitzats = (_dtDades.Rows[i].Field<decimal>("lote_entradas_peso") - stockLotesPeso);
                    stockLotesPeso = _dtDades.Rows[i].Field<decimal>("lote_entradas_peso");
                    _dtDades.Rows[i]["lote_entradas_peso"] = _lotesPesoActualitzats;

                    decimal _seriesActualitzades = (_dtDades.Rows[i].Field<decimal>("serieart_entradas") - stockSeries);
                    stockSeries = _dtDades.Rows[i].Field<decimal>("serieart_entradas");
                    _dtDades.Rows[i]["serieart_entradas"] = _seriesActualitzades;

                    fecha_stock = _dtDades.Rows[i].Field<DateTime>("fecha");
                    tipo_stock = _dtDades.Rows[i].Field<string>("tipo");
                }
                else
                {
                    // Any other row moves each balance by its entradas minus salidas. For example,
                    // a balance of 14 with entradas 5 and salidas 2 becomes 17.
                    stock += _dtDades.Rows[i].Field<decimal>("entradas") - _dtDades.Rows[i].Field<decimal>("salidas");
                    stockcajas += _dtDades.Rows[i].Field<decimal>("entradas_cajas") - _dtDades.Rows[i].Field<decimal>("salidas_cajas");
                    stockpeso += _dtDades.Rows[i].Field<decimal>("entradas_peso") - _dtDades.Rows[i].Field<decimal>("salidas_peso");
                    stockLotes += _dtDades.Rows[i].Field<decimal>("lote_entradas") - _dtDades.Rows[i].Field<decimal>("lote_salidas");
                    stockLotesPeso += _dtDades.Rows[i].Field<decimal>("lote_entradas_peso") - _dtDades.Rows[i].Field<decimal>("lote_salidas_peso");
                    stockSeries += _dtDades.Rows[i].Field<decimal>("serieart_entradas") - _dtDades.Rows[i].Field<decimal>("serieart_salidas");
                }

                //Armazenem l'emmagatzament actual abans de realitzar l'increment de l'emmagatzament per canvis dins del codi article
                codigo_almacen = _dtDades.Rows[i].Field<string>("almacen");
                // Units, boxes, weight and serials are written to the row. The two lot balances
                // only serve to compute the reset differences above.
                _dtDades.Rows[i]["stock"] = stock;
                _dtDades.Rows[i]["stock_cajas"] = stockcajas;
                _dtDades.Rows[i]["stock_peso"] = stockpeso;
                _dtDades.Rows[i]["stock_series"] = stockSeries;
                _dtDades.Rows[i]["ordre"] = 1;
                // Copied before an AA row blanks articulo, so the sort still keeps that row in its
                // group.
                _dtDades.Rows[i]["articulo2"] = _dtDades.Rows[i].Field<string>("articulo");
                
                // This runs after the balance update, so an AA row's quantities stay in the
                // running stock. Its movements are zeroed before the totals below, so they count
                // nothing in the group total: entradas 50 and salidas 20 leave a balance of 30 and
                // add 0 to both totals.
                if (_dtDades.Rows[i].Field<string>("tipo").Trim() == "AA")
                {
                    _dtDades.Rows[i]["articulo"] = "";
                    _dtDades.Rows[i]["nombre_articulo"] = "ACUMULADO ANTERIOR";
                    _dtDades.Rows[i]["ordre"] = 1;
                    _dtDades.Rows[i]["bold"] = true;
                    _dtDades.Rows[i]["entradas"] = 0;
                    _dtDades.Rows[i]["salidas"] = 0;
                    _dtDades.Rows[i]["entradas_cajas"] = 0;
                    _dtDades.Rows[i]["salidas_cajas"] = 0;
                    _dtDades.Rows[i]["entradas_peso"] = 0;
                    _dtDades.Rows[i]["salidas_peso"] = 0;
                    _dtDades.Rows[i]["lote_entradas"] = 0;
                    _dtDades.Rows[i]["lote_salidas"] = 0;
                    _dtDades.Rows[i]["lote_entradas_peso"] = 0;
                    _dtDades.Rows[i]["lote_salidas_peso"] = 0;
                    _dtDades.Rows[i]["serieart_entradas"] = 0;
                    _dtDades.Rows[i]["serieart_salidas"] = 0;
                }

                // Group totals add the row's values as they stand now, after any reset rewrite or
                // AA zeroing.
                totalentradas += _dtDades.Rows[i].Field<decimal>("entradas");
                totalsalidas += _dtDades.Rows[i].Field<decimal>("salidas");
                totalentradascajas += _dtDades.Rows[i].Field<decimal>("entradas_cajas");
                totalsalidascajas += _dtDades.Rows[i].Field<decimal>("salidas_cajas");
                totalentradaspeso += _dtDades.Rows[i].Field<decimal>("entradas_peso");
                totalsalidaspeso += _dtDades.Rows[i].Field<decimal>("salidas_peso");
                totalentradaslotes += _dtDades.Rows[i].Field<decimal>("lote_entradas");
                totalsalidaslotes += _dtDades.Rows[i].Field<decimal>("lote_salidas");
                totalentradaslotespeso += _dtDades.Rows[i].Field<decimal>("lote_entradas_peso");
                totalsalidaslotespeso += _dtDades.Rows[i].Field<decimal>("lote_salidas_peso");
                totalentradasseries += _dtDades.Rows[i].Field<decimal>("serieart_entradas");
                totalsalidasseries += _dtDades.Rows[i].Field<decimal>("serieart_salidas");

                // For transfer rows, each of the two warehouse names is looked up with DB.SQLValor
                // and prefixed with its trimmed code. With several warehouses, a TT row's almacen
                // becomes the destination. codigo_almacen has already taken the source warehouse
                // by then, so the next row's SI test compares against the source.
                if (_dtDades.Rows[i].Field<string>("tipo").Trim() == "TR"
                    || _dtDades.Rows[i].Field<string>("tipo").Trim() == "TT")
                {
                    _dtDades.Rows[i]["nombre_almacen"] = _dtDades.Rows[i].Field<string>("almacen").Trim() + " - " + DB.SQLValor("ALMACEN", "CODIGO", _dtDades.Rows[i].Field<string>("almacen"), "NOMBRE", "GESTION");
                    _dtDades.Rows[i]["nombre_almdest"] = _dtDades.Rows[i].Field<string>("almdest").Trim() + " - " + DB.SQLValor("ALMACEN", "CODIGO", _dtDades.Rows[i].Field<string>("almdest"), "NOMBRE", "GESTION");
                    if (_datosDeMultiplesAlmacenes && _dtDades.Rows[i].Field<string>("tipo").Trim() == "TT")
                    { 
                        _dtDades.Rows[i]["almacen"] = _dtDades.Rows[i].Field<string>("almdest").Trim();
                    }
                }
            }

            //Total de l'ultim article
            DataRow drAnterior = _dtDades.NewRow();
            // Closing total for the last group, added even when there were no input rows; in that
            // case it has an empty code and all totals are zero. Unlike the totals added inside
            // the loop, it also carries the final unit and serial balances.
            drAnterior["articulo"] = "";
            drAnterior["articulo2"] = codigo_traspaso;
            drAnterior["nombre_articulo"] = "TOTAL " + codigo_traspaso;
            drAnterior["almacen"] = (_datosDeMultiplesAlmacenes ? "" : codigo_almacen);
            drAnterior["talla"] = talla;
            drAnterior["color"] = color;
            drAnterior["ordre"] = 2;
            drAnterior["bold"] = true;
            drAnterior["artserie"] = false;
            drAnterior["artlote"] = false;
            drAnterior["entradas"] = totalentradas;
            drAnterior["salidas"] = totalsalidas;
            drAnterior["entradas_cajas"] = totalentradascajas;
            drAnterior["salidas_cajas"] = totalsalidascajas;
            drAnterior["entradas_peso"] = totalentradaspeso;
            drAnterior["salidas_peso"] = totalsalidaspeso;
            drAnterior["lote_entradas"] = totalentradaslotes;
            drAnterior["lote_salidas"] = totalsalidaslotes;
            drAnterior["lote_entradas_peso"] = totalentradaslotespeso;
            drAnterior["lote_salidas_peso"] = totalsalidaslotespeso;
            drAnterior["serieart_entradas"] = totalentradasseries;
            drAnterior["serieart_salidas"] = totalsalidasseries;
            drAnterior["stock"] = stock;
            drAnterior["stock_series"] = stockSeries;
            _dtDades.Rows.Add(drAnterior);
            // ordre comes right after talla and color, so within each key the header, movements
            // and total appear in that order. Data rows are then ordered by fecha and the
            // remaining columns.
            _dtDades.DefaultView.Sort = "articulo2 ASC, talla ASC, color ASC, ordre ASC, fecha ASC, orden ASC, tipo ASC, letra ASC, numero ASC ";
            // ToTable builds a new table, so _dtDades now refers to a different object. Any other
            // reference to the previous table still sees the unsorted rows.
            _dtDades = _dtDades.DefaultView.ToTable();
        }
        /// <summary>
        /// Follows the same header and total pattern as the article grouping, keyed on cuenta alone
        /// and without running balances. Rows of the same account must be consecutive for it to get
        /// a single header and a single total.
        /// </summary>
        private void TratarDatosAgrupadosPorCuenta()
        {
            _dtDades.Columns.Add(new DataColumn("nombre_almacen", typeof(string)));
            _dtDades.Columns.Add(new DataColumn("nombre_almdest", typeof(string)));
            _dtDades.Columns.Add(new DataColumn("ordre", typeof(int)));
            _dtDades.Columns.Add(new DataColumn("cuenta2", typeof(string)));
            _dtDades.Columns.Add(new DataColumn("bold", typeof(bool)));

            int registres = _dtDades.Rows.Count;
            string codigo = "|@#~";
            string codigo_cuenta = "";
            
            decimal totalentradas = 0;
            decimal totalsalidas = 0;
            decimal totalentradascajas = 0;
            decimal totalsalidascajas = 0;
            decimal totalentradaspeso = 0;
            decimal totalsalidaspeso = 0;
            decimal totalentradaslotes = 0;
            decimal totalsalidaslotes = 0;
            decimal totalentradaslotespeso = 0;
            decimal totalsalidaslotespeso = 0;
            decimal totalentradasseries = 0;
            decimal totalsalidasseries = 0;

            for (int i = 0; i < registres; i++)
            {
                if (_dtDades.Rows[i].Field<string>("cuenta") != codigo)
                {
                    //Total per comptes
                    if (codigo != "|@#~")
                    {
                        DataRow drRow = _dtDades.NewRow();
                            drRow["cuenta"] = "";
                            drRow["cuenta2"] = codigo_cuenta;
                            // A blank account code is labelled Sin cuenta in the total as well as
                            // in the header.
                            drRow["nombre_cuenta"] = "TOTAL " + (string.IsNullOrWhiteSpace(codigo_cuenta) ? "Sin cuenta" : codigo_cuenta);
                            drRow["ordre"] = 2;
                            drRow["bold"] = true;
                            drRow["artserie"] = false;
                            drRow["artlote"] = false;
                            drRow["entradas"] = totalentradas;
                            drRow["salidas"] = totalsalidas;
                            drRow["entradas_cajas"] = totalentradascajas;
                            drRow["salidas_cajas"] = totalsalidascajas;
                            drRow["entradas_peso"] = totalentradaspeso;
                            drRow["salidas_peso"] = totalsalidaspeso;
                            drRow["lote_entradas"] = totalentradaslotes;
                            drRow["lote_salidas"] = totalsalidaslotes;
                            drRow["lote_entradas_peso"] = totalentradaslotespeso;
                            drRow["lote_salidas_peso"] = totalsalidaslotespeso;
                            drRow["serieart_entradas"] = totalentradasseries;
                            drRow["serieart_salidas"] = totalsalidasseries;
                        _dtDades.Rows.Add(drRow);
                        
                        totalentradas = 0;
                        totalsalidas = 0;
                        totalentradascajas = 0;
                        totalsalidascajas = 0;
                        totalentradaspeso = 0;
                        totalsalidaspeso = 0;
                        totalentradaslotes = 0;
                        totalsalidaslotes = 0;
                        totalentradaslotespeso = 0;
                        totalsalidaslotespeso = 0;
                        totalentradasseries = 0;
                        totalsalidasseries = 0;
                    }
                    
                    DataRow drRow1 = _dtDades.NewRow();
                    drRow1["cuenta"] = "";
                    drRow1["cuenta2"] = _dtDades.Rows[i].Field<string>("cuenta");
                    // The header shows code and name, or Sin cuenta when the code is blank after
                    // trimming.
                    if (string.IsNullOrWhiteSpace(_dtDades.Rows[i].Field<string>("cuenta").Trim()))
                    {
                        drRow1["nombre_cuenta"] = "Sin cuenta";
                    }
                    else { 
                        drRow1["nombre_cuenta"] = (_dtDades.Rows[i].Field<string>("cuenta").Trim() + " - " + _dtDades.Rows[i].Field<string>("nombre_cuenta"));
                    }
                    drRow1["ordre"] = 0;
                    drRow1["bold"] = true;
                    drRow1["artserie"] = false;
                    drRow1["artlote"] = false;
                    _dtDades.Rows.Add(drRow1);

                    codigo = _dtDades.Rows[i].Field<string>("cuenta");
                    codigo_cuenta = _dtDades.Rows[i].Field<string>("cuenta");
                }

                // cuenta2 is copied before an AA row blanks cuenta, so that row stays in its
                // account's group during the sort.
                _dtDades.Rows[i]["ordre"] = 1;
                _dtDades.Rows[i]["cuenta2"] = _dtDades.Rows[i].Field<string>("cuenta");
                // The zeroing comes before the sums below, so AA rows add nothing to the account
                // totals.
                if (_dtDades.Rows[i].Field<string>("tipo").Trim() == "AA")
                {
                    _dtDades.Rows[i]["cuenta"] = "";
                    _dtDades.Rows[i]["nombre_cuenta"] = "ACUMULADO ANTERIOR";
                    _dtDades.Rows[i]["ordre"] = 1;
                    _dtDades.Rows[i]["bold"] = true;
                    _dtDades.Rows[i]["entradas"] = 0;
                    _dtDades.Rows[i]["salidas"] = 0;
                    _dtDades.Rows[i]["entradas_cajas"] = 0;
                    _dtDades.Rows[i]["salidas_cajas"] = 0;
                    _dtDades.Rows[i]["entradas_peso"] = 0;
                    _dtDades.Rows[i]["salidas_peso"] = 0;
                    _dtDades.Rows[i]["lote_entradas"] = 0;
                    _dtDades.Rows[i]["lote_salidas"] = 0;
                    _dtDades.Rows[i]["lote_entradas_peso"] = 0;
                    _dtDades.Rows[i]["lote_salidas_peso"] = 0;
                    _dtDades.Rows[i]["serieart_entradas"] = 0;
                    _dtDades.Rows[i]["serieart_salidas"] = 0;
                }

                totalentradas += _dtDades.Rows[i].Field<decimal>("entradas");
                totalsalidas += _dtDades.Rows[i].Field<decimal>("salidas");
                totalentradascajas += _dtDades.Rows[i].Field<decimal>("entradas_cajas");
                totalsalidascajas += _dtDades.Rows[i].Field<decimal>("salidas_cajas");
                totalentradaspeso += _dtDades.Rows[i].Field<decimal>("entradas_peso");
                totalsalidaspeso += _dtDades.Rows[i].Field<decimal>("salidas_peso");
                totalentradaslotes += _dtDades.Rows[i].Field<decimal>("lote_entradas");
                totalsalidaslotes += _dtDades.Rows[i].Field<decimal>("lote_salidas");
                totalentradaslotespeso += _dtDades.Rows[i].Field<decimal>("lote_entradas_peso");
                totalsalidaslotespeso += _dtDades.Rows[i].Field<decimal>("lote_salidas_peso");
                totalentradasseries += _dtDades.Rows[i].Field<decimal>("serieart_entradas");
                totalsalidasseries += _dtDades.Rows[i].Field<decimal>("serieart_salidas");

                if (_dtDades.Rows[i].Field<string>("tipo").Trim() == "TR"
                    || _dtDades.Rows[i].Field<string>("tipo").Trim() == "TT")
                {
                    _dtDades.Rows[i]["nombre_almacen"] = _dtDades.Rows[i].Field<string>("almacen").Trim() + " - " + DB.SQLValor("ALMACEN", "CODIGO", _dtDades.Rows[i].Field<string>("almacen"), "NOMBRE", "GESTION");
                    _dtDades.Rows[i]["nombre_almdest"] = _dtDades.Rows[i].Field<string>("almdest").Trim() + " - " + DB.SQLValor("ALMACEN", "CODIGO", _dtDades.Rows[i].Field<string>("almdest"), "NOMBRE", "GESTION");
                    if (_datosDeMultiplesAlmacenes && _dtDades.Rows[i].Field<string>("tipo").Trim() == "TT")
                    { 
                        _dtDades.Rows[i]["almacen"] = _dtDades.Rows[i].Field<string>("almdest").Trim();
                    }
                }
            }

            //Total de l'ultim compte
            DataRow drAnterior = _dtDades.NewRow();
            // Closing total for the last account, appended even with no input rows, in which case
            // it reads TOTAL Sin cuenta with zero totals.
            drAnterior["cuenta"] = "";
            drAnterior["cuenta2"] = codigo_cuenta;
            drAnterior["nombre_cuenta"] = "TOTAL " + (string.IsNullOrWhiteSpace(codigo_cuenta) ? "Sin cuenta" : codigo_cuenta);
            drAnterior["ordre"] = 2;
            drAnterior["bold"] = true;
            drAnterior["artserie"] = false;
            drAnterior["artlote"] = false;
            drAnterior["entradas"] = totalentradas;
            drAnterior["salidas"] = totalsalidas;
            drAnterior["entradas_cajas"] = totalentradascajas;
            drAnterior["salidas_cajas"] = totalsalidascajas;
            drAnterior["entradas_peso"] = totalentradaspeso;
            drAnterior["salidas_peso"] = totalsalidaspeso;
            drAnterior["lote_entradas"] = totalentradaslotes;
            drAnterior["lote_salidas"] = totalsalidaslotes;
            drAnterior["lote_entradas_peso"] = totalentradaslotespeso;
            drAnterior["lote_salidas_peso"] = totalsalidaslotespeso;
            drAnterior["serieart_entradas"] = totalentradasseries;
            drAnterior["serieart_salidas"] = totalsalidasseries;
            _dtDades.Rows.Add(drAnterior);
            // ordre comes directly after cuenta2, so each account lists header, movements, total.
            // Its movements are ordered by article, size, color, then date.
            _dtDades.DefaultView.Sort = "cuenta2 ASC, ordre ASC, articulo ASC, talla ASC, color ASC, fecha ASC, orden ASC, tipo ASC, letra ASC, numero ASC ";
            _dtDades = _dtDades.DefaultView.ToTable();
        }
        /// <summary>
        /// A null or empty table adds nothing and returns true. The first non-empty table is
        /// adopted by reference as _dtDades. Later tables are merged through DB.SQLUnionDatatable,
        /// which receives _dtDades by reference and may replace it, and its result is returned.
        /// </summary>
        private bool datosAcumular(DataTable tdtAcumular)
        {
            bool lCorrecto = true ;
            if (tdtAcumular != null && tdtAcumular.Rows.Count > 0)
            {
                if (_dtDades == null)
                {
                    _dtDades = tdtAcumular;
                }
                else
                {
                    lCorrecto = DB.SQLUnionDatatable(ref _dtDades, tdtAcumular); 
                }
            }
            return lCorrecto;
        }
        /// <summary>
        /// The result is lowercased and trimmed: partida when wl_torbetro is set, otherwise the
        /// configured lot definition when lots are used, otherwise lote.
        /// </summary>
        private string getNombreLotes()
        {
            string cNombre = "Lote";
            // The "wl_torbetro" setting takes precedence and forces the label "Partida" even when lots
            // are in use.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"))) 
            {
                cNombre = "Partida";
            }
            else if (_lUsaLotes)
            {
                cNombre = ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._Definicion;
            }

            return cNombre.ToLower().Trim();
        }
        private bool getSinCaducidadLotes()
        {
            // True whenever lots are not used; otherwise it is the Sin_Caducidad flag of the lot
            // configuration.
            return !_lUsaLotes || ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._Sin_Caducidad;
        }
        /// <summary>
        /// Reads the filter stored under tcFiltro followed by tcRango, so a filter X with range
        /// Desde is looked up as XDesde.
        /// </summary>
        private DateTime filtroFechaAcumulado(string tcFiltro, string tcRango)
        {
            DateTime dFecha = _dPeriodoIni;
            object value = null;
            // TryGetValue leaves value null when the key is missing, which sends control to the
            // fallback. A stored value that is not convertible to a date makes Convert.ToDateTime
            // throw.
            _Filtros.TryGetValue(tcFiltro + tcRango, out value);
            if (value != null)
            {
                dFecha = Convert.ToDateTime(value);
                value = null;
            }
            else
            {
                // With no stored filter, Desde gives _dPeriodoIni and Hasta gives _dPeriodoFin.
                // Any other range keeps the initial _dPeriodoIni.
                if (tcRango == "Desde")
                {
                    dFecha = _dPeriodoIni;
                }

                if (tcRango == "Hasta")
                {
                    dFecha = _dPeriodoFin;
                }
            }
            return dFecha;
        }

        /// <summary>
        /// Read once, when the class is first used, so later changes to "wl_torbetro" are not picked up
        /// here, unlike getNombreLotes, which reads the setting on each call.
        /// </summary>
        private static bool _lTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
        private static string _cCeros = "0000000000.000000";
    }
}
