using System;
using System.Data;
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.interficies;

namespace gardenix.rgpd.Negocio.Mantes
{
    /// <summary>
    /// Maintenance record for RGPD entities; the property accessors return defaults and ignore
    /// writes when the field is absent from _lisCampos.
    /// </summary>
    public class entidad_c : ewMante
    {
        #region Propiedades

        public bool _Activado { get { return _lisCampos.ContainsKey("ACTIVADO") ? Convert.ToBoolean(this._lisCampos["ACTIVADO"]._NewVal) : false; } set { if (_lisCampos.ContainsKey("ACTIVADO")) { this._lisCampos["ACTIVADO"]._NewVal = value; } } }
        public string _Clase { get { return _lisCampos.ContainsKey("CLASE") ? Convert.ToString(this._lisCampos["CLASE"]._NewVal) : ""; } set { if (_lisCampos.ContainsKey("CLASE")) { this._lisCampos["CLASE"]._NewVal = value; } } }
        public string _Formulario { get { return _lisCampos.ContainsKey("FORMULARIO") ? Convert.ToString(this._lisCampos["FORMULARIO"]._NewVal) : ""; } set { if (_lisCampos.ContainsKey("FORMULARIO")) { this._lisCampos["FORMULARIO"]._NewVal = value; } } }
        public string _NombreFiltro { get { return _lisCampos.ContainsKey("TXTCODLABEL") ? Convert.ToString(this._lisCampos["TXTCODLABEL"]._NewVal) : ""; } set { if (_lisCampos.ContainsKey("TXTCODLABEL")) { this._lisCampos["TXTCODLABEL"]._NewVal = value; } } }

        public override string _Codigo
        {
            get
            {
                return base._Codigo;
            }
            // Non-blank codes are normalised to the key's full width, with points expanded to
            // zeros and left-padded with zeros when still short; null or blank is stored
            // unchanged.
            set
            {
                if (value != null && !string.IsNullOrWhiteSpace(value))
                {
                    int lnLarguraClave = _GetMaxLength("_Codigo");
                    value = FUNCTIONS._Punto_Por_Ceros(value, lnLarguraClave);
                    if (value.Trim().Length != lnLarguraClave)
                    {
                        value = value.Trim().PadLeft(lnLarguraClave, '0');
                    }
                }
                base._Codigo = value;
            }
        }
        public bool _EnUso;

        #endregion

        #region Constructores

        public entidad_c()
        {
            Inicializar();
        }

        /// <summary>
        /// The assignment goes through the _Codigo setter, so a short code is padded before
        /// loading.
        /// </summary>
        public entidad_c(string tcCodigo)
        {
            Inicializar();
            _Codigo = tcCodigo;
            base._Load();
        }

        #endregion

        #region Métodos

        private void Inicializar()
        {
            base._Clave = "Codigo";
            this._DataBase = "RGPD";
            this._Tabla = "entidad_c";

            base._TituloMantenimiento = "Mantenimiento de entidades";
            this._Pantalla = "rgpdentidades";
            this._FormManteBaseType = typeof(Visual.Forms.frmentidad_c);
            this._Codigo = string.Empty;
        }

        /// <summary>
        /// Obtiene la clase de negocio de la entidad.
        /// </summary>
        public IMante _ObtenerInstanciaNegocio()
        {
            // Returns null when no class is configured or the created object does not implement
            // IMante.
            if (!string.IsNullOrWhiteSpace(this._Clase))
            {
                object loEntidad = Activator.CreateInstance(FUNCTIONS._GetType(this._Clase, false, ""));
                if (loEntidad is IMante)
                {
                    return loEntidad as IMante;
                }
            }
            return null;
        }

        public override void _Load()
        {
            base._Load();
        }

        /// <summary>
        /// Permite saber si esta entidad es una entidad base de sistema que no puede ser eliminada.
        /// </summary>
        internal bool _EsUnRegistroDeSistema()
        {
            bool llRegistroDeSistema = false;
            if (this._lisCampos.ContainsKey("REGBASE50"))
            {
                llRegistroDeSistema = Convert.ToBoolean(this._lisCampos["REGBASE50"]._NewVal);
            }
            return llRegistroDeSistema;
        }

        /// <summary>
        /// Busca una entidad  por el codigo del filtro de búsqueda (Codigo de la ficha). Si no existe crea una entidad.
        /// </summary>
        /// <param name="tcPrefijo">Prefijo o código raíz de la entidad a buscar o crear.</param>
        /// <param name="toDatosEntidad">Interfaz con los datos necesarios para buscar o crear una entidad.</param>
        /// <param name="tlMarcarComoRegistroDeSistema">True si se marca como registro de sistema, false en caso contrario. Por defecto true.</param>
        /// <returns>Entidad configurada.</returns>
        internal static entidad_c BuscarCrearEntidad(string tcPrefijo, IRgpdEntidadNueva toDatosEntidad, bool tlMarcarComoRegistroDeSistema = true)
        {
            entidad_c loNuevaEntidad = null;

            //Comprobar que no exista ninguna entidad similar ya existente.
            if (buscarEntidad(tcPrefijo, toDatosEntidad, out loNuevaEntidad))
            {
                return loNuevaEntidad;
            }

            //Crear una nueva entidad.
            loNuevaEntidad = new entidad_c(obtenerCodigoNuevoEntidad(tcPrefijo));
            loNuevaEntidad._Nombre = toDatosEntidad._Nombre;
            loNuevaEntidad._Pantalla = toDatosEntidad._Pantalla;
            loNuevaEntidad._Formulario = toDatosEntidad._Formulario;
            loNuevaEntidad._NombreFiltro = toDatosEntidad._Control; 

            // Entities flagged REGBASE50 are reported as system records by _EsUnRegistroDeSistema.
            if (tlMarcarComoRegistroDeSistema)
            {
                loNuevaEntidad._Campo("REGBASE50", true); //Es un registro de sistema no se puede eliminar.
            }
            loNuevaEntidad._Save();

            return loNuevaEntidad;
        }

        /// <summary>
        /// Busca una entidad 
        /// </summary>
        /// <param name="tcPrefijoEntidad">Prefijo o código raíz de la entidad a buscar.</param>
        /// <param name="toDatosEntidad">Interfaz con los datos necesarios para buscar o crear una entidad.</param>
        /// <param name="loNuevaEntidad">Entidad encontrada, null si no existe.</param>
        /// <returns>True si encuentra una entidad ya existente, false en caso contrario.</returns>
        private static bool buscarEntidad(string tcPrefijoEntidad, IRgpdEntidadNueva toDatosEntidad, out entidad_c loNuevaEntidad)
        {

            loNuevaEntidad = null;
            DataTable tdtPosibleEntidad = new DataTable();
            if (DB.SQLExec(
                    "SELECT CODIGO, NOMBRE, FORMULARIO, TXTCODLABEL, PANTALLA " +
                    " FROM " + DB.SQLDatabase("RGPD", "ENTIDAD_C") +
                    " WHERE CODIGO LIKE " + DB.SQLString(tcPrefijoEntidad + "%") + " " +
                    " AND (UPPER(PANTALLA) = " + DB.SQLString(toDatosEntidad._Pantalla.ToUpper()) +
                    "  OR UPPER(NOMBRE) = " + DB.SQLString(toDatosEntidad._Nombre.ToUpper()) + ") "
                    , ref tdtPosibleEntidad) &&
                tdtPosibleEntidad.Rows.Count>0)
            {
                // When several entities match, the first one returned is used and the duplication
                // is only traced.
                var lcCodigo = Convert.ToString(tdtPosibleEntidad.Rows[0]["CODIGO"]).TrimEnd();
                System.Diagnostics.Trace.WriteLineIf(tdtPosibleEntidad.Rows.Count > 1, "RGPD => buscarEntidad => Pantalla o nombre duplicado relacionado con el código " + lcCodigo);

                loNuevaEntidad = new entidad_c(lcCodigo);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Devuelve el código para una nueva entidad.
        /// </summary>
        private static string obtenerCodigoNuevoEntidad(string tcPrefijo)
        {
            string lcCodigo = "";
            //Si no tenemos ningun codigo para esa entidad le creamos uno
            string tcSQLMax = "SELECT COALESCE(MAX(CODIGO),'') as maximo FROM " + DB.SQLDatabase("RGPD", "ENTIDAD_C") + " WHERE CODIGO LIKE " + DB.SQLString(tcPrefijo + "%") + " ";
            DataTable tdtMax = new DataTable();
            if (DB.SQLExec(tcSQLMax, ref tdtMax) && tdtMax.Rows.Count > 0)
            {
                lcCodigo = Convert.ToString(tdtMax.Rows[0]["maximo"]);
            }

            if (string.IsNullOrWhiteSpace(lcCodigo))
            {
                // The width comes from the database column so the padded code fits the CODIGO
                // field.
                lcCodigo = tcPrefijo.PadRight(DB.SQLAnchuraCampo("RGPD", "ENTIDAD_C", "CODIGO"), '0');
            }

            //Tenemos el siguiente codigo disponible para asignar
            lcCodigo = FUNCTIONS._SumarCarRecursivo(lcCodigo);
            return lcCodigo;
        }


        #endregion







    }
}
