/*
 * Maintains a discount-line header record in the "lineas" table of the "Gestion" database,
 * together with its child discount rows in "Lin_Desc", which are filtered by the header code.
 * LineaDescuento handles the header through ewMante, and it creates the nested Descuentos grid
 * collection the first time it is read. Children follow the header: they reload after the header
 * loads, are saved only after a successful header save, and are deleted after the header is
 * deleted. Deletion is refused while any CLIENTES row has lin_des equal to the code. Each
 * Descuento row keeps article, family, subfamily and brand mutually exclusive and keeps its unit
 * and date ranges ordered while the record is being edited.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using brinoria.db;
using brinoria.ewbase;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.@global;
using brinoria.botones;
using brinoria.interficies;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.cliente 
{
    /// <summary>
    /// Header maintenance for one discount line, identified by _Codigo in the "Codigo" key column.
    /// </summary>
    public class LineaDescuento : ewMante
    {
        /// <summary>
        /// Backing field for the child rows; it stays null until _Descuentos is first read, and
        /// _Load may reset it to null.
        /// </summary>
        private Descuentos _oDescuentos;
        public Descuentos _Descuentos
        {
            // Creates the collection with the current _Codigo as filter, links it back to this
            // header and loads it. Descuento setters read _ewMantePrincipal._Estado, so the parent
            // link must be set before rows are used. Any read of this property, even a null test,
            // creates the collection and queries the database.
            get
            {
                if (_oDescuentos == null)
                {
                    _oDescuentos = new Descuentos(_Codigo);
                    _oDescuentos._ewMantePrincipal = this;
                    _oDescuentos._Load();
                }

                return this._oDescuentos;
            }
            
        }

        /// <summary>
        /// Leaves _Codigo unset; the code must be assigned before _Load or before the first read of
        /// _Descuentos.
        /// </summary>
        public LineaDescuento()
        {
            _Cargar_Propiedades();

        }

        public LineaDescuento(string tcCodigo)
        {
            _Cargar_Propiedades();
            // The code is assigned after _Cargar_Propiedades, so the configuration step never sees
            // it.
            _Codigo = tcCodigo;
        }
        
        /// <summary>
        /// Binds this maintenance to the "lineas" table in "Gestion", keyed on "Codigo", and to the
        /// frmLineasDescuento form.
        /// </summary>
        private void _Cargar_Propiedades()
        {
            this._lTodos = true;
            this._Clave = "Codigo";
            this._DataBase = "Gestion";
            this._Tabla = "lineas";
            this._TituloMantenimiento = "Mantenimiento de Líneas de descuento";
            this._Pantalla = "LINEAS";
            this._FormManteBaseType = typeof(brinoria.cliente.Forms.frmLineasDescuento);
         
        }

        /// <summary>
        /// Reloads the header, then refreshes the child rows only if they were already created. A
        /// child collection with no grid is dropped, so the next read of _Descuentos rebuilds it
        /// with the code just loaded.
        /// </summary>
        public override void _Load()
        {
            base._Load();

            if (_oDescuentos != null)
            {
                // _oDescuentos is not null at this point, so reading the property returns the
                // existing instance without creating a new one.
                if (_Descuentos._Grid != null)
                {
                    // The collection received its filter code when it was constructed, which may
                    // be an earlier code. The filter is reset to the current _Codigo before
                    // reloading so the rows shown match the header.
                    _oDescuentos._Claves._LinDesc._Valor = this._Codigo;
                    _oDescuentos._Load();
                }
                else
                    _oDescuentos = null;
            }

        }

        /// <summary>
        /// Checks for client references first, then deletes the header and, after that, its child
        /// rows. When the header delete fails, the child rows are left untouched.
        /// </summary>
        public override bool _Delete()
        {
             bool lSaved = true;

            DataTable ldtDatos = new DataTable();

            // Counts the CLIENTES rows whose lin_des equals this code. Single quotes are doubled
            // inside the literal, and a null code is searched as an empty string.
            DB.SQLExec("SELECT COUNT(*) as lin_des FROM " + DB.SQLDatabase("CLIENTES") + " WHERE lin_des = '" + (this._Codigo ?? string.Empty).Replace("'", "''") + "'", ref ldtDatos);

            // Any nonzero count stops the delete before anything is removed, and the message is
            // left in _Error_Message. Example: 3 clients with this code gives a count of 3, so the
            // method returns false.
            if (ldtDatos != null && ldtDatos.Rows.Count > 0 && Convert.ToInt32(ldtDatos.Rows[0]["lin_des"]) != 0 )
            {
                this._Error_Message = "Este código de línea de descuento está asignado a clientes. No se puede borrar la linea de descuento.";
                return false;
            }
            
            if (lSaved)
            {
                lSaved = base._Delete();
                // Reading _Descuentos here creates and loads the child rows if they were not
                // loaded yet, so _Delete works on the rows stored for this code.
                if (lSaved && _Descuentos != null)
                {
                    _Descuentos._Delete();                    
                }
            }

            return lSaved;
        }

        /// <summary>
        /// Saves the header first. Child rows are saved only if the collection was created and the
        /// header save succeeded. The returned value reflects the header save alone.
        /// </summary>
        public override bool _Save()
        {
            bool lSaved = base._Save();

            if (lSaved && _oDescuentos != null)
            {
                _oDescuentos._Save();
            }
                       

            return lSaved;
        }

        /// <summary>
        /// Builds a LineaDescuento under code tcLinea that carries this line's discount rows. If a
        /// record with tcLinea already exists it is loaded and its name kept, and its rows are
        /// replaced. Rows are written through _SaveItem, but loCopia._Save is not called here.
        /// </summary>
        public LineaDescuento _Clonar(string tcLinea)
        {
            LineaDescuento loCopia;

            loCopia = new LineaDescuento();
            loCopia._Clave = this._Clave;
            loCopia._Codigo = tcLinea;
            // Loads whatever record already exists for tcLinea, so an existing name is preserved.
            loCopia._Load();

            // Key and code are assigned again after the load, and tcLinea is also written into the
            // CODIGO field value of the copy.
            loCopia._Clave = this._Clave;
            loCopia._Codigo = tcLinea;
            loCopia._Campo("CODIGO", tcLinea);
            if (string.IsNullOrWhiteSpace(loCopia._Nombre))
                loCopia._Nombre = _Nombre;

            // Reading loCopia._Descuentos loads the rows stored under tcLinea. These are deleted
            // so the copied rows do not mix with older ones.
            if (loCopia._Descuentos._Items.Count > 0)
                loCopia._Descuentos._Delete();
            foreach (LineaDescuento.Descuentos.Descuento lDescuento in this._Descuentos._Items)
            {
                // This changes the item that belongs to this instance's own collection before it
                // is saved under the copy.
                lDescuento._LinDesc = tcLinea;
                loCopia._Descuentos._SaveItem(lDescuento);                
            }

            // Reloads this line's rows from the database, because the loop above rewrote their
            // _LinDesc to tcLinea in memory.
            this._Descuentos._Load();


            return loCopia;

        }

        /// <summary>
        /// Grid-backed child rows of "Lin_Desc". _LinDesc filters the rows by header code and
        /// _Linea numbers the rows within it. CrearEstructura declares the columns and how they are
        /// validated.
        /// </summary>
        public class Descuentos : ewManteTRel<Descuentos.Descuento, Descuentos.Clave>
        {
            /// <summary>
            /// Read from the global "wl_torbetro" when each instance is built; it switches several
            /// columns between visible and hidden and changes titles and widths.
            /// </summary>
            private bool _bTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));

            public Descuentos()
            {
                CrearEstructura();

            }
            /// <summary>
            /// Sets the filter so that a later load returns only the rows of line tcCodigoLinDesc.
            /// </summary>
            public Descuentos(string tcCodigoLinDesc)
            {
                CrearEstructura();
                _Claves._LinDesc._Valor = tcCodigoLinDesc;

            }

            /// <summary>
            /// Registers every column with its database field, visibility, update and edit flags,
            /// title, type, mask and width. Lookup columns also get validation tables plus browser
            /// and maintenance buttons.
            /// </summary>
            private void CrearEstructura()
            {
                // Number of discount columns to show. Dto1 is visible when it is 1 or more, and
                // Dto2 when it is 2 or more, unless wl_torbetro is set. Example: 1 shows only
                // Dto1.
                int lnVisibleDto1 = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_vAlbDtos"));

                _Error_Validar_Valor += new ewManteTRel<Descuento, Clave>._Error_Validar_Valor_Handler(Descuentos__Error_Validar_Valor);

                this._DataBase = "Gestion";

                this._Tabla = "Lin_Desc";
                this._Condicion = "";
                this._Titulo_Browser = "Buscar línea de descuento";

                //Campos ocultos no mostrados en gestión pero necesarios para la lógica
                this._AddCampoTRel("_LinDesc", "Codigo", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
                // The hidden line-number column is paired with the _Linea key, which is marked as
                // the line field in Clave.
                this._AddCampoTRel("_Linea", "Linea", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Número);

                
                //Campos visibles
                ewCampoTRel lCodigoArticulo = this._AddCampoTRel("_Articulo", "Articulo", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Artículo", gridColumnsTypes.Texto);
                // A typed article code must exist in Articulo.Codigo; its Nombre is copied into
                // _Definicion, which also happens while loading.
                lCodigoArticulo._Validar_Dato_BaseDatos = "Gestion";
                lCodigoArticulo._Validar_Dato_Tabla = "Articulo";
                lCodigoArticulo._Validar_Dato_Clave = "Codigo";
                lCodigoArticulo._Validar_Dato_Campos = "Nombre";
                lCodigoArticulo._Validar_Asignar_Cargando = true;
                lCodigoArticulo._Validar_Dato_CampoTRel_Asignar = "_Definicion";
                lCodigoArticulo._Error_Validar_Dato = "El código de artículo indicado no existe.";
                lCodigoArticulo._Browser = new btBrowArticulo();
                lCodigoArticulo._Mante = new btManteArticulos();

                // Width is the configured family length but never less than 4. Example: a
                // configured 3 gives 4, and 6 gives 6.
                ewCampoTRel lCodigoFamilia = this._AddCampoTRel("_Familia", "Familia", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Familia", gridColumnsTypes.Texto, null, Math.Max(Convert.ToInt16(4), Convert.ToInt16(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_familias))));
                lCodigoFamilia._Validar_Dato_BaseDatos = "Gestion";
                lCodigoFamilia._Validar_Dato_Tabla = "Familias";
                lCodigoFamilia._Validar_Dato_Clave = "Codigo";
                lCodigoFamilia._Validar_Dato_Campos = "Nombre";
                lCodigoFamilia._Validar_Asignar_Cargando = true;
                lCodigoFamilia._Validar_Dato_CampoTRel_Asignar = "_Definicion";
                lCodigoFamilia._Error_Validar_Dato = "El código de familia indicado no existe.";
                // Family, subfamily and brand use '0' as _Relleno; the article column does not set
                // it.
                lCodigoFamilia._Relleno = '0';
                lCodigoFamilia._Browser = new btBrowFamilia();
                lCodigoFamilia._Mante = new btMante();
                lCodigoFamilia._Mante._NombreManteNet = "FAMILIAS";
          
                // Same lookup pattern against Subfam, with a minimum width of 5.
                ewCampoTRel lSubFamilia = this._AddCampoTRel("_Subfamilia", "Subfamilia", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Subfamilia", gridColumnsTypes.Texto, null, Math.Max(Convert.ToInt16(5), Convert.ToInt16(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_subfamilia))));
                lSubFamilia._Validar_Dato_BaseDatos = "Gestion";
                lSubFamilia._Validar_Dato_Tabla = "Subfam";
                lSubFamilia._Validar_Dato_Clave = "Codigo";
                lSubFamilia._Validar_Dato_Campos = "Nombre";
                lSubFamilia._Validar_Asignar_Cargando = true;
                lSubFamilia._Validar_Dato_CampoTRel_Asignar = "_Definicion";
                lSubFamilia._Error_Validar_Dato = "El código de subfamilia indicado no existe.";
                // Hidden when wl_torbetro is set. Brand below follows the same rule.
                lSubFamilia._Visible = !_bTorbetro;
                lSubFamilia._Relleno = '0';
                lSubFamilia._Browser = new btBrowSubfamilia();
                lSubFamilia._Mante = new btMante();
                lSubFamilia._Mante._NombreManteNet = "SUBFAMI";
                
                // Brand lookup against Marcas, with a minimum width of 4.
                ewCampoTRel lMarca = this._AddCampoTRel("_Marca", "Marca", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Marca", gridColumnsTypes.Texto, null, Math.Max(Convert.ToInt16(4), Convert.ToInt16(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_marcas))));
                lMarca._Validar_Dato_BaseDatos = "Gestion";
                lMarca._Validar_Dato_Tabla = "Marcas";
                lMarca._Validar_Dato_Clave = "Codigo";
                lMarca._Validar_Dato_Campos = "Nombre";
                lMarca._Validar_Asignar_Cargando = true;
                lMarca._Validar_Dato_CampoTRel_Asignar = "_Definicion";
                lMarca._Error_Validar_Dato = "El código de marca indicado no existe.";
                lMarca._Visible = !_bTorbetro;
                lMarca._Relleno = '0';
                lMarca._Browser = new btBrowMarca();
                lMarca._Mante = new btMante();
                lMarca._Mante._NombreManteNet = "MARCAS";

                // Builds the combo entries as "codigo|nombre" from each currency row. Example:
                // codigo X and nombre Y give "X|Y".
                DataTable ldtMonedas = Divisa._Monedas();
                List<object> lcMonedas = new List<object>();
                foreach (DataRow ldrMoneda in ldtMonedas.Rows)
                {
                    lcMonedas.Add(ldrMoneda["codigo"].ToString() + "|" + ldrMoneda["nombre"].ToString());
                }

                // Uses the overload that takes an auto-size mode and three flags instead of the
                // Visible, Updatable and Editable enums, and a combo column fed with lcMonedas.
                ewCampoTRel lCampoMoneda = this._AddCampoTRel("_Moneda", "Moneda", DataGridViewAutoSizeColumnMode.DisplayedCells, true, true, true, "Divisa", gridColumnsTypes.Combo, null, lcMonedas);
                lCampoMoneda._Validar_Dato_BaseDatos = "Gestion";
                lCampoMoneda._Validar_Dato_Tabla = "Moneda";
                lCampoMoneda._Validar_Dato_Clave = "Codigo";
                lCampoMoneda._Validar_Dato_Campos = "Nombre";
                lCampoMoneda._Validar_Asignar_Cargando = true;
                lCampoMoneda._Error_Validar_Dato = "El código de divisa indicado no existe.";
                

                // The currency browser is configured field by field over Moneda, showing Codigo
                // and Nombre, returning Codigo and defaulting to Nombre.
                lCampoMoneda._Browser = new btBrowser();
                lCampoMoneda._Browser._Campos = "Codigo,Nombre";
                lCampoMoneda._Browser._Campo_Predet = "Nombre";
                lCampoMoneda._Browser._Clave = "Codigo";
                lCampoMoneda._Browser._DataBase = "Gestion";
                lCampoMoneda._Browser._Tabla = "Moneda";
                lCampoMoneda._Browser._Titulo = "Listado de divisas";
                lCampoMoneda._Browser._Titulos_Campos = "Código,Nombre";
                lCampoMoneda._Mante = new btMante();
                lCampoMoneda._Mante._NombreManteNet = "MONMANTE";
 

                // _Definicion has no database field and is not updatable, so it only shows names
                // filled in by lookups. It fills the remaining width under wl_torbetro and
                // otherwise gets width 0.
                if (_bTorbetro)
                    this._AddCampoTRel("_Definicion", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, DataGridViewAutoSizeColumnMode.Fill, "Definición", gridColumnsTypes.Texto);

                else
                    this._AddCampoTRel("_Definicion", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Definición", gridColumnsTypes.Texto, null, 0);

                
                // Property _Fecha_Ini is mapped to the column "Fecha_In".
                this._AddCampoTRel("_Fecha_Ini", "Fecha_In", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Fecha inicial", gridColumnsTypes.Fecha, null, 10);
                this._AddCampoTRel("_Fecha_Fin", "Fecha_Fin", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Fecha final", gridColumnsTypes.Fecha, null, 10);
                // Unit limits use the wc_unidades mask. The setters of _Uni_Ini and _Uni_Fin keep
                // the pair ordered.
                this._AddCampoTRel("_Uni_Ini", "Uni_Ini", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Desde unid.", gridColumnsTypes.Número, new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_unidades), 6);
                this._AddCampoTRel("_Uni_Fin", "Uni_Fin", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Hasta unid.", gridColumnsTypes.Número, new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_unidades), 6);
                // Under wl_torbetro this column is titled "Descuento" with width 6; otherwise it
                // is "Dto. 1" with width 4.
                this._AddCampoTRel("_Dto1", "Dto1", lnVisibleDto1 >= 1 ? ewCampoTRel.Visible.Si : ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, _bTorbetro ?"Descuento":"Dto. 1", gridColumnsTypes.Número, new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_tpc), _bTorbetro ? 6 : 4);
                this._AddCampoTRel("_Dto2", "Dto2", !_bTorbetro && lnVisibleDto1 >= 2 ? ewCampoTRel.Visible.Si : ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Dto. 2", gridColumnsTypes.Número, new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_tpc), 4);

                ewMascara mascaraPVP = new ewMascara();
                ewMascara mascaraPVP_DIVISA = new ewMascara();
                // Both masks are replaced through the out parameters; only mascaraPVP is used
                // below.
                Divisa._obtenerMascarasMaximas(out mascaraPVP, out mascaraPVP_DIVISA);


                // PVP is hidden under wl_torbetro but stays updatable and editable.
                this._AddCampoTRel("_PVP", "PVP", _bTorbetro ? ewCampoTRel.Visible.No : ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "PVP", gridColumnsTypes.Número, mascaraPVP, 4);
            }

            void Descuentos__Error_Validar_Valor(string tcErrorMessage)
            {
              
            }

            /// <summary>
            /// Key set for one row. _LinDesc acts as the filter and starts as "", and _Linea is the
            /// line-number field and starts at 0.
            /// </summary>
            public class Clave : IClaves
            {
                public ClaveTRel _LinDesc { get; set; }
                public ClaveTRel _Linea { get; set; }
                public Clave()
                {
                    _LinDesc = new ClaveTRel();
                    _LinDesc._EsFiltro = true;
                    _LinDesc._Valor = "";

                    _Linea = new ClaveTRel();
                    _Linea._EsCampoLinea = true;
                    _Linea._Valor = 0;
                }
              
            }

            /// <summary>
            /// One discount row. Article, family, subfamily and brand are mutually exclusive:
            /// setting one of them to a non-blank value clears the other three.
            /// </summary>
            public class Descuento : ILinTRel
            {
                // Variables de la tabla
                private int _nLinea = 0;
                private string _cArticulo = "";
                private string _cFamilia = "";
                private string _cSubfamilia = "";
                private string _cMarca = "";
                private decimal _nUni_Ini = 0;
                private decimal _nUni_Fin = 0;
                private decimal _dDto1 = 0;
                private decimal _dDto2 = 0;
                private string _cDefinicion = "";
                /// <summary>
                /// Both dates start at the current moment; the getters and setters cut them down to
                /// the date part.
                /// </summary>
                private DateTime _dFecha_ini = DateTime.Now;
                private DateTime _dFecha_fin = DateTime.Now;
                private decimal _dPVP = 0;
                private string _cCodigoLinea = "";
                /// <summary>
                /// The default currency is taken from the global "wc_Moneda" when the row is
                /// created.
                /// </summary>
                private string _cMoneda = Convert.ToString(EW_GLOBAL._GetVariable("wc_Moneda"));
                /// <summary>
                /// Parent collection, set through _Parent. Setters use it for validation, loading
                /// state, edit state and the grid used for error messages.
                /// </summary>
                private Descuentos loParent;

                public string _LinDesc
                {
                    get { return _cCodigoLinea; }
                    set { _cCodigoLinea = value; }
                }
                public int _Linea
                {
                    get { return _nLinea; }
                    set {  _nLinea = value; }
                }
                 public string _Articulo
                {
                    get { return _cArticulo; }
                    // A change is validated only when a parent is present. A true result from
                    // CamposTRel_Validar_Valor rejects the change and restores the old value. A
                    // non-blank accepted value clears the other three fields; those clears pass ""
                    // and therefore do not cascade further. Example: with family "01", setting
                    // article "A1" empties family, brand and subfamily.
                    set {
                        
                        if (_cArticulo != value && loParent != null && loParent.CamposTRel_Validar_Valor("_Articulo", value, this))
                            value = this._cArticulo;

                        if ((_cArticulo != value))
                        {
                            _cArticulo = value;

                            if (!string.IsNullOrWhiteSpace(value))
                            {
                                _Familia = "";
                                _Marca = "";
                                _Subfamilia = "";
                            }

                        }  
                    }
                }

                 public string _Familia
                 {
                     get { return _cFamilia; }
                     // Same flow as _Articulo, but an accepted value is replaced by what
                     // validation returns in rValue before it is stored and compared.
                     set {
                         object rValue;
                         if (_cFamilia != value && loParent != null)
                         {
                            if(loParent.CamposTRel_Validar_Valor("_Familia", value, this, out rValue))
                                value = this._cFamilia;
                            else
                                value = rValue.ToString (); 
                         }
                         

                         if ((_cFamilia != value))
                         {
                             _cFamilia = value;

                             if (!string.IsNullOrWhiteSpace(value))
                             {
                                 _Articulo = "";
                                 _Marca = "";
                                 _Subfamilia = "";
                             }
                         }
                     }
                 }
                 public string _Subfamilia
                 {
                     get { return _cSubfamilia; }
                     // Subfamily follows the _Familia pattern and clears article, family and brand
                     // when non-blank.
                     set {
                         object rValue;
                         if (_cSubfamilia != value && loParent != null)
                         {
                             if (loParent.CamposTRel_Validar_Valor("_Subfamilia", value, this, out rValue))
                                 value = this._cSubfamilia;
                             else
                                 value = rValue.ToString();
                         }

                         if ((_cSubfamilia != value))
                         {
                             _cSubfamilia = value;

                             if (!string.IsNullOrWhiteSpace(value))
                             {
                                 _Articulo = "";
                                 _Familia = "";
                                 _Marca = "";
                             }
                         }
                     }
                 }
                 public string _Marca
                 {
                     get { return _cMarca; }
                     // Brand follows the _Familia pattern and clears article, family and subfamily
                     // when non-blank.
                     set {
                         object rValue;
                         if (_cMarca != value && loParent != null)
                         {
                             if (loParent.CamposTRel_Validar_Valor("_Marca", value, this, out rValue))
                                 value = this._cMarca;
                             else
                                 value = rValue.ToString();
                         }

                         if ((_cMarca != value))
                             {
                                 _cMarca = value;

                                 if (!string.IsNullOrWhiteSpace(value))
                                 {
                                     _Articulo = "";
                                     _Familia = "";
                                     _Subfamilia = "";
                                 }
                             }

                     }
                 }
                 public string _Definicion
                 {
                     get { return _cDefinicion; }
                     set {  _cDefinicion = value; }
                 }
                 public decimal _Uni_Ini
                 {
                     get { return _nUni_Ini; }
                     // The range is checked only while the parent is not loading and the main
                     // record is being edited or entered. Outside that, any value is stored as
                     // given.
                     set
                     {
                         if( !this.loParent._bIsLoading && 
                             (( this.loParent._ewMantePrincipal._Estado == ewMante._EstadosMantenimiento.EditandoRegistro ) || 
                                (this.loParent._ewMantePrincipal._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo ))
                          )
                         {
                            
                            // A start above the end is accepted only when both are still 0, and
                            // then the end moves too. Example: 0/0 set to 5 becomes 5/5, while 2/4
                            // set to 5 shows an error and stays 2/4.
                            if(this._nUni_Fin < value) 
                            {
                                if ((this._nUni_Ini == 0) && ( this._nUni_Fin == 0))
                                {
                                    _nUni_Ini = value;
                                    this._nUni_Fin = value;
                                }
                                else
                                {
                                    ((Mantegrid)this.loParent._Grid)._Show_Error_Message("No se puede introducir unidades desde mayor que unidades hasta ");
                                    value = _nUni_Ini;
                                }
                            }

                         }

                         _nUni_Ini = value;
                     }
                 }
                 	
                 public decimal _Uni_Fin
                 {
                     get { return _nUni_Fin; }
                     // Under the same editing condition, an end below the start shows an error and
                     // keeps the old end. Example: start 10 with end set to 5 keeps the previous
                     // end. There is no zero-pair exception here.
                     set {

                         if (!this.loParent._bIsLoading &&
                           ((this.loParent._ewMantePrincipal._Estado == ewMante._EstadosMantenimiento.EditandoRegistro) ||
                              (this.loParent._ewMantePrincipal._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo))
                        )
                         {

                             if (this._nUni_Ini > value)
                             {
                                 ((Mantegrid)this.loParent._Grid)._Show_Error_Message("No se puede introducir unidades hasta menor que unidades desde ");
                                 value = _nUni_Fin;
                             }
                             
                         }

                         _nUni_Fin = value;
                     }
                 }
                 public decimal _Dto1
                 {
                     get { return _dDto1; }
                     set {  _dDto1 = value; }
                 }
                 public decimal _Dto2
                 {
                     get { return _dDto2; }
                     set { _dDto2 = value; }
                 }
                 public DateTime _Fecha_Ini
                 {
                     // The getter also writes the truncated date back to the field.
                     get {
                         _dFecha_ini = _dFecha_ini.Date; 
                         return this._dFecha_ini; 
                     }
                     set {

                         if (!this.loParent._bIsLoading &&
                           ((this.loParent._ewMantePrincipal._Estado == ewMante._EstadosMantenimiento.EditandoRegistro) ||
                              (this.loParent._ewMantePrincipal._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo))
                        )
                         {

                            // During editing, a start later than the stored end shows an error and
                            // keeps the old start. The stored value is then cut to its date part.
                            if (this._dFecha_fin < value)
                            {
                                ((Mantegrid)this.loParent._Grid)._Show_Error_Message("No se puede introducir fecha inicial mayor que fecha final ");
                                value = this._dFecha_ini;
                            }
                         }
                        
                        this._dFecha_ini=value;
                        _dFecha_ini = _dFecha_ini.Date;

                     }
                 }
                 
                 public DateTime _Fecha_Fin
                 {
                     get {

                         _dFecha_fin = _dFecha_fin.Date;
                         return this._dFecha_fin;
                     }
                     set {

                         // Mirrors _Fecha_Ini: an end earlier than the start is rejected while
                         // editing, and the result is stored as a date only.
                         if (!this.loParent._bIsLoading &&
                          ((this.loParent._ewMantePrincipal._Estado == ewMante._EstadosMantenimiento.EditandoRegistro) ||
                             (this.loParent._ewMantePrincipal._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo))
                       )
                         {

                             if (this._dFecha_ini > value)
                             {

                                 ((Mantegrid)this.loParent._Grid)._Show_Error_Message("No se puede introducir fecha final menor que fecha inicial ");
                                 value = this._dFecha_fin;

                             }

                         }

                         this._dFecha_fin = value;
                         _dFecha_fin = _dFecha_fin.Date;

                     }
                 }

                 public decimal _PVP
                 {
                     get { return _dPVP; }
                     set { _dPVP = value; }
                 }
                 
                 public String _Moneda
                 {
                     // A blank stored currency falls back to the global "wc_Moneda" on every read.
                     // A null assignment keeps the current value.
                     get {

                         if (string.IsNullOrWhiteSpace(_cMoneda))
                             _cMoneda = Convert.ToString(EW_GLOBAL._GetVariable("wc_Moneda"));

                         return _cMoneda;
                     }
                     set { 
                         
                         if(value==null)
                            value = _cMoneda; 
                         
                         _cMoneda = value; 
                     }
                 }

                /// <summary>
                /// Typed as object to match the row interface. The value is cast to Descuentos, so
                /// any other type throws InvalidCastException.
                /// </summary>
                public object _Parent
                {
                    get { return this.loParent; }
                    set { this.loParent = (Descuentos)value; }

                }

                /// <summary>
                /// Copies the backing fields directly, so no validation, field clearing or range
                /// checks run. loParent is not copied, which leaves the clone without a parent.
                /// </summary>
                public Descuento _Clonar()
                {

                    return new Descuento()
                    {
                        _cCodigoLinea = this._cCodigoLinea,
                        _nLinea = this._nLinea,
                        _cDefinicion = this._cDefinicion,
                        _cArticulo = this._cArticulo,
                        _cFamilia = this._cFamilia,
                        _cSubfamilia = this._cSubfamilia,
                        _cMarca = this._cMarca,
                        _dDto1 = this._dDto1,
                        _dDto2 = this._dDto2,
                        _nUni_Ini = this._nUni_Ini,
                        _nUni_Fin = this._nUni_Fin,
                        _dPVP = this._dPVP,
                        _dFecha_ini = this._dFecha_ini,
                        _dFecha_fin = this._dFecha_fin,
                        _Moneda = _cMoneda
                        
                    };
                }

                /// <summary>
                /// True when at least one of article, family, brand or subfamily is non-blank.
                /// Dates, units, discounts and price do not count.
                /// </summary>
                public bool Fila_Plena()
                {
                    return (!string.IsNullOrWhiteSpace(this._Articulo) ||
                            !string.IsNullOrWhiteSpace(this._Familia) ||
                            !string.IsNullOrWhiteSpace(this._Marca) ||
                            !string.IsNullOrWhiteSpace(this._Subfamilia));
                }



            }
        }
    }

    
}
