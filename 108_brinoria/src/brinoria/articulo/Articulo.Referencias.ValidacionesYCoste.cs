/*
 * Holds the per-row logic for a supplier reference of an article: field validation, duplicate
 * detection among sibling rows and cost calculation. A code typed into a field is checked in three
 * steps. It must exist in its lookup table through the data-access object. A size or colour must
 * also belong to the article. The supplier, size, colour and currency combination must not repeat
 * in another row of loParent._Items. Errors are shown through the parent grid. The local-currency
 * cost is recomputed on read while the main form is entering or editing a record. The data-access
 * object is resolved lazily, preferring the parent's instance.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.formul;
using brinoria.articulo.DataAccess.Clases;
using brinoria.articulo.DataAccess.Interfaz;

namespace brinoria.articulo
{
    public partial class Articulo : ewMante, IArticulo
    {
        public partial class Referencias : ewManteTRel<Referencias.Referencia, Referencias.Clave>
        {
            public partial class Referencia : LinTRelBase
            {
                #region ATRIBUTOS
                /// <summary>
                /// Global settings are read once when each row is constructed and stay fixed for
                /// that row's life; TrabajaConTyC and TrabajaConDivisaEnCompras choose the
                /// duplicate message in _Validar_Campo_Fila, and EmpresaActual scopes the colour
                /// lookup.
                /// </summary>
                private readonly bool _lTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
                private readonly string _cMonedaDefecto = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
                private readonly bool TrabajaConDivisaEnCompras = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisacompra"));
                private readonly bool TrabajaConTyC = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
                private readonly bool TrabajaConCajas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas"));
                private readonly bool TrabajaConPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_peso"));
                private readonly string EmpresaActual = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                private string _cArticulo = "";
                private string _cProveedor = "";
                private string _cAlbEjer = "";
                private string _cAlbNum = "";
                private string _cEmpresa = "";
                private string _cMoneda = "";
                private string _cNombre = "";
                private string _cReferencia = "";
                private string _cTalla = "";
                private string _cColor = "";
                private DateTime _dFecha_Ult = DateTime.Today;
                private string _cNotas = "";
                private string _cSucursal = "";
                #endregion

                #region PROPIEDADES
                /// <summary>
                /// Reading this property has a side effect: while the main form is entering a new
                /// record or editing one, the getter recomputes and stores _dCosteEuro. In any
                /// other state, or with no main form, it returns whatever was last stored.
                /// </summary>
                public decimal _CosteEuro
                {
                    get
                    {
                        if (loParent._ewMantePrincipal != null)
                        {
                            if (loParent._ewMantePrincipal._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo || loParent._ewMantePrincipal._Estado == ewMante._EstadosMantenimiento.EditandoRegistro)
                            {
                                // A row whose currency differs from the default gets its cost from
                                // CalcularCoste and converts it into the global currency. A row in
                                // the default currency just copies _SubTotalCoste, which
                                // ActualizarCoste keeps up to date.
                                if (_cMonedaDefecto != _Moneda)
                                {
                                    // A zero or negative exchange rate collapses to 0, which
                                    // selects the conversion call without an explicit rate.
                                    decimal lnCambio = _Cambio > 0 ? _Cambio : 0;
                                    _dCosteEuro = CalcularCoste(_Pcompra, _Gastos);
                                    // The row's currency is loaded only to obtain its sale-price
                                    // mask, which is passed to the conversion for rounding.
                                    Divisa loDivisa = new Divisa(_Moneda);
                                    loDivisa._Load();
                                    if (lnCambio > 0)
                                    {
                                        _dCosteEuro = Divisa._Convertir_Importe_Moneda(_dCosteEuro, _Moneda, EW_GLOBAL._Moneda._Codigo, loDivisa._MascaraPrecioVenta._Mascara_VFP, lnCambio);
                                    }
                                    else
                                    {
                                        _dCosteEuro = Divisa._Convertir_Importe_Moneda(_dCosteEuro, _Moneda, EW_GLOBAL._Moneda._Codigo, loDivisa._MascaraPrecioVenta._Mascara_VFP);
                                    }
                                }
                                else
                                {
                                    _dCosteEuro = _SubTotalCoste;
                                }
                            }
                        }
                        return _dCosteEuro;
                    }

                    // The setter stores the value as given, but the next read during entry or
                    // editing overwrites it.
                    set { _dCosteEuro = value; }
                }

                #endregion
                #region METODOS
                public Referencia()
                    : base()
                {
                }
                /// <summary>
                /// A row counts as filled once it has a non-blank supplier, whatever the other
                /// fields hold.
                /// </summary>
                public override Boolean Fila_Plena()
                {
                    return !string.IsNullOrWhiteSpace(_Proveedor);
                }

                /// <summary>
                /// Rounds to the number of decimals in a net sale-price mask. A blank or default
                /// currency uses the global currency's mask; any other currency is loaded to use
                /// its own mask.
                /// </summary>
                private decimal _AdaptarMascaraMoneda(decimal tdValor)
                {
                    Divisa loDivisa;
                    if (string.IsNullOrWhiteSpace(this._Moneda) || this._Moneda == _cMonedaDefecto)
                    {
                        tdValor = FUNCTIONS._Round(tdValor, Divisa._Decimals_Mascara(EW_GLOBAL._Moneda._MascaraPrecioVenta._Mascara_Net));
                    }
                    else if (!string.IsNullOrWhiteSpace(this._Moneda))
                    {
                        loDivisa = new Divisa(this._Moneda);
                        loDivisa._Load();
                        tdValor = FUNCTIONS._Round(tdValor, Divisa._Decimals_Mascara(loDivisa._MascaraPrecioVenta._Mascara_Net));
                    }
                    return tdValor;
                }
            
                /// <summary>
                /// Applies up to six percentage discounts in sequence, each one on the already
                /// reduced price, so they compound. For example, 100 with Dto1 = 10 and Dto2 = 10
                /// becomes 90 and then 81, not 80. Zero or negative discounts are skipped.
                /// </summary>
                private decimal _AplicaDescuento(decimal lnPrecio)
                {
                    if (this._Dto1 > 0)
                    {
                        lnPrecio -= (lnPrecio * this._Dto1 / 100);
                    }
                    if (this._Dto2 > 0)
                    {
                        lnPrecio -= (lnPrecio * this._Dto2 / 100);
                    }
                    if (this._Dto3 > 0)
                    {
                        lnPrecio -= (lnPrecio * this._Dto3 / 100);
                    }
                    if (this._Dto4 > 0)
                    {
                        lnPrecio -= (lnPrecio * this._Dto4 / 100);
                    }
                    if (this._Dto5 > 0)
                    {
                        lnPrecio -= (lnPrecio * this._Dto5 / 100);
                    }
                    if (this._Dto6 > 0)
                    {
                        lnPrecio -= (lnPrecio * this._Dto6 / 100);
                    }
                    return lnPrecio;
                }

                /// <summary>
                /// Validates a code entered in field lcField. If the code is absent from lcTable,
                /// the field's configured error is shown and the result is false. If it exists, a
                /// size or colour must also be assigned to the article, and then the row must not
                /// duplicate another. When the size or colour check fails, its own message has
                /// already been shown and the result is false.
                /// </summary>
                [ExcludeFromCodeCoverage]
                private Boolean _Validar_Nuevo_Registro_Generico(String lcValue, String lcField, String lcTable, string lcDataBase = "GESTION")
                {
                    if (_GetReferenciasProveedorDA().ExisteCodigoEnTabla(lcValue, lcTable, lcDataBase))
                    {
                        // Fields other than _Talla and _Color go straight to the duplicate check;
                        // those two first need the article-membership check to pass.
                        if ((lcField != "_Talla" && lcField != "_Color") || (lcField == "_Talla" && _ValidaArticuloTalla(lcValue)) || (lcField == "_Color" && _ValidaArticuloColor(lcValue)))
                        {
                            return _Validar_Campo_Fila(lcValue, lcField);
                        }
                    }
                    else
                    {
                        _ShowError(loParent._ListDefCampos[lcField]._Error_Validar_Dato);
                    }

                    return false;
                }

                [ExcludeFromCodeCoverage]
                private void _ShowError(string tcMessage)
                {
                    // With no grid on the parent, the message is silently dropped; if showing it
                    // throws, the grid is asked to show the exception text instead.
                    Mantegrid loMantegrid = ((Mantegrid)loParent._Grid);
                    if (loMantegrid != null)
                    {
                        try
                        {
                            loMantegrid._Show_Error_Message(tcMessage);
                        }
                        catch (Exception ex)
                        {
                            loMantegrid._Show_Error_Message(ex.Message);
                        }
                    }
                }

                /// <summary>
                /// A blank or whitespace-only size is accepted. Otherwise the trimmed code must
                /// exactly match a trimmed size of the article; for example, " 42 " matches a
                /// stored "42 ". The comparison is case-sensitive.
                /// </summary>
                private Boolean _ValidaArticuloTalla(string tcCodigoTalla)
                {
                    Boolean llResult = true;
                    string lcCodigoTalla = tcCodigoTalla.Trim();

                    if (!string.IsNullOrEmpty(lcCodigoTalla))
                    {
                        IEnumerable<string> tallasArticulo;
                        // When a sizes-and-colours provider is set, its list replaces the sizes
                        // read from the article held by the parent.
                        if (_tallasColorProvider != null)
                        {
                            tallasArticulo = _tallasColorProvider.ObtenerTallasArticulo();
                        }
                        else
                        {
                            tallasArticulo = loParent._Articulo._ArticuloTallas._Items.Select(t => t._Talla);  
                        }

                        if (tallasArticulo.Count(t => t.Trim() == lcCodigoTalla) == 0)
                        {
                            llResult = false;
                            _ShowError("La talla (" + lcCodigoTalla + ") no esta asignada al artículo");
                        }
                    }
                    return llResult;
                }

                /// <summary>
                /// Same rule as _ValidaArticuloTalla, applied to colours: blank passes, and
                /// otherwise the trimmed code must equal a trimmed colour of the article.
                /// </summary>
                private Boolean _ValidaArticuloColor(string tcCodigoColor)
                {
                    Boolean llResult = true;
                    string lcCodigoColor = tcCodigoColor.Trim();

                    if (!string.IsNullOrEmpty(lcCodigoColor))
                    {
                        IEnumerable<string> coloresArticulo;
                        if (_tallasColorProvider != null)
                        {
                            coloresArticulo = _tallasColorProvider.ObtenerColoresArticulo();
                        }
                        else
                        {
                            coloresArticulo = loParent._Articulo._ArticuloColores._Items.Select(c => c._Color);
                        }

                        if (coloresArticulo.Count(c => c.Trim() == lcCodigoColor) == 0)
                        {
                            llResult = false;
                            _ShowError("El color (" + lcCodigoColor + ") no esta asignado al artículo");
                        }
                    }
                    return llResult;
                }

                /// <summary>
                /// Builds the candidate key from this row's current supplier, size, colour and
                /// currency, replacing only the field being edited with the new value. For example,
                /// editing _Talla to "M" on a row with supplier "P1" checks ("P1", "M", colour,
                /// currency) against every other row. Any other field name leaves the key
                /// unchanged.
                /// </summary>
                private Boolean _Validar_Campo_Fila(string lcValue, string lcField)
                {
                    // Comprobar si ya existe proveedor talla color o moneda con el mismo código en la lista
                    string lcProveedor = this._Proveedor.Trim();
                    string lcTalla = this._Talla.Trim();
                    string lcColor = this._Color.Trim();
                    string lcMoneda = this._Moneda.Trim();

                    switch (lcField)
                    {
                        case "_Proveedor":
                            lcProveedor = lcValue.Trim();
                            break;
                        case "_Color":
                            lcColor = lcValue.Trim();
                            break;
                        case "_Talla":
                            lcTalla = lcValue.Trim();
                            break;
                        case "_Moneda":
                            lcMoneda = lcValue.Trim();
                            break;
                    }

                    string lcErrorValidacion = "";
                    if (loParent._Items.Count > 0)
                    {
                        foreach (Referencia loRefer in loParent._Items)
                        {
                            // Registros diferentes
                            if (loRefer != this && loRefer._Proveedor.Trim() == lcProveedor && loRefer._Talla.Trim() == lcTalla && loRefer._Color.Trim() == lcColor && loRefer._Moneda.Trim() == lcMoneda)
                            {
                                //Cuando no trabajamos con tallas ni colores, en la tabla de referencias enviamos por defecto el campo _Talla y el _Color con valores vacíos: "" ,
                                //por lo que  el mensaje de error que teníamos para los artículos con tyc ya no nos es válido
                                if (TrabajaConTyC && TrabajaConDivisaEnCompras)
                                {
                                    lcErrorValidacion = "Ya existe un registro con el mismo proveedor, talla, color y divisa";
                                }
                                else if (TrabajaConTyC && !TrabajaConDivisaEnCompras)
                                {
                                    lcErrorValidacion = "Ya existe un registro con el mismo proveedor, talla y color";
                                }
                                else if (!TrabajaConTyC && TrabajaConDivisaEnCompras)
                                {
                                    lcErrorValidacion = "Ya existe un registro con el mismo proveedor y divisa";
                                }
                                else if (!TrabajaConTyC && !TrabajaConDivisaEnCompras)
                                {
                                    lcErrorValidacion = "Ya existe un registro con el mismo proveedor.";
                                }
                                _ShowError(lcErrorValidacion);
                                return false;
                            }
                        }
                    }
                    return true;
                }

                [ExcludeFromCodeCoverage]
                private Boolean _Validar_Referencia(string tcReferencia, string tcProveedor)
                {
                    // The supplier code is normalised with FUNCTIONS._Punto_Por_Ceros before the
                    // lookup, which also receives this row's article.
                    string lcCodigoProveedor = FUNCTIONS._Punto_Por_Ceros(tcProveedor, 0);
                    DataTable loEncontrados = _GetReferenciasProveedorDA().ValidarReferenciaExistente(tcReferencia, lcCodigoProveedor, this._Articulo);

                    // When the reference already exists for the supplier, the user sees the first
                    // match's codigo and nombre and decides: Yes accepts it, No rejects it. A null
                    // or empty result accepts without asking.
                    if (loEncontrados != null && loEncontrados.Rows.Count > 0)
                    {
                        DialogResult ldrResult = FUNCTIONS._MessageBox("Esta referencia ya existe para este proveedor."
                                            + Environment.NewLine + "Artículo: " + Convert.ToString(loEncontrados.Rows[0]["codigo"]).TrimEnd()
                                            + " - " + Convert.ToString(loEncontrados.Rows[0]["nombre"]).TrimEnd()
                                            + Environment.NewLine + "¿ Desea asignarla igualmente ?",
                                            "Mantenimiento artículos", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                        return (ldrResult == DialogResult.Yes);
                    }
                    return true;
                }

                [ExcludeFromCodeCoverage]
                private void _Validar_Talla_Torbetro(string value)
                {
                    // Only reports a size that the lookup cannot find; it returns nothing, so a
                    // caller cannot tell from this method whether the check failed.
                    DataTable sqlResult = _GetReferenciasProveedorDA().ObtenerNombreTalla(value);
                    if (sqlResult == null || sqlResult.Rows.Count == 0)
                    {
                        string error = loParent._ListDefCampos["_Talla"]._Error_Validar_Dato;
                        _ShowError(error);
                    }
                }

                [ExcludeFromCodeCoverage]
                private void _Validar_Color_Torbetro(string value)
                {
                    
                    // The colour lookup is limited to the company read at construction; a missing
                    // colour only produces the field's configured error.
                    DataTable sqlResult = _GetReferenciasProveedorDA().ObtenerNombreColor(value, EmpresaActual);
                    if (sqlResult == null || sqlResult.Rows.Count == 0)
                    {
                        string error = loParent._ListDefCampos["_Color"]._Error_Validar_Dato;
                        _ShowError(error);
                    }
                }
                #endregion

                private void ActualizarCoste(decimal tnPCompra, decimal tnGastos)
                {

                    // The parent is accessed dynamically, so _bIsLoading is resolved at run time.
                    // While the parent is loading, the stored subtotal is left as loaded rather
                    // than recomputed.
                    if (!((dynamic)this._Parent)._bIsLoading)
                        _SubTotalCoste = CalcularCoste(tnPCompra, tnGastos);
                }


                /// <summary>
                /// Método que devuelve el DA de ReferenciasProveedor, que comunica con la capa de acceso a datos
                /// </summary>
                [ExcludeFromCodeCoverage]
                private IReferenciasProveedorDA _GetReferenciasProveedorDA()
                {
                    // Resolved on first use and then cached. The parent's data-access object is
                    // shared when present, otherwise a new ReferenciasProveedorDA is created. A
                    // parent object assigned after the first call is not picked up.
                    if (this._referenciasProveedorDA == null)
                    {
                        if (loParent != null && loParent._referenciasProveedorDA != null)
                        {
                            this._referenciasProveedorDA = loParent._referenciasProveedorDA;
                        }
                        else
                        {
                            this._referenciasProveedorDA = new ReferenciasProveedorDA();
                        }
                    }
                    return this._referenciasProveedorDA;
                }
            }
        }
    }
}
