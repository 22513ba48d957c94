/*
 * Builds and runs SQL batches that keep a serial number's purchase, history, sale and deposit
 * records in step when a document line changes its cost, its customer or deposit, or is bought,
 * returned or cancelled. Each public underscore method passes the text from its matching
 * ObtenerQuery method to DB.SQLExec, while the query builders only return SQL, so callers can join
 * several batches before running them. Every builder first stores the given line in _oDocLin and,
 * where it loops over rows, sets _Serie per row. The shared builders ObtenerQueryCompras,
 * ObtenerQueryHisserie, ObtenerQueryVenser and ObtenerQueryComser take no line or serial
 * arguments, so they work from that state.
 */
using System;
using brinoria.db;
using System.Data;
using brinoria.ewbase;
using brinoria.formul;
using System.Linq;
using brinoria.interficies;
using IDocumentoLineaExtensiones = brinoria.interficies.IDocumentoLineaExtensiones;
using brinoria.docventatpv;
using System.Windows.Forms;
using brinoria.docscompra;

namespace brinoria.serie
{
    public partial class Serie : ewMante,IOperacionesExtendidas,IArticulosExtendidos
    {
        #region ACTUALIZAR

        /// <summary>
        /// sirve para actualizar el cliente y el deposito en depser, depcser, fabser, venser y hisserie
        /// 07/09/17
        /// </summary>
        internal string ObtenerQuery_ActualizarClienteDeposito(IDocumentLinea toLinea = null)
        {
            // Stays empty, and so runs nothing, when the lookup fails or finds no rows; a null
            // line leaves _oDocLin as it was.
            string sql = "";
            if (toLinea != null)
                _oDocLin = toLinea;

            System.Data.DataTable dt = new DataTable();
            // The line is cast without a check, so it must implement IDocumentoLineaExtensiones;
            // each row found is one serial to update.
            if (_ConsultarDepser((IDocumentoLineaExtensiones)toLinea, ref dt, true))
            {
                if (dt.Rows.Count > 0)
                {
                    foreach (System.Data.DataRow oRow in dt.Rows)
                    {
                        // The builders below get no serial argument, so each row's serial reaches
                        // them only through _Serie, which must be set before each pair of calls.
                        _Serie = oRow["serie"].ToString().Trim();
                        sql += ObtenerQueryCompras(eOperacionesCompras.Modificacion_Cliente);
                        sql += ObtenerQueryHisserie(eOperacionesHisserie.Modificacion_Cliente_Deposito_Venta);
                    }
                }
            }

            return sql;
        }

        /// <summary>
        /// Realiza las operaciones necesarias para actualizar el coste del artículo/serie en Co(s,m)pr, hisserie y comser
        /// Estas operaciones son previas a la escritura en el documento.
        /// </summary>
        public bool _Actualizar_Coste(IDocumentLinea toLinea = null)
        {
            // Times the wait for other line processes so that a process that never finishes cannot
            // block the cost update forever.
            System.Diagnostics.Stopwatch oStopWatch = new System.Diagnostics.Stopwatch();
            oStopWatch.Start();
            bool tbPuedo = ProcesosLinVen<LinVenDetSeries>._NoHayProcesosEnCurso(toLinea);
            // When the line is linked to a form, the user sees a waiting message first, and the
            // check runs again afterwards.
            if (!tbPuedo && toLinea._LinkForm)
            {
                ProcesosLinVen<LinVenDetSeries>._Show(toLinea, "Espere por favor a que finalice el proceso anterior para poder actualizar el coste");
                tbPuedo = ProcesosLinVen<LinVenDetSeries>._NoHayProcesosEnCurso(toLinea);
            }
            // Busy-waits with no sleep, checking the process state over and over.
            while (!tbPuedo)
            {
                //por si se queda colgado este coji
                if (oStopWatch.ElapsedMilliseconds > (1000 * 20))
                {
                    System.Diagnostics.Trace.WriteLineIf(System.Diagnostics.Debugger.IsAttached, string.Format("Serie => _Actualizar_Coste => Espera demasiado larga: {0}, saltando control", oStopWatch.ElapsedMilliseconds));
                    brinoria.db.DB.Registrar_Error(new Exception("Serie => _Actualizar_Coste => Espera demasiado larga: " + oStopWatch.ElapsedMilliseconds + ", saltando control de concurrencia"));
                    break;
                }

                tbPuedo = ProcesosLinVen<LinVenDetSeries>._NoHayProcesosEnCurso(toLinea);
            }
            oStopWatch.Stop();

            string sql = String.Empty;
            // Production lines take their serials from the production lookup and record a
            // production cost in the history; other lines use the purchase or deposit lookups.
            if (toLinea is IDocLineaFabricacion)
                sql = ObtenerQuery_Actualizar_Coste_Produccion(toLinea);
            else
                sql = ObtenerQuery_Actualizar_Coste(toLinea);
            // An empty or blank batch returns false without calling SQLExec.
            return !String.IsNullOrWhiteSpace(sql) && DB.SQLExec(sql);
        }
        internal string ObtenerQuery_Actualizar_Coste(IDocumentLinea toLinea = null)
        {
            string sql = "";
            bool lbCorrecto = true;
            if (toLinea != null)
                _oDocLin = toLinea;

            // Converting the units with Convert.ToInt32 throws if the value does not fit in an
            // int.
            int lnUnidades = Convert.ToInt32(toLinea._Unidades);
            System.Data.DataTable dt = new DataTable();
            // Deposit purchase lines are looked up in depcser and all other lines in comser. In
            // both cases the line is cast to IDocCompraLin, so a line that is not a purchase line
            // throws here.
            if (toLinea is ewDocCompraLinDEPOSITO)
                lbCorrecto = _ConsultarDepcser((IDocCompraLin)toLinea, ref dt, true);
            else
                lbCorrecto = _ConsultarComser((IDocCompraLin)toLinea, ref dt, true);

            if (lbCorrecto)
            {
                if (dt.Rows.Count > 0)
                {
                    foreach (System.Data.DataRow oRow in dt.Rows)
                    {
                        _Serie = oRow["serie"].ToString().Trim();

                        // Each serial gets one purchase-cost change and one history cost entry,
                        // added one after another to a single batch.
                        sql += ObtenerQueryCompras(eOperacionesCompras.Modificacion_Coste);
                        sql += ObtenerQueryHisserie(eOperacionesHisserie.Modificacion_Coste);
                    }
                }
            }
            return sql;
        }
        internal string ObtenerQuery_Actualizar_Coste_Produccion(IDocumentLinea toLinea = null)
        {
            string sql = "";
            if (toLinea != null)
                _oDocLin = toLinea;

            System.Data.DataTable dt = new DataTable();
            if (_ConsultarProduserc(toLinea, ref dt))
            {
                if (dt.Rows.Count > 0)
                {
                    foreach (System.Data.DataRow oRow in dt.Rows)
                    {
                        _Serie = oRow["serie"].ToString().Trim();

                        sql += ObtenerQueryCompras(eOperacionesCompras.Modificacion_Coste);
                        sql += ObtenerQueryHisserie(eOperacionesHisserie.Produccion_Establecer_Coste);
                    }
                }
            }
            return sql;

        }
        #endregion

        #region ABONAR EN VENTA
        /// <summary>
        /// crea la serie en comprar, hisserie y venser. en comser no se hace nada.  
        /// Estas operaciones son previas a la escritura en el documento.
        /// </summary>
        public bool _Abonar_Serie(IDocumentLinea toLinea = null)
        {
            return DB.SQLExec(ObtenerQuery_Abonar_Serie(toLinea));
        }
        /// <summary>
        /// Registers a serial returned in a sale: a new purchase record, a return entry in the
        /// history and a new venser row.
        /// </summary>
        internal string ObtenerQuery_Abonar_Serie(IDocumentLinea toLinea = null)
        {
            string sql = "";
            if (toLinea != null)
                _oDocLin = toLinea;


            if (TengoLineaySerie())
            {
                System.Data.DataTable dt = new DataTable();
                // The venser lookup checks only this serial. With two or more rows, the serial
                // already appears as both sale and return, so nothing is built.
                if (_ConsultarVenser((IDocumentoLineaExtensiones)toLinea, ref dt, false, _Serie) && dt.Rows.Count < 2)
                {
                    sql += ObtenerQueryCompras(eOperacionesCompras.Alta);
                    sql += ObtenerQueryHisserie(eOperacionesHisserie.Abono);
                    sql += ObtenerQueryVenser(eOperacionesVenser.Insertar);
                }
                else
                {
                    // Also reached when the lookup itself fails, so the user sees the same message
                    // and the method returns an empty string.
                    brinoria.formul.FormBase oForm = new brinoria.formul.FormBase();
                    oForm._MessageBox("Esta serie ya aparece en el documento como venta y como abono.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.None);
                }
            }

            return sql;
        }

        /// <summary>
        /// elimina la serie en comprar, hisserie y venser. en comser no se hace nada  
        /// Estas operaciones son previas a la escritura en el documento.
        /// </summary>
        public bool _Cancelar_Abono_Serie(IDocumentLinea toLinea = null)
        {
            return DB.SQLExec(ObtenerQuery_Cancelar_Abono_Serie(toLinea));
        }
        protected string ObtenerQuery_Cancelar_Abono_Serie(IDocumentLinea toLinea = null)
        {
            string sql = "";
            if (toLinea != null)
                _oDocLin = toLinea;

            if (TengoLineaySerie())
            {
                // When the history can be restored from its base, that SQL is added through sql;
                // otherwise the batch is built by the steps below.
                if (!ObtenerQuery_RestablecerCancelacionEnBaseHisserie(ref sql)) // borrado borrado     natural
                {
                    string lcSqlBaja = "";
                    lcSqlBaja += ObtenerQueryCompras(eOperacionesCompras.Baja);
                    lcSqlBaja += ObtenerQueryHisserie(eOperacionesHisserie.Venta);
                    string lcSqlBorrado = "";
                    lcSqlBorrado += ObtenerQueryHisserie(eOperacionesHisserie.Borrado_Intermedio);
                    // Both the removal batch and the intermediate-delete batch are handed to
                    // ObtenerQuery_UltimoMovimiento with movement type "A", which receives both
                    // options and returns the SQL that is used.
                    sql += ObtenerQuery_UltimoMovimiento(_oDocLin, lcSqlBaja, lcSqlBorrado, tcTipoMov: "A");
                }

                // The venser row is removed on both paths, after the history and purchase changes.
                sql += ObtenerQueryVenser(eOperacionesVenser.Borrar);
            }

            return sql;
        }
        #endregion ABONAR EN VENTA

        #region COMPRAR
        /// <summary>
        /// crea la serie en comprar, hisserie y comser. Donde en comser se pone el albferidline en el campo albcid
        /// Estas operaciones son previas a la escritura en el documento.
        /// </summary>
        public bool _Comprar_Serie(IDocCompraLin toLinea = null)
        {
            return DB.SQLExec(ObtenerQuery_Comprar_Serie(toLinea));
        }
        /// <summary>
        /// Adds the serial in three places, always in this order: purchase, history, then comser.
        /// </summary>
        internal string ObtenerQuery_Comprar_Serie(IDocCompraLin toLinea = null)
        {
            string sql = "";
            if (toLinea != null)
                _oDocLin = toLinea;

            if (TengoLineaySerie())
            {
                sql += ObtenerQueryCompras(eOperacionesCompras.Insertar);
                sql += ObtenerQueryHisserie(eOperacionesHisserie.Compra);
                sql += ObtenerQueryComser(eOperacionesComser.InsertarCompra);
            }

            return sql;
        }

        /// <summary>
        /// cancela la serie en comprar, hisserie y comser.
        /// Estas operaciones son previas a la escritura en el documento.
        /// </summary>
        public bool _Cancelar_Compra_Serie(IDocumentLinea toLinea = null)
        {
            return DB.SQLExec(ObtenerQuery_Cancelar_Compra_Serie(toLinea));
        }
        internal string ObtenerQuery_Cancelar_Compra_Serie(IDocumentLinea toLinea = null)
        {
            System.Text.StringBuilder sql = new System.Text.StringBuilder();
            if (toLinea != null)
                _oDocLin = toLinea;

            if (TengoLineaySerie())
            {
                // Lines that came from a deposit reverse the deposit-to-purchase transfer instead
                // of deleting the purchase and its history.
                if (_Proviene_de_Deposito())
                    sql.Append(ObtenerQuery_Cancelar_Traspasar_DepcToAlbCompra());
                else
                {
                    sql.Append(ObtenerQueryCompras(eOperacionesCompras.Delete));
                    sql.Append(ObtenerQueryHisserie(eOperacionesHisserie.Borrar_Compra));
                }

                // The comser row is deleted whichever branch ran.
                sql.Append(ObtenerQueryComser(eOperacionesComser.Borrar));
            }

            return sql.ToString();
        }

        /// <summary>
        /// Takes no line, so it works on the _oDocLin and _Serie left by an earlier call.
        /// </summary>
        public bool _Cancelar_Traspasar_DepcToAlbCompra()
        {
            return DB.SQLExec(ObtenerQuery_Cancelar_Traspasar_DepcToAlbCompra());
        }
        #endregion COMPRAR
    }
}
