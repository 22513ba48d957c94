/*
 * Holds one row of the CCAACLI table and keeps a dynamically typed parent in step with it. Most
 * setters store a value only when it differs and then call the parent's _Exportar_Null. _CodPost
 * and _Pais first ask the parent's CamposTRel_Validar_Valor, which can reject the new value.
 * _ComboRol translates between display text and role keys through the parent's _dicRoles and
 * ValueComboRol. Fila_Plena and _ValidaLinea judge whether a row is complete, and _GetCentrosByRol
 * reads the rows matching this row's company, role and client, each with a country name.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using brinoria.db;
using brinoria.interficies;

namespace brinoria.cliente
{
    public class CentroAdministrativoLineaBase : ILinTRel
    {


        #region PROPIEDADES PROPIAS

        string _cEmpresa = "";
        /// <summary>
        /// Common setter pattern: an unchanged value does nothing, and a change is stored and
        /// reported to the parent through _Exportar_Null; without a parent it is only stored.
        /// </summary>
        public string _Empresa { get { return _cEmpresa; } set { if (value != _cEmpresa) { _cEmpresa = value; if (_oParent != null) _oParent._Exportar_Null(); } } }

        string _cCliente = "";
        public string _Cliente { get { return _cCliente; } set { if (value != _cCliente) { _cCliente = value; if (_oParent != null) _oParent._Exportar_Null(); } } }

        string _cRol = "";
        [ScriptIgnore]
        public string _ComboRol
        {
            get
            {
                // Yields "" when there is no parent or _cRol is not a key of _dicRoles, so an
                // unknown role shows as blank text.
                return _oParent != null 
                    && _oParent._dicRoles.ContainsKey(_cRol) 
                        ? _oParent.ValueComboRol(_cRol, _oParent._dicRoles[_cRol]) 
                        : "";
            }
            set
            {
                // With no parent the assignment is ignored and _cRol keeps its value.
                if (value == null) value = "";
                if (_oParent == null) return;
                Dictionary<string, string> loRoles = _oParent._dicRoles;
                var tcAux = loRoles.AsEnumerable()
                            .Where(x => _oParent.ValueComboRol(x.Key, x.Value) == value)
                            .Select(x => x.Key)
                            .FirstOrDefault();

                // Fallback when no display text matched: the value is accepted if it is itself a
                // role key, so a raw key such as the one stored in _cRol can be assigned directly.
                if (string.IsNullOrWhiteSpace(tcAux))
                    tcAux = loRoles.AsEnumerable()
                            .Where(x => x.Key == value)
                            .Select(x => x.Key)
                            .FirstOrDefault();

                // A value matching neither text nor key clears the role to "", and the change is
                // reported through _Rol.
                tcAux = string.IsNullOrWhiteSpace(tcAux) ? "" : tcAux;

                _Rol = tcAux;
            } }

        /// <summary>
        /// Virtual, and _ComboRol assigns through this property, so an override also sees role
        /// changes made from the combo.
        /// </summary>
        public virtual string _Rol { get { return _cRol; } set { if (value != _cRol) { _cRol = value; if (_oParent != null) _oParent._Exportar_Null(); } } }

		int _nEnvCli = 0;
		public int _EnvCli { get { return _nEnvCli; } set { if (value != _nEnvCli) { _nEnvCli = value; if (_oParent != null) _oParent._Exportar_Null(); } } }



		string _cCodcentro = "";
        /// <summary>
        /// Unlike most setters, a change here is not reported to the parent.
        /// </summary>
        public string _Codcentro { get { return _cCodcentro; } set { if (_cCodcentro != value) { _cCodcentro = value; } } }

        string _cDescripcion = "";
        public string _Descripcion { get { return _cDescripcion; } set { if (value != _cDescripcion) { _cDescripcion = value; if (_oParent != null) _oParent._Exportar_Null(); } } }

        string _cDireccion = "";
        public string _Direccion { get { return _cDireccion; } set { if (_cDireccion != value) { _cDireccion = value; if (_oParent != null) _oParent._Exportar_Null(); } } }

        string _cCodPost = "";
        /// <summary>
        /// With a parent, CamposTRel_Validar_Valor returning true rejects the value: it is reset to
        /// the current code, the parent is asked to _Refresh the field, and the second check finds
        /// no change. Returning false lets the value be stored and reported.
        /// </summary>
        public string _CodPost { get { return _cCodPost; } set { if (_cCodPost != value) { if (_oParent == null) { _cCodPost = value; } else { if (_oParent.CamposTRel_Validar_Valor("_CodPost", value, this)) { value = _cCodPost; if (_oParent != null) _oParent._Refresh("_CodPost"); } } } if (_cCodPost != value) { _cCodPost = value; if (_oParent != null) _oParent._Exportar_Null(); } } }

        string _cPoblacion = "";
        public string _Poblacion { get { return _cPoblacion; } set { if (_cPoblacion != value) { _cPoblacion = value; if (_oParent != null) _oParent._Exportar_Null(); } } }

        string _cProvincia = "";
        public string _Provincia { get { return _cProvincia; } set { if (_cProvincia != value) { _cProvincia = value; if (_oParent != null) _oParent._Exportar_Null(); } } }

        string _cPais = "";
        /// <summary>
        /// Blank or null input skips padding and validation but is still stored by the second
        /// check, so assigning "" clears the field. Other input is trimmed and left-padded with '0'
        /// to three characters, e.g. " 34" becomes "034" and "7" becomes "007", before the same
        /// validation as _CodPost.
        /// </summary>
        public string _Pais { get { return _cPais; } set { if (_cPais != value && !string.IsNullOrWhiteSpace(value)) { value = value.Trim().PadLeft(3,'0'); if (_oParent == null) { _cPais = value; } else { if (_oParent.CamposTRel_Validar_Valor("_Pais", value, this)) { value = _cPais; if (_oParent != null) _oParent._Refresh("_Pais"); } } } if (_cPais != value) { _cPais = value; if (_oParent != null) _oParent._Exportar_Null(); } } }

        string _cNombrePais = "";
        public string _NombrePais { get { return _cNombrePais; } set { if (_cNombrePais != value) { _cNombrePais = value; } } }

        string _cResponsa = "";
        public string _Responsa { get { return _cResponsa; } set { if (_cResponsa != value) { _cResponsa = value; if (_oParent != null) _oParent._Exportar_Null(); } } }

        string _cApellido1 = "";
        public string _Apellido1 { get { return _cApellido1; } set { if (_cApellido1 != value) { _cApellido1 = value; if (_oParent != null) _oParent._Exportar_Null(); } } }

        string _cApellido2 = "";
        public string _Apellido2 { get { return _cApellido2; } set { if (_cApellido2 != value) { _cApellido2 = value; if (_oParent != null) _oParent._Exportar_Null(); } } }

        string _cTelefono = "";
        public string _Telefono { get { return _cTelefono; } set { if (value != _cTelefono) { _cTelefono = value; if (_oParent != null) _oParent._Exportar_Null(); } } }

        string _cFax = "";
        public string _Fax { get { return _cFax; } set { if (value != _cFax) { _cFax = value; if (_oParent != null) _oParent._Exportar_Null(); } } }

        string _cUrl = "";
        public string _Url { get { return _cUrl; } set { if (value != _cUrl) { _cUrl = value; if (_oParent != null) _oParent._Exportar_Null(); } } }

        string _cEmail = "";
        public string _Email { get { return _cEmail; } set { if (value != _cEmail) { _cEmail = value; if (_oParent != null) _oParent._Exportar_Null(); } } }

		string _cContacto = "";
		public string _Contacto { get { return _cContacto; } set { if (value != _cContacto) { _cContacto = value; if (_oParent != null) _oParent._Exportar_Null(); } } }


		/// <summary>
		/// Hidden from JavaScriptSerializer output; exposed as object, while the field stays
		/// dynamic.
		/// </summary>
		[ScriptIgnore]
		public object _Parent { get { return _oParent; } set { _oParent = value; } }
		/// <summary>
		/// Dynamic, so calls such as _Exportar_Null and _dicRoles are bound at run time, and a
		/// parent lacking them throws a RuntimeBinderException when they are reached.
		/// </summary>
		dynamic _oParent;
        #endregion

        #region MÉTODOS
        public CentroAdministrativoLineaBase()
        {
        }
        #endregion
        #region MÉTODOS PROPIOS


        /// <summary>
        /// Complete means the role and the seven location fields are non-blank; _Responsa, names,
        /// phones, _Url, _Email and _Contacto are optional.
        /// </summary>
        public bool Fila_Plena()
        {
            return !string.IsNullOrWhiteSpace(_Rol)
               && !string.IsNullOrWhiteSpace(_Codcentro)
               && !string.IsNullOrWhiteSpace(_Descripcion)
               && !string.IsNullOrWhiteSpace(_Direccion)
               && !string.IsNullOrWhiteSpace(_Poblacion)
               && !string.IsNullOrWhiteSpace(_Provincia)
               && !string.IsNullOrWhiteSpace(_CodPost)         
               && !string.IsNullOrWhiteSpace(_Pais);
        }
        /// <summary>
        /// A row passes when complete or entirely empty. For example, a row with only _Codcentro
        /// filled fails both checks.
        /// </summary>
        public bool _ValidaLinea()
        {
            return Fila_Plena() || EmptyLine();
                    
        }

        /// <summary>
        /// The role is not checked here, so a row holding only a role still counts as empty and
        /// passes _ValidaLinea.
        /// </summary>
        private bool EmptyLine()
        {
            return string.IsNullOrWhiteSpace(_Codcentro)
                && string.IsNullOrWhiteSpace(_Descripcion)
                && string.IsNullOrWhiteSpace(_Direccion)
                && string.IsNullOrWhiteSpace(_Poblacion)
                && string.IsNullOrWhiteSpace(_Provincia)
                && string.IsNullOrWhiteSpace(_CodPost)
                && string.IsNullOrWhiteSpace(_Pais);
        }
        /// <summary>
        /// Combines tlForzado with the parent's guardandoRegistro flag; _oParent must be set, as
        /// reading a member of a null dynamic throws.
        /// </summary>
        public virtual void _Load(bool tlForzado = false)
        {

            tlForzado = tlForzado || _oParent.guardandoRegistro;
        }
        /// <summary>
        /// Copies through the setters, so each changed field notifies this row's parent, and
        /// _CodPost and _Pais are validated again and may keep their old values. _Parent is not
        /// copied.
        /// </summary>
        public virtual void _Clonar(CentroAdministrativoLineaBase toCentroAdmi)
        {
            this._Empresa = toCentroAdmi._Empresa;
            this._Cliente = toCentroAdmi._Cliente;
            this._Rol = toCentroAdmi._Rol;
            this._EnvCli = toCentroAdmi._EnvCli;
            this._Codcentro = toCentroAdmi._Codcentro;
            this._Direccion = toCentroAdmi._Direccion;
            this._CodPost = toCentroAdmi._CodPost;
            this._Poblacion = toCentroAdmi._Poblacion;
            this._Provincia = toCentroAdmi._Provincia;
            this._Pais = toCentroAdmi._Pais;
            this._NombrePais = toCentroAdmi._NombrePais;
            this._Responsa = toCentroAdmi._Responsa;
            this._Apellido1 = toCentroAdmi._Apellido1;
            this._Apellido2 = toCentroAdmi._Apellido2;
            this._Telefono = toCentroAdmi._Telefono;
            this._Fax = toCentroAdmi._Fax;
            this._Url = toCentroAdmi._Url;
            this._Email = toCentroAdmi._Email;
            this._Contacto = toCentroAdmi._Contacto;
            this._Descripcion = toCentroAdmi._Descripcion;
        }

        /// <summary>
        /// Returns a new table on each call with CCAACLI rows filtered by this row's _Empresa, _Rol
        /// and _Cliente.
        /// </summary>
        public DataTable _GetCentrosByRol() {
            DataTable tDTable = new DataTable();
            // The LEFT JOIN keeps centres with no matching PAISES code, and ISNULL then gives
            // NOMBRE_PAIS as "".
            DB.SQLExec("SELECT c.*, ISNULL(p.NOMBRE, '') as NOMBRE_PAIS FROM "
              + DB.SQLDatabase("COMUNES", "CCAACLI") + " c "
              + "LEFT JOIN " + DB.SQLDatabase("COMUNES", "PAISES") + " p ON p.CODIGO = c.PAIS "
              + "WHERE EMPRESA = " + DB.SQLString(this._Empresa) + " AND ROL = " + DB.SQLString(this._Rol) + " AND CLIENTE = " + DB.SQLString(this._Cliente) + " ", ref tDTable, 0, false);
            // SQLExec fills the table passed by ref, so with no matching rows it is returned as
            // is.
            return tDTable;
        }

        #endregion
    }
}
