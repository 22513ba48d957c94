/*
 * Keeps named form setups per user and screen as rows of the USROPTIDEF table, with the form's
 * options stored as a JSON string and read back as ConfigUserOption entries. _Load picks one row,
 * either the named one or the preferred default, and records a hash of options and flags. _Save
 * compares against that hash and writes only when it changed: it tries an update, inserts when no
 * row matched, then keeps the default flag consistent across the screen's other setups.
 * _ListaConfiguraciones reads every setup for the screen and creates and saves the two base
 * setups, predetermined values and last values, when either is absent.
 */
using Newtonsoft.Json;
using brinoria.db;
using brinoria.functions;
using brinoria.objetos;
using brinoria.usuario;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Web.Script.Serialization;

namespace brinoria.ewbase.Clases
{
    public class ConfigUserForm
    {
        #region PUBLIC PROPERTIES

        public string _Usuario
        {
            get
            {
                return _cUsuario;
            }
            set
            {
                _cUsuario = value;
            }
        }

        public string _Pantalla
        {
            get
            {
                return _cPantalla;
            }

            set
            {
                _cPantalla = value;
            }
        }

        public string _Config
        {
            get
            {
                return _cConfig;
            }

            set
            {
                _cConfig = value;
            }
        }

        public string _Opciones
        {
            get
            {
                return _cOpciones;
            }

            set
            {
                _cOpciones = value;
            }
        }

        public bool _Defecto
        {
            get
            {
                return _lDefecto;
            }

            set
            {
                _lDefecto = value;
            }
        }

        public bool _Publico
        {
            get
            {
                return _lPublico;
            }

            set
            {
                _lPublico = value;
            }
        }

        public ConfigUserType _Tipo
        {
            get
            {
                return _oConfigUserType;
            }

            set
            {
                _oConfigUserType = value;
            }
        }

        public string _MensajeError
        {
            get
            {
                return _cMensajeError;
            }

            set
            {
                _cMensajeError = value;
            }
        }

        /// <summary>
        /// Each read deserializes _cOpciones again into a new dictionary, so edits to the result
        /// change nothing until passed back through _Save(Dictionary). Blank options give an empty
        /// dictionary, and unparsable JSON also gives an empty dictionary while the exception text
        /// is kept in _MensajeError.
        /// </summary>
        public Dictionary<string, ConfigUserOption> _dicOpciones
        {
            get
            {
                Dictionary<string, ConfigUserOption> laOpciones = new Dictionary<string, ConfigUserOption>();
                if (string.IsNullOrWhiteSpace(_cOpciones))
                {
                    return laOpciones;
                }

                try
                {
                    laOpciones = new JavaScriptSerializer().Deserialize<Dictionary<string, ConfigUserOption>>(_cOpciones);

                }
                catch (Exception ex)
                {
                    _cMensajeError = "Se ha producido una incidencia al des-serializar las opciones. " + ex.Message;
                }
                return laOpciones;
            }
        }

        #endregion

        #region PRIVATE PROPERTIES

        /// <summary>
        /// _lGuardarTodoPredet is set only by _Save(Dictionary, ...) and makes the update of a
        /// predetermined-values row write publico, opciones and tipo as well as defecto.
        /// </summary>
        private bool _lDefecto, _lPublico, _lGuardarTodoPredet;
        private string _cUsuario = "", _cPantalla = "", _cConfig = "", _cOpciones = "";
        /// <summary>
        /// Rows built through the parameterless constructor and initialisers start as user setups
        /// unless _Tipo is set.
        /// </summary>
        private ConfigUserType _oConfigUserType = ConfigUserType.UserValuesConfig;
        private string _cMensajeError = "";

        /// <summary>
        /// Snapshot of options and flags taken after a load or a successful save; it starts empty,
        /// so an instance that was never loaded differs from any CreaHash value and its first save
        /// writes.
        /// </summary>
        private string _cHash = "";

        #endregion

        #region PUBLIC METHODS

        public ConfigUserForm()
        {
            constructor_Privado();
        }

        /// <summary>
        /// Llamamos a esta sobrecarga si nos interesa leer una configuración, pero sin guardar los datos del usuario que la lee 
        /// </summary>
        /// <param name="tcUsuario"></param>
        /// <param name="tcPantalla"></param>
        /// <param name="tcConfig"></param>
        public ConfigUserForm(string tcUsuario, string tcPantalla, string tcConfig = "")
        {
            _Usuario = tcUsuario;
            _Pantalla = tcPantalla;
            _Config = tcConfig;

            // Loading runs after the three values are stored, so on a match the stored row
            // replaces the name, options, flags and type given here.
            _Load();

            constructor_Privado();
        }

        private void constructor_Privado()
        {
        }

        #endregion

        #region PRIVATE METHODS

        /// <summary>
        /// Rows are matched on the session user's code from Usuario._This, not on _Usuario, plus
        /// any public row for the screen. With tlTodasConfig true the name filter is dropped so
        /// every setup of the screen is returned.
        /// </summary>
        private string SelectUsrOptiDef(bool tlTodasConfig = false)
        {
            StringBuilder sSQL = new StringBuilder();
            sSQL.Append($@"
                Select * 
                From {DB.SQLDatabase("COMUNES", "USROPTIDEF")} 
                Where (usuario = {Usuario._This._Codigo.SQLString()} OR PUBLICO = 1) AND pantalla = {_Pantalla.SQLString()} 
                    ");
            if (!string.IsNullOrWhiteSpace(_Config) && !tlTodasConfig)
            {
                sSQL.Append($" and descrip = {_Config.SQLString()}");
            }

            // TIPO descending puts user setups (3) first, then last values (2), then predetermined
            // values (1); _Load relies on this when it takes the first row.
            sSQL.Append("ORDER BY TIPO DESC");
            return sSQL.ToString();
        }

        private string UpdateUsrOptiDef()
        {
            StringBuilder sSQL = new StringBuilder();
            // For a predetermined-values row without the force flag only defecto is written, so
            // its stored options, public flag and type stay untouched; every other case rewrites
            // all four columns.
            string lcUpdateTipo = _oConfigUserType == ConfigUserType.PredetValuesConfig && !_lGuardarTodoPredet ? "" : $@", 
                    publico = {_Publico.SQLString()},
                    opciones = {_Opciones.SQLString()},    
                    tipo = {Convert.ToInt32(this._Tipo).SQLString()}";
            sSQL.Append($@"
            Update {DB.SQLDatabase("COMUNES", "USROPTIDEF")} 
            Set 
                defecto = {_Defecto.SQLString()}  
                {lcUpdateTipo}
            Where usuario = {_Usuario.SQLString()} and pantalla = {_Pantalla.SQLString()} and descrip = {_Config.SQLString()}
            ");

            return sSQL.ToString();
        }

        /// <summary>
        /// Used by _Save only when the update matched no row; it writes every column from the
        /// current instance.
        /// </summary>
        private string InsertUsrOptiDef()
        {
            StringBuilder sSQL = new StringBuilder();
            sSQL.Append($@"
                Insert Into {DB.SQLDatabase("COMUNES", "USROPTIDEF")}
                    (usuario,pantalla,descrip,defecto, publico, tipo, opciones)
                Values(
                    {_Usuario.SQLString()}, 
                    {_Pantalla.SQLString()}, 
                    {_Config.SQLString()}, 
                    {_Defecto.SQLString()},
                    {_Publico.SQLString()},
                    {Convert.ToInt32(this._Tipo).SQLString()},
                    {_Opciones.SQLString()})
                ");

            return sSQL.ToString();
        }

        /// <summary>
        /// Removes only the row keyed by _Usuario, _Pantalla and _Config; rows of the same name
        /// owned by other users stay.
        /// </summary>
        private string DeleteUsrOptiDef()
        {
            StringBuilder sSQL = new StringBuilder();
            sSQL.Append($@"
                Delete From {DB.SQLDatabase("COMUNES", "USROPTIDEF")}
                Where usuario = {_Usuario.SQLString()} 
                  and pantalla = {_Pantalla.SQLString()} 
                  and descrip = {_Config.SQLString()}                    
            ");

            return sSQL.ToString();
        }

        /// <summary>
        /// When the list holds no setup of the given type, one is created with that type's
        /// description as its name, the current options, and the default flag only for the
        /// last-values type. It is saved straight away and appended to the caller's list, which is
        /// why the list is passed by reference.
        /// </summary>
        private void VerificarConfiguracionBase(ConfigUserType toType, ref List<ConfigUserForm> listConfigs)
        {
            IEnumerable<ConfigUserForm> loFilter = listConfigs.Where(c1 => c1._Tipo == toType);

            if (loFilter == null || (loFilter != null && loFilter.Count() <= 0))
            {
                var loConfigBaseDefecto = new ConfigUserForm
                {
                    _Usuario = _Usuario,
                    _Pantalla = _Pantalla,
                    _Config = toType.__GetDescription(),
                    _Tipo = toType,
                    _Opciones = _Opciones,
                    _Defecto = toType == ConfigUserType.LastValuesConfig,
                };

                // False here keeps the save from listing the setups again and recursing back into
                // this method; the new instance has an empty hash, so the write always happens.
                loConfigBaseDefecto._Save(false);
                listConfigs.Add(loConfigBaseDefecto);
            }
        }

        /// <summary>
        /// For options "{}", defecto true and publico false this gives "{}_True_False"; type and
        /// name are not part of it.
        /// </summary>
        private string CreaHash()
        {
            return $"{_Opciones}_{_Defecto}_{_Publico}";
        }
        #endregion


        #region PUBLIC METHODS
        /// <summary>
        /// Returns false without querying when user or screen is blank. With a name set, the first
        /// matching row wins; with no name, the default row chosen below wins. The usuario column
        /// of the row is not copied, so a later save writes under _Usuario.
        /// </summary>
        public bool _Load()
        {
            bool lbRetVal = true;
            if (string.IsNullOrWhiteSpace(_cUsuario) || string.IsNullOrWhiteSpace(_cPantalla))
            {
                _cMensajeError = "Debe cargar usuario y pantalla.";
                return false;
            }

            DataTable loTable = new DataTable();

            lbRetVal = DB.SQLExec(SelectUsrOptiDef(), ref loTable, 0, false);
            if (loTable != null && loTable.Rows.Count > 0)
            {
                DataRow loRegRowCaso = null;
                // Among default rows the highest tipo wins, and for equal tipo a private row
                // (false sorts first) beats a public one; e.g. a default user setup (3) beats a
                // default last-values setup (2). With no default row, the first row of the TIPO
                // DESC ordering is taken.
                if (string.IsNullOrWhiteSpace(_cConfig))
                {
                    //Se carga el caso por defecto
                    var liCasos = loTable.AsEnumerable().Where(loRow => Convert.ToBoolean(loRow["defecto"]))
                        .OrderByDescending(loRow => Convert.ToInt32(loRow["tipo"])).ThenBy(loRow => Convert.ToBoolean(loRow["publico"]));
                    if (liCasos != null && liCasos.Count() > 0)
                    {
                        loRegRowCaso = liCasos.FirstOrDefault();
                    }

                    if (loRegRowCaso == null)
                    {
                        loRegRowCaso = loTable.Rows[0];
                    }
                }
                else
                {
                    loRegRowCaso = loTable.Rows[0];
                }

                if (loRegRowCaso != null)
                {
                    _cOpciones = Convert.ToString(loRegRowCaso["opciones"]);
                    _oConfigUserType = _GetEnum(Convert.ToString(loRegRowCaso["tipo"]));
                    _cConfig = Convert.ToString(loRegRowCaso["descrip"]).Trim();
                    _lDefecto = Convert.ToBoolean(loRegRowCaso["defecto"]);
                    _lPublico = Convert.ToBoolean(loRegRowCaso["publico"]);
                }
            }
            else
            {
                //No se ha guardado ninguna configuración para esta pantalla, ponemos el nombre de los valores por defecto en el config
                if (string.IsNullOrWhiteSpace(_cConfig))
                {
                    _cConfig = ConfigUserType.PredetValuesConfig.__GetDescription();
                }
                // A name not stored yet is kept, and its type follows it: the base setups' names
                // give their own type, any other name a user setup.
                _oConfigUserType = _cConfig == ConfigUserType.PredetValuesConfig.__GetDescription() ? ConfigUserType.PredetValuesConfig
                    : _cConfig == ConfigUserType.LastValuesConfig.__GetDescription() ? ConfigUserType.LastValuesConfig : ConfigUserType.UserValuesConfig;
                lbRetVal = true;
            }

            FUNCTIONS._DisposeDatatable(loTable);
            // Taking the hash here means a _Save straight after loading, with nothing changed,
            // writes nothing.
            _cHash = CreaHash();
            return lbRetVal;
        }

        /// <summary>
        /// Se usa para cargar la configuración por defecto de un usuario para una determinada pantalla.
        /// </summary>
        /// <param name="tcUsuario"></param>
        /// <param name="tcPantalla"></param>
        /// <returns></returns>
        public bool _Load(string tcUsuario, string tcPantalla, string tcConfig)
        {
            // Unlike the parameterless overload this one also requires a setup name, so it never
            // falls back to the default choice.
            if (string.IsNullOrWhiteSpace(tcUsuario) || string.IsNullOrWhiteSpace(tcPantalla)
                || string.IsNullOrWhiteSpace(tcConfig))
            {
                _cMensajeError = "Debe especificar usuario, pantalla y configuración";
                return false;
            }

            _Usuario = tcUsuario;
            _Pantalla = tcPantalla;
            _Config = tcConfig;

            return _Load();
        }

        /// <summary>
        /// Guarda la configuración cargada si ha cambiado desde la última carga.
        /// </summary>
        /// <param name="tbValidarDefecto">revisar la marca de defecto de las demás configuraciones de la pantalla</param>
        /// <returns></returns>
        public bool _Save(bool tbValidarDefecto = true)
        {
            bool lbRetVal = true;
            bool lbHaceInsercion = false;
            int lnRecCount = 0;
            if (string.IsNullOrWhiteSpace(_cUsuario) || string.IsNullOrWhiteSpace(_cPantalla) || string.IsNullOrWhiteSpace(_cConfig))
            {
                _cMensajeError = "Debe tener una configuración cargada.";
                return false;
            }

            // Nothing is written when the options, default flag and public flag all match what the
            // last load or save produced; changing only the type or name does not change the hash
            // and is skipped. The force flag is cleared here because the early return would
            // otherwise leave it set for the next save.
            if(_cHash == CreaHash())
            {
                _lGuardarTodoPredet = false;
                return true;
            }

            // The affected-row count decides between update and insert; zero rows means no row for
            // this user, screen and name exists yet.
            lbRetVal = DB.SQLExec(UpdateUsrOptiDef(), out lnRecCount);
            lbHaceInsercion = lnRecCount == 0;

            if (!lbRetVal)
            {
                _cMensajeError = DB.Error_Message;
            }

            if (lbHaceInsercion)
            {
                lbRetVal = DB.SQLExec(InsertUsrOptiDef());
                if (!lbRetVal)
                {
                    _cMensajeError = DB.Error_Message;
                }
            }

            /*
             * El delete no se llama nunca. Queda registro de todas las configuraciones por defecto que se han dado alguna vez
             * de forma vistoso en la tabla USROPTIDEF
             */
            if (tbValidarDefecto)
            {
                // Runs whether or not the write succeeded; nested saves pass false so the
                // adjustment does not repeat for each of them.
                QuitarDefectoDemasConfiguraciones();
            }

            // The hash is kept old on failure, so the next call tries the write again.
            if (lbRetVal)
            {
                _cHash = CreaHash();
            }

            return lbRetVal;
        }

        /// <summary>
        /// Reads every setup of the screen, which may also create the base setups. Other setups
        /// count only when they are default, have a different name, and belong to the session user
        /// or are not user setups. If this one is default, those lose their flag; if it is not and
        /// none of them is default, the last-values setup becomes the default so the screen keeps
        /// one.
        /// </summary>
        private void QuitarDefectoDemasConfiguraciones()
        {
            List<ConfigUserForm> loConfigUserForms = _ListaConfiguraciones();
            List<ConfigUserForm> loConfigurations = loConfigUserForms.Where(loConfig => loConfig._Defecto
                                                        && loConfig._Config != _Config
                                                        && (loConfig._Usuario.Trim() == Usuario._This._Codigo || loConfig._Tipo != ConfigUserType.UserValuesConfig))
                                                     .ToList();
            if (_Defecto)
            {
                if (loConfigurations.Count > 0)
                {
                    //descartar defecto por tipo LastValuesConfig es decir para el propio usuario
                    //Quitar defecto [Y SUSTITUIR POR LA PROPIA CONFIGURACIÓN]
                    foreach (var config in loConfigurations)
                    {
                        config._Defecto = false;
                        // Instances from _ListaConfiguraciones were never loaded, so their empty
                        // hash forces this write; false stops each nested save from adjusting the
                        // others again.
                        config._Save(false);
                    }
                }
            }
            else
            {
                //Verificar si hay otra opcion por defecto (para el propio usuario o para todos)
                if (loConfigurations.Count <= 0)
                {
                    //Pongo como por defecto independientemente del tipo
                    //el login del usuario.
                    _SetLastUSerValuesPredet(loConfigUserForms);
                }
            }
        }

        /// <summary>
        /// Takes the first last-values setup in list order and marks it default; with no list
        /// passed it reads the screen's setups, which creates the base setups when absent.
        /// </summary>
        private void _SetLastUSerValuesPredet(List<ConfigUserForm> toConfigUserForms = null)
        {
            if (toConfigUserForms == null)
            {
                toConfigUserForms = _ListaConfiguraciones();
            }

            ConfigUserForm loDefecto = toConfigUserForms.Where(f => f._Tipo == ConfigUserType.LastValuesConfig).FirstOrDefault();
            if (loDefecto != null)
            {
                loDefecto._Defecto = true;
                loDefecto._Save(false);
            }
        }

        public bool _Save(Dictionary<string, ConfigUserOption> toOpciones, bool tlForzarPredet = false, bool tlValidarDefecto = true)
        {
            if (toOpciones != null)
            {
                // A null dictionary keeps the current options, so only the flags and the force
                // flag take effect.
                _cOpciones = new JavaScriptSerializer().Serialize(toOpciones);
            }
            _lGuardarTodoPredet = tlForzarPredet;

            return _Save(tlValidarDefecto);
        }

        /// <summary>
        /// The return value stays true once user, screen and name are present; the result of the
        /// delete is seen only through _MensajeError.
        /// </summary>
        public bool _Delete()
        {
            bool lbRetVal = true;
            if (string.IsNullOrWhiteSpace(_cUsuario) || string.IsNullOrWhiteSpace(_cPantalla) || string.IsNullOrWhiteSpace(_cConfig))
            {
                _cMensajeError = "Debe tener una configuración cargada.";
                return false;
            }

            // When the deleted setup was the default, the last-values setup takes over the default
            // flag.
            if (DB.SQLExec(DeleteUsrOptiDef()) && _Defecto)
            {
                _SetLastUSerValuesPredet();
            }
            else
            {
                _cMensajeError = DB.Error_Message;
            }

            return lbRetVal;
        }

        /// <summary>
        /// Returns an empty list with an error message when user or screen is blank. Each row
        /// becomes an unloaded instance with an empty hash, so saving one of them always writes.
        /// </summary>
        public List<ConfigUserForm> _ListaConfiguraciones()
        {
            List<ConfigUserForm> loRetVal = new List<ConfigUserForm>();

            if (string.IsNullOrWhiteSpace(_cUsuario) || string.IsNullOrWhiteSpace(_cPantalla))
            {
                _cMensajeError = "Debe cargar usuario y pantalla.";
                return loRetVal;
            }

            DataTable loTable = new DataTable();

            DB.SQLExec(SelectUsrOptiDef(true), ref loTable, 0, false);
            if (loTable != null && loTable.Rows.Count > 0)
            {
                loRetVal = loTable.Rows.Cast<DataRow>().Select(dr => new ConfigUserForm
                {
                    _Usuario = Convert.ToString(dr["usuario"]),
                    _Pantalla = Convert.ToString(dr["pantalla"]),
                    _Config = Convert.ToString(dr["descrip"]).Trim(),
                    _Opciones = Convert.ToString(dr["opciones"]),
                    _Defecto = Convert.ToBoolean(dr["defecto"]),
                    _Publico = Convert.ToBoolean(dr["publico"]),
                    _Tipo = _GetEnum(Convert.ToString(dr["tipo"]))
                })
                .ToList();
            }

            FUNCTIONS._DisposeDatatable(loTable);

            // Both base setups are ensured here, so every caller of this list gets one of each
            // type even on a screen with no stored rows.
            VerificarConfiguracionBase(ConfigUserType.PredetValuesConfig, ref loRetVal);
            VerificarConfiguracionBase(ConfigUserType.LastValuesConfig, ref loRetVal);
            return loRetVal;
        }

        #endregion

        #region ENUMS
        /// <summary>
        /// The numbers are what the tipo column stores and fix the sort order used when picking a
        /// default; the descriptions also serve as the stored names of the two base setups.
        /// </summary>
        public enum ConfigUserType
        {
            [Description("Valores predeterminados")]
            PredetValuesConfig = 1,
            [Description("Última configuración")]
            LastValuesConfig = 2,
            [Description("Valores guardados por usuario")]
            UserValuesConfig = 3
        }

        /// <summary>
        /// The tipo column is read as text, e.g. "2" parses to LastValuesConfig; text that does not
        /// parse falls back to UserValuesConfig.
        /// </summary>
        private ConfigUserType _GetEnum(string tcTipo)
        {
            if (!Enum.TryParse(tcTipo, out ConfigUserType lnTipo))
            {
                return ConfigUserType.UserValuesConfig;
            }

            return lnTipo;
        }
        #endregion
    }

    /// <summary>
    /// Entry of the options dictionary that is serialized into the opciones column through
    /// JavaScriptSerializer.
    /// </summary>
    public class ConfigUserOption
    {
        public string Key { get; set; }
        /// <summary>
        /// Declared as object, so after a round trip through JSON the value comes back in the
        /// serializer's generic form rather than its original type.
        /// </summary>
        public object Value { get; set; }
        public bool UserOptionalValue { get; set; }

        /// <summary>
        /// JavaScriptSerializer needs this parameterless constructor to rebuild entries when
        /// _dicOpciones is read.
        /// </summary>
        public ConfigUserOption()
        {

        }
        /// <summary>
        /// ConfigUserOption
        /// </summary>
        /// <param name="tckey">Nombre de la propiedad (Utilizado por reconfiguración)</param>
        /// <param name="toValue">Valor serializable</param>
        /// <param name="tbUserOptionalValue">Condición si el propio usuario ha de poder introducir el valor manualmente.</param>
        public ConfigUserOption(string tckey, object toValue, bool tbUserOptionalValue)
        {
            Key = tckey;
            Value = toValue;
            UserOptionalValue = tbUserOptionalValue;
        }
    }
}
