/*
 * Downloads an end-user licence agreement as JSON from a web service, keeps its first entry in
 * Params._Eula, and later records and accepts it in an EULAS table of a common database. _GetEula
 * must run first: GetEulaWeb fetches the text and _DeserializarJSON parses it, and either failure
 * makes it return false. _CheckEula then takes the database name, inserts the agreement if its
 * numeric id is not yet stored, and marks unaccepted rows as accepted; when installing, it first
 * deletes every row except the one with the highest id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Web;

using Instalador.Clases;

namespace Instalador.Clases
{
    public class ClassEula
    {
        /// <summary>
        /// Exceptions from either step are swallowed and turned into false without setting
        /// _MsgError, so the message may be empty or left over from an earlier call.
        /// </summary>
        public bool _GetEula()
        {
            bool bRun = true;
            string tcEula = string.Empty;
            try
            {
                if (!GetEulaWeb(ref tcEula))
                {
                    bRun = false;
                    return bRun;
                }
            }
            catch
            {
                bRun = false;
                return bRun;
            }

            try
            {
                if (!_DeserializarJSON(tcEula))
                {
                    bRun = false;
                    return bRun;
                }
            }
            catch
            {
                bRun = false;
                return bRun;
            }

            return bRun;
        }

        /// <summary>
        /// Common database name set by _CheckEula; every query below reads it, so it must be set
        /// before AddEulaComunes and AceptarEula run.
        /// </summary>
        private string _BdComunes = string.Empty;

        public void _CheckEula(string tcComunes)
        {
            // With no agreement loaded or a blank id, nothing is written, so calling this after a
            // failed _GetEula changes no tables.
            if (Params._Eula == null) return;
            if (string.IsNullOrWhiteSpace(Params._Eula.id)) return;

            _BdComunes = tcComunes;
            AddEulaComunes();

            AceptarEula();
        }

        private bool _DeserializarJSON(string tcCodigo)
        {
            if (string.IsNullOrEmpty(tcCodigo))
            {
                _MsgError = "El código Json está vacio.";
                return false;
            }

            // Cleared before parsing so that a failed or empty result leaves no agreement from an
            // earlier call.
            Params._Eula = null;

            try
            {
                EulaJson strEulaJson = new EulaJson();
                strEulaJson = new System.Web.Script.Serialization.JavaScriptSerializer().Deserialize<EulaJson>(tcCodigo);
         

                // Only the first agreement is kept; an empty list leaves Params._Eula null but
                // still returns true, while a missing list throws and ends in false.
                if (strEulaJson.eulas.Count > 0)
                {
                    Params._Eula = strEulaJson.eulas[0];
                }

            }
            catch (Exception ex)
            {
                _MsgError = ex.Message;
                // The serializer's invalid-primitive message is replaced with a fixed text for the
                // user.
                if (_MsgError.ToLower().Contains("primitivo json no válido"))
                {
                    _MsgError = "No se han encontrado alianzas.";
                }
                return false;
            }

            return true;
        }

        private bool GetEulaWeb(ref string tcEula)
        {
            string tcMsg = string.Empty;
            string tc_Value = Functions.Realizar_Peticion_Web(Params._GetValueGlobal("wc_ServicesPrivolia_WS").ToString() + "eula" + Parametros(), ref tcMsg, true);
            // A blank reply or the word "error" in any case, ignoring surrounding spaces, counts
            // as failure; the request's own message is used when it has one.
            if (string.IsNullOrEmpty(tc_Value.Trim()) || tc_Value.Trim().ToLower() == "error")
            {
                _MsgError = (string.IsNullOrWhiteSpace(tcMsg) ? "Error en la obtención de la Eula:" : tcMsg);
                return false;
            }
            else
            {
                tcEula = tc_Value;
            }

            return true;
        }
        private string Parametros()
        {
            var tcServidor = Functions._GetFileLabelIntern("[ACT_FTP]");
            // For example, a label of "calidad" uppercases to CALIDAD, so the request URL ends in
            // "eula?debug".
            if (String.IsNullOrWhiteSpace(tcServidor) || tcServidor.ToUpper() != "CALIDAD")
            {
                return "";
            }
            else
            {
                return "?debug";
            }
        }

        private DataTable GetEulasComunes()
        {
            DataTable loTablaEula = new DataTable();
            DB.SQLExec("select * from " + DB.SQLDatabaseReal(_BdComunes, "EULAS"), ref loTablaEula, 0, false);
            return loTablaEula;
        }

        private void AddEulaComunes()
        {
            DataTable loTablaEula = GetEulasComunes();
            if (loTablaEula == null) return;

            int lnId = 0;
            // A non-numeric id leaves lnId at 0, so such an agreement is never inserted.
            int.TryParse(Params._Eula.id, out lnId);
            if (lnId == 0) return;

            // Matching on id means repeated calls insert at most one row per agreement.
            int lnCount = loTablaEula.AsEnumerable().Where(x => x.Field<int>("id") == lnId).Count();

            if (lnCount > 0) return;

            string lcFecha = ConvertirFecha();

            DB.SQLExec(@"
                            INSERT INTO " + DB.SQLDatabaseReal(_BdComunes, "EULAS") + @" (id, fecha, eula, aceptado)
                            values
                            (
                            " + DB.SQLString(Params._Eula.id, 0, ' ', false) + @",
                            " + DB.SQLString(lcFecha, 0, ' ', false) + @",
                            " + DB.SQLString(Params._Eula.eula, 0, ' ', false) + @",
                            " + DB.SQLTrue() + ")");
        }

        private void AceptarEula()
        {
            string lcSql = string.Empty;

            // During installation, all but the highest id are removed before the update.
            if (Params._AssemblyTipo == TipoProceso.Instalar)
            {
                lcSql += @"
                           delete from " + DB.SQLDatabaseReal(_BdComunes, "EULAS") + @" 
                           where ID != (select MAX(id) from " + DB.SQLDatabaseReal(_BdComunes, "EULAS") + ")";

            }

            // Appended to the same batch, so the delete and the update go out in a single SQLExec
            // call.
            lcSql += @"
                        update " + DB.SQLDatabaseReal(_BdComunes, "EULAS") + @" 
                                set aceptado = " + DB.SQLTrue() + @" 
                                where aceptado = " + DB.SQLFalse();

            DB.SQLExec(lcSql);
        }

        public string _MsgError = "";

        private string ConvertirFecha()
        {
            string tcFecha = Params._Eula.fecha;
            DateTime tdFecha = DateTime.Now;
            // An unparseable date falls back to today; only the date part is kept, formatted with
            // the current culture.
            if (!DateTime.TryParse(tcFecha, out tdFecha))
                tdFecha = DateTime.Now;
            return tdFecha.Date.ToString();
        }
    }

    public class EulaJson
    {
        /// <summary>
        /// Field names match the JSON keys that JavaScriptSerializer maps onto.
        /// </summary>
        public List<Eula> eulas;
    }

    public class Eula
    {
        public string id = "";
        public string fecha = "";
        public string eula = "";
        public string eulartf = "";
    }

}
