/*
 * Rebuilds the lot-cost rows in the LOTES COSTELOT table for the document line held in _oDocLin,
 * using the price, discounts, expenses and cost held in _oCosteLote. The method filters the line
 * by its type and units, picks a one-letter type code, and builds two SQL fragments: a WHERE
 * filter and a list of constant columns. It then reads the existing CREATED value, deletes the
 * matching rows and inserts one row per record returned by _Coste_Obtener_Datos, then calls
 * _Coste_Actualizar_Lote. _oDocLin, _oCosteLote and _cPeriodo must be set before the call, and
 * _dOldCreated is overwritten here.
 */
using brinoria.db;
using brinoria.ewbase;
using brinoria.global;
using brinoria.global.Diccionarios;
using brinoria.interficies;
using System;
using System.Data;


namespace brinoria.lote.Clases
{
    public partial class Lote : ewMante, IOperacionesExtendidas, IArticulosExtendidos
    {
        /// <summary>
        /// Returns without touching COSTELOT unless the line is a purchase delivery note, a
        /// deposit, a fabrication line, or a stock regularization, transfer, inventory or
        /// initial-stock line.
        /// </summary>
        protected void _Coste_Actualitzar_Datos()
        {
            // Cost LOT compra/venda
            if (!(_oDocLin is docscompra.ewDocCompraLinALBARAN) &&
                !(_oDocLin is docscompra.ewDocCompraLinDEPOSITO) &&
                !(_oDocLin is brinoria.interficies.IDocLineaFabricacion) &&
                !(_oDocLin is velnetor.StockAlbRegulari.ArticuloStockAlbRegulari) &&
                !(_oDocLin is velnetor.StockAlbTraspaso.ArticuloStockAlbTraspaso) &&
                !(_oDocLin is velnetor.StockInventario.ArticuloStockInventario) &&
                !(_oDocLin is velnetor.StockINI.ArticuloStockINI)
                ) return;

            // Comprova si es producció (no cal fer cost del lot si produïm)
            if (_oDocLin is brinoria.interficies.IDocLineaFabricacion)
            {
                // A fabrication header passes only when it is production, and a non-header line
                // passes only when it is not, so the passing lines get code P or T below.
                if ((_oDocLin as brinoria.interficies.IDocLineaFabricacion)._EsCabecera && !(_oDocLin as brinoria.interficies.IDocLineaFabricacion)._EsProduccion) return;
                if (!(_oDocLin as brinoria.interficies.IDocLineaFabricacion)._EsCabecera && (_oDocLin as brinoria.interficies.IDocLineaFabricacion)._EsProduccion) return;
            }

            if (_oDocLin is velnetor.StockAlbRegulari.ArticuloStockAlbRegulari)
            {
                // Regularization lines are processed only with zero or negative units.
                if (_oDocLin._Unidades > 0)
                    return;
            }

            // Zero units still pass this check, because only negative units return.
            if (_oDocLin is brinoria.docscompra.ewDocCompraLinALBARAN)
            {
                if (_oDocLin._Unidades < 0) //Si es devolució no caldrà crear costelot
                    return;
            }

            string docNumero, docEmpresa, docEjercicio, docTipo, docAsi, _sql, whereExtra;
            DateTime docFecha;
            DataTable _dt;

            docNumero = _oDocLin._Numero;
            docEmpresa = _oDocLin._Empresa;
            // The period is stored as text here because the constant column list needs it as a
            // string.
            docEjercicio = Convert.ToString(_cPeriodo);
            docFecha = _oDocLin._Fecha;
            docTipo = ""; docAsi = ""; _sql = ""; whereExtra = "";
            _dt = new DataTable();

            // Each branch sets the type code stored in TIPO. Only purchase delivery notes (C) and
            // deposits (D) carry a real supplier and filter on it; the other types put a blank
            // supplier column into the column list.
            if (_oDocLin is brinoria.docscompra.ewDocCompraLinALBARAN)
            {
                docTipo = "C";
                whereExtra = "," + DB.SQLString(_oDocLin._Proveedor) + " as proveedor ";

                _sql = " AND PROVEEDOR = " + DB.SQLString(_oDocLin._Proveedor);
            }

            if (_oDocLin is brinoria.docscompra.ewDocCompraLinDEPOSITO)
            {
                docTipo = "D";
                whereExtra = "," + DB.SQLString(_oDocLin._Proveedor) + " as proveedor ";
                _sql = " AND PROVEEDOR = " + DB.SQLString(_oDocLin._Proveedor);
            }

            if (_oDocLin is brinoria.interficies.IDocLineaFabricacion)
            {
                docTipo = (_oDocLin as brinoria.interficies.IDocLineaFabricacion)._EsProduccion ? "P" : "T";
                // The blank supplier is padded to the wn_digitos field length, so a length of 6
                // yields ", SPACE(6) as proveedor ".
                whereExtra = ", SPACE(" + Convert.ToDecimal(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_digitos)).ToString() + ") as proveedor ";
                _sql = "";
            }

            if (_oDocLin is velnetor.StockAlbRegulari.ArticuloStockAlbRegulari)
            {
                docTipo = "R";
                whereExtra = ", SPACE(" + Convert.ToDecimal(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_digitos)).ToString() + ") as proveedor ";
                _sql = "";
            }

            if (_oDocLin is velnetor.StockInventario.ArticuloStockInventario)
            {
                docTipo = "I";
                whereExtra = ", SPACE(" + Convert.ToDecimal(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_digitos)).ToString() + ") as proveedor ";
                _sql = "";
            }

            if (_oDocLin is velnetor.StockINI.ArticuloStockINI)
            {
                docTipo = "S";
                whereExtra = ", SPACE(" + Convert.ToDecimal(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_digitos)).ToString() + ") as proveedor ";
                _sql = "";
            }

            if (_oDocLin is velnetor.StockAlbTraspaso.ArticuloStockAlbTraspaso)
            {
                docTipo = "A";
                whereExtra = ", SPACE(" + Convert.ToDecimal(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_digitos)).ToString() + ") as proveedor ";
                _sql = "";
            }

            whereExtra += ",0 as linia, " + DB.SQLString(docTipo) + " AS TIPO, " + DB.SQLString(docNumero) + " as numero," + DB.SQLString(docEmpresa) +
                        " as empresa," + DB.SQLString(docEjercicio) + " as ejercicio," + DB.SQLString(_oCosteLote._Asi) + " as asi ";

            whereExtra += ", " + DB.SQLString(_oDocLin._Talla) + " as talla, " + DB.SQLString(_oDocLin._Color) + " as color ";

            docAsi = _oCosteLote._Asi;

            // Prepends the common key filter to the supplier clause left in _sql. The resulting
            // filter is shared by the CREATED lookup and the DELETE.
            _sql = " AND EJERCICIO = " + DB.SQLString(_cPeriodo) +
                   "  AND EMPRESA   = " + DB.SQLString(_oDocLin._Empresa) +
                   " AND NUMERO    = " + DB.SQLString(_oDocLin._Numero) +
                   _sql +
                   " AND ARTICULO = " + DB.SQLString(_oDocLin._Articulo) +
                   " AND ASI = " + DB.SQLString(docAsi) +
                   " AND TALLA = " + DB.SQLString(_oDocLin._Talla) +
                   " AND COLOR = " + DB.SQLString(_oDocLin._Color) +
                   " AND TIPO     = " + DB.SQLString(docTipo);

            // CREATED is read before the delete because the delete would discard it. The insert
            // below writes it back to keep the original creation date.
            _dOldCreated = System.Convert.ToDateTime(DB.SQLValor("COSTELOT", "1=1 " + _sql + " AND '' ", "", "CREATED", "LOTES"));

            // All rows matching the filter are removed first, so the inserts replace them instead
            // of adding duplicates.
            _sql = "DELETE FROM " + DB.SQLDatabase("LOTES", "COSTELOT") + " WHERE 1=1 " + _sql;

            DB.SQLExec(_sql);

            _dt = _Coste_Obtener_Datos(whereExtra);

            // Actualitzar COSTELOT
            if (_dt != null)
            {
                // Each returned row adds one COSTELOT record. Keys, lot and size come from the
                // row, while the cost figures come from _oCosteLote.
                foreach (DataRow _dr in _dt.Rows)
                {
                    // FECHA takes the document date and USUARIO the global wc_usuario variable,
                    // and DTO7 is always written as 0. CREATED is listed only when the earlier
                    // lookup did not return DateTime.MinValue.
                    _sql = " Insert into " + DB.SQLDatabase("LOTES", "COSTELOT") + "  " +
                            "(USUARIO,EJERCICIO,EMPRESA,NUMERO,PROVEEDOR,ASI,ARTICULO,LOTE,FECHA,PCOMPRA,DTO1,DTO2,DTO3,DTO4,DTO5,DTO6,DTO7,GASTOS,COSTE,TIPO,LINIA,TALLA,COLOR"
                            + (_dOldCreated == DateTime.MinValue ? "" : ",CREATED") +
                            ") VALUES (" + DB.SQLString(EW_GLOBAL._GetVariable("wc_usuario")) +
                            ", " + DB.SQLString(_dr["Ejercicio"]) +
                            ", " + DB.SQLString(_dr["Empresa"]) +
                            ", " + DB.SQLString(_dr["Numero"]) +
                            ", " + DB.SQLString(_dr["Proveedor"]) +
                            ", " + DB.SQLString(_oCosteLote._Asi) +
                            ", " + DB.SQLString(_dr["Articulo"]) +
                            ", " + DB.SQLString(_dr["Lote"]) +
                            ", " + DB.SQLString(docFecha) +
                            ", " + DB.SQLString(_oCosteLote._PCompra) +
                            ", " + DB.SQLString(_oCosteLote._Dto1) +
                            ", " + DB.SQLString(_oCosteLote._Dto2) +
                            ", " + DB.SQLString(_oCosteLote._Dto3) +
                            ", " + DB.SQLString(_oCosteLote._Dto4) +
                            ", " + DB.SQLString(_oCosteLote._Dto5) +
                            ", " + DB.SQLString(_oCosteLote._Dto6) +
                            ", " + DB.SQLString(0) +
                            ", " + DB.SQLString(_oCosteLote._Gastos) +
                            ", " + DB.SQLString(_oCosteLote._Coste) +
                            ", " + DB.SQLString(_dr["Tipo"]) +
                            ", " + DB.SQLString(_dr["Linia"]) +
                            ", " + DB.SQLString(_dr["Talla"]) +
                            ", " + DB.SQLString(_dr["Color"]) +
                            " " + (_dOldCreated == DateTime.MinValue ? "" : ", " + DB.SQLString(_dOldCreated)) +
                            ") ";

                    DB.SQLExec(_sql);
                }
                // Runs once after the loop, even when no rows were returned, but is skipped when
                // _Coste_Obtener_Datos returns null.
                _Coste_Actualizar_Lote(docAsi);
            }
        }
    }
}
