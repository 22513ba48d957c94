/*
 * Builds the data for a report of treatment authorisations recorded for one entity type.
 * _DataTable queries the trataent rows of the current company, joins them to the entity's own
 * table for code and name, and adds conditions chosen by two date options. When the grouping
 * option is on, AgruparPorEstado reshapes the rows into action and state blocks, and _ReportFile,
 * the captions, the widths and _ReportColumns switch to that grouped layout. _Valid requires at
 * least one of the two date options to be chosen.
 */
namespace gardenix.rgpd.Negocio;

using System;
using System.Collections.Generic;
using System.Data; 
using System.Linq;
using gardenix.rgpd.Negocio.Clases;
using brinoria.db;
using brinoria.@global;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.txtbox.UserControls;

public class AutorizacionesTratamiento : RGPDListadoBase
{
    /// <summary>
    /// Picks the grouped report layout whenever lAgruparporestado is set, so the layout matches the
    /// reshaped table that _DataTable then returns.
    /// </summary>
    public override string _ReportFile
    {
        get
        {
            if (_Opcion_Logico("lAgruparporestado", false))
            {
                return "AutorizacionesTratamientoAgrupado.report";
            }
            return "AutorizacionesTratamiento.report";
        }
    }

    /// <summary>
    /// Returns an empty table when _Entidad resolves to no entity. Otherwise it runs the query,
    /// optionally regroups the result and records the entity's database and table for the CODIGO
    /// column in _dicDefEntidades.
    /// </summary>
    public override DataTable _DataTable()
    {
        DataTable data = new DataTable();
        ewtxtcodlabel label = null;
        string se = string.Empty;
        string where = string.Empty;

        var oEntidad = EntidadInfo.ObtenerEntidad(_Entidad);
        if (oEntidad != null)
        {
            // The filter control supplies the database and table used both in the left join and in
            // _dicDefEntidades.
            label = oEntidad.InstanciarFiltro();
            

            where += _Filtro_String(_Filtros, "entidad_c", "e", "codigo");
            where += _Filtro_String(_Filtros, "entidadvalor", "ent", "codigo");


            // When the row has no codenteuro, the code comes from the joined entity or, if no
            // entity matched, from the trimmed tra.codigo; otherwise the trimmed codenteuro is
            // used. Example: codenteuro 'A7 ' gives codigo 'A7' and an empty nombre.
            var lcsql = " Select " +
                DB.SQLIif("(tra.codenteuro is NULL or tra.codenteuro = '')", "coalesce(ent.codigo,RTRIM(tra.codigo))", "RTRIM(tra.codenteuro)") + " as codigo, ";

            // The name is taken from the entity only in the no-codenteuro case, the same test the
            // join below uses to choose its key.
            lcsql += DB.SQLIif("(tra.codenteuro is NULL or tra.codenteuro = '')", "ent.nombre", "''") + " as nombre ";

            // The three flag columns become 'Sí' or 'No' text here, and AgruparPorEstado copies
            // them into string columns.
            lcsql += ", tra.fauttrat as tratamientoautorizado" + 
                ",  tra.flimcon as limitevigencia " + 
            ", " + DB.SQLIif("tra.publicid = 1", "'Sí'", "'No'") + " as publicid " + 
            ", " + DB.SQLIif("tra.cesidat = 1", "'Sí'", "'No'") + " as cesidat " + 
            ", " + DB.SQLIif("tra.internac = 1", "'Sí'", "'No'") + " as internac ";

                

               // The inner join ties treatments to the entity type given by oEntidad._Codigo. The
               // left join keeps treatments whose entity is not found, matching on codigo or on
               // codenteuro by the same test as the select list. Rows are limited to the company
               // held in the global wc_empresa and to tra.tratamie = 1, then narrowed by the
               // filter and option clauses.
               lcsql += " FROM " + DB.SQLDatabase("rgpd", "entidad_c") + " e " + 
                        " Inner Join " + DB.SQLDatabase("rgpd", "trataent") + " tra On e.codigo = tra.CODENT " + DB.SQLSetNull() + 
                            " AND tra.CODENT = " + DB.SQLString(oEntidad._Codigo) +
                        " Left Join " + DB.SQLDatabase(label._Database, label._Tabla) + " ent On " +
                            DB.SQLIif("(tra.codenteuro is NULL or tra.codenteuro = '')", "ent.codigo = RTRIM(tra.codigo) ", "ent.codenteuro = RTRIM(tra.codenteuro)") + DB.SQLSetNull() +
                        " Where tra.empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa").ToString()) +
                        "  and tra.tratamie = 1 " + where + TratamientoAutorizado() + VigenciaTratamiento() +
                        " ORDER BY codigo ";

            DB.SQLExec(lcsql, ref data);

            // Grouping runs only when rows came back, so an empty or null result is returned as it
            // is.
            if (_Opcion_Logico("lAgruparporestado", false) && data != null && data.Rows.Count > 0)
            {
                data = AgruparPorEstado(data);
            }

            _dicDefEntidades = new Dictionary<string, IDefEntidad>()
            {
                {
                    //CODIGO es un campo fijo para todas las entidades
                    "CODIGO",
                    new DefEntidad()
                    {
                        _DB = label._Database,
                        _Tabla = label._Tabla
                    }
                }
            };
        }

        return data;
    }
    /// <summary>
    /// Captions are built here from scratch. In grouped mode the two date columns are replaced by
    /// the accion, estado and fecha columns that AgruparPorEstado produces.
    /// </summary>
    public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
    {
        Dictionary<string, string> ltrasl = new Dictionary<string, string>();

        ltrasl.Add("publicid", "Envío publicidad");
        ltrasl.Add("cesidat", "Cesión datos");
        ltrasl.Add("internac", "Transf. internacional");

        if (_Opcion_Logico("lAgruparporestado", false))
        {
            ltrasl.Add("accion", "Acción");
            ltrasl.Add("estado", "Estado");
            ltrasl.Add("fecha", "Fecha");
        }
        else
        {
            ltrasl.Add("tratamientoautorizado", "Tratamiento autorizado");
            ltrasl.Add("limitevigencia", "Vigencia tratamiento");
        }

        base._SetColumnCaptions(ltrasl);
    }

    /// <summary>
    /// Widths follow the same two layouts as the captions and _ReportColumns.
    /// </summary>
    public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
    {
        Dictionary<string, int> lwidth = new Dictionary<string, int>();

        if (_Opcion_Logico("lAgruparporestado", false))
        {
            lwidth.Add("accion", 120);
            lwidth.Add("estado", 100);
            lwidth.Add("codigo", 80);
            lwidth.Add("fecha", 90);
            lwidth.Add("publicid", 110);
            lwidth.Add("cesidat", 110);
            lwidth.Add("internac", 140);
        }
        else
        {
            lwidth.Add("codigo", 70);
            lwidth.Add("tratamientoautorizado", 150);
            lwidth.Add("limitevigencia", 140);
            lwidth.Add("publicid", 110);
            lwidth.Add("cesidat", 100);
            lwidth.Add("internac", 150);
        }

        base._SetColumnWidth(lwidth);
    }

    /// <summary>
    /// Grouped mode always lists the same eight columns. Otherwise each of the two date columns
    /// appears only when its option is set, placed between nombre and the three flag columns.
    /// </summary>
    public override List<string> _ReportColumns
    {
        get
        {
            if (this._Opcion_Logico("lAgruparporestado", false))
            {
                return new List<string>(){
                    "accion"
                    ,"estado"
                    ,"codigo"
                    ,"nombre"
                    ,"fecha"
                    ,"publicid"
                    ,"cesidat"
                    ,"internac"
                };
            }

            List<string> lreportcolumns = new List<string>() { "codigo", "nombre" };

            if (this._Opcion_Logico("lTratamientoautoriz", false))
            {
                lreportcolumns.Add("tratamientoautorizado");
            }

            if (this._Opcion_Logico("lVigenciadeltratami", false))
            {
                lreportcolumns.Add("limitevigencia");
            }

            lreportcolumns.Add("publicid");
            lreportcolumns.Add("cesidat");
            lreportcolumns.Add("internac");

            return lreportcolumns;
        }
    }

    /// <summary>
    /// Rejects a run with neither the authorisation option nor the validity option, because then
    /// neither date condition, neither plain date column and neither grouped block would be
    /// produced.
    /// </summary>
    public override bool _Valid()
    {
        var oo = this._Opcion_Logico("lTratamientoautoriz", false);

        if (!_Opcion_Logico("lTratamientoautoriz", false) && !_Opcion_Logico("lVigenciadeltratami", false))
        {
            _Error_Message = "Debe seleccionar alguna opción (tratamiento autorizado o vigencia del tratamiento) para mostrar el listado.";
            return false;
        }

        return true;
    }

    /// <summary>
    /// Returns an AND clause on the authorisation date, or an empty string when the option is off.
    /// sand holds the date-range condition built from the filters on tra.fauttrat.
    /// </summary>
    private string TratamientoAutorizado()
    {
        if (!this._Opcion_Logico("lTratamientoautoriz", false))
        {
            return "";
        }

        var sand = this._Filtro_Fecha(
            this._Filtros, "DateTime", "tra", "fauttrat");

        // 0 keeps rows with an authorisation date inside the date filter. 1 keeps only rows with no
        // authorisation date. 2 keeps rows with no date plus rows inside the date range.
        var opcion = this._Opcion_Entero("nSiNoTodoscombo", 0);
        string lwhere = "";

        switch (opcion)
        {
            case 0:
                lwhere = " And tra.fauttrat is not NULL " + sand;
                break;
            case 1: // No
                lwhere = " And tra.fauttrat is NULL ";
                break;
            case 2:
                lwhere = " And (tra.fauttrat is NULL or (tra.fauttrat is not null " + sand + ")) ";
                break;
            default:
                lwhere = string.Empty;
                break;
        }

        return lwhere;
    }

    /// <summary>
    /// Returns an AND clause on the validity limit, or an empty string when the option is off or
    /// nSiNoTodascombo is 2 or any other value. Case 0 keeps rows that have an authorisation date
    /// and either no limit date or a limit inside the date filter on tra.flimcon. Case 1 negates
    /// that same condition.
    /// </summary>
    private string VigenciaTratamiento()
    {
        if (!this._Opcion_Logico("lVigenciadeltratami", false))
        {
            return "";
        }

        var sand = this._Filtro_Fecha(
            this._Filtros, "DateTime", "tra", "flimcon");
        var opcion = _Opcion_Entero("nSiNoTodascombo", 0); string lwhere = "";

        switch (opcion)
        {
            case 0: // Vigente
                lwhere = "And ((tra.fauttrat is not null and tra.flimcon is NULL) or (tra.fauttrat is not null " + sand + ")) ";
                break;
            case 1: // No vigente
                lwhere = "And not ((tra.fauttrat is not null and tra.flimcon is NULL) or (tra.fauttrat is not null " + sand + ")) ";
                break;
            case 2: //No filtrar vigencia
                lwhere = "";
                break;
            default:
                lwhere = string.Empty;
                break;
        }
        return lwhere;
    }

    /// <summary>
    /// Builds an AND clause requiring each of publicid, cesidat and internac to equal 1 when its
    /// option is checked and 0 when it is not.
    /// </summary>
    private string OpcionesAutorizado()
    {
        var vfand = this._Filtro_Fecha(
            this._Filtros, "DateTime", "tra", "fauttrat");

        var vlSql = "";

        vlSql += " And tra.publicid = " + (this._Opcion_Logico("lAutorizacionenviop", false) ? "1 " : "0 ");
        vlSql += " And tra.cesidat = " + (this._Opcion_Logico("lAutorizacioncesion", false) ? "1 " : "0 ");
        vlSql += " And tra.internac = " + (this._Opcion_Logico("lAutorizaciontransf", false) ? "1 " : "0 ");

        return vlSql;
    }

    /// <summary>
    /// Turns each query row into one row per chosen option, then groups the result twice, first by
    /// action and then by state, for the grouped report.
    /// </summary>
    private DataTable AgruparPorEstado(DataTable tdtResult)
    {
        var lagruparautoriz = this._Opcion_Logico("lTratamientoautoriz", false);
        var lagruparvigencia = this._Opcion_Logico("lVigenciadeltratami", false);

        DataTable ldtResult = new DataTable();

        // This is the column spec passed to _Crear_DtTable. The id column carries the sort order
        // used below.
        Object[,] _tcolumns = {
            {"id", "int", 0, "y"}
            ,{"_accion", "string" , 60 ,"Y"}
            ,{"_estado", "string" , 40 ,"Y"}
            ,{"codigo", "string" , 60 ,"Y"}
            ,{"nombre" , "string" , 120 ,"Y"}
            ,{"fecha" , "datetime" , 0 ,"Y"}
            ,{"publicid" , "string" , 10 ,"Y"}
            ,{"cesidat" , "string" , 10 ,"Y"}
            ,{"internac" , "string" , 10 ,"Y"}    
        };

        ldtResult = DBfunctions._Crear_DtTable(_tcolumns);

        foreach (DataRow dtrow in tdtResult.Rows)
        {
            DataRow dr;
            if (lagruparautoriz)
            {
                dr = ldtResult.NewRow();

                // DBNull converts to an empty string, so a missing date gives id 11 and 'No
                // autorizado'. Ids 10 and 11 sort authorisation rows ahead of validity rows, which
                // get 20 and 21.
                dr["id"] = dtrow["tratamientoautorizado"] != null && !string.IsNullOrWhiteSpace(dtrow["tratamientoautorizado"].ToString()) ? 10 : 11;
                dr["_accion"] = "Tratamiento autorizado";
                dr["_estado"] = dtrow["tratamientoautorizado"] != null && !string.IsNullOrWhiteSpace(dtrow["tratamientoautorizado"].ToString()) ? "Autorizado" : "No autorizado";
                dr["codigo"] = dtrow["codigo"];
                dr["nombre"] = dtrow["nombre"];
                dr["fecha"] = dtrow["tratamientoautorizado"];
                dr["publicid"] = dtrow["publicid"];
                dr["cesidat"] = dtrow["cesidat"];
                dr["internac"] = dtrow["internac"];

                ldtResult.Rows.Add(dr);
            }

            // With both options on, one query row yields two rows. Example: a row with an
            // authorisation date and no limit gives id 10 'Autorizado' and id 21 'No informada'.
            if (lagruparvigencia)
            {
                dr = ldtResult.NewRow();

                dr["id"] = dtrow["limitevigencia"] != null && !string.IsNullOrWhiteSpace(dtrow["limitevigencia"].ToString()) ? 20 : 21;
                dr["_accion"] = "Vigencia tratamiento";
                dr["_estado"] = dtrow["limitevigencia"] != null && !string.IsNullOrWhiteSpace(dtrow["limitevigencia"].ToString()) ? "Informada" : "No informada";
                dr["codigo"] = dtrow["codigo"];
                dr["nombre"] = dtrow["nombre"];
                dr["fecha"] = dtrow["limitevigencia"];
                dr["publicid"] = dtrow["publicid"];
                dr["cesidat"] = dtrow["cesidat"];
                dr["internac"] = dtrow["internac"];

                ldtResult.Rows.Add(dr);
            }
        }

        // Sorting by id places rows of the same action, and within it the same state, next to each
        // other before grouping.
        ldtResult =
                    ldtResult.AsEnumerable()
                    .OrderBy(order => order.Field<int>("id"))
                    .__CopyToDataTable();

        ldtResult = ldtResult.__Agrupar(tcCodigoAgrupa: new List<string> { "_accion" },
            tcNombreAgrupa: new List<string> { "_accion" },
            tcCampoTotaliza: new List<string>(),
            tbTotalizar: true,
            tcColumnaTitulo: "titulo",
            tbSepararColumnasTitulo: false);

        // The second grouping adds its own titulo, bold and codtitulo columns, so the first
        // grouping's columns are renamed first to keep both sets.
        ldtResult.Columns["titulo"].ColumnName = "accion";
        ldtResult.Columns["bold"].ColumnName = "bold1";
        ldtResult.Columns["codtitulo"].ColumnName = "codtitulo1";

         ldtResult = ldtResult.__Agrupar(tcCodigoAgrupa: new List<string> { "_estado" },
            tcNombreAgrupa: new List<string> { "_estado" },
            tcCampoTotaliza: new List<string>(),
            tbTotalizar: true,
            tcColumnaTitulo: "titulo",
            tbSepararColumnasTitulo: false);

        // Carries the first grouping's bold flags and title codes into the second grouping's
        // columns, then drops the temporary copies.
        ldtResult.AsEnumerable().Where(r => r["bold1"].ToString().Trim() == "True").ToList().ForEach(r =>
        {
            r["bold"] = r["bold1"];
        });

        ldtResult.Columns.Remove("bold1");

        ldtResult.AsEnumerable().Where(r => !string.IsNullOrEmpty(r["codtitulo1"].ToString().Trim())).ToList().ForEach(r =>
        {
            r["codtitulo"] = r["codtitulo1"];
        });

        ldtResult.Columns.Remove("codtitulo1");

        // Removes bold rows that carry neither an action title nor a state title.
        ldtResult.AsEnumerable().Where(row => string.IsNullOrWhiteSpace(row["accion"].ToString())
        && string.IsNullOrWhiteSpace(row["titulo"].ToString())
        && row["bold"].ToString().Trim() == "True").ToList()
        .ForEach(r => { ldtResult.Rows.Remove(r); });

        // This rename gives the state title the column name used by the captions, the widths and
        // _ReportColumns.
        ldtResult.Columns["titulo"].ColumnName = "estado";

        return ldtResult;
    }


}
