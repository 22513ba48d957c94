/*
 * Resolves a scanned or typed code to an article by trying, in order, a direct article-code match,
 * a QR reading, a weight or price barcode, a grouping barcode, the BARRAS table, a supplier
 * reference, a size-and-colour code, a prefix search, an abbreviation and an extension read
 * through the document line. The two full _Buscar_Por_Barras overloads run the same chain. One
 * returns its results through separate ref parameters and the other through the fields of a
 * BuscarPorBarras object. Every step reads or writes the shared instance fields _Codigo, _Talla,
 * _Color and _lColor, and a successful lookup is copied into _dictBarras by
 * ActualizarInformacionBarras. When a query returns several rows, the helpers let the user pick
 * one through _Seleccionar_Articulos. The rest of the file holds related article utilities: a
 * prefix search, the next free article code, a supplier-reference search, a check on whether a
 * tariff may be modified, a TCP call and a REFERPRO update.
 */
using brinoria.db;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.functions;
using brinoria.global;
using brinoria.global.Diccionarios;
using brinoria.interficies;
using brinoria.lote.Clases;
using brinoria.netvfp;
using brinoria.reports;
using CallaBex.ERP.SEPA;
using CallaBex.FaceB2B;
using CallaBex.SII.Interfaces;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace brinoria.articulo
{
    /// <summary>
    /// Artículos en el fichero ARTICULO.DBF
    /// </summary>
    public partial class Articulo : ewMante, IArticulo
    {
        #region Métodos

        /// <summary>
        /// Copies the outcome of the last successful lookup into _dictBarras, one entry per value.
        /// Keys are the parameter identifiers produced by nameof, plus the literal keys tcCodigo,
        /// tcTalla and tcColor for the current _Codigo, _Talla and _Color. Each key is added when
        /// missing and overwritten otherwise, so repeated scans never hit a duplicate-key error and
        /// the dictionary holds the latest values. Renaming a parameter here silently changes the
        /// key that readers of _dictBarras must use.
        /// </summary>
        private void ActualizarInformacionBarras(string tcNombreArticulo, decimal tnUnidades, decimal tnPesoPrecio, bool tlCancelLisArt, decimal tnUnicaja, string tcAgrupacion, decimal tnUnidAgrup, eTipoCodigoBarras teTipoCodigoBarras)
        {
            // _Codigo has just been set by the caller to the trimmed code of the article that was
            // found.
            if (!_dictBarras.ContainsKey("tcCodigo"))
                _dictBarras.Add("tcCodigo", _Codigo);
            else
                _dictBarras["tcCodigo"] = _Codigo;

            if (!_dictBarras.ContainsKey(nameof(tcNombreArticulo)))
                _dictBarras.Add(nameof(tcNombreArticulo), tcNombreArticulo);
            else
                _dictBarras[nameof(tcNombreArticulo)] = tcNombreArticulo;

            if (!_dictBarras.ContainsKey(nameof(tnUnidades)))
                _dictBarras.Add(nameof(tnUnidades), tnUnidades);
            else
                _dictBarras[nameof(tnUnidades)] = tnUnidades;

            if (!_dictBarras.ContainsKey(nameof(tnPesoPrecio)))
                _dictBarras.Add(nameof(tnPesoPrecio), tnPesoPrecio);
            else
                _dictBarras[nameof(tnPesoPrecio)] = tnPesoPrecio;

            if (!_dictBarras.ContainsKey(nameof(tlCancelLisArt)))
                _dictBarras.Add(nameof(tlCancelLisArt), tlCancelLisArt);
            else
                _dictBarras[nameof(tlCancelLisArt)] = tlCancelLisArt;

            if (!_dictBarras.ContainsKey(nameof(tnUnicaja)))
                _dictBarras.Add(nameof(tnUnicaja), tnUnicaja);
            else
                _dictBarras[nameof(tnUnicaja)] = tnUnicaja;

            if (!_dictBarras.ContainsKey(nameof(tcAgrupacion)))
                _dictBarras.Add(nameof(tcAgrupacion), tcAgrupacion);
            else
                _dictBarras[nameof(tcAgrupacion)] = tcAgrupacion;

            if (!_dictBarras.ContainsKey(nameof(tnUnidAgrup)))
                _dictBarras.Add(nameof(tnUnidAgrup), tnUnidAgrup);
            else
                _dictBarras[nameof(tnUnidAgrup)] = tnUnidAgrup;

            // The enum value is stored as is, not converted to a number or to text, so readers get
            // back an eTipoCodigoBarras.
            if (!_dictBarras.ContainsKey(nameof(teTipoCodigoBarras)))
                _dictBarras.Add(nameof(teTipoCodigoBarras), teTipoCodigoBarras);
            else
                _dictBarras[nameof(teTipoCodigoBarras)] = teTipoCodigoBarras;

            // Size and colour come from fields that the BARRAS step or the supplier-reference
            // search may have set; if neither changed them, they keep whatever they held before.
            if (!_dictBarras.ContainsKey("tcTalla"))
                _dictBarras.Add("tcTalla", _Talla);
            else
                _dictBarras["tcTalla"] = _Talla;

            if (!_dictBarras.ContainsKey("tcColor"))
                _dictBarras.Add("tcColor", _Color);
            else
                _dictBarras["tcColor"] = _Color;
        }

        /// <summary>
        /// Función de búsqueda del artículo por código de barras
        /// </summary>
        /// <param name="tcBarras">código de barras del artículo</param>
        /// <param name="tcNombreArticulo">referencia del nombre del artículo</param>
        /// <param name="tnUnidades">referencia de las unidades por compra</param>
        /// <param name="tnPeso">referencia de los peso por compra</param>
        /// <param name="tlCancelLisArt">referencia de la variable en la que se indica si se debe forzar la cancelación de la lista auxiliar</param>
        /// <param name="tnUnicaja">referencia a la cantidad de artículos indicados en el campo UniCaja de ArticuloDTO</param>
        /// <param name="tcAgrupacion">variable por referencia donde se indica la agrupacion</param>
        /// <param name="tnUnidAgrup">variable por referencia donde se indica las ud de la agrupacion</param>
        /// <param name="tcProveedor">proveedor</param>
        /// <param name="toLinea">Interfaz de línea del documento</param>
        /// <returns>Indica si está dado de alta en barras el tcBarras y se le asigna en tcBarras el articulo.</returns>
        public bool _Buscar_Por_Barras(string tcBarras, ref string tcNombreArticulo, ref decimal tnUnidades, ref decimal tnPeso, ref bool tlCancelLisArt, ref decimal tnUnicaja, ref string tcAgrupacion, ref decimal tnUnidAgrup, string tcProveedor = "", IDocumentLinea toLinea = null)
        {
            // Starts as Normal, so if no step of the full overload changes the type, the units it
            // returns are left untouched.
            eTipoCodigoBarras myTipoCodigoBarras = eTipoCodigoBarras.Normal;
            // tnPeso is passed as the full overload's tnPesoPrecio, so per that parameter's
            // description it may carry price data rather than a weight.
            bool response = _Buscar_Por_Barras(tcBarras, ref tcNombreArticulo, ref tnUnidades, ref tnPeso, ref tlCancelLisArt, ref tnUnicaja, ref tcAgrupacion, ref tnUnidAgrup, ref myTipoCodigoBarras, tcProveedor, toLinea);
            // For a price barcode the full overload has set units to 1 in
            // _Barras_Revisar_Barras_Peso. Callers of this overload cannot see the barcode type,
            // and they get units 0 instead.
            if (myTipoCodigoBarras == eTipoCodigoBarras.Precio)
            {
                tnUnidades = 0;
            }


            // The result is the full overload's, and resetting units does not change it.
            return response;

        }

        /// <summary>
        /// Función de búsqueda del artículo por código de barras
        /// </summary>
        /// <param name="tcBarras">código de barras del artículo</param>
        /// <param name="tcNombreArticulo">referencia del nombre del artículo</param>
        /// <param name="tnUnidades">referencia de las unidades por compra</param>
        /// <param name="tnPesoPrecio">referencia del peso o datos de precio por compra</param>
        /// <param name="tlCancelLisArt">referencia de la variable en la que se indica si se debe forzar la cancelación de la lista auxiliar</param>
        /// <param name="tnUnicaja">referencia a la cantidad de artículos indicados en el campo UniCaja de ArticuloDTO</param>
        /// <param name="tcAgrupacion">variable por referencia donde se indica la agrupacion</param>
        /// <param name="tnUnidAgrup">variable por referencia donde se indica las ud de la agrupacion</param>
        /// <param name="teTipoCodigoBarras">Indica el tipo de código de barras del parámetro tcBarras</param>
        /// <param name="tcProveedor">proveedor</param>
        /// <param name="toLinea">Interfaz de línea del documento</param>
        /// <returns>Indica si está dado de alta en barras el tcBarras y se le asigna en tcBarras el articulo.</returns>
        public bool _Buscar_Por_Barras(string tcBarras, ref string tcNombreArticulo, ref decimal tnUnidades, ref decimal tnPesoPrecio, ref bool tlCancelLisArt, ref decimal tnUnicaja, ref string tcAgrupacion, ref decimal tnUnidAgrup, ref eTipoCodigoBarras teTipoCodigoBarras, string tcProveedor = "", IDocumentLinea toLinea = null)
        {
            // lcArticulo collects the article code; a blank value at the end means the lookup
            // failed.
            string lcArticulo = string.Empty;
            string lcTallaErp = string.Empty;
            string lcColorErp = string.Empty;
            // llSortir marks that a step has already resolved the article, and the steps guarded
            // by it are skipped once it is true.
            bool llSortir = false;

            // A code no longer than _nLongArt is first tried as an article code, right-padded to
            // that length: "123" with _nLongArt 13 becomes "123" followed by ten spaces, matched
            // against ARTICULO.CODIGO. Longer codes skip this and go straight to the barcode
            // chain.
            if (tcBarras.Trim().Length <= _nLongArt)
                lcArticulo = Convert.ToString(DB.SQLValor("ARTICULO", "CODIGO", tcBarras.Trim().PadRight(_nLongArt), "CODIGO", "GESTION"));

            // The barcode chain runs only when the direct match gave nothing; otherwise the else
            // branch takes the input itself as the article.
            if (string.IsNullOrEmpty(lcArticulo.Trim()))
            {
                // Blank input clears _dictBarras, so the previous scan's values are not left
                // behind, and reports failure.
                if (string.IsNullOrEmpty(tcBarras.Trim()))
                {
                    _dictBarras.Clear();
                    return false;
                }
                // From here on tcBarras may be padded by _Barras_Revisar_Relleno. Every later
                // lookup, and the equality tests at the prefix and abbreviation steps, use the
                // padded form.
                tcBarras = _Barras_Revisar_Relleno(tcBarras);

                // The QR reader is tried first and may fill the article, name, units, weight or
                // price, box units and supplier in one call; success ends the chain.
                if (_Buscar_Por_QR(tcBarras, ref lcArticulo, ref tcNombreArticulo, ref tnUnidades, ref tnPesoPrecio, ref tnUnicaja, ref tcProveedor, toLinea))
                    llSortir = true;
                else
                {
                    // Next a weight or price barcode is tried. When one is recognised,
                    // _Barras_Revisar_Barras_Peso sets units and weight by the detected type and
                    // marks the article as found from _Codigo.
                    if (_Buscar_Por_Barras_Peso(tcBarras, ref tnPesoPrecio, ref teTipoCodigoBarras))
                    {
                        _Barras_Revisar_Barras_Peso(ref tnUnidades, ref tnPesoPrecio, ref lcArticulo, ref llSortir, ref teTipoCodigoBarras);
                    }
                }


                // Se comprueban los códigos de barras de agrupación
                if (!llSortir)
                {
                    // A grouping barcode fills the grouping and its units and counts as one unit
                    // of the article left in _Codigo.
                    if (_Buscar_Por_Barras_Agrupacion(tcBarras, ref tcAgrupacion, ref tnUnidAgrup))
                    {                        
                        tnUnidades = 1;
                        lcArticulo = _Codigo;
                        llSortir = true;
                    }
                }

                // Se realiza la búsqueda en la tabla Barras
                if (!llSortir)
                {
                    // The BARRAS step returns false only when several rows matched and the user
                    // cancelled the choice; that aborts the whole search with the dictionary
                    // cleared. With no matching row it returns true and leaves llSortir unset, so
                    // the chain goes on.
                    if (!_Barras_Revisar_Barras_Torbetro(tcBarras, ref tnUnidades, ref lcArticulo, ref lcTallaErp, ref lcColorErp, ref llSortir))
                    {
                        _dictBarras.Clear();
                        return false;
                    }
                }


                // Buscar por referencia de proveedor
                if (!llSortir && _Buscar_Por_Referencia(tcBarras, ref tcProveedor))
                {
                    // After a supplier-reference hit, the shared field _lColor is recomputed: it
                    // is true only when code, size and colour are all non-blank, and then the
                    // quantity is fixed at 1. The new value also steers the size-and-colour step
                    // below and the colour handling of later lookups.
                    _lColor = !string.IsNullOrEmpty(_Codigo.Trim()) && !string.IsNullOrEmpty(_Talla.Trim()) && !string.IsNullOrEmpty(_Color.Trim());
                    if (_lColor)
                    {
                        tnUnidades = 1;
                    }
                    lcArticulo = _Codigo;
                    llSortir = true;
                }

                // Size-and-colour codes are only tried when _lColor is set, and a hit counts as
                // one unit.
                if (!llSortir && _lColor && _Buscar_Por_Barras_Talla_y_Color(tcBarras))
                {
                    tnUnidades = 1;
                    lcArticulo = _Codigo;
                    llSortir = true;
                }

                // Unless _lBuscar_Por_Barras_Especial is on, an unresolved code falls back to a
                // prefix search on article codes. tlCancelLisArt is then overwritten: it becomes
                // true when the result equals the input and false otherwise, whatever the caller
                // passed in.
                if (string.IsNullOrEmpty(lcArticulo.Trim()) && !_lBuscar_Por_Barras_Especial)
                {
                    lcArticulo = _Buscar_Articulo(tcBarras);
                    //la pantalla input.FRM sabe que los datos deproveedor pertenecen al artículo por  lListado.  El true es de comportamiento general cuando hay lDirrecteador
                    tlCancelLisArt = lcArticulo == tcBarras ? true : false;
                }

                // Because && binds tighter than ||, this branch runs either when nothing has been
                // found outside special mode, or whenever tlCancelLisArt is true, even with an
                // article already found. An abbreviation result equal to the input counts as not
                // found and clears lcArticulo.
                if (string.IsNullOrEmpty(lcArticulo.Trim()) && !_lBuscar_Por_Barras_Especial || tlCancelLisArt)
                {
                    lcArticulo = _Buscar_Abreviatura(tcBarras);
                    lcArticulo = lcArticulo == tcBarras ? string.Empty : lcArticulo;
                }

                // With the same precedence, the extension step runs when a document line is given,
                // nothing has been found and special mode is off, or whenever tlCancelLisArt is
                // true. Lot and expiry go into locals and are dropped, because this overload has
                // no outputs for them.
                if ((toLinea != null) && string.IsNullOrEmpty(lcArticulo.Trim()) && !_lBuscar_Por_Barras_Especial || tlCancelLisArt)
                {
                    string lcLote = string.Empty;
                    DateTime? ldCaducidad = null;
                    Tratar_Extension(tcBarras, toLinea, ref tnUnidades, ref tnPesoPrecio, ref lcArticulo, ref lcLote, ref ldCaducidad);
                }
            }
            else
            {
                // Direct article-code match: the input becomes the article code and is trimmed
                // just below.
                lcArticulo = tcBarras;
            }

            // _Codigo is assigned even on a miss, so a failed lookup leaves it empty; the _Campo
            // reads below run after this assignment.
            _Codigo = lcArticulo.Trim();
            // The name is only looked up when it is still blank, so a name supplied by the caller
            // or by the QR step is kept.
            if (!string.IsNullOrEmpty(lcArticulo.Trim()) && string.IsNullOrEmpty(tcNombreArticulo.Trim()))
            {
                tcNombreArticulo = Convert.ToString(_Campo("NOMBRE"));
            }
            // Box units are refreshed only when a quantity was set. They become the article's
            // UNICAJA when _lCajas is on and 0 otherwise: UNICAJA 12 with _lCajas off gives 0.
            if (tnUnidades != 0)
            {
                decimal lnUnicaja = Convert.ToDecimal(_Campo("UNICAJA"));
                tnUnicaja = _lCajas ? lnUnicaja : 0;
            }

            // _dictBarras is refreshed only on a hit; a miss that reaches this point leaves the
            // previous values in place, whereas the early returns clear it.
            if (!string.IsNullOrEmpty(_Codigo))
            {
                ActualizarInformacionBarras(tcNombreArticulo, tnUnidades, tnPesoPrecio, tlCancelLisArt, tnUnicaja, tcAgrupacion, tnUnidAgrup, teTipoCodigoBarras);
            }

            // Success means a non-blank article code, whichever step found it.
            return !string.IsNullOrEmpty(lcArticulo.Trim());
        }

        /// <summary>
        /// Función de búsqueda del artículo por código de barras
        /// </summary>
        /// <param name="tcBarras">código de barras del artículo</param>
        /// <param name="toBarras">Objeto de búsqueda por barras</param>        
        /// <param name="tcProveedor">proveedor</param>
        /// <param name="toLinea">Interfaz de línea del documento</param>
        /// <returns>Indica si está dado de alta en barras el tcBarras y se le asigna en tcBarras el articulo.</returns>
        public bool _Buscar_Por_Barras(string tcBarras, ref BuscarPorBarras toBarras, string tcProveedor = "", IDocumentLinea toLinea = null)
        {
            // Runs the same chain as the ref-parameter overload but reads and writes the fields of
            // toBarras, so a change made to one chain is not seen by the other.
            string lcArticulo = string.Empty;
            string lcTallaErp = string.Empty;
            string lcColorErp = string.Empty;
            bool llSortir = false;

            if (tcBarras.Trim().Length <= _nLongArt)
                lcArticulo = Convert.ToString(DB.SQLValor("ARTICULO", "CODIGO", tcBarras.Trim().PadRight(_nLongArt), "CODIGO", "GESTION"));

            if (string.IsNullOrEmpty(lcArticulo.Trim()))
            {
                if (string.IsNullOrEmpty(tcBarras.Trim()))
                {
                    _dictBarras.Clear();
                    return false;
                }
                tcBarras = _Barras_Revisar_Relleno(tcBarras);

                // Fields of toBarras are passed by ref, which C# only allows for fields, so
                // BuscarPorBarras must keep these as fields rather than properties.
                if (_Buscar_Por_QR(tcBarras, ref lcArticulo, ref toBarras._NombreArticulo, ref toBarras._Unidades, ref toBarras._PesoPrecio, ref toBarras._Unicaja, ref tcProveedor, toLinea))
                    llSortir = true;
                else
                {
                    if (_Buscar_Por_Barras_Peso(tcBarras, ref toBarras._PesoPrecio, ref toBarras._TipoCodigoBarras))
                    {
                        _Barras_Revisar_Barras_Peso(ref toBarras._Unidades, ref toBarras._PesoPrecio, ref lcArticulo, ref llSortir, ref toBarras._TipoCodigoBarras);
                    }
                }

                // Se comprueban los códigos de barras de agrupación
                if (!llSortir)
                {
                    // A grouping hit writes the grouping and its units straight into toBarras and
                    // sets the quantity to 1.
                    if (_Buscar_Por_Barras_Agrupacion(tcBarras, ref toBarras._Agrupacion, ref toBarras._UnidAgrup))
                    {                        
                        toBarras._Unidades = 1;
                        lcArticulo = _Codigo;
                        llSortir = true;
                    }
                }

                // Se realiza la búsqueda en la tabla Barras
                if (!llSortir)
                {
                    // As in the other overload, false here means the user cancelled a choice among
                    // several BARRAS rows, and the search ends with the dictionary cleared.
                    if (!_Barras_Revisar_Barras_Torbetro(tcBarras, ref toBarras._Unidades, ref lcArticulo, ref lcTallaErp, ref lcColorErp, ref llSortir))
                    {
                        _dictBarras.Clear();
                        return false;
                    }
                }


                // Buscar por referencia de proveedor
                if (!llSortir && _Buscar_Por_Referencia(tcBarras, ref tcProveedor))
                {
                    _lColor = !string.IsNullOrEmpty(_Codigo.Trim()) && !string.IsNullOrEmpty(_Talla.Trim()) && !string.IsNullOrEmpty(_Color.Trim());
                    if (_lColor)
                    {
                        toBarras._Unidades = 1;
                    }
                    lcArticulo = _Codigo;
                    llSortir = true;
                }

                if (!llSortir && _lColor && _Buscar_Por_Barras_Talla_y_Color(tcBarras))
                {
                    toBarras._Unidades = 1;
                    lcArticulo = _Codigo;
                    llSortir = true;
                }

                if (string.IsNullOrEmpty(lcArticulo.Trim()) && !_lBuscar_Por_Barras_Especial)
                {
                    // toBarras._CancelLisArt is overwritten from the prefix result, true only when
                    // that result equals the padded input.
                    lcArticulo = _Buscar_Articulo(tcBarras);
                    //la pantalla input.FRM sabe que los datos deproveedor pertenecen al artículo por  lListado.  El true es de comportamiento general cuando hay lDirrecteador
                    toBarras._CancelLisArt = lcArticulo == tcBarras ? true : false;
                }

                // The parentheses make the && and || grouping explicit; the condition is the same
                // as in the ref-parameter overload.
                if ((string.IsNullOrEmpty(lcArticulo.Trim()) && !_lBuscar_Por_Barras_Especial) || toBarras._CancelLisArt)
                {
                    lcArticulo = _Buscar_Abreviatura(tcBarras);
                    lcArticulo = lcArticulo == tcBarras ? string.Empty : lcArticulo;
                }

                if ((toLinea != null) && string.IsNullOrEmpty(lcArticulo.Trim()) && !_lBuscar_Por_Barras_Especial || toBarras._CancelLisArt)
                {
                    // Unlike the other overload, lot and expiry found by the extension step are
                    // kept in toBarras._Lote and toBarras._Caducidad.
                    Tratar_Extension(tcBarras, toLinea, ref toBarras._Unidades, ref toBarras._PesoPrecio, ref lcArticulo, ref toBarras._Lote, ref toBarras._Caducidad);
                }
            }
            else
            {
                lcArticulo = tcBarras;
            }

            _Codigo = lcArticulo.Trim();
            if (!string.IsNullOrEmpty(lcArticulo.Trim()) && string.IsNullOrEmpty(toBarras._NombreArticulo.Trim()))
            {
                toBarras._NombreArticulo = Convert.ToString(_Campo("NOMBRE"));
            }
            // Same rule as the other overload: UNICAJA is copied only when _lCajas is on and some
            // quantity was set.
            if (toBarras._Unidades != 0)
            {
                decimal lnUnicaja = Convert.ToDecimal(_Campo("UNICAJA"));
                toBarras._Unicaja = _lCajas ? lnUnicaja : 0;
            }

            if (!string.IsNullOrEmpty(_Codigo))
            {
                ActualizarInformacionBarras(toBarras._NombreArticulo, toBarras._Unidades, toBarras._PesoPrecio, toBarras._CancelLisArt, toBarras._Unicaja, toBarras._Agrupacion, toBarras._UnidAgrup, toBarras._TipoCodigoBarras);
            }

            // The return value has the same meaning as in the ref-parameter overload: true when a
            // non-blank article code was found.
            return !string.IsNullOrEmpty(lcArticulo.Trim());
        }

        private void Tratar_Extension(string tcCandidato, IDocumentLinea toLinea, ref decimal tnUnidades, ref decimal tnPeso, ref string tcArticulo, ref string tcLote, ref DateTime? tdCaducidad, ArticuloJson toArticuloJson = null)
        {
            // Fills article, units, weight, lot and expiry from an extended-article validator. The
            // validator checks toArticuloJson when it is given and the raw candidate code
            // otherwise. When it returns null, every ref output keeps its incoming value.
            IValoresArticulosExtendidos loExt = null;

            if (toArticuloJson != null)
            {
                loExt = this.__Validar_Candidato_Extension_ArticuloJson(toLinea, toArticuloJson);
            }
            else
            {
                loExt = this.__Validar_Candidato_Extension(toLinea, tcCandidato);
            }

            if (loExt != null)
            {
                // All five outputs are replaced together, overriding units and weight set by
                // earlier steps.
                tcArticulo = loExt._Articulo.Trim();
                tnUnidades = loExt._Unidades;
                tnPeso = loExt._Peso;
                tcLote = loExt._Lote;
                tdCaducidad = loExt._Caducidad;
            }
        }

        private bool _Barras_Revisar_Barras_Torbetro(string tcBarras, ref decimal tnUnidades, ref string lcArticulo, ref string lcTallaErp, ref string lcColorErp, ref bool llSortir)
        {
            // Looks the code up in BARRAS, joined to ARTICULO for the name. One row is taken
            // directly, several rows are offered to the user, and no row leaves the outputs
            // untouched. Returns false only when the user cancels the choice.
            DataTable ltResult = new DataTable(); ;
            // The barcode is compared exactly as passed, including any padding added by
            // _Barras_Revisar_Relleno.
            _ = DB.SQLExec(string.Concat("SELECT b.articulo, a.nombre, b.barras, b.unidades, b.tallaerp, b.colorerp FROM ", DB.SQLDatabase("BARRAS"), " AS b LEFT JOIN ", DB.SQLDatabase("ARTICULO"), " AS a ON b.articulo = a.codigo ", "WHERE b.barras = ", DB.SQLString(tcBarras)), ref ltResult, 0, false);
            if (ltResult.Rows.Count == 1)
            {
                lcArticulo = Convert.ToString(ltResult.Rows[0]["articulo"]);
                tnUnidades = Convert.ToDecimal(ltResult.Rows[0]["unidades"]);
                // Size and colour from BARRAS are only captured when _lColor is on. With a single
                // row they are taken as stored, while a chosen row pads them to _nLongTalla and
                // _nLongColor.
                if (_lColor)
                {
                    lcTallaErp = ltResult.Rows[0]["tallaerp"].ToString();
                    lcColorErp = ltResult.Rows[0]["colorerp"].ToString();
                }
            }
            else if (ltResult.Rows.Count > 1)
            {
                // The captions label the columns of the selection grid. Size and colour columns
                // are removed when colour handling is off, and the later reads of those columns
                // are guarded by the same _lColor check.
                ltResult.Columns["articulo"].Caption = "Artículo";
                ltResult.Columns["nombre"].Caption = "Nombre Artículo";
                if (_lColor)
                {
                    ltResult.Columns["tallaerp"].Caption = "Talla";
                    ltResult.Columns["colorerp"].Caption = "Color";
                }
                else
                {
                    ltResult.Columns.Remove("tallaerp");
                    ltResult.Columns.Remove("colorerp");
                }
                DataRow loSelect = _Seleccionar_Articulos("Artículos con código de barras " + tcBarras, ltResult);
                if (loSelect == null)
                {
                    return false;
                }
                // The chosen code is trimmed here, whereas the single-row path keeps it as stored;
                // the caller trims it before use.
                lcArticulo = Convert.ToString(loSelect["articulo"]).Trim();
                tnUnidades = Convert.ToDecimal(loSelect["unidades"]);
                if (_lColor)
                {
                    lcTallaErp = loSelect["tallaerp"].ToString().Trim().PadRight(_nLongTalla);
                    lcColorErp = loSelect["colorerp"].ToString().Trim().PadRight(_nLongColor);
                }
                loSelect = null;
            }
            // Runs whenever lcArticulo is non-blank, which includes a value it already held on
            // entry if no row matched.
            if (!string.IsNullOrEmpty(lcArticulo.Trim()))
            {
                // The size is accepted only if ART_TALL lists it for this article, and also for
                // _cGrupo when _lColorGrupem is on. Otherwise _Talla keeps its previous value. The
                // article code is padded to _nLongArt as in the direct lookup.
                if (!string.IsNullOrWhiteSpace(lcTallaErp))
                {
                    string[] lcFiltro = _lColorGrupem ? new string[] { "GRUPO", "ARTICULO", "TALLA" } : new string[] { "ARTICULO", "TALLA" };
                    object[] loValores = _lColorGrupem ? new object[] { _cGrupo, lcArticulo.Trim().PadRight(_nLongArt), lcTallaErp } : new object[] { lcArticulo.Trim().PadRight(_nLongArt), lcTallaErp };
                    if (!string.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("ART_TALL", lcFiltro, loValores, "TALLA", "COMUNES"))))
                        _Talla = lcTallaErp;
                }

                // Colour follows the same rule against ART_COLO, with _Color kept unchanged when
                // no row is listed.
                if (!string.IsNullOrWhiteSpace(lcColorErp))
                {
                    string[] lcFiltro = _lColorGrupem ? new string[] { "GRUPO", "ARTICULO", "COLOR" } : new string[] { "ARTICULO", "COLOR" };
                    object[] loValores = _lColorGrupem ? new object[] { _cGrupo, lcArticulo.Trim().PadRight(_nLongArt), lcColorErp } : new object[] { lcArticulo.Trim().PadRight(_nLongArt), lcColorErp };
                    if (!string.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("ART_COLO", lcFiltro, loValores, "COLOR", "COMUNES"))))
                        _Color = lcColorErp;
                }
                // The article ends the chain even when its size or colour was rejected.
                llSortir = true;
            }
            FUNCTIONS._DisposeDatatable(ltResult);
            // Also returns true when no row matched; callers learn whether an article was found
            // from llSortir and lcArticulo, not from this value.
            return true;
        }

        private void _Barras_Revisar_Barras_Peso(ref decimal tnUnidades, ref decimal tnPeso, ref string lcArticulo, ref bool llSortir, ref eTipoCodigoBarras teTipoCodigoBarras)
        {
            // Turns a decoded weight or price barcode into a quantity. For a weight code with
            // _lPeso on, units become 1 and the weight stays. With _lPeso off, the weight becomes
            // the quantity: 1.250 gives units 1.250 and weight 0. For a price code, units become 1
            // and the price stays in tnPeso. Any other type leaves both values as they were.
            if (teTipoCodigoBarras == eTipoCodigoBarras.Peso)
            {
                if(_lPeso)
                {
                    tnUnidades = 1;
                }
                else
                {
                    tnUnidades = tnPeso;
                    tnPeso = 0;
                }
            }
            else if (teTipoCodigoBarras == eTipoCodigoBarras.Precio)
            {
                tnUnidades = 1;                
            }
            
            // Whatever the type, the article is taken from _Codigo and the chain is marked as
            // resolved.
            lcArticulo = _Codigo;
            llSortir = true;
        }

        private static string _Barras_Revisar_Relleno(string tcBarras)
        {
            // The length test uses the untrimmed input. Codes shorter than 8 characters are
            // trimmed and right-padded to the article field length from EW_GLOBAL, so "ABC" with
            // length 13 becomes "ABC" and ten spaces. Codes of 8 or more characters are returned
            // unchanged, surrounding spaces included.
            if (tcBarras.Length < 8)
            {
                int lnLen = EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_articulo);
                tcBarras = tcBarras.Trim().PadRight(lnLen);
            }
            return tcBarras;
        }

        #region Métodos de la clase.

        /// <summary>
        /// Función que retorna el artículo abarcando por dicho artículo.
        /// </summary>
        /// <param name="tcArticulo">Código del articulo por buscar.</param>
        /// <returns>Calve del artículo existente.</returns>		
        public string _Buscar_Articulo(string tcArticulo)
        {
            string objeto = string.Empty;
            DataTable ltDatos = new DataTable();

            // Returns an empty string when the input is blank, when it already exists exactly as
            // an article code, when the query fails, when no article with baja false starts with
            // it, or when the user cancels the choice.
            if (!string.IsNullOrEmpty(tcArticulo.Trim()))
            {
                // An exact existing code yields an empty result rather than the code itself, so
                // the prefix search only reports partial matches.
                if (string.IsNullOrEmpty(Convert.ToString(DB.SQLValor("ARTICULO", "CODIGO", tcArticulo.Trim().PadRight(_nLongArt), "CODIGO", "GESTION"))))
                {
                    // The trimmed input followed by % forms a LIKE prefix pattern; withdrawn
                    // articles are excluded and rows come ordered by code.
                    if (!DB.SQLExec(" SELECT codigo, nombre " +
                                " FROM " + DB.SQLDatabase("GESTION", "ARTICULO") +
                                " WHERE codigo LIKE " + DB.SQLString(tcArticulo.Trim() + "%") + " AND baja = " + DB.SQLFalse() +
                                " ORDER BY codigo", ref ltDatos))
                    {
                        FUNCTIONS._DisposeDatatable(ltDatos);
                        return "";
                    }

                    int lnTotal = ltDatos.Rows.Count;
                    if (lnTotal > 0)
                    {
                        if (lnTotal == 1)
                        {
                            // A single match is returned padded to _nLongArt, so callers comparing
                            // it with a padded input compare like with like.
                            objeto = ltDatos.Rows[0]["CODIGO"].ToString().Trim().PadRight(_nLongArt);
                        }
                        else
                        {
                            ltDatos.Columns["codigo"].Caption = "Artículo";
                            ltDatos.Columns["nombre"].Caption = "Nombre";
                            // With several matches the user picks one; the chosen code is returned
                            // as read from the row, without the padding applied in the
                            // single-match case.
                            DataRow loSelect = _Seleccionar_Articulos("Artículos relacionados con el código " + tcArticulo, ltDatos);
                            if (loSelect != null)
                            {
                                objeto = Convert.ToString(loSelect["CODIGO"]);
                            }
                            loSelect = null;
                        }
                    }
                }
            }
            FUNCTIONS._DisposeDatatable(ltDatos);
            return objeto;
        }

        /// <summary>
        /// Este método devuelve el siguiente código de artículo en función del numérico superior.
        /// </summary>
        /// <returns></returns>
        [ExcludeFromCodeCoverage]
        public static string _ConsultarSiguienteCodigoArticulo()
        {
            string lcCodigoArticulo = string.Empty;

            DataTable ltDatos = new DataTable();

            // The inner query keeps only codes of the greatest length, and the MAX of those is
            // taken. For digit-only codes this gives the numerically largest: with "99" and "100",
            // only "100" is three characters long.
            DB.SQLExec(string.Format("SELECT MAX(RTRIM(ARTICULO.CODIGO)) FROM " +
                                        " (SELECT CODIGO FROM {0} WHERE LEN(CODIGO)=(select max(LEN(CODIGO)) as maxchar FROM {0})) AS ARTICULO ",
                                        DB.SQLDatabase("GESTION", "ARTICULO")), ref ltDatos);


            // No rows gives "0". An empty ARTICULO table still returns one row with a NULL
            // maximum, which converts to an empty string rather than "0".
            lcCodigoArticulo = ltDatos.Rows.Count > 0 ? Convert.ToString(ltDatos.Rows[0][0]) : "0";

            // Caps the search at 110 candidates; if all are taken, the last candidate is returned
            // anyway.
            int lnVueltaMax = 110;


            for (int lnVuelta = 0; lnVuelta < lnVueltaMax; lnVuelta++)
            {
                // Each pass advances the code with FUNCTIONS._SumarCarRecursivo before testing it,
                // so the maximum found above is never returned itself.
                lcCodigoArticulo = FUNCTIONS._SumarCarRecursivo(lcCodigoArticulo);

                // A full Articulo instance is built for each candidate; a blank _Nombre is taken
                // to mean that no article uses the code.
                Articulo loArticulo = new Articulo(lcCodigoArticulo, "", "");

                // Si tenemos libre el codigo para el artículo, barras y servicio salimos del bucle
                if (string.IsNullOrWhiteSpace(loArticulo._Nombre) &&
                    string.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("BARRAS", "BARRAS", lcCodigoArticulo, "ARTICULO", "GESTION"))))
                {
                    break;
                }
            }
            FUNCTIONS._DisposeDatatable(ltDatos);
            return lcCodigoArticulo;
        }

        /// <summary>
        /// Función de búsqueda por referencia de artículo (proveedor)
        /// </summary>
        /// <param name="tcRef">referencia del producto en REFERPRO</param>
        /// <param name="tcProv">proveedor</param>
        /// <returns></returns>
        public bool _Buscar_Por_Referencia(string tcRef, ref string tcProv)
        {
            DataTable ltDatos = new DataTable();
            DataRow loSelect;
            // The supplier filter is added only when tcProv is non-blank; it is reused below in
            // the second query.
            string lcWhereProv = !string.IsNullOrEmpty(tcProv.Trim()) ? "AND proveedor= " + DB.SQLString(tcProv) + " " : "";

            if (!DB.SQLExec("SELECT articulo,proveedor,fecha_ult,talla,color " +
                                "FROM " + DB.SQLDatabase("GESTION", "REFERPRO") +
                                " WHERE referencia = " + DB.SQLString(tcRef) + " " +
                                lcWhereProv +
                                "ORDER BY proveedor,articulo", ref ltDatos))
            {
                FUNCTIONS._DisposeDatatable(ltDatos);
                return false;
            }

            int lnTotal = ltDatos.Rows.Count;
            // No match clears _Codigo, _Talla and _Color, which also affects the chain that called
            // this method.
            if (lnTotal == 0)
            {
                this._Codigo = string.Empty;
                this._Talla = string.Empty;
                this._Color = string.Empty;
                FUNCTIONS._DisposeDatatable(ltDatos);
                return false;
            }
            // A single match sets supplier, code, size and colour whatever the value of _lColor,
            // with size and colour padded to _nLongTalla and _nLongColor.
            if (lnTotal == 1)
            {
                tcProv = ltDatos.Rows[0]["PROVEEDOR"].ToString().Trim();
                this._Codigo = ltDatos.Rows[0]["ARTICULO"].ToString().Trim();
                this._Talla = ltDatos.Rows[0]["TALLA"].ToString().Trim().PadRight(_nLongTalla);
                this._Color = ltDatos.Rows[0]["COLOR"].ToString().Trim().PadRight(_nLongColor);
                FUNCTIONS._DisposeDatatable(ltDatos);
                return !string.IsNullOrEmpty(this._Codigo.Trim());
            }

            // With several matches the query is run again, joined to ARTICULO and PROVEED, so the
            // selection grid can show article and supplier names.
            if (!DB.SQLExec("SELECT r.articulo, a.nombre as nomArt, r.proveedor, p.nombre as nomProv, r.fecha_ult, r.talla, r.color " +
                            "FROM " + DB.SQLDatabase("GESTION", "REFERPRO") + " r " +
                                "LEFT JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON r.articulo=a.codigo " +
                                "LEFT JOIN " + DB.SQLDatabase("GESTION", "PROVEED") + " p ON r.proveedor = p.codigo " +
                                " WHERE r.referencia = " + DB.SQLString(tcRef) + " " +
                                lcWhereProv +
                                "ORDER BY r.proveedor,r.articulo", ref ltDatos))
            {
                FUNCTIONS._DisposeDatatable(ltDatos);
                return false;
            }

            ltDatos.Columns["articulo"].Caption = "Artículo";
            ltDatos.Columns["nomArt"].Caption = "Nombre Artículo";
            ltDatos.Columns["proveedor"].Caption = "Proveedor";
            ltDatos.Columns["nomProv"].Caption = "Nombre Proveedor";
            ltDatos.Columns["fecha_ult"].Caption = "Ult. Compra";

            // Size and colour columns are shown only when _lColor is on; otherwise they are
            // removed from the grid.
            if (this._lColor)
            {
                ltDatos.Columns["talla"].Caption = "Talla";
                ltDatos.Columns["Color"].Caption = "Color";
            }
            else
            {
                ltDatos.Columns.Remove("Talla");
                ltDatos.Columns.Remove("Color");
            }
            // lcWhereProv is reused here as the supplier suffix of the dialog title, for example "
            // (P01)", or empty when no supplier was given.
            lcWhereProv = !string.IsNullOrEmpty(tcProv.Trim()) ? " (" + tcProv + ")" : "";

            // The user can only choose when _lLinkadoFormulario is set; without it, several
            // matches are reported as not found and the fields keep their previous values.
            if (_lLinkadoFormulario)
            {
                loSelect = this._Seleccionar_Articulos("Artículos con la referencia de proveedor " + tcRef + lcWhereProv, ltDatos);
                if (loSelect == null)
                {
                    FUNCTIONS._DisposeDatatable(ltDatos);
                    return false;
                }
                tcProv = loSelect["PROVEEDOR"].ToString().Trim();
                this._Codigo = loSelect["ARTICULO"].ToString().Trim();
                // Size and colour are taken from the chosen row only when _lColor is on; otherwise
                // _Talla and _Color keep their prior values.
                if (this._lColor)
                {
                    this._Talla = loSelect["TALLA"].ToString().Trim().PadRight(_nLongTalla);
                    this._Color = loSelect["COLOR"].ToString().Trim().PadRight(_nLongColor);
                }
                loSelect = null;
            }
            else
            {
                FUNCTIONS._DisposeDatatable(ltDatos);
                return false;
            }
            FUNCTIONS._DisposeDatatable(ltDatos);
            return !string.IsNullOrEmpty(this._Codigo.Trim());
        }

        /// <summary>
        /// Función que nos indica si podemos cambiar una tarifa en el artículo
        /// </summary>
        /// <param name="tcTarifa">Tarifa a validar</param>
        /// <param name="tcMensajeError">Mensaje en caso de error</param>
        /// <param name="tcArticulo">Código del artículo al que pertenece la tarifa</param>
        /// <returns>true/false</returns>
        public bool _ValidarTarifaBaseTcp(string tcTarifa, out string tcMensajeError, string tcArticulo = "")
        {
            // The checks run in a fixed order. tipocalc 1 rejects the change at once. tipocalc 2
            // rejects it only when article data is obtained and both ap_iva and ap_marart are
            // false. Finally coste 4 rejects it; any other coste allows it.
            tcMensajeError = string.Empty;
            string lcArticulo = string.Empty;
            bool llPuedeModificar = true;
            if (string.IsNullOrWhiteSpace(tcArticulo))
            {
                tcArticulo = this._Codigo;
            }

            DataTable ldTabla = new DataTable();

            // The tariff row is the first row of _GetTarifas whose codigo equals tcTarifa, which
            // is placed inside quotes in the filter text.
            DataRow ldTarifa = _GetTarifas().Select("codigo ='" + tcTarifa + "'").FirstOrDefault();

            int lnCoste = Convert.ToInt16(ldTarifa["coste"]);
            int lnTipoCalc = Convert.ToInt16(ldTarifa["tipocalc"]);

            if (lnTipoCalc == 1)
            {
                tcMensajeError = "No se puede modificar una tarifa configurada como cálculo de precios semi automático.";
                return false;
            }
            else if (lnTipoCalc == 2)
            {
                DataRow ldArticulo = null;
                // When ObtenerTcpArticulo returns false, the automatic-calculation check is
                // skipped and only the coste rule decides.
                bool llInfoArticulo = this.ObtenerTcpArticulo(ref ldArticulo);
                if (llInfoArticulo)
                {
                    if ((!Convert.ToBoolean(ldArticulo["ap_iva"])) && (!Convert.ToBoolean(ldArticulo["ap_marart"])))
                    {
                        tcMensajeError = "No se puede modificar una tarifa configurada como cálculo de precios automático.";
                        return false;
                    }
                }
            }
            if (lnCoste == 4)
            {
                tcMensajeError = "No se puede modificar una tarifa basada en otra.";
                llPuedeModificar = false;
            }
            else
            {
                llPuedeModificar = true;
            }
            return llPuedeModificar;
        }

        /// <summary>
        /// Función que se encarga de ejecutar la TCP pasandole el artículo y la tarifa pasada por parámetros
        /// </summary>
        /// <param name="tcArticulo">Código del artículo</param>
        /// <param name="tcTarifa">Código de la tarifa</param>
        /// <returns>Mensaje de error en caso de que se produzca</returns>
        public string _Net_TCP(string tcArticulo, string tcTarifa)
        {
            string lcMensajeTCP = string.Empty;

            // Arguments go in the order article, the decimal 0.0M, tariff, and are handed to the
            // VFP function named TCP through NETVFP.
            object[] aParam = new object[] { tcArticulo, 0.0M, tcTarifa };

            // The text returned by the VFP call is passed back unchanged.
            lcMensajeTCP = NETVFP._Ejecutar_Funcion_VFP("TCP", aParam, false);

            return lcMensajeTCP;
        }


        public bool _Actualizar_Referpro(IReferenciaArticulo toReferenciaArticulo, bool tlRecalcularPVP = false)
        {
            // Updates the REFERPRO row identified by supplier, article, size, colour and currency,
            // writing prices, discounts, cost, exchange rate, reference and the current time as
            // modified.
            bool llReturn = DB.SQLExec("UPDATE " + DB.SQLDatabase("gestion", "referpro") +
                                "  SET pcompra = " + DB.SQLString(toReferenciaArticulo._PCompraDiv) + " , " +
                                "dto1 = " + DB.SQLString(toReferenciaArticulo._Dto1) + " , " +
                                "dto2 = " + DB.SQLString(toReferenciaArticulo._Dto2) + " , " +
                                "dto4 = " + DB.SQLString(toReferenciaArticulo._Dto3) + " , " +
                                "dto5 = " + DB.SQLString(toReferenciaArticulo._Dto4) + " , " +
                                "dto6 = " + DB.SQLString(toReferenciaArticulo._Dto5) + " , " +
                                "dto7 = " + DB.SQLString(toReferenciaArticulo._Dto6) + " , " +
                                "gasto = " + DB.SQLString(toReferenciaArticulo._GastoUnitario) + " , " +
                                "coste = " + DB.SQLString(toReferenciaArticulo._CosteDiv) + " , " +
                                "cambio = " + DB.SQLString(toReferenciaArticulo._Cambio) + " , " +
                                "c_base = " + DB.SQLString(toReferenciaArticulo._Coste) + " , " +
                                "referencia = " + DB.SQLString(toReferenciaArticulo._Referencia) + " , " +
                                "modified = " + DB.SQLString(DateTime.Now) + "  " +
                                "WHERE proveedor = " + DB.SQLString(toReferenciaArticulo._Proveedor) + " " +
                                "AND articulo=" + DB.SQLString(toReferenciaArticulo._Articulo) + " " +
                                "AND talla=" + DB.SQLString(toReferenciaArticulo._Talla) + " " +
                                "AND color=" + DB.SQLString(toReferenciaArticulo._Color) + " " +
                                "AND moneda=" + DB.SQLString(toReferenciaArticulo._Divisa));

            // Si esto falla, significa que estamos tramitando coste de un documento, no articulo
            if (!string.IsNullOrWhiteSpace(this._Codigo) & tlRecalcularPVP)
            {
                // Recalculamos las tarifas de venta del artículo
                this._Recalcular_Tarifas(true);
            }

            // The result reports only the UPDATE. The tariff recalculation, which runs when
            // tlRecalcularPVP is set and _Codigo is non-blank, does not affect it.
            return llReturn;
        }

        #endregion

        #endregion   
    }
}
