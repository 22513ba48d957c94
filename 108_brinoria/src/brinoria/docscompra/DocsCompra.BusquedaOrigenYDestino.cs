/*
 * Finds the purchase documents linked to a purchase document line by building SQL from header/line
 * table pairs and running it through DB.SQLExec. One query reads the source document this line
 * came from, selected by the _Doc code, and totals its boxes and units. The int overload of
 * _Buscar_Documento_linea finds documents whose lines point back to this line, as a UNION over the
 * delivery note, order and (optionally) deposit tables. The enum overload chooses between that
 * destination search and _Buscar_Document_Origen, and the public method forwards to another
 * overload with its flag set to true.
 */
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.db;
using brinoria.@global;
using brinoria.interficies;
using brinoria.docsven;
using brinoria.objetos;
using System.Web.UI;


namespace brinoria.docscompra
{
    public partial class DocsCompra
    {
        #region ewDocCompraLin
        public partial class ewDocCompraLin : IDocCompraLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
        {
            #region Miembros IDocCompraLin
            /// <summary>
            /// Builds the query for the source document of this line: one row per header number and
            /// supplier, summing cajas, unidades, servidas and cajaserv over its lines, or over
            /// line _Doc_Lin only when tlFiltrarPorLinea is true.
            /// </summary>
            private string obtenerQueryParaConsultaDeLineaOrigen(bool tlFiltrarPorLinea)
            {
                string lcTabla = string.Empty;
                string lcTablaLin = string.Empty;
                string lcTextoTipo = string.Empty;


                // _Doc codes 1, 2 and 3 match the lnDoc codes written into d.doc by the
                // destination search below (order, proposal, deposit).
                switch (_Doc)
                {
                    case 1:
                        lcTabla = "C_PEDICO";
                        lcTablaLin = "D_PEDICO";
                        lcTextoTipo = "Pedido de compra";
                        break;
                    case 2:
                        lcTabla = "C_PRECOM";
                        lcTablaLin = "D_PRECOM";
                        lcTextoTipo = "Propuesta de compra";
                        break;
                    case 3:
                        lcTabla = "C_DEPCOM";
                        lcTablaLin = "D_DEPCOM";
                        lcTextoTipo = "Depósito de compra";
                        break;
                    // Any other code leaves the table names and the label empty.
                    default:
                        break;
                }


                // Only the first ten characters of _Doc_Num are used as the header number, so
                // Substring throws if _Doc_Num is shorter than ten characters.
                return "SELECT " + DB.SQLString(lcTextoTipo) + " as tipo," +
                    "c.numero, c.proveedor," +
                    "sum(d.cajas) as cajas,sum(d.unidades) as unidades, sum(d.servidas) as servidas, sum(d.cajaserv) as cajaserv" +
                 " FROM " + DB.SQLDatabase(lcTabla) + " c INNER JOIN " + DB.SQLDatabase(lcTablaLin) +
                " d On c.empresa = d.empresa and c.numero = d.numero " +
                 "WHERE " +
                 "c.empresa= " + DB.SQLString(_Empresa) + " and " +
                 "c.numero = " + DB.SQLString(_Doc_Num.Substring(0, 10)) + " " +
                 (tlFiltrarPorLinea ? " and d.linia = " + DB.SQLString(_Doc_Lin) : "") +
                 " Group by c.numero, c.proveedor ";
            }
            /// <summary>
            /// Hace las comprobaciones necesarias para buscar los documentos de compra 
            /// </summary>
            /// <param name="lcSql">Cadena con la sql</param>
            protected virtual void _Buscar_Documento_Destino_Compras(ref string lcSql)
            {
                //Mantenemos el estandar.
            }

            /// <summary>
            /// Método protegido que recibe un parámetro que indica si queremos buscar sólo los documentos del mismo tipo que el padre,
            /// como ocurre en la vista de "Albaranes Origen" o bien, de documento que ya han sido traspasados a su "Documento Destino".
            /// </summary>
            /// <param name="loResultados">Propiedad por referencia que informará sobre la linea origen.</param>
            /// <param name="toTipoDoc">parámetro por el que indicamos si queremos buscar las líneas origen(Si es Indeterminado) o bien las de documento destino.</param>
            /// <param name="tnLin">Nº de linea descripción: Se agregó método para que se pudiera llamar pasando número de línea</param>
            protected internal bool _Buscar_Documento_linea(ref DataTable loResultados, eTipoDocumento toTipoDoc, int tnLin)
            {
                // Stays empty when no branch below appends a query, and the method then returns
                // false without calling the database.
                string lcSqlDocumentos = string.Empty;

                // -1 is the sentinel for "use this line's own _Linea".
                tnLin = tnLin == -1 ? _Linea : tnLin;//Si tnLin es -1 se debe tomar la linea.
                object[] laTablas = new object[3];
                int lnDoc;
                // lnDoc is the origin code that destination lines store in d.doc for a parent of
                // this type; for example, a PedidoCompra parent gives 1, so only lines whose doc
                // column is 1 match; other parent types give 0.
                switch ((eTipoDocumento)_oDocumentoRef._TipoDocumento)
                {
                    case eTipoDocumento.DepositoCompra: lnDoc = 3; break;
                    case eTipoDocumento.PedidoCompra: lnDoc = 1; break;
                    case eTipoDocumento.PropuestaCompra: lnDoc = 2; break;
                    default: lnDoc = 0; break;
                }
                // Maps each searchable document type to its header table, line table and the label
                // returned in the tipo column.
                Dictionary<eTipoDocumento, object> _diTablaYdescripcionDocumentosCompras = new Dictionary<eTipoDocumento, object>();
                _diTablaYdescripcionDocumentosCompras.Add(eTipoDocumento.AlbaranCompra, new object[] { "C_ALBCOM", "D_ALBCOM", "Albarán de compra" });
                _diTablaYdescripcionDocumentosCompras.Add(eTipoDocumento.PedidoCompra, new object[] { "C_PEDICO", "D_PEDICO", "Pedido de compra" });
                // Deposit tables are only searched when the global variable wl_depositos converts
                // to true.
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_depositos")))
                {
                    // When the parent is itself a deposit, matches found in the deposit tables are
                    // labelled as deposit returns.
                    string lcTextoTipo = _oDocumentoRef._TipoDocumento == eTipoDocumento.DepositoCompra ? "Devolución depósito de compra" : "Depósito de compra";
                    _diTablaYdescripcionDocumentosCompras.Add(eTipoDocumento.DepositoCompra, new object[] { "C_DEPCOM", "D_DEPCOM", lcTextoTipo });
                }

                // Indeterminado means search every table in the dictionary at once.
                if (toTipoDoc == eTipoDocumento.Indeterminado)
                {
                    // For a delivery note parent the query comes only from the virtual hook; its
                    // base version leaves lcSqlDocumentos empty, so the result is false unless an
                    // override fills it.
                    if (_oDocumentoRef._TipoDocumento == eTipoDocumento.AlbaranCompra)
                    {
                        _Buscar_Documento_Destino_Compras(ref lcSqlDocumentos);
                    }
                    else
                    {
                        foreach (KeyValuePair<eTipoDocumento, object> loTipoYdescripcion in _diTablaYdescripcionDocumentosCompras)
                        {
                            // Each table after the first is joined with UNION, which also drops
                            // duplicate rows across the subqueries.
                            if (!string.IsNullOrWhiteSpace(lcSqlDocumentos))
                            {
                                lcSqlDocumentos += " UNION ";
                            }

                            laTablas = (object[])loTipoYdescripcion.Value;

                            
                            // Matches lines by company, origin code, number plus letter and line;
                            // for C_ALBCOM only, the join also matches proveedor and the lines are
                            // restricted to this line's _Proveedor.
                            lcSqlDocumentos += ("SELECT " + DB.SQLString(laTablas[2]) + " as tipo, " +
                                                "c.numero, c.proveedor, " +
                                                "sum(d.cajas) as cajas, sum(d.unidades) as unidades " +
                                                "FROM " + DB.SQLDatabase(laTablas[0].ToString()) + " c INNER JOIN " +
                                                          DB.SQLDatabase(laTablas[1].ToString()) + " d On " +
                                                "c.empresa = d.empresa and " +
                                                "c.numero = d.numero " + (laTablas[0].ToString().Equals("C_ALBCOM") ? " and c.proveedor = d.proveedor " : "") +
                                                "WHERE " +
                                                "d.empresa= " + DB.SQLString(_Empresa) + " and " +
                                                "d.doc = " + DB.SQLString(lnDoc) + " and " +
                                                "d.doc_num = " + DB.SQLString(_Numero + _Letra) + " AND " +
                                                "d.doc_lin = " + DB.SQLString(tnLin) + " " +
                                                (laTablas[0].ToString().Equals("C_ALBCOM") ? " AND d.proveedor = " + DB.SQLString(_Proveedor) : "") +
                                                "Group by c.numero, c.proveedor ");


                        }
                    }
                }
                else
                {
                    // A requested type missing from the dictionary (including DepositoCompra when
                    // wl_depositos is off) leaves the query empty and yields false.
                    if (_diTablaYdescripcionDocumentosCompras.ContainsKey(toTipoDoc))
                    {
                        laTablas = (object[])_diTablaYdescripcionDocumentosCompras[toTipoDoc];

                        // Same single-table query as in the UNION loop, for just the requested
                        // type.
                        lcSqlDocumentos += ("SELECT " + DB.SQLString(laTablas[2]) + " as tipo," +
                                                       "c.numero, c.proveedor," +
                                                       "sum(d.cajas) as cajas,sum(d.unidades) as unidades " +
                                                        "FROM " + DB.SQLDatabase(laTablas[0].ToString()) + " c INNER JOIN " +
                                                                DB.SQLDatabase(laTablas[1].ToString()) + " d On " +
                                                        "c.empresa = d.empresa and " +
                                                        "c.numero = d.numero " + (laTablas[0].ToString().Equals("C_ALBCOM") ? " and c.proveedor = d.proveedor " : "")
                          + "WHERE " +
                        "d.empresa= " + DB.SQLString(_Empresa) + " and " +
                        "d.doc = " + DB.SQLString(lnDoc) + " and " +
                        "d.doc_num = " + DB.SQLString(_Numero + _Letra) + " AND " +
                        "d.doc_lin = " + DB.SQLString(tnLin) + " " +
                        (laTablas[0].ToString().Equals("C_ALBCOM") ? " AND d.proveedor = " + DB.SQLString(_Proveedor) : "") +
                        "Group by c.numero, c.proveedor ");



                    }
                }

                // False for an empty query or a failed SQLExec; otherwise true only when at least
                // one row came back, with the rows left in loResultados.
                return string.IsNullOrWhiteSpace(lcSqlDocumentos) ?
                        false :
                        DB.SQLExec(lcSqlDocumentos, ref loResultados) ?
                        loResultados.Rows.Count > 0 : false;

            }

            /// <summary>
            /// Defaults to the destination search; any other traspaso value searches for the source
            /// document instead.
            /// </summary>
            protected internal bool _Buscar_Documento_linea(ref DataTable loResultados,
                                                            eTipoDocumento toTipoDoc,
                                                            eTipoDocumentoTraspaso toDocTraspaso = eTipoDocumentoTraspaso.DocumentoDestino)
            {
                bool llRetorno = false;
                // The destination query runs only for delivery note parents, for lines with served
                // units or boxes, or for lines with a definition but no VAT type; otherwise it
                // returns false and loResultados is left untouched.
                if (toDocTraspaso == eTipoDocumentoTraspaso.DocumentoDestino)
                {
                    //Empezamos buscando en el Documento Destino, que en realidad se trata de cualquier documento de compra que ya existan como Documento Origen.
                    if (
                             _oDocumentoRef._TipoDocumento == eTipoDocumento.AlbaranCompra
                          || (this._CajaServ != 0 || this._Servidas != 0)
                          || (!string.IsNullOrWhiteSpace(_Definicion) && string.IsNullOrWhiteSpace(_TipoIva))
                        )
                    {
                        // Passing -1 makes the int overload use this line's _Linea.
                        llRetorno=this._Buscar_Documento_linea(ref loResultados, toTipoDoc,-1);
                    }
                    
                }
                else //De esta forma estamos buscando Documento Origen() de mi DocumentoActual.
                {
                    // The origin search is fully delegated; its result is returned as is.
                    llRetorno = this._Buscar_Document_Origen(ref loResultados);
                }
                return llRetorno;
            }

            /// <summary>
            /// Both arguments default to -1 and are passed unchanged to the overload that takes the
            /// leading true flag.
            /// </summary>
            public bool _Buscar_Documento_Linea(int tnNumeroDeLinea = -1, int tnPosicionLineaEnDocumento = -1)
            {
                return _Buscar_Documento_Linea(true, tnNumeroDeLinea, tnPosicionLineaEnDocumento);
            }

            #endregion

        }
        #endregion
    }
}
