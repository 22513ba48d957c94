/*
 * Assigns the instance's current lot (article, lot, units, weight, size, colour, location) to a
 * document line. For outgoing lines it first checks the lot's stock and rejects the assignment
 * with a message if it falls short. It then inserts one row into a lots table chosen by the line's
 * runtime type, and refreshes the article's stock afterwards. The instance fields must be filled
 * before this is called.
 */
using System;
using System.Data;
using brinoria.db;

namespace brinoria.lote.Clases
{
    public partial class Lote : ewbase.ewMante, interficies.IOperacionesExtendidas, interficies.IArticulosExtendidos
    {
        /// <summary>
        /// Returns true only when the insert succeeds; tlSalida false skips the stock check.
        /// </summary>
        public bool _Asignar_Articulos_Lote(dynamic toDocumentoLinea, Boolean tlSalida = true)
        {
            decimal[] liStock = new decimal[2];
            string lcSQL = string.Empty;
            bool _Solo_Peso = false;
            

            DataTable rsTemp = new DataTable();

            if (tlSalida == true)
            {
                // The stock is taken over the _dDataIni to _dDataFin range, in the warehouse of
                // the document line rather than an instance field.
                liStock = _Stocklote(_Articulo, _Lote, _dDataIni, _dDataFin, toDocumentoLinea._Almacen, _Talla, _Color, _Ubicacion);

                if (DB.SQLExec("select solopeso from " + DB.SQLDatabase("LOTES", "ARTLOT") + " where ARTICULO= " + DB.SQLString(_Articulo) + " ", ref rsTemp))
                {
                    if (rsTemp.Rows.Count > 0)
                    {
                        // _Solo_Peso stays false when the query fails or finds no row for the
                        // article.
                        _Solo_Peso = Convert.ToBoolean(rsTemp.Rows[0]["solopeso"]);
                    }

                }
                // && binds tighter than ||, so only one figure is checked: units against
                // liStock[0] normally, weight against liStock[1] for weight-only articles. For
                // example, 5 units against a stock of 3 fails, whatever the weight.
                if (_Solo_Peso == false && _Unidades > liStock[0] || _Solo_Peso == true && _Peso > liStock[1])
                {
                    functions.FUNCTIONS._MessageBox("No hay stock suficiente de " + _oLotesConfig._Definicion.ToLower().Trim() + ", revisar las existencias del artículo " + _Articulo.Trim() + ".", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK, true, "");
                    return false;
                }

			}

            if (toDocumentoLinea is docventatpv.obveVanLinTPV)
            {
                lcSQL = DB.SQLDatabase("LOTES", "LTALBVE");
                lcSQL = "INSERT INTO " + lcSQL + "  (EMPRESA,LETRA,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,PERIODO,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,TALLA,COLOR,ASI) VALUES (" + DB.SQLString(toDocumentoLinea._Empresa) + ", " + DB.SQLString(toDocumentoLinea._Letra) + ", " + DB.SQLString(toDocumentoLinea._Numero) + ", " + DB.SQLString(toDocumentoLinea._Fecha) + ", " + DB.SQLString(_Articulo) + ", " + DB.SQLString(toDocumentoLinea._LineaReal) + ", " + DB.SQLString(_Lote) + ", " + DB.SQLString(_Unidades) + ", " + DB.SQLString(_cPeriodo) + ", " + DB.SQLString(toDocumentoLinea._Almacen) + ", " + DB.SQLString(_Caducidad) + ", " + DB.SQLString(_Ubicacion) + ", " + DB.SQLString(DateTime.Now) + ", " + DB.SQLString(_Peso) + ", " + DB.SQLString(_Talla) + ", " + DB.SQLString(_Color) + ", " + DB.SQLString(_Asi) + ") ";
            }
            else if (toDocumentoLinea is docscompra.ewDocCompraLinALBARAN)
            {
                lcSQL = DB.SQLDatabase("LOTES", "LTALBCO");
                // Purchase lines store the supplier in place of the sales row's letter and add
                // LETRA as the last column.
                lcSQL = "INSERT INTO " + lcSQL + "  (EMPRESA,PROVEEDOR,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,PERIODO,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,TALLA,COLOR,ASI,LETRA) VALUES (" + DB.SQLString(toDocumentoLinea._Empresa) + ", " + DB.SQLString(toDocumentoLinea._Proveedor) + ", " + DB.SQLString(toDocumentoLinea._Numero) + ", " + DB.SQLString(toDocumentoLinea._Fecha) + ", " + DB.SQLString(_Articulo) + ", " + DB.SQLString(toDocumentoLinea._LineaReal) + ", " + DB.SQLString(_Lote) + ", " + DB.SQLString(_Unidades) + ", " + DB.SQLString(_cPeriodo) + ", " + DB.SQLString(toDocumentoLinea._Almacen) + ", " + DB.SQLString(_Caducidad) + ", " + DB.SQLString(_Ubicacion) + ", " + DB.SQLString(DateTime.Now) + ", " + DB.SQLString(_Peso) + ", " + DB.SQLString(_Talla) + ", " + DB.SQLString(_Color) + ", " + DB.SQLString(_Asi) + ", " + DB.SQLString(toDocumentoLinea._Letra) + ") ";
            }

            // A failed insert returns false without showing any message.
            if ((DB.SQLExec(lcSQL) == false))
            {
                return false;
                // no ejecuto SQL?
            }

            // Runs only after a successful insert, so the refreshed stock includes the new
            // assignment.
            _Refrescar_Stocks(_Articulo, toDocumentoLinea._Almacen, _Talla, _Color);
            return true;
        }


    }
}
