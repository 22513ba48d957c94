/*
 * Loads the lots attached to one document line from the LTPEDVE table in the LOTES database and
 * turns each row into an oLotesDepositoTraspaso. It also writes one lot transfer as a row in
 * LTALBVE for a destination line. The class is partial and derives from LoteTraspaso, and
 * _Obtener_Datos overrides a member of that base. Two settings control which fields are filled:
 * the lot configuration's _Sin_Caducidad flag and the wl_peso global.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace brinoria.lote.Clases
{
    public partial class LoteTraspasoPresuVenta : LoteTraspaso
    {

        //..........................................................................................
        protected override List<oLotesDepositoTraspaso> _Obtener_Datos(
           brinoria.interficies.IDocumentLinea toLinea)
        {
            var loRetorno = new List<oLotesDepositoTraspaso>();
            var loData = new DataTable();
            // The filter uses company, number, letter and real line number together, so only the
            // lots of that one line come back; every value is passed through SQLString before
            // being concatenated.
            brinoria.db.DB.SQLExec(
                "SELECT *, " +
                "   0.00000000000 AS UNIASIG, " +
                "   0.00000000000 AS UNI2, " +
                "   0.00000000000 AS PESASIG, " +
                "   0.00000000000 AS PES2, " +
                "   space(20) as ASI, " +
                "   cast(0 as bit) as SEL, " +
                "   cast(0 as bit) as AJENO, " +
                "   cast(0 as bit) as REGULA, " +
                "   space(80) as ORIGEN, " +
                "   0.00000000000 AS COSTE " +
                "FROM " + brinoria.db.DB.SQLDatabase("LOTES", "LTPEDVE") + " " +
                " WHERE EMPRESA   = " + brinoria.db.DB.SQLString(toLinea._Empresa) +
                " AND NUMERO    = " + brinoria.db.DB.SQLString(toLinea._Numero) +
                " AND LETRA     = " + brinoria.db.DB.SQLString(toLinea._Letra) +
                " AND LINIA     = " + brinoria.db.DB.SQLString(toLinea._LineaReal),
                ref loData);
            // With zero rows the loop is skipped and an empty list is returned, never null.
            if (loData.Rows.Count > 0)
                foreach (DataRow loRow in loData.Rows)
                {
                    var loLote = new oLotesDepositoTraspaso();
                    // Trailing spaces are trimmed from the lot code, so a padded "L1   " becomes
                    // "L1".
                    loLote._Codigo = loRow.Field<string>("lote").TrimEnd();
                    // When the configuration marks lots as having no expiry, _Caducidad keeps its
                    // default; otherwise a null database date stays null through the nullable
                    // read.
                    if (!_oLotesConfig._Sin_Caducidad)
                        loLote._Caducidad = loRow.Field<DateTime?>("caducidad");
                    // Units are read as a non-nullable decimal, so a DBNull in that column makes
                    // Field<decimal> throw instead of giving zero.
                    loLote._Unidades = loRow.Field<decimal>("unidades");
                    // Weight is copied only when the wl_peso global converts to true;
                    // Convert.ToBoolean of null gives false, so an unset variable skips the
                    // weight.
                    if (Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_peso")))
                        loLote._Peso = loRow.Field<decimal>("peso");
                    loRetorno.Add(loLote);
                }
            return loRetorno;
        }//_Obtener_Datos
        //..........................................................................................


        //..........................................................................................
        private void _TraspasoLotes_Ltalbve(brinoria.interficies.IDocumentLinea toLineaDestino,
            oLotesDepositoTraspaso toLoteTraspaso, string tcAsi = "")
        {
            // Inserts one row. Company, number, date, article, line, warehouse, size, colour and
            // letter come from the destination line, and code, units, expiry, location and weight
            // come from the lot. PERIODO comes from the class's _cPeriodo, FECHA2 is the local
            // time of the insert, and ASI defaults to an empty string.
            brinoria.db.DB.SQLExec("INSERT INTO " + brinoria.db.DB.SQLDatabase("LOTES", "LTALBVE") + "  " +
                "(EMPRESA,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,PERIODO,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,TALLA,COLOR,ASI,LETRA) " +
                "VALUES (" + brinoria.db.DB.SQLString(toLineaDestino._Empresa) +
  ", " + brinoria.db.DB.SQLString(toLineaDestino._Numero) +
  ", " + brinoria.db.DB.SQLString(toLineaDestino._Fecha) +
    ", " + brinoria.db.DB.SQLString(toLineaDestino._Articulo) +
    ", " + brinoria.db.DB.SQLString(toLineaDestino._LineaReal) +
  ", " + brinoria.db.DB.SQLString(toLoteTraspaso._Codigo) +
  ", " + brinoria.db.DB.SQLString(toLoteTraspaso._Unidades) +
  ", " + brinoria.db.DB.SQLString(_cPeriodo) +
  ", " + brinoria.db.DB.SQLString(toLineaDestino._Almacen) +
  ", " + brinoria.db.DB.SQLString(toLoteTraspaso._Caducidad) +
  ", " + brinoria.db.DB.SQLString(toLoteTraspaso._Ubicacion) +
  ", " + brinoria.db.DB.SQLString(DateTime.Now) +
  ", " + brinoria.db.DB.SQLString(toLoteTraspaso._Peso) +
  ", " + brinoria.db.DB.SQLString(toLineaDestino._Talla) +
  ", " + brinoria.db.DB.SQLString(toLineaDestino._Color) +
  ", " + brinoria.db.DB.SQLString(tcAsi) +
  ", " + brinoria.db.DB.SQLString(toLineaDestino._Letra) +
    ") ");
        }//_TraspasoLotes_Ltalbve
        //..........................................................................................

    }//clase-LoteTraspasoPresuVenta
}
