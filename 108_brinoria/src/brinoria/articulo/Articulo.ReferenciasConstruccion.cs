/*
 * Builds the grid definition for an article's supplier references, the rows kept in table Referpro
 * of database Gestion. The constructor stores the data-access object and the owning article, using
 * defaults when either is null, then CrearEstructura registers each column through _AddCampoTRel.
 * Global variables decide which columns show, and the data-access object is asked whether optional
 * columns exist. The key's article code is set only when a real article is passed. The size
 * browser's before-click handler narrows its list to the sizes assigned to the article, or stops
 * the browse.
 */
using System;
using System.Diagnostics.CodeAnalysis;
//
using brinoria.interficies;
using brinoria.ewbase;
using brinoria.botones;
using brinoria.functions;
using brinoria.@global;
using brinoria.articulo.DataAccess.Interfaz;
using brinoria.articulo.DataAccess.Clases;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.articulo
{
#region Articulo

    public partial class Articulo : ewMante, IArticulo, IGestionTipoIVA
    {
        #region TRel - Referencias

        #region Clase interna: Referencias
        public partial class Referencias : ewManteTRel<Articulo.Referencias.Referencia, Articulo.Referencias.Clave>
        {
            #region Variables

            /// <summary>
            /// Field initializers run before the constructor body, so both flags are already set
            /// when CrearEstructura reads them. TrabajaConTyC comes from wl_color and controls the
            /// size and color columns. TrabajaConDivisaEnCompras comes from wl_divisacompra and
            /// controls the currency, exchange and base-cost columns.
            /// </summary>
            private readonly bool TrabajaConTyC = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
            private readonly bool TrabajaConDivisaEnCompras = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisacompra"));

            #endregion Variables

            #region Public

            /// <summary>
            /// Either argument may be null. The data-access object then falls back to a new
            /// ReferenciasProveedorDA and the article to a new Articulo, though base still receives
            /// the argument exactly as passed.
            /// </summary>
            public Referencias(Articulo toArticulo, IReferenciasProveedorDA referenciasProveedorDA) : base(referenciasProveedorDA)
            {
                // Must be assigned before CrearEstructura, which calls SQLExisteCampo on it for
                // the optional columns.
                _referenciasProveedorDA = referenciasProveedorDA ?? new ReferenciasProveedorDA();
                _oArticulo = toArticulo ?? new Articulo();

                CrearEstructura();


                // Tests the argument, not the fallback, so a list built without an article keeps
                // its article key unset.
                if (toArticulo != null)
                {
                    this._Claves._Articulo._Valor = toArticulo._Codigo;
                }
            }

            #endregion Public

            #region Private

            /// <summary>
            /// Columns are registered in the order the calls run. Each call pairs a member name
            /// with a table column, then gives visibility, whether the value is written back,
            /// whether the user may edit it, a header and a grid type, plus a mask for numbers.
            /// </summary>
            private void CrearEstructura()
            {
                _DataBase = "Gestion";
                _Tabla = "Referpro";
                _Condicion = "";

                short wn_calbdtos = Convert.ToInt16(EW_GLOBAL._GetVariable("wn_cAlbDtos"));

                _AddCampoTRel("_Predet", "Predet",
                    ewCampoTRel.Visible.Si,
                    ewCampoTRel.Updatable.Si,
                    ewCampoTRel.Editable.Si,
                    "Predet.",
                    gridColumnsTypes.Lógico);
                _AddCampoTRel("_Articulo", "Articulo",
                    ewCampoTRel.Visible.No,
                    ewCampoTRel.Updatable.Si,
                    ewCampoTRel.Editable.No,
                    "Artículo",
                    gridColumnsTypes.Texto);
                // aux is kept so the supplier column's lookup and buttons can be set up right
                // after it is added.
                var aux = _AddCampoTRel("_Proveedor", "Proveedor",
                    ewCampoTRel.Visible.Si,
                    ewCampoTRel.Updatable.Si,
                    ewCampoTRel.Editable.Si,
                    "Proveedor",
                    gridColumnsTypes.Texto
                    );
                // The supplier code is checked against Codigo in Gestion's Proveed table, and its
                // Nombre is copied into the _Nombre member. Unlike size and color, this lookup
                // also assigns while loading. The browser and maintenance buttons let the user
                // pick or edit suppliers from the cell.
                aux._PermiteDuplicados = true;
                aux._Validar_Dato_BaseDatos = "Gestion";
                aux._Validar_Dato_Tabla = "Proveed";
                aux._Validar_Dato_Clave = "Codigo";
                aux._Validar_Dato_Campos = "Nombre";
                aux._Validar_Asignar_Cargando = true;
                aux._ExpandirPunto = true;
                aux._Validar_Dato_CampoTRel_Asignar = "_Nombre";
                aux._Browser = new btBrowProveedor();
                aux._Mante = new btManteProveedores();

                // Has no table column and is not updatable; it only displays the supplier name
                // filled in by the lookup above.
                _AddCampoTRel("_Nombre", "",
                    ewCampoTRel.Visible.Si,
                    ewCampoTRel.Updatable.No,
                    ewCampoTRel.Editable.No,
                    "Nombre",
                    gridColumnsTypes.Texto);
                _AddCampoTRel("_Referencia", "Referencia",
                    ewCampoTRel.Visible.Si,
                    ewCampoTRel.Updatable.Si,
                    ewCampoTRel.Editable.Si,
                    "Referencia",
                    gridColumnsTypes.Texto);

                // Size and color are always written back. They are shown and editable only when
                // wl_color is on; otherwise stored values pass through hidden.
                var visibleconTYC = (TrabajaConTyC ? ewCampoTRel.Visible.Si : ewCampoTRel.Visible.No);
                var editableconTYC = (TrabajaConTyC ? ewCampoTRel.Editable.Si : ewCampoTRel.Editable.No);

                aux = _AddCampoTRel("_Talla", "Talla",
                    visibleconTYC,
                    ewCampoTRel.Updatable.Si,
                    editableconTYC,
                    "Talla",
                    gridColumnsTypes.Texto
                    );
                // Sizes validate against Tallas in database Comunes and show the given message
                // when the code is not found; no name is assigned while loading.
                aux._PermiteDuplicados = true;
                aux._Validar_Dato_BaseDatos = "Comunes";
                aux._Validar_Dato_Tabla = "Tallas";
                aux._Validar_Dato_Clave = "Codigo";
                aux._Validar_Dato_Campos = "Nombre";
                aux._Validar_Asignar_Cargando = false;
                aux._Error_Validar_Dato = "El código de talla relacionado en el artículo no existe en el mantenimiento de tallas";

                btBrowTalla oBrowTallas = new btBrowTalla();
                // Hooking the before-click event lets BtBrowserColTalla__Click_Before restrict the
                // browser to the article's own sizes before it opens.
                oBrowTallas._Click_Before_Extended += BtBrowserColTalla__Click_Before;

                aux._Browser = oBrowTallas;

                aux._Mante = new btManteTallas();

                aux = _AddCampoTRel("_Color", "Color",
                    visibleconTYC,
                    ewCampoTRel.Updatable.Si,
                    editableconTYC,
                    "Color",
                    gridColumnsTypes.Texto
                    );
                // Same lookup setup as size, but against the Colores table in Comunes.
                aux._PermiteDuplicados = true;
                aux._Validar_Dato_BaseDatos = "Comunes";
                aux._Validar_Dato_Tabla = "Colores";
                aux._Validar_Dato_Clave = "Codigo";
                aux._Validar_Dato_Campos = "Nombre";
                aux._Validar_Asignar_Cargando = false;
                aux._Error_Validar_Dato = "El código de color relacionado en el artículo no existe en el mantenimiento de colores";

                btBrowColor oBrowColores = new btBrowColor();
                oBrowColores._Click_Before_Extended += BtBrowserColColor__Click_Before;

                aux._Browser = oBrowColores;

                aux._Mante = new btManteColores();                

                // Price masks come from the article's currency when _Articulo is available.
                // Otherwise they come from the widest masks Divisa reports. mascaraPrecio then
                // formats tariff, expenses and cost.
                ewMascara mascaraPrecio = new ewMascara();
                ewMascara mascaraImporte = new ewMascara();
                if (_Articulo != null)
                {
                    mascaraPrecio = _Articulo._DivisaMascaraPrecio;
                    mascaraImporte = _Articulo._DivisaMascaraImporte;
                }
                else
                {
                    Divisa._obtenerMascarasMaximas(out mascaraPrecio, out mascaraImporte);
                }

                // With purchase currencies on, the currency is an editable combo listing
                // Divisa._ListaDivisas under a translated header, further configured by
                // ConfigurarColumnaTRelDivisa. Otherwise it is a hidden text column that is still
                // written back.
                if (TrabajaConDivisaEnCompras)
                {
                    aux = _AddCampoTRel("_Moneda", "Moneda",
                        DataGridViewAutoSizeColumnMode.DisplayedCells,
                        tbVisible: true,
                        tbUpdatable: true,
                        tbEditable: true,
                        tcTitulo: Translate._This._Get("divisa"),
                        gridColumnsTypes.Combo,
                        toMascara: null,
                        toComboValues: Divisa._ListaDivisas());

                    FUNCTIONS.ConfigurarColumnaTRelDivisa(aux, this);
                }
                else
                {
                    _AddCampoTRel("_Moneda", "moneda",
                        DataGridViewAutoSizeColumnMode.ColumnHeader,
                        tbVisible: false,
                        tbUpdatable: true,
                        tbEditable: true,
                        tcTitulo: "Divisa",
                        gridColumnsTypes.Texto);
                }

                _AddCampoTRel("_Pcompra", "Pcompra",
                    ewCampoTRel.Visible.Si,
                    ewCampoTRel.Updatable.Si,
                    ewCampoTRel.Editable.Si,
                    "Tarifa",
                    gridColumnsTypes.Número,
                    mascaraPrecio
                    );

                // wn_cAlbDtos sets how many discount columns are visible. Visibility starts as
                // shown, flips to hidden right after the discount whose position equals the
                // setting, and never flips back. With 3, Dto1 to Dto3 stay visible and Dto4 to
                // Dto6 are hidden; with 0 all six are hidden. With 6 or more, or a negative value,
                // all six show. Hidden discounts are still updatable and editable.
                var visiblePreciosCompra = ewCampoTRel.Visible.Si;
                if (wn_calbdtos == 0)
                {
                    visiblePreciosCompra = ewCampoTRel.Visible.No;
                }
                // Every discount column uses the global percentage mask wc_tpc.
                _AddCampoTRel("_Dto1", "Dto1",
                    visiblePreciosCompra,
                    ewCampoTRel.Updatable.Si,
                    ewCampoTRel.Editable.Si,
                    "% Dto1 ",
                    gridColumnsTypes.Número,
                    new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_tpc).ToString())
                    );
                if (wn_calbdtos == 1)
                {
                    visiblePreciosCompra = ewCampoTRel.Visible.No;
                }
                _AddCampoTRel("_Dto2", "Dto2",
                    visiblePreciosCompra,
                    ewCampoTRel.Updatable.Si,
                    ewCampoTRel.Editable.Si,
                    "% Dto2 ",
                    gridColumnsTypes.Número,
                    new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_tpc).ToString())
                    );
                if (wn_calbdtos == 2)
                {
                    visiblePreciosCompra = ewCampoTRel.Visible.No;
                }
                _AddCampoTRel("_Dto3", "Dto4",
                    visiblePreciosCompra,
                    ewCampoTRel.Updatable.Si,
                    ewCampoTRel.Editable.Si,
                    "% Dto3 ",
                    gridColumnsTypes.Número,
                    new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_tpc).ToString())
                    );
                if (wn_calbdtos == 3)
                {
                    visiblePreciosCompra = ewCampoTRel.Visible.No;
                }
                _AddCampoTRel("_Dto4", "Dto5",
                    visiblePreciosCompra,
                    ewCampoTRel.Updatable.Si,
                    ewCampoTRel.Editable.Si,
                    "% Dto4 ",
                    gridColumnsTypes.Número,
                    new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_tpc).ToString())
                    );
                if (wn_calbdtos == 4)
                {
                    visiblePreciosCompra = ewCampoTRel.Visible.No;
                }
                _AddCampoTRel("_Dto5", "Dto6",
                    visiblePreciosCompra,
                    ewCampoTRel.Updatable.Si,
                    ewCampoTRel.Editable.Si,
                    "% Dto5 ",
                    gridColumnsTypes.Número,
                    new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_tpc).ToString())
                    );
                if (wn_calbdtos == 5)
                {
                    visiblePreciosCompra = ewCampoTRel.Visible.No;
                }
                _AddCampoTRel("_Dto6", "Dto7",
                    visiblePreciosCompra,
                    ewCampoTRel.Updatable.Si,
                    ewCampoTRel.Editable.Si,
                    "% Dto6 ",
                    gridColumnsTypes.Número,
                    new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_tpc).ToString())
                    );

                // Expenses use the same price mask as the tariff.
                _AddCampoTRel("_Gastos", "Gasto",
                    ewCampoTRel.Visible.Si,
                    ewCampoTRel.Updatable.Si,
                    ewCampoTRel.Editable.Si,
                    "Gastos",
                    gridColumnsTypes.Número,
                    mascaraPrecio
                    );
                // Cambiar and Notas are saved with the row but are neither shown nor editable.
                _AddCampoTRel("_Cambiar", "Cambiar",
                    ewCampoTRel.Visible.No,
                    ewCampoTRel.Updatable.Si,
                    ewCampoTRel.Editable.No);
                _AddCampoTRel("_Notas", "Notas",
                    ewCampoTRel.Visible.No,
                    ewCampoTRel.Updatable.Si,
                    ewCampoTRel.Editable.No);

                // Cost is shown but read-only, formatted with the price mask.
                _AddCampoTRel("_SubTotalCoste", "coste",
                    ewCampoTRel.Visible.Si,
                    ewCampoTRel.Updatable.Si,
                    ewCampoTRel.Editable.No,
                    "Coste",
                    gridColumnsTypes.Número,
                    mascaraPrecio);
                // The exchange rate uses a fixed mask with six decimals. The base-cost header
                // appends the symbol of the currency in global wc_moneda and uses the global
                // currency's sale price mask. With purchase currencies on, both columns show and
                // the rate is editable. Otherwise both are hidden and read-only but still written
                // back.
                if (TrabajaConDivisaEnCompras)
                {
                    _AddCampoTRel("_Cambio", "cambio",
                        ewCampoTRel.Visible.Si,
                        ewCampoTRel.Updatable.Si,
                        ewCampoTRel.Editable.Si,
                        "Cambio",
                        gridColumnsTypes.Número,
                        new ewMascara("9,999.999999"));

                    _AddCampoTRel("_CosteEuro", "c_base",
                        ewCampoTRel.Visible.Si,
                        ewCampoTRel.Updatable.Si,
                        ewCampoTRel.Editable.No,
                        "Coste (" + Divisa._ObtenerSimboloDivisa(Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"))) + ")",
                        gridColumnsTypes.Número,
                        EW_GLOBAL._Moneda._MascaraPrecioVenta);                    
                }
                else
                {
                    _AddCampoTRel("_Cambio", "cambio",
                        ewCampoTRel.Visible.No,
                        ewCampoTRel.Updatable.Si,
                        ewCampoTRel.Editable.No,
                        "Cambio",
                        gridColumnsTypes.Número,
                        new ewMascara("9,999.999999"));

                    _AddCampoTRel("_CosteEuro", "c_base",
                        ewCampoTRel.Visible.No,
                        ewCampoTRel.Updatable.Si,
                        ewCampoTRel.Editable.No,
                        "Coste (" + Divisa._ObtenerSimboloDivisa(Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"))) + ")",
                        gridColumnsTypes.Número,
                        EW_GLOBAL._Moneda._MascaraPrecioVenta);
                }
                // Last date is visible and editable as a date column.
                _AddCampoTRel("_Fecha_Ult", "Fecha_Ult",
                    ewCampoTRel.Visible.Si,
                    ewCampoTRel.Updatable.Si,
                    ewCampoTRel.Editable.Si,
                    "Última fecha",
                    gridColumnsTypes.Fecha);
                // AlbEjer, AlbNum and Empresa are saved with the row but are neither shown nor
                // editable.
                _AddCampoTRel("_AlbEjer", "AlbEjer",
                    ewCampoTRel.Visible.No,
                    ewCampoTRel.Updatable.Si,
                    ewCampoTRel.Editable.No);
                _AddCampoTRel("_AlbNum", "AlbNum",
                    ewCampoTRel.Visible.No,
                    ewCampoTRel.Updatable.Si,
                    ewCampoTRel.Editable.No);
                _AddCampoTRel("_Empresa", "Empresa",
                    ewCampoTRel.Visible.No,
                    ewCampoTRel.Updatable.Si,
                    ewCampoTRel.Editable.No);

                // These four columns are added only when SQLExisteCampo finds them in Gestion's
                // Referpro table, so the field list follows the table actually present. Each one
                // is hidden and read-only but written back.
                if (_referenciasProveedorDA.SQLExisteCampo(_DataBase, _Tabla, "Com_estado"))
                {
                    _AddCampoTRel("_Com_estado", "Com_estado",
                        ewCampoTRel.Visible.No,
                        ewCampoTRel.Updatable.Si,
                        ewCampoTRel.Editable.No);
                }

                if (_referenciasProveedorDA.SQLExisteCampo(_DataBase, _Tabla, "Com_fecha"))
                {
                    _AddCampoTRel("_Com_fecha", "Com_fecha",
                        ewCampoTRel.Visible.No,
                        ewCampoTRel.Updatable.Si,
                        ewCampoTRel.Editable.No);
                }

                if (_referenciasProveedorDA.SQLExisteCampo(_DataBase, _Tabla, "Com_ini"))
                {
                    _AddCampoTRel("_Com_ini", "Com_ini",
                        ewCampoTRel.Visible.No,
                        ewCampoTRel.Updatable.Si,
                        ewCampoTRel.Editable.No);
                }

                if (_referenciasProveedorDA.SQLExisteCampo(_DataBase, _Tabla, "Sucursal"))
                {
                    _AddCampoTRel("_Sucursal", "Sucursal",
                        ewCampoTRel.Visible.No,
                        ewCampoTRel.Updatable.Si,
                        ewCampoTRel.Editable.No);
                }
            }

            /// <summary>
            /// Runs before the size browser opens. For each size item of the article it appends
            /// CODIGO = 'value', joining terms with OR and doubling single quotes inside values.
            /// Sizes S and M'L give CODIGO = 'S' OR CODIGO = 'M''L' with a trailing space, and a
            /// null size becomes an empty code.
            /// </summary>
            [ExcludeFromCodeCoverage]
            private void BtBrowserColTalla__Click_Before(object sender, ref bool tlOk)
            {
                string sCondicion = "";
                // A null sender leaves both tlOk and the browser untouched.
                if (sender != null)
                {
                    // The condition is set on the browser only when at least one size exists.
                    if (_Articulo._ArticuloTallas._Items.Count > 0)
                    {
                        foreach (ArticuloTallas.ArticuloTalla item in _Articulo._ArticuloTallas._Items)
                        {
                            if (!string.IsNullOrEmpty(sCondicion))
                            {
                                sCondicion += " OR ";
                            }
                            sCondicion += "CODIGO = '" + Convert.ToString(item._Talla ?? "").Replace("'", "''") + "' ";
                        }
                        ((btBrowser)sender)._Condicion = sCondicion;
                    }
                    else
                    {
                        // Setting the by-ref tlOk to false reports back that the click should not
                        // go on, and the message tells the user why.
                        tlOk = false;
                        this._ShowError("El artículo no tiene tallas asignadas");
                    }
                }
            }
            #endregion Private
        }
        #endregion
        #endregion
    }
#endregion    
}
