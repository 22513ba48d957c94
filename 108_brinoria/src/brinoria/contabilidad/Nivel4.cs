/*
 * Maintains level-4 account groupings in GESTION.NIVEL4 on the ewMante base, with typed properties
 * over the _lisCampos field map. The income/expense and IRPF concepts are not stored here but read
 * from the level-3 record named by the first three characters of the code. Two validation methods
 * return an empty string when a situation account is acceptable and a Spanish message otherwise:
 * one checks uniqueness across NIVEL4, the other the ACPAS type in INVENTAR. Deletion is refused
 * while CUENTAS codes start with this code, and _LoadAll lists level-4 rows under a
 * three-character level-3 prefix.
 */
using System;
using System.Data;
using brinoria.contabilidad.Forms;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.db;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Clase para el manejo de la Tabla NIVEL4
    /// </summary>
    public class Nivel4 : ewMante
    {
        #region "propiedades"
        public string _CtaSituacion
        {
            // Getters fall back to an empty string when the column is missing from _lisCampos, and
            // setters then do nothing.
            get { return _lisCampos.ContainsKey("CTASITUA") ? Convert.ToString(_lisCampos["CTASITUA"]._NewVal) : string.Empty; }
            set
            {
                if (_lisCampos.ContainsKey("CTASITUA"))
                {
                    _lisCampos["CTASITUA"]._NewVal = value;
                    // Clearing the situation account also clears the double-nature account; a
                    // non-empty value leaves CTASITUA2 untouched.
                    if (string.IsNullOrEmpty(value)) _CtaSituacionDoble = string.Empty;
                }
            }
        }
        public string _CtaSituacionDoble
        {
            get { return _lisCampos.ContainsKey("CTASITUA2") ? Convert.ToString(_lisCampos["CTASITUA2"]._NewVal) : string.Empty; }
            set
            {
                if (_lisCampos.ContainsKey("CTASITUA2"))
                    _lisCampos["CTASITUA2"]._NewVal = value;
            }
        }

        public string _Descripcion
        {
            get { return _lisCampos.ContainsKey("DESCRIP") ? Convert.ToString(_lisCampos["DESCRIP"]._NewVal) : string.Empty; }
            set { if (_lisCampos.ContainsKey("DESCRIP")) _lisCampos["DESCRIP"]._NewVal = value; }
        }

        public string _ConceptoGastoIngreso
        {
            get
            {
                // Codes shorter than three characters give an empty string. Otherwise a new Nivel3
                // is built from the first three characters (4301 → 430) on every read, and its
                // value is returned.
                if (string.IsNullOrWhiteSpace(this._Codigo) || this._Codigo.Length < 3)
                {
                    return "";
                }
                else
                {
                    Nivel3 nivel3 = new Nivel3(this._Codigo.Substring(0, 3));
                    return nivel3._ConceptoGastoIngreso;
                }
            }
        }

        public string _ConceptoIRPF
        {
            get
            {
                // Same lookup as _ConceptoGastoIngreso, returning the level-3 IRPF concept
                // instead.
                if (string.IsNullOrWhiteSpace(this._Codigo) || this._Codigo.Length < 3)
                {
                    return "";
                }
                else
                {
                    Nivel3 nivel3 = new Nivel3(this._Codigo.Substring(0, 3));
                    return nivel3._ConceptoIRPF;
                }
            }    
        }
        #endregion

        #region "constructor sin parámetro"
        /// <summary>
        /// Constructor. 
        /// </summary>
        public Nivel4()
        {
            _CargaPropiedades();
        }

        public Nivel4(string tcCodigo)
        {
            _CargaPropiedades();
            // Table settings are loaded before the code is assigned, as in Nivel3.
            this._Codigo = tcCodigo;
        }
        #endregion

        #region "funciones de tabla" 

        /// <summary>
        /// función para controlar que no se pueda asociar una cta de situación que ya está
        /// asociada a un código en nivel 4
        /// </summary>
        public string _ValidaCtaSituacionDuplicada(string tcCodigo)
        {
            string vcMensajeValidacion = string.Empty;
            var loDt = new DataTable();

            // An empty tcCodigo skips the check. Otherwise NIVEL4 is searched for another code
            // with the same CTASITUA; a null _Codigo is compared as an empty string, so a new
            // record is checked against all rows. Only the first match is named in the message.
            if (!string.IsNullOrEmpty(tcCodigo))
            {
                DB.SQLExec(string.Format("SELECT codigo, nombre FROM {0} WHERE ctasitua = {1} AND codigo <> {2} ", DB.SQLDatabase("GESTION", "NIVEL4"), DB.SQLString(tcCodigo), DB.SQLString(_Codigo ?? string.Empty)), ref loDt);

                if (loDt.Rows.Count > 0)
                {
                    vcMensajeValidacion = string.Format("Esta cta. de situación ya está asociada a otro código ({0} - {1})", loDt.Rows[0]["CODIGO"], loDt.Rows[0]["NOMBRE"].ToString().TrimEnd());
                }
            }

            return vcMensajeValidacion;
        }

        /// <summary>
        /// función para controlar que en caso de poner una cta de tipo doble naturaleza, tengamos en cta de situación general, en cta situación doble naturaleza tengamos el contrario
        /// </summary>
        public string _ValidaCtaSituacionDoble(string tcCodigo)
        {
            string vcMensajeValidacion = string.Empty;

            // tcCodigo is the double-nature situation account. Both accounts are looked up by
            // CODIGO in the ACPAS column of INVENTAR: the general account (_CtaSituacion) must be
            // "P" and tcCodigo must not, so two "P" accounts get the second message. Empty input
            // returns an empty string.
            if (!string.IsNullOrEmpty(tcCodigo))
            {
                if (DB.SQLValor("INVENTAR", "CODIGO", this._CtaSituacion, "ACPAS", "GESTION").ToString() != "P")
                {
                    vcMensajeValidacion = "Para configurar la cuenta como doble naturaleza tendrá que introducir una cuenta de situación de tipo pasivo en el campo: Cuenta de situación del apartado General.";
                }
                else if (DB.SQLValor("INVENTAR", "CODIGO", tcCodigo, "ACPAS", "GESTION").ToString() == "P")
                {
                    vcMensajeValidacion = "Para configurar la cuenta como doble naturaleza tendrá que introducir una cuenta de situación de tipo activo en el campo: Cuenta de situación del apartado Cuentas de doble naturaleza.";
                }
            }

            return vcMensajeValidacion;
        }
        #endregion

        #region private void _CargaPropiedades()
        private void _CargaPropiedades()
        {
            // Called by both constructors; binds the instance to NIVEL4 keyed by CODIGO and to the
            // frmNivel4 edit form.
            this._lTodos = true;
            this._Clave = "CODIGO";
            this._DataBase = "GESTION";
            this._Tabla = "NIVEL4";
            this._TituloMantenimiento = "Mantenimiento de nivel 4 ";
            this._TituloCabecera = "Nivel 4";
            this._TituloMenu = "Nivel 4";
            this._FormManteBaseType = typeof(frmNivel4);
            this._Pantalla = "NIVEL4";
        }
        #endregion

        #region public override bool _Delete()
        public override bool _Delete()
        {
            bool lbProceso = true;
            var ldtBusqueda = new DataTable();

            // The delete is refused, with _Error_Message set, when any code in CUENTAS starts with
            // this code, e.g. account 43010001 blocks level 4301; a null table, no rows or a zero
            // count let base._Delete run.
            DB.SQLExec(string.Format("SELECT COUNT(*) FROM {0} WHERE CODIGO LIKE {1} ", DB.SQLDatabase("GESTION", "CUENTAS"), DB.SQLString(_Codigo + "%")), ref ldtBusqueda);
            if (ldtBusqueda != null && (ldtBusqueda.Rows.Count > 0 && Convert.ToInt32(ldtBusqueda.Rows[0][0]) > 0))
            {
                lbProceso = false;
                _Error_Message = "Los dígitos del código son utilizados en cuentas contables y no se podrá borrar.";
            }

            if (lbProceso)
            {
                // lbProceso takes the boolean result of base._Delete.
                lbProceso = base._Delete();
            }

            return lbProceso;
        }
        #endregion

        public DataTable _LoadAll()
        {
            // Uses the first three characters of the trimmed code as the level-3 prefix, e.g. 4301
            // → 430; codes shorter than three are passed whole and rejected by the static
            // overload.
            if (!string.IsNullOrWhiteSpace(this._Codigo))
            {
                string vcCodigo = this._Codigo.Trim();
                return _LoadAll(vcCodigo.Length >= 3 ? vcCodigo.Substring(0, 3) : vcCodigo);
            }
            else
            {
                return null;
            }
        }

        public DataTable _LoadAll(Nivel3 nivel3)
        {
            // A null level 3 or a blank code returns null; trimming is left to the static
            // overload.
            if ((nivel3 != null) && !string.IsNullOrWhiteSpace(nivel3._Codigo))
            {
                return _LoadAll(nivel3._Codigo);
            }
            else
            {
                return null;
            }
        }

        public static DataTable _LoadAll(string codigoNivel3)
        {
            // Requires a trimmed prefix of exactly three characters that parses as an int, and
            // otherwise returns null. It returns CODIGO, NOMBRE and DESCRIP of the matching NIVEL4
            // rows, ordered by CODIGO.
            if (!string.IsNullOrWhiteSpace(codigoNivel3) &&
                (codigoNivel3.Trim().Length == 3) &&
                int.TryParse(codigoNivel3.Trim(), out int aux))
            {
                DataTable dataTable = new DataTable();

                DB.SQLExec("SELECT CODIGO, NOMBRE, DESCRIP" +
                           $" FROM {DB.SQLDatabase("gestion", "nivel4")}" +
                           $" WHERE ( LOWER ( CODIGO ) LIKE {DB.SQLString(codigoNivel3.Trim() + "%")} )" +
                           " ORDER BY 1", ref dataTable);

                return dataTable;
            }
            else
            {
                return null;
            }
        }
    }
}
