/*
 * Reads the lots recorded against a purchase line and writes lot rows for a destination purchase
 * line, while telling the base LoteTraspaso how to classify this document. _Obtener_Datos queries
 * LTPEDCO for one line and turns each row into an oLotesDepositoTraspaso. The three flag overrides
 * answer fixed values. The two private helpers insert one lot either into LTALBCO with its
 * quantities as given, or into LTDEPCO with units and weight negated plus a TRASPAS value. Both
 * helpers read the shared _cPeriodo field and cast the destination line to IDocCompraLin to get
 * the supplier.
 */
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.interficies;
using brinoria.@global;
using brinoria.db;
using brinoria.lote.Clases;

namespace brinoria.lote.Clases
{
    public partial class LoteTraspasoDepCompra : LoteTraspaso
    {
        protected override List<oLotesDepositoTraspaso> _Obtener_Datos(IDocumentLinea toLinea)
        {
            List<oLotesDepositoTraspaso> laLotes = new List<oLotesDepositoTraspaso>();

            DataTable lotesRecepcionados = new DataTable();

            // The query keeps every stored column and appends working columns set to zero, blanks
            // or false; only lote, caducidad, unidades and peso are read below, so the extra
            // columns never reach the returned list. Rows are matched on company, document number
            // and real line number.
            DB.SQLExec("SELECT *,"
                                + "   0.00000000000 AS UNIASIG, 0.00000000000 AS UNI2, "
                                + "0.00000000000 AS PESASIG, 0.00000000000 AS PES2, "
                                + "space(20) as ASI,  "
                                + "cast(0 as bit) as SEL, "
                                + "cast(0 as bit) as AJENO, "
                                + "cast(0 as bit) as REGULA, "
                                + "space(80) as ORIGEN, "
                                + "0.00000000000 AS COSTE "
                                + "FROM " + DB.SQLDatabase("LOTES", "LTPEDCO")
                                + "  WHERE EMPRESA   = " + DB.SQLString(toLinea._Empresa)
                                + " AND NUMERO    = " + DB.SQLString(toLinea._Numero)
                                + " AND LINIA     = " + DB.SQLString(toLinea._LineaReal), ref lotesRecepcionados);

            // When no rows match, the method returns an empty list rather than null.
            if (lotesRecepcionados.Rows.Count > 0)
            {
                foreach (DataRow loRow in lotesRecepcionados.Rows)
                {
                    oLotesDepositoTraspaso loLote = new oLotesDepositoTraspaso();
                    // Trailing spaces are stripped from the stored lot code.
                    loLote._Codigo = loRow.Field<string>("lote").TrimEnd(); ;
                    // When the configuration is set to no expiry, _Caducidad keeps the default
                    // value of a new oLotesDepositoTraspaso.
                    if (!_oLotesConfig._Sin_Caducidad)
                    {
                        loLote._Caducidad = loRow.Field<DateTime?>("caducidad");
                    }
                    loLote._Unidades = loRow.Field<decimal>("unidades");
                    // Weight is copied only when the global variable wl_peso converts to true;
                    // otherwise _Peso keeps its default.
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_peso")))
                    {
                    loLote._Peso = loRow.Field<decimal>("peso");
                    }
                    laLotes.Add(loLote);
                }

            }

            return laLotes;
        }


        /// <summary>
        /// Together with the two overrides below, this classifies the document as not an entry, a
        /// deposit, and a deposit return.
        /// </summary>
        protected override bool _Es_Documento_Entrada()
        {
            return false;
        }

        protected override bool _Es_Documento_Deposito()
        {
            return true;
        }

        protected override bool _Es_Documento_Devolucion_Deposito()
        {
            return true;
        }

        /// <summary>
        /// Inserts one lot into LTALBCO with units and weight unchanged and FECHA2 stamped with the
        /// current time. The destination line must implement IDocCompraLin, or the cast throws
        /// InvalidCastException.
        /// </summary>
        private void _TraspasoLotes_Ltalbco(IDocumentLinea toLineaDestino, oLotesDepositoTraspaso toLoteTraspaso, string tcAsi)
    {
        DB.SQLExec("INSERT INTO " + DB.SQLDatabase("LOTES", "LTALBCO")
            + "  (EMPRESA,PROVEEDOR,NUMERO,FECHA,ARTICULO,"
            + "LINIA,LOTE,UNIDADES,PERIODO,ALMACEN,"
            + "CADUCIDAD,UBICA,FECHA2,PESO,TALLA,COLOR,ASI,LETRA) VALUES "
            + "(" + DB.SQLString(toLineaDestino._Empresa)
            + ", " + DB.SQLString(((IDocCompraLin)toLineaDestino)._Proveedor)
            + ", " + DB.SQLString(toLineaDestino._Numero)
            + ", " + DB.SQLString(toLineaDestino._Fecha)
            + ", " + DB.SQLString(toLineaDestino._Articulo)
            + ", " + DB.SQLString(toLineaDestino._LineaReal)
            + ", " + DB.SQLString(toLoteTraspaso._Codigo)
            + ", " + DB.SQLString(toLoteTraspaso._Unidades)
            + ", " + DB.SQLString(_cPeriodo)
            + ", " + DB.SQLString(toLineaDestino._Almacen)
            + ", " + DB.SQLString(toLoteTraspaso._Caducidad)
            + ", " + DB.SQLString(toLoteTraspaso._Ubicacion)
            + ", " + DB.SQLString(DateTime.Now)
            + ", " + DB.SQLString(toLoteTraspaso._Peso)
            + ", " + DB.SQLString(toLineaDestino._Talla)
            + ", " + DB.SQLString(toLineaDestino._Color)
            + ", " + DB.SQLString(tcAsi)
            + ", " + DB.SQLString(toLineaDestino._Letra)
            + ") ");

    }

    /// <summary>
    /// Inserts into LTDEPCO with the same columns as the LTALBCO insert, except that LETRA is
    /// replaced by TRASPAS. Units and weight are stored negated, so a lot of 5 units and 2.5 weight
    /// is written as -5 and -2.5.
    /// </summary>
    private void _TraspasoLotes_Ltdepco(IDocumentLinea toLineaDestino, oLotesDepositoTraspaso toLoteTraspaso, string tcAsi, int tnTraspas)
    {
        DB.SQLExec("INSERT INTO " + DB.SQLDatabase("LOTES", "LTDEPCO")
            + "  (EMPRESA,PROVEEDOR,NUMERO,FECHA,ARTICULO,"
            + "LINIA,LOTE,UNIDADES,PERIODO,ALMACEN,"
            + "CADUCIDAD,UBICA,FECHA2,PESO,TALLA,COLOR,ASI,TRASPAS) VALUES "
            + "(" + DB.SQLString(toLineaDestino._Empresa)
            + ", " + DB.SQLString(((IDocCompraLin)toLineaDestino)._Proveedor)
            + ", " + DB.SQLString(toLineaDestino._Numero)
            + ", " + DB.SQLString(toLineaDestino._Fecha)
            + ", " + DB.SQLString(toLineaDestino._Articulo)
            + ", " + DB.SQLString(toLineaDestino._LineaReal)
            + ", " + DB.SQLString(toLoteTraspaso._Codigo)
            + ", " + DB.SQLString(toLoteTraspaso._Unidades * -1)
            + ", " + DB.SQLString(_cPeriodo)
            + ", " + DB.SQLString(toLineaDestino._Almacen)
            + ", " + DB.SQLString(toLoteTraspaso._Caducidad)
            + ", " + DB.SQLString(toLoteTraspaso._Ubicacion)
            + ", " + DB.SQLString(DateTime.Now)
            + ", " + DB.SQLString(toLoteTraspaso._Peso * -1)
            + ", " + DB.SQLString(toLineaDestino._Talla)
            + ", " + DB.SQLString(toLineaDestino._Color)
            + ", " + DB.SQLString(tcAsi)
            + ", " + DB.SQLString(tnTraspas)
            + ") ");
    }
}
}
