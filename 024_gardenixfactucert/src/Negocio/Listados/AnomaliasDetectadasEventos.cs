/*
 * Builds a listing of anomaly-detection events for the current company and terminal, and lets the
 * user open the event behind a selected row. _DataTable runs a parameterized query over the
 * add-on's EVENTOS table. It then parses each row's JSON "detalle" to fill the anomalia, evento,
 * fecha and hora columns, which the query only creates as placeholders or fills from the record
 * time. Captions, widths and report columns are keyed by the same column aliases the query
 * produces. _Navigate reads the guid_id column that the query also selects, so these names must
 * stay in step with the SQL.
 */
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Visual.Forms;
using brinoria.db;
using brinoria.@global;
using brinoria.listados.Clases;
using System;
using System.Collections.Generic;
using System.Data;

namespace gardenix.factucert.Negocio.Listados
{
    public class AnomaliasDetectadasEventos : brinoria.listados.Clases.Listados
    {
        public AnomaliasDetectadasEventos()
        {

        }
        #region Metodos Virtuales

        /// <summary>
        /// Botones de Navegación directa configurables
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons
        {
            // The getter builds a new dictionary on every read with the single "evento" key, so a
            // value passed to the setter reaches the base class but is not what this getter
            // returns. The key must match the string tested in _Navigate.
            get
            {
                return new Dictionary<string, string>
                {
                    {"evento", "Ver evento"},
                };
            }
            set
            {
                base._NavigateButtons = value;
            }
        }

        /// <summary>
        /// Navegación directa desde la fila seleccionada del listado.
        /// </summary>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            // With no selected row there is nothing to open.
            if (trRow == null)
                return;

            // guid_id comes from the query in _DataTable. A blank id, or any key other than
            // "evento", makes the call do nothing.
            string guid_id_evento = Convert.ToString(trRow["guid_id"]);
            if (tcKeyNavigate == "evento" && !string.IsNullOrWhiteSpace(guid_id_evento))
            {
                // The event form is built from a DTO created from the id alone and is shown
                // modally.
                new frmEventoNoVerifactu(new DataAccess.Dto.EventosDTO(guid_id_evento))._ShowDialog();
            }
        }

        /// <summary>
        /// Fichero de dev reports
        /// </summary>
        public override string _ReportFile
        { get { return "anomaliasdetectadaseventos.report"; } }

        /// <summary>
        /// Campos disponibles para el report del listado
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                // A new list is built on each read. Its names match the aliases that the query in
                // _DataTable produces.
                List<string> _lstStringRet = new List<string>();

                List<string> lSantander = new List<string>
                {
                    "anomalia",
                    "evento",
                    "fecha",
                    "hora",
                    "terminal"
                };

                _lstStringRet.AddRange(lSantander);
                return _lstStringRet;
            }
        }

        /// <summary>
        /// Título de los campos en el listado
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // The keys must match the column aliases of _DataTable. The tldTranslate argument is
            // not used; this fixed map is always what reaches the base.
            Dictionary<string, string> _dicColumnCaptions = new Dictionary<string, string>
            {
                {"anomalia","Anomalía detectada"},
                {"evento","Evento con anomalía"},
                {"fecha","Fecha"},
                {"hora","Hora"},
                {"terminal", "Terminal"},
            };

            base._SetColumnCaptions(_dicColumnCaptions);
        }

        /// <summary>
        /// Establecemos el ancho de las columnas
        /// </summary>
        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            // Only four of the five report columns get a width here, and the tldTranslate argument
            // is ignored.
            Dictionary<string, int> dicSits = new Dictionary<string, int>();
            dicSits.Add("anomalia", 260);
            dicSits.Add("evento", 260);
            dicSits.Add("hora", 100);
            dicSits.Add("terminal", 230);
            base._SetColumnWidth(dicSits);
        }

        /// <summary>
        /// DataTable a mostrar en el listado
        /// </summary>
        public override DataTable _DataTable()
        {
            string tcQuery = string.Empty;

            DataTable t_Acumulado = new DataTable();
            DeteccionAnomaliasRegEvento anomaliaChecking = new DeteccionAnomaliasRegEvento();
            
            // The trimmed company id, the fixed event type code and the current terminal variable
            // are passed as typed NVarChar parameters instead of being concatenated into the SQL.
            List<DB.QueryParams> listaParams = new List<DB.QueryParams>
            {
                new DB.QueryParams("@guid_emp", EW_GLOBAL._Empresa._Guid_Id.TrimEnd(), System.Data.SqlDbType.NVarChar),
                new DB.QueryParams("@tipoevento", "06", System.Data.SqlDbType.NVarChar),
                new DB.QueryParams("@terminal", Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal")), System.Data.SqlDbType.NVarChar)
            };

            // anomalia and evento come back as 50-space strings so that the table has writable
            // text columns for the loop below. fecha is the date part of FECHAREG and hora its
            // time as text (CONVERT style 108). The date filter appended last targets the
            // "created" column of alias a and is joined with the And operator.
            tcQuery += " SELECT a.detalle, CAST(a.FECHAREG AS date) as fecha, CONVERT(VARCHAR, a.FECHAREG, 108) as hora, a.terminal, a.empresa, a.ejercicio, " + Environment.NewLine +
                        " SPACE(50) AS anomalia, SPACE(50) AS evento, a.guid_id " + Environment.NewLine +
                        " FROM " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "EVENTOS") + " a " + Environment.NewLine +
                        " WHERE a.guid_emp = @guid_emp " + Environment.NewLine +
                        " AND a.tipoevento = @tipoevento " + Environment.NewLine +
                        " AND a.terminal = @terminal " + Environment.NewLine +
                        this._Filtro_Fecha(this._Filtros, _Tipo_Filtro_Fecha.Fecha, "a", "created", _Operador_Condicional.And);

            // The result rows fill t_Acumulado through the ref argument.
            DB.SQLExecParams(tcQuery, ref t_Acumulado, listaParams);

            foreach (DataRow row in t_Acumulado.Rows)
            {
                // Rows with an empty or blank detalle keep the space placeholders and the date and
                // time taken from FECHAREG.
                if (!string.IsNullOrWhiteSpace(Convert.ToString(row["detalle"])))
                {
                    try
                    {
                        // detalle holds a JSON DeteccionAnomaliasRegEvento. Its anomaly and event
                        // codes are shown with their descriptions. fecha and hora are overwritten
                        // with the anomalous event's own timestamp, formatted as dd/MM/yyyy and
                        // HH:mm:ss.
                        anomaliaChecking = Newtonsoft.Json.JsonConvert.DeserializeObject<DeteccionAnomaliasRegEvento>(Convert.ToString(row["detalle"]).Trim());
                        row["anomalia"] = anomaliaChecking.TipoAnomalia + " " + FunctionsFactuCert._ObtenerDescripcionAnomaliaEventoNoVerifactu(anomaliaChecking.TipoAnomalia);
                        row["evento"] = anomaliaChecking.RegEventoAnomalo.TipoEvento + " " + FunctionsFactuCert._ObtenerDescripcionEventoNoVerifactu(anomaliaChecking.RegEventoAnomalo.TipoEvento);
                        row["fecha"] = Convert.ToDateTime(anomaliaChecking.RegEventoAnomalo.FechaHoraHusoEvento).ToString("dd/MM/yyyy");
                        row["hora"] = Convert.ToDateTime(anomaliaChecking.RegEventoAnomalo.FechaHoraHusoEvento).ToString("HH:mm:ss");
                    }
                    catch (Exception)
                    {
                        // Any failure lands here: bad JSON, a null RegEventoAnomalo or an
                        // unparseable timestamp. Columns assigned before the failure keep their
                        // new values, and only anomalia is replaced with the fixed text.
                        row["anomalia"] = "Anomalía no detectada";
                    }
                }
            }

            return t_Acumulado;
        }

        /// <summary>
        /// Valida el listado
        /// </summary>
        public override bool _Valid()
        {
            // In direct-navigation mode the currency filter is forced to all currencies and the
            // specific code is cleared. The listing is always reported as valid.
            if (_NavegacionDirecta)
            {
                _DivisaConfig._DivisaTodas = true;
                _DivisaConfig._DivisaEspecifica = false;
                _DivisaConfig._DivisaCodigo = "";
            }
            return true;
        }
        #endregion
    }
}
