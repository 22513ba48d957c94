/*
 * Keeps the maximum and minimum stock of an article per warehouse in the stoalmmm table of the
 * Gestion database, optionally split by size and colour. CrearEstructura maps the columns, and the
 * wl_color global decides whether size and colour are shown with pickers or kept hidden. Each
 * Stock row calls the parent's _Exportar_Null when its size, colour, maximum or minimum changes.
 * Raising the minimum above the maximum pulls the maximum up with it.
 */
using System;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.functions;
using brinoria.db;
using brinoria.@global;
using brinoria.objetos.UserControls;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.articulo
{
    public partial class Articulo
    {
        /// <summary>
        /// Relation grid of stock limits, built from Stock rows and Clave keys.
        /// </summary>
        public class StockMaxMinAlmacen : ewManteTRel<StockMaxMinAlmacen.Stock, StockMaxMinAlmacen.Clave>
        {
            #region Constructor
            public StockMaxMinAlmacen()
            {
                CrearEstructura();
            }

            /// <summary>
            /// Builds the layout before setting the article key, the only part of Clave that is
            /// used as a filter.
            /// </summary>
            public StockMaxMinAlmacen(string tcCodigoArticulo)
            {
                CrearEstructura();
                this._Claves._Articulo._Valor = tcCodigoArticulo;
            }

            private void CrearEstructura()
            {
                this._DataBase = "Gestion";
                this._Tabla = "stoalmmm";
                this._Condicion = "";
                //CAMPOS TIPO REL
                this._AddCampoTRel("_Articulo", "Articulo", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Artículo");
                this._AddCampoTRel("_Almacen", "Almacen", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "Almacen");
                // Both quantities are numeric columns formatted with the wc_unidades mask from the
                // global mask dictionary.
                this._AddCampoTRel("_Maximo", "Maximo", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Stock máximo", gridColumnsTypes.Número, new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_unidades).ToString()));
                this._AddCampoTRel("_Minimo", "Minimo", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Stock mínimo", gridColumnsTypes.Número, new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_unidades).ToString()));
                

                // wl_color is read once while the layout is built. When it is true, size and
                // colour are visible and editable, with browsers over COMUNES.TALLAS and
                // COMUNES.COLORES plus maintenance buttons. No _Validar_Dato lookup is configured
                // on either column.
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color")))
                {
                    ewCampoTRel oCampoTRel = this._AddCampoTRel("_Talla", "Talla", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Talla");
                    oCampoTRel._Browser = new brinoria.botones.btBrowser();
                    oCampoTRel._Browser._Campos = "Codigo,Nombre";
                    oCampoTRel._Browser._Campo_Predet = "Nombre";
                    oCampoTRel._Browser._Clave = "Codigo";
                    oCampoTRel._Browser._DataBase = "COMUNES";
                    oCampoTRel._Browser._Tabla = "TALLAS";
                    oCampoTRel._Browser._Titulo = "Listado de tallas";
                    oCampoTRel._Browser._Titulos_Campos = "Código,Nombre";
                    oCampoTRel._Browser.NombreMantenimiento = "TALLAS";

                    oCampoTRel._Mante = new brinoria.botones.btMante();
                    oCampoTRel._Mante._NombreManteNet = "TALLAS";

                    ewCampoTRel oCampoTRel1 = this._AddCampoTRel("_Color", "Color", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Color");
                    oCampoTRel1._Browser = new brinoria.botones.btBrowser();
                    oCampoTRel1._Browser._Campos = "Codigo,Nombre";
                    oCampoTRel1._Browser._Campo_Predet = "Nombre";
                    oCampoTRel1._Browser._Clave = "Codigo";
                    oCampoTRel1._Browser._DataBase = "COMUNES";
                    oCampoTRel1._Browser._Tabla = "COLORES";
                    oCampoTRel1._Browser._Titulo = "Listado de colores";
                    oCampoTRel1._Browser._Titulos_Campos = "Código,Nombre";
                    oCampoTRel1._Browser.NombreMantenimiento = "COLORES";

                    oCampoTRel1._Mante = new brinoria.botones.btMante();
                    oCampoTRel1._Mante._NombreManteNet = "COLORES";

                }
                else
                {
                    // Without wl_color both columns stay hidden and read-only but updatable, so
                    // their stored values are still written back.
                    this._AddCampoTRel("_Talla", "Talla", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "Talla");
                    this._AddCampoTRel("_Color", "Color", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "Color");

                }
            }
            #endregion

            /// <summary>
            /// Sobreescritura de la clase matriz contenedora
            /// </summary>
            [Serializable()]
            public class Clave : brinoria.interficies.IClaves
            {
                #region Tipos Rel. con la Cabecera
                /// <summary>
                /// Se trata de la Id de la cabecera
                /// </summary>
                public ClaveTRel _Articulo { get; set; }
                #endregion

                #region Otras propiedades tipo Rel.
                public ClaveTRel _Almacen { get; set; }
                public ClaveTRel _Color { get; set; }
                public ClaveTRel _Talla { get; set; }
                #endregion

                #region Constructor
                public Clave()
                {
                    // The article filters the load. Warehouse, colour and size are part of the key
                    // but are not filters, and all four start empty.
                    this._Articulo = new ClaveTRel();
                    this._Articulo._EsFiltro = true;
                    this._Color = new ClaveTRel();
                    this._Color._EsFiltro = false;
                    this._Almacen = new ClaveTRel();
                    this._Almacen._EsFiltro = false;
                    this._Talla = new ClaveTRel();
                    this._Talla._EsFiltro = false;
                   _Articulo._Valor = "";
                   _Color._Valor = "";
                   _Almacen._Valor = "";
                   _Talla._Valor = "";
                }
                #endregion
            }

            #region Propiedades fila
            /// <summary>
            /// Representa un elemento (fila) del Gestor que se trate
            /// </summary>
            public class Stock : ILinTRel
            {
                #region Constructor
                public Stock()
                {
                   
                }
                #endregion
                private string _cArticulo = "";
                public string _Articulo
                {
                    get { return this._cArticulo; }
                    set
                    {
                        this._cArticulo = value;
                    }
                }

                /// <summary>
                /// The warehouse code is stored as given, with no change check and no
                /// _Exportar_Null call.
                /// </summary>
                private string _cAlmacen = "";
                public string _Almacen
                {
                    get { return this._cAlmacen; }
                    set
                    {
                        this._cAlmacen = value;
                    }
                }

                private string _cTalla = "";
                public string _Talla
                {
                    get { return this._cTalla; }
                    set
                    {
                        // These setters require _Parent to be set, because loParent is
                        // dereferenced without a check. Changing size, colour, maximum or minimum
                        // on a row with no parent throws NullReferenceException. Assigning the
                        // current value skips the call.
                        if (this._cTalla != value)
                        {
                            this._cTalla = value;
                            this.loParent._Exportar_Null();  // para marcar el estado de exportado si es que está relacionado con un campo de exportación
                        }
                    }
                }

                private string _cColor = "";
                public string _Color
                {
                    get { return this._cColor; }
                    set
                    {
                        if (this._cColor != value)
                        {
                            this._cColor = value;
                            this.loParent._Exportar_Null();  // para marcar el estado de exportado si es que está relacionado con un campo de exportación
                        }
                    }
                }

                /// <summary>
                /// Maximum and minimum start at 0.
                /// </summary>
                private decimal _nMaximo;
                public decimal _Maximo
                {
                    get { return this._nMaximo; }
                    set
                    {
                        if (this._nMaximo != value)
                        {
                            this._nMaximo = value;
                            this.loParent._Exportar_Null();  // para marcar el estado de exportado si es que está relacionado con un campo de exportación
                        }
                    }
                }

                private decimal _nMinimo;
                public decimal _Minimo
                {
                    get { return this._nMinimo; }
                    set
                    {
                        if (this._nMinimo != value)
                        {
                            this._nMinimo = value;
                            this.loParent._Exportar_Null();  // para marcar el estado de exportado si es que está relacionado con un campo de exportación
                            // Keeps the minimum from exceeding the maximum by raising the maximum
                            // through its field. With maximum 10, setting minimum 15 makes both
                            // 15. The maximum setter is not run, so _Exportar_Null is called only
                            // once.
                            if (this._nMinimo > this._nMaximo)
                            {
                                this._nMaximo = this._nMinimo;
                            }
                        }
                    }
                }

                /// <summary>
                /// Set through _Parent; the cast throws InvalidCastException for an object that is
                /// not a StockMaxMinAlmacen.
                /// </summary>
                private StockMaxMinAlmacen loParent;
                public object _Parent
                {
                    get { return this.loParent; }
                    set
                    {
                        this.loParent = (StockMaxMinAlmacen)value;
                    }
                }

                /// <summary>
                /// A row counts as filled as soon as it has an article code; warehouse, size,
                /// colour and quantities are not checked.
                /// </summary>
                public bool Fila_Plena()
                {
                    return !String.IsNullOrEmpty(this._Articulo);
                }
            }
            #endregion
        }
    }
}
