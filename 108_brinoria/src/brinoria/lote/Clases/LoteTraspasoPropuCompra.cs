/*
 * Handles lot transfers for purchase proposal lines by overriding the LoteTraspaso hooks, with lot
 * rows kept in the LTPEDCO table of the LOTES database. Candidate lots are read from that table by
 * company, number and line, and the selection is stored on the proposal line. When a line is
 * transferred, its matching lot row is deleted, and new rows are written only when the destination
 * is a delivery note line. Barcode reads either add units and weight to an existing row or insert
 * a new one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.db;
using brinoria.interficies;
using brinoria.docscompra;


namespace brinoria.lote.Clases
{
    public partial class LoteTraspasoPropuCompra : LoteTraspaso
    {
        /// <summary>
        /// The source row is narrowed by lot code, location, size and colour, so only the lot being
        /// moved is removed. The delete runs for every destination type.
        /// </summary>
        protected override void TraspasoLotes_Ejecutar(IDocumentLinea toLineaOrigen,
                                                       IDocumentLinea toLineaDestino,
                                                       oLotesDepositoTraspaso toLoteTraspaso)
        {
            // Primeramente borramos los lotes generados en la linea origen
            DB.SQLExec(" DELETE FROM " + DB.SQLDatabase("LOTES", "LTPEDCO") +
                       "  WHERE EMPRESA   = " + DB.SQLString(toLineaOrigen._Empresa) +
                       " AND NUMERO    = " + DB.SQLString(toLineaOrigen._Numero) +
                       " AND LINIA     = " + DB.SQLString(toLineaOrigen._LineaReal) +
                       " AND TALLA     = " + DB.SQLString(toLineaOrigen._Talla) +
                       " AND COLOR     = " + DB.SQLString(toLineaOrigen._Color) +
                       " AND LOTE      = " + DB.SQLString(toLoteTraspaso._Codigo) +
                       " AND UBICA     = " + DB.SQLString(toLoteTraspaso._Ubicacion));
            // Only delivery-note destinations get lot rows written, through _TraspasoLotes_Ltalbco
            // with an empty third argument. Any other destination just loses the source row.
            if (toLineaDestino is ewDocCompraLinALBARAN)
            {
                _TraspasoLotes_Ltalbco(toLineaDestino, toLoteTraspaso, "");
            }           
        }

        /// <summary>
        /// Lines that are not proposal lines are ignored, so the selected list is dropped for them.
        /// </summary>
        protected override void TraspasoLotes_Guardar_Seleccionados(IDocumentLinea toLinea,
                                                                    List<oLotesDepositoTraspaso> tlistaLotes)
        {
            if (toLinea is ewDocCompraLinPROPUESTA)
                ((ewDocCompraLinPROPUESTA)toLinea)._Traspasar_Extensiones = tlistaLotes;
        }

        protected override bool TraspasoLotes_ObtenerCandidatos(IDocumentLinea toLinea,
                                                                ref DataTable tdtDatos)
        {
            // This runs before the query with the flags true and false, so assignment state is
            // prepared before the candidates are loaded.
            _Iniciar_Asignacion_Lotes(toLinea, true, false);

            // Every lot of the line is returned regardless of size or colour. Assigned units and
            // weight start at the stored values, SEL starts true, AJENO and REGULA start false,
            // and the secondary quantities and COSTE start at zero. The return value is SQLExec's
            // result.
            return DB.SQLExec("SELECT EMPRESA,space(2) as LETRA,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES," + "  space(4) as PERIODO,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO," + "  TALLA,COLOR,ASI, " + "  UNIDADES AS UNIASIG, 0.00000000000 AS UNI2, PESO AS PESASIG, 0.00000000000 AS PES2," + "  cast(1 as bit) as SEL, cast(0 as bit) as AJENO, cast(0 as bit) as REGULA, space(80) as ORIGEN, 0.00000000000 AS COSTE" +
                              " FROM " + DB.SQLDatabase("LOTES", "LTPEDCO") +
                              "  WHERE EMPRESA   = " + DB.SQLString(toLinea._Empresa) +
                              " AND NUMERO    = " + DB.SQLString(toLinea._Numero) +
                              " AND LINIA     = " + DB.SQLString(toLinea._LineaReal) + "",
                              ref tdtDatos);
        }

        /// <summary>
        /// Purchase proposals apply no conversion, so a value of 12.5 comes back as 12.5.
        /// </summary>
        protected override decimal TraspasoLotes_Valor_Traspaso(IDocumentLinea toLinea,
                                                                decimal lnValor)
        {
            return lnValor;
        }

        /// <summary>
        /// This clears every lot row of the line, whatever its lot, location, size or colour.
        /// </summary>
        protected override bool TraspasoLotes_Cancelar(IDocumentLinea toLinea)
        {
            return DB.SQLExec("DELETE FROM " + DB.SQLDatabase("LOTES", "LTPEDCO") +
                              "   WHERE EMPRESA = " + DB.SQLString(toLinea._Empresa) +
                              "  AND NUMERO = " + DB.SQLString(toLinea._Numero) +
                              "  AND LINIA = " + DB.SQLString(toLinea._LineaReal));
        }

        /// <summary>
        /// The lookup key includes LETRA and an empty UBICA, so barcode-assigned lots are always
        /// located without a location. The method returns true whether or not the SQL succeeds.
        /// </summary>
        protected override bool TraspasoLotes_Asignacion128(IDocumentLinea toLinea,
                                                            brinoria.articulo.BuscarPorBarras toBarras)
        {
            DataTable dtDatos = new DataTable();

            // Vemos si existe ya el lote:
            DB.SQLExec(" SELECT 1 FROM " + DB.SQLDatabase("LOTES", "LTPEDCO") +
                       "   WHERE EMPRESA = " + DB.SQLString(toLinea._Empresa) +
                       " AND NUMERO = " + DB.SQLString(toLinea._Numero) +
                       " AND LETRA = " + DB.SQLString(toLinea._Letra) +
                       " AND LINIA = " + DB.SQLString(toLinea._LineaReal) +
                       " AND LOTE = " + DB.SQLString(toBarras._Lote) +
                       " AND UBICA = " + DB.SQLString("") +
                       " AND TALLA = " + DB.SQLString(toLinea._Talla) +
                       " AND COLOR = " + DB.SQLString(toLinea._Color) + "", ref dtDatos);

            // If a matching row exists, the scanned quantities are accumulated. For example, a row
            // holding 5 units read with a barcode of 3 units ends with 8. Otherwise a new row is
            // inserted.
            if (dtDatos.Rows.Count > 0)
                DB.SQLExec(" UPDATE " + DB.SQLDatabase("LOTES", "LTPEDCO") +
                           "   SET UNIDADES = UNIDADES + " + DB.SQLString(toBarras._Unidades) + "," +
                           "  PESO = PESO + " + DB.SQLString(toBarras._PesoPrecio) +
                           " WHERE EMPRESA = " + DB.SQLString(toLinea._Empresa) +
                           " AND NUMERO = " + DB.SQLString(toLinea._Numero) +
                           " AND LETRA = " + DB.SQLString(toLinea._Letra) +
                           " AND LINIA = " + DB.SQLString(toLinea._LineaReal) +
                           " AND LOTE = " + DB.SQLString(toBarras._Lote) +
                           " AND UBICA = " + DB.SQLString("") +
                           " AND TALLA = " + DB.SQLString(toLinea._Talla) +
                           " AND COLOR = " + DB.SQLString(toLinea._Color) + "", ref dtDatos);
            else
                DB.SQLExec("INSERT INTO " + DB.SQLDatabase("LOTES", "LTPEDCO") + "  (EMPRESA,PROVEEDOR,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,TALLA,COLOR,ASI,LETRA) VALUES (" +
                           DB.SQLString(toLinea._Empresa) + ", " +
                           DB.SQLString(((IDocCompraLin)toLinea)._Proveedor) + ", " +
                           DB.SQLString(toLinea._Numero) + ", " +
                           DB.SQLString(toLinea._Fecha) + ", " +
                           DB.SQLString(toLinea._Articulo) + ", " +
                           DB.SQLString(toLinea._LineaReal) + ", " +
                           DB.SQLString(toBarras._Lote) + ", " +
                           DB.SQLString(toBarras._Unidades) + ", " +
                           DB.SQLString(toBarras._Almacen) + ", " +
                           DB.SQLString(toBarras._Caducidad) + ", " +
                           DB.SQLString("") + ", " +
                           DB.SQLString(DateTime.Now) + ", " +
                           DB.SQLString(toBarras._PesoPrecio) + ", " +
                           DB.SQLString(toLinea._Talla) + ", " +
                           DB.SQLString(toLinea._Color) + ", " +
                           DB.SQLString("") + ", " +
                           DB.SQLString(toLinea._Letra) + ") ");

            return true;
        }

        /// <summary>
        /// This is a direct cast with no type check, unlike the save hook, so a non-proposal line
        /// throws InvalidCastException.
        /// </summary>
        protected override decimal TraspasoLotes_Unidades_Traspaso(IDocumentLinea toLinea)
        {
            return ((ewDocCompraLinPROPUESTA)toLinea)._Traspaso;
        }

        /// <summary>
        /// Returning true marks purchase proposals as stock-entry documents.
        /// </summary>
        protected override bool _Es_Documento_Entrada()
        {
            return true;
        }

        /// <summary>
        /// Automatic lot creation follows the _Crear_Compra setting.
        /// </summary>
        protected override bool _Autocreacion()
        {
            return _oLotesConfig._Crear_Compra;
        }

        /// <summary>
        /// Stock control is switched off when the _SinMov_Ltpedco setting is on.
        /// </summary>
        public override bool _Desactivar_Control_Stock()
        {
            return _oLotesConfig._SinMov_Ltpedco;
        }

        /// <summary>
        /// This uses the same column layout as the candidate query but for the current line,
        /// _oDocLin, and fills _oDataTable. It does not initialise assignment first, and the
        /// SQLExec result is discarded.
        /// </summary>
        protected override void _Consultar_Lotes_Documento()
        {
            DB.SQLExec("SELECT EMPRESA,space(2) as LETRA,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES," +
                                "  space(4) as PERIODO,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO," +
                                "  TALLA,COLOR,ASI, " +
                                "  UNIDADES AS UNIASIG, 0.00000000000 AS UNI2, PESO AS PESASIG, 0.00000000000 AS PES2," +
                                "  cast(1 as bit) as SEL, cast(0 as bit) as AJENO, cast(0 as bit) as REGULA, space(80) as ORIGEN, 0.00000000000 AS COSTE" +
                              " FROM " + DB.SQLDatabase("LOTES", "LTPEDCO") +
                              "  WHERE EMPRESA   = " + DB.SQLString(_oDocLin._Empresa) +
                              " AND NUMERO    = " + DB.SQLString(_oDocLin._Numero) +
                              " AND LINIA     = " + DB.SQLString(_oDocLin._LineaReal) + "",
                              ref _oDataTable);
        }
    }
}
