/*
 * Models a transport agency record stored in table AGENCIA of database GESTION, keyed by CODIGO,
 * on top of the ewMante maintenance base. Both constructors first set the table, key, titles and
 * edit form, and the string properties then map to columns through _Campo and raise
 * PropertyChanged on each write. Codes shorter than three characters are left-padded with zeros.
 * Deletion is refused while rows in CLIENTES are linked to the agency, and the code and name are
 * exposed as report filters.
 */
using System;

namespace brinoria.cliente
{
    /// <summary>
    /// Implementa la clase Agencia de Transporte
    /// </summary>
    public class Agencia : brinoria.ewbase.ewMante, System.ComponentModel.INotifyPropertyChanged, brinoria.interficies.ISageReportsFilterProvider
    {
        /// <summary>
        /// Raised by every address setter after the value is written, so that bound controls
        /// refresh.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(string info)
        {
            this.PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(info));
        }

        /// <summary>
        /// Has only a getter with an initializer, so every instance reports Informar and it cannot
        /// be changed per object.
        /// </summary>
        public override brinoria.enumerations.AccionTraspasoUltimoEjercicio _TraspasoUltimoEjercicio { get; } = enumerations.AccionTraspasoUltimoEjercicio.Informar;

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        public Agencia()
        {
            // Table, key and database must be set before any field access, because the property
            // accessors resolve columns against them.
            _CargaPropiedades();
        }

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        public Agencia(string tcCodigo)
        {
            _CargaPropiedades();
            // Assigned after _CargaPropiedades so that the setter below, including its padding,
            // runs on a fully configured record.
            _Codigo = tcCodigo;
        }

        /// <summary>
        /// Obtenemos la propiedad Codigo
        /// </summary>
        public override string _Codigo
        {
            get
            {
                return base._Codigo;
            }
            set
            {
                // Only non-empty codes of one or two characters are padded: "7" becomes "007" and
                // "12" becomes "012". Null, empty and codes of three or more characters are stored
                // unchanged.
                if (!string.IsNullOrEmpty(value) && value.Length < 3)
                {
                    value = value.PadLeft(3, '0');
                }

                base._Codigo = value;
            }
        }

        /// <summary>
        /// Each address property reads and writes through _Campo under the name GetFieldName
        /// returns for the property name, converts the read value with Convert.ToString, and
        /// notifies PropertyChanged after writing.
        /// </summary>
        [ewbase.Attributes.FieldName("DIRECCION")]
        [System.ComponentModel.DisplayName("Direccion")]
        public string _Direccion
        {
            get { return Convert.ToString(this._Campo(GetFieldName("_Direccion"))); }
            set
            {
                _Campo(GetFieldName("_Direccion"), value);
                this.NotifyPropertyChanged("_Direccion");
            }
        }

        [ewbase.Attributes.FieldName("CODPOST")]
        [System.ComponentModel.DisplayName("CPostal")]
        public string _CPostal
        {
            get { return Convert.ToString(this._Campo(GetFieldName("_CPostal"))); }
            set
            {
                _Campo(GetFieldName("_CPostal"), value);
                this.NotifyPropertyChanged("_CPostal");
            }
        }

        [ewbase.Attributes.FieldName("POBLACION")]
        [System.ComponentModel.DisplayName("Poblacion")]
        public string _Poblacion
        {
            get { return Convert.ToString(this._Campo(GetFieldName("_Poblacion"))); }
            set
            {
                _Campo(GetFieldName("_Poblacion"), value);
                this.NotifyPropertyChanged("_Poblacion");
            }
        }

        [ewbase.Attributes.FieldName("PROVINCIA")]
        [System.ComponentModel.DisplayName("Provincia")]
        public string _Provincia
        {
            get { return Convert.ToString(this._Campo(GetFieldName("_Provincia"))); }
            set
            {
                _Campo(GetFieldName("_Provincia"), value);
                this.NotifyPropertyChanged("_Provincia");
            }
        }

        [ewbase.Attributes.FieldName("TELEFON")]
        [System.ComponentModel.DisplayName("Telefono")]
        public string _Telefono
        {
            get { return Convert.ToString(this._Campo(GetFieldName("_Telefono"))); }
            set
            {
                _Campo(GetFieldName("_Telefono"), value);
                this.NotifyPropertyChanged("_Telefono");
            }
        }

        [ewbase.Attributes.FieldName("PAIS")]
        [System.ComponentModel.DisplayName("Pais")]
        public string _Pais
        {
            get { return Convert.ToString(this._Campo(GetFieldName("_Pais"))); }
            set
            {
                _Campo(GetFieldName("_Pais"), value);
                this.NotifyPropertyChanged("_Pais");
            }
        }

        [ewbase.Attributes.FieldName("EMAIL")]
        [System.ComponentModel.DisplayName("Email")]
        [CallaBex.S50.ValidationsAttribute.EmailFormat("La dirección de correo introducida no es correcta")]
        public string _Email
        {
            get { return Convert.ToString(this._Campo(GetFieldName("_Email"))); }
            set
            {
                _Campo(GetFieldName("_Email"), value);
                this.NotifyPropertyChanged("_Email");
            }
        }

        [ewbase.Attributes.FieldName("HTTP")]
        [System.ComponentModel.DisplayName("Http")]
        public string _Http
        {
            get { return Convert.ToString(this._Campo(GetFieldName("_Http"))); }
            set
            {
                _Campo(GetFieldName("_Http"), value);
                this.NotifyPropertyChanged("_Http");
            }
        }

        /// <summary>
        /// Inicializa las propiedades de la clase
        /// </summary>
        private void _CargaPropiedades()
        {
            // _Pantalla copies _Tabla, so it must be set after the table name.
            _lTodos = true;
            _Clave = "CODIGO";
            _DataBase = "GESTION";
            _Tabla = "AGENCIA";

            _TituloMantenimiento = "Mantenimiento de agencias de transporte";
            _TituloCabecera = "Agencias de transporte";
            _TituloMenu = "Agencia de transporte";
            _Pantalla = this._Tabla;
            _FormManteBaseType = typeof(Forms.frmAgencia);
        }

        #region Borrado

        /// <summary>
        /// Utilizado para comprobar y elegir en que tablas buscar, se sobreescribe para comprobar si existen registros
        /// vinculados en clientes y las propias agencias.
        /// </summary>
        /// <returns>Devuelve True si no existen registros vinculados a la Agencia de transporte que se pretende borrar.</returns>
        public override bool _Delete()
        {
            // Looks in table CLIENTES of database GESTION for rows tied to this agency. Only when
            // none exist does the base deletion run; otherwise nothing is deleted, the error
            // message names the agency, and false is returned.
            if (!_Existen_Registros("GESTION", new System.Collections.Generic.List<string>() { "CLIENTES" }, base._Tabla))
            {
                return base._Delete();
            }

            this._Error_Message = string.Format("Existen registros vinculados a la agencia de transporte {0} ({1})", this._Nombre, this._Codigo);
            return false;
        }

        #endregion Borrado

        #region ISageReportsFilterProvider Members

        /// <summary>
        /// Builds two filter entries whose key names end with the trimmed "ParamKey" parameter, if
        /// one is given. For example, ParamKey " 2 " gives the keys wc_CodigoAgencia2 and
        /// wc_NombreAgencia2. With no parameters the keys carry no suffix.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, object> _Obtener_Filtros_SageReports(System.Collections.Generic.Dictionary<string, object> tdicParametros = null)
        {
            string sParamKey = "";
            System.Collections.Generic.Dictionary<string, object> dicFiltros = new System.Collections.Generic.Dictionary<string, object>();

            if (tdicParametros != null && tdicParametros.ContainsKey("ParamKey"))
            {
                sParamKey = Convert.ToString(tdicParametros["ParamKey"]).Trim();
            }

            dicFiltros.Add(string.Format("wc_CodigoAgencia{0}", sParamKey), this._Codigo);
            dicFiltros.Add(string.Format("wc_NombreAgencia{0}", sParamKey), this._Nombre);

            return dicFiltros;
        }

        #endregion ISageReportsFilterProvider Members
    }
}
