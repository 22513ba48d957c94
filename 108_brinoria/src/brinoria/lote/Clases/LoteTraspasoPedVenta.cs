/*
 * Keeps the lot assignments of sales order lines in the LTPEDVE table of the LOTES database,
 * filling in the hooks of the LoteTraspaso base class. Rows are keyed by company, number, letter
 * and line, and narrowed by size, colour, lot and location where a single assignment is meant.
 * Candidates for a transfer are read from that table, and the chosen list is parked on the order
 * line. Executing a transfer deletes the origin row and then writes the lot to the destination
 * line's table through a helper picked by the destination line type. Configuration flags in
 * _oLotesConfig decide automatic assignment and stock control.
 */
using System;

using System.Windows.Forms;
using System.Data;

using brinoria.articulo;
using brinoria.interficies;
using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.db;
using System.Collections.Generic;

namespace brinoria.lote.Clases
{
   public partial class LoteTraspasoPedVenta : LoteTraspaso
   {

      #region Traspaso

      #region Operaciones sobre lote

      #region TraspasoLotes_Ejecutar
      /// <summary>
      /// The origin row is deleted by its full key, so other lots or locations of the same line
      /// stay untouched. The delete's result is not checked, and it runs before the destination
      /// write. Both type checks are independent; a destination that is neither type only loses the
      /// origin row.
      /// </summary>
      protected override void TraspasoLotes_Ejecutar(IDocumentLinea toLineaOrigen, IDocumentLinea toLineaDestino, oLotesDepositoTraspaso toLoteTraspaso)
      {
         //Elimino la asignación origen
         DB.SQLExec(" DELETE FROM "  + DB.SQLDatabase("LOTES","LTPEDVE" ) + 
                    "  WHERE EMPRESA   = " + DB.SQLString(toLineaOrigen._Empresa, 0) +
                    " AND NUMERO    = " + DB.SQLString(toLineaOrigen._Numero, 0) +
                    " AND LETRA     = " + DB.SQLString(toLineaOrigen._Letra, 0) +
                    " AND LINIA     = " + DB.SQLString(toLineaOrigen._LineaReal, 0) +
                    " AND TALLA     = " + DB.SQLString(toLineaOrigen._Talla, 0) +
                    " AND COLOR     = " + DB.SQLString(toLineaOrigen._Color, 0) +
                    " AND LOTE      = " + DB.SQLString(toLoteTraspaso._Codigo, 0) +
                    " AND UBICA     = " + DB.SQLString(toLoteTraspaso._Ubicacion, 0));

         // TPV lines get the lot through _TraspasoLotes_Ltalbve, passed an empty string as its
         // third argument.
         if (toLineaDestino is obveVanLinTPV)
         {
            _TraspasoLotes_Ltalbve(toLineaDestino, toLoteTraspaso, "");
         }

         if (toLineaDestino is obveVanLinDEPOSITO)
         {
            _TraspasoLotes_Ltdepve(toLineaDestino, toLoteTraspaso);
         }

      }
      #endregion

      #region _Autoasignacion
      /// <summary>
      /// Automatic assignment follows the sales setting of the lot configuration.
      /// </summary>
      protected override bool _Autoasignacion()
      {
         return _oLotesConfig._Auto_Venta;

      }
      #endregion

      #region TraspasoLotes_Guardar_Seleccionados

      /// <summary>
      /// Only pedido lines keep the selection; for any other line type the list is dropped without
      /// notice.
      /// </summary>
      protected override void TraspasoLotes_Guardar_Seleccionados(IDocumentLinea toLinea, List<oLotesDepositoTraspaso> tlistaLotes)
      {

         if (toLinea is obveVanLinPED)
         {
            ((obveVanLinPED)toLinea)._Traspasar_Extensiones = tlistaLotes;
         }
      }
      #endregion

      #region TraspasoLotes_ObtenerCandidatos

      /// <summary>
      /// Because of &amp;&amp;, the query only runs when _Iniciar_Asignacion_Lotes returns true,
      /// and the result is false if either step fails. Rows match the line alone, not size or
      /// colour. Each row starts selected (SEL true), not AJENO or REGULA, with UNIASIG and PESASIG
      /// copied from UNIDADES and PESO, UNI2, PES2 and COSTE at zero, and PERIODO and ORIGEN as
      /// blank padding of 4 and 80 characters.
      /// </summary>
      protected override bool TraspasoLotes_ObtenerCandidatos(IDocumentLinea toLinea, ref DataTable tdtDatos)
      {
         string lcSQL = string.Empty;
         return (_Iniciar_Asignacion_Lotes(toLinea, true, false)
                  && DB.SQLExec("SELECT EMPRESA,LETRA,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,  space(4) as PERIODO,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,"
                                 + "  TALLA,COLOR,ASI,"
                                 + "  UNIDADES AS UNIASIG, 0.00000000000 AS UNI2, PESO AS PESASIG, 0.00000000000 AS PES2,"
                                 + "  cast(1 as bit) as SEL, cast(0 as bit) as AJENO, cast(0 as bit) as REGULA, space(80) as ORIGEN, 0.00000000000 AS COSTE"
                                 + " FROM " + DB.SQLDatabase("LOTES", "LTPEDVE")
                                 + "  WHERE EMPRESA   = " + DB.SQLString(toLinea._Empresa, 0)
                                 + " AND NUMERO    = " + DB.SQLString(toLinea._Numero)
                                 + " AND LETRA     = " + DB.SQLString(toLinea._Letra)
                                 + " AND LINIA     = " + DB.SQLString(toLinea._LineaReal)
                               , ref tdtDatos));

      }
      #endregion

      #region TraspasoLotes_Valor_Traspaso

      /// <summary>
      /// The value passes through unchanged; order lines apply no conversion to it.
      /// </summary>
      protected override decimal TraspasoLotes_Valor_Traspaso(IDocumentLinea toLinea, decimal lnValor)
      {
         return lnValor;
      }
      #endregion

      #region TraspasoLotes_Cancelar

      /// <summary>
      /// Removes every lot row of the line, across all lots, locations, sizes and colours, and
      /// returns whether the delete succeeded.
      /// </summary>
      protected override bool TraspasoLotes_Cancelar(IDocumentLinea toLinea)
      {
         return DB.SQLExec("DELETE FROM " + DB.SQLDatabase("LOTES", "LTPEDVE") +
                           "   WHERE EMPRESA = " + DB.SQLString(toLinea._Empresa, 0) +
                           "  AND NUMERO = " + DB.SQLString(toLinea._Numero, 0) +
                           "  AND LETRA  = " + DB.SQLString(toLinea._Letra, 0) +
                           " AND LINIA = " + DB.SQLString(toLinea._LineaReal, 0));
      }


      #endregion

      #region TraspasoLotes_Asignación_128

      /// <summary>
      /// Adds a scanned barcode quantity to the line, always at the empty location. If a row
      /// already exists for this lot, size and colour, its units and weight grow by the scanned
      /// amounts; otherwise a new row is created. The method returns true whatever the SQL calls
      /// return.
      /// </summary>
      protected override bool TraspasoLotes_Asignacion128(IDocumentLinea toLinea, BuscarPorBarras toBarras)
      {
         DataTable ldtDatos = new DataTable();

         string lcLote = (toBarras._Lote == string.Empty ? "" : toBarras._Lote);

         DB.SQLExec(" SELECT 1 FROM " + DB.SQLDatabase("LOTES", "LTPEDVE" ) +
                    "   WHERE EMPRESA = "   + DB.SQLString(toLinea._Empresa, 0) +
                    " AND NUMERO = "    + DB.SQLString(toLinea._Numero, 0)  +
                    " AND LETRA = "     + DB.SQLString(toLinea._Letra, 0) +
                    " AND LINIA = "     + DB.SQLString(toLinea._LineaReal, 0) +
                    " AND LOTE = "      + DB.SQLString(lcLote, 0) +
                    " AND UBICA = "     + DB.SQLString("", 0) +
                    " AND TALLA = "     + DB.SQLString(toLinea._Talla, 0) +
                    " AND COLOR = "     + DB.SQLString(toLinea._Color, 0)
                     , ref ldtDatos);

         // An existing row is accumulated rather than duplicated: a row holding 5 units and 1.2 of
         // weight becomes 7 and 1.7 after a scan of 2 units and 0.5 weight.
         if (ldtDatos.Rows.Count > 0)
         {
            DB.SQLExec(" UPDATE " + DB.SQLDatabase("LOTES", "LTPEDVE") +
                       "   SET UNIDADES = UNIDADES + " + DB.SQLString(toBarras._Unidades, 0) + ",  PESO = PESO + " + DB.SQLString(toBarras._PesoPrecio, 0) +
                       " WHERE EMPRESA = "   + DB.SQLString(toLinea._Empresa, 0) +
                       " AND NUMERO = "      + DB.SQLString(toLinea._Numero, 0) +
                       " AND LETRA = "       + DB.SQLString(toLinea._Letra, 0) +
                       " AND LINIA = "       + DB.SQLString(toLinea._LineaReal, 0) +
                       " AND LOTE = "        + DB.SQLString(lcLote, 0) +
                       " AND UBICA = "       + DB.SQLString("", 0) +
                       " AND TALLA = "       + DB.SQLString(toLinea._Talla, 0) +
                       " AND COLOR = "       + DB.SQLString(toLinea._Color, 0)
                      , ref ldtDatos);
         }
         else
         {
            // A new row takes date, article, size and colour from the line, and warehouse, expiry,
            // units and weight from the barcode. UBICA and ASI are empty, and FECHA2 is the
            // current time.
            DB.SQLExec("INSERT INTO " + DB.SQLDatabase("LOTES", "LTPEDVE") +
                       "  (EMPRESA,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,TALLA,COLOR,ASI,LETRA) VALUES (" +
                                                DB.SQLString(toLinea._Empresa, 0) + ", " +
                                                 DB.SQLString(toLinea._Numero, 0) + ", " +
                                                    DB.SQLString(toLinea._Fecha, 0) + ", " +
                                                 DB.SQLString(toLinea._Articulo, 0) + ", " +
                                              DB.SQLString(toLinea._LineaReal, 0) + ", " +
                                                      DB.SQLString(lcLote, 0) + ", " +
                                              DB.SQLString(toBarras._Unidades, 0) + ", " +
                                                    DB.SQLString(toBarras._Almacen, 0) + ", " +
                                                  DB.SQLString(toBarras._Caducidad, 0) + ", " +
                                                     DB.SQLString("", 0) + ", " +
                                                  DB.SQLString(System.DateTime.Now, 0) + ", " +
                                               DB.SQLString(toBarras._PesoPrecio, 0) + ", " +
                                                     DB.SQLString(toLinea._Talla, 0) + ", " +
                                                     DB.SQLString(toLinea._Color, 0) + ", " +
                                                          DB.SQLString("", 0) + ", " +
                                                     DB.SQLString(toLinea._Letra, 0) + ") ");
         }

         return true;
      }

      #endregion

      #region _Unidades_Traspaso

      /// <summary>
      /// The cast requires a pedido line; any other IDocumentLinea raises InvalidCastException.
      /// </summary>
      protected override decimal TraspasoLotes_Unidades_Traspaso(IDocumentLinea toLinea)
      {
         return ((obveVanLinPED)toLinea)._Traspaso;
      }
      #endregion

      #region _Es_Documento_Entrada

      /// <summary>
      /// Returns _lDocEntrada as it stands; nothing in this class sets it.
      /// </summary>
      protected override bool _Es_Documento_Entrada()
      {
         return _lDocEntrada;
      }
      #endregion

      #region Desactivar_Control_Stock
      /// <summary>
      /// Stock control is turned off according to the configuration flag kept for this table,
      /// _SinMov_Ltpedve.
      /// </summary>
      public override bool _Desactivar_Control_Stock()
      {
         return _oLotesConfig._SinMov_Ltpedve;
      }


      #endregion


      #endregion


      #endregion
   }

}
