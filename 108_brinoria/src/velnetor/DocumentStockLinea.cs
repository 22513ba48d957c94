/*
 * Models one line of a stock document: the article code, boxes, units, weight, size and colour it
 * carries, and the checks and side effects that run when they change. Each value lives in an
 * ewCampo that keeps a previous value (_OldVal) and a current one (_NewVal), so a setter can tell
 * whether anything changed before calling _Save. A line is built either empty or from a stored
 * DataRow, and both paths end by loading the stock-update helper with the line's current fields.
 * Duplicate, stock, size and colour checks run through the parent document, the article object and
 * database lookups, and report problems through the document's message box. When several
 * size/colour rows are picked in the grid dialog, the first row rewrites this line and each
 * further row adds a new line to the parent document.
 */
using brinoria.articulo;
using brinoria.db;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace velnetor
{
    public partial class DocumentStock<_TipoDocumentLinea> : ewMante, IDocumentoBase, IMante, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, IDocument<_TipoDocumentLinea>, IGestionDocumental, IProgresoObservable<ProgresoProceso>, IProgresoObserver<ProgresoProceso>
        where _TipoDocumentLinea : IDocStockLinea
    {
        public partial class DocumentStockLinea : IDocStockLinea, IDocumentLinea, IDocumentoLineaExtensiones
        {
            /// <summary>
            /// Article code of the line; both constructors set _OldVal and _NewVal to the same
            /// value, so nothing counts as changed right after loading.
            /// </summary>
            protected internal ewCampo _cArticulo = new ewCampo();

            /// <summary>
            /// Display name, filled from the NOMBREARTICULO column when the row has one, otherwise
            /// from the article's "nombre" field.
            /// </summary>
            protected internal string _cNombreArticulo = string.Empty;
            #region unidades/pesos/tallas/colores
            /// <summary>
            /// Box count; when the size/colour dialog works in boxes, the units are derived from it
            /// through the article's units per box.
            /// </summary>
            protected internal ewCampo _nCajas = new ewCampo();

            protected internal ewCampo _nUnidades = new ewCampo();
            protected internal ewCampo _nPeso = new ewCampo();
            /// <summary>
            /// Weight as a decimal; a null current value is replaced by 0 before reading or
            /// writing, so the getter never returns null.
            /// </summary>
            public decimal _Peso
            {
                get
                {
                    if (_nPeso._NewVal == null)
                    {
                        _nPeso._NewVal = 0.0M;
                    }
                    return Convert.ToDecimal(_nPeso._NewVal);
                }
                set
                {
                    if (_nPeso._NewVal == null)
                    {
                        _nPeso._NewVal = 0.0M;
                    }

                    // The check is on the runtime class name, so only documents whose concrete
                    // type is StockAlbTraspaso reject negative weights; for example a value of -2
                    // shows the message and leaves the weight unchanged.
                    if (_oDocumentStock.GetType().Name == "StockAlbTraspaso")
                    {
                        if (value < 0.0M)
                        {
                            _oDocumentStock._MessageBoxDoc("No se puede introducir peso en negativo (Abono)."
                                , _oDocumentStock._TituloMantenimiento
                                , MessageBoxButtons.OK
                                , MessageBoxIcon.Hand
                                , MessageBoxDefaultButton.Button1);
                            return;
                        }
                    }

                    // The old value is overwritten by the value held before this assignment, so
                    // _Changed compares the last two assignments and not the value loaded from the
                    // database.
                    _nPeso._OldVal = _nPeso._NewVal;
                    _nPeso._NewVal = value;

                    if (_nPeso._Changed())
                    {
                        _Save();
                    }

                    string lcMensaje = string.Empty;
                    // The extension hook gets the new weight and can ask for a second save by
                    // returning true, even when the weight itself did not change.
                    if (ExtensionesStocksExt.__Gestion_Delegada_Ext_Peso(this, value, ref lcMensaje))
                    {
                        _Save();
                    }
                }
            }
            protected internal ewCampo _cTalla = new ewCampo();
            /// <summary>
            /// Size of the line; reading it turns a null into an empty string, and writing it is
            /// ignored unless the document has the size/colour flag _llColor on.
            /// </summary>
            public string _Talla
            {
                get { if (_cTalla._NewVal == null) { _cTalla._NewVal = string.Empty; } return Convert.ToString(_cTalla._NewVal); }
                set
                {
                    if (!_oDocumentStock._llColor)
                        return;

                    if (_cTalla._NewVal == null) { _cTalla._NewVal = string.Empty; }
                    // An invalid size leaves both stored values untouched; an empty size always
                    // passes _Validar_Talla.
                    if (!_Validar_Talla(value)) return;

                    _cTalla._OldVal = _cTalla._NewVal;
                    _cTalla._NewVal = value;
                    // The size/colour grid opens only on a real change and only for articles whose
                    // "lcolor" field is true, with tlForzar set, so the user can spread units
                    // across combinations.
                    if (_cTalla._Changed() && _oDocumentStock._llColor &&
                        !String.IsNullOrEmpty(_oArticulo._Codigo) && Convert.ToBoolean(_oArticulo._Campo("lcolor")))
                        _Show_Unidades_Tallas_Colores(true);

                    string lcMensaje = string.Empty;
                    ExtensionesStocksExt.__Gestion_Delegada_Ext_Talla(this, value, ref lcMensaje);
                }
            }
            protected internal ewCampo _cColor = new ewCampo();
            /// <summary>
            /// Colour of the line, handled like _Talla: null reads as empty, and writes are skipped
            /// when the document's _llColor is off or the colour fails _Validar_Color.
            /// </summary>
            public string _Color
            {
                get { if (_cColor._NewVal == null) { _cColor._NewVal = string.Empty; } return (string)_cColor._NewVal; }
                set
                {
                    if (!_oDocumentStock._llColor)
                        return;

                    if (_cColor._NewVal == null) { _cColor._NewVal = string.Empty; }
                    if (!_Validar_Color(value)) return;

                    _cColor._OldVal = _cColor._NewVal;
                    _cColor._NewVal = value;
                    // Same rule as for size: only a changed colour on an article with "lcolor" set
                    // opens the units-by-size-and-colour dialog.
                    if (_cColor._Changed() && _oDocumentStock._llColor &&
                        !String.IsNullOrEmpty(_oArticulo._Codigo) && Convert.ToBoolean(_oArticulo._Campo("lcolor")))
                        _Show_Unidades_Tallas_Colores(true);

                    string lcMensaje = string.Empty;
                    ExtensionesStocksExt.__Gestion_Delegada_Ext_Color(this, value, ref lcMensaje);
                }
            }

            protected internal ewCampo _nCosteExtendido = new ewCampo();
            #endregion

            /// <summary>
            /// Line number that forms part of the delete key in _Where_Linea and is used to exclude
            /// the line itself when checking for duplicates.
            /// </summary>
            public int _Linea { get { return _nLinea; } set { _nLinea = value; } }

            public int _LineaReal => _Linea;

            protected internal string _cEscandal = string.Empty;
            /// <summary>
            /// Text taken by _Delete_After to decide whether the line has associated lines (gift,
            /// extended definition or breakdown) that may also be deleted.
            /// </summary>
            public string _Escandal { get { return _cEscandal; } set { _cEscandal = value; } }

            /// <summary>
            /// Stock-update helper created with each line; _Cargar_Valores_Stock loads it and
            /// ActualizarStocks runs it.
            /// </summary>
            protected internal Update_Stocks _oUpdateStock = new Update_Stocks();
            /// <summary>
            /// These settings are read from the global variables once for each line when it is
            /// created, so a change to a global variable only affects lines created afterwards.
            /// </summary>
            protected internal bool _llTorbetro = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_torbetro"));
            protected internal bool _llNuevoCalculo = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_nuevoCalculoStock"));
            private bool NoDejarVenderSiNoHayStock = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_stock"));
            protected bool InstalacionConSeries = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_series"));
            /// <summary>
            /// Lot handling depends on whether the LOTES module is active, not on a global
            /// variable.
            /// </summary>
            protected bool InstalacionConLotes = brinoria.global.EW_GLOBAL._ModuloActivo("LOTES");
            protected internal bool _lcoste_lote = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_lcoste_lote"));

            /// <summary>
            /// Parameterless constructor; it sets no document and no field values.
            /// </summary>
            public DocumentStockLinea()
            {
            }

            /// <summary>
            /// Builds an empty line for the given document: every field starts at "" or 0 with
            /// matching old and new values, and the line number is 0 until one is assigned.
            /// </summary>
            public DocumentStockLinea(DocumentStock<_TipoDocumentLinea> toDocumentStock)
            {
                _oDocumentStock = toDocumentStock;
                _cArticulo._NewVal = _cArticulo._OldVal = "";
                _nCajas._NewVal = _nCajas._OldVal = 0.0M;
                _nUnidades._NewVal = _nUnidades._OldVal = 0.0M;
                _nPeso._NewVal = _nPeso._OldVal = 0.0M;
                _cTalla._NewVal = _cTalla._OldVal = "";
                _cColor._NewVal = _cColor._OldVal = "";
                _nLinea = 0;
                // Called last so the stock helper is set up only after the fields exist; it
                // returns early while the article has no code.
                _Cargar_Valores_Stock();
            }

            /// <summary>
            /// Builds a line from a stored row, which must have the ARTICULO, CAJAS, UNIDADES,
            /// PESO, TALLA, COLOR and LINIA columns; NOMBREARTICULO is optional.
            /// </summary>
            public DocumentStockLinea(DocumentStock<_TipoDocumentLinea> toDocumentStock, DataRow tdrItem)
            {
                _oDocumentStock = toDocumentStock;
                _cArticulo._NewVal = _cArticulo._OldVal = Convert.ToString(tdrItem["ARTICULO"]);
                // The article object is repointed only when its code differs from the row's code
                // after trimming, which avoids reloading the same article.
                if (_oArti != null && _oArticulo._Codigo.Trim() != _cArticulo._NewVal.ToString().Trim())
                {
                    _oArticulo._Codigo = _cArticulo._NewVal.ToString().Trim();
                }

                if (tdrItem.Table.Columns.Contains("NOMBREARTICULO"))
                {
                    _cNombreArticulo = Convert.ToString(tdrItem["NOMBREARTICULO"]).TrimEnd();
                }
                else
                {
                    // Without a name column the name is read from the article object, so the
                    // article code must already point to this row's article.
                    _cNombreArticulo = Convert.ToString(_oArticulo._Campo("nombre"));
                }
                
                _nCajas._NewVal = _nCajas._OldVal = Convert.ToDecimal(tdrItem["CAJAS"]);
                _nUnidades._NewVal = _nUnidades._OldVal = Convert.ToDecimal(tdrItem["UNIDADES"]);
                _nPeso._NewVal = _nPeso._OldVal = Convert.ToDecimal(tdrItem["PESO"]);
                _cTalla._NewVal = _cTalla._OldVal = Convert.ToString(tdrItem["TALLA"]);
                _cColor._NewVal = _cColor._OldVal = Convert.ToString(tdrItem["COLOR"]);
                _nLinea = Convert.ToInt32(tdrItem["LINIA"]);
                _Cargar_Valores_Stock();
            }

            protected internal virtual void SaveMemento()
            {
            }

            protected virtual void _Revisar_Unidades_Asignadas_Tallas_Colores(bool tlPrimera)
            {
            }

            /// <summary>
            /// Returns false when the article is already present in the document (if the
            /// _llTorbetro setting is on) or when the article lookup reports a message; the ref
            /// parameters carry back the units, weight, units per box, barcode flag and name that
            /// the lookup resolves.
            /// </summary>
            public virtual bool _Validar_Articulo(ref decimal tnUnidades, ref decimal tnPeso, ref decimal tnUniCaja, ref bool tlEsCodigoBarras,
                ref string tcNombreArticulo, string tcCodigoCandidato = "", int tnLineaExcluir = 0)
            {
                bool llOk = false;
                string lcMensaje;
                if (_llTorbetro)
                {
                    // Every document line except the one numbered tnLineaExcluir is compared by
                    // trimmed code, and also by size and colour when _llColor is on; a line number
                    // of 0 excludes nothing.
                    foreach (_TipoDocumentLinea item in _DocumentStock._DocumentLineas)
                    {
                        if (tnLineaExcluir == 0 || tnLineaExcluir != item._Linea)
                        {
                            llOk = (item._Articulo.Trim() == _oArticulo._Codigo.Trim());
                            if (_DocumentStock._llColor)
                            {
                                llOk = llOk && (item._Talla.Trim() == _oArticulo._Talla.Trim());
                                llOk = llOk && (item._Color.Trim() == _oArticulo._Color.Trim());
                            }

                            if (llOk)
                            {
                                // The message names size and colour only when the article being
                                // checked has one of them filled in.
                                if (!string.IsNullOrWhiteSpace(_oArticulo._Talla.Trim()) || !string.IsNullOrWhiteSpace(_oArticulo._Color.Trim()))
                                {
                                    _oDocumentStock._MessageBoxDoc("La combinación de artículo, talla y color ya existe en el documento."
                                         , _oDocumentStock._TituloMantenimiento
                                         , MessageBoxButtons.OK
                                         , MessageBoxIcon.Asterisk
                                         , MessageBoxDefaultButton.Button1);
                                }
                                else
                                {
                                    _oDocumentStock._MessageBoxDoc("El artículo ya existe en el documento."
                                        , _oDocumentStock._TituloMantenimiento
                                        , MessageBoxButtons.OK
                                        , MessageBoxIcon.Asterisk
                                        , MessageBoxDefaultButton.Button1);
                                }
                                return false;
                            }
                        }
                    }

                    // With a line to exclude, passing the duplicate scan is enough: the lookup
                    // below is skipped and true is returned.
                    if (tnLineaExcluir > 0)
                    {
                        return true;
                    }
                }

                llOk = true;
                lcMensaje = string.Empty;

                // The lookup receives this line and the candidate code, and returns an empty or
                // whitespace-only string on success or an error text that is shown and turns the
                // result into false.
                lcMensaje = _oArticulo._Buscar_Articulo(ref tnUnidades,
                                                        ref tnPeso,
                                                        ref tnUniCaja,
                                                        ref tlEsCodigoBarras,
                                                        ref tcNombreArticulo,
                                                        this,
                                                        tcCodigoCandidato
                                                        );

                if (!string.IsNullOrWhiteSpace(lcMensaje))
                {
                    _oDocumentStock._MessageBoxDoc(lcMensaje, _oDocumentStock._TituloMantenimiento, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    llOk = false;
                }
                return llOk;
            }

            /// <summary>
            /// Points the line at a new article and fills code, size, colour and units; an empty or
            /// whitespace-only code leaves the line as it was.
            /// </summary>
            protected internal virtual void _Establecer_Propiedades(string tcArticulo, string tcTalla, string tcColor,
                decimal tnUnidades = 1.0M, decimal tnPrecio = 0.0M, bool tlPreguntarTallaColor = true)
            {
                if (string.IsNullOrWhiteSpace(tcArticulo))
                {
                    return;
                }

                // The article is created with true when the document has a form and with false
                // when it has none.
                _oArticulo = new Articulo(_oDocumentStock._oForm != null)
                {
                    _Codigo = tcArticulo
                };
                // Loading defaults copies the article's code, size and colour into the fields, so
                // the explicit assignments below must come after it to win.
                _Cargar_Valores_Por_Defecto_Articulo();

                _cArticulo._NewVal = _cArticulo._OldVal = tcArticulo;
                _cColor._NewVal = _oArticulo._Color = tcColor;
                _cTalla._NewVal = _oArticulo._Talla = tcTalla;
                _nUnidades._NewVal = tnUnidades;
                // When the article uses sizes and colours, both were passed empty and asking is
                // allowed, the units are set again through the _Unidades property, not the field,
                // so that property's own handling runs.
                if ((Convert.ToBoolean(_oArticulo._Campo("lcolor")) && string.IsNullOrWhiteSpace(tcTalla.Trim()) && string.IsNullOrWhiteSpace(tcColor.Trim()))
                     & tlPreguntarTallaColor)
                {
                    _Unidades = tnUnidades;
                }
            }

            /// <summary>
            /// Copies name, code, size and colour from the article object into the line's fields
            /// and reloads the stock helper; the name is read only when an article is set.
            /// </summary>
            public virtual void _Cargar_Valores_Por_Defecto_Articulo()
            {
                if (TengoArticuloInformado())
                {
                    _cNombreArticulo = Convert.ToString(_oArticulo._Campo("nombre"));
                }

                _cArticulo._NewVal = _oArticulo._Codigo;
                _cTalla._NewVal = _oArticulo._Talla;
                _cColor._NewVal = _oArticulo._Color;
                _Cargar_Valores_Stock();
            }

            /// <summary>
            /// Fills the stock helper with the document's warehouse and date and with the line's
            /// article, size, colour and units fields, using the Regulari document type, amounts of
            /// 0 and a coefficient of 1; a line without an article code leaves it untouched.
            /// </summary>
            public virtual void _Cargar_Valores_Stock()
            {
                if (string.IsNullOrWhiteSpace(_oArticulo._Codigo))
                {
                    return;
                }

                _oUpdateStock._Documento = Update_Stocks._TipoDocumento.Regulari;
                _oUpdateStock._Almacen = _oDocumentStock._cAlmacen;
                _oUpdateStock._Fecha = _oDocumentStock._dFecha;
                _oUpdateStock._Articulo = _cArticulo;
                _oUpdateStock._oArticulo = _oArticulo;
                _oUpdateStock._Color = _cColor;
                _oUpdateStock._Talla = _cTalla;
                _oUpdateStock._Unidades = _nUnidades;
                _oUpdateStock._Importe1 = new ewCampo(0);
                _oUpdateStock._Importe2 = new ewCampo(0);
                _oUpdateStock._Coef = new ewCampo(1);
            }

            /// <summary>
            /// Loads the helper first if no article field has been handed to it yet.
            /// </summary>
            protected void ActualizarStocks()
            {
                if (_oUpdateStock != null && _oUpdateStock._Articulo == null)
                {
                    _Cargar_Valores_Stock();
                }

                // The update runs when either the previous or the current article code is filled
                // in, so a line whose article was cleared is still passed to it, and a line that
                // never had an article is skipped.
                if (!string.IsNullOrWhiteSpace(_oUpdateStock._Articulo._OldVal.ToString()) || !string.IsNullOrWhiteSpace(_oUpdateStock._Articulo._NewVal.ToString()))
                {
                    _oUpdateStock._Update();
                }
            }

            protected bool TengoArticuloInformado()
            {
                return _oArti != null && !string.IsNullOrWhiteSpace(_oArticulo._Codigo);
            }

            /// <summary>
            /// Returns false only when the stock check fails; lines without an article code and
            /// size/colour articles with both size and colour still empty always pass.
            /// </summary>
            public virtual bool _Validar_Stock(decimal tnUnidadesAnt, decimal tnUnidadesAct, string tcMensaje = "")
            {
                bool llvalido = true;
                if (_oArticulo != null && string.IsNullOrWhiteSpace(_oArticulo._Codigo))
                {
                    return true;
                }

                if (Convert.ToBoolean(_oArticulo._Campo("lcolor")) && string.IsNullOrWhiteSpace(_Talla.Trim()) && string.IsNullOrWhiteSpace(_Color.Trim()))
                {
                    return true;
                }

                // The "stock" field is read as a flag, and the existence check below runs only
                // when it is false.
                bool llStock = Convert.ToBoolean(_oArticulo._Campo("stock"));
                int lnTipoEscan = Convert.ToInt32(_oArticulo._Campo("tipo_escan"));
                bool llDesEsc = _oDocumentStock._llEscProd || Convert.ToBoolean(_oArticulo._Campo("des_esc"));
                // Components are checked only for articles whose "tipo_escan" is 1 or 3, when
                // neither the document's _llEscProd nor the article's "des_esc" is set, and when
                // "desglose" is not 4.
                bool llMuestra_Mensaje = ((lnTipoEscan == 1 || lnTipoEscan == 3));
                bool llVenSerie = Convert.ToBoolean(_oArticulo._Campo("venserie"));
                int lnDesglose = Convert.ToInt32(_oArticulo._Campo("desglose"));

                if (!llStock)
                {
                    // The article's stock date is cleared before the calculation, which then uses
                    // the document's date, warehouse and the line's size and colour.
                    _oArticulo._Stock._Fecha = null;
                    _oArticulo._Calcular_Stock(_oDocumentStock._Fecha, _oDocumentStock._Almacen, _Talla, _Color);
                    // Available units after the edit: existences plus what the line held before
                    // minus what it holds now; for example 10 in stock, 3 before and 15 now gives
                    // 10 + 3 - 15 = -2.
                    decimal lnUnidExis = _oArticulo._Stock._Total_Existencias + tnUnidadesAnt - tnUnidadesAct;
                    decimal lnUnidCompo = 0.0M;

                    if (lnUnidExis >= 0 && llMuestra_Mensaje && !llDesEsc && lnDesglose != 4)
                    {
                        DataTable lotbl_esca = new DataTable();
                        lotbl_esca = _oArticulo.Escandallo;
                        if (lotbl_esca.Rows.Count != 0)
                        {
                            foreach (DataRow ldrEscandallo in lotbl_esca.Rows)
                            {
                                Articulo loArticuloComp = new Articulo(ldrEscandallo["componente"].ToString(), "", "");
                                if (!Convert.ToBoolean(loArticuloComp._Campo("stock")))
                                {
                                    loArticuloComp._Calcular_Stock(_oDocumentStock._Fecha, _oDocumentStock._Almacen, "", "");
                                    // The component balance is scaled by the quantity per unit
                                    // from the breakdown row: with 20 in stock, 2 per unit, 3
                                    // before and 15 now, 20 + 6 - 30 = -4, which is below 0.
                                    lnUnidCompo = loArticuloComp._Stock._Total_Existencias + tnUnidadesAnt * Convert.ToDecimal(ldrEscandallo["unidades"])
                                        - tnUnidadesAct * Convert.ToDecimal(ldrEscandallo["unidades"]);
                                    if (lnUnidCompo < 0)
                                    {
                                        // One short component marks the whole article as short and
                                        // stops the scan; components with their "stock" field set
                                        // are skipped.
                                        lnUnidExis = -1;
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    // A shortage blocks only increases to a positive quantity, and only when the
                    // document's _llStock setting is on; reducing units is never refused.
                    if (lnUnidExis < 0 && tnUnidadesAct > 0 && _oDocumentStock._llStock)
                    {
                        // A component shortage gives the component message (hidden when _llEscProd
                        // or "des_esc" is set) and still makes the result false.
                        if (llMuestra_Mensaje && lnUnidCompo < 0)
                        {
                            if (!llDesEsc)
                            {
                                _oDocumentStock._MessageBoxDoc("No hay stock disponible para el artículo " + _Articulo + "\no alguno de sus componentes." + Environment.NewLine + tcMensaje, "Control stock", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                            }

                            llvalido = false;
                        }
                        else if (lnUnidExis < 0)
                        {
                            _oDocumentStock._MessageBoxDoc("No hay stock disponible para el artículo " + _Articulo + "." + Environment.NewLine + tcMensaje, "Control stock", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                            llvalido = false;
                        }
                    }
                }

                return llvalido;
            }

            /// <summary>
            /// An empty or whitespace-only size is accepted; otherwise the size is trimmed and
            /// padded to the document's size length, so "M" with a length of 3 becomes "M" followed
            /// by two spaces, and must be found in ART_TALL for this article.
            /// </summary>
            public virtual bool _Validar_Talla(string tcTalla)
            {
                bool llValido = true;
                if (!string.IsNullOrWhiteSpace(tcTalla))
                {
                    tcTalla = tcTalla.Trim().PadRight(_oDocumentStock._nLongTalla);
                    // When _llColorGrupem is on, the document's group is added as an extra key,
                    // and the criteria and values arrays must stay in the same order.
                    string[] laCriterios = _oDocumentStock._llColorGrupem ? new string[] { "GRUPO", "ARTICULO", "TALLA" } : new string[] { "ARTICULO", "TALLA" };
                    string[] laValores = _oDocumentStock._llColorGrupem ? new string[] { _oDocumentStock._lcGrupo, _Articulo, tcTalla } : new string[] { _Articulo, tcTalla };

                    var lcTablaDatos = "ART_TALL";
                    var laColumnas = laCriterios;
                    var laDatos = laValores;
                    // The size counts as valid only when the lookup returns a non-blank TALLA
                    // value.
                    if (string.IsNullOrWhiteSpace(Convert.ToString(brinoria.db.DB.SQLValor(lcTablaDatos, laColumnas, laDatos, "TALLA", "COMUNES")))) llValido = false;
                }

                return llValido;
            }

            /// <summary>
            /// Same rule as _Validar_Talla, against ART_COLO and the document's colour length, with
            /// the COLOR column as the result.
            /// </summary>
            public virtual bool _Validar_Color(string tcColor)
            {
                bool llValido = true;
                if (!string.IsNullOrWhiteSpace(tcColor))
                {
                    tcColor = tcColor.Trim().PadRight(_oDocumentStock._nLongColor);
                   string[] laCriterios = _oDocumentStock._llColorGrupem ? new string[] { "GRUPO", "ARTICULO", "COLOR" } : new string[] { "ARTICULO", "COLOR" };
                    string[] laValores = _oDocumentStock._llColorGrupem ? new string[] { _oDocumentStock._lcGrupo, _Articulo, tcColor } : new string[] { _Articulo, tcColor };

                    var lcTablaDatos = "ART_COLO";
                    var laColumnas = laCriterios;
                    var laDatos = laValores;
                    if (string.IsNullOrWhiteSpace(Convert.ToString(brinoria.db.DB.SQLValor(lcTablaDatos, laColumnas, laDatos, "COLOR", "COMUNES")))) llValido = false;
                }

                return llValido;
            }

            /// <summary>
            /// Opens the units-by-size-and-colour dialog and spreads the picked rows over document
            /// lines: the first row rewrites this line and each later row becomes a new line; it
            /// returns true only when at least one row came back.
            /// </summary>
            public virtual bool _Show_Unidades_Tallas_Colores(bool tlForzar = false)
            {
                DataTable ltb = null;

                bool llRetorno = true;
                bool llPrimera;
                decimal lnUnidAnt = 0.0M;

                // The dialog reports through llPrimera whether it should be shown; when it is
                // false nothing is shown, no rows are read and the method ends in the no-selection
                // branch.
                frmUnidadesTallasColores loformtal_col = new frmUnidadesTallasColores(_oArticulo, out llPrimera);
                if (llPrimera)
                {
                    loformtal_col._Talla = _Talla;
                    loformtal_col._Color = _Color;
                    loformtal_col._Unidades = _Unidades;
                    loformtal_col._Cajas = _Cajas;
                    loformtal_col._ShowDialog();
                    if (loformtal_col.DialogResult == DialogResult.OK)
                    {
                        ltb = loformtal_col._Tallas_Colores_Sel;
                    }
                    else if (string.IsNullOrWhiteSpace(_Talla) || string.IsNullOrWhiteSpace(_Color))
                    {
                        _oDocumentStock._Mensaje_Error = "Es necesario indicar una Talla y un Color";
                        _nUnidades._NewVal = _nUnidades._OldVal;
                        return false;
                    }
                }

                if (ltb != null && ltb.Rows.Count > 0)
                {
                    _TipoDocumentLinea loLinea = default(_TipoDocumentLinea);
                    bool llPrimera1 = true;

                    foreach (DataRow ldrTallasColores in ltb.Rows)
                    {
                        string lcTalla = ldrTallasColores["talla"].ToString().Trim().PadRight(_oDocumentStock._nLongTalla);
                        string lcColor = ldrTallasColores["color"].ToString().Trim().PadRight(_oDocumentStock._nLongColor);

                        decimal lnUnidades = Convert.ToDecimal(ldrTallasColores["unidades"]);

                        decimal lnUnidades2 = 0.0M;
                        decimal lnPeso2 = 0.0M;
                        bool llEsCodigoBarras2 = false;
                        string lcNombre2 = string.Empty;

                        if (llPrimera1)
                        {
                            _cColor._NewVal = ldrTallasColores["color"].ToString();
                            _cTalla._NewVal = ldrTallasColores["talla"].ToString();
                            _nUnidades._NewVal = Convert.ToDecimal(ldrTallasColores["unidades"]);
                            // When the dialog worked in boxes, the row's figure is taken as boxes:
                            // 2 boxes with 6 units per box give 12 units.
                            if (loformtal_col._Cajas != 0.0M)
                            {
                                _nCajas._NewVal = lnUnidades;
                                _nUnidades._NewVal = Convert.ToDecimal(_nCajas._NewVal) * _oArticulo._Unicaja;
                            }
                            else
                            {
                                _nUnidades._NewVal = lnUnidades;
                            }
                            // The units held before this edit are kept so that the stock check can
                            // net them out and so that a failed check can restore them.
                            lnUnidAnt = Convert.ToDecimal(_nUnidades._OldVal);
                            if (_oArticulo._Con_Peso)
                            {
                                // Weight is recalculated only for articles with weight, as units
                                // times the article's unit weight, for example 12 × 0.5 = 6.
                                _nPeso._NewVal = Convert.ToDecimal(_nUnidades._NewVal) * _oArticulo._Peso;
                            }
                            
                            // The duplicate check runs only when the _llTorbetro setting is on and
                            // excludes this line's own number; when it is off the row is always
                            // accepted.
                            if (!_llTorbetro || _Validar_Articulo(ref lnUnidades, ref lnPeso2, ref lnUnidades2, ref llEsCodigoBarras2, ref lcNombre2, "", _Linea))
                            {
                                _Cargar_Valores_Stock();

                                if (!_Validar_Stock(lnUnidAnt, Convert.ToDecimal(_nUnidades._NewVal)))
                                {
                                    // On a stock failure units, boxes, colour and size go back to
                                    // their previous values, but the line is still saved.
                                    _nUnidades._NewVal = lnUnidAnt;
                                    _nCajas._NewVal = _nCajas._OldVal;
                                    _cColor._NewVal = _cColor._OldVal;
                                    _cTalla._NewVal = _cTalla._OldVal;
                                }
                                _Save();
                            }
                            else
                            {
                                // A duplicate combination empties the line and the article's size
                                // and colour instead of keeping the picked row.
                                _nUnidades._NewVal = 0;
                                _cColor._NewVal = _oArticulo._Color = "";
                                _cTalla._NewVal = _oArticulo._Talla = "";
                            }

                            llPrimera1 = false;
                        }
                        else
                        {
                            // Each further row gets a new line from the document, filled with the
                            // same article and the row's padded size and colour.
                            loLinea = _oDocumentStock._AddLinea(-1);
                            loLinea._Add(_oArticulo._Codigo, Convert.ToDecimal(ldrTallasColores["unidades"]), lcTalla, lcColor, 0.0M, 0.0M);

                            if (!_llTorbetro || loLinea._Validar_Articulo(ref lnUnidades, ref lnPeso2, ref lnUnidades2, ref llEsCodigoBarras2, ref lcNombre2, "", loLinea._Linea))
                            {
                                if (!loLinea._Validar_Stock(0.0M, Convert.ToDecimal(ldrTallasColores["unidades"])))
                                {
                                    // A later row that fails the stock check keeps its line but
                                    // with 0 units; one that fails the duplicate check is removed
                                    // from the document.
                                    loLinea._Unidades = 0;
                                }
                                loLinea._Save();
                            }
                            else
                            {
                                _oDocumentStock._DeleteLinea(loLinea);
                            }
                        }
                    }

                    llRetorno = true;
                }
                else
                {
                    // A null table means the dialog was not confirmed, so the previous values come
                    // back; an empty table clears size, colour and units on both the line and the
                    // article.
                    if (ltb == null)
                    {
                        _cColor._NewVal = _cColor._OldVal;
                        _cTalla._NewVal = _cTalla._OldVal;
                        _nUnidades._NewVal = _nUnidades._OldVal;
                    }
                    else
                    {
                        _cColor._NewVal = "";
                        _cTalla._NewVal = "";
                        _nUnidades._NewVal = 0;
                        _oArticulo._Color = "";
                        _oArticulo._Talla = "";
                    }
                    llRetorno = false;
                }

                return llRetorno;
            }

            /// <summary>
            /// Deletes the line's row from the document's data table, but only after the extension
            /// checks allow it; a refusal stores the extension's message in the document's
            /// _Mensaje_Error and returns false.
            /// </summary>
            public virtual bool _Delete()
            {
                if (!ExtensionesStocksExt.__Comprobaciones_Borrado_Extendido(this, out string message))
                {
                    _oDocumentStock._Mensaje_Error = message;
                    return false;
                }

                // The row is found by the document's WHERE clause followed by this line's number
                // condition.
                bool Ok = DB.SQLExec("Delete From " + DB.SQLDatabase(_oDocumentStock._DataBase, _oDocumentStock._TablaDatos) + _oDocumentStock._Where() + _Where_Linea());
                if (Ok)
                {
                    // Associated lines are handled only after the row itself was deleted, always
                    // with the question shown.
                    _Delete_After(true);
                }
                return Ok;
            }

            /// <summary>
            /// Offers to delete the lines linked to this one through _Escandal; it always returns
            /// true, and with tlPresentarMensaje false the answer is taken as No, so nothing else
            /// is deleted.
            /// </summary>
            public virtual bool _Delete_After(bool tlPresentarMensaje = true)
            {
                DialogResult liResultado;
                bool llEscAsocia = false;
                string lcItem = "";
                // Only texts that are not empty and contain neither LIN nor TYC are followed; the
                // item is the text from the position given by Posicion_Primer_Numero_String, with
                // -1 treated as the start of the text.
                if (!string.IsNullOrWhiteSpace(_Escandal) && !_Escandal.Contains("LIN") && !_Escandal.Contains("TYC"))
                {
                    llEscAsocia = true;
                    int lnPos = Posicion_Primer_Numero_String(_Escandal);
                    lnPos = (lnPos == -1) ? 0 : lnPos;
                    lcItem = _Escandal.Substring(lnPos).Trim();
                }
                if (llEscAsocia && !lcItem.Contains("REG") && !lcItem.Contains("AMP"))
                {
                    List<IDocStockLinea> loListaLineas = _oDocumentStock._Consultar_Asociadas(lcItem, _Linea);
                    if (loListaLineas.Count > 0)
                    {
                        string mensaje = "";
                        // The first three characters of _Escandal only choose which question to
                        // ask; the lines deleted are the same in every case.
                        if (_Escandal.Substring(0, 3) == "REG")
                        {
                            mensaje = "Este producto dispone de regalo.\n¿Desea borrar los productos de regalo?";
                        }
                        else if (_Escandal.Substring(0, 3) == "AMP")
                        {
                            mensaje = "Este producto dispone de ampliación de definición.\n¿Desea borrar la ampliación de definición?";
                        }
                        else
                        {
                            mensaje = "Este producto dispone de desglose.\n¿Desea borrar los productos asociados?";
                        }

                        if (tlPresentarMensaje)
                        {
                            liResultado = _oDocumentStock._MessageBoxDoc(mensaje, "Escandallo", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                        }
                        else
                        {
                            liResultado = DialogResult.No;
                        }

                        if (liResultado == DialogResult.Yes)
                        {
                            foreach (IDocStockLinea loItem in loListaLineas)
                            {
                                // Saltar la propia linea (actual), ya esta en proceso de borrado por su llamador.
                                if (loItem._Linea != _Linea)
                                {
                                    // Each associated line is looked up again by number in the
                                    // document and deleted through its own _Delete, which can in
                                    // turn offer to delete its own associated lines.
                                    object loLineaEncontrada = _oDocumentStock._FindLinea(loItem._Linea);
                                    ((dynamic)loLineaEncontrada)._Delete();
                                }
                            }
                        }
                    }
                }

                return true;
            }

            /// <summary>
            /// Base save does nothing and reports success; setters and the size/colour dialog call
            /// it after each change.
            /// </summary>
            public virtual bool _Save()
            {
                return true;
            }

            /// <summary>
            /// Condition added after the document's WHERE clause to target this line, built from
            /// the line number through DB.SQLString.
            /// </summary>
            public virtual string _Where_Linea()
            {
                return " AND linia = " + DB.SQLString(_Linea);
            }

            /// <summary>
            /// Metodo que generaliza la actualizacion de campos de la linea de un documeto.
            /// </summary>
            /// <param name="toValores">Diccionario con los nombres de columnas a actualizar y sus valores</param>
            public virtual void _UpdateSilent(Dictionary<string, object> toValores)
            {
            }
        }

    }
}
