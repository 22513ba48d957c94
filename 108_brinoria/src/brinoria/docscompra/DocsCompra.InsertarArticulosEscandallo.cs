/*
 * Expands a purchase-document line whose article has components into one line per component, or
 * updates the component lines it already has. Articulos_Escandallo supplies the component rows. A
 * group key, lcEscandal, ties the parent line to its child lines. Child lines carry that key
 * followed by "LIN". If such children already exist, the user may refresh their units, and no new
 * lines are inserted. Otherwise each component row becomes a new line, placed after the parent's
 * last associated line or appended at the end.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.docscompra {
    public partial class DocsCompra {
        public partial class ewDocCompraLin : brinoria.interficies.IDocCompraLin, brinoria.interficies.IDocumentLinea, brinoria.interficies.IDocumentoLineaExtensiones, brinoria.interficies.ILineaOrdenable {
            /// <summary>
            /// Calcula los artículos que son componentes del artículo padre, y los inserta en el documento con los parámetros correspondientes.
            /// </summary>
            /// <param name="tnUnidades">Unidades del artículo padre.</param>
            /// <param name="tlEsCaja">Indica si las unidades son de caja.</param>
            /// <returns></returns>
            /// 
            protected virtual bool _Insertar_Articulos_Escandallo(decimal tnUnidades, bool tlEsCaja = false) {
                DataTable ldtEscandallo;
                string lcEscandal;
                bool llAmpliado;
                int lnLinea;
                bool llInsertar;

                // Without an article code, or when the document does not break down components,
                // nothing changes and false is returned.
                if (string.IsNullOrWhiteSpace(_oArticulo._Codigo) || !_oDocumentoRef._llDesgloseEscandall) {
                    return false;
                }

                ldtEscandallo = new DataTable();
                lcEscandal = brinoria.functions.FUNCTIONS._Random_Asi(14, '0');
                llAmpliado = false;
                llInsertar = true;

                ldtEscandallo = Articulos_Escandallo(tnUnidades, false);
                if (ldtEscandallo.Rows.Count == 0) {
                    brinoria.functions.FUNCTIONS._DisposeDatatable(ref ldtEscandallo);
                    return false;
                }

                if (ldtEscandallo.Rows.Count > 0 && !string.IsNullOrWhiteSpace(_Articulo)) {
                    // The line counts as expandable when _Escandal is empty or starts with "AMP";
                    // for example "AMP…" gives true and "LIN…" gives false.
                    llAmpliado = _Escandal.Trim().Length != 0 ? _Escandal.Substring(0, 3) == "AMP" : true;
                    if (string.IsNullOrWhiteSpace(_Escandal)) {
                        _Escandal = lcEscandal.Trim();
                    } else {
                        // The group key is the trimmed part of _Escandal from the position
                        // Posicion_Primer_Numero_String returns.
                        int lnPosicion = Posicion_Primer_Numero_String(_Escandal);
                        lcEscandal = _Escandal.Substring(lnPosicion).Trim();
                    }
                }

                if (ldtEscandallo.Rows.Count > 0) {
                    List<brinoria.interficies.IDocCompraLin> loAsociadas = _oDocumentoRef._Consultar_Asociadas(lcEscandal.Trim(), _Linea);
                    int lnAsociadasLin = loAsociadas.AsEnumerable().Where(lnlin => lnlin._Escandal.Contains("LIN")).Count();
                    // New lines are inserted only when no associated line carries "LIN", which
                    // prevents duplicate children.
                    llInsertar = lnAsociadasLin <= 0;

                    if (lnAsociadasLin > 0 && _oDocumentoRef._MessageBox("Este producto dispone de desglose en compra." + Environment.NewLine + "¿Desea actualizar los productos asociados?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes) == DialogResult.Yes) {
                        string lcEscandalPadre = lcEscandal;
                        foreach (ewDocCompraLin loLin in _oDocumentoRef._Lineas) {
                            // Child lines are matched by exact equality with key + "LIN", so a key
                            // of "123" matches "123LIN".
                            if (loLin._cEscandal.Trim() == string.Format("{0}LIN", lcEscandalPadre.Trim())) {
                                // Doubling apostrophes keeps an article code such as O'X from
                                // breaking the DataTable filter expression.
                                DataRow[] laFilas = ldtEscandallo.Select("componente = '" + (loLin._Articulo ?? string.Empty).Replace("'", "''") + "' ");
                                if (laFilas.Count() > 0) {
                                    // After the units change, the extension hook, weight, amount
                                    // and served quantities are recalculated in that order.
                                    loLin._nUnidades._NewVal = Convert.ToDecimal(laFilas[0]["uniescan2"]);
                                    string lcMensaje = string.Empty;
                                    ExtensionesComprasExt.__Gestion_Delegada_Ext_Unidades(loLin, Convert.ToDecimal(laFilas[0]["uniescan2"]), ref lcMensaje);
                                    loLin._Calcular_Peso(0m);
                                    loLin._Recalcular_Importe(true);
                                    loLin._Gestion_Servidas(false);
                                }
                                laFilas = null;
                            }
                        }
                    }
                }

                if (ldtEscandallo.Rows.Count > 0 & llAmpliado) {
                    if (llInsertar) {
                        // Starting after the last associated line keeps the whole group contiguous
                        // below the parent.
                        dynamic loLineasAsociadas = _Lineas_Asociadas();
                        if (loLineasAsociadas != null && loLineasAsociadas.Count > 0) {
                            lnLinea = loLineasAsociadas[loLineasAsociadas.Count - 1]._Linea;
                        } else {
                            lnLinea = _Linea;
                        }

                        // When appending at the end is allowed, each row is added with _AddLinea.
                        // Otherwise positions increase from lnLinea; for example, 5 yields inserts
                        // at 6, 7 and so on.
                        bool llLineaFinal = _oDocumentoRef._Puedo_Insertar_Linea_Final(lnLinea);
                        foreach (DataRow loFila in ldtEscandallo.Rows) {
                            object loNuevaLinea = null;
                            if (!llLineaFinal) {
                                lnLinea++;
                                loNuevaLinea = _oDocumentoRef._InsertLinea(lnLinea);
                            } else {
                                loNuevaLinea = _oDocumentoRef._AddLinea();
                            }
                            _Insertar_Articulo_Escandallo_Linea(loFila, lcEscandal, ref loNuevaLinea);
                            loNuevaLinea = null;
                        }
                    }
                }

                brinoria.functions.FUNCTIONS._DisposeDatatable(ref ldtEscandallo);
                // The result is false when children already existed, even if the user refreshed
                // them.
                return llInsertar;
            }
        }
    }
}
