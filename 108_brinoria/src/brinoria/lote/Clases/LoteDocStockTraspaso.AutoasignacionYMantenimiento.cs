/*
 * Manages the lots of a stock transfer document line, stored in the LTALBTR table of the LOTES
 * database, for the Lote base class. _Delete snapshots the document's lot rows, removes the
 * current line's rows and their COSTELOT cost records, then refreshes stock for the affected
 * origin and destination combinations. _Show sends a changed line field either to lot assignment
 * or to a cost update. The protected overrides give the base class the article name, the
 * auto-assignment switch and the cost query for the current line.
 */
using System;
using brinoria.interficies;
using brinoria.db;
using System.Data;
using System.Windows.Forms;

namespace brinoria.lote.Clases
{
    public partial class LoteDocStockTraspaso: Lote, IStockExt, ILinVenDetOperable
    {
        protected override string _Obtener_Nombre_Articulo()
        {
            return _oDocLin._NombreArticulo;
        }

        protected override bool _Autoasignacion()
        {
            // Automatic lot assignment for transfers depends only on the transfer flag of the lot
            // configuration.
            return _oLotesConfig._Auto_Traspaso;
        }

        public bool _Delete(brinoria.interficies.IDocStockLinea toLinea)
        {
            System.Data.DataTable ltbDatosTemporales = new System.Data.DataTable();

            // The snapshot must be read before the delete below, because those rows no longer
            // exist afterwards. It filters only by period, company and number, so it holds rows
            // from every line of the document, with the origin warehouse exposed as ALMACEN. If
            // this query fails, the method returns false and nothing is deleted.
            if (!brinoria.db.DB.SQLExec("SELECT DISTINCT ASI, ARTICULO, ALMORIG AS ALMACEN, TALLA, COLOR, LOTE, LINIA " +
                      " FROM " + DB.SQLDatabase("LOTES", "LTALBTR") + "   WHERE PERIODO = " + brinoria.db.DB.SQLString(_cPeriodo) + "  AND EMPRESA = " + brinoria.db.DB.SQLString(toLinea._Empresa) +
                      "  AND NUMERO = " + brinoria.db.DB.SQLString(toLinea._Numero), ref ltbDatosTemporales))
                return false;

            // Only the current line's rows are deleted. If this fails, false is returned before
            // any stock refresh.
            if (!brinoria.db.DB.SQLExec("Delete From " + brinoria.db.DB.SQLDatabase("LOTES", "LTALBTR") + " Where empresa = " + brinoria.db.DB.SQLString(toLinea._Empresa) +
                  " And numero = " + brinoria.db.DB.SQLString(toLinea._Numero) + " And linia = " +
                  brinoria.db.DB.SQLString(toLinea._LineaReal) + " And periodo = " + brinoria.db.DB.SQLString(_cPeriodo)))
                return false;
            
            // These are declared outside the loop, so afterwards they hold the last snapshot row,
            // or stay empty when there were no rows.
            string lcArticuloAntiguo= string.Empty;
            string lcAlmacenAntiguo= string.Empty;
            string lcTallaAntiguo= string.Empty;
            string lcColorAntiguo = string.Empty;

            //Acción para borrar los registros de COSTELOT al borrar un lote del albaran de traspaso
            if (ltbDatosTemporales.Rows.Count > 0)
            {
                //No mostramos el error porque puede que no se estuviera usando COSTES FIFO
                foreach (DataRow ldrDatos in ltbDatosTemporales.Rows)
                {
                    lcArticuloAntiguo = ldrDatos["Articulo"].ToString().Trim();
                    lcAlmacenAntiguo = ldrDatos["Almacen"].ToString().Trim();
                    lcTallaAntiguo = ldrDatos["Talla"].ToString().Trim();
                    lcColorAntiguo = ldrDatos["Color"].ToString().Trim();

                    //Control Coste Lote FIFO. Borrar el COSTELOT
                    if (_oLotesConfig._Coste_Lote && Convert.ToInt32(ldrDatos["LINIA"]) == toLinea._LineaReal)  //solo si el código a borrar es el actual
                    {
                        // The row's ASI value links it to its COSTELOT record, and the result of
                        // this call is ignored.
                        brinoria.db.DB.SQLExec("DELETE " + brinoria.db.DB.SQLDatabase("LOTES", "COSTELOT") + " WHERE ASI = " + brinoria.db.DB.SQLString(ldrDatos["asi"]) + " ");
                    }
                    

                    // Stock is refreshed for every snapshot row, including rows of other lines in
                    // the same document.
                    _Refrescar_Stocks(lcArticuloAntiguo, lcAlmacenAntiguo,
                                lcTallaAntiguo, lcColorAntiguo);
                }
            }

            // This avoids refreshing twice. If the last snapshot row already matched the line's
            // article, origin, size and colour, that stock is already current. With an empty
            // snapshot the values are empty, so the line's origin is refreshed.
            if (lcArticuloAntiguo != toLinea._Articulo.Trim() || lcAlmacenAntiguo != toLinea._Almacen.Trim() || lcTallaAntiguo != toLinea._Talla.Trim() || lcColorAntiguo != toLinea._Color.Trim())
            {
                _Refrescar_Stocks(toLinea._Articulo, toLinea._Almacen,
                                    toLinea._Talla, toLinea._Color);
            }
            //Siempre refresco el almacenDestino en el caso de traspasos.
            //Para el destino lo hacemos siempre que sea un articulo distinto al siendo borrado
            if (lcArticuloAntiguo != toLinea._Articulo.Trim() || lcAlmacenAntiguo != toLinea._AlmacenDestino.Trim() || lcTallaAntiguo != toLinea._Talla.Trim() || lcColorAntiguo != toLinea._Color.Trim())
            {
                // The destination warehouse is compared with the last row's origin warehouse. It
                // is refreshed unless that row had the same article, size and colour and its
                // origin equals this destination.
                _Refrescar_Stocks(toLinea._Articulo, toLinea._AlmacenDestino,
                                  toLinea._Talla, toLinea._Color);
            }

            return true;
       }

        public bool _Delete(string tcLote, brinoria.interficies.IDocumentLinea toLinea)
        {
             return true;
       }

        public bool _Show(object toPadre, brinoria.interficies.IDocumentLinea toLinea, bool tlReadOnly = false)
        {
            return true;
        }

        public bool _Show(brinoria.interficies.IDocStockLinea toLinea, brinoria.interficies.eCampoDocumentLinea teCampo, object toValue, ref string tcMensajeError)
        {
            bool llOk = false;

            // Returns true only for the lot-related fields. A cost update still returns false, as
            // does any other field.
            switch (teCampo)
            {
                case eCampoDocumentLinea.Unidades:
                case eCampoDocumentLinea.Base:
                case eCampoDocumentLinea.Cantidad:
                case eCampoDocumentLinea.Almacen:
                case eCampoDocumentLinea.LoteWizard:
                    // A null value sets the object read-only, and nothing in this method resets
                    // it.
                    if (toValue == null)
                    {
                        this._ReadOnly = true;
                    }

                    // This reads as (explicit false) or read-only, because && binds tighter than
                    // ||. Either case starts assignment with the second argument false.
                    if (toValue is bool && !((bool)toValue) ||  this._ReadOnly)
                    {
                        this._Iniciar_Asignacion_Lotes(toLinea, false, false);
                    }
                    else
                    {
                        this._Iniciar_Asignacion_Lotes(toLinea, true, false);
                    }

                    tcMensajeError = _Error_Message;
                    llOk = true;
                    break;

                case eCampoDocumentLinea.Coste:
                    _Coste_Actualizar_Linea(toLinea);
                    break;
            }
            return llOk;
        }



        public bool _Update(brinoria.interficies.IDocStockLinea toLinea)
        {
            return true;
        }

        /// <summary>
        /// The lcConsulta text is inserted directly after LOTE, so it must begin with a comma or be
        /// empty. The LOTE filter keeps only rows of articles that have lots.
        /// </summary>
        protected override System.Data.DataTable _Coste_Obtener_Datos(string lcConsulta)
        {
            System.Data.DataTable ltbDatos = new System.Data.DataTable();
            //Al ultimo SQLExec le añado la condicion " AND LOTE!='' " xque con esto nos traemos solo los lotes de los articulos con lotes
            brinoria.db.DB.SQLExec("SELECT ARTICULO,LOTE" + lcConsulta + " FROM " + brinoria.db.DB.SQLDatabase("LOTES", "LTALBTR") +
                            " WHERE PERIODO = " + brinoria.db.DB.SQLString(_cPeriodo) +
                            "  AND EMPRESA   = " + brinoria.db.DB.SQLString(_oDocLin._Empresa) +
                            " AND NUMERO    = " + brinoria.db.DB.SQLString(_oDocLin._Numero) + " AND LINIA = " +brinoria.db.DB.SQLString(_oDocLin._LineaReal) +  " AND LOTE!='' ", ref ltbDatos);

            return ltbDatos;
        }
    }
}
