/*
 * Builds the editable grid for an article's special offers and defines the offer row, its key and
 * the key of the related cost-breakdown grid. When the grid is built, its columns are set against
 * the Gestion.Ofertas table. Visibility, editability, headers and numeric masks come from global
 * settings and from the owning article. Size and colour browsers are limited to the article's own
 * sizes and colours, and their setters check the same lists. Each offer setter sends lookup fields
 * through the parent grid's validation, and on a real change it calls the parent's _Exportar_Null.
 */
using brinoria.botones;
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using log4net;
using Microsoft.VisualBasic.PowerPacks;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.articulo
{
    public partial class Articulo : brinoria.ewbase.ewMante, IArticulo
    {

        #region Clase Ofertas
        public partial class Ofertas : ewManteTRel<Ofertas.Oferta, Ofertas.Clave>
        {
            /// <summary>
            /// Sets the target table and adds the grid columns in the order shown. Some columns are
            /// built only for some configurations: the currency column has two forms depending on
            /// whether an owning article is attached, and the trailing Com_* and Sucursal columns
            /// are added only when the database has them. The wl_torbetro setting hides the tariff,
            /// size and colour columns and, through lEditable, locks them together with price,
            /// gift, gift article, discount and quantity range.
            /// </summary>
            private void CrearEstructura()
            {
                // Obtengo la primera letra de la descripción de unidades y cajas; ya que se mostrara
                // la cabecera como 'Desde U' ó 'Hasta C'
                string lcCabeceraUnidades = (!string.IsNullOrWhiteSpace(_cDesUnidades) ? _cDesUnidades.Substring(0, 1).ToUpper() : "U");
                // With _cDesUnidades "unidades" and _cDesCajas "" the two letters are "U" and "C",
                // giving headers such as "Regalo U/C" and "Desde U.".
                string lcCabeceraCajas = (!string.IsNullOrWhiteSpace(_cDesCajas) ? _cDesCajas.Substring(0, 1).ToUpper() : "C");

                // An empty condition places no extra filter on the table beyond the grid's key.
                _DataBase = "Gestion";
                _Tabla = "Ofertas";
                _Condicion = "";

                //Artículo
                _AddCampoTRel("_Articulo", "Articulo",
                ewCampoTRel.Visible.No,
                ewCampoTRel.Updatable.Si,
                ewCampoTRel.Editable.No,
                "Artículo",
                gridColumnsTypes.Texto,
                null,
                0,
                null);

                //Tarifa
                ewCampoTRel.Editable lEditable = Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_torbetro")) ? ewCampoTRel.Editable.No : ewCampoTRel.Editable.Si;                
                // Hidden line-number column that maps to the Linea field; it is written to the
                // database but cannot be edited.
                _AddCampoTRel("_Linia", "Linea",
                ewCampoTRel.Visible.No,
                ewCampoTRel.Updatable.Si,
                ewCampoTRel.Editable.No,
                "",
                gridColumnsTypes.Texto,
                null,
                0,
                null);

                // Evaluated independently of lEditable, so with wl_torbetro on, the tariff, size
                // and colour columns end up both hidden and read-only.
                ewCampoTRel.Visible lVisible = Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_torbetro")) ? ewCampoTRel.Visible.No : ewCampoTRel.Visible.Si;
                var loCampoTRelTarifa = _AddCampoTRel("_Tarifa", "Tarifa",
                lVisible,
                ewCampoTRel.Updatable.Si,
                lEditable,
                "Tarifa",
                gridColumnsTypes.Texto,
                null,
                0,
                null);

                // Typed tariff codes are looked up by Codigo in Gestion.Tarifas, and the message
                // below is shown when no match is found.
                loCampoTRelTarifa._PermiteDuplicados = true;
                loCampoTRelTarifa._Validar_Dato_BaseDatos = "Gestion";
                loCampoTRelTarifa._Validar_Dato_Tabla = "Tarifas";
                loCampoTRelTarifa._Validar_Dato_Clave = "Codigo";
                loCampoTRelTarifa._Validar_Dato_Campos = "Nombre";
                loCampoTRelTarifa._Validar_Asignar_Cargando = true;
                loCampoTRelTarifa._Error_Validar_Dato = "El código de tarifa no existe.";
                loCampoTRelTarifa._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.ColumnHeader;
                // The browse button opens the tariff list, and the maintenance button opens tariff
                // maintenance for this column.
                loCampoTRelTarifa._Browser = new btBrowTarifa();
                loCampoTRelTarifa._Mante = new btManteTarifas();

                _AddCampoTRel("_Fecha_ini", "Fecha_In",
                ewCampoTRel.Visible.Si,
                ewCampoTRel.Updatable.Si,
                ewCampoTRel.Editable.Si,
                "Fecha inicial",
                gridColumnsTypes.Fecha,
                null,
                6,
                null);

                // Fecha_fin
                _AddCampoTRel("_Fecha_fin", "Fecha_Fin",
                ewCampoTRel.Visible.Si,
                ewCampoTRel.Updatable.Si,
                ewCampoTRel.Editable.Si,
                "Fecha final",
                gridColumnsTypes.Fecha,
                null,
                6,
                null);

                // Talla
                var colTalla = _AddCampoTRel("_Talla", "Talla",
                lVisible,
                ewCampoTRel.Updatable.Si,
                lEditable,
                "Talla",
                gridColumnsTypes.Texto,
                null,
                0,
                null);

                // Size codes are checked against Comunes.Tallas. The browser created below is
                // additionally narrowed to the article's own sizes by its before-click handler.
                colTalla._PermiteDuplicados = true;

                // Browser Talla
                colTalla._Validar_Dato_BaseDatos = "Comunes";
                colTalla._Validar_Dato_Tabla = "Tallas";
                colTalla._Validar_Dato_Clave = "Codigo";
                colTalla._Validar_Dato_Campos = "Nombre";
                colTalla._Validar_Asignar_Cargando = true;
                colTalla._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.ColumnHeader;
                colTalla._Error_Validar_Dato = "El código de talla relacionado en el artículo no existe en el mantenimiento de tallas";

                btBrowTalla loBrowTalla = new btBrowTalla();

                // Before the list opens, this handler narrows it to the owning article's sizes or
                // cancels the browse.
                loBrowTalla._Click_Before_Extended += btBrowserColTalla__Click_Before;

                colTalla._Browser = loBrowTalla;
                colTalla._Mante = new btManteTallas();

                var colColor = _AddCampoTRel("_Color", "Color",
                lVisible,
                ewCampoTRel.Updatable.Si,
                lEditable,
                "Color",
                gridColumnsTypes.Texto,
                null,
                0,
                null);

                // Same setup as the size column, but against Comunes.Colores and the owning
                // article's colours.
                colColor._PermiteDuplicados = true;

                // Browser Color
                colColor._Validar_Dato_BaseDatos = "Comunes";
                colColor._Validar_Dato_Tabla = "Colores";
                colColor._Validar_Dato_Clave = "Codigo";
                colColor._Validar_Dato_Campos = "Nombre";
                colColor._Validar_Asignar_Cargando = true;
                colColor._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.ColumnHeader;
                colColor._Error_Validar_Dato = "El código de color relacionado en el artículo no existe en el mantenimiento de colores";

                btBrowColor loBrowColor = new btBrowColor();

                loBrowColor._Click_Before_Extended += btBrowserColColor__Click_Before;

                colColor._Browser = loBrowColor;
                colColor._Mante = new btManteColores();

                // PVP
                ewMascara loMasPrecio = new ewMascara();
                ewMascara loMasImporte = new ewMascara();

                // With an owning article, the price and amount masks follow that article's
                // currency, and the currency column is a combo filled with the currency list.
                // Without one, the widest masks are used so that any currency fits.
                if (_Articulo != null)
                {
                    loMasPrecio = _Articulo._DivisaMascaraPrecio;
                    loMasImporte = _Articulo._DivisaMascaraImporte;
                    FUNCTIONS.ConfigurarColumnaTRelDivisa(_AddCampoTRel("_Moneda", "Moneda",
                                 DataGridViewAutoSizeColumnMode.DisplayedCells,
                                 true,
                                 true,
                                 true,
                                  functions.Translate._This._Get(tcId: @"divisa"),
                                 gridColumnsTypes.Combo,
                                 null,
                                 Divisa._ListaDivisas()), this);
                }
                else
                {
                    // Outputs the widest price and amount masks from Divisa and adds the
                    // standalone currency column.
                    Divisa._obtenerMascarasMaximas(out loMasPrecio, out loMasImporte);
                    _AddCampoTRelMoneda("_Moneda", "moneda",
                    DataGridViewAutoSizeColumnMode.DisplayedCells,
                    true,
                    true,
                    true,
                    functions.Translate._This._Get(tcId: @"divisa"));
                }

                // Price column formatted with whichever price mask was chosen above.
                _AddCampoTRel("_Pvp", "pvp",
                ewCampoTRel.Visible.Si,
                ewCampoTRel.Updatable.Si,
                lEditable,
                "Precio",
                gridColumnsTypes.Número,
                loMasPrecio,
                0,
                null);

                // Quantity of units given as a gift; the header combines the unit and box
                // initials, e.g. "Regalo U/C".
                _AddCampoTRel("_Regalo", "Regalo",
                ewCampoTRel.Visible.Si,
                ewCampoTRel.Updatable.Si,
                lEditable,
                "Regalo " + lcCabeceraUnidades + "/" + lcCabeceraCajas,
                gridColumnsTypes.Número,
                new ewMascara("9,999,999"),
                0,
                null);

                // Gift article code, validated against Gestion.Articulo. The name found is
                // assigned to the _Nombre grid field.
                var CampoArticulo = _AddCampoTRel("_Articulore", "Articulore",
                ewCampoTRel.Visible.Si,
                ewCampoTRel.Updatable.Si,
                lEditable,
                "Artículo de regalo",
                gridColumnsTypes.Texto,
                null,
                0,
                null);

                CampoArticulo._PermiteDuplicados = true;

                // Browser Artículo
                CampoArticulo._Validar_Dato_BaseDatos = "Gestion";
                CampoArticulo._Validar_Dato_Tabla = "Articulo";
                CampoArticulo._Validar_Dato_Clave = "Codigo";
                CampoArticulo._Validar_Dato_Campos = "Nombre";
                CampoArticulo._Validar_Asignar_Cargando = true;
                CampoArticulo._Validar_Dato_CampoTRel_Asignar = "_Nombre"; ;
                CampoArticulo._Error_Validar_Dato = "El código de artículo no existe en el mantenimiento de artículos";

                // Generic browser over GESTION.ARTICULO showing code and name, with name as the
                // default search field; selecting a row fills the gift article code.
                var loStdBrowserArt = new btBrowser();
                loStdBrowserArt._Campos = "Codigo,Nombre";
                loStdBrowserArt._Campo_Predet = "Nombre";
                loStdBrowserArt._Clave = "Codigo";
                loStdBrowserArt._DataBase = "GESTION";
                loStdBrowserArt._Tabla = "ARTICULO";
                loStdBrowserArt._Titulo = "Listado de artículos";
                loStdBrowserArt._Titulos_Campos = "Código, Nombre";
                loStdBrowserArt.NombreMantenimiento = "ARTICULO";
                CampoArticulo._Browser = loStdBrowserArt;

                // Discount percentage, masked with the global percentage mask wc_tpc.
                _AddCampoTRel("_Descuento", "Descuento",
                ewCampoTRel.Visible.Si,
                ewCampoTRel.Updatable.Si,
                lEditable,
                "% Dto.",
                gridColumnsTypes.Número,
                new ewMascara("" + EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_tpc).ToString()),
                0,
                null);

                // Lower and upper quantity bounds for the offer, both using the global units mask;
                // the header uses the unit initial, e.g. "Desde U.".
                _AddCampoTRel("_Desde", "Desde",
                ewCampoTRel.Visible.Si,
                ewCampoTRel.Updatable.Si,
                lEditable,
                "Desde " + lcCabeceraUnidades + ".",
                gridColumnsTypes.Número,
                new ewMascara("" + EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_unidades).ToString()),
                0,
                null);

                _AddCampoTRel("_Hasta", "Hasta",
                ewCampoTRel.Visible.Si,
                ewCampoTRel.Updatable.Si,
                lEditable,
                "Hasta " + lcCabeceraUnidades + ".",
                gridColumnsTypes.Número,
                new ewMascara("" + EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_unidades).ToString()),
                0,
                null);

                // When both wl_torbetro and wl_cajas are set, the box column header reads "Nº Agrup.";
                // otherwise it uses the configured box description, "Cajas" by default.
                string lcDescCajas = (Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_torbetro")) && Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_cajas"))) ?
                    "Nº Agrup." : Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_descajas", "Cajas")).Trim();
                // The box column is shown only when boxes are enabled and wl_torbetro is off. It stays
                // editable either way.
                _AddCampoTRel("_Cajas", "Cajas",
                Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_cajas")) && !Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_torbetro")) ? ewCampoTRel.Visible.Si : ewCampoTRel.Visible.No,
                ewCampoTRel.Updatable.Si,
                ewCampoTRel.Editable.Si,
                lcDescCajas,
                gridColumnsTypes.Lógico,
                null,
                0,
                null);

                // The remaining columns are hidden and read-only, but they are still persisted so
                // that their values survive a save.
                _AddCampoTRel("_Cliente", "Cliente",
                ewCampoTRel.Visible.No,
                ewCampoTRel.Updatable.Si,
                ewCampoTRel.Editable.No,
                "",
                gridColumnsTypes.Texto,
                null,
                0,
                null);

                _AddCampoTRel("_Tallare", "Tallare",
                ewCampoTRel.Visible.No,
                ewCampoTRel.Updatable.Si,
                ewCampoTRel.Editable.No,
                "",
                gridColumnsTypes.Texto,
                null,
                0,
                null);

                _AddCampoTRel("_Colore", "Colore",
                ewCampoTRel.Visible.No,
                ewCampoTRel.Updatable.Si,
                ewCampoTRel.Editable.No,
                "",
                gridColumnsTypes.Texto,
                null,
                0,
                null);

                _AddCampoTRel("_Hora_ini", "Hora_ini",
                ewCampoTRel.Visible.No,
                ewCampoTRel.Updatable.Si,
                ewCampoTRel.Editable.No,
                "",
                gridColumnsTypes.Texto,
                null,
                0,
                null);

                _AddCampoTRel("_Hora_fin", "Hora_fin",
                ewCampoTRel.Visible.No,
                ewCampoTRel.Updatable.Si,
                ewCampoTRel.Editable.No,
                "",
                gridColumnsTypes.Texto,
                null,
                0,
                null);

                // Unlike its neighbours, this hidden column gets the unit description as its
                // header instead of an empty string.
                _AddCampoTRel("_Unidades", "Unidades",
                ewCampoTRel.Visible.No,
                ewCampoTRel.Updatable.Si,
                ewCampoTRel.Editable.No,
                _cDesUnidades,
                gridColumnsTypes.Texto,
                null,
                0,
                null);

                // Comprobamos los campos nuevos aquí por si se esta actualizando una BBDD antigua.
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Com_estado"))
                    _AddCampoTRel("_Com_estado", "Com_estado",
                    ewCampoTRel.Visible.No,
                    ewCampoTRel.Updatable.Si,
                    ewCampoTRel.Editable.No,
                    "",
                    gridColumnsTypes.Texto,
                    null,
                    0,
                    null);

                // Each of these optional columns is added only when the Ofertas table actually
                // contains the field, so the grid also works against databases that lack them.
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Com_fecha"))
                    _AddCampoTRel("_Com_fecha", "Com_fecha",
                    ewCampoTRel.Visible.No,
                    ewCampoTRel.Updatable.Si,
                    ewCampoTRel.Editable.No,
                    "",
                    gridColumnsTypes.Texto,
                    null,
                    0,
                    null);

                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Com_ini"))
                    _AddCampoTRel("_Com_ini", "Com_ini",
                    ewCampoTRel.Visible.No,
                    ewCampoTRel.Updatable.Si,
                    ewCampoTRel.Editable.No,
                    "",
                    gridColumnsTypes.Texto,
                    null,
                    0,
                    null);

                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Sucursal"))
                    _AddCampoTRel("_Sucursal", "Sucursal",
                    ewCampoTRel.Visible.No,
                    ewCampoTRel.Updatable.Si,
                    ewCampoTRel.Editable.No,
                    "",
                    gridColumnsTypes.Texto,
                    null,
                    0,
                    null);
            }
            /// <summary>
            /// Handler run before the size browser opens. It builds an OR filter over the article's
            /// size codes so the list shows only those sizes; when there is no article or it has no
            /// sizes, it sets tlOk to false and shows an error instead.
            /// </summary>
            private void btBrowserColTalla__Click_Before(object sender, ref bool tlOk)
            {
                string lcCondicion = "";
                if (sender != null)
                {
                    // Uses the _Articulo of this grid, while _ValidaTalla works from
                    // _ewMantePrincipal.
                    if (_Articulo != null && _Articulo._ArticuloTallas._Items.Count > 0)
                    {
                        foreach (var loItemArt in _Articulo._ArticuloTallas._Items)
                        {
                            if (!string.IsNullOrEmpty(lcCondicion))
                                lcCondicion += " OR "; // -- se añadirá el OR sólo a partir de la segunda condición.

                            // Single quotes are doubled so codes containing them stay inside the
                            // SQL literal. Sizes "M" and "L'X" give "CODIGO = 'M'  OR CODIGO =
                            // 'L''X' ". A null size becomes CODIGO = ''.
                            lcCondicion += string.Format("CODIGO = '{0}' ", (loItemArt._Talla ?? "").Replace("'", "''"));
                        }
                        (sender as btBrowser)._Condicion = lcCondicion;
                    }
                    else
                    {
                        // Setting tlOk to false reports to the browser's caller that the click
                        // should not proceed.
                        tlOk = false;
                        _ShowError("El artículo no tiene tallas asignadas");
                    }
                }
            }
            /// <summary>
            /// Colour counterpart of the size handler: it filters the colour browser to the
            /// article's colour codes, quoting them the same way, or rejects the click when the
            /// article has none.
            /// </summary>
            private void btBrowserColColor__Click_Before(object sender, ref bool tlOk)
            {
                string lcCondicion = "";
                if (sender != null)
                {
                    if (_Articulo != null && _Articulo._ArticuloColores._Items.Count > 0)
                    {
                        foreach (var loItemCol in _Articulo._ArticuloColores._Items)
                        {
                            if (!string.IsNullOrEmpty(lcCondicion))
                                lcCondicion += " OR "; // -- se añadirá el OR sólo a partir de la segunda condición.

                            lcCondicion += string.Format("CODIGO = '{0}' ", (loItemCol._Color ?? "").Replace("'", "''"));
                        }
                        (sender as btBrowser)._Condicion = lcCondicion;
                    }
                    else
                    {
                        tlOk = false;
                        _ShowError("El artículo no tiene colores asignados");
                    }
                }
            }
            /// <summary>
            /// Shows a message through the grid only when the grid is a Mantegrid; otherwise the
            /// message is dropped silently.
            /// </summary>
            private void _ShowError(string tcMessage)
            {
                Mantegrid loGrid = (_Grid as Mantegrid);
                if (loGrid != null)
                {
                    try
                    {
                        loGrid._Show_Error_Message(tcMessage);
                    }
                    catch (Exception ex)
                    {
                        // If showing the message throws, a second attempt shows the exception text
                        // instead.
                        loGrid._Show_Error_Message(ex.Message);
                    }
                }
            }
            /// <summary>
            /// Returns true for blank codes, and also when the main maintenance is not an Articulo
            /// or the article does not use sizes and colours. Only in the remaining case does the
            /// trimmed code have to match one of the article's colours exactly. For example, " ROJ
            /// " passes only if the article lists "ROJ".
            /// </summary>
            private bool _ValidaColor(string tcColor)
            {
                bool loValido = true;
                if (!string.IsNullOrEmpty(tcColor.Trim()))
                {
                    if (_ewMantePrincipal is Articulo)
                    {
                        Articulo loArticulo = (Articulo)_ewMantePrincipal;
                        // The comparison is a plain string equality, so it is case-sensitive and
                        // the stored colour codes are not trimmed.
                        if (loArticulo._Con_TallasyColores)
                            return loArticulo._ArticuloColores._Items.Where(loArticuloColores => loArticuloColores._Color == tcColor.Trim()).Count() > 0;
                    }
                }

                return loValido;
            }
            /// <summary>
            /// Mirror of _ValidaColor for sizes: blank codes and articles without sizes and colours
            /// pass, otherwise the trimmed code must equal one of the article's size codes.
            /// </summary>
            private bool _ValidaTalla(string tcTalla)
            {
                bool loValido = true;
                if (!string.IsNullOrEmpty(tcTalla.Trim()))
                {
                    if (_ewMantePrincipal is Articulo)
                    {
                        Articulo loArticulo = (Articulo)_ewMantePrincipal;
                        if (loArticulo._Con_TallasyColores)
                            return loArticulo._ArticuloTallas._Items.Where(loArticuloTallas => loArticuloTallas._Talla == tcTalla.Trim()).Count() > 0;
                    }
                }

                return loValido;
            }
            #region Clave
            /// <summary>
            /// Key of the offer grid: the article code filters which rows are loaded, and Linia
            /// numbers the lines within that article.
            /// </summary>
            public class Clave : IClaves
            {
                public ClaveTRel _Articulo { get; set; }
                public ClaveTRel _Linia { get; set; }

                /// <summary>
                /// _Articulo starts as an empty code filter; _Linia is the line counter and starts
                /// at 0. It is marked as neither a key nor a filter, so it does not restrict
                /// loading.
                /// </summary>
                public Clave()
                {
                    _Articulo = new ClaveTRel();
                    _Articulo._EsFiltro = true;
                    _Linia = new ClaveTRel();
                    _Linia._EsCampoLinea = true;
                    _Linia._EsFiltro = false;
                    _Linia._EsClave = false;
                    _Articulo._Valor = "";
                    _Linia._Valor = 0;
                }
            }
            #endregion
            #region Clase Oferta
            /// <summary>
            /// One offer line, bound to the grid through the property names registered as columns.
            /// Most setters act only on a real change. Lookup fields are sent through the parent's
            /// CamposTRel_Validar_Valor first, and a true result from it keeps the old value.
            /// </summary>
            public class Oferta : ILinTRel
            {
                /// <summary>
                /// String fields start empty rather than null, and both date fields start as
                /// today's date.
                /// </summary>
                private string _cArticulo = "";
                private string _cTarifa = "";
                private DateTime _dFecha_ini = System.DateTime.Today;
                private DateTime _dFecha_fin = System.DateTime.Today;
                private decimal _nPvp;
                private decimal _dDesde;
                private decimal _dHasta;
                private int _nRegalo;
                private string _cArticulore = "";
                private decimal _nDescuento;
                private int _nLinia;
                private string _cMoneda = "";
                private bool _lCajas;
                private string _cCliente = "";
                private string _cTalla = "";
                private string _cColor = "";
                private string _cTallare = "";
                private string _cColore = "";
                private string _cHora_ini = "";
                private string _cHora_fin = "";
                private string _cObra = "";
                private bool _lUnidades;
                private int _nCom_estado;
                private DateTime _dCom_fecha = System.DateTime.Today;
                /// <summary>
                /// No initialiser, so this date starts as DateTime.MinValue.
                /// </summary>
                private DateTime _dCom_ini;
                private string _cSucursal = "";

                /// <summary>
                /// Owning grid, set through _Parent. The setters use it for validation, for the
                /// loading flag and for the _Exportar_Null call.
                /// </summary>
                private Articulo.Ofertas loParent;
                #region Propiedades
                /// <summary>
                /// The validation runs on every change of value, including while the grid is
                /// loading, because _bIsLoading is not checked here.
                /// </summary>
                public string _Articulo
                {
                    get { return _cArticulo; }
                    set
                    {
                        if (_cArticulo != value)
                        {
                            if (loParent != null)
                            {
                                // A true result from the parent's validation means the new code is
                                // discarded and the current one is kept.
                                if (loParent.CamposTRel_Validar_Valor("_Articulo", value, this))
                                {
                                    value = _cArticulo;
                                }
                            }
                            _cArticulo = value;
                            loParent._Exportar_Null();
                        }
                    }
                }
                /// <summary>
                /// The tariff is validated only outside loading, so values read from the database
                /// are stored without a lookup. The change test runs after validation, so a
                /// rejected value leaves the field unchanged.
                /// </summary>
                public string _Tarifa
                {
                    get { return _cTarifa; }
                    set
                    {
                        if (loParent != null && !loParent._bIsLoading)
                        {
                            if (loParent.CamposTRel_Validar_Valor("_Tarifa", value, this))
                            {
                                value = _cTarifa;
                            }
                        }
                        if (_cTarifa != value)
                        {
                            _cTarifa = value;
                            loParent._Exportar_Null();
                        }

                    }
                }
                public DateTime _Fecha_ini
                {
                    get { return _dFecha_ini; }
                    set
                    {
                        if (_dFecha_ini != value)
                        {
                            _dFecha_ini = value;
                            loParent._Exportar_Null();
                        }
                    }
                }
                public DateTime _Fecha_fin
                {
                    get { return _dFecha_fin; }
                    set
                    {
                        if (_dFecha_fin != value)
                        {
                            _dFecha_fin = value;
                            loParent._Exportar_Null();
                        }
                    }
                }
                public decimal _Pvp
                {
                    get { return _nPvp; }
                    set
                    {
                        if (_nPvp != value)
                        {
                            _nPvp = value;
                            loParent._Exportar_Null();
                        }
                    }
                }
                public decimal _Desde
                {
                    get { return _dDesde; }
                    set
                    {
                        if (_dDesde != value)
                        {
                            _dDesde = value;
                            loParent._Exportar_Null();
                        }
                    }
                }
                public decimal _Hasta
                {
                    get { return _dHasta; }
                    set
                    {
                        if (_dHasta != value)
                        {
                            _dHasta = value;
                            loParent._Exportar_Null();
                        }
                    }
                }
                public int _Regalo
                {
                    get { return _nRegalo; }
                    set
                    {
                        if (_nRegalo != value)
                        {
                            _nRegalo = value;
                            loParent._Exportar_Null();
                        }
                    }
                }
                /// <summary>
                /// Gift article code, following the same pattern as _Tarifa: it is validated
                /// outside loading, and a rejected code falls back to the current one.
                /// </summary>
                public string _Articulore
                {
                    get { return _cArticulore; }
                    set
                    {
                        if (loParent != null && !loParent._bIsLoading)
                        {
                            if (loParent.CamposTRel_Validar_Valor("_Articulore", value, this))
                            {
                                value = _cArticulore;
                            }
                        }

                        if (_cArticulore != value)
                        {
                            _cArticulore = value;
                            loParent._Exportar_Null();
                        }
                    }
                }
                public decimal _Descuento
                {
                    get { return _nDescuento; }
                    set
                    {
                        if (_nDescuento != value)
                        {
                            _nDescuento = value;
                            loParent._Exportar_Null();
                        }
                    }
                }
                /// <summary>
                /// Line number assigned without validation or notification; _Com_estado,
                /// _Com_fecha, _Com_ini and _Sucursal below behave the same way.
                /// </summary>
                public int _Linia
                {
                    get { return _nLinia; }
                    set { _nLinia = value; }
                }
                /// <summary>
                /// Currency setter. A null value keeps the current currency. A changed value is
                /// validated first, and after that three cases apply: with a tariff set outside
                /// loading, the change is refused with a message; without a tariff outside loading,
                /// the value is stored and the parent is notified; and during loading or with no
                /// parent, the value is stored directly.
                /// </summary>
                public string _Moneda
                {
                    get { return _cMoneda; }
                    set
                    {
                        if (value == null)
                        {
                            value = _cMoneda;
                        }

                        // This first validation runs whenever a parent exists, even during
                        // loading, and a rejection restores the current currency before the
                        // branches below.
                        if (value != _cMoneda && loParent != null && loParent.CamposTRel_Validar_Valor("_Moneda", value, this))
                        {
                            value = _cMoneda;
                        }

                        if (value != _cMoneda)
                        {
                            // The currency is locked while the offer has a tariff. The message is
                            // shown and _cMoneda is left as it was.
                            if (loParent != null && !loParent._bIsLoading && !string.IsNullOrWhiteSpace(_Tarifa))
                            {
                                // No se permitirá modificar la divisa del campo si el _Tarifa esta indicado.
                                string lcMensaje = string.Format("No se puede cambiar la divisa ya que la divisa está relacionada con la tarifa de venta asociada a la oferta.{0}" +
                                    "Si desea modificar la tarifa asociada a la oferta lo deberá hacer desde el mantenimiento de ofertas (Menú Ventas > Archivos > Artículos > Ofertas).{1}", Environment.NewLine, Environment.NewLine);
                                Mantegrid loGrid = (loParent._Grid as Mantegrid);
                                loGrid._Show_Error_Message(lcMensaje);
                            }
                            else if (loParent != null && !loParent._bIsLoading)
                            {
                                if (loParent.CamposTRel_Validar_Valor("_Moneda", value, this))
                                {
                                    value = _cMoneda;
                                }
                                // Here _Exportar_Null is called before the new currency is stored,
                                // unlike the other setters, which store first.
                                loParent._Exportar_Null();
                                _cMoneda = value;
                            }
                            else
                            {
                                // Path taken during loading and from the constructor, where no
                                // parent is attached yet.
                                _cMoneda = value;
                            }
                        }
                    }
                }
                public bool _Cajas
                {
                    get { return _lCajas; }
                    set
                    {
                        if (_lCajas != value)
                        {
                            _lCajas = value;
                            loParent._Exportar_Null();
                        }
                    }
                }
                public string _Cliente
                {
                    get { return _cCliente; }
                    set
                    {
                        if (_cCliente != value)
                        {
                            _cCliente = value;
                            loParent._Exportar_Null();
                        }
                    }
                }
                /// <summary>
                /// Outside loading, a non-empty size must belong to the article according to
                /// _ValidaTalla. Otherwise a message is shown and the current size is kept. Empty
                /// values skip the check, so clearing the size is always accepted.
                /// </summary>
                public string _Talla
                {
                    get { return _cTalla; }
                    set
                    {
                        if (!loParent._bIsLoading && !string.IsNullOrEmpty(value))
                        {
                            if (!loParent._ValidaTalla(value))
                            {
                                Mantegrid loGrid = (loParent._Grid as Mantegrid);
                                loGrid._Show_Error_Message(string.Format("El artículo no tiene asignada la talla", Environment.NewLine));
                                value = _cTalla;
                            }
                        }
                        if (_cTalla != value)
                        {
                            _cTalla = value;
                            loParent._Exportar_Null();
                        }
                    }
                }
                /// <summary>
                /// Colour setter with the same rule as _Talla, checked through _ValidaColor.
                /// </summary>
                public string _Color
                {
                    get { return _cColor; }
                    set
                    {
                        if (!loParent._bIsLoading && !string.IsNullOrEmpty(value))
                        {
                            if (!loParent._ValidaColor(value))
                            {
                                Mantegrid loGrid = (loParent._Grid as Mantegrid);
                                loGrid._Show_Error_Message(string.Format("El artículo no tiene asignado el color", Environment.NewLine));
                                value = _cColor;
                            }
                        }
                        if (_cColor != value)
                        {
                            _cColor = value;
                            loParent._Exportar_Null();
                        }
                    }
                }
                public string _Tallare
                {
                    get { return _cTallare; }
                    set
                    {
                        if (_cTallare != value)
                        {
                            _cTallare = value;
                            loParent._Exportar_Null();
                        }
                    }
                }
                public string _Colore
                {
                    get { return _cColore; }
                    set
                    {
                        if (_cColore != value)
                        {
                            _cColore = value;
                            loParent._Exportar_Null();
                        }
                    }
                }
                public string _Hora_ini
                {
                    get { return _cHora_ini; }
                    set
                    {
                        if (_cHora_ini != value)
                        {
                            _cHora_ini = value;
                            loParent._Exportar_Null();
                        }
                    }
                }
                public string _Hora_fin
                {
                    get { return _cHora_fin; }
                    set
                    {
                        if (_cHora_fin != value)
                        {
                            _cHora_fin = value;
                            loParent._Exportar_Null();
                        }
                    }
                }
                public string _Obra
                {
                    get { return _cObra; }
                    set
                    {
                        if (_cObra != value)
                        {
                            _cObra = value;
                            loParent._Exportar_Null();
                        }
                    }
                }
                public bool _Unidades
                {
                    get { return _lUnidades; }
                    set
                    {
                        if (_lUnidades != value)
                        {
                            _lUnidades = value;
                            loParent._Exportar_Null();
                        }
                    }
                }
                public int _Com_estado
                {
                    get { return _nCom_estado; }
                    set { _nCom_estado = value; }
                }
                public DateTime _Com_fecha
                {
                    get { return _dCom_fecha; }
                    set { _dCom_fecha = value; }
                }
                public DateTime _Com_ini
                {
                    get { return _dCom_ini; }
                    set { _dCom_ini = value; }
                }
                public string _Sucursal
                {
                    get { return _cSucursal; }
                    set { _cSucursal = value; }
                }
                /// <summary>
                /// Set by the grid framework; the value must be an Articulo.Ofertas or the cast
                /// throws InvalidCastException.
                /// </summary>
                public object _Parent { get { return loParent; } set { loParent = (Articulo.Ofertas)value; } }
                #endregion

                #region Constructor
                /// <summary>
                /// Starts every new line in the global default currency from wc_moneda. Because no
                /// parent is attached yet, the value is stored without validation or notification.
                /// </summary>
                public Oferta()
                {
                    _Moneda = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_moneda"));
                }
                #endregion

                #region Métodos
                /// <summary>
                /// A row counts as filled when it carries a price, a quantity bound, a gift
                /// quantity, a gift article or a discount. A line holding only tariff, dates, size
                /// or colour does not count.
                /// </summary>
                public bool Fila_Plena()
                {
                    if ((_Pvp != 0) ||
                        (_Desde != 0) ||
                        (_Hasta != 0) ||
                        (_Regalo != 0) ||
                        (!string.IsNullOrWhiteSpace(_Articulore)) ||
                        (_Descuento != 0))
                    {
                        if ((_Fecha_ini != null) ||
                            (_Fecha_fin != null))
                        {
                            return true;
                        }
                    }
                    return false;
                }

                #endregion
            }
            #endregion

        }
        #endregion
        #region Clase Escandallos
        public partial class Escandallos : ewManteTRel<Escandallos.Escandallo, Escandallos.Clave>
        {
            /// <summary>
            /// Price mask taken from the global sales-price mask wc_precioven when the grid is
            /// created.
            /// </summary>
            private ewMascara _oMascara = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_precioven));
            /// <summary>
            /// Unit description from wc_desunidades, trimmed, with "Unidades" as the fallback.
            /// </summary>
            private string _cDesUnidades = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_desunidades", "Unidades")).Trim();

            /// <summary>
            /// Builds the column structure with no article set in the key.
            /// </summary>
            public Escandallos()
            {
                CrearEstructura();
            }
            /// <summary>
            /// Builds the structure first and only then sets the article filter, because the key
            /// object must already exist when _Valor is assigned.
            /// </summary>
            public Escandallos(string tcCodigoArticulo)
            {
                CrearEstructura();
                _Claves._Articulo._Valor = tcCodigoArticulo;
            }
        }
        #endregion
    }
}
