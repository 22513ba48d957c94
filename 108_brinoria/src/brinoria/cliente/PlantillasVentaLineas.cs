using System;
using System.Collections.Generic;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using brinoria.objetos;
using brinoria.ewbase;
using brinoria.@global.Diccionarios;
using brinoria.functions;
using brinoria.interficies;
using Array = System.Array;

namespace brinoria.cliente
{
    /// <summary>
    /// CLASE: PlantillasVentaLineas
    /// </summary>	
    public class PlantillasVentaLineas : ewManteTRel<PlantillasVentaLineas.PlantillaVentaLineas, PlantillasVentaLineas.Clave>
    {
        #region Definición de variables a nivel de Clase

        /// <summary>
        /// These settings are read once when the object is created, so later changes to them do not
        /// affect an existing grid.
        /// </summary>
        private readonly bool _trabajaConCajas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas"));
        private readonly bool _trabajaConPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_peso"));
        private readonly bool _trabajaConTallaColor = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
        /// <summary>
        /// Convert.ToInt16 throws OverflowException for values outside the short range. 0 hides
        /// both discount columns and the calculate-discounts flag, 1 shows only Dto1, and 2 or more
        /// shows Dto1 and Dto2.
        /// </summary>
        private readonly int _numeroDeColumnasDeDto = Convert.ToInt16(EW_GLOBAL._GetVariable("wn_vAlbDtos"));

        #endregion Definición de variables a nivel de Clase

        /// <summary>
        /// The currency and rate of the current template decide which single price column
        /// _RefrescarConfiguracionGrid leaves visible.
        /// </summary>
        protected internal string _Divisa = string.Empty, _Tarifa = string.Empty;
        protected internal List<string> _listLineas = new List<string>();
        /// <summary>Constructor de la clase PlantillasVentaLineas</summary>
        public PlantillasVentaLineas()
        {
            this.CrearEstructura();
        }

        /// <summary>Cosntructor que recibe el código de la cabecera de las plantillas</summary>
        public PlantillasVentaLineas(string tcCodigo, string tcDivisa, string tcTarifa)
            : this()
        {
            // this() has already built the structure, so the key, currency and rate are applied to
            // existing columns.
            this._Claves._Plantilla._Valor = tcCodigo;
            this._Divisa = tcDivisa;
            this._Tarifa = tcTarifa;
        }

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        /// <param name="_TRelPlantillasVenta"></param>
        public PlantillasVentaLineas(PlantillasVenta _TRelPlantillasVenta)
            : this()
        {
            // With no current template row the key stays empty and the currency and rate stay
            // blank, which shows the "Precio" column without VAT.
            if (_TRelPlantillasVenta._CurrentItem != null)
            {
                PlantillasVenta.PlantillaVenta lCurrentItem = _TRelPlantillasVenta._CurrentItem;

                // Currency and rate are copied when the object is built, so later changes to the
                // template row are not seen until a new object is created.
                this._Claves._Plantilla._Valor = lCurrentItem._Plantilla;
                this._Divisa = lCurrentItem._Divisa;
                this._Tarifa = lCurrentItem._Tarifa;
            }
        }

        //Crea la estructura de datos del objeto de negocio
        private void CrearEstructura()
        {
            //Parámetros
            this._DataBase = "GESTION";
            this._Tabla = "D_PLANTLIN";
            this._Condicion = "";

            //Títulos del Browser
            _Titulo_Browser = "Buscar artículo";

            //Campos normales
            base._AddCampoTRel("_Plantilla", "Plantilla", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No,
                "", gridColumnsTypes.Texto, null, 0, null, "");

            // The column header depends on EsAsesorContable. The field name and the database
            // column stay the same either way.
            ewCampoTRel _campoTrelArticulo = base._AddCampoTRel("_Articulo", "Articulo", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No,
                (!EsAsesorContable() ? "Artículo" : "Concepto"), gridColumnsTypes.Texto, null, 0, null, "");
            // Codes are checked against Articulo in Gestion. Duplicates are rejected, and the
            // article name is copied into _Definicion, also while loading.
            _campoTrelArticulo._PermiteDuplicados = false;
            _campoTrelArticulo._Validar_Dato_BaseDatos = "Gestion";
            _campoTrelArticulo._Validar_Dato_Tabla = "Articulo";
            _campoTrelArticulo._Validar_Dato_Clave = "Codigo";
            _campoTrelArticulo._Validar_Dato_Campos = "Nombre";
            _campoTrelArticulo._Validar_Asignar_Cargando = true;
            _campoTrelArticulo._Validar_Dato_CampoTRel_Asignar = "_Definicion";
            _campoTrelArticulo._Error_Validar_Dato = "El código de artículo indicado no existe.";

            base._AddCampoTRel("_Definicion", "Definicion", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No,
                "Definición", gridColumnsTypes.Texto, null, 0, null, "");

            // Hidden when the wl_color setting is off but still updatable, so stored sizes are
            // kept on save.
            ewCampoTRel _campoTrelTalla = base._AddCampoTRel("_Talla", "Talla", (_trabajaConTallaColor ? ewCampoTRel.Visible.Si : ewCampoTRel.Visible.No),
                ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No,
                "Talla", gridColumnsTypes.Texto, null, 0, null, "");
            // Duplicates are allowed because several lines can share the same size; the same goes
            // for colour.
            _campoTrelTalla._PermiteDuplicados = true;
            // Sizes are validated against Tallas in the Comunes database, not in Gestion.
            _campoTrelTalla._Validar_Dato_BaseDatos = "Comunes";
            _campoTrelTalla._Validar_Dato_Tabla = "Tallas";
            _campoTrelTalla._Validar_Dato_Clave = "Codigo";
            _campoTrelTalla._Validar_Dato_Campos = "Nombre";
            _campoTrelTalla._Validar_Asignar_Cargando = true;
            _campoTrelTalla._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.ColumnHeader;
            _campoTrelTalla._Error_Validar_Dato = "El código de talla relacionado en el artículo no existe en el mantenimiento de tallas";

            ewCampoTRel _campoTrelColor = base._AddCampoTRel("_Color", "Color", (_trabajaConTallaColor ? ewCampoTRel.Visible.Si : ewCampoTRel.Visible.No),
                ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No,
                "Color", gridColumnsTypes.Texto, null, 0, null, "");
            _campoTrelColor._PermiteDuplicados = true;
            // Colours are validated against Colores in the Comunes database, not in Gestion.
            _campoTrelColor._Validar_Dato_BaseDatos = "Comunes";
            _campoTrelColor._Validar_Dato_Tabla = "Colores";
            _campoTrelColor._Validar_Dato_Clave = "Codigo";
            _campoTrelColor._Validar_Dato_Campos = "Nombre";
            _campoTrelColor._Validar_Asignar_Cargando = true;
            _campoTrelColor._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.ColumnHeader;
            _campoTrelColor._Error_Validar_Dato = "El código de color relacionado en el artículo no existe en el mantenimiento de colores";

            // The header text comes from the wc_descajas setting, trimmed, so the column label
            // follows the company's wording.
            base._AddCampoTRel("_Cajas", "Cajas", (_trabajaConCajas ? ewCampoTRel.Visible.Si : ewCampoTRel.Visible.No), ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No,
                    Convert.ToString(EW_GLOBAL._GetVariable("wc_descajas")).Trim(), gridColumnsTypes.Número,
                    new ewMascara(KeyDiccionarioMascara.wc_mascaracajas), 0.0m, null, "");
            // Units are always visible; only boxes and weight depend on settings.
            base._AddCampoTRel("_Unidades", "Unidades", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No,
                    Convert.ToString(EW_GLOBAL._GetVariable("wc_desunidades")).Trim(), gridColumnsTypes.Número,
                    new ewMascara(KeyDiccionarioMascara.wc_unidades), 0.0m, null, "");
            base._AddCampoTRel("_Peso", "Peso", (_trabajaConPeso ? ewCampoTRel.Visible.Si : ewCampoTRel.Visible.No), ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No,
                    "Peso", gridColumnsTypes.Número, new ewMascara(KeyDiccionarioMascara.wc_mascarapeso), 0.0m, null, "");

            base._AddCampoTRel("_CalcularPrecio", "Calcular", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No,
                "Calcular Precio", gridColumnsTypes.Lógico, null, 0, null, "");
            // All four price columns are created visible, and _RefrescarConfiguracionGrid then
            // leaves only one of them shown.
            base._AddCampoTRel("_Precio", "Precio", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No,
                    "Precio", gridColumnsTypes.Número, new ewMascara(KeyDiccionarioMascara.wc_precioven), 0.0m, null, "");
            base._AddCampoTRel("_PrecioIVA", "Precioiva", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No,
                     "Precio IVA", gridColumnsTypes.Número, new ewMascara(KeyDiccionarioMascara.wc_precioven), 0.0m, null, "");
            base._AddCampoTRel("_PrecioDivisa", "Preciodiv", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No,
                    "Precio", gridColumnsTypes.Número, new ewMascara(KeyDiccionarioMascara.wc_precioven), 0.0m, null, "");
            base._AddCampoTRel("_PrecioDivisaIVA", "Prediviva", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No,
                     "Precio IVA", gridColumnsTypes.Número, new ewMascara(KeyDiccionarioMascara.wc_precioven), 0.0m, null, "");

            base._AddCampoTRel("_CalcularDescuentos", "Calculard", (_numeroDeColumnasDeDto > 0 ? ewCampoTRel.Visible.Si : ewCampoTRel.Visible.No), ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No,
                "Calcular Dtos", gridColumnsTypes.Lógico, null, 0, null, "");
            base._AddCampoTRel("_Dto1", "Dto1", (_numeroDeColumnasDeDto > 0 ? ewCampoTRel.Visible.Si : ewCampoTRel.Visible.No), ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No,
                    "Dto1", gridColumnsTypes.Número, new ewMascara(KeyDiccionarioMascara.wc_tpc), 0.0m, null, "");
            base._AddCampoTRel("_Dto2", "Dto2", (_numeroDeColumnasDeDto > 1 ? ewCampoTRel.Visible.Si : ewCampoTRel.Visible.No), ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No,
                    "Dto2", gridColumnsTypes.Número, new ewMascara(KeyDiccionarioMascara.wc_tpc), 0.0m, null, "");

            // The VAT type is hidden but updatable, so it is still stored with each line.
            base._AddCampoTRel("_TipoIVA", "tipo_iva", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No,
                "Tipo IVA", gridColumnsTypes.Texto, null, 0, null, "");
        }

        /// <summary>
        /// Configura el grid mostrando u ocultando las columnas adecuadamente.
        /// </summary>
        protected override void _Configurar_Grid()
        {
            // The base grid must be configured first so the price columns exist before their
            // visibility is changed.
            base._Configurar_Grid();

            _RefrescarConfiguracionGrid();
        }

        private bool EsTarifaIVAIncluido(string tcCodigo)
        {
            // A blank rate code returns false without querying TARIFAS.
            return !String.IsNullOrWhiteSpace(tcCodigo) &&
                   Convert.ToBoolean(DB.SQLValor("TARIFAS", "CODIGO", tcCodigo, "IVA_INC", "GESTION"));
        }

        private bool EsAsesorContable()
        {
            var iAsesorContable = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));
            // True when _Solucion is 1 or wn_AsesorContable is positive; this only changes the
            // header of the article column.
            return ((EW_GLOBAL._Solucion == 1) || (iAsesorContable > 0));
        }

        /// <summary>
        /// Refresca la configuración de la vista de líneas en función de los datos de la tarifa y de la plantilla.
        /// </summary>
        public void _RefrescarConfiguracionGrid()
        {
            // All four price columns are hidden first, so exactly one is visible once the branches
            // below finish.
            _Grid.Columns["_Precio"].Visible = false;
            _Grid.Columns["_PrecioIVA"].Visible = false;
            _Grid.Columns["_PrecioDivisa"].Visible = false;
            _Grid.Columns["_PrecioDivisaIVA"].Visible = false;

            // Only the exact string "000" takes the local-currency branch. Any other value,
            // including an empty one, is treated as a foreign currency.
            if (this._Divisa == "000")
            {
                if (EsTarifaIVAIncluido(this._Tarifa))
                {
                    _Grid.Columns["_PrecioIVA"].Visible = true;
                }
                else
                {
                    _Grid.Columns["_Precio"].Visible = true;
                }
            }
            else
            {
                // The currency symbol is trimmed at the end so it fits the header. With symbol
                // "$", the header reads "Precio ($)".
                String lcSimbolo = DB.SQLValor("MONEDA", "CODIGO", this._Divisa, "SIMBOLO", "GESTION").ToString().TrimEnd();

                if (EsTarifaIVAIncluido(this._Tarifa))
                {
                    // The header is rewritten on every refresh, so it follows any change of
                    // currency made on this object.
                    _Grid.Columns["_PrecioDivisaIVA"].HeaderText = "Precio IVA (" + lcSimbolo + ")";
                    _Grid.Columns["_PrecioDivisaIVA"].Visible = true;
                }
                else
                {
                    _Grid.Columns["_PrecioDivisa"].HeaderText = "Precio (" + lcSimbolo + ")";
                    _Grid.Columns["_PrecioDivisa"].Visible = true;
                }
            }
        }
        #region Clases Internas

        /// <summary>Esta clase contiene los datos de la cabecera del sistema.</summary>
        public class Clave : IClaves
        {
            /// <summary>
            /// Propiedad que contiene el código de la plantilla a la que pertenece esta línea
            /// </summary>
            public ewbase.ClaveTRel _Plantilla { get; set; }

            /// <summary>Constructor de la clase</summary>
            public Clave() { this._Plantilla = new brinoria.ewbase.ClaveTRel() { _EsFiltro = true }; this._Plantilla._Valor = ""; }
        }

        /// <summary>Esta clase contiene los datos de la línea.</summary>
        public class PlantillaVentaLineas : ILinTRel
        {
            /// <summary>
            /// Each line reads these settings again when it is created, separately from the ones
            /// read by the grid object.
            /// </summary>
            private readonly string _empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            private readonly bool _trabajaConCajas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas"));
            private readonly bool _trabajaConPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_peso"));
            private readonly bool _trabajaConTallaColor = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));

            private string _cPlantilla = "";
            private string _cArticulo = "";
            /// <summary>
            /// The line number is not a grid column and starts at 0.
            /// </summary>
            private int _nLinea = 0;
            private string _cDefinicion = "";
            private string _cTalla = "";
            private string _cColor = "";
            private decimal _nCajas = 0;
            private decimal _nUnidades = 0;
            private decimal _nPeso = 0;
            private bool _lCalcular = false;
            private decimal _nPrecio = 0;
            private decimal _nPrecioIVA = 0;
            private decimal _nPrecioDivisa = 0;
            private decimal _nPrecioDivisaIVA = 0;
            private decimal _nDto1 = 0;
            private decimal _nDto2 = 0;
            private string _cTipoIVA = "";

            private PlantillasVentaLineas loParent;

            /// <summary>
            /// Propiedad que contiene el código de la plantilla
            /// </summary>
            public string _Plantilla
            {
                get
                {
                    return this._cPlantilla;
                }
                set
                {
                    this._cPlantilla = value;
                }
            }
            /// <summary>
            /// Propiedad que contiene el código del artículo de la línea de la plantilla
            /// </summary>
            public string _Articulo
            {
                get
                {
                    return this._cArticulo;
                }
                set
                {
                    this._cArticulo = value;
                }
            }

            /// <summary>
            /// Propiedad que contiene el número de línea de la línea
            /// </summary>
            public int _Linea
            {
                get
                {
                    return this._nLinea;
                }
                set
                {
                    this._nLinea = value;
                }
            }
            /// <summary>
            /// Propiedad que contiene la definición del artículo de la línea de la plantilla
            /// </summary>
            public string _Definicion
            {
                get
                {
                    return this._cDefinicion;
                }
                set
                {
                    this._cDefinicion = value;
                }
            }

            /// <summary>
            /// Propiedad que contiene la talla del artículo de la línea de la plantilla
            /// </summary>
            public string _Talla
            {
                get
                {
                    return this._cTalla;
                }
                set
                {
                    this._cTalla = value;
                }
            }

            /// <summary>
            /// Propiedad que contiene el color del artículo de la línea de la plantilla
            /// </summary>
            public string _Color
            {
                get
                {
                    return this._cColor;
                }
                set
                {
                    this._cColor = value;
                }
            }

            /// <summary>
            /// Propiedad que contiene las cajas del artículo de la línea de la plantilla
            /// </summary>
            public decimal _Cajas
            {
                get
                {
                    return this._nCajas;
                }
                set
                {
                    this._nCajas = value;
                }
            }

            /// <summary>
            /// Propiedad que contiene las unidades del artículo de la línea de la plantilla
            /// </summary>
            public decimal _Unidades
            {
                get
                {
                    return this._nUnidades;
                }
                set
                {
                    this._nUnidades = value;
                }
            }

            /// <summary>
            /// Propiedad que contiene el peso del artículo de la línea de la plantilla
            /// </summary>
            public decimal _Peso
            {
                get
                {
                    return this._nPeso;
                }
                set
                {
                    this._nPeso = value;
                }
            }

            /// <summary>
            /// Propiedad que contiene si el precio del artículo de la línea de la plantilla debe o no recalcularse
            /// </summary>
            public bool _Calcular
            {
                get
                {
                    return this._lCalcular;
                }
                set
                {
                    this._lCalcular = value;
                }
            }

            /// <summary>
            /// Propiedad que contiene el precio del artículo de la línea de la plantilla
            /// </summary>
            public decimal _Precio
            {
                get
                {
                    return this._nPrecio;
                }
                set
                {
                    this._nPrecio = value;
                }
            }

            /// <summary>
            /// Propiedad que contiene el precio del artículo de la línea de la plantilla con el IVA incluído
            /// </summary>
            public decimal _PrecioIVA
            {
                get
                {
                    return this._nPrecioIVA;
                }
                set
                {
                    this._nPrecioIVA = value;
                }
            }

            /// <summary>
            /// Propiedad que contiene el precio del artículo de la línea de la plantilla en divisa extranjera
            /// </summary>
            public decimal _PrecioDivisa
            {
                get
                {
                    return this._nPrecioDivisa;
                }
                set
                {
                    this._nPrecioDivisa = value;
                }
            }


            /// <summary>
            /// Propiedad que contiene el precio del artículo de la línea de la plantilla con el IVA incluído en divisa extranjera
            /// </summary>
            public decimal _PrecioDivisaIVA
            {
                get
                {
                    return this._nPrecioDivisaIVA;
                }
                set
                {
                    this._nPrecioDivisaIVA = value;
                }
            }


            /// <summary>
            /// Propiedad que contiene el descuento 1 del artículo de la línea de la plantilla
            /// </summary>
            public decimal _Dto1
            {
                get
                {
                    return this._nDto1;
                }
                set
                {
                    this._nDto1 = value;
                }
            }

            /// <summary>
            /// Propiedad que contiene el descuento 2 del artículo de la línea de la plantilla
            /// </summary>
            public decimal _Dto2
            {
                get
                {
                    return this._nDto2;
                }
                set
                {
                    this._nDto2 = value;
                }
            }

            /// <summary>
            /// Propiedad que contiene el tipo de IVA del artículo de la línea de la plantilla
            /// </summary>
            public string _TipoIVA
            {
                get
                {
                    return this._cTipoIVA;
                }
                set
                {
                    this._cTipoIVA = value;
                }
            }

            /// <summary>
            /// Objeto de negocio al que pertenece esta línea
            /// </summary>
            public object _Parent
            {
                get { return this.loParent; }
                set
                {
                    // Accepts null or a PlantillasVentaLineas; any other type throws
                    // InvalidCastException.
                    this.loParent = (PlantillasVentaLineas)value;
                }
            }

            /// <summary>
            /// Retorna si la línea está llena
            /// </summary>
            /// <returns></returns>
            public bool Fila_Plena()
            {
                // A row counts as filled if any of template, definition or article is non-empty.
                // Unlike the template list, whitespace-only values also count as filled.
                return (this._Plantilla != "" || this._Definicion != "" || this._Articulo != "");
            }

            /// <summary>Constructor de la clase</summary>
            public PlantillaVentaLineas()
            {
            }
        }
        #endregion Clases Internas
    }
}
