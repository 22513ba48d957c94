/*
 * Builds the production cost-sheet listing in one of two shapes chosen by the lMostrarlineas
 * option: one row per sheet line, or one summarised row per cost sheet. _DataTable joins SqlQuery,
 * Filters and Sort into one statement and runs it. In summary mode it then groups the rows by
 * sheet number in memory. Agrupaciones adds group and total rows and rewrites the hour columns as
 * "HH:MM" text using TotalHoras and the SumarHoras overloads. The column, report-file, button,
 * caption and navigation members read the same option, so all of them describe the same table
 * shape.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using brinoria.@global;

using System.Windows.Forms;
using System.Data;

using STDB = brinoria.db.DB;

using brinoria.listados.Clases;
using brinoria.interficies;
using brinoria.db;

namespace CallaBex.ELRIVEX.Fabricacion.Negocio.Listados
{
    /// <summary>
    /// Every override below branches on lMostrarlineas, so the columns, report file, buttons,
    /// captions and column names read by _Navigate must stay in step for each mode.
    /// </summary>
    public class PartesDeCostes : brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// Besides returning the visible column names, each read of this property rebuilds
        /// _dicDefEntidades, which maps a column name to the database, table and field it
        /// identifies.
        /// </summary>
        public override List<string> _ReportColumns
        {
			get
			{
				List
                    <string> columnas = new List<string>();

                // A fresh dictionary on each read is needed because Dictionary.Add throws on a
                // duplicate key, so a second read would fail if the old entries were kept.
                _dicDefEntidades = new Dictionary<string, IDefEntidad>();

                // In line mode the part, cost type, section and operation are exposed through the
                // titulo columns, which the SQL does not select; Agrupaciones reads and writes
                // them after __Agrupar has run.
                if (_Opcion_Logico("lMostrarlineas"))
                {
                    _dicDefEntidades.Add("titulo", new DefEntidad { _DB = "GESTION", _Tabla = "C_PARTES", _Campo = "NUMERO", _Relacion = "", _Empresa = true });
                    _dicDefEntidades.Add("numero_parte", new DefEntidad { _DB = "GESTION", _Tabla = "D_PARTES", _Campo = "NUMERO", _Relacion = "", _Empresa = true });
                    _dicDefEntidades.Add("titulo1", new DefEntidad { _DB = "GESTION", _Tabla = "TIPO_COST", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    _dicDefEntidades.Add("titulo3", new DefEntidad { _DB = "GESTION", _Tabla = "SECCIONES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    _dicDefEntidades.Add("titulo4", new DefEntidad { _DB = "GESTION", _Tabla = "OPERACION", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    _dicDefEntidades.Add("articulo", new DefEntidad { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });

                    return new List<string> { "titulo", "titulo1", "titulo2", "titulo3", "nombre_tipoalbaran", "albaran", "articulo", "fecha", 
                                                "titulo4", "hora_ini", "hora_fin", "horas", "unidades", "coste", "total" };
                }
                else
                {
                    // In summary mode the keys are the column names produced by the in-memory
                    // grouping in _DataTable.
                    _dicDefEntidades.Add("numero_parte", new DefEntidad { _DB = "GESTION", _Tabla = "C_PARTES", _Campo = "NUMERO", _Relacion = "", _Empresa = true });
                    _dicDefEntidades.Add("cod_tipocost", new DefEntidad { _DB = "GESTION", _Tabla = "TIPO_COST", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    _dicDefEntidades.Add("cod_seccion", new DefEntidad { _DB = "GESTION", _Tabla = "SECCIONES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });

                    return new List<string> { "numero_parte", "cod_tipocost", "nombre_tipocoste", "cod_seccion", "nombre_seccion", "totalhoras", "unidades", "total" };
                }
            }
		}

        /// <summary>
        /// Each mode has its own report layout, matching the column list of the same mode.
        /// </summary>
        public override string _ReportFile
        {
			get
			{
				if (_Opcion_Logico("lMostrarlineas"))
                {
                    return "partesdecosteslineas.report";
                }
                else
                {
                    return "partesdecostes.report";
                }
			}
		}

        /// <summary>
        /// Keys are the values _Navigate switches on, and values are captions in which '&amp;'
        /// marks the access key. Only line mode offers section, operation and document navigation.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                if (_Opcion_Logico("lMostrarlineas"))
                {
                    return new Dictionary<string, string> { { "ParteCoste", "Ver &parte de coste" }, { "TipoCoste", "Ver &tipo de coste" }, { "Seccion", "Ver &sección" },
                                                            { "Operacion", "Ver &operación" }, { "Documento", "Ver &documento" } };
                }
                else
                {
                    return new Dictionary<string, string> { { "ParteCoste", "Ver &parte de coste" }, { "TipoCoste", "Ver &tipo de coste" } };
                }
            }
            // The getter builds a new dictionary on every read and does not read what the setter
            // stores in the base class.
            set => base._NavigateButtons = value;
        }

        /// <summary>
        /// Opens the screen for the entity in the selected row. Each case reads its key from the
        /// column used in the current mode and does nothing when that key is blank.
        /// </summary>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            // A click with no current row has nothing to open.
            if (trRow == null)
                return;

            switch (tcKeyNavigate)
            {
                case "ParteCoste":
                    {
                        string key = string.Empty;
                        string keyOperacion = string.Empty;
                        // The part number is in titulo in line mode and in numero_parte in summary
                        // mode.
                        if (_Opcion_Logico("lMostrarlineas"))
                        {
                            key = Convert.ToString(trRow["titulo"]);
                            keyOperacion = Convert.ToString(trRow["titulo1"]);
                        }
                        else
                        {
                            key = Convert.ToString(trRow["numero_parte"]);
                            keyOperacion = Convert.ToString(trRow["cod_tipocost"]);
                        }

                        if (!string.IsNullOrWhiteSpace(key))
                            _Navegar(Pantalla.PartesCoste, new List<string> { key }, null);
                    }
                    break;

                // The cost type code comes from titulo1 in line mode and from cod_tipocost in
                // summary mode.
                case "TipoCoste":
                    {
                        string keyOperacion = string.Empty;
                        if (_Opcion_Logico("lMostrarlineas"))
                            keyOperacion = Convert.ToString(trRow["titulo1"]);
                        else 
                            keyOperacion = Convert.ToString(trRow["cod_tipocost"]);

                        if (!string.IsNullOrWhiteSpace(keyOperacion))
                            _Navegar(Pantalla.TipoCoste, new List<string> { keyOperacion }, null);
                    }
                    break;

                // The section code comes from titulo3 in line mode and from cod_seccion in summary
                // mode.
                case "Seccion":
                    {
                        string keySeccion = string.Empty;
                        if (_Opcion_Logico("lMostrarlineas"))
                            keySeccion = Convert.ToString(trRow["titulo3"]);
                        else 
                            keySeccion = Convert.ToString(trRow["cod_seccion"]);

                        if (!string.IsNullOrWhiteSpace(keySeccion))
                            _Navegar(Pantalla.Seccion, new List<string> { keySeccion }, null);
                    }
                    break;

                // The operation key comes from titulo4 in line mode, a column that Agrupaciones
                // overwrites for every row.
                case "Operacion":
                    {
                        string keyOperacion = string.Empty;
                        if (_Opcion_Logico("lMostrarlineas"))
                            keyOperacion = Convert.ToString(trRow["titulo4"]);
                        else 
                            keyOperacion = Convert.ToString(trRow["cod_operacion"]);

                        if (!string.IsNullOrWhiteSpace(keyOperacion))
                            _Navegar(Pantalla.Operacion, new List<string> { keyOperacion }, null);
                    }
                    break;

                case "Documento":
                    {
                        // The tipo_alb value picks the target screen. For example, "1" opens the
                        // production document and "2" opens the transformation document. An empty
                        // value or "0" means the line has no document, so nothing opens.
                        string tipoAlbaran = Convert.ToString(trRow["tipo_alb"]);
                        string keyAlbaran = Convert.ToString(trRow["albaran"]);
                        if (!string.IsNullOrWhiteSpace(tipoAlbaran) && tipoAlbaran.Trim() != "0")
                        {
                            if (tipoAlbaran.Trim() == "1")
                                _Navegar(Pantalla.Produccion, new List<string> { keyAlbaran }, null);
                            else
                                _Navegar(Pantalla.Transformacion, new List<string> { keyAlbaran }, null);
                        }
                    }
                    break;
            }
        }        

        /// <summary>
        /// Tags the unit and amount columns with the display masks and then lets the base class
        /// apply its own handling. An empty or missing result table is left untouched.
        /// </summary>
        public override void _SetColumnMasks()
        {
            if(_Resultados == null)
                return;
            if(_Resultados.Rows.Count == 0)
                return;

            foreach(DataColumn dc in _Resultados.Columns)
            {
                switch(dc.ColumnName.ToString().Trim())
                {
                    case "unidades":
                    case "totalunidades":
                        {
                            // ExtendedProperties.Add throws if "Mascara" is already present, so
                            // this expects to run once on each new result table.
                            dc.ExtendedProperties.Add("Mascara", _Mascara_Unidades);
                        }
                        break;
                    case "coste":
                    case "total":
                        {
                            dc.ExtendedProperties.Add("Mascara", _Mascara_Precios);
                        }
                        break;
                }
            }

            base._SetColumnMasks();
        }

        /// <summary>
        /// The "total" caption is shared by both modes. The rest are chosen for the column names of
        /// the active mode, and in summary mode "unidades" is labelled as a total because it is
        /// summed per sheet.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            var colCaptions = new Dictionary<string, string> { { "total", "Total coste" } };

            if (_Opcion_Logico("lMostrarlineas"))
            {
                colCaptions.Add("titulo", "Nº parte");
                colCaptions.Add("titulo1", "Tipo coste");
                colCaptions.Add("titulo2", "Nombre coste");
                colCaptions.Add("titulo3", "Sección");
                colCaptions.Add("fecha", "Fecha");
                colCaptions.Add("titulo4", "Operación");
                colCaptions.Add("hora_ini", "Hora inicio");
                colCaptions.Add("hora_fin", "Hora fin");
                colCaptions.Add("unidades", "Unidades");
                colCaptions.Add("coste", "Coste");
                colCaptions.Add("albaran", "Nº albarán");
                colCaptions.Add("articulo", "Artículo");
                colCaptions.Add("horas", "Horas");
                colCaptions.Add("nombre_tipoalbaran", "Tipo doc.");
            }
            else
            {
                colCaptions.Add("numero_parte", "Nº parte");
                colCaptions.Add("cod_tipocost", "Tipo coste");
                colCaptions.Add("nombre_tipocoste", "Nombre coste");
                colCaptions.Add("cod_seccion", "Sección");
                colCaptions.Add("nombre_seccion", "Nombre sección");
                colCaptions.Add("totalhoras", "Total horas");
                colCaptions.Add("unidades", "Total unidades");
            }

            base._SetColumnCaptions(colCaptions);
        }

        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);
        }

        /// <summary>
        /// Returns the finished listing table, built from the query, the optional regrouping and
        /// the group and total rows.
        /// </summary>
        public override DataTable _DataTable()
        {
            DataTable dtResultado = new DataTable();
            string sql = string.Empty;

            // Filters returns conditions that begin with AND and attach to the WHERE clause that
            // SqlQuery ends with. Sort must come last because it adds ORDER BY.
            sql = SqlQuery() + Filters() + Sort();

            DB.SQLExec(sql, ref dtResultado);

            // Summary mode reduces the line rows to one row per sheet number. For example, two
            // lines of the same sheet with 90 and 45 minutes give one row with totalminutos 135.
            // Text fields keep their largest value in string order, unidades and total are summed,
            // and coste keeps its maximum. A missing date becomes DateTime.MinValue and a missing
            // tipo_alb becomes 0. The anonymous property names become the column names that
            // Agrupaciones, the captions and _Navigate read.
            if (!_Opcion_Logico("lMostrarlineas"))
            {
                dtResultado = dtResultado.AsEnumerable()
                .GroupBy(item => new {
                        numero_parte = item.Field<string>("numero_parte")
                    }
                )
                .Select(g => new
                {
                    numero_parte = g.Key.numero_parte,
                    cod_tipocost = g.Max(y => y.Field<string>("cod_tipocost")),
                    nombre_tipocoste = g.Max(y => y.Field<string>("nombre_tipocoste")),
                    cod_seccion = g.Max(y => y.Field<string>("cod_seccion")),
                    nombre_seccion = g.Max(y => y.Field<string>("nombre_seccion")),
                    cod_operacion = g.Max(y => y.Field<string>("cod_operacion")),
                    nombre_operacion = g.Max(y => y.Field<string>("nombre_operacion")),
                    nombre = g.Max(y => y.Field<string>("nombre")),
                    horas = g.Max(y => y.Field<string>("horas")),
                    totalminutos = g.Sum(y => y.Field<int>("totalminutos")),
                    fecha = g.Max(y => y.Field<DateTime?>("fecha")).GetValueOrDefault(),
                    totalhoras = g.Max(y => y.Field<string>("horas")),
                    hora_ini = g.Max(y => y.Field<string>("hora_ini")),
                    hora_fin = g.Max(y => y.Field<string>("hora_fin")),
                    unidades = g.Sum(y => y.Field<decimal?>("unidades")).GetValueOrDefault(),
                    coste = g.Max(y => y.Field<decimal?>("coste")).GetValueOrDefault(),
                    total = g.Sum(y => y.Field<decimal?>("total")).GetValueOrDefault(),
                    tipo_alb = g.Max(y => y.Field<int?>("tipo_alb")).GetValueOrDefault(),
                    nombre_tipoalbaran = g.Max(y => y.Field<string>("nombre_tipoalbaran")),
                    albaran = g.Max(y => y.Field<string>("albaran")),
                    articulo = g.Max(y => y.Field<string>("articulo")),
                    numero_albpro = g.Max(y => y.Field<string>("numero_albpro")),
                    numero_albtran = g.Max(y => y.Field<string>("numero_albtran")),
                })
                .OrderBy(c => c.numero_parte)
                .__CopyToDataTable();
            }

            // Group and total rows are added only after any regrouping, so the totals cover the
            // final row set.
            Agrupaciones(ref dtResultado);

            return dtResultado;
        }

        #region Metodos privados

        /// <summary>
        /// The query uses a LEFT JOIN to the lines, so a sheet without lines still appears once. It
        /// uses INNER JOINs to the cost type and its section, so a sheet is dropped when either is
        /// missing. Production and transformation headers join only for tipo_alb 1 and 2. The query
        /// turns "HH:MM" hours into minutes (for example "02:30" gives 150) only for cost types
        /// whose calculo is 0. Otherwise SQL Server converts the '' branch to 0. The placeholder
        /// columns nombre and nombre_tipoalbaran are filled later.
        /// </summary>
        private string SqlQuery()
        {
            return @"SELECT cpartes.numero AS numero_parte,
		                             tcoste.codigo AS cod_tipocost,
		                             tcoste.nombre AS nombre_tipocoste,
		                             seccion.codigo AS cod_seccion,
		                             seccion.nombre AS nombre_seccion,
		                             " + STDB.SQLNvl("oper.codigo", STDB.SQLString(string.Empty)) + @" AS cod_operacion,
		                             " + STDB.SQLNvl("oper.nombre", STDB.SQLString(string.Empty)) + @" AS nombre_operacion,
                                     ' ' AS nombre,
		                             CASE WHEN tcoste.calculo = 0 
			                            THEN cpartes.totalhoras
			                            ELSE ''
		                             END AS totalhoras,
		                             CASE WHEN tcoste.calculo = 0 AND LEN(RTRIM(LTRIM(dpartes.horas))) = 5
		                             THEN CONVERT(int, SUBSTRING(dpartes.horas, 1, 2) ) * 60 + CONVERT(int, SUBSTRING(dpartes.horas, 4, 2) )
		                             ELSE ''
		                             END AS totalminutos,
	                                 dpartes.fecha,
		                             dpartes.horas,
		                             dpartes.hora_ini,
		                             dpartes.hora_fin,
                                     dpartes.unidades,
		                             dpartes.coste,
		                             dpartes.total,
		                             dpartes.tipo_alb,
                                     ' ' AS nombre_tipoalbaran,
		                             dpartes.albaran,
		                             dpartes.articulo,
		                             cprod.numero AS numero_albpro,
		                             ctrans.numero AS numero_albtran
                              FROM " + STDB.SQLDatabase("GESTION", "C_PARTES") + @" AS cpartes
                              LEFT JOIN " + STDB.SQLDatabase("GESTION", "D_PARTES") + @" AS dpartes ON cpartes.numero = dpartes.numero AND cpartes.empresa = dpartes.empresa 
                              INNER JOIN " + STDB.SQLDatabase("GESTION", "TIPO_COST") + @" AS tcoste ON cpartes.tipo_coste = tcoste.codigo
                              INNER JOIN " + STDB.SQLDatabase("GESTION", "SECCIONES") + @" AS seccion ON tcoste.seccion = seccion.codigo
                              LEFT JOIN " + STDB.SQLDatabase("GESTION", "OPERACION") + @" AS oper ON " + STDB.SQLNvl("dpartes.operacion", STDB.SQLString(string.Empty)) + @" = oper.codigo
                              LEFT JOIN " + STDB.SQLDatabase("GESTION", "C_PROD") + @" AS cprod ON dpartes.albaran = cprod.numero AND dpartes.tipo_alb = 1 AND " + EW_GLOBAL._Consolida("cprod.Empresa") + @"
                              LEFT JOIN " + STDB.SQLDatabase("GESTION", "C_TRANS") + @" AS ctrans ON dpartes.albaran = ctrans.numero AND dpartes.tipo_alb = 2 AND " + EW_GLOBAL._Consolida("ctrans.Empresa") + @"
                              WHERE " + EW_GLOBAL._Consolida("cpartes.Empresa") + " ";
        }

        /// <summary>
        /// Adds one condition for each active filter.
        /// </summary>
        private string Filters()
        {
            string filtro = string.Empty;

            filtro = _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "dpartes", "fecha");

            filtro += _Filtro_String(_Filtros, _Tipo_Filtro_String.ParteCoste, "cpartes", "numero");

            filtro += _Filtro_String(_Filtros, _Tipo_Filtro_String.TipoCost, "cpartes", "tipo_coste");

            filtro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Seccion, "seccion", "codigo");

            // TryGetValue sets lvValor back to null when a key is missing, so reusing the variable
            // below carries no value over from an earlier filter.
            Object lvValor = null;
            // When the "Unico" entry is present but blank, the filter asks for lines with no
            // operation. The LEFT JOIN leaves oper.codigo NULL for those lines. In every other
            // case the normal string filter applies.
            _Filtros.TryGetValue(_Tipo_Filtro_String.OperacionFab + "Unico", out lvValor);
            if (lvValor != null)
            {
                if (!string.IsNullOrWhiteSpace(Convert.ToString(lvValor).Trim()))
                {
                    filtro += _Filtro_String(_Filtros, _Tipo_Filtro_String.OperacionFab, "oper", "codigo");
                }
                else
                {
                    filtro += " AND oper.codigo IS NULL";
                }
            }
            else
            {
                filtro += _Filtro_String(_Filtros, _Tipo_Filtro_String.OperacionFab, "oper", "codigo");
            }

            filtro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Articulo, "dpartes", "articulo");

            // Same rule for production documents: a blank single value keeps only lines with no
            // matching production header.
            _Filtros.TryGetValue(_Tipo_Filtro_String.AlbaranProduccion + "Unico", out lvValor);
            if (lvValor != null)
            {
                if (!string.IsNullOrWhiteSpace(Convert.ToString(lvValor).Trim()))
                {
                    filtro += _Filtro_String(_Filtros, _Tipo_Filtro_String.AlbaranProduccion, "cprod", "numero");
                }
                else
                {
                    filtro += " AND cprod.numero IS NULL";
                }
            }
            else
            {
                filtro += _Filtro_String(_Filtros, _Tipo_Filtro_String.AlbaranProduccion, "cprod", "numero");
            }

            // Same rule for transformation documents, using the C_TRANS join.
            _Filtros.TryGetValue(_Tipo_Filtro_String.AlbaranTransformacion + "Unico", out lvValor);
            if (lvValor != null)
            {
                if (!string.IsNullOrWhiteSpace(Convert.ToString(lvValor).Trim()))
                {
                    filtro += _Filtro_String(_Filtros, _Tipo_Filtro_String.AlbaranTransformacion, "ctrans", "numero");
                }
                else
                {
                    filtro += " AND ctrans.numero IS NULL";
                }
            }
            else
            {
                filtro += _Filtro_String(_Filtros, _Tipo_Filtro_String.AlbaranTransformacion, "ctrans", "numero");
            }

            return filtro;
        }

        /// <summary>
        /// The line-mode order keeps each sheet's lines together by document, item, date and start
        /// time. The summary order only needs sheet number and date, because rows are regrouped and
        /// re-sorted in memory afterwards.
        /// </summary>
        private string Sort()
        {
            string sortOrden = string.Empty;

            if (_Opcion_Logico("lMostrarlineas"))
            {
                sortOrden = " ORDER BY cpartes.numero, dpartes.tipo_alb, dpartes.albaran, dpartes.articulo, dpartes.fecha, dpartes.hora_ini";
            }
            else
            {
                sortOrden = " ORDER BY cpartes.numero, dpartes.fecha";
            }

            return sortOrden;
        }

        /// <summary>
        /// The values match the tipo_alb codes used in the joins and in _Navigate. The member names
        /// are shown as the document type text through Enum.GetName, so renaming a member changes
        /// the listing.
        /// </summary>
        enum TipoAlbaran
        {
            Producción = 1,
            Transformación = 2
        }

        private void Agrupaciones(ref DataTable partes)
        {
            if (_Opcion_Logico("lMostrarlineas"))
            {
                // Line mode groups by sheet, cost type and section, with subtotals of unidades and
                // total. The loop below relies on the rows and the bold column that this call
                // produces.
                partes = partes.__Agrupar(new List<string> { "numero_parte", "cod_tipocost", "nombre_tipocoste", "cod_seccion", "nombre" }, "nombre", new List<string> { "unidades", "total" }, true, true, 4);
            }
            else
            {
                // Summary mode only appends a final row that sums unidades and total, labelled
                // "TOTAL FINAL". The loop below finds that label in nombre_tipocoste.
                partes.__Totalizar(new List<string> { "unidades", "total" }, 2, "TOTAL FINAL", _Operacion_Calculo.Suma, "");
            }
            
            // grupo tells whether a bold row opens or closes a group. horasAgrupadas holds the
            // current group's hours and horasTotales holds the hours of all closed groups.
            bool grupo = false;
            string referencia = "";
            TimeSpan horasAgrupadas = TimeSpan.Parse("00:00");
            TimeSpan horasTotales = TimeSpan.Parse("00:00");

            //Ajustamos campos de status y fila "totalizador"
            if (_Opcion_Logico("lMostrarlineas"))
            {
                foreach (DataRow row in partes.Rows)
                {
                    // Codes other than 1 and 2 keep the placeholder text from the query.
                    if (!DBNull.Value.Equals(row["tipo_alb"]))
                    {
                        if (Convert.ToInt32(row["tipo_alb"]) == (int)TipoAlbaran.Producción) {
                            row["nombre_tipoalbaran"] = Enum.GetName(typeof(TipoAlbaran), TipoAlbaran.Producción);
                        }
                        else if (Convert.ToInt32(row["tipo_alb"]) == (int)TipoAlbaran.Transformación)
                        {
                            row["nombre_tipoalbaran"] = Enum.GetName(typeof(TipoAlbaran), TipoAlbaran.Transformación);
                        }
                    }

                    // Bold rows are treated as alternating opening and closing rows of each group.
                    // A closing row must follow its detail rows for the subtotal to be right.
                    if (!DBNull.Value.Equals(row["bold"]) && Convert.ToBoolean(row["bold"]))
                    {
                        if (!grupo)
                        {
							grupo = true;
                            referencia = Convert.ToString(row["titulo4"]);
                            if (!String.IsNullOrEmpty(referencia))
                            {	
                                // A row whose titulo4 is exactly "TOTAL FINAL" plus one character
                                // is the grand total, so it gets the sum of all group hours.
                                if (referencia.Length == 12 && referencia.Substring(0, 11) == "TOTAL FINAL")
                                {
                                    row["horas"] = TotalHoras(horasTotales);
                                }
                            }

                            // The sheet number is kept so the closing row can name it.
                            referencia = Convert.ToString(row["titulo"]);
                        }
                        else
                        {
                            // For example, a group whose details hold "01:30" and "00:45" closes
                            // as "TOTAL PARTE <sheet>" with horas "02:15". A group with zero hours
                            // keeps its existing horas value.
                            row["titulo4"] = "TOTAL PARTE " + referencia;
                            if (horasAgrupadas != TimeSpan.Parse("00:00"))
                                row["horas"] = TotalHoras(horasAgrupadas);

                            horasTotales += horasAgrupadas;
                            horasAgrupadas = TimeSpan.Parse("00:00");
                            grupo = false;
                        }
                    }
                    else
                    {
                        // Detail rows show the operation as "code - name", and their "HH:MM" hours
                        // add to the current group.
                        row["titulo4"] = row["cod_operacion"].ToString() + " - " + row["nombre_operacion"].ToString();
                        horasAgrupadas += SumarHoras(row["horas"]);
                    }
                }
            }
            else
            {
                // Summary mode works from the minute counts instead of the hour text, so totals
                // can exceed 24 hours.
                double minutosAgrupados = 0;
                TimeSpan horaAgrupada = TimeSpan.Parse("00:00");

                foreach (DataRow row in partes.Rows)
                {
                    horaAgrupada = TimeSpan.Parse("00:00");

                    if (!DBNull.Value.Equals(row["bold"]) && Convert.ToBoolean(row["bold"]))
                    {
                        referencia = Convert.ToString(row["nombre_tipocoste"]);
                        // Only the final total row gets the accumulated time. Other bold rows keep
                        // their values.
                        if (referencia.Length > 10 && referencia.Substring(0, 11) == "TOTAL FINAL")
                        {
                            horaAgrupada = SumarHoras(minutosAgrupados);
                            row["totalhoras"] = TotalHoras(horaAgrupada);
                        }
                    }
                    else
                    {
                        // For example, totalminutos 150 becomes "02:30". A row with 0 minutes
                        // becomes an empty string.
                        horaAgrupada = SumarHoras(Convert.ToDouble(row["totalminutos"]));
                        row["totalhoras"] = TotalHoras(horaAgrupada);

                        minutosAgrupados += Convert.ToDouble(row["totalminutos"]);
                    }
                }
            }
        }

        /// <summary>
        /// Formats a span as hours and minutes, folding whole days into the hour count and dropping
        /// seconds.
        /// </summary>
        private string TotalHoras(TimeSpan totalHoras)
        {
            double horas = 0;
            string ret = string.Empty;

            if (totalHoras.Days > 0)
            {
                horas = totalHoras.Days * 24;
            }
            horas += totalHoras.Hours;

            // For example, 1 day, 3 hours and 5 minutes gives "27:05". Hours of 100 or more are
            // not truncated.
            ret = Convert.ToString(horas).PadLeft(2, '0') + ":" + Convert.ToString(totalHoras.Minutes).PadLeft(2, '0');
            // A zero span shows as blank rather than "00:00".
            if (ret == "00:00")
            {
                ret = string.Empty;
            }

            return ret;
        }

        /// <summary>
        /// Parses an "HH:MM" value by position: characters 0–1 are hours and 3–4 are minutes. Empty
        /// text and DBNull both yield zero. Shorter text, or minutes above 59, make the parse
        /// throw.
        /// </summary>
        private TimeSpan SumarHoras(object v)
        {
            TimeSpan ret = TimeSpan.Parse("00:00");
            if (!string.IsNullOrEmpty(v.ToString().Trim()))
            {
                string time = v.ToString().Trim();
                double horas = Convert.ToInt32(time.Substring(0, 2));
                int minutos = Convert.ToInt32(time.Substring(3, 2));
                // For example, "01:30" gives one hour, and TimeSpan.Parse("00:30") adds 30
                // minutes, for a total of 1:30.
                ret = TimeSpan.FromHours(horas);
                ret += TimeSpan.Parse("00:" + minutos.ToString().Trim());
            }

            return ret;
        }

        /// <summary>
        /// Splits a minute count into whole hours and the remaining minutes. For example, 135
        /// becomes 2 hours plus "00:15", a span of 2:15.
        /// </summary>
        private TimeSpan SumarHoras(double minutos)
        {
            TimeSpan ret = TimeSpan.Parse("00:00");
            // Truncating keeps the remainder between 0 and 59 for non-negative whole counts, which
            // keeps TimeSpan.Parse within range.
            double horas = Math.Truncate(minutos / 60);
            double remainingMinutes = minutos - (horas * 60);

            //convertir nuestros miutos a horas
            ret = TimeSpan.FromHours(horas);
            ret += TimeSpan.Parse("00:" + remainingMinutes.ToString().Trim());

            return ret;
        }

        #endregion
    }
}
