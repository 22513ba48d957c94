/*
 * Lists right-of-access records for the selected entity: TRATAENT rows of the current company with
 * TRATAMIE = 1, each with its request-received date (fsolacce) and its issue date (fconacce).
 * _DataTable builds one query whose extra conditions come from SolicitudRecibidas and
 * EmisionesRealizadas, each active only when its checkbox is ticked, and _Valid rejects the run
 * when neither box is ticked. With the group-by-state option, AgruparPorEstado turns each record
 * into one row per ticked action and nests those rows under action and state headings.
 * _ReportFile, _ReportColumns, the captions and the widths all switch on that same option, so each
 * layout must match the shape of the table.
 */
using gardenix.rgpd.Negocio.Clases;
using brinoria.db;
using brinoria.listados.Clases;
using brinoria.objetos;
using brinoria.@global;
using brinoria.interficies;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace gardenix.rgpd.Negocio
{
    public class DerechoAcceso : RGPDListadoBase
    {
        public override string _ReportFile
        {
            get 
            {
                if (_Opcion_Logico("lAgruparporestado"))
                    return "DerechoAccesoAgrupado.report";
                else
                    return "DerechoAcceso.report";
            }
        }
        /// <summary>
        /// The inner join on entidad_c keeps only TRATAENT rows whose CODENT exists there and
        /// equals the selected entity. The left join on the entity table still lets records whose
        /// code has no entity row appear, showing the trimmed TRATAENT code and an empty name.
        /// </summary>
        public override DataTable _DataTable()
        {
            DataTable dtData = new DataTable();
            ewtxtcodlabel entdocumentos = null;
            string filtro = string.Empty;

            EntidadInfo objentidad = EntidadInfo.ObtenerEntidad(_Entidad);

            if (objentidad != null)
            {
                entdocumentos = objentidad.InstanciarFiltro();
                
                // The first filter applies to e.codigo and the second to the joined entity's code.
                // A non-empty value filter therefore also drops records that have no entity row,
                // because their ent.codigo is NULL.
                filtro += _Filtro_String(_Filtros, "entidad_c", "e", "codigo");
                filtro += _Filtro_String(_Filtros, "entidadvalor", "ent", "codigo");

                // The two option fragments are joined with AND, so with both boxes ticked a record
                // must meet the request condition and the issue condition at once.
                string strSQLEntidad = "Select coalesce(ent.codigo,RTRIM(tra.codigo)) as codigo, coalesce(ent.nombre,'') as nombre, tra.fsolacce as solicitudrecibida, tra.fconacce as emisionrealizada " +
                         " FROM " + DB.SQLDatabase("rgpd", "entidad_c") + " e " +
                         " Inner Join " + DB.SQLDatabase("rgpd", "trataent") + " tra On e.codigo = tra.CODENT AND tra.CODENT = " + DB.SQLString(objentidad._Codigo) +
                         " Left Join " + DB.SQLDatabase(entdocumentos._Database, entdocumentos._Tabla) + " ent On ent.codigo = RTRIM(tra.codigo) " +
                         " Where tra.empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) +
                         "  and tra.tratamie = 1 " +
                        filtro +
                        SolicitudRecibidas() +
                        EmisionesRealizadas() +
                        " ORDER BY codigo ";

                DB.SQLExec(strSQLEntidad, ref dtData);

                // Grouping is skipped for a null or empty result, which leaves the plain table.
                if (_Opcion_Logico("lAgruparporestado") && dtData != null && dtData.Rows.Count > 0)
                    dtData = AgruparPorEstado(dtData);

                _dicDefEntidades = new Dictionary<string, IDefEntidad>()
                {
                    { "CODIGO", new DefEntidad() { _DB = entdocumentos._Database, _Tabla = entdocumentos._Tabla }}
                };
            }
            return dtData;
        }

        /// <summary>
        /// Caption keys follow the column names of whichever table _DataTable returned, grouped or
        /// plain.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            Dictionary<string, string> dicMenu = new Dictionary<string, string>();

            if (_Opcion_Logico("lAgruparporestado"))
            {
                dicMenu.Add("accion", "Acción");
                dicMenu.Add("estado", "Estado");
                dicMenu.Add("fecha", "Fecha");
            }
            else
            {
                dicMenu.Add("solicitudrecibida", "Recepción");
                dicMenu.Add("emisionrealizada", "Emisión");
            }

            base._SetColumnCaptions(dicMenu);
        }

        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            Dictionary<string, int> miniddw = new Dictionary<string, int>();

            // The width keys match the column set of the chosen layout, as the captions do.
            if (_Opcion_Logico("lAgruparporestado"))
            {
                miniddw.Add("accion", 80);
                miniddw.Add("estado", 80);
                miniddw.Add("codigo", 70);
                miniddw.Add("fecha", 90);
            }
            else
            {
                miniddw.Add("codigo", 70);
                miniddw.Add("solicitudrecibida", 140);
                miniddw.Add("emisionrealizada", 140);
            }

            base._SetColumnWidth(miniddw);
        }

        /// <summary>
        /// In plain mode each date column is listed only when its checkbox is ticked, which matches
        /// the fragments that filtered on that date.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                if (_Opcion_Logico("lAgruparporestado"))
                {
                    return new List<string>() { "accion", "estado", "codigo", "nombre", "fecha" };
                }
                else
                {
                    List<string> listado = new List<string>() { "codigo", "nombre" };

                    if (_Opcion_Logico("lSolicitudesrecibid"))
                        listado.Add("solicitudrecibida");

                    if (_Opcion_Logico("lEmisionesrealizada"))
                        listado.Add("emisionrealizada");

                    return listado;
                }
            }
        }

        /// <summary>
        /// With neither option ticked no fragment is added and AgruparPorEstado would emit no rows,
        /// so the run is refused and _Error_Message is set.
        /// </summary>
        public override bool _Valid()
        {
            bool solicitudesRecibidas = _Opcion_Logico("lSolicitudesrecibid");
            bool emisionesRealizadas = _Opcion_Logico("lEmisionesrealizada");

            if (!solicitudesRecibidas && !emisionesRealizadas)
            {
                _Error_Message = "Debe seleccionar alguna opción (solicitudes recibidas o emisiones realizadas) para mostrar el listado.";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns an AND fragment for the request date, or an empty string when its checkbox is
        /// off.
        /// </summary>
        private string SolicitudRecibidas()
        {
            if (!_Opcion_Logico("lSolicitudesrecibid")) return "";

            // The date range is only applied to rows that have a date: case 0 requires a date, case
            // 2 keeps the undated rows as well.
            string strFiltroFecha = _Filtro_Fecha(_Filtros, "Rango_partido", "tra", "fsolacce");
            
            // nSiNoTodascombo: 0 requires a date, 1 requires no date, 2 accepts both; any other
            // value adds no condition.
            int isino = _Opcion_Entero("nSiNoTodascombo");

            String strValueFilt = "";

            switch (isino)
            {
                case 0: // SI
                    strValueFilt = " And tra.fsolacce is not NULL " + strFiltroFecha;
                    break;
                case 1: // NO
                    strValueFilt = " And tra.fsolacce is NULL ";
                    break;
                case 2: // Todas
                    strValueFilt = " And (tra.fsolacce is NULL or (tra.fsolacce is not null " + strFiltroFecha + ")) ";
                    break;
                default:
                    strValueFilt = string.Empty;
                    break;
            }

            return strValueFilt;
        }

        /// <summary>
        /// Applies the same rules as SolicitudRecibidas to the issue date fconacce, with its own
        /// combo nSiNoTodascombo1, so the two dates are filtered independently.
        /// </summary>
        private string EmisionesRealizadas()
        {
            if (!_Opcion_Logico("lEmisionesrealizada")) return "";

            string strFiltroFecha = _Filtro_Fecha(_Filtros, "Rango_partido", "tra", "fconacce");
            
            int isino = _Opcion_Entero("nSiNoTodascombo1");

            String strValueFilt = "";

            switch (isino)
            {
                case 0: // SI
                    strValueFilt = " And tra.fconacce is not NULL " + strFiltroFecha;
                    break;
                case 1: // NO
                    strValueFilt = " And tra.fconacce is NULL ";
                    break;
                case 2: // Todas
                    strValueFilt = " And (tra.fconacce is NULL or (tra.fconacce is not null " + strFiltroFecha + ")) ";
                    break;
                default:
                    strValueFilt = string.Empty;
                    break;
            }

            return strValueFilt;
        }

        /// <summary>
        /// Unpivots each result row into one row per ticked action, then builds nested headings
        /// with two __Agrupar passes. Example with both options on: a record with a request date
        /// and no issue date gives id 10 Solicitudes/Recibidas carrying that date, and id 21
        /// Emisiones/No realizadas with a null fecha.
        /// </summary>
        private DataTable AgruparPorEstado(DataTable tdtResult)
        {
            bool solicitudesRecibidas = _Opcion_Logico("lSolicitudesrecibid");
            bool emisionesRealizadas = _Opcion_Logico("lEmisionesrealizada");

            DataTable ldtResult = new DataTable();
            DataRow newRow;

            object[,] lobjColumns = new object[,] { { "id", "int", 0, "y" }, { "_accion", "string", 60, "Y" }, { "_estado", "string", 40, "Y" }, { "codigo", "string", 60, "Y" }, { "nombre", "string", 120, "Y" }, { "fecha", "datetime", 0, "Y" } };

            // Creates id as int, _accion, _estado, codigo and nombre as strings, and fecha as
            // datetime, from the array above.
            ldtResult = DBfunctions._Crear_DtTable(lobjColumns);

            // Haciendo la unión de las "SOLICITUDES RECIBIDAS" y las "EMISIONES REALIZADAS" en una sola consulta
            foreach (DataRow r in tdtResult.Rows)
            {
                if (solicitudesRecibidas)
                {

                    newRow = ldtResult.NewRow();
                    // A DBNull date turns into an empty string, so it counts as missing. The ids
                    // 10/11 and 20/21 encode action and state, so a single sort puts requests
                    // before issues, and within each action the dated rows come first.
                    newRow["id"] = r["solicitudrecibida"] != null && !string.IsNullOrWhiteSpace(r["solicitudrecibida"].ToString()) ? 10 : 11;
                    newRow["_accion"] = "Solicitudes";
                    newRow["_estado"] = r["solicitudrecibida"] != null && !string.IsNullOrWhiteSpace(r["solicitudrecibida"].ToString()) ? "Recibidas" : "No recibidas";
                    newRow["codigo"] = r["codigo"];
                    newRow["nombre"] = r["nombre"];
                    newRow["fecha"] = r["solicitudrecibida"];
                    ldtResult.Rows.Add(newRow);
                }

                if (emisionesRealizadas)
                {
                    newRow = ldtResult.NewRow();
                    newRow["id"] = r["emisionrealizada"] != null && !string.IsNullOrWhiteSpace(r["emisionrealizada"].ToString()) ? 20 : 21;
                    newRow["_accion"] = "Emisiones";
                    newRow["_estado"] = r["emisionrealizada"] != null && !string.IsNullOrWhiteSpace(r["emisionrealizada"].ToString()) ? "Realizadas" : "No realizadas";
                    newRow["codigo"] = r["codigo"];
                    newRow["nombre"] = r["nombre"];
                    newRow["fecha"] = r["emisionrealizada"];
                    ldtResult.Rows.Add(newRow);
                }
            }

            // OrderBy is stable, so rows that share an id keep the codigo order returned by the
            // query.
            ldtResult = ExtensionesListados.__CopyToDataTable(ldtResult.AsEnumerable().OrderBy(order => order.Field<int>("id")));

            // Agrupando por la columna "accion", para cada estado
            ldtResult = ExtensionesListados.__Agrupar(ldtResult, new List<string> { "_accion" }, new List<string> { "_accion" }, new List<string> { }, true, "titulo", false, "");
            // The first pass adds titulo, bold and codtitulo columns. Renaming them keeps the
            // action headings from being overwritten by the second pass, which creates those names
            // again for the state headings.
            ldtResult.Columns["titulo"].ColumnName = "accion";
            ldtResult.Columns["bold"].ColumnName = "bold1";
            ldtResult.Columns["codtitulo"].ColumnName = "codtitulo1";

            ldtResult = ExtensionesListados.__Agrupar(ldtResult, new List<string> { "_estado" }, new List<string> { "_estado" }, new List<string> { }, true, "titulo", false, "");
            // A row marked bold by the action pass stays bold after the state pass, and then the
            // temporary column is dropped.
            ldtResult.AsEnumerable().Where(r => r["bold1"].ToString().Trim() == "True").ToList().ForEach(r => r["bold"] = r["bold1"]);
            ldtResult.Columns.Remove("bold1");
            // A non-empty action-level codtitulo takes precedence over the state-level value, and
            // then the temporary column is dropped.
            ldtResult.AsEnumerable().Where(r => !string.IsNullOrEmpty(r["codtitulo1"].ToString().Trim())).ToList().ForEach(r => r["codtitulo"] = r["codtitulo1"]);
            ldtResult.Columns.Remove("codtitulo1");

            // Removes rows flagged bold that carry neither an action heading nor a state heading.
            ldtResult.AsEnumerable().Where(row => string.IsNullOrWhiteSpace(row["accion"].ToString()) && string.IsNullOrWhiteSpace(row["titulo"].ToString()) && row["bold"].ToString().Trim() == "True").ToList().ForEach(r => ldtResult.Rows.Remove(r));

            // The final names accion, estado, codigo, nombre and fecha are the ones that
            // _ReportColumns, the captions and the widths expect in grouped mode.
            ldtResult.Columns["titulo"].ColumnName = "estado";

            return ldtResult;
        }
    }
}
