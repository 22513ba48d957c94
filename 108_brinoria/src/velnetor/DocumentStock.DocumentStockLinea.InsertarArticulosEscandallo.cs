/*
 * Expands a stock document line whose article has a breakdown (escandallo) into one extra line per
 * component, or updates those component lines when an existing line's units change. The breakdown
 * table drives both paths, and a shared key stored in `_Escandal` ties the parent line to its
 * components, which carry the same key followed by "LIN". Updating needs a nonzero previous unit
 * count and prior associated lines, and blocks the insert path. Inserting needs user confirmation
 * and a parent whose key is empty or starts with "REG" or "AMP".
 */
namespace velnetor {
    public partial class DocumentStock<_TipoDocumentLinea> : brinoria.ewbase.ewMante, brinoria.interficies.IDocumentoBase, brinoria.interficies.IMante, brinoria.interficies.IDocumentoImprimible, brinoria.interficies.ISageReportsFilterProvider, brinoria.interficies.ISageReportsDataProvider, brinoria.interficies.IDocument<_TipoDocumentLinea>, brinoria.interficies.IGestionDocumental, brinoria.interficies.IProgresoObservable<brinoria.ewbase.ProgresoProceso>, brinoria.interficies.IProgresoObserver<brinoria.ewbase.ProgresoProceso> where _TipoDocumentLinea : brinoria.interficies.IDocStockLinea {
        public partial class DocumentStockLinea : brinoria.interficies.IDocStockLinea, brinoria.interficies.IDocumentLinea, brinoria.interficies.IDocumentoLineaExtensiones {
            protected virtual bool _Insertar_Articulos_Escandallo(decimal tnUnidades, bool tlEsCaja = false) {
                // An article with no code cannot have a breakdown, so nothing is inserted.
                if (string.IsNullOrWhiteSpace(_oArticulo._Codigo)) {
                    return (false);
                }
                System.Data.DataTable loEscandallo = new System.Data.DataTable();
                string lcValorRandom = brinoria.functions.FUNCTIONS._Random_Asi(14, '0');
                bool llModificar = false;
                int lnUltimaLinea;
                bool llAdd = true;
                // Component rows for the requested units; an empty table ends the method with
                // false.
                loEscandallo = Articulos_Escandallo(tnUnidades, false);
                if (loEscandallo.Rows.Count == 0) {
                    return (false);
                }
                // Series handling for the new lines applies only when the document uses series and
                // the article has a non-blank "modelo" field.
                bool llSeries = (_oDocumentStock._llSeries && !string.IsNullOrWhiteSpace(_oArticulo._Campo("modelo").ToString()));
                if ((loEscandallo.Rows.Count > 0 && !string.IsNullOrWhiteSpace(_Articulo))) {
                    // An empty key, or one starting with "REG" or "AMP", lets the line be broken
                    // down; any other existing key leaves the insert path off.
                    llModificar = ((_Escandal.Trim().Length == 0) ? true : ((_Escandal.Substring(0, 3) == "REG") || (_Escandal.Substring(0, 3) == "AMP")));
                    if (string.IsNullOrWhiteSpace(_Escandal)) {
                        _Escandal = lcValorRandom.Trim();
                    }
                    else {
                        // Takes the key from the first number onward, so if this returns 3 for
                        // "REG00123" the key is "00123"; -1 falls back to the whole string.
                        int lnPosicion = Posicion_Primer_Numero_String(_Escandal);
                        // Se agrega comprovación para saber si _Escandal contiene algún número
                        lnPosicion = ((lnPosicion == -1) ? 0 : lnPosicion);
                        lcValorRandom = _Escandal.Substring(lnPosicion).Trim();
                    }
                }
                // A nonzero previous unit count marks an edit of an existing line, so components
                // are updated rather than added.
                if (System.Convert.ToDecimal(_nUnidades._OldVal) != 0 && loEscandallo.Rows.Count > 0) {
                    if (_oDocumentStock._Consultar_Asociadas(lcValorRandom.Trim(), _Linea).Count > 0)
                    {
                        if (_oDocumentStock._MessageBoxDoc("Este producto dispone de desglose.\n¿Desea actualizar los productos asociados?", "Escandallo", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
                        {
                            string lcValorRandom3 = lcValorRandom;
                            System.Data.DataRow[] loFilas;
                            // Component lines are matched by the parent key plus "LIN", then
                            // matched to breakdown rows by article code, with single quotes
                            // doubled so the Select filter stays valid.
                            foreach (_TipoDocumentLinea loLinea in _oDocumentStock._oDocumentLineas)
                            {
                                if (loLinea._Escandal.Trim() == (lcValorRandom3.Trim() + "LIN"))
                                {
                                    loFilas = loEscandallo.Select("componente = '" + (loLinea._Articulo ?? string.Empty).Replace("'", "''") + "' ");
                                    if (System.Linq.Enumerable.Count<System.Data.DataRow>(loFilas) > 0)
                                    {
                                        loLinea._Unidades = System.Convert.ToDecimal(loFilas[0]["uniescan2"]);
                                    }
                                    loFilas = null;
                                }
                            }
                        }
                    }
                    // Cleared whether or not the user agreed, so an edited line never gets a
                    // second set of components.
                    llAdd = false;
                }
                if ((loEscandallo.Rows.Count > 0) & llModificar) {
                    if (llAdd) {
                        if (_oDocumentStock._MessageBoxDoc("Este producto dispone de escandallo.\n¿Desea desglosarlo?", "Escandallo", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.No) {
                            return (false);
                        }
                        // New components go after the last line already linked to this one, or
                        // directly after this line if none exist.
                        dynamic loLineasAsociadas = _Lineas_Asociadas();
                        if (loLineasAsociadas != null && loLineasAsociadas.Count > 0) {
                            lnUltimaLinea = (int)loLineasAsociadas[loLineasAsociadas.Count - 1]._Linea;
                        }
                        else {
                            lnUltimaLinea = _Linea;
                        }
                        var llInsertar = _oDocumentStock._Puedo_Insertar_Linea_Final(lnUltimaLinea);
                        System.Data.DataRow loLineaEscandallo;
                        var lcValorRandom2 = lcValorRandom;
                        foreach (var loSiguiente in loEscandallo.Rows) {
                            loLineaEscandallo = loSiguiente as System.Data.DataRow;
                            object loOtraLinea = null;
                            // When the document cannot append at its end, each component is
                            // inserted at the next line number in turn; otherwise it is appended.
                            if (llInsertar == false) {
                                lnUltimaLinea++;
                                loOtraLinea = _oDocumentStock._InsertLinea(lnUltimaLinea);
                            }
                            else {
                                loOtraLinea = _oDocumentStock._AddLinea(-1);
                            }
                            _Insertar_Articulo_Escandallo_Linea(loLineaEscandallo, llSeries, lcValorRandom2, ref loOtraLinea);
                            loOtraLinea = null;
                        }
                    }
                }
                // True only when the user accepted a new breakdown and component lines were
                // created.
                return (llAdd && llModificar);
            }
        }
    }
}
