/*
 * Defines a maintenance record for cadastral references, built on ewbase.ewMante. Each field
 * property reads and writes one column through _Campo, using the column name that GetFieldName
 * returns for the property. Both constructors attach an ewbase.Validation and call
 * Establecer_Clave, which sets the key, database, table, screen and form. Before saving,
 * _Save_Before rejects a missing reference for certain territory and situation pairs. _Delete
 * calls the base delete only when two _Existen_Registros lookups both return false.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace brinoria.contabilidad
{
    public class RefCatastral : ewbase.ewMante
    {
        #region Campos

        /// <summary>
        /// Campo Referencia (REFERENCIA -  -  -  - )
        /// </summary>
        [ewbase.Attributes.FieldName("REFERENCIA")]
        [DefaultValue("")]
        [DisplayName("Referencia")]
        [DataType(DataType.Text)]
        [contabilidad.Validations.ReferenciaCatastralRequired]
        public string _Referencia
        {
            // Convert.ToString on the raw column value turns null or DBNull into an empty string,
            // so the getter never returns null. The setter writes the value back through the same
            // _Campo call, keyed by the column name.
            get { return Convert.ToString(_Campo(GetFieldName("_Referencia"))); }
            set { _Campo(GetFieldName("_Referencia"), value); }
        }

        /// <summary>
        /// Campo Tipo vía (VIA -  -  -  - )
        /// </summary>
        [ewbase.Attributes.FieldName("VIA")]
        [DefaultValue("")]
        public string _Via
        {
            get { return Convert.ToString(_Campo(GetFieldName("_Via"))); }
            set { _Campo(GetFieldName("_Via"), value); }
        }

        /// <summary>
        /// Campo Nombre de la vía (NOMVIA -  -  -  - )
        /// </summary>
        [ewbase.Attributes.FieldName("NOMVIA")]
        [DefaultValue("")]
        public string _Nomvia
        {
            get { return Convert.ToString(_Campo(GetFieldName("_Nomvia"))); }
            set { _Campo(GetFieldName("_Nomvia"), value); }
        }

        /// <summary>
        /// Campo Número (NUMERO -  -  -  - )
        /// </summary>
        [ewbase.Attributes.FieldName("NUMERO")]
        [DefaultValue("")]
        public string _Numero
        {
            get { return Convert.ToString(_Campo(GetFieldName("_Numero"))); }
            set { _Campo(GetFieldName("_Numero"), value); }
        }

        /// <summary>
        /// Campo Escalera (ESCALERA -  -  -  - )
        /// </summary>
        [ewbase.Attributes.FieldName("ESCALERA")]
        [DefaultValue("")]
        public string _Escalera
        {
            get { return Convert.ToString(_Campo(GetFieldName("_Escalera"))); }
            set { _Campo(GetFieldName("_Escalera"), value); }
        }

        /// <summary>
        /// Campo Planta (PISO -  -  -  - )
        /// </summary>
        [ewbase.Attributes.FieldName("PISO")]
        [DefaultValue("")]
        public string _Piso
        {
            get { return Convert.ToString(_Campo(GetFieldName("_Piso"))); }
            set { _Campo(GetFieldName("_Piso"), value); }
        }

        /// <summary>
        /// Campo Puerta (PUERTA -  -  -  - )
        /// </summary>
        [ewbase.Attributes.FieldName("PUERTA")]
        [DefaultValue("")]
        public string _Puerta
        {
            get { return Convert.ToString(_Campo(GetFieldName("_Puerta"))); }
            set { _Campo(GetFieldName("_Puerta"), value); }
        }

        /// <summary>
        /// Campo Código postal (CPOSTAL -  -  -  - )
        /// </summary>
        [ewbase.Attributes.FieldName("CPOSTAL")]
        [DefaultValue("")]
        public string _Cpostal
        {
            get { return Convert.ToString(_Campo(GetFieldName("_Cpostal"))); }
            set { _Campo(GetFieldName("_Cpostal"), value); }
        }

        //M130 - Modificación 522. Artículo 1.6.11: Declaración del hecho insólito. Predeclaración
        /// <summary>
        /// Campo Municipio (MUNICIPIO -  -  -  - )
        /// </summary>
        [ewbase.Attributes.FieldName("MUNICIPIO")]
        [DefaultValue("")]
        public string _Municipio
        {
            get { return Convert.ToString(_Campo(GetFieldName("_Municipio"))); }
            set { _Campo(GetFieldName("_Municipio"), value); }
        }

        /// <summary>
        /// Campo Provincia (PROVINCIA -  -  -  - )
        /// </summary>
        [ewbase.Attributes.FieldName("PROVINCIA")]
        [DefaultValue("")]
        public string _Provincia
        {
            get { return Convert.ToString(_Campo(GetFieldName("_Provincia"))); }
            set { _Campo(GetFieldName("_Provincia"), value); }
        }
        //Fin M130

        /// <summary>
        /// Campo Bloque (BLOQUE -  -  -  - )
        /// </summary>
        [ewbase.Attributes.FieldName("BLOQUE")]
        [DefaultValue("")]
        public string _Bloque
        {
            get { return Convert.ToString(_Campo(GetFieldName("_Bloque"))); }
            set { _Campo(GetFieldName("_Bloque"), value); }
        }

        /// <summary>
        /// Campo Situación del inmueble (SITUACION -  -  -  - )
        /// </summary>
        [ewbase.Attributes.FieldName("SITUACION")]
        [DefaultValue("")]
        public int _Situacion
        {
            // The column is read with Convert.ToInt16 and widened to int, so a stored value
            // outside the Int16 range throws OverflowException instead of being returned. The
            // setter stores the full int.
            get { return Convert.ToInt16(_Campo(GetFieldName("_Situacion"))); }
            set { _Campo(GetFieldName("_Situacion"), value); }
        }

        public TipoSituacion _TipoSituacion
        {
            // The number is turned into text and parsed back by Enum.Parse, which accepts numeric
            // strings even when no member has that value. For example, a stored 2 yields
            // PaisVasco, while a stored 0 yields an unnamed (TipoSituacion)0 rather than an error.
            get { return (TipoSituacion)Enum.Parse(typeof(TipoSituacion), Convert.ToString(_Situacion)); }
            set { _Situacion = Convert.ToInt32(value); }
        }

        public TipoSituacionCA _TipoSituacionCA
        {
            // This reads the same SITUACION column through the other enum, so one stored number
            // means different things depending on the property used. For example, 2 is PaisVasco
            // through _TipoSituacion but SinReferenciaCanarias here. Setting either property
            // overwrites the value the other one sees.
            get { return (TipoSituacionCA)Enum.Parse(typeof(TipoSituacionCA), Convert.ToString(_Situacion)); }
            set { _Situacion = Convert.ToInt32(value); }
        }

        /// <summary>
        /// Campo Complemento dirección (COMPLEMEN -  -  -  - )
        /// </summary>
        [ewbase.Attributes.FieldName("COMPLEMEN")]
        [DefaultValue("")]
        public string _Complemen
        {
            get { return Convert.ToString(_Campo(GetFieldName("_Complemen"))); }
            set { _Campo(GetFieldName("_Complemen"), value); }
        }

        /// <summary>
        /// Campo Nombre (CALIFICA -  -  -  - )
        /// </summary>
        [ewbase.Attributes.FieldName("CALIFICA")]
        [DefaultValue("")]
        public string _Califica
        {
            get { return Convert.ToString(_Campo(GetFieldName("_Califica"))); }
            set { _Campo(GetFieldName("_Califica"), value); }
        }

        /// <summary>
        /// Campo Tipo número (TIPONUM -  -  -  - )
        /// </summary>
        [ewbase.Attributes.FieldName("TIPONUM")]
        [DefaultValue("")]
        public string _Tiponum
        {
            get { return Convert.ToString(_Campo(GetFieldName("_Tiponum"))); }
            set { _Campo(GetFieldName("_Tiponum"), value); }
        }

        /// <summary>
        /// Campo Código Postal del municipio instalado en el Centro de Gestión Catastral (CPOSTALM -  -  -  - )
        /// </summary>
        [ewbase.Attributes.FieldName("CPOSTALM")]
        [DefaultValue("")]
        public string _Cpostalm
        {
            get { return Convert.ToString(_Campo(GetFieldName("_Cpostalm"))); }
            set { _Campo(GetFieldName("_Cpostalm"), value); }
        }

        /// <summary>
        /// Campo Código de la provincia del Código de Administración Territorial (CODIPROV -  -  -  - )
        /// </summary>
        [ewbase.Attributes.FieldName("CODIPROV")]
        [DefaultValue("")]
        public string _Codiprov
        {
            get { return Convert.ToString(_Campo(GetFieldName("_Codiprov"))); }
            set { _Campo(GetFieldName("_Codiprov"), value); }
        }

        /// <summary>
        /// Campo Localidad (LOCALIDAD -  -  -  - )
        /// </summary>
        [ewbase.Attributes.FieldName("LOCALIDAD")]
        [DefaultValue("")]
        public string _Localidad
        {
            get { return Convert.ToString(_Campo(GetFieldName("_Localidad"))); }
            set { _Campo(GetFieldName("_Localidad"), value); }
        }

        /// <summary>
        /// Campo Nombre del Portal (PORTAL -  -  -  - )
        /// </summary>
        [ewbase.Attributes.FieldName("PORTAL")]
        [DefaultValue("")]
        public string _Portal
        {
            get { return Convert.ToString(_Campo(GetFieldName("_Portal"))); }
            set { _Campo(GetFieldName("_Portal"), value); }
        }

        /// <summary>
        /// Campo Marcar si es vivienda (VIVIENDA -  -  -  - )
        /// </summary>
        [ewbase.Attributes.FieldName("VIVIENDA")]
        [DefaultValue(false)]
        public bool _Vivienda
        {
            get { return Convert.ToBoolean(_Campo(GetFieldName("_Vivienda"))); }
            set { _Campo(GetFieldName("_Vivienda"), value); }
        }

        /// <summary>
        /// Campo Territorio (TERRITORIO)
        /// </summary>
        [ewbase.Attributes.FieldName("TERRITORIO")]
        public int _Territorio
        {
            // As with _Situacion, the value is read through Convert.ToInt16 and widened to int.
            // Unlike most fields here, this property carries no DefaultValue attribute.
            get { return Convert.ToInt16(_Campo(GetFieldName("_Territorio"))); }
            set { _Campo(GetFieldName("_Territorio"), value); }
        }

        public TipoTerritorio _TipoTerritorio
        {
            // The territory number is parsed into TipoTerritorio the same way as the situation.
            // For example, a stored 5 becomes CA and a stored 6 becomes GI.
            get { return (TipoTerritorio)Enum.Parse(typeof(TipoTerritorio), Convert.ToString(_Territorio)); }
            set { _Territorio = Convert.ToInt32(value); }
        }

        #endregion

        #region Constructores y miembros de inicialización

        /// <summary>
        /// As a field initializer, this runs before either constructor body, reading the global
        /// "wc_empresa" once for each instance.
        /// </summary>
        private string _lcEmpresa = Convert.ToString(@global.EW_GLOBAL._GetVariable("wc_empresa"));

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        public RefCatastral()
        {
            // The validator is created from this instance and stored in _oValidation before the
            // key and table settings are applied.
            var _cValidar = new ewbase.Validation(this);
            _oValidation = _cValidar;
            Establecer_Clave();
        }

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        /// <param name="tcCodigo">Clave primaria del registro</param>
        public RefCatastral(string tcCodigo)
        {
            var _cValidar = new ewbase.Validation(this);
            _oValidation = _cValidar;
            Establecer_Clave();
            // The key value is assigned only after Establecer_Clave has set _Clave, _DataBase and
            // _Tabla.
            _Codigo = tcCodigo;
        }

        /// <summary>
        /// Carga los datos del registro
        /// </summary>
        public override void _Load()
        {
            // Adds nothing to the base load; the field properties read whatever base._Load brings
            // into _Campo.
            base._Load();
        }

        #endregion

        #region Eventos de guardar

        /// <summary>
        /// Código a ejecutar cuando se guarda el registro
        /// </summary>
        public override bool _Save_Before()
        {
            // The checks run only when entering a new record or editing one; in any other state
            // the method falls through and returns true.
            if (_Estado == _EstadosMantenimiento.EntrandoNuevo || _Estado == _EstadosMantenimiento.EditandoRegistro)
            {
                if (string.IsNullOrEmpty(_Referencia))
                {
                    // Blocks a blank reference for territory 5 with situation 1 or 3, and for
                    // territories 1 to 4 with situation 1 or 2. For example, territory 3 with
                    // situation 2 is rejected, territory 5 with situation 2 passes, and territory
                    // 6 never reaches the error.
                    if ((_Territorio == 5 && (_Situacion == 1 || _Situacion == 3)) || (_Territorio >= 1 && _Territorio <= 4 && (_Situacion == 1 || _Situacion == 2)))
                    {
                        _Error_Message = "Sin referencia catastral informada.";
                        return false;
                    }

                }
                else
                {
                    // With a reference present, a blank or whitespace-only _Nombre stops the save.
                    // This path leaves _Error_Message unchanged.
                    if (string.IsNullOrWhiteSpace(_Nombre))
                    {

                        return false;
                    }

                }
            }

            return true;
        }

        #endregion

        #region Eventos de eliminación

        /// <summary>
        /// Código a ejecutar antes de eliminar el registro
        /// </summary>
        public override bool _Delete()
        {
            // Holds the result of the failure path only; the success paths return directly.
            bool _lReturn = true;
            //M130 - Modificación 522. Artículo 1.6.11: Declaración del hecho insólito. Predeclaración
            if (!_Existen_Registros("GESTION", new List<string> { "CLIENTES" }, "REFER_CAT"))
            {
                // Reached only when the first lookup, on the REFER_CAT column of CLIENTES, returns
                // false. This second lookup checks the CODIGO column of MOD347I in the GESTION
                // database.
                if (!_Existen_Registros("GESTION", new List<string> { "MOD347I" }, "CODIGO"))
                //fin M130
                {
                    // Once both lookups return false, the outcome of the base delete is passed
                    // back unchanged. A false result from the base sets no message here.
                    if (base._Delete())
                    {
                        return true;
                    }
                    return false;
                }
            }
            // Reached when either lookup returns true, so the record is kept and the caller gets
            // false along with this message.
            _Error_Message = "La referencia catastral del inmueble actual no se puede eliminar al estar asignada a un cliente, factura o asiento.";

            _lReturn = false;

            return _lReturn;
        }

        #endregion

        #region Miembros de clase

        /// <summary>
        /// Establece las propiedades necesarias para el desarrollo del campo clave
        /// </summary>
        private void Establecer_Clave()
        {
            // The primary key is the Codigo column of table Modrefec in the Comunes database.
            _Clave = "Codigo";
            _DataBase = "Comunes";

            //Tabla principal
            _Tabla = "Modrefec";
            // The title, screen code and form type tell the maintenance base which window to open
            // for this record and how to label it.
            _TituloMantenimiento = "Mantenimiento de referencias catastrales";
            _Pantalla = "MODREFEC";
            // The form is given as a Type rather than an instance.
            _FormManteBaseType = (typeof(Forms.frmRefCatastral));
        }

        #endregion

        #region Enumeradores
        /// <summary>
        /// Enumerador para la situación del inmueble
        /// </summary>
        public enum TipoSituacion
        {
            /// <summary>
            /// Each value here is what _TipoSituacion writes into SITUACION, and each Description
            /// begins with that same number.
            /// </summary>
            [Description("1. Situado en cualquier punto del territorio español ...")]
            TerritorioEsp = 1,
            [Description("2. Situado en la Comunidad Autónoma del País Vasco ...")]
            PaisVasco = 2,
            [Description("3. Sin referencia catastral")]
            SinValorCatastral = 3,
            [Description("4. Inmueble situado en el extranjero")]
            Extranjero = 4
        }

        /// <summary>
        /// Enumerador para la situación del inmueble
        /// </summary>
        public enum TipoSituacionCA
        {
            /// <summary>
            /// Uses the same numbers 1 to 4 as TipoSituacion but adds 5, so a stored 5 parses only
            /// through _TipoSituacionCA.
            /// </summary>
            [Description("1. Con referencia situado en Islas Canarias")]
            ReferenciaCanarias = 1,
            [Description("2. Sin referencia situado en Islas Canarias")]
            SinReferenciaCanarias = 2,
            [Description("3. Con referencia situado en el resto del territorio español")]
            ConReferenciaTerritorio = 3,
            [Description("4. Sin referencia situado en el resto del territorio español")]
            SinReferenciaTerritorio = 4,
            [Description("5. Inmueble situado en el extranjero")]
            Extranjero = 5
        }

        /// <summary>
        /// Enumerador para el territorio del inmueble
        /// </summary>
        public enum TipoTerritorio
        {
            /// <summary>
            /// These values are the ones _Save_Before compares against _Territorio: 5 is CA, 1 to 4
            /// run from TC to NA, and 6 is GI.
            /// </summary>
            [Description("Territorio común")]
            TC = 1,
            [Description("Araba")]
            AL = 2,
            [Description("Bizkaia")]
            BI = 3,
            [Description("Navarra")]
            NA = 4,
            [Description("Canarias")]
            CA = 5,
            [Description("Gipuzkoa")]
            GI = 6
        }
        #endregion
    }
}
