/*
 * Maintenance for routes stored in the Gestion table Rutas, with a child grid of the zones
 * assigned to each route, kept in the comunes table Zonas. Ruta creates its ZonasRuta lazily on
 * first use, registers it as a related maintenance, and reloads or discards it whenever the route
 * itself is loaded. Deleting a route is refused while any of C_ALBVEN, C_PEDIVE, CLIENTES or
 * C_PRESUV has rows with its code. A successful delete also removes its zones unless wl_torbetro
 * is set. ZonaRuta is one grid line: its zone setter zero-pads codes, consults the parent's
 * validation and calls the parent's _Exportar_Null when a value changes.
 */
using System;
using System.Data;
using System.Windows.Forms;

using brinoria.db;
using brinoria.enumerations;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.interficies;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.objetos.UserControls;
using brinoria.cliente.Forms;
using brinoria.txtbox.UserControls;

namespace brinoria.cliente
{
    public class Ruta : ewMante
    {
        /// <summary>
        /// Read once per instance in _CargaPropiedades. Besides choosing the form and controlling
        /// the zone reload, it also decides whether _Delete removes the route's zones.
        /// </summary>
        private bool _llTorbetro;

        private ZonasRuta _oZonasRuta;
        /// <summary>
        /// Lazy getter. The first read builds the zone list for the current _Codigo, registers it
        /// with _AddManteTRel and runs _Load. Until something reads this property, the route has no
        /// zone list at all.
        /// </summary>
        public ZonasRuta _ZonasRuta
        {
            get
            {
                if (_oZonasRuta == null)
                {
                    _oZonasRuta = new ZonasRuta(_Codigo);
                    this._AddManteTRel(_oZonasRuta);
                    _oZonasRuta._Load();
                }
                return _oZonasRuta;
            }
        }

        public override AccionTraspasoUltimoEjercicio _TraspasoUltimoEjercicio { get; } = AccionTraspasoUltimoEjercicio.Informar;

        public Ruta()
        {
            // Table, key and form settings are loaded before anything else touches the
            // maintenance.
            _CargaPropiedades();
        }

        public Ruta(string tcCodigo)
        {
            // _CargaPropiedades runs before _Codigo is assigned, so the table settings are in
            // place first.
            _CargaPropiedades();
            _Codigo = tcCodigo;
        }

        private void _CargaPropiedades()
        {
            // When "wl_torbetro" is set, the custom route form is not used and _Load does not refresh
            // the zones.
            _llTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
            _Clave = "Codigo";
            _DataBase = "Gestion";
            _Tabla = "Rutas";
            _TituloMantenimiento = "Mantenimiento de Rutas";
            _Pantalla = "RUTAS";
            if (!_llTorbetro)
            {
                // frmRutas becomes the edit form only outside Torbetro mode. Otherwise the form
                // type is left as the base class set it.
                _FormManteBaseType = typeof(frmRutas);
            }
        }

        /// <summary>
        /// After the route loads, an existing zone list is rekeyed to the route's code and
        /// reloaded, but only if its grid exists. Without a grid the list is dropped, so the next
        /// read of _ZonasRuta rebuilds it for the current code. A list that was never created stays
        /// null here.
        /// </summary>
        public override void _Load()
        {
            base._Load();
            if (!_llTorbetro && _oZonasRuta != null)
            {
                if (_oZonasRuta._Grid != null)
                {
                    _oZonasRuta._Claves._Ruta._Valor = this._Codigo;
                    _oZonasRuta._Load();
                }
                else _oZonasRuta = null;
            }
        }

        /// <summary>
        /// Runs one count query per referencing table and stops at the first non-zero count. The
        /// base delete runs only when all four counts are zero. Example: for a route used by two
        /// customers, the first two checks pass, CLIENTES returns 2, and the method returns false
        /// with the error message, leaving the route untouched.
        /// </summary>
        public override bool _Delete()
        {
            bool lnResult = false;
            string lcException = string.Empty;

            DataTable loTable = new DataTable();
            // The same loTable receives each result in turn. Rows[0][0] is the single COUNT(*)
            // value.
            DB.SQLExec("SELECT count(*) FROM " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " WHERE Ruta = " + DB.SQLString(_Codigo) + " ", ref loTable);
            if (loTable != null && Convert.ToInt32(loTable.Rows[0][0]) == 0)
            {
                DB.SQLExec("SELECT count(*) FROM " + DB.SQLDatabase("GESTION", "C_PEDIVE") + " WHERE Ruta = " + DB.SQLString(_Codigo) + " ", ref loTable);
                if (loTable != null && Convert.ToInt32(loTable.Rows[0][0]) == 0)
                {
                    DB.SQLExec("SELECT count(*) FROM " + DB.SQLDatabase("GESTION", "CLIENTES") + " WHERE Ruta = " + DB.SQLString(_Codigo) + " ", ref loTable);
                    if (loTable != null && Convert.ToInt32(loTable.Rows[0][0]) == 0)
                    {
                        DB.SQLExec("SELECT count(*) FROM " + DB.SQLDatabase("GESTION", "C_PRESUV") + " WHERE Ruta = " + DB.SQLString(_Codigo) + " ", ref loTable);
                        if (loTable != null && Convert.ToInt32(loTable.Rows[0][0]) == 0)
                        {
                            lnResult = true;
                        }
                    }
                }
            }
            if (lnResult)
            {
                lnResult = base._Delete();
                // Reading _ZonasRuta here creates and loads the zone list if it was never opened,
                // so zones are deleted even when the grid was never shown. This happens only after
                // the route delete succeeded.
                if (lnResult && !_llTorbetro && _ZonasRuta != null)
                {
                    _ZonasRuta._Delete();
                }
                return lnResult;
            }
            this._Error_Message = "Este código de Ruta está asignado a documentos de venta. No se puede borrar el código de actividad.";
            return lnResult;
        }

        public string _Sucursal
        {
            get
            {
                // Maps to the SUCURSAL field when the route's field list has it. Otherwise reads
                // return an empty string and writes are ignored.
                return (_lisCampos.ContainsKey("SUCURSAL")) ? _lisCampos["SUCURSAL"]._NewVal.ToString() : "";

            }
            set
            {
                if (_lisCampos.ContainsKey("SUCURSAL"))
                {
                    _lisCampos["SUCURSAL"]._NewVal = value;
                }
            }
        }

        /// <summary>
        /// Before the chart form opens, its route from/to filter is narrowed to this route's code
        /// alone.
        /// </summary>
        public override void _Evento_ShowGrafica_before(object sender, ref FormListado toForm, ref bool tlOk)
        {
            ((txtRutaDesdeHasta)toForm._Filtros["txtRutaDesdeHasta"])._SetValorUnico(this._Codigo);
        }

        protected override void _Inicializar()
        {
            // In Torbetro mode, route codes accept digits only.
            if (_Torbetro)
            {
                ((FormMante)_FormMante).ewtextboxCodigo._SoloNumeros = true;
            }
        }

        

        /// <summary>
        /// Clase mantenimiento que gestiona la relación entre rutas y zonas.
        /// </summary>
        public class ZonasRuta : ewManteTRel<ZonasRuta.ZonaRuta, ZonasRuta.Clave>
        {
            #region DEFINICIÓN DE CLAVES

            /// <summary>
            /// Marks _Ruta as the filter key and _Zona as a non-filter key. Both start as empty
            /// strings until the constructor that takes a route code fills _Ruta.
            /// </summary>
            public class Clave : IClaves
            {
                public ClaveTRel _Ruta { get; set; }
                public ClaveTRel _Zona { get; set; }

                public Clave()
                {
                    _Ruta = new ClaveTRel();
                    _Ruta._EsFiltro = true;
                    _Ruta._Valor = "";

                    _Zona = new ClaveTRel();
                    _Zona._EsFiltro = false;
                    _Zona._Valor = "";
                }

            }

            /// <summary>
            /// The parameterless constructor leaves the route key empty, so a caller must set
            /// _Claves._Ruta._Valor before loading.
            /// </summary>
            public ZonasRuta()
            {
                CrearEstructura();
            }

            public ZonasRuta(string tcCodigoRuta)
            {
                CrearEstructura();
                _Claves._Ruta._Valor = tcCodigoRuta;
            }

            /// <summary>
            /// Declares the grid columns. Ruta, Zona and Descripcio are always added. The optional
            /// columns Guid, Importar, Guid_exp, Exportar, Com_estado, Com_fecha, Com_ini and
            /// Sucursal are added only when SQLExisteCampo finds them in comunes.Zonas, so the
            /// column set follows the installed schema. Each optional column is added with
            /// Visible.No, Updatable.Si and Editable.No.
            /// </summary>
            private void CrearEstructura()
            {
                _DataBase = "comunes";
                _Tabla = "Zonas";
                _Condicion = "";
                _Titulo_Browser = "Buscar zona";

                Boolean llSQLUnico = true;
                Boolean llVisible = false;
                Boolean llEditable = true;
                Boolean llUpdatable = false;
                Boolean llRequerido = true;

                String lcTituloCod = "Zona";
                String lcTituloDes = "Nombre";


                this._AddCampoTRel("_Ruta", "Ruta", llVisible, llRequerido, llUpdatable, "",
                                         gridColumnsTypes.Texto, null, 0, null);
                ewCampoTRel loNuevoOrden = this._AddCampoTRel("_Zona", "Zona", llSQLUnico, llRequerido, llEditable, lcTituloCod,
                                                 gridColumnsTypes.Texto, null, 0, null);
                // Turning off duplicates on the zone column makes a repeated zone value within the
                // route be refused with the message set on the next line.
                loNuevoOrden._PermiteDuplicados = false;
                loNuevoOrden._Error_Duplicados = "Esta zona ya está asignada a la ruta." + Environment.NewLine + "No se permiten valores duplicados en la zona.";


                this._AddCampoTRel("_Nombre", "Descripcio", llSQLUnico, llRequerido, llEditable, lcTituloDes,
                                         gridColumnsTypes.Texto, null, 0, null);
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Guid"))
                {
                    this._AddCampoTRel("_Guid", "Guid", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "",
                                                 gridColumnsTypes.Texto, null, 0, null);
                }
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Importar"))
                {
                    this._AddCampoTRel("_Importar", "Importar", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "",
                                                 gridColumnsTypes.Texto, null, 0, null);
                }
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Guid_exp"))
                {
                    this._AddCampoTRel("_Guid_Exp", "Guid_exp", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "",
                                                 gridColumnsTypes.Texto, null, 0, null);
                }
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Exportar"))
                {
                    this._AddCampoTRel("_Exportar", "Exportar", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "",
                                                 gridColumnsTypes.Texto, null, 0, null);
                }
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Com_estado"))
                {
                    this._AddCampoTRel("_Com_estado", "Com_estado", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "",
                                                 gridColumnsTypes.Texto, null, 0, null);
                }
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Com_fecha"))
                {
                    this._AddCampoTRel("_Com_fecha", "Com_fecha", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "",
                                                 gridColumnsTypes.Texto, null, 0, null);
                }
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Com_ini"))
                {
                    this._AddCampoTRel("_Com_ini", "Com_ini", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "",
                                                 gridColumnsTypes.Texto, null, 0, null);
                }
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Sucursal"))
                {
                    this._AddCampoTRel("_Sucursal", "Sucursal", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "",
                                                 gridColumnsTypes.Texto, null, 0, null);
                }
            }

            /// <summary>
            /// Evento que se lanza cuando se genera una nueva fila en el grid de zonas y rutas.
            /// </summary>
            /// <param name="tnInsertLinea"></param>
            private void ZonasRuta_ManteGrid__DataSource_Row_New_Event(int tnInsertLinea)
            {
                // A new row gets blank placeholders: the zone as spaces to the configured wn_zona
                // length, and the name as 50 spaces. Because the zone is whitespace, the
                // zero-padding in the _Zona setter is skipped, and Fila_Plena reports such a row
                // as not full.
                Int32 lnLenZona = Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_zona));
                _CurrentItem._Zona = new string(' ', lnLenZona);
                _CurrentItem._Nombre = new string(' ', 50);

            }
            /// <summary>
            /// Configura los eventos del grid de zonas de la ruta
            /// </summary>
            protected override void _Configurar_Grid()
            {
                base._Configurar_Grid();

                //ADD-(Eventos_grid) Eventos del grid
                _ManteGrid._DataSource_Row_New_Event += new Mantegrid._DataSource_Row_New_Event_Handler(ZonasRuta_ManteGrid__DataSource_Row_New_Event);                
                // Attaches the check that refuses removing a zone row while customers of this
                // route still use that zone.
                _ManteGrid._Row_Delete_Before += new Mantegrid._Row_Delete_Before_Handler(_ManteGrid__Row_Delete_Before);
            }

            /// <summary>
            /// The route comes from the current key and the zone from the row's first cell. Setting
            /// tlOk to false cancels the delete after the error is shown.
            /// </summary>
            void _ManteGrid__Row_Delete_Before(DataGridViewRow tdgvRowDelete, ref bool tlOk)
            {
                if (ExisteZonaEnClientes(Convert.ToString(this._Claves._Ruta._Valor), Convert.ToString(tdgvRowDelete.Cells[0].Value)) == true)
                {
                    this._Show_Error_Message("No se puede eliminar la zona ya que existen clientes con esta zona asignada");
                    tlOk = false;
                }
            }

            /// <summary>
            /// Devuelve true si existe la zona en alguno de los clientes de la ruta.
            /// </summary>
            /// <param name="tcRuta">Ruta a la que pertenece los clientes.</param>
            /// <param name="tcZona">Zona a la que pertenecen los clientes.</param>
            /// <returns></returns>
            private bool ExisteZonaEnClientes(string tcRuta, string tcZona)
            {
                DataTable tablaClientes = new DataTable();
                bool existeClientes = false;

                // Any matching customer row is enough. A null result counts as no customers, and
                // the table is disposed before the answer is returned.
                DB.SQLExec("SELECT ruta, zona FROM " + DB.SQLDatabase("GESTION", "CLIENTES") + " WHERE ruta = " + DB.SQLString(tcRuta) + " AND zona = " + DB.SQLString(tcZona), ref tablaClientes);
                if (tablaClientes != null && tablaClientes.Rows.Count > 0)
                {
                    existeClientes = true;
                }
                FUNCTIONS._DisposeDatatable(tablaClientes);

                return existeClientes;

            }


            public delegate void _Error_Validar_ZonaRuta_Handler(string tcErrorMessage);

            /// <summary>
            /// Definición de las propiedades correspondientes a los campos que componen la linea de detalle 
            /// del mantenimiento
            /// </summary>
            public class ZonaRuta : ILinTRel
            {
                /// <summary>
                /// The zone length is read from the global field-length settings when the line
                /// object is created. The _Zona setter uses it for padding.
                /// </summary>
                private int lnLenZona = Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_zona));

                private string _cRuta = "";
                public string _Ruta
                {
                    get { return this._cRuta; }
                    set
                    {
                        // Only a real change calls the parent's _Exportar_Null. Assigning the
                        // route it already holds does nothing.
                        if (value != this._cRuta)
                        {
                            this._cRuta = value;
                            this.loParent._Exportar_Null();
                        }
                    }
                }

                private string _cZona = "";
                public string _Zona
                {
                    get { return this._cZona; }
                    set
                    {
                        // A non-blank code is trimmed and left-padded with zeros when it is
                        // shorter than the configured length. Example: with a length of 3, ' 7 '
                        // becomes '7' and then '007'. A code whose trimmed length already reaches
                        // the limit is kept exactly as given, untrimmed.
                        string valoracero = value;
                        if (!String.IsNullOrWhiteSpace(valoracero))
                        {
                            valoracero = valoracero.Trim();
                            if (valoracero.Length < lnLenZona)
                            {
                                valoracero = valoracero.PadLeft(lnLenZona, '0');
                                value = valoracero;
                            }
                        }

                        // When the value differs from the current one and the parent's
                        // CamposTRel_Validar_Valor returns true, the new value is dropped and the
                        // current zone kept. With no parent, no validation call is made.
                        if ((_cZona != value) && (loParent != null) && (loParent.CamposTRel_Validar_Valor("_Zona", value, this)))
                        {
                            value = _cZona;
                        }

                        // Only a value that survives the check above is stored, and storing it
                        // calls the parent's _Exportar_Null.
                        if (this._cZona != value)
                        {
                            this._cZona = value;
                            this.loParent._Exportar_Null();

                        }
                    }
                }

                private object _cNombre = "";
                /// <summary>
                /// Unlike _Ruta and _Zona, setting the name stores any object as is and never calls
                /// _Exportar_Null.
                /// </summary>
                public object _Nombre
                {
                    get { return this._cNombre; }
                    set
                    {
                        this._cNombre = value;
                    }
                }

                private string _cGuid_Exp = "";
                public string _Guid_Exp
                {
                    get { return this._cGuid_Exp; }
                    set { this._cGuid_Exp = value; }
                }

                private string _cGuid = "";
                public string _Guid
                {
                    get { return this._cGuid; }
                    set { this._cGuid = value; }
                }

                private DateTime? _dImportar;
                public DateTime? _Importar
                {
                    get { return this._dImportar; }
                    set { this._dImportar = value; }
                }
                
                private DateTime? _dExportar;
                public DateTime? _Exportar
                {
                    get { return this._dExportar; }
                    set { this._dExportar = value; }
                }
                
                private int _nCom_estado;
                public int _Com_estado
                {
                    get { return this._nCom_estado; }
                    set { this._nCom_estado = value; }
                }
                
                private DateTime _dCom_fecha;
                public DateTime _Com_fecha
                {
                    get { return this._dCom_fecha; }
                    set { this._dCom_fecha = value; }
                }
                
                private DateTime _dCom_ini;
                public DateTime _Com_ini
                {
                    get { return this._dCom_ini; }
                    set { this._dCom_ini = value; }
                }

                private string _cSucursal = "";
                public string _Sucursal
                {
                    get { return this._cSucursal; }
                    set { this._cSucursal = value; }
                }

                /// <summary>
                /// Set through _Parent, which casts the value to Ruta.ZonasRuta. The _Ruta and
                /// _Zona setters call methods on it.
                /// </summary>
                Ruta.ZonasRuta loParent;

                public object _Parent
                {
                    get { return loParent; }
                    set { loParent = ((Ruta.ZonasRuta)value); }
                }

                /// <summary>
                /// Comprueba que el código de la zona esté informado
                /// </summary>
                /// <returns></returns>
                public bool Fila_Plena()
                {
                    // A line counts as full only when its zone holds a non-whitespace code. The
                    // name is not checked.
                    return !String.IsNullOrWhiteSpace(this._Zona);
                }

            }
        }

        #endregion

    }
}
