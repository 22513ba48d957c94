/*
 * Copies rows between databases with one SQL batch: an optional DELETE on the destination,
 * followed by an INSERT ... SELECT from the origin table. ParamsCopiarReg carries the origin,
 * destination, table, filters and fixed column values. The column list comes from table metadata
 * cached per instance, minus CREATED, MODIFIED and, unless asked for, GUID_ID. Columns named in
 * _DicValores are replaced in the SELECT by string literals, so those destination columns receive
 * constants. CopiarRegistrosSepa reuses the same copy routine for each company on PLSEPA_C and
 * PLSEPA_D and gathers the errors in _Error_Message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Instalador.Clases
{
    public class GestionCopiadoRegistros : VerificarBase
    {
        private ParamsCopiarReg _oParams;
        private string _Error_Message = string.Empty;
        /// <summary>
        /// Cache of upper-case column names keyed as "database-table"; only non-empty lists are
        /// stored, so a table with no columns found is queried again each time.
        /// </summary>
        Dictionary<string, List<string>> dicTablaCampos = new Dictionary<string, List<string>>();

        public GestionCopiadoRegistros(){}

        /// <summary>
        /// _CopiarRegistros reads the parameters set here; _CopiarRegistrosSepa builds its own.
        /// </summary>
        public GestionCopiadoRegistros(ParamsCopiarReg toParams) {
            _oParams =toParams;
        }

        public bool _CopiarRegistros()
        {
            return CopiarRegistros();
        }

        public bool _CopiarRegistrosSepa(string tcBd, List<string> lstEmpresas)
        {
            return CopiarRegistrosSepa(tcBd, lstEmpresas);
        }

        private bool CopiarRegistros()
        {
            DB.Error_Message = "";
            _Error_Message = "";
            List<string> lstCamposInt = new List<string>();

            string lcCampos = ObtenerCamposTabla(_oParams._BdOrigen, _oParams._Tabla, lstCamposInt, _oParams._CopiarGuidId);
            string lcSelectCampos = ObtenerCamposSelect(lcCampos, _oParams._DicValores);
            // A blank condition yields just a space, so the SELECT is unfiltered; the delete
            // filter is built the same way.
            string lcWhere = (string.IsNullOrWhiteSpace(_oParams._Condicion) ? " " : " where ") + _oParams._Condicion;
            string lcDeleteWhere = (string.IsNullOrWhiteSpace(_oParams._CondicionDelete) ? " " : " where ") + _oParams._CondicionDelete;

            // If there are no columns to copy, nothing is executed and false is returned with
            // _Error_Message left empty.
            if (string.IsNullOrWhiteSpace(lcCampos)) { return false; }

            // A blank destination means rows are inserted back into the origin database's table.
            var lcBdDestino = (string.IsNullOrWhiteSpace(_oParams._BdDestino)) ? DB.SQLDatabaseReal(_oParams._BdOrigen, _oParams._Tabla) : DB.SQLDatabaseReal(_oParams._BdDestino, _oParams._Tabla);
            string lcSql = "";
            // lcDeleteWhere is only a space when the delete condition is blank, so a DELETE is
            // added only when _Eliminar is set and a filter exists; no unfiltered DELETE is built
            // here.
            if (_oParams._Eliminar && !String.IsNullOrWhiteSpace(lcDeleteWhere))
                lcSql += "DELETE FROM " + lcBdDestino + lcDeleteWhere + "; ";
            // Example: columns A, B and EMPRESA with _DicValores {empresa: X} give "INSERT INTO
            // dest( [A] , [B] , [EMPRESA]) SELECT  [A] , [B] , <literal X> FROM origin" plus the
            // filter, so values line up with the columns by position.
            lcSql +=  "INSERT INTO " + lcBdDestino + "(" + lcCampos + ") SELECT " + lcSelectCampos + " FROM " + DB.SQLDatabaseReal(_oParams._BdOrigen, _oParams._Tabla) + lcWhere;

            // DELETE and INSERT run in one call; on failure DB.Error_Message is kept for the
            // caller.
            var lbRes = DB.SQLExec(lcSql);

            if (!lbRes)
            {
                _Error_Message = DB.Error_Message;
            }

            return lbRes;
        }
        
        /// <summary>
        /// Replaces _oParams, so parameters passed to the constructor are gone after this call.
        /// </summary>
        private bool CopiarRegistrosSepa(string tcBd, List<string> lstEmpresas)
        {
            _oParams = new ParamsCopiarReg();
            _oParams._BdOrigen = tcBd;
            _oParams._CopiarGuidId = false;
            _oParams._Eliminar = true;
            bool lbResultado = true;
            string lcErrores = "";

            foreach (string item in lstEmpresas)
            {
                //Copiar PLSEPA_C
                _oParams._Tabla = "PLSEPA_C";
                // Source rows are the base rows, marked by regbase50 when that column exists and
                // by basep otherwise; the copies are rewritten to the company with both flags set
                // to 0.
                _oParams._Condicion = (DB._SQLExisteCampo(_oParams._Tabla, tcBd, "REGBASE50") ? "regbase50 = " + DB.SQLTrue() : "basep = " + DB.SQLTrue());
                _oParams._CondicionDelete = "empresa = " + DB.SQLString(item);
                _oParams._DicValores = new Dictionary<string, string>
                {
                    { "empresa", item },
                    { "basep", "0" },
                    { "regbase50", "0" },
                };
                // A failed company does not stop the others; the method returns false if any copy
                // failed.
                if (!CopiarRegistros()) { lbResultado = false; lcErrores += _Error_Message + " "; }

                //Copiar PLSEPA_D
                _oParams._Tabla = "PLSEPA_D";
                // _CondicionDelete and _DicValores carry over from the PLSEPA_C step, so detail
                // rows are also deleted and stamped per company; a value key with no matching
                // column leaves the SELECT unchanged. Without REGBASE50, details are chosen by the
                // codes of base headers and an empty company.
                _oParams._Condicion = (DB._SQLExisteCampo(_oParams._Tabla, tcBd, "REGBASE50") ? "regbase50 = " + DB.SQLTrue() : "CODIGO IN (SELECT CODIGO FROM " + DB.SQLDatabaseReal(_oParams._BdOrigen, "PLSEPA_C") + " WHERE BASEP = " + DB.SQLTrue() + ") and empresa='' ");
                if (!CopiarRegistros()) { lbResultado = false; lcErrores += _Error_Message + " "; }

            }
            // Errors from every company and table, separated by spaces.
            _Error_Message = lcErrores.Trim();
            return lbResultado;
        }
        
        /// <summary>
        /// Exclusions are matched exactly against upper-case names, so entries in tlsCamposInt must
        /// be upper case. The result is a comma-separated list of bracketed names such as " [A] ,
        /// [B]".
        /// </summary>
        private string ObtenerCamposTabla(string tcBd, string tcTabla, List<string> tlsCamposInt, bool tlCopiarGuidId)
        {
            List<string> lstCampos = ObtenerCampos(tcBd, tcTabla);

            List<string> lstExcluidos = new List<string>()
            {
                "CREATED",
                "MODIFIED"
            };

            List<string> lstCamposExcluir = lstExcluidos.Concat(tlsCamposInt == null ? new List<string>() : tlsCamposInt).ToList();

            if (!tlCopiarGuidId)
            {
                lstCamposExcluir.Add("GUID_ID");
            }


            foreach (string lcCampo in lstCamposExcluir)
            {
                string campo = lstCampos.SingleOrDefault(r => r == lcCampo);
                if (campo != null)
                {
                    lstCampos.Remove(campo);
                };
            }

            string lcCampos = string.Empty;
            foreach (string lcCampo in lstCampos)
            {
                lcCampos += (!string.IsNullOrWhiteSpace(lcCampos) ? " , " : " ") + "[" + lcCampo + "]";
            }

            return lcCampos;

        }

        private List<string> ObtenerCampos(string tcBd, string tcTabla)
        {
            List<string> lstCampos = new List<string>();

            // On a cache miss TryGetValue leaves lstCampos null; the final ?? turns that into an
            // empty list when the metadata returns no rows.
            if (!dicTablaCampos.TryGetValue(tcBd + "-" + tcTabla , out lstCampos))
            {

                GestionCopiadoTablas oGestionCopiadoTablas = new GestionCopiadoTablas();

                DataTable oTablaCampos = new DataTable();

                oGestionCopiadoTablas._ObtenerCamposTabla(tcBd, tcTabla, ref oTablaCampos);

                if (oTablaCampos != null && oTablaCampos.Rows.Count > 0)
                {
                    // Names are trimmed and upper-cased so they match the exclusion list and the
                    // keys used in ObtenerCamposSelect.
                    lstCampos = oTablaCampos.AsEnumerable().Select(x => x["column_name"].ToString().Trim().ToUpper()).ToList();
                }

                if (lstCampos != null && lstCampos.Any())
                {
                    dicTablaCampos.Add(tcBd + "-" + tcTabla, lstCampos);
                }

                Functions._DisposeDatatable(oTablaCampos);
            }
            return lstCampos ?? new List<string>();
        }

        private static string ObtenerCamposSelect(string tcCampos, Dictionary<string, string> dicValores = null)
        {
            if (dicValores == null) return tcCampos;

            foreach (var valor in dicValores)
            {
                // Keys are upper-cased and trimmed to match the bracketed names from
                // ObtenerCamposTabla; the literal takes the column's place, so the SELECT keeps
                // the same order as the INSERT list.
                tcCampos = tcCampos.Replace("[" + valor.Key.ToUpper().Trim() + "]", DB.SQLString(valor.Value));
            }
            return tcCampos;
        }
    }

    /// <summary>
    /// Defaults: empty strings, an empty value map, no delete, and GUID_ID copied.
    /// </summary>
    public class ParamsCopiarReg
    {
        private string _cBDOrigen = "";
        private string _cBdDestino = "";
        private string _cTabla = "";
        private string _cCondicion = "";
        private string _cCondDelete = "";
        private Dictionary<string, string> _dicValores = new Dictionary<string, string>();
        private bool _lEliminar = false;
        private bool _lCopiarGuidId = true;

        public ParamsCopiarReg() { }

        /// <summary>
        /// An empty destination means the copy stays within the origin database.
        /// </summary>
        public ParamsCopiarReg(string tcBdOrigen, string tcTabla, string tcCondicion, string tcBdDestino ="")
        {
            _BdOrigen = tcBdOrigen;
            _BdDestino = tcBdDestino;
            _Tabla = tcTabla;
            _Condicion = tcCondicion;
            _DicValores = new Dictionary<string, string>();
        }
        public ParamsCopiarReg(string tcBdOrigen, string tcBdDestino, string tcTabla, string tcCondicion, Dictionary<string, string> tDicValores)
        {
            _BdOrigen = tcBdOrigen;
            _BdDestino = tcBdDestino;
            _Tabla = tcTabla;
            _Condicion = tcCondicion;
            _DicValores = tDicValores;
        }
        public ParamsCopiarReg(string tcBdOrigen, string tcBdDestino, string tcTabla, string tcCondicion, Dictionary<string, string> tDicValores, bool tlCopiarGuidId)
        {
            _BdOrigen = tcBdOrigen;
            _BdDestino = tcBdDestino;
            _Tabla = tcTabla;
            _Condicion = tcCondicion;
            _DicValores = tDicValores;
            _CopiarGuidId = tlCopiarGuidId;
        }

        public string _BdOrigen { get => _cBDOrigen; set => _cBDOrigen = value; }

        public string _BdDestino { get => _cBdDestino; set => _cBdDestino = value; }

        public string _Tabla { get => _cTabla; set => _cTabla = value; }

        public string _Condicion { get => _cCondicion; set => _cCondicion = value; }

        public string _CondicionDelete { get => _cCondDelete; set => _cCondDelete = value; }

        public Dictionary<string, string> _DicValores { get => _dicValores; set => _dicValores = value; }
        public bool _Eliminar { get => _lEliminar; set => _lEliminar = value; }
        public bool _CopiarGuidId { get => _lCopiarGuidId; set => _lCopiarGuidId = value; }
    }
}
