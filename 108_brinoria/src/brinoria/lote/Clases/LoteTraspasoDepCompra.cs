/*
 * Moves lot records from a purchase deposit line to a destination purchase line. LTDEPCO holds the
 * deposit's lot movements, and LTPEDCO holds the lots picked for a transfer.
 * TraspasoLotes_ObtenerCandidatos reads the open LTDEPCO rows (TRASPAS = 0) and copies them into
 * LTPEDCO. TraspasoLotes_Asignacion128 adds or increments LTPEDCO rows from a scanned code, and
 * TraspasoLotes_Cancelar clears the picks for a line. TraspasoLotes_Ejecutar marks open LTDEPCO
 * rows with a new transfer number and entry code, splits off any surplus, clears LTPEDCO for the
 * lot and writes the destination's extension rows. Every query is keyed by the inherited _cPeriodo
 * or _Almacen together with the line's company, number and real line.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.articulo;
using brinoria.docscompra;
using brinoria.functions;
using brinoria.interficies;
using brinoria.db;


namespace brinoria.lote.Clases
{
    public partial class LoteTraspasoDepCompra : LoteTraspaso
    {
        /// <summary>
        /// Performs the transfer of one lot and location for the origin line. It numbers the
        /// movement, marks the open rows, inserts a row for any surplus, and deletes the LTPEDCO
        /// rows for that lot and location. It then writes the extension rows for an albaran or
        /// deposit destination right away, passing the new entry code.
        /// </summary>
        protected override void TraspasoLotes_Ejecutar(IDocumentLinea toLineaOrigen, IDocumentLinea toLineaDestino, oLotesDepositoTraspaso toLoteTraspaso)
        {
            string ctClausulaUnidades = string.Empty;
            string ctAsientoLote     = string.Empty;
            string cAsientoTraspaso  = string.Empty;
            decimal lnUnidSobran = default(decimal);
            decimal lnPesoSobran = default(decimal);
            // First holds the highest TRASPAS already used by this lot, then the number given to
            // this transfer.
            int lnIndexLoteTraspaso = 0;
            DataTable ltdtTempTable = new DataTable();

            // Obtiens el numero de movimientos actuales del lote origen
            DB.SQLExec(" SELECT * FROM " + DB.SQLDatabase("LOTES", "LTDEPCO") + 
                       "  WHERE PERIODO = " + DB.SQLString(_cPeriodo, 0, ' ', false) + 
                       " AND EMPRESA   = " + DB.SQLString(toLineaOrigen._Empresa, 0, ' ', false) + 
                       " AND NUMERO    = " + DB.SQLString(toLineaOrigen._Numero, 0, ' ', false) + 
                       " AND LINIA     = " + DB.SQLString(toLineaOrigen._LineaReal, 0, ' ', false) + 
                       " AND TALLA     = " + DB.SQLString(toLineaOrigen._Talla, 0, ' ', false) + 
                       " AND COLOR     = " + DB.SQLString(toLineaOrigen._Color, 0, ' ', false) + 
                       " AND LOTE      = " + DB.SQLString(toLoteTraspaso._Codigo, 0, ' ', false) + 
                       " AND UBICA     = " + DB.SQLString(toLoteTraspaso._Ubicacion, 0, ' ', false), ref ltdtTempTable, 0, false);
            // Max over an empty result throws InvalidOperationException, so at least one LTDEPCO
            // row must match the key. Numbering continues from the highest existing value: with
            // rows at TRASPAS 0, 1 and 2, this transfer becomes 3.
            lnIndexLoteTraspaso = (from lin in ltdtTempTable.AsEnumerable() select lin.Field<int>("traspas")).Max();

            // Obtiene el saldo del lote origen
            DB.SQLExec(" SELECT * FROM " + DB.SQLDatabase("LOTES", "LTDEPCO") + 
                       "  WHERE PERIODO = " + DB.SQLString(_cPeriodo, 0, ' ', false) + 
                       " AND EMPRESA   = " + DB.SQLString(toLineaOrigen._Empresa, 0, ' ', false) + 
                       " AND NUMERO    = " + DB.SQLString(toLineaOrigen._Numero, 0, ' ', false) + 
                       " AND LINIA     = " + DB.SQLString(toLineaOrigen._LineaReal, 0, ' ', false) + 
                       " AND TALLA     = " + DB.SQLString(toLineaOrigen._Talla, 0, ' ', false) + 
                       " AND COLOR     = " + DB.SQLString(toLineaOrigen._Color, 0, ' ', false) + 
                       " AND LOTE      = " + DB.SQLString(toLoteTraspaso._Codigo, 0, ' ', false) + 
                       " AND UBICA     = " + DB.SQLString(toLoteTraspaso._Ubicacion, 0, ' ', false) + 
                       " AND TRASPAS   = " + DB.SQLString(0, 0, ' ', false), ref ltdtTempTable, 0, false);
            // The totals span every open row of the lot. The surplus test below compares the units
            // total only, and the weight follows along with it.
            lnUnidSobran = (from lin in ltdtTempTable.AsEnumerable() select lin.Field<decimal>("unidades")).Sum();
            lnPesoSobran = (from lin in ltdtTempTable.AsEnumerable() select lin.Field<decimal>("peso")).Sum();

            // With no open rows nothing is marked and cAsientoTraspaso stays empty. The extension
            // writers below still run, receiving the empty code and the unchanged highest number.
            if (ltdtTempTable.Rows.Count > 0)
            {
                foreach (DataRow ltrwLinea in ltdtTempTable.Rows)
                {
                    lnIndexLoteTraspaso = lnIndexLoteTraspaso + 1;
                    ctClausulaUnidades = string.Empty;
                    // One entry code per transfer. The marked LTDEPCO rows and the extension rows
                    // created afterwards share it.
                    cAsientoTraspaso   = FUNCTIONS._Random_Asi(20, '0');

                    // Units are rewritten only when the open stock exceeds what is transferred.
                    // Example: 10 units and 4 of weight are open, and 6 units with 2.5 of weight
                    // are transferred. The marked rows are set to 6 and 2.5, and the surplus row
                    // further down gets 4 and 1.5. With an equal or smaller total, the rows keep
                    // their own units and weight.
                    if (lnUnidSobran > toLoteTraspaso._Unidades)
                    {
                        ctClausulaUnidades = " ,unidades = " + DB.SQLString(toLoteTraspaso._Unidades, 0, ' ', false) + ", peso = " + DB.SQLString(toLoteTraspaso._Peso, 0, ' ', false) + " ";
                    }

                    // A deposit destination gets TFECHA set to null. Any other destination gets
                    // its own date.
                    if (toLineaDestino is ewDocCompraLinDEPOSITO)
                    {
                        ctClausulaUnidades = ctClausulaUnidades + " ,tfecha = null ";
                    }
                    else
                    {
                        // The comma that starts this fragment lets it follow either the SET list
                        // or the units clause.
                        ctClausulaUnidades = ctClausulaUnidades + " , TFECHA = " + DB.SQLString(toLineaDestino._Fecha, 0, ' ', false);
                    }

                    // Marks every open row of the lot and location at once, so they drop out of
                    // later TRASPAS = 0 queries. If several rows are open, each receives the same
                    // units and weight from the clause.
                    DB.SQLExec(" UPDATE " +   DB.SQLDatabase("LOTES", "LTDEPCO") + 
                               "  SET TRASPAS = " + DB.SQLString(lnIndexLoteTraspaso, 0, ' ', false) + 
                               " , ASI = " + DB.SQLString(cAsientoTraspaso, 0, ' ', false) + 
                               ctClausulaUnidades + 
                               " WHERE PERIODO = " + DB.SQLString(_cPeriodo, 0, ' ', false) + 
                               " AND EMPRESA   = " + DB.SQLString(toLineaOrigen._Empresa, 0, ' ', false) + 
                               " AND NUMERO    = " + DB.SQLString(toLineaOrigen._Numero, 0, ' ', false) + 
                               " AND LINIA     = " + DB.SQLString(toLineaOrigen._LineaReal, 0, ' ', false) + 
                               " AND TALLA     = " + DB.SQLString(toLineaOrigen._Talla, 0, ' ', false) + 
                               " AND COLOR     = " + DB.SQLString(toLineaOrigen._Color, 0, ' ', false) + 
                               " AND LOTE      = " + DB.SQLString(toLoteTraspaso._Codigo, 0, ' ', false) + 
                               " AND UBICA     = " + DB.SQLString(toLoteTraspaso._Ubicacion, 0, ' ', false) + 
                               " AND TRASPAS   = " + DB.SQLString(0, 0, ' ', false));

                    // Crea el sobrante
                    if (lnUnidSobran > toLoteTraspaso._Unidades)
                    {
                        // The surplus is written into the in-memory row so the INSERT can copy it
                        // together with the rest of that row. The column names differ only in
                        // case, and DataRow lookup resolves them either way.
                        ltrwLinea["unidades"] = lnUnidSobran - toLoteTraspaso._Unidades;
                        ltrwLinea["peso"]     = lnPesoSobran - toLoteTraspaso._Peso;
                        // The surplus row gets an empty ASI, and TRASPAS is not among the listed
                        // columns.
                        DB.SQLExec("INSERT INTO "           + DB.SQLDatabase("LOTES", "LTDEPCO") + 
                                   "  (EMPRESA,PROVEEDOR,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,PERIODO,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,TALLA,COLOR,ASI) VALUES (" + 
                                   DB.SQLString(ltrwLinea["Empresa"], 0, ' ', false) + ", " + 
                                   DB.SQLString(ltrwLinea["Proveedor"], 0, ' ', false) + ", " + 
                                   DB.SQLString(ltrwLinea["Numero"], 0, ' ', false) + ", " + 
                                   DB.SQLString(ltrwLinea["Fecha"], 0, ' ', false) + ", " + 
                                   DB.SQLString(ltrwLinea["Articulo"], 0, ' ', false) + ", " + 
                                   DB.SQLString(ltrwLinea["Linia"], 0, ' ', false) + ", " + 
                                   DB.SQLString(ltrwLinea["Lote"], 0, ' ', false) + ", " + 
                                   DB.SQLString(ltrwLinea["Unidades"], 0, ' ', false) + ", " + 
                                   DB.SQLString(ltrwLinea["Periodo"], 0, ' ', false) + ", " + 
                                   DB.SQLString(ltrwLinea["Almacen"], 0, ' ', false) + ", " + 
                                   DB.SQLString(ltrwLinea["Caducidad"], 0, ' ', false) + ", " + 
                                   DB.SQLString(ltrwLinea["Ubica"], 0, ' ', false) + ", " + 
                                   DB.SQLString(ltrwLinea["Fecha2"], 0, ' ', false) + ", " + 
                                   DB.SQLString(ltrwLinea["Peso"], 0, ' ', false) + ", " + 
                                   DB.SQLString(ltrwLinea["Talla"], 0, ' ', false) + ", " + 
                                   DB.SQLString(ltrwLinea["Color"], 0, ' ', false) + ", " + 
                                   DB.SQLString(string.Empty, 0, ' ', false) + ") ");
                    }

                    // The update above already covers every open row of the batch, so one pass is enough.
                    break;
                }
            }

            // Borramos la linea de traspaso
            DB.SQLExec(" DELETE FROM " + DB.SQLDatabase("LOTES", "LTPEDCO") + 
                       "  WHERE EMPRESA   = " + DB.SQLString(toLineaOrigen._Empresa, 0, ' ', false) + 
                       " AND NUMERO    = " + DB.SQLString(toLineaOrigen._Numero, 0, ' ', false) + 
                       " AND LINIA     = " + DB.SQLString(toLineaOrigen._LineaReal, 0, ' ', false) + 
                       " AND TALLA     = " + DB.SQLString(toLineaOrigen._Talla, 0, ' ', false) + 
                       " AND COLOR     = " + DB.SQLString(toLineaOrigen._Color, 0, ' ', false) + 
                       " AND LOTE      = " + DB.SQLString(toLoteTraspaso._Codigo, 0, ' ', false) + 
                       " AND UBICA     = " + DB.SQLString(toLoteTraspaso._Ubicacion, 0, ' ', false));

            // Creamos las extensiones directas para no esperar a que se guarden
            if (toLineaDestino is ewDocCompraLinALBARAN)
            {
                // Albaran destinations get their extension rows from the new entry code.
                _TraspasoLotes_Ltalbco(toLineaDestino, toLoteTraspaso, cAsientoTraspaso);
            }

            // Deposit destinations also receive the transfer number. Destinations of other types
            // get no extension rows here.
            if (toLineaDestino is ewDocCompraLinDEPOSITO)
            {
                _TraspasoLotes_Ltdepco(toLineaDestino, toLoteTraspaso, cAsientoTraspaso, lnIndexLoteTraspaso);
            }
        }

        /// <summary>
        /// Only deposit lines keep the selected lots, in _Traspasar_Extensiones. For any other line
        /// type the list is dropped.
        /// </summary>
        protected override void TraspasoLotes_Guardar_Seleccionados(IDocumentLinea toLinea, List<oLotesDepositoTraspaso> tlistaLotes)
        {
            if (toLinea is ewDocCompraLinDEPOSITO)
            {
                ((ewDocCompraLinDEPOSITO)toLinea)._Traspasar_Extensiones = tlistaLotes;
            }
        }

        /// <summary>
        /// Returns the open lots of the line through tdtDatos, with no filter on size, colour or
        /// location. Extra columns are added for the caller: UNIASIG and PESASIG start as the row's
        /// units and weight, UNI2, PES2 and COSTE start at zero, SEL starts true, and AJENO and
        /// REGULA start false. It also rebuilds LTPEDCO from these rows and always returns true.
        /// </summary>
        protected override bool TraspasoLotes_ObtenerCandidatos(IDocumentLinea toLinea, ref DataTable tdtDatos)
        {
            DB.SQLExec("SELECT EMPRESA,space(2) as LETRA,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES," + 
                       "  PERIODO,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO," + 
                       "  TALLA,COLOR,ASI," + 
                       "   UNIDADES AS UNIASIG, 0.00000000000 AS UNI2," +
                       " PESO AS PESASIG, 0.00000000000 AS PES2," + 
                       "  cast(1 as bit) as SEL, cast(0 as bit) as AJENO, cast(0 as bit) as REGULA," + 
                       " space(80) as ORIGEN," + 
                       " 0.00000000000 AS COSTE " +
                       "FROM " + DB.SQLDatabase("LOTES", "LTDEPCO") +
                       "  WHERE PERIODO = " + DB.SQLString(_cPeriodo, 0, ' ', false) + 
                       "  AND EMPRESA   = " + DB.SQLString(toLinea._Empresa, 0, ' ', false) + 
                       " AND NUMERO    = " + DB.SQLString(toLinea._Numero, 0, ' ', false) + 
                       " AND LINIA     = " + DB.SQLString(toLinea._LineaReal, 0, ' ', false) + 
                       " AND TRASPAS   = 0 ", ref tdtDatos, 0, false);
            // When there are no candidates, the existing LTPEDCO rows of the line are left
            // untouched.
            if (tdtDatos != null && tdtDatos.Rows.Count > 0)
            {
                // Clears the line's previous picks so the inserts below do not add to them. This
                // delete does not filter by LETRA.
                DB.SQLExec("DELETE FROM " + DB.SQLDatabase("LOTES", "LTPEDCO") + 
                           "   WHERE EMPRESA = " + DB.SQLString(toLinea._Empresa, 0, ' ', false) + 
                           "  AND NUMERO = " + DB.SQLString(toLinea._Numero, 0, ' ', false) + 
                           "  AND LINIA = " + DB.SQLString(toLinea._LineaReal, 0, ' ', false));
                // One LTPEDCO row per candidate. Lot, units, expiry, location, weight and ASI come
                // from LTDEPCO. Company, supplier, date, article, size, colour and letter come
                // from the line, and the warehouse comes from _Almacen. FECHA2 is stamped with the
                // current time.
                foreach (DataRow ltrwLinea in tdtDatos.Rows)
                {
                    DB.SQLExec("INSERT INTO " + DB.SQLDatabase("LOTES", "LTPEDCO") + 
                               "  (EMPRESA,PROVEEDOR,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,TALLA,COLOR,ASI,LETRA) VALUES (" + 
                               DB.SQLString(toLinea._Empresa, 0, ' ', false) + ", " + 
                               DB.SQLString(((IDocCompraLin)toLinea)._Proveedor, 0, ' ', false) + ", " + 
                               DB.SQLString(toLinea._Numero, 0, ' ', false) + ", " + 
                               DB.SQLString(toLinea._Fecha, 0, ' ', false) + ", " + 
                               DB.SQLString(toLinea._Articulo, 0, ' ', false) + ", " + 
                               DB.SQLString(toLinea._LineaReal, 0, ' ', false) + ", " + 
                               DB.SQLString(ltrwLinea["LOTE"], 0, ' ', false) + ", " + 
                               DB.SQLString(ltrwLinea["UNIDADES"], 0, ' ', false) + ", " + 
                               DB.SQLString(_Almacen, 0, ' ', false) + ", " + 
                               DB.SQLString(ltrwLinea["CADUCIDAD"], 0, ' ', false) + ", " + 
                               DB.SQLString(ltrwLinea["UBICA"], 0, ' ', false) + ", " + 
                               DB.SQLString(DateTime.Now, 0, ' ', false) + ", " + 
                               DB.SQLString(ltrwLinea["PESO"], 0, ' ', false) + ", " + 
                               DB.SQLString(toLinea._Talla, 0, ' ', false) + ", " + 
                               DB.SQLString(toLinea._Color, 0, ' ', false) + ", " + 
                               DB.SQLString(ltrwLinea["ASI"], 0, ' ', false) + ", " + 
                               DB.SQLString(toLinea._Letra, 0, ' ', false) + ") ");
                }
            }
            // The result does not depend on whether any candidate was found.
            return true;
        }

        /// <summary>
        /// The value passes through unchanged for this transfer type.
        /// </summary>
        protected override decimal TraspasoLotes_Valor_Traspaso(IDocumentLinea toLinea, decimal lnValor)
        {
            return lnValor;
        }

        /// <summary>
        /// The direct cast accepts only deposit lines; any other line type throws
        /// InvalidCastException.
        /// </summary>
        protected override decimal TraspasoLotes_Unidades_Traspaso(IDocumentLinea toLinea)
        {
            // The amount carried over is read from the deposit line.
            return ((ewDocCompraLinDEPOSITO)toLinea)._Traspaso;
        }

        /// <summary>
        /// Removes all of the line's picks regardless of lot, size, colour or letter, and returns
        /// what SQLExec reports.
        /// </summary>
        protected override bool TraspasoLotes_Cancelar(IDocumentLinea toLinea)
        {
            return DB.SQLExec("DELETE FROM " + DB.SQLDatabase("LOTES", "LTPEDCO") + 
                              "   WHERE EMPRESA = " + DB.SQLString(toLinea._Empresa, 0, ' ', false) + 
                              "  AND NUMERO = " + DB.SQLString(toLinea._Numero, 0, ' ', false) + 
                              "  AND LINIA = " + DB.SQLString(toLinea._LineaReal, 0, ' ', false));
        }

        
        /// <summary>
        /// Records a scanned lot against the line in LTPEDCO, always with an empty location. It
        /// returns true whether it updated or inserted.
        /// </summary>
        protected override bool TraspasoLotes_Asignacion128(IDocumentLinea toLinea, BuscarPorBarras toBarras)
        {
            DataTable tdtDatos = new DataTable();
            // The existence check uses the same key as the UPDATE below, letter included. This way
            // a scan either adds to the matching row or creates a new one, never both.
            DB.SQLExec(" SELECT 1 FROM " + DB.SQLDatabase("LOTES", "LTPEDCO") + 
                       "   WHERE EMPRESA = " + DB.SQLString(toLinea._Empresa, 0, ' ', false) + 
                       " AND NUMERO = " + DB.SQLString(toLinea._Numero, 0, ' ', false) + 
                       " AND LETRA = " + DB.SQLString(toLinea._Letra, 0, ' ', false) + 
                       " AND LINIA = " + DB.SQLString(toLinea._LineaReal, 0, ' ', false) + 
                       " AND LOTE = " + DB.SQLString(toBarras._Lote, 0, ' ', false) + 
                       " AND UBICA = " + DB.SQLString(string.Empty, 0, ' ', false) + 
                       " AND TALLA = " + DB.SQLString(toLinea._Talla, 0, ' ', false) + 
                       " AND COLOR = " + DB.SQLString(toLinea._Color, 0, ' ', false), ref tdtDatos, 0, false);
            if (tdtDatos.Rows.Count > 0)
            {
                // Accumulates onto the existing row. Scanning the same lot twice at 3 units each
                // leaves a single row with 6 units, and _PesoPrecio is added to PESO the same way.
                DB.SQLExec(" UPDATE " + DB.SQLDatabase("LOTES", "LTPEDCO") + 
                           "   SET UNIDADES = UNIDADES + " + DB.SQLString(toBarras._Unidades, 0, ' ', false) + 
                           ",  PESO = PESO + " + DB.SQLString(toBarras._PesoPrecio, 0, ' ', false) + 
                           " WHERE EMPRESA = " + DB.SQLString(toLinea._Empresa, 0, ' ', false) + 
                           " AND NUMERO = " + DB.SQLString(toLinea._Numero, 0, ' ', false) + 
                           " AND LETRA = " + DB.SQLString(toLinea._Letra, 0, ' ', false) + 
                           " AND LINIA = " + DB.SQLString(toLinea._LineaReal, 0, ' ', false) + 
                           " AND LOTE = " + DB.SQLString(toBarras._Lote, 0, ' ', false) + 
                           " AND UBICA = " + DB.SQLString(string.Empty, 0, ' ', false) + 
                           " AND TALLA = " + DB.SQLString(toLinea._Talla, 0, ' ', false) + 
                           " AND COLOR = " + DB.SQLString(toLinea._Color, 0, ' ', false), ref tdtDatos, 0, false);
            }
            else
            {
                // The first scan of a lot takes the warehouse and expiry from the scan and the
                // rest from the line. ASI and UBICA are left empty, and FECHA2 gets the current
                // time.
                DB.SQLExec("INSERT INTO " + DB.SQLDatabase("LOTES", "LTPEDCO") + 
                           "  (EMPRESA,PROVEEDOR,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,TALLA,COLOR,ASI,LETRA) VALUES (" + 
                           DB.SQLString(toLinea._Empresa, 0, ' ', false) + ", " + 
                           DB.SQLString(((IDocCompraLin)toLinea)._Proveedor, 0, ' ', false) + ", " + 
                           DB.SQLString(toLinea._Numero, 0, ' ', false) + ", " + 
                           DB.SQLString(toLinea._Fecha, 0, ' ', false) + ", " + 
                           DB.SQLString(toLinea._Articulo, 0, ' ', false) + ", " + 
                           DB.SQLString(toLinea._LineaReal, 0, ' ', false) + ", " + 
                           DB.SQLString(toBarras._Lote, 0, ' ', false) + ", " + 
                           DB.SQLString(toBarras._Unidades, 0, ' ', false) + ", " + 
                           DB.SQLString(toBarras._Almacen, 0, ' ', false) + ", " + 
                           DB.SQLString(toBarras._Caducidad, 0, ' ', false) + ", " + 
                           DB.SQLString(string.Empty, 0, ' ', false) + ", " + 
                           DB.SQLString(DateTime.Now, 0, ' ', false) + ", " + 
                           DB.SQLString(toBarras._PesoPrecio, 0, ' ', false) + ", " + 
                           DB.SQLString(toLinea._Talla, 0, ' ', false) + ", " + 
                           DB.SQLString(toLinea._Color, 0, ' ', false) + ", " + 
                           DB.SQLString(string.Empty, 0, ' ', false) + ", " + 
                           DB.SQLString(toLinea._Letra, 0, ' ', false) + ") ");
            }
            // Nothing from either SQLExec call reaches the caller.
            return true;
        }
    }
}
