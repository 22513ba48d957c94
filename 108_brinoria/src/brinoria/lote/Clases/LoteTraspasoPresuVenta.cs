/*
 * Implements the lot-transfer steps for presupuesto sale lines, with all lot assignments kept in
 * table LTPEDVE of the LOTES database and keyed by company, number, letter and real line number.
 * Candidates are read from that table, the chosen list is stored on the presupuesto line, and
 * executing a transfer deletes each moved lot row from the origin line. When the destination is a
 * TPV line, the lot is also handed to _TraspasoLotes_Ltalbve. Barcode reads add to or create rows
 * in the same table, and configuration flags decide auto-assignment and stock control.
 */
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.db;
using brinoria.interficies;
using brinoria.articulo;
using brinoria.docsven;
using brinoria.docventatpv;

namespace brinoria.lote.Clases
{
    public partial class LoteTraspasoPresuVenta : LoteTraspaso
    {
        #region Implementar metodos abstractos traspaso lotes

        /// <summary>
        /// Removes only the origin row that matches the line's size and colour plus the transferred
        /// lot's code and location, so other lots on the same line stay assigned.
        /// </summary>
        protected override void TraspasoLotes_Ejecutar(IDocumentLinea toLineaOrigen, IDocumentLinea toLineaDestino, oLotesDepositoTraspaso toLoteTraspaso)
        {
            //Eliminar la asignacion origen
            DB.SQLExec(" DELETE FROM " + DB.SQLDatabase("LOTES", "LTPEDVE") +
            "  WHERE EMPRESA   = " + DB.SQLString(toLineaOrigen._Empresa) +
            " AND NUMERO    = " + DB.SQLString(toLineaOrigen._Numero) +
            " AND LETRA     = " + DB.SQLString(toLineaOrigen._Letra) +
            " AND LINIA     = " + DB.SQLString(toLineaOrigen._LineaReal) +
            " AND TALLA     = " + DB.SQLString(toLineaOrigen._Talla) +
            " AND COLOR     = " + DB.SQLString(toLineaOrigen._Color) +
            " AND LOTE      = " + DB.SQLString(toLoteTraspaso._Codigo) +
            " AND UBICA     = " + DB.SQLString(toLoteTraspaso._Ubicacion));

            // For any other destination line type, the only effect is the deletion above.
            if (toLineaDestino is obveVanLinTPV)
            {
                this._TraspasoLotes_Ltalbve(toLineaDestino, toLoteTraspaso, "");
            }
        }

        /// <summary>
        /// Keeps the selected lots on the line for later use; lines that are not obveVanLinPRESUP
        /// silently drop the list.
        /// </summary>
        protected override void TraspasoLotes_Guardar_Seleccionados(IDocumentLinea toLinea, List<oLotesDepositoTraspaso> tlistaLotes)
        {
            if (toLinea is obveVanLinPRESUP)
            {
                ((obveVanLinPRESUP)toLinea)._Traspasar_Extensiones = tlistaLotes;
            }
        }

        /// <summary>
        /// Returns false without querying if _Iniciar_Asignacion_Lotes fails; otherwise it fills
        /// tdtDatos and returns the SQLExec result.
        /// </summary>
        protected override bool TraspasoLotes_ObtenerCandidatos(IDocumentLinea toLinea, ref DataTable tdtDatos)
        {
            if (!this._Iniciar_Asignacion_Lotes(toLinea, true, false))
            {
                return false;
            }

            // Rows are filtered by line only, not by size or colour. Each row starts selected (SEL
            // = 1) with UNIASIG/PESASIG equal to the stored units and weight, so by default the
            // whole existing assignment is offered for transfer.
            return DB.SQLExec("SELECT EMPRESA,LETRA,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,  space(4) as PERIODO,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,  TALLA,COLOR,ASI,   UNIDADES AS UNIASIG, 0.00000000000 AS UNI2, PESO AS PESASIG, 0.00000000000 AS PES2,  cast(1 as bit) as SEL, cast(0 as bit) as AJENO, cast(0 as bit) as REGULA, space(80) as ORIGEN, 0.00000000000 AS COSTE FROM " +
                            DB.SQLDatabase("LOTES", "LTPEDVE") + "  WHERE EMPRESA   = " + DB.SQLString(toLinea._Empresa) +
                            " AND NUMERO    = " + DB.SQLString(toLinea._Numero) +
                            " AND LETRA     = " + DB.SQLString(toLinea._Letra) +
                            " AND LINIA     = " + DB.SQLString(toLinea._LineaReal), ref tdtDatos);
        }

        /// <summary>
        /// No conversion is applied: a value of 12.5 comes back as 12.5.
        /// </summary>
        protected override decimal TraspasoLotes_Valor_Traspaso(IDocumentLinea toLinea, decimal lnValor)
        {
            return lnValor;
        }

        /// <summary>
        /// Cancelling wipes every lot row of the line, whatever its lot, location, size or colour.
        /// </summary>
        protected override bool TraspasoLotes_Cancelar(IDocumentLinea toLinea)
        {
            return DB.SQLExec("DELETE FROM " + DB.SQLDatabase("LOTES", "LTPEDVE") +
                             "   WHERE EMPRESA = " + DB.SQLString(toLinea._Empresa) +
                             "  AND NUMERO = " + DB.SQLString(toLinea._Numero) +
                             "  AND LETRA  = " + DB.SQLString(toLinea._Letra) +
                             " AND LINIA = " + DB.SQLString(toLinea._LineaReal));
        }

        /// <summary>
        /// A barcode read adds to the row for the same lot, size and colour with an empty location,
        /// or creates one; the method returns true whatever the SQL calls return.
        /// </summary>
        protected override bool TraspasoLotes_Asignacion128(IDocumentLinea toLinea, BuscarPorBarras toBarras)
        {
            DataTable v_loDatosActual = new DataTable();

            DB.SQLExec(" SELECT 1 FROM " + DB.SQLDatabase("LOTES", "LTPEDVE") +
            "   WHERE EMPRESA = " + DB.SQLString(toLinea._Empresa) +
            " AND NUMERO = " + DB.SQLString(toLinea._Numero) +
            " AND LETRA = " + DB.SQLString(toLinea._Letra) +
            " AND LINIA = " + DB.SQLString(toLinea._LineaReal) +
            " AND LOTE = " + DB.SQLString(toBarras._Lote) +
            " AND UBICA = " + DB.SQLString("") +
            " AND TALLA = " + DB.SQLString(toLinea._Talla) +
            " AND COLOR = " + DB.SQLString(toLinea._Color), ref v_loDatosActual);


            // Existing row: the read is accumulated, e.g. 5 stored units plus a read of 3 gives 8,
            // and the weight grows the same way.
            if (v_loDatosActual.Rows.Count > 0)
            {
                DB.SQLExec(" UPDATE " + DB.SQLDatabase("LOTES", "LTPEDVE") +
                    "   SET UNIDADES = UNIDADES + " + DB.SQLString(toBarras._Unidades) + ",  PESO = PESO + " + DB.SQLString(toBarras._PesoPrecio) +
                    " WHERE EMPRESA = " + DB.SQLString(toLinea._Empresa) +
                    " AND NUMERO = " + DB.SQLString(toLinea._Numero) +
                    " AND LETRA = " + DB.SQLString(toLinea._Letra) +
                    " AND LINIA = " + DB.SQLString(toLinea._LineaReal) +
                    " AND LOTE = " + DB.SQLString(toBarras._Lote) +
                    " AND UBICA = " + DB.SQLString("") +
                    " AND TALLA = " + DB.SQLString(toLinea._Talla) +
                    " AND COLOR = " + DB.SQLString(toLinea._Color), ref v_loDatosActual);
            }
            else
            {
                // New row: FECHA comes from the line, FECHA2 is the current time, and UBICA and
                // ASI are left empty.
                DB.SQLExec("INSERT INTO " + DB.SQLDatabase("LOTES", "LTPEDVE") +
       "  (EMPRESA,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,TALLA,COLOR,ASI,LETRA) VALUES (" + DB.SQLString(toLinea._Empresa) + ", " +
       DB.SQLString(toLinea._Numero) + ", " +
       DB.SQLString(toLinea._Fecha) + ", " +
       DB.SQLString(toLinea._Articulo) + ", " +
       DB.SQLString(toLinea._LineaReal) + ", " +
       DB.SQLString(toBarras._Lote) + ", " +
       DB.SQLString(toBarras._Unidades) + ", " +
       DB.SQLString(toBarras._Almacen) + ", " +
       DB.SQLString(toBarras._Caducidad) + ", " +
       DB.SQLString("") + ", " +
       DB.SQLString(System.DateTime.Now) + ", " +
       DB.SQLString(toBarras._PesoPrecio) + ", " +
       DB.SQLString(toLinea._Talla) + ", " +
       DB.SQLString(toLinea._Color) + ", " +
       DB.SQLString("") + ", " +
       DB.SQLString(toLinea._Letra) + ") ");
            }

            return true;
        }

        /// <summary>
        /// The line must be an obveVanLinPRESUP; the cast throws InvalidCastException for any other
        /// type.
        /// </summary>
        protected override decimal TraspasoLotes_Unidades_Traspaso(IDocumentLinea toLinea)
        {
            return ((obveVanLinPRESUP)toLinea)._Traspaso;
        }

        protected override bool _Es_Documento_Entrada()
        {
            return this._lDocEntrada;
        }

        /// <summary>
        /// Auto-assignment for this document follows the _Auto_Venta setting of the lot
        /// configuration.
        /// </summary>
        protected override bool _Autoasignacion()
        {
            return this._oLotesConfig._Auto_Venta;
        }

        /// <summary>
        /// Stock control is switched off when the configuration's _SinMov_Ltpedve flag is set.
        /// </summary>
        public override bool _Desactivar_Control_Stock()
        {
            return this._oLotesConfig._SinMov_Ltpedve;
        }
        #endregion
    }
}
