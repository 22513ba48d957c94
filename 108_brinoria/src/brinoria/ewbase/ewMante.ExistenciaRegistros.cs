/*
 * Answers whether records exist for the current entity's code and loads a code from a GUID_ID,
 * alongside form deletion, creation of new records and chart settings. _Existe_Registro relies on
 * ObtenerRegistroClave leaving key values in _dicRegCodigo. The _Existen_Registros overloads all
 * funnel into the dictionary-and-table-list version, which builds one UNION query.
 * _Existen_Registros_Ejercicios runs a similar check across the exercise databases other than the
 * current one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.functions;
using brinoria.interficies;
using brinoria.@global;

namespace brinoria.ewbase
{
    public partial class ewMante : ewEntidad, IMante, IDisposable, IGestionDocumental
    {
        /// <summary>
        /// Returns false when no form is attached; otherwise it returns whatever
        /// _FormMante.Eliminar reports, and the form is closed after that call only when
        /// tlCloseBeforeDelete is true.
        /// </summary>
        public bool EliminarForm(bool tlCloseBeforeDelete = true, bool tlAskBeforeDelete = false)
        {
            bool llDidDelete = false; 

            if (_FormMante == null)
                return llDidDelete;
            llDidDelete = _FormMante.Eliminar(tlAskBeforeDelete: tlAskBeforeDelete);
            if (tlCloseBeforeDelete)
                _FormMante.Close();
            return llDidDelete;
        }
        public IBaseDA _ObtenerAccesoDatos() 
        { 
            return _dataAccess;
        }
        public virtual bool _Existe_Registro()
        {
            // Reset so key values from an earlier lookup never survive into this one.
            _dicRegCodigo = new Dictionary<string, object>();

            if (!string.IsNullOrWhiteSpace(_Codigo))
            {
                string lcCodigo = string.Empty;

                if (ObtenerRegistroClave())
                {
                    // Key values are read back under the lowercased name of the first key field.
                    lcCodigo = Convert.ToString(_dicRegCodigo[_aCamposClave[0].ToLower()]).Trim();
                }

                if (!string.IsNullOrWhiteSpace(lcCodigo))
                {
                    // With several key fields, any non-blank first key value counts as found; with
                    // one key field, the trimmed values must match, e.g. _Codigo "A1 " against a
                    // stored "A1" gives true.
                    if (_aCamposClave.Count() > 1 || _Codigo.Trim() == lcCodigo.Trim())
                    {
                        return true;
                    }
                }
            }

            // Cleared again on every failing path, so callers never see a partial key set.
            _dicRegCodigo = new Dictionary<string, object>();
            return false;
        }
        public static bool _ExisteRegistro<T>(string tcCodigo) where T : ewMante
        {
            if (!string.IsNullOrWhiteSpace(tcCodigo))
            {
                tcCodigo = tcCodigo.TrimEnd();
                // Needs T to have a public parameterless constructor.
                var loMante = Activator.CreateInstance(typeof(T)) as ewMante;
                loMante._Codigo = tcCodigo;
                // The short-circuit skips the database lookup and returns false when _Codigo does
                // not read back as the trimmed input.
                return loMante._Codigo.TrimEnd().Equals(tcCodigo) && loMante._Existe_Registro();
            }
            return false;
        }
        public virtual bool _Existen_Registros(string tcDB, List<string> toList, string tcCampo)
        {
            var loDicCampos = new Dictionary<string, string>();

            loDicCampos.Add(tcCampo, _Codigo);

            return _Existen_Registros(tcDB, toList, loDicCampos);
        }
        public virtual bool _Existen_Registros(string tcDB, List<string> toList, string tcCampo, string tcValue)
        {
            // A blank value is reported as existing (true) without querying.
            if (string.IsNullOrWhiteSpace(tcValue))
            {
                return true;
            }

            var loDicCampos = new Dictionary<string, string>();

            loDicCampos.Add(tcCampo, tcValue);

            return _Existen_Registros(tcDB, toList, loDicCampos);
        }        
        public virtual bool _Existen_Registros(string tcTabla, string tcCampo, string tcValue, string tcDB = "GESTION")
        {
            if (string.IsNullOrWhiteSpace(tcValue))
            {
                return true;
            }

            var loDicCampos = new Dictionary<string, string>();

            loDicCampos.Add(tcCampo, tcValue);

            return _Existen_Registros(tcDB, new List<string>() { tcTabla }, loDicCampos);
        }
        /// <summary>
        /// For toDic {cod: "X"} and tables [A, B] this runs "SELECT cod FROM &lt;A in tcDB&gt;
        /// WHERE cod = &lt;quoted X&gt; UNION SELECT cod FROM &lt;B in tcDB&gt; WHERE ...". Values
        /// are quoted by DB.SQLString, while keys and table names are inserted as given.
        /// </summary>
        public virtual bool _Existen_Registros(string tcDB, List<string> toList, Dictionary<string, string> toDic)
        {
            DataTable dt = new DataTable();
            string lcCampos = string.Empty, lcFiltroWhere = string.Empty, lcSelect = string.Empty;

            foreach (KeyValuePair<string, string> loItem in toDic)
            {
                // Separators are added only from the second pair on, detected by the WHERE text
                // already being non-empty.
                if (!string.IsNullOrEmpty(lcFiltroWhere))
                {
                    lcCampos += ",";
                    lcFiltroWhere += " AND ";
                }

                lcCampos += loItem.Key;
                lcFiltroWhere += string.Format(" {0} = {1}", loItem.Key, DB.SQLString(loItem.Value));
            }

            foreach (string lcTabla in toList)
            {
                if (!string.IsNullOrEmpty(lcSelect))
                {
                    lcSelect += " UNION ";
                }

                lcSelect += string.Format("SELECT {0} FROM {1} WHERE {2}", lcCampos, DB.SQLDatabase(tcDB, lcTabla), lcFiltroWhere);
            }

            DB.SQLExec(lcSelect, ref dt);

            bool llExisteRegistros = dt.Rows.Count > 0;

            // The row count is taken before the table is disposed.
            FUNCTIONS._DisposeDatatable(dt);

            return llExisteRegistros;
        }
        public virtual bool _Existen_Registros_Ejercicios()
        {
            var lcAny = EW_GLOBAL._GetVariable("wc_any").ToString();
            // Every exercise alias except the one whose key equals the wc_any global variable.
            var laEjercicios = DB._oAliasDBEjer.Where(f => { return f.Key != lcAny; }).Select(f => f.Key).ToArray();

            return _Existen_Registros_Ejercicios(laEjercicios);
        }
        protected virtual bool _Existen_Registros_Ejercicios(string[] taEjercicios)
        {
            string lcCampoBaseDatos = string.Empty;

            // Only entities in the GESTION database are checked, and an empty exercise list gives
            // false.
            if(_DataBase != "GESTION")
            {
                return false;
            }

            if (taEjercicios.Length < 1)
            {
                return false;
            }

            // The second key field is selected when there is more than one, otherwise _Clave.
            if (_aCamposClave.Length > 1)
            {
                lcCampoBaseDatos = Convert.ToString(_aCamposClave[1]);
            }
            else
            {
                lcCampoBaseDatos = _Clave;
            }

            DataTable dt = new DataTable();

            // Queries the table with the entity's own _Where() filter through SQLExecEjer over the
            // given exercise list.
            DB.SQLExecEjer(" SELECT " + lcCampoBaseDatos + "  FROM [multiples_ejercicios].dbo." + _Tabla + _Where(), ref dt, taEjercicios);

            if (dt != null && dt.Rows.Count > 0)
            {
                return true;
            }

            return false;
        }
        public override void _New(string tcCodigo = "")
        {
            // The Before add-on can cancel the whole operation by returning false.
            if (!_Addons_New(TipoExecute.Before, tcCodigo))
            {
                return;
            }

            // Fields are created with _lTodos set only when none exist yet, before base._New fills
            // them.
            if (_lisCampos.Count == 0)
            {
                _lTodos = true;
                _CrearCampos(true);
            }

            base._New(tcCodigo);

            _Addons_New(TipoExecute.After, tcCodigo);
        }
        public void _Obtener_Propiedades_Grafica(string tcPantalla = "")
        {
            // Falls back to the form's screen name when none is passed.
            if (string.IsNullOrWhiteSpace(tcPantalla) && _FormMante != null && !string.IsNullOrWhiteSpace(_FormMante._Pantalla))
            {
                tcPantalla = _FormMante._Pantalla;
            }

            if (_PosicionIconoGrafica == _PosicionesIconoGrafica.ToolbarSuperior && !string.IsNullOrWhiteSpace(tcPantalla))
            {
                // The position is downgraded first and restored only if a COMUNES row for the
                // screen has a non-blank grafica, so a missing row leaves the icon disabled.
                _PosicionIconoGrafica = _PosicionesIconoGrafica.Deshabilitado;

                DataTable dt = new DataTable();

                FUNCTIONS._GetMantes(ref dt);

                var dr = dt.Select(" bd_origen='COMUNES' and pantalla = " + DB.SQLString(tcPantalla));

                if (dr != null && dr.Count() > 0 && !string.IsNullOrWhiteSpace(dr[0]["grafica"].ToString()))
                {
                    _Grafica = dr[0]["grafica"].ToString().Trim();
                    _Graf_Fil = dr[0]["graf_fil"].ToString().Trim();
                    _Graf_Com = dr[0]["graf_com"].ToString().Trim();

                    if (_PosicionIconoGrafica == _PosicionesIconoGrafica.Deshabilitado)
                    {
                        _PosicionIconoGrafica = _PosicionesIconoGrafica.ToolbarSuperior;
                    }
                }
            }
        }
        public void _Load(string tcGuid_Id)
        {
            string lcCodigo = string.Empty;

            // Single-key entities read the _Browser_Clave column of the row with that GUID_ID.
            if (!_Multiclave)
            {
                lcCodigo = lcCodigo = DB.SQLValor(_Tabla, "GUID_ID", tcGuid_Id, _Browser_Clave, _DataBase).ToString();
            }
            else
            {
                Dictionary<string, object> tdCamposValor = new Dictionary<string, object>();

                tdCamposValor = DB.SQLREGValor(_Tabla, "GUID_ID", tcGuid_Id, _DataBase);

                if (tdCamposValor.Count > 0)
                {
                    // Multi-key values are joined with "|", e.g. keys [serie, numero] holding "A"
                    // and "15" give "A|15".
                    for (int liCont = 0; liCont < _aCamposClave.Length; liCont++)
                    {
                        if (liCont > 0)
                        {
                            lcCodigo += "|";
                        }

                        lcCodigo += tdCamposValor[_aCamposClave[liCont].ToLower()]?.ToString();
                    }
                }
            }

            // A blank result leaves _Codigo unchanged.
            if (!string.IsNullOrWhiteSpace(lcCodigo))
            {
                _Codigo = lcCodigo;
            }
        }
    }
}
