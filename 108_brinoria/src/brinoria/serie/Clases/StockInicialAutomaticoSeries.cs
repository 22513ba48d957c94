/*
 * Regenerates the INICIALSER rows flagged MODELO = 0 for one company and date from the purchases
 * of serials, but only while the wl_series setting is on. As in the montaje version, the static
 * Generar uses a lazily created implementation and then resets it, so each run starts with empty
 * state. The implementation deletes the current rows and reads purchases up to the date. It groups
 * them by company, warehouse and article, and queues one AltaStockInicialOp per serial for groups
 * that have a STOCKINI line. Articles without such a line are collected, reported in one warning
 * notification, and the queued operations then run together.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using brinoria.db;
using brinoria.functions;
using brinoria.global;
using brinoria.interficies;

namespace brinoria.serie.Clases
{
    public class StockInicialAutomaticoSeries
    {
        private static StockInicialAutomaticoSeriesImpl _oImplementacion;

        /// <summary>
        /// Creates the implementation on first use; the setter lets FinalizarGeneracion discard it.
        /// </summary>
        private static StockInicialAutomaticoSeriesImpl Implementacion
        {
            get
            {
                if (_oImplementacion == null)
                {
                    _oImplementacion = new StockInicialAutomaticoSeriesImpl();
                }

                return _oImplementacion;
            }
            set
            {
                _oImplementacion = value;
            }
        }

        public static void Generar(string empresa, DateTime fecha, string filtroArticulos)
        {
            Implementacion.Generar(empresa, fecha, filtroArticulos);

            FinalizarGeneracion();
        }

        /// <summary>
        /// The implementation declares no interfaces, so the else branch resets the field. The next
        /// run therefore starts with an empty _articulosConDiscrepancias.
        /// </summary>
        private static void FinalizarGeneracion()
        {
            if (Implementacion is IDisposable)
            {
                ((IDisposable)Implementacion).Dispose();
            }
            else
            {
                Implementacion = null;
            }
        }
    }

    /// <summary>
    /// Esta clase permite generar el stock inicial de series, para el proceso de arranque
    /// </summary>
    internal class StockInicialAutomaticoSeriesImpl
    {
        /// <summary>
        /// Maps a trimmed article code to the number of serial rows that could not be placed. Only
        /// the first group of an article is stored. Example: if an article has 4 rows in one
        /// warehouse and 2 in another, both without a STOCKINI line, the entry holds 4.
        /// </summary>
        private Dictionary<string, int> _articulosConDiscrepancias = new Dictionary<string, int>();

        public void Generar(string empresa, DateTime fecha, string filtroArticulos)
        {
            //Si estan desactivadas las series, no se puede generar el stock inicial de series
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_series")))
            {
                // Returning here happens before the delete, so existing INICIALSER rows are kept.
                return;
            }

            // The delete precedes the read. If no purchases match, the date's MODELO = 0 rows stay
            // deleted and nothing replaces them.
            BorrarStockInicialActual(empresa, fecha, filtroArticulos);

            DataTable series = new DataTable();
            // A purchase dated before fecha is included. One dated on fecha is included only when
            // CAMPOEMPRESA is 'INICIAL', and a later one never is. The leading AND relies on
            // ObtenerSeries starting its clause with a condition.
            string wherefecha = " AND COMPRAS.CODEMPCOM = " + DB.SQLString(empresa) + " AND (COMPRAS.FECHA < " + DB.SQLString(fecha) + " OR (COMPRAS.FECHA = " + DB.SQLString(fecha) + " AND COMPRAS.CAMPOEMPRESA = 'INICIAL')) ";
            series = ObtenerSeries(false, "", null, filtroArticulos, wherefecha);

            if (series == null || series.Rows.Count < 1)
            {
                return; 
            }



            var Grupos = from r in series.AsEnumerable() 
                         group r by new { 
                                empresa = r.Field<string>("EMPRESA").TrimEnd(), 
                                almacen = r.Field<string>("ALMACEN").TrimEnd(),
                                articulo = r.Field<string>("ARTICULO").TrimEnd(), 
                                } into gs
                         select new { empresa = gs.Key.empresa, almacen = gs.Key.almacen, articulo = gs.Key.articulo, rows = gs.ToList() };

            OperationBroker Broker = new OperationBroker();
            Stopwatch sw = new Stopwatch();

            sw.Start();
            Trace.WriteLineIf(Debugger.IsAttached, "Creando las operaciones ");
            foreach (var item in Grupos)
            {
                // LINIA is 0 when the LEFT JOIN found no STOCKINI line. Such groups queue no
                // operation and are counted as discrepancies instead.
                int linia = Convert.ToInt32(item.rows.First()["LINIA"]);

                if (linia != 0)
                {
                    LineaDocStockInicialVirtual lineaVirtual = new LineaDocStockInicialVirtual
                    {
                        _Empresa = empresa,
                        _Almacen = item.almacen,
                        _Articulo = item.articulo,
                        _Fecha = fecha,
                        _Linea = linia,
                        _LineaReal = linia,
                    };
                    
                    foreach (DataRow rowSerie in item.rows)
                    {
                        Broker._AddOperacion(GenerarOperacionItem(lineaVirtual, rowSerie));
                    }
                }
                else
                {
                    // The article code is read from the row and trimmed, so the key matches the
                    // trimmed group key.
                    string codigoArticulo = Convert.ToString(item.rows.First()["ARTICULO"]).TrimEnd();
                    if (!_articulosConDiscrepancias.Keys.Contains(codigoArticulo))
                    {
                        _articulosConDiscrepancias.Add(codigoArticulo, item.rows.Count);
                    }
                }
            }
            Trace.WriteLineIf(Debugger.IsAttached, string.Format("Operaciones creadas en {0} ms.", sw.Elapsed));

            series.Dispose();

            // The notification is posted before the queued operations run.
            if (_articulosConDiscrepancias.Count > 0)
            {
                NotificarDiscrepancias();
            }

            // Runs every operation queued in the loop in one call.
            Broker._EjecutarOperaciones();
        }
        private void NotificarDiscrepancias()
        {
            // Builds a two-column table, one row per article, that holds the number of serials not
            // placed.
            DataTable tabla = new DataTable();
            DataColumn dcColumn1 = new DataColumn("Artículo", typeof(string));
            DataColumn dcColumn2 = new DataColumn("Series", typeof(string));
            tabla.Columns.AddRange(new DataColumn[] { dcColumn1, dcColumn2 });

            foreach (KeyValuePair<string, int> par in _articulosConDiscrepancias)
            {
                DataRow dataRow = tabla.NewRow();
                dataRow["Artículo"] = par.Key;
                dataRow["Series"] = par.Value;
                tabla.Rows.Add(dataRow);
            }

            // wc_any supplies the fiscal-year text shown in the description.
            string ejercicio = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_any"));
            string descripcion = "Se han detectado series de alta que no se han incorporado al stock inicial del ejercicio " + ejercicio + ", haga doble click en botón acción para ver los artículos y número de series no incorporados.";
            // The table travels as XML in _Datos. _Libreria, _Clase and _Accion name the class
            // that opens it from the action button. _Usuario is empty and _Permanente is false.
            brinoria.functions.Notificacion notificacion = new brinoria.functions.Notificacion()
            {
                _Categoria = "Stock inicial",
                _Nombre = "Series de artículo no incorporadas a stock inicial",
                _Descrip = descripcion,
                _Icono = NotificaIconos.warning.ToString(),
                _Permanente = false,
                _Visto = false,
                _Usuario = "",
                _Datos = DatatableToXMLStringWithSchema(tabla),
                _Libreria = "brinoria.functions",
                _Clase = "VisualizadorResultadoProceso",
                _Accion = true,
                _Imagen = "table_grey_16"
            };
            brinoria.functions.Notifica._This._Add(notificacion);

            // Cleared after posting, so a reused instance would not report the same articles
            // again.
            _articulosConDiscrepancias.Clear();
        }

        private string DatatableToXMLStringWithSchema(DataTable tdtDatos)
        {
            // DefaultView.ToTable makes a copy, so the source table never becomes attached to the
            // wrapper DataSet.
            DataTable dtAux = tdtDatos.DefaultView.ToTable();


            DataSet fakeDs = new DataSet();
            fakeDs.Tables.Add(dtAux);

            var stringWriter = new System.IO.StringWriter();
            // WriteSchema writes the column definitions along with the rows, so the reader can
            // rebuild the table with the same columns.
            fakeDs.WriteXml(stringWriter, XmlWriteMode.WriteSchema);

            return stringWriter.ToString();
        }

        private brinoria.interficies.IOperacion GenerarOperacionItem(LineaDocStockInicialVirtual lineaVirtual, DataRow row)
        {
            // Each serial becomes an AltaStockInicialOp on the shared virtual line; GARANTIA comes
            // from the purchase row.
            return new brinoria.serie.AltaStockInicialOp(new SerieDocStockInicial(Convert.ToString(row["SERIE"]).TrimEnd(), lineaVirtual)
            {
                _Garantia = Convert.ToDateTime(row["GARANTIA"])
            }
            );
        }

        /// <summary>
        /// The condition MODELO = 0 limits the delete to serial rows, so the montaje rows of the
        /// same date are left alone.
        /// </summary>
        private void BorrarStockInicialActual(string empresa, DateTime fecha, string filtro)
        {
            DB.SQLExec("DELETE FROM " + DB.SQLDatabase("GESTION", "INICIALSER") + " " + Environment.NewLine +
                        "FROM " + DB.SQLDatabase("GESTION", "INICIALSER") + " INICIALSER " + Environment.NewLine +
                        "INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " ARTICULO ON INICIALSER.articulo = ARTICULO.CODIGO " + Environment.NewLine +
                        " WHERE INICIALSER.EMPRESA = " + DB.SQLString(empresa) +
                        " AND INICIALSER.FECHA = " + DB.SQLString(fecha) +
                        " AND INICIALSER.MODELO = 0 " +
                        filtro);
        }

        /// <summary>
        /// tlBaja false gives the neutral condition 1=1. Every later fragment, including the
        /// caller's, can therefore begin with AND.
        /// </summary>
        private DataTable ObtenerSeries(bool tlBaja = false, string tcAlmacen = "", List<string> listaExclusiones = null, string tcClausulaWhereArticulos = "", string tcClausulaWhereAdicional = "")
        {
            string query = string.Empty;
            DataTable results = new DataTable();
            string lcWhere = string.Empty;

            if (tlBaja)
            {// En baja
                lcWhere += " COMPRAS.BAJA = 'S' ";
            }
            else
            {
                lcWhere += " 1=1 ";
            }

            if (!string.IsNullOrWhiteSpace(tcAlmacen))
            {
                lcWhere += " AND COMPRAS.ALMACEN = " + DB.SQLString(tcAlmacen.Trim());
            }

            // An extra clause is added only when it is non-empty and _Contiene_Palabras_Reservadas
            // returns false; otherwise it is left out.
            if (!string.IsNullOrEmpty(tcClausulaWhereAdicional)) if (!DB._Contiene_Palabras_Reservadas(tcClausulaWhereAdicional))
            {
                lcWhere += " " + tcClausulaWhereAdicional + " ";
            }

            if (!string.IsNullOrEmpty(tcClausulaWhereArticulos)) if (!DB._Contiene_Palabras_Reservadas(tcClausulaWhereArticulos))
            {
                lcWhere += " " + tcClausulaWhereArticulos + " ";
            }

            if (listaExclusiones != null)
            {
                foreach (string exclusion in listaExclusiones)
                {
                    if (!string.IsNullOrWhiteSpace(exclusion))
                    {
                        // Exclusions compare COMPRAS.SERIE, one condition per non-blank entry.
                        lcWhere += " AND COMPRAS.SERIE <> " + DB.SQLString(exclusion.Trim());
                    }
                }
            }


            // En el stock inicial del ejercicio actual no es necesario distinguir
            // entre las compras de años anteriores o del año actual.
            // Por tanto, se apunta al cursor "TX_COMPRASSER", que tiene todas las compras
            // de series del ejercicio actual, y se obtienen las series del stock inicial
            // que queremos generar.
            // Así también se obtienen las que se hayan dado de baja en el ejercicio actual,
            // lo que no era posible antes
            StockInicialProcesoActualizacion proceso = new StockInicialProcesoActualizacion(Convert.ToString(EW_GLOBAL._GetVariable("wc_any")));
            // The purchase query for the wc_any year is wrapped as the derived table COMPRAS, and
            // all later conditions refer to that alias.
            string query_compras = proceso.GetQuery_ObtenerSeriesDeCompras();
            // The LEFT JOIN keeps purchases whose article and warehouse lack a STOCKINI line;
            // COALESCE turns those into LINIA 0.
            query = "SELECT COMPRAS.CODEMPCOM as EMPRESA, COMPRAS.ALMACEN, COMPRAS.ARTICULO, COMPRAS.SERIE, COMPRAS.GARANTIA, COALESCE(STOCKINI.LINIA, 0) as LINIA " + Environment.NewLine
                    + "FROM (" + query_compras + ") AS COMPRAS " + Environment.NewLine
                    + "INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " ARTICULO ON COMPRAS.ARTICULO = ARTICULO.CODIGO " + Environment.NewLine
                    + "LEFT JOIN " + DB.SQLDatabase("GESTION", "STOCKINI") + " STOCKINI on STOCKINI.ARTICULO = COMPRAS.ARTICULO AND STOCKINI.ALMACEN = COMPRAS.ALMACEN " + Environment.NewLine
                    + "WHERE " + lcWhere + " " + Environment.NewLine + "ORDER BY COMPRAS.EMPRESA, COMPRAS.ALMACEN, COMPRAS.ARTICULO, COMPRAS.SERIE ";

            try
            {
                // A false result or an exception returns an empty table, which Generar treats as
                // nothing to do; only the exception is logged.
                if (DB.SQLExec(query, ref results))
                {
                    return results;
                }
                else
                {
                    return new DataTable();
                }
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                return new DataTable();
            }
        }
    }
}
