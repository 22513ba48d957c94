/*
 * Produces the RGPD listing of suppression-request, receipt-acknowledgement and block-start dates
 * for the records of one entity in the current company. _Valid first requires at least one of the
 * three date options. _DataTable then joins the entity, its trataent rows and the entity's own
 * table, and appends one SQL fragment per enabled option. With lAgruparporestado set,
 * AgruparPorEstado reshapes the rows by action and state, and the report file, columns, captions
 * and widths switch on that same option.
 */
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.@global;
using gardenix.rgpd.Negocio.Clases;

namespace gardenix.rgpd.Negocio
{
    public class SupresionBloqueoDatos : RGPDListadoBase
    {

        #region PROPIEDADES


        public override string _ReportFile
        {
            get
            {
                // Grouped mode has its own layout, whose columns are the ones AgruparPorEstado
                // leaves: accion, estado, codigo, nombre and fecha.
                return _Opcion_Logico("lAgruparporestado") ? "SupresionBloqueoDatosAgrupado.report" : "SupresionBloqueoDatos.report";
            }
        }
        #endregion // PROPIEDADES
        /// <summary>
        /// Returns an empty table when the entity cannot be resolved. Otherwise it returns the raw
        /// query result, or its grouped form when grouping is on, the query succeeded and it
        /// returned at least one row.
        /// </summary>
        public override DataTable _DataTable()
        {


            DataTable ldtResult = new DataTable();
            ewtxtcodlabel loFiltroEntidad = null;
            string lcCampoCodigo = string.Empty;
            string lcCondiciones = string.Empty;

            var loEntidad = EntidadInfo.ObtenerEntidad(this._Entidad);
            if (loEntidad == null)
            {
                return ldtResult;
            }

            // The entity's filter control supplies the database and table holding the entity's own
            // records. They are used for the left join that fetches names and for the CODIGO
            // definition set below.
            loFiltroEntidad = loEntidad.InstanciarFiltro();

            // Each call adds the user's filter conditions for one alias: e for the entity
            // catalogue row and ent for the records in the entity's own table.
            lcCondiciones += _Filtro_String(_Filtros, "entidad_c", "e", "codigo");
            lcCondiciones += _Filtro_String(_Filtros, "entidadvalor", "ent", "codigo");

            // The inner join keeps only treatment rows of this entity, for the company in the
            // global wc_empresa and with tratamie = 1. The left join keeps treatment rows with no
            // matching record; for those, codigo falls back to the trimmed tra.codigo and nombre
            // to ''. The option fragments are plain AND terms, so with two options on a row must
            // pass both.
            if (DB.SQLExec("Select coalesce(ent.codigo,RTRIM(tra.codigo)) as codigo, coalesce(ent.nombre,'') as nombre, tra.fsolsupr as solicitudsupresion, tra.frecsols as acuserecibo, tra.fbloqini as iniciobloqueo "
                           + " FROM " + DB.SQLDatabase("rgpd", "entidad_c") + " e "
                           + " Inner Join " + DB.SQLDatabase("rgpd", "trataent") + " tra On e.codigo = tra.CODENT AND tra.CODENT = " + DB.SQLString(loEntidad._Codigo)
                           + " Left Join " + DB.SQLDatabase(loFiltroEntidad._Database, loFiltroEntidad._Tabla) + " ent On ent.codigo = RTRIM(tra.codigo) "
                           + " Where tra.empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa").ToString())
                           + " and tra.tratamie = 1 "
                           + lcCondiciones
                           + SolicitudSupresion()
                           + AcuseRecibo()
                           + InicioBloqueo()
                           + " ORDER BY codigo ", ref ldtResult) && _Opcion_Logico("lAgruparporestado") && ldtResult != null && ldtResult.Rows.Count>0)
            {
                // The grouped table is built from new columns, so the source date columns are not
                // carried into the result.
                ldtResult=AgruparPorEstado(ldtResult);
            }

            //Necesario por que el control del grupo no tiene codigo y el interfaz sage requiere que esté definido.
            _dicDefEntidades = new Dictionary<string, IDefEntidad>()
			{
				{"CODIGO",new DefEntidad(){_DB=loFiltroEntidad._Database,_Tabla=loFiltroEntidad._Tabla} }
			};



            // The CODIGO definition is set on every path that gets past the entity check,
            // including a failed query or an empty result.
            return ldtResult;
        }

        /// <summary>
        /// The tldTranslate argument is not used. The base receives only the captions built here,
        /// chosen by the same grouping option as the table.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            Dictionary<string, string> ldTranslate = new Dictionary<string, string>();

            if (_Opcion_Logico("lAgruparporestado"))
            {
                ldTranslate.Add("accion", "Acción");
                ldTranslate.Add("estado", "Estado");
                ldTranslate.Add("fecha", "Fecha");
            }
            else
            {
                ldTranslate.Add("solicitudsupresion", "Solicitud supresión");
                ldTranslate.Add("acuserecibo", "Acuse recibo");
                ldTranslate.Add("iniciobloqueo", "Inicio bloqueo");
            }

            base._SetColumnCaptions(ldTranslate);
        }


        /// <summary>
        /// Widths follow the same split as the captions; nombre gets no width here in either mode.
        /// </summary>
        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            Dictionary<string, int> ldTranslate = new Dictionary<string, int>();

            if (_Opcion_Logico("lAgruparporestado"))
            {
                ldTranslate.Add("accion", 80);
                ldTranslate.Add("estado", 80);
                ldTranslate.Add("codigo", 70);
                ldTranslate.Add("fecha", 90);
            }
            else
            {
                ldTranslate.Add("codigo", 70);
                ldTranslate.Add("solicitudsupresion", 140);
                ldTranslate.Add("acuserecibo", 140);
                ldTranslate.Add("iniciobloqueo", 140);
            }
            base._SetColumnWidth(ldTranslate);
        }

        public override List<string> _ReportColumns
        {
            get
            {
                List<string> llstColumnas;
                // Grouped mode always lists the five grouped columns whatever date options are on,
                // since AgruparPorEstado has already left out the disabled actions.
                if (_Opcion_Logico("lAgruparporestado"))
                {
                    return new List<string>(){"accion",
                      "estado",
                    "codigo",
                    "nombre",
                    "fecha",};
                }
                else
                {
                    llstColumnas = new List<string>(){
                    "codigo",
                    "nombre",

                };

                    // In detail mode codigo and nombre are always present, and each date column
                    // follows only when its option is on, in request, receipt, block order.
                    if (_Opcion_Logico("lSolicitudsupresion"))
                    {
                        llstColumnas.Add("solicitudsupresion");
                    }
                    if (_Opcion_Logico("lAcusederecibo"))
                    {
                        llstColumnas.Add("acuserecibo");
                    }
                    if (_Opcion_Logico("lIniciobloqueodedat"))
                    {
                        llstColumnas.Add("iniciobloqueo");
                    }

                    return llstColumnas;
                }
            }
        }
        /// <summary>
        /// With all three date options off there is nothing to filter or show, so validation fails
        /// and leaves the reason in _Error_Message.
        /// </summary>
        public override bool _Valid()
        {
            bool llSolicitudSupresion = _Opcion_Logico("lSolicitudsupresion");
            bool llAcuseRecibo = _Opcion_Logico("lAcusederecibo");
            bool lliniciobloqueo = _Opcion_Logico("lIniciobloqueodedat");
            if (!llSolicitudSupresion && !llAcuseRecibo && !lliniciobloqueo)
            {
                _Error_Message = "Debe seleccionar alguna opción (solicitud supresión, acuse de recibo o inicio de bloqueo) para mostrar el listado.";
                return false;
            }


            return true;
        }

        /// <summary>
        /// toControlsOpciones must contain a cmbSiNoTodoscombo entry holding an ewcombobox. Its
        /// selection is forced to index 1 before the base applies its defaults.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            ((ewcombobox)toControlsOpciones["cmbSiNoTodoscombo"]).SelectedIndex = 1;
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);
        }

        /// <summary>
        /// Builds the suppression-request fragment, starting with " And" so _DataTable can append
        /// it as is. It returns an empty string when the option is off, which leaves fsolsupr
        /// unfiltered.
        /// </summary>
        private string SolicitudSupresion()
        {
            if (!_Opcion_Logico("lSolicitudsupresion"))
            {
                return "";
            }
            // The same "Rango" date filter is applied here to fsolsupr and in the other two
            // builders to frecsols and fbloqini, so every enabled date is checked against one
            // range.
            var lcCondicionFecha = _Filtro_Fecha(_Filtros, "Rango", "tra", "fsolsupr");
            var lnOpcion = _Opcion_Entero("nRecibidaNorecibid");

            string lcCondicion = "";
            // 0 keeps rows with a request inside the range, 1 keeps rows without a request, 2 keeps
            // rows without a request or with one inside the range.
            switch (lnOpcion)
            {
                case 0: //manteniendo valores de filtro , es decir si están informadas los dos parametros
                    lcCondicion = " And tra.fsolsupr is not NULL " + lcCondicionFecha;
                    break;
                case 1: //No recibida
                    lcCondicion = " And tra.fsolsupr is NULL ";
                    break;
                case 2: //Ambas
                    // The outer parentheses keep the OR inside this fragment; without them it
                    // would split the whole WHERE chain and let rows escape the company and entity
                    // conditions.
                    lcCondicion = " And (tra.fsolsupr is NULL or (tra.fsolsupr is not null " + lcCondicionFecha + ")) ";
                    break;
                default:
                    lcCondicion = string.Empty;
                    break;
            }
            return lcCondicion;
        }
        /// <summary>
        /// Same pattern for the acknowledgement date frecsols, driven by nEmitidoNoemitidoT: 0
        /// emitted within the range, 1 not emitted, 2 either. Any other value adds no condition.
        /// </summary>
        private string AcuseRecibo()
        {
            if (!_Opcion_Logico("lAcusederecibo"))
            {
                return "";
            }
            var lcCondicionFecha = _Filtro_Fecha(_Filtros, "Rango", "tra", "frecsols");
            var lnOpcion = _Opcion_Entero("nEmitidoNoemitidoT");

            string lcCondicion = "";
            switch (lnOpcion)
            {
                case 0: //manteniendo valores de filtro , es decir si están informadas los dos parametros
                    lcCondicion = " And tra.frecsols is not NULL " + lcCondicionFecha;
                    break;
                case 1: //No emitido
                    lcCondicion = " And tra.frecsols is NULL ";
                    break;
                case 2: //Ambas
                    lcCondicion = " And (tra.frecsols is NULL or (tra.frecsols is not null " + lcCondicionFecha + ")) ";
                    break;
                default:
                    lcCondicion = string.Empty;
                    break;
            }
            return lcCondicion;
        }
        /// <summary>
        /// Same pattern for the block start date fbloqini, driven by nSiNoTodoscombo: 0 blocked
        /// within the range, 1 not blocked, 2 either. Any other value adds no condition.
        /// </summary>
        private string InicioBloqueo()
        {
            if (!_Opcion_Logico("lIniciobloqueodedat"))
            {
                return "";
            }
            var lcCondicionFecha = _Filtro_Fecha(_Filtros, "Rango", "tra", "fbloqini");
            var lnOpcion = _Opcion_Entero("nSiNoTodoscombo");

            string lcCondicion = "";
            switch (lnOpcion)
            {
                case 0: //manteniendo valores de filtro , es decir si están informadas los dos parametros
                    lcCondicion = " And tra.fbloqini is not NULL " + lcCondicionFecha;
                    break;
                case 1: //No bloqueado
                    lcCondicion = " And tra.fbloqini is NULL ";
                    break;
                case 2: //Ambas
                    lcCondicion = " And (tra.fbloqini is NULL or (tra.fbloqini is not null " + lcCondicionFecha + ")) ";
                    break;
                default:
                    lcCondicion = string.Empty;
                    break;
            }
            return lcCondicion;
        }

        /// <summary>
        /// Turns each result row into one row per enabled action, then groups twice, first by
        /// action and then by state. For example, with all three options on, a row with fsolsupr
        /// set and the other two dates empty becomes rows with ids 10, 21 and 31.
        /// </summary>
        private DataTable AgruparPorEstado(DataTable tdtResult)
        {
            bool llSolicitudSupresion = _Opcion_Logico("lSolicitudsupresion");
            bool llAcuseRecibo = _Opcion_Logico("lAcusederecibo");
            bool lliniciobloqueo = _Opcion_Logico("lIniciobloqueodedat");
            DataTable ldtResult = new DataTable();
            DataRow loResultado;
            // id serves only as the sort key that orders the groups. fecha is copied straight from
            // the source date, so it stays empty when that date is missing.
            object[,] laColumnas = {  {"id", "int", 0, "y"},
								      {"_accion", "string", 60, "Y"},
                                      {"_estado", "string", 40, "Y"},
								      {"codigo", "string", 60, "Y"},
								      {"nombre", "string", 120, "Y"},
								      {"fecha", "datetime", 0, "Y"}};
            ldtResult = DBfunctions._Crear_DtTable(laColumnas);


            foreach (DataRow dr in tdtResult.Rows)
            {

                if (llSolicitudSupresion)
                {
                    loResultado = ldtResult.NewRow();
                    // The tens digit of id is the action (1 request, 2 receipt, 3 block) and the
                    // units digit the state (0 date present, 1 missing). A DBNull date passes the
                    // null check but prints as an empty string, so it counts as missing.
                    loResultado["id"] = dr["solicitudsupresion"] != null && !string.IsNullOrWhiteSpace(dr["solicitudsupresion"].ToString()) ? 10 : 11;
                    loResultado["_accion"] = "Solicitud supresión";
                    loResultado["_estado"] = dr["solicitudsupresion"] != null && !string.IsNullOrWhiteSpace(dr["solicitudsupresion"].ToString()) ? "Recibida" : "No recibida";
                    loResultado["codigo"] = dr["codigo"];
                    loResultado["nombre"] = dr["nombre"];
                    loResultado["fecha"] = dr["solicitudsupresion"];
                    ldtResult.Rows.Add(loResultado);
                }
                if (llAcuseRecibo)
                {
                    loResultado = ldtResult.NewRow();
                    loResultado["id"] = dr["acuserecibo"] != null && !string.IsNullOrWhiteSpace(dr["acuserecibo"].ToString()) ? 20 : 21;
                    loResultado["_accion"] = "Acuse de recibo";
                    loResultado["_estado"] = dr["acuserecibo"] != null && !string.IsNullOrWhiteSpace(dr["acuserecibo"].ToString()) ? "Emitido" : "No emitido";
                    loResultado["codigo"] = dr["codigo"];
                    loResultado["nombre"] = dr["nombre"];
                    loResultado["fecha"] = dr["acuserecibo"];
                    ldtResult.Rows.Add(loResultado);
                }
                if (lliniciobloqueo)
                {
                    loResultado = ldtResult.NewRow();
                    loResultado["id"] = dr["iniciobloqueo"] != null && !string.IsNullOrWhiteSpace(dr["iniciobloqueo"].ToString()) ? 30 : 31;
                    loResultado["_accion"] = "Inicio bloqueo datos";
                    loResultado["_estado"] = dr["iniciobloqueo"] != null && !string.IsNullOrWhiteSpace(dr["iniciobloqueo"].ToString()) ? "Bloqueado" : "No bloqueado";
                    loResultado["codigo"] = dr["codigo"];
                    loResultado["nombre"] = dr["nombre"];
                    loResultado["fecha"] = dr["iniciobloqueo"];
                    ldtResult.Rows.Add(loResultado);
                }
            }

            // Sorting by id puts all rows of one action together, present state before missing,
            // before the grouping calls run.
            ldtResult = ldtResult.AsEnumerable().OrderBy(order => order.Field<int>("id")).__CopyToDataTable();

            ldtResult = ldtResult.__Agrupar(new List<string>() { "_accion" }, new List<string>() { "_accion" }, new List<string>(), true, "titulo", false, "");
            // Renaming titulo, bold and codtitulo frees those names, which the second __Agrupar
            // call creates again for the state level.
            ldtResult.Columns["titulo"].ColumnName = "accion";
            ldtResult.Columns["bold"].ColumnName = "bold1";
            ldtResult.Columns["codtitulo"].ColumnName = "codtitulo1";

            ldtResult = ldtResult.__Agrupar(new List<string>() { "_estado" }, new List<string>() { "_estado" }, new List<string>(), true, "titulo", false, "");
            // Rows marked bold by the action-level grouping carry that mark into the state-level
            // bold column before bold1 is dropped.
            ldtResult.AsEnumerable().Where(r => r["bold1"].ToString().Trim() == "True").ToList().ForEach(r =>
            {
                r["bold"] = r["bold1"];
            });
            ldtResult.Columns.Remove("bold1");

            // Likewise, a non-empty action-level codtitulo overrides the state-level one, so both
            // title levels end up in the single codtitulo column.
            ldtResult.AsEnumerable().Where(r => !string.IsNullOrEmpty(r["codtitulo1"].ToString().Trim())).ToList().ForEach(r =>
            {
                r["codtitulo"] = r["codtitulo1"];
            });
            ldtResult.Columns.Remove("codtitulo1");


            //Eliminamos los que están vacíos porque corresponden a haber usado la formula agrupar con columnas de diferente tipo de dato.
            ldtResult.AsEnumerable().Where(row => String.IsNullOrWhiteSpace(row["accion"].ToString())
                                                && String.IsNullOrWhiteSpace(row["titulo"].ToString())
                                                && row["bold"].ToString().Trim()=="True").ToList().ForEach(r =>
           {
               ldtResult.Rows.Remove(r);
           });
            
            // After this rename the table has accion and estado columns, matching the grouped
            // captions, widths and report columns.
            ldtResult.Columns["titulo"].ColumnName = "estado";

            return ldtResult;
        }
    }
}
