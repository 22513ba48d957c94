/*
 * Defines the grid of supplier discount lines stored in the Gestion table DESC_PRO, as a nested
 * detail maintenance of Proveedor. CrearEstructura maps each grid column to a table column, and
 * some columns depend on runtime settings: the currency column, how many discount columns there
 * are, and optional columns that exist only in some table layouts. _Configurar_Grid hooks the
 * new-row event so each fresh line gets default dates, blank codes and a currency taken from the
 * parent supplier or the company. Descuento holds one line, and its setters validate and zero-pad
 * codes before storing them, rebuild the definition text, and notify the parent through
 * _Exportar_Null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.botones;
using System.Data;
using brinoria.db;
using brinoria.objetos;
using brinoria.functions;
using static brinoria.ewbase.Divisa;
using static brinoria.@global.EW_GLOBAL;
using brinoria.global.Diccionarios;


namespace brinoria.docscompra
{
    /// <summary>
    /// Proveedor
    /// </summary>
    public partial class Proveedor : ewMante, IDirecciones, ITelefonos, IVacaciones, IDatosContacto, ISageReportsFilterProvider, IEntidadComunicado, IProveed, IMante, IGestionTipoIVA, IManteEntidadComunicados
    {
        #region "Clase secundaria Descuentos"
        public partial class Descuentos : ewManteTRel<Descuentos.Descuento, Descuentos.Clave>
        {

            /// <summary>
            /// Builds the column map in display order. Each _AddCampoTRel call binds a line
            /// property to a table column. Where three flags are passed, they follow the Visible,
            /// Updatable, Editable order that the enum overloads further down spell out, and a
            /// header text comes after them.
            /// </summary>
            private void CrearEstructura()
            {
                Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
                _DataBase = "Gestion";
                _Tabla = "DESC_PRO";
                _Condicion = "";
                // When purchase-currency handling is off, rows are limited to the company currency
                // or a blank currency. The company currency is quoted through DB.SQLString before
                // being put into the condition text.
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisacompra")) == false)
                {
                    _Condicion = "(MONEDA = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_moneda")) + " OR MONEDA = '')";
                }
                ewCampoTRel loCampoTRel = null;
                // The supplier code is hidden and not editable, but it is still written to the
                // proveed column, so each row is tied to the parent supplier.
                _AddCampoTRel("_Proveedor", "proveed", false, true, false, "");
                // The article code is checked against Articulo.Codigo. Its Nombre is configured to
                // go into the _Definicion column, also during loading. A browser and a maintenance
                // screen for ARTICULO are attached so the user can search for or open the article.
                loCampoTRel = _AddCampoTRel("_Articulo", "Articulo", true, true, true, "Artículo");
                loCampoTRel._Validar_Dato_BaseDatos = "Gestion";
                loCampoTRel._Validar_Dato_Tabla = "Articulo";
                loCampoTRel._Validar_Dato_Clave = "Codigo";
                loCampoTRel._Validar_Dato_Campos = "Nombre";
                loCampoTRel._Validar_Dato_CampoTRel_Asignar = "_Definicion";
                loCampoTRel._Validar_Asignar_Cargando = true;
                loCampoTRel._Error_Validar_Dato = "El código de artículo indicado no existe.";
                loCampoTRel._Browser = new btBrowser();
                loCampoTRel._Browser._Campos = "Codigo,Nombre";
                loCampoTRel._Browser._Campo_Predet = "Nombre";
                loCampoTRel._Browser._Clave = "Codigo";
                loCampoTRel._Browser._DataBase = "Gestion";
                loCampoTRel._Browser._Tabla = "Articulo";
                loCampoTRel._Browser._Titulo = "Listado de artículos";
                loCampoTRel._Browser._Titulos_Campos = "Código,Nombre";
                loCampoTRel._Browser.NombreMantenimiento = "ARTICULO";
                loCampoTRel._Mante = new btMante();
                loCampoTRel._Mante._NombreManteNet = "ARTICULO";
                // Brand lookup, set up the same way as the article one but against the Marcas
                // table and the MARCAS maintenance.
                loCampoTRel = _AddCampoTRel("_Marca", "Marca", true, true, true, "Marca");
                loCampoTRel._Validar_Dato_BaseDatos = "Gestion";
                loCampoTRel._Validar_Dato_Tabla = "Marcas";
                loCampoTRel._Validar_Dato_Clave = "Codigo";
                loCampoTRel._Validar_Dato_Campos = "Nombre";
                loCampoTRel._Validar_Dato_CampoTRel_Asignar = "_Definicion";
                loCampoTRel._Validar_Asignar_Cargando = true;
                loCampoTRel._Error_Validar_Dato = "El código de marca indicado no existe.";
                loCampoTRel._Browser = new btBrowser();
                loCampoTRel._Browser._Campos = "Codigo,Nombre";
                loCampoTRel._Browser._Campo_Predet = "Nombre";
                loCampoTRel._Browser._Clave = "Codigo";
                loCampoTRel._Browser._DataBase = "Gestion";
                loCampoTRel._Browser._Tabla = "Marcas";
                loCampoTRel._Browser._Titulo = "Listado de marcas";
                loCampoTRel._Browser._Titulos_Campos = "Código,Nombre";
                loCampoTRel._Browser.NombreMantenimiento = "MARCAS";
                loCampoTRel._Mante = new btMante();
                loCampoTRel._Mante._NombreManteNet = "MARCAS";
                // Family lookup against the Familias table, with the same validation, browser and
                // maintenance setup.
                loCampoTRel = _AddCampoTRel("_Familia", "Familia", true, true, true, "Familia");
                loCampoTRel._Validar_Dato_BaseDatos = "Gestion";
                loCampoTRel._Validar_Dato_Tabla = "Familias";
                loCampoTRel._Validar_Dato_Clave = "Codigo";
                loCampoTRel._Validar_Dato_Campos = "Nombre";
                loCampoTRel._Validar_Dato_CampoTRel_Asignar = "_Definicion";
                loCampoTRel._Validar_Asignar_Cargando = true;
                loCampoTRel._Error_Validar_Dato = "El código de familia indicado no existe.";
                loCampoTRel._Browser = new btBrowser();
                loCampoTRel._Browser._Campos = "Codigo,Nombre";
                loCampoTRel._Browser._Campo_Predet = "Nombre";
                loCampoTRel._Browser._Clave = "Codigo";
                loCampoTRel._Browser._DataBase = "Gestion";
                loCampoTRel._Browser._Tabla = "Familias";
                loCampoTRel._Browser._Titulo = "Listado de familias";
                loCampoTRel._Browser._Titulos_Campos = "Código,Nombre";
                loCampoTRel._Browser.NombreMantenimiento = "FAMILIAS";
                loCampoTRel._Mante = new btMante();
                loCampoTRel._Mante._NombreManteNet = "FAMILIAS";
                // Subfamily lookup. The property maps to the subfam column and is validated
                // against the Subfam table, with SUBFAMI as the maintenance name.
                loCampoTRel = _AddCampoTRel("_Subfamilia", "subfam", true, true, true, "Subfamilia");
                loCampoTRel._Validar_Dato_BaseDatos = "Gestion";
                loCampoTRel._Validar_Dato_Tabla = "Subfam";
                loCampoTRel._Validar_Dato_Clave = "Codigo";
                loCampoTRel._Validar_Dato_Campos = "Nombre";
                loCampoTRel._Validar_Dato_CampoTRel_Asignar = "_Definicion";
                loCampoTRel._Validar_Asignar_Cargando = true;
                loCampoTRel._Error_Validar_Dato = "El código de subfamilia indicado no existe.";
                loCampoTRel._Browser = new btBrowser();
                loCampoTRel._Browser._Campos = "Codigo,Nombre";
                loCampoTRel._Browser._Campo_Predet = "Nombre";
                loCampoTRel._Browser._Clave = "Codigo";
                loCampoTRel._Browser._DataBase = "Gestion";
                loCampoTRel._Browser._Tabla = "Subfam";
                loCampoTRel._Browser._Titulo = "Listado de subfamilias";
                loCampoTRel._Browser._Titulos_Campos = "Código,Nombre";
                loCampoTRel._Browser.NombreMantenimiento = "SUBFAMI";
                loCampoTRel._Mante = new btMante();
                loCampoTRel._Mante._NombreManteNet = "SUBFAMI";
                // The definition has no table column and is neither updatable nor editable, so it
                // only shows the description taken from the chosen code.
                _AddCampoTRel("_Definicion", "", true, false, false, "Definición");
                // The purchase price column uses the sale-price mask from the mask dictionary,
                // which sets how it is formatted in the grid.
                _AddCampoTRel("_Pvp", "Pvp", true, true, true, "P. Compra", gridColumnsTypes.Número, new ewMascara(KeyDiccionarioMascara.wc_precioven));
                // With multi-currency purchasing on, the currency becomes a visible combo column.
                // Each entry is "codigo|nombre" from Divisa._Monedas; for example, code ABC with
                // name Xyz gives "ABC|Xyz".
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisacompra")))
                {

                    DataTable loMoneda = Divisa._Monedas();
                    List<object> comboConst = new List<object>();
                    foreach (DataRow row in loMoneda.Rows)
                    {
                        comboConst.Add(row["codigo"].ToString() + "|" + row["nombre"]);
                    }
                    FUNCTIONS.ConfigurarColumnaTRelDivisa(this._AddCampoTRel("_Moneda", "Moneda", DataGridViewAutoSizeColumnMode.DisplayedCells,
                                                                           true, true, true, "Divisa", gridColumnsTypes.Combo, null, comboConst), this);
                }
                else
                {
                    // Without multi-currency the currency column is hidden but still updatable. It
                    // is saved with the value set for new rows, which keeps rows inside the MONEDA
                    // filter set above.
                    _AddCampoTRel("_Moneda", "Moneda", false, true, true);
                }
                // One percentage column is added per configured discount count. For example,
                // wn_cAlbDtos = 3 adds _Dto1 to _Dto3, mapped to Dto1 to Dto3 with headers "% Dto.
                // 1" to "% Dto. 3". A value of zero or less adds none.
                for (int i = 1; i <= Convert.ToInt32(EW_GLOBAL._GetVariable("wn_cAlbDtos")); i++)
                {
                    _AddCampoTRel("_Dto" + i.ToString(), "Dto" + i.ToString(), true, true, true, "% Dto. " + i.ToString(), gridColumnsTypes.Número, new ewMascara(KeyDiccionarioMascara.wc_tpc));
                }
                // Minimum and maximum units use the units mask. Both are visible, updatable and
                // editable.
                _AddCampoTRel("_Unimin", "Uni_min", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Uni. Min.", gridColumnsTypes.Número, new ewMascara(KeyDiccionarioMascara.wc_unidades));
                _AddCampoTRel("_Unimax", "Uni_max", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Uni. Max.", gridColumnsTypes.Número, new ewMascara(KeyDiccionarioMascara.wc_unidades));
                _AddCampoTRel("_Fecha_ini", "Fecha_Ini", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Fecha inicial", gridColumnsTypes.Fecha, null, 6);
                _AddCampoTRel("_Fecha_fin", "Fecha_Fin", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Fecha final", gridColumnsTypes.Fecha, null, 6);
                // The line number is hidden and not editable. It matches the _Linia key, which
                // Clave marks as the line field.
                _AddCampoTRel("_Linia", "Linea", false, true, false, "");
                // Each of the following hidden columns is added only when DB.SQLExisteCampo finds
                // it in DESC_PRO, so the map never names a column the table lacks.
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Guid") == true)
                {
                    _AddCampoTRel("_Guid", "Guid", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");
                }
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Guid_exp") == true)
                {
                    _AddCampoTRel("_Guid_Exp", "Guid_exp", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");
                }
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Importar") == true)
                {
                    _AddCampoTRel("_Importar", "Importar", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");
                }
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Exportar") == true)
                {
                    _AddCampoTRel("_Exportar", "Exportar", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");
                }
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Com_estado") == true)
                {
                    _AddCampoTRel("_Com_estado", "Com_estado", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");
                }
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Com_fecha") == true)
                {
                    _AddCampoTRel("_Com_fecha", "Com_fecha", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");
                }
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Com_ini") == true)
                {
                    _AddCampoTRel("_Com_ini", "Com_ini", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");
                }
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Sucursal") == true)
                {
                    _AddCampoTRel("_Sucursal", "Sucursal", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");
                }
            }
            /// <summary>
            /// The base grid setup runs first, so _ManteGrid exists before the new-row handler is
            /// attached. Without the handler, new lines would start without the defaults below.
            /// </summary>
            protected override void _Configurar_Grid()
            {
                base._Configurar_Grid();
                this._ManteGrid._DataSource_Row_New_Event += new objetos.UserControls.Mantegrid._DataSource_Row_New_Event_Handler(this._Descuentos_ManteGrid__DataSource_Row_New_Event);
            }

            /// <summary>
            /// Fills defaults for a freshly inserted line. The validity period comes from the
            /// global period start and end. Codes and the definition start blank, and Dto1, Dto2,
            /// the unit limits and the price start at zero. Any further discount columns are not
            /// touched here.
            /// </summary>
            void _Descuentos_ManteGrid__DataSource_Row_New_Event(int tnInsertLinea)
            {
                _CurrentItem._Fecha_ini = (DateTime)EW_GLOBAL._GetVariable("wd_periodoini");
                _CurrentItem._Fecha_fin = (DateTime)EW_GLOBAL._GetVariable("wd_periodofin");
                _CurrentItem._Articulo = "";
                _CurrentItem._Marca = "";
                _CurrentItem._Familia = "";
                _CurrentItem._Subfamilia = "";
                _CurrentItem._Dto1 = 0.0m;
                _CurrentItem._Dto2 = 0.0m;
                _CurrentItem._Unimin = 0.0m;
                _CurrentItem._Unimax = 0.0m;
                _CurrentItem._Definicion = "";
                _CurrentItem._Pvp = 0.0m;
                // The supplier's own currency is used only when it is not blank and the supplier's
                // _RECC flag is off. In every other case the company currency wc_moneda is used.
                if (!string.IsNullOrWhiteSpace(((Proveedor)(_ewMantePrincipal))._Moneda)
                    && !((Proveedor)_ewMantePrincipal)._RECC) //si la moneda del proveedor esta informada poner la del proveedor
                {
                    _CurrentItem._Moneda = ((Proveedor)_ewMantePrincipal)._Moneda;
                }
                else //sino, poner la moneda de la empresa
                {
                    _CurrentItem._Moneda = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")) ;
                }
            }

            /// <summary>
            /// Clase Clave
            /// </summary>
            public class Clave : IClaves
            {
                /// <summary>
                /// Getter de Proveedor
                /// </summary>
                public ClaveTRel _Proveedor { get; set; }
                /// <summary>
                /// Getter de Linia
                /// </summary>
                public ClaveTRel _Linia { get; set; }
                /// <summary>
                /// Constructor de la clase Clave
                /// </summary>
                public Clave()
                {
                    this._Proveedor = new ClaveTRel();
                    this._Proveedor._EsFiltro = true;
                    this._Linia = new ClaveTRel();
                    this._Linia._EsCampoLinea = true;
                    this._Proveedor._Valor = "";
                    this._Linia._Valor = 0;
                }
            }
            /// <summary>
            /// Getter Descuento
            /// </summary>
            public partial class Descuento : ILinTRel
            {
                #region Propiedades
                /// <summary>
                /// Setter proveedor
                /// </summary>
                public string _Proveedor
                {
                    // The supplier code is stored with no validation or padding.
                    set
                    {
                        if (value != this._cProveedor)
                        {
                            this._cProveedor = value;
                            loParent._Exportar_Null();
                        }
                    }
                    get { return this._cProveedor; }
                }
                /// <summary>
                /// Propiedad pública Articulo
                /// </summary>
                public string _Articulo
                {
                    set
                    {
                        // Validation runs only when the code changes and a parent is attached. A
                        // true result from CamposTRel_Validar_Valor makes the setter discard the
                        // new code, put back the previous one and refresh the _Articulo column.
                        if (value != this._cArticulo && loParent != null
                            && this.loParent.CamposTRel_Validar_Valor("_Articulo", value, this))//Validamos el valor
                        {
                            value = this._cArticulo;
                            loParent._Refresh("_Articulo");
                        }
                        // Unlike brand, family and subfamily, a changed article code does not
                        // rebuild _Definicion here.
                        if (this._cArticulo != value)
                        {
                            this._cArticulo = value;
                            this.loParent._Exportar_Null();
                        }
                    }
                    get { return this._cArticulo; }
                }
                /// <summary>
                /// Propiedad pública Marca
                /// </summary>
                public string _Marca
                {
                    set
                    {
                        // Brand codes are trimmed and left-padded with zeros to the configured
                        // brand length before validation. For example, " 12 " with a length of 4
                        // becomes "0012". Codes longer than that length are not cut. Blank or
                        // whitespace-only values skip padding.
                        if (value != this._cMarca && loParent != null)
                        {
                            if (!string.IsNullOrWhiteSpace(value))
                            {
                                value = value.Trim().PadLeft(Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_marcas)), '0');
                            }
                            // A true validation result restores the old brand code and refreshes
                            // the column, so the steps below see no change.
                            if (loParent.CamposTRel_Validar_Valor("_Marca", value, this))//Validamos el valor
                            {
                                value = this._cMarca;
                                loParent._Refresh("_Marca");
                            }
                        }
                        // The new code is stored before _Obtener_Definicion_Registro_Descuen
                        // builds the definition text. Assigning that text through _Definicion
                        // calls _Exportar_Null a second time if the text changed.
                        if (this._cMarca != value)
                        {
                            this._cMarca = value;
                            value = this._Obtener_Definicion_Registro_Descuen();
                            _Definicion = value;
                            this.loParent._Exportar_Null();
                        }
                    }
                    get { return this._cMarca; }
                }
                /// <summary>
                /// Propiedad pública Familia
                /// </summary>
                public string _Familia
                {
                    set
                    {
                        // Same flow as _Marca, but padding uses the family code length: " 5" with
                        // a length of 3 becomes "005".
                        if (value != this._cFamilia && loParent != null)
                        {
                            if (!string.IsNullOrWhiteSpace(value))
                            {
                                value = value.Trim().PadLeft(Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_familias)), '0');
                            }
                            // A true result from the family validation keeps the previous family
                            // code and refreshes that column.
                            if (loParent.CamposTRel_Validar_Valor("_Familia", value, this))//Validamos el valor
                            {
                                value = this._cFamilia;
                                loParent._Refresh("_Familia");
                            }
                        }
                        // The family is stored first, then the definition text is rebuilt and
                        // assigned through its own setter.
                        if (this._cFamilia != value)
                        {
                            this._cFamilia = value;
                            value = this._Obtener_Definicion_Registro_Descuen();
                            _Definicion = value;
                            this.loParent._Exportar_Null();
                        }
                    }
                    get { return this._cFamilia; }
                }
                /// <summary>
                /// Propiedad pública Subfamilia
                /// </summary>
                public string _Subfamilia
                {
                    set
                    {
                        // Same flow again, with padding to the subfamily code length and
                        // validation of the "_Subfamilia" column.
                        if (value != this._cSubfamilia && loParent != null)
                        {
                            if (!string.IsNullOrWhiteSpace(value))
                            {
                                value = value.Trim().PadLeft(Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_subfamilia)), '0');
                            }
                            if (loParent.CamposTRel_Validar_Valor("_Subfamilia", value, this))//Validamos el valor
                            {
                                value = this._cSubfamilia;
                                loParent._Refresh("_Subfamilia");
                            }
                        }
                        // A changed subfamily rebuilds the definition text in the same way as
                        // brand and family do.
                        if (this._cSubfamilia != value)
                        {
                            this._cSubfamilia = value;
                            value = this._Obtener_Definicion_Registro_Descuen();
                            _Definicion = value;
                            this.loParent._Exportar_Null();
                        }
                    }
                    get { return this._cSubfamilia; }
                }
                /// <summary>
                /// Setter de Definicion
                /// </summary>
                public string _Definicion
                {
                    // The definition is set either by the code setters above or by the article
                    // lookup. Only a different text triggers _Exportar_Null.
                    set
                    {
                        if (value != this._cDefinicion)
                        {
                            this._cDefinicion = value;
                            this.loParent._Exportar_Null();
                        }
                    }
                    get { return this._cDefinicion; }
                }
                /// <summary>
                /// Backing field of _Pvp, the purchase price shown under the "P. Compra" header.
                /// </summary>
                decimal _nPvp;
                /// <summary>
                /// Setter de Pvp
                /// </summary>
                public decimal _Pvp
                {
                    set
                    {
                        // Comparing before storing means that refreshing the grid with an
                        // unchanged price does not call _Exportar_Null.
                        if (value != this._nPvp)
                        {
                            this._nPvp = value;
                            this.loParent._Exportar_Null();
                        }
                    }
                    get { return this._nPvp; }
                }
                /// <summary>
                /// Backing fields for up to six discount percentages, though the grid shows only as
                /// many as wn_cAlbDtos allows.
                /// </summary>
                decimal _nDto1;
                decimal _nDto2;
                decimal _nDto3;
                decimal _nDto4;
                decimal _nDto5;
                decimal _nDto6;
                /// <summary>
                /// Nullable start and end of the validity period. New rows fill them from
                /// wd_periodoini and wd_periodofin.
                /// </summary>
                DateTime? _dFecha_ini;
                DateTime? _dFecha_fin;
                /// <summary>
                /// Backing fields for the minimum and maximum units columns.
                /// </summary>
                decimal _nUnimin;
                decimal _nUnimax;
                /// <summary>
                /// Backing field for the line number used as the _Linia key part.
                /// </summary>
                int _nLinia;
                /// <summary>
                /// Backing fields for the optional Importar and Exportar columns, which are mapped
                /// only when the table has them.
                /// </summary>
                DateTime? _dImportar;
                DateTime? _dExportar;
                /// <summary>
                /// Backing fields for the optional Com_estado, Com_fecha and Com_ini columns.
                /// Unlike the import and export dates, the two dates here are not nullable.
                /// </summary>
                int _nCom_estado;
                DateTime _dCom_fecha;
                DateTime _dCom_ini;
                /// <summary>
                /// Back-reference to the owning Descuentos. The setters use it to validate codes,
                /// refresh columns and call _Exportar_Null.
                /// </summary>
                private Descuentos loParent;
                #endregion
            }
        }
        #endregion
   }
}
