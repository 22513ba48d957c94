/*
 * Holds one field line of a template, keyed by template code and line number. It keeps that line
 * in step with the PLINTER_D table, with an optional PLINTER_D1 detail row linked through
 * _Id_rela, and with PLINTER_D2 child rows held in _Plinter_d2. Many setters have side effects:
 * assigning _IdCampo, _IdCampo_D1 or a non-blank _Titulo re-reads the field definition through
 * asignarPropiedades and asignarValoresDefecto, and assigning a table id looks up that table's
 * name. Because of this, the order in which _Load and _LoadImportacion assign properties decides
 * which values survive. Default-value metadata is cached per field id in a static dictionary
 * shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.db;
using System.ComponentModel;
using brinoria.global;
using gardenix.idatos.DataAccess.Interfaz;
using gardenix.idatos.Negocio.Interficies;
using gardenix.idatos.Negocio.Mantes;

namespace gardenix.idatos.Negocio.Clases
{
    public class plinter_d : ILineaPlinterD
    {
        /// <summary>
        /// Data-access object resolved in the constructor; LoadPlinter_d uses it, and
        /// _LoadImportacion uses it to read the PLINTER_D1 and PLINTER_D2 rows.
        /// </summary>
        public IPlinter_dDA _plinter_dDA;


        #region Static caches for repeated lookups (#69)

        /// <summary>
        /// Keyed by field id and shared by all instances for the life of the process. Each tuple
        /// holds, in order, the trimmed val_def, the trimmed valores, whether val_def is non-blank,
        /// the repetir flag, the trimmed field name and the data type. An id is filled on its first
        /// asignarValoresDefecto call and is never refreshed or removed in this class.
        /// </summary>
        private static Dictionary<int, Tuple<string, string, bool, bool, string, string>> _cacheValoresDefecto = new Dictionary<int, Tuple<string, string, bool, bool, string, string>>();

        #endregion


        public plinter_d()
        {
            // Takes whichever IPlinter_dDA the shared dependency injector hands out at
            // construction time.
            this._plinter_dDA = brinoria.global.DependencyInjection.DependencyInjector.Instance.Retrieve<IPlinter_dDA>();
        }

        private string _cCodigo = string.Empty;
        /// <summary>
        /// Codigo de plantilla a la que pertenece el campo
        /// </summary>
        public string _Codigo { get => _cCodigo; set => _cCodigo = value; }

        /// <summary>
        /// Linea de la plantilla a la que pertenece el campo
        /// </summary>
        int _nLinea;

        public int _Linea { get => _nLinea; set => _nLinea = value; }

        /// <summary>
        /// Identificador unico del detalle ( que relacion lo une con PLINTER_D1)
        /// </summary>
        public string _Id_rela { get; set; } = Guid.NewGuid().ToString().ToUpper();

        int _nIdTabla;
        /// <summary>
        /// Id de tabla del campo
        /// </summary>
        public int _IdTabla { get => _nIdTabla; set {
                _nIdTabla = value;
                // The name is looked up first by ID in the common TABLAS and, only if that yields
                // blank, in TABLAS_VIR. For example, an id absent from TABLAS but present in
                // TABLAS_VIR gets the virtual table's name. Both queries can run on every
                // assignment, even when the value is unchanged or zero.
                var tablaNombre = DB.SQLValor("TABLAS", "ID", Convert.ToString(value), "TABLA", "COMUNES").ToString();
                if (string.IsNullOrWhiteSpace(tablaNombre)) tablaNombre = DB.SQLValor("TABLAS_VIR", "ID", Convert.ToString(value), "TABLA", "IDATOS").ToString();
                _TablaNombre = tablaNombre; } }

        private string _cTablaNombre = string.Empty;
        /// <summary>
        /// Tabla a la que pertenece el campo
        /// </summary>
        public string _TablaNombre { get => _cTablaNombre; set => _cTablaNombre = value; }

        private string _cColumna = string.Empty;
        /// <summary>
        /// Columna en la que se visualiza el dato
        /// </summary>
        public string _Columna { get => _cColumna; set => _cColumna = value; }

        private string _cTitulo = string.Empty;
        /// <summary>
        /// Se usa principalmente para los campos creados manualmente.
        /// </summary>
        public string _Titulo
        {
            get => _cTitulo;
            set
            {
                _cTitulo = value;
                // A non-blank title marks the line as manual (not auto). Unless a detail field is
                // already chosen (_IdCampo_D1 > 0), it then re-reads the properties and defaults
                // of the current _IdCampo with _Auto now false, so a detail table can be derived
                // from idmante.
                if (!String.IsNullOrWhiteSpace(value))
                {
                    this._Auto = false;
                    if (this._IdCampo_D1 <= 0)
                    {
                        this.asignarPropiedades(this._IdCampo);
                        this.asignarValoresDefecto(this._IdCampo);
                    }
                }
            }
        }

        int _nIdCampo;
        /// <summary>
        /// Id del campo
        /// </summary>
        public int _IdCampo 
        {
            get => _nIdCampo;
            set 
            {
                // Only a changed id triggers the definition reads; assigning the same id again
                // skips them but still applies the zero rule below.
                if (_nIdCampo != value)
                {
                    this.asignarPropiedades(value);
                    this.asignarValoresDefecto(value);
                    // A non-zero field id marks the line importable, and 0 marks it not
                    // importable.
                    _bImportable = value != 0;
                }
                // The new id is stored only after both reads have run, so during those calls
                // _IdCampo still returns the previous id.
                _nIdCampo = value;
                // Clearing the field id also resets _IdCampo_D1 to 0. If _IdCampo_D1 held another
                // value, this runs asignarValoresDefecto(0) and blanks the default-value fields.
                if (_nIdCampo == 0) this._IdCampo_D1 = 0;
            }
        }

        string _cNombreCampo = string.Empty;
        /// <summary>
        /// Nombre del campo
        /// </summary>
        public string _NombreCampo { get => _cNombreCampo; set => _cNombreCampo = value; }

        /// <summary>
        /// Set only by _LoadImportacion, which resets it to 0 and then takes it from
        /// CAMPOS_VIR.id_real when the detail field is found there.
        /// </summary>
        private int _cIdCampoReal_D1 = 0;
        /// <summary>
        /// Id de campo usado en el detalle (si es de virtual)
        /// </summary>
        public int _IdCampoReal_D1 { get => _cIdCampoReal_D1; set => _cIdCampoReal_D1 = value; }

        /// <summary>
        /// Set only by _LoadImportacion, through the backing field, to the idtabla of the CAMPOS
        /// row whose idcampo equals _IdCampoReal_D1; otherwise it keeps whatever it held before.
        /// </summary>
        private int _cIdTablaReal_D1 = 0;
        /// <summary>
        /// Id de tabla usado en el detalle (si es de virtual)
        /// </summary>
        public int _IdTablaReal_D1 { get => _cIdTablaReal_D1; set => _cIdTablaReal_D1 = value; }


        /// <summary>
        /// Read by asignarPropiedades: when true, the detail table and _Detalle are left untouched.
        /// _Load and _LoadImportacion overwrite it from the row after the field id has been
        /// assigned.
        /// </summary>
        bool _bAuto;
        /// <summary>
        /// Campo auto ? o de detalle
        /// </summary>
        public bool _Auto { get => _bAuto; set => _bAuto = value; }


        /// <summary>
        /// Decides whether _Save upserts or deletes the PLINTER_D1 row and whether _Delete removes
        /// it. asignarPropiedades sets it from whether a non-zero detail table was found.
        /// </summary>
        bool _bDetalle;
        /// <summary>
        /// Que sea detalle
        /// </summary>
        public bool _Detalle { get => _bDetalle; set => _bDetalle = value; }

        /// <summary>
        /// Decides whether PLINTER_D2 children are loaded by _Load, and whether _Save saves or
        /// deletes them.
        /// </summary>
        bool _bInfAdi;
        /// <summary>
        /// Que tenga Informacion Adicional por campo
        /// </summary>
        public bool _InfAdi { get => _bInfAdi; set => _bInfAdi = value; }

        string _cValDef = string.Empty;
        /// <summary>
        /// Valor por defecto
        /// </summary>
        /// 
        public string _ValDef { 
            get => _cValDef; 
            set  {
                // A value containing "wc_" anywhere is replaced, as a whole, by the result of
                // EW_GLOBAL._GetVariable for that value; any other value is stored as given.
                if (value.Contains("wc_"))
                {
                    _cValDef = EW_GLOBAL._GetVariable(value).ToString();
                }
                else
                {
                    _cValDef = value;
                }
            }
        }

        string _cValDefNombre = string.Empty;
        /// <summary>
        /// Nombre del valor por defecto
        /// </summary>
        /// 
        public string _ValDefNombre { get => _cValDefNombre; set {
                _cValDefNombre = value;
                // With no list of possible values, the display name and the stored default are the
                // same text. The name is therefore also copied into the default, writing the
                // backing field directly and skipping the wc_ substitution of _ValDef.
                if (string.IsNullOrWhiteSpace(_Valores)) _cValDef = value;
            }
        }

        /// <summary>
        /// Replaced by asignarPropiedades with the first definition row, or with campos(0) when the
        /// id is one of the header's table codes; left as it was when no definition row is found.
        /// </summary>
        campos _campo;
        /// <summary>
        /// Propiedades del campo (solo lectura)
        /// </summary>
        /// 
        public campos _Campo { get => _campo; set => _campo = value; }

        bool _bImportable;
        /// <summary>
        /// Propiedad Importable del campo
        /// </summary>
        /// 
        public bool _Importable { get => _bImportable ; set 
            {
                // Setting false clears _IdCampo, which re-runs the lookups for id 0 and sets the
                // flag false again through the _IdCampo setter; setting true only stores the flag.
                _bImportable = value;
                if (!value) this._IdCampo = 0;
            } 
        }

        /// <summary>
        /// Trimmed list of possible values from the field definition. When it is blank, several
        /// places treat the default as its own display name.
        /// </summary>
        string _cValores = string.Empty;
        /// <summary>
        /// Valores posibles del campo
        /// </summary>
        /// 
        public string _Valores { get => _cValores; set => _cValores = value; }


        /// <summary>
        /// asignarValoresDefecto sets this from whether val_def is non-blank, while
        /// asignarPropiedades sets it from whether valores is non-blank. The _IdCampo setter runs
        /// asignarValoresDefecto second, so its rule is the one that remains there.
        /// </summary>
        bool _bValorDefecto;
        /// <summary>
        /// Propiedad Si el campo tiene valor por defecto
        /// </summary>
        /// 
        public bool _ValorDefecto { get => _bValorDefecto; set => _bValorDefecto = value; }

        /// <summary>
        /// Taken from the cached repetir flag, and set false for field id 0.
        /// </summary>
        bool _bRepetir;
        /// <summary>
        /// Propiedad Si el campo tiene valor repetir
        /// </summary>
        /// 
        public bool _Repetir { get => _bRepetir; set => _bRepetir = value; }

        /// <summary>
        /// Used by asignarPropiedades to ask whether a field id is one of the header's table codes;
        /// when null, that check is skipped.
        /// </summary>
        plinter_c _oCabecera;
        /// <summary>
        /// Acceso a las propiedades de la cabecera
        /// </summary>
        /// 
        public plinter_c _Cabecera { get => _oCabecera; set => _oCabecera = value; }


        string _cDescripcion = string.Empty;
        /// <summary>
        ///Almacena una descripcion libre para usuario
        /// </summary>
        public string _Descripcion { get => _cDescripcion; set => _cDescripcion = value; }

        /// <summary>
        /// Filled from the sixth item of the cache tuple, and blanked by asignarPropiedades when no
        /// definition row exists.
        /// </summary>
        string _cTipo_Dato = string.Empty;
        /// <summary>
        ///Almacena el tipo de dato del campo (N,C,etc)
        /// </summary>
        public string _Tipo_Dato { get => _cTipo_Dato; set => _cTipo_Dato = value; }


        #region PLINTER_D1 (campos de detalle escogidos por cliente)

        int _nIdTabla_D1;
        /// <summary>
        /// Id de tabla del campo D1 
        /// </summary>
        public int _IdTabla_D1
        {
            get => _nIdTabla_D1;
            set
            {
                _nIdTabla_D1 = value;
                // Same two-step name lookup as _IdTabla. The name written here can afterwards be
                // replaced by asignarPropiedades and by asignarValoresDefecto.
                var tablaNombre = DB.SQLValor("TABLAS", "ID", Convert.ToString(value), "TABLA", "COMUNES").ToString();
                if (string.IsNullOrWhiteSpace(tablaNombre)) tablaNombre = DB.SQLValor("TABLAS_VIR", "ID", Convert.ToString(value), "TABLA", "IDATOS").ToString();
                _TablaNombre_D1 = tablaNombre;
            }

        }

        int _nIdCampo_D1;
        /// <summary>
        /// Id del campo D1
        /// </summary>
        public int _IdCampo_D1
        {
            get => _nIdCampo_D1;
            set
            {
                // -1 marks that no detail field is chosen: it loads the defaults of the main
                // _IdCampo and makes asignarValoresDefecto label the detail as SIN DETALLE. Any
                // other new value loads the defaults for that id, and 0 clears them. Re-assigning
                // the same value does nothing.
                if (_nIdCampo_D1 != value)
                {
                    // Stored before the call so that asignarValoresDefecto already sees the new
                    // value when it tests for -1.
                    _nIdCampo_D1 = value;
                    if (value == -1)
                    {
                        this.asignarValoresDefecto(_IdCampo);
                    }
                    else
                    {
                        this.asignarValoresDefecto(value);
                    }
                }
            }
        }

        string _cTablaNombre_D1 = string.Empty;
        /// <summary>
        /// Tabla a la que pertenece el campo D1
        /// </summary>
        public string _TablaNombre_D1 { get => _cTablaNombre_D1; set => _cTablaNombre_D1 = value; }

        /// <summary>
        /// Identificador unico del detalle ( que relacion lo une con PLINTER_D)
        /// </summary>
        public string _Id_rela_D1 { get; set; } = Guid.NewGuid().ToString().ToUpper();

        #endregion
        #region Control Tabla PLINTER_D2

        /// <summary>
        /// Each instance starts with its own fresh uppercase GUID strings.
        /// </summary>
        public string _Guid_id { get; set; } = Guid.NewGuid().ToString().ToUpper();
        public string _Guid_id_D1 { get; set; } = Guid.NewGuid().ToString().ToUpper();
        #endregion


        /// <summary>
        /// Child rows from PLINTER_D2. _Load and _LoadImportacion append to this list without
        /// clearing it, and _Save and _Delete iterate over it.
        /// </summary>
        BindingList<ILineaPlinterD2> _lisPlinter_d2 = new BindingList<ILineaPlinterD2>();

        public BindingList<ILineaPlinterD2> _Plinter_d2
        {
            get
            {
                return _lisPlinter_d2;
            }

            set
            {
                _lisPlinter_d2 = value;
            }
        }

        /// <summary>
        /// Loads the definition of field id value and fills the name, table, detail table,
        /// extra-info flag, list of values and default. The query unions the importable rows of
        /// common CAMPOS and IDATOS CAMPOS_VIR with the tipo_tabla 2 rows of TABLAS_VIR and TABLAS.
        /// The two table sources are exposed in the same columns, with tabla = 1 and blank field
        /// attributes. Only the first row returned is used.
        /// </summary>
        private void asignarPropiedades(int value)
        {
            DataTable campos = new DataTable();
            string cSql = string.Empty;
            string titulo = string.Empty;

            // Id 0 still runs a query, with WHERE 1=2, so campos comes back empty but with the
            // CAMPOS column set, and the no-row branch below clears the fields.
            if (value != 0)
            {
                // All four parts of the UNION ALL must list the same columns in the same order;
                // clave is forced to 0 outside CAMPOS.
                cSql = "SELECT idtabla, campo, nombre, importable, idmante, campo_ad, juntar, contrario, idcampo, base, reglas, val_def, valores, repetir, nodetall, clave, cast(0 as bit) as tabla ";
                cSql = cSql + "FROM " + DB.SQLDatabase("COMUNES", "CAMPOS") + " ";
                cSql = cSql + "WHERE idcampo = " + DB.SQLString(value) + " AND IMPORTABLE = 1 ";

                cSql += "UNION ALL ";
                cSql += "SELECT idtabla, campo, nombre, importable, idmante, campo_ad, juntar, contrario, idcampo, base, reglas, val_def, valores, repetir, nodetall, cast(0 as bit) as clave, cast(0 as bit) as tabla ";
                cSql = cSql + "FROM " + DB.SQLDatabase("IDATOS", "CAMPOS_VIR") + " ";
                cSql = cSql + "WHERE idcampo = " + DB.SQLString(value) + " AND IMPORTABLE = 1 ";

                cSql += "UNION ALL ";
                // A table can be picked as a field. TABLAS_VIR keeps its own idtabla, while TABLAS
                // reports its id as both idtabla and idcampo.
                cSql += "SELECT idtabla, tabla as campo, nombre, importable, 0 as idmante, '' as campo_ad, '' as juntar, '' as contrario, id as idcampo, cast(0 as bit) as base, '' as reglas, '' as val_def, '' as valores, cast(0 as bit) as repetir, cast(0 as bit) as nodetall, cast(0 as bit) as clave, cast(1 as bit) as tabla ";
                cSql = cSql + "FROM " + DB.SQLDatabase("IDATOS", "TABLAS_VIR") + " ";
                cSql = cSql + "WHERE id = " + DB.SQLString(value) + " AND IMPORTABLE = 1 AND tipo_tabla = 2  ";
                cSql += "UNION ALL ";
                cSql += "SELECT id as idtabla, tabla as campo, nombre, importable, 0 as idmante, '' as campo_ad, '' as juntar, '' as contrario, id as idcampo, cast(0 as bit) as base, '' as reglas, '' as val_def, '' as valores, cast(0 as bit) as repetir, cast(0 as bit) as nodetall, cast(0 as bit) as clave, cast(1 as bit) as tabla ";
                cSql = cSql + "FROM " + DB.SQLDatabase("COMUNES", "TABLAS") + " ";
                cSql = cSql + "WHERE id = " + DB.SQLString(value) + " AND IMPORTABLE = 1 AND tipo_tabla = 2  ";
            }
            else
            {
                cSql = "SELECT idtabla, campo, nombre, importable, idmante, campo_ad, juntar, contrario, idcampo, base, reglas, val_def, valores, repetir, nodetall, clave, cast(0 as bit) as tabla ";
                cSql = cSql + "FROM " + DB.SQLDatabase("COMUNES", "CAMPOS") + " ";
                cSql = cSql + "WHERE 1=2 ";
            }

            DB.SQLExec(cSql, ref campos);

            idatosConfig._RevisarDefiniciones(campos);

            if (campos.Rows.Count > 0)
            {
                #region Es la tabla seleccionada como campo de la plantilla (permitimos codigos de cabecera para introducir codigos dinamicos)
                // When the header recognises the id as one of its table codes, it supplies the
                // title through ref. The id then serves as the main table and, for non-auto lines,
                // also as the detail table.
                if (_Cabecera != null && _Cabecera._EsUnCodigoTabla(value, ref titulo))
                {
                    this._Campo = new campos(0);
                    this._NombreCampo = titulo;
                    this._IdTabla = Convert.ToInt32(value);

                    if (!_Auto)
                    {
                        this._IdTabla_D1 = Convert.ToInt32(value);
                        _Detalle = this._IdTabla_D1 != 0;
                    }
                    // A line without detail drops its detail relation id, so _Save has no
                    // PLINTER_D1 key to write for it.
                    if (!_Detalle)
                    {
                        this._Id_rela_D1 = string.Empty;
                    }
                }
                else
                {
                    this._Campo = new campos(campos.Rows[0]);
                    // titulo is only filled by _EsUnCodigoTabla, so here it is non-blank only if
                    // the header set it while still answering false; otherwise the definition's
                    // nombre is used.
                    this._NombreCampo = (!string.IsNullOrWhiteSpace(titulo) ? titulo : Convert.ToString(campos.Rows[0]["nombre"]));
                    // An idtabla of 0 or 60008 leaves _IdTabla, and its table name, as they were.
                    if (Convert.ToInt32(campos.Rows[0]["idtabla"]) != 0 && Convert.ToInt32(campos.Rows[0]["idtabla"]) != 60008)
                    {
                        this._IdTabla = Convert.ToInt32(campos.Rows[0]["idtabla"]);
                    }

                    if (!_Auto)
                    {
                        // nodetall switches detail off. Otherwise idmante supplies the detail
                        // table, and a 0 there also means no detail.
                        if (Convert.ToBoolean(campos.Rows[0]["nodetall"]))
                        {
                            this._IdTabla_D1 = 0;
                        }
                        else
                        {
                            this._IdTabla_D1 = Convert.ToInt32(campos.Rows[0]["idmante"]);
                        }
                        _Detalle = this._IdTabla_D1 != 0;
                    }
                    if (!_Detalle)
                    {
                        this._Id_rela_D1 = string.Empty;
                    }

                    // Extra information exists when campo_ad is filled; failing that,
                    // idatosConfig._ExisteCampoAyudaLogico decides.
                    this._InfAdi = (!String.IsNullOrWhiteSpace(Convert.ToString(campos.Rows[0]["campo_ad"])) ? true : false);
                    //Si es un campo logico, miramos si tiene campos auxiliares
                    if (this._InfAdi == false)
                    {
                        this._InfAdi = idatosConfig._ExisteCampoAyudaLogico(value);
                    }

                    // Here _ValorDefecto follows valores rather than val_def.
                    this._Valores = Convert.ToString(campos.Rows[0]["valores"]).Trim();
                    this._ValorDefecto = (!String.IsNullOrWhiteSpace(Convert.ToString(campos.Rows[0]["valores"])) ? true : false);
                    this._ValDef = Convert.ToString(campos.Rows[0]["val_def"]).Trim();
                    //Cargamos los valores por defecto que pueden haber (solo se cargan cuando se modifica el idcampo)
                    DataTable dtValDef;
                    dtValDef = idatosConfig._ObtenerValoresDefecto(value);
                    // Operator precedence groups the three id tests together. For ids 107, 1091
                    // and 818, the list is scanned only when a default is already set; for any
                    // other id, it is always scanned.
                    if (value != 107 && value != 1091 && value != 818 || !string.IsNullOrWhiteSpace(this._ValDef))
                    {
                        for (int j = 0; j < dtValDef.Rows.Count; j++)
                        {
                            var sCampo = "codigo";
                            // Lists that expose a valor column are matched on it; all others are
                            // matched on codigo.
                            if (dtValDef.Columns.Contains("valor")) sCampo = "valor";
                            // A blank default takes the sCampo column of the current row, so the
                            // first row of the list becomes the default. This reads the same
                            // column that the match below uses.
                            if (string.IsNullOrWhiteSpace(this._ValDef)) this._ValDef = Convert.ToString(dtValDef.Rows[j][sCampo]).Trim();
                            // Each matching row overwrites _ValDefNombre, so with duplicate codes
                            // the last match wins. When _Valores is blank, that setter also copies
                            // the name into the default, so the remaining rows are compared
                            // against the name.
                            if (Convert.ToString(dtValDef.Rows[j][sCampo]).Trim() == this._ValDef.Trim())
                            {
                                this._ValDefNombre = Convert.ToString(dtValDef.Rows[j]["nombre"]).Trim();
                            }
                        }
                    }
                }
                #endregion
            }
            else
            {
                // _Campo, _Valores and _ValorDefecto keep their previous values in this branch,
                // and setting _IdTabla to 0 still runs both table-name lookups.
                this._NombreCampo = string.Empty;
                this._IdTabla = 0;

                if (!_Auto)
                {
                    this._IdTabla_D1 = 0;
                    _Detalle = this._IdTabla_D1 != 0;
                }

                if (!_Detalle)
                {
                    this._Id_rela_D1 = string.Empty;
                }
                this._InfAdi = false;
                this._ValDef = string.Empty;
                this._ValDefNombre = string.Empty;
                this._Tipo_Dato = string.Empty;
            }

            DataTable lineas = new DataTable();

            #region Si el campo es de detalle, recuperamos el detalle que hemos seleccionado
            // The detail table's name is taken, trimmed, from the first row returned by TABLAS or
            // TABLAS_VIR with that id, replacing the untrimmed name set by the _IdTabla_D1 setter.
            // When this method is called from the _IdCampo or _Titulo setters,
            // asignarValoresDefecto runs next and replaces the name again.
            if (!_Auto && this._IdTabla_D1 != 0)
            {
                cSql = "SELECT  id, tabla ";
                cSql = cSql + "FROM " + DB.SQLDatabase("COMUNES", "TABLAS") + " ";
                cSql = cSql + "WHERE id = " + DB.SQLString(this._IdTabla_D1) + " ";
                cSql = cSql + "UNION ALL ";
                cSql = cSql + "SELECT  id, tabla ";
                cSql = cSql + "FROM " + DB.SQLDatabase("IDATOS", "TABLAS_VIR") + " ";
                cSql = cSql + "WHERE id = " + DB.SQLString(this._IdTabla_D1) + " ";

                DB.SQLExec(cSql, ref lineas);
                if (lineas != null && lineas.Rows.Count > 0)
                {
                    this._TablaNombre_D1 = Convert.ToString(lineas.Rows[0]["tabla"]).Trim();
                }
            }
            #endregion
        }

        /// <summary>
        /// Applies the cached metadata for field id value: default, list of values, default flag,
        /// repeat flag, detail label and data type. _ValDef is cleared first, so the default comes
        /// from the definition rather than from a previous field.
        /// </summary>
        private void asignarValoresDefecto(int value)
        {
            this._ValDef = "";

            // Id 0 blanks the default fields without touching the cache, and _Tipo_Dato is left as
            // it was.
            if (value == 0)
            {
                this._ValDef = "";
                this._ValDefNombre = "";
                this._Valores = "";
                this._ValorDefecto = (!String.IsNullOrWhiteSpace(_ValDef) ? true : false);
                this._Repetir = false;
                this._TablaNombre_D1 = "";
                return;
            }

            // #69: cache per-field default values to avoid redundant SQL queries
            if (!_cacheValoresDefecto.ContainsKey(value))
            {
                // Fetched once per id. A missing definition is cached as blanks plus the data
                // type, so its lookup is not repeated either.
                DataTable propiedades = idatosConfig._ObtenerPropiedades(value);
                if (propiedades != null && propiedades.Rows.Count > 0)
                {
                    string valDef = Convert.ToString(propiedades.Rows[0]["val_def"]).Trim();
                    _cacheValoresDefecto.Add(value, new Tuple<string, string, bool, bool, string, string>(
                        valDef,
                        Convert.ToString(propiedades.Rows[0]["valores"]).Trim(),
                        !String.IsNullOrWhiteSpace(valDef),
                        Convert.ToBoolean(propiedades.Rows[0]["repetir"]),
                        Convert.ToString(propiedades.Rows[0]["nombre"]).Trim(),
                        idatosConfig._ObtenerTipoDatoCampo(value)
                    ));
                }
                else
                {
                    _cacheValoresDefecto.Add(value, new Tuple<string, string, bool, bool, string, string>(
                        "", "", false, false, "",
                        idatosConfig._ObtenerTipoDatoCampo(value)
                    ));
                }
            }

            var cached = _cacheValoresDefecto[value];
            if (string.IsNullOrWhiteSpace(this._ValDef) || !cached.Item3)
            {
                this._ValDef = cached.Item1;
            }
            this._Valores = cached.Item2;
            this._ValorDefecto = cached.Item3;
            this._Repetir = cached.Item4;

            // -1 in _IdCampo_D1 labels the detail as SIN DETALLE; any other value uses the field's
            // cached name.
            if (_IdCampo_D1 == -1)
            {
                this._TablaNombre_D1 = "SIN DETALLE";
            }
            else
            {
                this._TablaNombre_D1 = cached.Item5;
            }

            // An empty list, or a list whose text has TIPO_IVA starting at its second character
            // (one leading character followed by TIPO_IVA), shows the default itself as its name.
            // The Length >= 9 test keeps Substring(1, 8) in range.
            if (string.IsNullOrWhiteSpace(_Valores) || (_Valores.Length >= 9 && _Valores.Substring(1, 8) == "TIPO_IVA"))
            {
                this._ValDefNombre = this._ValDef;
            }
            this._Tipo_Dato = cached.Item6;
        }

        /// <summary>
        /// Rebuilds the line from a PLINTER_D row, then reads its PLINTER_D1 detail and PLINTER_D2
        /// children. Every assignment goes through a setter, so order matters: auto and detalle
        /// from the row are applied only after the _Titulo and _IdCampo re-reads, and they override
        /// what asignarPropiedades derived.
        /// </summary>
        public bool _Load(DataRow ldr)
        {
            bool bBien = true;
            string cSql = string.Empty;
            // -1 lets the _Titulo setter's re-read run, since that re-read requires _IdCampo_D1 <=
            // 0. If _IdCampo_D1 held another value, this also loads the defaults of the current
            // _IdCampo.
            _IdCampo_D1 = -1;
            this._Codigo = Convert.ToString(ldr["codigo"]);
            this._Linea = Convert.ToInt32(ldr["linea"]);
            this._Columna = Convert.ToString(ldr["columna"]).Trim();
            // A non-blank title runs asignarPropiedades for the _IdCampo held before this row's
            // idcampo is applied.
            this._Titulo = Convert.ToString(ldr["titulo"]).Trim();
            this._IdTabla = Convert.ToInt32(ldr["idtabla"]);
            this._IdCampo = Convert.ToInt32(ldr["idcampo"]);
            this._Auto = Convert.ToBoolean(ldr["auto"]);
            this._Detalle = Convert.ToBoolean(ldr["detalle"]);
            // The row's ID_RELA replaces the GUID generated at construction and keys the
            // PLINTER_D1 and PLINTER_D2 lookups below.
            this._Id_rela = Convert.ToString(ldr["ID_RELA"]);

            DataTable ld;
            #region Si el campo es de detalle, recuperamos el detalle que hemos seleccionado
            if (this._Detalle)
            {
                ld = new DataTable();
                // The detail row is matched on id_d alone, and only its first row is read.
                cSql = "SELECT idtabla, idcampo, inf_adi, val_def, ID_RELA FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D1") + " WHERE id_d = " + DB.SQLString(this._Id_rela);
                DB.SQLExec(cSql, ref ld);
                if (ld != null && ld.Rows.Count > 0)
                {
                    this._IdTabla_D1 = Convert.ToInt32(ld.Rows[0]["idtabla"]);
                    // Assigning the detail field id loads that field's defaults, or the main
                    // field's defaults when the row holds -1.
                    this._IdCampo_D1 = Convert.ToInt32(ld.Rows[0]["idcampo"]);
                    if (this._IdCampo == 0)
                    {
                        this._InfAdi = Convert.ToBoolean(ld.Rows[0]["inf_adi"]);
                        this._ValDef = Convert.ToString(ld.Rows[0]["val_def"]).Trim();
                    }
                    this._Id_rela_D1 = Convert.ToString(ld.Rows[0]["ID_RELA"]).Trim();
                }
            }
            #endregion

            // The main row's inf_adi and val_def are applied after the detail block, replacing any
            // values set there.
            this._InfAdi = Convert.ToBoolean(ldr["inf_adi"]);
            this._ValDef = Convert.ToString(ldr["val_def"]).Trim();
            // With no list of possible values, the stored default is shown as its own name.
            // Otherwise the name is looked up in the list of the detail field when one is set (>
            // 0), else in the list of the main field. The id exception tests the main _IdCampo in
            // both cases.
            if (string.IsNullOrWhiteSpace(this._Valores))
            {
                this._ValDefNombre = Convert.ToString(ldr["val_def"]).Trim();
            }
            else
            {
                DataTable dtValDef;
                dtValDef = idatosConfig._ObtenerValoresDefecto(this._IdCampo_D1 > 0 ? this._IdCampo_D1 : this._IdCampo);
                if ((this._IdCampo != 107 && this._IdCampo != 1091 && this._IdCampo != 818 ) || !string.IsNullOrWhiteSpace(this._ValDef))
                {
                    for (int j = 0; j < dtValDef.Rows.Count; j++)
                    {
                        var sCampo = "codigo";
                        if (dtValDef.Columns.Contains("valor")) sCampo = "valor";
                        // The last matching row wins; if none matches, _ValDefNombre keeps the
                        // value left by the earlier setters.
                        if (Convert.ToString(dtValDef.Rows[j][sCampo]).Trim() == this._ValDef.Trim())
                        {
                            this._ValDefNombre = Convert.ToString(dtValDef.Rows[j]["nombre"]).Trim();
                        }
                    }
                }
            }

            #region Si el campo es de detalle tiene la información adicional por linea de la cabecera

            if (this._InfAdi)
            {

                ld = new DataTable();
                // Children are matched on template code plus both relation ids. _Id_rela_D1 is the
                // detail row's ID_RELA when one was read; otherwise it is whatever the instance
                // held, and asignarPropiedades blanks it for lines without detail.
                cSql = "SELECT codigo, id_d, id_d1, idtabla, idcampo, val_def, guid_id FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D2") + " ";
                cSql = cSql + "WHERE codigo = " + DB.SQLString(this._Codigo) + " AND id_d = " + DB.SQLString(this._Id_rela) + " AND id_d1 = " + DB.SQLString(this._Id_rela_D1);
                DB.SQLExec(cSql, ref ld);

                if (ld != null && ld.Rows.Count > 0)
                {
                    foreach (DataRow dr in ld.Rows)
                    {
                        plinter_d2 newL = new plinter_d2();
                        // A child is kept only when its own _Load reports success, and it is
                        // appended after any children already in the list.
                        if (newL._Load(dr)) this._lisPlinter_d2.Add(newL);
                    }
                }
            }
            #endregion


            if (this._Auto)
            {
                // Auto lines get their free-text description from idatosConfig, based on the table
                // and field ids.
                this._Descripcion = idatosConfig._ObtenerDescripcionCampo(this._IdTabla, this._IdCampo);
            }

            // bBien is never changed, so the method returns true.
            return bBien;
        }


        /// <summary>
        /// Fills the line from a PLINTER_D row for import, resolving display names directly from
        /// the definition tables. It starts by zeroing the ids so that each later non-zero
        /// assignment counts as a change and runs its setter logic.
        /// </summary>
        public bool _LoadImportacion(DataRow ldr)
        {
            bool bBien = true;
            string cSql = string.Empty;
            // Order: _IdCampo_D1 = 0 clears the defaults, _IdCampo = 0 clears importable, and
            // _TablaNombre_D1 is blanked last, after the setters that wrote it.
            _IdCampo_D1 = 0;
            _IdTabla_D1 = 0;
            _IdTabla = 0;
            _IdCampo = 0;
            _TablaNombre_D1 = string.Empty;

            this._Codigo = Convert.ToString(ldr["codigo"]);
            this._Linea = Convert.ToInt32(ldr["linea"]);
            // Columna is kept untrimmed here, unlike in _Load, and decides below whether any names
            // are resolved.
            this._Columna = Convert.ToString(ldr["columna"]);
            this._IdTabla = Convert.ToInt32(ldr["idtabla"]);

            if (Convert.ToInt32(ldr["idtabla"]) == Convert.ToInt32(ldr["idcampo"]) && Convert.ToInt32(ldr["idtabla"]).ToString().Length != 5)
            {
                this._IdCampo = this._IdTabla;
            }
            else
            {
                this._IdCampo = Convert.ToInt32(ldr["idcampo"]);
            }

            this._Auto = Convert.ToBoolean(ldr["auto"]);
            this._Detalle = Convert.ToBoolean(ldr["detalle"]);
            this._InfAdi = Convert.ToBoolean(ldr["inf_adi"]);
            // val_def is kept untrimmed and is assigned after the _IdCampo setter has run, so it
            // overrides the definition's default.
            this._ValDef = Convert.ToString(ldr["val_def"]);
            this._Id_rela = Convert.ToString(ldr["ID_RELA"]);

            _IdCampoReal_D1 = 0;

            // Lines with an empty column only get ids and flags; names, detail and children are
            // resolved only for mapped columns.
            if (!string.IsNullOrEmpty(this._Columna))
            {
                DataTable lineas;
                // Plain lines (neither detail nor auto) read their name from CAMPOS, or from
                // CAMPOS_VIR when they carry extra information, matching on table id and field id.
                if (!_Detalle && !_Auto)
                {
                    bBien = true;
                    lineas = new DataTable();
                    if (!_InfAdi)
                    {
                        cSql = "SELECT idtabla, nombre, idcampo, reglas FROM " + DB.SQLDatabase("COMUNES", "CAMPOS") + " WHERE idtabla = " + DB.SQLString(this._IdTabla) + " And idcampo = " + DB.SQLString(this._IdCampo);
                    }
                    else
                    {
                        cSql = "SELECT idtabla, nombre, idcampo, campo_ad, reglas FROM " + DB.SQLDatabase("IDATOS", "CAMPOS_VIR") + " WHERE idtabla = " + DB.SQLString(this._IdTabla) + " And idcampo = " + DB.SQLString(this._IdCampo);
                    }
                    DB.SQLExec(cSql, ref lineas);
                    if (lineas != null && lineas.Rows.Count > 0)
                    {
                        this._NombreCampo = Convert.ToString(lineas.Rows[0]["nombre"]);

                        if (this._InfAdi)
                        {
                            lineas = new DataTable();
                            // Children come through the data-access object, keyed by template
                            // code, _Id_rela and _Id_rela_D1, and are appended to the list.
                            lineas = _plinter_dDA.CargarValoresPlinter_d2(this._Codigo, this._Id_rela, this._Id_rela_D1);
                            if (lineas != null && lineas.Rows.Count > 0)
                            {
                                foreach (DataRow dr in lineas.Rows)
                                {
                                    plinter_d2 newL = new plinter_d2();
                                    if (newL._Load(dr)) this._lisPlinter_d2.Add(newL);
                                }
                            }
                        }
                    }
                }
                else
                {
                    lineas = new DataTable();
                    // Detail or auto lines read their PLINTER_D1 row by _Id_rela, and its first
                    // row sets the detail table and field. Assigning those runs their setters as
                    // in _Load.
                    lineas = _plinter_dDA.CargarValoresPlinter_d1(this._Id_rela);
                    if (lineas != null && lineas.Rows.Count > 0)
                    {
                        this._IdTabla_D1 = Convert.ToInt32(lineas.Rows[0]["idtabla"]);
                        this._IdCampo_D1 = Convert.ToInt32(lineas.Rows[0]["idcampo"]);

                        if (this._IdCampo == 0)
                        {
                            this._InfAdi = Convert.ToBoolean(lineas.Rows[0]["inf_adi"]);
                            this._ValDef = Convert.ToString(lineas.Rows[0]["val_def"]);
                        }

                        // Auto lines stop here with only the detail ids set; names are resolved
                        // only for non-auto lines.
                        if ((!string.IsNullOrEmpty(this._Columna) && !_Auto))
                        {
                            bBien = true;

                            // The name comes from the CAMPOS row that has the detail table id and
                            // detail field id; lineas is reused to hold this result.
                            cSql = "SELECT idtabla, nombre, idcampo FROM " + DB.SQLDatabase("COMUNES", "CAMPOS") + " WHERE idtabla = " + DB.SQLString(this._IdTabla_D1) + " And idcampo = " + DB.SQLString(this._IdCampo_D1);
                            DB.SQLExec(cSql, ref lineas);
                            if (lineas != null && lineas.Rows.Count > 0) this._NombreCampo = Convert.ToString(lineas.Rows[0]["nombre"]);

                            // When the detail table id equals the main field id, the field is a
                            // table chosen as a field. Its detail table name is read from TABLAS
                            // and its name is resolved again below.
                            if (this._IdTabla_D1 == this._IdCampo && this._IdTabla_D1 != 0)
                            {
                                DataTable tbAux = new DataTable();
                                cSql = "SELECT  id, tabla ";
                                cSql = cSql + "FROM " + DB.SQLDatabase("COMUNES", "TABLAS") + " ";
                                cSql = cSql + "WHERE id = " + DB.SQLString(this._IdTabla_D1) + " ";
                                DB.SQLExec(cSql, ref tbAux);
                                if (tbAux != null && tbAux.Rows.Count > 0)
                                {
                                    this._TablaNombre_D1 = Convert.ToString(tbAux.Rows[0]["tabla"]).Trim();
                                }

                                // For any detail field other than 134, the name is cleared and
                                // looked up in CAMPOS_VIR. That row also supplies id_real, whose
                                // CAMPOS row gives the real table id.
                                if (this._IdCampo_D1 != 134)
                                {
                                    this._NombreCampo = string.Empty;
                                    tbAux = new DataTable();
                                    cSql = "SELECT  idtabla,  idcampo, nombre, id_real ";
                                    cSql = cSql + "FROM " + DB.SQLDatabase("IDATOS", "CAMPOS_VIR") + " ";
                                    cSql = cSql + "WHERE idtabla = " + DB.SQLString(this._IdTabla_D1) + " ";
                                    cSql = cSql + " AND idcampo = " + DB.SQLString(this._IdCampo_D1);
                                    DB.SQLExec(cSql, ref tbAux);
                                    if (tbAux != null && tbAux.Rows.Count > 0)
                                    {
                                        this._NombreCampo = Convert.ToString(tbAux.Rows[0]["nombre"]).Trim();
                                        // DataTable column lookup falls back to a case-insensitive
                                        // match, so id_Real finds the selected id_real column.
                                        this._IdCampoReal_D1 = Convert.ToInt32(tbAux.Rows[0]["id_Real"]);

                                        tbAux = new DataTable();
                                        cSql = "SELECT  idtabla ";
                                        cSql = cSql + "FROM " + DB.SQLDatabase("COMUNES", "CAMPOS") + " ";
                                        cSql = cSql + " WHERE idcampo = " + DB.SQLString(this._IdCampoReal_D1);
                                        DB.SQLExec(cSql, ref tbAux);
                                        if (tbAux != null && tbAux.Rows.Count > 0)
                                        {
                                            this._cIdTablaReal_D1 = Convert.ToInt32(tbAux.Rows[0]["idtabla"]);
                                        }
                                    }
                                    else
                                    {
                                        // When CAMPOS_VIR has no such field, the name is taken
                                        // from CAMPOS only if TABLAS_VIR has a row with the detail
                                        // table id under the main table id; otherwise _NombreCampo
                                        // stays empty.
                                        tbAux = new DataTable();
                                        cSql = "SELECT  id,  idtabla, nombre ";
                                        cSql = cSql + "FROM " + DB.SQLDatabase("IDATOS", "TABLAS_VIR") + " ";
                                        cSql = cSql + "WHERE id = " + DB.SQLString(this._IdTabla_D1) + " ";
                                        cSql = cSql + "AND idtabla = " + DB.SQLString(this._IdTabla);
                                        DB.SQLExec(cSql, ref tbAux);
                                        if (tbAux != null && tbAux.Rows.Count > 0)
                                        {
                                            tbAux = new DataTable();
                                            cSql = "SELECT  idtabla,  idcampo, nombre ";
                                            cSql = cSql + "FROM " + DB.SQLDatabase("COMUNES", "CAMPOS") + " ";
                                            cSql = cSql + "WHERE idcampo = " + DB.SQLString(this._IdCampo_D1) + " ";
                                            cSql = cSql + "AND idtabla = " + DB.SQLString(this._IdTabla);
                                            DB.SQLExec(cSql, ref tbAux);
                                            if (tbAux != null && tbAux.Rows.Count > 0)
                                            {
                                                this._NombreCampo = Convert.ToString(tbAux.Rows[0]["nombre"]).Trim();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // bBien is only ever set to true, so the method returns true.
            return bBien;
        }

        public DataTable LoadPlinter_d(string cCodigoGuia)
        {
            // Returns the PLINTER_D rows for a template code from the data-access layer without
            // changing this instance.
            return _plinter_dDA.LoadPlinter_d(cCodigoGuia);
        }

        /// <summary>
        /// Writes the line, then its detail, then its children. Each table is upserted by first
        /// checking for a row with its key: PLINTER_D by codigo and linea, and PLINTER_D1 by codigo
        /// and id_d = _Id_rela.
        /// </summary>
        public bool _Save()
        {
            bool bBien = true;
            string cSqlAux;
            DataTable campos = new DataTable();

            cSqlAux = "SELECT codigo, linea FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D") + " WHERE codigo = " + DB.SQLString(this._Codigo) + " AND linea = " + DB.SQLString(this._Linea);
            DB.SQLExec(cSqlAux, ref campos);

            // An existing (codigo, linea) row is updated in place, and the key columns themselves
            // are not changed by the UPDATE.
            if (campos != null && campos.Rows.Count > 0)
            {
                cSqlAux = "UPDATE " + DB.SQLDatabase("IDATOS", "PLINTER_D");
                cSqlAux = cSqlAux + " SET columna = " + DB.SQLString(this._Columna);
                cSqlAux = cSqlAux + ",  titulo  = " + DB.SQLString(this._Titulo);
                cSqlAux = cSqlAux + ",  idtabla = " + DB.SQLString(this._IdTabla);
                cSqlAux = cSqlAux + ",  idcampo = " + DB.SQLString(this._IdCampo);
                cSqlAux = cSqlAux + ",  auto = " + DB.SQLString(this._Auto);
                cSqlAux = cSqlAux + ",  detalle = " + DB.SQLString(this._Detalle);
                cSqlAux = cSqlAux + ",  inf_adi = " + DB.SQLString(this._InfAdi);
                cSqlAux = cSqlAux + ",  val_def = " + DB.SQLString(this._ValDef);
                cSqlAux = cSqlAux + ",  ID_RELA = " + DB.SQLString(this._Id_rela);

                cSqlAux = cSqlAux + " WHERE codigo = " + DB.SQLString(this._Codigo) + " AND linea = " + DB.SQLString(this._Linea);
            }
            else
            {
                cSqlAux = "INSERT INTO " + DB.SQLDatabase("IDATOS", "PLINTER_D") + " (codigo, linea, columna, titulo, idtabla, idcampo, auto, detalle, inf_adi, val_def, ID_RELA) VALUES (";
                cSqlAux = cSqlAux + DB.SQLString(this._Codigo) + ", ";
                cSqlAux = cSqlAux + DB.SQLString(this._Linea) + ", ";
                cSqlAux = cSqlAux + DB.SQLString(this._Columna) + ", ";
                cSqlAux = cSqlAux + DB.SQLString(this._Titulo) + ", ";
                cSqlAux = cSqlAux + DB.SQLString(this._IdTabla) + ", ";
                cSqlAux = cSqlAux + DB.SQLString(this._IdCampo) + ", ";
                cSqlAux = cSqlAux + DB.SQLString(this._Auto) + ", ";
                cSqlAux = cSqlAux + DB.SQLString(this._Detalle) + ", ";
                cSqlAux = cSqlAux + DB.SQLString(this._InfAdi) + ", ";
                cSqlAux = cSqlAux + DB.SQLString(this._ValDef) + ",";
                cSqlAux = cSqlAux + DB.SQLString(this._Id_rela) + ")";
            }
            // The returned flag starts from this statement's result.
            bBien = DB.SQLExec(cSqlAux);

            // A detail row exists only while _Detalle is true; turning the flag off deletes that
            // row on the next save.
            if (_Detalle)
            {
                cSqlAux = "SELECT codigo, id_d  FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D1") + " WHERE codigo = " + DB.SQLString(this._Codigo) + " AND id_d = " + DB.SQLString(this._Id_rela);
                DB.SQLExec(cSqlAux, ref campos);

                if (campos != null && campos.Rows.Count > 0)
                {
                    // The UPDATE leaves the stored val_def as it is, while the INSERT writes the
                    // current _ValDef.
                    cSqlAux = "UPDATE " + DB.SQLDatabase("IDATOS", "PLINTER_D1");
                    cSqlAux = cSqlAux + " SET idtabla = " + DB.SQLString(this._IdTabla_D1);
                    cSqlAux = cSqlAux + ",  idcampo = " + DB.SQLString(this._IdCampo_D1);
                    cSqlAux = cSqlAux + ",  inf_adi = " + DB.SQLString(this._InfAdi);
                    cSqlAux = cSqlAux + ",  ID_RELA = " + DB.SQLString(this._Id_rela_D1);
                    cSqlAux = cSqlAux + " WHERE codigo = " + DB.SQLString(this._Codigo);
                    cSqlAux = cSqlAux + " AND id_d = " + DB.SQLString(this._Id_rela);
                }
                else
                {
                    cSqlAux = "INSERT INTO " + DB.SQLDatabase("IDATOS", "PLINTER_D1") + " (codigo, id_d, idtabla, idcampo, inf_adi, val_def, ID_RELA) VALUES (";
                    cSqlAux = cSqlAux + DB.SQLString(this._Codigo) + ", ";
                    cSqlAux = cSqlAux + DB.SQLString(this._Id_rela) + ", ";
                    cSqlAux = cSqlAux + DB.SQLString(this._IdTabla_D1) + ", ";
                    cSqlAux = cSqlAux + DB.SQLString(this._IdCampo_D1) + ", ";
                    cSqlAux = cSqlAux + DB.SQLString(this._InfAdi) + ", ";
                    cSqlAux = cSqlAux + DB.SQLString(this._ValDef) + ", ";
                    cSqlAux = cSqlAux + DB.SQLString(this._Id_rela_D1) + ")";
                }
                // For detail lines, the returned flag is replaced by this statement's result.
                bBien = DB.SQLExec(cSqlAux);
            }
            else
            {
                cSqlAux = " DELETE FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D1");
                cSqlAux = cSqlAux + " WHERE codigo = " + DB.SQLString(this._Codigo);
                cSqlAux = cSqlAux + " AND id_d = " + DB.SQLString(this._Id_rela);
                // This delete's result does not change the returned flag.
                DB.SQLExec(cSqlAux, ref campos);
            }
            // Children are saved while _InfAdi is true and deleted otherwise, so clearing the flag
            // removes them on save. Their results do not change the returned flag.
            foreach (plinter_d2 newL in this._lisPlinter_d2)
            {
                if (this._InfAdi)
                {
                    newL._Save();
                }
                else
                {
                    newL._Delete();
                }
            }

            return bBien;
        }

        /// <summary>
        /// Removes the line by codigo and linea, its detail row when _Detalle is true, and its
        /// children only when _InfAdi is true. The statement results are not checked, and the
        /// method returns true.
        /// </summary>
        public bool _Delete()
        {
            bool bBien = true;
            DB.SQLExec("DELETE FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D") + " WHERE codigo = " + DB.SQLString(this._Codigo) + " AND linea = " + DB.SQLString(this._Linea));
            if (_Detalle) DB.SQLExec("DELETE FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D1") + " WHERE codigo = " + DB.SQLString(this._Codigo) + " AND id_d = " + DB.SQLString(this._Id_rela));
            if (_InfAdi)
            {
                // Each entry is cast to plinter_d2 to reach _Delete, so an entry of another
                // ILineaPlinterD2 type throws InvalidCastException.
                foreach (ILineaPlinterD2 newL in this._lisPlinter_d2)
                {
                    ((plinter_d2)newL)._Delete();
                }
            }
            return bBien;
        }
    }
}
