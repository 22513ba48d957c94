/*
 * Keeps the lot rows of the LOTES LTPEDCO table for purchase-order lines and moves them when an
 * order line is transferred to another purchase document, as the purchase-order version of
 * LoteTraspaso. Candidate lots are read from the order line's rows, the user's selection is stored
 * on the order line, and executing a transfer deletes each lot row from the order and recreates it
 * on an albaran or deposit line through inherited helpers. Cancelling deletes all lot rows of a
 * line. Barcode assignment adds units and weight to a matching row or inserts a new one. All SQL
 * is built by concatenating values formatted with DB.SQLString.
 */
using System;
using System.Collections.Generic;
using brinoria.interficies;
using brinoria.articulo;
using brinoria.db;




namespace brinoria.lote.Clases
{
    public partial class LoteTraspasoPedCompra : LoteTraspaso
    {

        /// <summary>
        /// Deletes the transferred lot from the source order line, matched on company, number,
        /// line, size, colour, lot code and location but not LETRA. It then recreates the lot
        /// according to the destination's concrete type. A destination that is neither an albaran
        /// nor a deposit line gets only the delete, so the lot row is removed and not written
        /// anywhere.
        /// </summary>
        protected override void TraspasoLotes_Ejecutar(IDocumentLinea toLineaOrigen, IDocumentLinea toLineaDestino, oLotesDepositoTraspaso toLoteTraspaso)
        {
            DB.SQLExec(" DELETE FROM " + DB.SQLDatabase("LOTES", "LTPEDCO") +
                        "  WHERE EMPRESA   = " + DB.SQLString(toLineaOrigen._Empresa, 0, ' ', false) +
                          " AND NUMERO    = " + DB.SQLString(toLineaOrigen._Numero, 0, ' ', false) +
                          " AND LINIA     = " + DB.SQLString(toLineaOrigen._LineaReal, 0, ' ', false) +
                          " AND TALLA     = " + DB.SQLString(toLineaOrigen._Talla, 0, ' ', false) +
                          " AND COLOR     = " + DB.SQLString(toLineaOrigen._Color, 0, ' ', false) +
                          " AND LOTE      = " + DB.SQLString(toLoteTraspaso._Codigo, 0, ' ', false) +
                          " AND UBICA     = " + DB.SQLString(toLoteTraspaso._Ubicacion, 0, ' ', false));

            if (toLineaDestino is docscompra.ewDocCompraLinALBARAN)
            {
                this._TraspasoLotes_Ltalbco(toLineaDestino, toLoteTraspaso, "");
            }
            if (toLineaDestino is docscompra.ewDocCompraLinDEPOSITO)
            {
                this._TraspasoLotes_Ltdepco(toLineaDestino, toLoteTraspaso);
            }

        }

        /// <summary>
        /// Only purchase-order lines keep the selection, in _Traspasar_Extensiones. For any other
        /// line type the list is dropped without error.
        /// </summary>
        protected override void TraspasoLotes_Guardar_Seleccionados(IDocumentLinea toLinea, List<oLotesDepositoTraspaso> tlistaLotes)
        {
            if (toLinea is docscompra.ewDocCompraLinPEDIDO)
            {
                ((docscompra.ewDocCompraLinPEDIDO)toLinea)._Traspasar_Extensiones = tlistaLotes;
            }
        }

        protected override bool TraspasoLotes_ObtenerCandidatos(IDocumentLinea toLinea, ref System.Data.DataTable tdtDatos)
        {
            // The inherited assignment setup runs before the query, with flags true and false.
            this._Iniciar_Asignacion_Lotes(toLinea, true, false);

            // Rows are shaped to the transfer column set. LETRA and PERIODO are blank padding.
            // UNIASIG and PESASIG start equal to the stored units and weight. UNI2, PES2 and COSTE
            // start at zero. Every row comes preselected (SEL = 1), with AJENO and REGULA at 0.
            // The filter uses only company, number and line, so all sizes, colours and locations
            // of the line are returned.
            DB.SQLExec("SELECT EMPRESA,space(2) as LETRA,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES," +
                         " space(4) as PERIODO,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO," +
                        " TALLA,COLOR,ASI,  " +
                         " UNIDADES AS UNIASIG, " +
                         " 0.00000000000 AS UNI2, PESO AS PESASIG, 0.00000000000 AS PES2, " +
                         " cast(1 as bit) as SEL, cast(0 as bit) as AJENO, cast(0 as bit) as REGULA, space(80) as ORIGEN, 0.00000000000 AS COSTE FROM " + DB.SQLDatabase("LOTES", "LTPEDCO") +
                        "  WHERE EMPRESA   = " + DB.SQLString(toLinea._Empresa, 0, ' ', false) +
                          " AND NUMERO    = " + DB.SQLString(toLinea._Numero, 0, ' ', false) +
                          " AND LINIA     = " + DB.SQLString(toLinea._LineaReal, 0, ' ', false), ref tdtDatos, 0, false);

            // Returns true whatever the query found, including no rows.
            return true;
        }




        /// <summary>
        /// For order lines the transfer value passes through unchanged.
        /// </summary>
        protected override decimal TraspasoLotes_Valor_Traspaso(IDocumentLinea toLinea, decimal lnValor)
        {
            return lnValor;
        }



        /// <summary>
        /// Removes every lot row of the line, across all lots, sizes, colours and locations, and
        /// returns the SQLExec result.
        /// </summary>
        protected override bool TraspasoLotes_Cancelar(IDocumentLinea toLinea)
        {
            return DB.SQLExec("DELETE FROM " + DB.SQLDatabase("LOTES", "LTPEDCO") +
                              "   WHERE EMPRESA = " + DB.SQLString(toLinea._Empresa, 0, ' ', false) +
                              "  AND NUMERO = " + DB.SQLString(toLinea._Numero, 0, ' ', false) +
                              "  AND LINIA = " + DB.SQLString(toLinea._LineaReal, 0, ' ', false));
        }



        /// <summary>
        /// Lot rows written from a barcode are keyed by LETRA and an empty location, along with
        /// company, number, line, lot, size and colour.
        /// </summary>
        protected override bool TraspasoLotes_Asignacion128(IDocumentLinea toLinea, BuscarPorBarras toBarras)
        {
            System.Data.DataTable ldt = new System.Data.DataTable();
            DB.SQLExec(" SELECT 1 FROM " + DB.SQLDatabase("LOTES", "LTPEDCO") +
                        "   WHERE EMPRESA = " + DB.SQLString(toLinea._Empresa, 0, ' ', false) +
                          " AND NUMERO = " + DB.SQLString(toLinea._Numero, 0, ' ', false) +
                          " AND LETRA = " + DB.SQLString(toLinea._Letra, 0, ' ', false) +
                          " AND LINIA = " + DB.SQLString(toLinea._LineaReal, 0, ' ', false) +
                          " AND LOTE = " + DB.SQLString(toBarras._Lote, 0, ' ', false) +
                          " AND UBICA = " + DB.SQLString("", 0, ' ', false) +
                          " AND TALLA = " + DB.SQLString(toLinea._Talla, 0, ' ', false) +
                          " AND COLOR = " + DB.SQLString(toLinea._Color, 0, ' ', false), ref ldt, 0, false);

            // When a matching row exists, the scan adds to it. For example, a row holding 10 units
            // and a scan of 5 leaves 15, and _PesoPrecio is added to PESO in the same way.
            if (ldt.Rows.Count > 0)
            {
                DB.SQLExec(" UPDATE " + DB.SQLDatabase("LOTES", "LTPEDCO") +
                            "   SET UNIDADES = UNIDADES + " + DB.SQLString(toBarras._Unidades, 0, ' ', false) + ", " +
                           " PESO = PESO + " + DB.SQLString(toBarras._PesoPrecio, 0, ' ', false) +
                           " WHERE EMPRESA = " + DB.SQLString(toLinea._Empresa, 0, ' ', false) +
                            " AND NUMERO = " + DB.SQLString(toLinea._Numero, 0, ' ', false) +
                            " AND LETRA = " + DB.SQLString(toLinea._Letra, 0, ' ', false) +
                            " AND LINIA = " + DB.SQLString(toLinea._LineaReal, 0, ' ', false) +
                            " AND LOTE = " + DB.SQLString(toBarras._Lote, 0, ' ', false) +
                            " AND UBICA = " + DB.SQLString("", 0, ' ', false) +
                            " AND TALLA = " + DB.SQLString(toLinea._Talla, 0, ' ', false) +
                            " AND COLOR = " + DB.SQLString(toLinea._Color, 0, ' ', false), ref ldt, 0, false);
            }
            else
            {
                // A new row gets an empty location and ASI, with FECHA2 set to the current time.
                // The line is cast to IDocCompraLin to read the supplier, which throws
                // InvalidCastException if the line does not implement that interface.
                DB.SQLExec("INSERT INTO " + DB.SQLDatabase("LOTES", "LTPEDCO") + "  (EMPRESA,PROVEEDOR,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,TALLA,COLOR,ASI,LETRA) " +
                "VALUES (" + DB.SQLString(toLinea._Empresa, 0, ' ', false) +
                        ", " + DB.SQLString(((IDocCompraLin)toLinea)._Proveedor, 0, ' ', false) +
                        ", " + DB.SQLString(toLinea._Numero, 0, ' ', false) +
                        ", " + DB.SQLString(toLinea._Fecha, 0, ' ', false) +
                        ", " + DB.SQLString(toLinea._Articulo, 0, ' ', false) +
                        ", " + DB.SQLString(toLinea._LineaReal, 0, ' ', false) +
                        ", " + DB.SQLString(toBarras._Lote, 0, ' ', false) +
                        ", " + DB.SQLString(toBarras._Unidades, 0, ' ', false) +
                        ", " + DB.SQLString(toBarras._Almacen, 0, ' ', false) +
                        ", " + DB.SQLString(toBarras._Caducidad, 0, ' ', false) +
                        ", " + DB.SQLString("", 0, ' ', false) +
                        ", " + DB.SQLString(System.DateTime.Now, 0, ' ', false) +
                        ", " + DB.SQLString(toBarras._PesoPrecio, 0, ' ', false) +
                        ", " + DB.SQLString(toLinea._Talla, 0, ' ', false) +
                        ", " + DB.SQLString(toLinea._Color, 0, ' ', false) +
                        ", " + DB.SQLString("", 0, ' ', false) +
                        ", " + DB.SQLString(toLinea._Letra, 0, ' ', false) +
                        ") ");
            }
            // Returns true on both the update path and the insert path.
            return true;
        }



        protected override decimal TraspasoLotes_Unidades_Traspaso(IDocumentLinea toLinea)
        {
            // The unit count comes from _Traspaso. The cast throws InvalidCastException for any
            // line that is not a purchase-order line.
            return ((docscompra.ewDocCompraLinPEDIDO)toLinea)._Traspaso;
        }


        protected override bool _Es_Documento_Entrada()
        {
            // Purchase orders are treated as incoming documents.
            return true;
        }

        public override bool _Desactivar_Control_Stock()
        {
            // Whether stock control is switched off follows the _SinMov_Ltpedco flag in the lot
            // configuration.
            return this._oLotesConfig._SinMov_Ltpedco;
        }
    }
}
