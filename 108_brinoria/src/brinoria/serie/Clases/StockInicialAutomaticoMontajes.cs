/*
 * Regenerates the INICIALSER rows flagged MODELO = 1 for one company and date from MODELO rows
 * whose NUM_VENT, NUM_DEPO and CLIENTE are empty. The static Generar hands the work to a lazily
 * created implementation and then discards it, so each call starts on a fresh instance. The
 * implementation first deletes the current rows. It then reads matching rows dated before the
 * given date and groups them by company, warehouse and article. For each serial it queues one
 * AltaStockInicialMontajesOp on an OperationBroker, and it runs the whole batch only after every
 * group has been visited.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.functions;
using brinoria.interficies;
using System.Diagnostics;
using brinoria.db;
using brinoria.global;


// U-INICIALSER

namespace brinoria.serie.Clases
{
    public class StockInicialAutomaticoMontajes
    {
        private static StockInicialAutomaticoMontajesImpl _oImplementacion;

        /// <summary>
        /// Creates the implementation on first use; the setter lets FinalizarGeneracion drop it so
        /// the next Generar builds a new one.
        /// </summary>
        private static StockInicialAutomaticoMontajesImpl Implementacion
        {
            get
            {
                if (_oImplementacion == null)
                {
                    _oImplementacion = new StockInicialAutomaticoMontajesImpl();
                }

                return _oImplementacion;
            }
            set
            {
                _oImplementacion = value;
            }
        }

        /// <summary>
        /// filtroArticulos is appended verbatim after other conditions in both the DELETE and the
        /// SELECT, so it must be empty or begin with AND. It may refer to the ARTICULO alias,
        /// because both queries join that table.
        /// </summary>
        public static void Generar(string empresa, DateTime fecha, string filtroArticulos)
        {
            Implementacion.Generar(empresa, fecha, filtroArticulos);

            FinalizarGeneracion();
        }

        /// <summary>
        /// The implementation class shown declares no interfaces, so the else branch runs and the
        /// static field is reset to null.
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
    /// Esta clase permite generar el stock inicial de montajes, para el proceso de arranque
    /// </summary>
    internal class StockInicialAutomaticoMontajesImpl
    {
        public void Generar(string empresa, DateTime fecha, string filtroArticulos)
        {
            DataTable modelos = new DataTable();
            DB.SQLExec("Select codigo From " + DB.SQLDatabase("COMUNES", "DEFIMODE"), ref modelos);

            // With no DEFIMODE rows the method returns before deleting anything, so the existing
            // initial stock stays as it was.
            if (modelos == null || modelos.Rows.Count == 0)
            {
                return;
            }

            // The delete runs before the read. If the read then returns no rows, the date's MODELO
            // = 1 rows stay deleted and nothing replaces them.
            BorrarStockInicialActual(empresa, fecha, filtroArticulos);

            DataTable series = new DataTable();
            // Starts with AND because ObtenerMontajes places it after its own first condition.
            // MONTAJE must be strictly earlier than fecha, so rows dated on fecha itself are left
            // out.
            string wherefecha = " AND MODELO.STOCKEMP = " + DB.SQLString(empresa) + " AND MODELO.MONTAJE < " + DB.SQLString(fecha) + " ";
            series = ObtenerMontajes(false, "", null, filtroArticulos, wherefecha);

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
                // LINIA comes from the first row of the group. COALESCE gives 0 when no STOCKINI
                // row exists for the article and warehouse, and such groups are skipped without
                // any notice.
                int linia = Convert.ToInt32(item.rows.First()["LINIA"]);

                if (linia != 0)
                {
                    // Example: a group with three serials and LINIA 7 yields one virtual line with
                    // _Linea and _LineaReal set to 7, shared by three queued operations. _Empresa
                    // comes from the parameter, not from the group key.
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
            }
            // Written only while a debugger is attached; sw.Elapsed is a TimeSpan, formatted into
            // the message as it is.
            Trace.WriteLineIf(Debugger.IsAttached, string.Format("Operaciones creadas en {0} ms.", sw.Elapsed));

            // The table can be released before execution because each operation was built from
            // values already read out of its row.
            series.Dispose();

            // All operations queued across every group run here in one call.
            Broker._EjecutarOperaciones();
        }

        private brinoria.interficies.IOperacion GenerarOperacionItem(LineaDocStockInicialVirtual lineaVirtual, DataRow row)
        {
            // The GARANTIA column is MODELO.MONTAJE under an alias, so the guarantee date set here
            // is the montaje date of the row.
            return new brinoria.serie.AltaStockInicialMontajesOp(new MontajeDocStockInicial(Convert.ToString(row["SERIE"]).TrimEnd(), lineaVirtual)
            {
                _Garantia = Convert.ToDateTime(row["GARANTIA"])
            }
            );
        }

        private void BorrarStockInicialActual(string empresa, DateTime fecha, string filtro)
        {
            // Removes only rows of this company, of this exact date and with MODELO = 1, narrowed
            // further by the caller's article filter.
            DB.SQLExec("DELETE FROM " + DB.SQLDatabase("GESTION", "INICIALSER") + " " + Environment.NewLine +
                        "FROM " + DB.SQLDatabase("GESTION", "INICIALSER") + " INICIALSER " + Environment.NewLine +
                        "INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " ARTICULO ON INICIALSER.articulo = ARTICULO.CODIGO " + Environment.NewLine +
                        " WHERE INICIALSER.EMPRESA = " + DB.SQLString(empresa) +
                        " AND INICIALSER.FECHA = " + DB.SQLString(fecha) +
                        " AND INICIALSER.MODELO = 1 " +
                        filtro);
        }

        /// <summary>
        /// Builds the WHERE clause piece by piece. Generar always calls it with tlBaja false, so
        /// the first condition requires NUM_VENT, NUM_DEPO and CLIENTE to be empty.
        /// </summary>
        private DataTable ObtenerMontajes(bool tlBaja = false, string tcAlmacen = "", List<string> listaExclusiones = null, string tcClausulaWhereArticulos = "", string tcClausulaWhereAdicional = "")
        {
            string query = string.Empty;
            DataTable results = new DataTable();
            string lcWhere = string.Empty;

            if (!tlBaja)
            {// En alta
                lcWhere += " (NUM_VENT = '' AND NUM_DEPO = '' AND CLIENTE = '') ";
            }
            else
            {// En baja
                lcWhere += " (NUM_VENT <> '' OR NUM_DEPO <> '' OR CLIENTE <> '') ";
            }

            if (!string.IsNullOrWhiteSpace(tcAlmacen))
            {
                lcWhere += " AND MODELO.ALMAINI = " + DB.SQLString(tcAlmacen.Trim());
            }

            // An extra clause is added only when it is non-empty and _Contiene_Palabras_Reservadas
            // returns false. Otherwise it is left out, and the query runs without that
            // restriction.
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
                        // Exclusions compare MODELO.CODIGO, the column returned as SERIE.
                        lcWhere += " AND MODELO.CODIGO <> " + DB.SQLString(exclusion.Trim());
                    }
                }
            }

            // The LEFT JOIN keeps serials whose article and warehouse have no STOCKINI line; for
            // those rows LINIA becomes 0.
            query = "SELECT MODELO.STOCKEMP as EMPRESA, MODELO.ALMACEN, MODELO.ARTICULO, MODELO.CODIGO AS SERIE, MODELO.MONTAJE AS GARANTIA, COALESCE(STOCKINI.LINIA, 0) as LINIA " + Environment.NewLine
                    + "FROM " + DB.SQLDatabase("COMUNES", "MODELO") + " MODELO" + Environment.NewLine
                    + "INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " ARTICULO ON MODELO.ARTICULO = ARTICULO.CODIGO " + Environment.NewLine
                    + "LEFT JOIN " + DB.SQLDatabase("GESTION", "STOCKINI") + " STOCKINI on STOCKINI.ARTICULO = MODELO.ARTICULO AND STOCKINI.ALMACEN = MODELO.ALMACEN " + Environment.NewLine
                    + "WHERE " + lcWhere + " " + Environment.NewLine + "ORDER BY MODELO.STOCKEMP, MODELO.ALMACEN, MODELO.ARTICULO, MODELO.CODIGO ";

            try
            {
                // A false result or an exception both return an empty table, and the exception is
                // also logged. Generar treats an empty table as nothing to generate.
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
