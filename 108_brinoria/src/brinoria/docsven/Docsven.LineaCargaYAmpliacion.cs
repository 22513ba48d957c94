/*
 * Loads a sales document line from a database row and supports the edit and expansion steps around
 * it. The load copies each column into the line's fields, derives the extended cost, passes the
 * stored amounts on through _Importe_Linias and then loads the stock values. A second step
 * compares a saved copy of the row with current values and records the names of the columns that
 * differ. Article descriptions can be split into separate text lines when the parent document
 * enables it, and default loading forwards to a two-argument overload.
 */
namespace brinoria.docsven
{
    #region Usings
    using Microsoft.CSharp.RuntimeBinder;
    using brinoria.articulo;
    using brinoria.db;
    using brinoria.ewbase;
    using brinoria.interficies;
    using CallaBex.S50.ValidationsAttribute;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;
    #endregion

    public partial class Docsven
    {
        public partial class obveVanLin : IDocVentaLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
        {
            /// <summary>
            /// Guarda los nombres de los campos de la línea cuyo valor difiere de la copia de la fila en BD.
            /// </summary>
            /// <param name="tdrTemp">Fila con los valores actuales de la línea.</param>
            private void GuardarCamposDistintosDataRow(DataRow tdrTemp)
            {
                // Reset first so a skipped comparison leaves null, which callers can tell apart
                // from an empty list meaning nothing changed.
                _lstCamposLineaDistintos = null;
                if (_drLineaCopia == null || tdrTemp == null)
                {
                    return;
                }
                _lstCamposLineaDistintos = new List<string>();
                // Columns come from the copy's table, and each pair is compared with object Equals
                // on the boxed values, so two DBNull values count as equal.
                foreach (DataColumn lcColumna in _drLineaCopia.Table.Columns)
                {
                    if (_drLineaCopia[lcColumna].Equals(tdrTemp[lcColumna]) == false)
                    {
                        _lstCamposLineaDistintos.Add(lcColumna.ColumnName);
                    }
                }
            }

            public void _Ampliacion_Definicion()
            {
                // Runs only when the parent document's _llAmDefCom flag is set; otherwise the line
                // is left unchanged.
                if (_oDocVentaRef._llAmDefCom)
                {
                    // Removing carriage returns before splitting on the newline character handles
                    // both CRLF and LF text, e.g. "A\r\nB" becomes "A\nB" and then ["A","B"]. Trim
                    // applies only to the whole text, so blank lines inside it stay as empty
                    // entries.
                    string[] llDefinicion = Convert.ToString(_oArticulo._Campo("nombre2")).Replace("\r", "").Trim().Split("\n"[0]);
                    LineasRelacionadasDefinicion(llDefinicion);
                }
            }

            protected virtual void _Load_Linea(DataRow tdrLinea)
            {
                // Setting _NewVal and _OldVal to the same value makes each tracked field start out
                // as unmodified after the load.
                _ewCampoArticulo._NewVal = _ewCampoArticulo._OldVal = tdrLinea["articulo"].ToString().Trim();
                _nCajas._NewVal = _nCajas._OldVal = Convert.ToDecimal(tdrLinea["cajas"]);
                _cColor._NewVal = _cColor._OldVal = tdrLinea["color"].ToString();
                // Convert.ToDecimal and Convert.ToInt32 throw on DBNull, so these columns must
                // hold values. Columns read with ToString give empty text instead.
                _nCoste = Convert.ToDecimal(tdrLinea["coste"]);
                _cCuenta = tdrLinea["cuenta"].ToString();
                _cDefinicion = Convert.ToString(tdrLinea["definicion"]).Trim();
                _nDto1._NewVal = _nDto1._OldVal = Convert.ToDecimal(tdrLinea["dto1"]);
                _nDto2._NewVal = _nDto2._OldVal = Convert.ToDecimal(tdrLinea["dto2"]);
                _cFamilia = tdrLinea["familia"].ToString();
                _nComision = Convert.ToDecimal(tdrLinea["comision"]);
                _nImpCom = Convert.ToDecimal(tdrLinea["imp_com"]);
                _nLinea = Convert.ToInt32(tdrLinea["linia"]);
                _nPeso._NewVal = _nPeso._OldVal = Convert.ToDecimal(tdrLinea["peso"]);
                _nPrecio._NewVal = _nPrecio._OldVal = Convert.ToDecimal(tdrLinea["precio"]);
                _nPrecioDivisa._NewVal = _nPrecioDivisa._OldVal = Convert.ToDecimal(tdrLinea["preciodiv"]);
                _nPrecioDivisaIva._NewVal = _nPrecioDivisaIva._OldVal = Convert.ToDecimal(tdrLinea["prediviva"]);
                _nPrecioIva._NewVal = _nPrecioIva._OldVal = Convert.ToDecimal(tdrLinea["precioiva"]);
                _nPVerde._NewVal = _nPVerde._OldVal = Convert.ToDecimal(tdrLinea["pverde"]);
                _cTalla._NewVal = _cTalla._OldVal = tdrLinea["talla"].ToString();
                _cTipoIva = tdrLinea["tipo_iva"].ToString();
                _nUnidades._NewVal = _nUnidades._OldVal = Convert.ToDecimal(tdrLinea["unidades"]);
                _cEscandal = Convert.ToString(tdrLinea["escandal"]).Trim();
                _nTipoPrec = Convert.ToInt32(tdrLinea["tipoprec"]);
                _nDoc = Convert.ToInt32(tdrLinea["doc"]);
                _nDoc_Lin = Convert.ToInt32(tdrLinea["doc_lin"]);
                _cDoc_Num = tdrLinea["doc_num"].ToString();
                _nDoc_Unid = Convert.ToDecimal(tdrLinea["doc_unid"]);
                _nDoc_Caja = Convert.ToDecimal(tdrLinea["doc_caja"]);
                // These two columns are optional and are read only when the table has them. Every
                // other column is indexed directly, and a missing one raises an exception.
                if (tdrLinea.Table.Columns.Contains("codagrup"))
                    _cAgrupacion._NewVal = _cAgrupacion._OldVal = tdrLinea["codagrup"].ToString().Trim();
                if (tdrLinea.Table.Columns.Contains("uniagrup"))
                    _nUnidAgrup = Convert.ToDecimal(tdrLinea["uniagrup"]);
                _nNumAgrup._NewVal = _nNumAgrup._OldVal = tdrLinea["cajas"].ToString();
                _lLoteNavidad = Convert.ToBoolean(tdrLinea["lote"]);
                _cTipoIvaPV = Convert.ToString(tdrLinea["tipo_ivav"]);
                _lSuplido = Convert.ToBoolean(tdrLinea["suplido"]);
                // The extended cost is computed from the row, not stored, e.g. 3 units at a cost
                // of 2.50 give 7.50.
                _nCosteExtendido._NewVal = _nCosteExtendido._OldVal = Convert.ToDecimal(tdrLinea["unidades"]) * Convert.ToDecimal(tdrLinea["coste"]);
                _Importe_Linias(Convert.ToDecimal(tdrLinea["importe"]), Convert.ToDecimal(tdrLinea["importediv"]), Convert.ToDecimal(tdrLinea["impdiviva"]), Convert.ToDecimal(tdrLinea["importeiva"]));
                _cGuid_Id = Convert.ToString(tdrLinea["guid_iddet"]);
                _dCreated = Convert.ToDateTime(tdrLinea["createddet"]);
                _dModified = Convert.ToDateTime(tdrLinea["modifieddet"]);
                // Runs last, after every field above has been assigned.
                _Cargar_Valores_Stock();
            }

            protected virtual void Cargar_Valores_Por_Defecto(decimal tnPeso = decimal.Zero)
            {
                // Forwards to the overload with true as the second argument and the same weight,
                // which is zero when none is given.
                Cargar_Valores_Por_Defecto(tnPeso, true);
            }
        }
    }
}
