/*
 * Represents one employee row of the empleado table in the Comunes database, built on the ewMante
 * maintenance base and exposed through IEntidadComunicado. Typed properties read and write columns
 * by name through the inherited _Campo accessor, with extra checks only in the postal code and
 * country setters. Both constructors fill in the base's key, table, screen, title and form type,
 * and the one taking a code also loads the record. The _Get methods read each column's _NewVal
 * from _lisCampos.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using brinoria.db;
using brinoria.interficies;

namespace brinoria.ewbase
{
    public class Empleado : ewMante, IEntidadComunicado
    {
        #region Propiedades
        /// <summary>
        /// Getters convert the stored value, so a null reads as an empty string in the string
        /// properties and as 0 in the decimal ones; setters pass the value to _Campo under the
        /// column name shown.
        /// </summary>
        public string _Categoria {
            get { return Convert.ToString(_Campo("CATEGORIA")); }
            set { _Campo("CATEGORIA", value); }
        }
        public decimal _Precio_Hora {
            get { return Convert.ToDecimal(_Campo("PRECIO_HORA")); }
            set { _Campo("PRECIO_HORA", value); }
        }
        /// <summary>
        /// Backed by the KM column.
        /// </summary>
        public decimal _Precio_Kilometro {
            get { return Convert.ToDecimal(_Campo("KM")); }
            set { _Campo("KM", value); }
        }
        public string _Movil {
            get { return Convert.ToString(_Campo("MOVIL")); }
            set { this._Campo("MOVIL", value); }
        }
        public string _Email {
            get { return Convert.ToString(_Campo("E_MAIL")); }
            set { this._Campo("E_MAIL", value); }
        }
        public string _Foto {
            get { return Convert.ToString(_Campo("FOTO")); }
            set { _Campo("FOTO", value); }
        }
        public string _Vehiculo {
            get { return Convert.ToString(_Campo("VEHICULO")); }
            set { _Campo("VEHICULO", value); }
        }
        public string _DNI {
            get { return Convert.ToString(_Campo("DNI")); }
            set { _Campo("DNI", value); }
        }
        public string _Direccion {
            get { return Convert.ToString(_Campo("DIRECCION")); }
            set { _Campo("DIRECCION", value); }
        }
        public string _Poblacion {
            get { return Convert.ToString(_Campo("POBLACION")); }
            set { _Campo("POBLACION", value); }
        }
        public string _Provincia {
            get { return Convert.ToString(_Campo("PROVINCIA")); }
            set { _Campo("PROVINCIA", value); }
        }
        public string _CodPost {
            get { return Convert.ToString(_Campo("CODPOST")); }
            set { 
                // Compared as strings, so assigning "08001" when "08001" is already stored skips
                // the _Campo write.
                string vCodPostAnt = (Convert.ToString(_Campo("CODPOST")));
                if (value != vCodPostAnt)
                {
                    _Campo("CODPOST", value);
                }
            }
        }
        public string _Pais {
            get { return Convert.ToString(_Campo("PAIS")); }
            set { 
                // Blank or whitespace values are stored without a lookup, which lets the country
                // be cleared.
                if(!string.IsNullOrWhiteSpace(value))
                {
                    Dictionary<string, object> vRegistro = new Dictionary<string, object>();
                    // Looks the code up by the CODIGO column of PAISES in COMUNES; a result
                    // without a lower-case "codigo" key, or with a blank value there, counts as
                    // not found.
                    vRegistro = DB.SQLREGValor("PAISES", "CODIGO", value, "COMUNES");  
                    string vCodigo = string.Empty;
                    if (vRegistro.ContainsKey("codigo"))
                    {
                        vCodigo = Convert.ToString(vRegistro["codigo"]);    
                    }
                    if (!string.IsNullOrWhiteSpace(vCodigo))
                    {
                        _Campo("PAIS", value);
                    }
                    else
                    {
                        // PAIS keeps its previous value and only _Error_Message records the
                        // rejection, so callers must check it after assigning.
                        _Error_Message = "Código de país \"" + value + "\" inexistente.";
                    }
                }
                else
                    _Campo("PAIS", value);
            }
        }
        #endregion

        #region Constructors
        public Empleado()
        {
            this._Clave = "Codigo";
            this._DataBase = "Comunes";
            this._Tabla = "empleado";
            this._Pantalla = "EMPLEADO";
            this._TituloMantenimiento = "Mantenimiento de empleados";
            this._FormManteBaseType = typeof(ewbase.frmEmpleado);
            this._Codigo = string.Empty;
        }

        /// <summary>
        /// _Codigo is set before _Load runs, so the load sees the requested code; the parameterless
        /// constructor leaves it empty and loads nothing.
        /// </summary>
        public Empleado(string tcCodigo)
        {
            this._Clave = "Codigo";
            this._DataBase = "Comunes";
            this._Tabla = "empleado";
            this._Pantalla = "EMPLEADO";
            this._TituloMantenimiento = "Mantenimiento de empleados";
            this._FormManteBaseType = typeof(ewbase.frmEmpleado);
            this._Codigo = tcCodigo;
            this._Load();
        }
        #endregion

        #region Methods
              
        public string _GetCodigo()
	    {
            return this._Codigo;
        }

        public string _GetNombre()
        {
            return this._Nombre;
        }

        public string _GetDireccion()
        {
            // These read _NewVal directly rather than through _Campo, so the column must exist in
            // _lisCampos and hold a non-null value, as ToString has no null fallback.
            return this._lisCampos["DIRECCION"]._NewVal.ToString();
        }

        public string _GetCodigoPostal()
        {
            return this._lisCampos["CODPOST"]._NewVal.ToString();
        }

        public string _GetPoblacion()
        {
            return this._lisCampos["POBLACION"]._NewVal.ToString();
        }

        public string _GetProvincia()
        {
            return this._lisCampos["PROVINCIA"]._NewVal.ToString();
        }

        public string _GetPais()
        {
            return this._lisCampos["PAIS"]._NewVal.ToString();
        }
        public string _GetEmail()
        {
            return this._lisCampos["E_MAIL"]._NewVal.ToString();
        }
        /// <summary>
        /// Returns the MOVIL column, the same value as _GetMovil.
        /// </summary>
        public string _GetTelefono()
        {
            return this._lisCampos["MOVIL"]._NewVal.ToString();
        }
        public string _GetMovil()
        {
            return this._lisCampos["MOVIL"]._NewVal.ToString();
        }
        public string _GetCif()
        {
            // The DNI column serves as the tax identifier.
            return this._lisCampos["DNI"]._NewVal.ToString();
        }
        #endregion
    }
}
