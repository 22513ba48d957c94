/*
 * Keeps an article's sale price for each tariff as editable grid lines, and builds the article's
 * category lines. Precios binds its columns to the Pvp table of the Gestion database and filters
 * rows by article. After a load it asks the owning article to recalculate its prices. _Save
 * snapshots the rows as first loaded and raises a saving flag around the base save. While that
 * flag is up, any Precio._Pvp assignment compares the new price with the snapshot and records the
 * change in CMBPVP. Precio lines also round prices to their currency's precision, mark
 * cloud-tracked rows as changed, and recompute the margin from the article's cost each time it is
 * read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using System.Runtime.InteropServices;


using brinoria.@global;
using brinoria.reports;
using brinoria.ewbase;
using brinoria.db;
using brinoria.functions;
using brinoria.interficies;

using brinoria.listados;
using System.Data.Common;
using CallaBex.S50.Update;
using CallaBex.ERP.SEPA;
using Newtonsoft.Json;
using CallaBex.FaceB2B.Interfaces;
using System.Runtime.CompilerServices;
using Newtonsoft.Json.Linq;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.articulo
{
    #region ARTÍCULO
    /// ARTICULO 
    public partial class Articulo : ewMante, IArticulo,IGestionTipoIVA
    {
        #region PRECIOS

        /// Precios
        public class Precios : ewManteTRel<Precios.Precio, Precios.Clave>
        {
            #region PROPIEDADES
            /// <summary>
            /// Owning article, set only by the Articulo constructor. When it is null,
            /// CrearEstructura builds masks from the currencies of all tariffs, and _Load skips the
            /// PVP recalculation.
            /// </summary>
            private Articulo _oArticulo;

            /// Variable obtenida desde el mantenimiento del artículo
            public Articulo _Articulo { get { return _oArticulo; } }

            /// Variable para controlar los guardados
            protected internal bool _lSaving = false;
            /// <summary>
            /// Keyed copy of the initial query, taken at the start of _Save.
            /// Precio._Actualizar_CMBPVP reads the previous price for an article and tariff from
            /// it. It is only read while _lSaving is true, so before the first save it may still be
            /// null.
            /// </summary>
            protected internal DataTable _dtPreciosAnt;
            #endregion PROPIEDADES

            #region MÉTODOS
            /// <summary>
            /// With no article and no code, the columns use masks built from all tariffs, and the
            /// _Articulo key filter keeps its empty default.
            /// </summary>
            public Precios()
            {
                CrearEstructura();
            }

            /// <summary>
            /// The code becomes the value of the _Articulo key, which Clave marks as a filter, so
            /// only that article's price rows are loaded.
            /// </summary>
            public Precios(string tcCodigoArticulo)
            {
                CrearEstructura();
                _Claves._Articulo._Valor = tcCodigoArticulo;
            }

            public Precios(Articulo toArticulo)
            {
                // The article is stored before CrearEstructura runs so that the structure takes
                // the article's tariff masks and currency table. If the two steps were swapped,
                // the constructor would take the all-tariffs branch instead.
                _oArticulo = toArticulo;
                CrearEstructura();
                _Claves._Articulo._Valor = toArticulo._Codigo;
            }

            public override void _Load()
            {
                // The base load fills the lines first, so the article's PVP recalculation sees the
                // prices just read. The recalculation is skipped when no article was supplied.
                base._Load();
                if (_Articulo != null)
                {
                    _Articulo._RecalculaPVP();
                }
            }

            /// Guarda precios
            public override bool _Save()
            {
                // The flag is raised before the base save so that _Pvp setters running during it
                // log price changes. It is lowered again once the save returns.
                _lSaving = true;
                // _ConsultaInicial is copied so that comparisons use the prices as loaded, not the
                // edited ones. CaseSensitive makes Rows.Find match article and tariff codes with
                // their exact case.
                this._dtPreciosAnt = this._ConsultaInicial.Copy();
                this._dtPreciosAnt.CaseSensitive = true;
                // This key on articulo and tarifa is what lets Rows.Find in _Actualizar_CMBPVP
                // look up a row from a two-value array.
                this._dtPreciosAnt.PrimaryKey = new[] { this._dtPreciosAnt.Columns["articulo"], this._dtPreciosAnt.Columns["tarifa"] };
                bool save = base._Save();
                this._lSaving = false;

                return save;
            }

            /// Crea la estructura de campos de los precios
            private void CrearEstructura()
            {
                _DataBase = "Gestion";
                _Tabla = "Pvp";
                _Condicion = "";

                // Both masks start as new ewMascara instances and are replaced by the article's
                // tariff masks, or by masks computed from the tariff currencies.
                ewMascara mascaraPrecio = new ewMascara();
                ewMascara mascaraImporte = new ewMascara();

                if (_Articulo != null)
                {
                    mascaraPrecio = _Articulo._DivisaMascaraPrecioTarifas;
                    mascaraImporte = _Articulo._DivisaMascaraImporteTarifas;
                }
                else
                {
                    // With no article, every tariff is read and its moneda column collected.
                    // Divisa._obtenerMascarasMaximasLista turns that list into the price and
                    // amount masks. The temporary table is then disposed and the list cleared.
                    brinoria.listados.Listados.Tarifas loTarifas = new brinoria.listados.Listados.Tarifas();
                    DataTable ldtTarifas = loTarifas._GetTarifas();
                    List<string> monedas = ldtTarifas.AsEnumerable().Select(r => r.Field<string>("moneda")).ToList();
                    Divisa._obtenerMascarasMaximasLista(out mascaraPrecio, out mascaraImporte, monedas);
                    FUNCTIONS._DisposeDatatable(ldtTarifas);
                    monedas.Clear();
                }

                // The article column is hidden and not editable, but it is updatable, so its value
                // is written back with each row. It carries the filter key.
                _AddCampoTRel("_Articulo", "Articulo", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "Artículo", gridColumnsTypes.Texto);

                // The tariff column refuses duplicates, so one article cannot have two lines for
                // the same tariff, which also keeps articulo+tarifa unique for the save snapshot.
                // Each entry is checked against Tarifas.Codigo. Nombre, Tipocalc, Moneda and
                // Numdec are then copied, by position, into _Nombre, _TipoCalc, _Moneda and
                // _Decimales, also while loading. The two lists must stay in the same order.
                ewCampoTRel loCampoTarifa = _AddCampoTRel("_Tarifa", "Tarifa", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Tarifa", gridColumnsTypes.Texto, null, 50);
                loCampoTarifa._PermiteDuplicados = false;
                loCampoTarifa._Validar_Dato_BaseDatos = "Gestion";
                loCampoTarifa._Validar_Dato_Tabla = "Tarifas";
                loCampoTarifa._Validar_Dato_Clave = "Codigo";
                loCampoTarifa._Validar_Dato_Campos = "Nombre,Tipocalc,Moneda,Numdec";
                loCampoTarifa._Validar_Asignar_Cargando = true;
                loCampoTarifa._Validar_Dato_CampoTRel_Asignar = "_Nombre,_TipoCalc,_Moneda,_Decimales";

                // These columns have no database field and are not updatable. They are filled from
                // the tariff lookup, never stored in Pvp.
                _AddCampoTRel("_Nombre", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Nombre", gridColumnsTypes.Texto);
                _AddCampoTRel("_TipoCalc", "", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Tipocal", gridColumnsTypes.Texto);
                // _DesTipoCalc holds the text that the _TipoCalc setter assigns for codes 0 to 2.
                _AddCampoTRel("_DesTipoCalc", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Cálculo precios", gridColumnsTypes.Texto);
                // _Decimales receives the tariff's Numdec. The _Pvp setter uses it for extra
                // rounding.
                _AddCampoTRel("_Decimales", "", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Decimales", gridColumnsTypes.Texto);

                if (_Articulo != null)
                {
                    // The currency column uses the article's currency table when there is an
                    // article, otherwise null.
                    _AddCampoTRelMoneda("_Moneda", "", DataGridViewAutoSizeColumnMode.Fill, true, false, false, Translate._This._Get("divisa", ""), _Articulo._DtMonedas);
                }
                else
                {
                    _AddCampoTRelMoneda("_Moneda", "", DataGridViewAutoSizeColumnMode.Fill, true, false, false, Translate._This._Get("divisa", ""), null);
                }

                // The Com_* and Sucursal columns are added only when the physical Pvp table has
                // them, so the grid still works on tables without these fields. The Precio
                // properties then keep their defaults.
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Com_estado"))
                {
                    _AddCampoTRel("_Com_estado", "Com_estado", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
                }
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Com_fecha"))
                {
                    _AddCampoTRel("_Com_fecha", "Com_fecha", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
                }
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Com_ini"))
                {
                    _AddCampoTRel("_Com_ini", "Com_ini", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
                }
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Sucursal"))
                {
                    _AddCampoTRel("_Sucursal", "Sucursal", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
                }

                // Price is the only editable value column and uses the price mask. The margin is
                // shown read-only with the percentage mask, and its value comes from the _Margen
                // getter.
                _AddCampoTRel("_Pvp", "Pvp", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Precio", gridColumnsTypes.Número, mascaraPrecio);
                _AddCampoTRel("_PvpIVA", "Pvpiva", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
                _AddCampoTRel("_Margen", "Margen", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "Margen (%)", gridColumnsTypes.Número, new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_tpc).ToString()));
                _AddCampoTRel("_TCP", "Tcp", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
                // The date columns are hidden. Their last argument is 6, where the tariff column
                // passes 50.
                _AddCampoTRel("_Fecha_ini", "Fechaini", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "Fecha inicial", gridColumnsTypes.Fecha, null, 6);
                _AddCampoTRel("_Fecha_fin", "Fechafin", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "Fecha final", gridColumnsTypes.Fecha, null, 6);
                _AddCampoTRel("_Guid", "Guid", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
                _AddCampoTRel("_Importar", "Importar", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
            }

            /// Devuelve el precio de la tarifa indicada
            public decimal _ObtenerPrecioTarifa(string tcTarifa)
            {
                // Takes the first line whose tariff equals the code exactly, using ordinal string
                // equality. If no line matches, including when there are no lines, the price is 0.
                Precio loPrecioTarifa = _Items.FirstOrDefault(loPrecio => loPrecio._Tarifa == tcTarifa);
                if (loPrecioTarifa == null)
                {
                    return 0.0m;
                }
                return loPrecioTarifa._Pvp;
            }

            #endregion MÉTODOS

            #region CLAVE

            /// Claves de los precios
            public class Clave : IClaves
            {
                /// <summary>
                /// Only _Articulo is a filter, so loading restricts rows by article. _Tarifa and
                /// _Fecha_ini are keys that do not filter, and _Fecha_ini is also flagged as not
                /// being a line field.
                /// </summary>
                public ClaveTRel _Articulo { get; set; }
                public ClaveTRel _Tarifa { get; set; }
                public ClaveTRel _Fecha_ini { get; set; }

                public Clave()
                {
                    _Articulo = new ClaveTRel();
                    _Articulo._EsFiltro = true;
                    _Tarifa = new ClaveTRel();
                    _Tarifa._EsFiltro = false;
                    _Fecha_ini = new ClaveTRel();
                    _Fecha_ini._EsCampoLinea = false;
                    _Fecha_ini._EsFiltro = false;

                    // The default key values are empty codes and the current date and time.
                    _Articulo._Valor = "";
                    _Tarifa._Valor = "";
                    _Fecha_ini._Valor = DateTime.Now;
                }
            }

            #endregion CLAVE

            #region PRECIO

            /// Precio
            public class Precio : ILinTRel
            {
                /// Variable usada como campo que representa a la Propiedad _Articulo
                private string _cArticulo = "";
                /// Variable usada como campo que representa a la Propiedad _Tarifa
                private string _cTarifa = "";
                /// Variable usada como campo que representa a la Propiedad _Nombre
                private string _cNombre = "";
                /// Variable usada como campo que representa a la Propiedad _PvpBase
                private decimal _nPvp = 0m;
                /// Variable usada como campo que representa a la Propiedad _PvpIVABase
                private decimal _nPvpIVA = 0m;
                /// Variable usada como campo que representa a la Propiedad _Margen
                private decimal _nMargen = 0m;
                /// Variable usada como campo que representa a la Propiedad _TCP
                private string _cTCP = "";
                /// Variable usada como campo que representa a la Propiedad _Fecha_ini
                private DateTime _dFecha_ini = DateTime.MinValue;
                /// Variable usada como campo que representa a la Propiedad _Fecha_fin
                private DateTime _dFecha_fin = DateTime.MinValue;
                /// Variable usada como campo que representa a la Propiedad _Moneda
                private string _cMoneda = "";
                /// Variable usada como campo que representa a la Propiedad _Guid
                private string _cGuid = "";
                /// Variable usada como campo que representa a la Propiedad _Importar
                private DateTime? _dImportar = null;
                /// Variable usada como campo que representa a la Propiedad _Com_estado
                private int _nCom_estado = 0;
                /// Variable usada como campo que representa a la Propiedad _Com_fecha
                private DateTime _dCom_fecha = DateTime.Today;
                /// Variable usada como campo que representa a la Propiedad _Com_ini
                private DateTime _dCom_ini;
                /// Variable usada como campo que representa a la Propiedad _Sucursal
                private string _cSucursal = "";
                /// Usado para acceder al parent
                private Precios loParent;

                /// <summary>
                /// Article code of the line, written by the grid from the article key.
                /// </summary>
                public string _Articulo
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _cArticulo;
                    }
                    [DebuggerNonUserCode]
                    set
                    {
                    	// The setter acts only on a change. If the parent's
                    	// CamposTRel_Validar_Valor returns true, value is reset to the current
                    	// code, so true means the new code is rejected. With no parent, the new
                    	// code is stored as given.
                    	if (_cArticulo != value)
                        {
                            if (loParent != null && loParent.CamposTRel_Validar_Valor("_Articulo", value, this))
                            {                            				
                                value = _cArticulo;
                            }
                            
                            
                            	_cArticulo = value;
                        }
                    }
                }

                /// Tarifa del precio, de la tabla TARIFAS
                public string _Tarifa
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _cTarifa;
                    }
                    [DebuggerNonUserCode]
                    set
                    {
                    	// Same rule as _Articulo: a true result from CamposTRel_Validar_Valor
                    	// keeps the old tariff. Accepted tariffs also trigger the lookup that
                    	// fills name, calculation type, currency and decimals.
                    	if (_cTarifa != value)
                        {
                            if (loParent != null && loParent.CamposTRel_Validar_Valor("_Tarifa", value, this))
                            {                            				
                                value = _cTarifa;
                            }
                            
                            
                            	_cTarifa = value;
                        }
                    }
                }

                /// Nombre del precio, de la tabla TARIFAS (nick)
                public string _Nombre
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _cNombre;
                    }
                    [DebuggerNonUserCode]
                    set
                    {
                        _cNombre = value;
                    }
                }

                /// Precio de Venta público en divisa base
                public decimal _Pvp
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _nPvp;
                    }
                    [DebuggerNonUserCode]
                    set
                    {
                        // Logging runs first, with the raw new value. It compares against the
                        // snapshot, not against _nPvp, so the order relative to the assignment
                        // below does not change what is logged.
                        this._Actualizar_CMBPVP(value);
                        // The cloud state is marked only outside loading and only when the raw
                        // value differs from the stored one. A value that formats back to the same
                        // stored price still marks the row.
                        if (loParent != null && !loParent._bIsLoading && _nPvp != value) { this._Offline_Update_Estado_Fecha(); }

                        // The base currency's "preuventa" mask is used, unless the line's currency
                        // differs, in which case that currency's own mask is used. Formatting with
                        // it and parsing back cuts the value to the mask's precision.
                        string monedaBase = EW_GLOBAL._Moneda._Codigo;
                        ewMascara corrector = EW_GLOBAL._Moneda._MascaraDivisa("preuventa");
                        if (this._Moneda != monedaBase)
                        {
                            corrector = Divisa._MascaraDivisa(this._Moneda, "preuventa");
                        }
                        string corr_valor = value.ToString(corrector._Mascara_Net);

                        this._nPvp = Convert.ToDecimal(corr_valor);
                        // The stored price is rounded a second time only when the tariff's Numdec
                        // is set (not -1) and differs from the mask's decimals. For example, with
                        // a two-decimal mask and a zero-decimal tariff, 12.35 is then rounded to
                        // zero places.
                        if (this._Decimales >= 0)
                        {
                            if (corrector._Num_Decimales != this._Decimales)
                            {
                                this._nPvp = FUNCTIONS._Round(this._nPvp, this._Decimales);
                            }
                        }
                    }
                }

                /// Precio de Venta público en divisa base, con IVA
                public decimal _PvpIVA
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _nPvpIVA;
                    }
                    [DebuggerNonUserCode]
                    set
                    {
                        // Changing the price with VAT marks cloud-tracked rows as modified, the
                        // same way _Pvp does.
                        if (loParent != null && !loParent._bIsLoading && _nPvpIVA != value) { this._Offline_Update_Estado_Fecha(); }
                        _nPvpIVA = value;
                    }
                }

                /// Margen correspondiente al PVP. Con valores del ultimo coste o coste medio del artículo.
                public decimal _Margen
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        // With no article code the stored margin is returned as it is. Otherwise
                        // the getter recomputes it on every read and overwrites _nMargen,
                        // discarding any value that was set, whenever a parent with a main article
                        // exists.
                        if (string.IsNullOrWhiteSpace(this._Articulo)) return _nMargen;

                        decimal pvp = this._nPvp;
                        string divisaDefecto = EW_GLOBAL._Moneda._Codigo;
                        // Prices in another currency are first converted to the default currency,
                        // so price and cost are compared in the same currency.
                        if (this._Moneda != divisaDefecto)
                        {
                            ewMascara mascara = Divisa._MascaraDivisa(divisaDefecto, "preuventa");
                            pvp = Divisa._Conversion_En_Divisa(pvp, this._Moneda, divisaDefecto, mascara._Mascara_VFP);
                        }

                        if (loParent != null && (Articulo)loParent._ewMantePrincipal != null)
                        {
                            // The setting WL_ULTCOSBEN selects the last cost; otherwise the
                            // average purchase cost is used. The cost is kept in _nMargen as an
                            // intermediate value.
                            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_ULTCOSBEN"))) _nMargen = ((Articulo)loParent._ewMantePrincipal)._UltimoCoste;
                            else _nMargen = ((Articulo)loParent._ewMantePrincipal)._Coste_Medio_Compra();

                            // A PVP type of 2 multiplies the cost by Unicaja when it is not zero.
                            // Type 4 multiplies the cost by 1000. Other types leave the cost
                            // unchanged.
                            decimal coste_tipo = ((Articulo)loParent._ewMantePrincipal)._Tipo_PVP;
                            if (coste_tipo == 2 && ((Articulo)loParent._ewMantePrincipal)._Unicaja != 0)
                            {
                                _nMargen = _nMargen * ((Articulo)loParent._ewMantePrincipal)._Unicaja;
                            }
                            else if (coste_tipo == 4)
                            {
                                _nMargen = _nMargen * 1000;
                            }

                            // A zero price or zero cost gives a margin of 0, which also avoids
                            // dividing by zero below.
                            if (pvp == 0 || _nMargen == 0)
                            {
                                _nMargen = 0;
                            }
                            else
                            {
                                //v2.10c Según si la tarifa lleva o no IVA, el PVP debe o no contener el % de iva del tipo de iva en el cálculo del margen.
                                Tarifa toTarifa = new Tarifa(this._Tarifa);
                                // The rate becomes a multiplier: a VAT of 21 gives 1.21. The
                                // tariff and the VAT rate are read again on every margin read.
                                decimal nPorce_Iva = (Convert.ToDecimal(DB.SQLValor("TIPO_IVA", "CODIGO", ((Articulo)loParent._ewMantePrincipal)._Tipo_Iva, "IVA", "GESTION")) / 100) + 1; //Al ser el % de IVA necesario para los cálculos, se incrementa en 1.
                                
                                // With WL_MARGPVP the margin is taken on the price. For cost 60
                                // and a VAT-inclusive price of 121 at 21%, the net price is 100
                                // and the margin (1 - 60/100) * 100 = 40.
                                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_MARGPVP"))) //Validar si el margen se aplica sobre el PVP o sobre el coste.
                                {
                                    if (toTarifa._IVA_Inc)
                                    {
                                        _nMargen = (1 - (_nMargen / (pvp / nPorce_Iva))) * 100;  //Margen sobre PVP
                                    }
                                    else
                                    {
                                        _nMargen = (1 - (_nMargen / pvp)) * 100;  //Margen sobre PVP
                                    }
                                }
                                else
                                {
                                    // Otherwise the margin is taken on cost. With the same
                                    // numbers, (100 - 60) * 100 / 60 gives about 66.67. A tariff
                                    // without VAT uses the price directly.
                                    if (toTarifa._IVA_Inc)
                                    {
                                        _nMargen = (((pvp / nPorce_Iva) - _nMargen) * 100) / _nMargen; //Margen sobre coste
                                    }
                                    else
                                    {
                                        _nMargen = ((pvp - _nMargen) * 100) / _nMargen; //Margen sobre coste
                                    }
                                }
                            }
                        }
                        return _nMargen;
                    }
                    [DebuggerNonUserCode]
                    set
                    {
                        _nMargen = value;
                    }
                }

                /// TCP de la tarifa
                public string _TCP
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _cTCP;
                    }
                    [DebuggerNonUserCode]
                    set
                    {
                        _cTCP = value;
                    }

                }

                /// Fecha inicio de la tarifa
                public DateTime _Fecha_ini
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _dFecha_ini;
                    }
                    [DebuggerNonUserCode]
                    set
                    {
                        _dFecha_ini = value;
                    }
                }

                /// Fecha fin de la tarifa
                public DateTime _Fecha_fin
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _dFecha_fin;
                    }
                    [DebuggerNonUserCode]
                    set
                    {
                        _dFecha_fin = value;
                    }
                }

                /// Moneda de la tarifa correspondiente
                public string _Moneda
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        // An empty or blank currency falls back to the global wc_Moneda and is
                        // cached in the field, so later reads skip the lookup.
                        if(string.IsNullOrWhiteSpace(_cMoneda))
                        {
                            _cMoneda = Convert.ToString(EW_GLOBAL._GetVariable("wc_Moneda"));
                        }
                        return _cMoneda;
                    }
                    [DebuggerNonUserCode]
                    set
                    {
                        _cMoneda = value;
                    }
                }

                /// GUID
                public string _Guid
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _cGuid;
                    }
                    [DebuggerNonUserCode]
                    set
                    {
                        _cGuid = value;
                    }
                }

                /// Fecha de importación
                public DateTime? _Importar
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _dImportar;
                    }
                    [DebuggerNonUserCode]
                    set
                    {
                        _dImportar = value;
                    }
                }

                /// Estado del registro en Cloud
                public int _Com_estado
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _nCom_estado;
                    }
                    [DebuggerNonUserCode]
                    set
                    {
                        _nCom_estado = value;
                    }
                }
                /// Fecha del ultimo cambio
                public DateTime _Com_fecha
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _dCom_fecha;
                    }
                    [DebuggerNonUserCode]
                    set
                    {
                        _dCom_fecha = value;
                    }
                }
                /// Fecha alta
                public DateTime _Com_ini
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _dCom_ini;
                    }
                    [DebuggerNonUserCode]
                    set
                    {
                        _dCom_ini = value;
                    }
                }

                /// Cod. sucursal
                public string _Sucursal
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _cSucursal;
                    }
                    [DebuggerNonUserCode]
                    set
                    {
                        _cSucursal = value;
                    }
                }

                ///  Usado para acceder al parent
                public object _Parent
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return loParent;
                    }
                    [DebuggerNonUserCode]
                    set
                    {
                        // Any non-null value that is not a Precios throws on the cast. Null is
                        // accepted and turns off validation, logging and the cloud marking that
                        // depend on the parent.
                        loParent = (Precios)value;
                    }
                }

                public int _TipoCalc
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _nTipoCalc;
                    }
                    [DebuggerNonUserCode]
                    set
                    {
                        // Codes 0, 1 and 2 set the matching description. Any other code is stored
                        // but leaves the previous description unchanged.
                        switch (value)
                        {
                            case 0: _DesTipoCalc = "Manual"; break;
                            case 1: _DesTipoCalc = "Semi automático"; break;
                            case 2: _DesTipoCalc = "Automático"; break;
                            default:
                                break;
                        }
                        _nTipoCalc = value;
                    }
                }
                private int _nTipoCalc = 0;
                private string _cDesTipoCalc = "";
                public string _DesTipoCalc
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _cDesTipoCalc;
                    }
                    [DebuggerNonUserCode]
                    set
                    {
                        _cDesTipoCalc = value;
                    }
                }

                public int _Decimales
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _nDecimales;
                    }
                    [DebuggerNonUserCode]
                    set
                    {
                        _nDecimales = value;
                    }
                }

                /// <summary>
                /// -1 means the tariff's decimals are unknown, which turns off the extra rounding
                /// in _Pvp.
                /// </summary>
                private int _nDecimales = -1;

                #region Métodos

                /// <summary>
                /// A line counts as filled only when it has a tariff code. A blank or
                /// whitespace-only code counts as empty.
                /// </summary>
                public bool Fila_Plena()
                {
                    return !string.IsNullOrWhiteSpace(this._Tarifa);
                }

                private void _Offline_Update_Estado_Fecha()
                {
                    // Only rows in cloud state 1 move to state 2, stamped with today's date. Rows
                    // in any other state are left as they are.
                    if(this._Com_estado == 1)
                    {
                        this._Com_estado = 2;
                        this._Com_fecha = DateTime.Today;
                    }
                }

                /// Actualiza la tabla de cambios en PVP
                private bool _Actualizar_CMBPVP(decimal tnPvpNuevo)
                {
                    // The change date is the current time, formatted with the global custom
                    // format. The DELETE matches this same string, so an identical change logged
                    // again with the same formatted date replaces the earlier row instead of
                    // adding a second one.
                    string fecha = DateTime.Now.ToString(EW_GLOBAL._CustomFormatDate);
                    decimal pvpAnter = 0;
                    bool update = false;

                    // Logging happens only while the parent is saving. The previous price is
                    // looked up by this line's current article and tariff. A tariff that is not in
                    // the snapshot, such as a newly added line, keeps 0 as its previous price.
                    if (this.loParent != null && this.loParent._lSaving)
                    {
                        update = true;
                        
                        DataRow pvAnterior = this.loParent._dtPreciosAnt.Rows.Find(new[] { _cArticulo, _cTarifa });

                        if (pvAnterior != null)
                        {
                            pvpAnter = Convert.ToDecimal(pvAnterior["pvp"]);
                        }
                    }

                    // A row is logged only when the new price differs from the snapshot. For
                    // example, a previous price of 10 and a new price of 12 write (10, 12). The
                    // parent's main article is then told about the new price for this tariff
                    // through _ActualizarModifPvp.
                    if (update && pvpAnter != tnPvpNuevo)
                    {
                        DB.SQLExec
                            (
                                "DELETE FROM " + DB.SQLDatabase("GESTION", "CMBPVP")+ " WHERE articulo = " + DB.SQLString(_cArticulo) +
                                " AND tarifa = " + DB.SQLString(_cTarifa) + 
                                " AND pvpanter = " + DB.SQLString(pvpAnter) + 
                                " AND pvpnuevo = " + DB.SQLString(tnPvpNuevo) +
                                " AND fecha = " + DB.SQLString(fecha) + 
                                "; INSERT INTO " + DB.SQLDatabase("GESTION", "CMBPVP") + "(articulo,fecha,pvpanter,pvpnuevo,tarifa) VALUES(" + DB.SQLString(_cArticulo) + ", " + DB.SQLString(fecha) + ", " + DB.SQLString(pvpAnter) + ", " + DB.SQLString(tnPvpNuevo) +", " + DB.SQLString(_cTarifa) + ")"
                            );
                        ((Articulo)this.loParent._ewMantePrincipal)._ActualizarModifPvp(this._cTarifa, "", "", tnPvpNuevo);
                        
                        // The _Pvp setter ignores this result.
                        return true;
                    }

                    return false;
                }
                #endregion
    		}
            #endregion PRECIO
        }
        #endregion PRECIOS

        #region CATEGORÍAS

        /// Categorías de artículo.
        public partial class Categorias : ewManteTRel<Categorias.Categoria, Categorias.Clave>
        {
            #region MÉTODOS
            /// Constructor
            public Categorias()
            {
                // The category grid's structure is built before any key value is assigned.
                CrearEstructura();
            }

            /// Constructor
            /// Código del artículo
            public Categorias(string tcCodigoArticulo)
            {
                CrearEstructura();
                // The code becomes the value of the _Articulo key, which limits which category
                // lines the grid works with.
                _Claves._Articulo._Valor = tcCodigoArticulo;
            }
            #endregion MÉTODOS
        }
        #endregion CATEGORÍAS
    }
    #endregion ARTÍCULO
}
