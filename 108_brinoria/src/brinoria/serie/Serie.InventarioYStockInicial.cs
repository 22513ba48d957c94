/*
 * Runs inventory regularization, initial stock and purchase deposit-credit cancellation operations
 * for a serial item. Each public method asks a matching internal builder for SQL text and runs it
 * with DB.SQLExec only when that text is not blank. Each builder first stores the given document
 * line in the shared _oDocLin field, so a null argument reuses whatever line was set before. Most
 * builders then require TengoLineaySerie() before appending fragments from ObtenerQueryCompras,
 * ObtenerQueryHisserie and a table-specific helper, in a fixed order. The inventory and initial
 * stock cancel builders first try ObtenerQuery_RestablecerEnBaseHisserie and otherwise fall back
 * to ObtenerQuery_UnicoMovimiento with separate delete and insert fragment sets.
 */
namespace brinoria.serie
{
    public partial class Serie : brinoria.ewbase.ewMante, brinoria.interficies.IOperacionesExtendidas, brinoria.interficies.IArticulosExtendidos
    {
        #region Compras API

        #region Cancelar abono (Depósito) de compra
        public bool _Cancelar_Abono_Deposito_Compra(brinoria.interficies.IDocumentLinea toLinea = null)
        {
            // Builds the text from the line, which is either the one passed in or the one already
            // held in _oDocLin.
            string consulta = ObtenerQuery_Cancelar_Abono_Deposito_Compra(toLinea);
            // Returns false without touching the database when the builder yields blank text.
            // Otherwise the result is whatever DB.SQLExec reports for the whole concatenated text,
            // sent as one call.
            return !string.IsNullOrWhiteSpace(consulta) && (brinoria.db.DB.SQLExec(consulta));
        }

        internal string ObtenerQuery_Cancelar_Abono_Deposito_Compra(brinoria.interficies.IDocumentLinea toLinea = null)
        {
            // Builds the purchase, history and deposit fragments in that order. Unlike the
            // inventory and initial stock builders, no TengoLineaySerie() check gates them, so the
            // text depends only on what the three helpers return for the current _oDocLin.
            string query = "";
            // Overwrites the shared line only when one is given. A null argument keeps the line
            // left by an earlier call, and a new value stays in _oDocLin after this method
            // returns, so later calls on the same object see it.
            if (toLinea != null) _oDocLin = toLinea;
            query += ObtenerQueryCompras(eOperacionesCompras.DEPCOM_Cancelar_Abono);
            query += ObtenerQueryHisserie(eOperacionesHisserie.DEPCOM_Cancelar_Abono);

            // The deposit record is removed last, after the purchase and history fragments built
            // from the same line.
            query += ObtenerQueryDepcser(eOperacionesDepcser.Borrar);
            return query;
        }
        #endregion Cancelar abono (Depósito) de compra

        #endregion Compras API

        #region Gestión de inventario API

        #region Alta en Inventario
        public bool _Alta_Inventario(brinoria.interficies.IDocumentLinea toLinea = null)
        {
            string consulta = ObtenerQuery_Alta_Inventario(toLinea);
            return !string.IsNullOrWhiteSpace(consulta) && (brinoria.db.DB.SQLExec(consulta));
        }

        internal string ObtenerQuery_Alta_Inventario(brinoria.interficies.IDocumentLinea toLinea = null)
        {
            string query = "";
            if (toLinea != null) _oDocLin = toLinea;

            // When the line or its serial is not available this returns an empty string, which
            // makes _Alta_Inventario return false without executing anything.
            if (TengoLineaySerie())
            {
                // Purchase state, history entry, then the regularization record insert. Because
                // the three fragments are sent as one text, DB.SQLExec receives them in this
                // order.
                query += ObtenerQueryCompras(eOperacionesCompras.REGULARISER_Alta);
                query += ObtenerQueryHisserie(eOperacionesHisserie.REGULARISER_Alta);
                query += ObtenerQueryRegulariser(eOperacionesRegulariser.InsertarAlta);
            }
            return query;
        }
        #endregion Alta en Inventario


        #region Cancelar Alta en Inventario
        public bool _Cancelar_Alta_Inventario(brinoria.interficies.IDocumentLinea toLinea = null)
        {
            string consulta = ObtenerQuery_Cancelar_Alta_Inventario(toLinea);
            return !string.IsNullOrWhiteSpace(consulta) && (brinoria.db.DB.SQLExec(consulta));
        }

        internal string ObtenerQuery_Cancelar_Alta_Inventario(brinoria.interficies.IDocumentLinea toLinea = null)
        {
            string query = "";
            if (toLinea != null) _oDocLin = toLinea;

            if (TengoLineaySerie())
            {
                // The helper receives query by reference, so it can add its own text. When it
                // returns true the manual rebuild below is skipped.
                if (!ObtenerQuery_RestablecerEnBaseHisserie(ref query))
                {
                    // mixStaDel holds a purchase Delete plus the REGULARISER_Delete history
                    // fragment, and mixStaIns holds the Baja fragments. Both sets go to
                    // ObtenerQuery_UnicoMovimiento with movement type "A", and its returned text
                    // is appended.
                    string mixStaDel, mixStaIns;
                    mixStaDel = mixStaIns = string.Empty;

                    mixStaDel += ObtenerQueryCompras(eOperacionesCompras.Delete);
                    mixStaDel += ObtenerQueryHisserie(eOperacionesHisserie.REGULARISER_Delete);

                    mixStaIns += ObtenerQueryCompras(eOperacionesCompras.REGULARISER_Baja);
                    mixStaIns += ObtenerQueryHisserie(eOperacionesHisserie.REGULARISER_Baja);

                    query += ObtenerQuery_UnicoMovimiento(_oDocLin, mixStaDel, mixStaIns, "A");
                }

                // Appended in both branches, so the regularization record is deleted whether the
                // history-based restore or the single-movement fallback was used.
                query += ObtenerQueryRegulariser(eOperacionesRegulariser.Borrar);
            }
            return query;
        }
        #endregion Cancelar Alta en Inventario


        #region Baja en Inventario
        public bool _Baja_Inventario(brinoria.interficies.IDocumentLinea toLinea = null)
        {
            string consulta = ObtenerQuery_Baja_Inventario(toLinea);
            return !string.IsNullOrWhiteSpace(consulta) && (brinoria.db.DB.SQLExec(consulta));
        }

        internal string ObtenerQuery_Baja_Inventario(brinoria.interficies.IDocumentLinea toLinea = null)
        {
            string query = "";
            if (toLinea != null) _oDocLin = toLinea;

            // With no line or serial the result stays empty and _Baja_Inventario returns false.
            if (TengoLineaySerie())
            {
                // Mirrors the alta sequence with Baja fragments and an InsertarBaja regularization
                // record.
                query += ObtenerQueryCompras(eOperacionesCompras.REGULARISER_Baja);
                query += ObtenerQueryHisserie(eOperacionesHisserie.REGULARISER_Baja);
                query += ObtenerQueryRegulariser(eOperacionesRegulariser.InsertarBaja);
            }
            return query;
        }
        #endregion Baja en Inventario


        #region Cancelar Baja en Inventario
        public bool _Cancelar_Baja_Inventario(brinoria.interficies.IDocumentLinea toLinea = null)
        {
            string consulta = ObtenerQuery_Cancelar_Baja_Inventario(toLinea);
            return !string.IsNullOrWhiteSpace(consulta) && (brinoria.db.DB.SQLExec(consulta));
        }

        internal string ObtenerQuery_Cancelar_Baja_Inventario(brinoria.interficies.IDocumentLinea toLinea = null)
        {
            string query = "";
            if (toLinea != null) _oDocLin = toLinea;

            if (TengoLineaySerie())
            {
                // Same restore attempt as when cancelling an alta; a true result skips everything
                // inside this block.
                if (!ObtenerQuery_RestablecerEnBaseHisserie(ref query))
                {
                    // In the fallback path a REGULARISER_Alta purchase fragment is appended to
                    // query before the single-movement text, and the same operation is also part
                    // of mixStaIns.
                    query += ObtenerQueryCompras(eOperacionesCompras.REGULARISER_Alta);

                    string mixStaDel, mixStaIns;
                    mixStaDel = mixStaIns = string.Empty;

                    // The delete set pairs the purchase Delete with the REGULARISER_Alta history
                    // fragment rather than a delete fragment, and the movement type passed is "B".
                    mixStaDel += ObtenerQueryCompras(eOperacionesCompras.Delete);
                    mixStaDel += ObtenerQueryHisserie(eOperacionesHisserie.REGULARISER_Alta);

                    mixStaIns += ObtenerQueryCompras(eOperacionesCompras.REGULARISER_Alta);
                    mixStaIns += ObtenerQueryHisserie(eOperacionesHisserie.REGULARISER_Alta);

                    query += ObtenerQuery_UnicoMovimiento(_oDocLin, mixStaDel, mixStaIns, "B");
                }

                // Runs after either branch, removing the regularization record for the line.
                query += ObtenerQueryRegulariser(eOperacionesRegulariser.Borrar);
            }
            return query;
        }
        #endregion Cancelar Baja en Inventario

        #endregion Gestión de inventario API

        #region Stock y movimientos de stock
        #region Alta en stock incial
        public bool _Alta_StockInicial(brinoria.interficies.IDocumentLinea toLinea = null)
        {
            string consulta = ObtenerQuery_Alta_StockInicial(toLinea);
            return !string.IsNullOrWhiteSpace(consulta) && (brinoria.db.DB.SQLExec(consulta));
        }

        internal string ObtenerQuery_Alta_StockInicial(brinoria.interficies.IDocumentLinea toLinea = null)
        {
            string query = "";
            if (toLinea != null) _oDocLin = toLinea;

            if (TengoLineaySerie())
            {
                // mixMovIns carries the purchase, history and initial-stock inserts, while
                // mixDifIns leaves out the purchase fragment. Both are handed to
                // ObtenerQuery_UltimoMovimiento with movement type "A".
                string mixMovIns = string.Empty;
                mixMovIns += ObtenerQueryCompras(eOperacionesCompras.INICIALSER_Alta);
                mixMovIns += ObtenerQueryHisserie(eOperacionesHisserie.INICIALSER_Alta);
                mixMovIns += ObtenerQueryStockInicial(eOperacionesInicialSer.InsertarAlta);

                string mixDifIns = string.Empty;
                mixDifIns += ObtenerQueryHisserie(eOperacionesHisserie.INICIALSER_Alta);
                mixDifIns += ObtenerQueryStockInicial(eOperacionesInicialSer.InsertarAlta);

                // The named flag noExisteTambienEsValido is passed as true. None of the cancel
                // builders make this call; they use ObtenerQuery_UnicoMovimiento instead.
                query += ObtenerQuery_UltimoMovimiento(
                    _oDocLin,
                    mixMovIns, mixDifIns,
                    tcTipoMov: "A",
                    noExisteTambienEsValido: true
                    );
            }
            return query;
        }
        #endregion Alta en stock incial


        #region Cancelar alta en stock inicial
        public bool _Cancelar_Alta_StockInicial(brinoria.interficies.IDocumentLinea toLinea = null)
        {
            string consulta = ObtenerQuery_Cancelar_Alta_StockInicial(toLinea);
            return !string.IsNullOrWhiteSpace(consulta) && (brinoria.db.DB.SQLExec(consulta));
        }

        internal string ObtenerQuery_Cancelar_Alta_StockInicial(brinoria.interficies.IDocumentLinea toLinea = null)
        {
            string query = "";
            if (toLinea != null) _oDocLin = toLinea;

            if (TengoLineaySerie())
            {
                // Same restore-first pattern as the inventory cancel builders, using INICIALSER
                // history fragments instead of REGULARISER ones.
                if (!ObtenerQuery_RestablecerEnBaseHisserie(ref query))
                {
                    string mixStaDel, mixStaIns;
                    mixStaDel = mixStaIns = string.Empty;

                    // A purchase Delete plus the INICIALSER_Delete history fragment form the
                    // delete set, and the INICIALSER_Baja fragments form the insert set, passed
                    // with type "A".
                    mixStaDel += ObtenerQueryCompras(eOperacionesCompras.Delete);
                    mixStaDel += ObtenerQueryHisserie(eOperacionesHisserie.INICIALSER_Delete);

                    mixStaIns += ObtenerQueryCompras(eOperacionesCompras.INICIALSER_Baja);
                    mixStaIns += ObtenerQueryHisserie(eOperacionesHisserie.INICIALSER_Baja);

                    query += ObtenerQuery_UnicoMovimiento(_oDocLin, mixStaDel, mixStaIns, "A");
                }

                // The initial-stock record is deleted whichever branch ran above.
                query += ObtenerQueryStockInicial(eOperacionesInicialSer.Borrar);
            }
            return query;
        }
        #endregion Cancelar alta en stock inicial


        #region Baja en stock incial
        public bool _Baja_StockInicial(brinoria.interficies.IDocumentLinea toLinea = null)
        {
            string consulta = ObtenerQuery_Baja_StockInicial(toLinea);
            return !string.IsNullOrWhiteSpace(consulta) && (brinoria.db.DB.SQLExec(consulta));
        }

        internal string ObtenerQuery_Baja_StockInicial(brinoria.interficies.IDocumentLinea toLinea = null)
        {
            string query = "";
            if (toLinea != null) _oDocLin = toLinea;

            // When TengoLineaySerie() fails, the empty result makes _Baja_StockInicial return
            // false.
            if (TengoLineaySerie())
            {
                // Purchase, history, then the InsertarBaja initial-stock record, in that order
                // within one text.
                query += ObtenerQueryCompras(eOperacionesCompras.INICIALSER_Baja);
                query += ObtenerQueryHisserie(eOperacionesHisserie.INICIALSER_Baja);
                query += ObtenerQueryStockInicial(eOperacionesInicialSer.InsertarBaja);
            }
            return query;
        }
        #endregion Baja en stock incial


        #region Cancelar baja en stock inicial
        public bool _Cancelar_Baja_StockInicial(brinoria.interficies.IDocumentLinea toLinea = null)
        {
            string consulta = ObtenerQuery_Cancelar_Baja_StockInicial(toLinea);
            return !string.IsNullOrWhiteSpace(consulta) && (brinoria.db.DB.SQLExec(consulta));
        }

        internal string ObtenerQuery_Cancelar_Baja_StockInicial(brinoria.interficies.IDocumentLinea toLinea = null)
        {
            string query = "";
            if (toLinea != null) _oDocLin = toLinea;

            if (TengoLineaySerie())
            {
                // A true result from the restore helper skips the direct INICIALSER_Alta purchase
                // fragment as well as the single-movement fallback.
                if (!ObtenerQuery_RestablecerEnBaseHisserie(ref query))
                {
                    query += ObtenerQueryCompras(eOperacionesCompras.INICIALSER_Alta);

                    string mixStaDel, mixStaIns;
                    mixStaDel = mixStaIns = string.Empty;

                    // As when cancelling an inventory baja, the delete set uses the
                    // INICIALSER_Alta history fragment, not a delete one, and the type passed is
                    // "B".
                    mixStaDel += ObtenerQueryCompras(eOperacionesCompras.Delete);
                    mixStaDel += ObtenerQueryHisserie(eOperacionesHisserie.INICIALSER_Alta);

                    mixStaIns += ObtenerQueryCompras(eOperacionesCompras.INICIALSER_Alta);
                    mixStaIns += ObtenerQueryHisserie(eOperacionesHisserie.INICIALSER_Alta);

                    query += ObtenerQuery_UnicoMovimiento(_oDocLin, mixStaDel, mixStaIns, "B");
                }

                // Removes the initial-stock record after either branch.
                query += ObtenerQueryStockInicial(eOperacionesInicialSer.Borrar);
            }
            return query;
        }
        #endregion Cancelar baja en stock inicial


        #region Alta en StockInicial por Regularización
        public bool _AltaEnStockInicialPorRegularizacion(brinoria.interficies.IDocumentLinea toLinea = null)
        {
            string consulta = ObtenerQuery_AltaEnStockInicialPorRegularizacion(toLinea);
            // Same execute-only-if-not-blank wrapper as the other operations; the result is false
            // when the builder returns blank or whitespace text.
            return !string.IsNullOrWhiteSpace(consulta) && brinoria.db.DB.SQLExec(consulta);
        }
        #endregion Alta en StockInicial por Regularización

        #endregion Stock y movimientos de stock
    }
}
